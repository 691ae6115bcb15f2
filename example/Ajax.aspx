<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            viewer.Pages = Report.Pages();
        }
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>VBReport viewer example, Ajax mode</title>
    <script type="text/javascript" src="node_modules/jquery/dist/jquery.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="scriptManager" runat="server" />
        <vbr:ViewerControl ID="viewer" runat="server" />
    </form>
</body>
</html>
