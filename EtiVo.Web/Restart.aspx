<%@ Page language="c#" Codebehind="Restart.cs" AutoEventWireup="false" Inherits="EtiVo.Web.Restart" %>
<html>
<head><title>EtiVo Restart</title></head>
<body>
<p>EtiVo did not answer after the restart. <a href="EtiVoStatus.aspx">Try the status page</a></p>
</body>
</html>
