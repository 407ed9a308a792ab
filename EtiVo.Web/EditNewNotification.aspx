<%@ Page language="c#" Codebehind="EditNewNotification.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EditNewNotification" %>
