/*
 * Manages the rows that attach salary heads to salary structures for a validity period, and purges
 * payroll results for resigned employees. Inserts and updates first count rows for the same head
 * and structure whose period overlaps the new one, and throw if any exist. Deletion first checks
 * locked payroll months, use in formulas and paid earnings. Most lookups pick the row whose
 * ValidFrom..ValidTo covers a payroll month, preferring the latest ValidFrom. Every statement is
 * built as SQL text, mostly with yyyy-MM-dd dates between # marks, and run through the inherited
 * SmartOfficePayroll helpers; some methods wrap the work in OpenConnection with a finally that
 * calls CloseConnection.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Every SmartOfficePayroll_* helper, OpenConnection and CloseConnection used below is called
    /// unqualified on this instance, so it comes from DatabaseGlobal. The tenant passed to the
    /// constructor reaches that base class.
    /// </summary>
    public class AssignSalaryHeadsManagement : DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        /// <summary>
        /// Built in the constructor from the same tenant and user that this instance receives, so
        /// both objects work against one tenant.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The base(tenant) call runs before the body, so the inherited database members are set up
        /// before any field here is assigned.
        /// </summary>
        public AssignSalaryHeadsManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil. A null input stays null, and string concatenation then treats it as
        /// empty, so '" + null + "' produces ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the text with Convert.ToDateTime using the current culture, and throws
        /// FormatException when the text can't be parsed. A null string becomes DateTime.MinValue.
        /// Midnight values lose their time part: "2024-04-01" gives 2024-04-01, while "2024-04-01
        /// 13:05" gives 2024-04-01 13:05:00. This is the form every payroll-month argument takes
        /// before it goes into the # delimiters.
        /// </summary>
        private static string SqlDate(string value)
        {
            DateTime d = Convert.ToDateTime(value);
            return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd") : d.ToString("yyyy-MM-dd HH:mm:ss");
        }
            
        /// <summary>
        /// Removes one payroll period of results for employees who resigned before the payroll
        /// began. The statements don't depend on one another's results, and no connection is opened
        /// here, so each runs through the helper on its own. If the lookup finds no such employee,
        /// nothing is deleted.
        /// </summary>
        public void DeleteResignedEmployeePayrollData(string SalaryMonth,string PayrollBeginDate, string SalaryMonthEndDay,string FinalcialYearEndMonth)
        {
            // All four dates are normalised through SqlDate before any SQL is built, so the later
            // statements can embed them directly. Unparseable input stops the method before
            // anything is deleted.
            SalaryMonth = SqlDate(SalaryMonth);
            PayrollBeginDate = SqlDate(PayrollBeginDate);
            SalaryMonthEndDay = SqlDate(SalaryMonthEndDay);
            FinalcialYearEndMonth = SqlDate(FinalcialYearEndMonth);
            
            // Only employees who already have a net-earnings row for SalaryMonth, have Status
            // 'Resigned' and have a DOR before PayrollBeginDate are picked. STRING_AGG joins their
            // ids into one text such as 12,57,103. With no matching rows the result is NULL, and
            // the whitespace check below catches that.
            string sSql = "SELECT STRING_AGG(EmployeeId, ',') AS EmployeeIds FROM PRoll_EmployeeNetEarnings WHERE PayrollMonth = #"+SalaryMonth+"#  AND EmployeeId IN (SELECT EmployeeId FROM Employees WHERE Status = 'Resigned' AND DOR < #"+PayrollBeginDate+"#)";
            string EmployeeIds = SmartOfficePayroll_ExecuteScalarString(sSql);
            if(!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                // The aggregated id text is placed as-is inside IN (...). Every delete from here
                // on uses the same SalaryMonth..SalaryMonthEndDay window with BETWEEN, so both
                // ends of the window are included.
                sSql = "delete from PRoll_EmployeeActualPresentDays where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear between  #" + SalaryMonth + "# and #"+SalaryMonthEndDay+"#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = "delete from PRoll_EmployeeNetEarnings where EmployeeId in (" + EmployeeIds + ") and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = "delete from Proll_EmployeeNegativeSalary where EmployeeId in (" + EmployeeIds + ") and PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = " delete from PRoll_EmployeeActualEarningSalaryHeads where EmployeeId in (" + EmployeeIds + ") and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = " delete from PRoll_EmployeeActualDeductionSalaryHeads where EmployeeId in (" + EmployeeIds + ") and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                // This table is filtered on its PayrollMonth column, not SalaryMonthYear; the date
                // window is the same.
                sSql = " delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId in (" + EmployeeIds + ") and  PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = " delete from proll_EmployeeOpenComponentSalaryHeads where EmployeeId in (" + EmployeeIds + ") and  PayrollMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = " delete from PRoll_EmployeeEarnedFBPMonthWise where EmployeeId in (" + EmployeeIds + ") and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = " delete from PRoll_FBPMonthlyPaidProofDetails where EmployeeId in (" + EmployeeIds + ") and  PaidInMonth between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                sSql = " delete from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId in (" + EmployeeIds + ") and  SalaryMonthYear between #" + SalaryMonth + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                // Taxable FBP rows are removed only for SalaryMonth itself, by equality, not for
                // the whole window.
                sSql = "delete from Proll_TaxableFBP where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                // Theoretical fixed earning rates are cleared over a wider range that runs from
                // SalaryMonth up to FinalcialYearEndMonth, so future months of the financial year
                // are removed too.
                sSql = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId in (" + EmployeeIds + ") and SalaryMonthYear between  #" + SalaryMonth + "# and #" + FinalcialYearEndMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
                // Tax computation rows are removed only for SalaryMonth itself.
                sSql = "delete from PRoll_EmployeeTaxComputation where EmployeeId in (" + EmployeeIds + ") and PayrollMonth=#" + SalaryMonth + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
            }
        }
        /// <summary>
        /// Inserts one structure-head row after an overlap check. The caller's object is changed in
        /// place when its ValidTo is unset. An overlap raises an exception, and no row is inserted.
        /// </summary>
        public void AssignSalaryHead(SalaryStructureHead objSalaryStructureHead)
        {
            try
            {
                OpenConnection();
                // An unset ValidTo (DateTime.MinValue) becomes 3000-01-01. This gives the overlap
                // query and the inserted row a real upper bound, and the caller's object keeps
                // this value afterwards.
                if (objSalaryStructureHead.ValidTo == DateTime.MinValue) objSalaryStructureHead.ValidTo = Convert.ToDateTime("3000-01-01");
                // An overlap is counted when an existing row's ValidFrom or ValidTo falls inside
                // the new period. For example, a new range 2024-04-01..2024-06-30 conflicts
                // with an existing row starting 2024-05-01. An existing row that starts before and
                // ends after the new range is counted as well.
                string sSql = "SELECT COUNT(*) FROM PRoll_SalaryStructureHeads where SalaryHeadId=" + objSalaryStructureHead.SalaryHeadId.ToString() + " and SalaryStructureId=" + objSalaryStructureHead.SalaryStructureId.ToString()+ 
                    " and ( ValidFrom between #" + objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd")+ "# and #"+ objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd")+ "# or ValidTo Between #"+
                    objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd") + "# and #" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd") + "# or (ValidFrom < #" +
                    objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd") + "# and ValidTo > #" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd") + "#) )";
                int iCount = SmartOfficePayroll_ExecuteScalarInt(sSql);
                // Any overlapping row for the same SalaryHeadId and SalaryStructureId stops the
                // insert; rows of other heads or structures never count.
                if (iCount > 0)
                {
                    throw new Exception("this SalaryHead is already defined for this SalaryStructure., 18, 0");
                }                
                // Text fields pass through SqlEscape, and the two dates go in as 'yyyy-MM-dd'. The
                // other values use their default ToString, so a bool becomes True or False. The
                // column list and the value list must stay in the same order when either is
                // changed.
                sSql = " INSERT INTO PRoll_SalaryStructureHeads (SalaryHeadId, SalaryStructureId, CalcBasis, CalcType, FormulaId, LumpSum, PFPercentage, ESICPercentage, Remarks, TDSExemptionReferenceId,IsVolPFDependOn,IsPFDependOn,IsESICDependOn,IsPTDependOn,GratuityPercentage,IsGratuityDependOn,ValidFrom,ValidTo,IsFullyExempted,NonTaxableUpperLimit,IsArrearsApplicable,IsOnetimeTax,IsConsiderFutureTaxProjection,IsCarryForwardValueNextMonth,NonTaxableUpperLimitYearly,IsCalOnPayrollProcess , IsOpenComponent ,CalcWhilePayrollProcessOrder,IsCalculateBasicDaily,IsCalculateDAOnSlab,IsCalculateShiftAllowance,IsCalculateOTCalculation,IsconsiderForOTCalc,IsLWFDependOn) Values (" +
                objSalaryStructureHead.SalaryHeadId.ToString() + ", " + objSalaryStructureHead.SalaryStructureId.ToString() + ", '" + SqlEscape(objSalaryStructureHead.CalcBasis) + "', '" + SqlEscape(objSalaryStructureHead.CalcType) + "', " + objSalaryStructureHead.FormulaId.ToString() + ", "
                + objSalaryStructureHead.LumpSum.ToString() + ", " + objSalaryStructureHead.PFPercentage.ToString() + ", " + objSalaryStructureHead.ESICPercentage.ToString() + ", '" + SqlEscape(objSalaryStructureHead.Remarks) + "', " + objSalaryStructureHead.TDSExemptionReferenceId.ToString() + "," +
                objSalaryStructureHead.IsVolPFDependOn.ToString() + "," +objSalaryStructureHead.IsPFDependOn.ToString() + ","+objSalaryStructureHead.IsESICDependOn.ToString() + "," + objSalaryStructureHead.IsPTDependOn.ToString() + "," + objSalaryStructureHead.GratuityPercentage.ToString()+
                "," + objSalaryStructureHead.IsGratuityDependOn.ToString()+",'"+ objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd")+ "','" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd")+
                "'," + objSalaryStructureHead.IsFullyExempted.ToString() + "," + objSalaryStructureHead.NonTaxableUpperLimit.ToString() + "," + objSalaryStructureHead.IsArrearsApplicable.ToString() + ", " + objSalaryStructureHead.IsOnetimeTax.ToString() +
                "," + objSalaryStructureHead.IsConsiderFutureTaxProjection.ToString() + "," + objSalaryStructureHead.IsCarryForwardValueNextMonth.ToString() + "," + objSalaryStructureHead.NonTaxableUpperLimitYearly.ToString() +
                ",'" + objSalaryStructureHead.IsCalOnPayrollProcess.ToString() + "' , '" + objSalaryStructureHead.IsOpenComponent.ToString() + "','" + objSalaryStructureHead.CalcWhilePayrollProcessOrder.ToString() + 
                "', '"+objSalaryStructureHead.IsCalculateBasicDaily.ToString() + "','"+ objSalaryStructureHead.IsCalculateDAOnSlab.ToString() + "','"+ objSalaryStructureHead.IsCalculateShiftAllowance.ToString()+ 
                "','"+ objSalaryStructureHead.IsCalculateOTCalculation.ToString()+ "','"+ objSalaryStructureHead.IsconsiderForOTCalc.ToString()+ "',"+ objSalaryStructureHead.IsLWFDependOn.ToString()+ ")";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
            }
            finally
            {
                // Runs even when the overlap exception is thrown, so the connection opened above
                // is always closed.
                CloseConnection();
            }

        }
        /// <summary>
        /// Counts the structure's rows that are not open components, whose period contains the
        /// ValidFrom argument, and whose ValidTo is on or after the ValidTo argument. For example,
        /// with '2024-04-01' and '2024-04-30', a row 2024-01-01..3000-01-01 counts, while a row
        /// ending 2024-04-15 does not.
        /// </summary>
        public int GetTotalActiveSalaryheadsBySalaryHeadId(int SalaryStructureId,string ValidFrom,string ValidTo)
        {
            int idynfinYear = CommonFunction.GetCurrentFinancialYear();
            string Begindate = CommonFunction.GetFinancialYearBeginDateByYear(idynfinYear);
            string Enddate = CommonFunction.GetFinancialYearEndDateByYear(idynfinYear);
            // Both date arguments are embedded as quoted text after SqlEscape, without SqlDate, so
            // they reach the database in whatever form the caller supplied.
            string sSql = string.Format("select count(*) from PRoll_SalaryStructureHeads" +
                   "    where  IsOpenComponent!=1 and SalaryStructureId={0} and '{1}' between ValidFrom and ValidTo and ValidTo>='{2}'",
                   SalaryStructureId, SqlEscape(ValidFrom), SqlEscape(ValidTo));
            return SmartOfficePayroll_ExecuteScalarInt(sSql);
        }
        /// <summary>
        /// Runs three independent statements. The first turns a NULL IsCalOnPayrollProcess into 0.
        /// The second removes theoretical earning-rate rows whose salary head is not an earning
        /// (IsEarning=0). The third removes theoretical deduction-rate rows whose head is an
        /// earning (IsEarning=1).
        /// </summary>
        public void UpdateNullForIsCalOnPayrollProcess()
        {
            string sSql = "Update PRoll_SalaryStructureHeads set IsCalOnPayrollProcess=0 where IsCalOnPayrollProcess is null";
            SmartOfficePayroll_ExecuteNonQuery(sSql);
            sSql = "delete from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId in(select SalaryHeadId from PRoll_SalaryHeads where IsEarning=0)";
            SmartOfficePayroll_ExecuteNonQuery(sSql);
            sSql = "delete from PRoll_EmployeeTheoriticalFixedDeductionRates where SalaryHeadId in(select SalaryHeadId from PRoll_SalaryHeads where IsEarning=1)";
            SmartOfficePayroll_ExecuteNonQuery(sSql);
        }
        /// <summary>
        /// Updates one row, identified by SalaryStructureHeadsId, after the same overlap check as
        /// the insert.
        /// </summary>
        public void UpdateSalaryStructureHead(SalaryStructureHead objSalaryStructureHead)
        {
            try
            {
                OpenConnection();
                // SalaryStructureHeadsId<> leaves the row being edited out of the overlap count,
                // so keeping or shrinking its own period doesn't conflict with itself.
                string sSql = "SELECT COUNT(*) FROM PRoll_SalaryStructureHeads where SalaryHeadId=" + objSalaryStructureHead.SalaryHeadId.ToString() + " and SalaryStructureId=" + objSalaryStructureHead.SalaryStructureId.ToString() + " and SalaryStructureHeadsId<>" + objSalaryStructureHead.SalaryStructureHeadsId.ToString() + " and ( ValidFrom between #" + objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd") + "# and #" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd") + "# or ValidTo Between #" +
                    objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd") + "# and #" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd") + "# or (ValidFrom < #" +
                    objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd") + "# and ValidTo > #" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd") + "#) )";
                int iCount = SmartOfficePayroll_ExecuteScalarInt(sSql);
                if (iCount > 0)
                {
                    throw new Exception("this SalaryHead is already defined for this SalaryStructure., 18, 0");
                }
                // Rewrites every editable column of the row. Most values are written as quoted
                // text, while TDSExemptionReferenceId and IsLWFDependOn are written bare. The
                // WHERE on SalaryStructureHeadsId limits the change to that single row.
                sSql = "UPDATE PRoll_SalaryStructureHeads SET SalaryHeadId = " + objSalaryStructureHead.SalaryHeadId.ToString()
                    + ", SalaryStructureId=" + objSalaryStructureHead.SalaryStructureId.ToString() + ", CalcBasis='" + SqlEscape(objSalaryStructureHead.CalcBasis) + "', CalcType='" + SqlEscape(objSalaryStructureHead.CalcType)
                    + "', FormulaId='" + objSalaryStructureHead.FormulaId.ToString() + "', LumpSum='" + objSalaryStructureHead.LumpSum.ToString() + "', PFPercentage='" + objSalaryStructureHead.PFPercentage.ToString()
                    + "', ESICPercentage='" + objSalaryStructureHead.ESICPercentage.ToString() + "', Remarks='" + SqlEscape(objSalaryStructureHead.Remarks) + "', TDSExemptionReferenceId=" + objSalaryStructureHead.TDSExemptionReferenceId.ToString() +
                    ",IsVolPFDependOn='" + objSalaryStructureHead.IsVolPFDependOn.ToString() +
                    "',IsPFDependOn='" + objSalaryStructureHead.IsPFDependOn.ToString() +
                    "',IsESICDependOn='" + objSalaryStructureHead.IsESICDependOn.ToString() +
                    "',IsPTDependOn='" + objSalaryStructureHead.IsPTDependOn.ToString() +
                    "',GratuityPercentage='" + objSalaryStructureHead.GratuityPercentage.ToString() +
                    "',IsGratuityDependOn='" + objSalaryStructureHead.IsGratuityDependOn.ToString() +
                    "',ValidFrom='" + objSalaryStructureHead.ValidFrom.ToString("yyyy-MM-dd") +
                    "',ValidTo='" + objSalaryStructureHead.ValidTo.ToString("yyyy-MM-dd") +
                    "',IsFullyExempted='" + objSalaryStructureHead.IsFullyExempted.ToString() +
                    "',  NonTaxableUpperLimit='" + objSalaryStructureHead.NonTaxableUpperLimit.ToString() +
                    "',IsArrearsApplicable='" + objSalaryStructureHead.IsArrearsApplicable.ToString() +
                    "',IsOnetimeTax='" + objSalaryStructureHead.IsOnetimeTax.ToString() +
                    "',IsConsiderFutureTaxProjection='" + objSalaryStructureHead.IsConsiderFutureTaxProjection.ToString() +
                    "',IsCarryForwardValueNextMonth='" + objSalaryStructureHead.IsCarryForwardValueNextMonth.ToString() +
                    "',NonTaxableUpperLimitYearly='" + objSalaryStructureHead.NonTaxableUpperLimitYearly.ToString()+
                    "',IsCalOnPayrollProcess='" + objSalaryStructureHead.IsCalOnPayrollProcess.ToString() + "' , IsOpenComponent = '" + objSalaryStructureHead.IsOpenComponent.ToString() + "',CalcWhilePayrollProcessOrder='" + objSalaryStructureHead.CalcWhilePayrollProcessOrder.ToString() + "',IsCalculateBasicDaily='" + objSalaryStructureHead.IsCalculateBasicDaily.ToString() +
                    "',IsCalculateDAOnSlab='" + objSalaryStructureHead.IsCalculateDAOnSlab.ToString() +"',IsCalculateShiftAllowance='" + objSalaryStructureHead.IsCalculateShiftAllowance.ToString() +"',IsCalculateOTCalculation='" + objSalaryStructureHead.IsCalculateOTCalculation.ToString() +
                    "',IsconsiderForOTCalc='" + objSalaryStructureHead.IsconsiderForOTCalc.ToString() +"',IsLWFDependOn="+ objSalaryStructureHead.IsLWFDependOn.ToString() + " WHERE  SalaryStructureHeadsId = " + objSalaryStructureHead.SalaryStructureHeadsId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Returns true when the structure has no Manual row for the head that covers the month.
        /// When such a row exists, it returns that row's IsCarryForwardValueNextMonth, taken from
        /// the row with the latest ValidFrom. For example, a Manual row with the flag 0 gives
        /// false, and a Formula-only head gives true.
        /// </summary>
        public bool IsManulAndNotCarryForward(string PayRollMonth, int SalaryHeadId, int SalaryStructureId)
        {
            PayRollMonth = SqlDate(PayRollMonth);
            string sSql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and CalcType='Manual' and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
            // A positive scalar means at least one Manual row covers the month; only then is the
            // second query run.
            if (SmartOfficePayroll_ExecuteScalarInt(sSql) > 0)
            {
                sSql = "Select Top 1 IsCarryForwardValueNextMonth from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and CalcType='Manual' and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
               return SmartOfficePayroll_ExecuteScalarBool(sSql);

            }
            else
                return true;

        }
        /// <summary>
        /// Tests whether any row for this head and structure covers the month. The answer is
        /// whatever ExecuteScalarBool makes of the selected constant 1, or of an empty result.
        /// </summary>
        public bool IsSalaryHeadValid(string PayRollMonth, int SalaryHeadId, int SalaryStructureId)
        {
            PayRollMonth = SqlDate(PayRollMonth);
            string sSql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
            return SmartOfficePayroll_ExecuteScalarBool(sSql);
           
        }
        /// <summary>
        /// Returns true only when a covering row for the head and structure has
        /// IsCalOnPayrollProcess=1. The ORDER BY doesn't change the answer, because any matching
        /// row yields 1.
        /// </summary>
        public bool IsCalculateWhilePayrollProcessChecked(string PayRollMonth, int SalaryHeadId, int SalaryStructureId)
        {
            PayRollMonth = SqlDate(PayRollMonth);
            bool result = false;
            string sSql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and IsCalOnPayrollProcess=1 and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
            if (SmartOfficePayroll_ExecuteScalarInt(sSql) > 0)
                result = true;
            else
                result = false;
            return result;
        }
        /// <summary>
        /// Same month-coverage test as above, but the row must have IsOpenComponent=1.
        /// </summary>
        public bool IsOpenComponent(string PayRollMonth, int SalaryHeadId, int SalaryStructureId)
        {
            PayRollMonth = SqlDate(PayRollMonth);
            bool result = false;
            string sSql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and IsOpenComponent=1 and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
            if (SmartOfficePayroll_ExecuteScalarInt(sSql) > 0)
                result = true;
            else
                result = false;
            return result;
        }
        /// <summary>
        /// Reads the head-level isfbp flag from proll_Salaryheads; neither the structure nor the
        /// month affects the answer.
        /// </summary>
        public bool IsFBPComponent(int SalaryHeadId)
        {
            
                string sSql = "select isfbp from proll_Salaryheads where SalaryheadId=" + SalaryHeadId.ToString()  ;
                return SmartOfficePayroll_ExecuteScalarBool(sSql);
            
        }
        /// <summary>
        /// Reads the head-level IsShowZeroValueInPayslip flag and converts it through
        /// ExecuteScalarBool.
        /// </summary>
        public bool IsShowZeroValueInPayslip(int SalaryHeadId)
        {

            string sSql = "select IsShowZeroValueInPayslip from proll_Salaryheads where SalaryheadId=" + SalaryHeadId.ToString();
            return SmartOfficePayroll_ExecuteScalarBool(sSql);

        }
        /// <summary>
        /// True when the head row exists with IsIncludeInCTCOnly=1. A missing head, or the flag set
        /// to 0, gives false.
        /// </summary>
        public bool IsIncludeInCTCOnlyComponent(int SalaryHeadId)
        {
            bool result = false;
            string sSql = "Select 1 from proll_Salaryheads where SalaryHeadId=" + SalaryHeadId.ToString() + " and IsIncludeInCTCOnly= 1";
            if (SmartOfficePayroll_ExecuteScalarInt(sSql) > 0)
                result = true;
            else
                result = false;
            return result;
        }
        /// <summary>
        /// True when a covering row for the head and structure has TDSExemptionReferenceId of 1 or
        /// less. The argument order is month, head, structure, unlike GetTDSRef.
        /// </summary>
        public bool IsTDSRefNone(string PayRollMonth, int SalaryHeadId, int SalaryStructureId)
        {
            PayRollMonth = SqlDate(PayRollMonth);
            bool result = false;
            string sSql = "Select 1 from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and TDSExemptionReferenceId<=1 and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
            if (SmartOfficePayroll_ExecuteScalarInt(sSql) > 0)
                result = true;
            else
                result = false;
            return result;
        }
        /// <summary>
        /// Returns the head id and name for each Manual row of the structure, mapped to SalaryHead
        /// by ConvertDataTable. There is no date filter or DISTINCT, so a head with several
        /// validity periods appears once per row.
        /// </summary>
        public List<SalaryHead> GetSalaryStructureHeadswithName(int SalaryStructureId)
        {
            DataTable tbl = new DataTable();
            List<SalaryHead> list = new List<SalaryHead>();
            try
            {
                OpenConnection();
                
                string sSql = "SELECT PRoll_SalaryStructureHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName FROM PRoll_SalaryHeads INNER JOIN PRoll_SalaryStructureHeads ON PRoll_SalaryHeads.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId where CalcType='Manual' and SalaryStructureId =" + SalaryStructureId.ToString();
                SmartOfficePayroll_FillDataTable(sSql, "", tbl, "");
                list = CommonFunction.ConvertDataTable<SalaryHead>(tbl);
            }
            finally
            {
                CloseConnection();

            }
            return list;
        }
        /// <summary>
        /// Returns the TDSExemptionReferenceId of the latest-ValidFrom row covering the month. The
        /// argument order is month, structure, head, so callers must not swap the two ids.
        /// </summary>
        public int GetTDSRef(string PayRollMonth, int SalaryStructureId, int SalaryHeadId)
        {
            PayRollMonth = SqlDate(PayRollMonth);
            int result = 0;
            string sSql = "Select top 1 TDSExemptionReferenceId from PRoll_SalaryStructureHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryStructureId=" + SalaryStructureId.ToString() + " and #" + PayRollMonth + "# between ValidFrom and ValidTo order by ValidFrom desc";
            result = SmartOfficePayroll_ExecuteScalarInt(sSql);
            return result;
            
        }
        /// <summary>
        /// Looks up the TDSRef text for the id. The == comparison is ordinal and case-sensitive, so
        /// only the exact text Tax-Prerequisite gives true, and a missing row gives false.
        /// </summary>
        public bool IsPreRequisiteComponent(int TDSREFId)
        {
            bool result = false;
            string sSql = "select TDSRef from proll_tdsref where TDSRefId=" + TDSREFId.ToString();
            string TDSRef = SmartOfficePayroll_ExecuteScalarString(sSql);
            if (TDSRef == "Tax-Prerequisite")
                result = true;
            else
                result = false;
            return result;
        }
        /// <summary>
        /// Loads one row into a SalaryStructureHead object. When no row matches, the defaults are
        /// returned as they are: id 0, PF 100, ESIC 100, future projection true and TDS reference
        /// 8. A SalaryStructureHeadsId of 0 tells the caller that nothing was found.
        /// </summary>
        public SalaryStructureHead GetSalaryStructureHeadDetails(int SalaryStructureHeadsId)
        {
            DataSet ds = new DataSet();
            SalaryStructureHead objHead = new SalaryStructureHead {SalaryStructureHeadsId = 0, PFPercentage = 100, ESICPercentage=100 , IsConsiderFutureTaxProjection=true,TDSExemptionReferenceId=8 };
            try
            {
                OpenConnection();
                string sSql = "SELECT * FROM  PRoll_SalaryStructureHeads WHERE (SalaryStructureHeadsId = " + SalaryStructureHeadsId.ToString() + ") ";
                SmartOfficePayroll_FillDataset(sSql, "", ds, "");
                
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Convert.ToInt16 throws OverflowException for values above 32767 and
                    // InvalidCastException for DBNull, so these id columns must be filled and
                    // within that range.
                    objHead.SalaryStructureHeadsId = Convert.ToInt16(ds.Tables[0].Rows[0]["SalaryStructureHeadsId"]);
                    objHead.SalaryHeadId = Convert.ToInt16(ds.Tables[0].Rows[0]["SalaryHeadId"]);
                    objHead.SalaryStructureId = Convert.ToInt16(ds.Tables[0].Rows[0]["SalaryStructureId"]);
                    objHead.TDSExemptionReferenceId = Convert.ToInt16(ds.Tables[0].Rows[0]["TDSExemptionReferenceId"]);
                    // Convert.ToString turns a DBNull into an empty string, so missing text
                    // columns come back as "" rather than null.
                    objHead.CalcBasis = Convert.ToString(ds.Tables[0].Rows[0]["CalcBasis"]);
                    objHead.CalcType = Convert.ToString(ds.Tables[0].Rows[0]["CalcType"]);
                    objHead.FormulaId = Convert.ToInt16(ds.Tables[0].Rows[0]["FormulaId"]);
                    objHead.Remarks = Convert.ToString(ds.Tables[0].Rows[0]["Remarks"]);
                    objHead.LumpSum = Convert.ToDecimal(ds.Tables[0].Rows[0]["LumpSum"]);
                    objHead.PFPercentage = Convert.ToDouble(ds.Tables[0].Rows[0]["PFPercentage"]);
                    objHead.ESICPercentage = Convert.ToDouble(ds.Tables[0].Rows[0]["ESICPercentage"]);
                    // A NULL ValidFrom becomes 1900-01-01 and a NULL ValidTo becomes 3000-01-01,
                    // so the object always carries a complete period.
                    objHead.ValidFrom = ds.Tables[0].Rows[0]["ValidFrom"]==DBNull.Value?Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["ValidFrom"]);
                    objHead.ValidTo = ds.Tables[0].Rows[0]["ValidTo"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["ValidTo"]);
                    // The display strings use the month abbreviation of the current culture, e.g.
                    // 2024-04-01 gives Apr-2024.
                    objHead.ValidFromStr = objHead.ValidFrom.ToString("MMM-yyyy");
                    objHead.ValidToStr = objHead.ValidTo.ToString("MMM-yyyy");
                    // Each flag reads as false when its column is NULL. This also replaces the
                    // true default of IsConsiderFutureTaxProjection once a row is found.
                    objHead.IsVolPFDependOn = ds.Tables[0].Rows[0]["IsVolPFDependOn"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsVolPFDependOn"]);
                    objHead.IsLWFDependOn = ds.Tables[0].Rows[0]["IsLWFDependOn"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsLWFDependOn"]);
                    objHead.IsPFDependOn = ds.Tables[0].Rows[0]["IsPFDependOn"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPFDependOn"]);
                    objHead.IsESICDependOn = ds.Tables[0].Rows[0]["IsESICDependOn"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsESICDependOn"]);
                    objHead.IsPTDependOn = ds.Tables[0].Rows[0]["IsPTDependOn"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPTDependOn"]);
                    objHead.IsFullyExempted = ds.Tables[0].Rows[0]["IsFullyExempted"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsFullyExempted"]);
                    objHead.IsArrearsApplicable = ds.Tables[0].Rows[0]["IsArrearsApplicable"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsArrearsApplicable"]);
                    // A NULL NonTaxableUpperLimit becomes 0; otherwise the column is read as a
                    // decimal.
                    objHead.NonTaxableUpperLimit = ds.Tables[0].Rows[0]["NonTaxableUpperLimit"] == DBNull.Value ? 0 : Convert.ToDecimal(ds.Tables[0].Rows[0]["NonTaxableUpperLimit"]);
                    objHead.IsGratuityDependOn = ds.Tables[0].Rows[0]["IsGratuityDependOn"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsGratuityDependOn"]);
                    objHead.GratuityPercentage = ds.Tables[0].Rows[0]["GratuityPercentage"] == DBNull.Value ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0]["GratuityPercentage"]);
                    objHead.IsOnetimeTax = ds.Tables[0].Rows[0]["IsOnetimeTax"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOnetimeTax"]);
                    objHead.IsConsiderFutureTaxProjection = ds.Tables[0].Rows[0]["IsConsiderFutureTaxProjection"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsConsiderFutureTaxProjection"]);
                    objHead.IsCarryForwardValueNextMonth= ds.Tables[0].Rows[0]["IsCarryForwardValueNextMonth"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCarryForwardValueNextMonth"]);
                    // NonTaxableUpperLimitYearly is read through Convert.ToBoolean, matching how
                    // it is written by the insert and the update.
                    objHead.NonTaxableUpperLimitYearly= ds.Tables[0].Rows[0]["NonTaxableUpperLimitYearly"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["NonTaxableUpperLimitYearly"]);
                    objHead.IsCalOnPayrollProcess = ds.Tables[0].Rows[0]["IsCalOnPayrollProcess"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalOnPayrollProcess"]);
                    objHead.IsOpenComponent = ds.Tables[0].Rows[0]["IsOpenComponent"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOpenComponent"]);
                    objHead.CalcWhilePayrollProcessOrder = ds.Tables[0].Rows[0]["CalcWhilePayrollProcessOrder"] != DBNull.Value? Convert.ToInt16(ds.Tables[0].Rows[0]["CalcWhilePayrollProcessOrder"]):0;
                    objHead.IsCalculateBasicDaily = ds.Tables[0].Rows[0]["IsCalculateBasicDaily"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateBasicDaily"]) : false;
                    objHead.IsCalculateDAOnSlab = ds.Tables[0].Rows[0]["IsCalculateDAOnSlab"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateDAOnSlab"]) : false; 
                    objHead.IsCalculateShiftAllowance = ds.Tables[0].Rows[0]["IsCalculateShiftAllowance"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateShiftAllowance"]) : false; 
                    objHead.IsCalculateOTCalculation = ds.Tables[0].Rows[0]["IsCalculateOTCalculation"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateOTCalculation"]) : false; 
                    objHead.IsconsiderForOTCalc = ds.Tables[0].Rows[0]["IsconsiderForOTCalc"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsconsiderForOTCalc"]) : false;
                    // SELECT * must return IsBonus and IsExGratia; the row indexer throws
                    // ArgumentException for a column name the table doesn't have.
                    objHead.IsBonus = ds.Tables[0].Rows[0]["IsBonus"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsBonus"]) : false;
                    objHead.IsExGratia = ds.Tables[0].Rows[0]["IsExGratia"] != DBNull.Value ? Convert.ToBoolean(ds.Tables[0].Rows[0]["IsExGratia"]) : false;
                }
            }
            finally
            {
                // By this point every value has been copied into objHead, so disposing the DataSet
                // leaves the returned object intact.
                ds.Dispose();
                CloseConnection();
            }
            return objHead;
        }

        /// <summary>
        /// Lists every row of the structure across all validity periods, joined to its formula,
        /// head and structure names. The LEFT JOIN keeps heads that have no formula, with null
        /// formula columns. The INNER JOINs drop rows whose head or structure record is missing.
        /// </summary>
        public List<SalaryStructureHead> GetSalaryStructureHeads(int SalaryStructureId)
        {
            DataSet ds = new DataSet();
            List<SalaryStructureHead> list = new List<SalaryStructureHead>();
            try
            {
                OpenConnection();
                // SalaryHeadAmount is the LumpSum only when FormulaId is 0, and NULL otherwise.
                // For example, FormulaId 0 with LumpSum 1500 gives 1500, while FormulaId 3 gives
                // NULL.
                string sSql = "SELECT IsOpenComponent,IsCalOnPayrollProcess,SalaryStructureHeadsId,PRoll_SalaryStructureHeads.SalaryHeadId,PRoll_SalaryStructureHeads.SalaryStructureId,ValidFrom,ValidTo, CalcBasis, CalcType,PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage,"
                     + "ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId, FormulaName,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,(case PRoll_SalaryStructureHeads.FormulaId when 0 then PRoll_SalaryStructureHeads.LumpSum else null end) SalaryHeadAmount FROM PRoll_SalaryStructureHeads"+ 
                     " left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN "
                     + " PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId  WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " ";
                SmartOfficePayroll_FillDataset(sSql, "", ds, "");
                // ConvertDataTable builds the list before the finally disposes the DataSet.
                list = CommonFunction.ConvertDataTable<SalaryStructureHead>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return list;
        }
        /// <summary>
        /// Runs almost the same join as GetSalaryStructureHeads, with the joins in parentheses.
        /// SalaryHeadAmount is always LumpSum here, whatever the FormulaId, and the IsOpenComponent
        /// and IsCalOnPayrollProcess columns are not selected.
        /// </summary>
        public DataTable GetSalaryStructureHeadsDataTable(int SalaryStructureId)
        {
            DataSet ds = new DataSet();
            List<SalaryStructureHead> list = new List<SalaryStructureHead>();
            try
            {
                OpenConnection();
                string sSql = "SELECT SalaryStructureHeadsId,PRoll_SalaryStructureHeads.SalaryHeadId,PRoll_SalaryStructureHeads.SalaryStructureId,ValidFrom,ValidTo, CalcBasis, CalcType,PRoll_SalaryStructureHeads.FormulaId, LumpSum, PFPercentage,"
                     + "ESICPercentage, PRoll_SalaryStructureHeads.TDSExemptionReferenceId, FormulaName,Expression, SalaryStructureName, SalaryHeadName,SalaryHeadPrintName,IsEarning,IsStatuory,IsCalcField,IsVariable,IsFBP,LumpSum as SalaryHeadAmount FROM ((PRoll_SalaryStructureHeads"+
                     " left JOIN PRoll_Formula ON PRoll_SalaryStructureHeads.FormulaId = PRoll_Formula.FormulaId) INNER JOIN PRoll_SalaryHeads ON PRoll_SalaryStructureHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN "
                     + " PRoll_SalaryStructure ON PRoll_SalaryStructureHeads.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId  WHERE PRoll_SalaryStructureHeads.SalaryStructureId=" + SalaryStructureId.ToString() + " ";
                SmartOfficePayroll_FillDataset(sSql, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// Deletes one structure-head row after guards that run in this order: locked month, use in
        /// a formula, paid earnings. Any failed guard throws, and nothing is deleted.
        /// </summary>
        public void DeleteSalaryStructureHead(int SalaryStructureHeadsId)
        {
            bool Flg = false;
            try
            {
                OpenConnection();

                string sSql = "select ValidFrom from PRoll_SalaryStructureHeads WHERE SalaryStructureHeadsId = " + SalaryStructureHeadsId.ToString();
                DateTime ValidFrom = SmartOfficePayroll_ExecuteScalarDateTime(sSql);
                // Refuses when the row's ValidFrom month, or any later month, is
                // attendance-locked.
                Flg = udf_IsAnyMonthIsLocked(ValidFrom);
                if (Flg)
                {
                    throw new Exception("payroll has been locked for this Month., 18, 0");
                }
                sSql = "select SalaryHeadId FROM  PRoll_SalaryStructureHeads WHERE SalaryStructureHeadsId = " + SalaryStructureHeadsId.ToString() + " ";
                int iSalaryHeadId = SmartOfficePayroll_ExecuteScalarInt(sSql);


                sSql = "select SalaryHeadName FROM PRoll_SalaryHeads WHERE  SalaryHeadId = " + iSalaryHeadId.ToString() + "  ";
                string SalaryName = Convert.ToString(SmartOfficePayroll_ExecuteScalar(sSql));

                sSql = "select COUNT(*) FROM PRoll_SalaryStructureHeads WHERE  SalaryHeadId = " + iSalaryHeadId.ToString() + "  ";
                // Holds the number of rows, across all structures, that use this salary head.
                int iSalaryStructureId = SmartOfficePayroll_ExecuteScalarInt(sSql);

                // LIKE '%name%' matches any Component text that contains the head name anywhere,
                // so the name Basic matches a Component such as Basic*0.4.
                sSql = "select COUNT(*) from PRoll_SalaryStructureHeads inner join PRoll_Formula on PRoll_SalaryStructureHeads.FormulaId=PRoll_Formula.FormulaId where Component like '%'+ '"
                    + SqlEscape(SalaryName) + "' +'%'";

                int iFormula = SmartOfficePayroll_ExecuteScalarInt(sSql);
                if (iFormula > 0)
                {
                    // A head used in a formula is refused only when this is its single row
                    // anywhere. If the head has another row, in this or another structure, the
                    // deletion goes ahead.
                    if (iSalaryStructureId == 1)
                    {
                        throw new Exception("Salary Head cannot be deleted; it is used in Formula of other salary head., 18, 0");
                    }
                }

                // Check Salary Head for Component Whether is Paid anytime  then It Won't be Deleted
                sSql = "select COUNT(*) from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadId=" + iSalaryHeadId.ToString();
                // Any earnings row ever recorded for the head, in any month and for any employee,
                // blocks the deletion.
                int ipaid = SmartOfficePayroll_ExecuteScalarInt(sSql);
                if (ipaid > 0)
                {
                    throw new Exception("Salary Head cannot be deleted; since any of the month salary has already been paid for that component., 18, 0");
                }

                // Only the row with this SalaryStructureHeadsId is removed; other periods of the
                // same head remain.
                sSql = "DELETE FROM PRoll_SalaryStructureHeads  WHERE  SalaryStructureHeadsId = " + SalaryStructureHeadsId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(sSql);
            }
            finally
            {
                CloseConnection();

            }
        }
        /// <summary>
        /// True when any PRoll_Month row on or after the given date has IsAttendanceLocked set. For
        /// example, with April passed and only May locked, the result is still true. No connection
        /// is opened here, so the caller's connection handling applies.
        /// </summary>
        public bool udf_IsAnyMonthIsLocked(DateTime PayrollMonth)
        {
            bool Flg = false;
            string sSql = "select COUNT(*) from PRoll_Month where PayrollMonth>= #" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsAttendanceLocked=true";
            int iCount = SmartOfficePayroll_ExecuteScalarInt(sSql);
            if (iCount > 0)
            {
                Flg = true;
            }
            return Flg;
        }
        /// <summary>
        /// Returns the SalaryHeadId from the latest-ValidFrom row, which is the same id that was
        /// passed in, or 0 when the structure has no such head. In effect it works as an existence
        /// test.
        /// </summary>
        public int GetSalaryHeadIdBySalaryStructureId(int SalaryStructureId,int SalaryHeadId)
        {
            int iId = 0;
            string sSql = "select top 1 SalaryHeadId from PRoll_SalaryStructureHeads where SalaryStructureId="+ SalaryStructureId.ToString()+" and SalaryHeadId="+ SalaryHeadId.ToString()+" order by ValidFrom desc";
            Object objIdExists = SmartOfficePayroll_ExecuteScalar(sSql);
            // A null scalar, meaning no row, leaves iId at 0. Convert.ToInt16 limits the id to
            // 32767.
            if (objIdExists != null) iId = Convert.ToInt16(objIdExists);
            return iId;
        }
        /// <summary>
        /// Unlike the month-based lookups, no payroll month is considered here. No row, or a NULL
        /// value, returns 0. For a decimal or double value, Convert.ToInt32 rounds to the nearest
        /// whole number with halves going to the even one, so 1250.75 gives 1251 and 1250.5 gives
        /// 1250.
        /// </summary>
        public int GetNonTaxableUpperLimit(int SalaryStructureId, int SalaryHeadId)
        {
            int iAmt = 0;
            string sSql = "select top 1 NonTaxableUpperLimit  from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " order by ValidFrom desc";
            Object objIdExists = SmartOfficePayroll_ExecuteScalar(sSql);
            // Takes the limit from the row with the latest ValidFrom, whatever the current date.
            // A DBNull value yields 0, and Convert.ToInt32 drops any fractional part.
            if (objIdExists != null && objIdExists != DBNull.Value) iAmt = Convert.ToInt32(objIdExists);
            return iAmt;
        }
    }
}
