<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.Test.MainControl" %>
<div><asp:HyperLink ID="hplAdd" runat="server" Text="Thêm" /></div>
<asp:PlaceHolder ID="plControlView" runat="server" />
