/*
 * Builds an earned-salary report as a DataTable with one row per employee per month, for one
 * salary structure over a range of months. The range is turned into a quoted list of dates and
 * passed to a fetch that returns a multi-table DataSet. The code reads that DataSet by table
 * position: earnings, deductions, additional earnings and deductions, advance recoveries,
 * statutory amounts, pay days and advances received. Distinct head names found in the data become
 * extra decimal columns, with spaces removed. Each row is then filled by matching rows on employee
 * and month, and its totals are read from stored payroll net earnings.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
		/// <summary>
		/// Returns a table whose columns depend on the data. It has fixed identity and bank
		/// columns, then three total columns, then one decimal column per distinct space-stripped
		/// head name, then nine statutory columns. Rows come only from employees who have both an
		/// earnings row and a pay-days row in a month. SalaryMonthYear and ToMonthYear are walked a
		/// month at a time, so ToMonthYear should not be earlier than SalaryMonthYear.
		/// FilterExpression is passed unchanged to the dataset fetch.
		/// </summary>
		public DataTable GetEmployeeEarnedFixedSalaryRateDetailsDataTable(int SalaryStructureId, DateTime SalaryMonthYear, DateTime ToMonthYear, string FilterExpression)
        {
            //1. get the Gratuity Salary head Details
            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            // The company master names one salary head as the gratuity head. Only its name is used
            // below, to add a column for it.
            int GratuitySalaryHeadId = objMasterCompanyManagement.GetMasterCompanyDetails().GratuitySalaryHeadId;
            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            // If the name is null or blank, no gratuity column is added.
            string GratuitySalaryHeadName = objSalaryHeadManagement.GetSalaryHeadNameBySalaryHeadId(GratuitySalaryHeadId);

            // This empty DataSet is replaced by the fetched one further down. The fetched one is
            // disposed before the method returns.
            DataSet dsSalaryRate = new DataSet();

            //2. get all active employee in given salary-strucutre id
            List<EmployeeEarnedEarningSalaryRates> lstEmployeeMonthlyEarnings = new List<EmployeeEarnedEarningSalaryRates>();
            // These lists are filled from the fetched tables. They are used only to collect the
            // distinct head names and employee ids that shape the columns and the outer loop.
            List<EmployeeEarnedEarningSalaryRates> lstEmployeeMonthlyDeductions = new List<EmployeeEarnedEarningSalaryRates>();
            List<EmployeeAdditionalEarning> lstEmployeeAdditionalEarnings = new List<EmployeeAdditionalEarning>();
            List<EmployeeAdditionalDeduction> lstEmployeeAdditionalDeductions = new List<EmployeeAdditionalDeduction>();
            List<EmployeeAdvancePaymentDetails> lstEmployeeAdvancePaymentDetails = new List<EmployeeAdvancePaymentDetails>();
            

            // This is the result table. Its columns are added in stages, so their order follows
            // the order of the code that adds them.
            DataTable dtEmployeeEarnedEarningSalaryRates = new DataTable();
            #region Build the earned salary table

            #region create dt.Columns

            // The identity columns are filled from the first earnings row that matches an employee
            // and month. The exceptions are StringCode and NumericCode, which come from a separate
            // employee lookup.
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("EmployeeFixedEarningSalaryRateDetailsId", typeof(int));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("EmployeeId", typeof(int));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("CompanyId", typeof(int));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("DepartmentId", typeof(int));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("SalaryHeadId", typeof(int));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("EmployeeCode", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("EmployeeName", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("StringCode", typeof(string));
            // NumericCode is a long column, so it receives the text after the '$' separator and
            // converts it on assignment.
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("NumericCode", typeof(long));

            dtEmployeeEarnedEarningSalaryRates.Columns.Add("SalaryStructureName", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("CompanySName", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("DepartmentSName", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("IFSCCode", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("AccountHolder", typeof(string));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("BankAccountNumber", typeof(string));
            // DOJ keeps the date value for sorting. JoiningDate holds the same date as display
            // text.
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("DOJ", typeof(DateTime));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("JoiningDate", typeof(string));

            // SalaryMonthYear is typed DateTime, but it is set from a yyyy-MM-dd string, which the
            // DataRow converts on assignment.
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("SalaryMonthYear", typeof(DateTime));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("PayDays", typeof(decimal));
            #endregion create dt.Columns


            #region create Totalearing,totaldeduction,nettotal columns
            // These totals are added before any per-head column, so they always sit just after the
            // identity columns.
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("TotalEarning", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("DeductionTotal", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("NetTotal", typeof(decimal));
            #endregion

            // The start month is kept here because the loop below advances SalaryMonthYear itself.
            // The per-month loop later needs the original start.
            DateTime FromMonthYear = SalaryMonthYear;

            string MonthYear = "";

            // A range of several months becomes a comma-separated list of quoted yyyy-MM-dd
            // values. For example, January to March of one year gives three quoted dates joined by
            // two commas. A single month gives one quoted date.
            if (SalaryMonthYear.Date != ToMonthYear.Date)
            {
                // AddMonths keeps the day of the month where it can and clamps it for short
                // months. A start on the 31st therefore drifts to the 28th or 29th after February
                // and stays there.
                for (; SalaryMonthYear <= ToMonthYear; SalaryMonthYear = SalaryMonthYear.AddMonths(1))
                {
                    MonthYear = MonthYear + "'" + SalaryMonthYear.ToString("yyyy-MM-dd") + "'" + ",";
                }
                // This removes the trailing comma after the last date. It relies on at least one
                // date having been appended, which needs the start to be on or before ToMonthYear.
                MonthYear = MonthYear.Remove(MonthYear.LastIndexOf(","));
            }
            else
            {
                // When the start and end dates are equal, no loop is needed and one quoted date is
                // sent.
                MonthYear = "'" + SalaryMonthYear.ToString("yyyy-MM-dd") + "'";//For Single Month Fetching of Dataset
            }


            // The two true flags are passed along with the structure id, the quoted month list and
            // the filter. Everything below reads the returned tables by fixed index, so the order
            // of the result sets must not change.
            dsSalaryRate = GetEmployeeActualFixedSalaryRateDetailsDataSet(SalaryStructureId, MonthYear, FilterExpression, true, true);




            // ConvertDataTable maps table rows to typed objects so the distinct names can be taken
            // with LINQ. The DataTables themselves are still used later for the per-employee
            // matching.
            lstEmployeeMonthlyEarnings = CommonFunction.ConvertDataTable<EmployeeEarnedEarningSalaryRates>(dsSalaryRate.Tables[4]);
            lstEmployeeMonthlyDeductions = CommonFunction.ConvertDataTable<EmployeeEarnedEarningSalaryRates>(dsSalaryRate.Tables[5]);
            lstEmployeeAdditionalEarnings = CommonFunction.ConvertDataTable<EmployeeAdditionalEarning>(dsSalaryRate.Tables[6]);
            lstEmployeeAdditionalDeductions = CommonFunction.ConvertDataTable<EmployeeAdditionalDeduction>(dsSalaryRate.Tables[7]);
            lstEmployeeAdvancePaymentDetails = CommonFunction.ConvertDataTable<EmployeeAdvancePaymentDetails>(dsSalaryRate.Tables[8]);

            #region create Total Columns
            // The trailing numbers in these comments are the one-based positions of the same
            // zero-based table indexes.
            DataTable dtEarningSalaryRates = dsSalaryRate.Tables[4];//5
            DataTable dtDeductionSalaryRates = dsSalaryRate.Tables[5];//6
            DataTable dtAdditionalEarnings = dsSalaryRate.Tables[6];//7
            DataTable dtAdditionalDeductions = dsSalaryRate.Tables[7];//8
            DataTable dtAdvancePaymentDetails = dsSalaryRate.Tables[8];//9

            // Index 10 holds the per-employee, per-month PF, ESI, PT, LWF and TDS amounts. Indexes
            // 11 and 14 hold pay days and advance amounts received.
            DataTable dtPF_ESI_PT_LWF_TDS = dsSalaryRate.Tables[10];//11
            DataTable dtSalaryPayDays = dsSalaryRate.Tables[11];//12
            DataTable dtAdvancePaymentReceivedDetails = dsSalaryRate.Tables[14];//15

            // Employee ids are taken only from the earnings table. An employee who has deductions
            // but no earnings row never gets a report row.
            string spAllEmployeeIds = string.Join(",", lstEmployeeMonthlyEarnings.Select(p => p.EmployeeId).Distinct());
            // Spaces are removed so the names can be used as column names. Every later match
            // strips spaces from the row's name in the same way before comparing.
            string spEarnedEarningSalaryHeads = string.Join(",", lstEmployeeMonthlyEarnings.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());
            string spEarnedDeductionSalaryHeads = string.Join(",", lstEmployeeMonthlyDeductions.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());

            string spAdditionalEarningSalaryHeads = string.Join(",", lstEmployeeAdditionalEarnings.Select(p => p.AdditionalEarningName.Replace(" ", "")).Distinct());
            string spAdditionalDeductionSalaryHeads = string.Join(",", lstEmployeeAdditionalDeductions.Select(p => p.AdditionalDeductionName.Replace(" ", "")).Distinct());
            string spAdvancePaymentName = string.Join(",", lstEmployeeAdvancePaymentDetails.Select(p => p.AdvanceName.Replace(" ", "")).Distinct());



            #region add  PF,ESI,PT,LWF,TDS column-----  total = 5
            // Splitting an empty list gives one empty string, which the blank check skips. The
            // IndexOf check stops a name found in more than one category from being added twice,
            // because Columns.Add throws on a duplicate name. Such a name shares one column, and
            // the category filled later overwrites the earlier value.
            foreach (string spEarned in spEarnedEarningSalaryHeads.Split(','))//1
            {
                if (spEarned.Trim() != "")
                {
                    if (dtEmployeeEarnedEarningSalaryRates.Columns.IndexOf(spEarned) < 0) dtEmployeeEarnedEarningSalaryRates.Columns.Add(spEarned, typeof(decimal));
                }
            }
            // Additional earning columns follow the regular earning columns. Together these are
            // the values added into the running earning total.
            foreach (string spAddEarned in spAdditionalEarningSalaryHeads.Split(','))//2
            {
                if (spAddEarned.Trim() != "")
                {
                    if (dtEmployeeEarnedEarningSalaryRates.Columns.IndexOf(spAddEarned) < 0) dtEmployeeEarnedEarningSalaryRates.Columns.Add(spAddEarned, typeof(decimal));
                }
            }
            // Deduction head columns come after all earning columns, then additional deductions,
            // then advance recoveries.
            foreach (string spDeducted in spEarnedDeductionSalaryHeads.Split(','))//3
            {
                if (spDeducted.Trim() != "")
                {
                    if (dtEmployeeEarnedEarningSalaryRates.Columns.IndexOf(spDeducted) < 0) dtEmployeeEarnedEarningSalaryRates.Columns.Add(spDeducted, typeof(decimal));
                }
            }
            foreach (string spAddDeducted in spAdditionalDeductionSalaryHeads.Split(','))//4
            {
                if (spAddDeducted.Trim() != "")
                {
                    if (dtEmployeeEarnedEarningSalaryRates.Columns.IndexOf(spAddDeducted) < 0) dtEmployeeEarnedEarningSalaryRates.Columns.Add(spAddDeducted, typeof(decimal));
                }
            }
            foreach (string spAdvPay in spAdvancePaymentName.Split(','))//5
            {
                if (spAdvPay.Trim() != "")
                {
                    if (dtEmployeeEarnedEarningSalaryRates.Columns.IndexOf(spAdvPay) < 0) dtEmployeeEarnedEarningSalaryRates.Columns.Add(spAdvPay, typeof(decimal));
                }
            }
            // The gratuity column is added with its name space-stripped like the others. No code
            // below writes a value to it.
            if (!string.IsNullOrWhiteSpace(GratuitySalaryHeadName))
            {
                if (dtEmployeeEarnedEarningSalaryRates.Columns.IndexOf(GratuitySalaryHeadName.Replace(" ", "")) < 0) dtEmployeeEarnedEarningSalaryRates.Columns.Add(GratuitySalaryHeadName.Replace(" ", ""), typeof(decimal));


            }


            // These nine statutory columns are always added, whatever heads the data contains.
            // They are filled from the index-10 table when a matching row exists.
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("PF", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("Vol_PF", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("ESI", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("PT", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("TDS", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("SUP_PF", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("SUP_ESI", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("SUP_VOL_PF", typeof(decimal));
            dtEmployeeEarnedEarningSalaryRates.Columns.Add("LWFEmployeeContri", typeof(decimal));

            #endregion


            #endregion

            #region Fill Total columns in dt
            // One structure lookup object is shared across every row. It turns each employee's
            // structure id into a name.
            SalaryStructureManagement objStruc = new SalaryStructureManagement(_tenantDbContext, objSessionSystemUser);

            // With no earnings rows, the table is returned with its columns but no rows.
            if (dtEarningSalaryRates.Rows.Count > 0)
            {

                // The outer loop walks the months from the saved start. The inner loop goes
                // through each employee for that month, so rows come out grouped by month and then
                // by employee.
                for (; FromMonthYear <= ToMonthYear; FromMonthYear = FromMonthYear.AddMonths(1))
                {


                    // The same yyyy-MM-dd text is used in every Select filter for this month and
                    // is stored in the SalaryMonthYear column.
                    string SelectedMonth = FromMonthYear.ToString("yyyy-MM-dd");


                    foreach (string spEmployeeId in spAllEmployeeIds.Split(','))
                    {

                        // The new row is not attached to the table until the end of the body. Rows
                        // for employees skipped by the checks below are simply dropped.
                        DataRow drow = dtEmployeeEarnedEarningSalaryRates.NewRow();
                        drow["SalaryMonthYear"] = SelectedMonth;

                        // Each Select filter matches on employee and month. The employee id is
                        // compared as quoted text, and the month text is converted to the column's
                        // type.
                        var dtEmployeeCurrentMonthEarning = dtEarningSalaryRates.Select("EmployeeId='" + spEmployeeId + "' and SalaryMonthYear='" + SelectedMonth + "'");
                        var dtEmployeeCurrentMonthAddEarning = dtAdditionalEarnings.Select("EmployeeId='" + spEmployeeId + "' and SalaryMonthYear='" + SelectedMonth + "'");
                        var dtEmployeeCurrentMonthSalaryPayDays = dtSalaryPayDays.Select("EmployeeId='" + spEmployeeId + "' and SalaryMonthYear='" + SelectedMonth + "'");

                        var dtEmployeeCurrentMonthAddDeduction = dtAdditionalDeductions.Select("EmployeeId='" + spEmployeeId + "' and SalaryMonthYear='" + SelectedMonth + "'");
                        var dtEmployeeCurrentMonthDeadfult = dtDeductionSalaryRates.Select("EmployeeId='" + spEmployeeId + "' and SalaryMonthYear='" + SelectedMonth + "'");
                        // Advance recoveries are matched on RecoverMontYear, the month the amount
                        // is recovered. Advances received are matched on PaidInMonth.
                        var dtEmployeeCurrentMonthAdvancePaymentDetails = dtAdvancePaymentDetails.Select("EmployeeId='" + spEmployeeId + "' and RecoverMontYear='" + SelectedMonth + "'");
                        var dtEmployeeCurrentMontAdvancPaymentReceived = dtAdvancePaymentReceivedDetails.Select("EmployeeId='" + spEmployeeId + "' and PaidInMonth='" + SelectedMonth + "'");



                        // A new EmployeeDAL is created for each employee and month. It is used for
                        // the transfer and code lookups.
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

                       

                        // An employee with no pay days or no earnings in this month gets no row
                        // for that month. Both arrays are read at index 0 just below.
                        if (dtEmployeeCurrentMonthSalaryPayDays.Length == 0) continue;// to To skip additional condition
                        if (dtEmployeeCurrentMonthEarning.Length == 0) continue;// to To skip additional condition

                        // Identity, bank and structure details come from the first matching
                        // earnings row. They are assumed to be the same on every head row for that
                        // employee and month.
                        string EmployeeCode = dtEmployeeCurrentMonthEarning[0]["EmployeeCode"].ToString();
                        string EmployeeName = dtEmployeeCurrentMonthEarning[0]["EmployeeName"].ToString();
                        string CompanySName = dtEmployeeCurrentMonthEarning[0]["CompanySName"].ToString();
                        string DepartmentSName = dtEmployeeCurrentMonthEarning[0]["DepartmentSName"].ToString();
                        string IFSCCode = dtEmployeeCurrentMonthEarning[0]["IFSCCode"].ToString();
                        string AccountHolder = dtEmployeeCurrentMonthEarning[0]["AccountHolder"].ToString();
                        string BankAccountNumber = dtEmployeeCurrentMonthEarning[0]["BankAccountNumber"].ToString();
                        string PayDays = dtEmployeeCurrentMonthSalaryPayDays[0]["SalaryPayDays"].ToString();
                        string EmployeeSalaryStructureId = dtEmployeeCurrentMonthEarning[0]["SalaryStructureId"].ToString();
                        // The structure name is looked up from the employee's own structure id in
                        // the earnings row, not from the SalaryStructureId argument.
                        string SalaryStructureName = objStruc.GetSalaryStructuresNameById(EmployeeSalaryStructureId);

                        //transferred staff
                        Staff transferedEmployee = objEmployeeDAL.GetTransferedEmployeeByEmployeeCode(EmployeeCode, FromMonthYear);
                        string StringNumeric = objEmployeeDAL.GetStringCodeNumericCodeByEmployeeId(spEmployeeId);
                        // If a transfer record with a non-blank StaffCode is found for this code
                        // and month, that record's company and department short names replace the
                        // ones from the earnings row.
                        if (!(string.IsNullOrWhiteSpace(transferedEmployee.StaffCode)))
                        {
                            CompanySName = transferedEmployee.CompanySName;
                            DepartmentSName = transferedEmployee.DepartmentSName;
                        }
                        DateTime DOJ = Convert.ToDateTime(dtEmployeeCurrentMonthEarning[0]["DOJ"]);


                        int EmployeeId = Convert.ToInt32(dtEmployeeCurrentMonthEarning[0]["EmployeeId"]);
                        int CompanyId = Convert.ToInt32(dtEmployeeCurrentMonthEarning[0]["CompanyId"]);
                        int DepartmentId = Convert.ToInt32(dtEmployeeCurrentMonthEarning[0]["DepartmentId"]);
                        // SalaryHeadId comes from whichever earnings row is first, so it is only
                        // one head of the several the employee has.
                        int SalaryHeadId = Convert.ToInt32(dtEmployeeCurrentMonthEarning[0]["SalaryHeadId"]);

                        drow["EmployeeCode"] = EmployeeCode;
                        drow["EmployeeName"] = EmployeeName;
                        // The lookup returns the string code and numeric code joined by '$'. It
                        // must contain a '$', or index 1 on the split does not exist.
                        drow["StringCode"] = StringNumeric.Split(new[] { '$' })[0].ToString();
                        drow["NumericCode"] = StringNumeric.Split(new[] { '$' })[1].ToString();

                        drow["CompanySName"] = CompanySName;
                        drow["DepartmentSName"] = DepartmentSName;
                        drow["IFSCCode"] = IFSCCode;
                        drow["AccountHolder"] = AccountHolder;
                        drow["BankAccountNumber"] = BankAccountNumber;
                        drow["PayDays"] = PayDays;
                        drow["DOJ"] = DOJ;
                        drow["JoiningDate"] = DOJ.ToString("dd-MMM-yyyy");
                        drow["SalaryStructureName"] = SalaryStructureName;

                        drow["EmployeeId"] = EmployeeId;
                        drow["CompanyId"] = CompanyId;
                        drow["DepartmentId"] = DepartmentId;
                        drow["SalaryHeadId"] = SalaryHeadId;

                        // These running totals are reset for each row.
                        decimal TotalEarning = 0;
                        decimal TotalDeduction = 0;
                        decimal NetTotal = 0;

                        #region Earning
                        // Every earning head column is written for every row, with 0 where the
                        // employee has no amount. This leaves no DBNull in these columns.
                        if (!string.IsNullOrWhiteSpace(spEarnedEarningSalaryHeads))
                        {
                            // Get EMPLOYEE MONTHLY EARNING GROSS SALARY 
                            foreach (string SalaryHeadName in spEarnedEarningSalaryHeads.Split(','))
                            {
                                // FirstOrDefault takes only the first row whose stripped head name
                                // matches. A second row for the same head in the same month is
                                // ignored.
                                DataRow dRow = dtEmployeeCurrentMonthEarning.Where(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName)).FirstOrDefault();

                                string SalaryHeadAmount = "0";
                                if (dRow != null)
                                {
                                    SalaryHeadAmount = dRow["SalaryHeadAmount"].ToString();
                                }

                                DataRow dAdvPayCur = dtEmployeeCurrentMontAdvancPaymentReceived.Where(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName)).FirstOrDefault();
                                // An advance received under the same head is added to a positive
                                // head amount and otherwise replaces it. A head amount of 5000
                                // with 1200 received gives 6200. A head amount of 0 with 1200
                                // received gives 1200.
                                if (dAdvPayCur != null)
                                {
                                    if (Convert.ToDecimal(SalaryHeadAmount) > 0)
                                        SalaryHeadAmount = (Convert.ToDecimal(SalaryHeadAmount) + Convert.ToDecimal(dAdvPayCur["SubmittedProffAmount"])).ToString();
                                    else
                                        SalaryHeadAmount = dAdvPayCur["SubmittedProffAmount"].ToString();
                                }

                                // The value is written to the column with the same stripped name
                                // that was created above.
                                drow[SalaryHeadName.ToString().Replace(" ", "")] = Convert.ToDecimal(SalaryHeadAmount);
                                TotalEarning = TotalEarning + Convert.ToDecimal(SalaryHeadAmount);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(spAdditionalEarningSalaryHeads))
                        {
                            foreach (string AdditionalEarningName in spAdditionalEarningSalaryHeads.Split(','))
                            {
                                // Only the first matching additional earning is used. Its Amount
                                // is added to the earning total.
                                DataRow dRow = dtEmployeeCurrentMonthAddEarning.Where(obj => obj["AdditionalEarningName"].ToString().Replace(" ", "").Equals(AdditionalEarningName)).FirstOrDefault();//OneRecordOnly
                                string AdditionalEarningAmount = "0";
                                if (dRow != null) AdditionalEarningAmount = dRow["Amount"].ToString();
                                drow[AdditionalEarningName.ToString().Replace(" ", "")] = Convert.ToDecimal(AdditionalEarningAmount);
                                TotalEarning = TotalEarning + Convert.ToDecimal(AdditionalEarningAmount);
                            }
                        }
                        #endregion Earning

                        #region Deduction
                        if (!string.IsNullOrWhiteSpace(spEarnedDeductionSalaryHeads))
                        {
                            // Get EMPLOYEE MONTHLY DEDUCTION GROSS SALARY 
                            foreach (string SalaryHeadName in spEarnedDeductionSalaryHeads.Split(','))
                            {
                                // For a regular deduction head, the value in the column is always
                                // filled, but it counts toward TotalDeduction only when that head
                                // is flagged IsShowInTotalDeduction.
                                DataRow dRow = dtEmployeeCurrentMonthDeadfult.Where(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName)).FirstOrDefault();//OneRecordOnly
                                string SalaryHeadAmount = "0";
                                string spSalaryHeadName = "";
                                if (dRow != null)
                                {
                                    SalaryHeadAmount = dRow["SalaryHeadAmount"].ToString();
                                    spSalaryHeadName = dRow["SalaryHeadName"].ToString();
                                }
                                // The head is looked up by the row's original name, spaces
                                // included. When the employee has no row for this head, an empty
                                // name is passed in.
                                SalaryHead objSalaryHead = objSalaryHeadManagement.GetSalaryHeadDetailsByName(spSalaryHeadName);

                                drow[SalaryHeadName.ToString().Replace(" ", "")] = Convert.ToDecimal(SalaryHeadAmount);
                                if (objSalaryHead.IsShowInTotalDeduction) TotalDeduction = TotalDeduction + Convert.ToDecimal(SalaryHeadAmount);
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(spAdditionalDeductionSalaryHeads))
                        {
                            //a5: Get Additional-Deduction SalaryHead name

                            foreach (string AdditionalDeductionName in spAdditionalDeductionSalaryHeads.Split(','))
                            {
                                // Additional deductions are always added to TotalDeduction, with
                                // no flag check.
                                DataRow dRow = dtEmployeeCurrentMonthAddDeduction.Where(obj => obj["AdditionalDeductionName"].ToString().Replace(" ", "").Equals(AdditionalDeductionName)).FirstOrDefault();//OneRecordOnly
                                string AdditionalDeductionAmount = "0";
                                if (dRow != null) AdditionalDeductionAmount = dRow["Amount"].ToString();
                                drow[AdditionalDeductionName.ToString().Replace(" ", "")] = Convert.ToDecimal(AdditionalDeductionAmount);
                                TotalDeduction = TotalDeduction + Convert.ToDecimal(AdditionalDeductionAmount);
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(spAdvancePaymentName))
                        {
                            //a6: Get Advance SalaryHead name

                            foreach (string AdvancePaymentName in spAdvancePaymentName.Split(','))
                            {

                                // Unlike the other categories, an advance can have several
                                // recovery rows in one month, so all matches are summed.
                                var enumerableAdvPayRow = dtEmployeeCurrentMonthAdvancePaymentDetails.Where(obj => obj["AdvanceName"].ToString().Replace(" ", "").Equals(AdvancePaymentName));

                                decimal AmountRecovered = 0;

                                foreach (DataRow dAdvRow in enumerableAdvPayRow)
                                {
                                    // A null AmountRecovered counts as 0. For example, recoveries
                                    // of 500, null and 300 give 800.
                                    var tmpAmountRecovered = dAdvRow["AmountRecovered"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dAdvRow["AmountRecovered"]);
                                    AmountRecovered = AmountRecovered + tmpAmountRecovered;
                                }
                                drow[AdvancePaymentName.ToString().Replace(" ", "")] = Convert.ToDecimal(AmountRecovered);
                                TotalDeduction = TotalDeduction + Convert.ToDecimal(AmountRecovered);
                            }
                        }

                        // Here EmployeeId is compared unquoted, as a number. There is at most one
                        // statutory row per employee and month. With no row, the nine statutory
                        // columns stay DBNull.
                        DataRow dTotalAmount = dtPF_ESI_PT_LWF_TDS.Select("EmployeeId=" + spEmployeeId + " and SalaryMonthYear='" + SelectedMonth + "'").FirstOrDefault();//OneRecordOnly
                        if (dTotalAmount != null)
                        {
                            // A DBNull source value becomes 0. The PT and TDS columns receive the
                            // PTAmount and TotalTaxDeducted fields.
                            drow["PF"] = dTotalAmount["PF_EmployeePFAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["PF_EmployeePFAmount"]);
                            drow["Vol_PF"] = dTotalAmount["PF_EmployeeVolPFAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["PF_EmployeeVolPFAmount"]);
                            drow["ESI"] = dTotalAmount["EmployeeESIAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["EmployeeESIAmount"]);
                            drow["PT"] = dTotalAmount["PTAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["PTAmount"]);
                            drow["TDS"] = dTotalAmount["TotalTaxDeducted"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["TotalTaxDeducted"]);
                            drow["SUP_PF"] = dTotalAmount["SupplementaryEmployeePFAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["SupplementaryEmployeePFAmount"]);
                            drow["SUP_ESI"] = dTotalAmount["SupplementaryEmployeeESIAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["SupplementaryEmployeeESIAmount"]);
                            drow["SUP_VOL_PF"] = dTotalAmount["SupplementaryVOLPF"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["SupplementaryVOLPF"]);
                            drow["LWFEmployeeContri"] = dTotalAmount["LWFEmployeeContri"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["LWFEmployeeContri"]);
                            // All nine statutory amounts are added to TotalDeduction
                            // unconditionally, including the supplementary ones and LWF.
                            TotalDeduction =
                                             TotalDeduction + (dTotalAmount["PF_EmployeePFAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["PF_EmployeePFAmount"])) +
                                             (dTotalAmount["PF_EmployeeVolPFAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["PF_EmployeeVolPFAmount"])) +
                                             (dTotalAmount["EmployeeESIAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["EmployeeESIAmount"])) +
                                             (dTotalAmount["LWFEmployeeContri"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["LWFEmployeeContri"])) +
                                             (dTotalAmount["PTAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["PTAmount"])) +
                                             (dTotalAmount["TotalTaxDeducted"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["TotalTaxDeducted"])) +
                                             (dTotalAmount["SupplementaryEmployeePFAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["SupplementaryEmployeePFAmount"])) +
                                             (dTotalAmount["SupplementaryEmployeeESIAmount"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["SupplementaryEmployeeESIAmount"])) +
                                             (dTotalAmount["SupplementaryVOLPF"] == DBNull.Value ? default(decimal) : Convert.ToDecimal(dTotalAmount["SupplementaryVOLPF"]));
                        }

                        #endregion Deduction
                       
                        NetTotal = TotalEarning - TotalDeduction; ;

                        // The row's earning, deduction and net totals are then taken from the
                        // stored PRoll_EmployeeNetEarnings record for this employee and payroll
                        // month. The sums built above are replaced by these stored values.
                        string spSQl = "select GrossTotal from PRoll_EmployeeNetEarnings where EmployeeId=" + spEmployeeId + " and PayrollMonth=#" + FromMonthYear.ToString("yyyy-MM-dd") + "#";
                        TotalEarning = SmartOfficePayroll_ExecuteScalarDecimal(spSQl);
                        spSQl = "select TotalDeduction from PRoll_EmployeeNetEarnings where EmployeeId=" + spEmployeeId + " and PayrollMonth=#" + FromMonthYear.ToString("yyyy-MM-dd") + "#";
                        TotalDeduction = SmartOfficePayroll_ExecuteScalarDecimal(spSQl);
                        spSQl = "select NetEarning from PRoll_EmployeeNetEarnings where EmployeeId=" + spEmployeeId + " and PayrollMonth=#" + FromMonthYear.ToString("yyyy-MM-dd") + "#";
                        NetTotal = SmartOfficePayroll_ExecuteScalarDecimal(spSQl);



                        // The totals written to the row are the three stored values just read.
                        drow["TotalEarning"] = TotalEarning;
                        drow["DeductionTotal"] = TotalDeduction;
                        drow["NetTotal"] = NetTotal;

                        
                        // The row is attached only after passing both skip checks and having every
                        // head column filled.
                        dtEmployeeEarnedEarningSalaryRates.Rows.Add(drow);




                    }
                    // foreach employee get Month
                }
            }

            #endregion
            #endregion

            // Disposing the fetched DataSet does not affect the returned table, which was built
            // separately and only copied values out of it.
            dsSalaryRate.Dispose();
            lstEmployeeMonthlyEarnings = null;
            return dtEmployeeEarnedEarningSalaryRates;
        }
    }
}
