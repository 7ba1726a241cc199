<%@ WebHandler Language="C#" CodeBehind="UploadFiles.ashx.cs" Class="CALVADOR.SandBoard.Web.UploadFilesOperation.UploadFiles" %>
