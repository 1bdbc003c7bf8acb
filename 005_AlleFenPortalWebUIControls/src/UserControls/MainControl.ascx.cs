/*
 * Hosts the user management views. Page_Load sets ListUsers as the list control, loads the view
 * for the Key parameter into plControlView, and points the add link at the edit view with the
 * current Panel kept. Its own GetVirtualPath adds an Assign key that maps to AssignUserRole.ascx.
 */
using System;
using System.Web.UI.WebControls;

using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Dao;

namespace AlleFen.Portal.Web.UI.Controls.UserControls
{
    public class MainControl : MainControlBase
    {
        public const string AssignUserRole = "Assign";

        protected PlaceHolder plControlView;
        protected HyperLink hplAdd;
        
        private string PanelKey = null;

        /// <summary>
        /// Hides the base method rather than overriding it, because the base method is not virtual;
        /// this version applies only when called through a MainControl reference, as Page_Load does
        /// through the LoadAlleFenControl below.
        /// </summary>
        public string GetVirtualPath(string key)
        {
            switch (key)
            {
                case "List":
                    if (ListControl.EndsWith(".ascx"))
                    {
                        return ListControl;
                    }
                    return ListControl + ".ascx";
                // EditControl is never set in this class, so Edit loads EditControl.ascx.
                case "Edit":
                    if (EditControl.EndsWith(".ascx"))
                    {
                        return EditControl;
                    }
                    return EditControl + ".ascx";
                case MainControl.AssignUserRole:
                    return "AssignUserRole.ascx";
                default:
                    if (ListControl.EndsWith(".ascx"))
                    {
                        return ListControl;
                    }
                    return ListControl + ".ascx";
            }
        }

        public AlleFenBaseControl LoadAlleFenControl(string key)
        {
            return (AlleFenBaseControl)this.LoadControl(GetVirtualPath(key));
        }
        protected void Page_Load(object sender, EventArgs e)
        {            
            ListControl = "ListUsers";
            // Key may be null, which falls to the default case and shows ListUsers.ascx.
            string key = Request.Params["Key"];
            PanelKey = Request.Params["Panel"]; 
            if (PanelKey == null) PanelKey = "GuestPanel";
            plControlView.Controls.Clear();
            plControlView.Controls.Add(LoadAlleFenControl(key));

            hplAdd.NavigateUrl = NavigateURL(TabId,
                "Panel=" + PanelKey
                + "&Key=Edit");
        }
    }
}
