/*
 * Builds a skin by placing each module of the current tab into the pane whose control ID matches
 * the module's pane name. Page_Load reads Panel and TabId, has LoadListModules fetch the module
 * records into ListModules, prepares the optional control panel, and then has LoadModuleControl
 * walk the panes and call LoadModule for each. ListModules is the state shared by the fetching and
 * placing steps, so it must be filled first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using AlleFen.Portal.Web.UI.Controls.CommonControls;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Entities;
using AlleFen.Framework.Data;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;

namespace AlleFen.Portal.Web.UI.Controls.Skin
{
    public class AlleFenSkinBase : PortalBaseControl
    {
        //Danh sách tên của các pane định nghĩa trong skin
        protected HtmlTableCell LeftPane;
        protected HtmlTableCell ContentPane;
        protected HtmlTableCell RightPane;

        /// <summary>
        /// Null by default; every use below checks for null first.
        /// </summary>
        protected ControlPanel CtlControlPanel = null;

        private IServiceFactory fac = new ServiceFactory(new NHibernateDaoFactory());

        private List<AlleFenModules> _ListModules = new List<AlleFenModules>();
        /// <summary>
        /// Used when a module record has a null ContainerPath; an empty path is not replaced.
        /// </summary>
        private string _DefaultContainerPath = "AlleFenContainerBase.ascx";
        private List<string> _ListPaneNames = new List<string>();

        #region Properties
        public List<string> ListPaneNames
        {
            get { return _ListPaneNames; }
            set { _ListPaneNames = value; }
        }

        public string DefaultContainerPath
        {
            get { return _DefaultContainerPath; }
            set { _DefaultContainerPath = value; }
        }

        public List<AlleFenModules> ListModules
        {
            get { return _ListModules; }
            set { _ListModules = value; }
        }

        #endregion
        /// <summary>
        /// Returns true for every module, so LoadModule always tries to load a container.
        /// </summary>
        public bool IsViewContainer(AlleFenModules module)
        {
         return true;
        }
        /// <summary>
        /// Rebuilds one pane: it empties the control, then adds each module whose PaneName equals
        /// the control's ID, compared case-sensitively and in ListModules order. Every ListModules
        /// entry and its PaneName must be non-null here.
        /// </summary>
        private void LoadModule(string paneName, Control ctlControl)
        {
            ctlControl.Controls.Clear();
            AlleFenBaseControl ctlModule;
            #region
            for (int i=0;i<ListModules.Count;i++)
            {
              if (ListModules[i].PaneName.Equals(ctlControl.ID))
              {
                bool isContainer = IsViewContainer(ListModules[i]);
                AlleFenContainerBase ctlContainer=null;
                if (isContainer)
                {
                    // A container that fails to load or is not an AlleFenContainerBase is ignored;
                    // ctlContainer stays null, so the module is shown without one.
                    try
                        {
                            string ContainerPath = ListModules[i].ContainerPath;
                            if (ContainerPath == null)
                            {
                                ContainerPath = DefaultContainerPath;
                            }

                            ctlContainer = (AlleFenContainerBase)this.LoadControl(ContainerPath);
                            ctlContainer.Skin = this;
                            
                        }
                        catch 
                        {                            
                        }
                }
                // Non-admins never get the container even when it loaded: it is dropped and the
                // module is added directly.
                if ((ctlContainer != null) && IsPortalAdmin())
                {
                    // In this branch a failing module is skipped silently, whereas in the branch
                    // below a bad ViewControlPath propagates out of the page load.
                    try
                    {
                        ctlModule = (AlleFenBaseControl)this.LoadControl(ListModules[i].DesktopModuleId.ViewControlPath);
                        ctlModule.AlleFenModuleId = ListModules[i].Id.ToString();
                        ctlContainer.Content = ctlModule;
                        ctlContainer.LoadModuleContent();
                        ctlControl.Controls.Add(ctlContainer);
                    }
                    catch 
                    {                            
                    }
                }
                else
                {
                    ctlModule = (AlleFenBaseControl)this.LoadControl(ListModules[i].DesktopModuleId.ViewControlPath);
                    ctlModule.AlleFenModuleId = ListModules[i].Id.ToString();
                    ctlControl.Controls.Add(ctlModule);
                }
              }
            }
            #endregion
        }
        /// <summary>
        /// Builds two parallel lists, with filter names in ListKey and their values in ListValue at
        /// the same index, and passes them to the tab-module service. AdminPanel and GuestPanel
        /// filter by CommunityId, any other panel value filters by UserId when one is given, and a
        /// TabId adds a TabId filter.
        /// </summary>
        private void LoadListModules(string CommunityId, string TabId,
             string UserId)
        {
            IAlleFenDesktopModulesService service = new AlleFenDesktopModulesService(new NHibernateDaoFactory());
            IAlleFenTabModulesService service_tabmodule = fac.GetAlleFenTabModulesService();
            IAlleFenModulesService service_module = new AlleFenModulesService(new NHibernateDaoFactory());
            IList ListKey = new ArrayList();
            IList ListValue = new ArrayList();
            if (CommunityId != null)
            {
                if (CommunityId.Equals("AdminPanel") || CommunityId.Equals("GuestPanel"))
                {
                    ListKey.Add("CommunityId");
                    ListValue.Add(CommunityId);
                }
                else if (UserId != null)
                {
                    ListKey.Add("UserId");
                    ListValue.Add(UserId);
                }
            }
            if (TabId != null)
            {
                ListKey.Add("TabId");                   
                // The TabId parameter hides the inherited property, so the fallback is read
                // through base.TabId: a TabId of "12" filters on 12, while "abc" filters on the
                // current tab's id.
                int id_Parse=base.TabId;
                try
                    {
                        id_Parse = int.Parse(TabId);
                    }
                catch 
                    {
                    }
                ListValue.Add(id_Parse);
            }
            List<AlleFenTabModules> ListTabModules= service_tabmodule.List(-1, -1, ListKey, ListValue); 

            // ListModules is replaced, not appended to, with one module record per tab-module row,
            // in the order the service returned them.
            ListModules = new List<AlleFenModules> ();
            for (int i = 0; i < ListTabModules.Count; i++)
            {
                AlleFenModules module= service_module.GetById(ListTabModules[i].ModuleId);
                ListModules.Add(module);
            }
        }
        /// <summary>
        /// Scans only the skin's direct children, and among them only HTML server controls that
        /// have an ID and a TD, DIV, SPAN or P tag; a pane nested inside another server control is
        /// not reached. The tag and the controlpanel ID are compared case-insensitively.
        /// </summary>
        public void LoadModuleControl()
        {
            foreach (Control ctlControl in this.Controls)
            {
                if (ctlControl is HtmlControl)
                {
                    HtmlControl ctlHtmlControl = (HtmlControl)ctlControl;
                    if (ctlHtmlControl.ID != null)
                    {
                        switch (ctlHtmlControl.TagName.ToUpper())
                        {
                            case "TD":
                           // For TD, both steps are skipped for the controlpanel cell. For DIV,
                           // SPAN and P the guard covers only LoadModule, so a controlpanel ID is
                           // still added to the control panel's pane names.
                           if (ctlControl.ID.ToLower() != "controlpanel")
                           {
                              LoadModule(ctlControl.ID,ctlControl); 
                              if (CtlControlPanel != null)
                                  CtlControlPanel.ListPaneNames.Add(ctlControl.ID);
                           }
                           break;
                            case "DIV":
                           if (ctlControl.ID.ToLower() != "controlpanel")
                            LoadModule(ctlControl.ID,ctlControl);
                           if (CtlControlPanel != null)
                               CtlControlPanel.ListPaneNames.Add(ctlControl.ID);
                            break;
                            case "SPAN":
                           if (ctlControl.ID.ToLower() != "controlpanel")
                            LoadModule(ctlControl.ID,ctlControl);
                           if (CtlControlPanel != null)
                               CtlControlPanel.ListPaneNames.Add(ctlControl.ID);
                            break;
                            case "P":
                            if (ctlControl.ID.ToLower() != "controlpanel")
                            LoadModule(ctlControl.ID,ctlControl);
                            if (CtlControlPanel!=null)
                               CtlControlPanel.ListPaneNames.Add(ctlControl.ID);                            
                            break;                   
                        }
                    }
                }
            }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Panel defaults to GuestPanel; TabId may stay null, in which case no tab filter is
            // applied.
            string Panel = Request.Params["Panel"];
            string TabId = Request.Params["TabId"];
            if (Panel == null) Panel = "GuestPanel";
            // The admin panel's modules are only for administrators.
            if (Panel == AdminPanel && !IsPortalAdmin()) Panel = GuestPanel;
            LoadListModules(Panel, TabId, AlleFenUserId);

            // The control panel is hidden from non-admins but still gets the skin reference, which
            // is set before LoadModuleControl adds pane names to it.
            if (CtlControlPanel != null)
            {
              if (!IsPortalAdmin()) CtlControlPanel.Visible=false;
              CtlControlPanel.Skin = this;
            }
            LoadModuleControl();

        }
     }
}
