<%@ Page language="c#" Codebehind="NotificationList.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.NotificationList" %>
<%@ Import Namespace="EtiVo.Web" %>
<%@ Import Namespace="EtiVo.Service.Api" %>
<html>
<head><title>EtiVo Notifications</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>E-mail notifications</h1>
<table class="ShowTable">
<tr><th class="ShowTableTh">Show name</th><th class="ShowTableTh">Episode</th><th class="ShowTableTh">Channel</th><th class="ShowTableTh">E-mail</th><th class="ShowTableTh">Active</th><th class="ShowTableTh">When</th><th class="ShowTableTh">&nbsp;</th></tr>
<asp:Repeater id="notificationRepeater" runat="server">
<ItemTemplate>
<tr>
<td class="ShowTableTd"><%# Utils.ValidTd(((NotificationItem)Container.DataItem).ShowName) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(((NotificationItem)Container.DataItem).Episode) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(((NotificationItem)Container.DataItem).Channel) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(((NotificationItem)Container.DataItem).Email) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(((NotificationItem)Container.DataItem).Active) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(((NotificationItem)Container.DataItem).NotificationOption) %></td>
<td class="ShowTableTd"><a href=<%# Utils.QuotedAttribute(GetEditLink(Container.DataItem)) %>><img src="images/Edit.GIF" alt="Edit" /></a>
<a href=<%# Utils.QuotedAttribute(GetDeleteLink(Container.DataItem)) %>><img src="images/Delete.gif" alt="Delete" /></a></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<a href="EditNotification.aspx">Add a notification</a> <a href="EtiVoStatus.aspx">Back to the status page</a>
</body>
</html>
