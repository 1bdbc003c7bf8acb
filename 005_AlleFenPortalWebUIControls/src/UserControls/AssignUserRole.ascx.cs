/*
 * Shows and edits the roles of the user named by the Id request parameter. Page_Load gets the
 * user-role and roles services and binds the repeater to the user's role links on every request.
 * It fills the roles drop-down only on the first request. Each row looks its role up to show the
 * name and set up a delete button. Delete removes every link for that user and role, add creates a
 * link only when none exists, and without an Id nothing is bound and roleService stays null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;

namespace AlleFen.Portal.Web.UI.Controls.UserControls
{
    public class AssignUserRole : PortalBaseControl
    {
        protected DropDownList ddlListRoles;
        protected Button btnAdd;
        protected Label lblNumberId;
        protected Label lblRoleId;
        protected Label lblRoleName;
        protected Repeater rptList;

        private IServiceFactory fac = new ServiceFactory(new AlleFen.Framework.NHibernateDaoFactory());
        /// <summary>
        /// These fields are set by Page_Load and read by the event handlers, which ASP.NET runs
        /// after load in the same request.
        /// </summary>
        private IAlleFenUserRoleService service;
        private IAlleFenRolesService roleService;
        private string UserId = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            service = fac.GetAlleFenUserRoleService();
            UserId = Request.Params["Id"];
            if (UserId != null)
            {
                roleService = fac.GetAlleFenRolesService();                
                System.Collections.IList listProperty = new System.Collections.ArrayList();
                System.Collections.IList listValue = new System.Collections.ArrayList();
                listProperty.Add("UserId");
                listValue.Add(UserId);
                // The repeater is rebuilt from the store on every request. The drop-down below is
                // bound only once, so its selection survives the postback that btnAdd_Click reads.
                rptList.DataSource = service.List(-1, -1, listProperty, listValue, null);
                rptList.DataBind();
                if (!Page.IsPostBack)
                {
                    ddlListRoles.DataTextField = "RoleName";
                    ddlListRoles.DataValueField = "RoleId";
                    ddlListRoles.DataSource = roleService.GetAll();
                    ddlListRoles.DataBind();
                }
            }

        }
        protected void rptList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            AlleFenUserRole userRole = (AlleFenUserRole)e.Item.DataItem;
            Label lblNumberId = (Label)e.Item.FindControl("lblNumberId");
            int number = e.Item.ItemIndex + 1;
            if (lblNumberId != null)
            {
                lblNumberId.Text = number.ToString();
            }
            Label lblRoleId = (Label)e.Item.FindControl("lblRoleId");
            if (lblRoleId != null)
            {
                lblRoleId.Text = userRole.RoleId;
            }
            // Each row fetches its role by id. When none is found, the name label and delete
            // button are left as the markup defines them.
            AlleFen.Framework.Data.AlleFenRoles role = roleService.GetById(userRole.RoleId);
            if (role != null)
            {
                Label lblRoleName = (Label)e.Item.FindControl("lblRoleName");
                if (lblRoleName != null)
                {
                    lblRoleName.Text = role.RoleName;
                }
                Button btnDelete = (Button)e.Item.FindControl("btnDelete");
                btnDelete.CommandName = "btnDelete";
                btnDelete.CommandArgument = role.RoleId;
            }
        }
        protected void rptList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName.Equals("btnDelete"))
            {
                // Both lists are filled in step: position 0 pairs UserId with the user, and
                // position 1 pairs RoleId with the clicked role.
                IList listProperty = new System.Collections.ArrayList();
                IList listValue = new System.Collections.ArrayList();
                if (UserId != null)
                {
                    listProperty.Add("UserId");
                    listValue.Add(UserId);
                    string value = e.CommandArgument.ToString();
                    listProperty.Add("RoleId");
                    listValue.Add(value);
                    List<AlleFenUserRole> userInRoles = service.List(-1, -1, listProperty, listValue, null);
                    // Every matching link is deleted, so duplicates for the same user and role go
                    // together; the page reloads only when something was found.
                    if (userInRoles != null && userInRoles.Count > 0)
                    {
                        for (int i = 0; i < userInRoles.Count; i++)
                            service.Delete(userInRoles[i]);
                        Response.Redirect(this.Request.RawUrl);
                    }
                }
            }
        }
        protected void ddlListRoles_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            IList listProperty = new System.Collections.ArrayList();
            IList listValue = new System.Collections.ArrayList();
            UserId = Request.Params["Id"];
            if (UserId != null)
            {
                listProperty.Add("UserId");
                listValue.Add(UserId);
                string value = ddlListRoles.SelectedValue;

                listProperty.Add("RoleId");
                listValue.Add(value);
                List<AlleFenUserRole> userInRoles = service.List(-1, -1, listProperty, listValue, null);
                // A link is saved only when none exists for this user and role. Picking a role the
                // user already has leaves the page unchanged, with no message.
                if (userInRoles == null || userInRoles.Count == 0)
                {
                    AlleFenUserRole userRole = new AlleFenUserRole();
                    userRole.UserId = UserId;
                    userRole.RoleId = value;
                    service.SaveOrUpdate(userRole);
                    Response.Redirect(this.Request.RawUrl);
                }
            }
        }
    }
}
