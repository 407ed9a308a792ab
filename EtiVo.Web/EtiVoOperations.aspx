<%@ Page language="c#" Codebehind="EtiVoOperations.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EtiVoOperations" %>
<html>
<head><title>EtiVo Operations</title></head>
<body>
<div id="resultsDiv" runat="server"></div>
<a id="backLink" runat="server" href="FindShowsToEncode.aspx">Back</a>
</body>
</html>
