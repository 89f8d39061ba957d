/*
 * Builds a cost-to-company report table with one row per employee id, and holds the PF and ESI
 * calculators it uses. EmployeeCTCReport reads each employee and company row and loads the
 * employee's fixed earning heads for the salary month. It passes that same DataTable to
 * CalculatePFAndVolPF, CalculateESI and CalculatePT, which pick from it the heads flagged as PF-,
 * ESI- or PT-dependent. The monthly contributions they return are multiplied by MonthMultiply and
 * laid out as newline-separated name and amount lists in three blocks: earnings, deductions and
 * employer-side Earning B. All money is formatted with
 * CommonFunction.ConvertStringToIndianCurrency under the hi-IN culture before it is stored, so
 * every report column is a string.
 */
using System;
using System.Linq;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RepotManagement : DatabaseGlobal
    {
        /// <summary>
        /// EmployeeIds is a comma-separated list, and each non-blank entry must parse as an Int32
        /// or Convert.ToInt32 throws. SalaryMonthYear must parse with Convert.ToDateTime; it is
        /// reformatted as yyyy-MM-dd for every query and helper call. MonthMultiply scales every
        /// monthly amount, so 12 turns a 1,800 monthly PF deduction into 21,600. The filled table
        /// is returned, and it is empty when no id is usable.
        /// </summary>
        public DataTable EmployeeCTCReport(string EmployeeIds, string SalaryMonthYear, int MonthMultiply, string SortBy = " order by stringCode,NumericCode")
        {
            Boolean IsHindi = true;
            MasterCompanyManagement objmastercompany = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            IsHindi = objmastercompany.GetIsShowHindi();
            // Employee and company flags are set from the first matching row for each employee.
            // Gender defaults to Male until a row is read.
            Int32 EmployeeAge = 0;
            Boolean IsESINo = false;
            Int32 ESIGroupId = 0;
            Int32 StateId = 0;
            Int32 MetroId = 0;
            Int32 PTGroupId = 0;
            String Gender = "Male";
            Boolean IsPFNo = false;
            Boolean IsZeroPT = false;

            // Every column is typed string because amounts are stored already formatted. The
            // Rows.Add call below fills the columns by position, so its value order must follow
            // this column order.
            DataTable dtEmployeeCTC = new DataTable();
            dtEmployeeCTC.Columns.Add("EmployeeName", typeof(string));
            dtEmployeeCTC.Columns.Add("EmployeeCode", typeof(string));
            dtEmployeeCTC.Columns.Add("DepartmentSName", typeof(string));
            dtEmployeeCTC.Columns.Add("Designation", typeof(string));
            dtEmployeeCTC.Columns.Add("DOJ", typeof(string));
            dtEmployeeCTC.Columns.Add("SalaryMonth", typeof(string));
            dtEmployeeCTC.Columns.Add("EarningAHead", typeof(string));
            dtEmployeeCTC.Columns.Add("EarningAAmount", typeof(string));
            dtEmployeeCTC.Columns.Add("TotalEarning", typeof(string));
            dtEmployeeCTC.Columns.Add("DeductionHeadName", typeof(string));
            dtEmployeeCTC.Columns.Add("DeductionHeadAmount", typeof(string));
            dtEmployeeCTC.Columns.Add("TotalDeduction", typeof(string));
            dtEmployeeCTC.Columns.Add("EarningBHeadName", typeof(string));
            dtEmployeeCTC.Columns.Add("EarningBHeadAmount", typeof(string));
            dtEmployeeCTC.Columns.Add("TotalEarningB", typeof(string));
            dtEmployeeCTC.Columns.Add("CompanyName", typeof(string));
            dtEmployeeCTC.Columns.Add("BranchAddress", typeof(string));
            dtEmployeeCTC.Columns.Add("TotalOnHand", typeof(string));
            dtEmployeeCTC.Columns.Add("TotalCTC", typeof(string));

            // Split keeps empty entries, so a trailing comma as in "12,15," yields a blank item,
            // which the whitespace check drops.
            foreach (string strEmployeeId in EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(strEmployeeId))
                {
                    // Round-tripping through Int32 normalizes the id before it is concatenated
                    // into SQL text; for example, " 15" becomes "15".
                    string EmployeeId = Convert.ToInt32(strEmployeeId).ToString();
                    // Per-employee totals are reset to zero on each pass, so nothing accumulates
                    // across employees.
                    decimal TotalEarning = 0;
                    decimal TotalDeduction = 0;
                    decimal TotalOnHand = 0;
                    decimal TotalCTC = 0;
                    decimal TotalCTCAmount = 0;
                    Int32 SalaryStructureId = 0;
                    Int32 PFGroupId = 0;
                    Boolean IsZeroPension = false;
                    DateTime DOB = DateTime.MinValue;
                    DataTable dtEarningB = new DataTable();
                    DataTable dtEmployee = new DataTable();
                    // Because these are inner joins, an employee without a matching company or
                    // department returns no row. The name, code and address fields then stay empty
                    // and SalaryStructureId stays 0.
                    string strCmd = "SELECT Employees.*, Companies.CompanySName, Companies.CompanyAddress, Departments.DepartmentSName FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where EmployeeId=" + EmployeeId;
                    SmartOfficePayroll_FillDataTable(strCmd, "", dtEmployee, "");

                    string EmployeeName = "";
                    string EmployeeCode = "";
                    string DepartmentSName = "";
                    string Designation = "";
                    string CompanyName = "";
                    string BranchAddress = "";
                    // The company name on the report comes from the master company record, not
                    // from the employee's Companies row.
                    MasterCompany objMasterCompany = objmastercompany.GetMasterCompanyDetails();
                    CompanyName = objMasterCompany.MasterCompanyName;
                    DateTime DOJ = DateTime.MinValue;
                    SalaryHeadManagement objSalaryHead = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);

                    if (dtEmployee.Rows.Count > 0)
                    {
                        // Five separate scalar queries read the employee's company settings.
                        // PFGroupId, ESIGroupId and PTGroupId are later passed to the PF, ESI and
                        // PT helpers.
                        StateId = SmartOfficePayroll_ExecuteScalarInt("select top 1 StateId from Companies where CompanyId=" + dtEmployee.Rows[0]["CompanyId"].ToString(), "");
                        MetroId = SmartOfficePayroll_ExecuteScalarInt("select top 1 IsMetro from Companies where CompanyId=" + dtEmployee.Rows[0]["CompanyId"].ToString(), "");
                        ESIGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 ESIGroupId from Companies where CompanyId=" + dtEmployee.Rows[0]["CompanyId"].ToString(), "");
                        PFGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PFGroupId from Companies where CompanyId=" + dtEmployee.Rows[0]["CompanyId"].ToString(), "");
                        PTGroupId = SmartOfficePayroll_ExecuteScalarInt("select top 1 PTGroupId from Companies where CompanyId=" + dtEmployee.Rows[0]["CompanyId"].ToString(), "");
                        Gender = dtEmployee.Rows[0]["Gender"].ToString();
                        EmployeeName = dtEmployee.Rows[0]["EmployeeName"].ToString();
                        EmployeeCode = dtEmployee.Rows[0]["EmployeeCode"].ToString();
                        // A null DOJ or DOB falls back to DateTime.MinValue, so a missing DOJ
                        // prints as that date in the report.
                        DOJ = dtEmployee.Rows[0]["DOJ"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dtEmployee.Rows[0]["DOJ"].ToString());
                        // SalaryStructureId goes through Convert.ToInt16, so a stored value above
                        // 32767 throws OverflowException.
                        SalaryStructureId = dtEmployee.Rows[0]["SalaryStructureId"] != DBNull.Value ? Convert.ToInt16(dtEmployee.Rows[0]["SalaryStructureId"].ToString()) : 0;
                        IsZeroPension = dtEmployee.Rows[0]["IsZeroPension"] != DBNull.Value ? Convert.ToBoolean(dtEmployee.Rows[0]["IsZeroPension"]) : false;
                        DOB = dtEmployee.Rows[0]["DOB"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dtEmployee.Rows[0]["DOB"].ToString());
                        IsESINo = dtEmployee.Rows[0]["IsESINo"] != DBNull.Value ? Convert.ToBoolean(dtEmployee.Rows[0]["IsESINo"]) : false;
                        IsPFNo = dtEmployee.Rows[0]["IsPFNo"] != DBNull.Value ? Convert.ToBoolean(dtEmployee.Rows[0]["IsPFNo"]) : false;
                        IsZeroPT = dtEmployee.Rows[0]["IsZeroPT"] != DBNull.Value ? Convert.ToBoolean(dtEmployee.Rows[0]["IsZeroPT"]) : false;
                        // This is the age in years at the salary month. CalculatePFAndVolPF
                        // compares it with the zero-pension age to decide whether any employer
                        // pension share is kept.
                        EmployeeAge = CommonFunction.DateDiff_int(DateInterval.Year, DOB, Convert.ToDateTime(SalaryMonthYear));
                        Designation = dtEmployee.Rows[0]["Designation"].ToString();
                        DepartmentSName = dtEmployee.Rows[0]["DepartmentSName"].ToString();
                        BranchAddress = dtEmployee.Rows[0]["CompanyAddress"].ToString();
                    }

                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                    // The Designation column holds a key that GetDesignationById turns into
                    // display text. This call runs even when no employee row was found.
                    Designation = objEmployeeManagement.GetDesignationById(Designation);

                    // Loads this month's theoretical fixed earning heads for the employee's salary
                    // structure that are still valid on the salary month, in display order. Dates
                    // are written as #yyyy-MM-dd# literals. The same DataTable is the input to the
                    // PF, ESI and PT helpers, so the columns selected here (IsPFDependOn,
                    // PFPercentage, IsVolPFDependOn, IsESICDependOn, ESICPercentage,
                    // SalaryHeadAmount) must keep these names.
                    string strCmdSalary = "SELECT PRoll_SalaryStructureHeads.SalaryHeadId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.EmployeeId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount, PRoll_SalaryStructureHeads.PFPercentage, PRoll_SalaryStructureHeads.IsPFDependOn,PRoll_SalaryStructureHeads.IsVolPFDependOn, PRoll_SalaryStructureHeads.IsESICDependOn, PRoll_SalaryStructureHeads.ESICPercentage, PRoll_SalaryStructureHeads.IsPTDependOn, PRoll_SalaryStructureHeads.CalcType, PRoll_SalaryStructureHeads.FormulaId, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryMonthYear FROM PRoll_SalaryHeads INNER JOIN (PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId  where EmployeeId = " + EmployeeId + " and SalaryStructureId=" + SalaryStructureId.ToString() + " and ValidTo >= #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and SalaryMonthYear = #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "#  and PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId Not in (22) order by DisplayOrderId";
                    DataTable dtFixedSalary = new DataTable();
                    SmartOfficePayroll_FillDataTable(strCmdSalary, "", dtFixedSalary, "");

                    decimal PFAmount = 0;
                    decimal CPF = 0;
                    decimal CPensionFund = 0;
                    // PF runs only for employees flagged IsPFNo. Item1 is the employee deduction,
                    // Item2 the employer remainder and Item3 the employer pension part, each a
                    // whole monthly amount before MonthMultiply is applied. The fourth item,
                    // voluntary PF, is not used by this report.
                    if (IsPFNo == true)
                    {
                        Tuple<decimal, decimal, decimal, decimal> TupleReturn = CalculatePFAndVolPF(Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd"), EmployeeId, dtFixedSalary, PFGroupId, IsZeroPension, EmployeeAge, true);
                        PFAmount = TupleReturn.Item1 * MonthMultiply;
                        CPF = TupleReturn.Item2 * MonthMultiply;
                        CPensionFund = TupleReturn.Item3 * MonthMultiply;
                    }

                    decimal ESIAmount = 0;
                    decimal CESI = 0;
                    // ESI needs both the employee flag and a configured ESI group; otherwise both
                    // shares stay 0.
                    if (IsESINo == true && ESIGroupId > 0)
                    {
                        Tuple<decimal, decimal> TupleReturnESI = CalculateESI(Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd"), EmployeeId, dtFixedSalary, ESIGroupId);
                        ESIAmount = TupleReturnESI.Item1 * MonthMultiply;
                        CESI = TupleReturnESI.Item2 * MonthMultiply;
                    }

                    // MonthMultiply is passed to CalculatePT, and the first tuple item is also
                    // multiplied by it here.
                    Tuple<decimal, int, decimal> TupleReturnPT = CalculatePT(Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd"), EmployeeId, dtFixedSalary, IsZeroPT, PTGroupId, Gender, MonthMultiply);
                    decimal PTAmount = TupleReturnPT.Item1 * MonthMultiply;
                    // For a multi-month report with all three PT items positive, one month of
                    // Item1 is swapped for Item3. For example, Item1 200, Item3 300 and
                    // MonthMultiply 12 give 200*12 - 200 + 300 = 2700.
                    if (MonthMultiply > 1 && TupleReturnPT.Item1 > 0 && TupleReturnPT.Item2 > 0 && TupleReturnPT.Item3 > 0)
                        PTAmount = (TupleReturnPT.Item1 * MonthMultiply) - TupleReturnPT.Item1 + TupleReturnPT.Item3;

                    // The three statutory deductions combined, already scaled by MonthMultiply.
                    decimal PFPT_ESI = PFAmount + ESIAmount + PTAmount;

                    // Each list column is a newline-joined string. The name list and amount list
                    // of a block must receive entries in the same order, so that line n of one
                    // matches line n of the other.
                    string s = Environment.NewLine;
                    string EarningAHead = "";
                    string EarningAAmount = "";
                    string DeductionHeadName = "";
                    string DeductionHeadAmount = "";
                    string EarningBHeadName = "";
                    string EarningBHeadAmount = "";

                    #region ------------Earning -----------------------
                    // Earning A lists and sums every fixed head with a positive amount, multiplied
                    // by MonthMultiply; zero or negative heads never appear. A head reported as an
                    // open component for this structure and month is kept only when
                    // IsIncludeInCTCOnly says it belongs in CTC.
                    foreach (DataRow drSalary in dtFixedSalary.Rows)
                    {
                        if (Convert.ToDecimal(drSalary["SalaryHeadAmount"]) > 0)
                        {
                            string SalaryHeadId = drSalary["SalaryHeadId"].ToString();
                            AssignSalaryHeadsManagement objAssignSalaryHeads = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                            bool IsOpenComponent = objAssignSalaryHeads.IsOpenComponent(Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd"), Convert.ToInt32(SalaryHeadId), SalaryStructureId);
                            if (IsOpenComponent)
                            {
                                bool IsCTCSalayHead = objSalaryHead.IsIncludeInCTCOnly(SalaryHeadId);
                                if (IsCTCSalayHead == false) { continue; }
                            }

                            EarningAHead = EarningAHead + drSalary["SalaryHeadName"].ToString() + s;
                            String Amount = CommonFunction.ConvertStringToIndianCurrency(Convert.ToDecimal(drSalary["SalaryHeadAmount"]) * MonthMultiply, "hi-IN", false);
                            EarningAAmount = EarningAAmount + Amount + s;
                            TotalEarning += Convert.ToDecimal(drSalary["SalaryHeadAmount"]) * MonthMultiply;
                        }
                    }
                    #endregion

                    #region ------------Deduction-----------------------
                    decimal IncomeantTax = TotalDeduction;
                    // TotalDeduction starts from PF, PT and ESI. Fixed deduction heads that are
                    // not routed to Earning B are added in the loop further down.
                    TotalDeduction += PFPT_ESI;
                    // PF, PT and ESI always head the deduction list, in that order, even when
                    // their amounts are 0. The loop below appends further heads after them.
                    DeductionHeadName = "PF" + s + "PT" + s + "ESI" + s + DeductionHeadName;
                    DeductionHeadAmount = CommonFunction.ConvertStringToIndianCurrency(PFAmount, "hi-IN", false) + s + CommonFunction.ConvertStringToIndianCurrency(PTAmount, "hi-IN", false) + s + CommonFunction.ConvertStringToIndianCurrency(ESIAmount, "hi-IN", false) + s + DeductionHeadAmount;
                    #endregion

                    #region ------------Earning B-----------------------
                    // The gratuity and bonus head ids come from the master company record. Their
                    // theoretical amounts for this employee and month are scaled by MonthMultiply
                    // and later listed under Earning B.
                    Int32 GratuityDedutionSalaryHeadId = objMasterCompany.GratuityDedutionSalaryHeadId;
                    Int32 BonusDedutionSalaryHeadId = objMasterCompany.BonusDedutionSalaryHeadId;
                    EmployeeTheoriticalAndActualFixedSalaryHeadManagement objFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                    decimal GratuityDedutionAmount = objFixedSalaryHeadManagement.GetEmployeeTheoriticalDeductionByEmployeeId(Convert.ToInt32(EmployeeId), Convert.ToDateTime(SalaryMonthYear), GratuityDedutionSalaryHeadId);
                    GratuityDedutionAmount = GratuityDedutionAmount * MonthMultiply;
                    String GratuityDedutionHeadName = objSalaryHead.GetSalaryHeadNameBySalaryHeadId(GratuityDedutionSalaryHeadId, "");
                    decimal BonusDedutionAmount = objFixedSalaryHeadManagement.GetEmployeeTheoriticalDeductionByEmployeeId(Convert.ToInt32(EmployeeId), Convert.ToDateTime(SalaryMonthYear), BonusDedutionSalaryHeadId);
                    BonusDedutionAmount = BonusDedutionAmount * MonthMultiply;
                    String BonusDedutionHeadName = objSalaryHead.GetSalaryHeadNameBySalaryHeadId(BonusDedutionSalaryHeadId, "");

                    // Earning B opens with the employer side. CPF shows the employer PF remainder
                    // and the pension as one amount, and CESI shows the employer ESI share. Later
                    // entries are prefixed with a newline because these two have no trailing
                    // separator.
                    EarningBHeadName = "CPF" + s + "CESI";
                    EarningBHeadAmount = CommonFunction.ConvertStringToIndianCurrency(CPF + CPensionFund, "hi-IN", false) + s + CommonFunction.ConvertStringToIndianCurrency(CESI, "hi-IN", false);
                    decimal LoopTotalEarningB = 0;

                    // Reads the fixed theoretical deduction heads for the month and structure.
                    // Each one is routed either to Earning B or to the deduction list.
                    string strCmdDeduction = "SELECT PRoll_SalaryStructureHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryStructureHeads.PFPercentage, PRoll_SalaryStructureHeads.IsPFDependOn, PRoll_SalaryStructureHeads.IsESICDependOn, PRoll_SalaryStructureHeads.ESICPercentage, PRoll_SalaryStructureHeads.IsPTDependOn, PRoll_SalaryStructureHeads.CalcType, PRoll_SalaryStructureHeads.FormulaId, PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadAmount FROM PRoll_SalaryHeads INNER JOIN (PRoll_EmployeeTheoriticalFixedDeductionRates INNER JOIN PRoll_SalaryStructureHeads ON PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId) ON PRoll_SalaryHeads.SalaryHeadId = PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId where EmployeeId = " + EmployeeId + " and SalaryMonthYear = #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and SalaryStructureId=" + SalaryStructureId.ToString();
                    SmartOfficePayroll_FillDataTable(strCmdDeduction, "", dtEarningB, "");

                    foreach (DataRow drEarningB in dtEarningB.Rows)
                    {
                        if (Convert.ToDecimal(drEarningB["SalaryHeadAmount"]) > 0)
                        {
                            string SalaryHeadId = drEarningB["SalaryHeadId"].ToString();
                            AssignSalaryHeadsManagement objAssignSalaryHeads = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                            objAssignSalaryHeads.IsOpenComponent(Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd"), Convert.ToInt32(SalaryHeadId), SalaryStructureId);

                            // Heads not marked IsIncludeInCTCOnly are skipped entirely. Of the
                            // rest, IsIncludeInCTCEarningB heads count as employer cost in Earning
                            // B. The others are employee deductions that lower TotalOnHand.
                            bool IsIsEarningBCTCSalayHead = objSalaryHead.IsIncludeInCTCOnly(SalaryHeadId);
                            bool IsIncludeInCTCEarningB = objSalaryHead.IsIncludeInCTCEarningB(SalaryHeadId);
                            if (IsIsEarningBCTCSalayHead == false) { continue; }

                            if (IsIncludeInCTCEarningB)
                            {
                                EarningBHeadName = EarningBHeadName + s + drEarningB["SalaryHeadName"].ToString();
                                String Amount = CommonFunction.ConvertStringToIndianCurrency(Convert.ToDecimal(drEarningB["SalaryHeadAmount"]) * MonthMultiply, "hi-IN", false);
                                EarningBHeadAmount = EarningBHeadAmount + s + Amount;
                                LoopTotalEarningB += Convert.ToDecimal(drEarningB["SalaryHeadAmount"]) * MonthMultiply;
                            }
                            else
                            {
                                DeductionHeadName = DeductionHeadName + drEarningB["SalaryHeadName"].ToString() + s;
                                DeductionHeadAmount = DeductionHeadAmount + CommonFunction.ConvertStringToIndianCurrency(Convert.ToDecimal(drEarningB["SalaryHeadAmount"]) * MonthMultiply, "hi-IN", false) + s;
                                TotalDeduction += Convert.ToDecimal(drEarningB["SalaryHeadAmount"]) * MonthMultiply;
                            }
                        }
                    }

                    // Gratuity and bonus are listed only when the company has a head id
                    // configured. Their amounts enter TotalEarningB below either way.
                    if (GratuityDedutionSalaryHeadId > 0)
                    {
                        EarningBHeadName = EarningBHeadName + s + GratuityDedutionHeadName;
                        EarningBHeadAmount = EarningBHeadAmount + s + CommonFunction.ConvertStringToIndianCurrency(GratuityDedutionAmount, "hi-IN", false);
                    }
                    if (BonusDedutionSalaryHeadId > 0)
                    {
                        EarningBHeadName = EarningBHeadName + s + BonusDedutionHeadName;
                        EarningBHeadAmount = EarningBHeadAmount + s + CommonFunction.ConvertStringToIndianCurrency(BonusDedutionAmount, "hi-IN", false);
                    }
                    #endregion

                    // The Earning B total sums the employer PF remainder, pension, employer ESI,
                    // gratuity, bonus and the Earning B loop heads. TotalCTC repeats the same sum
                    // with the PF pair rounded to two decimals, and it is the value written into
                    // the TotalEarningB column.
                    decimal TotalEarningB = CPF + CPensionFund + CESI + GratuityDedutionAmount + BonusDedutionAmount + LoopTotalEarningB;
                    TotalCTC = TotalCTC + Math.Round(CPF + CPensionFund, 2) + CESI + GratuityDedutionAmount + BonusDedutionAmount + LoopTotalEarningB;
                    // On hand is Earning A minus every deduction. For example, 30,000 earned less
                    // 1,800 PF, 200 PT and 1,000 of other heads gives 27,000.
                    TotalOnHand = TotalEarning - TotalDeduction;
                    // TotalCTCAmount, which lands in the TotalCTC column, is built on TotalEarning
                    // plus TotalEarningB, that is, gross pay plus employer-side cost.
                    TotalCTCAmount = TotalEarning + IncomeantTax + TotalEarningB;

                    // Values are positional. The fifteenth value, TotalCTC, goes into the
                    // TotalEarningB column, and the last value, TotalCTCAmount, goes into
                    // TotalCTC, so reordering either list swaps report fields.
                    dtEmployeeCTC.Rows.Add(new object[] {
                        EmployeeName,
                        EmployeeCode,
                        DepartmentSName,
                        Designation,
                        DOJ.ToString("dd-MMM-yyyy"),
                        Convert.ToDateTime(SalaryMonthYear).ToString("dd-MMM-yyyy"),
                        EarningAHead,
                        EarningAAmount,
                        CommonFunction.ConvertStringToIndianCurrency(TotalEarning, "hi-IN", false),
                        DeductionHeadName,
                        DeductionHeadAmount,
                        CommonFunction.ConvertStringToIndianCurrency(TotalDeduction, "hi-IN", false),
                        EarningBHeadName,
                        EarningBHeadAmount,
                        CommonFunction.ConvertStringToIndianCurrency(TotalCTC, "hi-IN", false),
                        CompanyName,
                        BranchAddress,
                        CommonFunction.ConvertStringToIndianCurrency(TotalOnHand, "hi-IN", false),
                        CommonFunction.ConvertStringToIndianCurrency(TotalCTCAmount, "hi-IN", false)
                    });
                }
            }
            return dtEmployeeCTC;
        }

        /// <summary>
        /// Returns (employee PF, employer PF remainder, employer pension, voluntary PF) for one
        /// month. Each is rounded to a whole number with Convert.ToInt32 or Convert.ToInt64, which
        /// round half to even. All four are 0 when no rate row is effective on SalaryMonth or when
        /// IsPFNo is false. Only heads in objSalaryStructureHeadsDataTable flagged IsPFDependOn or
        /// IsVolPFDependOn are used.
        /// </summary>
        public Tuple<decimal, decimal, decimal, decimal> CalculatePFAndVolPF(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable, int PFGroupId, Boolean IsZeroPension, int EmployeeAge, Boolean IsPFNo = true)
        {
            SalaryMonth = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd");
            EmployeeId = Convert.ToInt32(EmployeeId).ToString();
            // This is the ceiling for the employer pension share. Any pension amount above 1250 is
            // moved into the employer remainder instead.
            decimal PFLimt = 1250;

            DataTable dtPFESIRate = new DataTable();
            // By default this takes the latest rate row effective on or before the salary month
            // across all companies. If the employee's company has any rate rows at all, the query
            // is narrowed to that company's latest effective row.
            string strCmdPF = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc";
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            int CompanyId= objEmployeeManagement.GetCompanyIdByEmployeeId(EmployeeId);
            string strCmd = "select count(*)  from PRoll_PF_ESICRates where  CompanyId=" + CompanyId.ToString();
            int integerCompanyLocation = SmartOfficePayroll_ExecuteScalarInt(strCmd, "");
            if (integerCompanyLocation > 0)
                strCmdPF = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#>=EffectiveFrom and CompanyId="+ CompanyId.ToString() + " order by EffectiveFrom desc";

            SmartOfficePayroll_FillDataTable(strCmdPF, "", dtPFESIRate, "");

            if (dtPFESIRate.Rows.Count > 0)
            {
                decimal PF_Percentage = 12;
                decimal PF_Amount = 0;
                // The rate row supplies the wage cutoff and whether the employee and employer
                // shares are capped at it.
                decimal PF_EmployeeCutOff = Convert.ToDecimal(dtPFESIRate.Rows[0]["PF_EmployeeCutOff"]);
                PF_Percentage = Convert.ToDecimal(dtPFESIRate.Rows[0]["PF_EmployeePercentage"]);
                Boolean IsRestrictEmployeeShare = Convert.ToBoolean(dtPFESIRate.Rows[0]["IsRestrictEmployeeShare"]);
                Boolean IsRestrictEmployeerShare = Convert.ToBoolean(dtPFESIRate.Rows[0]["IsRestrictEmployeerShare"]);

                Boolean IsOverridePFSetting = false;
                Boolean IsRestrictPFcontri = false;
                Boolean IsEmployerPFRestrict = false;
                DataTable dtEmp = new DataTable();
                strCmdPF = "select IsOverridePFSetting,IsRestrictPFcontri,IsEmployerPFRestrict from employees where EmployeeId=" + EmployeeId + "";
                SmartOfficePayroll_FillDataTable(strCmdPF, "", dtEmp, "");
                if (dtEmp.Rows.Count > 0)
                {
                    IsOverridePFSetting = dtEmp.Rows[0]["IsOverridePFSetting"] != DBNull.Value ? Convert.ToBoolean(dtEmp.Rows[0]["IsOverridePFSetting"]) : false;
                    IsRestrictPFcontri = dtEmp.Rows[0]["IsRestrictPFcontri"] != DBNull.Value ? Convert.ToBoolean(dtEmp.Rows[0]["IsRestrictPFcontri"]) : false;
                    IsEmployerPFRestrict = dtEmp.Rows[0]["IsEmployerPFRestrict"] != DBNull.Value ? Convert.ToBoolean(dtEmp.Rows[0]["IsEmployerPFRestrict"]) : false;
                }
                // When the employee overrides PF settings, the employee's two flags replace the
                // rate table's restrictions outright, turning them on or off.
                if (IsOverridePFSetting == true)
                {
                    if (IsRestrictPFcontri == true)
                        IsRestrictEmployeeShare = true;
                    else
                        IsRestrictEmployeeShare = false;

                    if (IsEmployerPFRestrict == true)
                        IsRestrictEmployeerShare = true;
                    else
                        IsRestrictEmployeerShare = false;
                }

                // The employer percentage is split into a pension part and a remainder. The
                // employee rate is read again here as Employee_PFPer.
                decimal Employeer_PensionFund = Convert.ToDecimal(dtPFESIRate.Rows[0]["PF_Employeer_PensionfundPercentage"]);
                decimal Employeer_Remaining = Convert.ToDecimal(dtPFESIRate.Rows[0]["PF_Employeer_RemainingPercentage"]);

                decimal Employee_PFPer = Convert.ToDecimal(dtPFESIRate.Rows[0]["PF_EmployeePercentage"]);

                decimal BasicSumAmount = 0;
                // For the PF wage base, each head flagged IsPFDependOn adds PFPercentage percent
                // of its amount. The inner Select looks the head up again by id and uses the first
                // row with that id. Example: Basic 20,000 at 100 percent plus an allowance of
                // 5,000 at 0 percent gives 20,000.
                System.Data.DataRow[] PFTCalculationfields = objSalaryStructureHeadsDataTable.Select("IsPFDependOn=1");

                foreach (DataRow drFields in PFTCalculationfields)
                {
                    DataRow drSalaryHeadId = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + drFields["SalaryHeadId"].ToString()).FirstOrDefault();
                    if (drSalaryHeadId != null) BasicSumAmount += Convert.ToDecimal(drFields["PFPercentage"]) / 100 * Convert.ToDecimal(drSalaryHeadId["SalaryHeadAmount"]);

                }
                decimal PensionBasicSumAmount = 0;
                decimal VolPensionBasicSumAmount = 0;
                // The voluntary PF base sums the full amounts of heads flagged IsVolPFDependOn,
                // with no percentage applied.
                System.Data.DataRow[] EmpPensionCalculationfields = objSalaryStructureHeadsDataTable.Select("IsVolPFDependOn=1");

                foreach (DataRow drFields in EmpPensionCalculationfields)
                {
                    DataRow drSalaryHeadId = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + drFields["SalaryHeadId"].ToString()).FirstOrDefault();
                    if (drSalaryHeadId != null) PensionBasicSumAmount += Convert.ToDecimal(drSalaryHeadId["SalaryHeadAmount"]);

                }
                #region Voluntary PF

                DataTable dtEmpVolPF = new DataTable();
                // Takes the latest active voluntary PF record effective by the salary month. A
                // percent setting applies PFVolPercent to the base, so 10 on 20,000 gives 2,000.
                // Otherwise a positive fixed PFVolAmount is used as it is, and with no record the
                // value stays 0.
                strCmdPF = "select top 1 * from PRoll_EmployeesVolPF "+
                                         "  where EmployeeId=" + EmployeeId + " and #" + SalaryMonth + "#>= EffectiveFrom and RecordStatus=1 order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(strCmdPF, "", dtEmpVolPF, "");
                if (dtEmpVolPF.Rows.Count > 0)
                {
                    if (dtEmpVolPF.Select("IsPFVolPercent=1").Length > 0)
                    {
                        decimal PFVolPercent = Convert.ToDecimal(dtEmpVolPF.Rows[0]["PFVolPercent"]);
                        VolPensionBasicSumAmount = ((PensionBasicSumAmount * PFVolPercent) / 100);
                    }
                    else if (dtEmpVolPF.Select("IsPFVolPercent=0 and PFVolAmount>0").Length > 0)
                        VolPensionBasicSumAmount = Convert.ToDecimal(dtEmpVolPF.Rows[0]["PFVolAmount"]);
                }

                #endregion

                // A negative base is clamped to 0. The employee and employer bases start equal and
                // are capped separately.
                if (BasicSumAmount < 0) BasicSumAmount = 0;

                decimal lngPF = BasicSumAmount;
                decimal ERBasicSumAmount = BasicSumAmount;
                bool IsRestrictPFZero = false;
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                decimal BasicForEmployeerFund = 0;

                // The employee record's IsRestrictPFcontri forces the employee cap even when
                // neither the rate table nor the override asked for it.
                IsRestrictPFZero = objEmployee.IsRestrictPFcontri;
                if (IsRestrictEmployeeShare == true)
                {
                    if (lngPF > PF_EmployeeCutOff) lngPF = PF_EmployeeCutOff;
                }
                else
                {
                    if (IsRestrictPFZero == true)
                    {
                        IsRestrictEmployeeShare = true;
                        if (lngPF > PF_EmployeeCutOff) lngPF = PF_EmployeeCutOff;
                    }
                }

                // Employee PF is taken on the capped base: with a cutoff of 15,000 and 12 percent
                // it is 1,800, even when the base is 20,000.
                PF_Amount = lngPF * (Employee_PFPer / 100);

                // The employer base is capped only by the employer restriction. With that
                // restriction off, the employer side uses the full 20,000 while the employee side
                // may use 15,000.
                if (IsRestrictEmployeerShare == true)
                {
                    if (ERBasicSumAmount > PF_EmployeeCutOff) ERBasicSumAmount = PF_EmployeeCutOff;
                }


                // This is the pension part of the employer share, before the age and zero-pension
                // rules are applied.
                BasicForEmployeerFund = (ERBasicSumAmount * ((Employeer_PensionFund / 100)));

                decimal PF_Pension_Bal_Add_EmployerRemainingAmount = 0;

                // Three cases decide the pension. With IsZeroPension, or an age at or above the
                // latest ZeroPensionAge setting, the whole pension moves into the employer
                // remainder and the pension becomes 0. Below that age the pension is capped at
                // PFLimt and the excess moves across. Example: a base of 20,000 at 8.33 percent
                // gives 1,666, so the pension becomes 1,250 and 416 moves to the remainder.
                if (IsZeroPension == true)
                {
                    PF_Pension_Bal_Add_EmployerRemainingAmount = BasicForEmployeerFund;
                    BasicForEmployeerFund = 0;
                }
                else if (EmployeeAge < (SmartOfficePayroll_ExecuteScalarInt("select top 1 ZeroPensionAge from PRoll_PFZeroPensionSetting where #"+ SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc", "")))
                {
                    BasicForEmployeerFund = ERBasicSumAmount * ((Employeer_PensionFund / 100));

                    if (BasicForEmployeerFund > PFLimt)
                    {
                        PF_Pension_Bal_Add_EmployerRemainingAmount = BasicForEmployeerFund - PFLimt;
                        BasicForEmployeerFund = PFLimt;

                    }
                }
                else if (EmployeeAge >= (SmartOfficePayroll_ExecuteScalarInt("select top 1 ZeroPensionAge from PRoll_PFZeroPensionSetting where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc", "")))
                {
                    PF_Pension_Bal_Add_EmployerRemainingAmount = BasicForEmployeerFund;
                    BasicForEmployeerFund = 0;
                }
                // Keeps the transferred amount from going negative.
                if (PF_Pension_Bal_Add_EmployerRemainingAmount < 0) PF_Pension_Bal_Add_EmployerRemainingAmount = 0;

                decimal BasicForEmployeerRemainginCPF = 0;

                BasicForEmployeerRemainginCPF = Employeer_Remaining;

                // The employer remainder is the remaining percent of the employer base plus
                // whatever left the pension. Example: 20,000 at 3.67 percent is 734, plus 416
                // gives 1,150. Together with the 1,250 pension, the employer total is 2,400, which
                // equals 12 percent of 20,000.
                ERBasicSumAmount = ERBasicSumAmount * ((BasicForEmployeerRemainginCPF / 100));
                ERBasicSumAmount = ERBasicSumAmount + PF_Pension_Bal_Add_EmployerRemainingAmount;
                // Convert.ToInt32 rounds half to even, so 550.5 becomes 550 and 1249.5 becomes
                // 1250.
                if (IsPFNo == true)
                    return Tuple.Create(Convert.ToDecimal(Convert.ToInt32(PF_Amount)), Convert.ToDecimal(Convert.ToInt32(ERBasicSumAmount)), Convert.ToDecimal(Convert.ToInt32(BasicForEmployeerFund)), Convert.ToDecimal(Convert.ToInt64(VolPensionBasicSumAmount)));
                else
                    return Tuple.Create(Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0));
            }

            else
                return Tuple.Create(Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0), Convert.ToDecimal(0));
        }

        /// <summary>
        /// Returns (employee ESI, employer ESI) for one month as whole numbers. Both are 0 when the
        /// employee record is not flagged for ESI or when no rate row is effective on SalaryMonth.
        /// Unlike the PF helper, this rate query is not narrowed by company.
        /// </summary>
        public Tuple<decimal, decimal> CalculateESI(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable, int ESIGroupId)
        {
            SalaryMonth = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd");
            EmployeeId = Convert.ToInt32(EmployeeId).ToString();

            // Company-wide round-off switches, one for each share, are read from the master
            // company table before any other work.
            bool IsCalculateESIRoundOff= SmartOfficePayroll_ExecuteScalarBool("select top 1 IsCalculateESIRoundOff from proll_mastercompany", "");
            bool IsCalculateEmployerESIRoundOff = SmartOfficePayroll_ExecuteScalarBool("select top 1 IsCalculateEmployerESIRoundOff from proll_mastercompany", "");

            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId));


            if (objEmployee.ISESINo == false)
            {
                return Tuple.Create(Convert.ToDecimal(0), Convert.ToDecimal(0));
            }

            decimal BasicSumAmount = 0;
            decimal ESIC_CutOff = 0;
            decimal Employee_ESIPercentage = 0;
            decimal Employeer_ESIPercentage = 0;
            decimal ESIC_Amount = 0;
            decimal ESIC_Employeer_Amount = 0;
            DataTable dtPFESIRate = new DataTable();
            string strCmdPF = "select top 1 *  from PRoll_PF_ESICRates where #" + SalaryMonth + "#>=EffectiveFrom order by EffectiveFrom desc";
            
            SmartOfficePayroll_FillDataTable(strCmdPF, "", dtPFESIRate, "");
            if (dtPFESIRate.Rows.Count > 0)
            {
                ESIC_CutOff = Convert.ToDecimal(dtPFESIRate.Rows[0]["ESIC_CutOff"]);
                Employee_ESIPercentage = Convert.ToDecimal(dtPFESIRate.Rows[0]["ESIC_EmployeePercentage"]);
                Employeer_ESIPercentage = Convert.ToDecimal(dtPFESIRate.Rows[0]["ESIC_EmployeerPercentage"]);

                Boolean IfLimitESIGross = false;
                Boolean LimitESIGross = true;
                DataTable dtESIC_CutOff = new DataTable();
                // The ESI group decides whether the wage base is capped at ESIC_CutOff.
                IfLimitESIGross = SmartOfficePayroll_ExecuteScalarBool("select top 1 LimitESIGross from PRoll_ESIGroup where ESIGroupId="+ESIGroupId.ToString(), "");

                decimal EmpSalaryDetailsTotal = 0;

                strCmdPF = "select *  from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId="+ EmployeeId + " and SalaryMonthYear=#" + SalaryMonth + "#";
                SmartOfficePayroll_FillDataTable(strCmdPF, "", dtESIC_CutOff, "");

                // For the ESI wage base, each head flagged IsESICDependOn adds its amount times
                // ESICPercentage percent. The head is found again by id, as in the PF helper.
                // Example: 15,000 at 100 percent gives 15,000.
                System.Data.DataRow[] ESICalculationfields = objSalaryStructureHeadsDataTable.Select("IsESICDependOn=1");
                foreach (DataRow drFields in ESICalculationfields)
                {
                    DataRow drSalaryHeadId = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + drFields["SalaryHeadId"].ToString()).FirstOrDefault();
                    if (drSalaryHeadId != null) BasicSumAmount += Convert.ToDecimal(drSalaryHeadId["SalaryHeadAmount"]) * (Convert.ToDecimal(drFields["ESICPercentage"]) / 100);
                }


                // A negative base is clamped to 0. With the group limit on, a base of 25,000
                // against a cutoff of 21,000 is cut to 21,000.
                if (BasicSumAmount < 0) BasicSumAmount = 0;
                if (IfLimitESIGross == true && BasicSumAmount > ESIC_CutOff) BasicSumAmount = ESIC_CutOff;
                if (EmpSalaryDetailsTotal <= ESIC_CutOff)
                {
                    // Both shares are percentages of the same base; for example, 15,000 at 0.75
                    // and 3.25 percent gives 112.5 and 487.5.
                    ESIC_Amount = BasicSumAmount * (Employee_ESIPercentage / 100);
                    ESIC_Employeer_Amount = BasicSumAmount * (Employeer_ESIPercentage / 100);
                }
                else if (LimitESIGross == true)
                {
                    ESIC_Amount = BasicSumAmount * (Employee_ESIPercentage / 100);
                    ESIC_Employeer_Amount = BasicSumAmount * (Employeer_ESIPercentage / 100);
                }

                // ConvertToLong is applied only to the shares whose round-off switch is on.
                if (IsCalculateESIRoundOff) ESIC_Amount = CommonFunction.ConvertToLong(ESIC_Amount);
                if (IsCalculateEmployerESIRoundOff) ESIC_Employeer_Amount = CommonFunction.ConvertToLong(ESIC_Employeer_Amount);

                // The employee share is then raised to the next whole number when the first two
                // digits after the decimal point are not both zero. So 112.5000 becomes 113, while
                // 112.004 drops to 112.
                if (ESIC_Amount > 0)
                {
                    if (ESIC_Amount.ToString().Contains("."))
                    {
                        var IntAmount1 = ESIC_Amount.ToString().Split('.')[0].ToString();
                        var IntAmount2 = ESIC_Amount.ToString().Split('.')[1].ToString();
                        if (Convert.ToInt16(IntAmount2.Substring(0, 2)) > 0)
                            ESIC_Amount = Convert.ToDecimal(Convert.ToDecimal(IntAmount1) + 1);
                        else
                            ESIC_Amount = Convert.ToDecimal(IntAmount1);
                    }
                }
            }
            // Convert.ToInt64 rounds half to even, so an unrounded employer share of 487.5 becomes
            // 488 and 486.5 becomes 486.
            return Tuple.Create(Convert.ToDecimal(Convert.ToInt64(ESIC_Amount)), Convert.ToDecimal(Convert.ToInt64(ESIC_Employeer_Amount)));
        }
    }
}
