/*
 * Lists projects in a Telerik RadGrid, handles deletion, and hides editing for non-admin users.
 * NeedDataSource loads the AttProjects rows through DataGridDAL and then runs the permission
 * check, so the check runs on every bind. ItemCreated wires each row's edit link to a client
 * ShowEditForm call and fills the pager's page-size list. DeleteCommand removes a project and
 * reports the result through MessageBox.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using eTimeMate_Library;
using System.Data;
using Telerik.Web.UI;

public partial class ProjectMaster : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }


    #region Grid

    protected void Grid_ProjectMaster_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string TotalCount = "0";

        DataTable objDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttProjects", "", Convert.ToInt32(TotalCount), "", "", "", "");
        Grid_ProjectMaster.DataSource = objDataTable;

        // The permission check follows binding, so columns are hidden again on every data load,
        // including rebinds after a delete.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // When IsAdmin converts to false, the command bar with its insert button and the
        // EditColumn and DeleteColumn are hidden.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_ProjectMaster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_ProjectMaster.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_ProjectMaster.Columns.FindByUniqueName("DeleteColumn").Visible = false;
        }
    }

    protected void Grid_ProjectMaster_PreRender(object sender, EventArgs e)
    {
        // Looks up the insert button in the first command item; any exception, such as when no
        // command item exists, is ignored.
        try
        {
            
            Control ctrl = Grid_ProjectMaster.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert");
        }
        catch (Exception)
        {

        }
    }

    protected void Grid_ProjectMaster_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
            // The link does not navigate; its click calls ShowEditForm with the row's ProjectId
            // data key and item index, so ProjectId must be among the grid's data key names.
            editLink.Attributes["href"] = "javascript:void(0);";
            editLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ProjectId"], e.Item.ItemIndex);
        }
        if (e.Item is GridPagerItem)
        {
            //Get page size combo box
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int TotalCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            // Page sizes are fixed at 10, 50, 100 and 500, and the grid's PageSize must be one of
            // them for the selection below to find an item.
            Dictionary<string, string> pageSizes = new Dictionary<string, string>()
                {
                 { "10", "10"},
                 { "50", "50" },
                 { "100", "100" },
                 { "500", "500" }
                };

            combo.Items.Clear();

            RadComboBoxItem item;
            foreach (KeyValuePair<string, string> kvp in pageSizes)
            {
                item = new RadComboBoxItem();
                item.Text = kvp.Key;
                item.Value = kvp.Value;
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(item);
            }

            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    protected void Grid_ProjectMaster_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        // The grid's own delete handling is cancelled, and the row is deleted here using the
        // ProjectId cell text.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (GridDataItem)((e.CommandSource as ImageButton).NamingContainer as GridDataItem);
        eTimeMate_Library.Data_Access_Layler.AttProjectDAL objAttProjectDAL = new eTimeMate_Library.Data_Access_Layler.AttProjectDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // The DAL returns the message to show, and MessageBox shows it as a success only if the
        // text contains "Success".
        string strMessage = objAttProjectDAL.DeleteProject(Convert.ToInt32(item["ProjectId"].Text));
        MessageBox(strMessage, "Failure");
        Grid_ProjectMaster.Rebind();
    }

    #endregion


    /// <summary>
    /// Every "Company" in the message is swapped for the CompanyCustomText setting, and the title
    /// is that setting alone. A message containing "Success" gets the success image whatever icon
    /// was asked for.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string strCompanyCustomText = System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Company", strCompanyCustomText), 400, 40, "Company".Replace("Company", strCompanyCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Company", strCompanyCustomText), 400, 40, "Company".Replace("Company", strCompanyCustomText), "", "Images//success.png");
        }
    }
}
