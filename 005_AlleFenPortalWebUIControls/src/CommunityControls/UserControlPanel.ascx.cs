/*
 * User panel that declares a skin placeholder but loads nothing into it.
 */
using System;
using System.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.CommunityControls
{
    public class UserControlPanel : PortalBaseControl
    {
        protected PlaceHolder SkinPlaceHolder;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
