<%@ Control Language="c#" Codebehind="ReadyShows.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ReadyShows" %>
<table id="readyShowsTable" runat="server"></table>
