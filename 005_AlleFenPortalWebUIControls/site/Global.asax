<%@ Application Language="C#" %>
<script runat="server">
    // Ends the per-request NHibernate session that NHibernateHelper keeps in HttpContext.Items.
    protected void Application_EndRequest(object sender, EventArgs e)
    {
        AlleFen.Helper.NHibernateHelper.CloseSession();
    }
</script>
