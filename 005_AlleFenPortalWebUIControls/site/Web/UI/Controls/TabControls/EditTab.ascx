<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.TabControls.EditTab" %>
<table>
    <tr><td><asp:Label ID="lblParentTab" runat="server" Text="Trang cha" /></td><td><asp:DropDownList ID="ddlParentTab" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblTabNameTitle" runat="server" Text="Tên trang" /></td><td><asp:TextBox ID="txtTabName" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="Lưu" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Hủy" OnClientClick="history.back(); return false;" /></td></tr>
</table>
