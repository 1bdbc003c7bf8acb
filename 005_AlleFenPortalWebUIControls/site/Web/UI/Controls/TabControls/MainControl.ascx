<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.TabControls.MainControl" %>
<div><asp:HyperLink ID="hplAddTab" runat="server" Text="Thêm" /></div>
<asp:PlaceHolder ID="plControlView" runat="server" />
