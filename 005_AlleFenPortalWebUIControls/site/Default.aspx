<%@ Page Language="C#" Inherits="AlleFen.Portal._Default" %>
<%@ Register TagPrefix="allefen" TagName="MainPortalControl" Src="~/Web/UI/Controls/MainPortalControl.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>AlleFen Portal</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="SkinPlaceHolder" runat="server" />
        <allefen:MainPortalControl ID="MainPortalControl1" runat="server" />
    </form>
</body>
</html>
