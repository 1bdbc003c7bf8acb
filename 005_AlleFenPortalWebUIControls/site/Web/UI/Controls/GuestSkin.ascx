<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.Skin.AlleFenSkinBase" %>
<%@ Register TagPrefix="allefen" TagName="ControlPanel" Src="CommonControls/Controlpanel.ascx" %>
<allefen:ControlPanel ID="CtlControlPanel" runat="server" />
<table width="100%">
    <tr>
        <td id="LeftPane" runat="server" valign="top" width="25%"></td>
        <td id="ContentPane" runat="server" valign="top"></td>
        <td id="RightPane" runat="server" valign="top" width="25%"></td>
    </tr>
</table>
