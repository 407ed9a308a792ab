<%@ WebService Language="c#" Codebehind="StatusWS.cs" Class="EtiVo.Web.Services.StatusWS" %>
