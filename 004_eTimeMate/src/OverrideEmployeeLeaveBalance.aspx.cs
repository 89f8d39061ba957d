/*
 * Maintains manual overrides of employee leave balances through a Telerik grid with an edit form.
 * NeedDataSource fills the grid from the OveEmpLeavesBalance records. When an edit form is bound,
 * its employee and leave-type lists are filled first; for an existing row, the stored balance,
 * remarks, credited month, employee and leave type are then loaded into it. Update and delete
 * commands cancel the grid's own handling, call EmployeeLeaveEntryDAL directly, rebind the grid
 * and show a RadAlert. Each DAL is built from the SystemUser held in session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class OverrideEmployeeLeaveBalance : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_OverrideLeaveBalance_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDgDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);

        string MaxRecordFilterOption = "0";
        // MaxRecordFilterOption 0 is passed as the record limit, with empty strings for the
        // remaining filter arguments.
        DataTable dt = objDgDAL.getDataGridRecordsWithMaxRecords("OveEmpLeavesBalance", "", Convert.ToInt32(MaxRecordFilterOption), "", "", "",
            "");
        Grid_OverrideLeaveBalance.DataSource = dt;
    }

    protected void Grid_OverrideLeaveBalance_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Only edit forms are filled; ordinary data rows pass through untouched.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string strOveEmpLeavesBalanceId = "0";
            string strLeaveBalance = "0";
            string strRemarks = "";
            string strCreditedCycle = "0";
            string strLeaveTypeId = "0";
            string strEmployeeoveEmployeeId = "1900-01-01";
            // When ItemIndex is negative, as for a form not tied to a data row, the id stays "0"
            // and no stored values are loaded.
            if (e.Item.ItemIndex >= 0)
            {
                strOveEmpLeavesBalanceId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["OveEmpLeavesBalanceId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // Both lists are filled before the details load, because that step sets SelectedValue
            // on them and needs their items to exist.
            LoadEmployeeDeviceCode(editform);
            LoadLeaveType(editform);
            if (strOveEmpLeavesBalanceId != "0")
            {
                LoadOveEmpLeavesBalanceDetails(editform, strOveEmpLeavesBalanceId, strLeaveBalance,
                        strRemarks, Convert.ToDateTime(strEmployeeoveEmployeeId), strCreditedCycle, strLeaveTypeId);
            }
        }
    }

    private void LoadEmployeeDeviceCode(GridEditFormItem editform)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        string strsql = "";
        // Non-admin users see only employees of the companies in their strCompanyIds list, e.g.
        // "2,5" gives CompanyId in (2,5); admins get no filter.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
            strsql = "CompanyId in (" + objSystemUser.strCompanyIds + ")";
        RadComboBox ddl_EmployeeDeviceCode = (editform.FindControl("drp_EmployeeDeviceCode") as RadComboBox);
        ListDAL objDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        DataTable dt = objDAL.GetItems_ListBox_DataTable("EmployeeNameWithCode", false, strsql, "", "");
        // Whatever the DAL returns, column 0 is used as the item value and column 1 as the display
        // text.
        ddl_EmployeeDeviceCode.DataValueField = dt.Columns[0].ColumnName;
        ddl_EmployeeDeviceCode.DataTextField = dt.Columns[1].ColumnName;
        ddl_EmployeeDeviceCode.DataSource = dt;
        ddl_EmployeeDeviceCode.DataBind();
    }
    private void LoadLeaveType(GridEditFormItem editform)
    {
        ListDAL objDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objDAL.GetItems_ComboBox("LeaveType", (editform.FindControl("drp_LeaveType") as System.Web.UI.WebControls.DropDownList), "", false, "", false, false);
    }
    /// <summary>
    /// Fetches the record by id through GetoverrideEmployeeLeaveBalance. It copies the record's
    /// balance, remarks, credited month, employee and leave type into the form controls.
    /// </summary>
    private void LoadOveEmpLeavesBalanceDetails(GridEditFormItem editform, string OveEmpLeavesBalanceId, string LeaveBalance, string Remarks, DateTime CreditedCycle,
        string EmployeeId, string LeaveTypeId)
    {
        RadNumericTextBox txtLeaveBalance = (editform.FindControl("txt_LeaveBalance") as RadNumericTextBox);
        RadMonthYearPicker dtpCreditedCycle = (editform.FindControl("dtp_CreditedCycle") as RadMonthYearPicker);
        RadComboBox ddlEmployeeDeviceCode = (editform.FindControl("drp_EmployeeDeviceCode") as RadComboBox);
        System.Web.UI.WebControls.DropDownList ddlLeaveType = editform.FindControl("drp_LeaveType") as System.Web.UI.WebControls.DropDownList;
        System.Web.UI.WebControls.TextBox txtRemarks = (editform.FindControl("txt_Remarks") as System.Web.UI.WebControls.TextBox);
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null, Session["objSystemUser"] as SystemUser);
        OverrideEmpLeaveBalance objovelea = objDAL.GetoverrideEmployeeLeaveBalance(OveEmpLeavesBalanceId);
        txtLeaveBalance.Text = objovelea.LeaveBalance;
        txtRemarks.Text = objovelea.Remarks;
        dtpCreditedCycle.SelectedDate = Convert.ToDateTime(objovelea.CreditedCycle);
        ddlEmployeeDeviceCode.SelectedValue = (objovelea.EmployeeId);
        ddlLeaveType.SelectedValue = (objovelea.LeaveTypeId);
    }
    protected void Grid_OverrideLeaveBalance_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's automatic update, so only the DAL call below writes the
            // row.
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string strOveEmpLeavesBalanceId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                strOveEmpLeavesBalanceId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["OveEmpLeavesBalanceId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveOveEmpLeavesBalanceIdDetails(editform, Convert.ToInt32(strOveEmpLeavesBalanceId));
        }
    }
    private void SaveOveEmpLeavesBalanceIdDetails(GridEditFormItem editform, int OveEmpLeavesBalanceId)
    {
        RadNumericTextBox txtLeaveBalance = (editform.FindControl("txt_LeaveBalance") as RadNumericTextBox);
        RadMonthYearPicker dtpCreditedCycle = (editform.FindControl("dtp_CreditedCycle") as RadMonthYearPicker);
        RadComboBox ddlEmployeeDeviceCode = (editform.FindControl("drp_EmployeeDeviceCode") as RadComboBox);
        System.Web.UI.WebControls.DropDownList ddlLeaveType = editform.FindControl("drp_LeaveType") as System.Web.UI.WebControls.DropDownList;
        System.Web.UI.WebControls.TextBox txtRemarks = (editform.FindControl("txt_Remarks") as System.Web.UI.WebControls.TextBox);
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null, Session["objSystemUser"] as SystemUser);
        // The credited cycle is stored as the first day of the picked month: the picker's date is
        // cut to yyyy-MM and "-01" is appended. The + "" appends turn the values into strings.
        objDAL.overrideEmployeeLeaveBalance(OveEmpLeavesBalanceId + "", txtLeaveBalance.Text, dtpCreditedCycle.SelectedDate.Value.ToString("yyyy-MM") + "-01", ddlEmployeeDeviceCode.SelectedValue + "",
            (ddlLeaveType.SelectedValue) + "", txtRemarks.Text);

        Grid_OverrideLeaveBalance.Rebind();
        // The message contains "Success", so MessageBox shows it with the success image.
        MessageBox("Saved Successfully.");
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Shift", "");

        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Shift", "", "Images//success.png");
        }
    }

    protected void Grid_OverrideLeaveBalance_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The row is found through the naming container of the clicked ImageButton, so the delete
        // command must come from an ImageButton inside a data row.
        GridDataItem dataItem = (GridDataItem)((e.CommandSource as ImageButton).NamingContainer);
        // The id is read from the cell text of the OveEmpLeavesBalanceId column, so that column
        // must be present in the grid.
        string strIds = dataItem["OveEmpLeavesBalanceId"].Text;
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null, Session["objSystemUser"] as SystemUser);
        objDAL.DeleteoverrideEmployeeLeaveBalance(strIds);
        MessageBox("Deleted Successfully.");
        Grid_OverrideLeaveBalance.Rebind();
    }
}
