<%@ Page language="c#" Codebehind="EtiVoCatalog.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EtiVoCatalog" %>
<%@ Register TagPrefix="EtiVo" TagName="ReadyShows" Src="ReadyShows.ascx" %>
<%@ Register TagPrefix="EtiVo" TagName="TVShowInfo" Src="TVShowInfo.ascx" %>
<%@ Register TagPrefix="EtiVo" TagName="MoviesInfo" Src="MoviesInfo.ascx" %>
<html>
<head><title>EtiVo Catalog</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>EtiVo Catalog</h1>
<div><a href="PersonalizationControl.aspx">Personalize</a> <a href="EncodedShows.aspx">All encoded shows</a> <a href="GroupedReadyShows.aspx">Grouped shows</a> <a href="ShowListByRecent.aspx?recentCount=All">Recent shows</a> <a href="FindShows.aspx">Search</a> <a href="EtiVoStatus.aspx">Status</a></div>
<div id="recentShowsDiv" runat="server">
<h2>Recently encoded</h2>
<EtiVo:ReadyShows id="recentShows" runat="server"></EtiVo:ReadyShows>
</div>
<div id="tvShowsDiv" runat="server">
<h2>Popular TV shows</h2>
<EtiVo:TVShowInfo id="tvShowInfo" runat="server"></EtiVo:TVShowInfo>
</div>
<div id="moviesDiv" runat="server">
<h2>Movies</h2>
<EtiVo:MoviesInfo id="moviesInfo" runat="server"></EtiVo:MoviesInfo>
</div>
<h2>Titles</h2>
<div id="titleList" runat="server"></div>
</body>
</html>
