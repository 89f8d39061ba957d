/*
 * Exports device punch logs for a chosen date range as a downloadable delimited text file whose
 * columns the user configures. A grid lists the field definitions read from the
 * "ExcelDeviceLogs_Report" settings, each stored as one '$'-joined string; its rows are
 * preselected from the saved flag. On Generate, the page checks the inputs, saves the grid back to
 * the same settings, and builds an employee filter in GetEmployeesIdsDepartmentIds. It then
 * fetches the matching logs, formats each row column by column, writes the text under
 * FileUpload_PostedFile and streams it to the browser. Every data call takes the SystemUser held
 * in Session["objSystemUser"], so that entry has to be set before any handler or loader runs.
 */
using static eTimeMate_Library.Attendance;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Reports_ExportDeviceLogsReport : System.Web.UI.Page
{
    /// <summary>
    /// Server controls from the page markup; ASP.NET assigns them by their IDs before Page_Load
    /// runs.
    /// </summary>
    protected HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected RadComboBox drp_FileFormat;
    protected TextBox txt_FilePrefixText;
    protected TextBox txt_FileExtension;
    protected RadComboBox drp_FieldSeprator;
    protected Label Literal_EmpCodePrefix;
    protected DropDownList drp_Prefix;
    protected TextBox txt_Prefix;
    protected HtmlGenericControl legend_MonthlyDialog;
    protected HiddenField hdn_Companies;
    protected HiddenField hdn_Departments;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected CheckBox chk_FilterEmployee;
    protected Label lbl_EmployeeCode;
    protected TextBox txt_EmployeeCode;
    protected CheckBox chk_IsExcat;
    protected Label lbl_EmployeeName;
    protected TextBox txt_EmployeeName;
    protected Label lbl_EmployeeCategory;
    protected DropDownList drp_Category;
    protected Label lbl_EmployeeDesignation;
    protected DropDownList drp_Designation;
    protected Label lbl_EmployeeLocation;
    protected DropDownList drp_Location;
    protected Label lbl_EmploymentType;
    protected DropDownList drp_EmploymentType;
    protected CheckBox chk_IsCustomFilter;
    protected Label lbl_company;
    protected RadComboBox lst_company;
    protected Label lbl_Department;
    protected RadComboBox lst_Department;
    protected RadGrid dg_SelectedFields;
    protected Label lbl_Message;
    protected Button btn_Generate;
    protected RadButton btn_Close;
    protected UpdatePanel UpdatePanel1;
    protected RadWindow MonthlyDialog;
    protected HtmlForm form1;

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled and both dates reset to today only on the first request; on postbacks
        // the controls keep their posted state, so the user's filters and selections survive a
        // Generate click.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();            
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }
    #endregion

    #region dg_DeviceLogsReport_NeedDataSource
    protected void dg_SelectedFields_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Settings are read through the session user, so each user sees the stored field layout in
        // the same form SaveCustomizeSettings writes it.
        SettingsDAL SettingDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        ExcelDeviceLogs_Report ExcelObj = SettingDAL.GetDeviceLogsCustomizeReportSettingsDetails();

        #region Data Layer Logic
        // Column order here matches the segment order of each stored string: selected flag,
        // ReportValue, ReportHeader, Format, PrefixText.
        DataTable dt = new DataTable();
        dt.Columns.Add("chk_Check", typeof(bool));
        dt.Columns.Add("ReportValue", typeof(string));
        dt.Columns.Add("ReportHeader", typeof(string));
        dt.Columns.Add("Format", typeof(string));
        dt.Columns.Add("PrefixText", typeof(string));

        // Each Field string must split on '$' into at least five parts, and the first must be
        // "true" or "false" for Convert.ToBoolean. For example, "true$LogDate$Date$dd/MM/yyyy$"
        // becomes a checked LogDate row headed "Date" with that date format and an empty prefix.
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field1.Split('$')[0]), ExcelObj.Field1.Split('$')[1].ToString(), ExcelObj.Field1.Split('$')[2].ToString(), ExcelObj.Field1.Split('$')[3].ToString(), ExcelObj.Field1.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field2.Split('$')[0]), ExcelObj.Field2.Split('$')[1].ToString(), ExcelObj.Field2.Split('$')[2].ToString(), ExcelObj.Field2.Split('$')[3].ToString(), ExcelObj.Field2.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field3.Split('$')[0]), ExcelObj.Field3.Split('$')[1].ToString(), ExcelObj.Field3.Split('$')[2].ToString(), ExcelObj.Field3.Split('$')[3].ToString(), ExcelObj.Field3.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field4.Split('$')[0]), ExcelObj.Field4.Split('$')[1].ToString(), ExcelObj.Field4.Split('$')[2].ToString(), ExcelObj.Field4.Split('$')[3].ToString(), ExcelObj.Field4.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field5.Split('$')[0]), ExcelObj.Field5.Split('$')[1].ToString(), ExcelObj.Field5.Split('$')[2].ToString(), ExcelObj.Field5.Split('$')[3].ToString(), ExcelObj.Field5.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field6.Split('$')[0]), ExcelObj.Field6.Split('$')[1].ToString(), ExcelObj.Field6.Split('$')[2].ToString(), ExcelObj.Field6.Split('$')[3].ToString(), ExcelObj.Field6.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field7.Split('$')[0]), ExcelObj.Field7.Split('$')[1].ToString(), ExcelObj.Field7.Split('$')[2].ToString(), ExcelObj.Field7.Split('$')[3].ToString(), ExcelObj.Field7.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field8.Split('$')[0]), ExcelObj.Field8.Split('$')[1].ToString(), ExcelObj.Field8.Split('$')[2].ToString(), ExcelObj.Field8.Split('$')[3].ToString(), ExcelObj.Field8.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field9.Split('$')[0]), ExcelObj.Field9.Split('$')[1].ToString(), ExcelObj.Field9.Split('$')[2].ToString(), ExcelObj.Field9.Split('$')[3].ToString(), ExcelObj.Field9.Split('$')[4].ToString());
        dt.Rows.Add(Convert.ToBoolean(ExcelObj.Field10.Split('$')[0]), ExcelObj.Field10.Split('$')[1].ToString(), ExcelObj.Field10.Split('$')[2].ToString(), ExcelObj.Field10.Split('$')[3].ToString(), ExcelObj.Field10.Split('$')[4].ToString());

        #endregion

        // Bind data source
        dg_SelectedFields.DataSource = dt;
    }
    #endregion

    #region dg_DeviceLogsReport_ItemDataBound
    /// <summary>
    /// Turns the stored flag into row selection, which both SaveCustomizeSettings and
    /// btn_Generate_OnClick read through Selected and SelectedItems.
    /// </summary>
    protected void dg_SelectedFields_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem item = e.Item as GridDataItem;

            // The cell's first control is taken as the CheckBox; if it is checked, the chk_Check
            // box is ticked as well and the row is selected.
            CheckBox oCheckBox = (CheckBox)((GridEditableItem)item)["chk_SelectField"].Controls[0];

            if (oCheckBox.Checked)
            {
                CheckBox chkTransfer = (CheckBox)((GridEditableItem)item)["chk_Check"].Controls[0];
                chkTransfer.Checked = true;
                item.Selected = true;
            }

        }
    }
    #endregion

    #region SaveCustomizeSettings
    /// <summary>
    /// Writes every grid row back as "Field1", "Field2" and so on, in grid order, using the same
    /// '$' layout that dg_SelectedFields_NeedDataSource splits. The keys come from a running
    /// counter, so Hashtable.Add never sees a duplicate.
    /// </summary>
    private void SaveCustomizeSettings()
    {
        CustomizeReport CustReport = new CustomizeReport();
        Hashtable objHashtable = new Hashtable();
        int intCount = 0;
        string Value = "";
        foreach (GridDataItem item in dg_SelectedFields.Items)
        {
            intCount++;
            // The saved flag comes from row selection, not from the checkbox, so a row the user
            // deselects is stored as "false".
            string Selected = item.Selected ? "true" : "false";
            string ReportValue = ((GridEditableItem)item)["ReportValue"].Text;
            // The editable texts are read from the second control of each template cell;
            // ReportValue is plain cell text.
            string ReportHeader = ((RadTextBox)((GridEditableItem)item)["ReportHeader"].Controls[1] as RadTextBox).Text;
            string PrefixText = ((RadTextBox)((GridEditableItem)item)["PrefixText"].Controls[1] as RadTextBox).Text;
            string Format = ((RadTextBox)((GridEditableItem)item)["Format"].Controls[1] as RadTextBox).Text;
            Value = Selected + "$" + ReportValue + "$" + ReportHeader + "$" + Format + "$" + PrefixText;
            objHashtable.Add("Field" + intCount.ToString(), Value);
        }

        SettingsDAL SettingDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        SettingDAL.UpdateSettings(objHashtable, "ExcelDeviceLogs_Report");
    }
    #endregion

    #region btn_Generate_OnClick
    /// <summary>
    /// Checks run in a fixed order and each one stops at its first failure with a label message.
    /// The settings are saved only after all checks pass, and before the logs are fetched.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {

        SystemUser user = (SystemUser)Session["objSystemUser"];

        DataGridDAL objGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        WorkDurationDataTable dsShiftRoaster = new WorkDurationDataTable();
        // Index 0 is the comma-joined employee id list; an empty list means the filters matched no
        // employee.
        string ParameterEmployeeId = GetEmployeesIdsDepartmentIds()[0];

        if (ParameterEmployeeId.EndsWith(","))
        {
            ParameterEmployeeId = ParameterEmployeeId.Remove(ParameterEmployeeId.LastIndexOf(','));
        }

        if (ParameterEmployeeId == "" || ParameterEmployeeId == null)
        {
            MessageBox("No Employee exists");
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

        // The day difference between the two pickers, as counted by CommonFunction.DateDiff, is
        // capped at 31.
        if (CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        int counts = 0; ;
        // Counts the rows the user left selected; the same SelectedItems collection later drives
        // the columns.
        foreach (GridDataItem item in dg_SelectedFields.SelectedItems)
        {
            counts++;
        }
        if (counts > 21)
        {
            MessageBox("This report can be generated for maximum 21 fields.");
            return;
        }

        if (txt_Prefix.Text.Trim() != "" && txt_Prefix.Text.Length != 1)
        {
            MessageBox("Prefix text should be exactly one character long.");
            return;
        }


        // Saving happens here, so the chosen layout persists even when the query below returns no
        // rows.
        SaveCustomizeSettings();
        // The condition covers whole days, 00:00 on the from date through 23:59 on the to date,
        // with '#'-delimited dates. Rows are sorted by StringCode, NumericCode and then LogDate,
        // so serial numbers follow that order.
        string strquery = "Employees.EmployeeId in(" + ParameterEmployeeId + ") and LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# order by StringCode,NumericCode,LogDate";

        DataTable dt = objGridDAL.getDataGridRecordsWithMaxRecords("DeviceLog", strquery, 0, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "", "");

        if (dt.Rows.Count == 0)
        {
            MessageBox("No Device logs exists");
            return;
        }

        int intCountRecords = 0;
        string strHeaders = "";
        string strReportValue = "";
        string strFormat = "";
        string strPrefixText = "";

        // All four lists are appended in the same selected-row order, so index j refers to the
        // same column in each.
        foreach (GridDataItem item in dg_SelectedFields.SelectedItems)
        {
            intCountRecords++;
            string ReportHeader = ((RadTextBox)((GridEditableItem)item)["ReportHeader"].Controls[1] as RadTextBox).Text;
            string ReportValue = ((GridEditableItem)item)["ReportValue"].Text.ToString();
            string Format = ((RadTextBox)((GridEditableItem)item)["Format"].Controls[1] as RadTextBox).Text;
            string PrefixText = ((RadTextBox)((GridEditableItem)item)["PrefixText"].Controls[1] as RadTextBox).Text;
            strHeaders += ReportHeader + ",";
            strReportValue += ReportValue + ",";
            strFormat += Format + ",";
            strPrefixText += PrefixText + ",";
        }

        if (strHeaders.EndsWith(","))
        {
            strHeaders = strHeaders.Remove(strHeaders.LastIndexOf(","));
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendLine(strHeaders);

        // All three lists were built together, so one trailing-comma check is enough for all of
        // them.
        if (strReportValue.EndsWith(","))
        {
            strReportValue = strReportValue.Remove(strReportValue.LastIndexOf(","));
            strFormat = strFormat.Remove(strFormat.LastIndexOf(","));
            strPrefixText = strPrefixText.Remove(strPrefixText.LastIndexOf(","));
        }

        int intCount = 0;
        string strValue = "";
        string strmergeValue = "";
        // intCount is the 1-based output row number used by the SerialNumber column.
        foreach (DataRow s in dt.Rows)
        {
            intCount++;
            strValue = "";
            // Per column: SerialNumber (exact case) prints the row number; LogDate and
            // DownloadDate (any case) print as dates; AttDirection maps in and out; any other name
            // prints the DataRow column of that name.
            for (int j = 0; j < strReportValue.Split(',').Length; j++)
            {
                if (strReportValue.Split(',')[j] == "SerialNumber")
                {
                    if (strFormat.Split(',')[j] != "")
                    {
                        // Format is a width and PrefixText the pad character. For example, row 7
                        // with Format "4" and PrefixText "0" gives "0007". Convert.ToInt32 throws
                        // if Format is not a number.
                        strValue += intCount.ToString().PadLeft(Convert.ToInt32(strFormat.Split(',')[j]), GetPadChar(strPrefixText.Split(',')[j])) + ",";
                    }
                    else
                    {
                        strValue += intCount.ToString() + ",";
                    }
                }
                else if (strReportValue.Split(',')[j].ToString().ToLower() == "logdate" || strReportValue.Split(',')[j].ToString().ToLower() == "downloaddate")
                {
                    if (strFormat.Split(',')[j].Trim() != "")
                    {
                        // Here Format is a .NET date pattern; when it is blank the column falls
                        // back to "yyyy-MM-dd HH:mm:ss".
                        strValue += Convert.ToDateTime(s[strReportValue.Split(',')[j]]).ToString(strFormat.Split(',')[j]) + ",";
                    }
                    else
                    {
                        strValue += Convert.ToDateTime(s[strReportValue.Split(',')[j]]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                    }
                }
                else if (strReportValue.Split(',')[j].ToString().ToLower() == "attdirection")
                {
                    string stringIn = strFormat.Split(',')[j] == "" ? "in" : strFormat.Split(',')[j].ToString();
                    string stringout = strPrefixText.Split(',')[j] == "" ? "out" : strPrefixText.Split(',')[j].ToString();
                    // A value other than in or out appends nothing for this column, not even a
                    // separator.
                    if (s[strReportValue.Split(',')[j]].ToString().ToLower() == "in")
                    {
                        strValue += stringIn + ",";
                    }
                    if (s[strReportValue.Split(',')[j]].ToString().ToLower() == "out")
                    {
                        strValue += stringout + ",";
                    }
                }
                else
                {
                    if (strFormat.Split(',')[j] != "")
                    {
                        // PadLeft only widens. An EmployeeCode "42" with Format "6" and PrefixText
                        // "0" becomes "000042", while a value longer than the width is left whole.
                        strValue += s[strReportValue.Split(',')[j]].ToString().PadLeft(Convert.ToInt32(strFormat.Split(',')[j]), GetPadChar(strPrefixText.Split(',')[j])) + ",";
                    }
                    else
                    {
                        strValue += s[strReportValue.Split(',')[j]].ToString() + ",";
                    }
                }
            }
            if (strValue.EndsWith(","))
            {
                strValue = strValue.Remove(strValue.LastIndexOf(","));
            }
            sb.AppendLine(strValue);
        }
        DateTime currentDate = DateTime.Now;
        // drp_FileFormat's text is used as a DateTime pattern for the current time and forms the
        // middle of the file name.
        string dateFormat = currentDate.ToString(drp_FileFormat.Text);
        string FieldSeprator = drp_FieldSeprator.SelectedValue;
        string FileExtension = txt_FileExtension.Text;
        string FilePrefixText = txt_FilePrefixText.Text;

        // "None" becomes an empty separator, so fields are joined with nothing between them.
        if (FieldSeprator == "None")
        {
            FieldSeprator = "";
        }
        dsShiftRoaster.Dispose();
        dt.Dispose();
        // StringBuilder.Replace changes sb itself, so the text written below already uses the
        // chosen separator. Every comma in the built text is replaced, including any inside header
        // or field values.
        strmergeValue = sb.Replace(",", FieldSeprator).ToString();

        // For example, prefix "LOG_", format "HHmm" and extension "txt" give "LOG_", then four
        // digits, then ".txt".
        string FileName = FilePrefixText + dateFormat + "." + FileExtension;
        string exportFolder = Path.GetFullPath(Server.MapPath("~/FileUpload_PostedFile//"));
        // The trailing separator makes the StartsWith check below match only paths inside this
        // folder, not a sibling folder whose name begins with the same text.
        if (!exportFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            exportFolder += Path.DirectorySeparatorChar;
        }
        string exportPath = Path.GetFullPath(exportFolder + FileName);
        // Path.GetFullPath resolves segments such as ".." in the prefix or extension, and any name
        // that resolves outside the export folder is refused.
        if (!exportPath.StartsWith(exportFolder, StringComparison.OrdinalIgnoreCase))
        {
            MessageBox("Invalid file name.");
            return;
        }
        // A file with the same name is replaced rather than appended to.
        if (File.Exists(exportPath))
        {
            File.Delete(exportPath);
        }
        File.WriteAllText(exportPath, sb.ToString());
        // The saved file is sent as an attachment under FileName with a CSV content type, whatever
        // extension was chosen. Response.End then ends the request.
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + FileName + "\"");
        Response.WriteFile(exportPath);
        Response.End();
        MessageBox("Employee Device Logs Exported Successfully.");

    }
    #endregion

    #region GetEmployeesIdsDepartmentIds
    /// <summary>
    /// Builds an "and"-joined condition from the filter controls and the user's restrictions.
    /// EmployeeDAL turns it into id lists, returned as [0] employee ids and [1] department ids,
    /// both without trailing commas.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        EmployeeDAL employeeDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        // Runs the library's special-character check over the same text and dropdown values used
        // to build the condition below.
        employeeDAL.IsSpecialCharacterExists_Reports(txt_EmployeeCode.Text.Trim(), txt_EmployeeName.Text.Trim(),
                                                            drp_Category.SelectedValue.ToString(), drp_Designation.SelectedValue.ToString(),
                                                            drp_Location.SelectedValue.ToString(), drp_EmploymentType.SelectedValue.ToString());


        string[] StringArray = new string[3];
        string strQueryEmployee = "";
        string strEmployeeIds = "", strDepIds = "";
        if (chk_FilterEmployee.Checked)
        {
            // The employee criteria form one parenthesised group, closed by "EmployeeId>0" so the
            // last "and" inside it always has a right-hand side.
            strQueryEmployee = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    // Single quotes are doubled before the text is embedded in the quoted literal.
                    // The exact box switches between an equality match and a contains match.
                    strQueryEmployee += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    strQueryEmployee += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                strQueryEmployee += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }
            // Category value 0, or an item whose text is "All", means no restriction for that
            // field.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strQueryEmployee += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            if (drp_Designation.SelectedItem.Text != "All")
            {
                strQueryEmployee += " Designation='" + drp_Designation.SelectedValue.ToString() + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                strQueryEmployee += " Location='" + drp_Location.SelectedValue + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                strQueryEmployee += " EmployementType='" + drp_EmploymentType.SelectedValue.ToString() + "' and ";
            }
            strQueryEmployee += " EmployeeId>0) and ";
        }

        SystemUser objUser = Session["objSystemUser"] as SystemUser;
        string var_DepId = "";
        if (chk_IsCustomFilter.Checked)
        {
            // Values of the checked items are converted with Convert.ToInt32. For example,
            // departments 3 and 7 give "in (3,7,0)", because the trailing 0 closes the comma list.
            var checkedDepartment = lst_Department.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
            foreach (int item in checkedDepartment)
            {
                var_DepId += item.ToString() + ",";
            }
            if (!string.IsNullOrWhiteSpace(var_DepId))
            {
                strQueryEmployee += "Employees.DepartmentId in (";
                strQueryEmployee += var_DepId;
                strQueryEmployee += "0) and ";
            }
        }
        {
            // For non-admin users with assigned departments, this restriction is added on top of
            // any custom department choice, so both must hold.
            if (!Convert.ToBoolean(objUser.IsAdmin) && !string.IsNullOrWhiteSpace(objUser.DepartmentIds))
            {
                strQueryEmployee += " (Employees.DepartmentId in (" + objUser.DepartmentIds + ")) and ";
            }

        }
        {
            String var_compIds = "";
            if (chk_IsCustomFilter.Checked)
            {
                var checkedCompany = lst_company.Items.ToList().Where(checkedItem => checkedItem.Checked).Select(checkedItem => Convert.ToInt32(checkedItem.Value)).ToList();
                foreach (int item in checkedCompany)
                {
                    var_compIds += item.ToString() + ",";
                }
                if (!string.IsNullOrWhiteSpace(var_compIds))
                {
                    strQueryEmployee += "CompanyId in (";
                    strQueryEmployee += var_compIds;
                    strQueryEmployee += "0) and ";
                }
            }
            {
                // As with departments, non-admin users are further limited to their own company
                // ids.
                if (!Convert.ToBoolean(objUser.IsAdmin) && objUser.strCompanyIds != "")
                {
                    strQueryEmployee += " (CompanyId in (" + objUser.strCompanyIds + ")) and ";
                }
            }

            // The user's own location list applies only when the location dropdown is left at "0";
            // an explicit location is filtered in the employee group instead.
            if (drp_Location.SelectedValue == "0")
            {
                if (!Convert.ToBoolean(objUser.IsAdmin) && !string.IsNullOrWhiteSpace(objUser.LocationIds))
                {
                    strQueryEmployee += " (Employees.Location in (" + objUser.LocationIds + ")) and ";
                }

            }

            // Removing from the last "and" drops the dangling conjunction but leaves a trailing
            // space. When no condition was added, the string stays empty.
            if (strQueryEmployee != "" && strQueryEmployee.EndsWith("and "))
            {
                strQueryEmployee = strQueryEmployee.Remove(strQueryEmployee.LastIndexOf("and"));
            }

            EmployeeDAL EmpDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
            string strQueryEmployeeWC = "";
            // The DAL fills both id strings by reference from the built condition.
            EmpDAL.GetEmployeeIdsDepartmentIds(strQueryEmployee, ref strEmployeeIds, ref strDepIds, ref strQueryEmployeeWC, "");

            if (strDepIds != "" && strDepIds.EndsWith(","))
            {
                strDepIds = strDepIds.Remove(strDepIds.LastIndexOf(","));
            }
            if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
            {
                strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
            }

            StringArray[0] = strEmployeeIds;
            StringArray[1] = strDepIds;

            return StringArray;
        }
    }
    #endregion

    #region DropDown Bindings for Customize Report Settings Starts

    /// <summary>
    /// The first column of the returned table is used as the item value and the second as the
    /// display text, limited to the session user's company ids.
    /// </summary>
    private void LoadCompany()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        DataTable dt_Company = objListDAL.GetItems_ListBox_DataTable("Company", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");

        lst_company.DataSource = dt_Company;
        lst_company.DataValueField = dt_Company.Columns[0].ToString();
        lst_company.DataTextField = dt_Company.Columns[1].ToString();
        lst_company.DataBind();
    }
    /// <summary>
    /// Filled the same way as companies. The checked item values are later parsed as integer
    /// department ids.
    /// </summary>
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);

        DataTable dtDepartment = new DataTable();
        dtDepartment = objListDAL.GetItems_ListBox_DataTable("Department", false, (Session["objSystemUser"] as SystemUser).strCompanyIds, "", "");

        lst_Department.DataSource = dtDepartment;
        lst_Department.DataValueField = dtDepartment.Columns[0].ToString();
        lst_Department.DataTextField = dtDepartment.Columns[1].ToString();
        lst_Department.DataBind();

    }
    /// <summary>
    /// This loader and the three after it fill single-select dropdowns from ListDAL for the user's
    /// companies. GetEmployeesIdsDepartmentIds treats their "All" or 0 item as no filter.
    /// </summary>
    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true,
            (Session["objSystemUser"] as SystemUser).strCompanyIds
        , false, false);
    }
    private void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true,
            (Session["objSystemUser"] as SystemUser).strCompanyIds
        , false, false);
    }
    private void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Designation", drp_Designation, "", true,
            (Session["objSystemUser"] as SystemUser).strCompanyIds
        , false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Location", drp_Location, "", true,
            (Session["objSystemUser"] as SystemUser).strCompanyIds
        , false, false);
    }
    #endregion
    #region MessageBox
    /// <summary>
    /// Messages go to the page label rather than a browser dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Blank text pads with a space. Otherwise Convert.ToChar needs exactly one character and
    /// throws on longer text.
    /// </summary>
    private static char GetPadChar(string text)
    {
        return text == "" ? ' ' : Convert.ToChar(text);
    }
    #endregion

    #region btn_Close_OnClick
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The startup script finds the RadWindow by its client ID and closes it once the client
        // application loads. It then removes its own load handler so it does not run again on
        // later partial loads.
        string windowfunction = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
        "Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", windowfunction, true);
    }
    #endregion
}
