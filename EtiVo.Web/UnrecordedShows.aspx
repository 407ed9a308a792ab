<%@ Page language="c#" Codebehind="UnrecordedShows.cs" AutoEventWireup="false" Inherits="EtiVo.Web.UnrecordedShows" %>
<%@ Register TagPrefix="EtiVo" TagName="NotInQueueShows" Src="NotInQueueShows.ascx" %>
<html>
<head><title>EtiVo Unrecorded Shows</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>Shows not encoded yet</h1>
<EtiVo:NotInQueueShows id="notInQueueShows" runat="server"></EtiVo:NotInQueueShows>
<a href="EtiVoStatus.aspx">Back to the status page</a>
</body>
</html>
