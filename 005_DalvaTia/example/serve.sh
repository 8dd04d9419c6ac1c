#!/bin/sh
# Builds the controls and serves this page with mono-fastcgi-server4 behind nginx on 127.0.0.1:${PORT:-8080}.
set -e
cd "$(dirname "$0")"
dotnet build ../DalvaTia.csproj -o bin
run=$(mktemp -d)
fastcgi=127.0.0.1:${FASTCGI_PORT:-9000}
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:${PORT:-8080};
        root $PWD;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass $fastcgi;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:$fastcgi &
trap 'kill $!' EXIT INT TERM
nginx -c "$run/nginx.conf" -g 'daemon off;'
