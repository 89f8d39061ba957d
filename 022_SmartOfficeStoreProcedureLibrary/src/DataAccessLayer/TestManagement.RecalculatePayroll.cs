/*
 * Recomputes one employee's payroll for one salary month and writes the results through the
 * SmartOfficePayroll_* query helpers. It loads month, employee, company and salary-structure
 * settings into fields of the partial class. It then takes calendar days from the structure and
 * pay days from attendance, and rebuilds the month's tables by deleting their rows and inserting
 * new ones. The Calculate* methods it calls take the month, employee id and structure heads, and
 * later steps read fields this method never assigns, such as PTAmount, so those calls must come
 * first. Current-month rows are written before the year-to-date tax queries that read them.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using MoreLinq;
using log4net;
using Microsoft.CSharp.RuntimeBinder;
using eTimeMate_Library.Data_Access_Layler;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class TestManagement : DatabaseGlobal
    {
        /// <summary>
        /// Takes the employee id and a month date as strings. The result is an empty string both
        /// when every step completes and when the employee falls outside the month and that month's
        /// rows are only cleared. Any other text is the reason the run stopped, returned before the
        /// later steps run. Convert.ToDateTime throws if SalaryMonth cannot be parsed.
        /// </summary>
        public string RecalculatePayroll(string EmployeeId, string SalaryMonth)
        {
            // Normalises the id so it can be spliced into SQL text as a number. int.TryParse
            // accepts surrounding whitespace, so " 42 " becomes "42", while "42a" or an empty
            // string becomes "0", which is then used as employee 0 in every query.
            EmployeeId = int.TryParse(EmployeeId, out int parsedEmployeeId) ? parsedEmployeeId.ToString() : "0";

            // Must stay ahead of every fill below, because objPRoll_MonthDataTable,
            // objEmployeeDataTable and the other class-level tables used here are shared with the
            // rest of TestManagement and are filled in place rather than created per call.
            ResetAllDataTable();


            // SalaryMonth is rewritten in yyyy-MM-dd form, so every query below compares against
            // one date string however the caller wrote it; an input of 2024-03-01 stays 2024-03-01
            // and SalaryMonthDateTime holds midnight of that day.
            SalaryMonthDateTime = Convert.ToDateTime(SalaryMonth);
            SalaryMonth = SalaryMonthDateTime.ToString("yyyy-MM-dd");

            // Last day of the salary month as text, built from the year-month prefix plus
            // DaysInMonth: March 2024 gives 2024-03-31 and February 2024 gives 2024-02-29. It is
            // the upper bound of the between clauses in the delete statements, so they cover every
            // date in the month and not just the first.
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString();

            RoundLength = 0;

            // Reads the payroll month definition, and only the first returned row is used. When no
            // row exists the fields below keep their previous values, and the check on
            // PayrollMonthFrom further down returns an error when it holds 1900-01-01.
            string lStrQuery = "select PayrollMonth,IsAttendanceLocked,SalaryCalendayDays,PayrollBeginDate,PayrollEndDate from PRoll_Month where PayrollMonth=#" + SalaryMonth + "#";

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objPRoll_MonthDataTable, "");

            if (objPRoll_MonthDataTable.Rows.Count > 0)
            {
                PayrollMonthFrom = Convert.ToDateTime(objPRoll_MonthDataTable.Rows[0]["PayrollMonth"]);
                IsAttendanceLocked = Convert.ToBoolean(objPRoll_MonthDataTable.Rows[0]["IsAttendanceLocked"]);
                SalaryCalendayDays = Convert.ToDecimal(objPRoll_MonthDataTable.Rows[0]["SalaryCalendayDays"]);
                // FromDate and ToDate are the attendance window for the log queries and can differ
                // from the calendar month; a begin date of 2024-02-26 and an end date of
                // 2024-03-25 make the attendance read span two monthly log tables.
                FromDate = Convert.ToDateTime(objPRoll_MonthDataTable.Rows[0]["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(objPRoll_MonthDataTable.Rows[0]["PayrollEndDate"]).ToString("yyyy-MM-dd");
            }

            string MonthydIncomeTax = "";

            // TaxCalculationMonth is read as a comma-separated list of month numbers and decides
            // below whether this run sets IsCalculateTax.
            lStrQuery = "(select top 1 TaxCalculationMonth from PRoll_MasterCompany) ";

            MonthydIncomeTax = SmartOfficePayroll_ExecuteScalar(lStrQuery, "").ToString();



            // Fills a missing HRA setting with 1 before reading it, so the scalar read that
            // follows meets a set value instead of a null. The update touches every company row
            // whose flag is null and runs even when the method later returns early.
            lStrQuery = "update PRoll_MasterCompany set IsCalculateHRAMonthly=1 where IsCalculateHRAMonthly is null";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "(select top 1 IsCalculateHRAMonthly from PRoll_MasterCompany) ";

            IsCalculateHRAMonthly = SmartOfficePayroll_ExecuteScalarBool(lStrQuery, "");

            //Set Month to calculate Income Tax 

            string ValidMonthString = "";

            // Searches for ",month," in the list wrapped in commas, e.g. ",4," for April.
            ValidMonthString = SalaryMonthDateTime.Month.ToString() + ",";

            int intIndex = 0;

            // Wrapping the stored list in commas lets the first and last entries match too:
            // "1,4,7" becomes ",1,4,7," and month 4 finds ",4,". The leading comma keeps month 1
            // from matching inside ",11,".
            intIndex = ("," + MonthydIncomeTax + ",").IndexOf("," + ValidMonthString);

            // IsCalculateTax is only set to true in this method, so when the month is not listed
            // it keeps whatever value it already had.
            if (intIndex >= 0)
                IsCalculateTax = true;

            // A stored value of a lone comma also switches tax calculation on, whatever the month.
            if (MonthydIncomeTax == ",")
                IsCalculateTax = true;


            // The structure flags are cleared before the structure row is read, so an employee
            // whose structure has no row falls through every branch of the day-count selection
            // below and keeps the SalaryCalendayDays value from PRoll_Month.
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;

            SalaryCalendarDaysEditableDaysInMonth = 0;
            DaysInMonth = 0;


            // Actual number of days in the salary month, used as the calendar-day count when the
            // structure asks for actual days per month; February 2024 gives 29.
            DaysInMonth = System.DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);


            RoundLength = 0;


            // 1900-01-01 in PayrollMonthFrom marks the month as not configured. Both checks return
            // before any payroll table is deleted or written, though the company HRA flag update
            // above has already run.
            if (PayrollMonthFrom == Convert.ToDateTime("1900-01-01"))
                return "SalaryCalendayDays is not defined for this month.";

            if (IsAttendanceLocked)
                return "Attendance has been locked for this Month.";

            // Loads the employee row; every later read takes row 0.
            lStrQuery = "select * from employees where EmployeeId=" + EmployeeId;

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objEmployeeDataTable, "");
            if (objEmployeeDataTable.Rows.Count > 0)
            {
                // The company's state, metro flag and ESI, PF and PT group ids are each read with
                // a separate query keyed on the employee's CompanyId.
                StateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 StateId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");


                IsMetro = SmartOfficePayroll_ExecuteScalarInt("select top 1 IsMetro from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");

                ESIGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 ESIGroupId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                
                PFGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PFGroupId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                
                PTGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                
                
                Gender = objEmployeeDataTable.Rows[0]["Gender"].ToString();
            }

            if (objEmployeeDataTable.Rows.Count > 0)
            {
                // Each nullable employee column gets a default: a null structure id becomes 0,
                // null flags become false and a null code or PAN becomes an empty string.
                SalaryStructureId = objEmployeeDataTable.Rows[0]["SalaryStructureId"] == DBNull.Value ? Convert.ToInt16(0) : Convert.ToInt16(objEmployeeDataTable.Rows[0]["SalaryStructureId"]);
                IsEmployerPFRestrict = objEmployeeDataTable.Rows[0]["IsEmployerPFRestrict"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsEmployerPFRestrict"]) : false;
                IsZeroPension = objEmployeeDataTable.Rows[0]["IsZeroPension"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroPension"]) : false;
                IsZeroLWF = objEmployeeDataTable.Rows[0]["IsZeroLWF"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroLWF"]) : false;
                IsZeroPT = objEmployeeDataTable.Rows[0]["IsZeroPT"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroPT"]) : false;
                EmployeeCode = objEmployeeDataTable.Rows[0]["EmployeeCode"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["EmployeeCode"]);
                PANNo = objEmployeeDataTable.Rows[0]["PANNo"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["PANNo"]);
                // A null gender is taken as "Male", replacing the value read from the same row a
                // few lines above.
                Gender = objEmployeeDataTable.Rows[0]["Gender"] == DBNull.Value ? "Male" : Convert.ToString(objEmployeeDataTable.Rows[0]["Gender"]);


                CategoryId = objEmployeeDataTable.Rows[0]["CategoryId"] != DBNull.Value ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["CategoryId"]) : Convert.ToInt16(0);

                // Missing end-type dates default to 3000-01-01, later than any salary month, so
                // comparisons such as DOR < SalaryMonthDateTime or ResignationSubmittedOn <=
                // SalaryMonthDateTime come out false for an employee without that date.
                ResignationSubmittedOn = objEmployeeDataTable.Rows[0]["ResignationSubmittedOn"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["ResignationSubmittedOn"]);
                FinalSettlementSalaryHoldFrom = objEmployeeDataTable.Rows[0]["FinalSettlementSalaryHoldFrom"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["FinalSettlementSalaryHoldFrom"]);
                IsFinalSettlementDone = objEmployeeDataTable.Rows[0]["IsFinalSettlementDone"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsFinalSettlementDone"]) : false;
                SalaryCalculateFrom = objEmployeeDataTable.Rows[0]["SalaryCalculateFrom"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["SalaryCalculateFrom"]);
                DOR = objEmployeeDataTable.Rows[0]["DOR"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOR"]);
                TentativeLeavingDate = objEmployeeDataTable.Rows[0]["TentativeLeavingDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["TentativeLeavingDate"]);
                // SalaryCalculateTo mirrors the relieving date, including its 3000-01-01 default.
                SalaryCalculateTo = DOR;
                // A missing joining date becomes 1900-01-01, so the DOJ > month checks below treat
                // the employee as already joined; a missing birth date becomes 1987-01-01.
                DOJ = objEmployeeDataTable.Rows[0]["DOJ"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOJ"]);
                DOB = objEmployeeDataTable.Rows[0]["DOB"] == DBNull.Value ? Convert.ToDateTime("1987-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOB"]);

                IsPFNo = objEmployeeDataTable.Rows[0]["IsPFNo"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsPFNo"]) : false;
                IsESINo = objEmployeeDataTable.Rows[0]["IsESINo"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsESINo"]) : false;
                ISGratuity = objEmployeeDataTable.Rows[0]["ISGratuity"] != DBNull.Value ? Convert.ToBoolean(objEmployeeDataTable.Rows[0]["ISGratuity"]) : false;
                EmployeeCompanyId = objEmployeeDataTable.Rows[0]["CompanyId"] != DBNull.Value ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["CompanyId"]) : Convert.ToInt16(0);
            }

            // When the employee left before the salary month began, or salary calculation starts
            // after that day, the month's present days, net earnings, earnings, earned FBP,
            // statutory deductions and taxable FBP rows are removed and the method ends with an
            // empty result. A null SalaryCalculateFrom defaults to 3000-01-01, which is later than
            // any salary month, so that case also takes this branch. Example: DOR 2024-02-20 with
            // salary month 2024-03-01 clears March.
            if (DOR < SalaryMonthDateTime || SalaryCalculateFrom > SalaryMonthDateTime)
            {
                lStrQuery = "delete from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");
                lStrQuery = "delete from PRoll_EmployeeNetEarnings where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");
                lStrQuery = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");
                lStrQuery = " delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");
                lStrQuery = " delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");
                lStrQuery = "delete from Proll_TaxableFBP where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

                return "";
            }

            if (Status == "Resigned" && SalaryMonthDateTime > DOR)
                return "Employee is Resigned";

            // Years of 1901 or earlier are replaced by the same 1987-01-01 default used for a null
            // birth date, so the age computed below is taken from 1987 rather than from such an
            // early year.
            if (DOB.Year <= 1901)
                DOB = Convert.ToDateTime("1987-01-01");


            // Reads how the structure counts calendar days; only the first row is used, and a
            // structure id of 0 from a null employee column is queried like any other id.
            lStrQuery = "select IsActualDaysPerMonth,IsOnlyWorkingDays,IsFixed30DaysInMonth,IsEditableDaysInMonth,IsMidOfMonth,SalaryCalendarDays from PRoll_SalaryStructure where SalaryStructureId=" + SalaryStructureId.ToString();
            SmartOfficePayroll_FillDataTable(lStrQuery, "", objPRoll_SalaryStructureDataTable, "");

            if (objPRoll_SalaryStructureDataTable.Rows.Count > 0)
            {
                IsActualDaysPerMonth = objPRoll_SalaryStructureDataTable.Rows[0]["IsActualDaysPerMonth"] != DBNull.Value ? Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsActualDaysPerMonth"]) : false;
                IsOnlyWorkingDays = objPRoll_SalaryStructureDataTable.Rows[0]["IsOnlyWorkingDays"] != DBNull.Value ? Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsOnlyWorkingDays"]) : false;
                IsFixed30DaysInMonth = objPRoll_SalaryStructureDataTable.Rows[0]["IsFixed30DaysInMonth"] != DBNull.Value ? Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsFixed30DaysInMonth"]) : false;
                IsEditableDaysInMonth = objPRoll_SalaryStructureDataTable.Rows[0]["IsEditableDaysInMonth"] != DBNull.Value ? Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsEditableDaysInMonth"]) : false;
                IsMidOfMonth = objPRoll_SalaryStructureDataTable.Rows[0]["IsMidOfMonth"] != DBNull.Value ? Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsMidOfMonth"]) : false;
                // A null SalaryCalendarDays on the structure is read as 30.
                SalaryCalendarDaysEditableDaysInMonth = objPRoll_SalaryStructureDataTable.Rows[0]["SalaryCalendarDays"] == DBNull.Value ? 30 : Convert.ToDecimal(objPRoll_SalaryStructureDataTable.Rows[0]["SalaryCalendarDays"]);
            }

            // The first true flag wins, in this order: actual days, fixed 30, editable,
            // mid-of-month. For February 2024 actual days gives 29 and fixed gives 30. Editable,
            // and any structure with none of these flags set (IsOnlyWorkingDays is not tested
            // here), keep the PRoll_Month value. Mid-of-month only changes it when the lock day is
            // not 1.
            if (IsActualDaysPerMonth)
                SalaryCalendayDays = DaysInMonth;
            else if (IsFixed30DaysInMonth)
                SalaryCalendayDays = 30;
            else if (IsEditableDaysInMonth)
                SalaryCalendayDays = SalaryCalendayDays;
            else if (IsMidOfMonth)
            {
                int AttendanceLockOn = 1;

                // The attendance lock day comes from the first MasterSettings row; the initial 1
                // is replaced by that read.
                AttendanceLockOn = SmartOfficePayroll_ExecuteScalarInt("select top 1 AttendanceLockOn from MasterSettings", "");

                // A lock day of 1 keeps the PRoll_Month value. Otherwise, e.g. a lock day of 25 in
                // March gives 25 Feb to 25 Mar, which is 28 or 29 days. A lock day past the end of
                // the month is taken as its last day.
                if (AttendanceLockOn != 1)
                {
                    // The end date is assembled from unpadded parts such as 2024-3-25 before
                    // parsing. AddMonths(-1) also clamps to a real day, so a lock day of 31 in
                    // March 2024 gives an end of 31 March and a start of 29 February.
                    var EndDate = Convert.ToDateTime(SalaryMonthDateTime.Year + "-" + SalaryMonthDateTime.Month + "-" + Math.Min(AttendanceLockOn, DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month)));
                    var StartDate = EndDate.AddMonths(-1);
                    SalaryCalendayDays = CommonFunction.DateDiff_int(DateInterval.Day, StartDate, EndDate);
                }
            }

            // Rejects a joining date later than the first day of the following month: for salary
            // month 2024-03-01, DOJ 2024-04-15 returns the message, while 2024-03-20 or exactly
            // 2024-04-01 carry on.
            if (DOJ > SalaryMonthDateTime.AddMonths(1))
                return "Employee DOJ is in further date for Employee - " + EmployeeCode;

            int rescount = 0;

            // At least one theoretical earning row must exist for this employee and exact month
            // date. ExecuteScalarInt returning 0 is treated as no row, and the message names the
            // employee code.
            lStrQuery = "select 1 from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + "  and #" + SalaryMonth + "#=SalaryMonthYear";

            rescount = SmartOfficePayroll_ExecuteScalarInt(lStrQuery, "");

            if (rescount == 0)
                return "Earning Heads is not defined for this month for Employee - " + EmployeeCode;

            int CurrentMonth = 0;
            int CurrentYear = 0;

            CurrentMonth = SalaryMonthDateTime.Month;
            CurrentYear = SalaryMonthDateTime.Year;

            // The financial year runs April to March and is named by its starting year: salary
            // months January to March 2024 belong to 2023, and April 2024 onwards to 2024. The
            // year-to-date queries below start at FinancialYear-04-01.
            if (CurrentMonth > 3)
                FinancialYear = CurrentYear;
            else
                FinancialYear = CurrentYear - 1;

            int DiffMonth = 0;


            DiffMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, Convert.ToDateTime((FinancialYear + 1).ToString() + "-03-01"));

            // RemainingMonth is the number of months the current monthly figures are projected
            // forward for tax. If the employee has both submitted resignation and had salary held
            // on or before this month, or is tentatively leaving within this month, it counts
            // months up to TentativeLeavingDate. Otherwise it counts up to 1 March after
            // FinancialYear, the last month of the financial year. The projections of taxable
            // salary, voluntary PF and PT below multiply by it.
            if (ResignationSubmittedOn <= SalaryMonthDateTime && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, TentativeLeavingDate);
            else if (TentativeLeavingDate.Month == SalaryMonthDateTime.Month && TentativeLeavingDate.Year == SalaryMonthDateTime.Year)
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, TentativeLeavingDate);
            else
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, Convert.ToDateTime((FinancialYear + 1).ToString() + "-03-01"));

            // Age is measured at the salary month.
            EmployeeAge = CommonFunction.DateDiff_int(DateInterval.Year, DOB, SalaryMonthDateTime);



            // A joining date later than the first of the salary month moves SalaryCalculateFrom
            // forward to that date.
            if (DOJ > SalaryMonthDateTime)
                SalaryCalculateFrom = DOJ;


            // Records whether pay days came from the override table; it is written with the
            // present-days row.
            bool IsOverrideValue = false;

            DataGridDAL objDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            // FromDate and ToDate come from the PRoll_Month row read earlier.
            DateTime dtFrom = Convert.ToDateTime(FromDate).Date;
            DateTime dtTo = Convert.ToDateTime(ToDate).Date;

            int FromMonth = dtFrom.Month;
            int FromYear = dtFrom.Year;
            int ToMonth = dtTo.Month;
            int ToYear = dtTo.Year;

            // Monthly log tables are named from the unpadded month and year, so an attendance
            // window from 2024-02-26 to 2024-03-25 reads AttendanceLogs_2_2024 and
            // AttendanceLogs_3_2024.
            string strSingleLogsTable1 = @"AttendanceLogs_" + FromMonth.ToString() + "_" + FromYear.ToString();
            string strSingleLogsTable2 = @"AttendanceLogs_" + ToMonth.ToString() + "_" + ToYear.ToString();

            bool IsShowSingleTable;

            // A non-zero IsSingleAttTable setting switches to one AttendanceLogs table for all
            // dates instead of per-month tables.
            IsShowSingleTable = SmartOfficePayroll_ExecuteScalarInt("select IsSingleAttTable from mastersettings ", "") != 0;

            if (IsShowSingleTable == false)
            {
                // Both monthly tables are queried with the full window, each returning only the
                // dates it holds, and the second result is merged into
                // Local_AttendanceLogsDetails; with no primary key, DataTable.Merge appends the
                // rows.
                lStrQuery = "Select absent,present,OverTime1,OverTime2,DailyLateLOP,DailyEarlyLOP from " + strSingleLogsTable1 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";

                objDAL.getDataGridRecordsWithSQL(lStrQuery, ref Local_AttendanceLogsDetails, "");

                // When the window sits inside one month both names are equal and the table is read
                // once, so no day is counted twice.
                if ((strSingleLogsTable1 != strSingleLogsTable2))
                {
                    DataTable Local_AttendanceLogsDetails21 = new DataTable();

                    lStrQuery = "Select absent,present,OverTime1,OverTime2,DailyLateLOP,DailyEarlyLOP from " + strSingleLogsTable2 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";

                    objDAL.getDataGridRecordsWithSQL(lStrQuery, ref Local_AttendanceLogsDetails21, "");

                    Local_AttendanceLogsDetails.Merge(Local_AttendanceLogsDetails21);
                }
            }
            else
            {
                lStrQuery = "Select absent,present,OverTime1,OverTime2,DailyLateLOP,DailyEarlyLOP from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";

                objDAL.getDataGridRecordsWithSQL(lStrQuery, ref Local_AttendanceLogsDetails, "");
            }

            // Without any log rows every calendar day counts as absent, which drives pay days to
            // zero unless an override exists: 30 calendar days with no logs gives 30 absent and 0
            // pay days.
            TotalAbsentCount = SalaryCalendayDays;

            if (Local_AttendanceLogsDetails.Rows.Count > 0)
            {
                // Sums the absent and present columns over every log row of the window.
                TotalAbsentCount = Convert.ToDecimal(Local_AttendanceLogsDetails.Compute("sum(absent)", "")); ;
                TotalPresentCount = Convert.ToDecimal(Local_AttendanceLogsDetails.Compute("sum(present)", ""));

                decimal PayDays1 = SalaryCalendayDays;

                DateTime LastDate1 = Convert.ToDateTime(SalaryMonthDateTime.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString());

                // Example for joining on the 10th with 30 calendar days: the gap from the 1st is
                // 9, so 9 days are added as absent.
                if (Convert.ToDateTime(DOJ) > SalaryMonthDateTime)
                    PayDays1 = SalaryCalendayDays - CommonFunction.DateDiff_int(DateInterval.Day, SalaryMonthDateTime, Convert.ToDateTime(DOJ));

                // For relieving before the month's last day, the day difference from the last day
                // back to DOR is negative and lowers PayDays1. In a 31-day month with 31 calendar
                // days, DOR on the 25th gives -6, so 6 more absent days are added. The 3000-01-01
                // default for a missing DOR never passes this test.
                if (Convert.ToDateTime(DOR) < LastDate1)
                    PayDays1 += CommonFunction.DateDiff_int(DateInterval.Day, LastDate1, Convert.ToDateTime(DOR));

                var TotalWorkDays1 = SalaryCalendayDays - PayDays1;

                // Only a positive shortfall is added, so these days add to the logged absences
                // rather than replace them.
                if (TotalWorkDays1 > 0)
                    TotalAbsentCount = TotalAbsentCount + TotalWorkDays1;
            }

            // Negative totals are clamped to zero before pay days are derived.
            if (TotalAbsentCount < 0) TotalAbsentCount = 0;
            if (TotalPresentCount < 0) TotalPresentCount = 0;

            // An override row for the month takes precedence over the computed figure. Without
            // one, pay days are calendar days minus absences minus TotalLOPLeaveCount, a field not
            // assigned in this method: 30 calendar days, 4 absent and 1 LOP leave day give 25.
            rescount = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeOverridePayDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#", "");

            if (rescount == 0)
                PayDays = SalaryCalendayDays - TotalAbsentCount - TotalLOPLeaveCount;
            else
            {
                IsOverrideValue = true;
                PayDays = SmartOfficePayroll_ExecuteScalarDecimal("select PayDays from PRoll_EmployeeOverridePayDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# ", "");
            }

            // Pay days are held within 0 to SalaryCalendayDays whichever way they were obtained,
            // so an override of 32 in a 30-day month is stored as 30.
            if (PayDays > SalaryCalendayDays)
                PayDays = SalaryCalendayDays;

            if (PayDays < 0)
                PayDays = 0;

            DBPayDays = PayDays;

            if (TotalPresentCount < 0) TotalPresentCount = 0;

            // Adds a summary line to the shared objStringBuilder.
            objStringBuilder.AppendLine("Pay Days - " + PayDays.ToString() + ", Absent Days - " + TotalAbsentCount.ToString());

            // The month's present-days row is replaced rather than updated, so rerunning the same
            // month leaves one row. IsOverrideValue.ToString() writes the text True or False into
            // the statement.
            lStrQuery = "delete from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "Insert into PRoll_EmployeeActualPresentDays(EmployeeId,SalaryMonthYear,SalaryPayDays,PresentDays,SalaryCalendarDays,AbsentDays,IsOverrideValue,TotalLOPLeaveCount)values(" + EmployeeId + ",#" + SalaryMonth + "#," + DBPayDays.ToString() + "," + TotalPresentCount.ToString() + "," + SalaryCalendayDays.ToString() + "," + TotalAbsentCount.ToString() + "," + IsOverrideValue.ToString() + "," + TotalLOPLeaveCount.ToString() + ")";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

            // Structure heads effective for this month; the same table drives the joins, the FBP
            // loop and every Calculate* call below.
            DataTable objtmpPRoll_SalaryStructureHeads = objEmployeeManagement.GetSalaryStructureHeadsDataTable(SalaryStructureId, SalaryMonth, true, "");

            // LTAId becomes the SalaryHeadId of the first head whose TDSExemptionReferenceId is
            // 15; with no such head it keeps its earlier value. It is used later as the head id of
            // the LTA adjustment row.
            if (objtmpPRoll_SalaryStructureHeads.Select("TDSExemptionReferenceId=15").FirstOrDefault() != null)
                LTAId = Convert.ToInt16(objtmpPRoll_SalaryStructureHeads.Select("TDSExemptionReferenceId=15").FirstOrDefault()["SalaryHeadId"]);

            // Each applicability flag below is set when the structure contains the matching
            // SalaryHeadId. None of them is cleared here, so a flag that was already true before
            // this call stays true.
            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=15").FirstOrDefault() != null)
                IsArrearApplicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=11").FirstOrDefault() != null)
                IsGratuityApplicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=12").FirstOrDefault() != null)
                IsLOPReversal1Applicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=13").FirstOrDefault() != null)
                IsLOPReversal2Applicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=14").FirstOrDefault() != null)
                IsLeaveEncashmentApplicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=2").FirstOrDefault() != null)
                IsOTApplicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=20").FirstOrDefault() != null)
                IsLateApplicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=21").FirstOrDefault() != null)
                IsEarlyApplicable = true;

            if (objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=22").FirstOrDefault() != null)
                IsFullPresentBonusApplicable = true;

            // Clears this month's earnings, taxable FBP and earned FBP rows before they are
            // rebuilt, since the FBP loop below both inserts into PRoll_EmployeeEarnedFBPMonthWise
            // and sums it.
            lStrQuery = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "delete from Proll_TaxableFBP where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = " delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            // Theoretical fixed earnings for the exact month date.
            lStrQuery = @"SELECT     *  FROM         PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails   " +
                    " where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";

            DataTable dt1 = new DataTable();

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable, "");

            // dt1 refers to the same DataTable object as the filled field. The field is pointed at
            // a new table a few lines down, so dt1 keeps the raw database columns for the
            // earned-gross branch later.
            dt1 = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;

            // Inner join on SalaryHeadId: theoretical heads missing from the structure drop out,
            // and the structure's tax attributes are attached. The property order here becomes the
            // column order of the table built from it, which the positional Rows.Add calls for
            // objtmpTheoriticalSalaryCurrentMonthWithoutFBP rely on after IsFBP is removed.
            var OutputResult = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.AsEnumerable()
                        .Join(objtmpPRoll_SalaryStructureHeads.AsEnumerable(),
                        table2 => table2["SalaryHeadId"],
                        table1 => table1["SalaryHeadId"],
                        (table2, table1) => new
                        {
                            EmployeeTheoriticalFixedEarningSalaryRateDetailsId = 0,
                            EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                            SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                            SalaryHeadId = Convert.ToInt32(table2["SalaryHeadId"]),
                            SalaryHeadAmount = Convert.ToDecimal(table2["SalaryHeadAmount"]),
                            CalcBasis = Convert.ToString(table1["CalcBasis"]),
                            ValidFrom = Convert.ToDateTime(table1["ValidFrom"]),
                            TDSExemptionReferenceId = Convert.ToInt16(table1["TDSExemptionReferenceId"]),
                            IsConsiderFutureTaxProjection = Convert.ToBoolean(table1["IsConsiderFutureTaxProjection"]),
                            NonTaxableUpperLimit = Convert.ToDecimal(table1["NonTaxableUpperLimit"]),
                            IsFullyExempted = Convert.ToBoolean(table1["IsFullyExempted"]),
                            NonTaxableUpperLimitYearly = Convert.ToBoolean(table1["NonTaxableUpperLimitYearly"]),
                            IsFBP = Convert.ToBoolean(table1["IsFBP"])
                        });


            if (OutputResult != null)
                objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = OutputResult.ToList().ToDataTable();


            // Second join computing actual earnings. Heads with CalcBasis PayDays are prorated as
            // amount divided by calendar days times pay days, so 30000 over 30 days with 25 pay
            // days gives 25000, while other heads keep the full amount. A null
            // IsPayInSalaryPayslip counts as true. The column order, minus IsFBP, matches the
            // six-value Rows.Add calls below.
            var outputResult = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.AsEnumerable()
            .Join(objtmpPRoll_SalaryStructureHeads.AsEnumerable(),
                        table2 => table2["SalaryHeadId"],
                        table1 => table1["SalaryHeadId"],
                        (table2, table1) => new
                        {
                            EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                            SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                            SalaryHeadId = table2["SalaryHeadId"],
                            SalaryHeadAmount = table1["CalcBasis"].ToString() == "PayDays" ? ((Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays) : table2["SalaryHeadAmount"],
                            IsPayInSalaryPayslip = table1["IsPayInSalaryPayslip"] == DBNull.Value ? true : Convert.ToBoolean(table1["IsPayInSalaryPayslip"]),
                            IsShowInNetEarningOnly = table1["IsShowInNetEarningOnly"] != DBNull.Value ? Convert.ToBoolean(table1["IsShowInNetEarningOnly"]) : false,
                            IsFBP = table1["IsFBP"] != DBNull.Value ? Convert.ToBoolean(table1["IsFBP"]) : false
                        });

            tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = outputResult.ToList().ToDataTable();
            objtmpPRoll_SalaryStructureHeadsForFBP = objtmpPRoll_SalaryStructureHeads;

            // Checked after the joins: the earlier existence check can pass while no theoretical
            // head matches a structure head, which leaves this table empty.
            if (objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Rows.Count == 0)
                return "Theoritical Salary is not defined";

            // Non-FBP rows are copied only when there are some, because CopyToDataTable throws on
            // an empty row set. IsFBP is then dropped so the column layout matches the positional
            // rows added for FBP heads.
            DataRow[] objTransferRow = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("IsFBP=0");

            if (objTransferRow.Length != 0)
                objtmpTheoriticalSalaryCurrentMonthWithoutFBP = objTransferRow.CopyToDataTable();

            if (objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Rows.Count > 0)
                objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Columns.Remove("IsFBP");

            objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;

            DataRow[] objPayRow = tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Select("IsFBP=0");

            if (objPayRow.Length != 0)
                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = objPayRow.CopyToDataTable();
            if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Count > 0)
                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Remove("IsFBP");


            // Walks every structure head but handles only heads flagged IsFBP in
            // PRoll_SalaryHeads; the rest are skipped by the check below.
            foreach (DataRow drFBPRow in objtmpPRoll_SalaryStructureHeadsForFBP.Rows)
            {
                int SalaryStructureHeadsId = 0;
                int SalaryHeadId = 0;
                string CalcBasis = "";
                string ValidFrom = "";
                int TDSExemptionReferenceId = 0;
                bool IsConsiderFutureTaxProjection = false;
                decimal NonTaxableUpperLimit = 0;
                bool IsFullyExempted = false;
                bool NonTaxableUpperLimitYearly = false;

                SalaryStructureHeadsId = Convert.ToInt16(drFBPRow["SalaryStructureHeadsId"]);
                SalaryHeadId = Convert.ToInt16(drFBPRow["SalaryHeadId"]);
                CalcBasis = Convert.ToString(drFBPRow["CalcBasis"]);
                ValidFrom = Convert.ToString(drFBPRow["ValidFrom"]);
                TDSExemptionReferenceId = Convert.ToInt16(drFBPRow["TDSExemptionReferenceId"]);
                IsConsiderFutureTaxProjection = Convert.ToBoolean(drFBPRow["IsConsiderFutureTaxProjection"]);
                NonTaxableUpperLimit = Convert.ToInt32(drFBPRow["NonTaxableUpperLimit"]);
                IsFullyExempted = Convert.ToBoolean(drFBPRow["IsFullyExempted"]);
                NonTaxableUpperLimitYearly = Convert.ToBoolean(drFBPRow["NonTaxableUpperLimitYearly"]);

                rescount = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and IsFBP='true'", "");

                if (rescount == 0)
                    continue;

                decimal FBPAmount = 0;

                decimal FBPAmountToShow = 0;

                bool IsProfSubmissionRequired = false;

                objFBPSalaryHeadDataTable = new DataTable();

                lStrQuery = "select IsProfSubmissionRequired,IsPayRemainingAmountTaxableAtEnd  from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString();

                SmartOfficePayroll_FillDataTable(lStrQuery, "", objFBPSalaryHeadDataTable, "");

                bool IsPayRemainingAmountTaxableAtEnd = false;

                // Without a PRoll_SalaryHeads row both flags stay false, so the head is handled in
                // the monthly mode.
                if (objFBPSalaryHeadDataTable.Rows.Count > 0)
                {
                    IsProfSubmissionRequired = Convert.ToBoolean(objFBPSalaryHeadDataTable.Rows[0]["IsProfSubmissionRequired"]);
                    IsPayRemainingAmountTaxableAtEnd = Convert.ToBoolean(objFBPSalaryHeadDataTable.Rows[0]["IsPayRemainingAmountTaxableAtEnd"]);
                }
                // Monthly mode: the employee's declared FBP amount for the month is paid through
                // salary. With a positive monthly limit and no yearly limit, the theoretical head
                // amount replaces it for both display and the theoretical row. For example, 2000
                // declared against a theoretical 1500 gives 1500, then 1250 after proration at 25
                // of 30 pay days.
                if (IsPayRemainingAmountTaxableAtEnd == false)
                {
                    FBPAmount = SmartOfficePayroll_ExecuteScalarDecimal("select FBPAmount from PRoll_EmployeeFBPMonthWise where SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#", "");

                    FBPAmountToShow = FBPAmount;

                    decimal THeadAmt = 0;

                    THeadAmt = FBPAmount;

                    if (NonTaxableUpperLimitYearly == false && NonTaxableUpperLimit > 0)
                    {
                        DataRow drTransferHead = objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP.Select("SalaryHeadId=" + SalaryHeadId.ToString()).FirstOrDefault();

                        if (drTransferHead != null)
                            THeadAmt = Convert.ToDecimal(drTransferHead["SalaryHeadAmount"]);

                        FBPAmountToShow = THeadAmt;
                    }

                    if (CalcBasis == "PayDays")
                        FBPAmountToShow = FBPAmountToShow / SalaryCalendayDays * PayDays;

                    // In earned-gross mode the stored earned-gross amount replaces whatever was
                    // computed above, proration included.
                    if (this.IsCalculateEarnedGross)
                    {
                        lStrQuery = "Select SalaryHeadAmount from PRoll_EmployeeEarnedGrossTheoritical where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + SalaryHeadId.ToString();

                        FBPAmountToShow = SmartOfficePayroll_ExecuteScalarDecimal(lStrQuery, "");
                    }

                    // Positional values follow the actual-earnings column order: employee, month,
                    // head, amount, then IsPayInSalaryPayslip true and IsShowInNetEarningOnly
                    // false.
                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(
                EmployeeId,
                SalaryMonth,
                SalaryHeadId,
                FBPAmountToShow,
                true,
                false);


                    // The theoretical row keeps the unprorated THeadAmt; its twelve values follow
                    // the first join's column order without IsFBP.
                    objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Rows.Add(
                        0,
                EmployeeId,
                SalaryMonth,
                SalaryHeadId,
                THeadAmt,
                CalcBasis,
                ValidFrom,
                TDSExemptionReferenceId,
                IsConsiderFutureTaxProjection,
                NonTaxableUpperLimit,
                IsFullyExempted,
                NonTaxableUpperLimitYearly
                );



                }
                else
                {
                    // Taxable-at-end mode: nothing goes into the salary earnings here. Any
                    // positive limit, monthly or yearly, swaps in the theoretical amount. The
                    // result is prorated when CalcBasis is PayDays and recorded in
                    // PRoll_EmployeeEarnedFBPMonthWise.
                    decimal THeadAmt = SmartOfficePayroll_ExecuteScalarDecimal("select FBPAmount from PRoll_EmployeeFBPMonthWise where SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#", "");

                    if (NonTaxableUpperLimit > 0)
                    {
                        DataRow drTransferHead = objtmpTheoriticalSalaryCurrentMonthWithAllSalaryHeadsIncludingFBP.Select("SalaryHeadId=" + SalaryHeadId.ToString()).FirstOrDefault();

                        if (drTransferHead != null)
                            THeadAmt = Convert.ToDecimal(drTransferHead["SalaryHeadAmount"]);
                    }

                    if (CalcBasis == "PayDays")
                        THeadAmt = THeadAmt / SalaryCalendayDays * PayDays;

                    // Convert.ToInt64 rounds to the nearest whole number with ties to even, so
                    // 1250.5 is stored as 1250 and 1251.5 as 1252.
                    lStrQuery = "Insert into PRoll_EmployeeEarnedFBPMonthWise(EmployeeId,SalaryHeadId,SalaryMonthYear,FBPAmount) select " + EmployeeId + "," + SalaryHeadId.ToString() + ",'" + SalaryMonth + "'," + Convert.ToInt64(THeadAmt).ToString();
                    SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


                }
                // For yearly FBP heads paid out at the end, the balance still owed for the
                // financial year is spread over the months left.
                rescount = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and IsFBP='true' and FBPType='Yearly'", "");

                if (rescount == 1)
                {
                    if (IsPayRemainingAmountTaxableAtEnd == true)
                    {
                        decimal TotalYearlyFBPPaid = 0;
                        decimal txtPaidAmount = 0;
                        decimal DiffAmountYearly = 0;
                        decimal TotFBPFY = 0;
                        decimal FBPPaidOn = 0;

                        // Amount already settled for this head and financial year; 0 without a
                        // row.
                        lStrQuery = "select YearlyTotalAmount  from PRoll_EmployeeFBPYearly where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and FinancialYear=" + FinancialYear.ToString();


                        SmartOfficePayroll_FillDataTable(lStrQuery, "", objPRoll_EmployeeFBPYearlyDataTable, "");

                        if (objPRoll_EmployeeFBPYearlyDataTable.Rows.Count > 0)
                            TotalYearlyFBPPaid = Convert.ToDecimal(objPRoll_EmployeeFBPYearlyDataTable.Rows[0]["YearlyTotalAmount"]);


                        string FinalcialYearBeginMonth = FinancialYear.ToString() + "-04-01";
                        string FinalcialYearEndMonth = (FinancialYear + 1).ToString() + "-03-31";
                        // Sum of this head already paid as salary earlier in the financial year;
                        // the current month is excluded by the <> condition.
                        txtPaidAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount)   from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonth + "# and SalaryMonthYear<>#" + SalaryMonth + "#", "");

                        FBPPaidOn = 0;
                        // Earned FBP for the year through this month, including the row inserted
                        // just above.
                        FBPPaidOn = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount)   from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonth + "#", "");
                        TotFBPFY = 0;
                        TotFBPFY = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryHeadAmount   from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryMonthYear = #" + SalaryMonth + "#", "");
                        DiffAmountYearly = 0;

                        int remainingMonth = 0;

                        remainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonth, FinalcialYearEndMonth);

                        decimal remainingMonth1 = remainingMonth;

                        // Worked example with a monthly theoretical amount of 1000 and a
                        // remainingMonth of 3: if FBPPaidOn is 9000, remainingMonth1 drops to 2
                        // and TotFBPFY becomes 2000. With 5000 settled and 2000 paid,
                        // DiffAmountYearly is 9000 + 2000 - 5000 - 2000 = 4000, giving about
                        // 1333.33 for this month. If remainingMonth1 is 0 or less, TotFBPFY stays
                        // at one month's amount.
                        if (FBPPaidOn > 0)
                            remainingMonth1 = remainingMonth1 - 1;

                        if (remainingMonth1 > 0)
                            TotFBPFY = TotFBPFY * remainingMonth1;

                        DiffAmountYearly = FBPPaidOn + TotFBPFY;

                        DiffAmountYearly = DiffAmountYearly - TotalYearlyFBPPaid - txtPaidAmount;

                        decimal AmountInMnth1 = 0;

                        // With no months left the division is skipped and no row is added, which
                        // avoids a decimal divide by zero.
                        if (remainingMonth > 0)
                        {
                            AmountInMnth1 = DiffAmountYearly / remainingMonth;

                            // A negative balance, where more has been settled than earned, pays
                            // nothing this month rather than a negative amount.
                            if (AmountInMnth1 < 0)
                                AmountInMnth1 = 0;

                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(
                                EmployeeId,
                                SalaryMonth,
                                SalaryHeadId,
                                AmountInMnth1,
                                "true",
                                "false");

                            decimal AmountInMnth2 = 0;
                            // The yearly balance, before earlier salary payments are subtracted,
                            // is added to the annual taxable income total; TotalannualIncomeas
                            // accumulates across the whole method.
                            AmountInMnth2 = FBPPaidOn + TotFBPFY - TotalYearlyFBPPaid;

                            TotalannualIncomeas = TotalannualIncomeas + AmountInMnth2;


                            // Unlike the monthly mode, the theoretical row carries TotFBPFY after
                            // it was multiplied by the remaining months.
                            objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Rows.Add(
                                0,
                                EmployeeId,
                                SalaryMonth,
                                SalaryHeadId,
                                TotFBPFY,
                                CalcBasis,
                                ValidFrom,
                                TDSExemptionReferenceId,
                                IsConsiderFutureTaxProjection,
                                NonTaxableUpperLimit,
                                IsFullyExempted,
                                NonTaxableUpperLimitYearly
                                );
                        }
                    }
                }
            }


            // Deductions get the same inner join on structure heads and the same PayDays proration
            // as earnings; their table is inserted by column name later, so column order does not
            // matter here.
            lStrQuery = "Select * from PRoll_EmployeeTheoriticalFixedDeductionRates where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objcte_PRoll_EmployeeTheoriticalFixedDeductionRates, "");

            var outputResult1 = objcte_PRoll_EmployeeTheoriticalFixedDeductionRates.AsEnumerable()
                        .Join(objtmpPRoll_SalaryStructureHeads.AsEnumerable(),
                        table2 => table2["SalaryHeadId"],
                        table1 => table1["SalaryHeadId"],
                        (table2, table1) => new
                        {
                            EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                            SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                            SalaryHeadId = table2["SalaryHeadId"],
                            IsShowInTotalDeduction = table1["IsShowInTotalDeduction"],
                            SalaryHeadAmount = table1["CalcBasis"].ToString() == "PayDays" ?
                            ((Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) *
                            PayDays) : table2["SalaryHeadAmount"]
                        });

            objtmpPRoll_EmployeeActualDeductionSalaryHeads = outputResult1.ToList().ToDataTable();

            //Loans Payment

            lStrQuery = "delete from PRoll_ActualEmployeeLoanPaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            // Loan recoveries for the month are rebuilt: existing recovered rows are removed, then
            // each scheduled instalment for the month is copied as recovered with today's date as
            // LastModifiedDate, and the schedule is marked IsRecovered.
            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "select EmployeeId,LoanId,LoanRecoverMontYear,LoanAmountToRecover from PRoll_EmployeeLoanPaymentDetails  where LoanRecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objPRoll_EmployeeLoanPaymentDetailsDataTable, "");

            if (objPRoll_EmployeeLoanPaymentDetailsDataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in objPRoll_EmployeeLoanPaymentDetailsDataTable.Rows)
                {
                    lStrQuery = "insert into PRoll_ActualEmployeeLoanPaymentDetails(EmployeeId,LoanId,RecoverMontYear,AmountRecovered,LastModifiedDate) values(" + EmployeeId + "," + dr["LoanId"]?.ToString() + ",#" + dr["LoanRecoverMontYear"]?.ToString() + "#," + dr["LoanAmountToRecover"]?.ToString() + ",#" + DateTime.Now.ToString("yyyy-MM-dd") + "#)";
                    SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

                    lStrQuery = "update PRoll_EmployeeLoanPaymentDetails set IsRecovered='true' where LoanRecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
                    SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");
                }
            }

            // Advances follow the same remove-and-copy pattern in a single insert-select, with the
            // amount rounded to @RoundLength places in SQL.
            lStrQuery = "delete from PRoll_ActualEmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "insert into PRoll_ActualEmployeeAdvancePaymentDetails(EmployeeId,AdvanceId,RecoverMontYear,AmountRecovered,LastModifiedDate)"
            + "   select EmployeeId,AdvanceId,RecoverMontYear,ROUND(AmountToRecover,@RoundLength),'" + DateTime.Now.ToString("yyyy-MM-dd") + "' from PRoll_EmployeeAdvancePaymentDetails where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "update PRoll_EmployeeAdvancePaymentDetails set IsRecovered='true'  where RecoverMontYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


            //Addtional Earning Insert

            lStrQuery = "delete from PRoll_ActualEmployeeAdditionalEarning where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            // Additional earnings are copied only when their PayMonth equals this exact month
            // date.
            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            lStrQuery = "insert into PRoll_ActualEmployeeAdditionalEarning(EmployeeId,AdditionalEarningId,SalaryMonthYear,Amount)"
                 + " select EmployeeId,AdditionalEarningId,PayMonth,ROUND(Amount,@RoundLength) from PRoll_EmployeeAdditionalEarnings where PayMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            //Incentive Update

            lStrQuery = "delete from PRoll_ActualEmployeeIncentive where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            // Incentives cover a range: every month between PayFromMonth and PayToMonth inclusive
            // gets the full Amount again.
            lStrQuery = "insert into PRoll_ActualEmployeeIncentive(EmployeeId,IncentiveId,SalaryMonthYear,Amount)"
                + " select EmployeeId,IncentiveId,#" + SalaryMonth + "#,ROUND(Amount,@RoundLength) from PRoll_EmployeeIncentives where #" + SalaryMonth + "# between PayFromMonth and PayToMonth  and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


            //Addtional Deductions Insert
            lStrQuery = "delete from PRoll_ActualEmployeeAdditionalDeduction where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            // Only deductions whose IsIncludeInFFS is 'false' are copied; rows with true or null
            // are left out of the monthly run.
            lStrQuery = "insert into PRoll_ActualEmployeeAdditionalDeduction(EmployeeId,AdditionalDeductionId,SalaryMonthYear,Amount)"
             + " select EmployeeId,AdditionalDeductionId,PayMonth,ROUND(Amount,@RoundLength) from PRoll_EmployeeAdditionalDeductions where PayMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and IsIncludeInFFS='false'";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


            //Calculate PF Start


            CalculatePFAndVolPF(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);

            // Statutory PF, ESI, PT and labour welfare are computed after the earnings and
            // deduction tables exist, each given the month, employee and structure heads.
            CalculateESI(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);

            CalculatePT(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);

            calculateLabourWelFareDetails(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);



            // The statutory row is replaced after those calls because it reads class fields such
            // as EmployeePFGross, ESIGross, PTAmount and EmployeeContribution that this method
            // does not assign itself.
            lStrQuery = "delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where   EmployeeId=" + EmployeeId + " and  SalaryMonthYear=#" + SalaryMonth + "#";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


            // Every amount is converted with Convert.ToInt64 first, so fractions are rounded away
            // in C# before SQL's ROUND runs. The pension, employer PF and account 1, 2 and 21
            // fields are rounded to 0 places explicitly, and the ESI and LWF amounts are written
            // without ROUND.
            lStrQuery = "insert into PRoll_ActualEmployeePF_ESI_PT_Deductions(EmployeeId, SalaryMonthYear, PFGrossAmount,EmployerPFGross, PF_EmployeePFAmount, VolPFGrossAmount,PF_EmployeeVolPFAmount,VolPFPercentage, PFEmployeerPensionFundAmount, PFEmployeerPFAmount,  EmployerAcc1PFGrossAmount, AccNo2Amount, AccNo21Amount,AccNo22Amount, ESIGrossAmount, EmployeeESIAmount, EmployerESIAmount, PTGrossAmount,PTGrossHalfYearly, PTAmount,GratuityGross,GratuityDeducted,LWFEmployeeContri,LWFEmployerContri,PTGroupRateId)values( " +
            EmployeeId + ",'" + SalaryMonth + "'," +
            "ROUND(" + Convert.ToInt64(EmployeePFGross).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(EmployerPFGross).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(PF_EmployeePFAmount).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(VolPFGross).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(PF_EmployeeVolPFAmount).ToString() + ",@RoundLength), " +
            "ROUND(" + Convert.ToInt64(VolPFPercentage).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(PFEmployeerPensionFundAmount).ToString() + ",0), " +
            "ROUND(" + Convert.ToInt64(PFEmployeerPFAmount).ToString() + ",0)," +
            "ROUND(" + Convert.ToInt64(EmployerAcc1PFGrossAmount).ToString() + ",0)," +
            "ROUND(" + Convert.ToInt64(AccNo2Amount).ToString() + ",0)," +
            "ROUND(" + Convert.ToInt64(AccNo21Amount).ToString() + ",0)," +
            "ROUND(" + Convert.ToInt64(AccNo22Amount).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(ESIGross).ToString() + ",@RoundLength)," +
            Convert.ToInt64(EmployeeESIAmount).ToString() + "," +
            Convert.ToInt64(EmployerESIAmount).ToString() + "," +
            "  ROUND(" + Convert.ToInt64(PTGross).ToString() + ", @RoundLength)," +
            "ROUND(" + Convert.ToInt64(PTGrossHalfYearly).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(PTAmount).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(GratuityGross).ToString() + ",@RoundLength)," +
            "ROUND(" + Convert.ToInt64(GratuityDeducted).ToString() + ",@RoundLength)," +
            Convert.ToInt64(EmployeeContribution).ToString() + "," +
            Convert.ToInt64(EmployerContribution).ToString() + "," +
            PTGroupRateId.ToString() + ")";


            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            decimal LEAmount = 0;
            // Leave encashment uses a row only when IsLeaveEncashmentApplicable is true: its value
            // is written into the condition as 1=1 or 0=1, so a false flag makes the query find
            // nothing.
            rescount = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "# and " + (IsLeaveEncashmentApplicable ? 1 : 0).ToString() + "=1", "");

            if (rescount == 1)
            {
                LEAmount = SmartOfficePayroll_ExecuteScalarDecimal("select EncashmentAmount  from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#", "");

                // Any head 14 row already in the in-memory earnings is removed first, so the month
                // ends up with a single encashment row, rounded to RoundLength places.
                DataRow drLeaveEncashmentRow = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("EmployeeId=" + EmployeeId + " and SalaryHeadId=14 and SalaryMonthYear='" + SalaryMonth + "'").FirstOrDefault();

                if (drLeaveEncashmentRow != null)
                    objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Remove(drLeaveEncashmentRow);

                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(
                    EmployeeId,
                    SalaryMonth,
                    14,
                    Math.Round(LEAmount, RoundLength),
                    "true",
                    "false");

            }

            // Arrear, overtime and LOP reversal run after the statutory row exists, since the
            // update below writes the arrear and supplementary totals into that row.
            CalculateEmployeeArrear(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);
           CalculateOverTime(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);
            CalculateLOPReversal(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);

            // Employees without a PF number or an ESI number have the supplementary employee and
            // employer amounts for that scheme zeroed before writing.
            if (!IsPFNo)
            {
                SupplementaryEmployeePF = 0;
                SupplementaryEmployerPF = 0;
                SupplementaryEmployerPensionFundPFAmount = 0;
            }

            if (!IsESINo)
            {
                SupplementaryEmployeeESI = 0;
                SupplementaryEmployerESI = 0;
            }

            // Adds the arrear and supplementary figures to the row inserted above and rewrites
            // PTAmount without ROUND.
            lStrQuery = " update PRoll_ActualEmployeePF_ESI_PT_Deductions set ArrearPFGrossAmount=ROUND(" + TotalArrearPFGrossAmountForAllmonth.ToString() + ",@RoundLength),ArrearESIGrossAmount=ROUND(" + TotalArrearESIGrossAmountForAllmonth.ToString() + ",@RoundLength),SupplementaryEmployeePFAmount=ROUND(" + SupplementaryEmployeePF.ToString() + ",@RoundLength),SupplementaryVOLPF=ROUND(" + SupplementaryVOLPF.ToString() + ",@RoundLength),SupplementaryEmployerPensionFundPFAmount=ROUND(" + SupplementaryEmployerPensionFundPFAmount.ToString() + ",@RoundLength),SupplementaryEmployerPFAmount=ROUND(" + SupplementaryEmployerPF.ToString() + ",@RoundLength),SupplementaryEmployeeESIAmount=ROUND(" + SupplementaryEmployeeESI.ToString() + ",@RoundLength),SupplementaryEmployerESIAmount=ROUND(" + SupplementaryEmployerESI.ToString() + ",@RoundLength),PTAmount=" + PTAmount.ToString() + "  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            // Second clear of the month's earnings right before the in-memory table is written, so
            // the stored rows are exactly the final list. Amounts go through Convert.ToInt64,
            // rounding to whole numbers as for earned FBP.
            lStrQuery = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            foreach (DataRow dr in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
            {
                string str = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount) select " + dr["EmployeeId"].ToString() + ",'" + Convert.ToDateTime(dr["SalaryMonthYear"]).ToString("yyyy-MM-dd") + "'," + dr["SalaryHeadId"].ToString() + "," + Convert.ToInt64(dr["SalaryHeadAmount"]).ToString();
                SmartOfficePayroll_ExecuteNonQuery(str, "");
            }

            // Heads that are FBP, paid in the reimbursement payslip and taxable at the end are
            // listed in Proll_TaxableFBP for this month; the table was cleared for the month
            // earlier.
            foreach (DataRow dr in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
            {
                string Val = dr["SalaryHeadId"].ToString();
                int res = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_SalaryHeads where IsFBP=1 and IsPayInReimbrusmentPayslip=1 and IsPayRemainingAmountTaxableAtEnd=1 and SalaryHeadId=" + Val, "");

                if (res == 1)
                {

                    lStrQuery = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + Val + "," + dr["EmployeeId"].ToString() + ",'" + SalaryMonth + "'";
                    SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

                }

            }

            // Deductions are cleared by exact month date and reinserted with amounts rounded in
            // SQL to @RoundLength places.
            lStrQuery = "delete from PRoll_EmployeeActualDeductionSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";

            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


            foreach (DataRow dr in objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows)
            {
                string str = "insert into PRoll_EmployeeActualDeductionSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount) select " + dr["EmployeeId"].ToString() + ",'" + dr["SalaryMonthYear"].ToString() + "'," + dr["SalaryHeadId"].ToString() + ",ROUND(" + dr["SalaryHeadAmount"].ToString() + ",@RoundLength) ";
                SmartOfficePayroll_ExecuteNonQuery(str, "");

            }




            // FBPCheckMonth is read as a comma-wrapped month list, and the ,month, search below
            // matches only if the stored text has commas around each number: ",3,9," matches
            // September, but "3,9" does not match March.
            FBPCheckMonth = ",3,";

            FBPCheckMonth = SmartOfficePayroll_ExecuteScalarString("select top 1 FBPCheckMonth from PRoll_MasterCompany", "");

            SalaryMonthVarchar = "," + SalaryMonthDateTime.Month.ToString() + ",";

            // Financial-year-to-date actual earnings and arrears, each joined to structure heads
            // for TDSExemptionReferenceId, are loaded after this month's earnings were written, so
            // the current month is included.
            lStrQuery = "select PRoll_EmployeeActualEarningSalaryHeads.*,TDSExemptionReferenceId from    PRoll_EmployeeActualEarningSalaryHeads INNER JOIN    PRoll_SalaryStructureHeads " +
                "ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId where SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryStructureId=" + SalaryStructureId.ToString();


            SmartOfficePayroll_FillDataTable(lStrQuery, "", objtmpPRoll_EmployeeActualEarningSalaryAsOf, "");

            lStrQuery = "select PRoll_EmployeeArrearAmount.*,TDSExemptionReferenceId from    PRoll_EmployeeArrearAmount INNER JOIN" +
            "   PRoll_SalaryStructureHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId " +
            " where ArrearEarnedMonth>=#" + FinancialYear.ToString() + "-04-01# and  ArrearEarnedMonth<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryStructureId=" + SalaryStructureId.ToString();

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objtmpPRoll_EmployeeArrearEarningSalaryAsOf, "");


            // tmpPRoll_SalaryStructureHeads2 refers to the same table object, not a copy.
            tmpPRoll_SalaryStructureHeads2 = objtmpPRoll_SalaryStructureHeads;
            CalculateOneTimeTaxbleAmount(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads2);

            // Financial year bounds used by the one-time taxable query below; the end is 1 March
            // of the next year, matching month-start dates.
            FinalcialYearBeginMonth = FinancialYear.ToString() + "-04-01";
            FinalcialYearEndMonth = (FinancialYear + 1).ToString() + "-03-01";
            // An LTA adjustment for this month adds its balance as an earnings row under LTAId,
            // both in the database and in memory. It also marks the head as taxable FBP and adds
            // the balance to annual taxable income. BalanceAmount is read through
            // ExecuteScalarInt, so it arrives as an integer.
            rescount = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeLTAAdjustment where PayrollMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
            if (rescount == 1)
            {
                decimal LTABalanceAmount = 0;

                LTABalanceAmount = SmartOfficePayroll_ExecuteScalarInt("select BalanceAmount from PRoll_EmployeeLTAAdjustment  where PayrollMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");

                lStrQuery = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount) select " + EmployeeId + ",#" + SalaryMonth + "#," + LTAId.ToString() + "," + LTABalanceAmount.ToString();
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

                objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(
                    EmployeeId,
                    SalaryMonth,
                    LTAId,
                    LTABalanceAmount,
                    true,
                    false);


                lStrQuery = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + LTAId.ToString() + "," + EmployeeId + ",'" + SalaryMonth + "'";
                SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");


                TotalannualIncomeas = TotalannualIncomeas + LTABalanceAmount;
            }

            CalculateFBPAtEnd(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);


            // Every FBP salary head is loaded into the shared objtmpPRoll_LTASalaryHeadsDataTable.
            lStrQuery = "select * from PRoll_SalaryHeads where IsFBP=1";

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objtmpPRoll_LTASalaryHeadsDataTable, "");

            // Income from previous employment in this financial year is summed into the annual
            // total.
            TotalannualIncomeas = TotalannualIncomeas + SmartOfficePayroll_ExecuteScalarDecimal("select SUM(IncomeAfterExemption) from PRoll_PreviousEmploymentIncomes  where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString(), "");

            lStrQuery = "select IncomeAfterExemption,ProvidentFund,ProfessionalTax from PRoll_PreviousEmploymentIncomes where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objPRoll_PreviousEmploymentIncomes, "");

            // Each row overwrites these fields, so with several previous-employment rows the
            // values of the last row returned remain.
            foreach (DataRow dr in objPRoll_PreviousEmploymentIncomes.Rows)
            {
                TotalIncomePreviousEmployment = Convert.ToDecimal(dr["IncomeAfterExemption"]);
                TotalPFPreviousEmployment = Convert.ToDecimal(dr["ProvidentFund"]);
                TotalPTPreviousEmployment = Convert.ToDecimal(dr["ProfessionalTax"]);
            }

            decimal TheotricalSalaryWithCondition = 0;
            decimal GetActualSalaryWithOutFBPCurrentMonth = 0;


            // Builds the monthly taxable amount to project: heads considered for future
            // projection, not fully exempted, with no yearly limit and no monthly limit. Normally
            // this reads the in-memory theoretical table, including the FBP rows added above; in
            // earned-gross mode it reads dt1, the raw theoretical rows from the database.
            if (IsCalculateEarnedGross == false)
            {
                DataRow[] objcte_PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsRow = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("IsConsiderFutureTaxProjection='true' and IsFullyExempted='false' and (NonTaxableUpperLimitYearly='false' or NonTaxableUpperLimitYearly is null) and NonTaxableUpperLimit=0");

                foreach (DataRow dr in objcte_PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsRow)
                {
                    TheotricalSalaryWithCondition = TheotricalSalaryWithCondition + Convert.ToDecimal(dr["SalaryHeadAmount"]);

                    string SalaryHeadName = dr["SalaryHeadId"].ToString();
                    string SalaryHeadName1 = SalaryHeadName;

                    DataRow drRow = objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + SalaryHeadName).FirstOrDefault();

                    if (drRow != null)
                        SalaryHeadName1 = drRow["SalaryHeadName"].ToString();
                }
            }
            else
            {
                DataRow[] objcte_PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsRow = dt1.Select("IsConsiderFutureTaxProjection='true' and IsFullyExempted='false' and (NonTaxableUpperLimitYearly='false' or NonTaxableUpperLimitYearly is null) and NonTaxableUpperLimit=0");

                foreach (DataRow dr in objcte_PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsRow)
                {
                    TheotricalSalaryWithCondition = TheotricalSalaryWithCondition + Convert.ToDecimal(dr["SalaryHeadAmount"]);

                    string SalaryHeadId = dr["SalaryHeadId"].ToString();
                    string SalaryHeadName1 = SalaryHeadId;

                    DataRow drRow = objtmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();

                    if (drRow != null)
                        SalaryHeadName1 = drRow["SalaryHeadName"].ToString();
                }
            }


            // In FBP check months, FBP heads whose declaration is not accepted are added in full
            // to the monthly taxable amount.
            if (FBPCheckMonth.Contains(SalaryMonthVarchar))
            {
                decimal FBPThisMonth = 0;

                FBPThisMonth = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SalaryHeadAmount) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join PRoll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId where IsFBP=1 and SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and IsAcceptDeclaration=0", "");

                TheotricalSalaryWithCondition = TheotricalSalaryWithCondition + FBPThisMonth;
            }





            // For non-FBP heads with a positive monthly limit, only the part above the limit is
            // taxable: an amount of 2500 against a limit of 1600 adds 900, and 1000 against 1600
            // adds nothing.
            DataRow[] tmpRowArr = objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Select("IsConsiderFutureTaxProjection='true' and IsFullyExempted='false' and (NonTaxableUpperLimitYearly='false' or NonTaxableUpperLimitYearly is null) and NonTaxableUpperLimit>0");

            foreach (DataRow dr in tmpRowArr)
            {
                decimal vAmount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                int vSalaryHeadId = Convert.ToInt16(dr["SalaryHeadId"]);

                SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                string strSalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(vSalaryHeadId, "");
                var vfbpStatus = objSalaryHeadManagement.IsSalaryHeadFBP(vSalaryHeadId.ToString());

                if (vfbpStatus != true)
                {

                    decimal vNonTaxableUpperLimit = Convert.ToDecimal(dr["NonTaxableUpperLimit"]);
                    decimal AmountBeyondNonTaxableULimit = (vAmount > vNonTaxableUpperLimit) ? (vAmount - vNonTaxableUpperLimit) : 0;
                    TheotricalSalaryWithCondition = TheotricalSalaryWithCondition + AmountBeyondNonTaxableULimit;
                }
            }
            // Total of every row in the in-memory theoretical table, used for the projected gross.
            GetActualSalaryWithOutFBPCurrentMonth = Convert.ToDecimal(objtmpTheoriticalSalaryCurrentMonthWithoutFBP.Compute("sum(SalaryHeadAmount)", ""));

            decimal ProjectedTaxableIncome = 0;


            // Projects the monthly taxable amount over the remaining months: 40000 with a
            // RemainingMonth of 3 adds 120000 to the annual total.
            ProjectedTaxableIncome = TheotricalSalaryWithCondition * RemainingMonth;

            TotalannualIncomeas = TotalannualIncomeas + ProjectedTaxableIncome;


            GrossSalaryAandC = GrossSalaryAandC + (GetActualSalaryWithOutFBPCurrentMonth * RemainingMonth);


            decimal TotalBonusAmount = 0;
            decimal BonusTaxableAmountCurrentMonth = 0;

            // Taxable additional earnings that are not one-time, from 1 April through this month,
            // go into the annual total. Current-month amounts flagged IsOneTimeTaxable true and
            // IsTaxable false feed OneTimeTaxableAmount instead, together with
            // TotalBonusTaxableAmount.
            TotalBonusAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning  on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId  where EmployeeId=" + EmployeeId + " and SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and SalaryMonthYear<=#" + SalaryMonth + "#  and PRoll_AdditionalEarning.IsTaxable='true' and  PRoll_AdditionalEarning.IsOneTimeTaxable='false'", "");

            TotalannualIncomeas = TotalannualIncomeas + TotalBonusAmount;

            BonusTaxableAmountCurrentMonth = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#  and IsOneTimeTaxable='true' and  IsTaxable='false'", "");

            OneTimeTaxableAmount = OneTimeTaxableAmount + BonusTaxableAmountCurrentMonth;


            OneTimeTaxableAmount = OneTimeTaxableAmount + TotalBonusTaxableAmount;

            // Employee PF, voluntary PF and supplementary PF deducted so far this financial year,
            // including this month's row written above; previous-employment PF is added below.
            PFWithVOLPFAmountDeductedAsOf = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(PF_EmployeePFAmount)+SUM(PF_EmployeeVolPFAmount)+SUM(SupplementaryEmployeePFAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");



            // The voluntary PF projection uses this month's amount times RemainingMonth.
            VolPFGrossAmountForFuture = PF_EmployeeVolPFAmount * RemainingMonth;

            decimal PFWithVOLPFAmountPreviousEmployment = 0;

            PFWithVOLPFAmountPreviousEmployment = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ProvidentFund) from PRoll_PreviousEmploymentIncomes   where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString(), "");

            PFWithVOLPFAmountDeductedAsOf = PFWithVOLPFAmountDeductedAsOf + PFWithVOLPFAmountPreviousEmployment;

            // The employee's declared TDS exemptions for the financial year, with their category,
            // loaded into a shared table before CalculateHRA runs.
            lStrQuery = "select PRoll_EmployeeTDSExemption.*,ExemptionCategory  from PRoll_EmployeeTDSExemption  inner join PRoll_TDSExemption on PRoll_EmployeeTDSExemption.TDSExemptionId=PRoll_TDSExemption.TDSExemptionId " +
                           " where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objtmpEmployeeTDSExemptionDataTable, "");

            CalculateHRA(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);

            // The HRA exemption is removed from annual income after CalculateHRA.
            TotalannualIncomeas = TotalannualIncomeas - EligibleHRAExemption;


            // IncomeAfterExemptionDLessEPlusF snapshots the annual total at this point, before
            // other income and PT are applied, and then gets the financial year's one-time taxable
            // earnings.
            IncomeAfterExemptionDLessEPlusF = TotalannualIncomeas;

            decimal OneTimeTaxableAmountFinancialYearWise = 0;

            OneTimeTaxableAmountFinancialYearWise =
                SmartOfficePayroll_ExecuteScalarDecimal
                ("SELECT   sum(Amount) FROM PRoll_ActualEmployeeAdditionalEarning " +
                " INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId" +
                " where IsOneTimeTaxable=1 and EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + FinalcialYearEndMonth + "#", "");

            IncomeAfterExemptionDLessEPlusF = IncomeAfterExemptionDLessEPlusF + OneTimeTaxableAmountFinancialYearWise;

            // Other income is added to the running annual total; it reaches IncomeAfterIPlusJ
            // separately below.
            OtherIncomeTotal = SmartOfficePayroll_ExecuteScalarDecimal("select OtherIncome1+OtherIncome2 from PRoll_EmployeeOtherIncome where FinancialYear=" + FinancialYear.ToString() + " and EmployeeId=" + EmployeeId, "");


            TotalannualIncomeas = TotalannualIncomeas + OtherIncomeTotal;

            lStrQuery = "select    RawTax, EducationCess,  SurCharge,    ProvidentFund, ProfessionalTax,IncomeTax  from PRoll_PreviousEmploymentIncomes where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();

            SmartOfficePayroll_FillDataTable(lStrQuery, "", objPreviousEmploymentDataTable, "");

            // Tax already handled by a previous employer; as with the income loop, the last row
            // returned sets the fields, and a null IncomeTax counts as 0.
            foreach (DataRow dr in objPreviousEmploymentDataTable.Rows)
            {
                PreviousEmploymentRawTax = Convert.ToDecimal(dr["RawTax"]);
                PreviousEmploymentEducationCess = Convert.ToDecimal(dr["EducationCess"]);
                PreviousEmploymentSurCharge = Convert.ToDecimal(dr["SurCharge"]);
                ProvidentFund = Convert.ToDecimal(dr["ProvidentFund"]);
                ProfessionalTax = Convert.ToDecimal(dr["ProfessionalTax"]);
                PreviousIncomeTax = dr["IncomeTax"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["IncomeTax"]);
            }

            decimal ProfessionalTaxDecuctedAsOfDate = 0;
            decimal ProfessionalTaxDecuctedForFuture = 0;

            // PT deducted from 1 April through this month, plus previous-employer PT, plus this
            // month's PTAmount projected over the remaining months: 1800 deducted, 0 previous and
            // 200 times 3 gives 2400 subtracted from annual income.
            ProfessionalTaxDecuctedAsOfDate = SmartOfficePayroll_ExecuteScalarDecimal
                (" select SUM(PTAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions " +
                 " where SalaryMonthYear>= #" + FinancialYear.ToString() + "-04-01# and " +
                 " SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");

            ProfessionalTaxDecuctedAsOfDate = ProfessionalTaxDecuctedAsOfDate + ProfessionalTax;

            ProfessionalTaxDecuctedForFuture = PTAmount * RemainingMonth;

            TotalPTDeduction = ProfessionalTaxDecuctedAsOfDate + ProfessionalTaxDecuctedForFuture;

            TotalannualIncomeas = TotalannualIncomeas - TotalPTDeduction;

            // IncomeAfterGLessH and IncomeAfterIPlusJ take PT off the snapshot and add other
            // income back, giving a second chain of figures beside TotalannualIncomeas.
            IncomeAfterGLessH = IncomeAfterExemptionDLessEPlusF - TotalPTDeduction;

            IncomeAfterIPlusJ = IncomeAfterGLessH + OtherIncomeTotal;

            // Income tax is computed last, once every annual total above is in place.
            CalculateIncomeTax(SalaryMonth, EmployeeId, objtmpPRoll_SalaryStructureHeads);

            // Removes every PRoll_EmployeeTaxComputation row for the employee, not only this
            // month's, after the tax calculation.
            lStrQuery = "delete from PRoll_EmployeeTaxComputation where EmployeeId=" + EmployeeId;
            SmartOfficePayroll_ExecuteNonQuery(lStrQuery, "");

            // An empty string signals a completed run.
            return "";
        }
    }
}
