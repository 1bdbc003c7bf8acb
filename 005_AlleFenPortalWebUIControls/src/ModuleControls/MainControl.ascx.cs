/*
 * Hosts the module management views. Page_Load names ListModule and EditModule as the list and
 * edit controls, loads the one chosen by the Key parameter into plControlView, and points the add
 * link at the edit view with the current Panel kept.
 */
using System;
using System.Web.UI.WebControls;

using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Dao;

namespace AlleFen.Portal.Web.UI.Controls.ModuleControls
{
    public class MainControl : MainControlBase
    {
        public const string KEY = "Key";

        protected PlaceHolder plControlView;
        protected HyperLink hplAdd;

        private string PanelKey = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            ListControl = "ListModule";
            EditControl = "EditModule";
            string key = Request.Params[KEY];
            // A missing Key shows the list, and so does any key other than Edit, through
            // GetVirtualPath's default case.
            if (key == null) key = "List";
            PanelKey = Request.Params["Panel"]; 
            if (PanelKey == null) PanelKey = "GuestPanel";
            plControlView.Controls.Clear();
            AlleFenBaseControl ctlControl = LoadAlleFenControl(key);
            plControlView.Controls.Add(ctlControl);

            hplAdd.NavigateUrl = NavigateURL(TabId,
                "Panel=" + PanelKey
                + "&Key=Edit");
        }
        

    }
}
