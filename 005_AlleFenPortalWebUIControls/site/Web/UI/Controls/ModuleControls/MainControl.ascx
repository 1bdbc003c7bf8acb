<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.ModuleControls.MainControl" %>
<div><asp:HyperLink ID="hplAdd" runat="server" Text="Thêm" /></div>
<asp:PlaceHolder ID="plControlView" runat="server" />
