/*
 * Edit form for one desktop module record. Page_Load looks up the module named by the ModuleId
 * parameter on every request but fills the text boxes only on the first load. On a postback,
 * btnUpdate_Click runs after Page_Load, copies the boxes back into that record or a new one, saves
 * it and redirects to the list view.
 */
using System;
using System.Web.UI.WebControls;
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Data;

namespace AlleFen.Portal.Web.UI.Controls.ModuleControls
{
    public class EditModule : PortalBaseControl
    {
        protected Label lblModuleNameTitle;
        protected TextBox txtModuleName;
        protected Label lblControlPathTitle;
        protected TextBox txtControlPath;
        protected Label lblContainerPath;
        protected TextBox txtContainerPath;
        protected Button btnUpdate;
        protected Button btnCancel;
        private IServiceFactory fac = new ServiceFactory(new NHibernateDaoFactory());
        private AlleFenDesktopModules dModule = null;
        private IAlleFenDesktopModulesService   service = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            string key = Request.Params["ModuleId"];
            service = fac.GetAlleFenDesktopModulesService();
            // Without a ModuleId, dModule stays null and an update creates a new module.
            if (key != null)
            {
                // A ModuleId that is not an integer, or a lookup that throws, is swallowed here
                // and leaves dModule null, so saving then creates a new record.
                try
                {
                    int id = int.Parse(key);
                    dModule = service.GetById(id);
                    if (!IsPostBack)
                    {
                        txtModuleName.Text = dModule.ModuleName;
                        txtControlPath.Text = dModule.ViewControlPath;
                    }
                    
                }
                catch
                {
                }
            }
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (dModule == null)
            {
                dModule = new AlleFenDesktopModules();
            }
            dModule.ModuleName = txtModuleName.Text;
            dModule.ViewControlPath = txtControlPath.Text;
            
            service.SaveOrUpdate(dModule);
            Response.Redirect(NavigateURL(TabId, "Key=List"));
        }
    }
}
