<%@ Control Language="c#" Codebehind="NotInQueueShows.ascx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.NotInQueueShows" %>
<%@ Import Namespace="EtiVo.Web" %>
<%@ Import Namespace="EtiVo.Service.Api" %>
<table class="ShowTable">
<tr><th class="ShowTableTh">Title</th><th class="ShowTableTh">Episode</th><th class="ShowTableTh">&nbsp;</th></tr>
<asp:Repeater id="showRepeater" runat="server">
<ItemTemplate>
<tr>
<td class="ShowTableTd"><%# Utils.ValidTd(((ShowQueueItem)Container.DataItem).Title) %></td>
<td class="ShowTableTd"><%# Utils.ValidTd(Utils.GetEpisodeName(((ShowQueueItem)Container.DataItem).Episode)) %></td>
<td class="ShowTableTd"><a href=<%# Utils.QuotedAttribute(GetAddLink(((ShowQueueItem)Container.DataItem).ShowName)) %>>Record</a></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
