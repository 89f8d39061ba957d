/*
 * Lets a user download and upload a month-wise shift register as CSV for the month and year chosen
 * in two drop-downs. Export writes one line per employee visible to the session user: code, name,
 * location, then one cell per day holding the covering shift code. The format link writes the same
 * header with no data, and both hand files over through the session. Import reads the header to
 * learn each day column, then assigns or clears each day's shift per row after lock checks,
 * gathering row problems into one final alert.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;

using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.OleDb;
using System.Text;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using ASP;
using System.IO;


public class ImportEmployeeShiftMonthWise : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel ralp;
    protected LinkButton lnk_FileFormat;
    protected DropDownList drp_Month;
    protected DropDownList drp_Year;
    protected RadAsyncUpload fleup_Path;
    protected Label Label1;
    protected RadButton btn_Export;
    protected RadButton btn_Import;
    protected RadButton btn_Close;
    protected RadAjaxPanel RadAjaxPanel1;
    protected RadWindow ImportDialog;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }
    /// <summary>
    /// The drop-downs are filled only on the first request, so postbacks keep the user's month and
    /// year. The current month is chosen by its two-digit text, so the month items' values must
    /// take that form to be matched.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);
            drp_Month.SelectedValue = System.DateTime.Now.ToString("MM");
            drp_Year.SelectedValue = System.DateTime.Now.ToString("yyyy");
        }
    }
    private void WriteLog(string Message)
    {
    }

    /// <summary>
    /// Any exception from the import, including one from a short data row, is shown as an alert
    /// with its message; shifts stored before the failure remain.
    /// </summary>
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        try
        {
            ImportEmployeesShiftDetails();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
            WriteLog(ex.StackTrace);
            MessageBox(ex.Message);
        }
    }
    /// <summary>
    /// Builds a comma-separated list of Working employees linked to UserId in
    /// EmployeeReportingManagers. When that join returns no rows, it falls back to the Working
    /// employees the max-records call returns. For ids 4 and 9 the builder holds '4,9,' and the
    /// last comma is cut, giving '4,9'; an empty table gives an empty string.
    /// </summary>
    private string GetEmployeeIds(int UserId)
    {
        string EmployeeIds = "";
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string str = "select Employees.EmployeeId from EmployeeReportingManagers inner join Employees on EmployeeReportingManagers.EmployeeId=Employees.EmployeeId  where Status='Working' and EmployeeReportingManagers.userid=" + UserId;
        DataTable dtEmpList = new DataTable();
        dtEmpList = objDataGridDAL.getDataGridRecordsWithSQL(str, "");
        if (dtEmpList.Rows.Count == 0)
        {
            dtEmpList = objDataGridDAL.getDataGridRecordsWithMaxRecords("Employee", "Status='Working'");
        }
        StringBuilder Employees = new StringBuilder();
        foreach (DataRow dr in dtEmpList.Rows)
        {
            Employees.Append(dr["EmployeeId"].ToString() + ",");
        }
        EmployeeIds = Employees.ToString();
        if (!string.IsNullOrWhiteSpace(EmployeeIds) && EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }
        return EmployeeIds;
    }
    /// <summary>
    /// Header line for the selected month: three fixed columns, then one per day written as the
    /// two-digit day, a space and the culture's short weekday name, such as '05 Fri'. The last day
    /// comes from adding one month to the first and stepping back a day, so a 30-day month yields
    /// 30 day columns. The line ends in a comma.
    /// </summary>
    private string GetHeaderString()
    {
        string Headers = "EmployeeCode,EmployeeName,Location,";

        DateTime dateTime = new DateTime(Convert.ToInt32(drp_Year.SelectedValue), Convert.ToInt32(drp_Month.SelectedValue), 1);
        DateTime lastDayOfMonth = dateTime.AddMonths(1).AddDays(-1);
        string strh;
        for (DateTime i = dateTime; i <= lastDayOfMonth; i = i.AddDays(1))
        {
            DateTime curDate = Convert.ToDateTime(i);
            
            strh = curDate.ToString("dd ") + Convert.ToDateTime(i).ToString("ddd");
            
            Headers = Headers + strh + ",";
        }
        return Headers;
    }
    /// <summary>
    /// Writes the current register for the selected month to a timestamped CSV and sends the
    /// browser to the report page to fetch it.
    /// </summary>
    protected void btn_Export_OnClick(object sender, EventArgs e)
    {

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Attendance.WorkDurationDataTable workDurationDataTable = new Attendance.WorkDurationDataTable();
        // Month bounds as text: with a month value of 03 and a 31-day month, startdate ends in
        // -03-01 and enddate in -03-31.
        string startdate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-01";
        string enddate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + System.DateTime.DaysInMonth(Convert.ToInt32(drp_Year.Text), Convert.ToInt32(drp_Month.SelectedValue.ToString()));
        string val = "  ShiftDate between #" + startdate + "# and #" + enddate + "# ";
        DataTable dtemployees = new DataTable();
        DataTable applicableEmployeeDataTable = new DataTable();
        string EmployeeIds = GetEmployeeIds(objSystemUser.UserId);
        // GetEmployeeIds already trims the trailing comma. If it returns an empty string, the
        // filter becomes "EmployeeId in (0)", which matches no employee.
        if (EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }
        string FilterCondition;
        FilterCondition = "EmployeeId in (" + (EmployeeIds == "" ? "0" : EmployeeIds) + ")";

        dtemployees = objDataGridDAL.getDataGridRecords("Employee", FilterCondition);
        DataTable dtshifts = objDataGridDAL.getDataGridRecords("Shift");
        // Distinct EmployeeId values give one output line per employee even if the employee table
        // returns duplicates; the details come from the first matching row.
        DataTable distintvalues = dtemployees.DefaultView.ToTable(true, new string[] { "EmployeeId" });
        StringBuilder sb = new StringBuilder();
        string hederstr = GetHeaderString();
        sb.AppendLine(hederstr);

        int Count = 1;

        foreach (DataRow row in distintvalues.Rows)
        {
            string EmployeeId = row["EmployeeId"].ToString();
            string val1 = "";

            string dept_id = "";

            DataRow empinfo = dtemployees.Select("EmployeeId=" + EmployeeId)[0];
            dept_id = empinfo["DepartmentId"].ToString();
            // Each line starts with code, name and location, matching the first three header
            // columns; these values must hold no comma for the day cells to stay under their
            // headers.
            val1 = val1 + empinfo["EmployeeCode"].ToString() + "," + empinfo["EmployeeName"].ToString() + "," + empinfo["LocationCode"].ToString() + ",";
            Count = Count + 1;



            
            DateTime sdate = Convert.ToDateTime(startdate);
            DateTime edate = Convert.ToDateTime(enddate);
            DataTable dt_schdule = new DataTable();
            // Fetches this employee's assignments that overlap the month: they start on or before
            // the last day's end and finish on or after the first day's start, so a range that
            // begins in the previous month still fills the early days.
            string str_schdule = "Select EmployeeShift.*,ShiftCode  from EmployeeShift  inner join Shifts on EmployeeShift.ShiftId=Shifts.ShiftId where EmployeeId=" + EmployeeId + " and (ShiftDate <= #" + edate.ToString("yyyy-MM-dd") + " 23:59:59# and ToDate >= #" + sdate.ToString("yyyy-MM-dd") + " 00:00:00#)";
            DataGridDAL objDataGridDAL1 = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            dt_schdule = objDataGridDAL1.getDataGridRecordsWithSQL(str_schdule);
            while (sdate <= edate)
            {
                if (EmployeeId != "")
                {
                    // Each day takes the first shift row whose ShiftDate-to-ToDate range covers
                    // it; the schedule query keeps every assignment that overlaps the month. A day
                    // with no covering row writes an empty cell, so every data line
                    // has one column per day.
                    DataRow rowsh = dt_schdule.Select("ShiftDate<='" + Convert.ToDateTime(sdate).ToString("yyyy-MM-dd") + "' and ToDate>='" + Convert.ToDateTime(sdate).ToString("yyyy-MM-dd") + "' and EmployeeId=" + EmployeeId).FirstOrDefault();
                    if (rowsh != null)
                    {
                        val1 = val1 + rowsh["ShiftCode"] + ",";
                    }
                    else
                    {
                        val1 = val1 + ",";
                    }                      
                    sdate = sdate.AddDays(1);
                }
            }
            sb.AppendLine(val1);
        }


        // The name carries the time to the second; an existing file of that name is deleted before
        // writing.
        string FileName = "EmployeeShiftRegister_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + FileName))
        {
            File.Delete(Server.MapPath("FileUpload_PostedFile//") + FileName);
        }
        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + FileName, sb.ToString());


        // The file is handed over through the session key objExcelExportReportClass, holding its
        // virtual path and name, and the client script then loads Reports/ExcelExportReport.aspx.
        ExcelExportReportClass ee = new ExcelExportReportClass();
        ee.ExcelFilePath = "~/FileUpload_PostedFile/" + FileName;
        ee.ExcelFileName = FileName;
        Session["objExcelExportReportClass"] = ee;
        RadAjaxPanel1.ResponseScripts.Add("window.location.href = 'Reports/ExcelExportReport.aspx'");
    }

    /// <summary>
    /// Reads the uploaded CSV in order: header lines fill ColLst and each later data line is
    /// applied day by day. A locked day stops the import with an alert; otherwise it ends with the
    /// count of imported rows and any collected errors.
    /// </summary>
    private void ImportEmployeesShiftDetails()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objUploadedFile = fleup_Path.UploadedFiles[0];
            string savedFilePath = Server.MapPath("FileUpload_PostedFile//" + Guid.NewGuid().ToString("N") + ".csv");
            objUploadedFile.SaveAs(savedFilePath, true);

            string objTextReader = File.ReadAllText(savedFilePath);

            string[] files = objTextReader.Split('\n');
            int created = 0;

            string dateval = "";
            // Template for each day's date: the drop-down year and month with $$DayPart replaced
            // by the day taken from the header, so month value 03 and header '05 Fri' give the
            // year followed by -03-05.
            dateval = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-$$DayPart";
            DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            DataTable objApplicableEmployeeDataTable = objDataGridDAL.getDataGridRecords("Employee");
            WriteLog("Get objApplicableEmployeeDataTable");
            // The primary key and the EmployeeId sort let dv.Find locate an id; Find returns -1
            // when the id is not in the Employee table, and such rows are passed over without a
            // message.
            objApplicableEmployeeDataTable.PrimaryKey = new DataColumn[] { objApplicableEmployeeDataTable.Columns["EmployeeId"] };
            DataView dv = new DataView(objApplicableEmployeeDataTable);
            dv.Sort = "EmployeeId";

            StringBuilder sbErrors = new StringBuilder();

            ArrayList ColLst = new ArrayList();
            WriteLog("Get before loop");
            int importcount = 0;
            foreach (string row in files)
            {
                // Lines with either header spelling go to the else branch, which reads column
                // labels; blank lines go there too.
                if (!row.Contains("EmployeeCode,") && !row.Contains("Employee Code,") && row.Trim() != "")
                {

                    String[] datas = row.Split(',');

                    // Unlike a lock, a special-character row only records an error and the loop
                    // moves to the next line.
                    bool isSpecial = CommonFunction.IsContainsSpecialCharacter(row.ToLower());
                    if (isSpecial == true)
                    {
                        sbErrors.AppendLine("Employee Code - " + datas[0].ToString() + " Contains Special character. Special characters are not allowed due to security reason.");
                        continue;
                    }
                    Hashtable htIDs = new Hashtable();

                    string Employee_code = datas[0].ToString();
                    string EmpLocation = datas[2].ToString();

                    EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    // The employee is resolved by code and location together, from columns 0 and
                    // 2; zero means no match and the row is reported.
                    int EmpId = objEmployeeDAL.GetEmployeeIdByEmployeeCodeLocation(Employee_code, EmpLocation);

                    if (EmpId == 0)
                    {
                        sbErrors.AppendLine("EmployeeCode - " + Employee_code + " is not exists");
                        continue;
                    }
                    int currIndexEmp = dv.Find(EmpId);

                    if (currIndexEmp != -1)
                    {
                        WriteLog("after indi loop");
                        // Error is reset per row and overwritten by each assignment, so whether a
                        // row counts as imported depends only on its last assigned day.
                        string Error = "";
                        // Columns 0 to 2 are code, name and location, so days start at index 3. A
                        // data row with fewer cells than the header throws IndexOutOfRange, which
                        // the click handler catches, ending the import with the exception message.
                        for (int iCount = 3; iCount < ColLst.Count; iCount++)
                        {

                            string Scode = datas[iCount].ToString().Trim();
                            if (!string.IsNullOrWhiteSpace(Scode))
                            {
                                ShiftDAL objShiftDAL = new ShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                                EmployeeShiftDAL objEmployeeShiftDAL = new EmployeeShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                                // A shift code that resolves to 0 and is not none is skipped with
                                // no error recorded.
                                int shiftId = objShiftDAL.GetShiftIdByShiftCode(Scode);
                                // The day is the header text before its last space, so '05 Fri'
                                // gives '05'; a header with no space makes Remove throw, which the
                                // click handler reports.
                                string strdate = ColLst[iCount].ToString().Remove(ColLst[iCount].ToString().LastIndexOf(" "));
                                if (strdate.Contains("-"))
                                {
                                    strdate = ColLst[iCount].ToString().Remove(ColLst[iCount].ToString().LastIndexOf("-"));
                                }
                                // Both ends of the range are the same day, so each cell becomes a
                                // one-day assignment.
                                string dateval1 = dateval.Replace("$$DayPart", strdate);
                                string dateval2 = dateval.Replace("$$DayPart", strdate);
                                // The code none, in any letter case, clears the employee's shift
                                // on that day after the same two lock checks used for assignments.
                                if (Scode.ToLower() == "none")
                                {
                                    AttMonthDAL objAttMonthDALNone = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                                    if (objAttMonthDALNone.IsAttendanceLockedByEmployeeId(dateval1, dateval2, Convert.ToInt32(EmpId)))
                                    {
                                        // A lock ends the whole import at once: cells and rows
                                        // already written stay, and the errors gathered so far are
                                        // not shown.
                                        MessageBox("Attendance has been locked for the given date range");
                                        return;
                                    }
                                    if (objAttMonthDALNone.IsShiftRegisterLocked(dateval1, dateval2, EmpId.ToString()))
                                    {
                                        MessageBox("Shift/WO has been locked for the given date range");
                                        return;
                                    }
                                    objEmployeeShiftDAL.DeleteEmployeeShiftByDateEmployeeId(EmpId.ToString(), dateval1);
                                }
                                if (shiftId != 0)
                                {
                                    AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                                    bool isLocked = objAttMonthDAL.IsAttendanceLockedByEmployeeId(dateval1, dateval2, Convert.ToInt32(EmpId));
                                    if (isLocked)
                                    {

                                        MessageBox("Attendance has been locked for the given date range");
                                        return;
                                    }
                                    bool isShiftRegister = objAttMonthDAL.IsShiftRegisterLocked(dateval1, dateval2, EmpId.ToString());
                                    if (isShiftRegister)
                                    {
                                        MessageBox("Shift/WO has been locked for the given date range");
                                        return;
                                    }
                                    EmployeeShift objEmployeeShift = new EmployeeShift();
                                    ArrayList ids = new ArrayList();
                                    ids.Add(EmpId.ToString());
                                    objEmployeeShift.EmployeeIds = ids;
                                    objEmployeeShift.EmployeeShiftId = 0;
                                    objEmployeeShift.LastModifiedBy = objSystemUser.LoginName;
                                    objEmployeeShift.Shiftdate = dateval1.Trim();
                                    objEmployeeShift.ToDate = dateval2.Trim();
                                    objEmployeeShift.ShiftId = Convert.ToInt16(shiftId);

                                    objEmployeeShift.ShiftType = "Shift";

                                    objEmployeeShift.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                    // A non-blank returned text is treated as an error for this
                                    // day and added to the list.
                                    Error = objEmployeeShiftDAL.AssignEmployeeShift(objEmployeeShift, "");
                                    if (!string.IsNullOrWhiteSpace(Error))
                                    {
                                        sbErrors.AppendLine(Error);
                                    }
                                    WriteLog("after indi loop AssignEmployeeShift");
                                }
                            }
                        }
                        // created counts every row that reached the day loop; only importcount
                        // appears in the final message.
                        created += 1;
                        if (string.IsNullOrWhiteSpace(Error))
                        {
                            importcount = importcount + 1;
                        }
                    }
                }
                else
                {
                    // Each label keeps the text before its first hyphen. ColLst positions then
                    // line up with the split columns of the data rows that follow, including the
                    // empty item after the trailing comma, which yields a blank cell that is
                    // skipped.
                    string[] headerrow = row.Split(',');
                    foreach (string hrow in headerrow)
                    {
                        ColLst.Add(hrow.Split('-')[0]);
                    }
                }
            }

            // Line breaks from AppendLine become HTML breaks for the alert; MessageBox then strips
            // commas, colons, apostrophes and semicolons from the whole text.
            string errmsg = sbErrors.ToString().Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(errmsg))
            {

                MessageBox("Total " + importcount.ToString() + " Records Imported Successfully and below error occured for other entries </br> - " + errmsg);
                return;
            }
            else
            {

                MessageBox("Total " + importcount.ToString() + " Employees Records Imported Successfully.");
                return;
            }
        }
    }

    /// <summary>
    /// Removes commas, colons, apostrophes and semicolons, then shows the text in a 400 by 40
    /// Telerik alert titled Import Employee Shift.
    /// </summary>
    private void MessageBox(string str)
    {
        str = str.Replace(",", "").Replace(":", "").Replace("'", "").Replace(";", "").Replace(",", "");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee Shift", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script declares f and runs it once when the client application loads, closing the
        // dialog.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }

    /// <summary>
    /// Writes a header-only template for the selected month, built the same way as GetHeaderString,
    /// to the fixed name ImportEmployeeShiftMonthWise.csv. Each click replaces the previous copy,
    /// and the file is handed over through the session like the export.
    /// </summary>
    protected void lnk_FileFormat_Click(object sender, EventArgs e)
    {

        string Headers = "EmployeeCode,EmployeeName,Location,";

        DateTime dateTime = new DateTime(Convert.ToInt32(drp_Year.SelectedValue), Convert.ToInt32(drp_Month.SelectedValue), 1);
        DateTime lastDayOfMonth = dateTime.AddMonths(1).AddDays(-1);
        string strh;
        for (DateTime i = dateTime; i <= lastDayOfMonth; i = i.AddDays(1))
        {
            DateTime curDate = Convert.ToDateTime(i);

            strh = curDate.ToString("dd ") + Convert.ToDateTime(i).ToString("ddd");

            Headers = Headers + strh + ",";
        }

        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + "ImportEmployeeShiftMonthWise.csv"))
        {
            File.Delete(Server.MapPath("FileUpload_PostedFile//") + "ImportEmployeeShiftMonthWise.csv");
        }
        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + "ImportEmployeeShiftMonthWise.csv", Headers);
        
                string FileName = "ImportEmployeeShiftMonthWise.csv";
                ExcelExportReportClass ee = new ExcelExportReportClass();
                ee.ExcelFilePath = "~/FileUpload_PostedFile/" + FileName;
                ee.ExcelFileName = FileName;
                Session["objExcelExportReportClass"] = ee;
                RadAjaxPanel1.ResponseScripts.Add("window.location.href = 'Reports/ExcelExportReport.aspx'");
    }
}
