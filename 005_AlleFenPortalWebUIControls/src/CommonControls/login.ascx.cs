/*
 * Signs a user in or out through the session. Login looks the user up by the typed id and compares
 * the stored password with the typed one. On a match it stores the id in Session["UserId"] and
 * AlleFenUserId, then redirects to the AdminPanel view of the current tab. Logout clears both and
 * reloads the request path.
 */
using System;
using System.Web.UI.WebControls;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;

namespace AlleFen.Portal.Web.UI.Controls.CommonControls
{
    public class Login : PortalBaseControl
    {
        protected TextBox txtUserId;
        protected TextBox txtPassword;
        protected Button btnLogin;
        protected Button btnLogout;

        private IServiceFactory fac = new ServiceFactory(new AlleFen.Framework.NHibernateDaoFactory());
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            IAlleFenUsersService usersService = fac.GetAlleFenUsersService();
            AlleFen.Framework.Data.AlleFenUsers user = null;
            string userId = txtUserId.Text;
            string password = txtPassword.Text;
            // Nothing happens, and no message is shown, when a user is already signed in, the id
            // box is empty, no user is found or the password does not match.
            if (Session["UserId"] == null)
            {
                if (userId != null && userId.Length > 0)
                {
                    user = usersService.GetById(userId);
                    if (user != null && user.Password.Equals(password))
                    {
                        Session["UserId"] = user.UserId;
                        AlleFenUserId = user.UserId;
                        Response.Redirect(this.NavigateURL(this.TabId, "AdminPanel", ""));
                    }

                }
            }

        }
        protected void btnLogout_Click(object sender, EventArgs e)
        {
            Session.Remove("UserId");
            AlleFenUserId = null;
            Response.Redirect(Request.Path);
        }
    }
}
