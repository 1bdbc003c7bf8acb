/*
 * Hosts one role sub-control chosen by the Key request parameter, which defaults to List. The add
 * link points at the Edit view under the current panel, which defaults to AdminPanel. The
 * placeholder is cleared before the control from LoadAlleFenControl is added.
 */
using System;
using System.Web.UI.WebControls;
using AlleFen.Portal.Web.UI.Controls;
using AlleFen.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.RoleControls
{
    public class MainControl : MainControlBase
    {
        protected PlaceHolder plControlView;
        protected HyperLink hplAdd;

        private string PanelKey = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            string key = Request.Params["Key"];
            if(key==null)
                key="List";
            PanelKey = Request.Params["Panel"];
            if (PanelKey == null)
                PanelKey = "AdminPanel";
            plControlView.Controls.Clear();
            AlleFenBaseControl vinaControl = LoadAlleFenControl(key);
            plControlView.Controls.Add(vinaControl);
            hplAdd.NavigateUrl = this.NavigateURL(TabId, "Panel=" + PanelKey + "&Key=Edit");
        }
    }
} 
