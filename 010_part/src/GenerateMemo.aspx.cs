/*
 * Builds a page that filters one day's attendance records by company, department and status, lets
 * the user pick employees in a grid, and turns memo text and the selection into RDLC reports. The
 * status dropdown drives both the grid filter built in GenarateFilterExpression and the memo text
 * loaded from saved settings by LoadMemoDetails. Generating stores the report name and data tables
 * in session keys and opens ReportViewer.aspx in a popup window. Sending mail renders PDFs in
 * process, either per employee, per reporting manager, or once for typed addresses, and passes
 * them to SendMailDAL.SendmailWithAttachment with the SMTP settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI;
using ThirdPartyAPIIntegration.Data_Access_Layler;

public partial class Reports_GenerateMemo : System.Web.UI.Page
{
    #region Initial_Loading_And_Page_Load

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the dropdowns and memo boxes only on the first request keeps the user's edits
        // and choices from being overwritten on every postback.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            // LoadMemoDetails runs after the dropdowns are filled so the memo boxes match whatever
            // status the page starts with.
            LoadMemoDetails();
            dtp_Date.SelectedDate = DateTime.Now.Date;
            // A disabled button is not submitted with the form, so the script disables it and then
            // starts the postback itself through the generated postback reference; this blocks a
            // second click while the first request is running.
            btn_GenerateMemo.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_GenerateMemo, null) + ";");
        }
    }

    #endregion Initial_Loading_And_Page_Load

    #region Employee_Grid_And_Status_OnSelectedIndexChanged

    /// <summary>
    /// The Telerik grid raises this whenever it needs data, including after each Rebind call, so
    /// the query always uses the current filter controls.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    /// <summary>
    /// Queries the "AttendanceLogs" grid source with the filter string and uses the selected date,
    /// or today when none is chosen, as both ends of the date range.
    /// </summary>
    public void PopulateDataGrid()
    {
        var objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        //Filter Expression For Data..
        string str1 = "0";

        string str2 = GenarateFilterExpression();

        // The date range uses the same day twice, so only records for that single day come back,
        // matching the AttendanceDate clause in the filter.
        DataTable objDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", str2,
            Convert.ToInt32(str1), (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("yyyy-MM-dd"), (dtp_Date.SelectedDate ?? DateTime.Now.Date).ToString("yyyy-MM-dd"), "", "");

        Grid_Employee.DataSource = objDataTable;
    }

    /// <summary>
    /// Changing the status both reloads the memo template for that status and requeries the grid,
    /// so text and employee list stay in step.
    /// </summary>
    protected void drp_status_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        LoadMemoDetails();
        Grid_Employee.Rebind();
    }

    /// <summary>
    /// Copies the saved subject, body and signature for the chosen status into the editable boxes,
    /// replacing any text the user typed; a status text that matches none of the branches leaves
    /// the boxes as they were.
    /// </summary>
    void LoadMemoDetails()
    {
        var objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        MemoDetails objMemoDetails = objSettingsDAL.GetMemoSettingsDetails();
        if (drp_Status.Text == "Absent")
        {
            txt_Subject.Text = objMemoDetails.MemoAbsentSubject;
            txt_MemoText.Text = objMemoDetails.MemoAbsentText;
            txt_Signature.Text = objMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Late Coming or Early Going")
        {
            txt_Subject.Text = objMemoDetails.MemoLateEarlySubject;
            txt_MemoText.Text = objMemoDetails.MemoLateEarlyText;
            txt_Signature.Text = objMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Late Coming")
        {
            txt_Subject.Text = objMemoDetails.MemoLateSubject;
            txt_MemoText.Text = objMemoDetails.MemoLateText;
            txt_Signature.Text = objMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Early Going")
        {
            txt_Subject.Text = objMemoDetails.MemoEarlySubject;
            txt_MemoText.Text = objMemoDetails.MemoEarlyText;
            txt_Signature.Text = objMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Missed Out Punch")
        {
            txt_Subject.Text = objMemoDetails.MemoMissedPunchSubject;
            txt_MemoText.Text = objMemoDetails.MemoMissedPunchText;
            txt_Signature.Text = objMemoDetails.MemoSignature;
        }
        else if (drp_Status.Text == "Half Day")
        {
            // Half Day loads the same subject and text as Absent, since the settings object is
            // read here without a separate Half Day field.
            txt_Subject.Text = objMemoDetails.MemoAbsentSubject;
            txt_MemoText.Text = objMemoDetails.MemoAbsentText;
            txt_Signature.Text = objMemoDetails.MemoSignature;
        }
    }

    /// <summary>
    /// Builds a filter in which every optional clause ends with "and", and the fixed closing clause
    /// "Employees.EmployeeId&gt;0" ends the chain, so no trailing "and" is left. For example,
    /// company 3, department 0 and status "Late Coming" give " Companies.CompanyId=3 and
    /// (LateBy&gt;0) and  AttendanceDate=#&lt;date in yyyy-MM-dd&gt;#... and
    /// Employees.EmployeeId&gt;0 ".
    /// </summary>
    public string GenarateFilterExpression()
    {
        string strFilter = "";

        //Filter Company If Present
        if (Convert.ToInt32(drp_Company.SelectedValue) != 0)
            strFilter = strFilter + " Companies.CompanyId=" + drp_Company.SelectedValue + " and ";

        //Filter Department If Present
        if (Convert.ToInt32(drp_Department.SelectedValue) != 0)
            strFilter = strFilter + " Departments.DepartmentId=" + drp_Department.SelectedValue + " and ";
        // Any status text not listed below adds no status clause, so the grid then shows every
        // employee for the date and organisation filters.
        if (drp_Status.Text == "Absent")
        {
            strFilter += " StatusCode='A' and ";
        }
        else if (drp_Status.Text == "Late Coming")
        {
            strFilter += " (LateBy>0) and ";
        }
        else if (drp_Status.Text == "Early Going")
        {
            strFilter += " (EarlyBy>0) and ";
        }
        else if (drp_Status.Text == "Late Coming or Early Going")
        {
            strFilter += " (LateBy>0 or EarlyBy>0) and ";
        }
        else if (drp_Status.Text == "Missed Out Punch")
        {
            strFilter += " MissedOutPunch=true and ";
        }
        else if (drp_Status.Text == "Half Day")
        {
            strFilter += " StatusCode='" + "½P" + "' and ";
        }

        // The date is wrapped in # signs and written as yyyy-MM-dd; with no date picked, today's
        // date is used, which keeps the filter consistent with the date range passed in
        // PopulateDataGrid.
        if (dtp_Date.SelectedDate != null)
            strFilter = strFilter + " AttendanceDate=#" + dtp_Date.SelectedDate.Value.Date.ToString("yyyy-MM-dd") + "# and ";
        else
            strFilter = strFilter + " AttendanceDate=#" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "# and ";

        strFilter = strFilter + " Employees.EmployeeId>0 ";
        return strFilter;
    }

    #endregion Employee_Grid_And_Status_OnSelectedIndexChanged

    #region GenerateMemo_OnClick

    private void NullifiedGlobalReportParameters()
    {
    }

    /// <summary>
    /// Fills the company dropdown through ListDAL; the true argument is passed alongside the empty
    /// strings exactly as the department loader does.
    /// </summary>
    private void LoadCompany()
    {
        var objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }

    private void LoadDepartment()
    {
        var objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }

    /// <summary>
    /// Rebinding raises NeedDataSource, which rebuilds the filter from the current controls before
    /// reloading the grid.
    /// </summary>
    protected void btn_ListEmployee_OnClick(object sender, EventArgs e)
    {
        Grid_Employee.Rebind();
    }

    /// <summary>
    /// Needs a selected date: SelectedDate.Value throws when the picker is empty. The selected grid
    /// rows become the "AttendanceLogs" source and the single memo row becomes the "MemoDetails"
    /// source.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        //Prepare Attendace Logs Datatable
        Attendance.DailyAttendanceDataTable objDailyAttendanceDataTable = LoadDailyAttendanceDatatable();
        // An empty table means no grid rows are selected, so the message is shown and no report or
        // popup is produced.
        if (objDailyAttendanceDataTable.Rows.Count == 0)
        {
            MessageBox("Please select at least one Employee.");
            return;
        }

        Attendance.MemoDetailsDataTable objMemoDetailsDataTable = new Attendance.MemoDetailsDataTable();
        // The memo table holds exactly one row built from the edited boxes, with the date written
        // as dd-MMM-yyyy.
        Attendance.MemoDetailsRow objMemoDetailsRow = objMemoDetailsDataTable.NewMemoDetailsRow();
        objMemoDetailsRow.MemoBody = txt_MemoText.Text;
        objMemoDetailsRow.MemoDate = dtp_Date.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objMemoDetailsRow.MemoSignature = txt_Signature.Text;
        objMemoDetailsRow.MemoSubject = txt_Subject.Text;
        objMemoDetailsDataTable.AddMemoDetailsRow(objMemoDetailsRow);
        string strLocalReportPath = "";
        // Radio item 1 picks the summary report and item 0 the individual one; with any other item
        // selected the report name stays an empty string.
        if (rbtn_GenerateType.Items[1].Selected)
        {
            strLocalReportPath = "GenerateMemoSummary";
        }
        else if (rbtn_GenerateType.Items[0].Selected)
        {
            strLocalReportPath = "GenerateMemoIndividual";
        }

        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = strLocalReportPath;
        objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("AttendanceLogs",
            objDailyAttendanceDataTable);
        objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("MemoDetails",
            objMemoDetailsDataTable);
        objGlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        // All header texts are left null, so SetAllSessionParameter writes none of those session
        // keys for this report.
        objGlobalReportViewerClass.objReportParameter = null;
        objGlobalReportViewerClass.RpCategoryHeaderText = null;
        objGlobalReportViewerClass.RpCompanyHeaderText = null;
        objGlobalReportViewerClass.RpDepartmentHeaderText = null;
        objGlobalReportViewerClass.RpDesignationHeaderText = null;
        objGlobalReportViewerClass.RpEmpCodeHeaderText = null;
        objGlobalReportViewerClass.RpEmployeeHeaderText = null;
        objGlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        objGlobalReportViewerClass.RpEmpNameHeaderText = null;
        objGlobalReportViewerClass.RpGradeHeaderText = null;
        objGlobalReportViewerClass.RpTeamHeaderText = null;

        var objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strClientName = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

        // The session keys must be written before the popup script is registered, because the
        // popup page opens after this response and reads nothing else from this page.
        SetAllSessionParameter(objGlobalReportViewerClass);

        OpenWindow();
    }

    /// <summary>
    /// Copies the report setup into fixed session keys. A DataView value is turned into a DataTable
    /// with ToTable; other values are stored as they are.
    /// </summary>
    private void SetAllSessionParameter(GlobalReportViewerClass objGlobalReportViewerClass)
    {
        Session["ReportDataSource1Name"] = objGlobalReportViewerClass.ReportDataSource1.Name;
        if (objGlobalReportViewerClass.ReportDataSource1.Value is DataView)
        {
            Session["ReportDataSource1Value"] = (((DataView)objGlobalReportViewerClass.ReportDataSource1.Value).ToTable());
        }
        else
        {
            Session["ReportDataSource1Value"] = objGlobalReportViewerClass.ReportDataSource1.Value;
        }
        // The second source and each header text are written only when not null, so a key left
        // over from an earlier report in the same session keeps its old value.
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
    /// Registers a startup script that opens ReportViewer.aspx in the window named 'popup_window';
    /// a later call reuses that same named window instead of opening a new one.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", s, true);
    }

    #endregion GenerateMemo_OnClick

    #region Sendmail_OnClick

    /// <summary>
    /// Handles three modes chosen by the radio list: item 1 opens the address dialog for
    /// btn_Save_OnClick, item 2 mails one PDF per reporting manager, and any other choice mails one
    /// PDF per selected employee. A selected date is required for the memo row.
    /// </summary>
    protected void btn_SendMail_OnClick(object sender, EventArgs e)
    {
        Attendance.MemoDetailsDataTable objMemoDetailsDataTable = new Attendance.MemoDetailsDataTable();
        Attendance.MemoDetailsRow objMemoDetailsRow = objMemoDetailsDataTable.NewMemoDetailsRow();
        objMemoDetailsRow.MemoBody = txt_MemoText.Text;
        objMemoDetailsRow.MemoDate = dtp_Date.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objMemoDetailsRow.MemoSignature = txt_Signature.Text;
        objMemoDetailsRow.MemoSubject = txt_Subject.Text;
        objMemoDetailsDataTable.AddMemoDetailsRow(objMemoDetailsRow);
        var reportViewer = new ReportViewer();
        if (rbtn_GenerateType.Items[1].Selected)
        {
            reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoSummary.rdlc";
        }
        else if (rbtn_GenerateType.Items[0].Selected)
        {
            reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoIndividual.rdlc";
        }

        reportViewer.LocalReport.DataSources.Clear();
        reportViewer.LocalReport.EnableExternalImages = true;
        reportViewer.LocalReport.EnableHyperlinks = true;
        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", objMemoDetailsDataTable));

        string strSelectedItems = "";
        // Joins the Email cells of the selected rows; an empty string means nothing is selected,
        // which stops the handler before any mail setting is read.
        foreach (GridDataItem gv in Grid_Employee.SelectedItems)
        {
            strSelectedItems = strSelectedItems + gv["Email"].Text + ",";
        }
        if (strSelectedItems == "")
        {
            MessageBox("Please select atleast one employee.");
            return;
        }
        // Removes the last comma, so "a@x,b@x," becomes "a@x,b@x".
        strSelectedItems = strSelectedItems.Remove(strSelectedItems.LastIndexOf(","));

        var objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails("");
        if (rbtn_GenerateType.Items[1].Selected)
        {
            // The dialog is shown from the client load event once the page's AJAX framework is
            // ready; the function removes itself after running so it only shows once per load.
            string script = "function f(){$find(\"" + MailIdDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "key", script, true);
        }
        else
        {
            if (rbtn_GenerateType.Items[2].Selected)
            {
                var objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                var objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                string strEmployees = "";
                // Builds a comma list of selected employee ids, for example rows 12 and 15 give
                // "12,15," and then "12,15" after the trailing comma is removed.
                foreach (GridDataItem gv in Grid_Employee.SelectedItems)
                {
                    strEmployees = strEmployees + gv["EmployeeId"].Text.ToString().Trim() + ",";
                }
                if (string.IsNullOrWhiteSpace(strEmployees))
                    return;
                if (strEmployees.EndsWith(","))
                {
                    strEmployees = strEmployees.Remove(strEmployees.LastIndexOf(","));
                }

                // Returns one row per distinct reporting manager of the listed employees; each row
                // yields one PDF and one mail.
                DataTable distinctReportToIdsEmailDataTable = objEmployeeDAL.GetDistinctReportToIdsEmailDataTable(strEmployees, "");

                var objDataTable = new Attendance.ReportingManagerMemoDataTable();
                Attendance.ReportingManagerMemoRow objToDoListRow;
                objToDoListRow = objDataTable.NewReportingManagerMemoRow();
                foreach (DataRow dr in distinctReportToIdsEmailDataTable.Rows)
                {
                    // The table is emptied for each manager so each PDF lists only that manager's
                    // employees.
                    objDataTable.Rows.Clear();
                    foreach (GridDataItem gv in Grid_Employee.SelectedItems)
                    {
                        int reportingManagerId;
                        int employeeId;
                        // Rows whose manager id or employee id does not parse as an integer are
                        // skipped instead of stopping the loop.
                        if (!int.TryParse(dr["ReportingManagerId"].ToString(), out reportingManagerId) ||
                            !int.TryParse(gv["EmployeeId"].Text, out employeeId))
                            continue;
                        string strExists = "Select 1 from EmployeeReportingManagers where ReportingManagerId=" + reportingManagerId + " and EmployeeId=" + employeeId;

                        // A count above zero means the employee reports to this manager, so the
                        // employee is added to the manager's table.
                        int recordCount = objDataGridDAL.eTime_ExecuteScalarInt(strExists, "");
                        if (recordCount > 0)
                        {
                            // Values are added by position: date, code, name, company, department,
                            // LateBy, EarlyBy, so their order must match the columns of the
                            // ReportingManagerMemo table.
                            objDataTable.Rows.Add(
                                dtp_Date.SelectedDate.Value.Date.ToString("dd-MMM-yyyy"),
                                gv["EmployeeCode"].Text,
                                gv["EmployeeName"].Text,
                                gv["CompanySName"].Text,
                                gv["DepartmentSName"].Text,
                                gv["LateBy"].Text,
                                gv["EarlyBy"].Text);
                        }
                    }

                    reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoSummaryReportingManager.rdlc";

                    // The manager report reads two sources, the shared memo row as "MemoDetails"
                    // and this manager's rows as "ReportingManagerMemo"; both names must match the
                    // report's dataset names.
                    reportViewer.LocalReport.DataSources.Clear();
                    reportViewer.LocalReport.EnableExternalImages = true;
                    reportViewer.LocalReport.EnableHyperlinks = true;
                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", objMemoDetailsDataTable));
                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource("ReportingManagerMemo", objDataTable));

                    Warning[] warnings;
                    string[] streamids;
                    string mimeType;
                    string encoding;
                    string filenameExtension;

                    byte[] bytes = reportViewer.LocalReport.Render(
                        "PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                    string strPath = Server.MapPath("~") + ("FileUpload_PostedFile");
                    // The file name is the status text plus a timestamp to the second;
                    // FileMode.Create overwrites an existing file of the same name.
                    string strFilePath = strPath + '\\' + drp_Status.Text + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                    using (FileStream stream = new FileStream(strFilePath, FileMode.Create))
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }

                    string strReportingManagerId = dr["ReportingManagerId"].ToString();
                    // The recipient address is looked up by manager id rather than taken from the
                    // grid, because managers need not be among the selected rows.
                    string strReportingManagerEmail = objEmployeeDAL.GetEmployeeEmailByEmployeeId(strReportingManagerId, "");
                    string strResult = SendMailDAL.SendmailWithAttachment(objSMTPMailSetting.SenderEmail,
                        objSMTPMailSetting.HostName, Convert.ToInt32(objSMTPMailSetting.SMTPPort),
                        Convert.ToBoolean(objSMTPMailSetting.EnableSSL), objSMTPMailSetting.SenderEmailUserName,
                        objSMTPMailSetting.SenderEmailPassword, strReportingManagerEmail, txt_Subject.Text,
                        txt_MemoText.Text, null, strFilePath, objSMTPMailSetting.DisplayName, false, false, txt_SendMailToCc.Text, txt_SendMailTOBcc.Text, "");
                    // Each MessageBox call replaces the label text, so after the loop the user
                    // sees only the last send result.
                    MessageBox(strResult.Replace("Test Mail Sent Successfully.", "eMail Sent Successfully."));
                    objDataTable.Dispose();
                }
            }
            else
            {
                var objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                foreach (GridDataItem gv in Grid_Employee.SelectedItems)
                {
                    // A new viewer for each employee keeps one employee's data source from staying
                    // in the next employee's report.
                    reportViewer = new ReportViewer();
                    if (rbtn_GenerateType.Items[1].Selected)
                    {
                        reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoSummary.rdlc";
                    }
                    else if (rbtn_GenerateType.Items[0].Selected)
                    {
                        reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoIndividual.rdlc";
                    }

                    reportViewer.LocalReport.DataSources.Clear();
                    reportViewer.LocalReport.EnableExternalImages = true;
                    reportViewer.LocalReport.EnableHyperlinks = true;
                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", objMemoDetailsDataTable));

                    // Each employee gets a one-row attendance table, so the individual PDF covers
                    // only that person.
                    Attendance.DailyAttendanceDataTable objDailyAttendanceDataTable = new Attendance.DailyAttendanceDataTable();
                    Attendance.DailyAttendanceRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceRow();
                    objDailyAttendanceRow.AttendanceDate = dtp_Date.SelectedDate.Value.Date.ToString("dd-MMM-yyyy");
                    objDailyAttendanceRow.EmployeeCode = gv["EmployeeCode"].Text;
                    objDailyAttendanceRow.EmployeeName = gv["EmployeeName"].Text;
                    objDailyAttendanceRow.CompanySName = gv["CompanySName"].Text;
                    objDailyAttendanceRow.DepartmentSName = gv["DepartmentSName"].Text;
                    objDailyAttendanceDataTable.AddDailyAttendanceRow(objDailyAttendanceRow);

                    reportViewer.LocalReport.DataSources.Add(new ReportDataSource("AttendanceLogs", objDailyAttendanceDataTable));

                    Warning[] warnings;
                    string[] streamids;
                    string mimeType;
                    string encoding;
                    string filenameExtension;

                    byte[] bytes = reportViewer.LocalReport.Render(
                        "PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                    string strPath = Server.MapPath("~") + ("FileUpload_PostedFile");
                    // Adding the employee code to the file name keeps one employee's PDF from
                    // overwriting another's when several are written in the same second.
                    string strFilePath = strPath + '\\' + objDailyAttendanceRow.EmployeeCode + "_" + drp_Status.Text + "_" +
                                         DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";

                    using (FileStream stream = new FileStream(strFilePath, FileMode.Create))
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }

                    string strEmployeeEmail = gv["Email"].Text;

                    // Placeholders are filled per employee in both subject and body, for example
                    // "Memo $$EmployeeCode$$" becomes "Memo E102" for code E102; the Cc and Bcc
                    // boxes go to every mail.
                    string strResult = SendMailDAL.SendmailWithAttachment(objSMTPMailSetting.SenderEmail,
                        objSMTPMailSetting.HostName, Convert.ToInt32(objSMTPMailSetting.SMTPPort),
                        Convert.ToBoolean(objSMTPMailSetting.EnableSSL), objSMTPMailSetting.SenderEmailUserName,
                        objSMTPMailSetting.SenderEmailPassword, strEmployeeEmail, txt_Subject.Text.Replace("$$EmployeeCode$$", objDailyAttendanceRow.EmployeeCode).Replace("$$EmployeeName$$", objDailyAttendanceRow.EmployeeName),
                        txt_MemoText.Text.Replace("$$EmployeeCode$$", objDailyAttendanceRow.EmployeeCode).Replace("$$EmployeeName$$", objDailyAttendanceRow.EmployeeName),
                         null, strFilePath, objSMTPMailSetting.DisplayName, false, false, txt_SendMailToCc.Text, txt_SendMailTOBcc.Text, "");
                    MessageBox(strResult.Replace("Test Mail Sent Successfully.", "eMail Sent Successfully."));
                }
            }
        }
    }

    /// <summary>
    /// Sends one PDF covering all selected employees to the addresses typed in the dialog, with the
    /// result shown in lbl_SummaryMessage instead of lbl_Message.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        string strEmails = "";
        lbl_SummaryMessage.Text = "";
        strEmails = txt_eMail.Text;
        // A blank or whitespace-only address box stops the send before any report is rendered.
        if (strEmails.Trim() == "")
        {
            MessageBox("Please enter email.");
            return;
        }

        Attendance.MemoDetailsDataTable objMemoDetailsDataTable = new Attendance.MemoDetailsDataTable();
        Attendance.MemoDetailsRow objMemoDetailsRow = objMemoDetailsDataTable.NewMemoDetailsRow();
        objMemoDetailsRow.MemoBody = txt_MemoText.Text;
        objMemoDetailsRow.MemoDate = dtp_Date.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objMemoDetailsRow.MemoSignature = txt_Signature.Text;
        objMemoDetailsRow.MemoSubject = txt_Subject.Text;
        objMemoDetailsDataTable.AddMemoDetailsRow(objMemoDetailsRow);

        Warning[] warnings;
        string[] streamids;
        string mimeType;
        string encoding;
        string filenameExtension;

        var objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails("");
        var reportViewer = new ReportViewer();
        if (rbtn_GenerateType.Items[1].Selected)
        {
            reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoSummary.rdlc";
        }
        else if (rbtn_GenerateType.Items[0].Selected)
        {
            reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/GenerateMemoIndividual.rdlc";
        }

        reportViewer.LocalReport.DataSources.Clear();
        reportViewer.LocalReport.EnableExternalImages = true;
        reportViewer.LocalReport.EnableHyperlinks = true;
        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("MemoDetails", objMemoDetailsDataTable));

        // The attendance source is built from the grid selection; with no selected rows the PDF is
        // rendered from an empty table, since this handler does not check the count.
        Attendance.DailyAttendanceDataTable objDailyAttendanceDataTable = LoadDailyAttendanceDatatable();
        reportViewer.LocalReport.DataSources.Add(new ReportDataSource("AttendanceLogs", objDailyAttendanceDataTable));

        byte[] bytes = reportViewer.LocalReport.Render(
            "PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);
        // The PDF goes as an in-memory stream with a name built from the status text, so no file
        // is written to disk in this mode.
        Stream stream_attach = new MemoryStream(bytes);
        string strSendResult = SendMailDAL.SendmailWithAttachment(objSMTPMailSetting.SenderEmail,
            objSMTPMailSetting.HostName, Convert.ToInt32(objSMTPMailSetting.SMTPPort),
            Convert.ToBoolean(objSMTPMailSetting.EnableSSL), objSMTPMailSetting.SenderEmailUserName,
            objSMTPMailSetting.SenderEmailPassword, strEmails, txt_Subject.Text.Replace("$$EmployeeCode$$", "").Replace("$$EmployeeName$$", ""),
            txt_MemoText.Text.Replace("$$EmployeeCode$$", "").Replace("$$EmployeeName$$", ""), stream_attach, drp_Status.Text + ".pdf",
                objSMTPMailSetting.DisplayName, false, false, "", "", "");

        lbl_SummaryMessage.Text = strSendResult.Replace("Test Mail Sent Successfully.", "eMail Sent Successfully.");
    }

    /// <summary>
    /// Copies the code, name, company and department cells of each selected grid row into a typed
    /// table, one row per selection, with the chosen date as dd-MMM-yyyy; no selection gives an
    /// empty table.
    /// </summary>
    public Attendance.DailyAttendanceDataTable LoadDailyAttendanceDatatable()
    {
        Attendance.DailyAttendanceDataTable objDailyAttendanceDataTable = new Attendance.DailyAttendanceDataTable();
        var objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        Attendance.DailyAttendanceRow objDailyAttendanceRow;

        foreach (GridDataItem gv in Grid_Employee.SelectedItems)
        {
            objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceRow();
            objDailyAttendanceRow.AttendanceDate = dtp_Date.SelectedDate.Value.Date.ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = gv["EmployeeCode"].Text;
            objDailyAttendanceRow.EmployeeName = gv["EmployeeName"].Text;
            objDailyAttendanceRow.CompanySName = gv["CompanySName"].Text;
            objDailyAttendanceRow.DepartmentSName = gv["DepartmentSName"].Text;
            objDailyAttendanceDataTable.AddDailyAttendanceRow(objDailyAttendanceRow);
        }

        return objDailyAttendanceDataTable;
    }

    #endregion Sendmail_OnClick

    #region Message_Box

    /// <summary>
    /// Shows the text in lbl_Message on the page instead of a popup; each call replaces the text of
    /// the previous one.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    #endregion Message_Box
}
