<%@ Page language="c#" Codebehind="ServiceDown.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ServiceDown" %>
<%@ Register TagPrefix="EtiVo" TagName="ServiceControl" Src="ServiceControl.ascx" %>
<html>
<head><title>EtiVo Service Down</title></head>
<body>
<h1>The EtiVo server does not answer</h1>
<p>The EtiVo service may be stopped, or the server may be unreachable.</p>
<EtiVo:ServiceControl id="serviceControl" runat="server" ReturnPage="EtiVoStatus.aspx"></EtiVo:ServiceControl>
</body>
</html>
