/*
 * A list view with no behaviour of its own: the empty Page_Load leaves only the inherited paging
 * defaults of page 1 and 10 rows, plus the portal base members.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework.Service;
using AlleFen.Framework.Entities;
using AlleFen.Framework.Data;

namespace AlleFen.Portal.Web.UI.Controls.Test
{
    public class ListTest : ListControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
