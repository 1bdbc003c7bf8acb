/*
 * Hosts a tab sub-control. It names ListTab and EditTab as the list and edit controls and loads
 * the one picked by the Key parameter into the cleared placeholder. The add link goes to the Edit
 * view.
 */
using System;
using System.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.TabControls
{
    public class MainControl : MainControlBase
    {
        protected PlaceHolder plControlView;
        protected HyperLink hplAddTab;

        protected void Page_Load(object sender, EventArgs e)
        {
            ListControl = "ListTab";
            EditControl = "EditTab";
            string key = Request.Params["Key"];
            plControlView.Controls.Clear();
            plControlView.Controls.Add(LoadAlleFenControl(key));
            hplAddTab.NavigateUrl = this.NavigateURL(TabId, "Key=Edit");
        }
    }
}
