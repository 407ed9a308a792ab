<%@ Page language="c#" Codebehind="FindShowsToEncode.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.FindShowsToEncode" %>
<%@ Register TagPrefix="EtiVo" TagName="ReadyShows" Src="ReadyShows.ascx" %>
<html>
<head><title>EtiVo Encode Shows</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/><script src="etivo.js" type="text/javascript"></script>
<% if (RefreshRate != -1) { %><script type="text/javascript">setTimeout(function () { location.reload(); }, <%= RefreshRate %>);</script><% } %>
</head>
<body>
<h1>Encode shows</h1>
<h2>Video sources</h2>
<table id="videoSourcesTable" runat="server" class="ShowTable">
<tr><th class="ShowTableTh">Source</th><th class="ShowTableTh">Type</th><th class="ShowTableTh">Status</th><th class="ShowTableTh">Progress</th></tr>
</table>
<div>Reload: <a id="refreshNever" runat="server">never</a> <a id="refresh1" runat="server">1 s</a> <a id="refresh5" runat="server">5 s</a> <a id="refresh30" runat="server">30 s</a> <a id="refresh60" runat="server">1 min</a> <a id="refresh300" runat="server">5 min</a></div>
<div><a href="EtiVoOperations.aspx?resetautotivo=true">Fetch the list of shows from the TiVo boxes again</a></div>
<form method="get" action="FindShowsToEncode.aspx">
Search <span id="searchVideoSource" runat="server"></span>: <input type="text" id="search" runat="server" />
<input type="hidden" id="VideoSource" runat="server" /><input type="submit" value="Search" />
</form>
<div id="divNoShows" runat="server">No shows to encode.</div>
<form method="post" action="ShowOperation.aspx">
<EtiVo:ReadyShows id="readyShows" runat="server"></EtiVo:ReadyShows>
Encoder setting: <select id="wmeFile" runat="server"></select>
<input type="hidden" id="VideoSourceAlt" runat="server" />
<input type="submit" name="encodeShows" value="Encode" />
</form>
<a href="EtiVoStatus.aspx">Back to the status page</a>
</body>
</html>
