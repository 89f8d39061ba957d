/*
 * Imports leave entries and comp-off records from comma-separated files, checks and saves single
 * leave entries, and keeps leave balances and comp-off present days in step with them. An imported
 * leave row is matched to an employee and a leave type, then goes to AssignEmployeeLeaveEntryView,
 * which fills defaults, rejects missing values, runs ValidateAssignEmployeeLeaveEntryView and
 * hands a filled EmployeeLeaveEntry to AssignEmployeeLeaveEntryForFinalcialYear for the database
 * write. That write returns the days of an earlier approval before taking the new ones through
 * ChangeLeaveBalance. Leave years come from the AttendanceYearStartOn setting, and the comp-off
 * leave type is looked up by query each time it is needed. SplitDateWithWOAndHO separately cuts a
 * date range into segments around weekly offs and mandatory holidays.
 */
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
        /// Returns the number of rows saved and the collected messages, with line breaks turned
        /// into "&lt;/br&gt;" for display. Columns used: 0 employee code, 1 leave status, 2 leave
        /// type code, 3 from date, 4 to date, 5 approved flag, 6 contact number, 7 remarks, 9
        /// session text. Each data row must have at least ten comma-separated fields. A row that
        /// fails is reported and skipped, and the following rows are still tried.
        /// </summary>
        public Tuple<int, String> ImportEmpoyeeLeaveEntries(String path, string LastModifiedBy, bool IsUpdateValue)
        {

            // The text is split on '\n' only, so a line from a Windows file keeps its trailing
            // '\r'; the last column is trimmed below before use.
            string[] records = File.ReadAllText(path).Split('\n');
            int i = 0;
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL;
            StringBuilder sb = new StringBuilder();
            SettingsDAL sdObjSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Read once for the whole file; it decides whether leave type id 1 may be imported
            // further down.
            bool IsAllowRHOImport = sdObjSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAllowRHOImport", "");
            int InsertCount_Counter = 0 ;


            // Date columns 3 and 4 of every line are checked before any row is saved, so one bad
            // date rejects the whole file and the count returned is 0.
            String DatesError = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(records, new int[] { 3, 4 });

            DatesError = DatesError.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(DatesError))
            {
                return new Tuple<int, string>(0, DatesError);
            }

            foreach (String record in records)
            {
                // Any line containing "EmployeeCode," is taken as a header and skipped, wherever
                // it appears in the file, as is any blank line.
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
                // Convert.ToDateTime parses with the current culture; the result is normalised to
                // yyyy-MM-dd text, the form the later methods parse again.
                String FromDate = Convert.ToDateTime(records1[3]).ToString("yyyy-MM-dd");
                String ToDate = Convert.ToDateTime(records1[4]).ToString("yyyy-MM-dd");
                // The approved column must read "true" or "false" (any case); it becomes 1 or 0,
                // and any other text throws.
                int IsApproved = Convert.ToInt32(Convert.ToBoolean(records1[5]));
                String strRemarks = Convert.ToString(records1[7]);
                String strContactNumber = Convert.ToString(records1[6]);

                // Spaces are removed so " A ll" and "All" compare the same; the value is passed on
                // as the applicable session.
                String IsAutoDeduct = records1[9].Trim().Replace(" ", "");
                Convert.ToBoolean(records1[5]);
                string EmployeeCode = Convert.ToString(records1[0].Trim());
                Staff RecordObjStaff = objEmployeeDAL.GetEmployeeDetailsByEmployeeCode(EmployeeCode);

                // A StaffId of 0 is how the lookup signals that no employee has this code.
                if (RecordObjStaff.StaffId == 0)
                { sb.AppendLine("Employee " + Convert.ToString(records1[0]) + " is not exists"); }
                else
                {
                    string EmpId = RecordObjStaff.StaffId.ToString();
                    LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
                    LeaveType objLeaveType = objLeaveTypeDAL.GetLeaveTypeDetailsByLeaveTypecode(records1[2].ToString().Trim());
                    // A LeaveTypeId of 0 means no leave type has this code.
                    if (objLeaveType.LeaveTypeId == 0)
                    {
                        sb.AppendLine("Leave Type " + records1[2].ToString() + " is not exists for EmployeeCode-" + EmployeeCode);
                    }
                    else
                    {

                        // Comp-off leave must go through ImportCompoffDetails, which ties it to a
                        // present day; here it is refused with a message that does not name the
                        // employee.
                        if (objLeaveType.LeaveTypeId == GetCoffLeaveLeaveTypeId())
                        {
                            sb.AppendLine("Compoff Leave Cannot be imported.");
                            continue;
                        }
                        // Leave type id 1 is refused under the RHO message unless the
                        // IsAllowRHOImport master setting is on.
                        if (objLeaveType.LeaveTypeId == 1 && !IsAllowRHOImport)
                        {
                            sb.AppendLine("RHO Leave Cannot be imported.");
                            continue;
                        }

                        // Arguments in order: no account name, entry id 0 (a new entry), employee
                        // id, leave type id, dates, leave status, remarks, the column-9 value as
                        // ApplicableSession, approval flag, no manager remarks, applied now,
                        // IsAutoDeduct 0, no present day and no ApprovedBy.
                        strErrorValue = objEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView("", 0, Convert.ToInt32(EmpId), objLeaveType.LeaveTypeId.ToString(), FromDate, ToDate, LeaveStatus, strRemarks, IsAutoDeduct, Convert.ToInt16(IsApproved), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, "", "");
                        // Success is recognised by the substring "Success":
                        // AssignEmployeeLeaveEntryView returns "Leave Applied Successfully." for a
                        // new entry, while its error messages lack that word.
                        if (strErrorValue.Contains("Success"))
                        {
                            objLoggingManagement.InserLog(" ImportEmpoyeeLeaveEntries for EmployeeId" + EmpId + " and LeaveDate=" + FromDate + " and ToDate=" + ToDate, EmpId, "0", "");
                            InsertCount_Counter++;
                        }
                        else
                        {
                            // The returned validation message, such as a balance or lock message,
                            // is kept along with the employee code.
                            sb.AppendLine("" + strErrorValue + " for EmployeeCode - " + EmployeeCode + "");
                        }
                    }
                }
            }
            // The tuple holds the saved count first and the "</br>"-joined messages second; the
            // messages can be non-empty even when rows were saved.
            return new Tuple<int, string>(InsertCount_Counter, sb.ToString().Replace("\r\n", "</br>"));
        }

        /// <summary>
        /// Reads comp-off rows (column 0 employee code, 2 leave date, 3, 4 a second date, 5) and
        /// returns the text of every row's outcome, one per line. Columns 2 and 4 must pass the
        /// date check first, or only that error text is returned.
        /// </summary>
        public string ImportCompoffDetails(String path)
        {
            string[] records = File.ReadAllText(path).Split('\n');
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            ci.DateTimeFormat.ShortDatePattern = "";
            StringBuilder sb = new StringBuilder();
            string DatesError = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(records, new int[] { 2, 4 });

            // Only this early error text has its line breaks turned into "</br>"; the collected
            // messages at the end keep theirs.
            DatesError = DatesError.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(DatesError))
            {
                return DatesError;
            }
            foreach (String record in records)
            {
                // Same header and blank-line skip as ImportEmpoyeeLeaveEntries.
                if (record.Contains("EmployeeCode,") || record.Trim() == "")
                {
                    continue;
                }
                string[] records1 = record.Split(',');
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                // An empty string from this lookup means no employee has the code.
                string EmpId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(records1[0].Trim());
                string strLeaveDate = Convert.ToDateTime(records1[2]).ToString("yyyy-MM-dd");
                if (EmpId == "")
                { sb.AppendLine("Employee " + Convert.ToString(records1[0]) + " is not exists"); }
                else
                {
                    // The balance passed on is the one for the leave year that contains the leave
                    // date, per the AttendanceYearStartOn setting.
                    int LeaveYear = GetLeaveYearAsPerFromDate(strLeaveDate, "");
                    decimal EmployeeCurrentLeaveBalance = getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmpId, GetCoffLeaveLeaveTypeId().ToString(), LeaveYear.ToString(), "");
                    // Leave date serves as both from and to date, so each row is a single-day
                    // comp-off; the second date column is normalised to yyyy-MM-dd and the session
                    // is "All". The message returned is appended whatever it says.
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
        /// after ToDate is added as the last entry, ending at ToDate.
        /// </summary>
        public ArrayList SplitDateWithWOAndHO(string EmployeeId, DateTime FromDate, DateTime ToDate)
        {
            string WeeklyOffDates = "";
            string HolidayDates = "";

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            Staff CurrentStaff = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
            // Only the first row of this table is used for both weekly-off rules.
            DataTable dtWeeklyOffDetails = objEmployeeDAL.WeeklyOff1AndWeeklyOff2Day(EmployeeId);
            // First pass only collects off days into comma-joined strings. It needs at least one
            // weekly-off row; with no row, no day is marked and the whole range is one segment.
            for (DateTime date = FromDate; date <= ToDate; date = date.AddDays(1))
            {
                // With no weekly-off row the holiday query below is skipped too, so no date is
                // marked at all.
                if (dtWeeklyOffDetails.Rows.Count > 0)
                {

                    DataRow dr = dtWeeklyOffDetails.Rows[0];
                    string WeeklyOff1Day = dr["WeeklyOff1Day"].ToString();
                    string WeeklyOff2Day = dr["WeeklyOff2Day"].ToString();
                    string WeeklyOff2Days = dr["WeeklyOff2days"].ToString();

                    // WeeklyOff1Day is compared with the English DayOfWeek name, e.g. "Saturday".
                    // The continue means a day already marked as weekly off is never also queried
                    // as a holiday.
                    if (Convert.ToBoolean(dr["IsWeeklyOff1"]))
                    {
                        if (date.DayOfWeek.ToString() == WeeklyOff1Day)
                        {
                            WeeklyOffDates = WeeklyOffDates + date.ToString("yyyy-MM-dd") + ",";
                            continue;
                        }
                    }
                    if (Convert.ToBoolean(dr["IsWeeklyOff2"]))
                    {
                        // The second weekly off applies only in the listed weeks of the month:
                        // with WeeklyOff2Day "Saturday" and WeeklyOff2days "2,4", Saturday the
                        // 10th is week "2" and is marked, while Saturday the 3rd is week "1" and
                        // is not. The week number is matched as a substring of that text.
                        if (date.DayOfWeek.ToString() == WeeklyOff2Day && WeeklyOff2Days.Contains(GetDateForWeekDay(date)))
                        {
                            WeeklyOffDates = WeeklyOffDates + date.ToString("yyyy-MM-dd") + ",";
                            continue;
                        }
                    }
                    // A mandatory holiday counts when it belongs to the company-wide set
                    // (CompanyId 0) or the employee's branch, and to the employee's holiday group;
                    // one query is run per remaining day.
                    string Query = "Select HolidayId from Holidays where HolidayDate=#" + date.ToString("yyyy-MM-dd") + "# and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + CurrentStaff.BranchId.ToString() + ") and HolidayGroupId=" + CurrentStaff.HolidayGroup.ToString();
                    if (eTime_ExecuteScalarInt(Query,"") > 0)
                    {
                        HolidayDates = HolidayDates + date.ToString("yyyy-MM-dd") + ",";

                    }
                }
            }

            ArrayList arr = new ArrayList();

            // LeaveDate holds the start of the segment being built, as yyyy-MM-dd text.
            String LeaveDate = FromDate.ToString("yyyy-MM-dd");
            while (FromDate <= ToDate)
            {
                // On an off day the open segment is closed on the day before it and restarted at
                // the off day; the check below then moves the start past it.
                if (WeeklyOffDates.Contains(FromDate.ToString("yyyy-MM-dd")))
                {
                    arr.Add(LeaveDate + "," + FromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    LeaveDate = FromDate.ToString("yyyy-MM-dd");
                }
                else if (HolidayDates.Contains(FromDate.ToString("yyyy-MM-dd")))
                {
                    arr.Add(LeaveDate + "," + FromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    LeaveDate = FromDate.ToString("yyyy-MM-dd");
                }
                bool Isupdate = false;
                // If the segment start is itself an off day, the start is moved to the next day
                // after stepping. Trace with Saturday 6 off in Mon 1..Sun 7: at the 6th "1..5" is
                // added, the start becomes the 6th and then the 7th, and the final step adds
                // "7,7".
                if (WeeklyOffDates.Contains(LeaveDate))
                { Isupdate = true; }
                else if (HolidayDates.Contains(LeaveDate))
                { Isupdate = true; }

                FromDate = FromDate.AddDays(1);
                if (Isupdate)
                { LeaveDate = FromDate.ToString("yyyy-MM-dd"); }

            }

            // Ordinal comparison works because yyyy-MM-dd text sorts like the dates it holds. When
            // ToDate itself is an off day the start has moved past it, and no last segment is
            // added.
            if (string.CompareOrdinal(LeaveDate, ToDate.ToString("yyyy-MM-dd")) <= 0)
            { arr.Add(LeaveDate + "," + ToDate.ToString("yyyy-MM-dd")); }

            return arr;
        }
        /// <summary>
        /// Gives the week of the month by day number alone, not by calendar week: days 1-7 give
        /// "1", 8-14 "2", 15-21 "3", 22-28 "4" and 29-31 "5".
        /// </summary>
        private string GetDateForWeekDay(DateTime date)
        {
            if (date.Day >= 1 && date.Day <= 7)
            { return "1"; }
            else if (date.Day >= 8 && date.Day <= 14)
            { return "2"; }
            else if (date.Day >= 15 && date.Day <= 21)
            { return "3"; }
            else if (date.Day >= 22 && date.Day <= 28)
            { return "4"; }
            else { return "5"; }

        }
        /// <summary>
        /// Counts comp-off request rows of the employee whose LeaveTakenOn equals FromDate as
        /// written; quotes in FromDate are doubled, and a non-numeric EmployeeId throws on
        /// conversion.
        /// </summary>
        public int IsCompOffApplied(string EmployeeId, string FromDate)
        {
            string Query = "select count(*) from EmployeeCompOffRequest where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and LeaveTakenOn='" + Convert.ToString(FromDate).Replace("'", "''") + "'";
            return eTime_ExecuteScalarInt(Query,"");
        }

        /// <summary>
        /// The leave year is named after the calendar year in which it starts. Only the month of
        /// the AttendanceYearStartOn setting counts: with an April start, a February date in year Y
        /// belongs to leave year Y-1 and a May date to Y. With a January start the calendar year is
        /// returned as is. The setting must parse as a date.
        /// </summary>
        public int GetLeaveYearAsPerFromDate(string FromDate, string AccountName = "")
        {
            int year = Convert.ToDateTime(FromDate).Year;
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime dt = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));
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
        /// Same rule as GetLeaveYearAsPerFromDate, with the start month passed in instead of read
        /// from settings, so it suits loops over many dates.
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
        /// steps back one day: the last date of the leave year before Year, up to which a
        /// previous-year run credits. The result depends on how that setting text combines with
        /// the year when parsed.
        /// </summary>
        public DateTime GetLatDateoftheYear(int Year, string AccountName = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime dtFinancialStartYear = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName) + "-" + Year.ToString()).AddDays(-1);
            return dtFinancialStartYear;
        }

        /// <summary>
        /// True when a comp-off request row for this present day is already marked IsApplied=1; the
        /// date text is parsed with the current culture before being reformatted.
        /// </summary>
        public bool IsAlreadyLeaveTakenForSelectedDate(string WOP_HPDate, string EmployeeId, string CloudAccountName = "")
        {
            string Query = "select count(*) from EmployeeCompOffRequest where EmployeeId=" + Convert.ToInt32(EmployeeId).ToString() + " and WOP_HPDate=#" + Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd") + "# and IsApplied=1";
            return eTime_ExecuteScalarbool(Query, CloudAccountName);
        }

        /// <summary>
        /// Finds the present day that a comp-off leave taken on LeaveTakenOn was set against. A
        /// result in year 1900, the value a declined comp-off writes back to LeaveTakenOn, is
        /// reported as "" meaning no present day.
        /// </summary>
        public string GetWOPHOPDateByEmployeeIdLeaveTakenon(int EmployeeId, string LeaveTakenOn, string CloudAccountName)
        {
            string Query = "select WOP_HPDate from employeecompoffrequest where EmployeeId=" + EmployeeId.ToString() + " and LeaveTakenOn='" + Convert.ToString(LeaveTakenOn).Replace("'", "''") + "'";
            DateTime date = eTime_ExecuteScalarDateTime(Query, CloudAccountName);
            if (date.Year == 1900) { return ""; }
            return date.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// This Method will check all validation before applying leave
        /// </summary>
        public string AssignEmployeeLeaveEntryView(string APIAccountName, int EmployeeLeaveEntryId, int EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string Remarks, string ApplicableSession, int IsApproved, string ManagerRemarks, string AppliedDate, int IsAutoDeduct = 0, string WOP_HPDate = "", string ApprovedBy = "")
        {
            // Any exception below, such as a date or number that does not parse, ends the call
            // with the exception's message as the returned text rather than throwing.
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

                // Comp-off leave is always one day, so ToDate is made equal to FromDate before any
                // check that reads it.
                if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString())
                {
                    ToDate = FromDate;
                }

                if (EmployeeId == 0)
                {
                    return "Please Select Employee.";
                }
                // An auto-deducted entry must cover a single day; the dates are compared without
                // their time part.
                if (IsAutoDeduct == 1)
                {
                    if (Convert.ToDateTime(FromDate).Date != Convert.ToDateTime(ToDate).Date)
                    {
                        return "FromDate should be equal to Todate for autodeduct.";
                    }
                }

                // A blank session means the entry covers the whole day, stored as "All".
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

                // Only the literal "0" is caught here; an unparsable type id fails later in the
                // conversions and comes back as an exception message.
                if (LeaveTypeId == "0")
                {
                    return "Please Enter LeaveType.";
                }

                if (String.IsNullOrWhiteSpace(LeaveStatus))
                {
                    return "Please Enter LeaveStatus.";
                }

                // All rule checks (order of dates, lock, overlap, duplicate, balance) run before
                // anything is changed; a non-blank result is returned as is and nothing is saved.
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
                    // Single quotes are doubled, and any text from the first "$$" onward is
                    // dropped, so "sick$$x" becomes "sick".
                    Remarks = Remarks.Replace("'", "''");
                    if (Remarks != "")
                    {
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
                    // A new comp-off entry needs a present day that no applied request has used
                    // yet. The check runs on the incoming text, which must be in "dd MMM yyyy"
                    // form, since ParseExact below throws on any other form and the catch returns
                    // its message.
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
                // An edited comp-off entry sent without a present day gets back the one recorded
                // for its FromDate, or "" when none is recorded.
                if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString() && EmployeeLeaveEntryId > 0 && string.IsNullOrWhiteSpace(WOP_HPDate))
                {
                    WOP_HPDate = GetWOPHOPDateByEmployeeIdLeaveTakenon(EmployeeId, FromDate, APIAccountName);
                }

                // Number of weekly offs and holidays treated as leave between the dates; it is
                // stored as BetweenDaysCount and later subtracted from the leave days. LeaveStatus
                // must be numeric, e.g. "1" or "0.5".
                double Between_Days = IsHolidayWeekOffExistsBetweenFindDays(EmployeeId, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), Convert.ToDouble(LeaveStatus), APIAccountName);


                string LeaveStatus1 = string.Empty;

                // A new entry is "Applied", or "Approved" when IsApproved is 1; an existing entry
                // is always decided here, becoming "Approved" or "Declined".
                LeaveStatus1 = "Applied";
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

                // One employee per call; AssignEmployeeLeaveEntryForFinalcialYear loops over these
                // lists.
                obj.EmployeeCodes.Add(EmployeeCode);
                obj.EmployeeIds.Add(EmployeeId.ToString());
                obj.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                obj.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                obj.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                obj.IsApproved = IsApproved;
                obj.IsAutoDeduct = IsAutoDeduct;

                // A new entry starts with no approver and the current login as applicant; an edit
                // records the current login as approver.
                obj.ApprovedBy = EmployeeLeaveEntryId == 0 ? "" : objSessionSystemUser.LoginName;
                obj.LeaveAppliedBy = EmployeeLeaveEntryId == 0 ? objSessionSystemUser.LoginName : "";

                // An explicit ApprovedBy always wins; a new entry approved at once without one is
                // credited to the current login.
                if (!String.IsNullOrWhiteSpace(ApprovedBy))
                {
                    obj.ApprovedBy = ApprovedBy;
                }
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
                // Kept as text here; AssignEmployeeLeaveEntryForFinalcialYear parses it back to a
                // DateTime for the query parameter.
                obj.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                obj.LeaveApplicationStatus = LeaveStatus1;
                obj.AppliedDate = AppliedDate;
                obj.WOP_HPDate = WOP_HPDate;
                obj.EmployeeLeaveEntryId = EmployeeLeaveEntryId;
                // 1900-01-01 is the no-decision value for a new entry; an edit is stamped with the
                // current time.
                obj.ApprovedDeclinedDate = (EmployeeLeaveEntryId == 0) ? "1900-01-01" : DateTime.Now.ToString("yyyy-MM-dd HH:mm");

                // On success this returns "Leave Assigned Successfully."; otherwise it returns one
                // lock message per locked employee.
                string Status = AssignEmployeeLeaveEntryForFinalcialYear(obj, "", APIAccountName);

                // Text without "Success" is passed back to the caller as an error; a blank result
                // is treated as success.
                if (!string.IsNullOrWhiteSpace(Status))
                {
                    if (!Status.Contains("Success"))
                        return Status;
                }


                // Both success messages contain "Success", which is what ImportEmpoyeeLeaveEntries
                // checks for.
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

        /// <summary>
        /// Id of the leave type flagged IsCoffLeave. Every call runs the query again, and callers
        /// compare it with LeaveTypeId both as a number and as text.
        /// </summary>
        public int GetCoffLeaveLeaveTypeId()
        {
            string Query = "select LeaveTypeId from leavetypes where IsCoffLeave=1";
            return eTime_ExecuteScalarInt(Query,"");
        }

        /// <summary>
        /// The checks a leave entry must pass before AssignEmployeeLeaveEntryView saves it: dates
        /// in order and not locked, no overlap with the employee's other leave, no approved
        /// duplicate, and, unless the leave type allows a negative balance or is loss of pay,
        /// enough balance for an entry that is not approved yet. Returns "" when the entry may be
        /// saved, else the message to show.
        /// </summary>
        public string ValidateAssignEmployeeLeaveEntryView(string APIAccountName, int EmployeeLeaveEntryId, int EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string Remarks, string ApplicableSession, string WOP_HPDate)
        {
            // Times of day are dropped so that a same-day range with different times still passes
            // the order check.
            DateTime dtFromDate = Convert.ToDateTime(FromDate).Date;
            DateTime dtToDate = Convert.ToDateTime(ToDate).Date;
            string strFromDate = dtFromDate.ToString("yyyy-MM-dd");
            string strToDate = dtToDate.ToString("yyyy-MM-dd");
            if (dtFromDate > dtToDate)
            {
                return "FromDate should not be greater than ToDate.";
            }

            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            if (objAttMonthDAL.IsAttendanceLockedByEmployeeId(strFromDate, strToDate, EmployeeId, APIAccountName))
            {
                return "Attendance has been locked for the given date range";
            }

            // The overlap check runs only for new entries; an edit of an existing entry skips it,
            // but still goes through the duplicate check below.
            if (EmployeeLeaveEntryId == 0)
            {
                Tuple<string, bool> LeaveExists = IsLeaveExistsBetweenFromDateToDate(LeaveTypeId, EmployeeId.ToString(), strFromDate, strToDate, Convert.ToDouble(LeaveStatus), ApplicableSession, APIAccountName);
                if (LeaveExists.Item2)
                {
                    return LeaveExists.Item1;
                }
            }

            Tuple<string, bool> DuplicateExists = IsLeaveDublicateEntryExistsBetweenGivenFromDateAndToDate(EmployeeLeaveEntryId, EmployeeId.ToString(), LeaveTypeId, strFromDate, strToDate, ApplicableSession, APIAccountName);
            if (DuplicateExists.Item2)
            {
                return DuplicateExists.Item1;
            }

            // Comp-off leave is checked against its present day instead of a balance.
            if (LeaveTypeId == GetCoffLeaveLeaveTypeId().ToString())
            {
                return "";
            }

            bool IsNoBalanceNeeded = eTime_ExecuteScalarInt_Parameterize("select count(*) from LeaveTypes where LeaveTypeId=@LeaveTypeId and (IsAllowNegativeBalance=1 or IsLossOfPay=1)", APIAccountName, ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId))) > 0;
            // An entry already approved had its days taken when it was approved, so an edit of it
            // is not checked against the balance again.
            bool IsAlreadyApproved = EmployeeLeaveEntryId > 0 && eTime_ExecuteScalarInt_Parameterize("select count(*) from EmployeeLeaveEntries where EmployeeLeaveEntryId=@EmployeeLeaveEntryId and IsApproved=1", APIAccountName, ("@EmployeeLeaveEntryId", EmployeeLeaveEntryId)) > 0;
            if (!IsNoBalanceNeeded && !IsAlreadyApproved)
            {
                // Days needed are the leave days less the sandwiched weekly offs and holidays: if
                // GetLeaveDays gives 5 with 2 such days, 3 are needed, and a balance of 2.5 fails
                // with "Available balance is 2.5.".
                double LeaveDays = CommonFunction.GetLeaveDays(strFromDate, strToDate, LeaveStatus) - IsHolidayWeekOffExistsBetweenFindDays(EmployeeId, dtFromDate, dtToDate, Convert.ToDouble(LeaveStatus), APIAccountName);
                // The whole range is charged to the leave year of its first day, even when it runs
                // into the next year.
                int LeaveYear = GetLeaveYearAsPerFromDate(strFromDate, APIAccountName);
                decimal LeaveBalance = getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmployeeId.ToString(), LeaveTypeId, LeaveYear.ToString(), APIAccountName);
                if (Convert.ToDouble(LeaveBalance) < LeaveDays)
                {
                    return "Leave balance is not sufficient. Available balance is " + LeaveBalance.ToString() + ".";
                }
            }
            return "";
        }

        /// <summary>
        /// Saves the leave entry for each employee in EmployeeIds (or EmployeeId when the list is
        /// empty). The entry that EmployeeLeaveEntryId names, or else the employee's entry of the
        /// same leave type and dates, is updated; otherwise a new one is added. An approved entry
        /// takes its days (leave status times days, less the sandwiched BetweenDaysCount) from
        /// the balance of the leave year of its first day; an entry that was approved before gets
        /// its earlier days back first. A comp-off entry marks its present day (WOP_HPDate) used,
        /// or frees it when the entry is declined. The attendance of the dates is recalculated.
        /// Returns "Leave Assigned Successfully." or the reasons it could not save.
        /// </summary>
        public string AssignEmployeeLeaveEntryForFinalcialYear(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression, string APIAccountName = "")
        {
            ArrayList EmployeeIds = objEmployeeLeaveEntry.EmployeeIds;
            // A caller that sets only EmployeeId, and not the list, is handled as a one-employee
            // list.
            if (EmployeeIds == null || EmployeeIds.Count == 0)
            {
                EmployeeIds = new ArrayList();
                EmployeeIds.Add(objEmployeeLeaveEntry.EmployeeId.ToString());
            }
            DateTime dtFromDate = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Date;
            DateTime dtToDate = Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).Date;
            string FromDate = dtFromDate.ToString("yyyy-MM-dd");
            string ToDate = dtToDate.ToString("yyyy-MM-dd");
            int LeaveTypeId = objEmployeeLeaveEntry.LeaveTypeId;
            // A blank leave status counts as a full day ("1") and a blank session as "All".
            string LeaveStatus = string.IsNullOrWhiteSpace(objEmployeeLeaveEntry.LeaveStatus) ? "1" : objEmployeeLeaveEntry.LeaveStatus;
            bool IsCompOff = LeaveTypeId == GetCoffLeaveLeaveTypeId();
            string ApplicableSession = string.IsNullOrWhiteSpace(objEmployeeLeaveEntry.ApplicableSession) ? "All" : objEmployeeLeaveEntry.ApplicableSession;
            string LeaveApplicationStatus = objEmployeeLeaveEntry.LeaveApplicationStatus;
            if (string.IsNullOrWhiteSpace(LeaveApplicationStatus))
            {
                // Used only when the caller gave no status; AssignEmployeeLeaveEntryView always
                // sets one.
                LeaveApplicationStatus = objEmployeeLeaveEntry.IsApproved == 1 ? "Approved" : "Applied";
            }
            // Worked out once and used for every employee in the list, with the BetweenDaysCount
            // carried on the entry.
            double LeaveDays = CommonFunction.GetLeaveDays(FromDate, ToDate, LeaveStatus) - objEmployeeLeaveEntry.BetweenDaysCount;
            int LeaveYear = GetLeaveYearAsPerFromDate(FromDate, APIAccountName);
            string AppliedDate = string.IsNullOrWhiteSpace(objEmployeeLeaveEntry.AppliedDate) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : objEmployeeLeaveEntry.AppliedDate;
            // A blank decision date is stored as 1900-01-01, meaning not yet approved or declined.
            string ApprovedDeclinedDate = string.IsNullOrWhiteSpace(objEmployeeLeaveEntry.ApprovedDeclinedDate) ? "1900-01-01" : objEmployeeLeaveEntry.ApprovedDeclinedDate;
            string LastModifiedDate = string.IsNullOrWhiteSpace(objEmployeeLeaveEntry.LastModifiedDate) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm") : objEmployeeLeaveEntry.LastModifiedDate;

            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            StringBuilder sbErrors = new StringBuilder();
            foreach (object objEmployeeId in EmployeeIds)
            {
                int EmployeeId = Convert.ToInt32(objEmployeeId);
                // A locked employee is skipped and reported while the rest are still saved; any
                // such report replaces the success message in the result.
                if (objAttMonthDAL.IsAttendanceLockedByEmployeeId(FromDate, ToDate, EmployeeId, APIAccountName))
                {
                    sbErrors.AppendLine("Attendance has been locked for the given date range");
                    continue;
                }

                int EmployeeLeaveEntryId = objEmployeeLeaveEntry.EmployeeLeaveEntryId;
                if (EmployeeLeaveEntryId == 0)
                {
                    // With no id given, the newest entry of the employee with the same leave type
                    // and the exact same dates is reused, so importing the same row twice updates
                    // that entry instead of adding a second one.
                    EmployeeLeaveEntryId = eTime_ExecuteScalarInt_Parameterize("select max(EmployeeLeaveEntryId) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveDate=@LeaveDate and ToDate=@ToDate", APIAccountName,
                        ("@EmployeeId", EmployeeId), ("@LeaveTypeId", LeaveTypeId), ("@LeaveDate", dtFromDate), ("@ToDate", dtToDate));
                }

                if (EmployeeLeaveEntryId > 0)
                {
                    // Days taken by the entry when it was approved before go back to the balance
                    // they came from.
                    DataTable dtOldEntry = eTime_ExecuteDataTable_Parameterize("select * from EmployeeLeaveEntries where EmployeeLeaveEntryId=@EmployeeLeaveEntryId", APIAccountName, ("@EmployeeLeaveEntryId", EmployeeLeaveEntryId));
                    // The refund uses the stored row's own dates, leave status, type and leave
                    // year, so a change of type or dates credits the balance the days were first
                    // taken from. A null BetweenDaysCount counts as 0.
                    if (dtOldEntry.Rows.Count > 0 && dtOldEntry.Rows[0]["IsApproved"] != DBNull.Value && Convert.ToBoolean(dtOldEntry.Rows[0]["IsApproved"]))
                    {
                        DataRow drOld = dtOldEntry.Rows[0];
                        string OldFromDate = Convert.ToDateTime(drOld["LeaveDate"]).ToString("yyyy-MM-dd");
                        double OldLeaveDays = CommonFunction.GetLeaveDays(OldFromDate, Convert.ToDateTime(drOld["ToDate"]).ToString("yyyy-MM-dd"), drOld["LeaveStatus"].ToString())
                            - (drOld["BetweenDaysCount"] == DBNull.Value ? 0 : Convert.ToDouble(drOld["BetweenDaysCount"]));
                        ChangeLeaveBalance(EmployeeId, Convert.ToInt32(drOld["LeaveTypeId"]), GetLeaveYearAsPerFromDate(OldFromDate, APIAccountName), OldLeaveDays, APIAccountName);
                    }
                    dtOldEntry.Dispose();

                    // EmployeeId, AppliedDate and LeaveAppliedBy are left as first saved.
                    eTime_ExecuteNonQuery_Parameterize("update EmployeeLeaveEntries set LeaveTypeId=@LeaveTypeId, LeaveStatus=@LeaveStatus, LeaveDuration=@LeaveDuration, LeaveDate=@LeaveDate, ToDate=@ToDate, IsApproved=@IsApproved, ApprovedBy=@ApprovedBy, Remarks=@Remarks, Reason=@Reason, ManagerRemarks=@ManagerRemarks, LastModifiedBy=@LastModifiedBy, LastModifiedDate=@LastModifiedDate, ApplicableSession=@ApplicableSession, LeaveApplicationStatus=@LeaveApplicationStatus, ApprovedDeclinedDate=@ApprovedDeclinedDate, BetweenDaysCount=@BetweenDaysCount, IsAutoDeduct=@IsAutoDeduct where EmployeeLeaveEntryId=@EmployeeLeaveEntryId", APIAccountName,
                        ("@LeaveTypeId", LeaveTypeId), ("@LeaveStatus", LeaveStatus), ("@LeaveDuration", objEmployeeLeaveEntry.LeaveDuration), ("@LeaveDate", dtFromDate), ("@ToDate", dtToDate),
                        ("@IsApproved", objEmployeeLeaveEntry.IsApproved), ("@ApprovedBy", objEmployeeLeaveEntry.ApprovedBy ?? ""), ("@Remarks", objEmployeeLeaveEntry.Remarks ?? ""), ("@Reason", objEmployeeLeaveEntry.Reason ?? ""),
                        ("@ManagerRemarks", objEmployeeLeaveEntry.ManagerRemarks ?? ""), ("@LastModifiedBy", objEmployeeLeaveEntry.LastModifiedBy ?? ""), ("@LastModifiedDate", Convert.ToDateTime(LastModifiedDate)),
                        ("@ApplicableSession", ApplicableSession), ("@LeaveApplicationStatus", LeaveApplicationStatus), ("@ApprovedDeclinedDate", Convert.ToDateTime(ApprovedDeclinedDate)),
                        ("@BetweenDaysCount", objEmployeeLeaveEntry.BetweenDaysCount), ("@IsAutoDeduct", objEmployeeLeaveEntry.IsAutoDeduct), ("@EmployeeLeaveEntryId", EmployeeLeaveEntryId));
                }
                else
                {
                    eTime_ExecuteNonQuery_Parameterize("insert into EmployeeLeaveEntries(LeaveTypeId, LeaveStatus, LeaveDuration, EmployeeId, LeaveDate, ToDate, IsApproved, ApprovedBy, Remarks, Reason, ManagerRemarks, LastModifiedBy, LastModifiedDate, ApplicableSession, LeaveApplicationStatus, AppliedDate, ApprovedDeclinedDate, LeaveAppliedBy, BetweenDaysCount, IsAutoDeduct, LeaveSubCategory) values(@LeaveTypeId, @LeaveStatus, @LeaveDuration, @EmployeeId, @LeaveDate, @ToDate, @IsApproved, @ApprovedBy, @Remarks, @Reason, @ManagerRemarks, @LastModifiedBy, @LastModifiedDate, @ApplicableSession, @LeaveApplicationStatus, @AppliedDate, @ApprovedDeclinedDate, @LeaveAppliedBy, @BetweenDaysCount, @IsAutoDeduct, @LeaveSubCategory)", APIAccountName,
                        ("@LeaveTypeId", LeaveTypeId), ("@LeaveStatus", LeaveStatus), ("@LeaveDuration", objEmployeeLeaveEntry.LeaveDuration), ("@EmployeeId", EmployeeId), ("@LeaveDate", dtFromDate), ("@ToDate", dtToDate),
                        ("@IsApproved", objEmployeeLeaveEntry.IsApproved), ("@ApprovedBy", objEmployeeLeaveEntry.ApprovedBy ?? ""), ("@Remarks", objEmployeeLeaveEntry.Remarks ?? ""), ("@Reason", objEmployeeLeaveEntry.Reason ?? ""),
                        ("@ManagerRemarks", objEmployeeLeaveEntry.ManagerRemarks ?? ""), ("@LastModifiedBy", objEmployeeLeaveEntry.LastModifiedBy ?? ""), ("@LastModifiedDate", Convert.ToDateTime(LastModifiedDate)),
                        ("@ApplicableSession", ApplicableSession), ("@LeaveApplicationStatus", LeaveApplicationStatus), ("@AppliedDate", Convert.ToDateTime(AppliedDate)), ("@ApprovedDeclinedDate", Convert.ToDateTime(ApprovedDeclinedDate)),
                        ("@LeaveAppliedBy", objEmployeeLeaveEntry.LeaveAppliedBy ?? ""), ("@BetweenDaysCount", objEmployeeLeaveEntry.BetweenDaysCount), ("@IsAutoDeduct", objEmployeeLeaveEntry.IsAutoDeduct), ("@LeaveSubCategory", objEmployeeLeaveEntry.LeaveSubCategory ?? ""));
                }

                // Runs after the refund above: an approved 2-day entry edited to an approved 3-day
                // one nets -1, while declining it only adds the 2 days back.
                if (objEmployeeLeaveEntry.IsApproved == 1)
                {
                    ChangeLeaveBalance(EmployeeId, LeaveTypeId, LeaveYear, -LeaveDays, APIAccountName);
                }

                if (IsCompOff)
                {
                    // Declining frees the comp-off request used on this date: it is marked not
                    // taken and not applied, and LeaveTakenOn goes back to the 1900-01-01 no-date
                    // value.
                    if (LeaveApplicationStatus == "Declined")
                    {
                        eTime_ExecuteNonQuery_Parameterize("update EmployeeCompOffRequest set IsLeaveTaken=0, IsApplied=0, LeaveTakenOn=@NoDate where EmployeeId=@EmployeeId and LeaveTakenOn=@LeaveTakenOn", APIAccountName,
                            ("@NoDate", new DateTime(1900, 1, 1)), ("@EmployeeId", EmployeeId), ("@LeaveTakenOn", dtFromDate));
                    }
                    else if (!string.IsNullOrWhiteSpace(objEmployeeLeaveEntry.WOP_HPDate))
                    {
                        // Otherwise the present day is linked to the leave date, with the taken
                        // flag following approval.
                        UpdateEmployeeCompOffRequestEntries(Convert.ToDateTime(objEmployeeLeaveEntry.WOP_HPDate).ToString("yyyy-MM-dd"), FromDate, objEmployeeLeaveEntry.IsApproved == 1 ? 1 : 0, 1, EmployeeId.ToString(), APIAccountName);
                    }
                }

                // Attendance for the leave's dates is recalculated for each employee after the
                // entry and balance change.
                objAttendanceLogDAL.UpdateAttendanceEntryDateRange(EmployeeId.ToString(), FromDate, ToDate, APIAccountName);
                objLoggingManagement.InserLog("EmployeeLeaveEntries " + LeaveApplicationStatus + " for " + EmployeeId.ToString() + " From Date -" + FromDate + " to ToDate-" + ToDate + " LeaveTypeId - " + LeaveTypeId.ToString(), EmployeeId.ToString(), "0", APIAccountName);
            }

            if (sbErrors.Length > 0)
            {
                return sbErrors.ToString();
            }
            return "Leave Assigned Successfully.";
        }

        /// <summary>
        /// Adds Days (negative to take) to the employee's balance of the leave type in the leave
        /// year, creating the balance row when there is none.
        /// </summary>
        private void ChangeLeaveBalance(int EmployeeId, int LeaveTypeId, int LeaveYear, double Days, string AccountName)
        {
            // A missing balance row is created holding Days itself, so a first deduction of 1.5
            // days leaves a balance of -1.5.
            int Count = eTime_ExecuteScalarInt_Parameterize("select count(*) from EmployeesLeavesBalance where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveYear=@LeaveYear", AccountName,
                ("@EmployeeId", EmployeeId), ("@LeaveTypeId", LeaveTypeId), ("@LeaveYear", LeaveYear));
            if (Count == 0)
            {
                eTime_ExecuteNonQuery_Parameterize("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear, LeaveLapse) values(@EmployeeId, @LeaveTypeId, @LeaveBalance, @LeaveYear, 0)", AccountName,
                    ("@EmployeeId", EmployeeId), ("@LeaveTypeId", LeaveTypeId), ("@LeaveBalance", Days), ("@LeaveYear", LeaveYear));
            }
            else
            {
                // The sum is done in SQL, so the row is changed by Days from whatever value it
                // holds at that moment.
                eTime_ExecuteNonQuery_Parameterize("update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+@Days where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveYear=@LeaveYear", AccountName,
                    ("@Days", Days), ("@EmployeeId", EmployeeId), ("@LeaveTypeId", LeaveTypeId), ("@LeaveYear", LeaveYear));
            }
        }

    }
}
