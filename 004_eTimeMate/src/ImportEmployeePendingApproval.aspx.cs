/*
 * Imports a CSV of pending leave and attendance-regularisation entries and approves each one
 * through the data layer. The import button saves the uploaded file under FileUpload_PostedFile
 * with a timestamped name and reads it back. It checks the dates on every data line and collects
 * the rows in a DataTable before anything is approved. ApproveDeclineStatus then walks the table,
 * sending Leave Regularize and CompOff Regularize rows to EmployeeLeaveEntry and all other rows to
 * ApproveDeclineAttRegularize. Every data-layer object is built from the SystemUser in
 * Session["objSystemUser"].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Data;
using System.Data.Common;
using System.IO;

public partial class ImportEmployeePendingApproval : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
    }
    protected void btn_Import_OnClick(object sender, System.EventArgs e)
    {
        try
        {
            ImportEntries();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
            WriteLog(ex.StackTrace);
            // An exception raised while parsing stops before any approval. One raised inside
            // ApproveDeclineStatus leaves the earlier rows already processed.
            MessageBox("Import failed: " + ex.Message);
        }
    }

    private void WriteLog(string Message)
    {
    }

    protected void btn_Close_OnClick(object sender, System.EventArgs e)
    {
        // The startup script closes the ImportDialog RadWindow once the client application loads,
        // then removes its own load handler so it runs only once.
        string sMyScript = @"function f(){$find(""" + ImportDialog.ClientID + @""").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", sMyScript, true);
    }



    private void ImportEntries()
    {

        // Only the first uploaded file is used, and with no file the method does nothing and shows
        // no message.
        if (fleup_Path.UploadedFiles.Count > 0) //We are executing only if 
        {
            UploadedFile objUploadedFile = fleup_Path.UploadedFiles[0];

            string strFileSaveName = objUploadedFile.GetName().Replace(".csv", "");
            // For example, leaves.csv is saved as "leaves_" plus the current time as ddMMyyHHmmss
            // plus ".csv", so repeated uploads of one name get separate files.
            strFileSaveName = strFileSaveName + "_" + System.DateTime.Now.ToString("ddMMyyHHmmss") + ".csv";

            string ImportFilePath = Server.MapPath("FileUpload_PostedFile//" + strFileSaveName);
            objUploadedFile.SaveAs(ImportFilePath, true);
            string Content = System.IO.File.ReadAllText(ImportFilePath);

            // Lines are split on \n only. A trailing \r from Windows line endings stays on the
            // last field and is removed by that field's Trim.
            var lines = Content.Split('\n');

            // The counter i counts non-blank data lines, not file lines, so the line number in an
            // error message and the final total both refer to data rows.
            Int32 i = 0;


            DataTable ContactOrderObject = new DataTable();
            ContactOrderObject.Columns.Add("ApplicationType", typeof(string));
            ContactOrderObject.Columns.Add("EmployeeCode", typeof(string));
            ContactOrderObject.Columns.Add("StrFromDate", typeof(string));
            ContactOrderObject.Columns.Add("StrToDate", typeof(string));
            ContactOrderObject.Columns.Add("LeaveStatus", typeof(string));
            ContactOrderObject.Columns.Add("Remarks", typeof(string));
            ContactOrderObject.Columns.Add("LeaveType", typeof(string));
            ContactOrderObject.Columns.Add("LeaveAppliedBy", typeof(string));
            ContactOrderObject.Columns.Add("LeaveTypeName", typeof(string));
            ContactOrderObject.Columns.Add("EmployeeName", typeof(string));



            foreach (string line in lines)
            {
                // Any line containing "EmployeeCode," is treated as a header and skipped, wherever
                // it appears.
                if (!line.Contains("EmployeeCode,"))
                {
                    if (line.Trim() == "")
                        continue;
                    i = i + 1;
                    // Fields are split on every comma with no quoting, so no field may contain a
                    // comma. The columns must come in the order ApplicationType, EmployeeCode,
                    // EmployeeName, from date, to date, leave type code, status, leave type name,
                    // applied by and remarks. A line with fewer than ten fields throws when
                    // indexed.
                    string[] str = line.Split(',');
                    string ApplicationType = str[0].Trim();
                    string EmployeeCode = str[1].Trim();
                    string EmployeeName = str[2].Trim();
                    string StrFromDate = str[3].Replace("'", "").Trim();
                    string StrToDate = str[4].Replace("'", "").Trim();
                    string LeaveType = str[5].Replace("'", "").Trim();
                    string LeaveStatus = str[6].Replace("'", "").Trim();
                    string LeaveTypeName = str[7].Replace("'", "").Trim();
                    string LeaveAppliedBy = str[8].Replace("'", "").Trim();
                    string Remarks = str[9].Replace("'", "").Trim();

                    // A date passes only with exactly three dash-separated parts and a
                    // four-character first part, so year-first values are accepted and day-first
                    // ones rejected. The digits themselves are not checked. Returning here leaves
                    // the whole file unapproved.
                    if (!StrFromDate.Contains("-") || StrFromDate.Split('-').Length != 3 || StrFromDate.Split('-')[0].Length != 4)
                    {
                        MessageBox("Format should be yyyy-MM-dd line " + i.ToString());
                        return;
                    }
                    if (!StrToDate.Contains("-") || StrToDate.Split('-').Length != 3 || StrToDate.Split('-')[0].Length != 4)
                    {
                        MessageBox("Format should be yyyy-MM-dd line " + i.ToString());
                        return;
                    }

                    // Values are added in the DataTable's column order, which differs from the CSV
                    // field order.
                    ContactOrderObject.Rows.Add(ApplicationType, EmployeeCode, StrFromDate, StrToDate, LeaveStatus, Remarks, LeaveType, LeaveAppliedBy, LeaveTypeName, EmployeeName);
                }



            }

            // Passing 1 approves every row. The total below counts all parsed rows, whatever
            // message each row returned.
            ApproveDeclineStatus(1, ContactOrderObject);

            {
                string strMesage = "Total " + i.ToString() + " Entries Approved Successfully.";
                MessageBox(strMesage);
            }

        }
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Reporting Manager", "");


    }

    private void ApproveDeclineStatus(int IsApproved, DataTable objDataTable)
    {
        string ErrorMessage = "";
        string strEmailMessage = "";
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        foreach (DataRow obj in objDataTable.Rows)
        {
            string ApplicationType = obj["ApplicationType"].ToString();
            string EmployeeCode = obj["EmployeeCode"].ToString();
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string LogDate = obj["StrFromDate"].ToString();
            string LogToDate = obj["StrToDate"].ToString();
            string LeaveType = obj["LeaveType"].ToString();
            string LeaveAppliedBy = obj["LeaveAppliedBy"].ToString();
            string Remarks = obj["Remarks"].ToString();
            string LeaveTypeName = obj["LeaveTypeName"].ToString();
            string EmployeeName = obj["EmployeeName"].ToString();


            WriteLog("ApplicationType-" + ApplicationType + " EmployeeCode " + EmployeeCode + " StrFromDate-" + LogDate);



            // Only these two application types go through leave entries. Every other
            // ApplicationType, including unexpected values, is handled as an attendance
            // regularisation.
            if (ApplicationType == "Leave Regularize" || ApplicationType == "CompOff Regularize")
            {
                LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                WriteLog("ApplicationType-" + ApplicationType + " EmployeeCode " + EmployeeCode + " StrFromDate-" + LogDate + " AND LeaveTypeCode-" + LeaveType);

                // The leave type code and the employee code are resolved to ids. These then locate
                // the existing leave entry for that employee, date range and type, whose id
                // EmployeeLeaveEntry updates.
                string LeaveTypeId = objLeaveTypeDAL.GetLeaveTypeIdByLeaveTypeCode(LeaveType);
                WriteLog("Got Leave Type Code");
                string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);
                WriteLog("Got EmployeeId");
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                var strEmployeeLeaveEntryId = objEmployeeLeaveEntryDAL.GetEmployeeLeaveEntryIdByDateEmployeeIdLeaveTypeId(EmployeeId, LogDate, LogToDate, LeaveTypeId);
                WriteLog("Got RowId");

                string strLeaveStatus = obj["LeaveStatus"].ToString();
                WriteLog("LeaveStatus-" + strLeaveStatus);

                // ApplicableSession is fixed to "All" and manager remarks are empty. EmployeeId
                // must be numeric text or Convert.ToInt32 throws.
                ErrorMessage = EmployeeLeaveEntry(strEmployeeLeaveEntryId, LeaveAppliedBy, Convert.ToInt32(EmployeeId)
                     , LogDate, LogToDate, LeaveTypeId, strLeaveStatus, "All", Remarks, (""), Convert.ToBoolean(IsApproved));


            }
            else
            {

                // DeviceLogId 0 makes the callee add a new manual device log. The LeaveTypeName
                // column is passed as the punch direction, and IsApproved is fixed to 1.
                ErrorMessage = ApproveDeclineAttRegularize(LogDate, 0, Remarks, 1,
                    EmployeeCode, LeaveTypeName, LeaveAppliedBy);

            }


            // Each row's result text is collected one per line, and the line breaks are then
            // turned into HTML breaks.
            strEmailMessage += ErrorMessage + Environment.NewLine;

        }

        strEmailMessage = strEmailMessage.Replace(System.Environment.NewLine, "</br>");



    }



    public string ApproveDeclineAttRegularize(string LogDate, int DeviceLogId, string Remarks, int IsApproved,
        string EmployeeCode, string Direction, string LeaveAppliedBy)
    {

        // Without a SystemUser in session, the user is redirected to LogOff.aspx and an empty
        // result is returned.
        if (!(Session["objSystemUser"] is SystemUser))
        {
            Response.Redirect("LogOff.aspx");
            return "";
        }
        string strEmployeeId = (Session["objSystemUser"] as SystemUser).EmployeeId.ToString();
        SystemUser objSysUser = (Session["objSystemUser"] as SystemUser);

        // A false IsApproved (0) becomes 2, the declined value passed to the data layer, and only
        // 1 is reported as Approved.
        if (!Convert.ToBoolean(IsApproved))
            IsApproved = 2;
        // Remarks longer than 500 characters are cut to their first 490. For example, 600
        // characters become 490, while exactly 500 stay unchanged.
        if (Remarks.Length > 500)
        {
            Remarks = Remarks.Remove(490);
        }

        if (DeviceLogId == 0)
        {
            // Builds a manual device log entry. LogDate must parse with Convert.ToDateTime and is
            // rewritten as yyyy-MM-dd HH:mm, and DownloadDate is the current time. The entry is
            // stored with IsApproved "1" regardless of the parameter, and the applied-by value
            // goes into ManagerRemarks.
            Hashtable htDeviceLogs = new Hashtable();
            htDeviceLogs.Add("DeviceId", 5);
            htDeviceLogs.Add("DownloadDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

            htDeviceLogs.Add("UserId", EmployeeCode);

            htDeviceLogs.Add("LogDate", Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd HH:mm"));
            htDeviceLogs.Add("Direction", Direction);
            htDeviceLogs.Add("AttDirection", Direction);
            htDeviceLogs.Add("WorkCode", "0");
            htDeviceLogs.Add("StatusCode", "0");
            htDeviceLogs.Add("IsApproved", "1");
            htDeviceLogs.Add("alternateattdirection", "");
            htDeviceLogs.Add("Remarks", Remarks);
            htDeviceLogs.Add("ManagerRemarks", LeaveAppliedBy);

            DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            objDeviceDAL.AddDeviceLogsManualEantry(htDeviceLogs);
        }
        else
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

            DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // An existing log is looked up by date and id. The approval or decline is then
            // recorded with the current user's login name and the current time.
            BiometricLogs objBiometricLogs = objDeviceDAL.GetDeviceLogsDetailsByDeviceLogId(LogDate, DeviceLogId.ToString());
            Staff objEmployeeMasterLarge = objEmployeeDAL.
                            GetEmployeeDetailsByEmployeeCodeInDevice(objBiometricLogs.EmployeeCodeInDevice);


            objDeviceDAL.ApproveDeclineAttRegularization(LogDate, DeviceLogId, IsApproved, objSysUser.LoginName, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");

        }

        // For example, IsApproved 1 yields "Attendance Reguralize Approved Successfully.", and 2
        // yields the Declined form.
        return "Attendance Reguralize " + ((IsApproved == 1) ? "Approved" : "Declined") + " Successfully.";

    }



    public string EmployeeLeaveEntry(string EmployeeLeaveEntryId,
        string LeaveAppliedBy, int EmployeeId, string FromDate, string ToDate, string LeaveTypeId, string LeaveStatus,
        string ApplicableSession, string Remarks, string ManagerRemarks, bool IsApproved = true)
    {

        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The bool IsApproved becomes 1 or 0 through Convert.ToInt32, and EmployeeLeaveEntryId
        // must be numeric text. The data layer's result string is returned unchanged and becomes
        // that row's message.
        string strResult = objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView("",
            Convert.ToInt32(EmployeeLeaveEntryId), Convert.ToInt32(EmployeeId), LeaveTypeId.ToString(), FromDate, ToDate,
            LeaveStatus, Remarks, ApplicableSession, Convert.ToInt32(IsApproved), ManagerRemarks, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            0, "", "");
        return strResult;
    }
}
