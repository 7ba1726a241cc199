<%@ Application Codebehind="Global.asax.cs" Inherits="CALVADOR.SandBoard.Web.Global" Language="C#" %>
