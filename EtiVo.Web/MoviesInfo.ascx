<%@ Control Language="c#" Codebehind="MoviesInfo.ascx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.MoviesInfo" %>
<table id="MoviesTable" runat="server" width="100%"></table>
