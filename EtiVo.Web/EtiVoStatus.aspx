<%@ Page language="c#" Codebehind="EtiVoStatus.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EtiVoStatus" %>
<%@ Register TagPrefix="EtiVo" TagName="QueuedShows" Src="QueuedShows.ascx" %>
<%@ Register TagPrefix="EtiVo" TagName="FailedShows" Src="FailedShows.ascx" %>
<%@ Register TagPrefix="EtiVo" TagName="ButtonOperations" Src="ButtonOperations.ascx" %>
<html>
<head><title>EtiVo Status</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/><script src="etivo.js" type="text/javascript"></script>
<% if (RefreshRate != "-1") { %><script type="text/javascript">setTimeout(function () { location.reload(); }, <%= RefreshRate %>);</script><% } %>
</head>
<body>
<h1>EtiVo Status</h1>
<div><a href="EtiVoCatalog.aspx">Catalog</a> <a href="FindShowsToEncode.aspx">Encode shows</a> <a href="AutoTiVoList.aspx">AutoTiVo</a> <a href="NotificationList.aspx">Notifications</a> <a href="UnrecordedShows.aspx">Record a show</a> <a href="Restart.aspx">Restart EtiVo</a> <a href="Settings.aspx">Versions</a></div>
<div>Reload every <a href="EtiVoStatus.aspx?refreshrate=30000">30 seconds</a> <a href="EtiVoStatus.aspx">never</a></div>
<p><asp:Label id="autoTivoStatus" runat="server"></asp:Label> <a id="autoTivoLink" runat="server"></a></p>
<h2 id="queuedHeader" runat="server">Queue</h2>
<EtiVo:QueuedShows id="queuedShows" runat="server"></EtiVo:QueuedShows>
<div id="readyShowsDiv" runat="server">
<h2>Ready shows</h2>
<form method="post" action="ShowOperation.aspx">
<table id="readyShowsTable" runat="server"></table>
<EtiVo:ButtonOperations id="buttonOperations" runat="server"></EtiVo:ButtonOperations>
</form>
</div>
<h2 id="failedHeader" runat="server">Failed shows</h2>
<EtiVo:FailedShows id="failedShows" runat="server"></EtiVo:FailedShows>
<h2>Server</h2>
<table>
<tr id="newVersionRow" runat="server"><td>New version</td><td id="newVersionStatus" runat="server"></td></tr>
<tr><td>Up time</td><td id="upTimeCell" runat="server"></td></tr>
<tr><td>Successful encodings</td><td id="successfulCell" runat="server"></td></tr>
<tr><td>Failed encodings</td><td id="failedCell" runat="server"></td></tr>
<tr><td>Shows encoded on EtiVo</td><td id="totalShowsEncodedOnEtiVo" runat="server"></td></tr>
<tr><td>Data fetched (bytes)</td><td id="totalFetchedCell" runat="server"></td></tr>
<tr><td>Free space</td><td id="freeSpaceInfo" runat="server"></td></tr>
</table>
</body>
</html>
