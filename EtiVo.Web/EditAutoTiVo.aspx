<%@ Page language="c#" Codebehind="EditAutoTiVo.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.EditAutoTiVo" %>
<html>
<head><title>EtiVo AutoTiVo Rule</title></head>
<body>
<h1 id="announcement" runat="server"></h1>
<div id="message" runat="server"></div>
<form method="get" action="EditNewAutoTiVo.aspx">
<table id="entrySection" runat="server">
<tr><td>Show name</td><td><input type="text" id="filterTitle" runat="server" /></td></tr>
<tr><td>Episode</td><td><input type="text" id="filterEpisode" runat="server" /></td></tr>
<tr><td>Channel</td><td><input type="text" id="filterChannel" runat="server" /></td></tr>
<tr><td>Source</td><td><select id="sourceName" runat="server"></select></td></tr>
<tr><td>Air date (MM/dd/yyyy)</td><td><input type="text" id="filterAirStart" runat="server" /> - <input type="text" id="filterAirEnd" runat="server" /></td></tr>
<tr><td>Complete date (MM/dd/yyyy)</td><td><input type="text" id="filterCompStart" runat="server" /> - <input type="text" id="filterCompEnd" runat="server" /></td></tr>
<tr><td>Shows that fit</td><td><select id="filterInclude" runat="server"><option value="True">Include</option><option value="False">Exclude</option></select></td></tr>
<tr><td>Active</td><td><select id="active" runat="server"><option value="True">Yes</option><option value="False">No</option></select></td></tr>
<tr><td>Encoder setting</td><td><select id="wmefile" runat="server"></select></td></tr>
<tr><td><input type="hidden" id="id" runat="server" /></td><td><input type="submit" value="Save" /></td></tr>
</table>
</form>
<a href="AutoTiVoList.aspx">Back to the rules</a>
</body>
</html>
