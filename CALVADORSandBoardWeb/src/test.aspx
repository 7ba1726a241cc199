<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="test.aspx.cs" Inherits="CALVADOR.SandBoard.Web.test" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>test</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
