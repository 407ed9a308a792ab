<%@ Page language="c#" Codebehind="PersonalizationControl.aspx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.PersonalizationControl" %>
<html>
<head><title>Personalize EtiVo</title></head>
<body>
<h1>Personalize</h1>
<form id="personalizationForm" method="post" runat="server">
<table>
<tr><td>Show recently encoded shows</td><td><asp:DropDownList id="showRecentlyEncoded" runat="server"><asp:ListItem Value="True">Yes</asp:ListItem><asp:ListItem Value="False">No</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Number of recent shows</td><td><asp:TextBox id="countRecentShows" runat="server"></asp:TextBox></td></tr>
<tr><td>Show popular TV shows</td><td><asp:DropDownList id="showPopularTV" runat="server"><asp:ListItem Value="True">Yes</asp:ListItem><asp:ListItem Value="False">No</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Show movies</td><td><asp:DropDownList id="showMovies" runat="server"><asp:ListItem Value="True">Yes</asp:ListItem><asp:ListItem Value="False">No</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Preview images in lists</td><td><asp:DropDownList id="showListPreviewImages" runat="server"><asp:ListItem Value="None">None</asp:ListItem><asp:ListItem Value="Small">Small</asp:ListItem><asp:ListItem Value="Medium">Medium</asp:ListItem><asp:ListItem Value="Large">Large</asp:ListItem></asp:DropDownList></td></tr>
</table>
<asp:Button id="submit" runat="server" Text="Save"></asp:Button>
</form>
<a href="EtiVoCatalog.aspx">Back to the catalog</a>
</body>
</html>
