<%@ Control Language="C#" Inherits="AlleFen.Portal.Web.UI.Controls.Test.EditTest" %>
<div>Test: sửa</div>
