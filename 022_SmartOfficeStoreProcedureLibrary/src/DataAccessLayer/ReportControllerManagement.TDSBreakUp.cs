/*
 * Builds a per-employee income-tax (TDS) breakup report for one financial year and returns it as a
 * DataSet. For each id in a comma-separated list it loads the employee, runs the year's IT
 * computation through RepotManagement.EmployeeITcomputationReport and EmployeeITcomputation_Click,
 * and reads the returned tables to fill one Summary row. It also runs three direct SQL reads: last
 * payroll month, monthly rent paid with landlord details, and monthly tax deducted. Under the old
 * regime, each deduction item also goes into one of two detail tables, Section80C or Chapter6A.
 * The result holds Summary, Section80C and Chapter6A, in that order.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using SmartOfficeStoreProcedureLibrary.Models;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// EmployeeIds must be non-null, because it is split without a check; FinancialYear selects
        /// both the date window and the computation year.
        /// </summary>
        public DataSet TDSBreakUpReport_EmployeeITComputation(string EmployeeIds, int FinancialYear)
        {

            DataSet DSReturn = new DataSet();
            // These bounds clamp the employment dates, feed the IT computation call and bound the
            // rent-paid and tax-deducted queries.
            var StartDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear);
            var EndDate = CommonFunction.GetFinancialYearEndDate_DateTimeByYear(FinancialYear);
            // Never reassigned, so every employee's computation is requested with the same false
            // flag.
            bool CalculateRebate = false;
            // These columns are added without a type, so they default to string and every decimal,
            // int or DateTime assigned below is stored as text.
            DataTable dtSummary = new DataTable("Summary");
            dtSummary.Columns.Add("EmployeeId");
            dtSummary.Columns.Add("SerialNumber");
            dtSummary.Columns.Add("EmployeCode");
            dtSummary.Columns.Add("EmployeeName");
            dtSummary.Columns.Add("TaxRegime");
            dtSummary.Columns.Add("PANNo");
            dtSummary.Columns.Add("PANStatus");
            dtSummary.Columns.Add("Gender");
            dtSummary.Columns.Add("Status");
            dtSummary.Columns.Add("DOR");
            dtSummary.Columns.Add("DOB");
            dtSummary.Columns.Add("EmploymentFromDate");
            dtSummary.Columns.Add("EmploymentToDate");
            dtSummary.Columns.Add("SalaryHeadName");
            dtSummary.Columns.Add("SalaryHeadAmount");
            dtSummary.Columns.Add("TotalGrossIncome");
            dtSummary.Columns.Add("HRAExemption");
            dtSummary.Columns.Add("OtherSection10Exemption");
            dtSummary.Columns.Add("TotalSection10ExemptionAmount");
            dtSummary.Columns.Add("TotalPreviousEmployerIncome");
            dtSummary.Columns.Add("TotalGrossIncomeWithPreviousEmployerIncome");
            dtSummary.Columns.Add("TotalPTDeduction");
            dtSummary.Columns.Add("GrossAfterPTDeduction");
            dtSummary.Columns.Add("OtherIncome");
            dtSummary.Columns.Add("IncomeChargableUnderHouseProperty");
            dtSummary.Columns.Add("GrossAfterSection24");
            dtSummary.Columns.Add("Chapter6ADeductionName");
            dtSummary.Columns.Add("Chapter6ADeductionAmount");
            dtSummary.Columns.Add("TotalChapter6AAmount");
            dtSummary.Columns.Add("StanderedDeductionAmount");
            dtSummary.Columns.Add("TotalTaxableIncome");
            dtSummary.Columns.Add("TotalPreviousEmploymentTax");

            dtSummary.Columns.Add("TotalRawTaxBeforeRebate");
            dtSummary.Columns.Add("TotalRawTaxAfterRebate");
            dtSummary.Columns.Add("Surcharge");
            dtSummary.Columns.Add("EducationCess");
            dtSummary.Columns.Add("TotalTaxToBePaid");


            dtSummary.Columns.Add("TaxPaidTillDateRawTax");
            dtSummary.Columns.Add("TaxPaidTillDateEduCess");
            dtSummary.Columns.Add("TaxPaidTillDateSurCharge");
            dtSummary.Columns.Add("TotalTaxDeductedAsOf");
            dtSummary.Columns.Add("TaxDeductedMonth");
            dtSummary.Columns.Add("TaxDeductedAmount");
            dtSummary.Columns.Add("TotalTaxRefundableAmount");
            dtSummary.Columns.Add("PendingTaxAmount");
            dtSummary.Columns.Add("MonthsRemaining");
            dtSummary.Columns.Add("TaxPerMonth");
            dtSummary.Columns.Add("RebateAmount");
            dtSummary.Columns.Add("TotalRentPaidAmount");
            dtSummary.Columns.Add("IsPaidRentMoreThanoneLakh");
            dtSummary.Columns.Add("CountOfPANLandLord");
            dtSummary.Columns.Add("LandLord1PANNo");
            dtSummary.Columns.Add("LandLord1Name");
            dtSummary.Columns.Add("LandLord2PANNo");
            dtSummary.Columns.Add("LandLord2Name");
            dtSummary.Columns.Add("LandLord3PANNo");
            dtSummary.Columns.Add("LandLord3Name");
            dtSummary.Columns.Add("LandLord4PANNo");
            dtSummary.Columns.Add("LandLord4Name");

            // The detail tables are typed and get one row per contributing deduction item, tagged
            // with the employee code and name rather than the id.
            DataTable dtSection80C = new DataTable("Section80C");
            dtSection80C.Columns.Add("EmployeCode", typeof(string));
            dtSection80C.Columns.Add("EmployeeName", typeof(string));
            dtSection80C.Columns.Add("SectionName", typeof(string));
            dtSection80C.Columns.Add("DeducitibleAmount", typeof(decimal));

            DataTable dtChapter6A = new DataTable("Chapter6A");
            dtChapter6A.Columns.Add("EmployeCode", typeof(string));
            dtChapter6A.Columns.Add("EmployeeName", typeof(string));
            dtChapter6A.Columns.Add("SectionName", typeof(string));
            dtChapter6A.Columns.Add("DeducitibleAmount", typeof(decimal));
            dtChapter6A.Columns.Add("ExemptionName", typeof(string));

            DataTable dtSection10 = new DataTable("Section10");
            dtSection10.Columns.Add("EmployeCode", typeof(string));
            dtSection10.Columns.Add("EmployeeName", typeof(string));
            dtSection10.Columns.Add("SectionName", typeof(string));
            dtSection10.Columns.Add("DeducitibleAmount", typeof(decimal));



            // Counts only the non-blank ids, so the serial numbers stay contiguous; for "5, ,7"
            // the rows get serials 1 and 2.
            int SerialNumber = 0;
            // Each piece is parsed with Convert.ToInt32 below, so a non-numeric id throws and
            // stops the whole report.
            foreach (string Emp in EmployeeIds.Split(','))
            {
                if (string.IsNullOrWhiteSpace(Emp))
                    continue;

                SerialNumber++;
                DataRow dr = dtSummary.NewRow();


                // New manager instances are created per employee, all sharing this instance's
                // tenant context and session user.
                var reportMangement = new RepotManagement(_tenantDbContext, objSessionSystemUser);
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Models.Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(Emp), "");

                // The regime decides the TaxRegime text and whether the 80C and Chapter VI-A lists
                // are built at all.
                bool IsOptedForNewRegime = objEmployeeManagement.IsOptedForNewRegime(Convert.ToInt32(Emp), FinancialYear);


                // Starts from joining and leaving dates, then narrows them to the financial year
                // in the checks below.
                var EmployementFromDate = objEmployee.DOJ;
                var EmployementToDate = objEmployee.DOR;



                // An earlier salary-calculation start date takes precedence over the joining date.
                if (objEmployee.SalaryCalculateFrom < objEmployee.DOJ)
                    EmployementFromDate = objEmployee.SalaryCalculateFrom;

                // Clamps the start to the financial year's first day, so someone who joined years
                // earlier shows the year start.
                if (EmployementFromDate < StartDate)
                    EmployementFromDate = StartDate;

                // A leaving date past the year end is replaced by a date built from the end date's
                // year and month with day 31.
                if (EmployementToDate > EndDate)
                    EmployementToDate = Convert.ToDateTime(EndDate.ToString("yyyy-MM") + "-31");




                // Every later figure comes from this DataSet: tables 8 and 9 are read directly
                // here, and the whole set is passed to EmployeeITcomputation_Click.
                DataSet objDataSet = reportMangement.EmployeeITcomputationReport(Emp.ToString(), objEmployee.SalaryStructureId, StartDate, EndDate, FinancialYear, true);

                DataTable dtExemption = objDataSet.Tables[8];
                DataTable dtQuali = objDataSet.Tables[9];

                ReportControllerManagement ReportControllerManagement = new ReportControllerManagement(_tenantDbContext, objSessionSystemUser);
                // The list it returns is read by position: 0 is the computation row, 1 the pay
                // items, 3 other exemptions, 4 previous employment, 5 the Chapter VI-A total, 7
                // HRA, 8 other income and 9 house property.
                List<DataTable> dtReturn = ReportControllerManagement.EmployeeITcomputation_Click(objDataSet, StartDate, EndDate, objEmployee, CalculateRebate, FinancialYear.ToString());

                string ProItems = "";
                string ProAmount = "";
                decimal TotalGrossIncome = 0;

                // Builds the gross salary from per-item yearly totals, keeping the item names and
                // amounts in two parallel newline-separated strings.
                foreach (DataRow item in dtReturn[1].Rows)
                {
                    string Item = item["PayItems"].ToString();
                    // Adds the twelve monthly columns from April to March, treating DBNull as
                    // zero; for example, an item paying 10000 in each month totals 120000.
                    decimal Amount = (item["AprMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["AprMonthEarnings"])) +
                    (item["MayMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["MayMonthEarnings"])) +
                    (item["JunMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["JunMonthEarnings"])) +
                    (item["JulMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["JulMonthEarnings"])) +
                    (item["AugMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["AugMonthEarnings"])) +
                    (item["SepMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["SepMonthEarnings"])) +
                    (item["OctMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["OctMonthEarnings"])) +
                    (item["NovMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["NovMonthEarnings"])) +
                    (item["DecMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["DecMonthEarnings"])) +
                    (item["JanMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["JanMonthEarnings"])) +
                    (item["FebMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["FebMonthEarnings"])) +
                    (item["MarMonthEarnings"] == DBNull.Value ? 0 : Convert.ToDecimal(item["MarMonthEarnings"])); ;
                    // Items whose yearly total is zero or negative are left out of both the list
                    // and TotalGrossIncome, so the nth name line always matches the nth amount
                    // line.
                    if (Amount > 0)
                    {
                        TotalGrossIncome = TotalGrossIncome + Amount;
                        ProItems = ProItems + Item + System.Environment.NewLine; ;
                        ProAmount = ProAmount + Amount.ToString() + System.Environment.NewLine;
                    }
                }
                dr["SalaryHeadName"] = ProItems;
                dr["SalaryHeadAmount"] = ProAmount;

                // HRA exemption and the other section 10 exemptions are summed separately and then
                // combined into the section 10 total.
                decimal TotalHRAExemption = 0;
                foreach (DataRow item in dtReturn[7].Rows)
                {
                    TotalHRAExemption = TotalHRAExemption + (item["HRAExemption"] == DBNull.Value ? 0 : Convert.ToDecimal(item["HRAExemption"]));
                }
                decimal TotalOtherSection10Exemption = 0;
                foreach (DataRow item in dtReturn[3].Rows)
                {
                    TotalOtherSection10Exemption = TotalOtherSection10Exemption + (item["ExemptionAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["ExemptionAmount"]));
                }
                decimal TotalSection10Exemption = TotalHRAExemption + TotalOtherSection10Exemption;

                // Income from previous employment comes from table 4 and is reported on its own;
                // the combined gross figure is read from the computation row.
                decimal TotalPreviousEmployerIncome = 0;
                foreach (DataRow item in dtReturn[4].Rows)
                {
                    TotalPreviousEmployerIncome = TotalPreviousEmployerIncome + (item["TotalIncomePreviousEmployment"] == DBNull.Value ? 0 : Convert.ToDecimal(item["TotalIncomePreviousEmployment"]));
                }

                // Other income and house-property amounts are plain column sums, with DBNull
                // counted as zero.
                decimal OtherIncome = 0;
                foreach (DataRow item in dtReturn[8].Rows)
                {
                    OtherIncome = OtherIncome + (item["OtherIncomeAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["OtherIncomeAmount"]));
                }
                decimal IncomeChargableUnderHouseProperty = 0;
                foreach (DataRow item in dtReturn[9].Rows)
                {
                    IncomeChargableUnderHouseProperty = IncomeChargableUnderHouseProperty + (item["QualifyingAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["QualifyingAmount"]));
                }

                // The Chapter VI-A total is taken from the first row only, and is 0 when the table
                // is empty.
                decimal Section6AAmount = dtReturn[5].Rows.Count == 0 ? 0 : Convert.ToDecimal(dtReturn[5].Rows[0]["TotalExemptedAmount"]);

                Payroll.EmployeeITcomputationsheetDataTable dtIncometax = new Payroll.EmployeeITcomputationsheetDataTable();
                foreach (DataRow dritaxRow in dtReturn[0].Rows)
                {
                    dtIncometax.ImportRow(dritaxRow);
                }

                // Stays 0 when there is no computation row; otherwise it is the combined gross
                // minus employment tax, for example 600000 - 2500 = 597500.
                decimal GrossAfterPTDeduction = 0;
                if (dtReturn[0].Rows.Count > 0)
                    GrossAfterPTDeduction = Convert.ToDecimal(dtReturn[0].Rows[0]["IncomeAfterExemptionDLessEPlusF"]) - Convert.ToDecimal(dtReturn[0].Rows[0]["TotalEmploymentTax"]);

                dr["EmployeeId"] = objEmployee.EmployeeId;
                dr["EmployeCode"] = objEmployee.EmployeeCode;
                dr["EmployeeName"] = objEmployee.EmployeeName;
                // Shows the regime as text built from the boolean looked up earlier.
                dr["TaxRegime"] = IsOptedForNewRegime ? "New Tax Regime" : "Old Tax Regime";
                dr["PANNo"] = objEmployee.PANNo;
                dr["PANStatus"] = objEmployee.PanStatus;
                dr["Gender"] = objEmployee.Gender;
                dr["Status"] = objEmployee.Status;
                dr["DOR"] = objEmployee.DOR;
                dr["DOB"] = objEmployee.DOB;


                dr["SerialNumber"] = SerialNumber;
                dr["EmploymentFromDate"] = EmployementFromDate.ToString("dd-MMM-yyyy");
                dr["EmploymentToDate"] = EmployementToDate.ToString("dd-MMM-yyyy");
                dr["TotalGrossIncome"] = TotalGrossIncome;
                dr["HRAExemption"] = TotalHRAExemption;
                dr["OtherSection10Exemption"] = TotalOtherSection10Exemption;
                dr["TotalSection10ExemptionAmount"] = TotalSection10Exemption;
                dr["TotalPreviousEmployerIncome"] = TotalPreviousEmployerIncome;
                // These values are copied as text from the single computation row, with "0" used
                // when that row is missing.
                dr["TotalGrossIncomeWithPreviousEmployerIncome"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["IncomeAfterExemptionDLessEPlusF"].ToString();
                dr["TotalPTDeduction"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["TotalEmploymentTax"].ToString();
                dr["GrossAfterPTDeduction"] = GrossAfterPTDeduction;
                dr["OtherIncome"] = OtherIncome;
                dr["IncomeChargableUnderHouseProperty"] = IncomeChargableUnderHouseProperty;
                dr["GrossAfterSection24"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["IncomeAfterIPlusJ"].ToString();
                dr["TotalChapter6AAmount"] = Section6AAmount;
                dr["StanderedDeductionAmount"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["StanderedDeductionAmount"].ToString();
                dr["TotalTaxableIncome"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["TaxableIncome"].ToString();

                // The previous employer's raw tax, surcharge and cess are read separately so that
                // each one can be added to the matching tax-paid component below.
                decimal CalculatedRawTaxPreviousEmployment = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxPaidTillDateRawTaxPreviousEmployment"]));
                decimal CalculatedSurChargePreviousEmployment = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxPaidTillDateSurChargePreEmployment"]));
                decimal CalculatedEduCessPreviousEmployment = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxPaidTillDateEduCessPreEmployment"]));
                decimal TotalTaxPreviousEmployment = CalculatedRawTaxPreviousEmployment + CalculatedSurChargePreviousEmployment + CalculatedEduCessPreviousEmployment;

                // TaxToBePaid is the annual liability; the tax-paid figures below each include the
                // previous employer's share.
                decimal TaxToBePaid = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxToBePaid"]));
                decimal TaxPaidTillDateRawTax = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxPaidTillDateRawTax"])) + CalculatedRawTaxPreviousEmployment;
                decimal TaxPaidTillDateEduCess = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxPaidTillDateEduCess"])) + CalculatedEduCessPreviousEmployment;
                decimal TaxPaidTillDateSurCharge = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxPaidTillDateSurCharge"])) + CalculatedSurChargePreviousEmployment;
                decimal TaxToBePaidRawTax = Convert.ToDecimal((dtReturn[0].Rows.Count == 0 ? 0 : dtReturn[0].Rows[0]["TaxToBePaidRawTax"])) + CalculatedRawTaxPreviousEmployment;
                // Total tax paid so far is the sum of raw tax, cess and surcharge, each already
                // including the previous employment; for example 20000 + 800 + 0 = 20800.
                decimal totalPaidTax = TaxPaidTillDateRawTax + TaxPaidTillDateEduCess + TaxPaidTillDateSurCharge;
                dr["TotalRawTaxBeforeRebate"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["CalculatedRawTax"].ToString();
                // The after-rebate raw tax also has the previous employer's raw tax added; the
                // before-rebate figure is copied unchanged.
                dr["TotalRawTaxAfterRebate"] = TaxToBePaidRawTax.ToString();
                dr["Surcharge"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["TaxToBePaidSurcharge"].ToString();
                dr["EducationCess"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["TaxToBePaidEduCess"].ToString();
                dr["TotalTaxToBePaid"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["TaxToBePaid"].ToString();
                dr["TotalTaxRefundableAmount"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["TotalTaxRefundableAmount"].ToString();

                dr["RebateAmount"] = dtReturn[0].Rows.Count == 0 ? "0" : dtReturn[0].Rows[0]["RebateAmount"].ToString();
                dr["TaxPaidTillDateRawTax"] = TaxPaidTillDateRawTax.ToString();
                dr["TaxPaidTillDateEduCess"] = TaxPaidTillDateEduCess.ToString();
                dr["TaxPaidTillDateSurCharge"] = TaxPaidTillDateSurCharge.ToString();
                dr["TotalTaxDeductedAsOf"] = totalPaidTax.ToString();
                dr["TotalPreviousEmploymentTax"] = TotalTaxPreviousEmployment.ToString();

                int MonthsRemaining = 0;

                // Finds the latest payroll month processed for this employee, which is the
                // starting point for counting the months left.
                string sqlGetLastHrGateMonth = "select top 1 PayrollMonth from PRoll_EmployeeNetEarnings where employeeid=" + Convert.ToInt32(Emp) + " order by PayrollMonth desc";
                var dtn = SmartOfficePayroll_ExecuteScalarDateTime(sqlGetLastHrGateMonth, "");
                // A result in year 3000 is replaced by the year end, so the month count runs from
                // the end date to itself.
                if (dtn.Year == 3000)
                    dtn = EndDate;
                // The month count between the last processed payroll month and the year end, as
                // computed by CommonFunction.DateDiff_int, becomes MonthsRemaining.
                MonthsRemaining = CommonFunction.DateDiff_int(DateInterval.Month, dtn, EndDate);

                decimal TaxPerMonth = 0;
                // The pending amount is liability minus tax paid, so it is negative when more has
                // been deducted than is due.
                decimal PendingTaxAmount = TaxToBePaid - totalPaidTax;
                // Caps the count at 12; when it is below 1, TaxPerMonth stays 0 and no division
                // happens.
                if (MonthsRemaining > 12)
                    MonthsRemaining = 12;
                // Convert.ToInt64 rounds the double to the nearest whole number; for example, a
                // pending 29200 over 4 months gives 7300, and 10000 over 3 gives 3333.
                if (MonthsRemaining >= 1)
                    TaxPerMonth = Convert.ToInt64(Convert.ToDouble(PendingTaxAmount) / Convert.ToDouble(MonthsRemaining));

                dr["MonthsRemaining"] = MonthsRemaining.ToString();
                dr["PendingTaxAmount"] = PendingTaxAmount.ToString();
                dr["TaxPerMonth"] = TaxPerMonth.ToString();


                // Totals the positive rent entries recorded for the financial year.
                decimal TotalRentAmountPaid = 0;
                DataTable dtRentPaid = new DataTable();
                string sql = "SELECT     * from Proll_EmployeeMonthlyRentPaid  where EmployeeId in(" + Convert.ToInt32(Emp) + ") and RentPaidMonth between #" + StartDate.Date.ToString("yyyy-MM-dd") + "# and #" + EndDate.Date.ToString("yyyy-MM-dd") + "# and RentPaidAmount>0  ";
                SmartOfficePayroll_FillDataTable(sql, "", dtRentPaid, "");
                foreach (DataRow item in dtRentPaid.Rows)
                {
                    TotalRentAmountPaid = TotalRentAmountPaid + (item["RentPaidAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["RentPaidAmount"]));
                }
                dr["TotalRentPaidamount"] = TotalRentAmountPaid;

                // The flag is written only when the total is over 100000; otherwise the column is
                // left null, not set to "no".
                if (TotalRentAmountPaid > 100000)
                    dr["IsPaidRentMoreThanoneLakh"] = "yes";

                DataView v = new DataView(dtRentPaid);
                // Distinct (PAN, name) pairs, so one PAN recorded with two different names yields
                // two rows and is counted twice.
                DataTable dtLandLordDetails = v.ToTable(true, "LanlordPANNumber", "LanlordName");
                // Slot counter for the LandLordN columns, starting at LandLord1.
                int rentPAN = 1;
                foreach (DataRow item in dtLandLordDetails.Rows)
                {
                    string LanlordPANNumber = (item["LanlordPANNumber"] == DBNull.Value ? "" : Convert.ToString(item["LanlordPANNumber"]));
                    string LanlordName = (item["LanlordName"] == DBNull.Value ? "" : Convert.ToString(item["LanlordName"]));
                    // Landlords without a PAN are skipped and do not use up a slot. The columns
                    // only go up to LandLord4, so a fifth distinct PAN is counted but its details
                    // are not written.
                    if (!string.IsNullOrWhiteSpace(LanlordPANNumber))
                    {

                        if (dtSummary.Columns.Contains(string.Format("LandLord{0}PANNo", rentPAN)))
                        {
                            dr[string.Format("LandLord{0}PANNo", rentPAN)] = LanlordPANNumber;
                            dr[string.Format("LandLord{0}Name", rentPAN)] = LanlordName;
                        }
                        rentPAN++;
                    }
                }
                // rentPAN starts at 1 and is incremented after each landlord with a PAN, so the count
                // is rentPAN - 1.
                dr["CountOfPANLandLord"] = rentPAN - 1;

                // Both regimes write these two strings, but under the new regime they stay empty.
                string ExemptionName = "";
                string ExemptionAmount = "";
                if (!IsOptedForNewRegime)
                {

                    // Selects this employee's 80C-group items: names starting "80C - ", PF
                    // Deduction and the 80CCC pension item.
                    DataRow[] Rows = dtExemption.Select("EmployeeId=" + Emp + " and (ExemptionName like '80C - %' or ExemptionName='PF Deduction' or ExemptionName='80CCC - Contribution to Pension Fund')");
                    decimal MaxExemptionLimit = 0;
                    if (dtExemption.Rows.Count > 0)
                        MaxExemptionLimit = Convert.ToDecimal(dtExemption.Rows[0]["MaxExemptionLimit"]);
                    foreach (DataRow item in Rows)
                    {
                        decimal ExamptionAmount = item["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["DeductibleAmount"]);
                        decimal ActualAmount = item["ActualAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["ActualAmount"]);
                        // When the deductible amount is zero or null, the actual amount is used
                        // instead; for example, deductible 0 and actual 15000 lists 15000.
                        if (ExamptionAmount == 0)
                            ExamptionAmount = ActualAmount;
                        // Only positive amounts are listed; each is appended to the shared name
                        // and amount strings and also added as a Section80C row.
                        if (ExamptionAmount > 0)
                        {
                            ExemptionName = ExemptionName + item["ExemptionName"].ToString() + System.Environment.NewLine; ;
                            ExemptionAmount = ExemptionAmount + ExamptionAmount.ToString() + System.Environment.NewLine;
                            dtSection80C.Rows.Add(objEmployee.EmployeeCode, objEmployee.EmployeeName, item["ExemptionName"].ToString(), ExamptionAmount);
                        }
                    }





                    // This filter is the exact complement of the 80C-group filter above, so every
                    // item lands in exactly one of the two lists.
                    DataRow[] RowsNot = dtExemption.Select("EmployeeId=" + Emp + " and not (ExemptionName like '80C - %' or ExemptionName='PF Deduction' or ExemptionName='80CCC - Contribution to Pension Fund')");
                    if (RowsNot.Length > 0)
                    {

                        // Copies the non-80C items into their own table so they can be grouped by
                        // distinct ExemptionCategory.
                        DataTable dtExe = RowsNot.CopyToDataTable();
                        DataView v2 = new DataView(dtExe);
                        DataTable dtExemptionCtagory = v2.ToTable(true, "ExemptionCategory");

                        foreach (DataRow item in dtExemptionCtagory.Rows)
                        {
                            string ExemptionCtagory = item["ExemptionCategory"].ToString();

                            // Doubling single quotes keeps a category name that contains an
                            // apostrophe from breaking the filter expression.
                            DataRow[] RowNotExc = dtExe.Select("ExemptionCategory='" + ExemptionCtagory.Replace("'", "''") + "'");

                            decimal MaxExceptionLimitNotSec80C = 0;
                            if (RowNotExc.Length > 0)
                                MaxExceptionLimitNotSec80C = Convert.ToDecimal(RowNotExc[0]["MaxExemptionLimit"]);

                            foreach (DataRow itemAmt in RowNotExc)
                            {
                                // Unlike the 80C group, there is no fallback to the actual amount
                                // here, so an item with a zero deductible amount is left out.
                                decimal ExamptionAmount = itemAmt["DeductibleAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(itemAmt["DeductibleAmount"]);


                                string ExcepName = itemAmt["ExemptionName"].ToString();
                                if (ExamptionAmount > 0)
                                {
                                    ExemptionName = ExemptionName + ExcepName + System.Environment.NewLine; ;
                                    ExemptionAmount = ExemptionAmount + ExamptionAmount.ToString() + System.Environment.NewLine;
                                    // The item name is written to both SectionName and
                                    // ExemptionName, and items come out grouped by category after
                                    // every 80C-group item.
                                    dtChapter6A.Rows.Add(objEmployee.EmployeeCode, objEmployee.EmployeeName, itemAmt["ExemptionName"].ToString(), ExamptionAmount, ExcepName);
                                }


                            }

                        }

                    }





                }
                // Holds the 80C-group lines followed by the other items, with the amounts in the
                // same order on matching lines.
                dr["Chapter6ADeductionName"] = ExemptionName;
                dr["Chapter6ADeductionAmount"] = ExemptionAmount;

                // Reads every recorded tax deduction for this employee whose salary month falls
                // within the financial year.
                sql = "select TotalTaxDeducted,SalaryMonthYear from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + Convert.ToInt32(Emp) + " and SalaryMonthYear between '" + StartDate.ToString("yyy-MM-dd") + "' and '" + EndDate.ToString("yyy-MM-dd") + "'";
                DataTable dtTDSTillNow = SmartOfficePayroll_ReturnDataTable(sql, "");
                string TDSMonthTaxDeducted = "";
                string TDSAmountTaxDeducted = "";
                foreach (DataRow item in dtTDSTillNow.Rows)
                {

                    // Month labels and amounts go into parallel newline-separated strings, in the
                    // order the query returns the rows.
                    TDSMonthTaxDeducted = TDSMonthTaxDeducted + Convert.ToDateTime(item["SalaryMonthYear"]).ToString("MMM-yyyy") + System.Environment.NewLine; ;
                    TDSAmountTaxDeducted = TDSAmountTaxDeducted + item["TotalTaxDeducted"].ToString() + System.Environment.NewLine;

                }
                dr["TaxDeductedMonth"] = TDSMonthTaxDeducted;
                dr["TaxDeductedAmount"] = TDSAmountTaxDeducted;
                // The row is added only after all sections are filled; an exception for any
                // employee ends the call with no result.
                dtSummary.Rows.Add(dr);



            }
            // Only these three tables are returned; their order is the contract for callers
            // reading the DataSet by position.
            DSReturn.Tables.Add(dtSummary);
            DSReturn.Tables.Add(dtSection80C);
            DSReturn.Tables.Add(dtChapter6A);
            return DSReturn;


        }
    }
}
