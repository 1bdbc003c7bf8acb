/*
 * Lists roles in a repeater and deletes them. Each load gets the roles service from the inherited
 * Factory and rebinds the repeater. Item binding numbers the rows from 1 and shows the role id. It
 * also builds an edit link and a delete button that carry the role id.
 */
using System;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;
using System.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.RoleControls
{
    public class ListControl : ListControlBase
    {
        protected Repeater rptList;

        private string PanelKey = null;
        /// <summary>
        /// Set in Page_Load and reused by the item command handler, which ASP.NET runs after load
        /// in the same request.
        /// </summary>
        IAlleFenRolesService service;
        protected void Page_Load(object sender, EventArgs e)
        {
            
            service = Factory.GetAlleFenRolesService();
            PanelKey = Request.Params["Panel"];
            // Without a Panel parameter, the edit links are built for the AdminPanel view.
            if (PanelKey == null)
                PanelKey = "AdminPanel";
            rptList.DataSource = service.List(-1, -1, null, null, null);
            rptList.DataBind();
        }
        protected void rptList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName.Equals("btnDelete"))
            {
                try
                {
                    string value = e.CommandArgument.ToString();
                    AlleFenRoles role = service.GetById(value);
                    if (role != null)
                        service.Delete(role);
                    // Passing false lets the redirect go ahead without aborting the thread, so the
                    // catch below only sees failures of the lookup or delete.
                    Response.Redirect(this.Request.RawUrl, false);
                }
                catch
                {
                    this.Response.Write("Error");
                }
            }
        }
        protected void rptList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            AlleFenRoles role = (AlleFenRoles)e.Item.DataItem;
            Label lblNumberId = (Label)e.Item.FindControl("lblNumberId");
            // ItemIndex is zero-based, so the third row shows 3.
            int number = e.Item.ItemIndex + 1;
            if (lblNumberId != null)
            {
                lblNumberId.Text = number.ToString();
            }
            Label lblRoleId = (Label)e.Item.FindControl("lblRoleId");
            lblRoleId.Text = role.RoleId;
            HyperLink hplEdit = (HyperLink)e.Item.FindControl("hplEdit");
            string par = "Panel=" + PanelKey + "&Key=Edit&ModuleId=" + this.ModuleId + "&Id=" + role.RoleId;
            hplEdit.NavigateUrl = NavigateURL(TabId, par);
            Button btnDelete = (Button)e.Item.FindControl("btnDelete");
            btnDelete.CommandName = "btnDelete";
            btnDelete.CommandArgument = role.RoleId;
        }
    }
}
