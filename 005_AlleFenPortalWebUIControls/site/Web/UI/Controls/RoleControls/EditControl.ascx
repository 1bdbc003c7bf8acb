<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.RoleControls.EditControl" %>
<table>
    <tr><td><asp:Label ID="lblRoleId" runat="server" Text="Mã nhóm" /></td><td><asp:TextBox ID="txtRoleId" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblRoleName" runat="server" Text="Tên nhóm" /></td><td><asp:TextBox ID="txtRoleName" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="Lưu" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Hủy" OnClientClick="history.back(); return false;" /></td></tr>
</table>
