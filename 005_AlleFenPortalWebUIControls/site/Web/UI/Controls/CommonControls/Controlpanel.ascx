<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommonControls.ControlPanel" %>
<div>
    <asp:DropDownList ID="ddlListDesktopModules" runat="server" />
    <asp:DropDownList ID="ddlListPaneNames" runat="server" />
    <asp:Button ID="btnAdd" runat="server" Text="Thêm" OnClick="btnAdd_Click" />
</div>
