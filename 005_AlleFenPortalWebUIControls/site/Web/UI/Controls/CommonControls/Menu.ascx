<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.CommonControls.Menu" %>
