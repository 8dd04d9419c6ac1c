/*
 * Hosts the example page in a separate ASP.NET application domain built from a temporary site
 * folder, then drives it with GET and form-POST requests and checks the input values it renders.
 * The host is created once in a static field and shared by all tests. Each Post first GETs the
 * page to collect __VIEWSTATE and __EVENTVALIDATION, then posts them back with the test's own
 * fields, so every post starts from a freshly rendered page rather than the previous post. One
 * test instead subscribes to the Export event directly and raises it without any request.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Xunit;

// Runs the example page (005_DalvaTia/example/Default.aspx) in a real ASP.NET application domain.
public class ControlTests
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the instance that CreateApplicationHost creates live
    /// in the web application's domain, with Request calls crossing into it and the response text
    /// crossing back.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public string Request(string body)
        {
            var output = new StringWriter();
            HttpRuntime.ProcessRequest(new FormRequest(body, output));
            return output.ToString();
        }
    }

    /// <summary>
    /// A null body makes a GET; any other body makes a POST carrying that body UTF-8 encoded as
    /// form data.
    /// </summary>
    class FormRequest : SimpleWorkerRequest
    {
        private readonly byte[] body;

        /// <summary>
        /// Every request targets Default.aspx with an empty query string.
        /// </summary>
        public FormRequest(string body, TextWriter output) : base("Default.aspx", "", output)
        {
            this.body = body == null ? null : Encoding.UTF8.GetBytes(body);
        }

        public override string GetHttpVerbName() => body == null ? "GET" : "POST";
        public override byte[] GetPreloadedEntityBody() => body;
        /// <summary>
        /// The whole form is already in the preloaded body, so the runtime reads nothing further.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() => true;

        /// <summary>
        /// Content type and length are supplied only for posts; the length is the count of UTF-8
        /// bytes, not characters, so non-ASCII field values still match.
        /// </summary>
        public override string GetKnownRequestHeader(int index)
        {
            if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
            if (body != null && index == HeaderContentLength) return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }
    }

    /// <summary>
    /// Created once when the class is first used; every test then sends its requests to the same
    /// application.
    /// </summary>
    static readonly Host host = CreateHost();

    static Host CreateHost()
    {
        // A new GUID-named folder per run keeps separate runs from copying into the same site.
        string site = Path.Combine(Path.GetTempPath(), "DalvaTiaTest" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(site, "bin"));
        string here = AppDomain.CurrentDomain.BaseDirectory;
        // Every DLL beside the test assembly goes into the site's bin folder, so the page can load
        // them in the new domain.
        foreach (string dll in Directory.GetFiles(here, "*.dll"))
            File.Copy(dll, Path.Combine(site, "bin", Path.GetFileName(dll)));
        // The relative path climbs four folders from the test output directory, so it depends on
        // that directory's depth.
        File.Copy(Path.Combine(here, "../../../../005_DalvaTia/example/Default.aspx"), Path.Combine(site, "Default.aspx"));
        return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
    }

    // Gets the page, then posts its form back with its hidden fields and the given fields.
    static string Post(params string[] fields)
    {
        // A fresh GET each time means the posted view state is always the initial page's.
        string page = host.Request(null);
        // The regex relies on ASP.NET writing the hidden fields with name, then id, then value.
        // Fields are read as name/value pairs, and an odd trailing element is dropped because
        // fields.Length / 2 rounds down; for example, Post("a", "1", "b") sends only a=1.
        var form = Regex.Matches(page, "name=\"(__VIEWSTATE|__EVENTVALIDATION)\" id=\"__[A-Z]+\" value=\"([^\"]*)\"").Cast<Match>()
            .Select(m => m.Groups[1].Value + "=" + HttpUtility.UrlEncode(m.Groups[2].Value))
            .Concat(Enumerable.Range(0, fields.Length / 2).Select(i => HttpUtility.UrlEncode(fields[2 * i]) + "=" + HttpUtility.UrlEncode(fields[2 * i + 1])));
        return host.Request(string.Join("&", form));
    }

    static string Field(string page, string name)
    {
        // Either attribute order is accepted; group 0 is skipped and the first successful group is
        // returned. If the name is not on the page, neither group succeeds and First throws
        // InvalidOperationException.
        return Regex.Match(page, "value=\"([^\"]*)\" name=\"" + Regex.Escape(name) + "\"|name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"")
            .Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
    }

    [Fact]
    public void GetShowsAllFourControls()
    {
        string page = host.Request(null);
        // The remaining checks match the onclick postback script, where each quote is HTML-encoded
        // as &#39;.
        Assert.Matches("<div class=\"SimpleCtl\">\\s*Inner content\\s*</div>", page);
        Assert.Equal("32", Field(page, "Ctl1$F"));
        Assert.Contains("__doPostBack(&#39;Ctl2&#39;,&#39;F2C&#39;)", page);
        Assert.Contains("__doPostBack(&#39;Ctl3&#39;,&#39;Export&#39;)", page);
    }

    [Fact]
    public void Ctl1ButtonsConvertBetweenItsBoxes()
    {
        // 100 C gives 100*9/5+32 = 212; on the next line, 50 F gives (50-32)*5/9 = 10.
        Assert.Equal("212", Field(Post("Ctl1$C", "100", "Ctl1$F", "32", "Ctl1$C2F", "C2F"), "Ctl1$F"));
        Assert.Equal("10", Field(Post("Ctl1$C", "0", "Ctl1$F", "50", "Ctl1$F2C", "F2C"), "Ctl1$C"));
    }

    [Fact]
    public void Ctl2PostBackConverts()
    {
        // The event target and argument imitate the __doPostBack call; -40 is the point where both
        // scales agree, since (-40-32)*5/9 = -40.
        string page = Post("Ctl2$C", "0", "Ctl2$F", "-40", "__EVENTTARGET", "Ctl2", "__EVENTARGUMENT", "F2C");
        Assert.Equal("-40", Field(page, "Ctl2$C"));
    }

    [Fact]
    public void Ctl2ConvertsFromTheValueThatChanged()
    {
        // These posts name no event target, so the conversion must come from whichever field
        // differs from the fresh page: first C alone (100 gives 212), then F alone (212 gives
        // 100).
        Assert.Equal("212", Field(Post("Ctl2$C", "100", "Ctl2$F", "32"), "Ctl2$F"));
        Assert.Equal("100", Field(Post("Ctl2$C", "0", "Ctl2$F", "212"), "Ctl2$C"));
    }

    [Fact]
    public void Ctl3ExportShowsTheValues()
    {
        string page = Post("Ctl3$C", "25", "Ctl3$F", "77", "__EVENTTARGET", "Ctl3", "__EVENTARGUMENT", "Export");
        // 25 C and 77 F are the same temperature, since 25*9/5+32 = 77.
        Assert.Contains("Exported: 25 C = 77 F", page);
    }

    [Fact]
    public void Ctl3ExportReachesEachHandlerStillSubscribed()
    {
        // The control is built outside any page, and RaiseExport is called directly; after two is
        // removed, only one remains subscribed, so the counts must be (1, 0).
        var ctl = new DalvaTia.TemperatureConverterCtl3();
        int first = 0, second = 0;
        DalvaTia.TemperatureConverterCtl3.ExportDelegate one = (s, e) => first++, two = (s, e) => second++;
        ctl.Export += one;
        ctl.Export += two;
        ctl.Export -= two;
        ctl.RaiseExport(ctl, new DalvaTia.TemperatureConverterCtl3.ExportEventArgs(0, 32));
        Assert.Equal((1, 0), (first, second));
    }

    [Fact]
    public void FieldWithNoNumberReadsAsZero()
    {
        // Ctl1's "abc" reads as 0, so C2F gives F = 32. Ctl3's empty C and "x" F both read as 0,
        // so F2C gives (0-32)*5/9 = -17.77…, which is checked only by its prefix.
        string page = Post("Ctl1$C", "abc", "Ctl1$F", "32", "Ctl1$C2F", "C2F", "Ctl3$C", "", "Ctl3$F", "x", "__EVENTTARGET", "Ctl3", "__EVENTARGUMENT", "F2C");
        Assert.Equal("0", Field(page, "Ctl1$C"));
        Assert.Equal("32", Field(page, "Ctl1$F"));
        Assert.StartsWith("-17.7", Field(page, "Ctl3$C"));
    }
}
