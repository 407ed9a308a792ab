<%@ Page language="c#" Codebehind="Settings.cs" AutoEventWireup="false" Inherits="EtiVo.Web.Settings" %>
<html>
<head><title>EtiVo Settings</title></head>
<body>
<h1>Versions</h1>
<table>
<tr><td>EtiVo web</td><td><span id="etivoWebVersion" runat="server"></span></td></tr>
<tr><td>EtiVo server</td><td><span id="etivoServerVersion" runat="server"></span></td></tr>
</table>
</body>
</html>
