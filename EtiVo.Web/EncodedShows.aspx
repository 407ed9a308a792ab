<%@ Page language="c#" Codebehind="EncodedShows.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EncodedShows" %>
<%@ Register TagPrefix="EtiVo" TagName="ReadyShows" Src="ReadyShows.ascx" %>
<html>
<head><title>EtiVo Encoded Shows</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>Encoded shows</h1>
<EtiVo:ReadyShows id="readyShows" runat="server" AllowSorting="true" TargetPage="EncodedShows.aspx"></EtiVo:ReadyShows>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
