<%@ Page language="c#" Codebehind="MoveAutoTiVo.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.MoveAutoTiVo" %>
