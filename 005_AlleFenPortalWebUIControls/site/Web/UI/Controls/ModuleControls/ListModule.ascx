<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.ModuleControls.ListModule" %>
<table>
    <asp:Repeater ID="rptListModules" runat="server" OnItemDataBound="rptListModules_ItemDataBound" OnItemCommand="rptListModules_ItemCommand">
        <ItemTemplate>
            <tr>
                <td><asp:Label ID="lblNumberId" runat="server" /></td>
                <td><asp:Label ID="lblModuleName" runat="server" /></td>
                <td><asp:HyperLink ID="hplEdit" runat="server" Text="Sửa" /></td>
                <td><asp:Button ID="btnDelete" runat="server" Text="Xóa" /></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
