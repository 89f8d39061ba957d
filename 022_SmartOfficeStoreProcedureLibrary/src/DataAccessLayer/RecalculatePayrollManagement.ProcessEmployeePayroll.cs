/*
 * Recalculates one employee's payroll for one salary month, then projects that employee's annual
 * taxable income and computes tax. The method reads company settings and the employee record into
 * shared class fields, and may stop early with a message or clear the month's rows. Otherwise it
 * derives this month's earnings and deductions from the theoretical rates and the salary
 * structure. Helper calls then run in a fixed order, each reading and updating those shared fields
 * and tables. The results are written back as delete-then-insert rows, and the taxable income is
 * built step by step in TotalannualIncomeas.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using MoreLinq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns an empty string when the employee is excluded and their month rows are deleted.
        /// Returns a message text when processing is blocked: attendance locked, no salary
        /// calendar, a future DOJ, or no theoretical salary. Otherwise it returns ReturnMessage as
        /// the later steps leave it. It must run on one instance for one employee at a time, since
        /// nearly all state lives in class fields.
        /// </summary>
        private string ProcessEmployeePayroll(string EmployeeId, string SalaryMonth, int IsShowPrint)
        {
            // A failed parse leaves employeeIdNumber at 0, so "abc" becomes "0" and " 42 " becomes
            // "42". Every query below concatenates this normalized text.
            int employeeIdNumber;
            int.TryParse(EmployeeId, out employeeIdNumber);
            EmployeeId = employeeIdNumber.ToString();
            eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(_tenantDbContext,
                objSessionSystemUser);
            // Stored in a class field so the helper methods called later can read it without it
            // being passed in.
            IsIncludeWOAInAbsent = objSettingsDAL.IsIncludeWOAInAbsent("");            
            // Convert.ToDateTime throws FormatException on text it cannot parse. The month must
            // therefore be a parseable date, normally the first day of the month.
            var SalaryMonthDateTime = Convert.ToDateTime(SalaryMonth);
            // From here on SalaryMonth is always in yyyy-MM-dd form. Every query and Select filter
            // below embeds it in that form.
            SalaryMonth = SalaryMonthDateTime.ToString("yyyy-MM-dd");
            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext,
                objSessionSystemUser);
            // The month record supplies PayrollBeginDate. That value is used only in the exclusion
            // test before any calculation.
            PRoll_Month objPRoll_Month = objPRoll_MonthManagement.GetPRoll_MonthDetailsByMonth(SalaryMonth, "");           
            // Turns a NULL IsCalculateHRAMonthly into 1 in the company row before it is read a few
            // lines below. A missing setting therefore reads as true rather than false.
            string sql_query = "update PRoll_MasterCompany set IsCalculateHRAMonthly=1 where IsCalculateHRAMonthly is null";
            SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
            string TaxCalculationMonth = "";
            // The text is a parenthesized subquery handed to the fill helper in place of a table
            // name, and the helper returns the resulting DataTable.
            string TaxCalculationMonth_table= "(select top 1 TaxCalculationMonth,IsShowZeroTheoriticalInPayslip,IsCalculateHRAMonthly,PT_AdditionalDeductionId,MaxLossOnPropertyAmount,Max80EEAmount from PRoll_MasterCompany) ";
            DataTable PRoll_MasterCompanyTable = SmartOfficePayroll_FillDataTable(TaxCalculationMonth_table, "");
            // PRoll_MasterCompany must hold at least one row, because Rows[0] throws on an empty
            // table.
            DataRow rowTaxCalculationMonthInfo = PRoll_MasterCompanyTable.Rows[0];
            // Each setting gets a fallback when NULL: an empty string for the month list, false
            // for flags, and 0 for the id and the two limits.
            TaxCalculationMonth = rowTaxCalculationMonthInfo["TaxCalculationMonth"] == DBNull.Value ? "" : Convert.ToString(rowTaxCalculationMonthInfo["TaxCalculationMonth"]);
            IsShowZeroTheoriticalInPayslip = rowTaxCalculationMonthInfo["IsShowZeroTheoriticalInPayslip"] != DBNull.Value && Convert.ToBoolean(rowTaxCalculationMonthInfo["IsShowZeroTheoriticalInPayslip"]);
            IsCalculateHRAMonthly = rowTaxCalculationMonthInfo["IsCalculateHRAMonthly"] != DBNull.Value && Convert.ToBoolean(rowTaxCalculationMonthInfo["IsCalculateHRAMonthly"]);
            PT_AdditionalDeductionId = rowTaxCalculationMonthInfo["PT_AdditionalDeductionId"] != DBNull.Value ? Convert.ToInt16(rowTaxCalculationMonthInfo["PT_AdditionalDeductionId"]) : 0;
            MaxLossOnPropertyAmount = rowTaxCalculationMonthInfo["MaxLossOnPropertyAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(rowTaxCalculationMonthInfo["MaxLossOnPropertyAmount"]);
            Max80EEAmount = rowTaxCalculationMonthInfo["Max80EEAmount"] ==  DBNull.Value ?  0 : Convert.ToDecimal(rowTaxCalculationMonthInfo["Max80EEAmount"]);



            string CTempSalaryMonth = "";
            // The month number wrapped in commas is searched for inside the comma-separated
            // TaxCalculationMonth list. For a March salary the search text is ",3,", and in ",3,6,"
            // it is found at index 0.
            CTempSalaryMonth = "," + SalaryMonthDateTime.Month.ToString() + ",";



            int LocalIndex = 0;
            // IndexOf returns a position, and -1 means no match. The list must
            // start with a comma for its first month to be found. Because the month is wrapped
            // in commas, ",3," does not match inside ",13,".
            LocalIndex = TaxCalculationMonth.IndexOf(CTempSalaryMonth);


            // IsCalculateTax is only ever set to true here, never to false. When the month is not
            // in the list, it keeps whatever value the field already held.
            if (LocalIndex >= 0)
                IsCalculateTax = true;

            // A list that is just a single comma also turns tax calculation on.
            if (TaxCalculationMonth == ",")
                IsCalculateTax = true;

            writelog("IsCalculateTax-" + IsCalculateTax.ToString());

            // This check comes before any employee data is read, so a locked month changes no
            // tables.
            if (IsAttendanceLocked)
                return "Attendance has been locked for this Month.";
            //-------------get Employee Base Info--------------

            sql_query = "select SalaryStructureId,IsEmployerPFRestrict,IsInternationalWorker,IsOverridePFSetting,IsRestrictPFcontri,IsZeroPension,IsZeroLWF,IsMetro,IsExcludePayroll,IsZeroPT,EmployeeCode,EmployeeCodeInDevice,EmployeeName,PANNo,Gender,CategoryId,ResignationSubmittedOn,FinalSettlementSalaryHoldFrom,IsFinalSettlementDone,SalaryCalculateFrom,DOR,TentativeLeavingDate,DOJ,DOB,IsPFNo,IsESINo,ISGratuity,ShiftRotationMasterId,IsTDSNotApplicable,CompanyId,ShiftType,ModeOfSalaryCalculation,Status,Grade,Team,Designation,EmployementType from employees where EmployeeId=" + EmployeeId;
            // Loads the employee row into the shared objEmployeeDataTable. All later field
            // assignments read Rows[0] of that table.
            SmartOfficePayroll_FillDataTable(sql_query, "", objEmployeeDataTable, "");

            // With no matching employee row, the company-level fields and Gender keep their
            // earlier values. The later lookups then run on those values.
            if (objEmployeeDataTable.Rows.Count > 0)
            {
                // Five separate scalar queries read single columns of the employee's company row:
                // state, metro flag, and the ESI, PF and PT group ids.
                StateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 StateId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                IsMetro = SmartOfficePayroll_ExecuteScalarInt("select top 1 IsMetro from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                ESIGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 ESIGroupId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                PFGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PFGroupId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                PTGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupId from Companies where CompanyId=" + objEmployeeDataTable.Rows[0]["CompanyId"]?.ToString(), "");
                Gender = objEmployeeDataTable.Rows[0]["Gender"].ToString();

            }

            // These three company-wide settings are read with their own queries, separate from the
            // row loaded above.
            FullPayMultiShiftId = SmartOfficePayroll_ExecuteScalarInt("select top 1 FullPayMultiShiftId from proll_mastercompany", "");
            IsCalculateESIRoundOff = SmartOfficePayroll_ExecuteScalarBool("select top 1 IsCalculateESIRoundOff from proll_mastercompany","");
            IsCalculateEmployerESIRoundOff = SmartOfficePayroll_ExecuteScalarBool("select top 1 IsCalculateEmployerESIRoundOff from proll_mastercompany", "");

            bool IsExcludePayroll = false;
            // The financial year is derived from the salary month. Its begin and end are computed
            // twice: the Check copies are used in year-to-date queries, and the plain pair is
            // re-derived later.
            FinancialYear = CommonFunction.GetFinancialYearByPayrollMonth(SalaryMonthDateTime);
            FinalcialYearBeginMonth = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            FinalcialYearEndMonth = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            FinancialYearBeginMonthCheck = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            FinancialYearEndMonthCheck = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext,
                objSessionSystemUser);
            // Each column is copied into a class field with a fallback for NULL. Dates that may be
            // absent default to a far-future date, so comparisons such as "on or before this
            // month" come out false for them.
            if (objEmployeeDataTable.Rows.Count > 0)
            {
                // CategoryId, SalaryStructureId, ShiftRotationMasterId and EmployeeCompanyId go
                // through Convert.ToInt16. Values outside the short range would throw
                // OverflowException.
                SalaryStructureId = objEmployeeDataTable.Rows[0]["SalaryStructureId"] != DBNull.Value ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["SalaryStructureId"]) : 0;
                IsRestrictEmployerPFContri_EmployeeWindow = objEmployeeDataTable.Rows[0]["IsEmployerPFRestrict"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsEmployerPFRestrict"]);
                IsInternationalWorker = objEmployeeDataTable.Rows[0]["IsInternationalWorker"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsInternationalWorker"]);
                IsOverridePFSetting = objEmployeeDataTable.Rows[0]["IsOverridePFSetting"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsOverridePFSetting"]);
                IsRestrictEmployeePFContri_EmployeeWindow = objEmployeeDataTable.Rows[0]["IsRestrictPFcontri"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsRestrictPFcontri"]);
                IsZeroPension = objEmployeeDataTable.Rows[0]["IsZeroPension"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroPension"]);
                IsZeroLWF = objEmployeeDataTable.Rows[0]["IsZeroLWF"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroLWF"]);
                IsEmpMetro = objEmployeeDataTable.Rows[0]["IsMetro"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsMetro"]);
                IsExcludePayroll = objEmployeeDataTable.Rows[0]["IsExcludePayroll"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsExcludePayroll"]);
                IsZeroPT = objEmployeeDataTable.Rows[0]["IsZeroPT"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsZeroPT"]);
                EmployeeCode = objEmployeeDataTable.Rows[0]["EmployeeCode"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["EmployeeCode"]);
                EmployeeCodeInDevice = objEmployeeDataTable.Rows[0]["EmployeeCodeInDevice"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["EmployeeCodeInDevice"]);
                EmployeeName = objEmployeeDataTable.Rows[0]["EmployeeName"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["EmployeeName"]);
                PANNo = objEmployeeDataTable.Rows[0]["PANNo"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["PANNo"]);
                // Gender is read again here, and a NULL becomes "Male". Single letters are
                // expanded further below.
                Gender = objEmployeeDataTable.Rows[0]["Gender"] == DBNull.Value ? "Male" : Convert.ToString(objEmployeeDataTable.Rows[0]["Gender"]);
                CategoryId = objEmployeeDataTable.Rows[0]["CategoryId"] != DBNull.Value ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["CategoryId"]) : 0;
                // NULL dates take the far-future default. For SalaryCalculateFrom this means a
                // NULL later satisfies SalaryCalculateFrom > SalaryMonthDateTime, so that employee
                // goes down the exclusion branch.
                ResignationSubmittedOn = objEmployeeDataTable.Rows[0]["ResignationSubmittedOn"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["ResignationSubmittedOn"]);
                FinalSettlementSalaryHoldFrom = objEmployeeDataTable.Rows[0]["FinalSettlementSalaryHoldFrom"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["FinalSettlementSalaryHoldFrom"]);
                IsFinalSettlementDone = objEmployeeDataTable.Rows[0]["IsFinalSettlementDone"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsFinalSettlementDone"]);
                SalaryCalculateFrom = objEmployeeDataTable.Rows[0]["SalaryCalculateFrom"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["SalaryCalculateFrom"]);
                DOR = objEmployeeDataTable.Rows[0]["DOR"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOR"]);
                TentativeLeavingDate = objEmployeeDataTable.Rows[0]["TentativeLeavingDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["TentativeLeavingDate"]);
                // The salary period end is set equal to DOR, including its far-future default when
                // DOR is NULL.
                SalaryCalculateTo = DOR;
                // A NULL DOJ falls back to a very early date, and a NULL DOB falls back to a fixed
                // default. The DOB default is used again when the stored year is implausibly
                // small.
                DOJ = objEmployeeDataTable.Rows[0]["DOJ"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOJ"]);
                DOB = objEmployeeDataTable.Rows[0]["DOB"] == DBNull.Value ? Convert.ToDateTime("1987-01-01") : Convert.ToDateTime(objEmployeeDataTable.Rows[0]["DOB"]);
                IsPFNo = objEmployeeDataTable.Rows[0]["IsPFNo"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsPFNo"]);
                IsESINo = objEmployeeDataTable.Rows[0]["IsESINo"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsESINo"]);
                ISGratuity = objEmployeeDataTable.Rows[0]["ISGratuity"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["ISGratuity"]);
                ShiftRotationMasterId = objEmployeeDataTable.Rows[0]["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["ShiftRotationMasterId"]) : 0;
                IsTDSNotApplicable = objEmployeeDataTable.Rows[0]["IsTDSNotApplicable"] != DBNull.Value && Convert.ToBoolean(objEmployeeDataTable.Rows[0]["IsTDSNotApplicable"]);
                EmployeeCompanyId = objEmployeeDataTable.Rows[0]["CompanyId"] != DBNull.Value ? Convert.ToInt16(objEmployeeDataTable.Rows[0]["CompanyId"]) : 0;
                // Shift type and calculation mode fall back to "Single Shift in a Day" and
                // "Monthly" when NULL.
                ShiftType = objEmployeeDataTable.Rows[0]["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : Convert.ToString(objEmployeeDataTable.Rows[0]["ShiftType"]);
                ModeOfSalaryCalculation = objEmployeeDataTable.Rows[0]["ModeOfSalaryCalculation"] == DBNull.Value ? "Monthly" : Convert.ToString(objEmployeeDataTable.Rows[0]["ModeOfSalaryCalculation"]);
                Status = objEmployeeDataTable.Rows[0]["Status"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["Status"]);
                

                // For a resigned employee the tentative leaving date is replaced by DOR. The
                // remaining-month logic below then uses the actual relieving date.
                if (Status == "Resigned")
                {
                    TentativeLeavingDate = DOR;
                }


                // Grade, Team, Designation and EmployementType are each read raw, then replaced by
                // what their DAL lookup returns for that raw value.
                Grade = objEmployeeDataTable.Rows[0]["Grade"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["Grade"]);
                GradeDAL objGradeDAL = new GradeDAL(_tenantDbContext,
                    objSessionSystemUser);
                Grade = objGradeDAL.GetGradeCodeById(Grade);

                Team = objEmployeeDataTable.Rows[0]["Team"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["Team"]);
                TeamDAL objTeamDAL = new TeamDAL(_tenantDbContext,
                    objSessionSystemUser);
                Team = objTeamDAL.GetTeamByName(Team);

                Designation = objEmployeeDataTable.Rows[0]["Designation"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["Designation"]);
                DesignationDAL objDesignationDAL = new DesignationDAL(_tenantDbContext,
                    objSessionSystemUser);
                Designation = objDesignationDAL.GetDesignationByName(Designation);

                EmployementType = objEmployeeDataTable.Rows[0]["EmployementType"] == DBNull.Value ? "" : Convert.ToString(objEmployeeDataTable.Rows[0]["EmployementType"]);
                EmploymentTypeDAL objEmploymentTypeDAL =
                    new EmploymentTypeDAL(_tenantDbContext,
                    objSessionSystemUser);
                EmployementType = objEmploymentTypeDAL.GetEmploymentTypeByName(EmployementType);


                // The tax regime comes from the employee's option for this financial year.
                // Choosing the new regime also turns on IsZeroSection10Exemption, which clears the
                // IsFBP flags further down.
                IsNewTaxRegime = objEmployeeManagement.IsOptedForNewRegime(Convert.ToInt32(EmployeeId), FinancialYear);
                IsZeroSection10Exemption = IsNewTaxRegime;
                // Tenure is measured from DOJ to DateTime.Now, not to the salary month.
                // Reprocessing a past month therefore yields today's tenure.
                NoOfYears = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Year, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                NoOfMonths = eTimeMate_Library.CommonFunction.DateDiff_int(eTimeMate_Library.DateInterval.Month, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
            }

            // Only an employee-level override changes IsRestrictEmployeeShare. Without it the
            // field keeps its prior value.
            if (IsOverridePFSetting)
            {
                if (IsRestrictEmployeePFContri_EmployeeWindow)
                    IsRestrictEmployeeShare = true;
                else
                    IsRestrictEmployeeShare = false;
            }
            // The category-level settings are read with CategoryId. If the employee row had no
            // category, that id is 0.
            sql_query = "(select top 1 IsRoundFigureAmount_Earned from Categories where CategoryId=" + CategoryId.ToString() + ") ";
            IsRoundFigureAmount_Earned = SmartOfficePayroll_ExecuteScalarBool(sql_query, "");
            sql_query = "(select top 1 MonthlyGraceTime from Categories where CategoryId=" + CategoryId.ToString() + ") ";
            MonthlyGraceTime = SmartOfficePayroll_ExecuteScalarInt(sql_query, "");

            // Expands one-letter codes, so "F" or "f" becomes "Female" and "M" becomes "Male".
            // Other values pass through unchanged. The PT slab query further down matches on this
            // text.
            if (Gender.ToLower().Equals("f"))
                Gender = "Female";

            if (Gender.ToLower().Equals("m"))
                Gender = "Male";
            // CalculatePayDays has to run before the values below are used. PayrollMonthFrom is
            // checked right after it, and the proration further down divides by SalaryCalendayDays
            // and multiplies by PayDays.
            CalculatePayDays(EmployeeId, SalaryMonth, IsShowPrint);
            // A PayrollMonthFrom still equal to the early sentinel date means no salary calendar
            // covers this month, and processing stops with a message.
            if (PayrollMonthFrom == Convert.ToDateTime("1900-01-01"))
            {
                return "SalaryCalendayDays is not defined for this month.";

            }
            // A DOB year of 1901 or earlier counts as unset and is replaced by the same default
            // used for NULL.
            if (DOB.Year <= 1901)
                DOB = Convert.ToDateTime("1987-01-01");




            // The DOJ is compared with the start of the following month. For a month-4 salary, a
            // DOJ on the first of month 5 passes, while any later DOJ is rejected.
            if (DOJ > SalaryMonthDateTime.AddMonths(1))
            {
                return "Employee DOJ is in further date for Employee - " + EmployeeCode;
            }
            else
            {
                // Three cases exclude the employee for this month: DOR falls before the payroll
                // month begins, salary starts after the month start, or the employee is excluded
                // from payroll. Each case clears the month's stored results.
                if (DOR < objPRoll_Month.PayrollBeginDate || SalaryCalculateFrom > SalaryMonthDateTime || IsExcludePayroll == true)
                {
                    // These deletes remove this employee's stored rows dated between SalaryMonth
                    // and SalaryMonthEndDay across each result table. A rerun after exclusion
                    // therefore leaves nothing behind for the month.
                    sql_query = "delete from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = "delete from PRoll_EmployeeNetEarnings where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = "delete from Proll_EmployeeNegativeSalary where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    sql_query = " delete from PRoll_EmployeeActualDeductionSalaryHeads where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = " delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId=" + EmployeeId + " and  PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = " delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId=" + EmployeeId + " and  PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");


                    sql_query = " delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    sql_query = " delete from PRoll_FBPMonthlyPaidProofDetails where EmployeeId=" + EmployeeId + " and  PaidInMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    sql_query = " delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    // Taxable FBP markers and tax computation rows are matched on the exact month
                    // date rather than a range.
                    sql_query = "delete from Proll_TaxableFBP where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    // Theoretical rates are cleared from the salary month through the end of the
                    // financial year, not just for this month.
                    sql_query = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonth + "# and #" + FinalcialYearEndMonth + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = "delete from PRoll_EmployeeTaxComputation where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    // An empty string signals that the employee was skipped, not that an error
                    // occurred.
                    return "";
                }
                else
                {
                    // Salary is put on hold when a hold date is set and falls on or before the
                    // month start. The far-future default for NULL keeps this false.
                    IsSalaryOnStop = false;
                    if (FinalSettlementSalaryHoldFrom >= Convert.ToDateTime("1901-01-01") && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
                    {
                        IsSalaryOnStop = true;
                    }

                    // Each normalized date starts at the far-future default. If building the date
                    // string fails, the catch block leaves that default in place.
                    DateTime objTentativeLeavingDate = Convert.ToDateTime("3000-01-01");
                    DateTime objResignationSubmittedOn = Convert.ToDateTime("3000-01-01");
                    DateTime objDOR = Convert.ToDateTime("3000-01-01");
                    try
                    {
                        // Cuts the tentative leaving date back to the first of its month, so the
                        // month difference counts whole months.
                        objTentativeLeavingDate = Convert.ToDateTime(TentativeLeavingDate.ToString("yyyy-MM") + "-01");
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        // The day part is the length of the salary month, not of DOR's month. A
                        // DOR in a 30-day month combined with a 31-day salary month builds an
                        // invalid date, and the default is kept.
                        objResignationSubmittedOn = Convert.ToDateTime(DOR.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month).ToString());

                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        // Cuts DOR back to the first of its month for the resigned-this-month
                        // branch below.
                        objDOR = Convert.ToDateTime(DOR.ToString("yyyy-MM") + "-01");
                    }
                    catch (Exception)
                    {

                    }
                    // The first matching case decides the end point: resignation on hold, leaving
                    // this month, leaving within the financial year, or resigned this month.
                    // Otherwise the end point is month 3 of FinancialYear + 1. The result is the
                    // number of months whose income and deductions are projected later.
                    if (ResignationSubmittedOn <= SalaryMonthDateTime && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
                        RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, objTentativeLeavingDate);
                    else if (TentativeLeavingDate.Month == SalaryMonthDateTime.Month && TentativeLeavingDate.Year == SalaryMonthDateTime.Year)
                        RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, objTentativeLeavingDate);
                    else if (TentativeLeavingDate >= Convert.ToDateTime(FinalcialYearBeginMonth) && TentativeLeavingDate <= Convert.ToDateTime(FinalcialYearEndMonth))
                        RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, objTentativeLeavingDate);
                    else if (DOR.Year == SalaryMonthDateTime.Year && DOR.Month == SalaryMonthDateTime.Month && Status == "Resigned")
                        RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, objDOR);
                    else
                        RemainingMonth = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, Convert.ToDateTime((FinancialYear + 1).ToString() + "-03-01"));

                    // A leaving date already in the past would give a negative count. It is
                    // floored at 0 so the projections below never subtract.
                    if (RemainingMonth < 0)
                        RemainingMonth = 0;

                    // The fractional age and the whole-year age are both taken up to ToDate. The
                    // fraction is what decides the bump below.
                    dbl_EmployeeAge = CommonFunction.DateDiff(DateInterval.Year, DOB.Date, Convert.ToDateTime(ToDate));
                    EmployeeAge = CommonFunction.DateDiff_int(DateInterval.Year, DOB.Date, Convert.ToDateTime(ToDate));
                    // An age strictly between 60 and 61, such as 60.4, is raised to 61, and
                    // likewise between 80 and 81. An age of exactly 60.0 is not changed.
                    if (dbl_EmployeeAge > 60 && dbl_EmployeeAge < 61)
                    {
                        EmployeeAge = 61;
                        dbl_EmployeeAge = 61;
                    }
                    else if (dbl_EmployeeAge > 80 && dbl_EmployeeAge < 81)
                    {
                        EmployeeAge = 81;
                        dbl_EmployeeAge = 81;
                    }
                    // A joiner within this month starts salary from DOJ instead of the month
                    // start.
                    if (DOJ > SalaryMonthDateTime)
                        SalaryCalculateFrom = DOJ;




                    // Loads the heads of the employee's salary structure for the salary month and
                    // the financial year bounds. Nearly every step below joins against this table.
                    DataTable tmpPRoll_SalaryStructureHeads = objEmployeeManagement.GetSalaryStructureHeadsBetweenMonthDataTable(SalaryStructureId, SalaryMonth, FinalcialYearBeginMonth, FinalcialYearEndMonth, true);


                    // Under the new regime every head loses its IsFBP flag before any joins, so
                    // the FBP-specific branches below see none.
                    if (IsZeroSection10Exemption)
                    {
                        foreach (DataRow rowInfo in tmpPRoll_SalaryStructureHeads.Rows)
                            rowInfo["IsFBP"] = false;

                    }
                    // Heads used only in CTC are dropped. When every head is CTC-only, the
                    // unfiltered table is kept, because CopyToDataTable throws on an empty row
                    // set.
                    var calculatedHeads = tmpPRoll_SalaryStructureHeads.Select("IsIncludeInCTCOnly = 0 ");
                    if (calculatedHeads.Length > 0)
                        tmpPRoll_SalaryStructureHeads = calculatedHeads.CopyToDataTable();

                    // LTAId is assigned only when a head with this reference id exists. Otherwise
                    // it keeps its earlier value, which the LTA adjustment insert further down
                    // uses.
                    var isLTA = tmpPRoll_SalaryStructureHeads.Select("TDSExemptionReferenceId=15").FirstOrDefault();

                    if (isLTA != null)
                        LTAId = Convert.ToInt16(isLTA["SalaryHeadId"]);

                    // The arrear and leave encashment flags are only ever set to true here, never
                    // reset to false.
                    if (tmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + ArrearSalaryHeadId.ToString()).FirstOrDefault() != null)
                        IsArrearApplicable = true;

                    if (tmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + LeaveEncashmentSalaryHeadId.ToString()).FirstOrDefault() != null)
                        IsLeaveEncashmentApplicable = true;

                    // Clears this month's earning, open component and FBP rows before they are
                    // rebuilt. Rerunning the month therefore does not duplicate them.
                    sql_query = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = " delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId=" + EmployeeId + " and  PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");


                    sql_query = "delete from Proll_TaxableFBP where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    sql_query = " delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId=" + EmployeeId + " and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    sql_query = " delete from PRoll_FBPMonthlyPaidProofDetails where EmployeeId=" + EmployeeId + " and  PaidInMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");



                    // With the show-zero setting, zero-amount theoretical heads are kept;
                    // otherwise amounts of 0 and -1 are left out.
                    if (IsShowZeroTheoriticalInPayslip)
                        sql_query = @"SELECT     *  FROM         PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails    where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#  and SalaryHeadAmount>=0";
                    else
                        sql_query = @"SELECT     *  FROM         PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails    where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#  and SalaryHeadAmount not in (0,-1) ";

                    DataTable rowGrossPay = new DataTable();
                    // The query result is loaded into the shared theoretical table. GrossPay is
                    // then another reference to that same table, not a copy.
                    SmartOfficePayroll_FillDataTable(sql_query, "", objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable, "");
                    DataTable GrossPay = new DataTable();
                    GrossPay = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;

                    // Each theoretical row is paired with its structure head on SalaryHeadId, and
                    // heads marked IsCalOnPayrollProcess are skipped. The keys are boxed values
                    // compared with Equals, so both columns must hold the same numeric type for
                    // rows to pair.
                    var tmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails = from b in GrossPay.AsEnumerable().Join(tmpPRoll_SalaryStructureHeads.AsEnumerable(), table2 => table2["SalaryHeadId"], table1 => table1["SalaryHeadId"], (table2, table1) => new { table2, table1 })
                                                                                    where Convert.ToInt16(b.table1["IsCalOnPayrollProcess"]) == 0
                                                                                    select new
                                                                                    {
                                                                                        CategoryId = 0,
                                                                                        EmployeeId = Convert.ToInt32(b.table2["EmployeeId"]),
                                                                                        SalaryMonthYear = Convert.ToDateTime(b.table2["SalaryMonthYear"]),
                                                                                        SalaryHeadId = Convert.ToInt32(b.table2["SalaryHeadId"]),
                                                                                        SalaryHeadAmount = Convert.ToDecimal(b.table2["SalaryHeadAmount"]),
                                                                                        CalcBasis = Convert.ToString(b.table1["CalcBasis"]),
                                                                                        ValidFrom = Convert.ToDateTime(b.table1["ValidFrom"]),
                                                                                        ValidTo = Convert.ToDateTime(b.table1["ValidTo"]),
                                                                                        TDSExemptionReferenceId = Convert.ToInt16(b.table1["TDSExemptionReferenceId"]),
                                                                                        IsConsiderFutureTaxProjection = Convert.ToBoolean(b.table1["IsConsiderFutureTaxProjection"]),
                                                                                        NonTaxableUpperLimit = Convert.ToDecimal(b.table1["NonTaxableUpperLimit"]),
                                                                                        IsFullyExempted = Convert.ToBoolean(b.table1["IsFullyExempted"]),
                                                                                        NonTaxableUpperLimitYearly = Convert.ToBoolean(b.table1["NonTaxableUpperLimitYearly"]),
                                                                                        IsFBP = Convert.ToBoolean(b.table1["IsFBP"])
                                                                                    };

                    // A query expression is never null, so this always replaces the shared
                    // theoretical table with the joined projection. Its columns come from the
                    // anonymous type's properties.
                    if (tmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails != null)
                        objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable = tmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.ToDataTable();

                    // The new projection takes IsFBP from the structure heads. These flags were
                    // cleared above under the new regime, and they are cleared again here on the
                    // projected rows.
                    if (IsZeroSection10Exemption)
                    {
                        foreach (DataRow rowInfo in objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Rows)
                        {
                            rowInfo["IsFBP"] = false;

                        }
                    }

                    // rowGrossPay now points at the projected table, not the raw rows. The
                    // future-income projection near the end reads it.
                    rowGrossPay = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;

                    // This join has no IsCalOnPayrollProcess filter, and it adds the PF, ESIC, PT
                    // and LWF dependency flags and percentages. It runs over GrossPay, which still
                    // refers to the raw query result.
                    var tmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuory
                        = from table2 in GrossPay.AsEnumerable()
                          join table1 in tmpPRoll_SalaryStructureHeads.AsEnumerable()
                          on table2["SalaryHeadId"] equals table1["SalaryHeadId"]
                          select new
                          {
                              CategoryId = 0,
                              EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                              SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                              SalaryHeadId = Convert.ToInt32(table2["SalaryHeadId"]),
                              SalaryHeadAmount = Convert.ToDecimal(table2["SalaryHeadAmount"]),
                              CalcBasis = Convert.ToString(table1["CalcBasis"]),
                              ValidFrom = Convert.ToDateTime(table1["ValidFrom"]),
                              ValidTo = Convert.ToDateTime(table1["ValidTo"]),
                              TDSExemptionReferenceId = Convert.ToInt16(table1["TDSExemptionReferenceId"]),
                              IsConsiderFutureTaxProjection = Convert.ToBoolean(table1["IsConsiderFutureTaxProjection"]),
                              NonTaxableUpperLimit = Convert.ToDecimal(table1["NonTaxableUpperLimit"]),
                              IsFullyExempted = Convert.ToBoolean(table1["IsFullyExempted"]),
                              NonTaxableUpperLimitYearly = Convert.ToBoolean(table1["NonTaxableUpperLimitYearly"]),
                              IsPFDependOn = table1["IsPFDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsPFDependOn"]),
                              IsESICDependOn = table1["IsESICDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsESICDependOn"]),
                              IsPTDependOn = table1["IsPTDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsPTDependOn"]),
                              IsLWFDependOn = table1["IsLWFDependOn"] != DBNull.Value && Convert.ToBoolean(table1["IsLWFDependOn"]),
                              PFPercentage = table1["PFPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(table1["PFPercentage"]),
                              ESICPercentage = table1["ESICPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(table1["ESICPercentage"]),
                              IsFBP = Convert.ToBoolean(table1["IsFBP"])
                          };

                    if (tmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuory != null)
                        objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable = tmpPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuory.ToDataTable();


                    // The actual earnings are prorated here. For a PayDays head of 30000 with 30
                    // calendar days and 27 pay days, the result is 30000 / 30 * 27 = 27000. Other
                    // bases keep the theoretical amount, and a SalaryCalendayDays of 0 makes the
                    // decimal division throw.
                    var tmpPRoll_EmployeeActualEarningSalaryHeads = from table2 in objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.AsEnumerable()
                                                                    join table1 in tmpPRoll_SalaryStructureHeads.AsEnumerable()
                                                                    on table2["SalaryHeadId"] equals table1["SalaryHeadId"]
                                                                    select new
                                                                    {
                                                                        EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                                                                        SalaryMonthYear = Convert.ToDateTime(table2["SalaryMonthYear"]),
                                                                        SalaryHeadId = table2["SalaryHeadId"],
                                                                        ActualEarningAmount = table1["CalcBasis"].ToString() == "PayDays" ? (Convert.ToDecimal(table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays : table2["SalaryHeadAmount"],
                                                                        IsPayInSalaryPayslip = table1["IsPayInSalaryPayslip"] == DBNull.Value || Convert.ToBoolean(table1["IsPayInSalaryPayslip"]),
                                                                        IsShowInNetEarningOnly = table1["IsShowInNetEarningOnly"] != DBNull.Value && Convert.ToBoolean(table1["IsShowInNetEarningOnly"]),
                                                                        IsFBP = table1["IsFBP"] != DBNull.Value && Convert.ToBoolean(table1["IsFBP"])
                                                                    };

                    // The query is evaluated only at this point, so any exception from the
                    // proration surfaces here.
                    tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent = tmpPRoll_EmployeeActualEarningSalaryHeads.ToDataTable();

                    // With round figures on, each amount goes through
                    // CommonFunction.ConvertToLong. Otherwise the value is only converted to
                    // decimal.
                    if (IsRoundFigureAmount_Earned)
                    {
                        foreach (DataRow rowInfo in tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Rows)
                            rowInfo["ActualEarningAmount"] = CommonFunction.ConvertToLong(rowInfo["ActualEarningAmount"]);

                    }
                    else
                    {
                        foreach (DataRow rowInfo in tmpPRoll_EmployeeActualEarningSalaryHeadsWithAllComponent.Rows)
                            rowInfo["ActualEarningAmount"] = Convert.ToDecimal(rowInfo["ActualEarningAmount"]);

                    }

                    // Keeps the heads valid for the salary month. A NULL ValidFrom or ValidTo
                    // counts as open-ended.
                    var tmpPRoll_SalaryStructureHeadsForFBPDataRow = tmpPRoll_SalaryStructureHeads.AsEnumerable().Where(r => SalaryMonthDateTime >= (r.Field<DateTime?>("ValidFrom") ?? DateTime.MinValue) && SalaryMonthDateTime <= (r.Field<DateTime?>("ValidTo") ?? DateTime.MaxValue));


                    // Clone gives an empty table with the same columns when no head is valid. Code
                    // reading the FBP heads therefore always finds the schema.
                    if (tmpPRoll_SalaryStructureHeadsForFBPDataRow.Any())
                        objtmpPRoll_SalaryStructureHeadsForFBP = tmpPRoll_SalaryStructureHeadsForFBPDataRow.CopyToDataTable();
                    else
                        objtmpPRoll_SalaryStructureHeadsForFBP = tmpPRoll_SalaryStructureHeads.Clone();

                    // A head with daily basic calculation lets processing continue even without
                    // theoretical rows.
                    var BasicData = tmpPRoll_SalaryStructureHeads.Select("IsCalculateBasicDaily=1").FirstOrDefault();

                    if (tmpPRoll_SalaryStructureHeads.Select("IsValidateTheoriticalPayrollProcess=1").Length > 0)
                    {
                        // The theoretical-salary check runs only if some head requires it. It
                        // fails only when there are no theoretical rows and no daily-basic head.
                        if (objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Rows.Count == 0 && BasicData == null)

                        {
                            return "Theoritical Salary is not defined";
                        }
                    }


                    writelog("TotalannualIncomeas-" + TotalannualIncomeas.ToString());
                    // Deduction rates use the same join and proration as earnings, but negative
                    // amounts are dropped in the query itself.
                    sql_query = "Select * from PRoll_EmployeeTheoriticalFixedDeductionRates where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "# and SalaryHeadAmount>=0";

                    SmartOfficePayroll_FillDataTable(sql_query, "", objcte_PRoll_EmployeeTheoriticalFixedDeductionRates, "");

                    var tmpPRoll_EmployeeTheoriticalFixedDeductionRates = from b in objcte_PRoll_EmployeeTheoriticalFixedDeductionRates.AsEnumerable().Join(tmpPRoll_SalaryStructureHeads.AsEnumerable(), table2 => table2["SalaryHeadId"], table1 => table1["SalaryHeadId"], (table2, table1) => new { table2, table1 })
                                                                          where Convert.ToInt16(b.table1["IsCalOnPayrollProcess"]) == 0
                                                                          select new
                                                                          {
                                                                              EmployeeId = Convert.ToInt32(b.table2["EmployeeId"]),
                                                                              SalaryMonthYear = Convert.ToDateTime(b.table2["SalaryMonthYear"]),
                                                                              SalaryHeadId = b.table2["SalaryHeadId"],
                                                                              IsShowInTotalDeduction = b.table1["IsShowInTotalDeduction"],
                                                                              ActualDeductionAmount = b.table1["CalcBasis"].ToString() == "PayDays" ? (Convert.ToDecimal(b.table2["SalaryHeadAmount"]) / SalaryCalendayDays) * PayDays : b.table2["SalaryHeadAmount"]
                                                                          };

                    objtmpPRoll_EmployeeActualDeductionSalaryHeads = tmpPRoll_EmployeeTheoriticalFixedDeductionRates.ToDataTable();

                    // Convert.ToInt64 rounds half to even, so 1234.5 becomes 1234 and 1235.5
                    // becomes 1236. Deductions are always whole numbers from here on.
                    foreach (DataRow rowInfo in objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows)
                        rowInfo["ActualDeductionAmount"] = Convert.ToInt64(rowInfo["ActualDeductionAmount"]);


                    CheckAndCalculateFBP(EmployeeId, SalaryMonth);

                    CalculateAdditionalEarning(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    // Sums the rows in the shared
                    // objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP at this point, after
                    // the two calls above. This method adds no rows to it before here.
                    decimal TotalTheoriticalGross = 0;
                    if (IsRoundFigureAmount_Earned)
                    {
                        foreach (DataRow rowInfo in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                            TotalTheoriticalGross = TotalTheoriticalGross + CommonFunction.ConvertToLong(rowInfo["ActualEarningAmount"]);

                    }
                    else
                    {
                        foreach (DataRow rowInfo in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                            TotalTheoriticalGross = TotalTheoriticalGross + Convert.ToDecimal(rowInfo["ActualEarningAmount"]);

                    }

                    // Adds this month's additional earnings to the gross. Only the LWF gate below
                    // reads the total.
                    CutrentMonthAdditionalEarning = SmartOfficePayroll_ExecuteScalarDecimal("select sum(Amount) from PRoll_ActualEmployeeAdditionalEarning where SalaryMonthYear=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
                    TotalTheoriticalGross = TotalTheoriticalGross + CutrentMonthAdditionalEarning;

                    // The first pass evaluates payroll components whose expressions mention none
                    // of the PT, PF or ESI tokens. Those that do are left for the second pass.
                    CalculatePayrollProcessComponents(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads, " Expression not like '%{PTGross}%' and Expression not like '%{EmployerPF}%'  and Expression not like '%{EmployeePF}%'  and Expression not like '%{EmployerESIC}%'   and Expression not like '%{ESI}%'");

                    CalculatePFAndVolPF(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    CalculateESI(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);
                    // Gives the shared earnings table its columns when nothing has filled it. The
                    // positional Rows.Add and the Select filters below need these columns, and a
                    // Select on a missing column throws.
                    if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Count == 0)
                    {
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("EmployeeId", typeof(int));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryMonthYear", typeof(DateTime));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryHeadId", typeof(int));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("ActualEarningAmount", typeof(decimal));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsPayInSalaryPayslip", typeof(bool));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsShowInNetEarningOnly", typeof(bool));
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsFBP", typeof(bool));
                    }
                    CalculateEmployeeArrear(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);
                    //Professional Tax ---------------------------------------------------------
                    CalculatePT(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    // The second pass evaluates the expressions that reference PTGross,
                    // EmployerPF, EmployeePF, EmployerESIC or ESI. It runs after
                    // CalculatePFAndVolPF, CalculateESI, CalculateEmployeeArrear and CalculatePT,
                    // and moving it earlier would evaluate those expressions before those calls.
                    CalculatePayrollProcessComponents(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads, " (Expression  like '%{PTGross}%' or Expression  like '%{EmployerPF}%'  or Expression  like '%{EmployeePF}%'  or Expression  like '%{EmployerESIC}%'   or Expression  like '%{ESI}%' )");

                    ExpenseAdvanceRecovered(EmployeeId, SalaryMonth);
                    CalculateAdditionalDeduction(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);



                    // A theoretical gross of 10 or less skips the LWF calculation entirely.
                    if (TotalTheoriticalGross > 10)
                        calculateLabourWelFareDetails(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    // The override flag and amounts are read before the delete below removes the
                    // row they live in. Reading them afterwards would always find nothing.
                    sql_query = "select IsOverrideTDS from PRoll_ActualEmployeePF_ESI_PT_Deductions where   EmployeeId=" + EmployeeId + " and  SalaryMonthYear=#" + SalaryMonth + "#";
                    IsOverrideTDS = SmartOfficePayroll_ExecuteScalarBool(sql_query, "");
                    writelog("IsOverrideTDS - " + IsOverrideTDS.ToString());
                    OverrideCurentMonthRawTax = 0;
                    OverrideCurentMonthEducationCess = 0;
                    OverrideCurrentMonthSurcharge = 0;
                    OverrideTotalTaxDeducted = 0;
                    // When an override is present, the stored raw tax, cess, surcharge and total
                    // replace the computed values. Without one, all four stay at zero.
                    if (IsOverrideTDS)
                    {
                        sql_query = "select CurentMonthRawTax,CurentMonthEducationCess,CurrentMonthSurcharge,TotalTaxDeducted from PRoll_ActualEmployeePF_ESI_PT_Deductions where   EmployeeId=" + EmployeeId + " and  SalaryMonthYear=#" + SalaryMonth + "#";

                        DataTable dtOverride = new DataTable();
                        dtOverride = SmartOfficePayroll_FillDataTable(sql_query, "");
                        if (dtOverride.Rows.Count > 0)
                        {
                            OverrideCurentMonthRawTax = dtOverride.Rows[0]["CurentMonthRawTax"] == DBNull.Value ? 0 : Convert.ToDecimal(dtOverride.Rows[0]["CurentMonthRawTax"]);
                            OverrideCurentMonthEducationCess = Convert.ToDecimal(dtOverride.Rows[0]["CurentMonthEducationCess"]);
                            OverrideCurrentMonthSurcharge = dtOverride.Rows[0]["CurrentMonthSurcharge"] == DBNull.Value ? 0 : Convert.ToDecimal(dtOverride.Rows[0]["CurrentMonthSurcharge"]);
                            OverrideTotalTaxDeducted = dtOverride.Rows[0]["TotalTaxDeducted"] == DBNull.Value ? 0 : Convert.ToDecimal(dtOverride.Rows[0]["TotalTaxDeducted"]);
                        }
                    }

                    // Only one statutory row is kept per employee and month: the old row is
                    // deleted and a fresh one inserted from the fields the PF, ESI, PT, gratuity
                    // and LWF steps filled.
                    sql_query = "delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where   EmployeeId=" + EmployeeId + " and  SalaryMonthYear=#" + SalaryMonth + "#"; ;
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    // Most amounts go through Convert.ToInt64, which rounds half to even, and are
                    // then wrapped in ROUND(value,RoundLength). The pension, employer PF, ESI and
                    // LWF contribution values are inserted unconverted.
                    sql_query = "insert into PRoll_ActualEmployeePF_ESI_PT_Deductions(EmployeeId, SalaryMonthYear, PFGrossAmount,EmployerPFGross, PF_EmployeePFAmount, VolPFGrossAmount,PF_EmployeeVolPFAmount,VolPFPercentage, PFEmployeerPensionFundAmount, PFEmployeerPFAmount,  EmployerAcc1PFGrossAmount, AccNo2Amount, AccNo21Amount, ESIGrossAmount, EmployeeESIAmount, EmployerESIAmount, PTGrossAmount,PTGrossHalfYearly, PTAmount,GratuityGross,GratuityDeducted,LWFEmployeeContri,LWFEmployerContri,PTGroupRateId,GrossSalaryChallan,EmprPFContri,EPF_EPS_DiffContri,LastPayrollProcessDate,EPSWage,IsSalaryStop,AccNo22Amount)values( " + EmployeeId + ",'" + SalaryMonth + "',ROUND(" + Convert.ToInt64(EmployeePFGross).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(EmployerPFGross).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(PF_EmployeePFAmount).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(VolPFGross).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(PF_EmployeeVolPFAmount).ToString() + ",RoundLength), ROUND(" + Convert.ToInt64(VolPFPercentage).ToString() + ",RoundLength)," + PFEmployeerPensionFundAmount.ToString() + ", " + PFEmployeerPFAmount.ToString() + ",ROUND(" + Convert.ToInt64(EmployerAcc1PFGrossAmount).ToString() + ",0),ROUND(" + Convert.ToInt64(AccNo2Amount).ToString() + ",0),ROUND(" + Convert.ToInt64(AccNo21EDLIAmount).ToString() + ",0),ROUND(" + Convert.ToInt64(ESIGross).ToString() + ",RoundLength)," + EmployeeESIAmount.ToString() + "," + EmployerESIAmount.ToString() + ",  ROUND(" + Convert.ToInt64(PTGross).ToString() + ", RoundLength),ROUND(" + Convert.ToInt64(PTGrossHalfYearly).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(PTAmount).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(GratuityGross).ToString() + ",RoundLength),ROUND(" + Convert.ToInt64(GratuityDeducted).ToString() + ",RoundLength)," + EmployeeContribution.ToString() + "," + EmployerContribution.ToString() + "," + PTGroupRateId.ToString() + "," + GrossSalaryChallan.ToString() + "," + EmprPFContri.ToString() + "," + Convert.ToInt64(EPF_EPS_DiffContri).ToString() + ",#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#," + EPSWage.ToString() + "," + IsSalaryOnStop.ToString() + ",0)";
                    // The RoundLength placeholder is replaced textually in the whole statement.
                    // That word must not occur anywhere else in the SQL.
                    sql_query = sql_query.Replace("RoundLength", RoundLength.ToString());
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    decimal TotalEncashmentAmount = 0;
                    // The applicability flag is written into the query as a literal condition.
                    // When it is false the query matches no row, and the encashment block is
                    // skipped.
                    sql_query = "select 1 from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#  and PaymentMode<>'Include in FFS' and " + (IsLeaveEncashmentApplicable ? 1 : 0) + "=1";

                    if (SmartOfficePayroll_ExecuteScalarInt(sql_query, "") == 1)
                    {
                        DataTable dt = SmartOfficePayroll_FillDataTable("select EncashmentAmount  from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#", "");
                        foreach (DataRow rowInfo in dt.Rows)
                            TotalEncashmentAmount = TotalEncashmentAmount + (rowInfo["EncashmentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["EncashmentAmount"]));


                        // Any existing row for head id 14 for this employee and month is removed
                        // first. The encashment total is then added as a single row under
                        // LeaveEncashmentSalaryHeadId.
                        DataRow HeadValue = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("EmployeeId=" + EmployeeId + " and SalaryHeadId=14 and SalaryMonthYear='" + SalaryMonth + "'").FirstOrDefault();
                        if (HeadValue != null)
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Remove(HeadValue);

                        // Values are given by column position in the order EmployeeId,
                        // SalaryMonthYear, SalaryHeadId, ActualEarningAmount,
                        // IsPayInSalaryPayslip, IsShowInNetEarningOnly. The strings "true" and
                        // "false" are converted to the bool column type. The encashment amount is
                        // rounded half to even by Convert.ToInt64.
                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, LeaveEncashmentSalaryHeadId, Convert.ToInt64(TotalEncashmentAmount), "true", "false");

                    }

                    decimal TotalGratuityAmount = 0;
                    if (SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeGratuityDisbrusment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "# and PaymentMode<>'Include in FFS'", "") == 1)
                    {
                        // When several disbursement rows match, the scalar query returns the value
                        // from its first row.
                        TotalGratuityAmount = SmartOfficePayroll_ExecuteScalarDecimal("select GratuityAmount  from PRoll_EmployeeGratuityDisbrusment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "# and PaymentMode<>'Include in FFS'", "");

                        MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext,

                            objSessionSystemUser);
                        MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();

                        // The gratuity head's row is updated if it exists and added otherwise, but
                        // only when a gratuity head id above 0 is configured. Math.Round rounds
                        // half to even, so 1234.565 at 2 places gives 1234.56.
                        var HeadValue = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId=" + objMasterCompany.GratuitySalaryHeadId).FirstOrDefault();
                        if (objMasterCompany.GratuitySalaryHeadId > 0 && HeadValue == null)
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, objMasterCompany.GratuitySalaryHeadId, Math.Round(TotalGratuityAmount, RoundLength), "true", "false");
                        else if (objMasterCompany.GratuitySalaryHeadId > 0 && HeadValue != null)
                            HeadValue["ActualEarningAmount"] = Math.Round(TotalGratuityAmount, RoundLength);
                    }

                    // Supplementary PF and ESI amounts are zeroed for an employee without the
                    // matching number, before the update below writes them.
                    if (IsPFNo == false)
                    {
                        SupplementaryEmployeePF = 0;
                        SupplementaryEmployerPF = 0;
                        SupplementaryEmployerPensionFundPFAmount = 0;
                    }

                    if (IsESINo == false)
                    {
                        SupplementaryEmployeeESI = 0;
                        SupplementaryEmployerESI = 0;
                    }

                    // Updates the statutory row inserted above with arrear gross and supplementary
                    // amounts. It also rewrites PTAmount, which may have changed since the insert.
                    sql_query = " update PRoll_ActualEmployeePF_ESI_PT_Deductions set ArrearPFGrossAmount=ROUND(" + Convert.ToInt64(TotalArrearPFGrossAmountForAllmonth).ToString() + ",RoundLength),ArrearESIGrossAmount=ROUND(" + Convert.ToInt64(TotalArrearESIGrossAmountForAllmonth).ToString() + ",RoundLength),SupplementaryEmployeePFAmount=ROUND(" + Convert.ToInt64(SupplementaryEmployeePF).ToString() + ",RoundLength),SupplementaryVOLPF=ROUND(" + Convert.ToInt64(SupplementaryVOLPF).ToString() + ",RoundLength),SupplementaryEmployerPensionFundPFAmount=ROUND(" + Convert.ToInt64(SupplementaryEmployerPensionFundPFAmount).ToString() + ",RoundLength),SupplementaryEmployerPFAmount=ROUND(" + Convert.ToInt64(SupplementaryEmployerPF).ToString() + ",RoundLength),SupplementaryEmployeeESIAmount=ROUND(" + Convert.ToInt64(SupplementaryEmployeeESI).ToString() + ",RoundLength),SupplementaryEmployerESIAmount=ROUND(" + Convert.ToInt64(SupplementaryEmployerESI).ToString() + ",RoundLength),PTAmount=" + Convert.ToInt64(PTAmount).ToString() + "  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                    sql_query = sql_query.Replace("RoundLength", RoundLength.ToString());
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    // Deletes this month's earning and open component rows again just before the
                    // loop reinserts them, so a rerun leaves a single set.
                    sql_query = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    sql_query = " delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId=" + EmployeeId + " and  PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    string IgnoreEarnedHeadsByFBP = "";
                    // Each earning row goes to one of two tables. Regular heads go to actual
                    // earnings, and open-component heads go to the open component table. The
                    // open-component head ids are collected so they can be removed from the
                    // in-memory table afterwards.
                    foreach (DataRow PRoll_EmployeeActualEarningSalaryHeadsRow in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                    {
                        int isalaryheadid = Convert.ToInt32(PRoll_EmployeeActualEarningSalaryHeadsRow["SalaryHeadId"]);
                        DataRow rowInfo = tmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + isalaryheadid).FirstOrDefault();
                        bool IsOpenComponent = false;
                        int TDSExemptionReferenceId = 0;
                        if (rowInfo != null)
                        {
                            IsOpenComponent = rowInfo["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(rowInfo["IsOpenComponent"]);
                            TDSExemptionReferenceId = rowInfo["TDSExemptionReferenceId"] != DBNull.Value ? Convert.ToInt16(rowInfo["TDSExemptionReferenceId"]) : 0;

                        }

                        // The amount is taken rounded or as decimal, following the same category
                        // setting as the earlier rounding pass.
                        decimal dactualearningamt = 0;
                        if (IsRoundFigureAmount_Earned)
                            dactualearningamt = CommonFunction.ConvertToLong(PRoll_EmployeeActualEarningSalaryHeadsRow["ActualEarningAmount"]);

                        else
                            dactualearningamt = Convert.ToDecimal(PRoll_EmployeeActualEarningSalaryHeadsRow["ActualEarningAmount"]);

                        if (!IsOpenComponent)
                        {
                            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext,
                                objSessionSystemUser);
                            SalaryHead objSalaryHead =
                                objSalaryHeadManagement.GetSalaryHeadDetails(isalaryheadid);
                            // A negative amount on a head that does not allow negatives is stored
                            // as 0, and the in-memory row is also set to 0, so later totals agree.
                            if (objSalaryHead.IsAllowNegativeValue == false && dactualearningamt < 0)
                            {
                                dactualearningamt = 0;
                                PRoll_EmployeeActualEarningSalaryHeadsRow["ActualEarningAmount"] = 0;
                            }
                            string sql_InsrtEmployeeActualEarningSalaryHeads = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop)" +
                                    " select " + PRoll_EmployeeActualEarningSalaryHeadsRow["EmployeeId"].ToString() +
                                    ",'" + Convert.ToDateTime(PRoll_EmployeeActualEarningSalaryHeadsRow["SalaryMonthYear"]).ToString("yyyy-MM-dd") + "'" +
                                    "," + PRoll_EmployeeActualEarningSalaryHeadsRow["SalaryHeadId"].ToString() +
                                    "," + dactualearningamt.ToString() +
                                    "," + IsSalaryOnStop.ToString(); ;


                            SmartOfficePayroll_ExecuteNonQuery(sql_InsrtEmployeeActualEarningSalaryHeads, "");
                        }
                        else
                        {
                            // The head's exemption reference text decides the prerequisite flag:
                            // exactly "Tax-Prerequisite" gives 1, anything else 0.
                            string sql_tds_ref = "select TDSRef from proll_tdsref where TDSRefId=" + TDSExemptionReferenceId.ToString(); ;
                            string str_tds_ref = SmartOfficePayroll_ExecuteScalarString(sql_tds_ref, "");

                            int prerequisite = (str_tds_ref == "Tax-Prerequisite") ? 1 : 0;

                            string sql_InsrtEmployeeActualEarningSalaryHeads = "insert into proll_EmployeeOpenComponentSalaryHeads(EmployeeId,PayrollMonth,SalaryHeadId,SalaryHeadAmount,IsPrerequisiteHead)" +
                                       " select " + PRoll_EmployeeActualEarningSalaryHeadsRow["EmployeeId"].ToString() +
                                       ",'" + Convert.ToDateTime(PRoll_EmployeeActualEarningSalaryHeadsRow["SalaryMonthYear"]).ToString("yyyy-MM-dd") + "'" +
                                       "," + PRoll_EmployeeActualEarningSalaryHeadsRow["SalaryHeadId"].ToString() +
                                       "," + dactualearningamt.ToString() +
                                       "," + prerequisite.ToString();

                            SmartOfficePayroll_ExecuteNonQuery(sql_InsrtEmployeeActualEarningSalaryHeads, "");
                            IgnoreEarnedHeadsByFBP += isalaryheadid.ToString() + ",";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(IgnoreEarnedHeadsByFBP))
                    {
                        // The trailing comma is closed with a harmless 0, so "12,15," becomes
                        // "12,15,0" and the IN list stays valid.
                        IgnoreEarnedHeadsByFBP = IgnoreEarnedHeadsByFBP + "0";

                        DataRow[] ObjTmpSelectedRow = objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Select("SalaryHeadId Not in (" + IgnoreEarnedHeadsByFBP + ")");
                        // When every row was an open component, no rows match and the table is
                        // left as it was, because CopyToDataTable cannot build from an empty set.
                        if (ObjTmpSelectedRow.Length > 0)
                        {
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = new DataTable();
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP = ObjTmpSelectedRow.CopyToDataTable();
                        }
                    }

                    // A head flagged as FBP, paid in the reimbursement payslip, and with its
                    // remainder taxable at the end gets a taxable FBP marker row for this month.
                    foreach (DataRow PRoll_EmployeeActualEarningSalaryHeadsRow in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows)
                    {
                        string SalaryHeadId = PRoll_EmployeeActualEarningSalaryHeadsRow["SalaryHeadId"].ToString();

                        if (SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_SalaryHeads where IsFBP=1 and IsPayInReimbrusmentPayslip=1 and IsPayRemainingAmountTaxableAtEnd=1 and SalaryHeadId=" + SalaryHeadId, "") == 1)
                        {
                            sql_query = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + SalaryHeadId + "," + PRoll_EmployeeActualEarningSalaryHeadsRow["EmployeeId"].ToString() + ",'" + SalaryMonth + "'";
                            SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                        }


                    }

                    // Deductions are cleared by exact month date, then each deduction row is
                    // inserted as a whole-number amount. Open-component deductions go to the open
                    // component table without a prerequisite flag.
                    sql_query = "delete from PRoll_EmployeeActualDeductionSalaryHeads where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#"; ;
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");
                    foreach (DataRow PRoll_EmployeeActualDeductionSalaryHeadsRow in objtmpPRoll_EmployeeActualDeductionSalaryHeads.Rows)
                    {
                        int isalaryheadid = Convert.ToInt32(PRoll_EmployeeActualDeductionSalaryHeadsRow["SalaryHeadId"]);
                        DataRow rowInfo = tmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + isalaryheadid).FirstOrDefault();
                        bool IsOpenComponent = false;
                        if (rowInfo != null)
                            IsOpenComponent = rowInfo["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(rowInfo["IsOpenComponent"]);


                        string sql_InsertPRoll_EmployeeActualDeductionSalaryHeads = "";
                        if (!IsOpenComponent)
                            sql_InsertPRoll_EmployeeActualDeductionSalaryHeads = "insert into PRoll_EmployeeActualDeductionSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop)" +
                                  " select " + PRoll_EmployeeActualDeductionSalaryHeadsRow["EmployeeId"].ToString() +
                                  ",'" + Convert.ToDateTime(PRoll_EmployeeActualDeductionSalaryHeadsRow["SalaryMonthYear"]).ToString("yyyy-MM-dd") + "'" +
                                  "," + PRoll_EmployeeActualDeductionSalaryHeadsRow["SalaryHeadId"].ToString() +
                                  "," + Convert.ToInt64(PRoll_EmployeeActualDeductionSalaryHeadsRow["ActualDeductionAmount"]).ToString() +
                                  "," + IsSalaryOnStop.ToString()
                              ;
                        else
                            sql_InsertPRoll_EmployeeActualDeductionSalaryHeads = "insert into proll_EmployeeOpenComponentSalaryHeads(EmployeeId,PayrollMonth,SalaryHeadId,SalaryHeadAmount)" +
                                     " select " + PRoll_EmployeeActualDeductionSalaryHeadsRow["EmployeeId"].ToString() +
                                     ",'" + Convert.ToDateTime(PRoll_EmployeeActualDeductionSalaryHeadsRow["SalaryMonthYear"]).ToString("yyyy-MM-dd") + "'" +
                                     "," + PRoll_EmployeeActualDeductionSalaryHeadsRow["SalaryHeadId"].ToString() +
                                     "," + Convert.ToInt64(PRoll_EmployeeActualDeductionSalaryHeadsRow["ActualDeductionAmount"]).ToString();

                        SmartOfficePayroll_ExecuteNonQuery(sql_InsertPRoll_EmployeeActualDeductionSalaryHeads, "");
                    }


                    FBPCheckMonth = ",3,";
                    // An empty or whitespace setting falls back to ",3,". SalaryMonthVarchar uses
                    // the same comma-wrapped form, so the two can be matched with IndexOf.
                    FBPCheckMonth = SmartOfficePayroll_ExecuteScalarString("select top 1 FBPCheckMonth from PRoll_MasterCompany", "");

                    if (string.IsNullOrWhiteSpace(FBPCheckMonth))
                        FBPCheckMonth = ",3,";

                    SalaryMonthVarchar = "," + SalaryMonthDateTime.Month.ToString() + ",";




                    // Loads earnings from the start of the financial year up to this salary month,
                    // joined to heads of this employee's structure still valid at the year start.
                    // The year-to-date income calculation reads this table.
                    sql_query = "select PRoll_EmployeeActualEarningSalaryHeads.*,TDSExemptionReferenceId from " +
                                "  PRoll_EmployeeActualEarningSalaryHeads INNER JOIN " +
                                "   PRoll_SalaryStructureHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId where ValidTo>= #" + FinancialYearBeginMonthCheck + "# and SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryStructureId=" + SalaryStructureId.ToString();
                    SmartOfficePayroll_FillDataTable(sql_query, "", objtmpPRoll_EmployeeActualEarningSalaryAsOf, "");


                    // Arrears are loaded the same way, keyed on the month the arrear was earned.
                    sql_query = "select PRoll_EmployeeArrearAmount.*,TDSExemptionReferenceId from " +
                     "  PRoll_EmployeeArrearAmount INNER JOIN " +
                     "   PRoll_SalaryStructureHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId  where ValidTo>= #" + FinancialYearBeginMonthCheck + "# and ArrearEarnedMonth>=#" + FinancialYearBeginMonthCheck + "# and  ArrearEarnedMonth<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId + " and SalaryStructureId=" + SalaryStructureId.ToString();
                    SmartOfficePayroll_FillDataTable(sql_query, "", objtmpPRoll_EmployeeArrearEarningSalaryAsOf, "");


                    // tmpPRoll_SalaryStructureHeads2 refers to the same DataTable, not a copy.
                    // Changes the call makes to it are visible through
                    // tmpPRoll_SalaryStructureHeads as well.
                    DataTable tmpPRoll_SalaryStructureHeads2 = tmpPRoll_SalaryStructureHeads;
                    CalculateEarnedAmountTotalAnnualIncome(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads2);
                    writelog("TotalannualIncomeas from earned-" + TotalannualIncomeas.ToString());

                    // Both bounds are re-derived from FinancialYear, so later steps use the year
                    // bounds whatever the calls above left in these shared fields.
                    FinalcialYearBeginMonth = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
                    FinalcialYearEndMonth = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);

                    // An LTA adjustment for the month writes its balance as an earning under
                    // LTAId, appends it to the in-memory earnings, marks it as taxable FBP, and
                    // adds it to annual income.
                    if (SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeLTAAdjustment where PayrollMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "") == 1)
                    {
                        decimal TaxableLTAAmount = 0;
                        // The balance is read through the integer scalar helper and then cast to
                        // decimal.
                        TaxableLTAAmount = (decimal)SmartOfficePayroll_ExecuteScalarInt("select BalanceAmount from PRoll_EmployeeLTAAdjustment  where PayrollMonth=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");

                        sql_query = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop)" +
                                    " select " + EmployeeId + ",#" + SalaryMonth + "#," + LTAId.ToString() + "," + TaxableLTAAmount.ToString() + "," + IsSalaryOnStop.ToString();

                        SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                        // The schema is created first if the table has no columns, so the
                        // positional Rows.Add below has columns to fill.
                        if (objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Count == 0)
                        {
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("EmployeeId", typeof(int));
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryMonthYear", typeof(DateTime));
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryHeadId", typeof(int));
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("ActualEarningAmount", typeof(decimal));
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsPayInSalaryPayslip", typeof(bool));
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsShowInNetEarningOnly", typeof(bool));
                            objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsFBP", typeof(bool));
                        }

                        objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, LTAId, TaxableLTAAmount, true, false);

                        sql_query = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + LTAId.ToString() + "," + EmployeeId + ",'" + SalaryMonth + "'";
                        SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                        TotalannualIncomeas = TotalannualIncomeas + TaxableLTAAmount;
                        writelog("TaxableLTAAmount" + TaxableLTAAmount.ToString());
                    }



                    // CalculateFBPAtEnd runs after the LTA row is added, and the FBP head list is
                    // loaded after that call.
                    CalculateFBPAtEnd(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    sql_query = "select * from PRoll_SalaryHeads where IsFBP=1";
                    SmartOfficePayroll_FillDataTable(sql_query, "", objtmpPRoll_LTASalaryHeadsDataTable, "");
                    writelog("TaxableFBPAmountEntitlement from earned-" + TaxableFBPEntitlement.ToString());
                    writelog("TaxableFBPAmountProffSubmitted-" + TaxableFBPProffSubmission.ToString());
                    writelog("TaxableFBPAmountAtEnd from earned-" + TaxableFBPAmountAtEnd.ToString());
                    writelog("TotalannualwithFBPRemainingAmount from earned-" + TotalannualIncomeas.ToString());

                    //==========Income After Exemption (D-E+F)

                    TotalannualIncomeas = TotalannualIncomeas + SmartOfficePayroll_ExecuteScalarDecimal("select SUM(IncomeAfterExemption) from PRoll_PreviousEmploymentIncomes  where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString(), "");

                    sql_query = "select IncomeAfterExemption,ProvidentFund,ProfessionalTax from PRoll_PreviousEmploymentIncomes where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString();
                    SmartOfficePayroll_FillDataTable(sql_query, "", objPRoll_PreviousEmploymentIncomes, "");



                    // If there are several previous-employment rows, these fields add up their
                    // values, as the income added above is summed over all rows.
                    foreach (DataRow rowInfo in objPRoll_PreviousEmploymentIncomes.Rows)
                    {
                        // These totals are added to and not reset here, so they start from
                        // whatever value the fields held before this loop.
                        TotalIncomePreviousEmployment += Convert.ToDecimal(rowInfo["IncomeAfterExemption"]);
                        TotalPFPreviousEmployment += Convert.ToDecimal(rowInfo["ProvidentFund"]);
                        TotalPTPreviousEmployment += Convert.ToDecimal(rowInfo["ProfessionalTax"]);
                    }
                    writelog("TotalannualwithPreviousEmployment from earned-" + TotalannualIncomeas.ToString());
                    decimal TotalFutureProjectionIncomeMonth = 0;
                    decimal GrossSalaryAC = 0;
                    // The future projection runs only when the projected table carries the
                    // projection column. Rows for fully exempt heads are left out by the filter.
                    if (rowGrossPay.Columns["IsConsiderFutureTaxProjection"] != null)
                    {
                        var DataRows = rowGrossPay.Select("IsConsiderFutureTaxProjection='true' and IsFullyExempted='false'");

                        foreach (DataRow rowInfo in DataRows)
                        {

                            string SalaryHeadId = rowInfo["SalaryHeadId"].ToString();
                            bool IsFBP = Convert.ToBoolean(rowInfo["IsFBP"]);
                            int TDSExemptionReferenceId = Convert.ToInt16(rowInfo["TDSExemptionReferenceId"]);
                            decimal NonTaxableUpperLimit = rowInfo["NonTaxableUpperLimit"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["NonTaxableUpperLimit"]);
                            string SalaryHeadName = "";
                            bool IsAcceptDeclaration = SmartOfficePayroll_ExecuteScalarBool("select IsAcceptDeclaration from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId, "");
                            var SalaryHeadInfo = tmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                            bool IsOpenComponent = false;
                            if (SalaryHeadInfo != null)
                                IsOpenComponent = SalaryHeadInfo["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(SalaryHeadInfo["IsOpenComponent"]);

                            // Under the new regime, declarations and the non-taxable limit are
                            // ignored. Since IsFBP was cleared earlier, the full amount of every
                            // such head is projected.
                            if (IsNewTaxRegime)
                            {
                                IsAcceptDeclaration = false;
                                NonTaxableUpperLimit = 0;
                            }

                            // Reference id 8 is always projected. Other heads are projected only
                            // when they neither accept declarations nor are open components.
                            if (TDSExemptionReferenceId == 8 || (IsAcceptDeclaration == false && IsOpenComponent == false))
                            {

                                // Per-head monthly projection: a negative amount counts as 0, the
                                // non-taxable limit is subtracted and the result floored at 0, and
                                // an FBP head with no limit counts 0. A head of 5000 with a limit
                                // of 1600 contributes 3400.
                                decimal SalaryHeadAmount = Convert.ToDecimal(rowInfo["SalaryHeadAmount"]);
                                if (SalaryHeadAmount < 0)
                                    SalaryHeadAmount = 0;

                                if (NonTaxableUpperLimit > 0)
                                    SalaryHeadAmount = SalaryHeadAmount - NonTaxableUpperLimit;


                                if (SalaryHeadAmount < 0)
                                    SalaryHeadAmount = 0;

                                if (IsFBP && NonTaxableUpperLimit == 0)
                                    SalaryHeadAmount = 0;

                                TotalFutureProjectionIncomeMonth = TotalFutureProjectionIncomeMonth + SalaryHeadAmount;


                                var CommonHeadInfo = tmpPRoll_SalaryStructureHeads.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                                if (CommonHeadInfo != null)
                                    SalaryHeadName = CommonHeadInfo["SalaryHeadName"].ToString();
                                writelog("Remaining Month Theoritical " + SalaryHeadName + "- Amount - " + SalaryHeadAmount.ToString());
                            }
                        }
                    }

                    decimal TotalFutureProjectionIncome = 0;
                    // The monthly projection is multiplied by the remaining months, so 25000 a
                    // month over 5 months adds 125000 to annual income.
                    TotalFutureProjectionIncome = TotalFutureProjectionIncomeMonth * RemainingMonth;
                    writelog("TotalFutureProjectionIncome with remaining month-" + RemainingMonth.ToString() + " and Thortitical for future month-" + TotalFutureProjectionIncomeMonth.ToString() + "- Total is -" + TotalFutureProjectionIncome.ToString());
                    TotalannualIncomeas = TotalannualIncomeas + TotalFutureProjectionIncome;
                    // GrossSalaryAC stays 0 in this method, so this line adds nothing to
                    // GrossSalaryAandC here.
                    GrossSalaryAandC = GrossSalaryAandC + (GrossSalaryAC * RemainingMonth);


                    writelog("TotalannualwithFutureProjection-" + TotalannualIncomeas.ToString());
                    // Regular taxable additional earnings are counted from the year start up to
                    // this month. One-time taxable earnings below are counted over the whole
                    // financial year, including later months.
                    decimal TaxableRegularAdditionalEarning = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning  on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId  where EmployeeId=" + EmployeeId + " and SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and SalaryMonthYear<=#" + SalaryMonth + "#  and PRoll_AdditionalEarning.IsTaxable='true' and  PRoll_AdditionalEarning.IsOneTimeTaxable='false'", "");
                    TotalannualIncomeas = TotalannualIncomeas + TaxableRegularAdditionalEarning;
                    writelog("TotalannualwithAdditionalEarning-" + TotalannualIncomeas.ToString());
                    sql_query = "select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning  on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId  where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + FinancialYearBeginMonthCheck + "# and #" + FinancialYearEndMonthCheck + "#  and IsOneTimeTaxable='true'";
                    decimal OneTimeTaxableAmountTotal = SmartOfficePayroll_ExecuteScalarDecimal(sql_query, "");
                    TotalannualIncomeas = TotalannualIncomeas + OneTimeTaxableAmountTotal;
                    writelog("TotalAdditionalEarningOneTimeTaxableAmount-" + OneTimeTaxableAmountTotal.ToString());


                    // One-time earnings this month that are not taxable are added to
                    // OneTimeTaxableAmountCurrentMonth. That field keeps its earlier value as a
                    // base.
                    decimal OneTimeTaxableAmountCurrentMonthNotTaxable = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(Amount) from PRoll_ActualEmployeeAdditionalEarning inner join PRoll_AdditionalEarning  on PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId=PRoll_AdditionalEarning.AdditionalEarningId  where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#  and IsOneTimeTaxable='true' and  IsTaxable='false'", "");
                    OneTimeTaxableAmountCurrentMonth = OneTimeTaxableAmountCurrentMonth + OneTimeTaxableAmountCurrentMonthNotTaxable;

                    // Year-to-date PF is the sum of employee PF, voluntary PF and supplementary
                    // PF. Previous-employment PF is added below, and CalculatePFFor80C runs after
                    // both.
                    PFWithVOLPFAmountDeductedAsOf = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(PF_EmployeePFAmount)+SUM(PF_EmployeeVolPFAmount)+SUM(SupplementaryEmployeePFAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
                    writelog("PFWithVolPF Deducted As of with Supplemtary PF-" + PFWithVOLPFAmountDeductedAsOf.ToString());
                    // Future voluntary PF is this month's amount repeated for the remaining
                    // months, so 1500 over 4 months gives 6000.
                    VolPFGrossAmountForFuture = PF_EmployeeVolPFAmount * RemainingMonth;
                    writelog("VolPFGrossAmountForFuture-" + VolPFGrossAmountForFuture.ToString());
                    decimal dPFAmountPrevious = 0;
                    dPFAmountPrevious = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ProvidentFund) from PRoll_PreviousEmploymentIncomes   where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString(), "");
                    PFWithVOLPFAmountDeductedAsOf = PFWithVOLPFAmountDeductedAsOf + dPFAmountPrevious;

                    //To calulate the PF80C

                    CalculatePFFor80C(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    // Loads this year's tax exemption declarations that have a declared or actual
                    // amount, together with their category details.
                    sql_query = "select PRoll_EmployeeTDSExemption.*,ExemptionCategory,ExemptionSubCategory,ExemptionSubCategoryMaxLimit,ExemptionName,ExcelExemptionCategory" +
                                "  from PRoll_EmployeeTDSExemption " +
                                " inner join PRoll_TDSExemption on PRoll_EmployeeTDSExemption.TDSExemptionId=PRoll_TDSExemption.TDSExemptionId " +
                                " where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString() +
                                "   and (DeclaredAmount>0 or ActualAmount>0)";

                    SmartOfficePayroll_FillDataTable(sql_query, "", objtmpEmployeeTDSExemptionDataTable, "");



                    CalculateHRA(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);

                    // The HRA exemption computed just above is taken off the annual income.
                    TotalannualIncomeas = TotalannualIncomeas - EligibleHRAExemption;
                    writelog("EligibleHRAExemption-" + EligibleHRAExemption.ToString());
                    // This check has no payment mode filter, so the exempted encashment amount is
                    // subtracted for every mode. Only the amounts whose mode is 'Include in FFS'
                    // are added back.
                    if (SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "# and " + (IsLeaveEncashmentApplicable ? 1 : 0) + "=1", "") == 1)
                    {
                        decimal TotalEncashmentAmountExempted = 0;

                        DataTable dt = SmartOfficePayroll_FillDataTable("select ExemptedAmount  from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#", "");
                        foreach (DataRow rowInfo in dt.Rows)
                            TotalEncashmentAmountExempted = TotalEncashmentAmountExempted + (rowInfo["ExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["ExemptedAmount"]));

                        TotalannualIncomeas = TotalannualIncomeas - TotalEncashmentAmountExempted;
                        writelog("LeaveEncashmentExemptedAmount-" + TotalEncashmentAmountExempted.ToString());

                        decimal TotalEncashmentAmountRegular = 0;
                        DataTable dt1 = SmartOfficePayroll_FillDataTable("select EncashmentAmount  from PRoll_EmployeeLeaveEncashment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#  and PaymentMode='Include in FFS'", "");
                        foreach (DataRow rowInfo in dt1.Rows)
                            TotalEncashmentAmountRegular = TotalEncashmentAmountRegular + (rowInfo["EncashmentAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["EncashmentAmount"]));

                        TotalannualIncomeas = TotalannualIncomeas + TotalEncashmentAmountRegular;//LeaveEncashment Paid in this month in regular Payslip                    
                    }

                    // Gratuity follows the same pattern: the exempted part is subtracted, and
                    // amounts paid with mode 'Include in FFS' are added back.
                    if (SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeGratuityDisbrusment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#", "") == 1)
                    {
                        decimal TotalGratuityAmountExempted = 0;

                        DataTable dt = SmartOfficePayroll_FillDataTable("select ExemptedAmount  from PRoll_EmployeeGratuityDisbrusment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#", "");
                        foreach (DataRow rowInfo in dt.Rows)
                            TotalGratuityAmountExempted = TotalGratuityAmountExempted + (rowInfo["ExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["ExemptedAmount"]));

                        TotalannualIncomeas = TotalannualIncomeas - TotalGratuityAmountExempted;
                        writelog("GratuityExemptedAmount-" + TotalGratuityAmountExempted.ToString());

                        decimal TotalGratuityAmountRegular = 0;

                        DataTable dt1 = SmartOfficePayroll_FillDataTable("select GratuityAmount  from PRoll_EmployeeGratuityDisbrusment where EmployeeId=" + EmployeeId + " and PayMonth=#" + SalaryMonth + "#  and PaymentMode='Include in FFS'", "");
                        foreach (DataRow rowInfo in dt1.Rows)
                            TotalGratuityAmountRegular = TotalGratuityAmountRegular + (rowInfo["GratuityAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["GratuityAmount"]));

                        TotalannualIncomeas = TotalannualIncomeas + TotalGratuityAmountRegular;//Leave Gratuity Paid in this month in regular Payslip

                    }
                    writelog("TotalannualwithAfterEligibleHRAExemption-" + TotalannualIncomeas.ToString());
                    // Captures the income after exemptions before other income and PT are applied.
                    // The two derived totals below start from this value.
                    IncomeAfterExemptionDLessEPlusF = TotalannualIncomeas;
                    //================[Income From Other Sources (H) ]

                    OtherIncomeTotal = SmartOfficePayroll_ExecuteScalarDecimal("select OtherIncome1+OtherIncome2 from PRoll_EmployeeOtherIncome where FinancialYear=" + FinancialYear.ToString() + " and EmployeeId=" + EmployeeId, "");
                    TotalannualIncomeas = TotalannualIncomeas + OtherIncomeTotal;
                    writelog("OtherIncomeTotal-" + OtherIncomeTotal.ToString());
                    writelog("TotalannualwithOtherIncomeTotal-" + TotalannualIncomeas.ToString());

                    sql_query = "select " +
                                "   RawTax, EducationCess, " +
                                " SurCharge,    ProvidentFund, ProfessionalTax,IncomeTax " +
                                " from PRoll_PreviousEmploymentIncomes where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear.ToString() + "";
                    SmartOfficePayroll_FillDataTable(sql_query, "", objPreviousEmploymentDataTable, "");




                    // Previous-employment tax figures are accumulated into the class fields. Only
                    // IncomeTax treats NULL as 0; the other columns are converted directly.
                    foreach (DataRow rowInfo in objPreviousEmploymentDataTable.Rows)
                    {
                        PreviousEmploymentRawTax += Convert.ToDecimal(rowInfo["RawTax"]);
                        PreviousEmploymentEducationCess += Convert.ToDecimal(rowInfo["EducationCess"]);
                        PreviousEmploymentSurCharge += Convert.ToDecimal(rowInfo["SurCharge"]);
                        ProvidentFund += Convert.ToDecimal(rowInfo["ProvidentFund"]);
                        ProfessionalTax += Convert.ToDecimal(rowInfo["ProfessionalTax"]);
                        PreviousIncomeTax += rowInfo["IncomeTax"] == DBNull.Value ? 0 : Convert.ToDecimal(rowInfo["IncomeTax"]);
                    }

                    decimal TotalPTDeductionBefore = 0;
                    decimal NoOfPremainingMonthInFY = 0;

                    // Sums the PT deducted from the year start through this month from the
                    // statutory rows, including the row written above for this month.
                    TotalPTDeductionBefore = SmartOfficePayroll_ExecuteScalarDecimal(" select SUM(PTAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions  where SalaryMonthYear>= #" + FinancialYearBeginMonthCheck + "# and  SalaryMonthYear<=#" + SalaryMonth + "# and EmployeeId=" + EmployeeId, "");
                    writelog("PTDeductedAsof-" + TotalPTDeductionBefore.ToString());
                    writelog("Current Month PT-" + ProfessionalTax.ToString());
                    // ProfessionalTax holds the total of the previous-employment rows, or
                    // whatever was set before if there is no such row. It is added to the PT
                    // deducted this year so far.
                    TotalPTDeductionBefore = TotalPTDeductionBefore + ProfessionalTax;

                    // Future PT is projected only when the salary month is not the DOR month. For
                    // the relieving month, only PT already deducted counts.
                    if (Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM") != DOR.ToString("yyyy-MM"))
                    {
                        // The baseline is the theoretical monthly PT times the remaining months,
                        // so 200 over 4 months gives 800.
                        NoOfPremainingMonthInFY = TheoriticalPTAmount * RemainingMonth;

                        int LastMonth = 0;
                        // Both queries pick the slab row from the latest rate effective on or
                        // before this month, with PTGross inside the slab and a matching gender.
                        // Any quote in Gender is doubled.
                        LastMonth = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonth from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom  and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender.Replace("'", "''") + "' order by EffectiveFrom desc", "");
                        decimal LastMonthAmount = SmartOfficePayroll_ExecuteScalarInt("select top 1 LastMonthAmount from PRoll_PTGroupRate where PTGroupId=" + PTGroupId.ToString() + " and #" + SalaryMonth + "#>=EffectiveFrom  and " + PTGross.ToString() + " between MiniumSlab and MaxiumSlab and Gender='" + Gender.Replace("'", "''") + "' order by EffectiveFrom desc", "");
                        // A configured last month applies only while the employee is still serving
                        // after this month.
                        if (LastMonth > 0 && DOR.Date > Convert.ToDateTime(SalaryMonth).Date)
                        {
                            // The last month maps to a date in the financial year. Months 1 to 3
                            // fall in FinancialYear + 1 and later months in FinancialYear, so
                            // LastMonth 2 lands in the following year.
                            DateTime LastDateNew = Convert.ToDateTime(FinancialYear.ToString() + "-" + LastMonth.ToString() + "-01");

                            if (LastMonth >= 1 && LastMonth <= 3)
                                LastDateNew = Convert.ToDateTime((FinancialYear + 1).ToString() + "-" + LastMonth.ToString() + "-01");

                            if (Convert.ToDateTime(SalaryMonth).Date < LastDateNew.Date)
                            {
                                // If that last month is still ahead, one theoretical month is
                                // swapped for the last-month amount, so 800 - 200 + 300 gives 900.
                                NoOfPremainingMonthInFY = NoOfPremainingMonthInFY - TheoriticalPTAmount + LastMonthAmount;
                            }

                        }
                    }

                    writelog("PTAmount-" + PTAmount.ToString());
                    writelog("RemainingMonth-" + RemainingMonth.ToString());
                    writelog("FuturePTDeduction-" + NoOfPremainingMonthInFY.ToString());
                    // The total PT is what was already deducted plus what is projected. Under the
                    // new regime it is forced to 0, so nothing is subtracted from income.
                    TotalPTDeduction = TotalPTDeductionBefore + NoOfPremainingMonthInFY;
                    if (IsNewTaxRegime) TotalPTDeduction = 0;
                    writelog("TotalPTDeduction-" + TotalPTDeduction.ToString());

                    TotalannualIncomeas = TotalannualIncomeas - TotalPTDeduction;
                    writelog("TotalannualwithAfterPTDeduction-" + TotalannualIncomeas.ToString());
                    // PT is taken off the post-exemption income, and other income is then added to
                    // give IncomeAfterIPlusJ.
                    IncomeAfterGLessH = IncomeAfterExemptionDLessEPlusF - TotalPTDeduction;
                    IncomeAfterIPlusJ = IncomeAfterGLessH + OtherIncomeTotal;


                    // For employees with TDS not applicable, the taxable income, 80GG and income
                    // tax steps are skipped, and tax figures keep their earlier values. The order
                    // matters because each call reads fields the previous one sets.
                    if (IsTDSNotApplicable == false)
                    {

                        CalculateTaxableIncome(SalaryMonth, EmployeeId);
                        Calculate80GG(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);
                        CalculateIncomeTax(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);
                    }


                    // This month's tax computation rows, along with any rows with no month, are
                    // removed just before CalculatePostITCalculation runs.
                    sql_query = "delete from PRoll_EmployeeTaxComputation where EmployeeId=" + EmployeeId + " and (PayrollMonth=#" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "# or PayrollMonth is null)"; ;
                    SmartOfficePayroll_ExecuteNonQuery(sql_query, "");

                    CalculatePostITCalculation(SalaryMonth, EmployeeId, tmpPRoll_SalaryStructureHeads);
                    writelog("End------------------------------------------------------------------------------------------");
                    // ReturnMessage is a class field, so the text returned is whatever the steps
                    // above left in it.
                    return ReturnMessage;

                }


            }
        }
    }
}
