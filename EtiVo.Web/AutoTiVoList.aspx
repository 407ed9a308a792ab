<%@ Page language="c#" Codebehind="AutoTiVoList.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.AutoTiVoList" %>
<html>
<head><title>EtiVo AutoTiVo</title><link href="EtiVo.css" type="text/css" rel="stylesheet"/></head>
<body>
<h1>AutoTiVo</h1>
<form method="post" action="AutoTiVoList.aspx">
<table>
<tr><td>AutoTiVo</td><td><select id="AutoTiVo" runat="server"><option value="True">On</option><option value="False">Off</option></select></td></tr>
<tr><td>Queue every new show by default</td><td><select id="queueall" runat="server"><option value="True">Yes</option><option value="False">No</option></select></td></tr>
</table>
<input type="submit" value="Save" />
</form>
<h2>Rules</h2>
<div id="noEntriesDiv" runat="server">There are no AutoTiVo rules.</div>
<table id="autoTiVoListTable" runat="server" class="ShowTable">
<tr><th class="ShowTableTh">&nbsp;</th><th class="ShowTableTh">Title</th><th class="ShowTableTh">Episode</th><th class="ShowTableTh">Channel</th><th class="ShowTableTh">Active</th><th class="ShowTableTh">Air date</th><th class="ShowTableTh">Complete date</th></tr>
</table>
<a href="EditAutoTiVo.aspx">Add a rule</a> <a href="EtiVoStatus.aspx">Back to the status page</a>
</body>
</html>
