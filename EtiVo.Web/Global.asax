<%@ Application Codebehind="Global.asax.cs" Inherits="EtiVo.Web.Global" %>
