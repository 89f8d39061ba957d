/*
 * Recomputes comp-off and earned-leave balances for working employees from database tables. It
 * also counts weekly-off and holiday days in a date range, and writes text files into a shared
 * directory. UpdateCompoffBalanceByEmployee runs four steps in a fixed order. First it clears
 * request links whose comp-off leave entry is gone, then releases duplicated links, then links
 * unlinked comp-off leave entries to open requests, and finally rewrites the
 * EmployeesLeavesBalance row. Most steps derive the same leave-year window from the
 * AttendanceYearStartOn setting, the requested year and the current date. A flag of 1 pulls the
 * window start back one year. Employees are picked as a comma-separated id list: all working
 * employees for an empty code, else those whose EmployeeCode contains the given text.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Walks every date from FromDate to ToDate inclusive and counts a date once if it matches
        /// a weekly off, a mandatory holiday or either shift query. The count is then multiplied by
        /// LeaveStatus.
        /// </summary>
        public double IsHolidayWeekOffExistsBetweenFindDays(int EmployeeId, DateTime FromDate, DateTime ToDate, double LeaveStatus, string CloudAccountName = "")
        {
            double NoOfDays = 0;
            SettingsDAL objsettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            var dataSettings = objsettings.GetMasterSettingsDetails(CloudAccountName);
            // When the IsValidateWoHoExists master setting is false, no lookups run and the result
            // is 0.
            if (!Convert.ToBoolean(dataSettings.IsValidateWoHoExists))
            {
                return NoOfDays;
            }

            EmployeeDAL objemp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            var ShiftRotationMasterId = objemp.GetShiftRotationMasterIdByEmployeeId(EmployeeId, CloudAccountName);


            var objCDal = new CategoryDAL(_tenantDbContext, objSessionSystemUser);

            var objDG = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            var objEmployee = objemp.GetEmployeeDetails(EmployeeId, CloudAccountName);
            var objcat = objCDal.GetCategoryDetails(objEmployee.AttSettingId, CloudAccountName);
            // Holidays count when they belong to company 0 or the employee's branch, are of type
            // Mandatory and have RecordStatus 1.
            string wherecondition = "Holidays.CompanyId in(0," + objEmployee.BranchId.ToString() + ") and HolidayType='Mandatory' and Holidays.RecordStatus=1";

            // A HolidayGroup of 0 adds no group filter, so holidays of every group for that
            // company and branch count.
            if (objEmployee.HolidayGroup != 0)
            {
                wherecondition += " and HolidayGroupId=" + objEmployee.HolidayGroup.ToString();
            }

            if (wherecondition.EndsWith(" and "))
            {
                wherecondition = wherecondition.Remove(wherecondition.LastIndexOf("and")); // last and remove
            }


            var totalRecords = "0";
            // The holiday list is fetched once before the loop; each day is then matched in memory
            // rather than with a query per date.
            DataTable DTBDetails = objDG.getDataGridRecordsWithMaxRecords("HolidaysBetweenDaysCount", wherecondition, Convert.ToInt16(totalRecords), "", "", CloudAccountName, "");

            // FromDate itself is advanced, so the loop runs ToDate - FromDate + 1 times and never
            // runs when FromDate is later than ToDate.
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                // Snapshot of the count before this date's checks, used below to cap the date's
                // contribution.
                double DayStart = NoOfDays;
                if (Convert.ToBoolean(objcat.IsWO1))
                {
                    string WO1Day = objcat.WO1Day;
                    // The "dddd" format yields the full day name in the current culture, so WO1Day
                    // must be stored in that same form to match.
                    if (FromDate.ToString("dddd").Equals(WO1Day))
                    {
                        NoOfDays++;
                    }
                }


                if (Convert.ToBoolean(objcat.IsWO2))
                {
                    string WO2Day = objcat.WO2Day;
                    string WO2Days = objcat.WO2Days;
                    // WO2 needs both the English DayOfWeek name and the value from
                    // CommonFunction.GetDateForWeekDay to be found inside the WO2Days text.
                    if (FromDate.DayOfWeek.ToString() == WO2Day && WO2Days.Contains(CommonFunction.GetDateForWeekDay(FromDate)))
                    {
                        NoOfDays++;
                    }
                }
                // HolidayDate is matched against the date formatted as yyyy-MM-dd inside a
                // DataTable.Select filter string.
                if (DTBDetails.Select("HolidayDate='" + FromDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault() != null)
                {
                    NoOfDays++;
                }

                // Matches an EmployeeShift row with shiftid 1 whose Shiftdate-to-ToDate range
                // contains this date.
                var shiftDaySql = string.Format("select 1 from EmployeeShift where employeeid={0} and '{1}' between Shiftdate and ToDate and shiftid=1"
                    , EmployeeId, FromDate.ToString("yyyy-MM-dd"));
                if (eTime_ExecuteScalarInt(shiftDaySql, CloudAccountName) > 0)
                {
                    NoOfDays++;
                }

                // Same check against the roster of the employee's shift rotation, by exact
                // ShiftDate.
                shiftDaySql = string.Format("select 1 from ShiftRosterShifts where ShiftRotationMasterId={0} and shiftid=1 and ShiftDate='{1}'", ShiftRotationMasterId, FromDate.ToString("yyyy-MM-dd"));
                if (eTime_ExecuteScalarInt(shiftDaySql, CloudAccountName) > 0)
                {
                    NoOfDays++;
                }
                // Caps each date at one counted day. For example, a date that is both the WO1 day
                // and a listed holiday raises NoOfDays by 2, and this line cuts it back to
                // DayStart + 1.
                NoOfDays = Math.Min(NoOfDays, DayStart + 1);
            }


            // Example: three matching dates with LeaveStatus 0.5 give 1.5.
            NoOfDays = NoOfDays * LeaveStatus;
            return NoOfDays;
        }





        /// <summary>
        /// IsUpdateCurrentYear true maps to 0 (current leave year only); false maps to 1, which
        /// makes every step start one year earlier.
        /// </summary>
        public string UpdateCompoffBalanceByEmployee(string EmployeeCode, string year, bool IsUpdateCurrentYear = true)
        {
            int allyears = 1;
            if (IsUpdateCurrentYear)
            { allyears = 0; }
            // Order matters: stale and duplicate links are freed first, so UpdateWoHoTaken can
            // reuse those requests, and the balance is computed only after links are settled.
            UpdateLeaveTakenNotExistsCompOffEntryOn(EmployeeCode, year, allyears);
            UpdateDuplicateLeaveTakenOn(EmployeeCode, year, allyears);
            UpdateWoHoTaken(EmployeeCode, year, allyears);
            return UpdateCompOffBalance(EmployeeCode, year, allyears);

        }







        /// <summary>
        /// Returns the leave type flagged IsCoffLeave, as the scalar helper yields it; the callers
        /// below use it to filter leave entries and balance rows.
        /// </summary>
        public int GetCoffLeaveTypeId()
        {
            string sql = "Select LeaveTypeId from leavetypes where IsCoffLeave=1";
            return eTime_ExecuteScalarInt(sql, "");
        }


        /// <summary>
        /// Same lookup for the leave type flagged IsRHOLeave.
        /// </summary>
        public int GetRHOLeaveTypeId()
        {
            string sql = "Select LeaveTypeId from leavetypes where IsRHOLeave=1";
            return eTime_ExecuteScalarInt(sql, "");
        }




        /// <summary>
        /// Writes one comp-off balance row per selected working employee for LeaveYear = year and
        /// returns the report text.
        /// </summary>
        public string UpdateCompOffBalance(string EmployeeCode, string year,  int AllYears)
        {
            StringBuilder sbReportUpdate = new StringBuilder();
            int coffleavetypeId = GetCoffLeaveTypeId();
            // Before any balances are computed, removes every comp-off request except the highest
            // id for each EmployeeId and WOP_HPDate pair. This runs for all employees, whatever
            // EmployeeCode is.
            string sql = "DELETE FROM employeecompoffrequest WHERE EmployeeCompOffRequestId NOT IN (SELECT MAX(EmployeeCompOffRequestId) FROM employeecompoffrequest GROUP BY EmployeeId,WOP_HPDate)";
            eTime_ExecuteNonQuery(sql,"");

            EmployeeDAL objemp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            string EmployeeIds = "";
            if (string.IsNullOrWhiteSpace(EmployeeCode))
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working'");
            }
            else
            {
                // Single quotes are doubled to keep the literal intact; the %…% pattern means a
                // partial code can select several employees.
                EmployeeIds = objemp.GetEmployeeIds("Status='Working' and EmployeeCode like '%" + EmployeeCode.Replace("'", "''") + "%'");
            }

            // Empty pieces, such as the one after a trailing comma, are skipped by the check
            // below.
            foreach (string empid in EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(empid))
                {
                    string empcode = objemp.GetEmployeeCodeByEmployeeId(empid, "");
                    sbReportUpdate.AppendLine("Leave Balance Strated for EmployeeCode - "+ empcode);
                    (double finalLeave, StringBuilder sbReportUpdate1) returntuple = GetFinalClosingCompoffBalanceByEmployeeId(empid, year, AllYears);
                    double totalbalance = returntuple.finalLeave;
                    sbReportUpdate = returntuple.sbReportUpdate1;
                    double avbalance = totalbalance;

                    sql = "Select count(*) from EmployeesLeavesBalance  where LeaveTypeId=" + coffleavetypeId.ToString() + " and EmployeeId=" + empid + " and LeaveYear=" + year;
                    int lbcount = eTime_ExecuteScalarInt(sql, "");
                    // Zero rows or several rows are replaced by exactly one inserted row. When
                    // exactly one row exists it is updated in place, so after this step each
                    // employee has one row for the year.
                    if (lbcount > 1 || lbcount==0)
                    {
                        sql = "Delete from EmployeesLeavesBalance  where LeaveTypeId=" + coffleavetypeId.ToString() + " and EmployeeId=" + empid + " and LeaveYear=" + year;
                        eTime_ExecuteNonQuery(sql,"");

                        sql = "insert into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values(" + empid + "," + coffleavetypeId.ToString() + "," + avbalance.ToString() + "," + year +")";
                        eTime_ExecuteNonQuery(sql, "");

                    }
                    else
                    {
                        sql = "Update EmployeesLeavesBalance set   LeaveBalance=" + avbalance.ToString() + " where LeaveTypeId=" + coffleavetypeId.ToString() + " and EmployeeId=" + empid + " and LeaveYear=" + year;
                        eTime_ExecuteNonQuery(sql, "");
                    }




                }
            }
            
            return sbReportUpdate.ToString();
        }


        /// <summary>
        /// Balance = sum of LeaveStatus over approved, non-lapsed requests earned in the window +
        /// manual credits for the year - comp-off leave taken in the window. The report lines
        /// describing the window and the totals are returned with the balance.
        /// </summary>
        public (double, StringBuilder) GetFinalClosingCompoffBalanceByEmployeeId(string EmployeeId,string year,int AllYears)
        {
            StringBuilder sbReportUpdate = new StringBuilder();

            SettingsDAL objsettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            // Only the month of this setting is used below to shift the leave-year window.
            DateTime AttendanceStartDate = Convert.ToDateTime(objsettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn",""));

            int coffleavetypeId = GetCoffLeaveTypeId();
           
            // Default window is the calendar year; it is kept when the attendance year starts in
            // January.
            string finalfromdate = year + "-01-01 00:00";
            string finaltodate = year + "-12-31 23:59";

            // year must parse as a 16-bit integer or the conversion throws.
            int yearinit  = Convert.ToInt16(year);
            // Example with a start month of 4 and year Y. If the current month is earlier than 4
            // and the current year is at most Y, the window is (Y-1)-04-1 to Y-03-31. In every
            // other case it is Y-04-1 to (Y+1)-03-31.
            if(AttendanceStartDate.Month != 1)
            {


                if(DateTime.Now.Month< AttendanceStartDate.Month )
                { 

                if ((DateTime.Now.Year <= yearinit))
                    {
                        // Leave Year month is later then Attendance Year 
                         finalfromdate = (yearinit - 1).ToString() +"-" + AttendanceStartDate.ToString("MM") + "-1";
                    // Adding one year and subtracting one day gives the last day before the same
                    // date next year, i.e. a 12-month window.
                    finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                }
                else
                    {
                        finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                    }
                }
                else
                {
                    finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                    finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                }

            }

            // Only the start moves back, so with AllYears = 1 the window spans two leave years
            // ending at the same date.
            if (AllYears == 1)
            {
                finalfromdate =Convert.ToDateTime(finalfromdate).AddYears(-1).ToString("yyyy-MM-dd");
            }

            sbReportUpdate.AppendLine("FinalClosingCompoffBalance FromDate - " + finalfromdate + " and ToDate-" + finaltodate);


            bool IsSingleAttTable = objsettings.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", "");





            //taken
            double TakenLeave = GetEmployeeAvailLeaveCountByDate_Compoff(EmployeeId, finalfromdate, finaltodate, "");



            DataTable DTempTakenCompoff = new DataTable();

            // check whether the leave is taken
            string sql = "select WOP_HPDate,LeaveStatus,LeaveTakenOn from employeeCompOffRequest where  (islapse=0 or islapse is null) and employeeid=" + EmployeeId + " and WOP_HPDate between '" + finalfromdate + "' and '" + finaltodate + "' and IsApproved=1";

            // Each returned row is a comp-off earned on WOP_HPDate; its LeaveStatus is the amount
            // credited.
            eTime_FillDataTable(sql, "", DTempTakenCompoff, "");
            // Credited accumulates LeaveStatus over the rows; a NULL LeaveStatus adds 0.
            double Credited = 0;

            // current year manual entry
            sql = " select sum(Credited) from EmployeeLeaveManualEntry where leavetypeid = " + coffleavetypeId.ToString() + " and leavemanualyear = " + year + " and EmployeeId=" + EmployeeId;
            // Manual credits are keyed by leavemanualyear = year, not by the window, so the
            // AllYears widening does not include the previous year's manual entries.
            double ManualBalance = eTime_ExecuteScalarDouble(sql, "");

            foreach (DataRow dataRow in DTempTakenCompoff.Rows)
            {
                try
                {
                    DateTime TrAttDate = Convert.ToDateTime(dataRow["WOP_HPDate"]);
                    string CompOffDate = TrAttDate.ToString("yyyy-MM-dd");
                    double TrFHAdj = dataRow["LeaveStatus"] == DBNull.Value ? 0 : Convert.ToDouble(dataRow["LeaveStatus"]);
                    Credited += TrFHAdj;

                    // Attendance tables are per month, named with month without a leading zero
                    // then the four-digit year, e.g. a March date gives AttendanceLogs_3_ followed
                    // by the year. The IsSingleAttTable setting switches to one table.
                    string TrTable = "AttendanceLogs_" + Convert.ToDateTime(CompOffDate).ToString("M_yyyy");
                    if (IsSingleAttTable)
                    {
                        TrTable = "AttendanceLogs";
                    }
                    string CompOffQuery = "select top 1 CompOff from " + TrTable + " where EmployeeId=" + EmployeeId + " and AttendanceDate='" + CompOffDate + "'";

                    eTime_ExecuteScalarDouble(CompOffQuery, "");

                }
                catch(Exception)
                {
                }
            }

           



            double TotalEarned = Credited;


            // Example: Credited 3, TakenLeave 1.5 and ManualBalance 1 give a closing balance of
            // 2.5.
            double FinalClosingBalance = TotalEarned - TakenLeave + ManualBalance;


            sbReportUpdate.AppendLine(string.Format("TotalLeaveAccrual - {0} and LeaveTaken - {1} and CurrentYearManualBalance - {2} and finalClosingBalance - {3}"
                , TotalEarned, TakenLeave, ManualBalance, FinalClosingBalance));


            return (FinalClosingBalance, sbReportUpdate);
        }





        /// <summary>
        /// Links each approved comp-off leave entry in the window that no request yet points to. It
        /// picks an open request with the same LeaveStatus, preferring the earliest one earned
        /// before the leave date, else the earliest one earned after it.
        /// </summary>
        public void UpdateWoHoTaken(string EmployeeCode,string year, int AllYears)
        {
            SettingsDAL objsettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            DateTime AttendanceStartDate = Convert.ToDateTime(objsettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));

            int coffleavetypeId = GetCoffLeaveTypeId();

            string finalfromdate = year + "-01-01 00:00";
            string finaltodate = year + "-12-31 23:59";

            int yearinit = Convert.ToInt16(year);
            if (AttendanceStartDate.Month != 1)
            {


                if (DateTime.Now.Month < AttendanceStartDate.Month)
                {

                    if ((DateTime.Now.Year <= yearinit))
                    {
                        // Leave Year month is later then Attendance Year 
                        finalfromdate = (yearinit - 1).ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                    }
                }
                else
                {
                    finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                    finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                }

            }

            if (AllYears == 1)
            {
                finalfromdate = Convert.ToDateTime(finalfromdate).AddYears(-1).ToString("yyyy-MM-dd");
            }





            EmployeeDAL objemp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            string EmployeeIds = "";
            if (string.IsNullOrWhiteSpace(EmployeeCode))
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working'");
            }
            else
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working' and EmployeeCode like '%" + EmployeeCode.Replace("'", "''") + "%'");
            }

            // Drops a trailing comma so the list can be placed directly inside the SQL IN (...)
            // clause.
            if (!string.IsNullOrWhiteSpace(EmployeeIds)&& EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(",")); // last and remove
            }

            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                DataTable DTempTakenCompoff = new DataTable();

                // get all entry on dates
                string sql = "select LeaveDate,EmployeeId,LeaveStatus from EmployeeLeaveEntries WITH (NOLOCK) where LeaveTypeId="+ coffleavetypeId.ToString() + " and IsApproved=1 and leavedate between '" + finalfromdate + "' and '" + finaltodate + "' and EmployeeId in ("+ EmployeeIds + ")";

                // One row per approved comp-off leave entry of the selected employees within the
                // window.
                eTime_FillDataTable(sql, "", DTempTakenCompoff, "");

                foreach (DataRow dataRow in DTempTakenCompoff.Rows)
                {
                    

                    // check whether woho existis on that day or not
                    var LeaveDate = Convert.ToDateTime(dataRow["LeaveDate"]).ToString("yyyy-MM-dd");
                    string EmployeeId = Convert.ToString(dataRow["EmployeeId"]);
                    double LeaveStatus = Convert.ToDouble(dataRow["LeaveStatus"]);

                    sql = "select 1 from employeeCompOffRequest WITH (NOLOCK) where  employeeid=" + EmployeeId + " and LeaveTakenOn = '"+ LeaveDate + "'";
                    // An entry already named by some request's LeaveTakenOn is left alone.
                    if (eTime_ExecuteScalarInt(sql, "") == 0)
                    {
                        
                        // first find last WoHo dates which are less then the date and then assign the leaveTakenOn date into this
                         sql = "select top 1 EmployeeCompOffRequestId from employeeCompOffRequest WITH (NOLOCK) where (islapse=0 or islapse is null)  and  employeeid=" + EmployeeId + " and WOP_HPDate<'" + LeaveDate + "' and (LeaveTakenOn='1900-01-01' or LeaveTakenOn is null) and LeaveStatus='" + LeaveStatus.ToString() +"' and WOP_HPDate>='"+ finalfromdate+"' order by WOP_HPDate";

                        // Open means not lapsed, LeaveTakenOn still 1900-01-01 or NULL, the same
                        // LeaveStatus compared as text, and earned on or after the window start.
                        // Ordering by WOP_HPDate picks the earliest such request, not the nearest
                        // one.
                        int LastEntryId=  eTime_ExecuteScalarInt(sql, "");
                        // The code treats 0 as no matching request and then searches forward from
                        // the leave date.
                        if (LastEntryId == 0)
                        {
                            // if not existis then find next dates
                            sql = "select top 1 EmployeeCompOffRequestId from employeeCompOffRequest WITH (NOLOCK) where (islapse=0 or islapse is null)  and  employeeid=" + EmployeeId + " and WOP_HPDate>'" + LeaveDate + "' and (LeaveTakenOn='1900-01-01' or LeaveTakenOn is null) and LeaveStatus='" + LeaveStatus.ToString() + "' and WOP_HPDate>='" + finalfromdate + "' order by WOP_HPDate";

                             LastEntryId = eTime_ExecuteScalarInt(sql, "");
                        }

                        if (LastEntryId > 0)
                        {

                            // update queue
                            sql = "Update employeeCompOffRequest set LeaveTakenOn='" + LeaveDate + "',IsLeaveTaken=1,IsApplied=1 where  EmployeeCompOffRequestId=" + LastEntryId.ToString() ;
                            eTime_ExecuteNonQuery(sql, "");

                        }

                    }


                }





            }




        }




        /// <summary>
        /// Writes FileContent as a text file under serverPath\CompanyName\BaseDirectoryName, plus
        /// SubDirectoryName when one is given. The work runs inside a NetworkConnection built from
        /// the BiometricFileSharedPath user name and password app settings.
        /// </summary>
        public void AddFilestoSharedPath(string CompanyName,string BaseDirectoryName, string FileName, string FileContent,string SubDirectoryName="")
        {


            string serverPath = @"\\192.168.1.10\testShared";


            var BaseDirectoryPath = Path.Combine(serverPath, CompanyName, BaseDirectoryName);

            if (!string.IsNullOrWhiteSpace(SubDirectoryName))
            {

                BaseDirectoryPath = Path.Combine(serverPath, CompanyName, BaseDirectoryName, SubDirectoryName);
            }


            var userName = System.Configuration.ConfigurationManager.AppSettings["BiometricFileSharedPathUserName"];
            var userPassword = System.Configuration.ConfigurationManager.AppSettings["BiometricFileSharedPathPassword"];


            // Directory creation and the write happen inside the using block, while the connection
            // object exists, and it is disposed when the block ends.
            using (var networkConnection = new NetworkConnection(serverPath, userName, userPassword))
            {

                if (!Directory.Exists(BaseDirectoryPath))
                    Directory.CreateDirectory(BaseDirectoryPath);

                // Path.GetFileName keeps only the last segment of FileName, so any directory part
                // in it is dropped and the file lands in the target directory.
                var upload_file_name = Path.GetFileName(FileName);
                // WriteAllText creates the file or overwrites an existing file of the same name.
                File.WriteAllText(Path.Combine(BaseDirectoryPath, upload_file_name), FileContent);




            }


        }




        /// <summary>
        /// Same write as AddFilestoSharedPath, without a sub-directory and without opening a
        /// NetworkConnection, so it relies on the running process's own access to the share.
        /// </summary>
        public void AddFilestoSharedPathDirect(string CompanyName, string BaseDirectoryName, string FileName, string FileContent)
        {

            string serverPath = @"\\192.168.1.10\testShared";

            var BaseDirectoryPath = Path.Combine(serverPath, CompanyName, BaseDirectoryName);



            if (!Directory.Exists(BaseDirectoryPath))
                Directory.CreateDirectory(BaseDirectoryPath);


            var upload_file_name = Path.GetFileName(FileName);


            File.WriteAllText(Path.Combine(BaseDirectoryPath, upload_file_name), FileContent);








        }




        #region EarnedLeave


        /// <summary>
        /// For each leave type flagged IsEarnedLeave and each selected employee, the closing
        /// balance is the credited cycles in the window plus the year's manual credits minus leave
        /// taken. The result is stored in EmployeesLeavesBalance. Unlike the comp-off steps, the
        /// window is never widened to the previous year.
        /// </summary>
        public void UpdateEarnedLeave(string EmployeeCode,string year)
        {
            EmployeeDAL objemp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            string EmployeeIds = "";
            if (string.IsNullOrWhiteSpace(EmployeeCode))
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working'");
            }
            else
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working' and EmployeeCode like '%" + EmployeeCode.Replace("'", "''") + "%'");
            }

            SettingsDAL objsettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime AttendanceStartDate = Convert.ToDateTime(objsettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));

            string sql = "select LeaveTypeId from leavetypes where IsEarnedLeave=1";
            // Several leave types may carry IsEarnedLeave; each one is processed separately over
            // all employees.
            DataTable DTBEarnedLeaveType = eTime_ReturnDataTable(sql, "");







            string finalfromdate = year + "-01-01 00:00";
            string finaltodate = year + "-12-31 23:59";

            int yearinit = Convert.ToInt16(year);
            if (AttendanceStartDate.Month != 1)
            {


                if (DateTime.Now.Month < AttendanceStartDate.Month)
                {

                    if ((DateTime.Now.Year <= yearinit))
                    {
                        // Leave Year month is later then Attendance Year 
                        finalfromdate = (yearinit - 1).ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                    }
                }
                else
                {
                    finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                    finaltodate = Convert.ToDateTime(finalfromdate).AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
                }

            }

            foreach (DataRow dr in DTBEarnedLeaveType.Rows)
            {
                string LeaveTypeId = dr["LeaveTypeId"].ToString();

                // The id list is not trimmed here; empty pieces from a trailing comma are skipped
                // by the check below.
                foreach(string empid in EmployeeIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(empid))
                    {
                        double TakenLeave = GetEmployeeAvailLeaveCountByDate(empid, LeaveTypeId, finalfromdate, finaltodate);

                        // opening balance
                        double TotalEarned = 0;
                         // Rows with the 1900-01-01 CreditedCycle are excluded; only cycles inside
                         // the leave-year window are summed.
                         sql = " select * from OveEmpLeavesBalance where   CreditedCycle<>'1900-01-01' and EmployeeId=" + empid + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle between '"+ finalfromdate + "' and '" + finaltodate + "'";
                        DataTable DTBEarnList = eTime_ReturnDataTable(sql, "");
                        foreach (DataRow drEarn in DTBEarnList.Rows)
                        {
                            var EarnDate = Convert.ToDateTime(drEarn["CreditedCycle"]).ToString("yyyy-MM-dd");
                            double Credited = Convert.ToDouble(drEarn["LeaveBalance"]);
                            TotalEarned = TotalEarned + Credited;


                            // Deleting before inserting keeps a single history row per employee,
                            // leave type and credit cycle, however often this method runs.
                            sql = "Delete from EmployeeLeaveCreditHistory where EmployeeId=" + empid + " and CreditedCycle=#" + EarnDate + "# and LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(sql, "");


                            sql = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)values('"
                                + empid+"','"+ LeaveTypeId + "',#"+ System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"#,#"+EarnDate+"#,"+Credited.ToString()+","+yearinit.ToString()+")";
                            eTime_ExecuteNonQuery(sql, "");
                        }

                        // Manual Entry
                        sql= " select sum(Credited) from EmployeeLeaveManualEntry where   EmployeeId=" + empid + " and LeaveTypeId=" + LeaveTypeId + " and LeaveManualYear="+ year;
                        double ManualEntrySum = eTime_ExecuteScalarDouble(sql, "");



                        // Example: 6 earned, 1 manual and 2.5 taken give 4.5.
                        double FinalClosingCurrentBalance = TotalEarned + ManualEntrySum- TakenLeave;

                     
                


                        sql = "Select count(*) from EmployeesLeavesBalance  where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + empid + " and LeaveYear=" + year;
                        // Any count other than exactly one (zero or duplicates) is replaced by one
                        // inserted row; a single row is updated.
                        if (eTime_ExecuteScalarInt(sql, "") != 1)
                        {
                            sql = "Delete from EmployeesLeavesBalance  where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + empid + " and LeaveYear=" + year;
                            eTime_ExecuteNonQuery(sql, "");

                            sql = "insert into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values(" + empid + "," + LeaveTypeId + "," + FinalClosingCurrentBalance.ToString() + "," + year + ")";
                            eTime_ExecuteNonQuery(sql, "");

                        }
                        else
                        {
                            // The update also resets IsLeaveCarryForwarded to NULL whenever the
                            // balance is rewritten.
                            sql = "Update EmployeesLeavesBalance set   LeaveBalance=" + FinalClosingCurrentBalance.ToString()+",IsLeaveCarryForwarded=Null where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + empid + " and LeaveYear=" +year;
                            eTime_ExecuteNonQuery(sql, "");
                        }

                    }

                   


            }





            }




        }
        #endregion EarnedLeave



        /// <summary>
        /// Unlinks comp-off requests whose LeaveTakenOn date no longer has a comp-off leave entry,
        /// so UpdateWoHoTaken can reassign them. Only a start date is derived; requests earned at
        /// any later date are included.
        /// </summary>
        public void UpdateLeaveTakenNotExistsCompOffEntryOn(string EmployeeCode, string year, int IncludeLastYear)
        {
            int coffleavetypeId = GetCoffLeaveTypeId();
            SettingsDAL objsettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime AttendanceStartDate = Convert.ToDateTime(objsettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));
            string finalfromdate = year + "-01-01 00:00";

            int yearinit = Convert.ToInt16(year);
            if (AttendanceStartDate.Month != 1)
            {


                if (DateTime.Now.Month < AttendanceStartDate.Month)
                {

                    if ((DateTime.Now.Year <= yearinit))
                    {
                        // Leave Year month is later then Attendance Year 
                        finalfromdate = (yearinit - 1).ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                       
                    }
                    else
                    {
                        finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        
                    }
                }
                else
                {
                    finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                   
                }

            }

            if (IncludeLastYear == 1)
            {
                finalfromdate = Convert.ToDateTime(finalfromdate).AddYears(-1).ToString("yyyy-MM-dd");
            }

            EmployeeDAL objemp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            string EmployeeIds = "";
            if (string.IsNullOrWhiteSpace(EmployeeCode))
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working'");
            }
            else
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working' and EmployeeCode like '%" + EmployeeCode.Replace("'", "''") + "%'");
            }

            if (!string.IsNullOrWhiteSpace(EmployeeIds) && EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(",")); // last and remove
            }

            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {

                DataTable DTBLeaveTakenNotUpdate = new DataTable();
                // IsLapse=0 is false for NULL in SQL, so requests with a NULL IsLapse are not
                // examined here.
                string    sql = "select * from EmployeeCompOffRequest WITH (NOLOCK) where  IsApproved=1  and IsLapse=0  and EmployeeId in (" + EmployeeIds + ") and WOP_HPDate>='" + finalfromdate + "'";

                eTime_FillDataTable(sql, "", DTBLeaveTakenNotUpdate, "");


                foreach (DataRow dataRow in DTBLeaveTakenNotUpdate.Rows)
                {

                    // A NULL LeaveTakenOn is treated as the 1900-01-01 value that the reset below
                    // writes.
                    var LeaveTakenOn = dataRow["LeaveTakenOn"] != DBNull.Value ? Convert.ToDateTime(dataRow["LeaveTakenOn"]).ToString("yyyy-MM-dd") : "1900-01-01";
                    string EmployeeId = Convert.ToString(dataRow["EmployeeId"]);

                     sql = "select count(*) from EmployeeLeaveEntries WITH (NOLOCK) where  employeeid=" + EmployeeId + " and LeaveTypeId="+ coffleavetypeId.ToString() +" and LeaveDate = '" +LeaveTakenOn+"'" ;
                    if (eTime_ExecuteScalarInt(sql, "") == 0)
                    {

                        // The reset matches on employee and LeaveTakenOn, not on the request id.
                        // Every request of that employee linked to that date is cleared, including
                        // ones earned before the window start.
                        sql = "Update employeeCompOffRequest set LeaveTakenOn='1900-01-01',IsLeaveTaken=0,IsApplied=0 where  EmployeeId=" 
                            + EmployeeId + " and LeaveTakenOn='"+ LeaveTakenOn+"'";
                        eTime_ExecuteNonQuery(sql, "");

                    }

                }
            }
            
        }





        /// <summary>
        /// Finds employee and LeaveTakenOn pairs that more than one approved request points to, and
        /// unlinks one request per pair.
        /// </summary>
        public void UpdateDuplicateLeaveTakenOn(string EmployeeCode, string year, int IncludeLastYear)
        {


            SettingsDAL objsettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DateTime AttendanceStartDate = Convert.ToDateTime(objsettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));
            string finalfromdate = year + "-01-01 00:00";

            int yearinit = Convert.ToInt16(year);
            if (AttendanceStartDate.Month != 1)
            {


                if (DateTime.Now.Month < AttendanceStartDate.Month)
                {

                    if ((DateTime.Now.Year <= yearinit))
                    {
                        // Leave Year month is later then Attendance Year 
                        finalfromdate = (yearinit - 1).ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        
                    }
                    else
                    {
                        finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                        
                    }
                }
                else
                {
                    finalfromdate = yearinit.ToString() + "-" + AttendanceStartDate.ToString("MM") + "-1";
                    
                }

            }
            if (IncludeLastYear == 1)
            {
                finalfromdate = Convert.ToDateTime(finalfromdate).AddYears(-1).ToString("yyyy-MM-dd");
            }

            EmployeeDAL objemp = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            string EmployeeIds = "";
            if (string.IsNullOrWhiteSpace(EmployeeCode))
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working'");
            }
            else
            {
                EmployeeIds = objemp.GetEmployeeIds("Status='Working' and EmployeeCode like '%" + EmployeeCode.Replace("'", "''") + "%'");
            }

            if (!string.IsNullOrWhiteSpace(EmployeeIds) && EmployeeIds.EndsWith(","))
            {
                EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(",")); // last and remove
            }

            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {

                DataTable DTBLeaveTakenMultiple = new DataTable();
                // The 1900-01-01 value is excluded, so unlinked requests are never grouped as
                // duplicates.
                string sql = "select LeaveTakenOn,EmployeeId from EmployeeCompOffRequest WITH (NOLOCK) where LeaveTakenOn<>'1900-01-01' and  IsApproved=1  and EmployeeId in (" + EmployeeIds + ") and WOP_HPDate>='"+finalfromdate+"'" +
                "  group by LeaveTakenOn,EmployeeId having count(*)>1";

                eTime_FillDataTable(sql, "", DTBLeaveTakenMultiple, "");


                foreach (DataRow dataRow in DTBLeaveTakenMultiple.Rows)
                {

                    var LeaveTakenOn = dataRow["LeaveTakenOn"] != DBNull.Value ? Convert.ToDateTime(dataRow["LeaveTakenOn"]).ToString("yyyy-MM-dd") : "1900-01-01";
                    string EmployeeId = Convert.ToString(dataRow["EmployeeId"]);


                    // The CTE limits the update to one row; with no ORDER BY, which row is chosen
                    // is not fixed. A pair with three links still has two after one run.
                    sql = "WITH UpdateList_view AS ( SELECT TOP 1 * from EmployeeCompOffRequest WHERE EmployeeId=" + EmployeeId+ "  and LeaveTakenOn='"+ LeaveTakenOn+ "') update UpdateList_view set IsLeaveTaken=0,IsApplied=0,LeaveTakenOn='1900-01-01'";
                    eTime_ExecuteNonQuery(sql, "");

                }
            }

        }






    }
}
