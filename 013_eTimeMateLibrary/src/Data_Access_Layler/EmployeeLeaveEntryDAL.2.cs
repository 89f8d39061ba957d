using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        /// <summary>
        /// Imports leave rows from a CSV file. The columns are code, status, leave type code, from,
        /// to, approved, contact, remarks, and a session value in column 9. It returns the count
        /// saved plus the error lines joined with "&lt;/br&gt;".
        /// </summary>
        public Tuple<int, String> ImportEmpoyeeLeaveEntries(String path, string LastModifiedBy, bool IsUpdateValue)
        {

            string[] records = File.ReadAllText(path).Split('\n');
            int i = 0;
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL;
            StringBuilder sb = new StringBuilder();
            SettingsDAL sdObjSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsAllowRHOImport = sdObjSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAllowRHOImport", "");
            int InsertCount_Counter = 0 ;


            // Columns 3 and 4 are date-checked for the whole file first. Any bad date stops the
            // import before a single row is saved.
            String DatesError = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(records, new int[] { 3, 4 });

            DatesError = DatesError.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(DatesError))
            {
                return new Tuple<int, string>(0, DatesError);
            }

            foreach (String record in records)
            {
                // Skips the header line and blank lines. Because the file is split on '\n', a
                // trailing '\r' stays on the last field of each row.
                if (record.Contains("EmployeeCode,") || record.Trim() == "")
                {
                    continue;
                }
                i++;
                string[] records1 = record.Split(',');
                string strErrorValue = string.Empty;
                objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

                String LeaveStatus = Convert.ToString(records1[1]);
                String FromDate = Convert.ToDateTime(records1[3]).ToString("yyyy-MM-dd");
                String ToDate = Convert.ToDateTime(records1[4]).ToString("yyyy-MM-dd");
                int IsApproved = Convert.ToInt32(Convert.ToBoolean(records1[5]));
                String strRemarks = Convert.ToString(records1[7]);
                String strContactNumber = Convert.ToString(records1[6]);

                // Spaces are removed from column 9, and it is passed as ApplicableSession.
                String IsAutoDeduct = records1[9].Trim().Replace(" ", "");
                Convert.ToBoolean(records1[5]);
                string EmployeeCode = Convert.ToString(records1[0].Trim());
                Staff RecordObjStaff = objEmployeeDAL.GetEmployeeDetailsByEmployeeCode(EmployeeCode);

                if (RecordObjStaff.StaffId == 0)
                { sb.AppendLine("Employee " + Convert.ToString(records1[0]) + " is not exists"); }
                else
                {
                    string EmpId = RecordObjStaff.StaffId.ToString();
                    LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
                    LeaveType objLeaveType = objLeaveTypeDAL.GetLeaveTypeDetailsByLeaveTypecode(records1[2].ToString().Trim());
                    if (objLeaveType.LeaveTypeId == 0)
                    {
                        sb.AppendLine("Leave Type " + records1[2].ToString() + " is not exists for EmployeeCode-" + EmployeeCode);
                    }
                    else
                    {

                        // Comp-off rows must go through ImportCompoffDetails, so they are reported
                        // and skipped here.
                        if (objLeaveType.LeaveTypeId == GetCoffLeaveLeaveTypeId())
                        {
                            sb.AppendLine("Compoff Leave Cannot be imported.");
                            continue;
                        }
                        // Leave type id 1 is imported only when the IsAllowRHOImport setting is
                        // on.
                        if (objLeaveType.LeaveTypeId == 1 && !IsAllowRHOImport)
                        {
                            sb.AppendLine("RHO Leave Cannot be imported.");
                            continue;
                        }

                        // Column 5 is parsed as a boolean and becomes 1 or 0 for IsApproved. The
                        // entry id is 0, so every row is treated as a new application.
                        strErrorValue = objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView("", 0, Convert.ToInt32(EmpId), objLeaveType.LeaveTypeId.ToString(), FromDate, ToDate, LeaveStatus, strRemarks, IsAutoDeduct, Convert.ToInt16(IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, "", strContactNumber);
                        if (strErrorValue.Contains("Success"))
                        {
                            objLoggingManagement.InserLog(" ImportEmpoyeeLeaveEntries for EmployeeId" + EmpId + " and LeaveDate=" + FromDate + " and ToDate=" + ToDate, EmpId, "0", "");
                            InsertCount_Counter++;
                        }
                        else
                        {
                            sb.AppendLine("" + strErrorValue + " for EmployeeCode - " + EmployeeCode + "");
                        }
                    }
                }
            }
            return new Tuple<int, string>(InsertCount_Counter, sb.ToString().Replace("\r\n", "</br>"));
        }

        /// <summary>
        /// Imports comp-off rows. Column 2 is the day off, column 3 is passed as the status, column
        /// 4 is the worked date, and column 5 is also passed on. Each row's result message is
        /// appended as it comes, whether it succeeded or failed.
        /// </summary>
        public string ImportCompoffDetails(String path)
        {
            string[] records = File.ReadAllText(path).Split('\n');
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            ci.DateTimeFormat.ShortDatePattern = "";
            StringBuilder sb = new StringBuilder();
            string DatesError = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(records, new int[] { 2, 4 });

            DatesError = DatesError.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(DatesError))
            {
                return DatesError;
            }
            foreach (String record in records)
            {
                if (record.Contains("EmployeeCode,") || record.Trim() == "")
                {
                    continue;
                }
                string[] records1 = record.Split(',');
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                string EmpId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(records1[0].Trim());
                string strLeaveDate = Convert.ToDateTime(records1[2]).ToString("yyyy-MM-dd");
                if (EmpId == "")
                { sb.AppendLine("Employee " + Convert.ToString(records1[0]) + " is not exists"); }
                else
                {
                    // The balance is read for the leave year containing the day off, not the
                    // worked day.
                    int LeaveYear = GetLeaveYearAsPerFromDate(strLeaveDate, "");
                    decimal EmployeeCurrentLeaveBalance = getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmpId, GetCoffLeaveLeaveTypeId().ToString(), LeaveYear.ToString(), "");
                    string strRtnValue = this.ApplyCompOff_Click(EmpId, GetCoffLeaveLeaveTypeId().ToString(), strLeaveDate, strLeaveDate, records1[3], EmployeeCurrentLeaveBalance.ToString(), records1[5], Convert.ToDateTime(records1[4]).ToString("yyyy-MM-dd"), 1, "All");
                    sb.AppendLine(strRtnValue);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Breaks FromDate..ToDate into leave segments that stop before each weekly off or
        /// mandatory holiday. Each entry is "start,end" in yyyy-MM-dd. Example: Mon 1 to Sun 7 with
        /// a Saturday weekly off gives "Mon 1,Fri 5" on reaching Saturday. A segment still open
        /// after ToDate is never added, so the tail after the last off day is not returned.
        /// </summary>
        public ArrayList SplitDateWithWOAndHO(string EmployeeId, DateTime FromDate, DateTime ToDate)
        {
            string WOSat = "";
            string HOSat = "";

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            Staff CurrentStaff = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
            DataTable dtWeeklyOffDetails = objEmployeeDAL.WeeklyOff1AndWeeklyOff2Day(EmployeeId);
            // First pass only collects off days into comma-joined strings. It needs at least one
            // weekly-off row; with no row, no day is marked and the result is empty.
            for (DateTime date = FromDate; date <= ToDate; date = date.AddDays(1))
            {
                if (dtWeeklyOffDetails.Rows.Count > 0)
                {

                    DataRow dr = dtWeeklyOffDetails.Rows[0];
                    string WeeklyOff1Day = dr["WeeklyOff1Day"].ToString();
                    string WeeklyOff2Day = dr["WeeklyOff2Day"].ToString();
                    string WeeklyOff2Days = dr["WeeklyOff2days"].ToString();

                    if (Convert.ToBoolean(dr["IsWeeklyOff1"]))
                    {
                        if (date.DayOfWeek.ToString() == WeeklyOff1Day)
                        {
                            WOSat = WOSat + date.ToString("yyyy-MM-dd") + ",";
                            // A day already counted as a weekly off is not also checked against
                            // holidays.
                            continue;
                        }
                    }
                    if (Convert.ToBoolean(dr["IsWeeklyOff2"]))
                    {
                        // The second weekly off applies only in listed weeks of the month. The
                        // week number comes from the day of month, so the 9th is week "2" whatever
                        // weekday the month starts on.
                        if (date.DayOfWeek.ToString() == WeeklyOff2Day && WeeklyOff2Days.Contains(GetDateForWeekDay(date)))
                        {
                            WOSat = WOSat + date.ToString("yyyy-MM-dd") + ",";
                            continue;
                        }
                    }
                    string Query = "Select HolidayId from Holidays where HolidayDate=#" + date.ToString("yyyy-MM-dd") + "# and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + CurrentStaff.BranchId.ToString() + ") and HolidayGroupId=" + CurrentStaff.HolidayGroup.ToString();
                    if (eTime_ExecuteScalarInt(Query,"") > 0)
                    {
                        HOSat = HOSat + date.ToString("yyyy-MM-dd") + ",";

                    }
                }
            }

            ArrayList arr = new ArrayList();

            String LeaveDate = FromDate.ToString("yyyy-MM-dd");
            // Second pass walks the range again. On an off day it closes the running segment at
            // the previous day and restarts it. Example: Sat 6 is off, so "…,Fri 5" is added.
            while (FromDate <= ToDate)
            {
                if (WOSat.Contains(FromDate.ToString("yyyy-MM-dd")))
                {
                    arr.Add(LeaveDate + "," + FromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    LeaveDate = FromDate.ToString("yyyy-MM-dd");
                }
                else if (HOSat.Contains(FromDate.ToString("yyyy-MM-dd")))
                {
                    arr.Add(LeaveDate + "," + FromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    LeaveDate = FromDate.ToString("yyyy-MM-dd");
                }
                bool Isupdate = false;
                // If the segment start is itself an off day, move it to the next day. This way
                // consecutive off days add zero-length segments, not a range that starts on an off
                // day.
                if (WOSat.Contains(LeaveDate))
                { Isupdate = true; }
                else if (HOSat.Contains(LeaveDate))
                { Isupdate = true; }

                FromDate = FromDate.AddDays(1);
                if (Isupdate)
                { LeaveDate = FromDate.ToString("yyyy-MM-dd"); }

            }

            return arr;
        }
        /// <summary>
        /// Maps the day of month to its week of month: days 1–7 give "1" and so on, and days 29–31
        /// give "5".
        /// </summary>
        private string GetDateForWeekDay(DateTime dtSat)
        {
            if (dtSat.Day >= 1 && dtSat.Day <= 7)
            { return "1"; }
            else if (dtSat.Day >= 8 && dtSat.Day <= 14)
            { return "2"; }
            else if (dtSat.Day >= 15 && dtSat.Day <= 21)
            { return "3"; }
            else if (dtSat.Day >= 22 && dtSat.Day <= 28)
            { return "4"; }
            else { return "5"; }

        }
        public int IsCompOffApplied(string EmployeeId, string FromDate)
        {
            string Query = "select count(*) from EmployeeCompOffRequest where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and LeaveTakenOn='" + Convert.ToString(FromDate).Replace("'", "''") + "'";
            return eTime_ExecuteScalarInt(Query,"");
        }

        /// <summary>
        /// Leave year is the calendar year of FromDate. When the attendance year starts after
        /// January and FromDate's month is earlier than that start month, it is the year before.
        /// Example: start in April, FromDate 2020-02-10 gives 2019, and 2020-05-01 gives 2020.
        /// </summary>
        public int GetLeaveYearAsPerFromDate(string FromDate, string AccountName = "")
        {
            int year = Convert.ToDateTime(FromDate).Year;
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime dt = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));
            // A January start means leave years match calendar years, so no shift is needed.
            if (dt.Month != 1)
            {
                if (dt.Month > Convert.ToDateTime(FromDate).Month)
                {
                    year = Convert.ToInt32(year) - 1;
                }
            }
            return year;
        }

        /// <summary>
        /// Same rule as GetLeaveYearAsPerFromDate, but the start month is passed in. This avoids
        /// reading the setting again.
        /// </summary>
        public int GetLeaveYearAsPerFromDateByAttendanceYearStartOn(int AttendanceYearStartOnMonth, string FromDate, string AccountName = "")
        {
            int year = Convert.ToDateTime(FromDate).Year;
            if (AttendanceYearStartOnMonth != 1)
            {
                if (AttendanceYearStartOnMonth > Convert.ToDateTime(FromDate).Month)
                {
                    year = Convert.ToInt32(year) - 1;
                }
            }
            return year;
        }

        /// <summary>
        /// Builds a date from the stored attendance-year start setting with "-Year" appended, then
        /// steps back one month. The result depends on how that setting text combines with the year
        /// when parsed.
        /// </summary>
        public DateTime GetLatDateoftheYear(int Year, string AccountName = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime dtFinancialStartYear = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName) + "-" + Year.ToString()).AddMonths(-1);
            return dtFinancialStartYear;
        }

        public bool IsAlreadyLeaveTakenForSelectedDate(string WOP_HPDate, string EmployeeId, string CloudAccountName = "")
        {
            string Query = "select count(*) from EmployeeCompOffRequest where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and WOP_HPDate=#" + Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd") + "# and IsApplied=1";
            return eTime_ExecuteScalarbool(Query, CloudAccountName);
        }

        public string GetWOPHOPDateByEmployeeIdLeaveTakenon(int EmployeeId, string LeaveTakenOn, string CloudAccountName)
        {
            string Query = "select WOP_HPDate from employeecompoffrequest where EmployeeId=" + EmployeeId.ToString() + " and LeaveTakenOn='" + Convert.ToString(LeaveTakenOn).Replace("'", "''") + "'";
            DateTime date = eTime_ExecuteScalarDateTime(Query, CloudAccountName);
            // A year of 1900 is treated as "not found" and returned as an empty string.
            if (date.Year == 1900) { return ""; }
            return date.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// This Method will check all validation before applying leave
        /// </summary>
        public string AssignEmployeeLeaveEntryView(string APIAccountName, int EmployeeLeaveEntryId, int EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string Remarks, string ApplicableSession, int IsApproved, string ManagerRemarks, string AppliedDate, int IsAutoDeduct, string WOP_HPDate, string ApprovedBy = "")
        {
            // Any exception is returned as its message text, not thrown, so callers see it as a
            // validation error.
            try
            {

                if (Remarks == null)
                {
                    Remarks = "";
                }
                if (ManagerRemarks == null)
                {
                    ManagerRemarks = "";
                }

                // Comp-off leave always covers one day, so ToDate is forced to FromDate.
                if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString())
                {
                    ToDate = FromDate;
                }

                if (EmployeeId == 0)
                {
                    return "Please Select Employee.";
                }
                // Auto-deduct is allowed only for a single-day entry.
                if (IsAutoDeduct == 1)
                {
                    if (Convert.ToDateTime(FromDate).Date != Convert.ToDateTime(ToDate).Date)
                    {
                        return "FromDate should be equal to Todate for autodeduct.";
                    }
                }

                if (String.IsNullOrWhiteSpace(ApplicableSession))
                {
                    ApplicableSession = "All";
                }


                if (String.IsNullOrWhiteSpace(FromDate))
                {
                    return "Please Enter FromDate.";
                }

                if (String.IsNullOrWhiteSpace(ToDate))
                {
                    return "Please Enter ToDate.";
                }

                if (LeaveTypeId == "0")
                {
                    return "Please Enter LeaveType.";
                }

                if (String.IsNullOrWhiteSpace(LeaveStatus))
                {
                    return "Please Enter LeaveStatus.";
                }

                // Field checks run before this deeper validation, which gets the defaulted session
                // of "All".
                string Validate = ValidateAssignEmployeeLeaveEntryView(APIAccountName, EmployeeLeaveEntryId, EmployeeId, LeaveTypeId, FromDate, ToDate, LeaveStatus, Remarks, ApplicableSession,WOP_HPDate);
                if (!String.IsNullOrWhiteSpace(Validate))
                {
                    return Validate;
                }

                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                string EmployeeCode = objEmployeeDAL.GetEmployeeCodeByEmployeeId(EmployeeId.ToString(), APIAccountName);
                if (!String.IsNullOrWhiteSpace(Remarks))
                {
                    Remarks = Remarks.Replace("'", "''");
                    if (Remarks != "")
                    {
                        // Remarks are cut at the first "$$". Everything from that marker on is
                        // dropped.
                        if (Remarks.Contains("$$"))
                        {
                            Remarks = Remarks.Substring(0, Remarks.IndexOf("$$")).Replace("$$", "");
                        }
                    }
                }

                if (!String.IsNullOrWhiteSpace(ManagerRemarks))
                {
                    ManagerRemarks = ManagerRemarks.Replace("'", "''");
                }



                //Validate CompOff

                if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString() && EmployeeLeaveEntryId == 0)
                {
                    if (String.IsNullOrWhiteSpace(WOP_HPDate))
                    {
                        return "Please Select Present Day.";
                    }
                    if (IsAlreadyLeaveTakenForSelectedDate(WOP_HPDate, EmployeeId.ToString(), APIAccountName))
                    {
                        return "Leave has already taken for the selected present date.";
                    }
                    if (!string.IsNullOrWhiteSpace(WOP_HPDate))
                    {
                        WOP_HPDate = DateTime.ParseExact(WOP_HPDate, "dd MMM yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                    }

                    ToDate = FromDate;
                }
                // When editing a comp-off without a present day, the stored one is looked up by
                // the leave date.
                if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString() && EmployeeLeaveEntryId > 0 && string.IsNullOrWhiteSpace(WOP_HPDate))
                {
                    WOP_HPDate = GetWOPHOPDateByEmployeeIdLeaveTakenon(EmployeeId, FromDate, APIAccountName);
                }

                // LeaveStatus is parsed as a number here. A non-numeric status reaches the catch
                // and returns the exception message.
                double Between_Days = IsHolidayWeekOffExistsBetweenFindDays(EmployeeId, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), Convert.ToDouble(LeaveStatus), APIAccountName);


                string LeaveStatus1 = string.Empty;

                LeaveStatus1 = "Applied";
                // New entries are "Applied" unless approved at once. Edits are always either
                // "Approved" or "Declined".
                if (EmployeeLeaveEntryId == 0)
                {
                    if (IsApproved == 1)
                    {
                        LeaveStatus1 = "Approved";
                    }
                }
                else if (EmployeeLeaveEntryId > 0)
                {
                    LeaveStatus1 = IsApproved == 1 ? "Approved" : "Declined";
                }

                EmployeeLeaveEntry obj = new EmployeeLeaveEntry();

                obj.EmployeeCodes = new ArrayList();
                obj.EmployeeIds = new ArrayList();

                obj.LeaveStatus = LeaveStatus;
                obj.LeaveDuration = 0;
                obj.BetweenDaysCount = Between_Days;

                obj.EmployeeCodes.Add(EmployeeCode);
                obj.EmployeeIds.Add(EmployeeId.ToString());
                obj.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                obj.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                obj.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                obj.IsApproved = IsApproved;
                obj.IsAutoDeduct = IsAutoDeduct;

                obj.ApprovedBy = EmployeeLeaveEntryId == 0 ? "" : objSessionSystemUser.LoginName;
                obj.LeaveAppliedBy = EmployeeLeaveEntryId == 0 ? objSessionSystemUser.LoginName : "";

                if (!String.IsNullOrWhiteSpace(ApprovedBy))
                {
                    obj.ApprovedBy = ApprovedBy;
                }
                // A new entry approved at once without a named approver records the current user
                // as approver.
                if (IsApproved == 1 && String.IsNullOrWhiteSpace(ApprovedBy) && EmployeeLeaveEntryId == 0)
                {
                    obj.ApprovedBy = objSessionSystemUser.LoginName;
                }

                obj.Remarks = Remarks;
                obj.Reason = Remarks;
                obj.ManagerRemarks = ManagerRemarks;
                obj.ContactNumber = "";
                obj.LastModifiedBy = objSessionSystemUser.LoginName;
                obj.IsApplyingLeave = EmployeeLeaveEntryId == 0;
                obj.ApplicableSession = ApplicableSession;
                obj.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                obj.LeaveApplicationStatus = LeaveStatus1;
                obj.AppliedDate = AppliedDate;
                obj.WOP_HPDate = WOP_HPDate;
                obj.EmployeeLeaveEntryId = EmployeeLeaveEntryId;
                // New entries use 1900-01-01 for "not yet approved or declined".
                obj.ApprovedDeclinedDate = (EmployeeLeaveEntryId == 0) ? "1900-01-01" : DateTime.Now.ToString("yyyy-MM-dd HH:mm");

                string Status = AssignEmployeeLeaveEntryForFinalcialYear(obj, "", APIAccountName);

                // An empty status from the save is treated as success.
                if (!string.IsNullOrWhiteSpace(Status))
                {
                    if (!Status.Contains("Success"))
                        return Status;
                }


                if (EmployeeLeaveEntryId == 0)
                {
                    return "Leave Applied Successfully.";
                }
                else
                {
                    return "Leave Updated Successfully.";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public int GetCoffLeaveLeaveTypeId()
        {
            string Query = "select LeaveTypeId from leavetypes where IsCoffLeave=1";
            return eTime_ExecuteScalarInt(Query,"");
        }

    }
}
