<%@ Page language="c#" Codebehind="ShowListByRecent.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ShowListByRecent" %>
<html>
<head><title>EtiVo Recent Shows</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/><script src="etivo.js" type="text/javascript"></script></head>
<body>
<h1>Recently encoded shows</h1>
<div>Show <a href="ShowListByRecent.aspx?recentCount=10">10</a> <a href="ShowListByRecent.aspx?recentCount=20">20</a> <a href="ShowListByRecent.aspx?recentCount=All">all</a></div>
<table id="showsTable" runat="server"></table>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
