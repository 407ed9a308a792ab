<%@ Page language="c#" Codebehind="PriorityRequest.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.PriorityRequest" %>
<html>
<head><title>EtiVo Priority</title></head>
<body>
<p>No show was named. <a href="EtiVoStatus.aspx">Back to the status page</a></p>
</body>
</html>
