<%@ Page language="c#" Codebehind="Catalog.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.Catalog" %>
<%@ Register TagPrefix="EtiVo" Namespace="EtiVo.Web.Controls" Assembly="EtiVo.Web" %>
<html>
<head><title>EtiVo Catalog</title><%= GetHeaderSubHtml() %></head>
<body>
<form id="catalogForm" method="post" runat="server">
<EtiVo:MainMenuControl id="mainMenu" runat="server"></EtiVo:MainMenuControl>
<table width="100%">
<tr>
<td valign="top">
<EtiVo:EtiVoPanel id="upperLeftPanel" runat="server">
<div>Recent TV shows</div>
<EtiVo:ShowListControl id="recentTvShowList" runat="server" TitleVisible="true" EpisodeVisible="true" AiredVisible="true" SizeVisible="true" CompletedVisible="true" PagingEnabled="true"></EtiVo:ShowListControl>
<asp:LinkButton id="moreRecentTVLink" runat="server">More</asp:LinkButton><EtiVo:PNGImage id="moreRecentTVImage" runat="server"></EtiVo:PNGImage>
</EtiVo:EtiVoPanel>
<EtiVo:EtiVoPanel id="lowerRightPanel" runat="server">
<div>Recent movies</div>
<EtiVo:ShowListControl id="recentMovieList" runat="server" TitleVisible="true" DescriptionVisible="true" AiredVisible="true" CompletedVisible="true"></EtiVo:ShowListControl>
<asp:LinkButton id="Linkbutton1" runat="server">More</asp:LinkButton><EtiVo:PNGImage id="Pngimage1" runat="server" SkinImageId="Catalog.More"></EtiVo:PNGImage>
</EtiVo:EtiVoPanel>
</td>
<td valign="top">
<EtiVo:EtiVoPanel id="EtiVoPanel2" runat="server">
<div>TV titles</div>
<EtiVo:TitleListControl id="popularTitleList" runat="server" TitleVisible="true" CountVisible="true"></EtiVo:TitleListControl>
</EtiVo:EtiVoPanel>
</td>
</tr>
</table>
</form>
</body>
</html>
