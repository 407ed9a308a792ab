<%@ Control Language="c#" Codebehind="ServiceControl.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ServiceControl" %>
<div>The EtiVo service is <span id="status" runat="server"></span>. <a id="operationLink" runat="server"></a></div>
