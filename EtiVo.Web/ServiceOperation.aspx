<%@ Page language="c#" Codebehind="ServiceOperation.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ServiceOperation" %>
