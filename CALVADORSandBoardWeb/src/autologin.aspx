<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="autologin.aspx.cs" Inherits="CALVADOR.SandBoard.Web.autologin" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>autologin</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
