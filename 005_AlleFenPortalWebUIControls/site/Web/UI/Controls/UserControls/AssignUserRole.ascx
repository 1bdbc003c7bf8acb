<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.UserControls.AssignUserRole" %>
<div>
    <asp:DropDownList ID="ddlListRoles" runat="server" />
    <asp:Button ID="btnAdd" runat="server" Text="Thêm" OnClick="btnAdd_Click" />
</div>
<table>
    <asp:Repeater ID="rptList" runat="server" OnItemDataBound="rptList_ItemDataBound" OnItemCommand="rptList_ItemCommand">
        <ItemTemplate>
            <tr>
                <td><asp:Label ID="lblNumberId" runat="server" /></td>
                <td><asp:Label ID="lblRoleId" runat="server" /></td>
                <td><asp:Label ID="lblRoleName" runat="server" /></td>
                <td><asp:Button ID="btnDelete" runat="server" Text="Xóa" /></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
