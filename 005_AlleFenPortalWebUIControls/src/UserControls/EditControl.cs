/*
 * Edits or creates a portal user. When the Id parameter names an existing user, Page_Load keeps
 * that user. On the first request only, it also copies the user's fields into the boxes and locks
 * the id box. Update changes that user, or builds a new one whose id and user name both come from
 * the id box. It then saves the user and redirects to the ListControl view of the panel, which
 * defaults to AdminPanel.
 */
using System;
using System.Web.UI.WebControls;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;

namespace AlleFen.Portal.Web.UI.Controls.UserControls
{
    public class EditControl : PortalBaseControl
    {
        protected Label lblUserId;
        protected TextBox txtUserId;
        protected Label lblFirstName;
        protected TextBox txtFirstName;
        protected Label lblLastName;
        protected TextBox txtLastName;
        protected Label lblPassword;
        protected TextBox txtPassword;
        protected Button btnUpdate;

        IServiceFactory fac = new ServiceFactory(new AlleFen.Framework.NHibernateDaoFactory());
        AlleFenUsers user;
        IAlleFenUsersService service;
        protected void Page_Load(object sender, EventArgs e)
        {
            service=fac.GetAlleFenUsersService();
            string id = this.Request.Params["Id"];
            if (id != null && id.Length > 0)
            {
                // The user is looked up on postbacks too, because btnUpdate_Click runs after load
                // and uses it to choose between update and create.
                user = service.GetById(id);
                if (user != null && !Page.IsPostBack)
                {
                    txtFirstName.Text = user.FirstName;
                    txtLastName.Text = user.LastName;
                    txtUserId.Text = user.UserId;
                    txtUserId.Enabled = false;
                    txtPassword.Text = user.Password;
                }
            }
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            if (user == null)
            {
                user = new AlleFenUsers();
                user.UserId = txtUserId.Text;
                user.UserName = txtUserId.Text;
            }
            user.FirstName = txtFirstName.Text;
            user.LastName = txtLastName.Text;
            // The password box is never filled in the page, so left empty it keeps the password.
            if (txtPassword.Text.Length > 0 || user.Password == null)
                user.Password = txtPassword.Text;
            service.SaveOrUpdate(user);
            string panel = Request["Panel"];
            if (panel == null)
                panel = "AdminPanel";
            Response.Redirect(this.NavigateURL(TabId, panel, "Key=ListControl"));
        }
    }
}
