/*
 * Shows employee ESS login history records in a Telerik grid. NeedDataSource loads the
 * "EmployeeLoginHistory" rows through DataGridDAL. ItemCreated fills the pager's page-size combo
 * each time a pager item is built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using Telerik.Web.UI;
using System.Collections.Generic;

public partial class EmployeeESSLoginHistory : System.Web.UI.Page
{
 
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
       
    }


    protected void Grid_EmployeeLoginHistory_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }


    public void PopulateDataGrid()
    {

        DataGridDAL objdb = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);


        string RecordCount = "0";

        DataTable dt = objdb.getDataGridRecordsWithMaxRecords("EmployeeLoginHistory", "", Convert.ToInt32(RecordCount), "", "","","");

        // Only the DataSource is set here, and the grid binds it after NeedDataSource returns.
        Grid_EmployeeLoginHistory.DataSource = dt;
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = (e.Item as GridPagerItem).Paging.DataSourceCount;
            Dictionary<string, string> table = new Dictionary<string, string>();

            table.Add("10", "10");
            table.Add("50", "50");
            table.Add("100", "100");
 table.Add("500", "500");
            table.Add("1000", "1000");
            table.Add("5000", "5000");

            // The items are cleared first because ItemCreated runs for the pager on each request,
            // and without this the list would grow each time.
            PageSizeCombo.Items.Clear();
            foreach (var items in table)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = items.Key;
                item.Value = items.Value;
                // Each option records the owning table view's client ID as an attribute.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }

            // The grid's current PageSize must be one of the six listed values, because
            // FindItemByValue returns null for any other value and setting Selected on null
            // throws.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Every message gets the same plain alert titled "SMS Logs", and InformationIcon does not
        // change it.
        RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");

    }
}
