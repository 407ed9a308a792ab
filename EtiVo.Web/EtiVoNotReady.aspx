<%@ Page language="c#" Codebehind="EtiVoNotReady.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EtiVoNotReady" %>
<html>
<head><title>EtiVo Not Ready</title></head>
<body>
<h1>EtiVo is starting</h1>
<table>
<tr><td>Initialization</td><td id="percentCompleteCell" runat="server"></td></tr>
<tr id="initializationErrorRow" runat="server"><td>Error</td><td id="initializationErrorCell" runat="server"></td></tr>
</table>
<a href="EtiVoNotReady.aspx">Check again</a>
</body>
</html>
