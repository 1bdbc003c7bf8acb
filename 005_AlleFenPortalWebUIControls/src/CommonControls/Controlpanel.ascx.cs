/*
 * Lets a user add a desktop module to a pane of the current tab. On first load it fills one
 * drop-down from the desktop-modules service, with Id as value and ModuleName as text, and another
 * from ListPaneNames, which a caller must set before the control loads. Adding creates a module
 * record for the chosen pane. It then creates a tab-module record that links the module to the
 * Panel and TabId request parameters, and reloads the page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using AlleFen.Portal.Web.UI.Controls.Skin;

namespace AlleFen.Portal.Web.UI.Controls.CommonControls
{
    public class ControlPanel : PortalBaseControl
    {
        protected DropDownList ddlListDesktopModules;
        protected Button btnAdd;
        protected DropDownList ddlListPaneNames;

        /// <summary>
        /// Container path exposed through DefaultContainer; nothing in this class reads it.
        /// </summary>
        private string _DefaultContainer = "Skin/AlleFenSkinBase.ascx";
        private IServiceFactory fac = new ServiceFactory(new AlleFen.Framework.NHibernateDaoFactory());
        public string DefaultContainer
        {
            get { return _DefaultContainer; }
            set { _DefaultContainer = value; }
        }

        private AlleFenSkinBase _Skin;

        public AlleFenSkinBase Skin
        {
            get { return _Skin; }
            set { _Skin = value; }
        }

        private List<string> _ListPaneNames = new List<string>();

        public List<string> ListPaneNames
        {
            get { return _ListPaneNames; }
            set { _ListPaneNames = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's selections across postbacks,
            // since view state restores both lists.
            if (!Page.IsPostBack)
            {
                IAlleFenDesktopModulesService service = fac.GetAlleFenDesktopModulesService();
                ddlListDesktopModules.DataSource = service.GetAll();
                ddlListDesktopModules.DataValueField = "Id";
                ddlListDesktopModules.DataTextField = "ModuleName";
                ddlListDesktopModules.DataBind();

                ddlListPaneNames.DataSource = ListPaneNames;
                ddlListPaneNames.DataBind();
            }

        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            IAlleFenDesktopModulesService Service = fac.GetAlleFenDesktopModulesService();
            IAlleFenModulesService moduleService = fac.GetAlleFenModulesService();
            IAlleFenTabModulesService tabModuleService = fac.GetAlleFenTabModulesService();
            int id = int.Parse(ddlListDesktopModules.SelectedValue);
            AlleFenDesktopModules desModule = Service.GetById(id);
            AlleFenModules module = new AlleFenModules();
            module.DesktopModuleId = desModule;
            module.PaneName = ddlListPaneNames.SelectedValue;
            // The module is saved before module.Id is read for the tab-module record below.
            moduleService.Save(module);

            AlleFenTabModules tabModule = new AlleFenTabModules();
            tabModule.CommunityId = Request.Params["Panel"];
            tabModule.ModuleId = module.Id;
            string tabid = Request.Params["TabId"];
            // The control's own TabId is the fallback. A TabId parameter that int.Parse rejects,
            // such as "abc", is swallowed and the fallback stays.
            tabModule.TabId = this.TabId;
            if (tabid != null)
            {
                try
                {
                    tabModule.TabId = int.Parse(tabid);
                }
                catch
                { }

            }
            tabModule.ModuleId = module.Id;
            tabModule.Visibility = 1;
            // The tab-module record is written only when the request carries a TabId or Panel
            // parameter; otherwise the saved module has no tab link.
            if (tabid != null || tabModule.CommunityId != null)
                tabModuleService.Save(tabModule);

            // Redirecting to the same URL reloads the page, so the first-load binding runs again
            // and a browser refresh does not repeat the post.
            Response.Redirect(Request.RawUrl, true);
        }



    }
}
