/*
 * Builds the typed report tables for one employee's income tax computation sheet over a range of
 * months. EmployeeITcomputation_Click first adjusts the employee's dates and clamps the range,
 * then reads 24 tables from the supplied DataSet by position. It walks month by month from
 * BeginMonth to EndMonth for each earning head, each additional earning, each statutory deduction
 * and each exempted head, and fills per-month columns named after the month abbreviation. Months
 * with posted payroll rows use actual amounts, while later months are projected from the last
 * found month, FBP records, proofs or recalculated PF, PT and ESI. The result list holds thirteen
 * tables in a fixed order that callers read by position.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        public List<DataTable> EmployeeITcomputation_Click(DataSet objDataSet, DateTime BeginMonth, DateTime EndMonth, Employee objEmployee, bool CheckProofSubmission, string TaxableYear)
        {
            // A resigned employee's leaving date is taken from DOR, so the range clamp below uses
            // the resignation month. The employee's dates are changed here and again below, and
            // every later step reads the adjusted values.
            if (objEmployee.Status == "Resigned") objEmployee.TentativeLeavingDate = objEmployee.DOR;

            EmployeeManagement objEmployeeTemp = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

            // TaxableYear must parse as a 16-bit number, since Convert.ToInt16 throws on
            // non-numeric text. The same value later builds the April-to-March proof window.
            // OptedNew sets the sheet's regime label, and in the exemption pass it drops every
            // head except head 14 and the gratuity head.
            var OptedNew = objEmployeeTemp.IsOptedForNewRegime(objEmployee.EmployeeId, Convert.ToInt16(TaxableYear));

            SalaryHeadManagement _mstSalaryHeadCtrl = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            // These two ids steer the earning pass. The arrear head is never listed on its own,
            // because arrears are added into each head's month through the arrear table. The leave
            // encashment head is added to the head list even when the salary structure lacks it.
            int LeaveEncashmentSalaryHeadId = _mstSalaryHeadCtrl.GetLeaveEncashmentSalaryHeadId();
            int ArrearSalaryHeadId = _mstSalaryHeadCtrl.GetArrearSalaryHeadId();

            List<DataTable> functionReturnValue = new List<DataTable>();

            CompanyManagement _companyCtrl = new CompanyManagement(_tenantDbContext, objSessionSystemUser);
            // Company details supply the PF, PT and ESI group ids used when deductions are
            // recalculated for months with no posted deduction row.
            Company objCompany = _companyCtrl.GetCompanyDetails(objEmployee.CompanyId);

            // Computed with the month interval between DOB and today, not from the payroll range.
            // Its only consumer is the PF and voluntary PF recalculation in the deduction pass.
            int Age = CommonFunction.DateDiff_int(DateInterval.Month, objEmployee.DOB.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));

            // Both dates are moved to the first of their month. The month loops below compare and
            // step on first-of-month values, and table lookups use "yyyy-MM-dd" strings, so the
            // day must be 01. TentativeLeavingDate is moved only when it has a value; line 17
            // supplies one for resigned employees.
            if (objEmployee.TentativeLeavingDate.HasValue) objEmployee.TentativeLeavingDate = Convert.ToDateTime(objEmployee.TentativeLeavingDate.Value.ToString("yyyy-MM") + "-01");
            objEmployee.DOR = Convert.ToDateTime(objEmployee.DOR.ToString("yyyy-MM") + "-01");

            DateTime TaxComputedLastMonth;
            string cmd;
            // Latest month for which a tax computation row exists for this employee. It acts as a
            // boundary: months up to it count as already computed and are kept even outside the
            // employee's salary dates, while months after it are projected or skipped.
            cmd = "select top 1 payrollMonth from PRoll_EmployeeTaxComputation where employeeid=" + objEmployee.EmployeeId + " order by payrollmonth desc";
            TaxComputedLastMonth = SmartOfficePayroll_ExecuteScalarDateTime(cmd);

            // Clamps EndMonth to the leaving month when that month falls inside the range. With no
            // TentativeLeavingDate the lifted nullable comparisons are false, so only the DOR
            // branch can apply. Example: a range from April to the next March with a leaving month
            // of October gives EndMonth October. If tax was already computed through December, the
            // end moves back out to December so that the computed months still appear.
            if (EndMonth >= objEmployee.TentativeLeavingDate && BeginMonth <= objEmployee.TentativeLeavingDate)
            {
                EndMonth = objEmployee.TentativeLeavingDate.Value;
                if (TaxComputedLastMonth > EndMonth) EndMonth = Convert.ToDateTime(TaxComputedLastMonth.ToString("yyyy-MM") + "-01");
            }
            else if (EndMonth >= objEmployee.DOR && BeginMonth <= objEmployee.DOR)
            {
                // Same clamp for DOR, reached only when no leaving date falls in the range. Here
                // too a later last tax-computed month pushes the end back out.
                EndMonth = objEmployee.DOR;
                if (TaxComputedLastMonth > EndMonth) EndMonth = Convert.ToDateTime(TaxComputedLastMonth.ToString("yyyy-MM") + "-01");
            }

            DataTable dtEmployeeTaxComputation;
            DataTable dtOtherIncome;
            DataTable dtEarnings;
            DataTable dtDeductions;
            DataTable dtEarningsHeadsMonthWise;
            DataTable dtEarningsAdditionals;
            DataTable dtPreviousEmployerIncome;
            DataTable dtExemptions;
            DataTable dtDeclaration;
            DataTable dtDeclarationSection24;
            DataTable dtHRACalculation;
            DataTable dtMonthlyHRACalculation;
            DataTable dtSalaryHeadMonthWTDS;
            DataTable dtSalaryHeadAmountJoinedMonth;
            DataTable dtEarningsHeadsMonthWiseWithZeroSalary;
            DataTable dtAdditionalEarningsHeadsMonthWise;
            DataTable dtAdditionalEarningsHeadsMonthWiseWithZeroSalary;
            DataTable dtAdditionalEarningsMonthWise;
            DataTable dtFBPProofSubmitted;
            DataTable dtFBPCheckMonth;
            DataTable dtEarningsConsolidated;
            DataTable dtArrearAmountMonthWise;
            DataTable dtTDSSlabRateInformation;
            DataTable dtTDSSurchargeInformation;
            DataTable dtSalaryHeadMonthWTDSWithFBP;

            // The DataSet is read by position, so it must contain at least 24 tables in exactly
            // this order. A shorter set throws, and a reordered one makes the column lookups below
            // fail or read the wrong data.
            dtEmployeeTaxComputation = objDataSet.Tables[0];
            dtOtherIncome = objDataSet.Tables[1];
            dtEarningsHeadsMonthWise = objDataSet.Tables[2];
            dtEarningsHeadsMonthWiseWithZeroSalary = objDataSet.Tables[3];
            dtDeductions = objDataSet.Tables[4];
            dtEarningsConsolidated = objDataSet.Tables[5];
            dtPreviousEmployerIncome = objDataSet.Tables[6];
            dtHRACalculation = objDataSet.Tables[7];
            dtDeclaration = objDataSet.Tables[8];
            dtDeclarationSection24 = objDataSet.Tables[9];
            dtExemptions = objDataSet.Tables[10];
            dtEarnings = objDataSet.Tables[11];
            dtFBPProofSubmitted = objDataSet.Tables[12];
            dtAdditionalEarningsHeadsMonthWise = objDataSet.Tables[13];
            dtAdditionalEarningsHeadsMonthWiseWithZeroSalary = objDataSet.Tables[14];
            dtAdditionalEarningsMonthWise = objDataSet.Tables[15];
            dtEarningsAdditionals = objDataSet.Tables[16];
            dtFBPCheckMonth = objDataSet.Tables[17];
            dtSalaryHeadMonthWTDS = objDataSet.Tables[18];
            dtArrearAmountMonthWise = objDataSet.Tables[19];
            dtSalaryHeadAmountJoinedMonth = objDataSet.Tables[20];
            dtMonthlyHRACalculation = objDataSet.Tables[21];
            dtTDSSlabRateInformation = objDataSet.Tables[22];
            dtTDSSurchargeInformation = objDataSet.Tables[23];
            // Unlike the other inputs, this table comes from the salary structure for the clamped
            // range. Its distinct SalaryHeadId values decide which regular earning heads appear on
            // the sheet.
            dtSalaryHeadMonthWTDSWithFBP = objEmployeeTemp.GetSalaryStructureHeadsBetweenMonthDataTable(objEmployee.SalaryStructureId, BeginMonth.ToString("yyyy-MM-dd"), BeginMonth.ToString("yyyy-MM-dd"), EndMonth.ToString("yyyy-MM-dd"), true);

            // Read from the first row, so Tables[17] must hold at least one row or Rows[0] throws.
            // A null value falls back to "3".
            string FBPCheckMonth = dtFBPCheckMonth.Rows[0]["FBPCheckMonth"] == DBNull.Value ? "3" : dtFBPCheckMonth.Rows[0]["FBPCheckMonth"].ToString();

            // Keeps the value from the last tax computation row read below, and is then copied
            // onto every declaration row.
            decimal decSection80DTotalDeducitibleAmount = 0;

            Payroll.EmployeeITcomputationsheetDataTable dtEmployeeITcomputationsheet = new Payroll.EmployeeITcomputationsheetDataTable();

            // Each tax computation row becomes one sheet row. Columns wrapped in a DBNull check
            // default to 0. The rest must hold values, because Convert.ToDecimal and
            // Convert.ToDateTime throw InvalidCastException on DBNull.
            foreach (DataRow dr in dtEmployeeTaxComputation.Rows)
            {
                Payroll.EmployeeITcomputationsheetRow objEmployeeITcomputationsheetRow = dtEmployeeITcomputationsheet.NewEmployeeITcomputationsheetRow();

                objEmployeeITcomputationsheetRow.EmployeeId = Convert.ToString(dr["EmployeeId"]);
                objEmployeeITcomputationsheetRow.EmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                objEmployeeITcomputationsheetRow.EmployeeName = Convert.ToString(dr["EmployeeName"]);
                objEmployeeITcomputationsheetRow.TaxRegime = OptedNew ? "New" : "Old";
                objEmployeeITcomputationsheetRow.Designation = Convert.ToString(dr["Designation"]);
                objEmployeeITcomputationsheetRow.PANNo = Convert.ToString(dr["PANNo"]);
                objEmployeeITcomputationsheetRow.Gender = Convert.ToString(dr["Gender"]);
                // Dates become display strings of day, abbreviated month and four-digit year, with
                // month names taken from the current culture.
                objEmployeeITcomputationsheetRow.DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("dd-MMM-yyyy");
                objEmployeeITcomputationsheetRow.DOC = Convert.ToDateTime(dr["DOC"]).ToString("dd-MMM-yyyy"); 
                objEmployeeITcomputationsheetRow.DOB = Convert.ToDateTime(dr["DOB"]).ToString("dd-MMM-yyyy");
                objEmployeeITcomputationsheetRow.Location = Convert.ToString(dr["Location"]);
                objEmployeeITcomputationsheetRow.TotalEmploymentTax = Convert.ToDecimal(dr["TotalPTDeduction"]);
                objEmployeeITcomputationsheetRow.TaxableIncome = Convert.ToDecimal(dr["TaxableIncome"]);
                objEmployeeITcomputationsheetRow.TotalTaxRefundableAmount = dr["TotalTaxRefundableAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalTaxRefundableAmount"]);
                objEmployeeITcomputationsheetRow.CalculatedRawTax = Convert.ToDecimal(dr["CalculatedRawTax"]);
                objEmployeeITcomputationsheetRow.RebateAmount = Convert.ToDecimal(dr["RebateAmount"]);
                objEmployeeITcomputationsheetRow.TaxToBePaid = Convert.ToDecimal(dr["TaxToBePaid"]);
                objEmployeeITcomputationsheetRow.TaxToBePaidRawTax = Convert.ToDecimal(dr["TaxToBePaidRawTax"]);
                objEmployeeITcomputationsheetRow.TaxToBePaidSurcharge = Convert.ToDecimal(dr["TaxToBePaidSurcharge"]);
                objEmployeeITcomputationsheetRow.TaxToBePaidEduCess = Convert.ToDecimal(dr["TaxToBePaidEduCess"]);
                objEmployeeITcomputationsheetRow.TaxPaidTillDateRawTax = Convert.ToDecimal(dr["TaxPaidTillDateRawTax"]);
                objEmployeeITcomputationsheetRow.StanderedDeductionAmount = dr["StanderedDeductionAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["StanderedDeductionAmount"]);
                decSection80DTotalDeducitibleAmount = dr["Section80DTotalDeducitibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Section80DTotalDeducitibleAmount"]);
                objEmployeeITcomputationsheetRow.TaxPaidTillDateSurCharge = dr["TaxPaidTillDateSurCharge"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TaxPaidTillDateSurCharge"]);
                objEmployeeITcomputationsheetRow.TaxPaidTillDateEduCess = Convert.ToDecimal(dr["TaxPaidTillDateEduCess"]);
                objEmployeeITcomputationsheetRow.TaxPaidTillDateRawTaxPreviousEmployment = Convert.ToDecimal(dr["TaxPaidTillDateRawTaxPreviousEmployment"]);
                objEmployeeITcomputationsheetRow.TaxPaidTillDateEduCessPreEmployment = Convert.ToDecimal(dr["TaxPaidTillDateEducationCessPreEmployment"]);
                objEmployeeITcomputationsheetRow.TaxPaidTillDateSurChargePreEmployment = Convert.ToDecimal(dr["TaxPaidTillDateSurChargePreEmployment"]);
                objEmployeeITcomputationsheetRow.BalancePayableRawTax = Convert.ToDecimal(dr["BalancePayableRawTax"]);
                objEmployeeITcomputationsheetRow.GrossSalaryAandC = Convert.ToDecimal(dr["GrossSalaryAandC"]);
                objEmployeeITcomputationsheetRow.IncomeAfterExemptionDLessEPlusF = Convert.ToDecimal(dr["IncomeAfterExemptionDLessEPlusF"]);
                objEmployeeITcomputationsheetRow.IncomeAfterGLessH = Convert.ToDecimal(dr["IncomeAfterGLessH"]);
                objEmployeeITcomputationsheetRow.IncomeAfterIPlusJ = Convert.ToDecimal(dr["IncomeAfterIPlusJ"]);
                objEmployeeITcomputationsheetRow.OtherIncomeTotal = Convert.ToDecimal(dr["OtherIncomeTotal"]);
                objEmployeeITcomputationsheetRow.TotalIncomePreviousEmployment = dr["TotalIncomePreviousEmployment"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalIncomePreviousEmployment"]);
                objEmployeeITcomputationsheetRow.TotalPFPreviousEmployment = dr["TotalPFPreviousEmployment"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalPFPreviousEmployment"]);
                objEmployeeITcomputationsheetRow.TotalPTPreviousEmployment = dr["TotalPTPreviousEmployment"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalPTPreviousEmployment"]);

                dtEmployeeITcomputationsheet.AddEmployeeITcomputationsheetRow(objEmployeeITcomputationsheetRow);
            }

            Payroll.EmployeeITcomputationOtherIncomeDataTable dtEmployeeITcomputationOtherIncome = new Payroll.EmployeeITcomputationOtherIncomeDataTable();

            int i = 0;
            // Every source row produces two output rows, one for slot 1 and one for slot 2 of the
            // other income columns, so two source rows give four rows. Both amount columns must be
            // non-null.
            foreach (DataRow dr in dtOtherIncome.Rows)
            {
                i++;

                Payroll.EmployeeITcomputationOtherIncomeRow objEmployeeITcomputationOtherIncomeRow = dtEmployeeITcomputationOtherIncome.NewEmployeeITcomputationOtherIncomeRow();
                objEmployeeITcomputationOtherIncomeRow.OtherIncomeName = Convert.ToString(dr["OtherIncome1Name"]);
                objEmployeeITcomputationOtherIncomeRow.OtherIncomeAmount = Convert.ToDecimal(dr["OtherIncome1"]);
                dtEmployeeITcomputationOtherIncome.AddEmployeeITcomputationOtherIncomeRow(objEmployeeITcomputationOtherIncomeRow);
                objEmployeeITcomputationOtherIncomeRow = dtEmployeeITcomputationOtherIncome.NewEmployeeITcomputationOtherIncomeRow();
                objEmployeeITcomputationOtherIncomeRow.OtherIncomeName = Convert.ToString(dr["OtherIncome2Name"]);
                objEmployeeITcomputationOtherIncomeRow.OtherIncomeAmount = Convert.ToDecimal(dr["OtherIncome2"]);
                dtEmployeeITcomputationOtherIncome.AddEmployeeITcomputationOtherIncomeRow(objEmployeeITcomputationOtherIncomeRow);
            }

            Payroll.EmployeeITComputationEarningListDataTable dtEmployeeITComputationEarningList = new Payroll.EmployeeITComputationEarningListDataTable();

            // ToTable with distinct set to true keeps one row per SalaryHeadId, so a head spread
            // over many months is processed once.
            DataTable dtSalaryHeads = dtSalaryHeadMonthWTDSWithFBP.DefaultView.ToTable(true, "SalaryHeadId");

            // The leave encashment head is appended when it is missing so it can still be
            // reported. The gratuity head follows the same rule, but only when the master company
            // configures a positive id.
            if (dtSalaryHeads.Select("SalaryHeadId=" + LeaveEncashmentSalaryHeadId).Count() == 0) dtSalaryHeads.Rows.Add(LeaveEncashmentSalaryHeadId);
            MasterCompanyManagement _mstCompanyCtrl = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            MasterCompany objMstCompany = _mstCompanyCtrl.GetMasterCompanyDetails();
            int GratuitySalaryHeadId = objMstCompany.GratuitySalaryHeadId;
            if (GratuitySalaryHeadId > 0 && dtSalaryHeads.Select("SalaryHeadId=" + GratuitySalaryHeadId).Count() == 0) dtSalaryHeads.Rows.Add(GratuitySalaryHeadId);
            // Distinct additional earning ids, which get their own pass after the regular heads.
            DataTable dtAdditionalSalaryHeads = dtAdditionalEarningsMonthWise.DefaultView.ToTable(true, "AdditionalEarningId");

            // Each regular head yields at most one earning-list row, whose month columns are
            // filled by walking from BeginMonth to EndMonth. A head that hits any of the continue
            // checks below adds no row at all.
            foreach (DataRow drSalaryHead in dtSalaryHeads.Rows)
            {
                DateTime objBeginMonth;
                DateTime objEndMonth;
                objBeginMonth = BeginMonth;
                objEndMonth = EndMonth;

                Int16 SalaryHeadId = Convert.ToInt16(drSalaryHead["SalaryHeadId"]);
                // Head id 0 and the arrear head are skipped. Arrear amounts are instead merged
                // into each head's own month through the arrear table.
                if (SalaryHeadId == ArrearSalaryHeadId || SalaryHeadId == 0) continue;

                AssignSalaryHeadsManagement objAssignSalaryHeadsCtrl = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);

                // Both exclusion checks use the head's setup at BeginMonth only, so a head
                // excluded in the first month is excluded for the whole range.
                bool IsTDSRefNone = objAssignSalaryHeadsCtrl.IsTDSRefNone(BeginMonth.ToString("yyyy-MM-dd"), SalaryHeadId, objEmployee.SalaryStructureId);
                if (IsTDSRefNone)
                {
                    continue;
                }

                bool IsIncludeInCTC_Only_Component = objAssignSalaryHeadsCtrl.IsIncludeInCTCOnlyComponent(SalaryHeadId);
                if (IsIncludeInCTC_Only_Component)
                {
                    continue;
                }

                Payroll.EmployeeITComputationEarningListRow objEmployeeITComputationEarningListRow = dtEmployeeITComputationEarningList.NewEmployeeITComputationEarningListRow();

                // The earnings table must hold a row for every head that reaches this point, or
                // drSalary[0] throws on the empty Select result. Flags read with a DBNull check
                // default to false.
                DataRow[] drSalary = dtEarnings.Select("SalaryHeadId=" + SalaryHeadId);

                objEmployeeITComputationEarningListRow.PayItems = drSalary[0]["SalaryHeadPrintName"].ToString();

                bool IsFBPHead = Convert.ToBoolean(drSalary[0]["IsFBP"]);
                string SalaryHeadName = Convert.ToString(drSalary[0]["SalaryHeadName"]);
                bool IsProfSubmissionRequired = (drSalary[0]["IsProfSubmissionRequired"]) != DBNull.Value && Convert.ToBoolean(drSalary[0]["IsProfSubmissionRequired"]);
                bool IsPayRemainingAmountTaxableAtEnd = (drSalary[0]["IsPayRemainingAmountTaxableAtEnd"]) != DBNull.Value && Convert.ToBoolean(drSalary[0]["IsPayRemainingAmountTaxableAtEnd"]);

                bool IsAcceptDeclaration = (drSalary[0]["IsAcceptDeclaration"]) != DBNull.Value && Convert.ToBoolean(drSalary[0]["IsAcceptDeclaration"]);

                // MonthlyAmount becomes the row's Total. A posted amount replaces it, an
                // arrear-only month adds to it, and proofs are then added. The exemption and FBP
                // projection branches add to it, and the manual carry-forward branch replaces it,
                // so the final figure depends on which branch the months took.
                decimal MonthlyAmount;MonthlyAmount = 0;

                // Tracks the latest month in which this head had a payroll row. The manual
                // carry-forward branch copies that month's amount into later months.
                DateTime LastMonthSalaryHeadFound = objBeginMonth;
                while (objBeginMonth <= objEndMonth)
                {
                    // TDSRef is looked up for each month, so the head's treatment can change
                    // inside the range. A month where it is 1 is skipped and leaves its column
                    // unset.
                    int TDSRef = objAssignSalaryHeadsCtrl.GetTDSRef(objBeginMonth.ToString("yyyy-MM-dd"), objEmployee.SalaryStructureId, SalaryHeadId);

                    bool IsPreRequisiteComponent = objAssignSalaryHeadsCtrl.IsPreRequisiteComponent(TDSRef);
                    if (TDSRef == 1)
                    {
                        objBeginMonth = objBeginMonth.AddMonths(1);
                        continue;
                    }

                    // Default cap on the approved proofs added each month. For heads that accept
                    // declarations, it is replaced by the declared amount from the zero-salary
                    // additional earnings table when such a row exists.
                    decimal MaxLimit = new decimal(150000000);

                    bool IsManulAndNotCarryForward = objAssignSalaryHeadsCtrl.IsManulAndNotCarryForward(objBeginMonth.ToString("yyyy-MM-dd"), SalaryHeadId, objEmployee.SalaryStructureId);
                    bool IsSalaryHeadValid = objAssignSalaryHeadsCtrl.IsSalaryHeadValid(objBeginMonth.ToString("yyyy-MM-dd"), SalaryHeadId, objEmployee.SalaryStructureId);
                    // Months where the head is not valid in the structure are skipped. Head 14 and
                    // the gratuity head are exempt from this check, because they were forced into
                    // the list and would otherwise never be reported.
                    if (!IsSalaryHeadValid && SalaryHeadId != 14 && !(SalaryHeadId == GratuitySalaryHeadId))
                    {
                        objBeginMonth = objBeginMonth.AddMonths(1);
                        continue;
                    }

                    if (IsAcceptDeclaration)
                    {
                        DataRow drAdditionalEarningsHead = dtAdditionalEarningsHeadsMonthWiseWithZeroSalary.Select("SalaryHeadId='" + SalaryHeadId + "'").FirstOrDefault();
                        if (drAdditionalEarningsHead != null) MaxLimit = Convert.ToDecimal(drAdditionalEarningsHead["SalaryHeadAmount"]);
                    }

                    // Months before SalaryCalculateFrom or after DOR are skipped only when they
                    // also lie after the last tax-computed month. Example: with DOR in June and
                    // tax computed through August, July and August are still reported and
                    // September onward is skipped.
                    if (objBeginMonth < objEmployee.SalaryCalculateFrom || objBeginMonth > objEmployee.DOR)
                    {
                        if (objBeginMonth > TaxComputedLastMonth) { objBeginMonth = objBeginMonth.AddMonths(1); continue; }
                    }

                    // All lookups match on the month formatted as yyyy-MM-dd, which is why the
                    // dates were moved to the first of the month. The posted-amount lookup needs
                    // an amount above zero, while the zero-salary lookup also accepts zero and
                    // only records that the head was present that month.
                    DataRow dr = dtEarningsHeadsMonthWise.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadAmount>0 and  SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    DataRow drArrearAmount = dtArrearAmountMonthWise.Select("ArrearEarnedMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    DataRow drSalaryHeadAmountJoinedMonth = dtSalaryHeadAmountJoinedMonth.Select("PayrollMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    DataRow drEarningsHeadsMonthWiseWithZeroSalary = dtEarningsHeadsMonthWiseWithZeroSalary.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadAmount>=0 and  SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                    if (drEarningsHeadsMonthWiseWithZeroSalary != null) LastMonthSalaryHeadFound = objBeginMonth;

                    // A month counts as posted when it has a joined-month amount, a positive
                    // monthly amount or an arrear. The joined-month amount wins outright.
                    // Otherwise the monthly amount plus any arrear is rounded by Convert.ToInt64,
                    // which rounds halves to even: 1000 plus an arrear of 250.5 gives 1250, and
                    // 1000 plus 251.5 gives 1252.
                    if (drArrearAmount != null || drSalaryHeadAmountJoinedMonth != null || dr != null)
                    {
                        LastMonthSalaryHeadFound = objBeginMonth;
                        if (drSalaryHeadAmountJoinedMonth != null) MonthlyAmount = Convert.ToInt64(Convert.ToDecimal(drSalaryHeadAmountJoinedMonth["SalaryHeadAmount"]));
                        else
                        {
                            if (dr != null) MonthlyAmount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                            if (drArrearAmount != null) MonthlyAmount = Convert.ToInt64(MonthlyAmount + Convert.ToDecimal(drArrearAmount["ArrearAmount"]));

                        }
                        // Approved proofs paid in this month are summed, capped at MaxLimit and
                        // added on top of the posted amount before the month column is written.
                        var ProofAmount = dtAdditionalEarningsHeadsMonthWise.Select("SalaryHeadId='" + SalaryHeadId + "' and PaidInMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and IsApproved=1");
                        decimal ProofSum;
                        ProofSum = 0;
                        foreach (DataRow drr in ProofAmount)
                        {
                            ProofSum += Convert.ToDecimal(drr["SubmittedProffAmount"]);
                        }
                        if (ProofSum > MaxLimit) ProofSum = MaxLimit;
                        MonthlyAmount = MonthlyAmount + ProofSum;

                        // The column name is built from the month abbreviation, so April gives
                        // AprMonthEarnings. The abbreviation follows the current culture, so it
                        // must match the typed table's column names or the indexer throws.
                        objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = MonthlyAmount;
                        
                    }
                    else
                    {
                        // Prerequisite components, leave encashment and arrears are never
                        // projected: without a posted row their month stays blank.
                        if (IsPreRequisiteComponent == true || SalaryHeadId == LeaveEncashmentSalaryHeadId || SalaryHeadId == ArrearSalaryHeadId) { objBeginMonth = objBeginMonth.AddMonths(1); continue; }


                        // Manual heads that do not carry forward and are not paid out at year end
                        // repeat the amount from the last month they appeared in. This happens
                        // only for months after the last tax-computed month and only outside
                        // proof-checking mode. When that last month is April, the lookup uses the
                        // last tax-computed month instead.
                        if (IsPayRemainingAmountTaxableAtEnd == false && IsManulAndNotCarryForward == true)
                        {
                            if (LastMonthSalaryHeadFound.Month == 4) LastMonthSalaryHeadFound = TaxComputedLastMonth;
                            var drTillLastMonth = dtEarningsHeadsMonthWiseWithZeroSalary.Select("SalaryMonthYear='" + LastMonthSalaryHeadFound.ToString("yyyy-MM-dd") + "' and SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
                            if (drTillLastMonth != null && CheckProofSubmission == false)
                            {
                                if (objBeginMonth > TaxComputedLastMonth)
                                {
                                    MonthlyAmount = Convert.ToDecimal(drTillLastMonth["SalaryHeadAmount"]);
                                    objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = MonthlyAmount;
                                }
                            }
                        }
                        else
                        {
                            // Outside proof-checking mode, the first available source wins. The
                            // order is: approved proofs for FBP heads paid out at year end, then
                            // the exemption row for the month, then the FBP proof for the month,
                            // then the latest FBP proof anywhere in the clamped range.
                            if (CheckProofSubmission == false)
                            {
                                var drPrevious = dtExemptions.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                                var drFBP = dtFBPProofSubmitted.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                                // Sorting by SalaryMonthYear descending makes FirstOrDefault
                                // return the most recent month between BeginMonth and EndMonth.
                                var drFBPExceptLastDetails = dtFBPProofSubmitted.Select("SalaryMonthYear>='" + BeginMonth.ToString("yyyy-MM-dd") + "' and SalaryMonthYear<='" + EndMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadName='" + SalaryHeadName + "'", "SalaryMonthYear Desc").FirstOrDefault();

                                decimal SalaryHeadAmount;
                                DataRow[] drProof;
                                drProof = dtAdditionalEarningsHeadsMonthWise.Select("SalaryHeadId='" + SalaryHeadId + "' and PaidInMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and IsApproved=1");


                                // The non-short-circuit & gives the same result as && here. Only
                                // the capped proof sum is written, and MonthlyAmount is left
                                // unchanged, so this amount does not reach Total.
                                if (IsFBPHead & IsPayRemainingAmountTaxableAtEnd)
                                {
                                    decimal ProofSum;
                                    ProofSum = 0;
                                    foreach (DataRow drr in drProof)
                                    {
                                        ProofSum += Convert.ToDecimal(drr["SubmittedProffAmount"]);
                                    }
                                    if (ProofSum > MaxLimit) ProofSum = MaxLimit;
                                    objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = ProofSum;
                                }                               
                                else if (drPrevious != null)
                                {
                                    // The month column shows only the exemption amount, whereas
                                    // MonthlyAmount also takes any arrear, rounded by
                                    // Convert.ToInt64.
                                    SalaryHeadAmount = Convert.ToDecimal(drPrevious["SalaryHeadAmount"]);
                                    MonthlyAmount = MonthlyAmount + SalaryHeadAmount;
                                    if (drArrearAmount != null) MonthlyAmount = Convert.ToInt64(MonthlyAmount + Convert.ToDecimal(drArrearAmount["ArrearAmount"]));
                                    objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = SalaryHeadAmount;
                                }                               
                                else if (drFBP != null)
                                {
                                    decimal SalaryHeadAmount1;
                                    SalaryHeadAmount1 = Convert.ToDecimal(drFBP["FBPAmount"]);
                                    MonthlyAmount = MonthlyAmount + SalaryHeadAmount1;
                                    objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = SalaryHeadAmount1;
                                }
                                else if (drFBPExceptLastDetails != null)
                                {
                                    decimal SalaryHeadAmount2;
                                    SalaryHeadAmount2 = Convert.ToDecimal(drFBPExceptLastDetails["FBPAmount"]);
                                    MonthlyAmount = MonthlyAmount + SalaryHeadAmount2;
                                    objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = SalaryHeadAmount2;
                                }
                            }
                            else
                            {
                                // In proof-checking mode, a month without a posted row shows only
                                // the approved proofs paid in that month, capped at MaxLimit, and
                                // Total is not increased.
                                var ProofAmount = dtAdditionalEarningsHeadsMonthWise.Select("SalaryHeadId='" + SalaryHeadId + "' and PaidInMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and IsApproved=1");
                                decimal ProofSum;
                                ProofSum = 0;
                                foreach (DataRow drr in ProofAmount)
                                {
                                    ProofSum += Convert.ToDecimal(drr["SubmittedProffAmount"]);
                                }
                                if (ProofSum > MaxLimit) ProofSum = MaxLimit;
                                objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = ProofSum;
                            }
                        }
                    }
                    objBeginMonth = objBeginMonth.AddMonths(1);
                }
                // Total stores MonthlyAmount as text, as the month walk left it.
                objEmployeeITComputationEarningListRow.Total = MonthlyAmount.ToString();

                dtEmployeeITComputationEarningList.Rows.Add(objEmployeeITComputationEarningListRow);
            }

            // Additional earnings are reported only when they are taxable or one-time taxable;
            // other ids add no row. The earnings-additionals table must hold a row for every id,
            // or drAdditionalSalary[0] throws.
            foreach (DataRow drAdditionalSalaryHead in dtAdditionalSalaryHeads.Rows)
            {
                DateTime objBeginMonth;
                DateTime objEndMonth;
                objBeginMonth = BeginMonth;
                objEndMonth = EndMonth;

                Int16 AdditionalEarningId = Convert.ToInt16(drAdditionalSalaryHead["AdditionalEarningId"]);

                Payroll.EmployeeITComputationEarningListRow objEmployeeITComputationEarningListRow = dtEmployeeITComputationEarningList.NewEmployeeITComputationEarningListRow();

                DataRow[] drAdditionalSalary = dtEarningsAdditionals.Select("AdditionalEarningId=" + AdditionalEarningId);

                objEmployeeITComputationEarningListRow.PayItems = drAdditionalSalary[0]["AdditionalEarningName"].ToString();
                bool IsTaxable = (drAdditionalSalary[0]["IsTaxable"]) != DBNull.Value && Convert.ToBoolean(drAdditionalSalary[0]["IsTaxable"]);
                bool IsOneTimeTaxable = (drAdditionalSalary[0]["IsOneTimeTaxable"]) != DBNull.Value && Convert.ToBoolean(drAdditionalSalary[0]["IsOneTimeTaxable"]);
                decimal MonthlyAmount;
                MonthlyAmount = 0;

                if (IsTaxable || IsOneTimeTaxable)
                {

                    while (objBeginMonth <= objEndMonth)
                    {
                        // Same salary-date rule as for the regular heads: out-of-range months
                        // after the last tax-computed month are skipped.
                        if (objBeginMonth < objEmployee.SalaryCalculateFrom || objBeginMonth > objEmployee.DOR)
                        {
                            if (objBeginMonth > TaxComputedLastMonth) { objBeginMonth = objBeginMonth.AddMonths(1); continue; }
                        }

                        // Only the first matching row per month is used, and no projection fills
                        // empty months. Total is the sum of the amounts written, so 500 in June
                        // and 700 in July give 1200.
                        DataRow drAdditionalEarningsHead = dtAdditionalEarningsMonthWise.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and AdditionalEarningId=" + AdditionalEarningId).FirstOrDefault();
                        if (drAdditionalEarningsHead != null)
                        {
                            decimal Amount;
                            Amount = Convert.ToDecimal(drAdditionalEarningsHead["Amount"]);
                            MonthlyAmount = MonthlyAmount + Amount;
                            objEmployeeITComputationEarningListRow[objBeginMonth.ToString("MMM") + "MonthEarnings"] = Amount;
                        }
                        objBeginMonth = objBeginMonth.AddMonths(1);
                    }
                   
                    objEmployeeITComputationEarningListRow.Total = MonthlyAmount.ToString();

                    dtEmployeeITComputationEarningList.Rows.Add(objEmployeeITComputationEarningListRow);
                }
            }

            Payroll.EmployeeITcomputationDeductionListDataTable dtEmployeeITcomputationDeductionList = new Payroll.EmployeeITcomputationDeductionListDataTable();

            // One row per fixed column of the deductions table, in this order. The fifth,
            // TotTaxDeducted, is only ever read from posted rows and is never recalculated.
            for (int j = 1; j <= 5; j++)
            {
                string DeductHeadName = "";
                if (j == 1) DeductHeadName = "EmployeePFAmount";
                else if (j == 2) DeductHeadName = "EmployeeVolPFAmount";
                else if (j == 3) DeductHeadName = "EmpESIAmount";
                else if (j == 4) DeductHeadName = "PTAmount";
                else if (j == 5) DeductHeadName = "TotTaxDeducted";

                DateTime objBeginMonth;
                DateTime objEndMonth;
                objBeginMonth = BeginMonth;
                objEndMonth = EndMonth;

                Payroll.EmployeeITcomputationDeductionListRow objEmployeeITcomputationDeductionListRow = dtEmployeeITcomputationDeductionList.NewEmployeeITcomputationDeductionListRow();

                decimal MonthlyAmount;
                MonthlyAmount = 0;

                DateTime LastMonthSalaryHeadFound = objBeginMonth;

                while (objBeginMonth <= objEndMonth)
                {
                    // Unlike the earning passes, months outside SalaryCalculateFrom to DOR are
                    // skipped unconditionally, even if tax was already computed for them.
                    if (objBeginMonth < objEmployee.SalaryCalculateFrom || objBeginMonth > objEmployee.DOR)
                    {
                        objBeginMonth = objBeginMonth.AddMonths(1);continue;
                    }

                    // The deductions table is matched on the month alone, one row per month. The
                    // arrear lookup here matches an arrear for any head.
                    DataRow drDeduction = dtDeductions.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    DataRow drArrearAmount = dtArrearAmountMonthWise.Select("ArrearEarnedMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    if (drDeduction != null)
                    {
                        LastMonthSalaryHeadFound = objBeginMonth;
                        // A posted month overwrites MonthlyAmount, so Total ends up as the value
                        // from the last posted month, and a null column counts as 0. PayItems is
                        // set only when a posted row or a recalculation fills a month, so a
                        // deduction with neither stays blank.
                        MonthlyAmount = drDeduction[DeductHeadName] == DBNull.Value ? 0 : Convert.ToDecimal(drDeduction[DeductHeadName]);
                        objEmployeeITcomputationDeductionListRow[objBeginMonth.ToString("MMM") + "MonthDeduction"] = MonthlyAmount;
                        objEmployeeITcomputationDeductionListRow.PayItems = DeductHeadName;
                    }
                    else
                    {
                        // A month with an arrear but no posted deduction row is left blank and is
                        // not recalculated.
                        if (drArrearAmount != null)
                        {
                            objBeginMonth = objBeginMonth.AddMonths(1);
                            continue;
                        }
                        string Sql;
                        // Loads the employee's theoretical fixed earning rates for the whole
                        // clamped range, newest month first, excluding head 22, with dates in #
                        // delimiters. The query runs again for every unposted month of every
                        // deduction.
                        Sql = "SELECT PRoll_SalaryStructureHeads.SalaryHeadId,SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_SalaryStructureHeads.PFPercentage, PRoll_SalaryStructureHeads.IsPFDependOn, PRoll_SalaryStructureHeads.IsESICDependOn, PRoll_SalaryStructureHeads.ESICPercentage, PRoll_SalaryStructureHeads.IsPTDependOn,PRoll_SalaryStructureHeads.IsVolPFDependOn, PRoll_SalaryStructureHeads.CalcType, PRoll_SalaryStructureHeads.FormulaId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear,TDSExemptionReferenceId FROM PRoll_SalaryHeads INNER JOIN (PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId "
                               + " where EmployeeId = " + objEmployee.EmployeeId + " and SalaryMonthYear between  #" + BeginMonth.ToString("yyyy-MM-dd") + "# and #" + EndMonth.ToString("yyyy-MM-dd") + "# and SalaryStructureId=" + objEmployee.SalaryStructureId + "  and PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId Not in (22) order by SalaryMonthYear desc";

                        DataTable dtGetEmployeeSalaryHeadMonthWise = new DataTable();
                        SmartOfficePayroll_FillDataTable(Sql, "", dtGetEmployeeSalaryHeadMonthWise);

                        DataTable dt = new DataTable();

                        // Because rows come newest first, this picks the newest month that exists
                        // in the month master, copies all of that month's rows into dt and stops.
                        // Months missing from the master are passed over, and dt stays empty if
                        // none qualify.
                        foreach (DataRow dr in dtGetEmployeeSalaryHeadMonthWise.Rows)
                        {
                            string MonthName = Convert.ToDateTime(dr["SalaryMonthYear"]).ToString("yyyy-MM-dd");
                            PRoll_MonthManagement _PRoll_MonthCtrl = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                            if (_PRoll_MonthCtrl.IsMonthExists(MonthName, "") == false) { continue; }

                            DataRow[] dtRow_GetEmployeeSalaryHeadMonthWise = dtGetEmployeeSalaryHeadMonthWise.Select("SalaryMonthYear='" + MonthName + "'");
                            if (dtRow_GetEmployeeSalaryHeadMonthWise.Length != 0) dt = dtRow_GetEmployeeSalaryHeadMonthWise.CopyToDataTable<DataRow>();
                            break;
                        }

                        DataTable dt1 = new DataTable();
                        // Rates for the current month are preferred. When there are none, the
                        // rates of the newest existing month in dt stand in, so a future month
                        // reuses the latest known rates.
                        DataRow[] dtRow_dt1 = dtGetEmployeeSalaryHeadMonthWise.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "'");
                        if (dtRow_dt1.Length != 0) dt1 = dtRow_dt1.CopyToDataTable<DataRow>();
                        if (dt1.Rows.Count == 0)
                        {
                            dt1 = new DataTable();
                            dt1 = dt;
                        }
                        // No recalculation happens when no rates were found, or for the tax
                        // column. All three calculations run for each deduction, though only one
                        // result is written.
                        if (dt1.Rows.Count > 0 && j != 5)
                        {
                            RepotManagement objRepotCtrl = new RepotManagement(_tenantDbContext, objSessionSystemUser);

                            Tuple<decimal, decimal, decimal, decimal> CalculatePFPerMonth = objRepotCtrl.CalculatePFAndVolPF(objBeginMonth.ToString("yyyy-MM-dd"), objEmployee.EmployeeId.ToString(), dt1, objCompany.PFGroupId, objEmployee.IsZeroPension, Age, objEmployee.ISPFNo);
                            decimal dclEmployeePF = CalculatePFPerMonth.Item1; decimal VolPF = CalculatePFPerMonth.Item4;
                            decimal dclPT = objRepotCtrl.CalculatePT(objBeginMonth.ToString("yyyy-MM-dd"), objEmployee.EmployeeId.ToString(), dt1, objEmployee.IsZeroPT, objCompany.PTGroupId, objEmployee.Gender).Item1;
                            Tuple<decimal, decimal> CalculateESIPerMonth = objRepotCtrl.CalculateESI(objBeginMonth.ToString("yyyy-MM-dd"), objEmployee.EmployeeId.ToString(), dt1, objCompany.ESIGroupId);
                            // Recalculated values go into the month column only. MonthlyAmount is
                            // not touched, so Total still reflects posted months alone.
                            if (DeductHeadName == "EmployeePFAmount") objEmployeeITcomputationDeductionListRow[objBeginMonth.ToString("MMM") + "MonthDeduction"] = dclEmployeePF;
                            if (DeductHeadName == "EmployeeVolPFAmount") objEmployeeITcomputationDeductionListRow[objBeginMonth.ToString("MMM") + "MonthDeduction"] = VolPF;
                            else if (DeductHeadName == "EmpESIAmount") objEmployeeITcomputationDeductionListRow[objBeginMonth.ToString("MMM") + "MonthDeduction"] = CalculateESIPerMonth.Item1;
                            else if (DeductHeadName == "PTAmount") objEmployeeITcomputationDeductionListRow[objBeginMonth.ToString("MMM") + "MonthDeduction"] = dclPT;
                            objEmployeeITcomputationDeductionListRow.PayItems = DeductHeadName;
                        }
                    }
                    objBeginMonth = objBeginMonth.AddMonths(1);
                }

                objEmployeeITcomputationDeductionListRow.Total = MonthlyAmount.ToString();

                dtEmployeeITcomputationDeductionList.Rows.Add(objEmployeeITcomputationDeductionListRow);
            }

            // Exempted heads come from the distinct salary head names in the exemption table. Each
            // becomes one exemption row unless the regime check skips it.
            DataTable dtFBPExemptionlist = dtExemptions.DefaultView.ToTable(true, "SalaryHeadName");

            Payroll.EmployeeITComputationExemptionDataTable dtEmployeeITcomputationExemption = new Payroll.EmployeeITComputationExemptionDataTable();

            int SalaryStructureId;
            int EmployeeId;

            SalaryStructureId = 0;
            EmployeeId = objEmployee.EmployeeId;
            foreach (DataRow dr in dtFBPExemptionlist.Rows)
            {
                decimal MonthWiseFBPAmount;
                MonthWiseFBPAmount = 0;

                DateTime objBeginMonth;
                DateTime objEndMonth;
                objBeginMonth = BeginMonth;
                objEndMonth = EndMonth;

                DateTime LastMonthSalaryHeadFound = objBeginMonth;

                string SalaryHeadName = dr["SalaryHeadName"].ToString();
                int SalaryHeadId = _mstSalaryHeadCtrl.GetSalaryHeadIdBySalaryHeadName(SalaryHeadName);

                // Under the new regime, only head 14 and the gratuity head keep an exemption row.
                if (OptedNew && (SalaryHeadId != 14 && !(SalaryHeadId == GratuitySalaryHeadId))) { continue; }

                SalaryHead SH1 = _mstSalaryHeadCtrl.GetSalaryHeadDetails(SalaryHeadId);

                // Reset once per head, then set from the head's earnings row in each month. Heads
                // that are not FBP have both flags forced to false.
                bool IsProfSubmissionRequired = false;
                bool IsAcceptDeclaration = false;

                // Looked up again for every head from the employee id, and passed to the per-month
                // structure lookup below.
                SalaryStructureId = objEmployeeTemp.GetSalaryStructureIdByEmployeeId(EmployeeId);
                // Three per-head accumulators. FBPMaxBeneficiaryAmount sums the capped monthly
                // amounts in proof mode. FBPAmountAfterRelievedmonth sums the earned amounts plus
                // arrears. FBPAmountInRelievedMonth sums the monthly amounts of FBP heads paid out
                // at year end.
                decimal FBPMaxBeneficiaryAmount;
                FBPMaxBeneficiaryAmount = 0;

                decimal FBPAmountAfterRelievedmonth;
                FBPAmountAfterRelievedmonth = 0;

                decimal FBPAmountInRelievedMonth;
                FBPAmountInRelievedMonth = 0;



                while (objBeginMonth <= objEndMonth)
                {
                    if (objBeginMonth < objEmployee.SalaryCalculateFrom || objBeginMonth > objEmployee.DOR)
                    {
                        if (objBeginMonth > TaxComputedLastMonth) { objBeginMonth = objBeginMonth.AddMonths(1); continue; }
                    }

                    // MaxLimit is the head's NonTaxableUpperLimit in the structure for this month.
                    // It stays 0 when the head is absent, and a zero limit turns off capping in
                    // the checks below.
                    DataTable dtSalaryStructureHeadsMonthwise = objEmployeeTemp.GetSalaryStructureHeadsDataTable(SalaryStructureId, objBeginMonth.ToString("yyyy-MM-dd"), true, "");

                    decimal MaxLimit;MaxLimit = 0;
                    DataRow drFBPCheckMonthWithMax = dtSalaryStructureHeadsMonthwise.Select("SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                    if (drFBPCheckMonthWithMax != null)
                    {
                        MaxLimit = Convert.ToDecimal(drFBPCheckMonthWithMax["NonTaxableUpperLimit"]);
                    }

                    // Prefers the exemption table's row for the month and falls back to the TDS
                    // month table's row.
                    DataRow drFBPCheckMonth = dtExemptions.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                    DataRow drArrearAmount = dtArrearAmountMonthWise.Select("ArrearEarnedMonth='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadId=" + SalaryHeadId).FirstOrDefault();

                    if (drFBPCheckMonth == null)
                    {
                        drFBPCheckMonth = dtSalaryHeadMonthWTDS.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                    }

                    decimal FBPAmount;
                    FBPAmount = 0;
                    decimal FBPAmountMonthwiseAmount;
                    FBPAmountMonthwiseAmount = 0;

                    // The capped monthly amount is computed only when a row exists and a limit is
                    // set. Example: 1500 plus an arrear of 200 with a limit of 1600 gives
                    // FBPAmount 1700 and a capped amount of 1600.
                    if (drFBPCheckMonth != null && MaxLimit > 0)
                    {
                        FBPAmount = Convert.ToDecimal(drFBPCheckMonth["SalaryHeadAmount"]);
                        decimal FBPArrear;
                        FBPArrear = 0;
                        if (drArrearAmount != null) FBPArrear = Convert.ToDecimal(drArrearAmount["ArrearAmount"]);
                        FBPAmount = Convert.ToInt64(FBPAmount + FBPArrear);
                        FBPAmountMonthwiseAmount = (FBPAmount > MaxLimit) ? MaxLimit : FBPAmount;
                    }
                    DataRow drFBPProofSubmitted = dtFBPProofSubmitted.Select("SalaryMonthYear='" + objBeginMonth.ToString("yyyy-MM-dd") + "' and SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                    DataRow drHeadDetails = dtEarnings.Select("SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();

                    if (drHeadDetails != null)
                    {
                        IsProfSubmissionRequired = (drHeadDetails["IsProfSubmissionRequired"]) != DBNull.Value && Convert.ToBoolean(drHeadDetails["IsProfSubmissionRequired"]);
                        IsAcceptDeclaration = (drHeadDetails["IsAcceptDeclaration"]) != DBNull.Value && Convert.ToBoolean(drHeadDetails["IsAcceptDeclaration"]);
                        if (!Convert.ToBoolean(drHeadDetails["IsFBP"]))
                        {
                            IsProfSubmissionRequired = false;
                            IsAcceptDeclaration = false;
                        }
                    }
                    decimal FBPProofAmount;
                    FBPProofAmount = 0;
                    if (drFBPProofSubmitted != null) FBPProofAmount = Convert.ToDecimal(drFBPProofSubmitted["FBPAmount"]);
                    AssignSalaryHeadsManagement objAssignSalaryHeadsCtrl = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                    bool IsManulAndNotCarryForward = objAssignSalaryHeadsCtrl.IsManulAndNotCarryForward(objBeginMonth.ToString("yyyy-MM-dd"), SalaryHeadId, objEmployee.SalaryStructureId);

                    // For a month with a row, the earned amount plus arrear is added to
                    // FBPAmountAfterRelievedmonth, which later caps the proof-based exemptions.
                    // The arrear is also added to the month's proof amount.
                    if (drFBPCheckMonth != null)
                    {
                        decimal EarnedSalary = Convert.ToDecimal(drFBPCheckMonth["SalaryHeadAmount"]);
                        decimal ArrearSalary;
                        ArrearSalary = 0;
                        if (drArrearAmount != null) ArrearSalary = Convert.ToDecimal(drArrearAmount["ArrearAmount"]);
                        EarnedSalary = Convert.ToInt64(EarnedSalary + ArrearSalary);

                        FBPProofAmount = FBPProofAmount + ArrearSalary;

                        FBPAmountAfterRelievedmonth = FBPAmountAfterRelievedmonth + EarnedSalary;

                        // In proof mode with proofs required, only the capped monthly amount goes
                        // into FBPMaxBeneficiaryAmount. MonthWiseFBPAmount is not increased, and
                        // LastMonthSalaryHeadFound stays where it was.
                        if (CheckProofSubmission && IsProfSubmissionRequired)
                        {
                            int FinYearStart = Convert.ToInt16(TaxableYear); string FinYearStartDate = FinYearStart.ToString() + "-04-01"; string FinYearEndDate = (FinYearStart + 1).ToString() + "-03-30";

                            DataRow[] dt = dtAdditionalEarningsHeadsMonthWise.Select("SalaryHeadName='" + SalaryHeadName + "' and InvoiceDate>='" + FinYearStartDate + "' and InvoiceDate<='" + FinYearEndDate + "' and IsApproved=1");
                            if (dt.Length != 0)
                            {
                                EarnedSalary = Convert.ToDecimal(dt.CopyToDataTable<DataRow>().Compute("SUM(SubmittedProffAmount)", string.Empty));
                            }

                            if (FBPAmountMonthwiseAmount != 0)
                                FBPMaxBeneficiaryAmount = FBPMaxBeneficiaryAmount + FBPAmountMonthwiseAmount;
                        }
                        else
                        {

                            // Otherwise a positive proof amount cuts the earned amount, and the
                            // month adds the capped amount, or the earned amount when no cap
                            // applied. Example: earned 2000, proof 1200, no limit, so
                            // MonthWiseFBPAmount grows by 1200.
                            if (EarnedSalary > FBPProofAmount && FBPProofAmount > 0) EarnedSalary = FBPProofAmount;

                            if (FBPAmountMonthwiseAmount != 0) MonthWiseFBPAmount = MonthWiseFBPAmount + FBPAmountMonthwiseAmount; else MonthWiseFBPAmount = MonthWiseFBPAmount + EarnedSalary;

                            LastMonthSalaryHeadFound = objBeginMonth;
                        }

                    }
                    else
                    {
                        // Months with no row are projected from LastMonthSalaryHeadFound. The
                        // stored FBP amount for that month is used first; failing that, manual
                        // non-carry-forward heads use that month's zero-salary earnings amount. A
                        // positive MaxLimit caps the result. In proof mode with proofs required,
                        // nothing is projected.
                        if (CheckProofSubmission == false || IsProfSubmissionRequired == false)
                        {
                            FBPAmount = 0;

                            cmd = "select FBPAmount from PRoll_EmployeeFBPMonthWise where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + LastMonthSalaryHeadFound.ToString("yyyy-MM-dd") + "# and SalaryHeadId=" + SalaryHeadId.ToString();
                            FBPAmount = SmartOfficePayroll_ExecuteScalarDecimal(cmd, "");
                            if (FBPAmount == 0)
                            {
                                DataRow drSalaryHeadDetails = dtEarnings.Select("SalaryHeadName='" + SalaryHeadName + "'").FirstOrDefault();
                                if (drSalaryHeadDetails != null)
                                {
                                    string SalaryHeadIdCheck = drSalaryHeadDetails["SalaryHeadId"].ToString();
                                    DataRow drEarningsHeadsMonthWiseWithZeroSalaryRecords = dtEarningsHeadsMonthWiseWithZeroSalary.Select("SalaryMonthYear='" + LastMonthSalaryHeadFound.ToString("yyyy-MM-dd") + "' and SalaryHeadId=" + SalaryHeadIdCheck).FirstOrDefault();
                                    if (drEarningsHeadsMonthWiseWithZeroSalaryRecords != null && IsManulAndNotCarryForward)
                                        FBPAmount = Convert.ToDecimal(drEarningsHeadsMonthWiseWithZeroSalaryRecords["SalaryHeadAmount"]);
                                }
                            }
                            if (FBPAmount > MaxLimit && MaxLimit > 0) FBPAmount = MaxLimit;
                            MonthWiseFBPAmount = MonthWiseFBPAmount + FBPAmount;
                        }
                    }
                    // For FBP heads paid out at year end, each month's earned amount plus arrear
                    // is accumulated, rounded by Convert.ToInt64, and later used as the proof-mode
                    // exemption.
                    SalaryHead drFBPHeadDetails = _mstSalaryHeadCtrl.GetSalaryHeadDetails(SalaryHeadId);
                    if (drFBPHeadDetails.IsPayRemainingAmountTaxableAtEnd && drFBPHeadDetails.IsFBP)
                    {
                        decimal ArrearSalary;
                        ArrearSalary = 0;
                        if (drArrearAmount != null) ArrearSalary = Convert.ToDecimal(drArrearAmount["ArrearAmount"]);
                        if (drFBPCheckMonth != null)
                            FBPAmountInRelievedMonth = Convert.ToInt64(FBPAmountInRelievedMonth + Convert.ToDecimal(drFBPCheckMonth["SalaryHeadAmount"]) + ArrearSalary);
                    }
                    objBeginMonth = objBeginMonth.AddMonths(1);
                }

                // The exemption amount is set by the first matching rule below. For ordinary heads
                // it may then be overridden by the declaration and proof-mode rules.
                Payroll.EmployeeITComputationExemptionRow objEmployeeITcomputationExemptionListRow = dtEmployeeITcomputationExemption.NewEmployeeITComputationExemptionRow();

                objEmployeeITcomputationExemptionListRow.ExemptionName = SalaryHeadName;
                // Head 14 and the gratuity head get fixed statutory labels instead of their head
                // name.
                if (SalaryHeadId == 14)
                    objEmployeeITcomputationExemptionListRow.ExemptionName = "Section 10 (10AA) – Earned leave encashment on retirement";
                if (SalaryHeadId == GratuitySalaryHeadId)
                    objEmployeeITcomputationExemptionListRow.ExemptionName = "Section 10 (10) – Death-cum-retirement gratuity received.";
                // Outside proof mode, FBP heads paid out at year end use the approved proofs
                // invoiced within the window built from TaxableYear. A year Y gives Y-04-01 to
                // (Y+1)-03-30.
                if (CheckProofSubmission == false && SH1.IsPayRemainingAmountTaxableAtEnd && SH1.IsFBP)
                {
                    int FinYearStart = Convert.ToInt16(TaxableYear); string FinYearStartDate = FinYearStart.ToString() + "-04-01"; string FinYearEndDate = (FinYearStart + 1).ToString() + "-03-30";

                    var ProofAmount = dtAdditionalEarningsHeadsMonthWise.Select("SalaryHeadName='" + SalaryHeadName + "' and InvoiceDate>='" + FinYearStartDate + "' and InvoiceDate<='" + FinYearEndDate + "' and IsApproved=1");
                    decimal ProofSum;
                    ProofSum = 0;
                    foreach (DataRow drr in ProofAmount)
                    {
                        ProofSum += Convert.ToDecimal(drr["SubmittedProffAmount"]);
                    }
                    objEmployeeITcomputationExemptionListRow.ExemptionAmount = ProofSum;
                }
                else if (FBPMaxBeneficiaryAmount != 0)
                {
                    if (MonthWiseFBPAmount > FBPMaxBeneficiaryAmount)
                        objEmployeeITcomputationExemptionListRow.ExemptionAmount = FBPMaxBeneficiaryAmount;
                    else
                        objEmployeeITcomputationExemptionListRow.ExemptionAmount = MonthWiseFBPAmount;
                }
                else
                {
                    // Otherwise the accumulated monthly amount is used; in proof mode with proofs
                    // required it is limited to the total actually earned.
                    if (CheckProofSubmission && IsProfSubmissionRequired && MonthWiseFBPAmount > FBPAmountAfterRelievedmonth) MonthWiseFBPAmount = FBPAmountAfterRelievedmonth;
                    objEmployeeITcomputationExemptionListRow.ExemptionAmount = MonthWiseFBPAmount;
                }
                // For ordinary heads, the first declaration row sets the exemption, limited to
                // MonthWiseFBPAmount, provided the head accepts declarations.
                if (SalaryHeadId != 14 && !(SalaryHeadId == GratuitySalaryHeadId))
                {
                    DataRow dr1;
                    var drDeclaredHeads = dtAdditionalEarningsHeadsMonthWiseWithZeroSalary.Select("SalaryHeadName='" + SalaryHeadName + "'");
                    dr1 = drDeclaredHeads.Length == 0? null : drDeclaredHeads.FirstOrDefault();
                    if (dr1 != null && IsAcceptDeclaration)
                    {
                        objEmployeeITcomputationExemptionListRow.ExemptionName = SalaryHeadName;
                        objEmployeeITcomputationExemptionListRow.ExemptionAmount = Convert.ToDecimal(dr1["SalaryHeadAmount"]);
                        decimal Amount = Convert.ToDecimal(dr1["SalaryHeadAmount"]);
                        if (Amount > MonthWiseFBPAmount) objEmployeeITcomputationExemptionListRow.ExemptionAmount = MonthWiseFBPAmount;
                        if (CheckProofSubmission && IsProfSubmissionRequired == true)
                        {
                            // This window comes from objBeginMonth, which after the walk sits one
                            // month past EndMonth. An EndMonth of March in year Y leaves April Y,
                            // so the window is (Y-1)-04-01 to Y-03-30. Proof mode resets the
                            // amount to 0 and then uses approved proofs, capped at the declared
                            // amount.
                            string FinYearStartDate = (objBeginMonth.Year - 1).ToString() + "-04-01"; string FinYearEndDate = objBeginMonth.Year.ToString() + "-03-30";
                            objEmployeeITcomputationExemptionListRow.ExemptionAmount = 0;

                            var ProofAmount = dtAdditionalEarningsHeadsMonthWise.Select("SalaryHeadName='" + SalaryHeadName + "' and InvoiceDate>='" + FinYearStartDate + "' and InvoiceDate<='" + FinYearEndDate + "' and IsApproved=1");
                            if (ProofAmount.Length != 0)
                            {
                                decimal ProofSum = Convert.ToDecimal(ProofAmount.CopyToDataTable<DataRow>().Compute("SUM(SubmittedProffAmount)", string.Empty));
                                if (ProofSum > Amount) ProofSum = Amount;
                                objEmployeeITcomputationExemptionListRow.ExemptionAmount = ProofSum;

                                // The chained comparison evaluates as (CheckProofSubmission ==
                                // IsProfSubmissionRequired) == true, which holds here because both
                                // are true. The proof sum is then limited to the total earned.
                                if (CheckProofSubmission == IsProfSubmissionRequired == true && ProofSum > FBPAmountAfterRelievedmonth) objEmployeeITcomputationExemptionListRow.ExemptionAmount = FBPAmountAfterRelievedmonth;
                            }
                        }
                    }
                    // In proof mode for proof-required heads, this replaces every earlier result.
                    // It uses the year-end accumulated amount if that is positive, otherwise the
                    // stored yearly actual for the head and TaxableYear, and otherwise 0.
                    if (CheckProofSubmission && IsProfSubmissionRequired == true)
                    {
                        if (FBPAmountInRelievedMonth > 0) objEmployeeITcomputationExemptionListRow.ExemptionAmount = FBPAmountInRelievedMonth; else
                        {
                            decimal YearlyActualFBPAmount = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyActualAmount from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId + "  and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + Convert.ToInt16(TaxableYear));
                            if (YearlyActualFBPAmount > 0) FBPAmountInRelievedMonth = YearlyActualFBPAmount;

                        }

                        objEmployeeITcomputationExemptionListRow.ExemptionAmount = FBPAmountInRelievedMonth;
                    }
                }

                dtEmployeeITcomputationExemption.AddEmployeeITComputationExemptionRow(objEmployeeITcomputationExemptionListRow);
            }

            // The previous-employer table is returned without rows; the previous employment totals
            // travel on the sheet row instead.
            Payroll.EmployeeITcomputationIncomeFromPreviousEmployerDataTable dtEmployeeITcomputationIncomeFromPreviousEmployer = new Payroll.EmployeeITcomputationIncomeFromPreviousEmployerDataTable();

            Payroll.EmployeeITcomputationDeclarationDataTable dtEmployeeITcomputationDeclaration = new Payroll.EmployeeITcomputationDeclarationDataTable();

            decimal TotalExemptedAmount;
            TotalExemptedAmount = 0;
            // Taken from the first tax computation row only, and copied onto every declaration
            // row.
            if (dtEmployeeTaxComputation.Rows.Count > 0) TotalExemptedAmount = dtEmployeeTaxComputation.Rows[0]["TotalExemptedAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dtEmployeeTaxComputation.Rows[0]["TotalExemptedAmount"]);
            foreach (DataRow dr in dtDeclaration.Rows)
            {
                // Only positive declared amounts are listed. DeclaredAmount must not be null here,
                // since Convert.ToDecimal throws before the later DBNull check is reached.
                if (Convert.ToDecimal(dr["DeclaredAmount"]) > 0)
                {
                    Payroll.EmployeeITcomputationDeclarationRow objEmployeeITcomputationDeclarationRow = dtEmployeeITcomputationDeclaration.NewEmployeeITcomputationDeclarationRow();
                    objEmployeeITcomputationDeclarationRow.InvestmentName = dr["ExemptionName"].ToString();
                    objEmployeeITcomputationDeclarationRow.Section = dr["ExemptionCategory"].ToString();
                    objEmployeeITcomputationDeclarationRow.DeclaredAmount = dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeclaredAmount"]);
                    objEmployeeITcomputationDeclarationRow.QualifyingAmount = dr["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualAmount"]);
                    objEmployeeITcomputationDeclarationRow.DeductibleAmount = dr["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeductibleAmount"]);
                    objEmployeeITcomputationDeclarationRow.TotalExemptedAmount = TotalExemptedAmount;
                    objEmployeeITcomputationDeclarationRow.MaxSectionExemptedAmount = dr["MaxExemptionLimit"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["MaxExemptionLimit"]);
                    objEmployeeITcomputationDeclarationRow.Section80DTotalDeducitibleAmount = decSection80DTotalDeducitibleAmount;
                    dtEmployeeITcomputationDeclaration.AddEmployeeITcomputationDeclarationRow(objEmployeeITcomputationDeclarationRow);
                }
            }

            Payroll.EmployeeITcomputationDeclarationSection24DataTable dtEmployeeITcomputationDeclarationSection24 = new Payroll.EmployeeITcomputationDeclarationSection24DataTable();
            foreach (DataRow dr in dtDeclarationSection24.Rows)
            {
                // Section 24 rows are kept for any non-zero declared amount, negative ones
                // included.
                if (Convert.ToDecimal(dr["DeclaredAmount"]) != 0)
                {
                    Payroll.EmployeeITcomputationDeclarationSection24Row objEmployeeITcomputationDeclarationSection24Row = dtEmployeeITcomputationDeclarationSection24.NewEmployeeITcomputationDeclarationSection24Row();
                    objEmployeeITcomputationDeclarationSection24Row.InvestmentName = dr["ExemptionName"].ToString();
                    objEmployeeITcomputationDeclarationSection24Row.Section = dr["ExemptionCategory"].ToString();
                    objEmployeeITcomputationDeclarationSection24Row.DeclaredAmount = dr["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeclaredAmount"]);
                    objEmployeeITcomputationDeclarationSection24Row.QualifyingAmount = dr["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualAmount"]);
                    objEmployeeITcomputationDeclarationSection24Row.DeductibleAmount = dr["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeductibleAmount"]);
                    dtEmployeeITcomputationDeclarationSection24.AddEmployeeITcomputationDeclarationSection24Row(objEmployeeITcomputationDeclarationSection24Row);
                }
            }

            Payroll.EmployeeMonthlyHRACalculationDataTable dtEmployeeHRACalculation = new Payroll.EmployeeMonthlyHRACalculationDataTable();

            // One output row per monthly HRA row. Null amounts become 0, but PayrollMonth must
            // hold a value.
            foreach (DataRow dr in dtMonthlyHRACalculation.Rows)
            {
                Payroll.EmployeeMonthlyHRACalculationRow objEmployeeHRACalculationRow = dtEmployeeHRACalculation.NewEmployeeMonthlyHRACalculationRow();
                objEmployeeHRACalculationRow.PayrollMonth = Convert.ToDateTime(dr["PayrollMonth"]);
                objEmployeeHRACalculationRow.ActualHRAReceived = dr["ActualHRAReceived"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ActualHRAReceived"]);
                objEmployeeHRACalculationRow.RentPaidAmount = dr["RentPaidAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["RentPaidAmount"]);
                objEmployeeHRACalculationRow.BasicAmount = dr["BasicAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["BasicAmount"]);
                objEmployeeHRACalculationRow.RentPaidLess10Basic = dr["RentPaidLess10Basic"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["RentPaidLess10Basic"]);
                objEmployeeHRACalculationRow.Basic40Per = dr["Basic40Per"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Basic40Per"]);
                objEmployeeHRACalculationRow.EligibleHRAExemption = dr["EligibleHRAExemption"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EligibleHRAExemption"]);
                dtEmployeeHRACalculation.AddEmployeeMonthlyHRACalculationRow(objEmployeeHRACalculationRow);
            }

            Payroll.EmployeeTDSCalculationDataTable dtEmployeeTDSCalculation = new Payroll.EmployeeTDSCalculationDataTable();

            // Slab rows, and the surcharge rows below, are copied as strings. A null number
            // becomes "0", and numbers are formatted with the current culture.
            foreach (DataRow dr in dtTDSSlabRateInformation.Rows)
            {
                Payroll.EmployeeTDSCalculationRow objEmployeeTDSCalculationRow = dtEmployeeTDSCalculation.NewEmployeeTDSCalculationRow();
                objEmployeeTDSCalculationRow.EmployeeId = (Convert.ToString(dr["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeeId"])));
                objEmployeeTDSCalculationRow.FinancialYear = (Convert.ToString(dr["FinancialYear"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FinancialYear"])));
                objEmployeeTDSCalculationRow.Amount_Minium = (Convert.ToString(dr["Amount_Minium"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount_Minium"])));
                objEmployeeTDSCalculationRow.Amount_Maxium = (Convert.ToString(dr["Amount_Maxium"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount_Maxium"])));
                objEmployeeTDSCalculationRow.DeductionPercentage = (Convert.ToString(dr["DeductionPercentage"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["DeductionPercentage"])));
                objEmployeeTDSCalculationRow.AmountOnTaxCalculated = (Convert.ToString(dr["AmountOnTaxCalculated"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["AmountOnTaxCalculated"])));
                objEmployeeTDSCalculationRow.TotalTDSCalculated = (Convert.ToString(dr["TotalTDSCalculated"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalTDSCalculated"])));
                objEmployeeTDSCalculationRow.SlabRemarks = (dr["SlabRemarks"] == DBNull.Value ? "" : Convert.ToString(dr["SlabRemarks"]));
                dtEmployeeTDSCalculation.AddEmployeeTDSCalculationRow(objEmployeeTDSCalculationRow);
            }

            Payroll.EmployeeTDSCalculationSurchargeDataTable dtEmployeeTDSCalculationSurcharge = new Payroll.EmployeeTDSCalculationSurchargeDataTable();

            foreach (DataRow dr in dtTDSSurchargeInformation.Rows)
            {
                Payroll.EmployeeTDSCalculationSurchargeRow objCalculationSurchargeRow = dtEmployeeTDSCalculationSurcharge.NewEmployeeTDSCalculationSurchargeRow();
                objCalculationSurchargeRow.EmployeeId = (Convert.ToString(dr["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeeId"])));
                objCalculationSurchargeRow.FinancialYear = (Convert.ToString(dr["FinancialYear"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FinancialYear"])));
                objCalculationSurchargeRow.Amount_Minium = (Convert.ToString(dr["Amount_Minium"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount_Minium"])));
                objCalculationSurchargeRow.Amount_Maxium = (Convert.ToString(dr["Amount_Maxium"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount_Maxium"])));
                objCalculationSurchargeRow.SurchargeRate = (Convert.ToString(dr["SurchargeRate"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SurchargeRate"])));
                objCalculationSurchargeRow.TotalRawTaxAmount = (Convert.ToString(dr["TotalRawTaxAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalRawTaxAmount"])));
                objCalculationSurchargeRow.TotalSurhargeAmount = (Convert.ToString(dr["TotalSurhargeAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["TotalSurhargeAmount"])));
                objCalculationSurchargeRow.SlabRemarks = (dr["SlabRemarks"] == DBNull.Value ? "" : Convert.ToString(dr["SlabRemarks"]));
                dtEmployeeTDSCalculationSurcharge.AddEmployeeTDSCalculationSurchargeRow(objCalculationSurchargeRow);
            }

            // The perquisite table is returned without rows.
            Payroll.EmployeeITComputationPerquisiteDataTable dtEmployeeITPerquisite = new Payroll.EmployeeITComputationPerquisiteDataTable();

            Payroll.EmployeeITComputationPerquisiteRow objEmployeeITPerquisiteRow = dtEmployeeITPerquisite.NewEmployeeITComputationPerquisiteRow();

            Payroll.EmployeeITcomputationHRADataTable dtEmployeeITcomputationHRA = new Payroll.EmployeeITcomputationHRADataTable();
            Payroll.EmployeeITcomputationHRARow objEmployeeHRARow = dtEmployeeITcomputationHRA.NewEmployeeITcomputationHRARow();
            // Only the first HRA row is used. When there is none, a row with no values set is
            // still added, so the HRA table always holds exactly one row. The rent total comes
            // from the column spelled ReantPaid.
            if (dtHRACalculation.Rows.Count > 0)
            {
                DataRow dr;
                dr = dtHRACalculation.Rows[0];
                objEmployeeHRARow.EmployeeId = dr["EmployeeId"].ToString();
                objEmployeeHRARow.HRAExemption = dr["HRAExemption"].ToString();
                objEmployeeHRARow.TotalRentPaid = dr["ReantPaid"].ToString();
                objEmployeeHRARow.TotalHRAReceived = dr["ActualHRAReceived"].ToString();
                objEmployeeHRARow.Basic40Per = dr["Basic40Per"].ToString();
                objEmployeeHRARow.RentPaidLess10Basic = dr["RentPaidLess10Basic"].ToString();
            }
            dtEmployeeITcomputationHRA.AddEmployeeITcomputationHRARow(objEmployeeHRARow);

            // Callers read the list by position, so the order of these thirteen tables must be
            // kept.
            functionReturnValue.Add(dtEmployeeITcomputationsheet);
            functionReturnValue.Add(dtEmployeeITComputationEarningList);
            functionReturnValue.Add(dtEmployeeITcomputationDeductionList);
            functionReturnValue.Add(dtEmployeeITcomputationExemption);
            functionReturnValue.Add(dtEmployeeITcomputationIncomeFromPreviousEmployer);
            functionReturnValue.Add(dtEmployeeITcomputationDeclaration);
            functionReturnValue.Add(dtEmployeeITPerquisite);
            functionReturnValue.Add(dtEmployeeITcomputationHRA);
            functionReturnValue.Add(dtEmployeeITcomputationOtherIncome);
            functionReturnValue.Add(dtEmployeeITcomputationDeclarationSection24);
            functionReturnValue.Add(dtEmployeeHRACalculation);
            functionReturnValue.Add(dtEmployeeTDSCalculation);
            functionReturnValue.Add(dtEmployeeTDSCalculationSurcharge);

            return functionReturnValue;
        }
    }
}
