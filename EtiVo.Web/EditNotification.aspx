<%@ Page language="c#" Codebehind="EditNotificationForm.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EditNotificationForm" %>
<html>
<head><title>EtiVo Notification</title></head>
<body>
<h1 id="announcement" runat="server"></h1>
<div id="message" runat="server"></div>
<form method="get" action="EditNewNotification.aspx">
<table id="entrySection" runat="server">
<tr><td>Show name</td><td><input type="text" id="showName" runat="server" /></td></tr>
<tr><td>Episode</td><td><input type="text" id="episode" runat="server" /></td></tr>
<tr><td>Channel</td><td><input type="text" id="channel" runat="server" /></td></tr>
<tr><td>E-mail</td><td><input type="text" id="email" runat="server" /></td></tr>
<tr><td>Active</td><td><select id="active" runat="server"><option value="True">Yes</option><option value="False">No</option></select></td></tr>
<tr><td>Send when</td><td><select id="notificationOptions" runat="server"><option value="ShowEncoded">the show is encoded</option><option value="EncodingFailed">the encoding failed</option><option value="Both">either happens</option></select></td></tr>
<tr><td><input type="hidden" id="nid" runat="server" /></td><td><input type="submit" value="Save" /></td></tr>
</table>
</form>
<a href="NotificationList.aspx">Back to the notifications</a>
</body>
</html>
