<%@ Page language="c#" Codebehind="ShowOperation.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ShowOperation" %>
