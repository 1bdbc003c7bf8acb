<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommunityControls.CommunitySelector" %>
<div>
    <asp:DropDownList ID="ddlListCommunity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlListCommunity_SelectedIndexChanged">
        <asp:ListItem Value="GuestPanel">GuestPanel</asp:ListItem>
        <asp:ListItem Value="AdminPanel">AdminPanel</asp:ListItem>
    </asp:DropDownList>
</div>
