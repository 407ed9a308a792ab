<%@ Page language="c#" Codebehind="MovieViewer.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.MovieViewer" %>
<html>
<head><title>EtiVo Viewer</title></head>
<body>
<video src="<%= MovieUrl %>" controls="controls" autoplay="autoplay" width="640"></video>
<div><a href="<%= MovieUrl %>">Open the video</a></div>
</body>
</html>
