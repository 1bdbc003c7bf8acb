<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.MainPortalControl" %>
<%@ Register TagPrefix="allefen" TagName="CommunitySelector" Src="CommunityControls/CommunitySelector.ascx" %>
<allefen:CommunitySelector ID="CommunitySelector1" runat="server" />
<asp:PlaceHolder ID="plMainView" runat="server" />
