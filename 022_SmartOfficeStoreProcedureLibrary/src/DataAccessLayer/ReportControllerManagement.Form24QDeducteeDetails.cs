/*
 * Builds one flat row per employee holding the salary, exemption, deduction and tax figures for a
 * financial year, in the column layout the Form 24Q deductee export reads. When no ids are given,
 * the employee list is resolved from a filter. The figures come from the first table of
 * TDSBreakUpReport_EmployeeITComputation, sorted by name. Each row is reshaped into the result,
 * with some totals recomputed and amounts rounded to whole rupees. For rows whose TaxRegime is not
 * "New Tax Regime", extra per-employee queries add the exemption category breakdown, home loan
 * lender details and landlord details.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Linq;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    /// <summary>
    /// Accounting Controller Management class which performs all business logic execution for Controller 
    /// </summary>
    /// <seealso cref="SmartOfficeAccountModel.DataAccessLayer.DatabaseGlobal" />
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// EmployeeIds is passed through to the computation unchanged, so it must already be in the
        /// form that method expects; an empty or whitespace value means "all employees matching the
        /// filter below". FinancialYear selects both the date window and the exemption and house
        /// property rows.
        /// </summary>
        public DataTable SalaryAndDeducteeDetails_24Q(string EmployeeIds, int FinancialYear)
        {
            // The begin date string is used twice: as a literal in the employee filter and, after
            // parsing, as the base for the age cut-off, so its format must work for both.
            string fromDateStr = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            // Only employees flagged for Form 24Q, with RecordStatus 1 and a DOR on or after the
            // first day of the year, are picked when no explicit ids are supplied.
            string employeesFilter = "IsIncludeInForm24Q=1 and RecordStatus=1 and DOR>='" + fromDateStr + "'";
            EmployeeManagement employeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            // Explicit ids take precedence; the filter is never applied to a caller-supplied list.
            if (string.IsNullOrWhiteSpace(EmployeeIds))
            {
                EmployeeIds = employeeManagement.GetEmployeeIdsByFilterExpression(employeesFilter);
            }

            // Only the first table of the returned set is used, and it must carry every column
            // read below (TaxRegime, DOB, the income and tax totals, the landlord columns), or the
            // indexers throw.
            DataSet dataSet = TDSBreakUpReport_EmployeeITComputation(EmployeeIds, FinancialYear);
            DataTable dataTable = dataSet.Tables[0];
            // Sorting before the loop fixes ReferenceNo to alphabetical name order; ToTable
            // materialises the sorted view so the foreach sees that order.
            dataTable.DefaultView.Sort = "EmployeeName asc";
            dataTable = dataTable.DefaultView.ToTable();

            // The schema defines both the column order of the export and the storage type of each
            // value; amounts assigned later as "0.00" strings are stored in these decimal and int
            // columns.
            DataTable resultantTable = new DataTable();
            resultantTable.Columns.Add("ReferenceNo", typeof(int));
            resultantTable.Columns.Add("PANNo");
            resultantTable.Columns.Add("EmployeeName");
            resultantTable.Columns.Add("Designation");
            resultantTable.Columns.Add("Gender");
            resultantTable.Columns.Add("DOB");
            resultantTable.Columns.Add("EmployementFromDate");
            resultantTable.Columns.Add("EmployementToDate");

            resultantTable.Columns.Add("IsOldTaxRegime");
            resultantTable.Columns.Add("GrossSalary", typeof(decimal));
            resultantTable.Columns.Add("PreviousEmployerSalary", typeof(decimal));
            resultantTable.Columns.Add("TotalGrossSalary", typeof(decimal));
            resultantTable.Columns.Add("HRAExemption", typeof(decimal));
            resultantTable.Columns.Add("OtherSection10Exemption", typeof(decimal));

            resultantTable.Columns.Add("TotalSection10Exemption", typeof(decimal));

            resultantTable.Columns.Add("StanderedDeductionSection16", typeof(decimal));
            resultantTable.Columns.Add("PTDeductionSection16", typeof(decimal));
            resultantTable.Columns.Add("Section16Count", typeof(int));
            resultantTable.Columns.Add("TotalSection16Deduction", typeof(decimal));
            resultantTable.Columns.Add("IncomeAfterSection16Deduction", typeof(decimal));
            resultantTable.Columns.Add("LossFromHouseProperty", typeof(decimal));
            resultantTable.Columns.Add("OtherIncome", typeof(decimal));
            resultantTable.Columns.Add("IncomeAfterHouseLossAndOther", typeof(decimal));

            resultantTable.Columns.Add("Section80CGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80CDeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80CCCD1GrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80CCCD1DeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80CCCD1BGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80CCCD1BDeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80CCCD2GrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80CCCD2DeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80DGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80DDeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80EGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80EDeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80GGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80GDeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Section80TTAGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("Section80TTADeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("Chapter6ACount", typeof(int));
            resultantTable.Columns.Add("OtherGrossExemption", typeof(decimal));
            resultantTable.Columns.Add("OtherDeductibleAmount", typeof(decimal));

            resultantTable.Columns.Add("TotalChapter6ADeductibleAmount", typeof(decimal));
            resultantTable.Columns.Add("TotalTaxableIncomeAfterChapter6A", typeof(decimal));
            resultantTable.Columns.Add("TotalRawTaxBeforeRebate", typeof(decimal));
            resultantTable.Columns.Add("PreviousEmployerIncomeTax", typeof(decimal));
            resultantTable.Columns.Add("RebateAmount", typeof(decimal));
            resultantTable.Columns.Add("TotalRawTaxAfterRebate", typeof(decimal));
            resultantTable.Columns.Add("TotalSurcharge", typeof(decimal));
            resultantTable.Columns.Add("TotalEducationCess", typeof(decimal));
            resultantTable.Columns.Add("TotalTaxPayable", typeof(decimal));
            resultantTable.Columns.Add("TotalTaxDeductedAtSource", typeof(decimal));
            resultantTable.Columns.Add("TotalPreviousEmploymeneTax", typeof(decimal));
            resultantTable.Columns.Add("TotalTDSDedcuted", typeof(decimal));
            resultantTable.Columns.Add("ShortFallInTax", typeof(decimal));

            resultantTable.Columns.Add("IsRentPaidAbove1Lakh", typeof(string));
            resultantTable.Columns.Add("CountOfPANLandLord", typeof(int));
            resultantTable.Columns.Add("Lanlord1Name");
            resultantTable.Columns.Add("Lanlord1PANNo");
            resultantTable.Columns.Add("Lanlord2Name");
            resultantTable.Columns.Add("Lanlord2PANNo");
            resultantTable.Columns.Add("Lanlord3Name");
            resultantTable.Columns.Add("Lanlord3PANNo");
            resultantTable.Columns.Add("Lanlord4Name");
            resultantTable.Columns.Add("Lanlord4PANNo");
            resultantTable.Columns.Add("IsInterestPaidOnHomeLoan");
            resultantTable.Columns.Add("HomeLoanLenderName");
            resultantTable.Columns.Add("HomeLoanLenderPANNo");

            // ReferenceNo counter, starting at 1 and advanced once per added row, so numbers are
            // consecutive with no gaps.
            int i = 1;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                DataRow newRow = resultantTable.NewRow();
                // The flag is true exactly when the regime text equals "New Tax Regime"; any other
                // text, including an empty value, leaves it false and enables the exemption, home
                // loan and landlord lookups further down.
                bool isOldRegime = dataRow["TaxRegime"].ToString() == "New Tax Regime";

                #region Set Default Values
                // Every amount and count is zeroed first so that columns the branches below skip
                // (for example all Section80 columns when the lookups are skipped) still hold 0
                // rather than DBNull.
                newRow["GrossSalary"] = newRow["PreviousEmployerSalary"] = newRow["TotalGrossSalary"] =
                newRow["HRAExemption"] = newRow["OtherSection10Exemption"] = newRow["TotalSection10Exemption"] =
                newRow["StanderedDeductionSection16"] = newRow["PTDeductionSection16"] = newRow["TotalSection16Deduction"] =
                newRow["IncomeAfterSection16Deduction"] = newRow["LossFromHouseProperty"] = newRow["OtherIncome"] =
                newRow["IncomeAfterHouseLossAndOther"] =
                newRow["Section80CGrossExemption"] = newRow["Section80CDeductibleAmount"] =
                newRow["Section80CCCD1GrossExemption"] = newRow["Section80CCCD1DeductibleAmount"] =
                newRow["Section80CCCD1BGrossExemption"] = newRow["Section80CCCD1BDeductibleAmount"] =
                newRow["Section80CCCD2GrossExemption"] = newRow["Section80CCCD2DeductibleAmount"] =
                newRow["Section80DGrossExemption"] = newRow["Section80DDeductibleAmount"] =
                newRow["Section80EGrossExemption"] = newRow["Section80EDeductibleAmount"] =
                newRow["Section80GGrossExemption"] = newRow["Section80GDeductibleAmount"] =
                newRow["Section80TTAGrossExemption"] = newRow["Section80TTADeductibleAmount"] =
                newRow["OtherGrossExemption"] = newRow["OtherDeductibleAmount"] =
                newRow["TotalChapter6ADeductibleAmount"] = newRow["TotalTaxableIncomeAfterChapter6A"] =
                newRow["PreviousEmployerIncomeTax"] = 0.00m;
                newRow["TotalRawTaxBeforeRebate"] = 0.00m;
                newRow["RebateAmount"] = 0.00m;
                newRow["TotalRawTaxAfterRebate"] = 0.00m;
                newRow["TotalSurcharge"] = 0.00m;
                newRow["TotalEducationCess"] = 0.00m;
                newRow["TotalTaxPayable"] = newRow["TotalTaxDeductedAtSource"] = newRow["TotalPreviousEmploymeneTax"] =
                newRow["TotalTDSDedcuted"] = newRow["ShortFallInTax"] = 0.00m;
                newRow["Section16Count"] = newRow["Chapter6ACount"] = 0;
                // Rent and home loan flags default to "N" with no landlords; they change only
                // inside the final block for rows whose flag is false.
                newRow["IsRentPaidAbove1Lakh"] = "N";
                newRow["CountOfPANLandLord"] = 0;
                newRow["IsInterestPaidOnHomeLoan"] = "N";
                #endregion

                newRow["ReferenceNo"] = i;
                newRow["PANNo"] = dataRow["PANNo"].ToString();
                newRow["EmployeeName"] = dataRow["EmployeeName"].ToString();
                // Designation is always written empty.
                newRow["Designation"] = "";

                // The code starts as "G", becomes "W" only for the exact text "Female", and the
                // age bands then override either one.
                string strGender = dataRow["Gender"].ToString();
                string gender = "G";
                if (strGender == "Female") gender = "W";
                // Age is measured to the last day of the financial year, so regenerating the same
                // year later keeps the same band.
                double age = CommonFunction.DateDiff(DateInterval.Year, Convert.ToDateTime(dataRow["DOB"]).Date, Convert.ToDateTime(fromDateStr).Date.AddYears(1).AddDays(-1));
                // Age bands win over gender: a 65-year-old woman gets "S", an 82-year-old anyone
                // gets "O", a 59-year-old man stays "G".
                if (age >= 80) gender = "O";
                else if (age >= 60) gender = "S";
                newRow["Gender"] = gender;

                // Dates are written as eight digits with no separators, for example 5 March 1990
                // becomes "05031990". DOB and both employment dates must be non-null, because
                // Convert.ToDateTime on DBNull throws and stops the whole report.
                newRow["DOB"] = Convert.ToDateTime(dataRow["DOB"]).ToString("ddMMyyyy");
                newRow["EmployementFromDate"] = Convert.ToDateTime(dataRow["EmploymentFromDate"]).ToString("ddMMyyyy");
                newRow["EmployementToDate"] = Convert.ToDateTime(dataRow["EmploymentToDate"]).ToString("ddMMyyyy");

                // The text is the inverse of the flag: "N" when the regime text was "New Tax
                // Regime", "Y" otherwise.
                newRow["IsOldTaxRegime"] = isOldRegime ? "N" : "Y";

                int EmployeeId = Convert.ToInt32(dataRow["EmployeeId"]);
                decimal TotalGrossIncome = Convert.ToDecimal(dataRow["TotalGrossIncome"]);
                decimal HRAExemption = Convert.ToDecimal(dataRow["HRAExemption"]);
                decimal OtherSection10Exemption = Convert.ToDecimal(dataRow["OtherSection10Exemption"]);
                decimal TotalSection10ExemptionAmount = Convert.ToDecimal(dataRow["TotalSection10ExemptionAmount"]);
                decimal TotalPreviousEmployerIncome = Convert.ToDecimal(dataRow["TotalPreviousEmployerIncome"]);
                decimal TotalGrossIncomeWithPreviousEmployerIncome = Convert.ToDecimal(dataRow["TotalGrossIncomeWithPreviousEmployerIncome"]);
                decimal TotalPTDeduction = Convert.ToDecimal(dataRow["TotalPTDeduction"]);
                decimal GrossAfterPTDeduction = Convert.ToDecimal(dataRow["GrossAfterPTDeduction"]);
                decimal OtherIncome = Convert.ToDecimal(dataRow["OtherIncome"]);
                // The house property figure is negated on read, so the sums below add it directly;
                // a stored value of 20000 contributes -20000.
                decimal IncomeChargableUnderHouseProperty = -Convert.ToDecimal(dataRow["IncomeChargableUnderHouseProperty"]);
                decimal GrossAfterSection24 = Convert.ToDecimal(dataRow["GrossAfterSection24"]);
                decimal TotalChapter6AAmount = Convert.ToDecimal(dataRow["TotalChapter6AAmount"]);
                decimal StanderedDeductionAmount = Convert.ToDecimal(dataRow["StanderedDeductionAmount"]);
                decimal TotalTaxableIncome = Convert.ToDecimal(dataRow["TotalTaxableIncome"]);

                decimal TotalRawTaxBeforeRebate = Convert.ToDecimal(dataRow["TotalRawTaxBeforeRebate"]);
                decimal RebateAmount = Convert.ToDecimal(dataRow["RebateAmount"]);
                decimal TotalRawTaxAfterRebate = Convert.ToDecimal(dataRow["TotalRawTaxAfterRebate"]);
                decimal TotalPreviousEmploymentTax = Convert.ToDecimal(dataRow["TotalPreviousEmploymentTax"]);
                decimal Surcharge = Convert.ToDecimal(dataRow["Surcharge"]);
                decimal EducationCess = Convert.ToDecimal(dataRow["EducationCess"]);
                decimal TotalTaxToBePaid = Convert.ToDecimal(dataRow["TotalTaxToBePaid"]);
                decimal TotalTaxRefundableAmount = Convert.ToDecimal(dataRow["TotalTaxRefundableAmount"]);
                decimal TotalTaxDeductedAsOf = Convert.ToDecimal(dataRow["TotalTaxDeductedAsOf"]);
                // Combined TDS used for the TotalTDSDedcuted column: current deductions plus tax
                // already deducted by a previous employer.
                decimal TotalTaxDeductedIncludePreviousEmployer = TotalTaxDeductedAsOf + TotalPreviousEmploymentTax;

                //New Tax Regime
                if (isOldRegime)
                {
                    // Zeroing these before the recomputation keeps the taxable income, the Section
                    // 16 subtotal and the house property subtotal consistent with each other for
                    // flagged rows.
                    TotalSection10ExemptionAmount = 0;
                    IncomeChargableUnderHouseProperty = 0;
                }

                // The taxable income read from the computation is replaced by this recomputation.
                // Example: gross 600000, section 10 50000, previous employer 100000, PT 2500,
                // other 10000, house property -20000, Chapter VI A 150000, standard deduction
                // 50000 gives 437500.
                TotalTaxableIncome = TotalGrossIncome - TotalSection10ExemptionAmount + TotalPreviousEmployerIncome - TotalPTDeduction + OtherIncome + IncomeChargableUnderHouseProperty - TotalChapter6AAmount - StanderedDeductionAmount;

                #region Section 10 Exemption
                // Convert.ToInt64 rounds a decimal to the nearest whole number, with halves going
                // to the even neighbour (1234.5 to 1234, 1235.5 to 1236), so most exported amounts
                // carry ".00".
                newRow["GrossSalary"] = Convert.ToInt64(TotalGrossIncome).ToString("0.00");
                newRow["PreviousEmployerSalary"] = TotalPreviousEmployerIncome.ToString("0.00");
                // Combined gross is kept unrounded here, so the subtotals below are computed
                // before any rounding is applied.
                decimal GrossSalaryIncludePreviousEmployer = TotalGrossIncome + TotalPreviousEmployerIncome;
                newRow["TotalGrossSalary"] = Convert.ToInt64(GrossSalaryIncludePreviousEmployer).ToString("0.00");
                newRow["HRAExemption"] = Convert.ToInt64(HRAExemption).ToString("0.00");
                newRow["OtherSection10Exemption"] = Convert.ToInt64(OtherSection10Exemption).ToString("0.00");
                newRow["TotalSection10Exemption"] = Convert.ToInt64(TotalSection10ExemptionAmount).ToString("0.00");
                #endregion

                #region Section 16 Deduction
                newRow["StanderedDeductionSection16"] = Convert.ToInt64(StanderedDeductionAmount).ToString("0.00");
                newRow["PTDeductionSection16"] = Convert.ToInt64(TotalPTDeduction).ToString("0.00");
                // Counts how many of the two Section 16 deductions are non-zero, so the value is
                // 0, 1 or 2.
                int Section16Count = 0;
                if (StanderedDeductionAmount > 0) Section16Count++;
                if (TotalPTDeduction > 0) Section16Count++;
                decimal TotalSection16Deduction = StanderedDeductionAmount + TotalPTDeduction;
                newRow["TotalSection16Deduction"] = Convert.ToInt64(TotalSection16Deduction).ToString("0.00");
                newRow["Section16Count"] = Section16Count;
                // With the example above: 700000 - 50000 - 52500 = 597500.
                decimal IncomeAfterSection16Deduction = GrossSalaryIncludePreviousEmployer - TotalSection10ExemptionAmount - TotalSection16Deduction;
                newRow["IncomeAfterSection16Deduction"] = Convert.ToInt64(IncomeAfterSection16Deduction).ToString("0.00");
                #endregion

                #region Other Income
                newRow["LossFromHouseProperty"] = Convert.ToInt64(IncomeChargableUnderHouseProperty).ToString("0.00");
                newRow["OtherIncome"] = Convert.ToInt64(OtherIncome).ToString("0.00");
                // Continuing the example: 597500 - 20000 + 10000 = 587500; subtracting the 150000
                // Chapter VI A amount gives the 437500 taxable income computed earlier.
                decimal IncomeAfterHouseLossAndOther = IncomeAfterSection16Deduction + IncomeChargableUnderHouseProperty + OtherIncome;
                newRow["IncomeAfterHouseLossAndOther"] = Convert.ToInt64(IncomeAfterHouseLossAndOther).ToString("0.00");
                #endregion

                // 80D and 80G each sum several categories, so they are accumulated here and
                // written once after the category loop.
                decimal TotalSection80DGrossExemption = 0, TotalSection80DDeductibleAmount = 0;
                decimal TotalSection80GGrossExemption = 0, TotalSection80GDeductibleAmount = 0;

                // One query per employee, so this block adds a database round trip for every row
                // whose regime flag is false.
                if (!isOldRegime)
                {
                    // Only rows for this employee with a positive ActualAmount are fetched, where
                    // both the effective year and the financial year equal the requested year.
                    string queryString = "select * from PRoll_EmployeeTDSExemption inner join PRoll_TDSExemption on PRoll_EmployeeTDSExemption.TDSExemptionId=PRoll_TDSExemption.TDSExemptionId where " +
                        "EffectiveFinancialYear=" + FinancialYear + " and FinancialYear=" + FinancialYear + " and EmployeeId=" + EmployeeId + " and ActualAmount>0";
                    DataTable employeeExemption = SmartOfficePayroll_ReturnDataTable(queryString, "");
                    if (employeeExemption.Rows.Count > 0)
                    {
                        #region Get Categorywise Exemption SUM
                        DataView view = new DataView(employeeExemption);
                        // ToTable with distinct set to true yields one row per ExemptionCategory,
                        // so each category is summed exactly once.
                        DataTable group = view.ToTable(true, new string[] { "ExemptionCategory" });

                        int Chapter6ACount = 0;
                        foreach (DataRow dtRow in group.Rows)
                        {
                            string ExemptionCategory = dtRow["ExemptionCategory"].ToString();
                            // Single quotes are doubled so a category name containing a quote
                            // still forms a valid DataTable filter expression.
                            DataRow[] categoriesData = employeeExemption.Select("ExemptionCategory='" + ExemptionCategory.Replace("'", "''") + "'");
                            decimal MaxExemptionLimit = 0, GrossExemptionAmount = 0, DeductibleAmount = 0;
                            if (categoriesData != null && categoriesData.Length > 0)
                            {
                                // The limit is taken from the first matching row only, and the
                                // deductible amount is capped at it. Example: 180000 of 80C items
                                // against a 150000 limit records gross 180000 and deductible
                                // 150000.
                                MaxExemptionLimit = Convert.ToDecimal(categoriesData[0]["MaxExemptionLimit"]);
                                GrossExemptionAmount = Convert.ToDecimal(categoriesData.CopyToDataTable().Compute("Sum(ActualAmount)", ""));
                                DeductibleAmount = GrossExemptionAmount;
                                if (GrossExemptionAmount > MaxExemptionLimit)
                                {
                                    DeductibleAmount = MaxExemptionLimit;
                                }

                                // Categories are matched by exact text; a category matching none
                                // of these branches is neither written nor counted.
                                if (ExemptionCategory == "C. Deduction Under Chapter VI A")
                                {
                                    newRow["Section80CGrossExemption"] = Convert.ToInt64(GrossExemptionAmount).ToString("0.00");
                                    newRow["Section80CDeductibleAmount"] = Convert.ToInt64(DeductibleAmount).ToString("0.00");
                                    Chapter6ACount++;
                                }
                                else if (ExemptionCategory == "L. 80CCD1(B)")
                                {
                                    newRow["Section80CCCD1BGrossExemption"] = Convert.ToInt64(GrossExemptionAmount).ToString("0.00");
                                    newRow["Section80CCCD1BDeductibleAmount"] = Convert.ToInt64(DeductibleAmount).ToString("0.00");
                                    Chapter6ACount++;
                                }
                                else if (ExemptionCategory == "L. 80CCD(2)-Contributions made by the employer towards NPS")
                                {
                                    newRow["Section80CCCD2GrossExemption"] = Convert.ToInt64(GrossExemptionAmount).ToString("0.00");
                                    newRow["Section80CCCD2DeductibleAmount"] = Convert.ToInt64(DeductibleAmount).ToString("0.00");
                                    Chapter6ACount++;
                                }
                                else if (ExemptionCategory == "E. Medical Inurance Premium" || ExemptionCategory == "F. Medical Treatment for Handicapped Dependents" || ExemptionCategory == "I. Expense for Medical Treatment")
                                {
                                    TotalSection80DGrossExemption += GrossExemptionAmount;
                                    TotalSection80DDeductibleAmount += DeductibleAmount;
                                    Chapter6ACount++;
                                }
                                else if (ExemptionCategory == "G. Interest on Education Loan")
                                {
                                    newRow["Section80EGrossExemption"] = Convert.ToInt64(GrossExemptionAmount).ToString("0.00");
                                    newRow["Section80EDeductibleAmount"] = Convert.ToInt64(DeductibleAmount).ToString("0.00");
                                    Chapter6ACount++;
                                }
                                else if (ExemptionCategory == "K.80G Donation" || ExemptionCategory == "J.Donation to Political Parties")
                                {
                                    TotalSection80GGrossExemption += GrossExemptionAmount;
                                    TotalSection80GDeductibleAmount += DeductibleAmount;
                                    Chapter6ACount++;
                                }
                                else if (ExemptionCategory == "M. 80TTA")
                                {
                                    newRow["Section80TTAGrossExemption"] = Convert.ToInt64(GrossExemptionAmount).ToString("0.00");
                                    newRow["Section80TTADeductibleAmount"] = Convert.ToInt64(DeductibleAmount).ToString("0.00");
                                    Chapter6ACount++;
                                }
                            }
                        }
                        // Written only when at least one exemption row exists; otherwise the
                        // default 0 stands.
                        newRow["Chapter6ACount"] = Chapter6ACount;
                        #endregion
                    }
                }

                // 80D and 80G are written after the block so that rows skipping the lookup still
                // get 0.00 from the zero accumulators.
                newRow["Section80DGrossExemption"] = Convert.ToInt64(TotalSection80DGrossExemption).ToString("0.00");
                newRow["Section80DDeductibleAmount"] = Convert.ToInt64(TotalSection80DDeductibleAmount).ToString("0.00");
                newRow["Section80GGrossExemption"] = Convert.ToInt64(TotalSection80GGrossExemption).ToString("0.00");
                newRow["Section80GDeductibleAmount"] = Convert.ToInt64(TotalSection80GDeductibleAmount).ToString("0.00");
                // The Chapter VI A total comes from the computation table, not from the category
                // sums above, so it does not depend on which categories matched.
                newRow["TotalChapter6ADeductibleAmount"] = Convert.ToInt64(TotalChapter6AAmount).ToString("0.00");
                newRow["TotalTaxableIncomeAfterChapter6A"] = Convert.ToInt64(TotalTaxableIncome).ToString("0.00");
                newRow["PreviousEmployerIncomeTax"] = Convert.ToInt64(TotalPreviousEmploymentTax).ToString("0.00");
                newRow["TotalRawTaxBeforeRebate"] = Convert.ToInt64(TotalRawTaxBeforeRebate).ToString("0.00");
                newRow["RebateAmount"] = Convert.ToInt64(RebateAmount).ToString("0.00");
                newRow["TotalRawTaxAfterRebate"] = Convert.ToInt64(TotalRawTaxAfterRebate).ToString("0.00");
                newRow["TotalSurcharge"] = Convert.ToInt64(Surcharge).ToString("0.00");
                newRow["TotalEducationCess"] = Convert.ToInt64(EducationCess).ToString("0.00");
                newRow["TotalTaxPayable"] = Convert.ToInt64(TotalTaxToBePaid).ToString("0.00");
                newRow["TotalTaxDeductedAtSource"] = Convert.ToInt64(TotalTaxDeductedAsOf).ToString("0.00");
                newRow["TotalTDSDedcuted"] = Convert.ToInt64(TotalTaxDeductedIncludePreviousEmployer).ToString("0.00");
                // ShortFallInTax is filled from the computation's TotalTaxRefundableAmount column.
                newRow["ShortFallInTax"] = Convert.ToInt64(TotalTaxRefundableAmount).ToString("0.00");

                // Home loan and landlord details follow the same regime condition as the exemption
                // lookup; for other rows the "N" and zero defaults remain.
                if (!isOldRegime)
                {
                    string queryString = string.Format("select * from PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId={0} and FinancialYear={1}",
                        EmployeeId, FinancialYear);
                    var selfOccupiedHouseProperty = SmartOfficePayroll_ReturnDataTable(queryString, "");
                    if (selfOccupiedHouseProperty.Rows.Count > 0)
                    {
                        // Only the first house property row is read; a null lender name or PAN
                        // becomes an empty string.
                        DataRow dr = selfOccupiedHouseProperty.Rows[0];
                        newRow["IsInterestPaidOnHomeLoan"] = "Y";
                        newRow["HomeLoanLenderName"] = dr["Lender1Name"] == DBNull.Value ? "" : dr["Lender1Name"].ToString();
                        newRow["HomeLoanLenderPANNo"] = dr["Lender1PANNo"] == DBNull.Value ? "" : dr["Lender1PANNo"].ToString();
                    }

                    // Convert.ToString turns DBNull into an empty string, so missing landlord
                    // names and PANs export as blank, but CountOfPANLandLord must be non-null
                    // because Convert.ToInt16 throws on DBNull.
                    newRow["IsRentPaidAbove1Lakh"] = Convert.ToString(dataRow["IsPaidRentMoreThanoneLakh"]);
                    newRow["CountOfPANLandLord"] = Convert.ToInt16(dataRow["CountOfPANLandLord"]);
                    newRow["Lanlord1Name"] = Convert.ToString(dataRow["LandLord1Name"]);
                    newRow["Lanlord1PANNo"] = Convert.ToString(dataRow["LandLord1PANNo"]);
                    newRow["Lanlord2Name"] = Convert.ToString(dataRow["LandLord2Name"]);
                    newRow["Lanlord2PANNo"] = Convert.ToString(dataRow["LandLord2PANNo"]);
                    newRow["Lanlord3Name"] = Convert.ToString(dataRow["LandLord3Name"]);
                    newRow["Lanlord3PANNo"] = Convert.ToString(dataRow["LandLord3PANNo"]);
                    newRow["Lanlord4Name"] = Convert.ToString(dataRow["LandLord4Name"]);
                    newRow["Lanlord4PANNo"] = Convert.ToString(dataRow["LandLord4PANNo"]);
                }

                resultantTable.Rows.Add(newRow);
                i++;
            }
            // One row per computation row, in name order; an empty computation result yields an
            // empty table that still has the full schema.
            return resultantTable;
        }
    }
}
