<%@ Page language="c#" Codebehind="FindShows.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.FindShows" %>
<%@ Register TagPrefix="EtiVo" TagName="ReadyShows" Src="ReadyShows.ascx" %>
<html>
<head><title>EtiVo Search</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>Search the catalog</h1>
<form method="get" action="FindShows.aspx">
<input type="text" id="search" name="search" runat="server" /> <input type="submit" value="Search" />
</form>
<EtiVo:ReadyShows id="readyShows" runat="server"></EtiVo:ReadyShows>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
