<%@ Control Language="c#" Codebehind="TVShowInfo.ascx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.TVShowInfo" %>
<table id="TVShowsTable" runat="server"></table>
