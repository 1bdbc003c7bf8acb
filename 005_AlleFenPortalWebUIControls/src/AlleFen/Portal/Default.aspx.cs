/*
 * Code-behind for the portal's default page: it holds the head, form, skin placeholder and main
 * portal control fields, and turns on smart navigation at each load. A private helper can load a
 * skin control into the placeholder.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlleFen.Portal.Web.UI.Controls;
using AlleFen.Portal.Web.UI.Controls.Skin;

namespace AlleFen.Portal
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected PlaceHolder SkinPlaceHolder;
        protected MainPortalControl MainPortalControl1;

        private void LoadSkin(string skinPath)
        {
            AlleFenSkinBase skin = (AlleFenSkinBase)this.LoadControl(skinPath);
            SkinPlaceHolder.Controls.Add(skin);

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.SmartNavigation = true;
        }

    }
}
