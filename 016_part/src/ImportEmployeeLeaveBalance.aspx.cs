/*
 * Imports and exports per-employee leave balances for a chosen year as comma-separated text. On
 * import, the upload is saved as a .csv file and its header row is turned into a list of leave
 * type IDs that lines up with the file's columns. Each data row is matched to a known employee,
 * and each leave column is written through the leave entry DAL. On export, one column per leave
 * type is built in the same EmployeeCode,EmployeeName,codes layout, so an exported file can be
 * edited and imported again. The file is written to disk and the client is sent to the shared
 * Excel export report page, which is passed the file details through session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;


public partial class ImportEmployeeLeaveBalance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The year list is filled only on the first request, so the year the user picks survives
        // postbacks and is the one read at import and export time.
        if (!IsPostBack)
        {
            CommonFunction.LoadYear(ref drp_Year);
        }
    }
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesLeaveBalance();
    }
    /// <summary>
    /// This Method is used to Import Employees Leave Balance in eTimeMate.
    /// </summary>
    private void ImportEmployeesLeaveBalance()
    {
        int TotalEmployeesLeaveImported = 0;
        // When nothing was uploaded, the method does nothing and shows no message.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile File = fleup_Path.UploadedFiles[0];
            // Whatever the uploaded extension, the file is stored as .csv, and a file of the same
            // name is overwritten.
            string strSavedFileName = Path.ChangeExtension(Path.GetFileName(File.GetName()), ".csv");
            string strSavedFilePath = Server.MapPath("FileUpload_PostedFile//" + strSavedFileName);
            File.SaveAs(strSavedFilePath, true);
            string text = System.IO.File.ReadAllText(strSavedFilePath);
            DataGridDAL objDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
           DataTable dtEmployee = objDAL.getDataGridRecords("Employee", "", "", "", "");
           // The primary key and the sort on EmployeeId are both needed for dataview1.Find below,
           // which searches only on the sort column and returns -1 when the ID is absent.
           dtEmployee.PrimaryKey = new DataColumn[] { dtEmployee.Columns["EmployeeId"] };
              DataView dataview1 = new DataView(dtEmployee);
           dataview1.Sort = "EmployeeId";

            LeaveTypeDAL missedPunchRequestTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

            string[] arr = text.Split('\n');
            // strInsertColumns is kept in the same positions as the CSV columns, so splitting it
            // by comma gives the leave type ID for column i. For example, the header
            // "EmployeeCode,EmployeeName,CL,SL" becomes "EmployeeCode,EmployeeName,<CL id>,<SL
            // id>,".
            string strInsertColumns = "EmployeeCode,EmployeeName,";
            string[] strHeaderCols = arr[0].Split(',');
            foreach (string column in strHeaderCols)
            {
                if (column != "EmployeeCode" && column != "EmployeeName")
                {
                    string ID = "";
                    // The header's last cell carries the \r from a Windows line ending, so it is
                    // stripped before the code lookup.
                    ID = missedPunchRequestTypeDAL.GetLeaveTypeIdByLeaveTypeCode(column.Replace("\r",""));
                    strInsertColumns = strInsertColumns + ID + ",";
                }
               
            }
            foreach (string singleRow in arr)
            {
                // This skips the header row, blank lines and a row made only of seven commas.
                if (!singleRow.Contains("EmployeeCode,") && singleRow.Trim() != "" && singleRow.Trim() != ",,,,,,,")
                {
                    var strCols = singleRow.Split(',');
                    string EmployeeCode = strCols[0].ToString();
                    bool issc = CommonFunction.IsContainsSpecialCharacter(singleRow.ToLower());
                    // Finding a special character anywhere in the row ends the whole import here.
                    // Rows already written stay written, and the total message is not shown.
                    if (issc == true)
                    {
                        MessageBox("Employee Code - " + strCols[0].ToString() + " Contains Special character. Special characters are not allowed due to security reason.");
                        return;
                    }
                    if (EmployeeCode.Trim() != "")
                    {
                        string EmployeeName = strCols[1].ToString().Trim();

                        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                        string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);
                        int iEmployeeId = Convert.ToInt32(EmployeeId);
                        // A row is imported only if its code resolves to a positive ID that is
                        // also in the Employee grid records loaded above.
                        if (iEmployeeId > 0)
                        {
                            int RowIndex = dataview1.Find(iEmployeeId);
                            if (RowIndex !=-1)
                            {
                                // The loop starts at 2 because columns 0 and 1 are the code and
                                // name.
                                for (int i = 2; i < strCols.Length; i++)
                                {
                                    string strLatestInsertColumn = strInsertColumns.Split(',')[i].ToString();
                                    double strLeaveBalance = 0;
                                    try
                                    {
                                        string tempLeaveBalance = strCols[i].ToString().Trim().Replace("\r", "").Replace("�", "");
                                        // A cell that cannot be parsed, such as an empty one,
                                        // leaves the balance at 0 instead of stopping the row.
                                        strLeaveBalance = Convert.ToDouble(tempLeaveBalance);
                                    }
                                    catch (Exception ex)
                                    { }

                                    // With full upload checked, the file value is taken as the
                                    // yearly entitlement, and leave already used this year is
                                    // subtracted. For example, a file value of 12 with 3 recorded
                                    // days stores 9.
                                    if (chk_IsUploadFull.Checked == true)
                                    {
                                        EmployeeLeaveEntryDAL objLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                                        double leaveCount = objLeaveEntryDAL.GetEmployeeLeaveEntryCountByYear(iEmployeeId.ToString(), strLatestInsertColumn.ToString(), drp_Year.Text);
                                        strLeaveBalance = strLeaveBalance - leaveCount;
                                    }
                                    
                                    
                                    
                                    // Columns whose header gave no leave type ID, or the ID "0",
                                    // are skipped.
                                    if (string.IsNullOrWhiteSpace(strLatestInsertColumn) == false && strLatestInsertColumn != "0")
                                    {
                                        objEmployeeLeaveEntryDAL.ImportEmployeeLeaveBalanceByEmployeeId(iEmployeeId.ToString(), strLatestInsertColumn, strLeaveBalance, drp_Year.Text, chk_IsOverride.Checked, true);
                                      
                                    }
                                }



                                // The count goes up once per matched employee, even if none of the
                                // employee's columns were written.
                                TotalEmployeesLeaveImported++;

                            }
                        }
                    }
                }
            }

            MessageBox("Total " + TotalEmployeesLeaveImported.ToString() + " Employees Leave Balance Imported Successfully.");


        }
    }
    /// <summary>
    /// This method is used to show alert box message.
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str)
    {
        lbl_msg.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The client script closes the RadWindow after the next client load, then unhooks itself
        // so later partial loads do not close it again.
        string strScript = "function f(){$find(\"" + RadWindow_ImportLeaves.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", strScript, true);
    }
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        
        ExportEmployeesLeaveBalance();
    }

    /// <summary>
    /// This Method is used to export file of Employees with their Leave Balance for each Leave Type.
    /// </summary>
    public void ExportEmployeesLeaveBalance()
    {
        EmployeeDAL objDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        LeaveTypeDAL missedPunchRequestTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        System.Text.StringBuilder MsgString = new System.Text.StringBuilder();
        string strReportColumns = "";
        strReportColumns += "EmployeeCode,EmployeeName,";
        List<string> objEmployeeCodeNames = objDAL.GetDistinctEmployeeIds();
        // Each entry has the form "id$code"; the code goes to the header and the id to the balance
        // lookup, in the same order for both.
        List<string> LeaveTypeIds = missedPunchRequestTypeDAL.GetLeaveTypeswithLeaveTypecodes("LeaveTypeId>2");
        foreach (string shiftPatternName in LeaveTypeIds)
        {
            string[] itemIDs = shiftPatternName.Split('$');
            string LeaveTypeCode = itemIDs[1];
            strReportColumns = strReportColumns + LeaveTypeCode + ",";
        }
        // This drops the trailing comma left by the loop; data rows are trimmed the same way.
        strReportColumns = strReportColumns.Remove(strReportColumns.LastIndexOf(','));
        MsgString.AppendLine(strReportColumns);
        int count = 0;
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The attendance year start date from master settings is passed to every balance lookup
        // with the selected year.
        DateTime YearStartDate = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));
        foreach (string iEmployeeId in objEmployeeCodeNames)
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The DAL returns "code$name", which is split on '$'.
            string objEmployeeCodeName = objEmployeeDAL.GetEmployeeCodeWithNameDolorSepratedByEmployeeId(iEmployeeId.ToString());
            string EmployeeCode = objEmployeeCodeName.Split('$')[0].ToString();
            string EmployeeName = objEmployeeCodeName.Split('$')[1].ToString();

            objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string strLineValues = "";
            strLineValues = strLineValues + EmployeeCode + "," + EmployeeName + ",";
            foreach (string leaveTypeId in LeaveTypeIds)
            {
                string[] itemIDs = leaveTypeId.Split('$');
                string LeaveTypeID = itemIDs[0];
                string strLeaveBalance = "";
                strLeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(iEmployeeId, LeaveTypeID, drp_Year.SelectedValue.ToString(), YearStartDate).ToString();
                strLineValues = strLineValues + strLeaveBalance + ",";
            }
            strLineValues = strLineValues.Remove(strLineValues.LastIndexOf(','));
            MsgString.AppendLine(strLineValues);

            count = count + 1;
        }
        // The name is stamped to the second, and any existing file of that name is deleted before
        // writing.
        string filename = "EmployeeLeaveBalance_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + filename))
        {
            File.Delete(Server.MapPath("FileUpload_PostedFile//") + filename);
        }
        
        
        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + filename, MsgString.ToString());

        ExcelExportReportClass objExcelExportReportClass = new ExcelExportReportClass();
        objExcelExportReportClass.ExcelFilePath = "~/FileUpload_PostedFile/" + filename;
        objExcelExportReportClass.ExcelFileName = filename;
        // The report page reads this session object to serve the file, and the response script
        // sends the browser there after the AJAX request.
        Session["objExcelExportReportClass"] = objExcelExportReportClass;
        RadAjaxPanel1.ResponseScripts.Add("window.location.href = 'Reports/ExcelExportReport.aspx'");
    }

}
