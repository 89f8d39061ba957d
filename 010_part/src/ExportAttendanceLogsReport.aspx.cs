/*
 * Fills the filter controls with the signed-in user's company scope on first load, and shows the
 * saved attendance export layout as a grid of 47 field rows with a set of format text boxes.
 * Saving writes the grid's selection, values and headers back, together with those boxes, into the
 * "ExcelAttendanceLogs_Report" settings. GetEmployeesIdsDepartmentIds turns the filter controls
 * and the user's own department, company and location scope into one filter expression, which
 * EmployeeDAL resolves into four comma-separated id lists. CalculateEmployeeAttendance passes
 * those lists on with the chosen date range. Every step reads the SystemUser stored in
 * Session["objSystemUser"], and the filter method builds its text in the page-level
 * FilterExpression field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Data;
using static eTimeMate_Library.Attendance;
using System.Collections;

public partial class Reports_ExportAttendanceLogsReport : System.Web.UI.Page
{

    /// <summary>
    /// Holds the Telerik progress context of the current request, read once when the page object is
    /// created.
    /// </summary>
    Telerik.Web.UI.RadProgressContext progress = Telerik.Web.UI.RadProgressContext.Current;
    /// <summary>
    /// Starts true on each request; GetEmployeesIdsDepartmentIds sets it to false only when the
    /// finished expression is blank and the user's IsAdmin equals 1.
    /// </summary>
    bool IsApplyEmployeefilter = true;
    /// <summary>
    /// Each call to GetEmployeesIdsDepartmentIds appends to this text, so a second call in the same
    /// request would continue from the first call's clauses.
    /// </summary>
    string FilterExpression = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and default values are loaded only on the first request; on postbacks the controls
        // keep what the user chose.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both pickers default to today, so the initial range is a single day.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The stored setting decides whether the header checkbox starts ticked.
            Boolean isShow = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAttShowHeader", "");
            
            if (isShow == true)
            {
                chk_IsShowHeader.Checked = true;
            }
            else
            {
                chk_IsShowHeader.Checked = false;
            }

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // Non-admin users whose PermissionIds does not contain 153 cannot see the recalculate
            // option.
            if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.PermissionIds.IndexOf(153) < 0)
            {
                chk_IsRecalculateAttendance.Visible = false;
            }
        }
        
    }
    /// <summary>
    /// Loads the saved report settings, copies their format strings into the text boxes, and turns
    /// each FieldN string into one grid row. A field has the form "flag$value$header":
    /// "true$EmployeeCode$Emp Code" gives a ticked row with ReportValue "EmployeeCode",
    /// ReportHeader "Emp Code" and SequenceHeader N.
    /// </summary>
    protected void dg_SelectedFields_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ExcelAttendanceLogs_Report objExcelAttendanceLogs_Report = objSettingsDAL.GetAttendanceCustomizeReportSettingsDetails();
        // These boxes are refilled every time the grid asks for data, so any rebind replaces
        // unsaved edits in them with the stored values.
        txt_AttendanceDate.Text = objExcelAttendanceLogs_Report.AttDateFormat;
        txt_InDateTimeFormat.Text = objExcelAttendanceLogs_Report.InDateTimeFormat;
        txt_OutDateTimeFormat.Text = objExcelAttendanceLogs_Report.OutDateTimeFormat;
        txt_SlNoStartFrom.Text = objExcelAttendanceLogs_Report.SlNoStartFrom;
        txt_FileExtension.Text = objExcelAttendanceLogs_Report.FileExtention;
        drp_Seprator.Text = objExcelAttendanceLogs_Report.FieldSeprator;
        DataTable dt = new DataTable();
        dt.Columns.Add("chk_Check", typeof(bool));
        dt.Columns.Add("ReportValue", typeof(string));
        dt.Columns.Add("ReportHeader", typeof(string));
        dt.Columns.Add("SequenceHeader", typeof(int));
        // Field1 to Field33 get no default here. A blank or '$'-less value leaves Split with a
        // single part, and index [1] throws. Part [0] must parse as a boolean ("true" or "false",
        // case-insensitive) or Convert.ToBoolean throws.
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field1.Split('$')[0]), objExcelAttendanceLogs_Report.Field1.Split('$')[1].ToString(),objExcelAttendanceLogs_Report.Field1.Split('$')[2].ToString() ,1});
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field2.Split('$')[0]), objExcelAttendanceLogs_Report.Field2.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field2.Split('$')[2].ToString(), 2 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field3.Split('$')[0]), objExcelAttendanceLogs_Report.Field3.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field3.Split('$')[2].ToString(), 3 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field4.Split('$')[0]), objExcelAttendanceLogs_Report.Field4.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field4.Split('$')[2].ToString(), 4 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field5.Split('$')[0]), objExcelAttendanceLogs_Report.Field5.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field5.Split('$')[2].ToString(), 5 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field6.Split('$')[0]), objExcelAttendanceLogs_Report.Field6.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field6.Split('$')[2].ToString(), 6 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field7.Split('$')[0]), objExcelAttendanceLogs_Report.Field7.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field7.Split('$')[2].ToString(), 7 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field8.Split('$')[0]), objExcelAttendanceLogs_Report.Field8.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field8.Split('$')[2].ToString(), 8 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field9.Split('$')[0]), objExcelAttendanceLogs_Report.Field9.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field9.Split('$')[2].ToString(), 9 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field10.Split('$')[0]), objExcelAttendanceLogs_Report.Field10.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field10.Split('$')[2].ToString(), 10 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field11.Split('$')[0]), objExcelAttendanceLogs_Report.Field11.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field11.Split('$')[2].ToString(), 11 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field12.Split('$')[0]), objExcelAttendanceLogs_Report.Field12.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field12.Split('$')[2].ToString(), 12 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field13.Split('$')[0]), objExcelAttendanceLogs_Report.Field13.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field13.Split('$')[2].ToString(), 13 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field14.Split('$')[0]), objExcelAttendanceLogs_Report.Field14.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field14.Split('$')[2].ToString(), 14 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field15.Split('$')[0]), objExcelAttendanceLogs_Report.Field15.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field15.Split('$')[2].ToString(), 15 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field16.Split('$')[0]), objExcelAttendanceLogs_Report.Field16.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field16.Split('$')[2].ToString(), 16 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field17.Split('$')[0]), objExcelAttendanceLogs_Report.Field17.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field17.Split('$')[2].ToString(), 17 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field18.Split('$')[0]), objExcelAttendanceLogs_Report.Field18.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field18.Split('$')[2].ToString(), 18 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field19.Split('$')[0]), objExcelAttendanceLogs_Report.Field19.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field19.Split('$')[2].ToString(), 19 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field20.Split('$')[0]), objExcelAttendanceLogs_Report.Field20.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field20.Split('$')[2].ToString(), 20 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field21.Split('$')[0]), objExcelAttendanceLogs_Report.Field21.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field21.Split('$')[2].ToString(), 21 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field22.Split('$')[0]), objExcelAttendanceLogs_Report.Field22.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field22.Split('$')[2].ToString(), 22 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field23.Split('$')[0]), objExcelAttendanceLogs_Report.Field23.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field23.Split('$')[2].ToString(), 23 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field24.Split('$')[0]), objExcelAttendanceLogs_Report.Field24.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field24.Split('$')[2].ToString(), 24 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field25.Split('$')[0]), objExcelAttendanceLogs_Report.Field25.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field25.Split('$')[2].ToString(), 25 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field26.Split('$')[0]), objExcelAttendanceLogs_Report.Field26.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field26.Split('$')[2].ToString(), 26 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field27.Split('$')[0]), objExcelAttendanceLogs_Report.Field27.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field27.Split('$')[2].ToString(), 27 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field28.Split('$')[0]), objExcelAttendanceLogs_Report.Field28.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field28.Split('$')[2].ToString(), 28 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field29.Split('$')[0]), objExcelAttendanceLogs_Report.Field29.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field29.Split('$')[2].ToString(), 29 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field30.Split('$')[0]), objExcelAttendanceLogs_Report.Field30.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field30.Split('$')[2].ToString(), 30 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field31.Split('$')[0]), objExcelAttendanceLogs_Report.Field31.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field31.Split('$')[2].ToString(), 31 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field32.Split('$')[0]), objExcelAttendanceLogs_Report.Field32.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field32.Split('$')[2].ToString(), 32 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field33.Split('$')[0]), objExcelAttendanceLogs_Report.Field33.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field33.Split('$')[2].ToString(), 33 });
        // Fields 34 to 47 fall back to an unticked entry whose value and header match when the
        // stored text is blank, so a settings record without them still yields all 47 rows.
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field34)) { objExcelAttendanceLogs_Report.Field34 = "false" + "$" + "InDeviceName" + "$" + "InDeviceName"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field35)) { objExcelAttendanceLogs_Report.Field35 = "false" + "$" + "InDeviceLocation" + "$" + "InDeviceLocation"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field36)) { objExcelAttendanceLogs_Report.Field36 = "false" + "$" + "OutDeviceName" + "$" + "OutDeviceName"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field37)) { objExcelAttendanceLogs_Report.Field37 = "false" + "$" + "OutDeviceLocation" + "$" + "OutDeviceLocation"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field38)) { objExcelAttendanceLogs_Report.Field38 = "false" + "$" + "InTimeDateTime" + "$" + "InTimeDateTime"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field39)) { objExcelAttendanceLogs_Report.Field39 = "false" + "$" + "OutTimeDateTime" + "$" + "OutTimeDateTime"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field40)) { objExcelAttendanceLogs_Report.Field40 = "false" + "$" + "OverTime1" + "$" + "OverTime1"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field41)) { objExcelAttendanceLogs_Report.Field41 = "false" + "$" + "OverTime2" + "$" + "OverTime2"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field42)) { objExcelAttendanceLogs_Report.Field42 = "false" + "$" + "TotalDuration" + "$" + "TotalDuration"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field43)) { objExcelAttendanceLogs_Report.Field43 = "false" + "$" + "ShiftBeginDateTime" + "$" + "ShiftBeginDateTime"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field44)) { objExcelAttendanceLogs_Report.Field44 = "false" + "$" + "ShiftEndDateTime" + "$" + "ShiftEndDateTime"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field45)) { objExcelAttendanceLogs_Report.Field45 = "false" + "$" + "CardNumber" + "$" + "CardNumber"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field46)) { objExcelAttendanceLogs_Report.Field46 = "false" + "$" + "ShiftHours" + "$" + "ShiftHours"; }
        if (String.IsNullOrWhiteSpace(objExcelAttendanceLogs_Report.Field47)) { objExcelAttendanceLogs_Report.Field47 = "false" + "$" + "ReservedField" + "$" + "Header^Value"; }


        // Rows 34 to 47 are added only after the defaults above, so their Split calls always find
        // three parts. SequenceHeader carries N, which SaveCustomizeSettings uses to rebuild the
        // key "FieldN".
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field34.Split('$')[0]), objExcelAttendanceLogs_Report.Field34.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field34.Split('$')[2].ToString(), 34 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field35.Split('$')[0]), objExcelAttendanceLogs_Report.Field35.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field35.Split('$')[2].ToString(), 35 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field36.Split('$')[0]), objExcelAttendanceLogs_Report.Field36.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field36.Split('$')[2].ToString(), 36 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field37.Split('$')[0]), objExcelAttendanceLogs_Report.Field37.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field37.Split('$')[2].ToString(), 37 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field38.Split('$')[0]), objExcelAttendanceLogs_Report.Field38.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field38.Split('$')[2].ToString(), 38 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field39.Split('$')[0]), objExcelAttendanceLogs_Report.Field39.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field39.Split('$')[2].ToString(), 39 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field40.Split('$')[0]), objExcelAttendanceLogs_Report.Field40.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field40.Split('$')[2].ToString(), 40 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field41.Split('$')[0]), objExcelAttendanceLogs_Report.Field41.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field41.Split('$')[2].ToString(), 41 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field42.Split('$')[0]), objExcelAttendanceLogs_Report.Field42.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field42.Split('$')[2].ToString(), 42 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field43.Split('$')[0]), objExcelAttendanceLogs_Report.Field43.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field43.Split('$')[2].ToString(), 43 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field44.Split('$')[0]), objExcelAttendanceLogs_Report.Field44.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field44.Split('$')[2].ToString(), 44 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field45.Split('$')[0]), objExcelAttendanceLogs_Report.Field45.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field45.Split('$')[2].ToString(), 45 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field46.Split('$')[0]), objExcelAttendanceLogs_Report.Field46.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field46.Split('$')[2].ToString(), 46 });
        dt.Rows.Add(new object[] { Convert.ToBoolean(objExcelAttendanceLogs_Report.Field47.Split('$')[0]), objExcelAttendanceLogs_Report.Field47.Split('$')[1].ToString(), objExcelAttendanceLogs_Report.Field47.Split('$')[2].ToString(), 47 });


        // Setting DataSource inside NeedDataSource lets the RadGrid bind itself, so no DataBind
        // call is made here.
        dg_SelectedFields.DataSource = dt;
    }
    /// <summary>
    /// After a row binds, its selection is made to mirror its saved flag. This matters because
    /// SaveCustomizeSettings writes item.Selected, not the checkbox, as the row's flag.
    /// </summary>
    protected void dg_SelectedFields_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem item = e.Item as GridDataItem;
            // The first control in the chk_SelectField cell must be a CheckBox, or the cast throws
            // InvalidCastException.
            CheckBox chk = (CheckBox)item["chk_SelectField"].Controls[0];
            if (chk.Checked)
            {
                CheckBox chkbx = (CheckBox)item["chk_Check"].Controls[0];
                chkbx.Checked = true;
                // Selected rows start marked, and the user's later changes to the selection are
                // what get saved.
                item.Selected = true;
            }
        }
    }
    /// <summary>
    /// Registers a startup script that opens ExcelExportReport.aspx in a window named popup_window.
    /// Because the type and key "script" are fixed, only one such script is emitted per request.
    /// </summary>
    void OpenNewWindow()
    {
        string url = "ExcelExportReport.aspx";
        string newWin = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", newWin, true);
    }
    /// <summary>
    /// Doubles single quotes so a value stays one quoted literal inside the filter expression, for
    /// example O'Neil becomes O''Neil. Null is returned unchanged. Only the quoted string
    /// comparisons pass through here; the numeric category value is inserted as it is.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        if (value == null)
        {
            return value;
        }
        return value.Replace("'", "''");
    }
    /// <summary>
    /// Builds FilterExpression as clauses joined by " and ", passes it to EmployeeDAL, and returns
    /// the four lists it fills by ref with trailing commas removed. The array order is employees,
    /// departments, companies, locations.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] ArrayEmployeesIdsDepartmentIds = new string[4];
        string EmployeesIds = "";
        string DepartmentIds = "";
        string CompanyIds = "";
        string LocationIds = "";
        if (chk_FilterEmployee.Checked == true)
        {
            // The employee filter group sits in parentheses and always ends with "EmployeeId>0)",
            // so it closes correctly even when no box is filled. For example, exact code E01 and
            // name Ann give "( EmployeeCode='E01' and  EmployeeName like '%Ann%' and
            // EmployeeId>0) and ".
            FilterExpression = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // The exact-match box chooses between equality and a substring match wrapped in
                // '%' on both sides.
                if (chk_IsExcat.Checked)
                {
                    FilterExpression += " EmployeeCode='" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    FilterExpression += " EmployeeCode like '%" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                FilterExpression += " EmployeeName like '%" + EscapeFilterValue(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // Category value 0 means no category filter. A value that is not numeric makes
            // Convert.ToInt32 throw.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                FilterExpression += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            // These three lists are tested by the item text "All", not by its value, so the
            // no-filter item must keep that exact text.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                FilterExpression += " Designation='" + EscapeFilterValue(drp_Designation.SelectedValue.ToString()) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                FilterExpression += " Location='" + EscapeFilterValue(drp_Location.SelectedValue) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                FilterExpression += " EmployementType='" + EscapeFilterValue(drp_EmploymentType.SelectedValue.ToString()) + "' and ";
            }
            FilterExpression += " EmployeeId>0) and ";
        }
        // Both the department and company scope checks below read IsAdmin from this object, so a
        // missing session user throws there.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (chk_IsCustomFilter.Checked)
        {
            string DepartmentIdsString = "";
            // Ids from the ticked departments are joined with a trailing comma, then "0" is added
            // as the last item. For example, 3 and 7 give "in (3,7,0)". If nothing is ticked, no
            // clause for ticked departments is added.
            List<int> valuesDepartments = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (int attendanceStatusId in valuesDepartments) { DepartmentIdsString += attendanceStatusId.ToString() + ","; }
            if (!String.IsNullOrWhiteSpace(DepartmentIdsString))
            {
                FilterExpression += "Employees.DepartmentId in (";
                FilterExpression += DepartmentIdsString;
                FilterExpression += "0) and ";
            }
        }
        // Non-admin users with assigned departments get a second clause ANDed with the ticked one,
        // so the result is the overlap. For example, ticked 3 and 7 with user departments "7,9"
        // leaves only department 7.
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && String.IsNullOrWhiteSpace(objSystemUser.DepartmentIds) == false)
        {
            FilterExpression += " (Employees.DepartmentId in (" + objSystemUser.DepartmentIds + ")) and ";
        }


        // Same pattern as departments: ticked companies plus a closing 0, and the user's own
        // companies when they are not an admin.
        if (chk_IsCustomFilter.Checked)
        {
            string CompanysIdsString = "";
            List<int> valuesCompanys = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (int attendanceStatusId in valuesCompanys) { CompanysIdsString += attendanceStatusId.ToString() + ","; }
            if (!String.IsNullOrWhiteSpace(CompanysIdsString))
            {
                FilterExpression += "CompanyId in (";
                FilterExpression += CompanysIdsString;
                FilterExpression += "0) and ";
            }
        }
        // Company scope works the same way. The ticked companies and the non-admin user's
        // strCompanyIds are ANDed, so only companies in both remain.
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && objSystemUser.strCompanyIds != "")
        {
            FilterExpression += " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }



        // The user's own locations are added only while the location list value is "0". A location
        // picked there is filtered only through the employee group above, and only when that group
        // is enabled.
        if (drp_Location.SelectedValue == "0" && Convert.ToBoolean(objSystemUser.IsAdmin) == false && String.IsNullOrWhiteSpace(objSystemUser.LocationIds) == false)
        {
            FilterExpression += " (Employees.Location in (" + objSystemUser.LocationIds + ")) and ";
        }
        // Dates are written as #yyyy-MM-dd# literals. They keep employees whose DOR is not before
        // the start date and whose DOJ is not after the end date. An empty picker makes
        // SelectedDate.Value throw.
        FilterExpression += " DOR>=#" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
        FilterExpression += " DOJ<=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
        // The date clauses always leave a trailing "and ". Remove cuts from the last "and" onward,
        // so "X and " becomes "X " and the expression ends on a full clause.
        if (FilterExpression != "")
        {
            if (FilterExpression.EndsWith("and "))
            {
                FilterExpression = FilterExpression.Remove(FilterExpression.LastIndexOf("and"));
            }
        }

        if (String.IsNullOrWhiteSpace(FilterExpression) == true && objSystemUser.IsAdmin == 1)
        {
            IsApplyEmployeefilter = false;
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);


        // The DAL runs the expression and fills the four comma-separated strings by reference.
        objEmployeeDAL.GetEmployeeIdsDepartmentIds(FilterExpression, ref EmployeesIds, ref DepartmentIds, ref CompanyIds, ref LocationIds);
        //now store into string_array
        ArrayEmployeesIdsDepartmentIds[0] = EmployeesIds.TrimEnd(',');
        // Each list loses only its trailing commas, so "12,15," becomes "12,15".
        ArrayEmployeesIdsDepartmentIds[1] = DepartmentIds.TrimEnd(',');
        ArrayEmployeesIdsDepartmentIds[2] = CompanyIds.TrimEnd(',');
        ArrayEmployeesIdsDepartmentIds[3] = LocationIds.TrimEnd(',');
        return ArrayEmployeesIdsDepartmentIds;
    }
    /// <summary>
    /// Widens the picked dates to whole days, from "yyyy-MM-dd 00:00" on the start date to
    /// "yyyy-MM-dd 23:59" on the end date. It hands the id array, the range and lbl_Message to the
    /// calculator, which can write its result into the label.
    /// </summary>
    public void CalculateEmployeeAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateEmployeeAttendance objCalculateEmployeeAttendance = new CalculateEmployeeAttendance();
        objCalculateEmployeeAttendance.CalculateAttendance(array_EmployeesIdsDepartmentIds, FromDate, ToDate, lbl_Message);
    }
    /// <summary>
    /// Binds the company list using the first returned column as the value and the second as the
    /// text. The list is limited by the user's strCompanyIds, and the ticked values are what the
    /// custom filter reads back.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtComapny = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_company.DataSource = dtComapny;
        lst_company.DataValueField = dtComapny.Columns[0].ToString();
        lst_company.DataTextField = dtComapny.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    /// Same binding as companies. Column order from the DAL decides which column becomes the
    /// department id.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtfDept = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");
        lst_Department.DataSource = dtfDept;
        lst_Department.DataValueField = dtfDept.Columns[0].ToString();
        lst_Department.DataTextField = dtfDept.Columns[1].ToString();
        lst_Department.DataBind();
    }
    /// <summary>
    /// Category, employment type, designation and location lists come from GetItems_ComboBox using
    /// the user's company ids. The filter method treats category value 0 and the text "All" as no
    /// filter.
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Shows the text in the page label instead of opening a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs after the client application loads, finds the MonthlyDialog window by
        // its client id and closes it. It then unregisters itself so later partial loads do not
        // close the dialog again.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
    /// <summary>
    /// Writes the grid's rows back as FieldN ("checked$value$header", N its SequenceHeader) with the
    /// file format boxes into ExcelAttendanceLogs_Report. Returns an empty string on success and a
    /// message to show otherwise.
    /// </summary>
    private string SaveCustomizeSettings()
    {
        // Hashtable.Add throws on a repeated key, and this loop runs outside the try. Keys stay
        // unique because SequenceHeader runs from 1 to 47 once each.
        Hashtable objHashtable = new Hashtable();
        foreach (GridDataItem item in dg_SelectedFields.Items)
        {
            // The header comes from the editable text box in the template column, so a header the
            // user has edited is what gets stored.
            string ReportHeader = (item["ReportHeader"].FindControl("txt_ReportHeader") as RadTextBox).Text;
            // A selected row 5 with value EmployeeName and header Name is stored as key "Field5"
            // with "true$EmployeeName$Name". A header that contains '$' is cut at that character
            // when read back, because only the third part is used.
            objHashtable.Add("Field" + item["SequenceHeader"].Text, (item.Selected ? "true" : "false") + "$" + item["ReportValue"].Text + "$" + ReportHeader);
        }
        objHashtable.Add("AttDateFormat", txt_AttendanceDate.Text);
        objHashtable.Add("InDateTimeFormat", txt_InDateTimeFormat.Text);
        objHashtable.Add("OutDateTimeFormat", txt_OutDateTimeFormat.Text);
        objHashtable.Add("SlNoStartFrom", txt_SlNoStartFrom.Text);
        objHashtable.Add("FileExtention", txt_FileExtension.Text);
        objHashtable.Add("FieldSeprator", drp_Seprator.Text);
        try
        {
            // Only the database update is guarded. Its exception message becomes the return value
            // instead of being thrown.
            new SettingsDAL(null, Session["objSystemUser"] as SystemUser).UpdateSettings(objHashtable, "ExcelAttendanceLogs_Report");
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return "";
    }
    protected void btn_SaveFormat_Click(object sender, EventArgs e)
    {
        // An empty string means the update succeeded; any other text is the error message to show.
        string isSetFlag = SaveCustomizeSettings();
        if (isSetFlag != "")
        {
            MessageBox(isSetFlag);
        }
        else
        {
            MessageBox("Format Saved Successfully.");
        }
    }
}
