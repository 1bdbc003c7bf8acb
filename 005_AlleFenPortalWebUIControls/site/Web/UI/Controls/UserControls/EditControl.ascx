<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.UserControls.EditControl" %>
<table>
    <tr><td><asp:Label ID="lblUserId" runat="server" Text="Tên đăng nhập" /></td><td><asp:TextBox ID="txtUserId" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblFirstName" runat="server" Text="Họ" /></td><td><asp:TextBox ID="txtFirstName" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblLastName" runat="server" Text="Tên" /></td><td><asp:TextBox ID="txtLastName" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblPassword" runat="server" Text="Mật khẩu" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="Lưu" OnClick="btnUpdate_Click" /></td></tr>
</table>
