// Stand-in for DotNetNuke's PortalModuleBase (DotNetNuke.dll): the DotNetNuke portal host cannot be had
// here. The AlleFen portal controls run on their own, with no DotNetNuke portal around them, so
// PortalId and ModuleId are -1, TabId is the request's TabId (else -1), and UserInfo has no portal
// to answer from and throws, which lets the controls' own fallbacks run.
using System;
using System.Web.UI;
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Entities.Modules
{
    public class PortalModuleBase : UserControl
    {
        public int TabId
        {
            get
            {
                int tabId;
                if (int.TryParse(Request.QueryString["TabId"], out tabId))
                    return tabId;
                return -1;
            }
        }

        public int ModuleId
        {
            get { return -1; }
        }

        public int PortalId
        {
            get { return -1; }
        }

        public UserInfo UserInfo
        {
            get { throw new InvalidOperationException("No DotNetNuke portal: no portal user."); }
        }
    }
}
