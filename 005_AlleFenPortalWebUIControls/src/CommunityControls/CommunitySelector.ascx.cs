/*
 * Keeps a drop-down of panels in step with the Panel request parameter: the first load preselects
 * the matching entry, defaulting to GuestPanel, and changing the selection redirects to the
 * current tab with the chosen value.
 */
using System;
using System.Web.UI.WebControls;

using AlleFen.Framework.Entities;
using AlleFen.Framework.Data;
using AlleFen.Web.UI.WebControls;


namespace AlleFen.Portal.Web.UI.Controls.CommunityControls
{
    public class CommunitySelector : PortalBaseControl
    {
        protected DropDownList ddlListCommunity;

        protected void Page_Load(object sender, EventArgs e)
        {
          if (!Page.IsPostBack)
          {
            string Panel = Request.Params["Panel"];
            if (Panel == null) Panel = "GuestPanel";
            // Setting only a value the list contains avoids the exception SelectedValue throws for
            // an unknown value; for example, Panel=Foo keeps the default selection.
            if (ddlListCommunity.Items.FindByValue(Panel) != null)
                ddlListCommunity.SelectedValue = Panel;
            
          }      
        }
        protected void ddlListCommunity_SelectedIndexChanged(
            object sender, EventArgs e)
        {
           string panelSelected= ddlListCommunity.SelectedValue;
           Response.Redirect(NavigateURL(TabId, panelSelected, null));

        }     
    }
}
