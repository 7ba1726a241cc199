<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="CALVADOR.SandBoard.Web.WebForm1" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>WebForm1</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
