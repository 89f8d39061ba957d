/*
 * Lists employee LOP reversal records in a Telerik RadGrid filtered by a date range, with Excel
 * export and single-row or bulk deletion. The grid's NeedDataSource event calls PopulateDataGrid,
 * which builds a filter string from the two date pickers and loads rows through DataGridDAL using
 * the session's SystemUser. The filter, delete and bulk-delete handlers call Rebind, which raises
 * NeedDataSource again, so the grid reloads using the current picker values. Deletions go through
 * AttendanceLogDAL, and their results appear in a RadWindowManager alert.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI.GridExcelBuilder;
using eTimeMate_Library.ClassObj;
using log4net;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI.Upload;

public partial class EmployeeLOPReversalDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults both pickers to today only on the first request, so a postback keeps the dates
        // the user picked.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }
    protected void Grid_EmployeeLOPReversalDetails_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objClass = new DataGridDAL(null, (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser));
        String MaxRecd = ("0");

        String filterExpression = GenerateFilterExpression();

        DataTable ret = null;
        // The filter string is passed through unchanged, and the remaining sort and extra
        // arguments are left empty.
        ret = objClass.getDataGridRecordsWithMaxRecords("EmployeeLOPReversal", filterExpression, Convert.ToInt32(MaxRecd), "", "", "", "");

        Grid_EmployeeLOPReversalDetails.DataSource = ret;
    }

    protected void Grid_EmployeeAttRegularize_OnItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            // Exports every page of rows, not just the visible page, as plain data without grid
            // formatting.
            Grid_EmployeeLOPReversalDetails.ExportSettings.IgnorePaging = true;
            Grid_EmployeeLOPReversalDetails.ExportSettings.ExportOnlyData = true;
            Grid_EmployeeLOPReversalDetails.ExportSettings.OpenInNewWindow = true;
            Grid_EmployeeLOPReversalDetails.MasterTableView.ExportToExcel();
        }
    }
    protected void DeleteSelectedemployees_click(object sender, EventArgs e)
    {
        int count = 0;
        // Deletes each selected row separately, using a new AttendanceLogDAL for each row. The
        // count is the number of rows attempted, and the string returned for each row is not
        // checked.
        foreach (GridDataItem myitem in Grid_EmployeeLOPReversalDetails.SelectedItems)
        {
            count++;
            int strEmployeeLOPReversalId = Convert.ToInt32(((GridEditableItem)myitem)["EmployeeLOPReversalId"].Text);
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(null, (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser));
            objAttendanceLogDAL.DeleteEmployeeLOPReversal(Convert.ToInt32(strEmployeeLOPReversalId));
        }
        Grid_EmployeeLOPReversalDetails.Rebind();
        // With no rows selected, the count is zero and the message still reports zero deletions.
        MessageBox(count + " Employees Deleted Successfully.", "Failure");
    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        Grid_EmployeeLOPReversalDetails.Rebind();
    }
    public string GenerateFilterExpression()
    {
        string strFilter = "";
        // Builds a #-delimited date filter: DOR must be on or after the start of the from-date,
        // and AttendanceDate must fall between 00:00 on the from-date and 23:59 on the to-date.
        // Calling .Value on an empty picker throws InvalidOperationException.
        strFilter = " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#  ";
        return strFilter;
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            var PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            var noOfRecords = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            // These are the page sizes offered in the pager's size combo, which is rebuilt each
            // time a pager item is created.
            Dictionary<string, string> pageSizes = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" }, { "1000", "1000" }, { "5000", "5000" }};
            PageSizeCombo.Items.Clear();
            RadComboBoxItem item;
            foreach (var pageSize in pageSizes)
            {
                item = new RadComboBoxItem
                {
                    Text = pageSize.Key,
                    Value = pageSize.Value
                };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }
            // FindItemByValue returns null unless the table view's PageSize is one of the listed
            // sizes.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }

    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");
    }

    protected void Grid_EmployeeAttRegularize_OnDeleteCommand(object source, GridCommandEventArgs e)
    {

        // Cancels the grid's built-in delete, because the row is removed through the DAL below
        // instead.
        e.Canceled = true;
        e.Item.Selected = true;
        // The clicked ImageButton's NamingContainer is the grid row that holds the record id.
        GridDataItem dataItem = (GridDataItem)(((ImageButton)e.CommandSource).NamingContainer);

        String strLOPReversalId = dataItem["EmployeeLOPReversalId"].Text;
        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(null, (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser));
        string strResult = objAttendanceLogDAL.DeleteEmployeeLOPReversal(Convert.ToInt32(strLOPReversalId));
        // Shows the message string returned by the DAL for this deletion.
        MessageBox(strResult, "Failure");
        Grid_EmployeeLOPReversalDetails.Rebind();
    }
}
