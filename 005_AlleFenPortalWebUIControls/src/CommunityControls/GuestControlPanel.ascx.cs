/*
 * Guest panel that loads the guest skin control into its placeholder on each request. The skin is
 * cast to AlleFenSkinBase, so it must derive from that class.
 */
using System;
using System.Web.UI.WebControls;
using AlleFen.Portal.Web.UI.Controls.Skin;

namespace AlleFen.Portal.Web.UI.Controls.CommunityControls
{
    public class GuestControlPanel : PortalBaseControl
    {
        protected PlaceHolder SkinPlaceHolder;

        private void LoadSkin(string skinPath)
        {
            AlleFenSkinBase skin =
                (AlleFenSkinBase)
                base.LoadControl(skinPath);
            SkinPlaceHolder.Controls.Add(skin);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadSkin("~/Web/UI/Controls/GuestSkin.ascx");
        }
    }
}
