<%@ Control Language="c#" Codebehind="FailedShows.ascx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.FailedShows" %>
<%@ Import Namespace="EtiVo.Web" %>
<%@ Import Namespace="EtiVo.Service.Api" %>
<table class="ShowTable">
<tr><th class="ShowTableTh">Title</th><th class="ShowTableTh">Episode</th><th class="ShowTableTh">Error</th><th class="ShowTableTh">&nbsp;</th></tr>
<asp:Repeater id="showRepeater" runat="server">
<ItemTemplate>
<tr>
<td class="ShowTableTd"><%# Utils.ValidTd(((ShowQueueItem)Container.DataItem).Title) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(Utils.GetEpisodeName(((ShowQueueItem)Container.DataItem).Episode)) %></td>
<td class="ShowTableTd" title=<%# Utils.QuotedAttribute(((ShowQueueItem)Container.DataItem).ExtraInfo) %>><%# Utils.ValidTd(Utils.ShortenError(((ShowQueueItem)Container.DataItem).ExtraInfo)) %></td>
<td class="ShowTableTd"><a href=<%# Utils.QuotedAttribute(GetAddLink(((ShowQueueItem)Container.DataItem).ShowName)) %>>Record again</a>
<a href=<%# Utils.QuotedAttribute(Utils.GetBanShowLink(((ShowQueueItem)Container.DataItem).ShowName)) %> onclick="return ConfirmString('Are you sure you never want this recording encoded?');">Ban</a></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
