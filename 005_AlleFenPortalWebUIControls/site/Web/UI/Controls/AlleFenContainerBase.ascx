<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.Skin.AlleFenContainerBase" %>
<table width="100%" border="1" cellspacing="0">
    <tr>
        <td align="right"><asp:LinkButton ID="lnkButton" runat="server" OnClick="lnkButton_Click">Xóa</asp:LinkButton></td>
    </tr>
    <tr>
        <td id="ModuleContent" runat="server"></td>
    </tr>
</table>
