/*
 * Picks which child view a main control shows. A key of List or Edit becomes an .ascx file name
 * built from ListControl or EditControl, and LoadAlleFenControl loads that file as an
 * AlleFenBaseControl. Derived views set the two names before loading; if they don't, the names
 * stay EditControl and ListControl.
 */
using System;
using System.Collections.Generic;

using System.Web.UI;
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls
{
    public class MainControlBase: PortalBaseControl
    {
        private string _EditControl = "EditControl";

        public string EditControl
        {
            get
            {
                return _EditControl;
            }
            set
            {
                _EditControl = value;
            }
        }

        private string _ListControl = "ListControl";

        public string ListControl
        {
            get
            {
                return _ListControl;
            }
            set
            {
                _ListControl = value;
            }
        }

        /// <summary>
        /// Any key other than Edit, including null, falls through to the list control. For example,
        /// ListControl "ListModule" gives "ListModule.ascx", while "ListModule.ascx" is returned
        /// unchanged, so the suffix is never doubled.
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
                case "Edit":
                    if (EditControl.EndsWith(".ascx"))
                    {
                        return EditControl;
                    }
                    return EditControl + ".ascx";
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
            // The cast throws if the loaded file's control does not derive from
            // AlleFenBaseControl.
            return (AlleFenBaseControl)this.LoadControl(GetVirtualPath(key));
        }
    }
}
