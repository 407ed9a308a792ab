<%@ Page language="c#" Codebehind="RemoveNotification.cs" AutoEventWireup="false" Inherits="EtiVo.Web.RemoveNotification" %>
