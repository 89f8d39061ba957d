/*
 * Builds the catalogs of "$$Name$$" placeholder macros that payslip and document templates offer,
 * and reads and writes employee payroll settings by sending concatenated SQL text to helpers
 * inherited from DatabaseGlobal. The payslip catalog is a fixed list. The document catalog starts
 * from a fixed list and then adds rows read from the database: two per salary head, fetched
 * through SalaryHeadManagement, and one per employee custom field. UpdateEmployeePayrollDetails
 * trims the employee's identifier fields, validates the employee, and finds or creates the named
 * salary structure before writing one UPDATE keyed by EmployeeCode. The ID-collection methods
 * append comma-terminated lists to the caller's ref strings, applying the session user's admin
 * flag and company IDs where the code asks for them.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeManagement : DatabaseGlobal
    {
        #region 'Master'
        /// <summary>
        /// Builds a new, detached table on every call without touching the database, so callers can
        /// change it freely. Each row pairs a bare key in VariableName with the same key wrapped in
        /// double dollar signs in MacroName, for example "NetSalary" and "$$NetSalary$$". Rows come
        /// out in the order they are added here, so any list built from this table follows that
        /// order.
        /// </summary>
        public DataTable GetPayslipTemplateTable()
        {
            DataTable dtPayslipTemplateTable = new DataTable();
            // VariableName holds the key exactly as spelled here. Keep the spelling when editing,
            // because the MacroName text is built from the same characters and a template has to
            // contain that exact text.
            dtPayslipTemplateTable.Columns.Add("VariableName", typeof(string));
            dtPayslipTemplateTable.Columns.Add("MacroName", typeof(string));
            // Rows are added by position: the first array element fills VariableName and the
            // second fills MacroName, so swapping the two elements would swap the meaning of the
            // columns.
            dtPayslipTemplateTable.Rows.Add(new object[] { "PayslipMonthYear", "$$PayslipMonthYear$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "EmployeeCode", "$$EmployeeCode$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "EmployeeName", "$$EmployeeName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanySName", "$$CompanySName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "DepartmentSName", "$$DepartmentSName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "EmployeeCodeInDevice", "$$EmployeeCodeInDevice$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CategorySName", "$$CategorySName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyAddress", "$$CompanyAddress$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "EmployementType", "$$EmployementType$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "Designation", "$$Designation$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "Location", "$$Location$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "Grade", "$$Grade$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "Team", "$$Team$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "DOJ", "$$DOJ$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "DOC", "$$DOC$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "DOR", "$$DOR$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "Status", "$$Status$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "BankName", "$$BankName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "BankAccountNumber", "$$BankAccountNumber$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ESINo", "$$ESINo$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "PFNo", "$$PFNo$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "PANNo", "$$PANNo$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "SalaryStructureName", "$$SalaryStructureName$$" });
            // The Earning and Deduction entries come in Name/Amount pairs. The Reimbrusment,
            // TheoriticalEarning, ArrearEarning and ExpenseClaim groups further down follow the
            // same pattern, each with a Total entry and, for some, an InWord(s) entry.
            dtPayslipTemplateTable.Rows.Add(new object[] { "EarningName", "$$EarningName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "EarningAmount", "$$EarningAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "DeductionName", "$$DeductionName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "DeductionAmount", "$$DeductionAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "OTHours", "$$OTHours$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalLOPDays", "$$TotalLOPDays$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalWeeklyOff", "$$TotalWeeklyOff$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalHolidays", "$$TotalHolidays$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalOTDays", "$$TotalOTDays$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalPresentDays", "$$TotalPresentDays$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalPayDays", "$$TotalPayDays$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "PLConsumed", "$$PLConsumed$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "PLBalance", "$$PLBalance$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CLConsumed", "$$CLConsumed$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CLBalance", "$$CLBalance$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "SLConsumed", "$$SLConsumed$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "SLBalance", "$$SLBalance$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "OtherLeaveConsumed", "$$OtherLeaveConsumed$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "OtherLeaveBalance", "$$OtherLeaveBalance$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "LoanBalance", "$$LoanBalance$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalLeaveTaken", "$$TotalLeaveTaken$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalEarnings", "$$TotalEarnings$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalDeductions", "$$TotalDeductions$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "NetSalary", "$$NetSalary$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "NetSalaryInWords", "$$NetSalaryInWords$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ReimbrusmentName", "$$ReimbrusmentName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ReimbrusmentAmount", "$$ReimbrusmentAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalReimbrusment", "$$TotalReimbrusment$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalReimbrusmentInWord", "$$TotalReimbrusmentInWord$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "AdvanceBalance", "$$AdvanceBalance$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TheoriticalEarningName", "$$TheoriticalEarningName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TheoriticalEarningAmount", "$$TheoriticalEarningAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ArrearEarningName", "$$ArrearEarningName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ArrearEarningAmount", "$$ArrearEarningAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyPFCode", "$$CompanyPFCode$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyESICode", "$$CompanyESICode$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyPTCode", "$$CompanyPTCode$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyLWFCode", "$$CompanyLWFCode$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalTheoriticalAmount", "$$TotalTheoriticalAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalArrearAmount", "$$TotalArrearAmount$$" });
            // These Company...Heads and ...HeadsAmount entries sit next to the per-employee
            // Earning and Deduction entries but are separate keys, so a template can use either
            // set.
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyEarningHeads", "$$CompanyEarningHeads$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyDeductionHeads", "$$CompanyDeductionHeads$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyEarningHeadsAmount", "$$CompanyEarningHeadsAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyTheoriticalHeadsAmount", "$$CompanyTheoriticalHeadsAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyArrearHeadsAmount", "$$CompanyArrearHeadsAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyDeductionHeadsAmount", "$$CompanyDeductionHeadsAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "UANNo", "$$UANNo$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "SalaryCalendarDays", "$$SalaryCalendarDays$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CompanyLogoPath", "$$CompanyLogoPath$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "PrintEarningName", "$$PrintEarningName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "PrintDeductionName", "$$PrintDeductionName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "IsPFNo", "$$IsPFNo$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "IsESINo", "$$IsESINo$$" });
            // The YTD entries pair per-head amounts (YTDEarningAmount, YTDDeductionAmount) with
            // their totals (TotalYTDAmount, TotalYTDDeductionAmount).
            dtPayslipTemplateTable.Rows.Add(new object[] { "YTDEarningAmount", "$$YTDEarningAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalYTDAmount", "$$TotalYTDAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "YTDDeductionAmount", "$$YTDDeductionAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalYTDDeductionAmount", "$$TotalYTDDeductionAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ExpenseClaimName", "$$ExpenseClaimName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ExpenseClaimAmount", "$$ExpenseClaimAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalExpenseClaim", "$$TotalExpenseClaim$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalExpenseClaimInWord", "$$TotalExpenseClaimInWord$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "GrossSalary", "$$GrossSalary$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "CTC", "$$CTC$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "LOPArrear", "$$LOPArrear$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalLateByCount", "$$TotalLateByCount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TotalMissedPunchCount", "$$TotalMissedPunchCount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "ShortFallNotice", "$$ShortFallNotice$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "LeaveEncashmentDays", "$$LeaveEncashmentDays$$" });
            // From here to the end, most keys start with TaxComputation. They follow the order in
            // which the amounts are listed in the tax computation: gross, exemptions,
            // previous-employer income, deductions, taxable income, tax, rebate, surcharge, cess,
            // and then the deducted and pending amounts.
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSalaryHeadName", "$$TaxComputationSalaryHeadName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSalaryHeadAmount", "$$TaxComputationSalaryHeadAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalGrossSalary", "$$TaxComputationTotalGrossSalary$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection10HRAExemptionAmount", "$$TaxComputationSection10HRAExemptionAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection10OtherExemption", "$$TaxComputationSection10OtherExemption$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalSection10Exemption", "$$TaxComputationTotalSection10Exemption$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationPreviousEmployerIncome", "$$TaxComputationPreviousEmployerIncome$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalGrossWithPreviousEmployer", "$$TaxComputationTotalGrossWithPreviousEmployer$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection16PTDeduction", "$$TaxComputationSection16PTDeduction$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationGrossAfterPTDeduction", "$$TaxComputationGrossAfterPTDeduction$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationOtherIncome", "$$TaxComputationOtherIncome$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSelfOccupiedProperty", "$$TaxComputationSelfOccupiedProperty$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationGrossAfterSection24", "$$TaxComputationGrossAfterSection24$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationChapter6ADeduction", "$$TaxComputationChapter6ADeduction$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationStanderedDeduction", "$$TaxComputationStanderedDeduction$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalTaxableIncome", "$$TaxComputationTotalTaxableIncome$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalRawTaxBeforeRebate", "$$TaxComputationTotalRawTaxBeforeRebate$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationRebate", "$$TaxComputationRebate$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalRawTaxAfterRebate", "$$TaxComputationTotalRawTaxAfterRebate$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalSurcharge", "$$TaxComputationTotalSurcharge$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalEducationCess", "$$TaxComputationTotalEducationCess$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalTaxToBePaid", "$$TaxComputationTotalTaxToBePaid$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalTaxDeductedAsOf", "$$TaxComputationTotalTaxDeductedAsOf$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationPendingTaxAmount", "$$TaxComputationPendingTaxAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTaxPerMonth", "$$TaxComputationTaxPerMonth$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTaxDeductedMonth", "$$TaxComputationTaxDeductedMonth$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTaxDeductedAmount", "$$TaxComputationTaxDeductedAmount$$" });


            // The Chapter6ADeduction Name/Amount pair does not carry the TaxComputation prefix,
            // unlike the TaxComputationChapter6ADeduction total listed above.
            dtPayslipTemplateTable.Rows.Add(new object[] { "Chapter6ADeductionName", "$$Chapter6ADeductionName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "Chapter6ADeductionAmount", "$$Chapter6ADeductionAmount$$" });

            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationFinancialYear", "$$TaxComputationFinancialYear$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationOtherItemName", "$$TaxComputationOtherItemName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationOtherItemAmount", "$$TaxComputationOtherItemAmount$$" });

            // Section 10 exemption and deduction items come as Name/Amount pairs. They are
            // separate from the TaxComputationTotalSection10Exemption total added earlier.
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection10ExemptionName", "$$TaxComputationSection10ExemptionName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection10ExemptionAmount", "$$TaxComputationSection10ExemptionAmount$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection10DeductionName", "$$TaxComputationSection10DeductionName$$" });
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationSection10DeductionAmount", "$$TaxComputationSection10DeductionAmount$$" });

            // This is the last row added before the table is returned.
            dtPayslipTemplateTable.Rows.Add(new object[] { "TaxComputationTotalSection16Deduction", "$$TaxComputationTotalSection16Deduction$$" });
            return dtPayslipTemplateTable;
        }

        /// <summary>
        /// Returns a new two-column table with the same VariableName/MacroName layout as the
        /// payslip catalog, filled in three stages. The first stage is the fixed employee, company
        /// and salary keys. The second adds an "Annual"-prefixed row and a plain row for each
        /// salary head. The third adds a "Custom_" row for each custom field. Unlike the payslip
        /// catalog, this method runs two database reads, so it needs this instance's tenant context
        /// and connection to be usable.
        /// </summary>
        public DataTable GetDocumentTemplateTable()
        {
            DataTable dtDocumentTemplateTable = new DataTable();
            dtDocumentTemplateTable.Columns.Add("VariableName", typeof(string));
            dtDocumentTemplateTable.Columns.Add("MacroName", typeof(string));

            // The fixed keys come first, so a table from this method always begins with the same
            // rows, whatever salary heads or custom fields exist.
            dtDocumentTemplateTable.Rows.Add(new object[] { "EmployeeInitial", "$$EmployeeInitial$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "EmployeeName", "$$EmployeeName$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "EmployeeCode", "$$EmployeeCode$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Designation", "$$Designation$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "DOJ", "$$DOJ$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "DOC", "$$DOC$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "DOB", "$$DOB$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "DOR", "$$DOR$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Location", "$$Location$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Department", "$$Department$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "EmploymentCompleted", "$$EmploymentCompleted$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "CompanyNamewithAddress", "$$CompanyNamewithAddress$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "CompanyName", "$$CompanyName$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "FatherName", "$$FatherName$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "CompanyName", "$$CompanyName$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Grade", "$$Grade$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Team", "$$Team$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "CompanyAddress", "$$CompanyAddress$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "EmploymentCompletedInYears", "$$EmploymentCompletedInYears$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "PANNo", "$$PANNo$$" });

            dtDocumentTemplateTable.Rows.Add(new object[] { "GrossSalary", "$$GrossSalary$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "CTC", "$$CTC$$" });

            // Salary keys come in monthly/annual pairs, for example GrossSalary with
            // AnnualGrossSalary, and the Previous... group repeats that pattern.
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualGrossSalary", "$$AnnualGrossSalary$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualCTC", "$$AnnualCTC$$" });

            dtDocumentTemplateTable.Rows.Add(new object[] { "PreviousGrossSalary", "$$PreviousGrossSalary$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "PreviousCTC", "$$PreviousCTC$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "PreviousAnnualGrossSalary", "$$PreviousAnnualGrossSalary$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "PreviousAnnualCTC", "$$PreviousAnnualCTC$$" });

            dtDocumentTemplateTable.Rows.Add(new object[] { "TotalEmpoyeePFPTESIDeduction", "$$TotalEmpoyeePFPTESIDeduction$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualTotalEmpoyeePFPTESIDeduction", "$$AnnualTotalEmpoyeePFPTESIDeduction$$" });

            dtDocumentTemplateTable.Rows.Add(new object[] { "TotalEmpoyerPFPTESIDeduction", "$$TotalEmpoyerPFPTESIDeduction$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualTotalEmpoyerPFPTESIDeduction", "$$AnnualTotalEmpoyerPFPTESIDeduction$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "ResidentialAddress", "$$ResidentialAddress$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "PermanentAddress", "$$PermanentAddress$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "ReportingManager", "$$ReportingManager$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "NetTotal", "$$NetTotal$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "NetTotalInWords", "$$NetTotalInWords$$" });

            dtDocumentTemplateTable.Rows.Add(new object[] { "GrossSalaryInWords", "$$GrossSalaryInWords$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualNetTotal", "$$AnnualNetTotal$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "TotalEarningA", "$$TotalEarningA$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualTotalEarningA", "$$AnnualTotalEarningA$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "TotalEarningB", "$$TotalEarningB$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualTotalEarningB", "$$AnnualTotalEarningB$$" });
            // The key text contains parentheses and a plus sign, and these characters appear
            // literally in both columns.
            dtDocumentTemplateTable.Rows.Add(new object[] { "TotalEarning(A+B)", "$$TotalEarning(A+B)$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "AnnualTotalEarning(A+B)", "$$AnnualTotalEarning(A+B)$$" });


            // These are the last fixed rows. Everything added after this point comes from database
            // contents.
            dtDocumentTemplateTable.Rows.Add(new object[] { "ContactNo", "$$ContactNo$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Email", "$$Email$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "WebCandidateLink", "$$WebCandidateLink$$" });
            dtDocumentTemplateTable.Rows.Add(new object[] { "Creationdate", "$$Creationdate$$" });



            // The salary head manager is built from this instance's tenant context and session
            // user, so the heads it reads come from the same tenant data as the rest of this
            // class.
            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(this._tenantDbContext, this.objSessionSystemUser);


            // Each row returned here must have a SalaryHeadName column, because the loop below
            // reads that column by name.
            DataTable dtSalaryHeads = objSalaryHeadManagement.GetSalaryHeadsForUpdate();

            foreach (DataRow dr in dtSalaryHeads.Rows)
            {
                // Both keys for a head are derived from its name as it is. For a head named
                // "Basic", the loop produces "Basic"/"$$Basic$$" and
                // "AnnualBasic"/"$$AnnualBasic$$". The name is not trimmed or checked for
                // characters.
                var colName = dr["SalaryHeadName"].ToString();
                var macroName = "$$" + dr["SalaryHeadName"].ToString() + "$$";

                var colAnnualName = "Annual" + dr["SalaryHeadName"].ToString();
                var macroAnnualName = "$$Annual" + dr["SalaryHeadName"].ToString() + "$$";


                // The Annual row is added before the monthly row for each head. A head whose name
                // matches a fixed key such as GrossSalary produces a second row with the same key,
                // because nothing here checks for existing rows.
                dtDocumentTemplateTable.Rows.Add(new object[] { colAnnualName, macroAnnualName });
                dtDocumentTemplateTable.Rows.Add(new object[] { colName, macroName });
            }



            string strSql;

            // The "Custom_" prefix is added inside the SQL, so the FieldName column that comes
            // back already holds the full key. For example, a custom field named "BloodGroup"
            // comes back as "Custom_BloodGroup".
            strSql = "select 'Custom_'+FieldName as FieldName from EmployeeCustomFields";
            DataTable dtCustomFieldName;
            // The helper returns the custom field rows as a DataTable. The second argument is an
            // empty string, as in the other helper calls in this file.
            dtCustomFieldName = base.SmartOfficePayroll_ReturnDataTable(strSql, "");

            foreach (DataRow dr in dtCustomFieldName.Rows)
            {
                string colName = dr["FieldName"].ToString();
                // The macro wraps the prefixed name, so the example field becomes
                // "$$Custom_BloodGroup$$".
                dtDocumentTemplateTable.Rows.Add(new object[] { colName, "$$" + colName + "$$" });
            }



            return dtDocumentTemplateTable;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. Non-string values go through ToString first. A null value
        /// returns null, which C# string concatenation turns into nothing, so the SQL literal
        /// becomes ''.
        /// </summary>
        private static string EscapePayrollSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Writes the payroll columns of one Employees row, found by EmployeeCode. The order
        /// matters: trim, then validate, then resolve the salary structure ID, then update. The
        /// passed object is changed in place, since trimmed identifiers and the resolved
        /// SalaryStructureId are written back to it. Exceptions from validation or the database
        /// helpers are not caught here, so they reach the caller. On success it returns an empty
        /// string.
        /// </summary>
        public string UpdateEmployeePayrollDetails(Employee objEmployee)
        {
            // The connection is opened before any query below runs.
            OpenConnection();
            // The default value of int is 0, which is also the value the lookup below treats as
            // "no such structure".
            int SalaryStructureId = default;            

            // Each identifier or phone field is trimmed only if it is not null, so nulls stay null
            // and reach the SQL as '' through EscapePayrollSqlValue. Trimming happens before
            // validation and before the UPDATE, so both see and store the trimmed text.
            if (objEmployee.PANNo != null)
                objEmployee.PANNo = objEmployee.PANNo.Trim();
            if (objEmployee.PFNo != null)
                objEmployee.PFNo = objEmployee.PFNo.Trim();
            if (objEmployee.ESINo != null)
                objEmployee.ESINo = objEmployee.ESINo.Trim();
            if (objEmployee.AadharCardNo != null)
                objEmployee.AadharCardNo = objEmployee.AadharCardNo.Trim();
            if (objEmployee.UANNo != null)
                objEmployee.UANNo = objEmployee.UANNo.Trim();
            if (objEmployee.UIDNo != null)
                objEmployee.UIDNo = objEmployee.UIDNo.Trim();
            if (objEmployee.OfficialMobile != null)
                objEmployee.OfficialMobile = objEmployee.OfficialMobile.Trim();
            if (objEmployee.OfficialPhone != null)
                objEmployee.OfficialPhone = objEmployee.OfficialPhone.Trim();
            if(objEmployee.ContactNo != null)
                objEmployee.ContactNo = objEmployee.ContactNo.Trim();


            // Validation runs after trimming, so it checks the values that will actually be
            // stored.
            validateEmployee(objEmployee);

            // The structure is looked up by its exact name. If the result is 0, the name is
            // treated as absent and a new structure is created below.
            SalaryStructureId = base.SmartOfficePayroll_ExecuteScalarInt("select SalaryStructureId from PRoll_SalaryStructure where SalaryStructureName='" + EscapePayrollSqlValue(objEmployee.SalaryStructureName) + "'", "");
            if (SalaryStructureId == 0)
            {
                SalaryStructureManagement objSalaryStructureManagement = new SalaryStructureManagement(this._tenantDbContext, this.objSessionSystemUser);

                // The new structure takes these defaults: actual days per month, rates defined on
                // gross, 30 salary calendar days, and the employee's structure name.
                // SalaryStructureId is 0 because no ID has been assigned yet.
                SalaryStructure saveItem = new SalaryStructure()
                {
                    IsActualDaysPerMonth = true,
                    IsEditableDaysInMonth = false,
                    IsFixed30DaysInMonth = false,
                    IsMidOfMonth = false,
                    IsOnlyWorkingDays = false,
                    IsSalaryRateDefinedOnGross = true,
                    Remarks = "",
                    SalaryCalendarDays = 30,
                    SalaryStructureId = 0,
                    SalaryStructureName = objEmployee.SalaryStructureName
                };

                // The return value of AddSalaryStructure is not used. The new ID is found by
                // looking the name up again right after the insert.
                objSalaryStructureManagement.AddSalaryStructure(saveItem);

                // This second lookup uses the same query as the first. If the insert did not
                // produce a matching row, the ID stays 0 and is written as 0 below.
                SalaryStructureId = base.SmartOfficePayroll_ExecuteScalarInt("select SalaryStructureId from PRoll_SalaryStructure where SalaryStructureName='" + EscapePayrollSqlValue(objEmployee.SalaryStructureName) + "'", "");
            }

            // The resolved ID is stored on the object before the UPDATE text is built, because the
            // statement reads it from there.
            objEmployee.SalaryStructureId = SalaryStructureId;

            // String fields pass through EscapePayrollSqlValue. Booleans and integers are written
            // with ToString, so a bool appears as 'True' or 'False'. SalaryCalculateFrom is
            // written as yyyy-MM-dd, so 5 March 2024 becomes '2024-03-05'. If no employee has the
            // given EmployeeCode, the statement changes no rows.
            var strSQL = "UPDATE Employees " +
                " SET    BankAccountNumber = '" + EscapePayrollSqlValue(objEmployee.BankAccountNumber) + "', ModeOfPayment = '" + EscapePayrollSqlValue(objEmployee.ModeOfPayment) + "', SalaryCalculateFrom = '" + objEmployee.SalaryCalculateFrom.ToString("yyyy-MM-dd") + "'" +
                ",ISESINo = '" + objEmployee.ISESINo.ToString() + "', ESINo = '" + EscapePayrollSqlValue(objEmployee.ESINo) + "', IFSCCode = '" + EscapePayrollSqlValue(objEmployee.IFSCCode) + "', ESIDispensary = '" + EscapePayrollSqlValue(objEmployee.ESIDispensary) + "'" +
                ", ISPFNo = '" + objEmployee.ISPFNo.ToString() + "', PFNo = '" + EscapePayrollSqlValue(objEmployee.PFNo) + "', PFNoDeptFile= '" + EscapePayrollSqlValue(objEmployee.PFNoDeptFile) + "', IsRestrictPFcontri = '" + objEmployee.IsRestrictPFcontri.ToString() + "', IsZeroPension = '" + objEmployee.IsZeroPension.ToString() + "', IsZeroPT = '" + objEmployee.IsZeroPT.ToString() + "'" +
                ",IsTDSNotApplicable = '" + objEmployee.IsTDSNotApplicable.ToString() + "', WardCircle = '" + EscapePayrollSqlValue(objEmployee.WardCircle) + "', SalaryStructureId = '" + objEmployee.SalaryStructureId.ToString() + "'" +
                ",IsMetro='" + objEmployee.IsMetro.ToString() + "',IsEmployerPFRestrict='" + objEmployee.IsEmployerPFRestrict.ToString() + "',IsInternationalWorker='" + objEmployee.IsInternationalWorker.ToString() + "',IsContractEmployee='" + objEmployee.IsContractEmployee.ToString() + "',ISGratuity='" + objEmployee.ISGratuity.ToString() + "',UANNo='" + EscapePayrollSqlValue(objEmployee.UANNo) + "',FinancialInstitutionId='" + objEmployee.FinancialInstitutionId.ToString() + "',PANNo='" + EscapePayrollSqlValue(objEmployee.PANNo) + "'" +
                " WHERE  EmployeeCode = '" + EscapePayrollSqlValue(objEmployee.EmployeeCode) + "'";
            base.SmartOfficePayroll_ExecuteNonQuery(strSQL, "");


            // An empty string is the only value this method returns.
            return "";

        }

        /// <summary>
        /// Trims and escapes the code, then returns the EmployeeId from a scalar query. Trim is
        /// called on the argument directly, so a null EmployeeCode throws NullReferenceException
        /// before any query runs.
        /// </summary>
        public int GetEmployeeIdByEmployeeCode(string EmployeeCode)
        {
            return base.SmartOfficePayroll_ExecuteScalarInt("Select EmployeeId from employees where EmployeeCode='" + EscapePayrollSqlValue(EmployeeCode.Trim()) + "'","");
        }

        /// <summary>
        /// Builds a filter that always includes RecordStatus=1. For users who are not admins, it
        /// also limits CompanyId to the session's strCompanyIds list. Any filter the caller passes
        /// is joined to it with "and" and inserted into the SQL as it is. Matching IDs are appended
        /// to the two ref strings.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSQL = String.Empty;

            //For security
            string strFilterExpression = "Employees.RecordStatus=1";
            // IsAdmin goes through Convert.ToBoolean, so the non-admin branch runs whenever that
            // conversion gives false. strCompanyIds is placed inside "in(...)" exactly as stored,
            // so it must already be a comma-separated ID list.
            if (!Convert.ToBoolean(this.objSessionSystemUser.IsAdmin))
                strFilterExpression = strFilterExpression + " and Employees.CompanyId in(" + this.objSessionSystemUser.strCompanyIds + ")";

            // A caller filter that is only whitespace counts as empty, so only the security filter
            // is used in that case.
            if (!string.IsNullOrWhiteSpace(filterExpression))
                filterExpression = filterExpression + " and " + strFilterExpression;
            else
                filterExpression = strFilterExpression;


            if (filterExpression != "")
            {
                // Employees are inner-joined to their Company. The PT, ESI and PF group tables are
                // attached through the company's group IDs, and the outer RIGHT JOIN keeps
                // employee rows whose company has no PF group. Only employees with ShiftType
                // 'Single Shift in a Day' are returned, sorted by NumericCode and then stringCode,
                // so the ID lists follow that order.
                strSQL = "SELECT Employees.EmployeeId, Employees.CompanyId, Employees.DepartmentId, PRoll_PTGroup.PTGroupId, PRoll_ESIGroup.ESIGroupId, PRoll_PFGroup.PFGroupId " +
                "FROM PRoll_PFGroup RIGHT JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) LEFT JOIN PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId) LEFT JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId) ON PRoll_PFGroup.PFGroupId = Companies.PFGroupId " +
                 "where Employees.RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression + " order by NumericCode,stringCode";

            }
            else
            {
                strSQL = "SELECT Employees.EmployeeId, Employees.CompanyId, Employees.DepartmentId, PRoll_PTGroup.PTGroupId, PRoll_ESIGroup.ESIGroupId, PRoll_PFGroup.PFGroupId " +
               "FROM PRoll_PFGroup RIGHT JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) LEFT JOIN PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId) LEFT JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId) ON PRoll_PFGroup.PFGroupId = Companies.PFGroupId " +
                "where Employees.RecordStatus=1 and ShiftType ='Single Shift in a Day' order by NumericCode,stringCode";

            }
            // The query also returns CompanyId and the group IDs, but the loop below reads only
            // EmployeeId and DepartmentId.
            DataTable dtEmp = base.SmartOfficePayroll_ReturnDataTable(strSQL, "");
            // Values are appended to whatever the ref strings already hold, each followed by a
            // comma, and the strings are never cleared. For example, starting from "" with rows
            // (5, dept 2) and (9, dept 2), the results are "5,9," and "2,2,". Department IDs are
            // listed once per employee, so the same ID can repeat.
            foreach (DataRow dr in dtEmp.Rows)
            {
                EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + dr["DepartmentId"].ToString() + ",";
            }
            dtEmp.Dispose();
        }

        /// <summary>
        /// Runs the statement exactly as the caller supplies it. Building and escaping the SQL is
        /// the caller's job.
        /// </summary>
        public void UpdateFinancialInstitution(string StrSQL)
        {
            base.SmartOfficePayroll_ExecuteNonQuery(StrSQL, "");
        }
        /// <summary>
        /// Runs the caller-supplied SQL exactly as given, just like UpdateFinancialInstitution.
        /// </summary>
        public void UpdateSalaryStructure(string StrSQL)
        {
            base.SmartOfficePayroll_ExecuteNonQuery(StrSQL, "");
        }
        
        /// <summary>
        /// Runs the caller-supplied SQL exactly as given. Any date formatting must already be in
        /// the text.
        /// </summary>
        public void UpdateSalaryCalculateFrom(string StrSQL)
        {
            base.SmartOfficePayroll_ExecuteNonQuery(StrSQL, "");
        }

        /// <summary>
        /// Runs the caller-supplied SQL exactly as given, just like the three methods above.
        /// </summary>
        public void UpdatemodeOfPayment(string StrSQL)
        {
            base.SmartOfficePayroll_ExecuteNonQuery(StrSQL, "");
        }
        /// <summary>
        /// Collects IDs the same way as GetEmployeeIdsDepartmentIds, but with no RecordStatus
        /// condition, no company restriction for non-admins, and no ORDER BY. The IDs come out in
        /// whatever order the database returns. A non-empty filter is appended after "and" exactly
        /// as given. Only the exact empty string selects the unfiltered query, so a filter made
        /// only of whitespace still goes into the first query after "and".
        /// </summary>
        public void GetEmployeeIdsDepartmentIdsAll(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSQL = string.Empty;
            if (filterExpression != "")
            {
                // Missing PT, PF or ESI groups are returned as 0 through isnull. The results do
                // not depend on this, because only EmployeeId and DepartmentId are read below.
                strSQL = "SELECT     Employees.EmployeeId, Employees.DepartmentId,Employees.CompanyId, isnull(PRoll_PFGroup.PFGroupId,0) as PFGroupId, isnull(PRoll_ESIGroup.ESIGroupId,0) as ESIGroupId, isnull(PRoll_PTGroup.PTGroupId,0) as PTGroupId " +
                "FROM   Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                "LEFT OUTER JOIN PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId " +
                "LEFT OUTER JOIN PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId " +
                "LEFT OUTER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId " +
                "where  ShiftType ='Single Shift in a Day' and " + filterExpression;

            }
            else
            {
                strSQL = "SELECT     Employees.EmployeeId, Employees.DepartmentId,Employees.CompanyId, isnull(PRoll_PFGroup.PFGroupId,0) as PFGroupId, isnull(PRoll_ESIGroup.ESIGroupId,0) as ESIGroupId, isnull(PRoll_PTGroup.PTGroupId,0) as PTGroupId " +
               "FROM   Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
               "LEFT OUTER JOIN PRoll_PTGroup ON Companies.PTGroupId = PRoll_PTGroup.PTGroupId " +
               "LEFT OUTER JOIN PRoll_PFGroup ON Companies.PFGroupId = PRoll_PFGroup.PFGroupId " +
               "LEFT OUTER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId " +
               "where  ShiftType ='Single Shift in a Day'";
            }

            DataTable dtEmp = base.SmartOfficePayroll_ReturnDataTable(strSQL, "");
            // Values are appended to the ref strings with a trailing comma and no reset, exactly
            // as in GetEmployeeIdsDepartmentIds, so calling this twice with the same strings lists
            // every ID twice.
            foreach (DataRow dr in dtEmp.Rows)
            {
                EmployeeIds = EmployeeIds + dr["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + dr["DepartmentId"].ToString() + ",";
            }
            dtEmp.Dispose();
        }
        /// <summary>
        /// Opens the connection, reads the employee's SalaryStructureId, and closes the connection
        /// in the finally block even if the query throws. EmployeeId is an int, so it goes into the
        /// SQL without quotes or escaping. The method returns whatever integer the scalar helper
        /// returns, and the initial 0 is returned only if the try block throws after the connection
        /// opens.
        /// </summary>
        public int GetSalaryStructureIdByEmployeeId(int EmployeeId)
        {
            int SalaryStructureId = 0;
            try
            {
                OpenConnection();
                string strSQL = "Select SalaryStructureId    " +
                    "from employees where EmployeeId=" + EmployeeId.ToString();

                SalaryStructureId = base.SmartOfficePayroll_ExecuteScalarInt(strSQL, "");
                
            }
            finally
            {
                base.CloseConnection();
            }
            return SalaryStructureId;
        }
        #endregion
    }
}
