/*
 * Lets an administrator pick a date range and checked companies and departments, then re-runs
 * attendance calculation for each matching employee. Page_Load fills both checkbox combo boxes
 * with every item checked and sets both dates to today. Both click handlers repeat the same date
 * checks before doing any work. The synchronous path builds a filter, gets comma-joined employee
 * ids, recalculates them one at a time while updating the Rad progress display, then deletes
 * duplicate log rows from the start month's table. The parallel path also rejects locked months
 * and runs one calculator per employee at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Threading.Tasks;
using log4net;
using Telerik.Web.UI;

public partial class Reports_AdminRecalculateAttendance : System.Web.UI.Page
{
    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so postbacks keep the user's checked items and chosen
        // dates.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            dtp_FromDate.SelectedDate = System.DateTime.Now.Date;
            dtp_ToDate.SelectedDate = System.DateTime.Now.Date;
            // Disables the button in the browser and then fires the postback itself, because a
            // disabled button would not submit on its own; this blocks repeat clicks while a
            // calculation runs.
            btn_Calculate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Calculate, null) + ";");
        }
    }

    protected void btn_CalculateAsync_OnClick(object sender, EventArgs e)
    {
        // Read once here, so the parallel lambda below uses this local and does not read the
        // session from worker threads.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }

        // Compares only the date parts, so any time of day held by the pickers is ignored.
        if ((dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date))
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // The end date may be today but not later.
        if ((dtp_ToDate.SelectedDate.Value.Date > System.DateTime.Now.Date))
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        bool Lock = objAttMonthDAL.IsAttendanceLocked(dtp_FromDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.Date.ToString("yyyy-MM-dd"), 0, "");
        if (Lock == true)
        {
            MessageBox("Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
            return;
        }

        string TemQry = "";
        string DepartmentIds = "";
        // Convert.ToInt32 throws if a checked item's value is not numeric.
        List<int> SelectedDepartmentList = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
        foreach (int DepartmentID in SelectedDepartmentList)
        {
            DepartmentIds += DepartmentID + ",";
        }
        // With departments 3 and 5 checked this adds "Employees.DepartmentId in (3,5,0) and "; the
        // appended 0 closes the list after the last comma.
        if (!(string.IsNullOrWhiteSpace(DepartmentIds)))
        {
            TemQry += "Employees.DepartmentId in (";
            TemQry += DepartmentIds;
            TemQry += "0) and ";
        }
        string Company = "";
        List<int> SelectedCompanyList = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
        foreach (int CompanyID in SelectedCompanyList)
        {
            Company = Company + CompanyID.ToString() + ",";
        }
        if (!string.IsNullOrWhiteSpace(Company))
        {
            TemQry += "CompanyId in (";
            TemQry += Company;
            TemQry += "0) and ";
        }
        // Cuts from the last "and" to the end, so "CompanyId in (1,0) and " becomes "CompanyId in
        // (1,0) ". With nothing checked the filter stays empty.
        if (TemQry != "" && TemQry.LastIndexOf("and") > 0)
        { TemQry = TemQry.Remove(TemQry.LastIndexOf("and")); }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        List<ReportEmployee> EmployeeList = objEmployeeDAL.GetEmployeeIdsDepartmentIds_List(TemQry);

        // Covers whole days, from 00:00 on the start date to 23:59 on the end date.
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        // Each employee gets its own calculator instance, so none is shared between threads.
        // Parallel.ForEach returns only after every employee is done, so the success message
        // follows completion.
        System.Threading.Tasks.Parallel.ForEach(EmployeeList, objReportEmployee =>
        {
            CalculateAttendance objcalAtt = new CalculateAttendance(FromDate, ToDate, objReportEmployee.DepartmentId,
                                                  objReportEmployee.EmployeeId, "AdminAutoRecalculate", objReportEmployee.EmployeeCodeInDevice, "", null,
                                                  objSystemUser);
            // Employees with an empty id are skipped, although a calculator was still built for
            // them.
            if (objReportEmployee.EmployeeId != "")
            {
                objcalAtt.CalculateEmployeeAttendance(FromDate, ToDate, objReportEmployee.EmployeeId, true, "");
            }
        }
        );

        MessageBox("Employee Attendance Calculated Successfully.");

    }
    protected void btn_Calculate_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }

        if ((dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date))
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        if ((dtp_ToDate.SelectedDate.Value.Date > System.DateTime.Now.Date))
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        // Unlike the parallel handler, this path does not check for a locked attendance month.
        CalculateAttendance();
    }
    public void CalculateAttendance()
    {
        // Elements are used by position: element 0 is the comma-joined id list, and elements 1 and
        // 2 fill the constructor's department and company-code arguments.
        string[] returnValue = GetEmployeesIdsDepartmentIds();
        string _UtxtAdmin = returnValue[0];
        string _UtxtDepartment = returnValue[1];
        string _UtxtCompany= returnValue[2];
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance objcalAtt = new CalculateAttendance(FromDate, ToDate, _UtxtDepartment,
                                                _UtxtAdmin, "AdminAutoRecalculate", _UtxtCompany, "", null,
                                                Session["objSystemUser"] as SystemUser);
        // The primary bar is shown as already complete; only the secondary values follow
        // per-employee progress.
        RadProgressContext progress = RadProgressContext.Current;
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double progressCount = 0;
        // Empty entries, such as the one after a trailing comma, are skipped but still counted
        // toward progress.
        foreach (string _UListVal in _UtxtAdmin.Split(new char[] { ',' }))
        {
            if (_UListVal != "")
            {
                // Stops as soon as the browser disconnects, which also skips the duplicate cleanup
                // and the message below.
                if (Response.IsClientConnected == false)
                    return;
                objcalAtt.CalculateEmployeeAttendance(FromDate, ToDate, _UListVal, false,"");
            }
            progressCount = progressCount + 1;
            // progressCount is a double, so the division is not truncated. For "4,9," (three
            // entries) x is 33 after the first entry, 66 after the second and 100 after the third;
            // TimeEstimated is then 6700, 3400 and 0.
            int x = (int)(progressCount / _UtxtAdmin.Split(new char[] { ',' }).Length * 100);
            progress.SecondaryValue = x;
            progress.SecondaryPercent = x;
            progress.CurrentOperationText = x.ToString() + " %";
            progress.TimeEstimated = (100 - x) * 100;
        }
        // The table name comes from the start date's month only: month without a leading zero, an
        // underscore, then the four-digit year. Rows in later months of a longer range are not
        // cleaned.
        String _UtableName = "attendancelogs_" + dtp_FromDate.SelectedDate.Value.ToString("M_yyyy");
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // For each employee and attendance date, keeps only the row with the highest
        // AttendanceLogId and deletes the rest.
        string Deletestatement = "Delete FROM " + _UtableName + " WHERE AttendanceLogId NOT IN    (SELECT MAX(AttendanceLogId) AS MaxRecordID  FROM "
                + _UtableName + "  GROUP BY employeeid, AttendanceDate );";
        objSettingsDAL.ExecuteNonQuery(Deletestatement);

        MessageBox("Attendance Recalculated Successfully.");
    }
    /// <summary>
    /// Builds the same department and company filter plus a DOR condition, then returns the ids,
    /// names and codes that the DAL fills through ref parameters.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] ReturnValue = new string[3];
        string TemQry = "";
        string DepartmentIds = "";
        string EmpId = "";
        string EmpName = "";
        string EmpCode = "";

        List<int> SelectedDepartmentList = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
        foreach (int DepartmentID in SelectedDepartmentList)
        {
            DepartmentIds = DepartmentIds + DepartmentID.ToString() + ",";
        }
        if (!string.IsNullOrWhiteSpace(DepartmentIds))
        {
            TemQry += "Employees.DepartmentId in (";
            TemQry += DepartmentIds;
            TemQry += "0) and ";
        }
        string Company = "";
        List<int> SelectedCompanyList = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
        foreach (int CompanyID in SelectedCompanyList)
        {
            Company = Company + CompanyID.ToString() + ",";
        }
        if (!string.IsNullOrWhiteSpace(Company))
        {
            TemQry += "CompanyId in (";
            TemQry += Company;
            TemQry += "0) and ";
        }

        // This clause is always appended, so the filter is never empty and the trailing "and" is
        // always removed.
        TemQry += " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
        if (TemQry != "" && TemQry.LastIndexOf("and") > 0)
        { TemQry = TemQry.Remove(TemQry.LastIndexOf("and")); }
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(TemQry, ref EmpId, ref EmpName, ref EmpCode,"");

        ReturnValue[0] = EmpId;
        ReturnValue[1] = EmpName;
        ReturnValue[2] = EmpCode;
        return ReturnValue;
    }
    /// <summary>
    /// Loads only the companies in the user's strCompanyIds. Column 0 is the value and column 1 the
    /// text, and every item starts checked so the default is all companies.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL obj = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable dt = obj.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = dt;
        lst_company.DataValueField = dt.Columns[0].ToString();
        lst_company.DataTextField = dt.Columns[1].ToString();
        lst_company.DataBind();
        foreach (RadComboBoxItem item in lst_company.Items)
        {
            item.Checked = true;
        }
    }

    /// <summary>
    /// Same pattern as LoadCompany; the department list is also limited by the user's company ids.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL obj = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable dt = obj.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = dt;
        lst_Department.DataValueField = dt.Columns[0].ToString();
        lst_Department.DataTextField = dt.Columns[1].ToString();
        lst_Department.DataBind();
        foreach (RadComboBoxItem item in lst_Department.Items)
        {
            item.Checked = true;
        }
    }
    #region Message Box
    /// <summary>
    /// Writes to a label, so each call replaces the previous message.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    #endregion

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Queues a script that runs on the next client load, closes the RadWindow found by its
        // ClientID, then removes its own handler so it runs only once.
        string script = "function f(){$find(\"" + ReCalculateAttendanceDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }
}
