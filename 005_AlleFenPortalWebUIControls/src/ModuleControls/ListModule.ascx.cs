/*
 * Lists every desktop module in a repeater, with a row number, an edit link and a delete button
 * per row. Page_Load rebinds the list on each request and remembers the Panel value, which
 * ItemDataBound copies into each edit link. ItemCommand deletes the module whose Id the clicked
 * button carries and reloads the same URL.
 */
using System;
using AlleFen.Web.UI;
using AlleFen.Web.UI.WebControls;
using AlleFen.Framework;
using AlleFen.Framework.Service;
using AlleFen.Framework.Service.Interface;
using AlleFen.Framework.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlleFen.Framework.Entities;
using System.Collections.Generic;

namespace AlleFen.Portal.Web.UI.Controls.ModuleControls
{
    public class ListModule : ListControlBase
    {
        protected Repeater rptListModules;
        private IServiceFactory fac = new ServiceFactory(new NHibernateDaoFactory());
        private string PanelKey = null;
        private IAlleFenDesktopModulesService service;
        protected void Page_Load(object sender, EventArgs e)
        {
            PanelKey = Request.Params["Panel"]; 
            // PanelKey must be set before DataBind, since each ItemDataBound call reads it.
            if (PanelKey == null) PanelKey = "GuestPanel";
            service = fac.GetAlleFenDesktopModulesService();
            rptListModules.DataSource = service.List(
                                        -1,-1,null,null);
            rptListModules.DataBind();
        }
        /// <summary>
        /// Expects every item it runs for to carry a module DataItem plus hplEdit and btnDelete
        /// controls; the two labels are filled only when present.
        /// </summary>
        protected void rptListModules_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {      
            Label lblNumberId = (Label)e.Item.FindControl("lblNumberId");
            if (lblNumberId != null)
            {
                // ItemIndex is zero-based, so the third row shows 3.
                int number = e.Item.ItemIndex +1;
                lblNumberId.Text = number.ToString();
            }
            Label lblModuleName = (Label)e.Item.FindControl("lblModuleName");
            AlleFenDesktopModules  module = (AlleFenDesktopModules)e.Item.DataItem;
            if (lblModuleName!=null)
            {
                lblModuleName.Text = module.ModuleName;
            }
            HyperLink hplEdit = (HyperLink)e.Item.FindControl("hplEdit");
            // Gives, for example, Panel=GuestPanel&Key=Edit&ModuleId=7: the module MainControl
            // turns Key=Edit into the edit view, and EditModule reads ModuleId.
            string key = "Panel=" + PanelKey
                         + "&Key=Edit"
                         + "&ModuleId=" + module.Id.ToString();
            hplEdit.NavigateUrl =  NavigateURL(TabId,key);
            Button btnDelete = (Button)e.Item.FindControl("btnDelete");
            btnDelete.CommandName = "btnDelete";
            btnDelete.CommandArgument = module.Id.ToString();
        }
        protected void rptListModules_ItemCommand(
            object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName.Equals("btnDelete"))
            {
                try
                {
                    int id =int.Parse(e.CommandArgument.ToString());
                    AlleFenDesktopModules item = service.GetById(id);
                    if (item != null) service.Delete(item);
                    // Passing false lets the request finish instead of ending the response here; a
                    // failing parse, lookup or delete writes Error to the response.
                    Response.Redirect(Request.RawUrl, false);
                }
                catch 
                {                    
                    Response.Write("Error");
                }
                 
            }            
        }
    }
}
