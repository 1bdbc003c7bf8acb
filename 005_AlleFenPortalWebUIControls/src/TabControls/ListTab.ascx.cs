/*
 * Lists every tab in a repeater, showing row number, name, level and view order, with an edit link
 * and a delete button per row. Page_Load rebinds on each request, and ItemCommand deletes the tab
 * whose id the clicked button carries and reloads the same URL.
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


namespace AlleFen.Portal.Web.UI.Controls.TabControls
{
    public class ListTab : ListControlBase
    {
        /// <summary>
        /// The item handler looks these controls up per item with FindControl into locals of the
        /// same names, so it never fills these fields.
        /// </summary>
        protected Label lblNumberId;
        protected Label lblTabName;
        protected Label lblLevel;
        protected Label lblViewOrder;
        protected HyperLink hplEdit;
        protected Label lblDelete;
        protected Repeater rptListTabs;
        private IServiceFactory fac = new ServiceFactory(new NHibernateDaoFactory());
        private IAlleFenTabsService service;
        protected void Page_Load(object sender, EventArgs e)
        {
            service = fac.GetAlleFenTabsService();
            rptListTabs.DataSource = service.List(
                                        -1, -1, null, null);
            rptListTabs.DataBind();
        }
        /// <summary>
        /// Needs a tab DataItem plus hplEdit and btnDelete in every item it runs for; the labels
        /// and the txtViewOrder box are filled only when present.
        /// </summary>
        protected void rptListTabs_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Label lblNumberId = (Label)e.Item.FindControl("lblNumberId");
            if (lblNumberId != null)
            {
                // Zero-based ItemIndex plus one, so the first row shows 1.
                int number = e.Item.ItemIndex + 1;
                lblNumberId.Text = number.ToString();
            }
            Label lblTabName = (Label)e.Item.FindControl("lblTabName");
            Label lblLevel = (Label)e.Item.FindControl("lblLevel");
            AlleFenTabs tab = (AlleFenTabs)e.Item.DataItem;
            if (lblTabName != null)
            {
                lblTabName.Text = tab.TabName;
            }
            if (lblLevel != null)
            {
                lblLevel.Text = tab.Level.ToString();
            }
            TextBox txtViewOrder = (TextBox)e.Item.FindControl("txtViewOrder");
            if (txtViewOrder != null)
            {
                txtViewOrder.Text = tab.TabOrder.ToString();
            }
            HyperLink hplEdit = (HyperLink)e.Item.FindControl("hplEdit");
            // Gives, for example, Key=Edit&Id=5, and EditTab reads the Id parameter; unlike the
            // module list, this link does not carry Panel.
            string key = "Key=Edit"
                         + "&Id=" + tab.Tabid.ToString();
            hplEdit.NavigateUrl = NavigateURL(TabId, key);
            Button btnDelete = (Button)e.Item.FindControl("btnDelete");
            btnDelete.CommandName = "btnDelete";
            btnDelete.CommandArgument = tab.Tabid.ToString();
        }
        protected void rptListTabs_ItemCommand(
            object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName.Equals("btnDelete"))
            {
                try
                {
                    int id = int.Parse(e.CommandArgument.ToString());
                    AlleFenTabs item = service.GetById(id);
                    if (item != null) service.Delete(item);
                    // Passing false does not end the response here; a failing parse, lookup or
                    // delete writes Error instead.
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
