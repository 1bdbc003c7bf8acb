/*
 * Code-behind for a control that edits an existing role or creates a new one. Page_Load looks the
 * role up by the request's Id, fills the boxes on the first load and works out which panel to
 * return to. The update handler copies the boxes into that role, or into a new one, saves it, and
 * redirects to the panel's list view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AlleFen.Portal.Web.UI.Controls;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Data;

namespace AlleFen.Portal.Web.UI.Controls.RoleControls
{
	/// <summary>
	/// This is the controls for edit roles
	/// </summary>
	public class EditControl : PortalBaseControl
	{
		IAlleFenRolesService service;
		protected Label lblRoleId;
		protected TextBox txtRoleId;
		protected Label lblRoleName;
		protected TextBox txtRoleName;
		protected Button btnUpdate;
		protected Button btnCancel;
		IServiceFactory fac = new ServiceFactory(new Framework.NHibernateDaoFactory());
		/// <summary>
		/// Stays null when the request has no Id or the lookup finds nothing, so the update creates
		/// a new role.
		/// </summary>
		AlleFenRoles role = null;
		string PanelKey = null;

		protected void Page_Load(object sender, EventArgs e)
		{
			string id = Request.Params["Id"];
			service = fac.GetAlleFenRolesService();
			if(id!=null && id.Length>0)
				role=service.GetById(id);
			if(role!=null)
			{
				// Fills the boxes only on the first load, so the user's edits survive the postback
				// that triggers the update.
				if (!IsPostBack)
				{
					txtRoleId.Text = role.RoleId;
					txtRoleName.Text = role.RoleName;
				}
				txtRoleId.Enabled = false;
			}
            PanelKey = Request.Params["Panel"];
            if (PanelKey == null)
                PanelKey = "AdminPanel";
		}

		/// <summary>
		/// Uses the service and role that Page_Load set earlier in the same request, since page
		/// load runs before click events.
		/// </summary>
		protected void btnUpdate_Click(object sender, EventArgs e)
		{
			if(role == null)
			{
				role = new AlleFenRoles();
			}
			role.RoleId = txtRoleId.Text;
			role.RoleName = txtRoleName.Text;
			service.Save(role);
			Response.Redirect(base.NavigateURL(TabId,PanelKey, "Key=List"));
		}
	}
}
