<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommunityControls.GuestControlPanel" %>
<asp:PlaceHolder ID="SkinPlaceHolder" runat="server" />
