<%@ Page language="c#" Codebehind="ShowListByTitle.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ShowListByTitle" %>
<html>
<head><title>EtiVo Shows of a Title</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1 id="titleHeading" runat="server"></h1>
<table id="showsTable" runat="server"></table>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
