/*
 * Shows, for one chosen day, which employees matching the company and department filters and the
 * user's location scope have device punches, and charts how many are present versus not present.
 * On first load the dropdowns are filled and the date is set to today. The Show button rebinds the
 * grid, which raises NeedDataSource. PopulateDataGrid then selects employees, reads that day's
 * device logs, fills in location codes and builds one row per employee. It applies the status
 * filter, binds the grid and feeds the chart. Remarks for selected rows are written back to the
 * month's device log table, and the grid exports to Excel or CSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Configuration;
using Telerik.Web.UI;
using System.Drawing;
using System.Web;

public partial class PunchMonitor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request fills the dropdowns and sets the date, so later postbacks keep
        // what the user chose and rebinds filter by it.
        if (!IsPostBack)
        {
            LoadCompanies();
            LoadDepartment();
            drp_Status.SelectedIndex = -1;

            // PopulateDataGrid, the exports and btn_Save_Click all read SelectedDate.Value, so a
            // date must be set before the grid first binds.
            dtp_LogDate.SelectedDate = DateTime.Now;
        }
    }
    private void LoadCompanies()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // GenerateFilterExpressionEmployeeIds treats the selected value "0" as no company filter.
        objListDAL.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // As with companies, a selected value of "0" means no department filter.
        objListDAL.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }

    protected void btn_ShowRecords_Click(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource, which rebuilds the whole listing from the current filters.
        Grid_PunchMonitor.Rebind();
    }

    protected void Grid_PunchMonitor_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        // Runs after the data is set so the header texts are replaced on every bind.
        SetCustomText();
    }

    private void PopulateDataGrid()
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The condition string from GenerateFilterExpressionEmployeeIds picks the employees; these
        // ids drive both the log query and the per-employee loop below.
        List<string> empIds = objEmployeeDAL.GetDistinctEmployeewithFilterIds(GenerateFilterExpressionEmployeeIds());
        string EmployeeIds = "";
        // Joins the non-blank ids with commas, e.g. ["12", " ", "7"] gives "12,7" once the
        // trailing comma is trimmed.
        foreach (string id in empIds)
        {
            if (id.Trim() != "")
            {
                EmployeeIds += id + ",";
            }
        }
        EmployeeIds = EmployeeIds.TrimEnd(',');

        DataGridDAL DataGridObj = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strFilter = "";
        // Limits the logs to the chosen day from 00:00 to 23:59, using #-delimited date literals.
        strFilter = " LogDate between #" + dtp_LogDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_LogDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and ";
        // When no employee passes the filters, EmployeeIds is empty and the clause becomes "in(0)",
        // which matches no employee since ids are above 0.
        strFilter += " EmployeeId in(" + (EmployeeIds == "" ? "0" : EmployeeIds) + ")";
        // Asks for rows newest first; the per-employee loop takes the first matching row as the
        // last punch.
        strFilter += " and DeviceLogId>0 Order By LogDate Desc";
        DeviceDAL objDeviceDAL = new DeviceDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Targets the month table named like DeviceLogs_M_yyyy, the same name btn_Save_Click
        // builds, before the records are read.
        objDeviceDAL.CreateDeviceLogsMissingColumns("DeviceLogs_" + dtp_LogDate.SelectedDate.Value.ToString("M_yyyy"));
        // The from and to dates are both the selected day.
        DataTable dtRecords = DataGridObj.getDataGridRecords("DeviceLog", strFilter, dtp_LogDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_LogDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");

        // Column order here must match the value order in both Rows.Add calls, and
        // GetAttStatusFilter builds the same schema.
        DataTable dtPunchLogListing = new DataTable();

        dtPunchLogListing.Columns.Add("EmployeeCode", typeof(string));
        dtPunchLogListing.Columns.Add("EmployeeName", typeof(string));
        dtPunchLogListing.Columns.Add("CompanySName", typeof(string));
        dtPunchLogListing.Columns.Add("DepartmentSName", typeof(string));
        dtPunchLogListing.Columns.Add("Designation", typeof(string));
        dtPunchLogListing.Columns.Add("Team", typeof(string));
        dtPunchLogListing.Columns.Add("Location", typeof(string));
        dtPunchLogListing.Columns.Add("LastPunch", typeof(string));
        dtPunchLogListing.Columns.Add("AttDirection", typeof(string));
        dtPunchLogListing.Columns.Add("PunchRecords", typeof(string));
        dtPunchLogListing.Columns.Add("AttStatus", typeof(string));
        dtPunchLogListing.Columns.Add("Remarks", typeof(string));
        dtPunchLogListing.Columns.Add("EmployeeCodeInDevice", typeof(string));

        string Locationsql = "Select * from Locations";

        DataGridDAL objDataGridDAL = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objDataGridDAL.getDataGridRecordsWithSQL(Locationsql, "");

        // For each location, stamps its LocationCode on every log row whose EmpLocation equals the
        // LocationId. Rows with no matching location keep whatever LocationCode they already had.
        foreach (DataRow dr in dt.Rows)
        {
            string LocationId = dr["LocationId"].ToString();
            string LocationCode = dr["LocationCode"].ToString();

            var rows = dtRecords.Rows.Cast<DataRow>().Where(r => r["EmpLocation"].ToString() == LocationId);

            rows.ToList().ForEach(r => r.SetField("LocationCode", LocationCode));
        }

        // Each id produces at most one listing row: Present if it has logs, otherwise Not Present.
        foreach (string id in empIds)
        {
            DataRow[] drs = dtRecords.Select("EmployeeId=" + id);
            string strPunchRecords = "";
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    // Collects every punch time of the day, newest first with a trailing comma,
                    // e.g. "17:02:10,09:01:33,".
                    strPunchRecords += Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss") + ",";
                }
                // The first row supplies the employee details, and its time becomes LastPunch.
                DataRow newdr = drs[0];
                
                dtPunchLogListing.Rows.Add(newdr["EmployeeCode"].ToString(), newdr["EmployeeName"].ToString(), newdr["CompanySName"].ToString(), newdr["DepartmentSName"].ToString(), newdr["Designation"].ToString(),
                                        newdr["Team"].ToString(), newdr["LocationCode"].ToString(), Convert.ToDateTime(newdr["LogDate"]).ToString("HH:mm:ss"), newdr["AttDirection"].ToString(), strPunchRecords, "Present", newdr["Remarks"].ToString(), newdr["EmployeeCodeInDevice"].ToString());
            }
            else
            {
                // Employees without logs for the day are looked up individually. They are listed
                // only when a StaffCode is found, with empty punch, direction and remarks fields.
                Staff objStaff = objEmployeeDAL.GetEmployeeDetailWithCompanyDepartment(Convert.ToInt32(id));
                if (!String.IsNullOrWhiteSpace(objStaff.StaffCode))
                {
                    string LocationCode = "";

                    // Resolves the staff location against the Locations table; an unknown location
                    // leaves the code empty.
                    DataRow r = dt.Select("LocationId='" + objStaff.Location + "'").FirstOrDefault();
                    if (r != null)
                    {
                        LocationCode = r["LocationCode"].ToString();
                    }

                    dtPunchLogListing.Rows.Add(objStaff.StaffCode, objStaff.StaffName, objStaff.CompanySName, objStaff.DepartmentSName, objStaff.Designation, objStaff.Team, LocationCode, "", "", strPunchRecords, "Not Present", "", "");
                }
            }
        }

        // The status filter runs before counting, so with "Present" selected the chart shows 0
        // absent.
        dtPunchLogListing = GetAttStatusFilter(dtPunchLogListing);
        Grid_PunchMonitor.DataSource = dtPunchLogListing;
        long PresentCount = dtPunchLogListing.Select("AttStatus = 'Present'").LongCount();
        long AbsentCount = dtPunchLogListing.Select("AttStatus = 'Not Present'").LongCount();
        IntChart(PresentCount, AbsentCount);
    }

    /// <summary>
    /// Replaces the fixed header words with the texts from application settings; it runs on every
    /// bind.
    /// </summary>
    private void SetCustomText()
    {
        foreach (GridColumn col in Grid_PunchMonitor.Columns)
        {
            col.HeaderText = col.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        }
    }

    /// <summary>
    /// Returns the rows matching the selected status, or an empty table with the same columns when
    /// none match, because CopyToDataTable throws on an empty sequence.
    /// </summary>
    private DataTable GetAttStatusFilter(DataTable objPunchDataTable)
    {
        DataTable dtPunchLogListing = new DataTable();

        dtPunchLogListing.Columns.Add("EmployeeCode", typeof(string));
        dtPunchLogListing.Columns.Add("EmployeeName", typeof(string));
        dtPunchLogListing.Columns.Add("CompanySName", typeof(string));
        dtPunchLogListing.Columns.Add("DepartmentSName", typeof(string));
        dtPunchLogListing.Columns.Add("Designation", typeof(string));
        dtPunchLogListing.Columns.Add("Team", typeof(string));
        dtPunchLogListing.Columns.Add("Location", typeof(string));
        dtPunchLogListing.Columns.Add("LastPunch", typeof(string));
        dtPunchLogListing.Columns.Add("AttDirection", typeof(string));
        dtPunchLogListing.Columns.Add("PunchRecords", typeof(string));
        dtPunchLogListing.Columns.Add("AttStatus", typeof(string));
        dtPunchLogListing.Columns.Add("Remarks", typeof(string));
        dtPunchLogListing.Columns.Add("EmployeeCodeInDevice", typeof(string));

        string strFilter = "";
        // "All" adds no condition; single quotes are doubled so the status is a valid DataTable
        // string literal.
        if (drp_Status.Text != "All")
        {
            strFilter += " AttStatus='" + drp_Status.Text.Replace("'", "''") + "' and";
        }
        if (strFilter != "")
        {
            // Cuts the trailing "and", e.g. " AttStatus='Present' and" becomes "
            // AttStatus='Present' ".
            strFilter = strFilter.Remove(strFilter.LastIndexOf("and"));
        }
        // An empty filter string makes Select return every row.
        DataRow[] drs = objPunchDataTable.Select(strFilter);
        if (drs.Count() > 0)
        {
            dtPunchLogListing = drs.CopyToDataTable();
        }

        return dtPunchLogListing;
    }

    /// <summary>
    /// Builds a condition for GetDistinctEmployeewithFilterIds. Every clause ends in "and" and the
    /// fixed " EmployeeId&gt;0" closes it, e.g. company 3 and department 5 give " CompanyId=3 and
    /// DepartmentId=5 and  EmployeeId&gt;0". Convert.ToInt32 throws on a non-numeric selected
    /// value.
    /// </summary>
    public string GenerateFilterExpressionEmployeeIds()
    {

        SystemUser CurrentUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
        string strCondition = "";
        if (drp_Company.SelectedValue != "0")
        {
            strCondition += " CompanyId=" + Convert.ToInt32(drp_Company.SelectedValue) + " and ";

        }
        if (drp_Department.SelectedValue != "0")
        {
            strCondition += " DepartmentId=" + Convert.ToInt32(drp_Department.SelectedValue) + " and ";
        }
        // Admins see every location; a non-admin with an empty LocationIds string is not
        // restricted by location either.
        if (!Convert.ToBoolean(CurrentUser.IsAdmin))
        {
            if (CurrentUser.LocationIds != "")
            {
                strCondition += " Location in (" + CurrentUser.LocationIds + " ) and ";
            }
        }
        strCondition += " EmployeeId>0";

        return strCondition;
    }

    protected void Grid_PunchMonitor_ItemCreated(object sender, GridItemEventArgs e)
    {
        #region "Paging"
        // Rebuilds the page-size choices each time the pager item is created. The ownerTableViewId
        // attribute carries the table view's client id with each choice.
        if (e.Item is GridPagerItem)
        {
            GridPagerItem pager = (GridPagerItem)e.Item;
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int DataSourceCount = pager.Paging.DataSourceCount;

            Dictionary<string, string> editorItems = new Dictionary<string, string>();

            editorItems.Add("10", "10");
            editorItems.Add("50", "50");
            editorItems.Add("100", "100");
            editorItems.Add("500", "500");
            editorItems.Add("800", "800");

            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> kvp in editorItems)
            {
                RadComboBoxItem cbi = new RadComboBoxItem() { Text = kvp.Key, Value = kvp.Value };
                cbi.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(cbi);
            }
            // The grid's current PageSize must be one of the five values, since FindItemByValue
            // finds no item otherwise.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
        #endregion
    }

    public string OnStatus(string AttStatus)
    {
        // Used by ExportCellFormatting; the status text passes through unchanged.
        return AttStatus;
    }

    public Color ChangeColorOnStatus(string AttStatus)
    {
        try
        {
            // Only the exact text "Not Present" is red; any other value, including null, is green.
            if (AttStatus == "Not Present")
            {
                return Color.Red;
            }
            return Color.Green;
        }
        catch (Exception ex)
        {
            return Color.Red;
        }
    }

    protected void Grid_PunchMonitor_ItemCommand(object sender, GridCommandEventArgs e)
    {
        #region "Export to Excel"
        if (e.CommandName == "ExportToExcel")
        {
            // IgnorePaging exports all rows, not just the visible page; the file is named from the
            // date, e.g. "05-Mar-2024 Punch Log".
            Grid_PunchMonitor.ExportSettings.IgnorePaging = true;
            Grid_PunchMonitor.ExportSettings.ExportOnlyData = true;
            Grid_PunchMonitor.ExportSettings.OpenInNewWindow = true;
            Grid_PunchMonitor.ExportSettings.FileName = dtp_LogDate.SelectedDate.Value.ToString("dd-MMM-yyyy") + " Punch Log";
            Grid_PunchMonitor.MasterTableView.ExportToExcel();
        }
        #endregion

        #region "Export to Text File"
        if (e.CommandName == "ExportToCsv")
        {
            Grid_PunchMonitor.ExportSettings.IgnorePaging = true;
            Grid_PunchMonitor.ExportSettings.ExportOnlyData = true;
            Grid_PunchMonitor.ExportSettings.OpenInNewWindow = true;
            Grid_PunchMonitor.ExportSettings.FileName = dtp_LogDate.SelectedDate.Value.ToString("dd-MMM-yyyy") + " Punch Log";

            // Copies the status label's text into the AttStatus cell before the CSV export, so the
            // file carries the displayed status.
            foreach (GridDataItem item in Grid_PunchMonitor.MasterTableView.Items)
            {
                if (item.FindControl("lbl_AttStatus") is Label statusDetails)
                {
                    item["AttStatus"].Text = statusDetails.Text;
                }
            }
            Grid_PunchMonitor.MasterTableView.ExportToCSV();
        }
        #endregion
    }

    protected void Grid_PunchMonitor_ExportCellFormatting(object sender, ExportCellFormattingEventArgs e)
    {
        if (e.FormattedColumn != null)
        {
            // Only the AttStatusText column is passed through OnStatus during export.
            if (e.FormattedColumn.UniqueName == "AttStatusText")
            {
                e.Cell.Text = OnStatus(e.Cell.Text);
            }
        }

    }

    /// <summary>
    /// Expects the chart to have at least two series: index 0 for present in green and index 1 for
    /// absent in red. With 8 present and 2 absent the labels read "8 Out Of 10" and "2 Out Of 10".
    /// Clearing the items first keeps one bar per series across rebinds.
    /// </summary>
    private void IntChart(long PresentCount, long AbsentCount)
    {
        long TotalPresentAbsentCount = PresentCount + AbsentCount;

        ColumnSeries objColumnSeriesData1 = ColumnSeries1.PlotArea.Series[0] as ColumnSeries;
        objColumnSeriesData1.Appearance.FillStyle.BackgroundColor = Color.Green;
        objColumnSeriesData1.LabelsAppearance.DataFormatString = "{0} Out Of " + TotalPresentAbsentCount;
        objColumnSeriesData1.Items.Clear();

        SeriesItem objSeriesItemData1 = new SeriesItem();
        objSeriesItemData1.YValue = Convert.ToDecimal(PresentCount);
        objSeriesItemData1.Name = "Present";
        objColumnSeriesData1.Items.Add(objSeriesItemData1);


        ColumnSeries objColumnSeriesData2 = ColumnSeries1.PlotArea.Series[1] as ColumnSeries;
        objColumnSeriesData2.Appearance.FillStyle.BackgroundColor = Color.Red;
        objColumnSeriesData2.LabelsAppearance.DataFormatString = "{0} Out Of " + TotalPresentAbsentCount;
        objColumnSeriesData2.Items.Clear();

        SeriesItem objSeriesItemData2 = new SeriesItem();
        objSeriesItemData2.YValue = Convert.ToDecimal(AbsentCount);
        objSeriesItemData2.Name = "Absent";
        objColumnSeriesData2.Items.Add(objSeriesItemData2);
    }


    protected void btn_Save_Click(object sender, EventArgs e)
    {

        // Same month table naming as in PopulateDataGrid, so remarks land in the table the grid
        // was read from.
        string tbl_DeviceLogs = "DeviceLogs_" + Convert.ToDateTime(dtp_LogDate.SelectedDate.Value).ToString("M_yyyy");

        foreach (GridDataItem item in Grid_PunchMonitor.SelectedItems)
        {
            // The row is matched by device code and the date plus LastPunch time. Not Present rows
            // have both cells empty.
            string EmployeeCode = item["EmployeeCodeInDevice"].Text;
            string LogDate = Convert.ToDateTime(dtp_LogDate.SelectedDate.Value).ToString("yyyy-MM-dd") + " " + item["LastPunch"].Text;
            DeviceDAL objDeviceDAL = new DeviceDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // LogDate always starts with the date, so this condition holds for every selected row.
            if (!String.IsNullOrWhiteSpace(EmployeeCode) || !String.IsNullOrWhiteSpace(LogDate))
            {
                objDeviceDAL.UpdateDeviceLogRemarks(tbl_DeviceLogs, LogDate, EmployeeCode, txt_Remarks.Text);
                // The alert is raised once for each updated row.
                RadWindowManager1.RadAlert("Remarks Updated Successfully", 400, 40, "Message", "", "Images//success.png");
            }

        }
    }

    protected void RadContextMenuEditRemarks_ItemClick(object sender, RadMenuEventArgs e)
    {
        // Shows the remarks dialog once the client app has loaded, then unregisters the handler so
        // it does not run again on later loads.
        string script = "function f(){$find(\"" + EditRemarksDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "key", script, true);
    }
}
