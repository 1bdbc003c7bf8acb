/*
 * Shows the view named by the Key parameter using the base names, so Edit loads EditControl.ascx
 * and a missing or other key loads ListControl.ascx; the add link points at Key=Edit.
 */
using System;
using System.Web.UI.WebControls;

using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Dao;

namespace AlleFen.Portal.Web.UI.Controls.Test
{
    public class MainControl : MainControlBase
    {        
        protected PlaceHolder plControlView;
        protected HyperLink hplAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            string key = Request.Params["Key"];
            plControlView.Controls.Clear();
            plControlView.Controls.Add(LoadAlleFenControl(key));

            hplAdd.NavigateUrl = NavigateURL(TabId,
                "Key=Edit");
        }
    }
}
