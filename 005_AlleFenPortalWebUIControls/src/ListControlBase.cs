/*
 * Adds paging settings to the portal base control for list views: PageIndex starts at 1 and
 * PageSize at 10, and both setters store any value, including zero or a negative one, without
 * checks.
 */
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework.Service;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service.Interface;

namespace AlleFen.Portal.Web.UI.Controls
{
    public class ListControlBase : PortalBaseControl
    {
        private int _PageIndex = 1;

        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }

        private int _PageSize = 10;

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
    }
}
