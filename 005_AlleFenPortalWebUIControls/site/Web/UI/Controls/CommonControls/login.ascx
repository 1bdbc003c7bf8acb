<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommonControls.Login" %>
<div>
    <asp:TextBox ID="txtUserId" runat="server" />
    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
    <asp:Button ID="btnLogin" runat="server" Text="Đăng nhập" OnClick="btnLogin_Click" />
    <asp:Button ID="btnLogout" runat="server" Text="Đăng xuất" OnClick="btnLogout_Click" />
</div>
