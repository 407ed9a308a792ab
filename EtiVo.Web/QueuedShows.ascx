<%@ Control Language="c#" Codebehind="QueuedShows.ascx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.QueuedShows" %>
<table id="QueuedTable" runat="server" class="ShowTable">
<tr><th class="ShowTableTh">&nbsp;</th><th class="ShowTableTh">Show</th><th class="ShowTableTh">Status</th><th class="ShowTableTh">Info</th><th class="ShowTableTh">Started</th><th class="ShowTableTh">Last change</th><th class="ShowTableTh">Done</th></tr>
</table>
