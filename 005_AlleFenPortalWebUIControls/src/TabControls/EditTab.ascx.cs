/*
 * Edit form for one tab record, with a parent picker. On the first load, Page_Load fills the
 * parent list with all tabs plus a Root entry of id 0. When an Id parameter is given, it loads
 * that tab on every request but fills the form only on the first load. btnUpdate_Click runs after
 * Page_Load, copies the form back, derives the tab's Level from its parent and saves.
 */
using System;
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Data;
using System.Web.UI.WebControls;
using AlleFen.Framework.Entities;
using System.Collections.Generic;

namespace AlleFen.Portal.Web.UI.Controls.TabControls
{
    public class EditTab : PortalBaseControl
    {
        protected Label lblParentTab;
        protected DropDownList ddlParentTab;
        protected Label lblTabNameTitle;
        protected TextBox txtTabName;
        protected Button btnUpdate;
        protected Button btnCancel;
        private IServiceFactory fac = new ServiceFactory(new NHibernateDaoFactory());
        private AlleFenTabs item = null;
        private IAlleFenTabsService service;
        protected void Page_Load(object sender, EventArgs e)
        {
            service = fac.GetAlleFenTabsService();
            string Id = Request.Params["Id"];
           
            if (!IsPostBack)
            {
                ddlParentTab.DataTextField = "TabName";
                ddlParentTab.DataValueField = "Tabid";
                // The list returned by the service must accept Insert, since Root is placed in
                // front of it.
                IList<AlleFenTabs> ListTabs = service.List(-1, -1, null, null);

                //Thêm 1 record là TabName là "Root", TabId=0

                AlleFenTabs RootTab = new AlleFenTabs();
                RootTab.TabName = "Root";
                RootTab.Tabid = 0;
                ListTabs.Insert(0, RootTab);

                ddlParentTab.DataSource =ListTabs;
                ddlParentTab.DataBind();
            }

            if (Id != null)
            {

                try
                {
                    int id = int.Parse(Id);
                    item = service.GetById(id);
                    if ((item != null) && !IsPostBack)
                    {
                        txtTabName.Text = item.TabName;
                        // If ParentId is not among the list values, SelectedValue throws, and the
                        // empty catch swallows the error after the name has already been filled.
                        ddlParentTab.SelectedValue = item.ParentId.ToString();
                    }


                }
                catch
                {
                }
            }
        }
        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (item == null)
            {
                item = new AlleFenTabs();
            }
            item.TabName = txtTabName.Text;
            // A parent value that fails to parse counts as 0, which is Root.
            int ParentId = 0;
            try
            {
                ParentId = int.Parse(ddlParentTab.SelectedValue);
            }
            catch { }
            // For example, a parent with Level 1 gives Level 2. Root or any non-positive id gives
            // 0, and a positive id with no matching tab leaves Level as it was.
            if (ParentId > 0)
            {
                AlleFenTabs parentTab = service.GetById(ParentId);
                if (parentTab != null)
                {
                    item.Level = parentTab.Level + 1;
                }
            }
            else
                item.Level = 0;
            item.ParentId = ParentId;
            service.Save(item);
            Response.Redirect(NavigateURL(TabId,"Key=List"));
        }

    }
}
