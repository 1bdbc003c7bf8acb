<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.ModuleControls.EditModule" %>
<table>
    <tr><td><asp:Label ID="lblModuleNameTitle" runat="server" Text="Tên module" /></td><td><asp:TextBox ID="txtModuleName" runat="server" /></td></tr>
    <tr><td><asp:Label ID="lblControlPathTitle" runat="server" Text="Đường dẫn control" /></td><td><asp:TextBox ID="txtControlPath" runat="server" Columns="60" /></td></tr>
    <tr><td><asp:Label ID="lblContainerPath" runat="server" Text="Đường dẫn container" /></td><td><asp:TextBox ID="txtContainerPath" runat="server" Columns="60" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="Lưu" OnClick="btnUpdate_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Hủy" OnClientClick="history.back(); return false;" /></td></tr>
</table>
