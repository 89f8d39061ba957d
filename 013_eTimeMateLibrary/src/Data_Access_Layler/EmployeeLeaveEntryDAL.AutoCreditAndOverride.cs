/*
 * Credits leave to employees automatically for each active leave type, and lets a single cycle's
 * credit be overridden by hand. CreditEmployeeLeaveBalance reads the tenant's settings and sets
 * the IsBackgroundLeaveRunning flag. It then loads leave types, eligible employees and
 * per-category overrides, and for each employee works out the last credited cycle, either from
 * EmpAutoLeaveAllotHistory or from an allot-from date. Every cycle that is due is credited through
 * CreditEmployeeLeaveBalanceByEmployeeId, and LeaveTypes.LastLeaveCreditedOn is stamped after each
 * credit. overrideEmployeeLeaveBalance upserts an OveEmpLeavesBalance row, swaps the cycle's old
 * credited amount in EmployeesLeavesBalance for the new one and rewrites that cycle's
 * credit-history row. SqlIntLiteral and SqlDateLiteral turn string inputs into number and date
 * text before they are placed in SQL.
 */
using System;
using System.Data;
using System.Linq;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        /// <summary>
        /// Runs one crediting pass for the tenant named by AccountName. MainLeaveTypeId 0 means
        /// every active type and MainEmployeeId 0 means every employee from the allotment view; a
        /// positive value narrows the pass to that id. Yearly types get at most one credit per
        /// call. Monthly, Quarterly and Half Yearly types catch up every missed cycle up to today,
        /// or up to the last day of the leave year when IsCheckforPreviousYear is set. Each
        /// employee has their own try block, so a throw skips only that employee.
        /// </summary>
        public void CreditEmployeeLeaveBalance(int MainLeaveTypeId = 0, int MainEmployeeId = 0, string AccountName = "", bool IsCheckforPreviousYear = false)
        {

            try
            {
                // The settings reader is built from this DAL's tenant context and session user, so
                // settings come from the same tenant as the leave tables.
                SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                // LeaveCreditDay is the day of the month on which Monthly and Yearly credits fall.
                // An unset value (0) becomes day 1.
                int intLeaveCreditDay = objSettingsDAL.GetSettingsScalerInt("MasterSettings", "LeaveCreditDay", AccountName);
                if (intLeaveCreditDay == 0)
                {
                    intLeaveCreditDay = 1;
                }

                // Every later call uses the lower-cased account name, including the
                // AttendanceYearStartOn read just below.
                AccountName = AccountName.ToLower(); 
                // Only the month of AttendanceYearStartOn is used here and in the proration below.
                // If it cannot be parsed, the outer catch ends the pass before the running flag is
                // set.
                DateTime AttendanceYearStartOn = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", AccountName));

                string intYear;

                // intYear is the leave year that today falls in. Example: the attendance year
                // starts in April; in February 2024 intYear is "2023", and in May 2024 it is
                // "2024". When the year starts in January, it is always the calendar year.
                intYear = DateTime.Now.Year.ToString();
                if (AttendanceYearStartOn.Month != 01)
                {
                    if (DateTime.Now.Month < AttendanceYearStartOn.Month)
                    {
                        intYear = (Convert.ToInt16(intYear) - 1).ToString();
                    }
                }
                string strSql;


                // The flag is raised before any work and cleared only by the update at the end of
                // the method.
                strSql = "Update MasterSettings set IsBackgroundLeaveRunning=1";
                eTime_ExecuteNonQuery(strSql, AccountName);

                // Only active types (RecordStatus=1) are credited; a positive MainLeaveTypeId
                // narrows the query to that type.
                strSql = "Select * from LeaveTypes where RecordStatus=1";
                if (MainLeaveTypeId > 0)
                {
                    strSql = "Select * from LeaveTypes where RecordStatus=1 and LeaveTypeId=" + MainLeaveTypeId.ToString();
                }
                DataTable dtLeaveTypes = new DataTable();
                eTime_FillDataTable(strSql, "", dtLeaveTypes, AccountName);

                DataTable dtEmployees = new DataTable();
                string EmployeeFilter = "";
                if (MainEmployeeId > 0)
                {
                    // The appended clause begins with "and", so the view's query text is expected
                    // to end in a WHERE condition already.
                    EmployeeFilter = vw_LeaveAllotmentEmployees + " and EmployeeId=" + MainEmployeeId.ToString();
                }
                else
                {
                    EmployeeFilter = vw_LeaveAllotmentEmployees;
                }
                eTime_FillDataTable(EmployeeFilter, "", dtEmployees, AccountName);

                DataTable dtCategory = new DataTable();
                // The category overrides are loaded once and looked up per employee by CategoryId
                // and LeaveTypeId, so the database is not queried again for each employee.
                eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtCategory, AccountName);

                foreach (DataRow drLeaveTypes in dtLeaveTypes.Rows)
                {
                    // Convert.ToInt16 throws for an id above 32767. The outer catch takes that
                    // throw, which ends the whole pass.
                    int LeaveTypeId = Convert.ToInt16(drLeaveTypes["LeaveTypeId"]);
                    string AllotFrom = drLeaveTypes["AllotFrom"].ToString();
                    // A null IsAutoCredit_Leave counts as true, while null IsEarnedLeave and
                    // IsCheckProratedTillNexyYear count as false.
                    bool IsAutoCredit_Leave = drLeaveTypes["IsAutoCredit_Leave"] == DBNull.Value ? true : Convert.ToBoolean(drLeaveTypes["IsAutoCredit_Leave"]);
                    bool IsEarnedLeave = drLeaveTypes["IsEarnedLeave"] != DBNull.Value && Convert.ToBoolean(drLeaveTypes["IsEarnedLeave"]);
                    bool IsCheckProratedTillNexyYear = drLeaveTypes["IsCheckProratedTillNexyYear"] != DBNull.Value && Convert.ToBoolean(drLeaveTypes["IsCheckProratedTillNexyYear"]);

                    // The type returned by GetCoffLeaveLeaveTypeId is never credited by this pass.
                    if (LeaveTypeId != GetCoffLeaveLeaveTypeId())
                    {
                        // Only auto-credit types that are not earned leave are processed. Every
                        // other type is passed over for all employees.
                        if (IsAutoCredit_Leave && IsEarnedLeave == false)
                        {

                            // LTEf holds the type's effective-from date as yyyy-MM-dd text. A null
                            // value becomes "3000-01-01", and the checks below treat that year as
                            // "no date".
                            string LTEf = drLeaveTypes["LeaveTypeEffFrom"] != DBNull.Value ? Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd") : "3000-01-01";

                            // IsProrated is false when null. It gates every partial-year and
                            // partial-half credit below.
                            bool IsProrated = drLeaveTypes["IsProrated"] != DBNull.Value && Convert.ToBoolean(drLeaveTypes["IsProrated"]);

                            foreach (DataRow drEmployees in dtEmployees.Rows)
                            {
                                try
                                {
                                    // DeductValue and IsDeduct reset for each employee. They are
                                    // set only on a first credit and applied once, after all
                                    // cycles are credited.
                                    double DeductValue = 0;
                                    bool IsDeduct = false;
                                    string CategoryId = drEmployees["CategoryId"].ToString();
                                    // ExistOverride is the first category row for this employee's
                                    // category and this type; null means the type's own limits
                                    // apply. An empty CategoryId makes the filter expression
                                    // invalid, so Select throws and this employee is skipped.
                                    DataRow ExistOverride = dtCategory.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveTypeId.ToString()).FirstOrDefault();

                                    // CreditedCycle starts from the type-wide LastLeaveCreditedOn,
                                    // which is shared by all employees, or from 3000-01-01 when it
                                    // was never set.
                                    DateTime CreditedCycle = drLeaveTypes["LastLeaveCreditedOn"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(drLeaveTypes["LastLeaveCreditedOn"]);

                                    // This looks up the latest allotment history row for this
                                    // employee and type within the current leave year intYear.
                                    string strSqlEmpLCH = " SELECT top 1 * from EmpAutoLeaveAllotHistory where AutoAllotedOn<=#2099-01-01# and EmployeeId=" + drEmployees["EmployeeId"].ToString() + " and LeaveTypeId=" + drLeaveTypes["LeaveTypeId"].ToString() + "  and LeaveAutoAllotYear=" + intYear + "  order by AutoAllotedOn desc";
                                    DataTable dtEmpLCH = eTime_ReturnDataTable(strSqlEmpLCH, AccountName);

                                    // In the month the attendance year starts, the year filter is
                                    // dropped, so a row from an earlier leave year still counts as
                                    // history. The first query's result is then replaced.
                                    if (DateTime.Now.Month == AttendanceYearStartOn.Month)
                                    {
                                        strSqlEmpLCH = " SELECT top 1 * from EmpAutoLeaveAllotHistory where AutoAllotedOn<=#2099-01-01# and EmployeeId=" + drEmployees["EmployeeId"].ToString() + " and LeaveTypeId=" + drLeaveTypes["LeaveTypeId"].ToString() + "  order by AutoAllotedOn desc";
                                        dtEmpLCH = eTime_ReturnDataTable(strSqlEmpLCH, AccountName);
                                    }

                                    // drEmpLCH stays null when there is no history. That null
                                    // selects the first-credit path below, which also decides
                                    // whether availed leave is deducted.
                                    DataRow drEmpLCH = null;
                                    if (dtEmpLCH.Rows.Count > 0)
                                    {
                                        drEmpLCH = dtEmpLCH.Rows[0];
                                    }

                                    // If AllotFrom is none of the three known values, both dates
                                    // stay at DateTime.MinValue. The fallbacks further down then
                                    // take over.
                                    DateTime NewCreditedDate = DateTime.MinValue;
                                    DateTime dtAllocateFrom = DateTime.MinValue;

                                    if (drLeaveTypes["AllotFrom"].ToString() == "LeaveDate")
                                    {
                                        // A missing LeaveCreditFromDate becomes the 3000-01-01
                                        // sentinel, which also makes the future-date check below
                                        // skip the employee.
                                        DateTime LeaveCreditFromDate = drEmployees["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(drEmployees["LeaveCreditFromDate"]);
                                        NewCreditedDate = LeaveCreditFromDate;
                                        dtAllocateFrom = LeaveCreditFromDate;
                                    }
                                    else if (drLeaveTypes["AllotFrom"].ToString() == "JoiningDate")
                                    {
                                        // A null DOJ or DOC makes Convert throw, and this employee
                                        // is skipped by the per-employee catch.
                                        NewCreditedDate = dtAllocateFrom = Convert.ToDateTime(drEmployees["DOJ"]);
                                    }
                                    else if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                                    {
                                        NewCreditedDate = dtAllocateFrom = Convert.ToDateTime(drEmployees["DOC"]);
                                    }

                                    if (drLeaveTypes["AllotmentType"].ToString() == "Yearly" || drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                    {
                                        // For Yearly and Monthly types the allocate-from day is
                                        // moved to the credit day, clamped to the month's length.
                                        // Example: credit day 31 in February 2024 gives
                                        // 2024-02-29, and credit day 5 with DOJ 2023-07-18 gives
                                        // 2023-07-05.
                                        dtAllocateFrom = new DateTime(dtAllocateFrom.Year, dtAllocateFrom.Month, Math.Min(intLeaveCreditDay, DateTime.DaysInMonth(dtAllocateFrom.Year, dtAllocateFrom.Month))).Date;
                                    }


                                    DateTime ToCheckFromLCD = DateTime.MinValue;
                                    if (drEmpLCH != null)
                                    {
                                        // With history, the last cycle is the month of
                                        // AutoAllotedOn on the clamped credit day. Example:
                                        // AutoAllotedOn 2024-03-17 with credit day 1 gives
                                        // 2024-03-01.
                                        NewCreditedDate = Convert.ToDateTime(drEmpLCH["AutoAllotedOn"]);
                                        CreditedCycle = Convert.ToDateTime(NewCreditedDate.ToString("yyyy-MM") + "-" + Math.Min(intLeaveCreditDay, DateTime.DaysInMonth(NewCreditedDate.Year, NewCreditedDate.Month)).ToString());
                                        if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                                        {
                                            // For Yearly types the last cycle is rebuilt from the
                                            // recorded LeaveAutoAllotYear, the attendance start
                                            // month and the credit day. Example: year 2023, start
                                            // month 4, day 1 gives 2023-04-01. A null year uses
                                            // the current year.
                                            int intFinYear = drEmpLCH["LeaveAutoAllotYear"] == DBNull.Value ? DateTime.Now.Year : Convert.ToInt16(drEmpLCH["LeaveAutoAllotYear"]);
                                            CreditedCycle = Convert.ToDateTime(intFinYear + "-" + AttendanceYearStartOn.Month + "-" + Math.Min(intLeaveCreditDay, DateTime.DaysInMonth(intFinYear, AttendanceYearStartOn.Month)));
                                        }
                                        // A year above 2990 can only come from the 3000 sentinel.
                                        // It is replaced by the employee's allocate-from date.
                                        if (CreditedCycle.Year > 2990)
                                        {
                                            CreditedCycle = dtAllocateFrom;
                                        }
                                        // ToCheckFromLCD is the cycle used by the Yearly due test
                                        // further down.
                                        ToCheckFromLCD = CreditedCycle;
                                    }
                                    else
                                    {
                                        // Without history the day comes from the allocate-from
                                        // date, capped at 28 so that the built date exists in
                                        // every month.
                                        int day = dtAllocateFrom.Day;

                                        if (day > 28)
                                        {
                                            day = 28;
                                        }

                                        // An all-employee pass reuses the month of the type-wide
                                        // LastLeaveCreditedOn. A single-employee pass starts one
                                        // month before the type's effective-from date.
                                        if (MainEmployeeId == 0)
                                        {
                                            // Example: LastLeaveCreditedOn 2024-05-01 and a DOJ on
                                            // the 30th give 2024-05-28. The 3000 sentinel gives a
                                            // year-3000 date, which the check below replaces with
                                            // dtAllocateFrom.
                                            CreditedCycle = Convert.ToDateTime(CreditedCycle.ToString("yyyy-MM") + "-" + day.ToString());
                                            if (CreditedCycle.Year > 2990)
                                            {
                                                CreditedCycle = dtAllocateFrom;
                                            }
                                        }
                                        else
                                        {
                                            // Example: LTEf 2024-04-01 gives 2024-03-01. When LTEf
                                            // is the sentinel this yields 2999-12-01, which is not
                                            // replaced here.
                                            CreditedCycle = (Convert.ToDateTime(LTEf)).AddMonths(-1);
                                        }


                                        int CreditedYear = CreditedCycle.Year;
                                        DateTime LTASFY = Convert.ToDateTime(dtAllocateFrom);
                                        // An allocate-from date earlier than 1 January of the
                                        // cycle's year is moved up to the cycle, so old joiners
                                        // are not credited from their joining year. Example: DOJ
                                        // 2019-06-10 and cycle 2024-05-10 make dtAllocateFrom
                                        // 2024-05-10. A MinValue date is moved the same way.
                                        if (LTASFY < Convert.ToDateTime(CreditedYear + "-01-01"))
                                        {
                                            dtAllocateFrom = CreditedCycle;
                                        }

                                        // Setting ToCheckFromLCD one year back lets the Yearly
                                        // test pass for a first credit. Example: dtAllocateFrom
                                        // 2024-05-10 gives 2023-05-10, and 2023 is earlier than
                                        // 2024.
                                        ToCheckFromLCD = dtAllocateFrom.AddYears(-1);

                                        // CreditedCycle is stepped back one period, so the forward
                                        // step further down lands on dtAllocateFrom itself as the
                                        // first cycle to credit.
                                        if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                        {
                                            CreditedCycle = dtAllocateFrom.AddMonths(-1);
                                        }
                                        else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                        {
                                            CreditedCycle = dtAllocateFrom.AddMonths(-3);
                                        }
                                        else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                        {
                                            CreditedCycle = dtAllocateFrom.AddMonths(-6);
                                        }
                                        else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                                        {
                                            // This reads LeaveTypeEffFrom directly, so a null
                                            // there throws and the employee is skipped.
                                            CreditedCycle = Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).AddMonths(-12);
                                        }
                                    }

                                    // Dates before 1901, such as those derived from
                                    // DateTime.MinValue, fall back to the type-wide
                                    // LastLeaveCreditedOn. If that is null too, Convert throws and
                                    // the employee is skipped.
                                    if (CreditedCycle < Convert.ToDateTime("1901-01-01"))
                                    {
                                        CreditedCycle = Convert.ToDateTime(drLeaveTypes["LastLeaveCreditedOn"]);
                                    }



                                    // Each due test skips the employee until one full period has
                                    // passed since CreditedCycle. Example (Monthly): with cycle
                                    // 2024-05-01 it skips on 2024-05-20 and proceeds on
                                    // 2024-06-01. An unrecognised AllotmentType passes all four
                                    // tests.
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                    {
                                        if (CreditedCycle.Date.AddMonths(1) > DateTime.Now.Date)
                                        {
                                            continue;
                                        }
                                    }
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                    {
                                        if (CreditedCycle.Date.AddMonths(3) > DateTime.Now.Date)
                                        {
                                            continue;
                                        }
                                    }
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                    {
                                        if (CreditedCycle.Date.AddMonths(6) > DateTime.Now.Date)
                                        {
                                            continue;
                                        }
                                    }
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                                    {
                                        if (CreditedCycle.Date.AddMonths(12) > DateTime.Now.Date)
                                        {
                                            continue;
                                        }
                                    }

                                    // FinalProcessDate is the earliest date a catch-up cycle may
                                    // be credited for. It defaults to DOJ and is replaced below
                                    // for LeaveDate and ConfirmationDate types.
                                    DateTime FinalProcessDate = Convert.ToDateTime(drEmployees["DOJ"]);

                                    // The employee's gender must equal the type's Gender unless
                                    // the type is for "All".
                                    if (drEmployees["Gender"].ToString() != drLeaveTypes["Gender"].ToString() && drLeaveTypes["Gender"].ToString() != "All")
                                    {
                                        continue;
                                    }


                                    // LeaveDate and ConfirmationDate types skip employees whose
                                    // start date is still in the future. JoiningDate types have no
                                    // such check here.
                                    if (drLeaveTypes["AllotFrom"].ToString() == "LeaveDate")
                                    {
                                        FinalProcessDate = drEmployees["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(drEmployees["LeaveCreditFromDate"]);
                                        if (FinalProcessDate.Date > DateTime.Now.Date)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                        if (AllotFrom == "ConfirmationDate")
                                    {
                                        FinalProcessDate = Convert.ToDateTime(drEmployees["DOC"]);
                                        if (FinalProcessDate.Date > DateTime.Now.Date)
                                        {
                                            continue;
                                        }
                                    }

                                    // On a first credit, leave already availed in the financial
                                    // year is fetched and later deducted, once, after the credits.
                                    if (drEmpLCH == null)
                                    {
                                        DeductValue = GetEmployeeAvailedLeaveCountFromDateFinanicalYearNewLogic(drEmployees["EmployeeId"].ToString(), LeaveTypeId.ToString(), AccountName, IsCheckforPreviousYear);
                                        if (DeductValue > 0)
                                        {
                                            IsDeduct = true;
                                        }

                                        // For a Monthly type whose allocate-from date falls in the
                                        // current month and year, but not on the credit day,
                                        // nothing is deducted. Example: credit day 1 and
                                        // LeaveCreditFromDate 2024-06-15, run in June 2024.
                                        if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                        {

                                            if (NewCreditedDate.Month == DateTime.Now.Month)
                                            {
                                                if (NewCreditedDate.Year == DateTime.Now.Year)
                                                {
                                                    if (NewCreditedDate.Day != intLeaveCreditDay)
                                                    {
                                                        IsDeduct = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The cycle advances by one period to the first cycle that is
                                    // due. Example (Monthly): 2024-05-01 becomes 2024-06-01.
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                    {
                                        CreditedCycle = CreditedCycle.AddMonths(1);
                                    }
                                    else if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                    {
                                        CreditedCycle = CreditedCycle.AddMonths(3);
                                    }
                                    else if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                    {
                                        CreditedCycle = CreditedCycle.AddMonths(6);
                                    }
                                    else if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                                    {
                                        CreditedCycle = CreditedCycle.AddMonths(12);
                                    }



                                    double TotalLeavesAllowedYearly = 0;


                                    // A Yearly type is credited at most once per call: only when
                                    // today has reached dtAllocateFrom and ToCheckFromLCD lies in
                                    // an earlier calendar year than today.
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Yearly")
                                    {

                                        if (DateTime.Now.Date >= dtAllocateFrom.Date)
                                        {
                                            if (ToCheckFromLCD.Year < DateTime.Now.Year)
                                            {
                                                if (ExistOverride == null)
                                                {

                                                    // PerDay spreads the type's YearlyLimit over 365
                                                    // days for proration.
                                                    TotalLeavesAllowedYearly = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                                                    double PerDay = TotalLeavesAllowedYearly / 365;
                                                    // Day365 is the end date of the proration span, 31
                                                    // December of this year by default. The later
                                                    // assignments win in order: next year on LTEf's
                                                    // month-day, then this year on the DOR month-day,
                                                    // then the attendance-year boundary.
                                                    string Day365 = DateTime.Now.Year + "-12-31";

                                                    if (IsCheckProratedTillNexyYear)
                                                    {
                                                        Day365 = (DateTime.Now.Year + 1) + "-" + Convert.ToDateTime(LTEf).ToString("MM-dd");
                                                    }


                                                    // A DOR whose year is 3000 is treated as "not
                                                    // leaving" and leaves Day365 unchanged.
                                                    if (drEmployees["DOR"] != DBNull.Value)
                                                    {
                                                        if (Convert.ToDateTime(drEmployees["DOR"]).Year != 3000)
                                                        {
                                                            Day365 = DateTime.Now.Year + "-" + Convert.ToDateTime(drEmployees["DOR"]).ToString("MM-dd");
                                                        }
                                                    }


                                                    // Example: attendance year starting on 1 April; in
                                                    // February 2024 Day365 is 2024-04-01, and in June
                                                    // 2024 it is 2025-04-01. This replaces any DOR-based
                                                    // end date.
                                                    if (AttendanceYearStartOn.Month != 01)
                                                    {
                                                        if (DateTime.Now.Month < AttendanceYearStartOn.Month)
                                                        {
                                                            Day365 = DateTime.Now.Year + "-" + AttendanceYearStartOn.ToString("MM-dd");
                                                        }
                                                        else
                                                        {
                                                            Day365 = (DateTime.Now.Year + 1) + "-" + AttendanceYearStartOn.ToString("MM-dd");
                                                        }
                                                    }
                                                    // DiffDaysAll runs from DOJ, or from DOC for
                                                    // ConfirmationDate types, to Day365.
                                                    int DiffDaysAll = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(drEmployees["DOJ"]).ToString("yyyy-MM-dd"), Day365);

                                                    if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                                                    {
                                                        DiffDaysAll = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(drEmployees["DOC"]).ToString("yyyy-MM-dd"), Day365);
                                                    }

                                                    // A span shorter than 363 days is prorated when
                                                    // IsProrated is set. Example: if DateDiff_int gives
                                                    // 183 for DOJ 2024-07-01 to 2024-12-31 with
                                                    // YearlyLimit 12, the credit is 12/365 × 183 = 6.02.
                                                    if (DiffDaysAll < 363 && IsProrated)
                                                    {
                                                        TotalLeavesAllowedYearly = Math.Round(PerDay * DiffDaysAll, 2);
                                                    }



                                                    // Once DOJ plus EmploymentCompleted months is on or
                                                    // before the cycle, IncreaseLeaveBy is added after
                                                    // proration. Example: DOJ 2020-01-15 with 36 months
                                                    // reaches 2023-01-15, so a 2024-04-01 cycle gets the
                                                    // increase.
                                                    if (Convert.ToDateTime(drEmployees["DOJ"]).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= CreditedCycle)
                                                    {
                                                        TotalLeavesAllowedYearly = TotalLeavesAllowedYearly + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                                                    }
                                                    TotalLeavesAllowedYearly = Math.Round(TotalLeavesAllowedYearly, 2);

                                                }
                                                else
                                                {

                                                    // The category override uses its own limit and
                                                    // increase. Its proration span always ends on 31
                                                    // December and applies only to employees who joined
                                                    // this year, even for ConfirmationDate types.
                                                    TotalLeavesAllowedYearly = Convert.ToDouble(ExistOverride["YearlyLimit"]);
                                                    double PerDay = TotalLeavesAllowedYearly / 365;
                                                    int DiffDaysAll = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(drEmployees["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31");
                                                    if (drLeaveTypes["AllotFrom"].ToString() == "ConfirmationDate")
                                                    {
                                                        DiffDaysAll = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(drEmployees["DOC"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31");
                                                    }

                                                    if (DiffDaysAll < 363 && Convert.ToDateTime(drEmployees["DOJ"]).Year == DateTime.Now.Date.Year && IsProrated)
                                                    {
                                                        TotalLeavesAllowedYearly = Math.Round(PerDay * DiffDaysAll, 2);
                                                    }

                                                    if (Convert.ToDateTime(drEmployees["DOJ"]).AddMonths(Convert.ToInt16(ExistOverride["EmploymentCompleted"])).Date <= CreditedCycle)
                                                    {
                                                        TotalLeavesAllowedYearly = TotalLeavesAllowedYearly + Convert.ToDouble(ExistOverride["IncreaseLeaveBy"]);
                                                    }
                                                    TotalLeavesAllowedYearly = Math.Round(TotalLeavesAllowedYearly, 2);

                                                }
                                                // The credit date is this year on the cycle's
                                                // month-day, the cycle is passed as its full date,
                                                // and the allotment year is always the current year.
                                                CreditEmployeeLeaveBalanceByEmployeeId(drEmployees["EmployeeId"].ToString(), LeaveTypeId.ToString(), Math.Round(TotalLeavesAllowedYearly, 2), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditedCycle.ToString("MM-dd"), CreditedCycle.ToString("yyyy-MM-dd"), AccountName, IsCheckforPreviousYear);


                                                // LastLeaveCreditedOn sits on the leave type row, so
                                                // each employee's credit overwrites it. The next
                                                // all-employee pass reads it as the starting cycle
                                                // for employees without history.
                                                strSql = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditedCycle.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                                                eTime_ExecuteNonQuery(strSql, AccountName);
                                            }
                                        }
                                    }


                                    // dtNow is the last date the catch-up loops may credit. A
                                    // previous-year pass moves it to the last date of the leave
                                    // year that today falls in, as returned by
                                    // GetLatDateoftheYear.
                                    DateTime dtNow = DateTime.Now.Date;
                                    int intLeaveYear = GetLeaveYearAsPerFromDate(dtNow.ToString("yyyy-MM-dd"), AccountName);
                                    if (IsCheckforPreviousYear)
                                    {
                                        dtNow = GetLatDateoftheYear(intLeaveYear, AccountName);
                                    }

                                    // Every Monthly cycle from CreditedCycle through dtNow is
                                    // credited once. Example: cycle 2024-03-01 on 2024-05-10
                                    // credits March, April and May, then stops at 2024-06-01.
                                    if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                    {
                                        while (dtNow >= CreditedCycle)
                                        {
                                            // Cycles before FinalProcessDate or before
                                            // LeaveTypeEffFrom are stepped over without a credit.
                                            // A null LeaveTypeEffFrom throws and skips the
                                            // employee.
                                            if (FinalProcessDate > CreditedCycle || Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date > CreditedCycle)
                                            {
                                                CreditedCycle = CreditedCycle.AddMonths(1);
                                                continue;
                                            }


                                            if (ExistOverride == null)
                                            {

                                                // For Monthly types the YearlyLimit value is
                                                // credited as-is each cycle, without proration. The
                                                // service increase is tested against each cycle
                                                // separately.
                                                TotalLeavesAllowedYearly = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                                                if (Convert.ToDateTime(drEmployees["DOJ"]).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= CreditedCycle)
                                                {
                                                    TotalLeavesAllowedYearly = TotalLeavesAllowedYearly + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                                                }


                                            }
                                            else
                                            {


                                                TotalLeavesAllowedYearly = Convert.ToDouble(ExistOverride["YearlyLimit"]);


                                                if (Convert.ToDateTime(drEmployees["DOJ"]).AddMonths(Convert.ToInt16(ExistOverride["EmploymentCompleted"])).Date <= CreditedCycle)
                                                {
                                                    TotalLeavesAllowedYearly = TotalLeavesAllowedYearly + Convert.ToDouble(ExistOverride["IncreaseLeaveBy"]);

                                                }

                                            }

                                            int setYear = DateTime.Now.Year;
                                            // A previous-year run stamps LastLeaveCreditedOn in
                                            // the prior year, so the next normal run does not see
                                            // that cycle as already done. A caught-up cycle of an
                                            // earlier year keeps its year in both stamps.
                                            if (IsCheckforPreviousYear)
                                            {
                                                setYear = setYear - 1;
                                            }
                                            else if (CreditedCycle.Year < setYear)
                                            {
                                                setYear = CreditedCycle.Year;
                                            }
                                            // Example: catching up cycle 2023-12-01 during a
                                            // normal run in 2024 records 2023-12-01 as both credit
                                            // date and stamp. The allotment year passed is still
                                            // "2024".
                                            CreditEmployeeLeaveBalanceByEmployeeId(drEmployees["EmployeeId"].ToString(), LeaveTypeId.ToString(), Math.Round(TotalLeavesAllowedYearly, 2), DateTime.Now.Year.ToString(), setYear + "-" + CreditedCycle.ToString("MM-dd"), CreditedCycle.ToString("yyyy-MM-dd"), AccountName, IsCheckforPreviousYear);
                                            strSql = "Update LeaveTypes set LastLeaveCreditedOn=#" + setYear + "-" + CreditedCycle.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                                            eTime_ExecuteNonQuery(strSql, AccountName);

                                            if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                            {
                                                CreditedCycle = CreditedCycle.AddMonths(1);
                                            }
                                            else
                                                if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                            {
                                                CreditedCycle = CreditedCycle.AddMonths(3);
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // Quarterly and Half Yearly cycles are caught up to the same end date.
                                        // Yearly types never enter this loop, because they were
                                        // handled above.
                                        while ((drLeaveTypes["AllotmentType"].ToString() == "Quarterly" || drLeaveTypes["AllotmentType"].ToString() == "Half Yearly") && dtNow >= CreditedCycle)
                                        {
                                            // The employee id and DOJ text are read again on each
                                            // iteration, for the credit call and the increase
                                            // test.
                                            string EmployeeId = drEmployees["EmployeeId"].ToString();
                                            string strDOJ = Convert.ToDateTime(drEmployees["DOJ"]).ToString("yyyy-MM-dd");
                                            // Cycles before FinalProcessDate or before
                                            // LeaveTypeEffFrom advance by their own period without
                                            // a credit.
                                            if (FinalProcessDate > CreditedCycle || Convert.ToDateTime(drLeaveTypes["LeaveTypeEffFrom"]).Date > CreditedCycle)
                                            {
                                                if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                                {
                                                    CreditedCycle = CreditedCycle.AddMonths(1);
                                                    continue;
                                                }
                                                else
                                                    if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                                {
                                                    CreditedCycle = CreditedCycle.AddMonths(3);
                                                    continue;
                                                }
                                                else
                                                    if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                                {
                                                    CreditedCycle = CreditedCycle.AddMonths(6);
                                                    continue;
                                                }
                                            }


                                            if (ExistOverride == null)
                                            {

                                                // YearlyLimit is the per-cycle amount. PerDayQHY
                                                // divides it by 90 or 180 days for the Half Yearly
                                                // proration below.
                                                TotalLeavesAllowedYearly = Convert.ToDouble(drLeaveTypes["YearlyLimit"]);
                                                double PerDayQHY = 0;
                                                if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                                {
                                                    PerDayQHY = TotalLeavesAllowedYearly / 90;
                                                }
                                                else
                                                    if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                                {
                                                    PerDayQHY = TotalLeavesAllowedYearly / 180;
                                                }

                                                string DT30 = "";
                                                // DT30 ends the current half: June 30 until that
                                                // date has passed, then December 30. A real DOR on
                                                // or before that end date replaces it with this year
                                                // on the DOR's month-day.
                                                if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                                {
                                                    DT30 = DateTime.Now.Year + "-06-30";
                                                    if (DateTime.Now.Date > Convert.ToDateTime(DT30))
                                                    {
                                                        DT30 = DateTime.Now.Year + "-12-30";
                                                    }
                                                    if (drEmployees["DOR"] != DBNull.Value)
                                                    {
                                                        if (Convert.ToDateTime(drEmployees["DOR"]).Year != 3000)
                                                        {
                                                            if (Convert.ToDateTime(drEmployees["DOR"]) <= Convert.ToDateTime(DT30))
                                                            {
                                                                DT30 = DateTime.Now.Year + "-" + Convert.ToDateTime(drEmployees["DOR"]).ToString("MM-dd");
                                                            }
                                                        }
                                                    }

                                                    // DiffDays counts from DOJ to DT30, and proration
                                                    // applies only to joiners of this year with
                                                    // IsProrated set. Example: if DateDiff_int gives 121
                                                    // days with YearlyLimit 6, the credit is 6/180 × 121
                                                    // = 4.03.
                                                    int DiffDays = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(drEmployees["DOJ"]).ToString("yyyy-MM-dd"), DT30);

                                                    if (DiffDays < 180 && Convert.ToDateTime(drEmployees["DOJ"]).Year == DateTime.Now.Date.Year && IsProrated)
                                                    {
                                                        TotalLeavesAllowedYearly = Math.Round(PerDayQHY * DiffDays, 2);
                                                    }
                                                }


                                                // The service increase is tested against each
                                                // catch-up cycle, so a cycle after the service
                                                // milestone gets the larger amount.
                                                if (Convert.ToDateTime(strDOJ).AddMonths(Convert.ToInt16(drLeaveTypes["EmploymentCompleted"])).Date <= CreditedCycle)
                                                {
                                                    TotalLeavesAllowedYearly = TotalLeavesAllowedYearly + Convert.ToDouble(drLeaveTypes["IncreaseLeaveBy"]);
                                                }


                                            }
                                            else
                                            {


                                                // The category override gives its own limit per
                                                // cycle with no proration. Only its increase is
                                                // applied, using its own months threshold.
                                                TotalLeavesAllowedYearly = Convert.ToDouble(ExistOverride["YearlyLimit"]);


                                                if (Convert.ToDateTime(strDOJ).AddMonths(Convert.ToInt16(ExistOverride["EmploymentCompleted"])).Date <= CreditedCycle)
                                                {
                                                    TotalLeavesAllowedYearly = TotalLeavesAllowedYearly + Convert.ToDouble(ExistOverride["IncreaseLeaveBy"]);

                                                }

                                            }

                                            // Here both the credit date and the cycle are recorded
                                            // as the cycle's own date, so a caught-up cycle of an
                                            // earlier year keeps its year.
                                            CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), Math.Round(TotalLeavesAllowedYearly, 2), DateTime.Now.Year.ToString(), CreditedCycle.ToString("yyyy-MM-dd"), CreditedCycle.ToString("yyyy-MM-dd"), AccountName, IsCheckforPreviousYear);
                                            // The type-wide stamp gets the cycle's full date,
                                            // including its year.
                                            strSql = "Update LeaveTypes set LastLeaveCreditedOn=#" + CreditedCycle.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                                            eTime_ExecuteNonQuery(strSql, AccountName);


                                            // The cycle advances by its period, which ends the
                                            // loop once the cycle passes dtNow. Example (Half
                                            // Yearly): 2024-01-01 becomes 2024-07-01.
                                            if (drLeaveTypes["AllotmentType"].ToString() == "Monthly")
                                            {
                                                CreditedCycle = CreditedCycle.AddMonths(1);
                                            }
                                            else
                                                if (drLeaveTypes["AllotmentType"].ToString() == "Quarterly")
                                            {
                                                CreditedCycle = CreditedCycle.AddMonths(3);
                                            }
                                            else
                                                    if (drLeaveTypes["AllotmentType"].ToString() == "Half Yearly")
                                            {
                                                CreditedCycle = CreditedCycle.AddMonths(6);
                                            }

                                        }
                                    }

                                    // The deduction runs once, after all credits, against the
                                    // current year, or the previous year on a previous-year pass.
                                    // It is tagged with this method's name as its source.
                                    if (IsDeduct)
                                    {
                                        int deductYear = DateTime.Now.Year;
                                        if (IsCheckforPreviousYear)
                                        {
                                            deductYear = deductYear - 1;
                                        }
                                        DeductEmployeeLeaveBalance(drEmployees["EmployeeId"].ToString(), LeaveTypeId.ToString(), DeductValue.ToString(), deductYear.ToString(), "CreditEmployeeLeaveBalance", AccountName);
                                    }

                                }
                                catch (Exception)
                                { }
                            }
                        }
                    }
                }

                // Only these two tables are disposed before the pass is closed.
                dtLeaveTypes.Dispose();
                dtEmployees.Dispose();


                // The flag is cleared and the finish time is stamped to the minute. This runs only
                // when the outer try completes.
                strSql = "Update MasterSettings set IsBackgroundLeaveRunning=0,IsBackgroundLeaveLastRun=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#";
                eTime_ExecuteNonQuery(strSql, AccountName);

            }
            catch (Exception)
            { }


        }
        /// <summary>
        /// Sums the leave days of this employee's approved entries whose LeaveDate lies within the
        /// range, using the default connection. An entry that starts before FromDate is not
        /// counted, even if it overlaps the range. No rows gives 0, and the total is rounded to 2
        /// decimals.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByDate(string EmployeeId, string FromDate, string ToDate)
        {

            string strsql = "";

            double Days = 0;

            // Both dates and the id go through the literal helpers, so a value that cannot be
            // parsed throws before the query runs.
            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + SqlDateLiteral(FromDate) + "# and #" + SqlDateLiteral(ToDate) + "# and EmployeeId=" + SqlIntLiteral(EmployeeId) + " and IsApproved=true";

            DataTable dtLeave = eTime_ReturnDataTable(strsql, "");
            foreach (DataRow drLeave in dtLeave.Rows)
            {
                // GetLeaveDays turns each entry's dates and status into a day count. Fractions
                // kept here are rounded only once, on the total.
                Days += CommonFunction.GetLeaveDays(drLeave["LeaveDate"].ToString(), drLeave["ToDate"].ToString(), drLeave["LeaveStatus"].ToString());
            }

            Days = Math.Round(Days, 2);
            dtLeave.Dispose();
            return Days;
        }

        /// <summary>
        /// The test is true when an approved entry has a LeaveDate on or before the given date and a
        /// ToDate on or after it, for this employee.
        /// </summary>
        public bool IsEmployeeLeaveExistsBetweenDate(string EmployeeId, string LeaveDate)
        {
            string strsql = "";
            // The date is normalised by SqlDateLiteral. Example: "2024-05-10" yields
            // LeaveDate<=#2024-05-10# and ToDate>=#2024-05-10#.
            string strLeaveDate = SqlDateLiteral(LeaveDate);
            strsql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate<=#" + strLeaveDate + "# and ToDate>=#" + strLeaveDate + "# and EmployeeId=" + SqlIntLiteral(EmployeeId) + " and IsApproved=1";
            // Any matching row makes the result true; the rows themselves are not read.
            if (eTime_ReturnDataTable(strsql, "").Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets one cycle's credited leave for an employee and type to LeaveBalance, then updates
        /// the year balance and the credit history to match. The OveEmpLeavesBalanceId argument is
        /// replaced by a lookup on cycle, employee and type, so the passed value is not used.
        /// </summary>
        public void overrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId, string LeaveBalance, string CreditedCycle, string EmployeeId, string LeaveTypeId, string Remarks)
        {
            EmployeeId = SqlIntLiteral(EmployeeId);
            LeaveTypeId = SqlIntLiteral(LeaveTypeId);
            // A LeaveBalance that is not numeric throws here, before any write.
            LeaveBalance = Convert.ToDouble(LeaveBalance).ToString();
            CreditedCycle = SqlDateLiteral(CreditedCycle);

            // LYear is the leave year the cycle date falls in. It picks the EmployeesLeavesBalance
            // row to adjust.
            int LYear = GetLeaveYearAsPerFromDate(CreditedCycle, "");

            string strSql = "";
            // A null Remarks becomes empty, and single quotes are doubled so that the text stays
            // inside its SQL string literal.
            string safeRemarks = (Remarks ?? "").Replace("'", "''");

            // A result of "0" means no override row exists yet for this cycle, employee and type,
            // so one is inserted. Otherwise the found row is updated.
            OveEmpLeavesBalanceId = GetOveEmpLeavesBalanceId(CreditedCycle, EmployeeId, LeaveTypeId).ToString();

            if (OveEmpLeavesBalanceId != "0")
            {
                strSql = "Update OveEmpLeavesBalance set LeaveBalance='" + LeaveBalance + "',Remarks='" + safeRemarks + "' " +
                         "where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId;
            }
            else
            {
                strSql = "insert into OveEmpLeavesBalance(CreditedCycle,EmployeeId,LeaveTypeId,LeaveBalance,Remarks) " +
                         "values('" + CreditedCycle + "','" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "','" + safeRemarks + "')";
            }
            eTime_ExecuteNonQuery(strSql, "");

            strSql = "select Credited from EmployeeLeaveCreditHistory where EmployeeId=" + EmployeeId +
           " and CreditedCycle=#" + CreditedCycle + "# and LeaveTypeId=" + LeaveTypeId;
            // Lcr is the amount credited earlier for this cycle. It must be read before the
            // history row is deleted further down, or the balance adjustment would lose it.
            double Lcr = eTime_ExecuteScalarDouble(strSql, "");

            strSql = "select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId + " and LeaveYear=" + LYear + " and LeaveTypeId=" + LeaveTypeId;
            // With no balance row for LYear, the new amount becomes the whole balance. Otherwise
            // the old credit is swapped out. Example: balance 10, Lcr 1.5 and new amount 2 give
            // 10.5.
            if (eTime_ExecuteScalarInt(strSql, "") == 0)
            {
                strSql = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)" +
               "values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + LYear + ",0)";
                eTime_ExecuteNonQuery(strSql, "");
            }
            else
            {
                strSql = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Lcr + "+" + LeaveBalance +
                    "  where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + LYear;
                eTime_ExecuteNonQuery(strSql, "");
            }

            // Deleting before inserting leaves a single history row for the cycle, holding the
            // override amount and the current time as CreditedDate.
            strSql = "Delete from EmployeeLeaveCreditHistory where EmployeeId=" + EmployeeId +
           " and CreditedCycle=#" + CreditedCycle + "# and LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(strSql, "");

            strSql = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,LeaveAllotYear)" +
               "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + CreditedCycle +
               "#," + LeaveBalance + "," + LYear + ")";
            eTime_ExecuteNonQuery(strSql, "");


        }

        /// <summary>
        /// Returns the id of the override row for this cycle, employee and type. The caller treats
        /// 0 as "no row".
        /// </summary>
        public int GetOveEmpLeavesBalanceId(string CreditedCycle, string EmployeeId, string LeaveTypeId)
        {
            string strsql = "Select OveEmpLeavesBalanceId from OveEmpLeavesBalance where CreditedCycle=#" + SqlDateLiteral(CreditedCycle)
                + "# and EmployeeId=" + SqlIntLiteral(EmployeeId) + " and LeaveTypeId=" + SqlIntLiteral(LeaveTypeId);

            return eTime_ExecuteScalarInt(strsql, "");
        }

        /// <summary>
        /// The value is parsed as a 64-bit integer and written back, so only digits with an
        /// optional sign reach the SQL. Example: " 007" becomes "7", a null string becomes "0", and
        /// non-numeric text throws FormatException.
        /// </summary>
        private static string SqlIntLiteral(string value)
        {
            return Convert.ToInt64(value).ToString();
        }

        /// <summary>
        /// The value is parsed with the current culture. A midnight time gives "yyyy-MM-dd";
        /// otherwise the time is kept. Example: "2024-05-10 14:30" becomes "2024-05-10 14:30:00",
        /// and a null string becomes "0001-01-01".
        /// </summary>
        private static string SqlDateLiteral(string value)
        {
            DateTime date = Convert.ToDateTime(value);
            return date.TimeOfDay == TimeSpan.Zero ? date.ToString("yyyy-MM-dd") : date.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
