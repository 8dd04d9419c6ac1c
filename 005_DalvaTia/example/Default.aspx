<%@ Page Language="C#" %>
<%@ Register TagPrefix="dt" Namespace="DalvaTia" Assembly="DalvaTia" %>
<script runat="server">
    // The four DalvaTia controls on one page; Ctl3's Export shows the values it exports.
    void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            Ctl1.Init();
    }

    void Ctl3_Export(object sender, DalvaTia.TemperatureConverterCtl3.ExportEventArgs e)
    {
        Exported.Text = "Exported: " + e.CentigradeValue + " C = " + e.FahrenheitValue + " F";
    }
</script>
<html>
<body>
    <form id="Form1" runat="server">
        <dt:SimpleCtl ID="Simple" runat="server">Inner content</dt:SimpleCtl>
        <p>Ctl1: <dt:TemperatureConverterCtl1 ID="Ctl1" runat="server" /></p>
        <p>Ctl2: <dt:TemperatureConverterCtl2 ID="Ctl2" runat="server" /></p>
        <p>Ctl3: <dt:TemperatureConverterCtl3 ID="Ctl3" runat="server" OnExport="Ctl3_Export" /></p>
        <asp:Label ID="Exported" runat="server" />
    </form>
</body>
</html>
