/*
 * Shows employee comp-off accrual requests in a Telerik RadGrid and lets a user delete them. The
 * grid asks for rows through NeedDataSource, which calls PopulateDataGrid to load them through the
 * data grid DAL using the grid's current filter expression. After a delete, Rebind runs that same
 * path again. Both DAL objects take the SystemUser stored in session under "objSystemUser".
 * Visible text has the word "Employee" replaced by the EmployeeCustomText app setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class EmployeesCompOffAccural : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {


    }

    /// <summary>
    /// Called whenever the grid needs rows, including after Rebind, so the data source is set here
    /// rather than in Page_Load.
    /// </summary>
    protected void Grid_EmployeeCompOffAccrual_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    protected void RadGrid_PreRender(object sender, EventArgs e)
    {

        // Relabels the insert button only when a command item exists, swapping "Employee" in its
        // text for the configured term.
        if (Grid_EmployeeCompOffAccrual.MasterTableView.GetItems(GridItemType.CommandItem).Count() > 0)
        {
            var commandItem = Grid_EmployeeCompOffAccrual.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            string EmployeeText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            commandItem.Text = commandItem.Text.Replace("Employee", EmployeeText);
        }
    }
    public void PopulateDataGrid()
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objdgDl = new eTimeMate_Library.Data_Access_Layler.DataGridDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string top = "0";

        // The grid's current filter is passed on so the DAL applies it when fetching
        // "EmployeeCompOffAccrual" records.
        string filterexpression = Grid_EmployeeCompOffAccrual.MasterTableView.FilterExpression;
        DataTable dt = objdgDl.getDataGridRecordsWithMaxRecords("EmployeeCompOffAccrual", filterexpression, Convert.ToInt32(top), "", "", "", "");

        Grid_EmployeeCompOffAccrual.DataSource = dt;
    }


    protected void Grid_EmployeeCompOffAccrual_OnItemCommand(object source, GridCommandEventArgs e)
    {
    }

    /// <summary>
    /// Any message containing "Success" gets the success image whatever InformationIcon was passed.
    /// For example, "Employee Leave Entry Deleted Successfully." shows the success icon even though
    /// the caller passes "Failure".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeText), 400, 40, "Employee Leave Entry".Replace("Employee", EmployeeText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeText), 400, 40, "Employee Leave Entry".Replace("Employee", EmployeeText), "", "Images//success.png");
        }
    }

    protected void Grid_EmployeeCompOffAccrual_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancels the grid's own delete handling, because the row is removed through the DAL call
        // below.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;


        // Cell texts come from the clicked row, found through the image button's naming container.
        string compOffAccrualRequestId = item["EmployeeCompOffRequestId"].Text;
        string leaveDate = item["LeaveDate"].Text;
        string employeeCode = item["EmployeeCodeInDevice"].Text;
        string isAutoDeduct = item["IsAutoDeduct"].Text;

        // Rows flagged as auto deduct ("1") are refused before any DAL call is made.
        if (isAutoDeduct == "1")
        {
            MessageBox("Auto Deduct Leave cannot be deleted", "Failure");
            return;
        }

        string strMessage = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).DeleteCompoffRequest(Convert.ToInt32(compOffAccrualRequestId));

        // An empty string from DeleteCompoffRequest is treated as success; any other text is shown
        // as returned.
        MessageBox(strMessage != "" ? strMessage : "Employee Leave Entry Deleted Successfully.", "Failure");

        // Rebinding raises NeedDataSource again, so the grid reloads without the deleted row.
        Grid_EmployeeCompOffAccrual.Rebind();
    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsBetween = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            // Fixed page-size options replace the pager's list, and each option carries the owning
            // table view's client ID.
            Dictionary<string, string> allPageOptions = new Dictionary<string, string>() { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> kvp in allPageOptions)
            {
                RadComboBoxItem option = new RadComboBoxItem();
                option.Text = kvp.Key;
                option.Value = kvp.Value;
                option.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(option);
            }

            // Selects the option whose value matches the table view's current page size.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
        if (e.Item is GridDataItem)
        {
            HyperLink HR_Link = (HyperLink)e.Item.FindControl("EditLink");
            GridDataItem gd_data = (GridDataItem)e.Item;
            HR_Link.Attributes["href"] = "javascript:void(0);";
            // The edit link does not navigate; a click calls the client script ShowEditForm with
            // the row's EmployeeCompOffRequestId data key and item index.
            HR_Link.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCompOffRequestId"], e.Item.ItemIndex);
        }

    }
}
