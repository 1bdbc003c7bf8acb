<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.Test.ListTest" %>
<div>Test: danh sách</div>
