/*
 * Code-behind for a page that lists, filters, exports and deletes device punch logs for one month,
 * with the rows shown in a Telerik RadGrid. Logs are read from a per-month table whose name is
 * built from the month and year drop-downs. Binding runs through NeedDataSource into
 * PopulateDataGrid, which picks one of two loaders depending on whether the IsShowME query-string
 * key is present. That mode also decides which columns and commands are shown, and the
 * CheckLoginUserPermission, Page_PreRender and SetCustomText steps then adjust the grid. Every
 * step reads the signed-in user from Session["objSystemUser"], so that entry must be set before
 * the page is requested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class EmployeesDeviceLogs : System.Web.UI.Page
{
    /// <summary>
    /// Shared logger for the page. Only the two catch blocks that handle a failed log query write
    /// to it, at Info level, recording the exception message before missing columns are created.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");
    /// <summary>
    /// Sets up the filter controls on the first GET only, so a postback keeps the month, year and
    /// verify mode the user picked.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A direct cast, so the session must hold a SystemUser at this point; a missing entry
            // gives null and the IsAdmin read on the next line throws.
            eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];

            Boolean IsAdmin = Convert.ToBoolean(objSystemUser.IsAdmin);

            // Month and year lists are filled before any value is selected, because SelectedValue
            // can only pick a value that is already in the list.
            eTimeMate_Library.CommonFunction.LoadMonth(ref drp_Month);
            eTimeMate_Library.CommonFunction.LoadYear(ref drp_Year);
            LoadVerifyMode();

            // Pads the current month to two digits so it matches the month list values; for
            // example month 6 becomes "06". The same "MM" form is later put into the date string
            // used to pick the log table.
            drp_Month.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');

            // Each data-access object is built from the session user, as in every other method on
            // this page.
            eTimeMate_Library.Data_Access_Layler.SettingsDAL dal = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(
              null,
              System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

            Boolean IsAllowUpdateDeviceLogs = dal.GetSettingsScalerBool(
                               "MasterSettings"
                               , "IsAllowUpdateDeviceLogs"
                               , "");

            // Passed to client script through a hidden field as "true" or "false". The server-side
            // delete handler reads the same setting again and does not trust this value.
            hdn_IsAllowUpdateDeviceLogs.Value = IsAllowUpdateDeviceLogs.ToString().ToLower();
        }
    }
    /// <summary>
    /// Fills the verify-mode drop-down from the "VerifyMode" list. The query builders treat the
    /// selected value "1000" as "no verify-mode filter" and turn any other value into a
    /// VerificationMode condition.
    /// </summary>
    private void LoadVerifyMode()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL ldal = new eTimeMate_Library.Data_Access_Layler.ListDAL(
          null,
          System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        ldal.GetItems_ComboBox("VerifyMode", drp_VerifyMode, "", false, "", false, false);
    }
    /// <summary>
    /// Runs after data binding on every request and adjusts the command bar and columns. All of its
    /// work sits inside one try block, so a failure at any step stops the remaining steps without
    /// an error reaching the user.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
            // Takes the first command item of the master table. If GetItems returns no command
            // item, indexing [0] throws, the empty catch below swallows the exception, and none of
            // the later renaming or column hiding runs on that request.
            LinkButton insertLinkButton = (LinkButton)Grid_EmployeeDeviceLogs.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            LinkButton lnk_Refresh = (LinkButton)Grid_EmployeeDeviceLogs.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("lnk_Refresh") as LinkButton;
            // The IsShowME view never shows the insert and refresh buttons or the edit column,
            // whatever permissions CheckLoginUserPermission applied during binding.
            if (Request.QueryString["IsShowME"] != null)
            {
                insertLinkButton.Visible = false;
                lnk_Refresh.Visible = false;

                // The column is looked up by name only after the rendered columns are checked for
                // it. Every other show or hide block on this page repeats the same pattern.
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("EditColumn").Visible = false;
                }
            }
            // Replaces the word "Employee" in the insert button caption with the configured label;
            // if the app setting is missing, string.Replace with a null value removes the word
            // instead.
            string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            insertLinkButton.Text = insertLinkButton.Text.Replace("Employee", EmployeeCustomText);

            eTimeMate_Library.Data_Access_Layler.SettingsDAL dal = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(
              null,
              System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            // Four master settings each decide whether a group of optional columns stays visible.
            // The settings are read on every PreRender, so a change takes effect on the next
            // request without a restart.
            Boolean IsShowRestAPIColumn = dal.GetSettingsScalerBool(
                                "MasterSettings"
                                , "IsShowRestAPIColumn"
                                , "");
            Boolean IsShowFTPExportColumn = dal.GetSettingsScalerBool(
                                "MasterSettings"
                                , "IsShowFTPExportColumn"
                                , "");
            Boolean IsShowLatitudeLongitudeColumn = dal.GetSettingsScalerBool(
                                "MasterSettings"
                                , "IsShowLatitudeLongitudeColumn"
                                , "");

            Boolean IsShowMatchingLivenessColumn = dal.GetSettingsScalerBool(
                                "MasterSettings"
                                , "IsShowMatchingLivenessColumn"
                                , "");

            // If REST API results are turned off, both the success flag and the response text
            // columns are hidden.
            if (!IsShowRestAPIColumn)
            {
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "IsSuccessAPI"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("IsSuccessAPI").Visible = false;
                }
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "APIResponseText"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("APIResponseText").Visible = false;
                }
            }
            // The FTP export switch hides both the upload flag column and the upload time column.
            if (!IsShowFTPExportColumn)
            {
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "IsFTPUpload"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("IsFTPUpload").Visible = false;
                }
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "FTPUploadOn"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("FTPUploadOn").Visible = false;
                }
            }
            // Only the column with UniqueName "Lattitude" is checked here; its spelling must match
            // the grid markup exactly.
            if (!IsShowLatitudeLongitudeColumn)
            {
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "Lattitude"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("Lattitude").Visible = false;
                }
            }
            if (!IsShowMatchingLivenessColumn)
            {
                if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "Lattitude"))
                {
                    Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("Lattitude").Visible = false;
                }
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// RadGrid raises this whenever it needs data: on first load, paging, sorting, filtering and
    /// after every Rebind. Loading the data happens first and header relabelling second, so the
    /// relabelling applies on every bind.
    /// </summary>
    protected void Grid_EmployeeDeviceLogs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }
    /// <summary>
    /// Applies to non-admin users outside the IsShowME view. It starts from the most restricted
    /// layout, with no command bar and no edit or delete columns, and then lets the user's
    /// permission ids change that layout.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];
        if (Request.QueryString["IsShowME"] == null && Convert.ToBoolean(objSystemUser.IsAdmin) == false)
        {
            // The default for a non-admin user: no command bar at all, so no insert, refresh or
            // export buttons.
            Grid_EmployeeDeviceLogs.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("EditColumn").Visible = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "DeleteColumn"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            }
            // Permission ids are processed in list order and each match overwrites the previous
            // layout, so the last matching id wins. For example, with ids [198, 197] the commands
            // are shown first and then hidden again, so the user ends up with no commands.
            foreach (Int16 permissionId in objSystemUser.PermissionIds)
            {
                // Matching 197 sets the same restricted layout as the default above.
                if (permissionId == 197)
                {
                    Grid_EmployeeDeviceLogs.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
                    {
                        Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("EditColumn").Visible = false;
                    }
                    if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "DeleteColumn"))
                    {
                        Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    }
                }

                // Matching 198 puts the command bar at the top and shows the edit and delete
                // columns again.
                if (permissionId == 198)
                {
                    Grid_EmployeeDeviceLogs.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;

                    if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
                    {
                        Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("EditColumn").Visible = true;
                    }
                    if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "DeleteColumn"))
                    {
                        Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                    }
                }

            }
        }

    }
    /// <summary>
    /// Relabels the window title and the grid headers using app settings, so installations can use
    /// their own words for employee, company, department and similar terms.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        // The title's "Employee" is replaced with the configured text; a missing setting removes
        // the word, because Replace with null deletes each match.
        AssignEmployeesDeviceLogs.Title = AssignEmployeesDeviceLogs.Title.Replace("Employee", EmployeeCustomText);

        foreach (GridColumn gc in Grid_EmployeeDeviceLogs.Columns)
        {
            // Order matters: "Employee Code" and "Employee Name" are replaced as whole phrases
            // here, and each later Replace works on the result of the one before, so a header is
            // rewritten once per phrase it contains.
            gc.HeaderText = gc.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// Only the ExportToExcel command is handled here; all other grid commands go through the
    /// grid's own handlers such as OnDeleteCommand.
    /// </summary>
    protected void Grid_EmployeeDeviceLogs_OnItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            // The edit and delete columns are hidden before the export runs, so they are already
            // hidden if the export ends early.
            HideColumnwhileExport();
            ExportDeviceLogs();
        }
    }
    /// <summary>
    /// Writes the whole month's logs, with the current grid filters applied, to a CSV file and
    /// streams it to the browser. It loads rows through GetDeviceLogs with the export flag set,
    /// even when IsShowME is present.
    /// </summary>
    public void ExportDeviceLogs()
    {
        // Passing true lifts the page-based row cap, so the query returns the export limit instead
        // of just the rows needed up to the current page.
        List<eTimeMate_Library.ClassObj.BiometricLogs> lstBiometricLogs = GetDeviceLogs(true);

        // In the IsShowME view, each row gets its reporting manager's employee code, in the same
        // way as PopulateDataGrid does for display.
        if (Request.QueryString["IsShowME"] != null && lstBiometricLogs.LongCount() > 0)
        {
            // Builds a comma list of StaffIds and drops the trailing comma; for example staff 4, 9
            // and 4 give "4,9,4". Duplicates are kept, and SQL IN accepts them.
            string ConsolidatedEmployeeIds = "";

            foreach (eTimeMate_Library.ClassObj.BiometricLogs obj in lstBiometricLogs)
            {
                ConsolidatedEmployeeIds += obj.StaffId + ",";
            }
            if (!string.IsNullOrWhiteSpace(ConsolidatedEmployeeIds))
            {
                ConsolidatedEmployeeIds = ConsolidatedEmployeeIds.TrimEnd(',');

            }


            // Joins each employee's reporting-manager link to the Employees table, so the
            // EmployeeCode returned is the manager's code, keyed by the reported employee's
            // EmployeeId.
            string strReportingManager = "select EmployeeCode,EmployeeReportingManagers.EmployeeId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.ReportingManagerId=Employees.EmployeeId  where EmployeeReportingManagers.EmployeeId in    (" + ConsolidatedEmployeeIds + ")";
            eTimeMate_Library.Data_Access_Layler.DataGridDAL rptDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            DataTable dt = rptDAL.getDataGridRecordsWithSQL(strReportingManager, "");

            string EmployeeId;
            DataRow dr;
            foreach (eTimeMate_Library.ClassObj.BiometricLogs objBiometricLogs in lstBiometricLogs)
            {
                EmployeeId = objBiometricLogs.StaffId.ToString();
                // DataTable.Select filters the manager rows in memory. When an employee has
                // several managers, FirstOrDefault keeps only the first row returned; when there
                // is none, ManagerId keeps whatever value it already had.
                dr = dt.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                if (dr != null)
                {
                    objBiometricLogs.ManagerId = dr["EmployeeCode"].ToString();
                }


            }
        }


        // An empty result shows a message and returns before any file is written or the response
        // is touched.
        if (lstBiometricLogs.Count == 0)
        {
            MessageBox("No Device logs exists", "Failure");
            return;
        }
        StringBuilder sb = new StringBuilder();
        // Header row with 16 fields. Each data line below writes the same number of values,
        // separated by commas.
        sb.AppendLine("LogDateTime,UserId,EmployeeCode,EmployeeName,DeviceSName,SerialNumber,LogRecordLocation,SupervisorId,Remarks,AppliedBy,ApprovedBy,Temperature,TemperatureState,LogsApproveDeclineDateTime,IsSuccessAPI,APIResponseText");
        foreach (eTimeMate_Library.ClassObj.BiometricLogs obj in lstBiometricLogs)
        {
            // Commas and newlines inside remarks are changed to spaces so a remark cannot add
            // fields or lines to the CSV. LogRecordLocation gets the same treatment inside the
            // line below.
            obj.Remarks = obj.Remarks.Replace(",", " ");
            obj.Remarks = obj.Remarks.Replace("\n", " ");
            // Blank optional values are written as a single space rather than an empty string, and
            // the swipe time is formatted as day, abbreviated month name, four-digit year and
            // 24-hour time.
            sb.AppendLine(obj.SwipeDateTime.ToString("dd-MMM-yyyy HH:mm:ss")
                 + "," + obj.EmployeeCodeInDevice.ToString()
                 + "," + obj.EmployeeCode.ToString()
                 + "," + obj.EmployeeName.ToString()
                 + "," + obj.DeviceSName.ToString()
                 + "," + obj.SerialNumber.ToString()
                 + "," + obj.LogRecordLocation.ToString().Replace(",", " ").Replace("\n", " ")
                 + "," + (String.IsNullOrWhiteSpace(obj.ManagerId) ? " " : obj.ManagerId.ToString())
                 + "," + (String.IsNullOrWhiteSpace(obj.Remarks) ? " " : obj.Remarks.ToString())
                 + "," + (String.IsNullOrWhiteSpace(obj.ManagerRemarks) ? " " : obj.ManagerRemarks.ToString())
                 + "," + (String.IsNullOrWhiteSpace(obj.ApprovedBy) ? " " : obj.ApprovedBy.ToString())
                 + "," + (String.IsNullOrWhiteSpace(obj.Temperature) ? " " : obj.Temperature.ToString())
                 + "," + (String.IsNullOrWhiteSpace(obj.TemperatureState) ? " " : obj.TemperatureState.ToString())
                 + "," + (String.IsNullOrWhiteSpace(obj.LogsApproveDeclineDateTime.ToString()) ? " " : obj.LogsApproveDeclineDateTime.ToString())
                 + "," + obj.IsSuccessAPI.ToString()
                 + "," + (String.IsNullOrWhiteSpace(obj.APIResponseText) ? " " : obj.APIResponseText.ToString()));
        }
        // Builds the first day of the selected month from the year and two-digit month values, so
        // it can be parsed as a date for the file name.
        string strFileName = drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-01";

        // The "M_yyyy" format drops the leading zero, so month "06" gives a name like
        // EmployeeDeviceLogs_6_ followed by the year and ".csv". This matches the way the log
        // table names are formed.
        string csvFileName = "EmployeeDeviceLogs_" + Convert.ToDateTime(strFileName).ToString("M_yyyy") + ".csv";
        // A 32-character GUID prefix in "N" form (no hyphens) keeps temporary files from
        // concurrent exports apart, while the download keeps the plain file name.
        string serverCsvFilePath = Server.MapPath(@"~/FileUpload_PostedFile//") + Guid.NewGuid().ToString("N") + "_" + csvFileName;
        if (File.Exists(serverCsvFilePath))
        {
            File.Delete(serverCsvFilePath);
        }
        // The CSV is written to disk only so WriteFile can send it; the file on disk lasts only
        // for this request.
        File.WriteAllText(serverCsvFilePath, sb.ToString());
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + csvFileName + "\"");
        // With readIntoMemory set to true, the file content is buffered into the response first,
        // which is why the file can be deleted on the next line before the response is sent.
        Response.WriteFile(serverCsvFilePath, true);
        File.Delete(serverCsvFilePath);
        Response.End();
        MessageBox("Employee Attendance Regularize Exported Successfully.", "Failure");
    }

    /// <summary>
    /// Hides the edit and delete columns through MasterTableView.GetColumn, checking each one
    /// against the rendered columns first.
    /// </summary>
    private void HideColumnwhileExport()
    {
        if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
        {
            Grid_EmployeeDeviceLogs.MasterTableView.GetColumn("EditColumn").Visible = false;
        }

        if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "DeleteColumn"))
        {
            Grid_EmployeeDeviceLogs.MasterTableView.GetColumn("DeleteColumn").Visible = false;
        }
    }
    /// <summary>
    /// Builds and runs one SQL query over the selected month's log table, joined to devices,
    /// employees, locations and verify modes. It also sets the grid's VirtualItemCount from a
    /// separate count query and adjusts column display for the current view. The grid's filter
    /// boxes, the verify-mode drop-down, the user's company and location limits and the setting for
    /// saving unauthorised logs all feed into the query text.
    /// </summary>
    private List<eTimeMate_Library.ClassObj.BiometricLogs> GetDeviceLogs(bool IsExcelExport = false)
    {

        eTimeMate_Library.Data_Access_Layler.SettingsDAL sdal = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(
        null,
        System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // When saving unauthorised logs is turned off, rows with UserId '0' are excluded further
        // down.
        Boolean IsSaveUnauthorizeLogs = sdal.GetIsSaveUnauthorizeLogs();



        eTimeMate_Library.Data_Access_Layler.DataGridDAL dal = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(
        null,
        System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        // Reads enough rows to fill every page up to and including the current one, newest first.
        // For example, page index 2 with a page size of 50 gives TOP 150.
        Int32 CurrentPageIndex = Grid_EmployeeDeviceLogs.CurrentPageIndex;
        Int32 PageSize = Grid_EmployeeDeviceLogs.PageSize;
        Int32 PageSizeSearch = Grid_EmployeeDeviceLogs.PageSize;
        Int32 PageRecord = (Grid_EmployeeDeviceLogs.CurrentPageIndex + 1) * Grid_EmployeeDeviceLogs.PageSize;

        if (IsExcelExport)
        {
            // Exports ignore paging and read up to this fixed number of rows.
            PageRecord = 490000;
        }

        // Forms the first instant of the selected month from the year text and the two-digit month
        // value. Both the table name and the DOR condition below are built from it.
        String StrParaMan = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-01 00:00";


        // Month and Year are ints, so there is no zero padding; month "06" selects a table named
        // DeviceLogs_6_ followed by the four-digit year.
        String StrTableName = "DeviceLogs_" + Convert.ToDateTime(StrParaMan).Month + "_" + Convert.ToDateTime(StrParaMan).Year;

        eTimeMate_Library.Data_Access_Layler.DeviceDAL dvldal = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // Called before the query so the columns it adds are present when the SELECT list below
        // names them.
        dvldal.CreateDeviceLogsMissingColumns(StrTableName);


        // SQL Server form of the query: the row cap is a TOP clause, and the verify-mode text
        // comes from a left join, so logs with an unknown mode are still returned. Only employees
        // with RecordStatus=1 are included.
        string StrQuery = "SELECT TOP " + PageRecord + " BiometricVerifyMode.VerifyModeText,"
                    + "DeviceLogs_6_2021.DownloadDate,"
                    + "DeviceLogs_6_2021.DeviceId as BiometricId,"
                    + "DeviceLogs_6_2021.attdirection as PunchAttDirection,"
                    + "DeviceLogs_6_2021.LogDate as SwipeDateTime,"
                    + "Devices.SerialNumber,"
                    + "Devices.DeviceSName,"
                    + "DeviceLogs_6_2021.UserId,"
                    + "DeviceLogs_6_2021.LogRecordLocation,"
                    + "DeviceLogs_6_2021.IsApproved,"
                    + "DeviceLogs_6_2021.Remarks,"
                    + "DeviceLogs_6_2021.ManagerRemarks,"
                    + "DeviceLogs_6_2021.ApprovedBy,"
                    + "DeviceLogs_6_2021.LogsApproveDeclineDateTime,"
                    + "DeviceLogs_6_2021.Temperature,"
                    + "DeviceLogs_6_2021.TemperatureState,"
                    + "DeviceLogs_6_2021.Lattitude,"
                    + "DeviceLogs_6_2021.Longitude,"
                    + "DeviceLogs_6_2021.IsFTPUpload,"
                    + "DeviceLogs_6_2021.FTPUploadOn,"

                    + "DeviceLogs_6_2021.IsSuccessAPI,"
                    + "DeviceLogs_6_2021.APIResponseText,"

                    + "Devices.DeviceDirection,"
                    + "Devices.SerialNumber,"
                    + "Employees.EmployeeName, Employees.EmployeeCode, Employees.EmployeeCodeInDevice, Locations.LocationName as GeoFenceLocationName"
                    + " FROM         DeviceLogs_6_2021"
                    + " INNER JOIN Devices ON DeviceLogs_6_2021.DeviceId = Devices.DeviceId"
                    + " INNER JOIN Employees ON DeviceLogs_6_2021.UserId = Employees.EmployeeCodeInDevice"
                    + " LEFT OUTER JOIN Locations ON DeviceLogs_6_2021.GeoFenceLocationId = Locations.LocationId"
                    + " LEFT OUTER JOIN BiometricVerifyMode ON DeviceLogs_6_2021.VerificationMode = BiometricVerifyMode.VerifyModeValue "
                    + "  where Employees.RecordStatus=1";
        // For Oracle, the query drops the verify-mode join and the FTP columns, and caps rows with
        // ROWNUM in the WHERE clause instead of TOP.
        if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
        {


            StrQuery = "SELECT DeviceLogs_6_2021.DownloadDate,"
                    + "DeviceLogs_6_2021.DeviceId as BiometricId,"
                    + "DeviceLogs_6_2021.attdirection as PunchAttDirection,"
                    + "DeviceLogs_6_2021.LogDate as SwipeDateTime,"
                    + "Devices.SerialNumber,"
                    + "Devices.DeviceSName,"
                    + "DeviceLogs_6_2021.UserId,"
                    + "DeviceLogs_6_2021.LogRecordLocation,"
                    + "DeviceLogs_6_2021.IsApproved,"
                    + "DeviceLogs_6_2021.Remarks,"
                    + "DeviceLogs_6_2021.ManagerRemarks,"
                    + "DeviceLogs_6_2021.ApprovedBy,"
                    + "DeviceLogs_6_2021.LogsApproveDeclineDateTime,"
                    + "DeviceLogs_6_2021.Temperature,"
                    + "DeviceLogs_6_2021.TemperatureState,"
                    + "DeviceLogs_6_2021.Lattitude,"
                    + "DeviceLogs_6_2021.Longitude,"

                    + "DeviceLogs_6_2021.IsSuccessAPI,"
                    + "DeviceLogs_6_2021.APIResponseText,"

                    + "Devices.DeviceDirection,"
                    + "Devices.SerialNumber,"
                    + "Employees.EmployeeName, Employees.EmployeeCode, Employees.EmployeeCodeInDevice, Locations.LocationName as GeoFenceLocationName"
                    + " FROM         DeviceLogs_6_2021"
                    + " INNER JOIN Devices ON DeviceLogs_6_2021.DeviceId = Devices.DeviceId"
                    + " INNER JOIN Employees ON DeviceLogs_6_2021.UserId = Employees.EmployeeCodeInDevice"
                    + " LEFT OUTER JOIN Locations ON DeviceLogs_6_2021.GeoFenceLocationId = Locations.LocationId"
                    + " where Employees.RecordStatus=1 and ROWNUM<=" + PageRecord;
        }

        // Rewrites every reference to the literal table name in the query text so the query reads
        // the month table chosen above, in both the SQL Server and the Oracle forms.
        StrQuery = StrQuery.Replace("DeviceLogs_6_2021", StrTableName);

        eTimeMate_Library.ClassObj.SystemUser objSystemUser1 = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];
        Boolean IsAdmin = Convert.ToBoolean(objSystemUser1.IsAdmin);
        // A non-admin user only sees employees of the companies in strCompanyIds, which is
        // inserted as a raw comma list inside IN (...).
        string StrCompanyId1 = "Employees.CompanyId in (" + objSystemUser1.strCompanyIds + ")";

        if (IsAdmin == false)
        {
            // The trailing " and " left here, and the one after the location clause, form a
            // doubled "and" with the connector added at the end of the method; the Replace calls
            // further down collapse it.
            StrQuery = StrQuery + " and " + StrCompanyId1 + " and ";
            if (!string.IsNullOrWhiteSpace(objSystemUser1.LocationIds))
            {
                StrQuery = StrQuery + " and Employees.Location in (" + objSystemUser1.LocationIds + ") and ";
            }
        }

        // Employee-side conditions always start with a DOR lower bound at the first instant of the
        // selected month, using #...# date delimiters. Because of this, the employee condition is
        // never empty.
        String StrTableCondition1 = "DOR>=#" + StrParaMan + "# and ";

        // StrCondition1 collects conditions on the log table and StrCondition2 collects conditions
        // on the device table. Each clause is stored with a trailing "and " that is trimmed off
        // before use.
        String StrCondition1 = "";
        String StrCondition2 = "";





        // Turns each active grid column filter into a SQL condition on the column's UniqueName, so
        // a filterable column's UniqueName must match a real column name in the query.
        foreach (GridColumn gridColumn in Grid_EmployeeDeviceLogs.MasterTableView.Columns)
        {
            String StrFilterFunction = Grid_EmployeeDeviceLogs.MasterTableView.GetColumn(gridColumn.UniqueName).CurrentFilterFunction.ToString();
            if (!StrFilterFunction.Equals("NoFilter"))
            {
                String StrFilterValue = Grid_EmployeeDeviceLogs.MasterTableView.GetColumn(gridColumn.UniqueName).CurrentFilterValue;
                // Single quotes in the typed value are doubled for SQL literals; for example a'b
                // becomes a''b. A null filter value becomes empty.
                StrFilterValue = (StrFilterValue ?? "").Replace("'", "''");
                String StrCondition = gridColumn.UniqueName + " ";
                // Each filter function maps to a SQL operator; every comparison uses a quoted
                // string literal, so the database decides how strings compare with dates and
                // numbers.
                if (StrFilterFunction == "EqualTo")
                {
                    StrCondition = StrCondition + "='" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "Contains")
                {
                    StrCondition = StrCondition + " like '%" + StrFilterValue + "%' ";
                }
                else if (StrFilterFunction == "Does Not Contains")
                {
                    StrCondition = StrCondition + " Not like '%" + StrFilterValue + "%' ";
                }
                else if (StrFilterFunction == "GreaterThan")
                {
                    StrCondition = StrCondition + " > '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "LessThan")
                {
                    StrCondition = StrCondition + " < '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "GreaterThanOrEqualTo")
                {
                    StrCondition = StrCondition + " >= '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "LessThanOrEqualTo")
                {
                    StrCondition = StrCondition + " <= '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "EndsWith")
                {
                    StrCondition = StrCondition + " like '%" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "StartsWith")
                {
                    StrCondition = StrCondition + " like '" + StrFilterValue + "%' ";
                }
                else
                {
                    // Any filter function not listed above falls back to a contains match.
                    StrCondition = StrCondition + " like '%" + StrFilterValue + "%' ";
                }

                if (!string.IsNullOrWhiteSpace(StrCondition))
                {
                    // Only filters on LogDate, AttDirection, UserId, SerialNumber, DeviceSName,
                    // EmployeeCode, EmployeeName, CompanySName and DepartmentSName are added to a
                    // condition list; a condition built for any other column is discarded.
                    if (gridColumn.UniqueName.Equals("LogDate"))
                    {
                        StrCondition1 = StrCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("SerialNumber"))
                    {
                        StrCondition2 = StrCondition2 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("DeviceSName"))
                    {
                        StrCondition2 = StrCondition2 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("AttDirection"))
                    {
                        StrCondition1 = StrCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("UserId"))
                    {
                        StrCondition1 = StrCondition1 + StrCondition + " and ";
                    }

                    if (gridColumn.UniqueName.Equals("EmployeeCode"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("EmployeeName"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("CompanySName"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("DepartmentSName"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                }
            }
        }

        // Adds a VerificationMode condition unless the drop-down holds 1000, with quotes doubled
        // in the same way as the filter values.
        if (drp_VerifyMode.SelectedValue != "1000")
        {
            StrCondition1 = StrCondition1 + " VerificationMode='" + drp_VerifyMode.SelectedValue.Replace("'", "''") + "' and ";
        }
        // This clause has no trailing "and ", so after it is added the trim below leaves
        // StrCondition1 unchanged.
        if (!IsSaveUnauthorizeLogs)
        {
            StrCondition1 += "  " + StrTableName + ".UserId<>'0'";
        }
        // Devices.DeviceId>0 is always added, so the device condition is never empty.
        StrCondition2 += "  Devices.DeviceId>0";

        // Remove cuts from the last "and " to the end of the string; for example "UserId ='7'  and
        // " becomes "UserId ='7'  ".
        if (StrTableCondition1.EndsWith("and "))
        {
            StrTableCondition1 = StrTableCondition1.Remove(StrTableCondition1.LastIndexOf("and "));
        }
        if (StrCondition1.EndsWith("and "))
        {
            StrCondition1 = StrCondition1.Remove(StrCondition1.LastIndexOf("and "));
        }
        if (StrCondition2.EndsWith("and "))
        {
            StrCondition2 = StrCondition2.Remove(StrCondition2.LastIndexOf("and "));
        }

        // The three condition groups are joined with "and". When a group is empty this produces
        // "and  and", which the next line collapses into a single connector.
        StrQuery = StrQuery + " and " + StrCondition1 + " and " + StrTableCondition1 + " and " + StrCondition2;

        StrQuery = StrQuery.Replace("and  and", " and ");

        // Runs after the main query is already built, so this default only affects the count
        // query.
        if (string.IsNullOrWhiteSpace(StrCondition1))
        {
            StrCondition1 = " Devices.DeviceId>0";
        }
        // The count uses the same log, employee and device conditions as the main query, but with
        // inner joins only. The grid uses the result as its total row count for paging.
        string strCount1 = "SELECT Count(*) FROM("
                     + StrTableName + " INNER JOIN Employees ON " + StrTableName + ".UserId = Employees.EmployeeCodeInDevice"
                     + ") INNER JOIN Devices ON " + StrTableName + ".DeviceId = Devices.DeviceId where "
                     + StrCondition1 + " and " + StrTableCondition1 + " and " + StrCondition2;

        // For non-admin users the count adds only the company restriction; the location clause
        // from the main query is not part of the count.
        if (IsAdmin == false)
        {
            strCount1 = "SELECT Count(*) FROM("
                         + StrTableName + " INNER JOIN Employees ON " + StrTableName + ".UserId = Employees.EmployeeCodeInDevice"
                         + ") INNER JOIN Devices ON " + StrTableName + ".DeviceId = Devices.DeviceId where "
                         + StrCondition1 + " and " + StrTableCondition1 + " and " + StrCondition2 + " and " + StrCompanyId1;
        }

        eTimeMate_Library.Data_Access_Layler.SettingsDAL stdal = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        // An empty result from the scalar query becomes 0 before it is converted, so the grid's
        // total is never set from a blank string.
        String StrCount = stdal.GetScalerValueWithTryCatch(strCount1);

        if (string.IsNullOrWhiteSpace(StrCount))
        {
            StrCount = "0";
        }
        Grid_EmployeeDeviceLogs.VirtualItemCount = Convert.ToInt32(StrCount);


        // In the IsShowME view, location and edit are hidden, the manager column is shown, and the
        // query is limited to DeviceId 5. Display rather than Visible is used, so the columns are
        // still rendered but not shown.
        if (Request.QueryString["IsShowME"] != null)
        {
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "LogRecordLocation"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("LogRecordLocation").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("EditColumn").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "ManagerId"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("ManagerId").Display = true;
            }
            // The main query always contains a WHERE clause by this point, so the DeviceId
            // condition is joined with "and".
            if (StrQuery.Contains("where"))
            {
                StrQuery = StrQuery + " and Devices.DeviceId=5 ";
            }
            else
            {
                StrQuery = StrQuery + " where Devices.DeviceId=5 ";
            }
        }
        else
        {
            // Outside IsShowME, the approval and remarks columns are not displayed.
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "IsApproved"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("IsApproved").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "IsApprovedGridFormat"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("IsApprovedGridFormat").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "Remarks"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("Remarks").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "ManagerRemarks"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("ManagerRemarks").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "ApprovedBy"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("ApprovedBy").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "LogsApproveDeclineDateTime"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("LogsApproveDeclineDateTime").Display = false;
            }
        }



        DataTable dt = new DataTable();
        try
        {
            // ORDER BY is added last so it follows every condition, including the DeviceId one
            // added above.
            StrQuery = StrQuery + " order by logdate desc";

            // Collapses "and   and" (three spaces), a form the earlier two-space replace does not
            // match.
            StrQuery = StrQuery.Replace("and   and", "and");
            dal.getDataGridRecordsWithSQL(StrQuery, ref dt, "");
        }
        catch (Exception e)
        {
            // On failure the error message is logged, and CreateMissedColumn is given the table
            // name and the message, after which the fallback query below fills the table.
            log.Info("Error Message  -  " + e.Message);
            dvldal.CreateMissedColumn(StrTableName, e.Message);
            // The fallback reads the base DeviceLogs table for DeviceLogId 0, so the grid binds to
            // whatever that query returns instead of the failed month query.
            dal.getDataGridRecordsWithSQL("select * from DeviceLogs where DeviceLogId=0", ref dt, "");
        }


        // Maps each DataTable row to a BiometricLogs object through the library's ConvertDataTable
        // helper, so the selected column aliases such as SwipeDateTime and BiometricId must match
        // its property names.
        List<eTimeMate_Library.ClassObj.BiometricLogs> lstBiometricLogs
             = eTimeMate_Library.CommonFunction.ConvertDataTable<eTimeMate_Library.ClassObj.BiometricLogs>(dt);

        return lstBiometricLogs;
    }
    /// <summary>
    /// Loader for the IsShowME view. It runs three separate queries, for filtered employees, logs
    /// from the month table and all devices, and joins the results in memory instead of in SQL. It
    /// does not set VirtualItemCount; PopulateDataGrid turns custom paging off for this view when
    /// rows come back.
    /// </summary>
    private List<eTimeMate_Library.ClassObj.BiometricLogs> GetDeviceLogs_IsShowME()
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL rptDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        String StrParaMan = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-01 00:00";

        String StrTableName = "DeviceLogs_" + Convert.ToDateTime(StrParaMan).Month + "_" + Convert.ToDateTime(StrParaMan).Year;

        eTimeMate_Library.Data_Access_Layler.DeviceDAL dvldal = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // Calls DeleteJunkDeviceLogs and then CreateDeviceLogsMissingColumns on the month table
        // before reading from it; only this loader makes the first call.
        dvldal.DeleteJunkDeviceLogs(StrTableName);
        dvldal.CreateDeviceLogsMissingColumns(StrTableName);


        DataTable dt1 = new DataTable();
        DataTable dt2 = new DataTable();


        DataTable dt3 = new DataTable();
        DataTable dt4 = new DataTable();
        String StrTableCondition1 = "";
        String StrCondition1 = "";
        String StrCondition2 = "";

        // Same filter-to-SQL routing as in GetDeviceLogs, except that DeviceSName filters are not
        // collected here.
        foreach (GridColumn gridColumn in Grid_EmployeeDeviceLogs.MasterTableView.Columns)
        {
            String StrFilterFunction = Grid_EmployeeDeviceLogs.MasterTableView.GetColumn(gridColumn.UniqueName).CurrentFilterFunction.ToString();
            if (!StrFilterFunction.Equals("NoFilter"))
            {
                String StrFilterValue = Grid_EmployeeDeviceLogs.MasterTableView.GetColumn(gridColumn.UniqueName).CurrentFilterValue;
                StrFilterValue = (StrFilterValue ?? "").Replace("'", "''");
                String StrCondition = gridColumn.UniqueName + " ";
                if (StrFilterFunction == "EqualTo")
                {
                    StrCondition = StrCondition + "='" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "Contains")
                {
                    StrCondition = StrCondition + " like '%" + StrFilterValue + "%' ";
                }
                else if (StrFilterFunction == "Does Not Contains")
                {
                    StrCondition = StrCondition + " Not like '%" + StrFilterValue + "%' ";
                }
                else if (StrFilterFunction == "GreaterThan")
                {
                    StrCondition = StrCondition + " > '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "LessThan")
                {
                    StrCondition = StrCondition + " < '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "GreaterThanOrEqualTo")
                {
                    StrCondition = StrCondition + " >= '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "LessThanOrEqualTo")
                {
                    StrCondition = StrCondition + " <= '" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "EndsWith")
                {
                    StrCondition = StrCondition + " like '%" + StrFilterValue + "' ";
                }
                else if (StrFilterFunction == "StartsWith")
                {
                    StrCondition = StrCondition + " like '" + StrFilterValue + "%' ";
                }
                else
                {
                    StrCondition = StrCondition + " like '%" + StrFilterValue + "%' ";
                }

                if (!string.IsNullOrWhiteSpace(StrCondition))
                {
                    if (gridColumn.UniqueName.Equals("LogDate"))
                    {
                        StrCondition1 = StrCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("SerialNumber"))
                    {
                        StrCondition2 = StrCondition2 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("AttDirection"))
                    {
                        StrCondition1 = StrCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("UserId"))
                    {
                        StrCondition1 = StrCondition1 + StrCondition + " and ";
                    }

                    if (gridColumn.UniqueName.Equals("EmployeeCode"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("EmployeeName"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("CompanySName"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                    if (gridColumn.UniqueName.Equals("DepartmentSName"))
                    {
                        StrTableCondition1 = StrTableCondition1 + StrCondition + " and ";
                    }
                }
            }
        }

        if (drp_VerifyMode.SelectedValue != "1000")
        {
            StrCondition1 = StrCondition1 + " VerificationMode='" + drp_VerifyMode.SelectedValue.Replace("'", "''") + "' and ";
        }
        // Here UserId '0' rows are always excluded, without checking the unauthorised-logs setting
        // that GetDeviceLogs reads.
        StrCondition1 += "  " + StrTableName + ".UserId<>'0'";
        if (StrTableCondition1.EndsWith("and "))
        {
            StrTableCondition1 = StrTableCondition1.Remove(StrTableCondition1.LastIndexOf("and "));
        }
        if (StrCondition1.EndsWith("and "))
        {
            StrCondition1 = StrCondition1.Remove(StrCondition1.LastIndexOf("and "));
        }
        if (StrCondition2.EndsWith("and "))
        {
            StrCondition2 = StrCondition2.Remove(StrCondition2.LastIndexOf("and "));
        }




        // Employee rows come from the library's "Employee" grid source filtered by the
        // employee-column conditions; these rows provide EmployeeId, code, name, company and
        // department for the join.
        rptDAL.getDataGridRecords("Employee", StrTableCondition1, ref dt1);

        string StrQuery = "select * from Devices";

        if (!string.IsNullOrWhiteSpace(StrCondition2))
        {
            StrQuery = StrQuery + " where " + StrCondition2;
        }

        // Reads only the log columns that the join below projects; the remaining columns of the
        // month table are not loaded.
        string StrQuery1 = "select DeviceLogId,DeviceId,LogDate,AttDirection,UserId,LogRecordLocation,IsApproved,Remarks,ManagerRemarks,ApprovedBy,LogsApproveDeclineDateTime,Temperature,TemperatureState from " + StrTableName;

        if (!string.IsNullOrWhiteSpace(StrCondition1))
        {
            StrQuery1 = StrQuery1 + " where " + StrCondition1;
        }



        // Sets the same column display as GetDeviceLogs and adds the DeviceId 5 condition to the
        // log query.
        if (Request.QueryString["IsShowME"] != null)
        {
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "LogRecordLocation"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("LogRecordLocation").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "EditColumn"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("EditColumn").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "ManagerId"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("ManagerId").Display = true;
            }
            if (StrQuery1.Contains("where"))
            {
                StrQuery1 = StrQuery1 + " and DeviceId=5 ";
            }
            else
            {
                StrQuery1 = StrQuery1 + " where DeviceId=5 ";
            }
        }
        else
        {
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "IsApproved"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("IsApproved").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "IsApprovedGridFormat"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("IsApprovedGridFormat").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "Remarks"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("Remarks").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "ManagerRemarks"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("ManagerRemarks").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "ApprovedBy"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("ApprovedBy").Display = false;
            }
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "LogsApproveDeclineDateTime"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("LogsApproveDeclineDateTime").Display = false;
            }
        }




        // All devices are loaded with no filter and matched to logs by DeviceId in the join.
        rptDAL.getDataGridRecordsWithSQL("select * from Devices", ref dt3, "");
        try
        {
            // If this query throws, the fallback result goes into dt4, which the join does not
            // read, so dt2 stays as it was created.
            rptDAL.getDataGridRecordsWithSQL(StrQuery1, ref dt2, "");
        }
        catch (Exception e)
        {
            log.Info("Error Message  -  " + e.Message);
            dvldal.CreateMissedColumn(StrTableName, e.Message);
            rptDAL.getDataGridRecordsWithSQL("select * from DeviceLogs where DeviceLogId=0", ref dt4, "");
        }

        // Inner joins: a log appears only when its UserId matches an employee's
        // EmployeeCodeInDevice, compared in lower case (so "ab1" matches "AB1"), and its DeviceId
        // matches a device. Each match becomes an object array that is mapped by position, so the
        // index in the array and the Select must stay in step.
        IEnumerable<eTimeMate_Library.ClassObj.BiometricLogs> employeeDeviceLogsList = (from table2 in dt1.AsEnumerable()
                                                    join table1 in dt2.AsEnumerable()
                                              on table2["EmployeeCodeInDevice"].ToString().ToLower() equals table1["UserId"].ToString().ToLower()
                                                    join table5 in dt3.AsEnumerable()
                                                    on table1["DeviceId"] equals table5["DeviceId"]
                                                    orderby Grid_EmployeeDeviceLogs.MasterTableView.SortExpressions.GetSortString()
                                                    select new object[] {
                                  table1["DeviceLogId"],
                                  table5["DeviceId"],
                                  table2["EmployeeId"],
                                  table1["LogDate"],
                                    table1["LogRecordLocation"],
                                  table5["DeviceSName"],
                                   table5["SerialNumber"],
                                  table1["AttDirection"],
                                  table1["UserId"],
                                  table2["EmployeeCode"],
                                  table2["CompanySName"],
                                  table2["DepartmentSName"],
                                  table2["EmployeeName"],

                                  table1["IsApproved"],
                                  table1["Remarks"],
                                  table1["ManagerRemarks"],
                                  table1["ApprovedBy"],
                                  table1["LogsApproveDeclineDateTime"]
                                                    }).ToList().Cast<object[]>()
                                                    .Select(a => new eTimeMate_Library.ClassObj.BiometricLogs
                                                    {
                                                        BiometricLogId = Convert.ToInt32(a[0]),
                                                        BiometricId = Convert.ToInt16(a[1]),
                                                        StaffId = Convert.ToInt32(a[2]),
                                                        SwipeDateTime = Convert.ToDateTime(a[3]),
                                                        LogRecordLocation = a[4].ToString(),
                                                        DeviceSName = a[5].ToString(),
                                                        SerialNumber = a[6].ToString(),
                                                        PunchAttDirection = (a[7].ToString()),
                                                        EmployeeCodeInDevice = a[8].ToString(),
                                                        EmployeeCode = a[9].ToString(),
                                                        Company = a[10].ToString(),
                                                        Department = a[11].ToString(),
                                                        EmployeeName = (a[12].ToString()),
                                                        IsApproved = a[13] != null && a[13] != DBNull.Value ? Convert.ToInt16(a[13]) : 1,
                                                        Remarks = a[14] == null || a[14] == DBNull.Value ? "" : Convert.ToString(a[14]),
                                                        ManagerRemarks = a[15] == null || a[15] == DBNull.Value ? "" : Convert.ToString(a[15]),
                                                        ApprovedBy = a[16] == null || a[16] == DBNull.Value ? "" : Convert.ToString(a[16]),
                                                        LogsApproveDeclineDateTime = a[17] == null || a[17] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(a[17])

                                                    });

        // Disposing the tables here is allowed because ToList below runs the query over the rows
        // already held in memory.
        dt1.Dispose();
        dt2.Dispose();
        dt4.Dispose();
        dt3.Dispose();

        // Materialising the list runs the deferred join and mapping, so conversion errors such as
        // a non-numeric DeviceLogId appear here.
        List<eTimeMate_Library.ClassObj.BiometricLogs> lstBiometricLogs = employeeDeviceLogsList.ToList();
        return lstBiometricLogs;

    }
    /// <summary>
    /// Chooses the loader by the IsShowME key, then binds the result. It must run inside
    /// NeedDataSource so that the grid's paging and filter state are current when the queries are
    /// built.
    /// </summary>
    public void PopulateDataGrid()
    {
        List<eTimeMate_Library.ClassObj.BiometricLogs> lstBiometricLogs = new List<eTimeMate_Library.ClassObj.BiometricLogs>();
        if (Request.QueryString["IsShowME"] != null)
        {
            lstBiometricLogs = GetDeviceLogs_IsShowME();
        }
        else
        {
            lstBiometricLogs = GetDeviceLogs();
        }
        // Only in the IsShowME view with at least one row is custom paging turned off and the
        // device columns hidden.
        if (Request.QueryString["IsShowME"] != null && lstBiometricLogs.LongCount() > 0)
        {
            Grid_EmployeeDeviceLogs.AllowCustomPaging = false;
            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "DeviceSName"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("DeviceSName").Display = false;
            }

            if (Grid_EmployeeDeviceLogs.MasterTableView.RenderColumns.Any(c => c.UniqueName == "SerialNumber"))
            {
                Grid_EmployeeDeviceLogs.Columns.FindByUniqueName("SerialNumber").Display = false;
            }

            // Builds the StaffId list and looks up managers in the same way as ExportDeviceLogs,
            // setting ManagerId to the manager's employee code for display.
            string ConsolidatedEmployeeIds = "";

            foreach (eTimeMate_Library.ClassObj.BiometricLogs obj in lstBiometricLogs)
            {
                ConsolidatedEmployeeIds += obj.StaffId + ",";
            }
            if (!string.IsNullOrWhiteSpace(ConsolidatedEmployeeIds))
            {
                ConsolidatedEmployeeIds = ConsolidatedEmployeeIds.TrimEnd(',');

            }


            string strReportingManager = "select EmployeeCode,EmployeeReportingManagers.EmployeeId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.ReportingManagerId=Employees.EmployeeId  where EmployeeReportingManagers.EmployeeId in    (" + ConsolidatedEmployeeIds + ")";
            eTimeMate_Library.Data_Access_Layler.DataGridDAL rptDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            DataTable dt = rptDAL.getDataGridRecordsWithSQL(strReportingManager, "");

            string EmployeeId;
            DataRow dr;
            foreach (eTimeMate_Library.ClassObj.BiometricLogs objBiometricLogs in lstBiometricLogs)
            {
                EmployeeId = objBiometricLogs.StaffId.ToString();
                // The filter expression embeds the numeric StaffId with no quotes, which matches
                // the EmployeeId column of the manager query.
                dr = dt.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                if (dr != null)
                {
                    objBiometricLogs.ManagerId = dr["EmployeeCode"].ToString();
                }


            }
        }

        // Permissions are applied after the data source is set, so they overwrite the command bar
        // and the edit and delete visibility for this bind.
        Grid_EmployeeDeviceLogs.DataSource = lstBiometricLogs;
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Deletes a single log through the library call instead of the grid's automatic delete.
    /// Setting Canceled stops RadGrid from running its own delete.
    /// </summary>
    protected void Grid_EmployeeDeviceLogs_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The command source must be an ImageButton inside the row; its NamingContainer is the row
        // whose cells are read below.
        GridDataItem item = (GridDataItem)(GridDataItem)(e.CommandSource as ImageButton).NamingContainer;


        // Cells are read by column UniqueName, so the rendered Text of LogDate must parse as a
        // DateTime on the server.
        String BiometricLogId = item["DeviceLogId"].Text;
        String BiometricId = item["BiometricId"].Text;
        String AttenndanceMarkingType = item["AttenndanceMarkingType"].Text;
        String EmployeeCodeInDevice = item["UserId"].Text;
        DateTime SwipeDateTime = Convert.ToDateTime(item["LogDate"].Text);


        eTimeMate_Library.Data_Access_Layler.SettingsDAL dalst = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);


        Boolean IsAllowUpdateDeviceLogs = dalst.GetSettingsScalerBool(
                                        "MasterSettings"
                                        , "IsAllowUpdateDeviceLogs"
                                        , "");

        // Rows whose BiometricId text is not "5" can only be deleted when IsAllowUpdateDeviceLogs
        // is on. The setting is read fresh here and not taken from the hidden field.
        if (BiometricId != "5" && IsAllowUpdateDeviceLogs == false)
        {
            MessageBox("Only Manual Entry can be get deleted.", "Failure");

            return;
        }

        // Rows whose marking type text is exactly "Andriod" cannot be deleted, even when the check
        // above passes.
        if (AttenndanceMarkingType == "Andriod")
        {
            MessageBox("Mobile log Entries cannot be deleted", "Failure");
            return;
        }

        eTimeMate_Library.Data_Access_Layler.DeviceDAL dal = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(
            null,
            System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        // The delete is keyed by the device user code and the swipe time, not by the row's log id.
        dal.DeleteDeviceLogs(EmployeeCodeInDevice, SwipeDateTime);
        // The "Failure" argument is overridden, because MessageBox switches to the success icon
        // for any text containing "Success".
        MessageBox("Employee Manual Entry Deleted Successfully.", "Failure");
        // Rebinding raises NeedDataSource, which reloads the list without the deleted row.
        Grid_EmployeeDeviceLogs.Rebind();
    }
    /// <summary>
    /// Applies the month, year and verify-mode selections by rebinding; NeedDataSource then builds
    /// the query from those values.
    /// </summary>
    protected void btn_Go_OnClick(object sender, EventArgs e)
    {
        Grid_EmployeeDeviceLogs.Rebind();
    }

    /// <summary>
    /// Shows a RadAlert 400 by 40 pixels in size, with "Employee" in both the text and the title
    /// replaced by the configured label.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

        // The icon is chosen from the text, so any message containing "Success" gets the success
        // image whatever icon the caller passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, ("Employee Manual Entry").Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, ("Employee Manual Entry").Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }
    /// <summary>
    /// Runs as each grid item is created: it rebuilds the pager's page-size choices and wires each
    /// data row's edit link to client script.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            // The fixed page sizes offered; the grid's PageSize must be one of these values,
            // because the current size is selected from this list below.
            Dictionary<string, string> Cust_items = new Dictionary<string, string>
               {
                    {"10","10"}
                  , {"50","50"}
                  , {"100","100"}
                  , {"500","500"}
                  , {"5000","5000"}
                  , {"15000","15000"}
                  , {"25000","25000"}
                  , {"30000","30000"}
               };
            // The pager's default entries are cleared first so only the custom sizes appear.
            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> kvp in Cust_items)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem();
                comboItem.Text = kvp.Key;
                comboItem.Value = kvp.Value;
                // Each entry carries the owner table view's client id in an ownerTableViewId
                // attribute for use on the client.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(comboItem);

            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }

        // Data rows get an edit link that runs client script and does not navigate.
        if (e.Item is GridDataItem)
        {
            HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
            editLink.Attributes["href"] = "javascript:void(0);";
            // ShowEditForm receives the row's EmployeeCodeInDevice, SwipeDateTime, BiometricId and
            // AttenndanceMarkingType data-key values as quoted strings, plus the row index as a
            // number. DataKeyValues only holds keys declared as data key names on the table view.
            editLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}','{2}','{3}',{4});", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"],
         e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SwipeDateTime"],
        e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["BiometricId"],
       e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["AttenndanceMarkingType"],
     e.Item.ItemIndex);

        }

    }
}
