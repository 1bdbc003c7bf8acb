/*
 * Test module control deriving from AlleFenBaseControl, with no behaviour of its own.
 */
using System;
using AlleFen.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.Test
{
    public class EditTest : AlleFenBaseControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
