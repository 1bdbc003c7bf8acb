/*
 * Fills the main placeholder with either the admin or the guest control panel. Page_Load reads the
 * Panel parameter and falls back to GuestPanel when it is missing or the user is not a portal
 * admin, so only admins reach AdminControlPanel.ascx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using AlleFen.Portal.Web.UI.Controls.CommunityControls;
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework.Service;
using AlleFen.Framework.Entities;
using AlleFen.Framework.Data;

namespace AlleFen.Portal.Web.UI.Controls
{
    public class MainPortalControl : PortalBaseControl
    {
        protected CommunitySelector CommunitySelector1;
        protected PlaceHolder plMainView;

        public void LoadPanelControl(string Panel, Control Parent)
        {
            // Because the admin check is repeated here, a direct call with AdminPanel adds nothing
            // for a non-admin; an unknown panel name adds nothing either.
            if (Panel.Equals("AdminPanel") && IsPortalAdmin())
            {
                AlleFenBaseControl ctlAdminPanel = (AlleFenBaseControl)this.LoadControl("CommunityControls/AdminControlPanel.ascx");
                // Only the admin branch empties Parent before adding; the guest branch appends to
                // whatever Parent already holds.
                Parent.Controls.Clear();
                Parent.Controls.Add(ctlAdminPanel);
            }
            else if (Panel.Equals("GuestPanel"))
            {
                AlleFenBaseControl ctlGuestPanel = (AlleFenBaseControl)this.LoadControl("CommunityControls/GuestControlPanel.ascx");
                Parent.Controls.Add(ctlGuestPanel);
            }
        }    
    
        
        
        protected void Page_Load(object sender, EventArgs e)
        {
            string Panel = Request.Params["Panel"];            
            if ((Panel == null) || (!IsPortalAdmin()))
            {
                Panel = "GuestPanel";
            }
            LoadPanelControl(Panel, plMainView);


        }
    }
}
