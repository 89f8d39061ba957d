/*
 * Builds a report of the distance between pairs of GPS-tagged punches. On Generate, the date range
 * is checked and employee ids are taken from the filter controls or from the EmployeeIds query
 * string. The device logs for that range are read, and each employee's punches for each day are
 * paired in time order. Each pair is sent to the geolocation web service for a distance, and a
 * GeoDistance row is inserted unless the same pair is already stored. GeoDistance is then read
 * back through the name, company and department filters into a typed table. The report data, its
 * name and header text are put in Session, and ReportViewer.aspx is opened in a popup; the popup
 * reads those Session keys on its own request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik;
using Telerik.Web.UI;
using System.Data;
using System.Security.Cryptography;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using Microsoft.Reporting.WebForms;
using System.Web.Mail;
using System.Text.RegularExpressions;
using Telerik.Web.UI.Upload;

public partial class GeoDistanceBetweenInout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults are set only on the first request, so a postback keeps the dates and dropdown
        // choices the user picked.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            LoadCompany();
            LoadDepartment();
        }
    }
    #region Events
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        lbl_Message.Text = "";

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

        // Only the calendar dates are compared, so a same-day range passes whatever time parts the
        // pickers hold.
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

        // The test is strictly greater than 31, so a range whose day difference from
        // CommonFunction.DateDiff is exactly 31 is still accepted.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        // Index 0 holds the comma-separated employee ids. It is empty when neither the filters nor
        // the query string produced any id.
        string[] str = GetEmployeesIdsDepartmentIds();
        string strEmpId = str[0];

        if (strEmpId == "")
        {
            MessageBox("No Employee exists.");
            return;
        }
        DataGridDAL DataGridDAL = new DataGridDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        // The range covers whole days, from 00:00 on the from date to 23:59 on the to date, with #
        // around each date-time. The ordering clause is part of the same string.
        string strWhereClause = "Employees.EmployeeId in(" + strEmpId + ") and LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# order by StringCode,NumericCode,LogDate";

        DataTable dt = DataGridDAL.getDataGridRecordsWithMaxRecords("DeviceLog", strWhereClause, 0, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "", "");
        // The loop visits each calendar day from the from date to the to date, both included.
        for (DateTime date = dtp_FromDate.SelectedDate.Value.Date; date <= dtp_ToDate.SelectedDate.Value.Date; date = date.AddDays(1))
        {
            foreach (string strempid in strEmpId.Split(','))
            {

                // DataTable.Select filters the already loaded rows in memory. It keeps one
                // employee's rows for one day that have a non-empty AttMarkAndroidIMEINo, sorted
                // by LogDate, so only those punches are paired.
                var dr = dt.Select("LogDate>='" + date.ToString("yyyy-MM-dd") + " 00:00' and LogDate<='" + date.ToString("yyyy-MM-dd") + " 23:59' and AttMarkAndroidIMEINo<>'' and EmployeeId=" + strempid + "", "LogDate");

                // The index steps by two to pair rows 0 with 1, 2 with 3, and so on. With three
                // rows, the second pass has i = 2 and reads dr[3], which throws inside the try, so
                // an unpaired last punch yields no row.
                for (int j = dr.Length, i = 0; i < j; i = i + 2)
                {
                    var StringEmployeeCode = Convert.ToString(dr[i]["EmployeeCode"]);
                    var StringEmployeeName = Convert.ToString(dr[i]["EmployeeName"]);
                    var StringEmployeeCompany = Convert.ToString(dr[i]["CompanySName"]);
                    var StringEmployeeDepartment = Convert.ToString(dr[i]["DepartmentSName"]);
                    // Coordinates are passed on and stored as a single "latitude,longitude"
                    // string.
                    var StringLogLocation = Convert.ToString(dr[i]["Lattitude"]) + "," + Convert.ToString(dr[i]["Longitude"]);

                    var StringLogRecordLocation = Convert.ToString(dr[i]["LogRecordLocation"]);
                    DateTime DateInTime = Convert.ToDateTime(dr[i]["LogDate"]);
                    try
                    {
                        // The row at i + 1 is read inside the try because it does not exist when
                        // the day has an odd number of punches.
                        var StringLogLocationPresent = Convert.ToString(dr[i + 1]["Lattitude"]) + "," + Convert.ToString(dr[i + 1]["Longitude"]);
                        var StringLogRecordLocationLast = Convert.ToString(dr[i + 1]["LogRecordLocation"]);
                        DateTime DateOutTime = Convert.ToDateTime(dr[i + 1]["LogDate"]);

                        decimal distance = 0;
                        GeoLocation.WebService service = new GeoLocation.WebService();



                        // continue moves on to the next pair; nothing is stored for this one.
                        if (string.IsNullOrWhiteSpace(StringLogLocation)|| string.IsNullOrWhiteSpace(StringLogLocationPresent))
                        {
                            continue;
                        }
                        distance = service.GetGPSDistanceBetweenTwoPoint(StringLogLocation, StringLogLocationPresent);

                        // A pair counts as already stored when the employee code, in time and out
                        // time all match. Running the report twice over the same range therefore
                        // does not duplicate rows. The DateTime values are turned into text by
                        // plain concatenation, so the insert below must format them the same way
                        // for the match to hold.
                        var sqlText = "Select Count(*) from GeoDistance where EmployeeCode='" + StringEmployeeCode.Replace("'", "''") + "' and InPunch='" + DateInTime + "' and OutPunch='" + DateOutTime + "'";


                        DeviceDAL objdevice = new DeviceDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
                        int result = objdevice.ExcuteSCommand(sqlText);
                        // A count above zero means the pair is already in GeoDistance, so it is
                        // neither sent again nor inserted.
                        if (result > 0)
                        {
                            continue;
                        }

                        // Company and Department are stored as the short names from the log row.
                        // LoadGeoDistanceDataTable matches these stored names against the dropdown
                        // text.
                        string strcommand = "Insert into GeoDistance(EmployeeCode,EmployeeName,Company,Department,InCordinate,InLocation,InPunch,OutCordinate,OutLocation,OutPunch,Distance)  Values('" + StringEmployeeCode.Replace("'", "''") + "','" + StringEmployeeName.Replace("'", "''") + "','" + StringEmployeeCompany.Replace("'", "''") + "','" + StringEmployeeDepartment.Replace("'", "''") + "','" + StringLogLocation.Replace("'", "''") + "','" + StringLogRecordLocation.Replace("'", "''") + "','" + DateInTime + "','" + StringLogLocationPresent.Replace("'", "''") + "','" + StringLogRecordLocationLast.Replace("'", "''") + "','" + DateOutTime + "','" + distance + "')";

                        objdevice.ExcuteCommand(strcommand);
                    }
                    catch (Exception ex)
                    {

                    }
                }


            }
        }

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = "GeoDistanceReport";

        // The read-back has no date terms, so the report holds every stored pair that matches the
        // filters, including pairs from earlier runs with other dates.
        Attendance.GeoDistanceDataTable dtGeoDistance = LoadGeoDistanceDataTable();


        // The view has no row filter and no sort, so it exposes every current row in table order.
        DataView dv = new DataView(dtGeoDistance, "", "", DataViewRowState.CurrentRows);
        objGlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("GeoDistance", dv);



        // When no rows come back, only the message is shown and no popup is opened, even though
        // the data source is already built.
        if (dtGeoDistance.Rows.Count == 0)
        {
            MessageBox("No GeoDistance Logs exists.");
            return;
        }

        // The header/footer source is a single row with the report name and both dates in
        // dd-MMM-yyyy form.
        Attendance.ReportHeaderFooterDataTable dtr = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow dr_new = dtr.NewReportHeaderFooterRow();
        dr_new.ReportName = objGlobalReportViewerClass.ReportName;
        dr_new.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        dr_new.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        dtr.AddReportHeaderFooterRow(dr_new);
        objGlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", dtr);

        objGlobalReportViewerClass.objReportParameterList = null;

        RadProgressContext.Current.OperationComplete = true;

        dtGeoDistance.Dispose();

        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

        // Session must be filled before OpenWindow, because the popup reads these keys when its
        // own request arrives.
        SetAllSessionParameter(objGlobalReportViewerClass);
        OpenWindow();

    }



    #endregion
    #region ReportFunction
    /// <summary>
    /// The field captures RadProgressContext.Current when the page instance is created.
    /// LoadGeoDistanceDataTable reports its progress through it.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;
    /// <summary>
    /// A DataView source is copied out with ToTable, so Session holds a DataTable rather than a
    /// view. The second source goes in as it is. Each optional header text is written only when it
    /// is not null; a null value leaves any existing Session entry under that key in place.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name; if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = (objGlobalReportViewerClass.ReportDataSource1.Value as DataView).ToTable();
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        if (objGlobalReportViewerClass.ReportDataSource2 != null)
        {
            Session["ReportDataSource2Name"] = objGlobalReportViewerClass.ReportDataSource2.Name;
            Session["ReportDataSource2Value"] = objGlobalReportViewerClass.ReportDataSource2.Value;
        }

        Session["ReportName"] = objGlobalReportViewerClass.ReportName;
        if (objGlobalReportViewerClass.objReportParameter != null)
        {
            Session["objReportParameter"] = objGlobalReportViewerClass.objReportParameter;
        }
        if (objGlobalReportViewerClass.RpEmployeeHeaderText != null)
        {
            Session["RpEmployeeHeaderText"] = objGlobalReportViewerClass.RpEmployeeHeaderText;
        }
        if (objGlobalReportViewerClass.RpEmpCodeHeaderText != null)
        {
            Session["RpEmpCodeHeaderText"] = objGlobalReportViewerClass.RpEmpCodeHeaderText;
        }
        if (objGlobalReportViewerClass.RpEmpNameHeaderText != null)
        {
            Session["RpEmpNameHeaderText"] = objGlobalReportViewerClass.RpEmpNameHeaderText;
        }
        if (objGlobalReportViewerClass.RpCompanyHeaderText != null)
        {
            Session["RpCompanyHeaderText"] = objGlobalReportViewerClass.RpCompanyHeaderText;
        }
        if (objGlobalReportViewerClass.RpDepartmentHeaderText != null)
        {
            Session["RpDepartmentHeaderText"] = objGlobalReportViewerClass.RpDepartmentHeaderText;
        }
        if (objGlobalReportViewerClass.RpCategoryHeaderText != null)
        {
            Session["RpCategoryHeaderText"] = objGlobalReportViewerClass.RpCategoryHeaderText;
        }
        if (objGlobalReportViewerClass.RpGradeHeaderText != null)
        {
            Session["RpGradeHeaderText"] = objGlobalReportViewerClass.RpGradeHeaderText;
        }
        if (objGlobalReportViewerClass.RpTeamHeaderText != null)
        {
            Session["RpTeamHeaderText"] = objGlobalReportViewerClass.RpTeamHeaderText;
        }
        if (objGlobalReportViewerClass.RpEmploymentTypeHeaderText != null)
        {
            Session["RpEmploymentTypeHeaderText"] = objGlobalReportViewerClass.RpEmploymentTypeHeaderText;
        }
        if (objGlobalReportViewerClass.RpDesignationHeaderText != null)
        {
            Session["RpDesignationHeaderText"] = objGlobalReportViewerClass.RpDesignationHeaderText;
        }
    }

    /// <summary>
    /// The script is registered under the key "script", so it runs once when this response loads in
    /// the browser. Because the window is named popup_window, later runs open in that same window.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    /// <summary>
    /// Filters apply only when chk_FilterEmployee is checked. Company and Department are compared
    /// against the dropdowns' text, with "All" meaning no filter, because GeoDistance stores names,
    /// not ids.
    /// </summary>
    public Attendance.GeoDistanceDataTable LoadGeoDistanceDataTable()
    {
        DataTable dt;
        Attendance.GeoDistanceDataTable dtGeoDistanceReport = new Attendance.GeoDistanceDataTable();
        string strWhereClause = "";
        if (chk_FilterEmployee.Checked)
        {
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    strWhereClause += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    strWhereClause += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
            }
            if (txt_EmployeeName.Text != "")
            {
                strWhereClause += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }

            if (drp_Company.SelectedItem.Text.ToString() != "All")
            {
                strWhereClause += " Company='" + drp_Company.SelectedItem.Text.ToString().Replace("'", "''") + "' and ";
            }
            if (drp_Department.SelectedItem.Text.ToString() != "All")
            {
                strWhereClause += " Department='" + drp_Department.SelectedItem.Text.ToString().Replace("'", "''") + "' and ";
            }
        }

        if (strWhereClause != "")
        {
            // Each term ends in "and ", so the last "and" is cut off. For example, "
            // EmployeeCode='E1' and " becomes " EmployeeCode='E1' ".
            if (strWhereClause.EndsWith("and "))
            {
                strWhereClause = strWhereClause.Remove(strWhereClause.LastIndexOf("and"));
            }
        }

        DataGridDAL DataGridDAL = new DataGridDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        // No dates: GeoDistance is one table, and with dates DataGridDAL reads it again for each month of them (each row twice).
        dt = DataGridDAL.getDataGridRecords("GeoDistance", strWhereClause);

        // The counter is a double so that i / count is a real fraction. For example, 1 of 3 rows
        // gives 33.3, which becomes 33 percent, and TimeEstimated becomes (100 - 33) * 100 = 6700.
        double i = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        foreach (DataRow dr in dt.Rows)
        {
            Attendance.GeoDistanceRow drgeo = dtGeoDistanceReport.NewGeoDistanceRow();
            drgeo.EmployeeCode = dr["EmployeeCode"].ToString();
            drgeo.EmployeeName = dr["EmployeeName"].ToString();
            drgeo.Company = dr["Company"].ToString();
            drgeo.Department = dr["Department"].ToString();
            drgeo.InCordinate = dr["InCordinate"].ToString();
            drgeo.InLocation = dr["InLocation"].ToString();
            drgeo.InPunch = dr["InPunch"].ToString();
            drgeo.OutCordinate = dr["OutCordinate"].ToString();
            drgeo.OutLocation = dr["OutLocation"].ToString();
            drgeo.OutPunch = dr["OutPunch"].ToString();
            drgeo.Distance = dr["Distance"].ToString();
            dtGeoDistanceReport.AddGeoDistanceRow(drgeo);
            i = i + 1;
            // No division by zero is possible, because the loop body runs only when dt has rows.
            int percentage = (int)((i / dt.Rows.Count) * 100);
            progress.SecondaryPercent = percentage;
            progress.CurrentOperationText = "Collecting Report Data.." + percentage.ToString() + " %";
            progress.TimeEstimated = (100 - percentage) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // The operation is marked complete here, and btn_Generate_OnClick marks it again after
        // building the header source.
        RadProgressContext.Current.OperationComplete = true;
        return dtGeoDistanceReport;
    }

    #endregion
    /// <summary>
    /// The text goes into lbl_Message on the page; no dialog is shown.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Returns three strings: employee ids, category ids and department ids, each comma separated.
    /// A non-empty EmployeeIds query string takes priority over the filter controls.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        EmployeeDAL ObjEmployee = new EmployeeDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);

        ObjEmployee.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(), "", "", "", "");
        string[] EmployeeIds_Departments = new String[3];
        string strWhereClause = "";
        string strEmpIds = "";
        string strCategoryIds = "";
        string strDepartmentIds = "";

        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // The terms are wrapped in parentheses and closed with EmployeeId>0, so the group
                // always ends in a real condition. For example, an exact code E1 gives "(
                // EmployeeCode='E1' and  EmployeeId>0) and ", and the trailing "and" is removed
                // below.
                strWhereClause = "(";

                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        strWhereClause += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                    }
                    else
                    {
                        strWhereClause += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    strWhereClause += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
                }

                // The company dropdown value is parsed as an integer and added as a CategoryId
                // condition; 0 means no such filter. A value that is not numeric makes
                // Convert.ToInt32 throw.
                if (Convert.ToInt32(drp_Company.SelectedValue) != 0)
                {
                    strWhereClause += " CategoryId=" + drp_Company.SelectedValue.ToString() + " and ";
                }
                // Here the department value is compared with "0", while LoadGeoDistanceDataTable
                // compares the department text with "All".
                if (drp_Department.SelectedValue != "0")
                {
                    strWhereClause += " Department='" + drp_Department.SelectedValue.ToString().Replace("'", "''") + "' and ";
                }

                strWhereClause += " EmployeeId>0) and ";
            }

            if (strWhereClause != "")
            {
                if (strWhereClause.EndsWith("and "))
                {
                    strWhereClause = strWhereClause.Remove(strWhereClause.LastIndexOf("and"));
                }
            }

            EmployeeDAL ObjEmployeeDAL = new EmployeeDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
            // The DAL fills the three comma lists through the ref parameters. The code below
            // strips one trailing comma from each.
            ObjEmployeeDAL.GetEmployeeIdsDepartmentIds(strWhereClause, ref strEmpIds, ref strCategoryIds, ref strDepartmentIds);

            if (strCategoryIds != "")
            {
                // Only the final comma is removed; for example, "3,7," becomes "3,7".
                if (strCategoryIds.EndsWith(","))
                {
                    strCategoryIds = strCategoryIds.Remove(strCategoryIds.LastIndexOf(","));
                }
            }
            if (strEmpIds != "")
            {
                if (strEmpIds.EndsWith(","))
                {
                    strEmpIds = strEmpIds.Remove(strEmpIds.LastIndexOf(","));
                }
            }
            if (strDepartmentIds != "")
            {
                if (strDepartmentIds.EndsWith(","))
                {
                    strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
                }
            }
            EmployeeIds_Departments[0] = strEmpIds;
            EmployeeIds_Departments[1] = strCategoryIds;
            EmployeeIds_Departments[2] = strDepartmentIds;

        }
        else
        {
            // Every character other than a digit or a comma is removed, so "12, 15;x" becomes
            // "12,15". In this branch the category list is the fixed sequence 1 through 30, and
            // index 2 stays null.
            EmployeeIds_Departments[0] = Regex.Replace(Request.QueryString["EmployeeIds"].ToString(), "[^0-9,]", "");
            EmployeeIds_Departments[1] = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30";
        }
        return EmployeeIds_Departments;
    }

    /// <summary>
    /// Both loaders pass the session user's strCompanyIds to ListDAL. A missing objSystemUser in
    /// Session makes the property access throw.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL ObjListDAL = new ListDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        ObjListDAL.GetItems_ComboBox("Company", drp_Company, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListDAL ObjListDAL = new ListDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        ObjListDAL.GetItems_ComboBox("Department", drp_Department, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
}
