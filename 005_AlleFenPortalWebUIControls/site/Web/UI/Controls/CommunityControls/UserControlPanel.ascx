<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommunityControls.UserControlPanel" %>
<asp:PlaceHolder ID="SkinPlaceHolder" runat="server" />
