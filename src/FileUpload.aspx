<%@ Page Language="C#" CodeBehind="FileUpload.aspx.cs" Inherits="BRASABEX.Web.FileUpload" %>
<!DOCTYPE html>
<html>
<head>
    <title>上传文件</title>
    <script type="text/javascript">
        function SetSelectedFile(fileName) {
            document.getElementById("selectedFile").textContent = fileName;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:FileUpload ID="fu" runat="server" />
        <asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Clicked" />
        <span id="selectedFile"></span>
    </form>
</body>
</html>
