<%@ Page language="c#" Codebehind="EditNewAutoTiVo.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EditNewAutoTiVo" %>
