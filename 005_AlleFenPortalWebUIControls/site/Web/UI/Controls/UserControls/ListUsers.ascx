<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.UserControls.ListUsers" %>
<table>
    <asp:Repeater ID="rptList" runat="server" OnItemDataBound="rptList_ItemDataBound" OnItemCommand="rptList_ItemCommand">
        <ItemTemplate>
            <tr>
                <td><asp:Label ID="lblNumberId" runat="server" /></td>
                <td><asp:Label ID="lblUserName" runat="server" /></td>
                <td><asp:HyperLink ID="hplEdit" runat="server" Text="Sửa" /></td>
                <td><asp:HyperLink ID="hplAssign" runat="server" Text="Phân quyền" /></td>
                <td><asp:Button ID="btnDelete" runat="server" Text="Xóa" /></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
