/*
 * Lists portal users in a repeater, with numbered rows and edit, assign-role and delete actions
 * for each user. Each load reads the panel key, which defaults to GuestPanel, and rebinds the full
 * user list. Item binding builds Edit and Assign links that carry the URL-encoded user id. The
 * delete command removes the user and reloads the page.
 */
using System;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using System.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.UserControls
{
    public class ListUsers : ListControlBase
    {
        protected Repeater rptList;

        IServiceFactory fac = new ServiceFactory(new AlleFen.Framework.NHibernateDaoFactory());
        IAlleFenUsersService service;
        string PanelKey = null;
        const string AssignKey = "Assign";
        protected void Page_Load(object sender, EventArgs e)
        {
            PanelKey = Request.Params["Panel"];
            
            if (PanelKey == null)
                PanelKey = "GuestPanel";

            service = fac.GetAlleFenUsersService();
            rptList.DataSource = service.List(-1, -1, null, null, null);
            rptList.DataBind();
        }

        protected void rptList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            AlleFenUsers user = (AlleFenUsers)e.Item.DataItem;
            Label lblNumberId = (Label)e.Item.FindControl("lblNumberId");
            int number = e.Item.ItemIndex + 1;
            if (lblNumberId != null)
            {
                lblNumberId.Text = number.ToString();
            }
            Label lblUserName = (Label)e.Item.FindControl("lblUserName");
            lblUserName.Text = user.UserName;
            HyperLink hplEdit = (HyperLink)e.Item.FindControl("hplEdit");
            // The id is URL-encoded so that characters such as & or spaces do not break the query
            // string; for example, "a b" becomes "a+b".
            string par = "Panel=" + PanelKey + "&Key=Edit&ModuleId=" + this.ModuleId + "&Id=" + System.Web.HttpUtility.UrlEncode(user.UserId);
            hplEdit.NavigateUrl = NavigateURL(TabId, par);

            Button btnDelete = (Button)e.Item.FindControl("btnDelete");
            btnDelete.CommandName = "btnDelete";
            // The delete button carries the raw user id, which ItemCommand passes straight to
            // GetById.
            btnDelete.CommandArgument = user.UserId;

            HyperLink hplAssign = (HyperLink)e.Item.FindControl("hplAssign");
            par = "Panel=" + PanelKey + "&Key=Assign&ModuleId=" + this.ModuleId + "&Id=" + System.Web.HttpUtility.UrlEncode(user.UserId);
            hplAssign.NavigateUrl = NavigateURL(TabId, par);

        }
        protected void rptList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName.Equals("btnDelete"))
            {
                try
                {
                    string value = e.CommandArgument.ToString();
                    AlleFenUsers user = service.GetById(value);
                    if (user != null)
                        service.Delete(user);
                    // With false, the redirect does not abort the thread, so the catch only
                    // reports lookup or delete failures, writing "Error" to the response.
                    Response.Redirect(this.Request.RawUrl, false);
                }
                catch
                {
                    this.Response.Write("Error");
                }
            }
        }
    }
}
