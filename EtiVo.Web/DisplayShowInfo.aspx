<%@ Page language="c#" Codebehind="DisplayShowInfo.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.DisplayShowInfo" %>
<html>
<head><title>EtiVo Show</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/><script src="etivo.js" type="text/javascript"></script></head>
<body>
<h1><a id="titleLink" runat="server"></a></h1>
<table>
<tr><td>Episode</td><td id="episodeCell" runat="server"></td></tr>
<tr><td>Description</td><td id="descriptionCell" runat="server"></td></tr>
<tr><td>Channel</td><td id="channelCell" runat="server"></td></tr>
<tr><td>Actors</td><td id="actorsCell" runat="server"></td></tr>
<tr><td>Guest stars</td><td id="guestStarsCell" runat="server"></td></tr>
<tr><td>Executive producers</td><td id="execProducersCell" runat="server"></td></tr>
</table>
<div id="showNotRecordedText" runat="server">This show has not been encoded yet.</div>
<div id="recordedShowInfo" runat="server">
<h2>Videos</h2>
<div id="noVideosMessage" runat="server">There are no videos of this show.</div>
<table id="linksTable" runat="server"></table>
<a id="viewMovieLink" runat="server">Watch the show</a>
<h2>Preview</h2>
<div id="previewImages" runat="server"></div>
</div>
<div id="linksDiv" runat="server"></div>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
