/*
 * Shows one month's leave entries in a Telerik grid, with month and year filters, Excel export,
 * per-row edit links and server-side delete. Each bind goes through NeedDataSource, which builds a
 * month filter, loads rows through DataGridDAL, adds computed columns and then applies the session
 * user's permissions to the edit and delete columns. The session object "objSystemUser" is read
 * while binding, in pre-render, in the permission checks and on delete, so it must be set before
 * any of these run. Fixed labels such as "Employee" are swapped for appSettings custom texts in
 * column headers, the add button, the window title and alerts.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class EmployeesLeaveEntry : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;
    protected System.Web.UI.WebControls.DropDownList drp_Month;
    protected System.Web.UI.WebControls.DropDownList drp_Year;
    protected Telerik.Web.UI.RadButton btn_Filter;
    protected Telerik.Web.UI.RadGrid Grid_EmployeeLeaveEntry;
    protected Telerik.Web.UI.RadWindow AssignEmployeeLeaveEntry;
    protected Telerik.Web.UI.RadWindow EditLeaveEntryDetailDialog;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Fill and preset the filters only on the first request; on postbacks the user's chosen
        // month and year must survive so the grid rebinds with them.
        if (!IsPostBack)
        {
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);
            // The month is padded so that month 3 becomes "03", the two-digit form that
            // PopulateDataGrid splices into its date strings.
            drp_Month.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');
            drp_Year.SelectedValue = DateTime.Now.Year.ToString();
        }
    }
    #region Populate Leave Entry Grid

    /// <summary>
    /// Telerik raises this whenever the grid needs data, including after every Rebind call, so
    /// filtering, computed columns, header texts and permissions are all reapplied on each bind.
    /// </summary>
    protected void Grid_EmployeeLeaveEntry_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }
    protected void Grid_EmployeeDeviceLogs_OnItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            // Edit and delete columns are hidden first so that the exported sheet holds only data
            // columns.
            HideColumnwhileExport();
            // IgnorePaging exports every filtered row, not just the current page.
            Grid_EmployeeLeaveEntry.ExportSettings.IgnorePaging = true;
            Grid_EmployeeLeaveEntry.ExportSettings.ExportOnlyData = true;
            Grid_EmployeeLeaveEntry.ExportSettings.OpenInNewWindow = true;
            Grid_EmployeeLeaveEntry.MasterTableView.ExportToExcel();
        }
    }

    private void HideColumnwhileExport()
    {
        if (Grid_EmployeeLeaveEntry.MasterTableView.GetColumn("EditColumn") != null)
        {
            Grid_EmployeeLeaveEntry.MasterTableView.GetColumn("EditColumn").Visible = false;
        }
        if (Grid_EmployeeLeaveEntry.MasterTableView.GetColumn("DeleteColumn") != null)
        {
            Grid_EmployeeLeaveEntry.MasterTableView.GetColumn("DeleteColumn").Visible = false;
        }
    }

    protected void RadGrid_PreRender(object sender, EventArgs e)
    {
        // The add link sits in the command item, so the check is skipped when the grid renders
        // without one.
        if (Grid_EmployeeLeaveEntry.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem).Count() > 0)
        {
            LinkButton lb_AddRec = Grid_EmployeeLeaveEntry.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            string employeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
            lb_AddRec.Text = lb_AddRec.Text.Replace("Employee", employeeCustomText);

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // Non-admins lose the add link unless permission id 60 is in their list; admins keep
            // it as rendered.
            if (!Convert.ToBoolean(objSystemUser.IsAdmin))
            {
                lb_AddRec.Visible = false;
                foreach (int Permission in objSystemUser.PermissionIds)
                {
                    short permissionId = (short)Permission;

                    if (permissionId == 60)
                    {
                        lb_AddRec.Visible = true;
                    }
                }

            }
        }
    }
    private void SetCustomText()
    {
        string employeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        AssignEmployeeLeaveEntry.Title = AssignEmployeeLeaveEntry.Title.Replace("Employee", employeeCustomText);
        foreach (Telerik.Web.UI.GridColumn item in Grid_EmployeeLeaveEntry.Columns)
        {
            // Each header passes through every replacement in turn, so a header holding none of
            // these words is left as it is.
            item.HeaderText = item.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);

        }
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objdataGrid = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string cond = "0";
        // Any filter the user set in the grid's column filters is kept and ANDed with the month
        // range below.
        string SearchCondition = Grid_EmployeeLeaveEntry.MasterTableView.FilterExpression;
        string FromDate = drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-01 00:00";
        // The end string uses the month's real length, so for month 02 of a leap year it ends in
        // "-29 23:59".
        string ToDate = drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-" + DateTime.DaysInMonth(Convert.ToInt16(drp_Year.SelectedValue), Convert.ToInt16(drp_Month.SelectedValue)) + " 23:59";
        // This is an overlap test, not a containment test: an entry is kept when it starts on or
        // before the month's last minute and ends on or after its first, so leaves that cross a
        // month boundary appear in both months.
        string MonthCondition = "(LeaveDate <= #" + ToDate + "# and ToDate >= #" + FromDate + "#)";
        if (!string.IsNullOrWhiteSpace(SearchCondition))
        {
            SearchCondition = SearchCondition + " and " + MonthCondition;
        }
        else
        {
            SearchCondition = MonthCondition;
        }
        // The literal "0" is converted and passed as 0 for the record-count argument.
        DataTable dtDataSource = objdataGrid.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", SearchCondition, Convert.ToInt32(cond), "", "", "", "");

        dtDataSource.Columns.Add("IsApprovedFormated", typeof(System.String));
        dtDataSource.Columns.Add("TotalLeaveDays", typeof(double));
        foreach (DataRow dr in dtDataSource.Rows)
        {
            // Only the exact text "1" counts as approved; any other value, including DBNull, shows
            // "No".
            if (dr["IsApproved"].ToString() == "1")
            {
                dr["IsApprovedFormated"] = "Yes";
            }
            else
            {
                dr["IsApprovedFormated"] = "No";
            }
            double leaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
            DateTime fromDate = Convert.ToDateTime(dr["LeaveDate"]).Date;
            DateTime toDate = Convert.ToDateTime(dr["ToDate"]).Date;
            // Days come from ExcatDateDiff on the date parts only, scaled by LeaveStatus, then
            // reduced by BetweenDaysCount. For example a difference of 3 with LeaveStatus 0.5 and
            // BetweenDaysCount 1 gives 3 × 0.5 − 1 = 0.5.
            double leaveDays = CommonFunction.ExcatDateDiff(eTimeMate_Library.DateInterval.Day, fromDate, toDate) * leaveStatus;
            double betweenDays = (dr["BetweenDaysCount"] == DBNull.Value) ? 0 : Convert.ToDouble(dr["BetweenDaysCount"]);
            leaveDays = leaveDays - betweenDays;
            dr["TotalLeaveDays"] = leaveDays;
        }
        // Only rows with LeaveTypeId above 2 are bound; Select returns a DataRow array rather than
        // the table.
        Grid_EmployeeLeaveEntry.DataSource = dtDataSource.Select("LeaveTypeId>2");

        // Permissions are applied after the data source is set, on each bind.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // For non-admins both columns start hidden and each permission id can change them: 59
        // hides both, 61 shows edit, 62 shows delete. The ids are read in list order, so a 59 that
        // comes after a 61 or 62 hides those columns again.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (int Permission in objSystemUser.PermissionIds)
            {
                short permissionId = (short)Permission;

                if (permissionId == 59)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (permissionId == 61)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (permissionId == 62)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }

            }

        }
    }
    #endregion

    #region Grid Leave Entry Net Data Source Command
    protected void Grid_EmployeeLeaveEntry_OnItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
    }
    #endregion

    #region Telerik Rad window Message Box

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string employeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Any message containing "Success" switches to the success icon whatever icon the caller
        // passed, which is how the delete result below can still show as a success.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // "Employee" is replaced with the custom text in both the message and the dialog
            // title.
            RadWindowManager1.RadAlert(str.Replace("Employee", employeeCustomText), 400, 40, "Employee Leave Entry".Replace("Employee", employeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", employeeCustomText), 400, 40, "Employee Leave Entry".Replace("Employee", employeeCustomText), "", "Images//success.png");
        }
    }
    #endregion

    #region Delete Command
    protected void Grid_EmployeeLeaveEntry_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete; the record is deleted only through the DAL
        // call below.
        e.Canceled = true;
        e.Item.Selected = true;
        // The command source is the row's ImageButton, and its naming container is the data row
        // whose cells are read.
        Telerik.Web.UI.GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as Telerik.Web.UI.GridDataItem;

        string EmployeeLeaveEntryId = dataItem["EmployeeLeaveEntryId"].Text;
        string LeaveDate = dataItem["LeaveDate"].Text;
        string EmployeeCodeInDevice = dataItem["EmployeeCodeInDevice"].Text;
        string IsAutoDeduct = dataItem["IsAutoDeduct"].Text;
        // Auto-deducted entries are refused before any database call.
        if (IsAutoDeduct == "1")
        {
            MessageBox("Auto Deduct Leave cannot be deleted", "Failure");
            return;
        }
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string MessageString = objEmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntry(Convert.ToInt32(EmployeeLeaveEntryId));
        MessageBox(MessageString, "Failure");
        // Rebinding triggers NeedDataSource again so the deleted row disappears and permissions
        // are reapplied.
        Grid_EmployeeLeaveEntry.Rebind();

    }
    #endregion

    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {

        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {
            Telerik.Web.UI.RadComboBox PageSizeComboBox = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");

            int dataSourceCount = (e.Item as Telerik.Web.UI.GridPagerItem).Paging.DataSourceCount;
            // The page-size list is cleared and rebuilt with fixed sizes from 1 to 500 each time
            // the pager item is created.
            PageSizeComboBox.Items.Clear();
            Dictionary<string, string> arrPagerListItem = new Dictionary<string, string> { { "1", "1" }, { "5", "5" }, { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            foreach (KeyValuePair<string, string> strpager in arrPagerListItem)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem();
                item.Text = strpager.Key;
                item.Value = strpager.Value;
                // Each option carries the table view's client ID as an attribute for client-side
                // script to read.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(item);
            }
            // The option whose value equals the current page size is marked selected.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }




        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            HyperLink editlink = (HyperLink)e.Item.FindControl("EditLink");
            Telerik.Web.UI.GridDataItem item = e.Item as Telerik.Web.UI.GridDataItem;
            string IsAutoDeduct = item["IsAutoDeduct"].Text;
            // The link does not navigate; clicking it calls the client-side ShowEditForm with the
            // row's EmployeeLeaveEntryId data key and the row index.
            editlink.Attributes["href"] = "javascript:void(0);";
            editlink.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"], e.Item.ItemIndex);

        }
    }

    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        // Rebinding reruns PopulateDataGrid, which reads the newly chosen month and year.
        Grid_EmployeeLeaveEntry.Rebind();
    }
}
