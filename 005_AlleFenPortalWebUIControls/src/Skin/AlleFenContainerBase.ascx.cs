/*
 * Frame around one module. A caller sets Content and calls LoadModuleContent, which puts that
 * control into the ModuleContent cell. The static GetAlleFenBaseControl reads the first child of
 * that cell back out of any container. The delete link removes the module record whose id is the
 * content's AlleFenModuleId, then each tab-module record listed for that ModuleId, and reloads the
 * page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using AlleFen.Framework.Service;
using AlleFen.Web.UI.WebControls;

namespace AlleFen.Portal.Web.UI.Controls.Skin
{
    public class AlleFenContainerBase : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlTableCell ModuleContent;
        protected LinkButton lnkButton;

        public static AlleFenBaseControl GetAlleFenBaseControl(System.Web.UI.UserControl objControl)
        {
            // Returns null when the control has no ModuleContent or the cell is empty. A first
            // child that is not an AlleFenBaseControl makes the cast throw.
            System.Web.UI.Control panel = objControl.FindControl("ModuleContent");
            if (panel != null && panel.Controls.Count > 0)
            {
                return (AlleFenBaseControl)panel.Controls[0];
            }
            else
                return null;
        }

        private AlleFenSkinBase _Skin;

        public AlleFenSkinBase Skin
        {
            get { return _Skin; }
            set { _Skin = value; }
        }

        private AlleFenBaseControl content;
        public AlleFenBaseControl Content
        {
            get { return content; }
            set { content = value; }
        }

        private IServiceFactory fac = new ServiceFactory(new AlleFen.Framework.NHibernateDaoFactory());

        public void LoadModuleContent()
        {
            // The cast needs ModuleContent to be an HTML control; when the cell is absent, nothing
            // is added.
            System.Web.UI.HtmlControls.HtmlControl panel = (System.Web.UI.HtmlControls.HtmlControl)this.FindControl("ModuleContent");
            if (panel != null)
            {
                panel.Controls.Add(content);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void lnkButton_Click(object sender, EventArgs e)
        {
            AlleFen.Framework.Service.Interface.IAlleFenModulesService moduleService = fac.GetAlleFenModulesService();
            AlleFen.Framework.Service.Interface.IAlleFenTabModulesService tabModuleService = fac.GetAlleFenTabModulesService();
            // Content must be set and its AlleFenModuleId must be an integer string, or int.Parse
            // throws here.
            int id = int.Parse(Content.AlleFenModuleId);
            AlleFen.Framework.Data.AlleFenModules module = moduleService.GetById(id);
            moduleService.Delete(module);
            IList listProperty = new ArrayList();
            IList listValue = new ArrayList();
            listProperty.Add("ModuleId");
            listValue.Add(id);
            // The two lists are filled in step, pairing the property ModuleId with this module's
            // id.
            List<AlleFen.Framework.Data.AlleFenTabModules> listTabModules = tabModuleService.List
                (-1, -1, listProperty, listValue, null);
            for (int i = 0; i < listTabModules.Count; i++)
            {
                tabModuleService.Delete(listTabModules[i]);
            }

            Response.Redirect(Request.RawUrl, true);
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes the module and its places on the tabs, as the container's delete link does.
            lnkButton_Click(sender, e);
        }
    }
}
