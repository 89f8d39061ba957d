/*
 * Takes an uploaded comma-separated file and either writes attendance override records or adds
 * manual device punch logs, depending on which button is clicked. Both handlers save the first
 * uploaded file under the upload folder through GetUploadPath, read it whole, split it on newlines
 * and skip the header row and blank rows. For overrides, the dates in column 1 are checked first.
 * Then each row's employee is looked up, and OverrideAttendanceEntry works out durations, overtime
 * and late and early minutes against the shift and saves the record. Per-row failures travel back
 * through the shared OverrideError field, and the totals and errors end in one RadAlert through
 * MessageBox.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq;
using Telerik.Web.UI;
using System.Globalization;
using eTimeMate_Library;

public partial class ImportEmployeeAttendanceOverride : System.Web.UI.Page
{
    /// <summary>
    /// Error channel between the import loop and OverrideAttendanceEntry: the loop clears it before
    /// each call, and an empty value afterwards counts the row as imported.
    /// </summary>
    private string OverrideError = "";

    #region PageLoadEvents
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeeAttendanceEntries();
    }
    /// <summary>
    /// Reads rows as EmployeeCode, AttendanceDate, ShiftCode, InTime, OutTime, StatusCode. Rows
    /// with fewer than six fields throw on indexing and end the whole import. Nothing happens when
    /// no file was uploaded.
    /// </summary>
    private void ImportEmployeeAttendanceEntries()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            string uploadPath = GetUploadPath(file);
            file.SaveAs(uploadPath, true);
            string text = File.ReadAllText(uploadPath);
            // Splitting only on '\n' leaves a trailing '\r' on CRLF rows. The Trim calls on each
            // field remove it before the values are used.
            string[] strRow = text.Split('\n');
            CultureInfo CI = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            CI.DateTimeFormat.ShortDatePattern = "";
            StringBuilder RequiredFieldErrorString = new StringBuilder();
            int Count = 0;

            // Validates column index 1 of every row as a yyyy-MM-dd style date. Any returned text
            // stops the import before a single row is written, so the file is either fully
            // date-checked or not touched.
            string strValidateDateFormat = eTimeMate_Library.CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(strRow, new int[] { 1 });
            strValidateDateFormat = strValidateDateFormat.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(strValidateDateFormat))
            {
                MessageBox(strValidateDateFormat);
                return;
            }

            foreach (string rows in strRow)
            {
                // The header is detected by the substring "EmployeeCode," anywhere in the row, and
                // whitespace-only lines are skipped.
                if (!rows.Contains("EmployeeCode,") && rows.Trim() != "")
                {
                    string[] row = rows.Split(',');
                    string ErrorString = string.Empty;
                    eTimeMate_Library.Data_Access_Layler.EmployeeDAL EmployeeDALObj = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
                    string EmployeeCode = EmployeeDALObj.GetEmployeeCodeInDeviceByEmployeeCode(row[0]);
                    // An empty code means the employee is unknown. The row is reported and not
                    // counted, and OverrideAttendanceEntry is not called for it.
                    if (EmployeeCode == "")
                    {
                        RequiredFieldErrorString.AppendLine("Employee " + Convert.ToString(row[0]) + " is not exists");
                    }
                    else
                    {
                        OverrideError = "";
                        OverrideAttendanceEntry(row[0].Trim(), row[1].Trim(), row[2].Trim(), row[3].Trim(), row[4].Trim(), row[5].Trim());
                        if (OverrideError == "")
                        {
                            Count++;
                        }
                        else
                        {
                            RequiredFieldErrorString.AppendLine(OverrideError);
                        }
                    }
                }
            }
            // The summary always states the imported count. Collected errors are appended only
            // when at least one row failed.
            if (RequiredFieldErrorString.ToString().Trim() != "")
            {
                MessageBox("Total " + Count.ToString() + "  Entries Imported Successfully and below error occured for the remaining Entries" + Environment.NewLine + Environment.NewLine + RequiredFieldErrorString.ToString().Trim());
            }
            else
            {
                MessageBox("Total " + Count.ToString() + "  Entries Imported Successfully.");
            }
        }
    }
    /// <summary>
    /// Builds one attendance record from a row's text fields and saves it through AttendanceLogDAL.
    /// Early returns set OverrideError to tell the caller the row failed; a normal return leaves
    /// the field empty.
    /// </summary>
    private void OverrideAttendanceEntry(string EmployeeCode, string AttendanceDate, string ShiftCode, string InTime, string OutTime, string StatusCode)
    {
        InTime = InTime.Replace("�", "").Trim();
        OutTime = OutTime.Replace("�", "").Trim();

        // The values are kept as they came from the file, before the date prefix and next-day
        // adjustments below, and are stored on the record as the Excel fields.
        string ExcelShiftCode = ShiftCode;
        string ExcelInTime = InTime;
        string ExcelOutTime = OutTime;
        string ExcelStatusCode = StatusCode;

        eTimeMate_Library.Data_Access_Layler.EmployeeDAL EmployeeDALObj = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.Data_Access_Layler.ShiftDAL ShiftDALObj = new eTimeMate_Library.Data_Access_Layler.ShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string EmployeeId = EmployeeDALObj.GetEmployeeIdByEmployeeCode(EmployeeCode);
        int ShiftId = ShiftDALObj.GetShiftIdByShiftCode(ShiftCode);
        eTimeMate_Library.ClassObj.Shift ShiftObj = ShiftDALObj.GetShiftDetails(Convert.ToInt32(ShiftId), "");
        // A ShiftId of 0 from GetShiftDetails is treated as shift not found, and the row fails
        // with no save.
        if (ShiftObj.ShiftId == 0)
        {
            OverrideError = "Shift " + ShiftCode + " is not exists for Employee " + EmployeeCode + " on " + AttendanceDate;
            return;
        }
        string ShiftBeginTime = AttendanceDate + " " + ShiftObj.BeginTime;
        string ShiftEndTime = AttendanceDate + " " + ShiftObj.EndTime;

        // A shift whose end clock time is earlier than its begin time crosses midnight, so its end
        // moves to the next day. For example, 22:00 to 06:00 becomes an 8-hour shift of 480
        // minutes instead of a negative span.
        if (Convert.ToDateTime(ShiftBeginTime) > Convert.ToDateTime(ShiftEndTime))
        {
            ShiftEndTime = Convert.ToDateTime(ShiftEndTime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
        }


        InTime = InTime.Replace(".", "");
        OutTime = OutTime.Replace(".", "");
        // For present rows, a time of 00:00 counts as a missing punch and fails the row.
        if (StatusCode.Equals("P"))
        {
            if (InTime == "00:00" || OutTime == "00:00")
            {
                OverrideError = "In/Out time is required for Employee " + EmployeeCode + " on " + AttendanceDate;
                return;
            }
        }

        // Values of eight characters or fewer are taken as a bare time such as "09:00" or
        // "09:00:00" and get the attendance date prefixed. Longer values are assumed to already
        // carry a date. Only InTime's length decides this for both times.
        if (InTime.Length <= 8)
        {
            InTime = AttendanceDate + " " + InTime;
            OutTime = AttendanceDate + " " + OutTime;
        }

        // A punch-out earlier than the punch-in is taken as the next day. For example, in at 22:00
        // and out at 06:00 gives a span of 480 minutes.
        if (Convert.ToDateTime(InTime) > Convert.ToDateTime(OutTime))
        {
            OutTime = Convert.ToDateTime(OutTime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
        }

        double Present = 0;
        double Absent = 0;
        int Holiday = 0;
        int WeeklyOff = 0;
        int IsonSpecialOff = 0;

        // Sets the day fractions for each status. ½P splits the day 0.5 present and 0.5 absent.
        // Unmatched codes leave every flag at zero.
        if (StatusCode.Equals("P"))
        {
            Present = 1.00;
            Absent = 0.0;
            Holiday = 0;
            WeeklyOff = 0;
            IsonSpecialOff = 0;
        }
        else if (StatusCode.Equals("½P"))
        {
            Present = 0.5;
            Absent = 0.5;
            Holiday = 0;
            WeeklyOff = 0;
            IsonSpecialOff = 0;
        }
        else if (StatusCode.Equals("A"))
        {
            Present = 0;
            Absent = 1;
            Holiday = 0;
            WeeklyOff = 0;
            IsonSpecialOff = 0;
        }
        else if (StatusCode.Equals("WO"))
        {
            Present = 0;
            Absent = 0;
            Holiday = 0;
            WeeklyOff = 1;
            IsonSpecialOff = 0;
        }
        else if (StatusCode.Equals("HO"))
        {
            Present = 0;
            Absent = 0;
            Holiday = 1;
            WeeklyOff = 0;
            IsonSpecialOff = 0;
        }

        int LateGoing = 0;
        int EarlyComing = 0;

        int TotalDuration = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Minute, InTime, OutTime);
        int ComparedDuration = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Minute, ShiftBeginTime, ShiftEndTime);
        int FinalDuration = TotalDuration;
        int OTMinutes = 0;
        string strPunchRecords = "";

        // Worked time is capped at the shift length and the excess becomes overtime. For example,
        // with a 09:00–18:00 shift (540 min) and punches at 08:30–19:00 (630 min), FinalDuration
        // is 540 and OTMinutes is 90.
        if (TotalDuration > ComparedDuration)
        {
            FinalDuration = ComparedDuration;
            OTMinutes = TotalDuration - ComparedDuration;
        }
        // Late and early minutes and the punch text are only worked out when there is a positive
        // punch span. Otherwise they stay 0 and empty.
        if (TotalDuration > 0)
        {
            if (Convert.ToDateTime(InTime) > Convert.ToDateTime(ShiftBeginTime))
            {
                // Holds the minutes the punch-in falls after the shift begin. For example, shift
                // 09:00 with punch 09:20 gives 20.
                LateGoing = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Minute, ShiftBeginTime, InTime);
            }
            if (Convert.ToDateTime(OutTime) < Convert.ToDateTime(ShiftEndTime))
            {
                // Holds the minutes the punch-out falls before the shift end. For example, shift
                // end 18:00 with punch 17:45 gives 15.
                EarlyComing = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Minute, OutTime, ShiftEndTime);
            }
            strPunchRecords = Convert.ToDateTime(InTime).ToString("HH:mm") + "(in)," + Convert.ToDateTime(OutTime).ToString("HH:mm") + "(out)";
        }

        eTimeMate_Library.ClassObj.ProcessAttLogs objProcessAttLogs = new eTimeMate_Library.ClassObj.ProcessAttLogs();
        objProcessAttLogs.ProcessAttDate = AttendanceDate;
        objProcessAttLogs.EmployeeId = Convert.ToInt32(EmployeeId);
        objProcessAttLogs.LateAppearBy = LateGoing;
        objProcessAttLogs.EarlyDepartureBy = EarlyComing;
        objProcessAttLogs.WorkingHours = FinalDuration;
        objProcessAttLogs.TotalDuration = TotalDuration;
        objProcessAttLogs.OverTimeE = OTMinutes;
        objProcessAttLogs.OverTime = OTMinutes;
        objProcessAttLogs.ShiftId = (int)Convert.ToInt16(ShiftId);
        objProcessAttLogs.BeginTime = Convert.ToDateTime(ShiftBeginTime).ToString("HH:mm");
        objProcessAttLogs.EndTime = Convert.ToDateTime(ShiftEndTime).ToString("HH:mm");
        objProcessAttLogs.PunchOutTime = Convert.ToDateTime(OutTime).ToString("HH:mm");
        objProcessAttLogs.PunchInTime = Convert.ToDateTime(InTime).ToString("HH:mm");
        objProcessAttLogs.InTimeDateTime = Convert.ToDateTime(InTime).ToString("yyyy-MM-dd HH:mm");
        objProcessAttLogs.OutTimeDateTime = Convert.ToDateTime(OutTime).ToString("yyyy-MM-dd HH:mm");
        objProcessAttLogs.Status = StatusCode;
        objProcessAttLogs.StatusCode = StatusCode;
        objProcessAttLogs.Present = Present;
        objProcessAttLogs.Absent = Absent;
        objProcessAttLogs.Holiday = Holiday;
        objProcessAttLogs.WeeklyOff = WeeklyOff;
        objProcessAttLogs.IsonSpecialOff = IsonSpecialOff;

        // Marks the record as a preserved override.
        objProcessAttLogs.IsPreserveAttendance = 1;
        objProcessAttLogs.PreserveRemarks = "";

        objProcessAttLogs.ReportPunchRecords = strPunchRecords;
        objProcessAttLogs.PunchRecords = strPunchRecords;

        objProcessAttLogs.OverTimeHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(OTMinutes));
        objProcessAttLogs.DurationHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(FinalDuration));
        objProcessAttLogs.TotalDurationInHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(TotalDuration));
        objProcessAttLogs.LateGoingInHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(LateGoing));
        objProcessAttLogs.EarlyComingInHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(EarlyComing));
        objProcessAttLogs.AttendanceDateStr = Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy");

        objProcessAttLogs.LeaveType = "";
        objProcessAttLogs.LeaveTypeId = 0;
        objProcessAttLogs.LeaveTypeId2 = 0;
        objProcessAttLogs.LeaveStatus = "0";
        objProcessAttLogs.LeaveStatus2 = "0";

        objProcessAttLogs.Remarks = "";

        objProcessAttLogs.IsOnCompOff = 0;
        objProcessAttLogs.IsOnLeave = 0;

        objProcessAttLogs.ExcelShiftCode = ExcelShiftCode;
        objProcessAttLogs.ExcelInTime = ExcelInTime;
        objProcessAttLogs.ExcelOutTime = ExcelOutTime;
        objProcessAttLogs.ExcelStatusCode = ExcelStatusCode;

        // Only P, A and ½P reach the save. WO, HO and any other code end here with a row error,
        // and an alert is raised as well.
        if (objProcessAttLogs.StatusCode != "P" && objProcessAttLogs.StatusCode != "A" && objProcessAttLogs.StatusCode != "½P")
        {
            MessageBox("Possible Status code for Attendance Override is P,A,½P");
            OverrideError = "Invalid Status code " + StatusCode + " for Employee " + EmployeeCode + " on " + AttendanceDate;
            return;
        }

        eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL AttendanceLogDALObj = new eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        AttendanceLogDALObj.EmployeeAttendanceOverrideFromExcel(objProcessAttLogs);
    }

    /// <summary>
    /// Formats whole minutes as HH:mm. The double is rounded to an integer first. For example, 125
    /// gives hour 2 and remainder 125 − 120 = 5, so "02:05". A value of 7 gives "00:07" and 45
    /// gives "00:45". Hours are only padded to two digits, so 1500 gives "25:00".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string strTotalDuration = "";
        Int64 minuteInInt = Convert.ToInt64(minuteInDouble);
        if (minuteInInt >= 60)
        {
            Int64 hourInInt = minuteInInt / 60; //getting number of hours
            strTotalDuration = hourInInt.ToString().PadLeft(2, '0') + ":" + (minuteInInt - ((minuteInInt / 60) * 60)).ToString().PadLeft(2, '0');
        }
        else
        {
            if (minuteInInt < 10)
            {
                strTotalDuration = "00:0" + minuteInInt.ToString();
            }
            else
            {
                strTotalDuration = "00:" + minuteInInt.ToString();
            }
        }
        return strTotalDuration;
    }
    /// <summary>
    /// Reads rows as EmployeeCode, LogDate, DeviceName and inserts one manual device log per row.
    /// The date is parsed with the current culture. There is no per-row error capture, so a bad row
    /// throws and stops the loop. Every row that reaches the insert is counted.
    /// </summary>
    protected void ImportDeviceLogs_OnClick(object sender, EventArgs e)
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            string uploadPath = GetUploadPath(file);
            file.SaveAs(uploadPath, true);
            string text = File.ReadAllText(uploadPath);
            string[] strRow = text.Split('\n');
            int Count = 0;
            foreach (string rows in strRow)
            {
                if (!rows.Contains("EmployeeCode,") && rows.Trim() != "")
                {
                    string[] row = rows.Split(',');
                    string EmployeeCode = row[0].Trim();
                    string LogDate = Convert.ToDateTime(row[1]).ToString("yyyy-MM-dd HH:mm:ss");
                    string DeviceName = row[2].Trim();

                    eTimeMate_Library.Data_Access_Layler.DeviceDAL DeviceDALObj = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
                    string DeviceId = DeviceDALObj.GetDeviceIdByDeviceSName(DeviceName);
                    // Builds the key/value set the manual-entry insert takes. The employee code
                    // goes in as UserId, and the download date is the current server time to the
                    // minute.
                    Hashtable htbl = new Hashtable();
                    htbl.Add("DeviceId", DeviceId);
                    htbl.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    htbl.Add("UserId", EmployeeCode);
                    htbl.Add("LogDate", LogDate);
                    htbl.Add("Direction", "");
                    htbl.Add("AttDirection", "");
                    htbl.Add("WorkCode", "0");
                    htbl.Add("StatusCode", "0");
                    htbl.Add("IsApproved", "1");
                    htbl.Add("alternateattdirection", "");
                    htbl.Add("Remarks", "");

                    eTimeMate_Library.Data_Access_Layler.DeviceDAL objDeviceDAL = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
                    objDeviceDAL.AddDeviceLogsManualEantry(htbl);
                    Count++;
                }
            }
            MessageBox("Total " + Count.ToString() + " Manual Entries Imported Successfully.");
        }
    }
    /// <summary>
    /// Keeps only the file-name part of the uploaded name and combines it with the upload folder.
    /// It throws HTTP 400 if the resolved path falls outside that folder or names the folder
    /// itself, for example when the name is empty. The existing file is overwritten by the callers'
    /// SaveAs.
    /// </summary>
    private string GetUploadPath(UploadedFile file)
    {
        string baseDir = Path.GetFullPath(Server.MapPath("FileUpload_PostedFile//"));
        string basePrefix = baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Path.Combine(baseDir, Path.GetFileName(file.GetName())));
        if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase) || fullPath.Length == basePrefix.Length)
        {
            throw new HttpException(400, "Invalid file name.");
        }
        return fullPath;
    }
    private void MessageBox(string str)
    {
        // Newlines become HTML line breaks for the alert. Text already using "</br>" from the date
        // check passes through unchanged.
        str = str.Replace(Environment.NewLine, ".</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee Manual Entries", "");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Registers a one-shot client load handler that closes ImportDialog and then unhooks
        // itself, so it runs only once after the postback.
        String script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        //adding the script at the end of the page
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
