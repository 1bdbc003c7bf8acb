/*
 * Base class for portal module controls that stores string context ids and query-string key
 * constants and builds navigation links. The first NavigateURL overload uses DotNetNuke's
 * Globals.NavigateURL only when the portal id is non-negative. The other two overloads try it
 * first and, on any exception, build the link from the current request path plus a hand-made query
 * string. The third overload falls back through the second, so a panel id taken from the request
 * carries over.
 */
using System.Web;
using AlleFen.Web.UI;

namespace AlleFen.Web.UI.WebControls
{
    public class AlleFenBaseControl : DotNetNuke.Entities.Modules.PortalModuleBase
    {

        private string _LorrelorPaneName = null;
        private string _AlleFenUserId = null;
        private string _LangCode = null;
        public const string ListControlKey = "List";
        public const string EditControlKey = "Edit";
        /// <summary>
        /// Key and Panel are the query-string names written into the hand-built links by the
        /// NavigateURL overloads.
        /// </summary>
        public const string Key = "Key";
        public const string Panel = "Panel";

        public const string AdminPanel = "AdminPanel";
        public const string UserPanel = "UserPanel";
        public const string GuestPanel = "GuestPanel";
        public const string ItemId = "Id";
        public const string TabIdKey = "TabId";
        public const string Administrators = "Administrators";

        public string LorrelorPaneName
        {
            get { return _LorrelorPaneName; }
            set { _LorrelorPaneName = value; }
        }

        public string AlleFenUserId
        {
            get { return _AlleFenUserId; }
            set { _AlleFenUserId = value; }
        }

        public string LangCode
        {
            get { return _LangCode; }
            set { _LangCode = value; }
        }

        private string _AlleFenPortalId;
        private string _AlleFenApplicationId;
        private string _AlleFenModuleId;

        public string AlleFenPortalId
        {
            get { return _AlleFenPortalId; }
            set { _AlleFenPortalId = value; }
        }

        public string AlleFenApplicationId
        {
            get { return _AlleFenApplicationId; }
            set { _AlleFenApplicationId = value; }
        }
        public string AlleFenModuleId
        {
            get { return _AlleFenModuleId; }
            set { _AlleFenModuleId = value; }
        }

        public string NavigateURL(int TabId, string PanelId, string ControlKey, string[] AdditionalParameters)
        {
            if (this.PortalId >= 0)
                return DotNetNuke.Common.Globals.NavigateURL(TabId, ControlKey, AdditionalParameters);
            else
            {
                // Example: ControlKey "Edit" with parameters {"Id=5"} gives
                // "/page.aspx?Key=Edit&Id=5". Parameters are appended with nothing between them,
                // so each one after the first must bring its own leading '&'.
                string strLink = Key + "=" + ControlKey;
                if (AdditionalParameters != null && AdditionalParameters.Length > 0)
                {
                    strLink += "&";
                    for (int i = 0; i < AdditionalParameters.Length; i++)
                        strLink += AdditionalParameters[i];
                }
                return this.Request.Path + "?" + strLink;
            }
        }

        public string NavigateURL(int TabId, string PanelId, string strLink)
        {
            string strResult;
            try
            {
                // Panel comes first: PanelId "AdminPanel" with strLink "Id=5" gives
                // "Panel=AdminPanel&Id=5". In this branch the '&' is added even when strLink is
                // empty.
                strResult = Panel + "=" + PanelId + "&" + strLink;
                return DotNetNuke.Common.Globals.NavigateURL(TabId, "", strResult);
            }
            catch
            {
                // Reached when the DotNetNuke call throws; unlike the try branch, the '&' is added
                // only for a non-empty strLink.
                strResult = "";
                strResult = Panel + "=" + PanelId;
                if (strLink != null && strLink.Length > 0)
                {
                    strResult += "&" + strLink;
                }
                return this.Request.Path + "?" + strResult;
            }
        }
        public string NavigateURL(int TabId, string strLink)
        {
            try
            {
                return DotNetNuke.Common.Globals.NavigateURL(TabId, "", strLink);
            }
            catch
            {
                // A link without Panel stays in the request's panel (else an admin module's
                // links land on the guest skin). If strLink is null or empty, it ends with a bare '?'.
                string panelId = this.Request.Params[Panel];
                // The IndexOf test keeps a second Panel parameter from being prefixed. The call
                // goes back through the overload above, which retries DotNetNuke with the panel
                // added before falling back itself.
                if (panelId != null && (strLink == null || strLink.IndexOf(Panel + "=") < 0))
                    return NavigateURL(TabId, panelId, strLink);
                return this.Request.Path + "?" + strLink;
            }
        }
    }
}
