<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.TabControls.ListTab" %>
<table>
    <asp:Repeater ID="rptListTabs" runat="server" OnItemDataBound="rptListTabs_ItemDataBound" OnItemCommand="rptListTabs_ItemCommand">
        <ItemTemplate>
            <tr>
                <td><asp:Label ID="lblNumberId" runat="server" /></td>
                <td><asp:Label ID="lblTabName" runat="server" /></td>
                <td><asp:Label ID="lblLevel" runat="server" /></td>
                <td><asp:TextBox ID="txtViewOrder" runat="server" Columns="3" /></td>
                <td><asp:HyperLink ID="hplEdit" runat="server" Text="Sửa" /></td>
                <td><asp:Button ID="btnDelete" runat="server" Text="Xóa" /></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
