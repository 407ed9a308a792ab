<%@ Page language="c#" Codebehind="GroupedReadyShows.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.GroupedReadyShows" %>
<html>
<head><title>EtiVo Shows by Title</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>Shows by title</h1>
<div id="anchors" runat="server"></div>
<div id="shows" runat="server"></div>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
