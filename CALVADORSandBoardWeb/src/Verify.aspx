<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Verify.aspx.cs" Inherits="CALVADOR.SandBoard.Web.Verify" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Verify</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
