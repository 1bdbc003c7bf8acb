/*
 * Menu control with an empty load handler and no members of its own.
 */
using System;

namespace AlleFen.Portal.Web.UI.Controls.CommonControls
{
    public class Menu : PortalBaseControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
