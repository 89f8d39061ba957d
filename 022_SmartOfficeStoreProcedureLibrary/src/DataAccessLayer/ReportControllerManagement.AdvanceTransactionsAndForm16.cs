/*
 * Builds the typed report tables for two payroll reports from stored-procedure result sets.
 * AdvanceTransactionReport_Click takes an already loaded DataSet and works through it one employee
 * at a time. For each employee it turns every transaction that has an advance into one
 * EmployeeAdvanceTransaction row, adding details looked up from a second table. Form16_Click walks
 * a comma-separated list of employee IDs and loads data for each one. For each ID it picks a
 * standard deduction by tax regime, picks the responsible-person details from the master company
 * or the employee's company, calls Form16Report, and maps its two result tables into a Form16
 * table and an exemption table. The two methods share no state beyond the inherited
 * _tenantDbContext and objSessionSystemUser, which every helper manager is built from.
 */
#region USING

using DocumentFormat.OpenXml.Bibliography;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using static System.Collections.Specialized.BitVector32;

#endregion

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {

        /// <summary>
        /// Expects objDataSet to hold at least two tables: Tables[0] holds the transaction rows and
        /// Tables[1] holds the advance rows, keyed by EmployeeAdvanceId. It returns a list with
        /// exactly one typed table, which is empty when there are no usable transactions. Output
        /// rows are grouped by employee, with employees in the order each first appears in
        /// Tables[0].
        /// </summary>
        public List<DataTable> AdvanceTransactionReport_Click(DataSet objDataSet)
        {
            List<DataTable> rptTableList = new List<DataTable>();

            Payroll.EmployeeAdvanceTransactionDataTable objdtEmployeeAdvTransaction = new Payroll.EmployeeAdvanceTransactionDataTable();
            DataTable dtEmployeeAdvanceTransaction = objDataSet.Tables[0];
            DataTable dtAdvance = objDataSet.Tables[1];

            // Starts as an empty table with no columns, so the loop below does nothing when there
            // are no transactions. The Rows.Count guard is needed because CopyToDataTable throws
            // InvalidOperationException on an empty sequence.
            DataTable dtDistinctEmp = new DataTable();
            if (dtEmployeeAdvanceTransaction.Rows.Count > 0)
            {
                // Keeps only the first row of each EmployeeId group, just to get a list of
                // distinct employees. Grouping uses Equals on the boxed column values, so equal
                // IDs fall into one group.
                dtDistinctEmp = dtEmployeeAdvanceTransaction.Select()
                 .GroupBy(objDataRow => objDataRow["EmployeeId"])
                 .Select(x => x.First())
                 .CopyToDataTable();
            }
            foreach (DataRow orow in dtDistinctEmp.Rows)
            {
                DataRow[] dr;
                // Builds a filter expression from the ID value. For example, EmployeeId 17 gives
                // "EmployeeId=17", which selects every transaction row of that employee.
                dr = dtEmployeeAdvanceTransaction.Select("EmployeeId=" + orow["EmployeeId"]?.ToString() + "");
                if (dr != null && dr.Length > 0)
                {
                    foreach (DataRow item in dr)
                    {
                        // The row is created before the AdvanceId check, but a skipped row is
                        // never added, so it does not appear in the output table.
                        Payroll.EmployeeAdvanceTransactionRow row = objdtEmployeeAdvTransaction.NewEmployeeAdvanceTransactionRow();
                        // Rows whose AdvanceId is null or 0 are left out of the report. The value
                        // is converted to a 16-bit integer, so any value outside the Int16 range
                        // throws OverflowException.
                        int advanceID = item["AdvanceId"] != DBNull.Value ? Convert.ToInt16(item["AdvanceId"]) : 0;
                        if (advanceID == 0)
                        {
                            continue;
                        }
                        row.EmployeeCode = item["EmployeeCode"].ToString();
                        row.EmployeeName = item["EmployeeName"].ToString();
                        row.DepartmentSName = item["DepartmentSName"].ToString();
                        row.Grade= item["Grade"].ToString();
                        row.Team = item["Team"].ToString();
                        row.Location = item["Location"].ToString();
                        row.CategorySName = item["CategorySName"].ToString();
                        row.EmployementType = item["EmployementType"].ToString();
                        row.Designation = item["Designation"].ToString();
                        // The prepaid amount comes from the AdjusteddAmountToRecover column, and a
                        // null value becomes zero.
                        row.PrePayAmount = item["AdjusteddAmountToRecover"] == DBNull.Value ? decimal.Zero:Convert.ToDecimal(item["AdjusteddAmountToRecover"]);
                        row.AdvanceName = item["AdvanceName"].ToString();

                        // The advance details are looked up through the current transaction row. When no
                        // matching advance row exists, IssueDate, PrincipalAmount and
                        // RateOfInterest are left unset on the row.
                        int employeeAdvanceId = item["EmployeeAdvanceId"] == DBNull.Value ? 0 : Convert.ToInt32(item["EmployeeAdvanceId"]);
                        // A null EmployeeAdvanceId becomes 0, so the filter reads
                        // "EmployeeAdvanceId=0". When several advance rows match, only the first
                        // is used.
                        DataRow itemDadvance = dtAdvance.Select(" EmployeeAdvanceId=" + employeeAdvanceId)
                        .FirstOrDefault();

                        if (itemDadvance != null)
                        {
                            // Once an advance row is found, IssueDate must not be null, because
                            // converting DBNull to DateTime throws InvalidCastException. The date
                            // is formatted as a two-digit day, abbreviated month name and
                            // four-digit year, using the current culture's month names.
                            row.IssueDate = Convert.ToDateTime(itemDadvance["IssueDate"]).ToString("dd-MMM-yyyy");
                            row.PrincipalAmount = itemDadvance["PrincipalAmount"].ToString();
                            row.RateOfInterest = itemDadvance["RateOfInterest"].ToString();
                        }
                        // A null recovery month becomes the literal text "1900-01-01", which is in
                        // a different layout from the dd-MMM-yyyy text used for real dates.
                        // LastModifiedDate below follows the same rule.
                        row.RecoverMontYear = item["RecoverMontYear"] == DBNull.Value ? "1900-01-01":Convert.ToDateTime(item["RecoverMontYear"]).ToString("dd-MMM-yyyy");
                        row.AmountRecovered = item["AmountToRecover"].ToString();
                        row.LastModifiedDate = item["LastModifiedDate"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(item["LastModifiedDate"]).ToString("dd-MMM-yyyy");
                        // A null flag is written as "False"; any other value goes through
                        // Convert.ToBoolean, so it ends up as "True" or "False".
                        row.IsRecoveredInFullSettlement = item["IsRecoveredInFullSettlement"] == DBNull.Value ? "False" : Convert.ToBoolean(item["IsRecoveredInFullSettlement"]).ToString();
                        objdtEmployeeAdvTransaction.AddEmployeeAdvanceTransactionRow(row);
                    }
                }
            }
            // The table is added even when it has no rows, so callers can always read element 0.
            rptTableList.Add(objdtEmployeeAdvTransaction);
            return rptTableList;
        }

        /// <summary>
        /// EmployeeIds is split on commas and blank entries are skipped, so "12,,15," processes 12
        /// and 15. An entry that is not an integer makes Convert.ToInt32 throw FormatException. Two
        /// tables are appended for each processed ID, Form16 first and then the exemption table, so
        /// callers read the result in pairs in input order. The result is an empty list when every
        /// entry is blank.
        /// </summary>
        public List<DataTable> Form16_Click(string EmployeeIds,int FinancialYear)
        {
            List<DataTable> rptTableList = new List<DataTable>();
            MasterCompanyManagement objMaster = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            // Loaded once before the loop and reused for every employee, both for the default
            // responsible-person details and for the per-company flag.
            SmartOfficeStoreProcedureLibrary.Models.MasterCompany objMasterData = objMaster.GetMasterCompanyDetails();

            string[] EmployeeIds_Arr = EmployeeIds.Split(',');
            foreach (var item in EmployeeIds_Arr)
            {
                if(string.IsNullOrWhiteSpace(item))
                {
                    continue;
                }
                // This copy of the year is used only to build the standard deduction query text.
                int FnYr = FinancialYear;
                EmployeeManagement objEmployee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The regime flag drives two choices for this employee: which standard deduction
                // table is queried, and whether section 10 allowance exemptions are listed further
                // down.
                bool IsOptedForNewRegime = objEmployee.IsOptedForNewRegime(Convert.ToInt32(item), FinancialYear);

                decimal StanderdDeductionAmount = 0;
                if (IsOptedForNewRegime == false)
                {
                    // The queries differ only in table name. Each reads the DeductionAmount for
                    // the financial year, and that value is written to StanderedDeductionAmount on
                    // every Form16 row for this employee.
                    string sql = "Select  DeductionAmount from PRoll_TDSStanderedDeduction where EffectiveFinancialYear=" + FnYr + "";
                    StanderdDeductionAmount = SmartOfficePayroll_ExecuteScalarDecimal(sql);
                }
                else
                {
                    string sql = "Select  DeductionAmount from PRoll_TDSStanderedDeduction_NewRegime where EffectiveFinancialYear=" + FnYr + "";
                    StanderdDeductionAmount = SmartOfficePayroll_ExecuteScalarDecimal(sql);
                }

                string ResponsiblePersonName = "";
                string ResponsiblePersonFatherName = "";
                string ResponsiblePersonDesignation = "";
                string ResidingPlace = "";
                // These master company values are the defaults. They are replaced just below when
                // Form16 is issued per company, and the final values are both passed to
                // Form16Report and written onto each row.
                ResponsiblePersonName = objMasterData.ResPersonName;
                ResponsiblePersonFatherName = objMasterData.ResPersonFatherName;
                ResponsiblePersonDesignation = objMasterData.ResPersonDesignation;
                ResidingPlace = objMasterData.Place;

                // When per-company Form16 is enabled, the responsible person, father's name,
                // designation and place come from the company linked to this employee, not from
                // the master company.
                if (objMasterData.IsIndiCompanyForm16 == true)
                {
                    CompanyManagement objCompany = new CompanyManagement(_tenantDbContext, objSessionSystemUser);
                    Company objCompanyData = objCompany.GetCompanyDetailsByEmployeeId(Convert.ToInt32(item));
                    ResponsiblePersonName = objCompanyData.ResponsiblePerson;
                    ResponsiblePersonFatherName = objCompanyData.ResPersonFatherName;
                    ResponsiblePersonDesignation = objCompanyData.ResPersonDesignation;
                    ResidingPlace = objCompanyData.Place;
                }

                RepotManagement objReport = new RepotManagement(_tenantDbContext, objSessionSystemUser);
                // Tables[0] holds the allowance exemption rows and Tables[1] holds the employee
                // summary rows that become Form16 rows. Both are read by position, so the stored
                // procedure's result order must stay the same.
                DataSet objDataSet = objReport.Form16Report(Convert.ToInt32(item), FinancialYear, ResponsiblePersonName, ResponsiblePersonFatherName, ResponsiblePersonDesignation, ResidingPlace);
                DataTable dtForm16 = objDataSet.Tables[0];
                DataTable dtForm16Emp = objDataSet.Tables[1];
                // Fresh tables are made for each employee ID, so each pair in the returned list
                // holds only that employee's data.
                Payroll.Form16DataTable objdtForm16 = new Payroll.Form16DataTable();
                Payroll.EmployeeITComputationExemptionDataTable objdtEmployeeITExemption = new Payroll.EmployeeITComputationExemptionDataTable();

                string ItDeclarationCode_Error = "";
                string ItDeclarationPANNo_Error = "";
                string ItDeclarationEmployeeName_Error = "";
                // Each summary row becomes one Form16 row. Company, tax and deduction figures are
                // copied from the row, and the responsible-person values chosen above are written
                // on as well.
                foreach (DataRow orow in dtForm16Emp.Rows)
                {
                    Payroll.Form16Row row = objdtForm16.NewForm16Row();
                    row.EmployeeId = Convert.ToInt32(orow["EmployeeId"]);
                    row.EmployeeCode = Convert.ToString(orow["EmployeeCode"]);
                    row.EmployeeName = Convert.ToString(orow["EmployeeName"]);
                    row.PANNo = Convert.ToString(orow["PANNo"]);
                    row.Periodwiththeemployer = Convert.ToString(orow["Periodwiththeemployer"]);
                    row.FinancialYear = FinancialYear;
                    row.PeriodOfEmploymentYearFrom = Convert.ToString(orow["PeriodOfEmploymentYearFrom"]);
                    row.PeriodOfEmploymentYearTo = Convert.ToString(orow["PeriodOfEmploymentYearTo"]);
                    row.AssessmentYear = Convert.ToString(orow["AssessmentYear"]);
                    row.MasterCompanyName = Convert.ToString(orow["MasterCompanyName"]);
                    row.MasterCompanyAddress = Convert.ToString(orow["MasterCompanyAddress"]);
                    row.ComapnyNameWithBranchAddress = Convert.ToString(orow["ComapnyNameWithBranchAddress"]);
                    row.CompanyPanno = Convert.ToString(orow["CompanyPanno"]);
                    row.CompanyTanno = Convert.ToString(orow["CompanyTanno"]);

                    // Repeats the company lookup for each summary row and overwrites the company
                    // fields just read from the dataset. The lookup uses the outer ID from the
                    // input list, not the row's EmployeeId. The branch-address text is the short
                    // name and the address joined by a comma, for example "ABC,Main Road".
                    if (objMasterData.IsIndiCompanyForm16 == true)
                    {
                        CompanyManagement objCompany = new CompanyManagement(_tenantDbContext, objSessionSystemUser);
                        Company objCompanyData = objCompany.GetCompanyDetailsByEmployeeId(Convert.ToInt32(item));
                        row.MasterCompanyName = objCompanyData.MasterCompanyName;
                        row.MasterCompanyAddress = objCompanyData.CompanyAddress;
                        row.ComapnyNameWithBranchAddress = objCompanyData.CompanySName + "," + objCompanyData.CompanyAddress;
                        row.CompanyPanno = objCompanyData.BranchPANNo;
                        row.CompanyTanno = objCompanyData.BranchTanNo;
                    }


                    row.EmployeeAddress = Convert.ToString(orow["EmployeeAddress"]);
                    ItDeclarationCode_Error = Convert.ToString(orow["EmployeeCode"]);
                    ItDeclarationPANNo_Error = Convert.ToString(orow["PANNo"]);
                    ItDeclarationEmployeeName_Error = Convert.ToString(orow["EmployeeName"]);
                    ItDeclarationCode_Error = row.EmployeeCode;

                    // These decimal columns have no DBNull guard. A null value makes
                    // Convert.ToDecimal throw InvalidCastException, so the stored procedure must
                    // return values for them. Only OtherIncomedByEmployee,
                    // DeductionUnderSection24SelfOccupied and TaxPayableInVerification are guarded
                    // below.
                    row.GrossSalarySection17 = Convert.ToDecimal(orow["GrossSalarySection17"]);
                    row.GrossSalarySection17_2 = Convert.ToDecimal(orow["GrossSalarySection17_2"]);
                    row.GrossSalarySection17_3 = Convert.ToDecimal(orow["GrossSalarySection17_3"]);
                    row.TotalGrossSalary = Convert.ToDecimal(orow["TotalGrossSalary"]);

                    //Allowence
                    string ExemptionName = ""; string ExemptionAmount = "";
                    // Only under the old regime does every allowance row from Tables[0] become an
                    // exemption row and add one line to the joined name and amount strings. Under
                    // the new regime both strings stay empty, the exemption table gets no rows,
                    // and the HRA and LTA fields are left unset. The loop runs once for each
                    // summary row, so each summary row adds its own copy of the allowance rows.
                    if (IsOptedForNewRegime == false)
                    {
                        foreach (DataRow oDtRow in dtForm16.Rows)
                        {
                            Payroll.EmployeeITComputationExemptionRow ddrows = objdtEmployeeITExemption.NewEmployeeITComputationExemptionRow();

                            string AllowanceName = oDtRow["AllowanceName"].ToString();
                            // Every allowance adds a line to the name text and to the amount text,
                            // so the two stay line-aligned. For example, HRA 1000 and LTA 500 give
                            // "HRA⏎LTA⏎" and "1000⏎500⏎". A null amount adds an empty line here,
                            // while the exemption row stores zero.
                            ExemptionName = ExemptionName + oDtRow["AllowanceName"].ToString() + Environment.NewLine;
                            ExemptionAmount = ExemptionAmount + oDtRow["ExemptedAmount"].ToString() + Environment.NewLine;
                            ddrows.ExemptionName = oDtRow["AllowanceName"].ToString();
                            ddrows.ExemptionAmount = oDtRow["ExemptedAmount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(oDtRow["ExemptedAmount"]);

                            // Matching is a lowercase substring test, so any allowance name
                            // containing "hra" counts as HRA. If several names match, the last
                            // one's amount wins.
                            if (AllowanceName.ToLower().Contains("hra")) row.AllowenceExemptedHRA = ddrows.ExemptionAmount;
                            if (AllowanceName.ToLower().Contains("lta") || AllowanceName.ToLower().Contains("leave travel")) row.AllowenceExemptedLTA = ddrows.ExemptionAmount;
                            objdtEmployeeITExemption.AddEmployeeITComputationExemptionRow(ddrows);
                        }

                    }
                    row.Sec10ExemptionName = ExemptionName;
                    row.Sec10ExemptionValue = ExemptionAmount;
                    row.BalanceGrossLessAllowence = Convert.ToDecimal(orow["BalanceGrossLessAllowence"]);
                    row.TotalIncomePreviousEmployment = Convert.ToDecimal(orow["TotalIncomePreviousEmployment"]);
                    row.DeductionUnderEntertainmentAllowence = Convert.ToDecimal(orow["DeductionUnderEntertainmentAllowence"]);
                    row.DeductionUnderProfessionalTax = Convert.ToDecimal(orow["DeductionUnderProfessionalTax"]);
                    row.TotalDeduction = Convert.ToDecimal(orow["TotalDeduction"]);
                    row.IncomeAfterTotalDeduction = Convert.ToDecimal(orow["IncomeAfterTotalDeduction"]);
                    row.GrossTotalAfterTotalIncome = Convert.ToDecimal(orow["GrossTotalAfterTotalIncome"]);
                    // The stored procedure packs several entries into one string separated by "$".
                    // Replacing each "$" with a newline lets a report cell show them as separate
                    // lines. The name columns also have their section prefix, such as "80CCC -",
                    // removed.
                    row.Section80CDeductibleAmount = Convert.ToString(orow["Section80CDeductibleAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCDDeductibleAmount = Convert.ToString(orow["Section80CCDDeductibleAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCCName = Convert.ToString(orow["Section80CCCName"]).Replace("$", Environment.NewLine).Replace("80CCC -","");
                    row.Section80CCCGrossAmount = Convert.ToString(orow["Section80CCCGrossAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCCQualifyingAmount = Convert.ToString(orow["Section80CCCQualifyingAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCCDeductibleAmount = Convert.ToString(orow["Section80CCCDeductibleAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCGName = Convert.ToString(orow["Section80CCGName"]).Replace("$", Environment.NewLine).Replace("80CCG -", "");
                    row.Section80CCGGrossAmount = Convert.ToString(orow["Section80CCGGrossAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCGDeductibleAmount = Convert.ToString(orow["Section80CCGDeductibleAmount"]).Replace("$", Environment.NewLine);
                    row.Section80CCGQualifyingAmount = Convert.ToString(orow["Section80CCGQualifyingAmount"]).Replace("$", Environment.NewLine);
                    row.Section80DDeductibleAmount = Convert.ToString(orow["Section80DDeductibleAmount"]).Replace("$", Environment.NewLine);
                    row.Section80EName = Convert.ToString(orow["Section80EName"]).Replace("$", Environment.NewLine).Replace("80E -", "");
                    row.Section80EGrossAmount = Convert.ToString(orow["Section80EGrossAmount"]).Replace("$", Environment.NewLine);
                    row.Section80EQualifyingAmount = Convert.ToString(orow["Section80EQualifyingAmount"]).Replace("$", Environment.NewLine);
                    row.Section80EDeductibleAmount = Convert.ToString(orow["Section80EDeductibleAmount"]).Replace("$", Environment.NewLine);
                    row.TotalDeductibleAmountUnderChapterV1A = Convert.ToDecimal(orow["TotalDeductibleAmountUnderChapterV1A"]);
                    row.TotalIncomeAfterDeductibleAmountUnderChapterV1A = Convert.ToDecimal(orow["TotalIncomeAfterDeductibleAmountUnderChapterV1A"]);
                    row.TaxOnTotalIncome = Convert.ToDecimal(orow["TaxOnTotalIncome"]);
                    row.EducationCessAmount = Convert.ToDecimal(orow["EducationCessAmount"]);
                    row.TotalTaxPayable = Convert.ToDecimal(orow["TotalTaxPayable"]);
                    row.ReliefUnderSection89 = Convert.ToDecimal(orow["ReliefUnderSection89"]);
                    row.TaxAfterRebate = Convert.ToDecimal(orow["TaxAfterRebate"]);
                    row.TaxPayableFinalAmount = Convert.ToDecimal(orow["TaxPayableFinalAmount"]);

                    row.ResponsiblePersonName = ResponsiblePersonName;
                    row.ResponsiblePersonFatherName = ResponsiblePersonFatherName;
                    row.ResponsiblePersonDesignation = ResponsiblePersonDesignation;
                    // These two columns may be null and default to zero.
                    row.OtherIncomeDeclaredByEmployee = orow["OtherIncomedByEmployee"]== DBNull.Value ? 0: Convert.ToDecimal(orow["OtherIncomedByEmployee"]);
                    row.InterestPaidDuringYearSelfOccupied = orow["DeductionUnderSection24SelfOccupied"] == DBNull.Value ? 0 : Convert.ToDecimal(orow["DeductionUnderSection24SelfOccupied"]);
                    // DBNull converts to an empty string, so a null or blank value is written as
                    // "0". Any other value is passed through decimal parsing, so it must be
                    // numeric or a FormatException is thrown.
                    if (string.IsNullOrWhiteSpace(orow["TaxPayableInVerification"].ToString())) row.TaxPayableInVerification = "0";
                    else row.TaxPayableInVerification = Convert.ToDecimal(orow["TaxPayableInVerification"]).ToString();
                    row.Place = ResidingPlace;

                    // These four strings collect one line per deduction section whose gross amount
                    // is above zero. The sections are taken in a fixed order: 80D, 80E, 80DD, 80U,
                    // 80DDB, 80GGC, then 80G. For example, 80D gross 25000, 80E gross 0 and 80G
                    // gross 5000 give the names "Section 80D⏎Section 80G⏎" and the gross amounts
                    // "25000⏎5000⏎", with the qualifying and deductible strings aligned line by
                    // line.
                    string Chapter6_Section = "";
                    string Chapter6_GrossAmount = "";
                    string Chapter6_QualifyingAmount = "";
                    string Chapter6_DeductibleAmount = "";

                    // The numeric totals are read by exact column name, spelling included, so
                    // these names must match the stored procedure's output. None of them are
                    // null-guarded.
                    row.Section80CCCGrossAmountNumeric = Convert.ToDecimal(orow["Section80CCCTotalGrossdAmount"]);
                    row.Section80CCCQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80CCCTotalQualifiedAmount"]);
                    row.Section80CCCDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80CCCTotalDeducitibleAmount"]);

                    row.Section80DGrossAmountNumeric = Convert.ToDecimal(orow["Section80DTotalGrossAmount"]);
                    row.Section80DQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80DTotalQualifiedAmount"]);
                    row.Section80DDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80DTotalDeductibleAmount"]);

                    row.Section80EGrossAmountNumeric = Convert.ToDecimal(orow["Section80ETotalGrossAmount"]);
                    row.Section80EQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80ETotalQualifiedAmount"]);
                    row.Section80EDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80ETotalDeductibleAmount"]);

                    row.Section80CCGGrossAmountNumeric = Convert.ToDecimal(orow["Section80CCGTotalGrossdAmount"]);
                    row.Section80CCGQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80CCGTotalQualifiedAmount"]);
                    row.Section80CCGDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80CCGTotalDeductibleAmount"]);

                    row.Section80DDGrossAmountNumeric = Convert.ToDecimal(orow["Section80DDTotalGrossAmount"]);
                    row.Section80DDQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80DDTotalQualifiedAmount"]);
                    row.Section80DDDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80DDTotalDeductibleAmount"]);

                    row.Section80UGrossAmountNumeric = Convert.ToDecimal(orow["Section80UTotalGrossAmount"]);
                    row.Section80UQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80UTotalQualifiedAmount"]);
                    row.Section80UDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80UTotalDeductibleAmount"]);

                    row.Section80DDBGrossAmountNumeric = Convert.ToDecimal(orow["Section80DDBTotalGrossAmount"]);
                    row.Section80DDBQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80DDBTotalQualifiedAmount"]);
                    row.Section80DDBDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80DDBTotalDeductibleAmount"]);

                    row.Section80GGCGrossAmountNumeric = Convert.ToDecimal(orow["Section80GGCTotalGrossAmount"]);
                    row.Section80GGCQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80GGCTotalQualifiedAmount"]);
                    row.Section80GGCDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80GGCTotalDeductibleAmount"]);

                    row.Section80GGrossAmountNumeric = Convert.ToDecimal(orow["Section80GTotalGrossAmount"]);
                    row.Section80GQualifiedAmountNumeric = Convert.ToDecimal(orow["Section80GTotalQualifiedAmount"]);
                    row.Section80GDeductibleAmountNumeric = Convert.ToDecimal(orow["Section80GTotalDeductibleAmount"]);

                    // The 80D block assigns the strings rather than appending to them. That is
                    // safe only because this is the first block and every string starts empty.
                    if (row.Section80DGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = "Section 80D" + Environment.NewLine;
                        Chapter6_GrossAmount = row.Section80DGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = row.Section80DQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = row.Section80DDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    if (row.Section80EGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = Chapter6_Section + "Section 80E" + Environment.NewLine;
                        Chapter6_GrossAmount = Chapter6_GrossAmount + row.Section80EGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = Chapter6_QualifyingAmount + row.Section80EQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = Chapter6_DeductibleAmount + row.Section80EDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    if (row.Section80DDGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = Chapter6_Section + "Section 80DD" + Environment.NewLine;
                        Chapter6_GrossAmount = Chapter6_GrossAmount + row.Section80DDGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = Chapter6_QualifyingAmount + row.Section80DDQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = Chapter6_DeductibleAmount + row.Section80DDDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    if (row.Section80UGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = Chapter6_Section + "Section 80U" + Environment.NewLine;
                        Chapter6_GrossAmount = Chapter6_GrossAmount + row.Section80UGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = Chapter6_QualifyingAmount + row.Section80UQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = Chapter6_DeductibleAmount + row.Section80UDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    if (row.Section80DDBGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = Chapter6_Section + "Section 80DDB" + Environment.NewLine;
                        Chapter6_GrossAmount = Chapter6_GrossAmount + row.Section80DDBGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = Chapter6_QualifyingAmount + row.Section80DDBQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = Chapter6_DeductibleAmount + row.Section80DDBDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    if (row.Section80GGCGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = Chapter6_Section + "Section 80GGC" + Environment.NewLine;
                        Chapter6_GrossAmount = Chapter6_GrossAmount + row.Section80GGCGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = Chapter6_QualifyingAmount + row.Section80GGCQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = Chapter6_DeductibleAmount + row.Section80GGCDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    if (row.Section80GGrossAmountNumeric > 0)
                    {
                        Chapter6_Section = Chapter6_Section + "Section 80G" + Environment.NewLine;
                        Chapter6_GrossAmount = Chapter6_GrossAmount + row.Section80GGrossAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_QualifyingAmount = Chapter6_QualifyingAmount + row.Section80GQualifiedAmountNumeric.ToString() + Environment.NewLine;
                        Chapter6_DeductibleAmount = Chapter6_DeductibleAmount + row.Section80GDeductibleAmountNumeric.ToString() + Environment.NewLine;
                    }

                    row.RemainingChapter6SectionName = Chapter6_Section;
                    row.RemainingChapter6GrossAmount = Chapter6_GrossAmount;
                    row.RemainingChapter6QualifiedAmount = Chapter6_QualifyingAmount;
                    row.RemainingChapter6DeductibleAmount = Chapter6_DeductibleAmount;
                    row.StanderedDeductionAmount = StanderdDeductionAmount;
                    // Stored as text with two decimals, so 12500 becomes "12500.00".
                    row.RebateAmount = Convert.ToDecimal(orow["RebateAmount"]).ToString("F2");
                    row.TaxableIncome = Convert.ToDecimal(orow["TaxableIncome"]);
                    // A negative total is shown as zero. Otherwise the total is rounded to the
                    // nearest ten, because Convert.ToInt64 rounds a decimal to the nearest integer
                    // with ties going to the even value. For example, 123456.78 becomes 12345.678,
                    // then 12346, then 123460, while 123445 becomes 12344.5, then 12344, then
                    // 123440.
                    if (row.TotalIncomeAfterDeductibleAmountUnderChapterV1A<0)
                        row.TotalIncomeAfterDeductibleAmountUnderChapterV1A = 0;
                    else row.TotalIncomeAfterDeductibleAmountUnderChapterV1A = Convert.ToInt64(row.TotalIncomeAfterDeductibleAmountUnderChapterV1A/10) * 10;
                    objdtForm16.AddForm16Row(row);
                }
                // Both tables are appended even when the summary table had no rows, so every
                // non-blank ID adds exactly two entries and the pairing stays intact.
                rptTableList.Add(objdtForm16);
                rptTableList.Add(objdtEmployeeITExemption);
            }
            return rptTableList;

        }
    }
}
