<%@ Page language="c#" Codebehind="RecordRequest.cs" AutoEventWireup="false" Inherits="EtiVo.Web.RecordRequest" %>
<html>
<head><title>EtiVo Record</title></head>
<body>
<div id="recordingNote" runat="server" visible="false">Recording <span id="recordedShow" runat="server"></span>: <span id="recordedStatus" runat="server"></span></div>
<a href="<%= HttpUtility.HtmlAttributeEncode(GetReturnPage()) %>">Back</a>
</body>
</html>
