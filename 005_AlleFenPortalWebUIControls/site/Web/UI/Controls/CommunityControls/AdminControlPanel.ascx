<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommunityControls.AdminControlPanel" %>
<asp:PlaceHolder ID="SkinPlaceHolder" runat="server" />
