<%@ Page language="c#" Codebehind="RecentShows.cs" AutoEventWireup="false" Inherits="EtiVo.Web.RecentShows" %>
<%@ Register TagPrefix="EtiVo" Namespace="EtiVo.Web.Controls" Assembly="EtiVo.Web" %>
<html>
<head><title>EtiVo Recent Shows</title><%= GetHeaderSubHtml() %></head>
<body>
<form id="recentShowsForm" method="post" runat="server">
<EtiVo:MainMenuControl id="mainMenu" runat="server"></EtiVo:MainMenuControl>
<EtiVo:EtiVoPanel id="panel" runat="server">
<div>Recently encoded shows</div>
<EtiVo:ShowListControl id="recentShowList" runat="server" TitleVisible="true" EpisodeVisible="true" DescriptionVisible="true" AiredVisible="true" SizeVisible="true" CompletedVisible="true"></EtiVo:ShowListControl>
</EtiVo:EtiVoPanel>
</form>
</body>
</html>
