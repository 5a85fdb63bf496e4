<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BRASABEX.Web.Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>BRASABEX</title>
</head>
<body>
    <form id="form1" runat="server">
        <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
            <param name="source" value="ClientBin/BRASABEX.xap" />
            <asp:Literal ID="slInitParams" runat="server" />
        </object>
    </form>
</body>
</html>
