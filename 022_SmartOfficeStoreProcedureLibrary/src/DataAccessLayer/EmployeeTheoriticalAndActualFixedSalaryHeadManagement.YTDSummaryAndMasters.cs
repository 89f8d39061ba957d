/*
 * Builds an employee's year-to-date payslip summary and loads master lists for payroll screens.
 * GetEmployeeYTDSummary reads earning and deduction rows for one financial year into DataTables.
 * It adds statutory deduction rows for each published month and an advance-recovery row for every
 * month. It then pivots the rows into one record per head name, with twelve month slots and a
 * total. GetEmployeeYTDSummaryMonthly turns that result around into one entry per month plus
 * yearly totals. The other methods build filtered employee-id lists, matching counts and a DataSet
 * of salary-head, additional-earning, loan and advance masters.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using EmployeeYTDSummary = SmartOfficeStoreProcedureLibrary.Models.EmployeeYTDSummary;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns one EmployeeYTDSummary per distinct earning head name, then one per distinct
        /// deduction head name. Each carries Month1 to Month12 amounts and their sum. Rows come
        /// only from months that the joins and month checks below treat as published, except the
        /// advance rows, which are added for every month.
        /// </summary>
        public List<EmployeeYTDSummary> GetEmployeeYTDSummary(int EmployeeId, int FinancialYear)
        {
            List<EmployeeYTDSummary> resultList = new List<EmployeeYTDSummary>();
            OpenConnection();
            // The financial-year bounds come back from CommonFunction and are converted here.
            // Convert.ToDateTime throws if the value cannot be parsed as a date.
            DateTime fyBeginDate = Convert.ToDateTime(CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear));
            DateTime fyEndDate = Convert.ToDateTime(CommonFunction.GetFinancialYearEndDateByYear(FinancialYear));

            // The second monthly loop needs its own copies of the bounds, because the first loop
            // advances fyBeginDate until it passes fyEndDate.
            DateTime fyBeginDate_DataGenerating = fyBeginDate;
            DateTime fyEndDateD_DataGenerating = fyEndDate;

            // The inner join to proll_Month with IsPublishPayslip=1 keeps only months whose
            // payslip is published. Dates are written as #yyyy-MM-dd# literals, and the employee
            // id is concatenated straight into the text.
            string Query = "SELECT SalaryHeadName, PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId,SalaryHeadAmount,SalaryMonthYear    " +
                    " FROM PRoll_EmployeeActualEarningSalaryHeads INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualEarningSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId inner join proll_Month on PRoll_EmployeeActualEarningSalaryHeads.SalaryMonthYear=proll_Month.PayrollMonth " +
                    "  where IsPublishPayslip=1 and EmployeeId="+ EmployeeId.ToString() + " and SalaryMonthYear between #" + fyBeginDate.ToString("yyyy-MM-dd") + "# and #" + fyEndDate.ToString("yyyy-MM-dd") + "#";
            DataTable dataTable_EarningHeads = new DataTable();
            SmartOfficePayroll_FillDataTable(Query, "", dataTable_EarningHeads);

            // Additional earnings are aliased to SalaryHeadName, SalaryHeadId and SalaryHeadAmount
            // so that Merge puts them into the same columns as the regular earning heads.
            Query = "SELECT     AdditionalEarningName as SalaryHeadName,PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId as SalaryHeadId, Amount as SalaryHeadAmount, SalaryMonthYear " +
                   "FROM         PRoll_ActualEmployeeAdditionalEarning INNER JOIN   PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId  inner join proll_Month on PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear=proll_Month.PayrollMonth where IsPublishPayslip=1 and EmployeeId="+ EmployeeId.ToString() + " and SalaryMonthYear between #" + fyBeginDate.ToString("yyyy-MM-dd") + "# and #" + fyEndDate.ToString("yyyy-MM-dd") + "#";
            DataTable dataTable_EarningAdditional = new DataTable();
            SmartOfficePayroll_FillDataTable(Query, "", dataTable_EarningAdditional);
            // Neither table has a primary key, so Merge appends the additional-earning rows
            // instead of matching them to existing rows. Earnings and additional earnings are then
            // grouped together by name.
            dataTable_EarningHeads.Merge(dataTable_EarningAdditional);

            // Deduction heads also need IsPayInSalaryPayslip=1, so deduction heads not marked for
            // the payslip are left out. The column order here fixes the layout that the object
            // arrays added later must follow.
            Query = "SELECT SalaryHeadName, PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId,SalaryHeadAmount,SalaryMonthYear   " +
                    "FROM PRoll_EmployeeActualDeductionSalaryHeads INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId inner join proll_Month on PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear=proll_Month.PayrollMonth where IsPublishPayslip=1 and EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + fyBeginDate.ToString("yyyy-MM-dd") + "# and #" + fyEndDate.ToString("yyyy-MM-dd") + "# and IsPayInSalaryPayslip=1";
            DataTable dataTable_DeductionHeads = new DataTable();
            SmartOfficePayroll_FillDataTable(Query, "", dataTable_DeductionHeads);

            // Additional deductions are aliased to the same four columns and merged into the
            // deduction table below. This is the same approach used for additional earnings.
            Query = "SELECT     PRoll_AdditionalDeductions.AdditionalDeductionName as SalaryHeadName,PRoll_AdditionalDeductions.AdditionalDeductionId as SalaryHeadId,Amount as SalaryHeadAmount " +
                   ",SalaryMonthYear  FROM         PRoll_ActualEmployeeAdditionalDeduction INNER JOIN " +
                   " PRoll_AdditionalDeductions ON PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId inner join proll_Month on PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear=proll_Month.PayrollMonth where IsPublishPayslip=1 and EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + fyBeginDate.ToString("yyyy-MM-dd") + "# and #" + fyEndDate.ToString("yyyy-MM-dd") + "#";
            DataTable dataTable_DeductionAdditional = new DataTable();
            SmartOfficePayroll_FillDataTable(Query, "", dataTable_DeductionAdditional);
            dataTable_DeductionHeads.Merge(dataTable_DeductionAdditional);


            // Walks the financial year one month at a time from the first day of the begin month.
            // A new PRoll_MonthManagement is created for each month to check whether that month's
            // payslip is published.
            for (; fyBeginDate <= fyEndDate; fyBeginDate = fyBeginDate.AddMonths(1))
            {
                PRoll_MonthManagement month = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                Boolean IsMonthPublished = month.IsPublishPayslip(fyBeginDate.ToString("yyyy-MM-dd"));
                if (IsMonthPublished)
                {

                    // The statutory amounts are stored per employee per month. The 00:00 to 23:59
                    // window on the month's date matches a row dated that day at any time.
                    Query = "SELECT     SalaryMonthYear, SupplementaryEmployeeESIAmount,PF_EmployeePFAmount, PF_EmployeeVolPFAmount, EmployeeESIAmount,SupplementaryEmployeePFAmount,SupplementaryEmployerPFAmount,SupplementaryEmployerPensionFundPFAmount, PTAmount, GratuityDeducted, CurentMonthRawTax,CurentMonthEducationCess,TotalTaxDeducted,LWFEmployeeContri " +
                               " FROM         PRoll_ActualEmployeePF_ESI_PT_Deductions " +
                               " where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear between #" + fyBeginDate.ToString("yyyy-MM-dd") + " 00:00# and #" + fyBeginDate.ToString("yyyy-MM-dd") + " 23:59#";

                    DataTable dtMonthDetails = new DataTable();
                    SmartOfficePayroll_FillDataTable(Query, "", dtMonthDetails);
                    // Only the first row is read. A month with no stored row adds no PF, PT, ESI,
                    // TDS or LWF rows at all.
                    if (dtMonthDetails.Rows.Count > 0)
                    {
                        DataRow dtRowDetails = dtMonthDetails.Rows[0];
                        // The PF deduction combines three columns, and a DBNull in any of them
                        // counts as 0. For example, 1800 + 200 + null gives 2000.
                        decimal EmployeePFAmount = Convert.ToDecimal(dtRowDetails["PF_EmployeePFAmount"] == DBNull.Value ? 0 : dtRowDetails["PF_EmployeePFAmount"])
                            + Convert.ToDecimal(dtRowDetails["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : dtRowDetails["PF_EmployeeVolPFAmount"]) + Convert.ToDecimal(dtRowDetails["SupplementaryEmployeePFAmount"] == DBNull.Value ? 0 : dtRowDetails["SupplementaryEmployeePFAmount"]);
                        decimal PTAmount = Convert.ToDecimal(dtRowDetails["PTAmount"] == DBNull.Value ? 0 : dtRowDetails["PTAmount"]);
                        decimal EmployeeESIAmount = Convert.ToDecimal(dtRowDetails["EmployeeESIAmount"] == DBNull.Value ? 0 : dtRowDetails["EmployeeESIAmount"])
                            + Convert.ToDecimal(dtRowDetails["SupplementaryEmployeeESIAmount"] == DBNull.Value ? 0 : dtRowDetails["SupplementaryEmployeeESIAmount"]);
                        decimal TotalTaxDeducted = Convert.ToDecimal(dtRowDetails["TotalTaxDeducted"] == DBNull.Value ? 0 : dtRowDetails["TotalTaxDeducted"]);
                        decimal LWF = Convert.ToDecimal(dtRowDetails["LWFEmployeeContri"] == DBNull.Value ? 0 : dtRowDetails["LWFEmployeeContri"]);

                        // Each array must follow the deduction table's column order: name, id,
                        // amount, month. The fixed ids and names become the grouping keys later.
                        // The name "TDS " keeps its trailing space as part of that key.
                        dataTable_DeductionHeads.Rows.Add(new Object[] { "PF", 4, EmployeePFAmount, Convert.ToDateTime(dtRowDetails["SalaryMonthYear"]) });
                        dataTable_DeductionHeads.Rows.Add(new Object[] { "PT", 5, PTAmount, Convert.ToDateTime(dtRowDetails["SalaryMonthYear"]) });
                        dataTable_DeductionHeads.Rows.Add(new Object[] { "ESI", 6, EmployeeESIAmount, Convert.ToDateTime(dtRowDetails["SalaryMonthYear"]) });
                        dataTable_DeductionHeads.Rows.Add(new Object[] { "TDS ", 7, TotalTaxDeducted, Convert.ToDateTime(dtRowDetails["SalaryMonthYear"]) });
                        // Unlike PF, PT, ESI and TDS, which are added even when zero, LWF gets a
                        // row only when its amount is positive. So LWF appears in the result only
                        // if some month has a positive value.
                        if (LWF > 0) dataTable_DeductionHeads.Rows.Add(new Object[] { "LWF", 16, LWF, Convert.ToDateTime(dtRowDetails["SalaryMonthYear"]) });

                    }
                }

            }


            // This loop is not gated by payslip publication, so it covers every month of the year.
            for (; fyBeginDate_DataGenerating <= fyEndDateD_DataGenerating; fyBeginDate_DataGenerating = fyBeginDate_DataGenerating.AddMonths(1))
            {
                // An aggregate SUM with no GROUP BY returns exactly one row even when nothing
                // matches. Its value is then NULL, so the check below always passes and the month
                // gets an Advance row with 0.
                Query = @"select sum(AmountToRecover) as AmountToRecover from PRoll_EmployeeAdvancePaymentDetails   where EmployeeId="+ EmployeeId.ToString() + " and RecoverMontYear between #" + fyBeginDate_DataGenerating.ToString("yyyy-MM-dd") + " 00:00# and #" + fyBeginDate_DataGenerating.ToString("yyyy-MM-dd") + " 23:59#";

                DataTable dtMonthAdvanceRecovery = new DataTable();
                SmartOfficePayroll_FillDataTable(Query, "", dtMonthAdvanceRecovery);
                if (dtMonthAdvanceRecovery.Rows.Count > 0)
                {
                    DataRow dtRowDetails = dtMonthAdvanceRecovery.Rows[0];
                    decimal Advance = Convert.ToDecimal(dtRowDetails["AmountToRecover"] == DBNull.Value ? 0 : dtRowDetails["AmountToRecover"]);
                    dataTable_DeductionHeads.Rows.Add(new Object[] { "Advance", 10000, Advance, fyBeginDate_DataGenerating });
                }

            }

            Query = "SELECT     SalaryMonthYear, SalaryPayDays FROM PRoll_EmployeeActualPresentDays  where EmployeeId="+ EmployeeId.ToString() + " and SalaryMonthYear between #" + fyBeginDate.ToString("yyyy-MM-dd") + "# and #" + fyEndDate.ToString("yyyy-MM-dd") + "#";

            DataTable dataTable_PresentDays = new DataTable();
            SmartOfficePayroll_FillDataTable(Query, "", dataTable_PresentDays);

            // Month-slot counter shared by both pivot loops and reset for each head. Slot 1 is the
            // financial-year begin month, and each following month takes the next slot.
            int loop = 1;

            // The distinct head names define the output rows. Grouping is by name, not by id, so
            // heads from different sources with the same name are combined into one summary.
            DataTable dtBasicEarnings = dataTable_EarningHeads.DefaultView.ToTable(true, "SalaryHeadName");
            DataTable dtBasicDeductions = dataTable_DeductionHeads.DefaultView.ToTable(true, "SalaryHeadName");

            foreach (DataRow drEarning in dtBasicEarnings.Rows)
            {
                // Single quotes are doubled so that names containing an apostrophe still form a
                // valid DataTable.Select filter expression.
                DataRow[] dtRow = dataTable_EarningHeads.Select("SalaryHeadName='" + drEarning["SalaryHeadName"].ToString().Replace("'", "''") + "'");

                EmployeeYTDSummary objEmployeeYTDSummary = new EmployeeYTDSummary();
                objEmployeeYTDSummary.IsEarningComponent = true;
                // The id is taken from the first matching row. When several sources share a name,
                // the summary shows whichever id came first in the table.
                objEmployeeYTDSummary.SalaryHeadId = Convert.ToInt32(dtRow[0]["SalaryHeadId"]);
                objEmployeeYTDSummary.SalaryHeadName = Convert.ToString(dtRow[0]["SalaryHeadName"]);

                // CopyToDataTable is safe from its empty-input exception here, because every name
                // in dtBasicEarnings comes from at least one row in dataTable_EarningHeads.
                DataTable dataTable_indivualEarningHeads = dtRow.CopyToDataTable();

                // The bounds are rebuilt from FinancialYear because the earlier loop left
                // fyBeginDate past the year end. Without this the inner loop would not run.
                fyBeginDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear);
                fyEndDate = CommonFunction.GetFinancialYearEndDate_DateTime(FinancialYear);

                loop = 1;
                for (; fyBeginDate <= fyEndDate; fyBeginDate = fyBeginDate.AddMonths(1))
                {
                    // The month is matched by comparing SalaryMonthYear with the first-of-month
                    // date as text. When a head has several rows in the same month, FirstOrDefault
                    // keeps only the first, and a month with no row gives null.
                    DataRow drMonths = dataTable_indivualEarningHeads.Select("SalaryMonthYear='" + fyBeginDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    // Each slot is reset to 0 and then filled only if a row exists. Months after
                    // the twelfth match no branch and are dropped.
                    if (loop == 1)
                    {
                        objEmployeeYTDSummary.Month1TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month1TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 2)
                    {
                        objEmployeeYTDSummary.Month2TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month2TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 3)
                    {
                        objEmployeeYTDSummary.Month3TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month3TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 4)
                    {
                        objEmployeeYTDSummary.Month4TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month4TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 5)
                    {
                        objEmployeeYTDSummary.Month5TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month5TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 6)
                    {
                        objEmployeeYTDSummary.Month6TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month6TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 7)
                    {
                        objEmployeeYTDSummary.Month7TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month7TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 8)
                    {
                        objEmployeeYTDSummary.Month8TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month8TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 9)
                    {
                        objEmployeeYTDSummary.Month9TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month9TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 10)
                    {
                        objEmployeeYTDSummary.Month10TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month10TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 11)
                    {
                        objEmployeeYTDSummary.Month11TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month11TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 12)
                    {
                        objEmployeeYTDSummary.Month12TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month12TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }

                    loop++;
                }

                // The yearly total is the plain sum of the twelve slots. For example, twelve
                // months of 5000 give 60000, and a head present only in month 3 totals that
                // month's amount.
                objEmployeeYTDSummary.TotalAmount = objEmployeeYTDSummary.Month1TotalAmount +
                                            objEmployeeYTDSummary.Month2TotalAmount +
                                            objEmployeeYTDSummary.Month3TotalAmount +
                                            objEmployeeYTDSummary.Month4TotalAmount +
                                            objEmployeeYTDSummary.Month5TotalAmount +
                                            objEmployeeYTDSummary.Month6TotalAmount +
                                            objEmployeeYTDSummary.Month7TotalAmount +
                                            objEmployeeYTDSummary.Month8TotalAmount +
                                            objEmployeeYTDSummary.Month9TotalAmount +
                                            objEmployeeYTDSummary.Month10TotalAmount +
                                            objEmployeeYTDSummary.Month11TotalAmount +
                                            objEmployeeYTDSummary.Month12TotalAmount;
                resultList.Add(objEmployeeYTDSummary);

            }

            // Same pivot as for earnings, applied to deduction heads. These include the PF, PT,
            // ESI, TDS, LWF and Advance rows added above, and IsEarningComponent is set to false.
            foreach (DataRow drEarning in dtBasicDeductions.Rows)
            {
                DataRow[] dtRow = dataTable_DeductionHeads.Select("SalaryHeadName='" + drEarning["SalaryHeadName"].ToString().Replace("'", "''") + "'");

                EmployeeYTDSummary objEmployeeYTDSummary = new EmployeeYTDSummary();
                objEmployeeYTDSummary.IsEarningComponent = false;
                objEmployeeYTDSummary.SalaryHeadId = Convert.ToInt32(dtRow[0]["SalaryHeadId"]);
                objEmployeeYTDSummary.SalaryHeadName = Convert.ToString(dtRow[0]["SalaryHeadName"]);

                DataTable dataTable_indivualEarningHeads = dtRow.CopyToDataTable();

                // The deduction pivot needs the month bounds reset again, because the earning
                // pivot's last inner loop left fyBeginDate past the year end.
                fyBeginDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear);
                fyEndDate = CommonFunction.GetFinancialYearEndDate_DateTime(FinancialYear);

                loop = 1;
                for (; fyBeginDate <= fyEndDate; fyBeginDate = fyBeginDate.AddMonths(1))
                {
                    // The Advance rows were added with the raw loop date, and the statutory rows
                    // with the stored SalaryMonthYear. Both match here only when their date part
                    // equals the first-of-month text.
                    DataRow drMonths = dataTable_indivualEarningHeads.Select("SalaryMonthYear='" + fyBeginDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    if (loop == 1)
                    {
                        objEmployeeYTDSummary.Month1TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month1TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 2)
                    {
                        objEmployeeYTDSummary.Month2TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month2TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 3)
                    {
                        objEmployeeYTDSummary.Month3TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month3TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 4)
                    {
                        objEmployeeYTDSummary.Month4TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month4TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 5)
                    {
                        objEmployeeYTDSummary.Month5TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month5TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 6)
                    {
                        objEmployeeYTDSummary.Month6TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month6TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 7)
                    {
                        objEmployeeYTDSummary.Month7TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month7TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 8)
                    {
                        objEmployeeYTDSummary.Month8TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month8TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 9)
                    {
                        objEmployeeYTDSummary.Month9TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month9TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 10)
                    {
                        objEmployeeYTDSummary.Month10TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month10TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 11)
                    {
                        objEmployeeYTDSummary.Month11TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month11TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }
                    if (loop == 12)
                    {
                        objEmployeeYTDSummary.Month12TotalAmount = 0;
                        if (drMonths != null)
                            objEmployeeYTDSummary.Month12TotalAmount = Convert.ToDecimal(drMonths["SalaryHeadAmount"]);
                    }

                    loop++;
                }

                // The deduction total adds up all twelve slots. The Advance head usually
                // contributes twelve entries, many of them zero.
                objEmployeeYTDSummary.TotalAmount = objEmployeeYTDSummary.Month1TotalAmount +
                                            objEmployeeYTDSummary.Month2TotalAmount +
                                            objEmployeeYTDSummary.Month3TotalAmount +
                                            objEmployeeYTDSummary.Month4TotalAmount +
                                            objEmployeeYTDSummary.Month5TotalAmount +
                                            objEmployeeYTDSummary.Month6TotalAmount +
                                            objEmployeeYTDSummary.Month7TotalAmount +
                                            objEmployeeYTDSummary.Month8TotalAmount +
                                            objEmployeeYTDSummary.Month9TotalAmount +
                                            objEmployeeYTDSummary.Month10TotalAmount +
                                            objEmployeeYTDSummary.Month11TotalAmount +
                                            objEmployeeYTDSummary.Month12TotalAmount;
                resultList.Add(objEmployeeYTDSummary);

            }

            return resultList;

        }

        /// <summary>
        /// Calls GetEmployeeYTDSummary once and reshapes the per-head summaries into twelve
        /// per-month lists. It also builds one yearly-total entry per head.
        /// </summary>
        public EmployeeAnnualearningDetailsDetails GetEmployeeYTDSummaryMonthly(int EmployeeId, int FinancialYear)
        {
            EmployeeAnnualearningDetailsDetails dataDetails = new EmployeeAnnualearningDetailsDetails();

            List<EmployeeYTDSummaryDetails> lst = new List<EmployeeYTDSummaryDetails>();

            List<TotalYearlyEarningDeduction> totalYearlyEarningDeductionsList = new List<TotalYearlyEarningDeduction>();
            List<EmployeeYTDSummary> list = GetEmployeeYTDSummary(EmployeeId, FinancialYear);

            // Each iteration i corresponds to month slot i of every summary. In this output, slot
            // 1 is always treated as month 4 of FinancialYear.
            for (int i = 1; i <= 12; i++)
            {
                List<EmployeeYTDSummaryMonthly> lstMonthlySummary = new List<EmployeeYTDSummaryMonthly>();
                EmployeeYTDSummaryDetails detailsMonthly = new EmployeeYTDSummaryDetails();
                // Builds the label from the year and an unpadded month number. For year Y, i=1
                // gives Y-4-01 and i=9 gives Y-12-01. From i=10 it gives months 1 to 3 of Y+1, so
                // i=12 gives (Y+1)-3-01.
                if (i <= 9)
                    detailsMonthly.SalaryMonthYear= FinancialYear.ToString() + "-" + (i+3).ToString() + "-01";
                else
                    detailsMonthly.SalaryMonthYear = (FinancialYear+1).ToString() + "-" + (i -9).ToString() + "-01";

                foreach (EmployeeYTDSummary item in list)
                {
                    // A new object is created for each head on each pass. Only the branch matching
                    // i fills it, so each month list gets exactly one entry per head, in the same
                    // order as the summary list.
                    EmployeeYTDSummaryMonthly temp = new EmployeeYTDSummaryMonthly();
                    if (i == 1)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month1TotalAmount;
                        lstMonthlySummary.Add(temp);
                        // Yearly totals are collected only while i is 1. This gives one
                        // TotalYearlyEarningDeduction per head rather than twelve copies.
                        TotalYearlyEarningDeduction CompanyPolicyMeasures = new TotalYearlyEarningDeduction();
                        CompanyPolicyMeasures.SalaryHeadId = item.SalaryHeadId;
                        CompanyPolicyMeasures.SalaryHeadName =item.SalaryHeadName;
                        CompanyPolicyMeasures.TotalAmount =item.TotalAmount;
                        CompanyPolicyMeasures.IsEarningComponent = item.IsEarningComponent;
                        totalYearlyEarningDeductionsList.Add(CompanyPolicyMeasures);
                    }
                    if (i == 2)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month2TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 3)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month3TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 4)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month4TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 5)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month5TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 6)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month6TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 7)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month7TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 8)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month8TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 9)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month9TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 10)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month10TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 11)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month11TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                    if (i == 12)
                    {
                        temp.SalaryHeadName = item.SalaryHeadName;
                        temp.SalaryHeadId = item.SalaryHeadId;
                        temp.IsEarningComponent = item.IsEarningComponent;
                        temp.SalaryHeadAmount = item.Month12TotalAmount;
                        lstMonthlySummary.Add(temp);
                    }
                }
                // The month list is attached only after every head has been added for month i. An
                // empty summary list still produces twelve month labels with empty lists.
                detailsMonthly.EmployeeYTDSummaryMonthlyList = lstMonthlySummary;
                lst.Add(detailsMonthly);
            }

            dataDetails.EmployeeYTDSummaryDetailsList = lst;
            dataDetails.TotalYearlyEarningDeductionList = totalYearlyEarningDeductionsList;

            return dataDetails;
        }

        /// <summary>
        /// Returns the ids of active employees on the given salary structure whose DOR is on or
        /// after PayrollMonth. Each employee must also have at least one earning head with a
        /// non-negative amount in SalaryMonthYear. SalaryStructureId, PayrollMonth and
        /// FilterExpression are inserted into the SQL text as given.
        /// </summary>
        public DataTable GetEmployeeIdsBySalaryStructureId(string SalaryStructureId,string PayrollMonth,string FilterExpression, DateTime SalaryMonthYear,int PageSize=0)
        {
            String Query= "select EmployeeId from Employees where Employees.RecordStatus=1 and SalaryStructureId=" + SalaryStructureId + " and DOR>=#" + PayrollMonth + "#   and EmployeeId in (select distinct EmployeeId from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadAmount>=0 and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#)";
            // When present, FilterExpression is spliced in as an extra AND condition. It must
            // therefore be a complete, valid predicate in this query's syntax.
            if (!string.IsNullOrWhiteSpace(FilterExpression))
                Query = "select EmployeeId from Employees where Employees.RecordStatus=1 and SalaryStructureId=" + SalaryStructureId + " and DOR>=#" + PayrollMonth + "# and " + FilterExpression + "   and EmployeeId in (select distinct EmployeeId from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadAmount>=0 and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#)";

            // Replace changes only the outer "select EmployeeId". The subquery starts with "select
            // distinct EmployeeId", so it keeps its full result. For example, PageSize 50 turns
            // the outer query into "select top 50 EmployeeId".
            if(PageSize > 0)
            Query = Query.Replace("select EmployeeId", "select top "+PageSize.ToString()+" EmployeeId");
            return SmartOfficePayroll_FillDataTable(Query);
        }


        /// <summary>
        /// Counts the same rows that GetEmployeeIdsBySalaryStructureId would return without paging.
        /// Its WHERE clause must stay identical to that method's for counts and pages to agree.
        /// </summary>
        public int GetTotalRecordsBySalaryStructureId(string SalaryStructureId, string PayrollMonth, string FilterExpression, DateTime SalaryMonthYear)
        {
            
            string Query = "select count(*) from Employees where Employees.RecordStatus=1 and SalaryStructureId=" + SalaryStructureId + " and DOR>=#" + PayrollMonth + "#  and EmployeeId in (select distinct EmployeeId from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadAmount>=0 and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#)";
            if (!string.IsNullOrWhiteSpace(FilterExpression))
                Query = "select count(*) from Employees where Employees.RecordStatus=1 and SalaryStructureId=" + SalaryStructureId + " and DOR>=#" + PayrollMonth + "# and " + FilterExpression + "   and EmployeeId in (select distinct EmployeeId from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadAmount>=0 and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#)";

            return SmartOfficePayroll_ExecuteScalarInt(Query);
        }


        /// <summary>
        /// Loads four master tables into a new DataSet: the salary heads valid on SalaryMonthYear,
        /// additional earnings, loans and advances. No table names are set here, so callers find
        /// each table by its position, 0 to 3, in that order.
        /// </summary>
        public DataSet GetFixMasterDataTable(int SalaryStructureId, string SalaryMonthYear)
        {
            DataSet dataset=new DataSet();
            DataTable dtAllSalaryHeads = new DataTable();
            DataTable dtAdditionalEarning=new DataTable();
            DataTable dtLoanList = new DataTable();
            DataTable dtAdvanceList = new DataTable();

            string Query = "";
            // A positive SalaryStructureId limits the result to that structure's heads. Zero or a
            // negative value returns the valid heads across all structures. Both queries list the
            // most recent ValidFrom first.
            if (SalaryStructureId > 0)
                Query = "select PRoll_SalaryHeads.* from PRoll_SalaryStructureHeads inner join PRoll_SalaryHeads on PRoll_SalaryStructureHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId " +
                      "  where SalaryStructureId=" + SalaryStructureId.ToString() + " and #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# between ValidFrom and ValidTo  order by ValidFrom desc";
            else
                Query = "select PRoll_SalaryHeads.* from PRoll_SalaryStructureHeads inner join PRoll_SalaryHeads on  PRoll_SalaryStructureHeads.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId " +
                      " where #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# between ValidFrom and ValidTo order by ValidFrom desc";
           SmartOfficePayroll_FillDataTable(Query, "",dtAllSalaryHeads);

             Query = "select * from PRoll_AdditionalEarning";
            SmartOfficePayroll_FillDataTable(Query, "",dtAdditionalEarning);

             Query = "select * from PRoll_Loan ";
            SmartOfficePayroll_FillDataTable(Query, "",dtLoanList);

            Query = "select * from PRoll_Advance";
            SmartOfficePayroll_FillDataTable(Query,"", dtAdvanceList);

            // The order in which the tables are added here fixes the positions that callers rely
            // on.
            dataset.Tables.Add(dtAllSalaryHeads);
            dataset.Tables.Add(dtAdditionalEarning);
            dataset.Tables.Add(dtLoanList);
            dataset.Tables.Add(dtAdvanceList);

            return dataset;

        }





    }
}
