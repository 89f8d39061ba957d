namespace SmartOfficeStoreProcedureLibrary {
    public partial class Payroll {
        public partial class Form16DataTable : global::System.Data.TypedTableBase<Form16Row> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Form16DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeForm16Id = base.Columns["EmployeeForm16Id"];
                this.columnEmployeeId = base.Columns["EmployeeId"];
                this.columnPANNo = base.Columns["PANNo"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnFinancialYear = base.Columns["FinancialYear"];
                this.columnGrossSalarySection17 = base.Columns["GrossSalarySection17"];
                this.columnGrossSalarySection17_2 = base.Columns["GrossSalarySection17_2"];
                this.columnGrossSalarySection17_3 = base.Columns["GrossSalarySection17_3"];
                this.columnTotalGrossSalary = base.Columns["TotalGrossSalary"];
                this.columnAllowenceExemptedHRA = base.Columns["AllowenceExemptedHRA"];
                this.columnAllowenceExemptedLTA = base.Columns["AllowenceExemptedLTA"];
                this.columnAllowenceExemptedConveyance = base.Columns["AllowenceExemptedConveyance"];
                this.columnAllowenceExemptedMedical = base.Columns["AllowenceExemptedMedical"];
                this.columnBalanceGrossLessAllowence = base.Columns["BalanceGrossLessAllowence"];
                this.columnDeductionUnderEntertainmentAllowence = base.Columns["DeductionUnderEntertainmentAllowence"];
                this.columnDeductionUnderProfessionalTax = base.Columns["DeductionUnderProfessionalTax"];
                this.columnTotalDeduction = base.Columns["TotalDeduction"];
                this.columnIncomeAfterTotalDeduction = base.Columns["IncomeAfterTotalDeduction"];
                this.columnOtherIncomeDeclaredByEmployee = base.Columns["OtherIncomeDeclaredByEmployee"];
                this.columnGrossTotalAfterTotalIncome = base.Columns["GrossTotalAfterTotalIncome"];
                this.columnSection80CName = base.Columns["Section80CName"];
                this.columnSection80CGrossAmount = base.Columns["Section80CGrossAmount"];
                this.columnSection80CQualifyingAmount = base.Columns["Section80CQualifyingAmount"];
                this.columnSection80CDeductibleAmount = base.Columns["Section80CDeductibleAmount"];
                this.columnSection80CCCName = base.Columns["Section80CCCName"];
                this.columnSection80CCCGrossAmount = base.Columns["Section80CCCGrossAmount"];
                this.columnSection80CCCQualifyingAmount = base.Columns["Section80CCCQualifyingAmount"];
                this.columnSection80CCCDeductibleAmount = base.Columns["Section80CCCDeductibleAmount"];
                this.columnSection80CCGName = base.Columns["Section80CCGName"];
                this.columnSection80CCGGrossAmount = base.Columns["Section80CCGGrossAmount"];
                this.columnSection80CCGQualifyingAmount = base.Columns["Section80CCGQualifyingAmount"];
                this.columnSection80CCGDeductibleAmount = base.Columns["Section80CCGDeductibleAmount"];
                this.columnSection80DName = base.Columns["Section80DName"];
                this.columnSection80DGrossAmount = base.Columns["Section80DGrossAmount"];
                this.columnSection80DQualifyingAmount = base.Columns["Section80DQualifyingAmount"];
                this.columnSection80DDeductibleAmount = base.Columns["Section80DDeductibleAmount"];
                this.columnSection80EName = base.Columns["Section80EName"];
                this.columnSection80EGrossAmount = base.Columns["Section80EGrossAmount"];
                this.columnSection80EQualifyingAmount = base.Columns["Section80EQualifyingAmount"];
                this.columnSection80EDeductibleAmount = base.Columns["Section80EDeductibleAmount"];
                this.columnSection80CCDName = base.Columns["Section80CCDName"];
                this.columnSection80CCDGrossAmount = base.Columns["Section80CCDGrossAmount"];
                this.columnSection80CCDQualifyingAmount = base.Columns["Section80CCDQualifyingAmount"];
                this.columnSection80CCDDeductibleAmount = base.Columns["Section80CCDDeductibleAmount"];
                this.columnSec10ExemptionName = base.Columns["Sec10ExemptionName"];
                this.columnSec10ExemptionValue = base.Columns["Sec10ExemptionValue"];
                this.columnTotalDeductibleAmountUnderChapterV1A = base.Columns["TotalDeductibleAmountUnderChapterV1A"];
                this.columnTotalIncomeAfterDeductibleAmountUnderChapterV1A = base.Columns["TotalIncomeAfterDeductibleAmountUnderChapterV1A"];
                this.columnTaxOnTotalIncome = base.Columns["TaxOnTotalIncome"];
                this.columnEducationCessAmount = base.Columns["EducationCessAmount"];
                this.columnTotalTaxPayable = base.Columns["TotalTaxPayable"];
                this.columnReliefUnderSection89 = base.Columns["ReliefUnderSection89"];
                this.columnTaxPayableFinalAmount = base.Columns["TaxPayableFinalAmount"];
                this.columnResponsiblePersonName = base.Columns["ResponsiblePersonName"];
                this.columnResponsiblePersonFatherName = base.Columns["ResponsiblePersonFatherName"];
                this.columnResponsiblePersonDesignation = base.Columns["ResponsiblePersonDesignation"];
                this.columnTaxPayableInWords = base.Columns["TaxPayableInWords"];
                this.columnTaxPayableInVerification = base.Columns["TaxPayableInVerification"];
                this.columnPlace = base.Columns["Place"];
                this.columnSection80CCCGrossAmountNumeric = base.Columns["Section80CCCGrossAmountNumeric"];
                this.columnSection80CCCQualifiedAmountNumeric = base.Columns["Section80CCCQualifiedAmountNumeric"];
                this.columnSection80CCCDeductibleAmountNumeric = base.Columns["Section80CCCDeductibleAmountNumeric"];
                this.columnSection80DGrossAmountNumeric = base.Columns["Section80DGrossAmountNumeric"];
                this.columnSection80DQualifiedAmountNumeric = base.Columns["Section80DQualifiedAmountNumeric"];
                this.columnSection80DDeductibleAmountNumeric = base.Columns["Section80DDeductibleAmountNumeric"];
                this.columnSection80EGrossAmountNumeric = base.Columns["Section80EGrossAmountNumeric"];
                this.columnSection80EQualifiedAmountNumeric = base.Columns["Section80EQualifiedAmountNumeric"];
                this.columnSection80EDeductibleAmountNumeric = base.Columns["Section80EDeductibleAmountNumeric"];
                this.columnSection80CCGGrossAmountNumeric = base.Columns["Section80CCGGrossAmountNumeric"];
                this.columnSection80CCGQualifiedAmountNumeric = base.Columns["Section80CCGQualifiedAmountNumeric"];
                this.columnSection80CCGDeductibleAmountNumeric = base.Columns["Section80CCGDeductibleAmountNumeric"];
                this.columnRemainingChapter6SectionName = base.Columns["RemainingChapter6SectionName"];
                this.columnRemainingChapter6GrossAmount = base.Columns["RemainingChapter6GrossAmount"];
                this.columnRemainingChapter6QualifiedAmount = base.Columns["RemainingChapter6QualifiedAmount"];
                this.columnRemainingChapter6DeductibleAmount = base.Columns["RemainingChapter6DeductibleAmount"];
                this.columnSection80GName = base.Columns["Section80GName"];
                this.columnSection80GGrossAmount = base.Columns["Section80GGrossAmount"];
                this.columnSection80GQualifyingAmount = base.Columns["Section80GQualifyingAmount"];
                this.columnSection80GDeductibleAmount = base.Columns["Section80GDeductibleAmount"];
                this.columnSection80GGCName = base.Columns["Section80GGCName"];
                this.columnSection80GGCGrossAmount = base.Columns["Section80GGCGrossAmount"];
                this.columnSection80GGCQualifyingAmount = base.Columns["Section80GGCQualifyingAmount"];
                this.columnSection80GGCDeductibleAmount = base.Columns["Section80GGCDeductibleAmount"];
                this.columnSection80UName = base.Columns["Section80UName"];
                this.columnSection80UGrossAmount = base.Columns["Section80UGrossAmount"];
                this.columnSection80UQualifyingAmount = base.Columns["Section80UQualifyingAmount"];
                this.columnSection80UDeductibleAmount = base.Columns["Section80UDeductibleAmount"];
                this.columnSection80GGrossAmountNumeric = base.Columns["Section80GGrossAmountNumeric"];
                this.columnSection80GQualifiedAmountNumeric = base.Columns["Section80GQualifiedAmountNumeric"];
                this.columnSection80GDeductibleAmountNumeric = base.Columns["Section80GDeductibleAmountNumeric"];
                this.columnSection80GGCGrossAmountNumeric = base.Columns["Section80GGCGrossAmountNumeric"];
                this.columnSection80GGCQualifiedAmountNumeric = base.Columns["Section80GGCQualifiedAmountNumeric"];
                this.columnSection80GGCDeductibleAmountNumeric = base.Columns["Section80GGCDeductibleAmountNumeric"];
                this.columnSection80UGrossAmountNumeric = base.Columns["Section80UGrossAmountNumeric"];
                this.columnSection80UQualifiedAmountNumeric = base.Columns["Section80UQualifiedAmountNumeric"];
                this.columnSection80UDeductibleAmountNumeric = base.Columns["Section80UDeductibleAmountNumeric"];
                this.columnSection80DDBQualifiedAmountNumeric = base.Columns["Section80DDBQualifiedAmountNumeric"];
                this.columnSection80DDBGrossAmountNumeric = base.Columns["Section80DDBGrossAmountNumeric"];
                this.columnSection80DDBDeductibleAmountNumeric = base.Columns["Section80DDBDeductibleAmountNumeric"];
                this.columnSection80DDBName = base.Columns["Section80DDBName"];
                this.columnSection80DDBGrossAmount = base.Columns["Section80DDBGrossAmount"];
                this.columnSection80DDBQualifyingAmount = base.Columns["Section80DDBQualifyingAmount"];
                this.columnSection80DDBDeductibleAmount = base.Columns["Section80DDBDeductibleAmount"];
                this.columnTotalIncomePreviousEmployment = base.Columns["TotalIncomePreviousEmployment"];
                this.columnSection80DDGrossAmountNumeric = base.Columns["Section80DDGrossAmountNumeric"];
                this.columnSection80DDQualifiedAmountNumeric = base.Columns["Section80DDQualifiedAmountNumeric"];
                this.columnSection80DDDeductibleAmountNumeric = base.Columns["Section80DDDeductibleAmountNumeric"];
                this.columnComapnyNameWithBranchAddress = base.Columns["ComapnyNameWithBranchAddress"];
                this.columnCompanyTanno = base.Columns["CompanyTanno"];
                this.columnCompanyPanno = base.Columns["CompanyPanno"];
                this.columnPeriodwiththeemployer = base.Columns["Periodwiththeemployer"];
                this.columnAssessmentYear = base.Columns["AssessmentYear"];
                this.columnMasterCompanyAddress = base.Columns["MasterCompanyAddress"];
                this.columnPeriodOfEmploymentYearFrom = base.Columns["PeriodOfEmploymentYearFrom"];
                this.columnPeriodOfEmploymentYearTo = base.Columns["PeriodOfEmploymentYearTo"];
                this.columnMasterCompanyName = base.Columns["MasterCompanyName"];
                this.columnEmployeeAddress = base.Columns["EmployeeAddress"];
                this.columnTaxAfterRebate = base.Columns["TaxAfterRebate"];
                this.columnDataColumn1 = base.Columns["DataColumn1"];
                this.columnTaxDeductedAtSource = base.Columns["TaxDeductedAtSource"];
                this.columnStanderedDeductionAmount = base.Columns["StanderedDeductionAmount"];
                this.columnInterestPaidDuringYearSelfOccupied = base.Columns["InterestPaidDuringYearSelfOccupied"];
                this.columnRebateAmount = base.Columns["RebateAmount"];
                this.columnTaxableIncome = base.Columns["TaxableIncome"];
                this.columnCompanyLogoByte = base.Columns["CompanyLogoByte"];
            }
        }
    }
}
