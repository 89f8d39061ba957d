/*
 * Recalculates one employee's payroll for one salary month and saves the results. It reads the
 * employee's master fields, tax regime and category settings from dictionaries held on the class,
 * checks the key dates, and then takes one of two paths. For excluded or out-of-range employees it
 * clears the month's stored payroll rows. Otherwise it builds earning and deduction tables from
 * the salary structure and theoretical rates, runs the pay-day, FBP, PF, ESI, arrear, PT and LWF
 * calculations in a fixed order, and writes the statutory, earning and deduction rows. It ends by
 * projecting annual taxable income for the tax calculations. The called methods take only the
 * month and employee id, and their results are read back from class fields afterwards.
 */
using eTimeMate_Library;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using eTimeMate_Library.Data_Access_Layler;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Dynamic;
using System.Runtime;
using System.ComponentModel.DataAnnotations;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Wordprocessing;
using log4net;
using DocumentFormat.OpenXml.EMMA;
using System.Security.Cryptography;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {

        /// <summary>
        /// Returns an empty string when the employee is excluded, or has no salary structure or
        /// theoretical earnings. Returns a message for a failed date or age check, and
        /// ReturnMessage after a full run. SalaryMonth is pasted unchanged into SQL text and
        /// DataTable filter strings, so it has to be a date string that both accept. IsShowPrint is
        /// only passed on to CalculatePayDays.
        /// </summary>
        public string ProcessEmployeePayroll(Int32 EmployeeId, string SalaryMonth, int IsShowPrint)
        {
            ResetAllDataTable();
            // Stays false when the employee is missing from Master_AllEmployeeDictionary, so a
            // missing employee is never sent to the clean-up branch by this flag.
            bool IsexcludePayroll = false;

            // Every employee-level field below is filled only when the employee exists in the
            // preloaded dictionary. For a missing column each getter gets its own fallback, such
            // as 3000-01-01 for open-ended dates, 1900-01-01 for DOJ and "Male" for gender.
            if (Master_AllEmployeeDictionary.TryGetValue(EmployeeId, out DataRow objEmployeeRelData))
            {
                // Group, department and state ids pass 0 as the fallback, and IsMetro comes from
                // the company metro flag on the same row.
                DepartmentId = CommonFunction.GetInt32(objEmployeeRelData, "DepartmentId", 0);
                StateId = CommonFunction.GetInt32(objEmployeeRelData, "StateId", 0);
                IsMetro = CommonFunction.GetInt32(objEmployeeRelData, "CompanyMetroFlag", 0);
                ESIGroupId = CommonFunction.GetInt32(objEmployeeRelData, "ESIGroupId", 0);
                PFGroupId = CommonFunction.GetInt32(objEmployeeRelData, "PFGroupId", 0);
                PTGroupId = CommonFunction.GetInt32(objEmployeeRelData, "PTGroupId", 0);
                Gender = CommonFunction.GetString(objEmployeeRelData, "Gender", "Male");
                // Female is tested before Male because "Male" is a substring of "Female"; in the
                // other order a value like "FEMALE" would become Male. Values holding neither
                // word, such as single letters, are left as they are here and mapped further down.
                if (Gender.IndexOf("Female", StringComparison.OrdinalIgnoreCase) >= 0)
                    Gender = "Female";
                else if (Gender.IndexOf("Male", StringComparison.OrdinalIgnoreCase) >= 0)
                    Gender = "Male";

                SalaryStructureId = CommonFunction.GetInt16(objEmployeeRelData, "SalaryStructureId", 0);
                IsRestrictEmployerPFContri_EmployeeWindow = CommonFunction.GetBool(objEmployeeRelData, "IsEmployerPFRestrict", false);
                IsInternationalWorker = CommonFunction.GetBool(objEmployeeRelData, "IsInternationalWorker", false);
                IsOverridePFSetting = CommonFunction.GetBool(objEmployeeRelData, "IsOverridePFSetting", false);


                IsRestrictEmployeePFContri_EmployeeWindow = CommonFunction.GetBool(objEmployeeRelData, "IsRestrictPFcontri", false);
                IsZeroPension = CommonFunction.GetBool(objEmployeeRelData, "IsZeroPension", false);
                IsZeroLWF = CommonFunction.GetBool(objEmployeeRelData, "IsZeroLWF", false);
                IsEmpMetro = CommonFunction.GetBool(objEmployeeRelData, "IsMetro", false);
                IsexcludePayroll = CommonFunction.GetBool(objEmployeeRelData, "IsExcludePayroll", false);
                IsZeroPT = CommonFunction.GetBool(objEmployeeRelData, "IsZeroPT", false);
                EmployeeCode = CommonFunction.GetString(objEmployeeRelData, "EmployeeCode", "");
                EmployeeCodeInDevice = CommonFunction.GetString(objEmployeeRelData, "EmployeeCodeInDevice", "");
                EmployeeName = CommonFunction.GetString(objEmployeeRelData, "EmployeeName", "");
                PANNo = CommonFunction.GetString(objEmployeeRelData, "PANNo", "");
                CategoryId = CommonFunction.GetInt16(objEmployeeRelData, "CategoryId", 0);
                // For resignation, hold, DOR and leaving dates the 3000-01-01 fallback acts as
                // "not set", so the comparisons with the salary month below treat the event as not
                // yet reached.
                ResignationSubmittedOn = CommonFunction.GetDateTime(objEmployeeRelData, "ResignationSubmittedOn", new DateTime(3000, 1, 1));
                FinalSettlementSalaryHoldFrom = CommonFunction.GetDateTime(objEmployeeRelData, "FinalSettlementSalaryHoldFrom", new DateTime(3000, 1, 1));
                IsFinalSettlementDone = CommonFunction.GetBool(objEmployeeRelData, "IsFinalSettlementDone", false);
                SalaryCalculateFrom = CommonFunction.GetDateTime(objEmployeeRelData, "SalaryCalculateFrom", new DateTime(3000, 1, 1));
                DOR = CommonFunction.GetDateTime(objEmployeeRelData, "DOR", new DateTime(3000, 1, 1));
                TentativeLeavingDate = CommonFunction.GetDateTime(objEmployeeRelData, "TentativeLeavingDate", new DateTime(3000, 1, 1));
                // SalaryCalculateTo always mirrors DOR, so an employee without a DOR gets
                // 3000-01-01 as the calculation end.
                SalaryCalculateTo = DOR;
                DOJ = CommonFunction.GetDateTime(objEmployeeRelData, "DOJ", new DateTime(1900, 1, 1));
                DOB = CommonFunction.GetDateTime(objEmployeeRelData, "DOB", new DateTime(1987, 1, 1));
                IsPFNo = CommonFunction.GetBool(objEmployeeRelData, "IsPFNo", false);
                IsESINo = CommonFunction.GetBool(objEmployeeRelData, "IsESINo", false);
                ISGratuity = CommonFunction.GetBool(objEmployeeRelData, "ISGratuity", false);
                ShiftRotationMasterId = CommonFunction.GetInt16(objEmployeeRelData, "ShiftRotationMasterId", 0);
                IsTDSNotApplicable = CommonFunction.GetBool(objEmployeeRelData, "IsTDSNotApplicable", false);
                EmployeeCompanyId = CommonFunction.GetInt16(objEmployeeRelData, "CompanyId", 0);
                ShiftType = CommonFunction.GetString(objEmployeeRelData, "ShiftType", "Single Shift in a Day");
                // Shift type and salary mode fall back to "Single Shift in a Day" and "Monthly".
                // Status falls back to empty, which never matches the "Resigned" checks below.
                ModeOfSalaryCalculation = CommonFunction.GetString(objEmployeeRelData, "ModeOfSalaryCalculation", "Monthly");
                Status = CommonFunction.GetString(objEmployeeRelData, "Status", "");
                // The six daily wage rates are loaded as decimals with 0 as the fallback. This
                // method stores them in fields but does not read them itself.
                DailyWage1 = CommonFunction.GetDecimal(objEmployeeRelData, "DailyWage1", 0);
                DailyWage2 = CommonFunction.GetDecimal(objEmployeeRelData, "DailyWage2", 0);
                DailyWage3 = CommonFunction.GetDecimal(objEmployeeRelData, "DailyWage3", 0);
                DailyWage4 = CommonFunction.GetDecimal(objEmployeeRelData, "DailyWage4", 0);
                DailyWage5 = CommonFunction.GetDecimal(objEmployeeRelData, "DailyWage5", 0);
                DailyWage6 = CommonFunction.GetDecimal(objEmployeeRelData, "DailyWage6", 0);
                // For a resigned employee the tentative leaving date is replaced by DOR, so the
                // remaining-month branches below measure to DOR.
                if (Status == "Resigned")
                {
                    TentativeLeavingDate = DOR;
                }


                // With SQL Server the grade, team, designation and employment type codes come
                // straight from code columns on the employee row. For any other database type they
                // are resolved through four DAL lookups, one query object each, keyed on the
                // stored Grade, Team, Designation and EmployementType values.
                if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    Grade = CommonFunction.GetString(objEmployeeRelData, "GradeCode", "");
                    Team = CommonFunction.GetString(objEmployeeRelData, "TeamCode", "");
                    Designation = CommonFunction.GetString(objEmployeeRelData, "DesignationCode", "");
                    EmployementType = CommonFunction.GetString(objEmployeeRelData, "EmploymentTypeCode", "");

                }
                else
                {
                    var objGradeDAL = new GradeDAL(_tenantDbContext, objSessionSystemUser);
                    var objTeamDAL = new TeamDAL(_tenantDbContext, objSessionSystemUser);
                    var objDesignationDAL = new DesignationDAL(_tenantDbContext, objSessionSystemUser);
                    var objEmploymentTypeDAL = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);

                    Grade = objGradeDAL.GetGradeCodeById(CommonFunction.GetString(objEmployeeRelData, "Grade", ""));
                    Team = objTeamDAL.GetTeamByName(CommonFunction.GetString(objEmployeeRelData, "Team", ""));
                    Designation = objDesignationDAL.GetDesignationByName(CommonFunction.GetString(objEmployeeRelData, "Designation", ""));
                    EmployementType = objEmploymentTypeDAL.GetEmploymentTypeByName(CommonFunction.GetString(objEmployeeRelData, "EmployementType", ""));

                }
            }



            // Without a tax regime row the employee is treated as on the new regime. In both
            // branches IsZeroSection10Exemption ends up equal to IsNewTaxRegime, and further down
            // it switches IsFBP off on every structure head and theoretical rate row.
            if (Master_AllEmployeeTaxRegimeDictionary.TryGetValue(EmployeeId, out DataRow objEmployeeTaxRegimeRelData))
            {
                IsNewTaxRegime = CommonFunction.GetBool(objEmployeeTaxRegimeRelData, "IsNewTaxRegime", true);
                IsZeroSection10Exemption = IsNewTaxRegime;
            }
            else { IsNewTaxRegime = IsZeroSection10Exemption = true; }


            // Company-level settings come from proll_MastercompanyDataRow. A DBNull multi-shift id
            // reads as 0 and a DBNull round-off flag as false, so Convert is never called on null.
            FullPayMultiShiftId = proll_MastercompanyDataRow.IsNull("FullPayMultiShiftId") ? 0 : Convert.ToInt32(proll_MastercompanyDataRow["FullPayMultiShiftId"]);
            IsCalculateESIRoundOff = !proll_MastercompanyDataRow.IsNull("IsCalculateESIRoundOff") && Convert.ToBoolean(proll_MastercompanyDataRow["IsCalculateESIRoundOff"]);
            IsCalculateEmployerESIRoundOff = !proll_MastercompanyDataRow.IsNull("IsCalculateEmployerESIRoundOff") && Convert.ToBoolean(proll_MastercompanyDataRow["IsCalculateEmployerESIRoundOff"]);
            // IsRestrictEmployeeShare is assigned only when the employee overrides PF settings;
            // otherwise it keeps the value the class already holds.
            if (IsOverridePFSetting)
            {
                if (IsRestrictEmployeePFContri_EmployeeWindow)
                    IsRestrictEmployeeShare = true;
                else
                    IsRestrictEmployeeShare = false;
            }


            // IsRoundFigureAmount_Earned decides whether each earned amount is passed through
            // CommonFunction.ConvertToLong before it is summed or saved. Both category fields keep
            // their previous values when the category is not in the dictionary.
            if (Master_AllCategoryDictionary.TryGetValue(CategoryId, out DataRow EmployeeCategoryRelData))
            {
                IsRoundFigureAmount_Earned = CommonFunction.GetBool(EmployeeCategoryRelData, "IsRoundFigureAmount_Earned", false);
                MonthlyGraceTime = CommonFunction.GetInt32(EmployeeCategoryRelData, "MonthlyGraceTime", 0);
            }

            // Maps the single-letter codes that the substring tests above left untouched, for
            // example "F" becomes "Female" and "m" becomes "Male".
            if (Gender.ToLower().Equals("f"))
                Gender = "Female";

            if (Gender.ToLower().Equals("m"))
                Gender = "Male";


            // The returned message links the 1900-01-01 value of SalaryMonthDateTime to an
            // undefined salary calendar. Processing stops here, before any table is built or any
            // row is written.
            if (SalaryMonthDateTime == Convert.ToDateTime("1900-01-01"))
                return "SalaryCalendayDays is not defined for this month.";

            // A DOB in or before 1901 is treated as unset and replaced with the same 1987-01-01
            // fallback used for a missing column, which keeps the age checks below meaningful.
            if (DOB.Year <= 1901)
                DOB = Convert.ToDateTime("1987-01-01");

            // Rejects a DOJ later than the first day of the following month. A DOJ inside the
            // month passes: for month 2024-06-01 and DOJ 2024-06-15 the check passes and
            // SalaryCalculateFrom later moves to the DOJ.
            if (DOJ > SalaryMonthDateTime.AddMonths(1))
                return "Employee DOJ is in further date for Employee - " + EmployeeCode;

            // SalaryMonth is checked only here, after SalaryMonthDateTime has already been used.
            // From here on it is concatenated into SQL and filter strings unchanged.
            if (!DateTime.TryParse(SalaryMonth, out _))
                return "Salary month is not a valid date.";

            string sqlText = "";

            // An employee goes to this branch when relieved before the payroll period begins, when
            // salary calculation starts after this month, or when flagged for exclusion. Every
            // stored payroll row of the month is deleted and nothing is recalculated, so a rerun
            // after such a change leaves no earlier figures behind. Most deletes cover SalaryMonth
            // through SalaryMonthEndDay using #-delimited date literals.
            if (DOR < objPRoll_Month.PayrollBeginDate || SalaryCalculateFrom > SalaryMonthDateTime || IsexcludePayroll)
            {
                sqlText = "delete from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                sqlText = "delete from PRoll_EmployeeNetEarnings where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                sqlText = "delete from Proll_EmployeeNegativeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                sqlText = "delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                sqlText = "delete from PRoll_EmployeeActualDeductionSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);



                sqlText = "delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);


                sqlText = "delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                sqlText = "delete from PRoll_FBPMonthlyPaidProofDetails where EmployeeId=" + EmployeeId + " and PaidInMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);


                sqlText = "delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                // Taxable FBP rows are matched on the exact month date rather than on a range.
                sqlText = "delete from Proll_TaxableFBP where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                // Theoretical fixed earning rates are removed from this month through the
                // financial year end, not just for this month.
                sqlText = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + FinalcialYearEndMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                // Tax computation rows are matched on SalaryMonthDateTime formatted as yyyy-MM-dd,
                // not on the raw SalaryMonth string.
                sqlText = "delete from PRoll_EmployeeTaxComputation where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

   
                // An empty string means no message for the caller; the same value is returned
                // further down when the structure or theoretical earnings are missing.
                return "";
            }

            // Salary counts as stopped when a final-settlement hold date is set (on or after 1901)
            // and falls on or before this salary month. The 3000-01-01 fallback never passes the
            // second test. The flag is written into the deduction and statutory rows below.
            IsSalaryOnStop = false;
            if (FinalSettlementSalaryHoldFrom >= Convert.ToDateTime("1901-01-01") && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
                IsSalaryOnStop = true;

            DateTime TLV;
            DateTime LeaveSubmittedOnLast;


            // Both dates start at 3000-01-01 and are then moved to the first of their month. If
            // the string round trip throws, the empty catch keeps the 3000-01-01 value.
            TLV = Convert.ToDateTime("3000-01-01");
            LeaveSubmittedOnLast = Convert.ToDateTime("3000-01-01");
            try
            {
                // Formatting as yyyy-MM and appending -01 gives the first of the month, so
                // 2024-08-17 becomes 2024-08-01.
                TLV = Convert.ToDateTime(TentativeLeavingDate.ToString("yyyy-MM") + "-01");
            }
            catch (Exception) { }

            try
            {
                LeaveSubmittedOnLast = Convert.ToDateTime(DOR.ToString("yyyy-MM") + "-01");
            }
            catch (Exception) { }

            // RemainingMonth is the count of future months used to project taxable income,
            // voluntary PF and PT. The branches are tried in order and the first match wins:
            // resignation submitted and salary held by this month; leaving in this month; leaving
            // inside the financial year; resigned with DOR in this month. Otherwise it is the
            // DateDiff_int month span from the salary month to March 1 of the year after
            // FinancialYear.
            if (ResignationSubmittedOn <= SalaryMonthDateTime && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
            {
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, TLV);

            }
            else
                if (TentativeLeavingDate.Month == SalaryMonthDateTime.Month && TentativeLeavingDate.Year == SalaryMonthDateTime.Year)
            {
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, TLV);
            }
            else
            if (TentativeLeavingDate >= Convert.ToDateTime(FinalcialYearBeginMonth) && TentativeLeavingDate <= Convert.ToDateTime(FinalcialYearEndMonth))
            {
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, TLV);
            }
            else
           if (DOR.Year == SalaryMonthDateTime.Year && DOR.Month == SalaryMonthDateTime.Month && Status == "Resigned")
            {
                // This branch measures to the first of the DOR month rather than to the
                // leaving-date month.
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, LeaveSubmittedOnLast);
            }
            else
                RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, Convert.ToDateTime((FinancialYear + 1).ToString() + "-03-01"));
            // A negative span, such as a leaving month before the salary month, is clamped to 0,
            // so the projections never subtract income.
            if (RemainingMonth < 0)
                RemainingMonth = 0;

            // Age is measured to the payroll period end in two forms, double and integer. When the
            // double lies strictly between 60 and 61, for example 60.4, both fields become 61;
            // between 80 and 81 both become 81. Exactly 60 or 80 is left unchanged.
            dbl_EmployeeAge = CommonFunction.DateDiff(DateInterval.Year, DOB.Date, objPRoll_Month.PayrollEndDate);
            EmployeeAge = CommonFunction.DateDiff_int(DateInterval.Year, DOB.Date, objPRoll_Month.PayrollEndDate);
            if (dbl_EmployeeAge > 60 && dbl_EmployeeAge < 61)
            {
                EmployeeAge = 61;
                dbl_EmployeeAge = EmployeeAge;
            }
            else if (dbl_EmployeeAge > 80 && dbl_EmployeeAge < 81)
            {
                EmployeeAge = 81;
                dbl_EmployeeAge = EmployeeAge;
            }
            // An age of ten years or less stops processing with a message before any salary table
            // is built.
            if (dbl_EmployeeAge <= 10)
                return "Age is Small";

            // Only a DOJ within the window allowed above reaches this line, so calculation starts
            // on the joining day instead of the month start.
            if (DOJ > SalaryMonthDateTime)
                SalaryCalculateFrom = DOJ;
            var objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);


            // When the employee has no salary structure for SalaryStructureId, or no theoretical
            // fixed earning rates, the method returns an empty string and writes nothing further.
            if (Master_SalaryStructureHeadsDictionary.TryGetValue(SalaryStructureId, out DataRow[] SalaryStructureHeads_All_Rows))
            {
                // Works on a copy of the rows, so the IsFBP changes and the filtering below do not
                // touch the rows held in the shared dictionary.
                EmployeeSalaryStructureHeadsDataTable = SalaryStructureHeads_All_Rows.CopyToDataTable();

                if (IsZeroSection10Exemption)
                {
                    // Clearing IsFBP also lets these heads pass the IsFBP = 0 condition of the
                    // earning join below, so under the new regime they are paid as ordinary
                    // earnings.
                    foreach (DataRow dr in EmployeeSalaryStructureHeadsDataTable.Rows)
                        dr["IsFBP"] = false;
                }

                // Heads marked IsIncludeInCTCOnly are dropped. When the filter matches nothing,
                // the unfiltered table is kept, because CopyToDataTable throws on an empty row
                // set.
                var rows = EmployeeSalaryStructureHeadsDataTable.Select("IsIncludeInCTCOnly=0 or IsIncludeInCTCOnly is null");
                if (rows.Length > 0)
                    EmployeeSalaryStructureHeadsDataTable = rows.CopyToDataTable();

                // The head whose TDSExemptionReferenceId is 15 supplies LTAId, used later for the
                // LTA balance row. LTAId keeps its earlier value when no such head exists.
                var drTemp = EmployeeSalaryStructureHeadsDataTable.Select("TDSExemptionReferenceId=15").FirstOrDefault();
                if (drTemp != null)
                    LTAId = Convert.ToInt16(drTemp["SalaryHeadId"]);

                // Arrear and leave encashment applicability are only ever switched on here, never
                // reset to false within this method.
                if (EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + ArrearSalaryHeadId).FirstOrDefault() != null)
                    IsArrearApplicable = true;
                if (EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + LeaveEncashmentSalaryHeadId).FirstOrDefault() != null)
                    IsLeaveEncashmentApplicable = true;

                // Existing taxable FBP and FBP paid-proof rows for the month are deleted before
                // recalculation, so the inserts further down do not pile up on reruns. Each delete
                // runs only when the preloaded dictionary shows rows for the employee.
                if (Master_TaxableFBPDictionary.TryGetValue(EmployeeId, out DataRow[] TaxableFBP_Rows))
                {
                    sqlText = "delete from Proll_TaxableFBP where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sqlText);
                }

                if (Master_FBPMonthlyPaidProofDetailsDictionary.TryGetValue(EmployeeId, out DataRow[] FBPMonthlyPaidProofDetails_Rows))
                {
                    sqlText = "delete from PRoll_FBPMonthlyPaidProofDetails where EmployeeId=" + EmployeeId + " and PaidInMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sqlText);
                }
                // Runs before the joins below, which read PayDays and SalaryCalendayDays for
                // proration.
                CalculatePayDays(EmployeeId, SalaryMonth, IsShowPrint);

                if (Master_EmployeeTheoriticalFixedEarningSalaryRateDetailsDictionary.TryGetValue(EmployeeId, out DataRow[] EmployeeTheoriticalFixedEarningSalaryRateDetails_Rows))
                {
                    // The copied rows are replaced by a joined projection, so later filters can
                    // read structure metadata such as IsConsiderFutureTaxProjection, IsFBP and
                    // NonTaxableUpperLimit from the same table.
                    EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = EmployeeTheoriticalFixedEarningSalaryRateDetails_Rows.CopyToDataTable();
                 

                    // Heads flagged IsCalOnPayrollProcess are left out. Nullable dependency flags
                    // and percentages fall back to false and 0, while columns such as ValidTo,
                    // IsFBP and NonTaxableUpperLimit are converted directly.
                    var AllRows = (from table2 in EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.AsEnumerable()
                                   join table1 in EmployeeSalaryStructureHeadsDataTable.AsEnumerable()
                                   on table2["SalaryHeadId"] equals table1["SalaryHeadId"]
                                   where Convert.ToInt16(table1["IsCalOnPayrollProcess"]) == 0
                                   select new
                                   {
                                       Id=0,
                                       EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                                       SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                                       SalaryHeadId = Convert.ToInt32(table2["SalaryHeadId"]),
                                       SalaryHeadName = Convert.ToString(table1["SalaryHeadName"]),
                                       SalaryHeadAmount = Convert.ToDecimal(table2["SalaryHeadAmount"]),
                                       CalcBasis = Convert.ToString(table1["CalcBasis"]),
                                       ValidFrom = Convert.ToDateTime(table1["ValidFrom"]),
                                       ValidTo = Convert.ToDateTime(table1["ValidTo"]),
                                       TDSExemptionReferenceId = Convert.ToInt16(table1["TDSExemptionReferenceId"]),
                                       IsConsiderFutureTaxProjection = Convert.ToBoolean(table1["IsConsiderFutureTaxProjection"]),
                                       NonTaxableUpperLimit = Convert.ToDecimal(table1["NonTaxableUpperLimit"]),
                                       IsFullyExempted = Convert.ToBoolean(table1["IsFullyExempted"]),
                                       NonTaxableUpperLimitYearly = Convert.ToBoolean(table1["NonTaxableUpperLimitYearly"]),
                                       IsPFDependOn = table1["IsPFDependOn"] == DBNull.Value?false : Convert.ToBoolean(table1["IsPFDependOn"]),
                                       IsESICDependOn = table1["IsESICDependOn"] == DBNull.Value ? false : Convert.ToBoolean(table1["IsESICDependOn"]),
                                       IsPTDependOn = table1["IsPTDependOn"] == DBNull.Value ? false : Convert.ToBoolean(table1["IsPTDependOn"]),
                                       IsLWFDependOn = table1["IsLWFDependOn"] == DBNull.Value ? false : Convert.ToBoolean(table1["IsLWFDependOn"]),
                                       PFPercentage = table1["PFPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(table1["PFPercentage"]),
                                       ESICPercentage = table1["ESICPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(table1["ESICPercentage"]),
                                       IsFBP = Convert.ToBoolean(table1["IsFBP"]),
                                       IsAcceptDeclaration = table1["IsAcceptDeclaration"] == DBNull.Value ? false : Convert.ToBoolean(table1["IsAcceptDeclaration"]),
                                   });
                    if (AllRows != null)
                        EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = AllRows.ToDataTable();

                    // Same regime rule as for the structure heads, so the future projection
                    // further down treats no theoretical head as FBP under
                    // IsZeroSection10Exemption.
                    if (IsZeroSection10Exemption)
                    {
                        foreach (DataRow dr in EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Rows)
                        {
                            dr["IsFBP"] = false;
                        }
                    }
                    // Builds this month's actual earnings from heads that are neither FBP nor
                    // payroll-process heads. A PayDays head is prorated as amount /
                    // SalaryCalendayDays * PayDays, so 30000 / 30 * 25 = 25000; any other
                    // CalcBasis takes the full monthly amount. The member order of this anonymous
                    // type fixes the column order that the positional Rows.Add calls further down
                    // depend on.
                    var AllEarningSalaryRow = (from table2 in EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.AsEnumerable()
                                               join table1 in EmployeeSalaryStructureHeadsDataTable.AsEnumerable()
                                               on Convert.ToInt32(table2["SalaryHeadId"]) equals Convert.ToInt32(table1["SalaryHeadId"])
                                               where Convert.ToInt32(table1["IsFBP"]) == 0 && Convert.ToInt32(table1["IsCalOnPayrollProcess"]) == 0
                                               select new
                                               {
                                                   EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                                                   SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                                                   SalaryHeadId = table2["SalaryHeadId"],
                                                   SalaryHeadName = Convert.ToString(table1["SalaryHeadName"]),
                                                   ActualEarningAmount = (table1["CalcBasis"].ToString() == "PayDays" ? (Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays : table2["SalaryHeadAmount"]),
                                                   IsPayInSalaryPayslip = table1["IsPayInSalaryPayslip"] == DBNull.Value ? true : Convert.ToBoolean(table1["IsPayInSalaryPayslip"]),
                                                   IsShowInNetEarningOnly = table1["IsShowInNetEarningOnly"] == DBNull.Value ? false : Convert.ToBoolean(table1["IsShowInNetEarningOnly"])
                                               });

                    // This table is the working set of earnings for the rest of the method. Leave
                    // encashment, gratuity and LTA rows are appended to it, and open components
                    // are removed from it.
                    EmployeeActualEarningSalaryHeadsWithAllComponentDataTable = AllEarningSalaryRow.ToDataTable();

                    // Rounding is applied in place when the category asks for round figures, so
                    // every later reader of the table sees the rounded amount.
                    foreach (DataRow dr in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
                    {
                        decimal amt = Convert.ToDecimal(dr["ActualEarningAmount"]);
                        dr["ActualEarningAmount"] = IsRoundFigureAmount_Earned ? CommonFunction.ConvertToLong(amt) : amt;
                    }

                }
                else
                {
                    return "";
                }

            }
            else
            {
                return "";
            }

            // Deductions follow the same join and PayDays proration as earnings. Without
            // theoretical deduction rates this block is skipped and
            // EmployeeActualDeductionSalaryHeadsDataTable is not rebuilt here.
            if (Master_EmployeeTheoriticalFixedDeductionRatesDictionary.TryGetValue(EmployeeId, out DataRow[] EmployeeTheoriticalFixedDeductionRates_Rows))
            {
                EmployeeTheoriticalFixedDeductionRatesDataTable = EmployeeTheoriticalFixedDeductionRates_Rows.CopyToDataTable();

                var AllRows = (from table2 in EmployeeTheoriticalFixedDeductionRatesDataTable.AsEnumerable()
                               join table1 in EmployeeSalaryStructureHeadsDataTable.AsEnumerable()
                               on table2["SalaryHeadId"] equals table1["SalaryHeadId"]
                               where Convert.ToInt16(table1["IsCalOnPayrollProcess"]) == 0
                               select new
                               {
                                   EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                                   SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                                   SalaryHeadId = table2["SalaryHeadId"],
                                   IsShowInTotalDeduction = table1["IsShowInTotalDeduction"],
                                   ActualDeductionAmount = (table1["CalcBasis"].ToString() == "PayDays" ? (Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays : table2["SalaryHeadAmount"])
                               });


                EmployeeActualDeductionSalaryHeadsDataTable = AllRows.ToDataTable();
                // Convert.ToInt64 rounds to the nearest whole number with ties going to even, so
                // 1250.5 becomes 1250 and 1251.5 becomes 1252.
                foreach (DataRow dr in EmployeeActualDeductionSalaryHeadsDataTable.Rows)
                    dr["ActualDeductionAmount"] = Convert.ToInt64(dr["ActualDeductionAmount"]);
            }

            // FBP and additional earnings are computed before the totals below.
            // CutrentMonthAdditionalEarning, added to TotalEarned afterwards, is read from a class
            // field once these calls return.
            CheckAndCalculateFBP(EmployeeId, SalaryMonth);
            CalculateAdditionalEarning(SalaryMonth, EmployeeId);

            // Loads the whole financial year's additional earnings with their tax flags; the
            // taxable declaration sums in the tax section are taken from this table.
            sqlText = "select PRoll_ActualEmployeeAdditionalEarning.*,AdditionalEarningName,IsTaxable,IsPaidInSalary,IsPTDependOn,IsVolPFDependOn,IsPFDependOn,IsESICDependOn,IsOneTimeTaxable from PRoll_ActualEmployeeAdditionalEarning INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId where SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "# and #" + FinancialYearEndMonthCheck + "# and EmployeeId=" + EmployeeId;

            SmartOfficePayroll_FillDataTable(sqlText, "", PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable, "");

            decimal TotalEarned = default;
            // TotalEarned only decides whether LWF is calculated. Each earning is rounded the same
            // way as above before it is summed.
            foreach (DataRow dr in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
            {
                decimal b = IsRoundFigureAmount_Earned ? CommonFunction.ConvertToLong(dr["ActualEarningAmount"]) : Convert.ToDecimal(dr["ActualEarningAmount"]);
                TotalEarned = TotalEarned + b;
            }
            TotalEarned += CutrentMonthAdditionalEarning;

            // Payroll-process components are evaluated in two passes. The first pass takes only
            // expressions that reference none of {PTGross}, {EmployerPF}, {EmployeePF},
            // {EmployerESIC} or {ESI}. PF, ESI, arrears and PT are then calculated, and the second
            // pass takes the expressions that do reference those placeholders, after their inputs
            // are calculated. Moving a call across this sequence changes the values the
            // expressions see.
            CalculatePayrollProcessComponents(SalaryMonth, EmployeeId, " Expression not like '%{PTGross}%' and Expression not like '%{EmployerPF}%'  and Expression not like '%{EmployeePF}%'  and Expression not like '%{EmployerESIC}%'   and Expression not like '%{ESI}%'");
            CalculatePFAndVolPF(SalaryMonth, EmployeeId);


            CalculateESI(SalaryMonth, EmployeeId);

            CalculateEmployeeArrear(SalaryMonth,EmployeeId);
            CalculatePT(SalaryMonth, EmployeeId);
            CalculatePayrollProcessComponents(SalaryMonth, EmployeeId, " (Expression  like '%{PTGross}%' or Expression  like '%{EmployerPF}%'  or Expression  like '%{EmployeePF}%'  or Expression  like '%{EmployerESIC}%'   or Expression  like '%{ESI}%' )");
            // Expense advance recovery and additional deductions run after both component passes.
            ExpenseAdvanceRecovered(EmployeeId, SalaryMonth);
            CalculateAdditionalDeduction(SalaryMonth, EmployeeId);

            // LWF is skipped when this month's earnings, current additional earning included,
            // total 10 or less.
            if (TotalEarned > 10)
                calculateLabourWelFareDetails(SalaryMonth, EmployeeId);


            // An override row switches on IsOverrideTDS and supplies fixed raw tax, cess,
            // surcharge and deducted totals, each falling back to 0 when missing.
            if (Master_OverrideTDSPRoll_PF_ESICRatesDictionary.TryGetValue(EmployeeId, out DataRow objoverride))
            {
                IsOverrideTDS = true;
                writelog(string.Format("IsOverrideTDS - {0}", IsOverrideTDS));
                OverrideCurentMonthRawTax = CommonFunction.GetDecimal(objoverride, "CurentMonthRawTax", 0);
                OverrideCurentMonthEducationCess = CommonFunction.GetDecimal(objoverride, "CurentMonthEducationCess", 0);
                OverrideCurrentMonthSurcharge = CommonFunction.GetDecimal(objoverride, "CurrentMonthSurcharge", 0);
                OverrideTotalTaxDeducted = CommonFunction.GetDecimal(objoverride, "TotalTaxDeducted", 0);
            }


            // Supplementary PF and ESI amounts are zeroed for employees without a PF or ESI number
            // before they are written below.
            if (!IsPFNo)
            {
                SupplementaryEmployeePF = SupplementaryEmployerPF = SupplementaryEmployerPensionFundPFAmount = 0;
            }
            if (!IsESINo)
            {
                SupplementaryEmployeeESI = SupplementaryEmployerESI = 0;
            }

            // The statutory deduction row is updated when the preloaded dictionary already has one
            // for the employee, and inserted otherwise. Most amounts go through Convert.ToInt64
            // before ROUND, so ROUND receives whole numbers. ESI amounts, LWF contributions and
            // the pension and employer PF amounts are written as they stand.
            if (Master_ActualEmployeePF_ESICDictionary.TryGetValue(EmployeeId, out DataRow objempfoundpaysheet))
            {
                sqlText = "UPDATE PRoll_ActualEmployeePF_ESI_PT_Deductions SET " +
                          "PFGrossAmount = ROUND(" + Convert.ToInt64(EmployeePFGross) + ",RoundLength), " +
                          "EmployerPFGross = ROUND(" + Convert.ToInt64(EmployerPFGross) + ",RoundLength), " +
                          "PF_EmployeePFAmount = ROUND(" + Convert.ToInt64(PF_EmployeePFAmount) + ",RoundLength), " +
                          "VolPFGrossAmount = ROUND(" + Convert.ToInt64(VolPFGross) + ",RoundLength), " +
                          "PF_EmployeeVolPFAmount = ROUND(" + Convert.ToInt64(PF_EmployeeVolPFAmount) + ",RoundLength), " +
                          "VolPFPercentage = ROUND(" + Convert.ToInt64(VolPFPercentage) + ",RoundLength), " +
                           "PFEmployeerPensionFundAmount = " + PFEmployeerPensionFundAmount + ", " +
                            "PFEmployeerPFAmount = " + PFEmployeerPFAmount + ", " +
                        "EmployerAcc1PFGrossAmount = ROUND(" + Convert.ToInt64(EmployerAcc1PFGrossAmount) + ",0), " +
                        "AccNo2Amount = ROUND(" + Convert.ToInt64(AccNo2Amount) + ",0), " +
                        "AccNo21Amount = ROUND(" + Convert.ToInt64(AccNo21EDLIAmount) + ",0), " +
                        "ESIGrossAmount = ROUND(" + Convert.ToInt64(ESIGross) + ",RoundLength), " +
                        "EmployeeESIAmount = " + EmployeeESIAmount + ", " +
                        "EmployerESIAmount = " + EmployerESIAmount + ", " +
                        "PTGrossAmount = ROUND(" + Convert.ToInt64(PTGross) + ",RoundLength), " +
                        "PTGrossHalfYearly = ROUND(" + Convert.ToInt64(PTGrossHalfYearly) + ",RoundLength), " +
                        "PTAmount = ROUND(" + Convert.ToInt64(PTAmount) + ",RoundLength), " +
                        "GratuityGross = ROUND(" + Convert.ToInt64(GratuityGross) + ",RoundLength), " +
                        "GratuityDeducted = ROUND(" + Convert.ToInt64(GratuityDeducted) + ",RoundLength), " +
                        "LWFEmployeeContri = " + EmployeeContribution + ", " +
                        "LWFEmployerContri = " + EmployerContribution + ", " +
                        "PTGroupRateId = " + PTGroupRateId + ", " +
                        "GrossSalaryChallan = " + GrossSalaryChallan + ", " +
                        "EmprPFContri = " + EmprPFContri + ", " +
                        "EPF_EPS_DiffContri = " + Convert.ToInt64(EPF_EPS_DiffContri) + ", " +
                        "LastPayrollProcessDate = #" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#, " +
                        "EPSWage = " + EPSWage + ", " +
                        "IsSalaryStop = " + IsSalaryOnStop + ", " +
                        "AccNo22Amount = 0, " +
                        "ArrearPFGrossAmount = ROUND(" + Convert.ToInt64(TotalArrearPFGrossAmountForAllmonth) + ", " + RoundLength + "), " +
                        "ArrearESIGrossAmount = ROUND(" + Convert.ToInt64(TotalArrearESIGrossAmountForAllmonth) + ", " + RoundLength + "), " +
                        "SupplementaryEmployeePFAmount = ROUND(" + Convert.ToInt64(SupplementaryEmployeePF) + ", " + RoundLength + "), " +
                        "SupplementaryVOLPF = ROUND(" + Convert.ToInt64(SupplementaryVOLPF) + ", " + RoundLength + "), " +
                        "SupplementaryEmployerPensionFundPFAmount = ROUND(" + Convert.ToInt64(SupplementaryEmployerPensionFundPFAmount) + ", " + RoundLength + "), " +
                        "SupplementaryEmployerPFAmount = ROUND(" + Convert.ToInt64(SupplementaryEmployerPF) + ", " + RoundLength + "), " +
                        "SupplementaryEmployeeESIAmount = ROUND(" + Convert.ToInt64(SupplementaryEmployeeESI) + ", " + RoundLength + "), " +
                        "SupplementaryEmployerESIAmount = ROUND(" + Convert.ToInt64(SupplementaryEmployerESI) + ", " + RoundLength + ") " +
                        "WHERE EmployeeId = " + EmployeeId + " AND SalaryMonthYear = '" + SalaryMonth + "'";
                // Replaces every occurrence of the text RoundLength, so ROUND(1234,RoundLength)
                // becomes ROUND(1234,2) when RoundLength is 2. Any column name containing that
                // text would be rewritten as well. The arrear and supplementary columns already
                // have the value embedded.
                sqlText = sqlText.Replace("RoundLength", RoundLength.ToString());
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

            }
            else
            {

                // The column list and the VALUES list must stay in the same order. IsSalaryOnStop
                // is concatenated as a .NET boolean, and AccNo22Amount is 0 on insert, as in the
                // update.
                sqlText = "INSERT INTO PRoll_ActualEmployeePF_ESI_PT_Deductions(" +
                            "EmployeeId, SalaryMonthYear, PFGrossAmount, EmployerPFGross, PF_EmployeePFAmount, VolPFGrossAmount, PF_EmployeeVolPFAmount, VolPFPercentage, " +
                            "PFEmployeerPensionFundAmount, PFEmployeerPFAmount, EmployerAcc1PFGrossAmount, AccNo2Amount, AccNo21Amount, ESIGrossAmount, " +
                            "EmployeeESIAmount, EmployerESIAmount, PTGrossAmount, PTGrossHalfYearly, PTAmount, GratuityGross, GratuityDeducted, " +
                            "LWFEmployeeContri, LWFEmployerContri, PTGroupRateId, GrossSalaryChallan, EmprPFContri, EPF_EPS_DiffContri, LastPayrollProcessDate, EPSWage, IsSalaryStop, AccNo22Amount, " +
                            "ArrearPFGrossAmount, ArrearESIGrossAmount, SupplementaryEmployeePFAmount, SupplementaryVOLPF, SupplementaryEmployerPensionFundPFAmount, " +
                            "SupplementaryEmployerPFAmount, SupplementaryEmployeeESIAmount, SupplementaryEmployerESIAmount" +
                            ") VALUES(" +
                            EmployeeId + ", '" + SalaryMonth + "', ROUND(" + Convert.ToInt64(EmployeePFGross) + ", RoundLength), ROUND(" + Convert.ToInt64(EmployerPFGross) + ", RoundLength), " +
                            "ROUND(" + Convert.ToInt64(PF_EmployeePFAmount) + ", RoundLength), ROUND(" + Convert.ToInt64(VolPFGross) + ", RoundLength), ROUND(" + Convert.ToInt64(PF_EmployeeVolPFAmount) + ", RoundLength), " +
                            "ROUND(" + Convert.ToInt64(VolPFPercentage) + ", RoundLength), " + PFEmployeerPensionFundAmount + ", " + PFEmployeerPFAmount + ", " +
                            "ROUND(" + Convert.ToInt64(EmployerAcc1PFGrossAmount) + ",0), " +
                            "ROUND(" + Convert.ToInt64(AccNo2Amount) + ",0), " +
                            "ROUND(" + Convert.ToInt64(AccNo21EDLIAmount) + ",0), " +
                            "ROUND(" + Convert.ToInt64(ESIGross) + ", RoundLength), " +
                            EmployeeESIAmount + ", " + EmployerESIAmount + ", " +
                            "ROUND(" + Convert.ToInt64(PTGross) + ", RoundLength), " +
                            "ROUND(" + Convert.ToInt64(PTGrossHalfYearly) + ", RoundLength), " +
                            "ROUND(" + Convert.ToInt64(PTAmount) + ", RoundLength), " +
                            "ROUND(" + Convert.ToInt64(GratuityGross) + ", RoundLength), " +
                            "ROUND(" + Convert.ToInt64(GratuityDeducted) + ", RoundLength), " +
                            EmployeeContribution + ", " + EmployerContribution + ", " + PTGroupRateId + ", " + GrossSalaryChallan + ", " + EmprPFContri + ", " + Convert.ToInt64(EPF_EPS_DiffContri) + ", " +
                            "#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#, " + EPSWage + ", " + IsSalaryOnStop + ", 0, " +
                            "ROUND(" + Convert.ToInt64(TotalArrearPFGrossAmountForAllmonth) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(TotalArrearESIGrossAmountForAllmonth) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(SupplementaryEmployeePF) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(SupplementaryVOLPF) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(SupplementaryEmployerPensionFundPFAmount) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(SupplementaryEmployerPF) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(SupplementaryEmployeeESI) + ", " + RoundLength + "), " +
                            "ROUND(" + Convert.ToInt64(SupplementaryEmployerESI) + ", " + RoundLength + ")" +
                            ")";
                sqlText = sqlText.Replace("RoundLength", RoundLength.ToString());
                SmartOfficePayroll_ExecuteNonQuery(sqlText);
            }
            // The month's leave encashment is the sum of all EncashmentAmount values, with DBNull
            // counting as 0. It is added to the earnings table only when the employee has
            // encashment rows.
            decimal leaveEncashment = 0;
            if (Master_EmployeeLeaveEncashmentDictionary.TryGetValue(EmployeeId, out DataRow[] EmployeeLeaveEncashment_Rows))
            {
                foreach (DataRow objLeaveEncashment in EmployeeLeaveEncashment_Rows)
                {
                    leaveEncashment += objLeaveEncashment["EncashmentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objLeaveEncashment["EncashmentAmount"]);
                }


                // Any existing row with SalaryHeadId 14 for this employee and month is removed and
                // replaced by one named LeaveEncashment, holding the Int64-rounded sum. The seven
                // values follow the column order of the earnings table.
                DataRow dr1 = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("EmployeeId=" + EmployeeId + " and SalaryHeadId=14 and SalaryMonthYear='" + SalaryMonth + "'").FirstOrDefault();
                if (dr1 != null)
                    EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Remove(dr1);
                EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, 14, "LeaveEncashment", Convert.ToInt64(leaveEncashment), "true", "false");
            }

            decimal gratuity = default;
            // Gratuity is appended as a new earning row or overwrites the existing one, rounded to
            // RoundLength places. Nothing changes when GratuitySalaryHeadId is not positive.
            if (Master_EmployeeGratuityDisbrusmentDictionary.TryGetValue(EmployeeId, out DataRow dr2))
            {
                gratuity = CommonFunction.GetDecimal(dr2, "GratuityAmount", 0);
                MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
                DataRow Earnings = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId=" + GratuitySalaryHeadId).FirstOrDefault();
                if (GratuitySalaryHeadId > 0 && Earnings == null)
                    EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId, SalaryMonth, GratuitySalaryHeadId, "Gratuity", Math.Round(gratuity, RoundLength), "true", "false");
                else if (GratuitySalaryHeadId > 0 && Earnings != null)
                    Earnings["ActualEarningAmount"] = Math.Round(gratuity, RoundLength);

            }
            // Saves earnings head by head and collects the ids of open components into a comma
            // list, so they can be removed from the table afterwards.
            string SalaryHeadsIds = "";
            foreach (DataRow dr in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
            {
                Int32 SalaryHeadId = Convert.ToInt32(dr["SalaryHeadId"]);
                // Each head's structure row supplies its flags. A head with no structure row
                // counts as not open, not a payroll-process head and exemption reference 0.
                var objrow = EmployeeSalaryStructureHeadsDataTable.Select(string.Format("SalaryHeadId={0}", SalaryHeadId)).FirstOrDefault();
                bool IsOpenComponent = false;
                bool IsCalOnPayrollProcess = false;
                int TDSExemptionReferenceId1 = 0;
                if (objrow != null)
                {
                    IsCalOnPayrollProcess = objrow["IsCalOnPayrollProcess"] != DBNull.Value && Convert.ToBoolean(objrow["IsCalOnPayrollProcess"]);
                    IsOpenComponent = objrow["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(objrow["IsOpenComponent"]);
                    TDSExemptionReferenceId1 = objrow["TDSExemptionReferenceId"] == DBNull.Value ? 0 : Convert.ToInt16(objrow["TDSExemptionReferenceId"]);
                }
                decimal SalaryHeadAmount = default;
                if (IsRoundFigureAmount_Earned)
                    SalaryHeadAmount = CommonFunction.ConvertToLong(dr["ActualEarningAmount"]);
                else
                    SalaryHeadAmount = Convert.ToDecimal(dr["ActualEarningAmount"]);



                if (IsOpenComponent)
                {
                    SalaryHeadsIds = SalaryHeadsIds + SalaryHeadId + ",";
                }
                // Payroll-process heads are skipped, and so are heads missing from
                // Master_SalaryHeadsDictionary. Unless the head allows negatives, a negative
                // amount becomes 0 both in the saved value and in the table.
                if (!IsCalOnPayrollProcess)
                {
                    if (Master_SalaryHeadsDictionary.TryGetValue(SalaryHeadId, out DataRow sh))
                    {
                        if (!CommonFunction.GetBool(sh, "IsAllowNegativeValue", false) && SalaryHeadAmount < 0)
                        {
                            SalaryHeadAmount = 0;
                            dr["ActualEarningAmount"] = 0;
                        }
                        // Saved with the possibly clamped amount, along with the open-component
                        // flag and exemption reference taken from the structure row.
                        InsertEmployeeActualEarningSalaryHeads(EmployeeId, SalaryHeadId, SalaryHeadAmount, SalaryMonth, IsOpenComponent, TDSExemptionReferenceId1);
                    }
                }
            }


            // The trailing 0 closes the comma list, so "12,15," becomes "12,15,0" and the NOT IN
            // filter stays well formed. Open components leave the table only if at least one other
            // row remains, because CopyToDataTable cannot take an empty set.
            if (!string.IsNullOrWhiteSpace(SalaryHeadsIds))
            {
                SalaryHeadsIds = SalaryHeadsIds + "0";
                var RowsWithoutOpenComponents = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select("SalaryHeadId Not in (" + SalaryHeadsIds + ")");
                if (RowsWithoutOpenComponents.Length > 0)
                {
                    EmployeeActualEarningSalaryHeadsWithAllComponentDataTable = new DataTable();
                    EmployeeActualEarningSalaryHeadsWithAllComponentDataTable = RowsWithoutOpenComponents.CopyToDataTable();
                }
            }


            // Heads that are FBP, paid in the reimbursement payslip and taxable at the end are
            // recorded in Proll_TaxableFBP for this month.
            foreach (DataRow dr in EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows)
            {
                int SalaryHeadId = Convert.ToInt32(dr["SalaryHeadId"]);
                if (Master_SalaryHeadsDictionary.TryGetValue(SalaryHeadId, out DataRow SalaryHeadRelation))
                {
                    bool IsFBP = CommonFunction.GetBool(SalaryHeadRelation, "IsFBP", false);
                    bool IsPayInReimbrusmentPayslip = CommonFunction.GetBool(SalaryHeadRelation, "IsPayInReimbrusmentPayslip", false);
                    bool IsPayRemainingAmountTaxableAtEnd = CommonFunction.GetBool(SalaryHeadRelation, "IsPayRemainingAmountTaxableAtEnd", false);

                    if (IsFBP && IsPayInReimbrusmentPayslip && IsPayRemainingAmountTaxableAtEnd)
                    {
                        sqlText = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + SalaryHeadId + "," + dr["EmployeeId"] + ",'" + SalaryMonth + "'";
                        SmartOfficePayroll_ExecuteNonQuery(sqlText);
                    }
                }
            }

            // Deductions are saved to one of two tables depending on IsOpenComponent. An amount
            // already in the preloaded dictionary for (EmployeeId, SalaryHeadId) is updated only
            // when it differs; a missing one is inserted. Inserts store the Int64 value, while
            // updates store the decimal as read from the table.
            foreach (DataRow dr in EmployeeActualDeductionSalaryHeadsDataTable.Rows)
            {
                int SalaryHeadId = Convert.ToInt32(dr["SalaryHeadId"]);
                decimal SalaryHeadAmount = Convert.ToDecimal(dr["ActualDeductionAmount"]);
                var objrow = EmployeeSalaryStructureHeadsDataTable.Select(string.Format("SalaryHeadId={0}", SalaryHeadId)).FirstOrDefault();
                bool IsOpenComponent = false;
                if (objrow != null)

                    IsOpenComponent = objrow["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(objrow["IsOpenComponent"]);
                string NotExist = "";

                if (!IsOpenComponent)
                {
                    if (Master_EmployeeActualDeductionDictionary.TryGetValue((EmployeeId, SalaryHeadId), out decimal am))
                    {
                        // The comparison is exact decimal equality, so any difference, fractions
                        // included, triggers the update.
                        if (am != SalaryHeadAmount)
                        {
                            sqlText = string.Format("UPDATE PRoll_EmployeeActualDeductionSalaryHeads SET SalaryHeadAmount = {0}  WHERE EmployeeId = {1}   AND SalaryHeadId = {2}  AND SalaryMonthYear = #{3}#", SalaryHeadAmount, EmployeeId, SalaryHeadId, SalaryMonth);
                            SmartOfficePayroll_ExecuteNonQuery(sqlText);
                        }
                    }
                    else
                    {
                        // Uses the row's own SalaryMonthYear formatted as yyyy-MM-dd and carries
                        // the salary stop flag.
                        NotExist = new StringBuilder().Append("insert into PRoll_EmployeeActualDeductionSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop) select ")
                               .Append(dr["EmployeeId"])
                               .Append(",'").Append(Convert.ToDateTime(dr["SalaryMonthYear"]).ToString("yyyy-MM-dd")).Append("',")
                               .Append(dr["SalaryHeadId"]).Append(",")
                               .Append(Convert.ToInt64(dr["ActualDeductionAmount"])).Append(",").Append(IsSalaryOnStop)
                               .ToString();

                        SmartOfficePayroll_ExecuteNonQuery(NotExist);
                    }
                }
                else
                {
                    if (Master_EmployeeOpenComponentSalaryHeadAmountDictionary.TryGetValue((EmployeeId, SalaryHeadId), out decimal am))
                    {
                        if (am != SalaryHeadAmount)
                        {
                            sqlText = string.Format("UPDATE proll_EmployeeOpenComponentSalaryHeads SET SalaryHeadAmount = {0}  WHERE EmployeeId = {1}   AND SalaryHeadId = {2}  AND PayrollMonth = #{3}#", SalaryHeadAmount, EmployeeId, SalaryHeadId, SalaryMonth);
                            SmartOfficePayroll_ExecuteNonQuery(sqlText);
                        }
                    }
                    else
                    {
                        // The open-component insert takes the month from SalaryMonth instead of
                        // the row and has no stop flag.
                        NotExist = new StringBuilder().Append("insert into proll_EmployeeOpenComponentSalaryHeads(EmployeeId,PayrollMonth,SalaryHeadId,SalaryHeadAmount) select ")
                               .Append(EmployeeId.ToString())
                               .Append(",'").Append(Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd")).Append("',")
                               .Append(SalaryHeadId.ToString()).Append(",")
                               .Append(Convert.ToInt64(SalaryHeadAmount))
                               .ToString();
                        SmartOfficePayroll_ExecuteNonQuery(NotExist);
                    }
                }


            }

            //-------------------------Tax Calculate----------------------
            SalaryMonthVarchar = "," + SalaryMonthDateTime.Month + ",";


            //Calculate Annual Earned income

            sqlText = "select PRoll_EmployeeActualEarningSalaryHeads.*,TDSExemptionReferenceId from PRoll_EmployeeActualEarningSalaryHeads INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId=PRoll_SalaryStructureHeads.SalaryHeadId where ValidTo>=#" + FinancialYearBeginMonthCheck + "# and SalaryMonthYear>=#" + FinancialYearBeginMonthCheck + "# and SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryStructureId=" + SalaryStructureId;



            // Loads earned heads from the financial year start through this month for the current
            // structure, joined to get their exemption reference ids. The arrear query below does
            // the same for arrears by earned month. Both tables are filled before
            // CalculateEarnedAmountTotalAnnualIncome runs.
            SmartOfficePayroll_FillDataTable(sqlText, "", EmployeeActualEarningSalaryAsOfDataTable, "");

            sqlText = "select PRoll_EmployeeArrearAmount.*,TDSExemptionReferenceId from PRoll_EmployeeArrearAmount INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId=PRoll_SalaryStructureHeads.SalaryHeadId where ValidTo>=#" + FinancialYearBeginMonthCheck + "# and ArrearEarnedMonth>=#" + FinancialYearBeginMonthCheck + "# and ArrearEarnedMonth<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryStructureId=" + SalaryStructureId;



            SmartOfficePayroll_FillDataTable(sqlText, "", PRoll_EmployeeArrearEarningSalaryAsOfDataTable, "");


            // TotalannualIncomeas, logged after this call, is the running annual taxable income
            // that each later step adds to or subtracts from. The log lines record its value after
            // each step.
            CalculateEarnedAmountTotalAnnualIncome(SalaryMonth, EmployeeId);
            writelog("TotalannualIncomeas from earned-" + TotalannualIncomeas);



            //LTA
            if (Master_EmployeeLTAAdjustmentDictionary.TryGetValue(EmployeeId, out DataRow objLTA))
            {
                // An LTA balance is saved as an earning under LTAId, appended to the earnings
                // table in positional column order, recorded in Proll_TaxableFBP, and added in
                // full to annual income.
                decimal BalanceAmount = CommonFunction.GetDecimal(objLTA, "BalanceAmount", 0);
                InsertEmployeeActualEarningSalaryHeads(EmployeeId, LTAId, BalanceAmount, SalaryMonth, false, 0);
                EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Add(EmployeeId,
                        SalaryMonth,
                        LTAId ,
                        "LTA",
                        BalanceAmount,
                        true,
                        false);
                sqlText = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + LTAId + "," + EmployeeId + ",'" + SalaryMonth + "'";
                SmartOfficePayroll_ExecuteNonQuery(sqlText);

                TotalannualIncomeas += (BalanceAmount);
              writelog("TaxableLTAAmount " + BalanceAmount);
            }
            //FBP


            CalculateFBPAtEnd(SalaryMonth, EmployeeId);

            // These FBP figures are read from class fields after CalculateFBPAtEnd, which runs
            // after the LTA step, so the logged total already includes any LTA balance.
            writelog("TaxableFBPAmountEntitlement from earned-" + TaxableFBPEntitlement);
            writelog("TaxableFBPAmountProffSubmitted-" + TaxableFBPProffSubmission);
            writelog("TaxableFBPAmountAtEnd from earned-" + TaxableFBPAmountAtEnd);
            writelog("TotalannualwithFBPRemainingAmount from earned-" + TotalannualIncomeas);
            //------------------Previous empoloyment----------------------
            if (Master_PreviousEmploymentIncomesDictionary.TryGetValue(EmployeeId, out DataRow objPreEmp))
            {
                // Income after exemption from previous employment is added to the annual total,
                // and its PF and PT are kept in separate fields.
                TotalannualIncomeas += Convert.ToDecimal(objPreEmp["IncomeAfterExemption"]);
                // These previous-employment totals keep their earlier values when the employee has
                // no previous employment row.
                TotalIncomePreviousEmployment = Convert.ToDecimal(objPreEmp["IncomeAfterExemption"]);
                TotalPFPreviousEmployment = Convert.ToDecimal(objPreEmp["ProvidentFund"]);
                TotalPTPreviousEmployment = Convert.ToDecimal(objPreEmp["ProfessionalTax"]);

            }
            writelog("TotalannualwithPreviousEmployment from earned-" + TotalannualIncomeas);
            //--------------------------Remaining Month Projection--------------------

            decimal RemainingMonthTheortical = 0;
            decimal RemainingMonthGrossSalary = 0;

            // The projection runs only when the theoretical table has the
            // IsConsiderFutureTaxProjection column. It covers only rows that are marked for
            // projection and are not fully exempted.
            if (EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Columns["IsConsiderFutureTaxProjection"] != null)
            {
                DataRow[] rows = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("IsConsiderFutureTaxProjection='true' and IsFullyExempted='false'");
                foreach (DataRow theoritical in rows)
                {
                    string SalaryHeadId = theoritical["SalaryHeadId"].ToString();
                    bool IsFBP = Convert.ToBoolean(theoritical["IsFBP"]);
                    bool IsAcceptDeclaration = Convert.ToBoolean(theoritical["IsAcceptDeclaration"]);
                    int TDSExemptionReferenceId = Convert.ToInt16(theoritical["TDSExemptionReferenceId"]);
                    decimal NonTaxableUpperLimit = theoritical["NonTaxableUpperLimit"] == DBNull.Value ? 0 : Convert.ToDecimal(theoritical["NonTaxableUpperLimit"]);
                    String SalaryHeadName = "";
                    var objrow = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    bool IsOpenComponent = false;
                    if (objrow != null)

                        IsOpenComponent = objrow["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(objrow["IsOpenComponent"]);
                    // Under the new regime declarations and the non-taxable limit are ignored, so
                    // each qualifying head is projected at its full amount.
                    if (IsNewTaxRegime)
                    {
                        IsAcceptDeclaration = false;
                        NonTaxableUpperLimit = 0;
                    }
                    // A head is counted when its TDSExemptionReferenceId is 8, or when it is
                    // neither declaration-based nor an open component. The monthly amount is
                    // clamped at 0, reduced by the non-taxable limit and clamped again: 5000 -
                    // 1600 = 3400, while 1000 - 1600 gives 0. An FBP head without a limit adds
                    // nothing here.
                    if (TDSExemptionReferenceId == 8 || (!IsAcceptDeclaration && !IsOpenComponent))
                    {
                        decimal theroticalamount = Convert.ToDecimal(theoritical["SalaryHeadAmount"]);
                        if (theroticalamount < 0)
                            theroticalamount = 0;
                        if (NonTaxableUpperLimit > 0)
                            theroticalamount -= NonTaxableUpperLimit;
                        if (theroticalamount < 0)
                            theroticalamount = 0;

                        //For fixed FBP amount exemption - HRA, LTA, FBP not included in CTC;
                        //these exempted amount will be calculated at end of Payroll process
                        if (IsFBP && NonTaxableUpperLimit == 0)
                            theroticalamount = 0;

                        RemainingMonthTheortical += theroticalamount;

                        DataRow objRel = EmployeeSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();

                        if (objRel != null)
                            SalaryHeadName = objRel["SalaryHeadName"].ToString();
                        writelog("Remaining Month Theoritical " + SalaryHeadName + "- Amount - " + theroticalamount);
                    }
                }

            }


            // The monthly figure is multiplied by RemainingMonth, so 20000 a month over 9 months
            // adds 180000.
            decimal TotalFutureProjection = RemainingMonthTheortical * RemainingMonth;

            writelog("TotalFutureProjectionIncome with remaining month-" + RemainingMonth + " and Thortitical for future month-" + RemainingMonthTheortical + "- Total is -" + TotalFutureProjection);
            TotalannualIncomeas += TotalFutureProjection;
            GrossSalaryAandC += (RemainingMonthGrossSalary * RemainingMonth);

            writelog("TotalannualwithFutureProjection-" + TotalannualIncomeas);


            //Additional Declartion
            string GetResult = "IsTaxable='true' and IsOneTimeTaxable='false'";
            // Recurring taxable and one-time taxable additional earnings are both summed over the
            // financial-year table loaded earlier and added to income, with DBNull amounts
            // counting as 0.
            DataRow[] ResultDeclarationAmt = PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable.Select(GetResult);
            decimal TotalDeclarationAmt = ResultDeclarationAmt.Sum(r => r["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(r["Amount"]));
            TotalannualIncomeas += TotalDeclarationAmt;
            writelog("TotalannualwithAdditionalEarning-" + TotalannualIncomeas);
            GetResult = "IsOneTimeTaxable='true'";
            DataRow[] ResultDeclarationAmtForOneTimePR = PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable.Select(GetResult);
            decimal TotalDeclarationAmtForOneTimePR = ResultDeclarationAmtForOneTimePR.Sum(r => r["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(r["Amount"]));
            TotalannualIncomeas += TotalDeclarationAmtForOneTimePR;
            writelog("TotalAdditionalEarningOneTimeTaxableAmount-" + TotalDeclarationAmtForOneTimePR);


            // This month's one-time taxable amount alone is added to
            // OneTimeTaxableAmountCurrentMonth for the tax step.
            GetResult = "IsOneTimeTaxable='true' and SalaryMonthYear='" + SalaryMonth + "'";
            DataRow[] dr12 = PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable.Select(GetResult);
            decimal lastmonthone = dr12.Sum(r => r["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(r["Amount"]));

            OneTimeTaxableAmountCurrentMonth += lastmonthone;
            //Additional Deduction section 80C of tax equivalent
            sqlText = "select SUM(PF_EmployeePFAmount)+SUM(PF_EmployeeVolPFAmount)+SUM(SupplementaryEmployeePFAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear>=#" + FinancialYearBeginMonthCheck + "# and SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            // The sum covers employee, voluntary and supplementary PF from the financial year
            // start through this month, including the row written above for this month. Future
            // voluntary PF is this month's voluntary PF times RemainingMonth.
            PFWithVOLPFAmountDeductedAsOf = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
            writelog("PFWithVolPF Deducted As of with Supplemtary PF-" + PFWithVOLPFAmountDeductedAsOf);
            VolPFGrossAmountForFuture = PF_EmployeeVolPFAmount * RemainingMonth;
            writelog("VolPFGrossAmountForFuture-" + VolPFGrossAmountForFuture);
            decimal LastCompanyPFEmployee = default(decimal);
            if (Master_PreviousEmploymentIncomesDictionary.TryGetValue(EmployeeId, out DataRow objPre))
                LastCompanyPFEmployee = CommonFunction.GetDecimal(objPre, "ProvidentFund", 0);
            // Previous employer PF comes from the same previous employment row as above and stays
            // 0 when there is none.
            PFWithVOLPFAmountDeductedAsOf += LastCompanyPFEmployee;

            // 80C PF and HRA are calculated only under the old regime, but EligibleHRAExemption is
            // subtracted in either case, using whatever value the field holds.
            if (!IsNewTaxRegime)
            {
                CalculatePFFor80C(SalaryMonth, EmployeeId);
                CalculateHRA(SalaryMonth, EmployeeId);
            }
            TotalannualIncomeas -= EligibleHRAExemption;
            writelog("EligibleHRAExemption-" + EligibleHRAExemption);
            //Leave Encashment Exemption
            if (Master_EmployeeLeaveEncashmentDictionary.TryGetValue(EmployeeId, out DataRow[] objLeaveEnc))
            {
                // Leave encashment adds its total minus its exempted part, so 50000 encashed with
                // 30000 exempted adds a net 20000. Gratuity below uses the same pattern: subtract
                // the exemption, add the amount.
                decimal TotalExemption = default;
                foreach (DataRow objRel in objLeaveEnc)
                {
                    TotalExemption += objRel["ExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objRel["ExemptedAmount"]);
                }
                TotalannualIncomeas -= TotalExemption;
                writelog("LeaveEncashmentExemptedAmount-" + TotalExemption);
                decimal TotalLeaveEncashmentAmount = default;
                foreach (DataRow objRel in objLeaveEnc)
                {
                    TotalLeaveEncashmentAmount += objRel["EncashmentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objRel["EncashmentAmount"]);
                }

                TotalannualIncomeas += TotalLeaveEncashmentAmount;
            }

            //Gratuity Exemption
            if (Master_EmployeeGratuityDisbrusmentDictionary.TryGetValue(EmployeeId, out DataRow objgra))
            {
                decimal TotalExemption = default;
                TotalExemption += objgra["ExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objgra["ExemptedAmount"]);

                TotalannualIncomeas -= TotalExemption;
                writelog("GratuityExemptedAmount-" + TotalExemption);
                decimal TotalGratuityAmount = default;
                TotalGratuityAmount += objgra["GratuityAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objgra["GratuityAmount"]);
                TotalannualIncomeas += TotalGratuityAmount;

            }
            writelog("TotalannualwithAfterEligibleHRAExemption-" + TotalannualIncomeas);
            //Total Income after exemption basically this value is D+E+F

            IncomeAfterExemptionDLessEPlusF = TotalannualIncomeas;

            // IncomeAfterExemptionDLessEPlusF is captured before other income is added, so it
            // excludes OtherIncome1 and OtherIncome2. OtherIncomeTotal keeps its earlier value
            // when no other income row exists.
            if (Master_EmployeeOtherIncomeDictionary.TryGetValue(EmployeeId, out DataRow objOth))
                OtherIncomeTotal = CommonFunction.GetDecimal(objOth, "OtherIncome1", 0) + CommonFunction.GetDecimal(objOth, "OtherIncome2", 0);
            TotalannualIncomeas += OtherIncomeTotal;
            writelog("OtherIncomeTotal-" + OtherIncomeTotal);
            writelog("TotalannualwithOtherIncomeTotal-" + TotalannualIncomeas);
            //Previous Employment

            if (Master_PreviousEmploymentIncomesDictionary.TryGetValue(EmployeeId, out DataRow objpresalary))
            {
                // Copies the previous employment tax figures. ProfessionalTax taken from this row
                // is later added to the PT deducted so far.
                PreviousEmploymentRawTax = Convert.ToDecimal(objpresalary["RawTax"]);
                PreviousEmploymentEducationCess = Convert.ToDecimal(objpresalary["EducationCess"]);
                PreviousEmploymentSurCharge = Convert.ToDecimal(objpresalary["SurCharge"]);
                ProvidentFund = Convert.ToDecimal(objpresalary["ProvidentFund"]);
                ProfessionalTax = Convert.ToDecimal(objpresalary["ProfessionalTax"]);
                // Only IncomeTax allows DBNull here; the other columns go straight through
                // Convert.ToDecimal.
                PreviousIncomeTax = objpresalary["IncomeTax"] == DBNull.Value ? 0 : Convert.ToDecimal(objpresalary["IncomeTax"]);

            }

            // Annual PT is the PT stored for this financial year, including this month's row
            // written above, plus ProfessionalTax, plus a projection of future months.
            decimal TotalPTDeductedAsOf = 0;
            decimal FuturePTDeduction = 0;
            //Calculate PT Planning                       
            sqlText = "select SUM(PTAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear>=#" + FinancialYearBeginMonthCheck + "# and SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId;
            TotalPTDeductedAsOf = SmartOfficePayroll_ExecuteScalarDecimal(sqlText);
            writelog("PTDeductedAsof-" + TotalPTDeductedAsOf);
            writelog("Current Month PT-" + ProfessionalTax);
            TotalPTDeductedAsOf += ProfessionalTax;
            // Compares year and month only. Salary month 2024-06-01 against DOR 2024-06-20 skips
            // the projection.
            if (Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM") != DOR.ToString("yyyy-MM"))
            {
                FuturePTDeduction = TheoriticalPTAmount * RemainingMonth;
                if (LastMonth > 0 && DOR.Date > Convert.ToDateTime(SalaryMonth).Date)
                {
                    // The projection is TheoriticalPTAmount times RemainingMonth, with one month's
                    // amount swapped for LastMonthAmount when DOR is after the salary month and
                    // LastMonth's date lies after it. LastMonth 1 to 3 falls in the next calendar
                    // year: with FinancialYear 2023, LastMonth 2 gives 2024-02-01. With 200 PT, a
                    // LastMonthAmount of 300 and 9 remaining months, the result is 1800 - 200 +
                    // 300 = 1900.
                    DateTime d = Convert.ToDateTime(FinancialYear.ToString() + "-" + LastMonth.ToString() + "-01");
                    if (LastMonth >= 1 && LastMonth <= 3)
                        d = Convert.ToDateTime((FinancialYear + 1).ToString() + "-" + LastMonth.ToString() + "-01");
                    if (Convert.ToDateTime(SalaryMonth).Date < d.Date)
                    {
                        FuturePTDeduction = FuturePTDeduction - TheoriticalPTAmount + LastMonthAmount;
                    }
                }
            }
            writelog("PTAmount-" + PTAmount);
            writelog("RemainingMonth-" + RemainingMonth);
            writelog("FuturePTDeduction-" + FuturePTDeduction);

            TotalPTDeduction = TotalPTDeductedAsOf + FuturePTDeduction;
            // Under the new regime no PT is deducted from taxable income.
            if (IsNewTaxRegime)
                TotalPTDeduction = 0;
            writelog("TotalPTDeduction-" + TotalPTDeduction);
            TotalannualIncomeas -= TotalPTDeduction;
            writelog("TotalannualwithAfterPTDeduction-" + TotalannualIncomeas);
            // Both derived incomes start from the snapshot taken before other income, not from the
            // running total.
            IncomeAfterGLessH = IncomeAfterExemptionDLessEPlusF - TotalPTDeduction;
            IncomeAfterIPlusJ = IncomeAfterGLessH + OtherIncomeTotal;
            // Chapter VI, 80GG and income tax are skipped for TDS-exempt employees, but the
            // post-tax calculation always runs.
            if (!IsTDSNotApplicable)
            {
                CalculateChapter6Exemption(SalaryMonth, EmployeeId);
                Calculate80GG(SalaryMonth, EmployeeId);
                CalculateIncomeTax(SalaryMonth, EmployeeId);
            }
            CalculatePostITCalculation(SalaryMonth, EmployeeId);



            writelog("End------------------------------------------------------------------------------------------");
            // ReturnMessage is not assigned in this method, so the caller receives whatever the
            // preceding calls left in it.
            return ReturnMessage;
        }
    }
}
