<%@ Page language="c#" Codebehind="RemoveAutoTiVo.cs" AutoEventWireup="false" Inherits="EtiVo.Web.RemoveAutoTiVo" %>
