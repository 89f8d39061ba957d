/*
 * Code-behind for a page that recalculates employee attendance over a chosen date range. On first
 * load it fills company and department checklists (all checked) and defaults both dates to today.
 * Either calculate button validates the dates, then `GetEmployeesIdsDepartmentIds` turns the
 * checked items into a filter string and asks `EmployeeDAL` for matching ids. Those ids and a
 * whole-day time range go to `CalculateEmployeeAttendance`, sequentially or through its parallel
 * method, with `lbl_Message` passed along for output.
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
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Web.UI.WebControls.WebParts;
using log4net;

public partial class Reports_RecalculateAttendance : System.Web.UI.Page
{
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on the first request; on postbacks this would overwrite the user's checked items
        // and chosen dates.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // The button is disabled in the browser to stop a second click. A disabled button is
            // not posted with the form, so the explicit postback reference is what still raises
            // the server click event.
            btn_Calculate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Calculate, null) + ";");
        }
    }
    /// <summary>
    /// Same validation as `btn_Calculate_OnClick`; only the final call differs, using the parallel
    /// calculation.
    /// </summary>
    protected void btn_CalculateAsync_OnClick(object sender, EventArgs e)
    {
        SystemUser objLoginSession = Session["objSystemUser"] as SystemUser;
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
        // Enforces From ≤ To ≤ today, comparing dates only, so the time of day is ignored.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        CalculateEmployeeAttendanceParallel();
    }
    protected void btn_Calculate_OnClick(object sender, EventArgs e)
    {
        SystemUser objLoginSession = Session["objSystemUser"] as SystemUser;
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
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        CalculateEmployeeAttendance();

    }

    /// <summary>
    /// Reads the session user's login name and nothing more; a missing session user makes
    /// `LoginName` throw here.
    /// </summary>
    private void writelog(string strMessage)
    {
        SystemUser objLoginSession = Session["objSystemUser"] as SystemUser;
        string loggedinUser = objLoginSession.LoginName;
    }

    public void CalculateEmployeeAttendance()
    {
        writelog("CalculateEmployeeAttendance Started");
        // Must run before the next line, because `FilterExpression` is rebuilt inside this call.
        string[] selectedDepartmentsEmployees = GetEmployeesIdsDepartmentIds();
        writelog("FilterExpression-->" + FilterExpression+ " and FromDate-->" + dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyyy") + " and ToDate-->" + dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyyy"));
        // Covers whole days: From 00:00 up to To 23:59, as `yyyy-MM-dd HH:mm` strings.
        string FromDateTime = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDateTime = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance obj = new CalculateEmployeeAttendance();
        obj.CalculateAttendance(selectedDepartmentsEmployees, FromDateTime, ToDateTime, lbl_Message);
        writelog("CalculateEmployeeAttendance End");
    }

    public void CalculateEmployeeAttendanceParallel()
    {
        writelog("CalculateEmployeeAttendance Started");
        string[] selectedDepartmentsEmployees = GetEmployeesIdsDepartmentIds();
        string FromDateTime = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDateTime = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance obj = new CalculateEmployeeAttendance();
        obj.CalculateAttendance_Parallel(selectedDepartmentsEmployees, FromDateTime, ToDateTime, lbl_Message);
        writelog("CalculateEmployeeAttendance End");
    }
    
    /// <summary>
    /// Per-request state: written by `GetEmployeesIdsDepartmentIds` and read afterwards for
    /// logging.
    /// </summary>
    private string FilterExpression = "";
    public string[] GetEmployeesIdsDepartmentIds()
    {
        FilterExpression = "";
        // Slot order matches the ref outputs below: employee ids, punching ids, company ids,
        // department ids.
        string[] Arr = new string[4];
        string employeeIds = "";
        string punchingIds = "";
        string companyIds = "";
        string departmentIds = "";


        string deptIds = "";
        // Only checked items count; `Convert.ToInt32` throws if an item value is not numeric.
        List<int> deptIDLst = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked == true).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
        foreach (var item in deptIDLst)
        {
            deptIds = deptIds + item.ToString() + ",";
        }
        if (!string.IsNullOrWhiteSpace(deptIds))
        {
            // The trailing comma from the loop is closed by the literal 0, e.g. checked 3 and 5
            // give `Employees.DepartmentId in (3,5,0) and `. When nothing is checked, the clause
            // is omitted and departments are not filtered.
            FilterExpression = FilterExpression + "Employees.DepartmentId in (";
            FilterExpression = FilterExpression + deptIds;
            FilterExpression = FilterExpression + "0) and ";
        }

        string companyIDs = "";
        List<int> companyIDLst = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked == true).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
        foreach (var item in companyIDLst)
        {
            companyIDs = companyIDs + item.ToString() + ",";
        }
        if (!string.IsNullOrWhiteSpace(companyIDs))
        {
            FilterExpression = FilterExpression + "CompanyId in (";
            FilterExpression = FilterExpression + companyIDs;
            FilterExpression = FilterExpression + "0) and ";
        }
        // This clause is appended unconditionally, so the expression always ends in `and ` at this
        // point.
        FilterExpression = FilterExpression + " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

        // Removes from the last `and` to the end, dropping the dangling connector. For example,
        // `... (3,0) and  DOR>=#yyyy-MM-dd# and ` becomes `... (3,0) and  DOR>=#yyyy-MM-dd# `.
        if (FilterExpression != "" && FilterExpression.LastIndexOf("and") > 0)
        {
            FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("and"));
        }


        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL fills the four strings through ref parameters; they start empty, so any it
        // leaves unset stay empty.
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(FilterExpression, ref employeeIds, ref punchingIds, ref companyIds, ref departmentIds);
        Arr[0] = employeeIds;
        Arr[1] = punchingIds;
        Arr[2] = companyIds;
        Arr[3] = departmentIds;
        return Arr;
    }
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The list is limited to the companies in the logged-in user's `strCompanyIds`.
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Company", false,
                                                    (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = dt;
        // Column 0 of the returned table supplies the item value (the id) and column 1 the display
        // text.
        lst_company.DataValueField = dt.Columns[0].ToString();
        lst_company.DataTextField = dt.Columns[1].ToString();
        lst_company.DataBind();
        // Every company starts checked, so a default run covers all of them.
        foreach (RadComboBoxItem node in lst_company.Items)
        {
            node.Checked = true;
        }
    }

    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Same source and binding as `LoadCompany`, but for departments, again limited by the
        // user's company ids.
        DataTable dt = objListDAL.GetItems_ListBox_DataTable("Department", false,
                                                    (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = dt;
        lst_Department.DataValueField = dt.Columns[0].ToString();
        lst_Department.DataTextField = dt.Columns[1].ToString();
        lst_Department.DataBind();
        foreach (RadComboBoxItem node in lst_Department.Items)
        {
            node.Checked = true;
        }
    }
    /// <summary>
    /// Shows the text in `lbl_Message` on the page, not in a popup.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs on client load, finds the RadWindow by its `ClientID` and closes it. It
        // then removes its own load handler, so it runs once and not on later partial loads.
        string str = "function f(){$find(\"" + ReCalculateAttendanceDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "CloseRadWindow", str, true);
    }
}
