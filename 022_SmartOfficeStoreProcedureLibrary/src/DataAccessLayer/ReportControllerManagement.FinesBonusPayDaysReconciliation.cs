/*
 * Builds payroll report data as typed Payroll DataTables: a register of fines, an annual bonus
 * register, a month-by-month grid of pay days or present days, and a month-over-month salary
 * reconciliation, plus a helper that turns a minute count into an hours:minutes string. The fines
 * and bonus reports query the tenant database themselves through DataGridDAL, company and employee
 * lookups, using SQL with dates wrapped in # delimiters. The pay-day grid and the reconciliation
 * only reshape DataTables and DataSets the caller has already filled. Each report returns a
 * List<DataTable>: one table, or three in a fixed order for the reconciliation. Every helper is
 * built from the same tenant context and session-user fields the class holds.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Device.Location;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement :  DatabaseGlobal
    {

        /// <summary>
        /// Builds the fines register for one salary month. It pulls every fine-type deduction row
        /// for the chosen employees in that exact month, looks up each employee's gross salary, and
        /// returns a single FormIFine table inside a list.
        /// </summary>
        public List<DataTable> FormIReport_Click(string EmployeesIds, string SalaryMonthYear)
        {
            // EmployeesIds is replaced by what ToSafeIdList returns, and that value is
            // concatenated unchanged into the IN (...) clause below. It should be a
            // comma-separated id list.
            EmployeesIds = ToSafeIdList(EmployeesIds);
            List<DataTable> LstObj = new List<DataTable>();
            string FinancialYearFromDate = CommonFunction.GetFinancialYearBeginDate(SalaryMonthYear);
            string FinancialYearToDate = CommonFunction.GetFinancialYearEndDate(SalaryMonthYear);
            DataGridDAL objGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            // The comma join to PRoll_AdditionalDeductions is turned into an inner join by the
            // first WHERE condition. IsFine=1 keeps only fine heads. The month must match exactly,
            // so SalaryMonthYear has to parse with Convert.ToDateTime, or a FormatException is
            // thrown before any query runs.
            string strSqlQuery = "SELECT Employees.EmployeeName, Employees.EmployeeCode, Employees.EmployeeId, Employees.FatherName, Employees.Gender, Departments.DepartmentSName, PRoll_AdditionalDeductions.IsFine, PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear, PRoll_ActualEmployeeAdditionalDeduction.Amount FROM PRoll_AdditionalDeductions, (PRoll_ActualEmployeeAdditionalDeduction INNER JOIN Employees ON PRoll_ActualEmployeeAdditionalDeduction.EmployeeId = Employees.EmployeeId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId  where PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId and IsFine=1 and SalaryMonthYear = #" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in (" + EmployeesIds + ")";
            DataTable DtEmployee = objGridDAL.getDataGridRecordsWithSQL(strSqlQuery, "");//get data in database
            Payroll.FormIFineDataTable objFormIFineDataTable = new Payroll.FormIFineDataTable();

            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext,objSessionSystemUser);
            MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            string CompanyName = objMasterCompany.MasterCompanyName;
            // There is one output row per fine record, not per employee, so an employee fined
            // under two deduction heads in the month appears twice.
            foreach (DataRow DrEmployee in DtEmployee.Rows)
            {
                Payroll.FormIFineRow objFormIFineRow = objFormIFineDataTable.NewFormIFineRow();
                string EmployeeId = DrEmployee["EmployeeId"].ToString();
                // Takes the most recent gross salary whose EffectiveFrom falls on or before the
                // salary month: the rows are sorted newest first and TOP 1 keeps the first. This
                // runs as a separate query for every fine row.
                string SqlStatement = "select top 1 GrossSalary from EmployeesGrossCTC where employeeid=" + EmployeeId + " and EffectiveFrom<=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# order by EffectiveFrom desc";
                decimal GrossSalary =SmartOfficePayroll_ExecuteScalarDecimal(SqlStatement,"");
                objFormIFineRow.EmployeeCode = DrEmployee["EmployeeCode"].ToString();
                objFormIFineRow.Gender = DrEmployee["Gender"].ToString();
                objFormIFineRow.EmployeeName = DrEmployee["EmployeeName"].ToString();
                objFormIFineRow.FatherName = DrEmployee["FatherName"].ToString();
                objFormIFineRow.CompanyName = CompanyName;
                objFormIFineRow.Department = DrEmployee["DepartmentSName"].ToString();
                // The realised date is the salary month itself, re-rendered in dd-MMM-yyyy form,
                // which gives a two-digit day, a three-letter month and a four-digit year.
                objFormIFineRow.DateFineRealised = Convert.ToDateTime(SalaryMonthYear).ToString("dd-MMM-yyyy");
                // The imposed-date and cause columns are always written as empty strings; no
                // source for them is queried.
                objFormIFineRow.DateOnFineImposed = "";
                objFormIFineRow.WorkedMenCausedOnFine = "";
                objFormIFineRow.GrossSalary = GrossSalary.ToString();
                objFormIFineRow.FineAmount = DrEmployee["Amount"].ToString();
                objFormIFineDataTable.AddFormIFineRow(objFormIFineRow);
            }
            // The caller receives a list holding exactly one table, even when no fines matched and
            // the table is empty.
            LstObj.Add(objFormIFineDataTable);
            return LstObj;
        }
        /// <summary>
        /// Builds the annual bonus register for one financial year. Three year-wide queries (bonus
        /// earnings, pay days, net earnings) are loaded once and then filtered in memory per
        /// employee. Each employee's rows are summed into one FormCBonus row.
        /// </summary>
        public List<DataTable> FormCReport_Click(string EmployeesIds, string FinancialYear)
        {
            EmployeesIds = ToSafeIdList(EmployeesIds);
            EmployeeManagement objEmployeeManagement=new EmployeeManagement(_tenantDbContext,objSessionSystemUser);
            List<DataTable> LstObj = new List<DataTable>();
            // Both bounds come from CommonFunction and are spliced between # delimiters below, so
            // they must be strings the database reads as dates. The end bound is also parsed by
            // Convert.ToDateTime for YearEnding.
            string FinancialYearFromDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            string FinancialYearToDate = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            DataGridDAL objGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Only earning heads flagged IsBonus=1 are included. BETWEEN makes both year bounds
            // inclusive.
            string strSqlQuery = "SELECT PRoll_ActualEmployeeAdditionalEarning.SalaryMonthYear,PRoll_ActualEmployeeAdditionalEarning.Amount, PRoll_ActualEmployeeAdditionalEarning.EmployeeId, PRoll_AdditionalEarning.AdditionalEarningName, PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Gender, Employees.Designation, Employees.FatherName FROM (PRoll_ActualEmployeeAdditionalEarning INNER JOIN PRoll_AdditionalEarning ON PRoll_ActualEmployeeAdditionalEarning.AdditionalEarningId = PRoll_AdditionalEarning.AdditionalEarningId) INNER JOIN Employees ON PRoll_ActualEmployeeAdditionalEarning.EmployeeId = Employees.EmployeeId  where IsBonus=1 and SalaryMonthYear between #" + FinancialYearFromDate + "# and #" + FinancialYearToDate + "# and Employees.EmployeeId in (" + EmployeesIds + ")";
            DataTable DtBonus = objGridDAL.getDataGridRecordsWithSQL(strSqlQuery, "");//get data in database
             // Pay days are summed across every month in the year, whether or not a bonus was paid
             // in that month.
             strSqlQuery = "SELECT        PRoll_EmployeeActualPresentDays.EmployeeId, PRoll_EmployeeActualPresentDays.SalaryPayDays FROM            PRoll_EmployeeActualPresentDays  where SalaryMonthYear between #" + FinancialYearFromDate + "# and #" + FinancialYearToDate + "# and EmployeeId in (" + EmployeesIds + ")";
            DataTable DtPayDays = objGridDAL.getDataGridRecordsWithSQL(strSqlQuery, "");//get data in database
            // Net earnings are filtered on PayrollMonth rather than SalaryMonthYear; their
            // NetEarning column is summed further down.
            strSqlQuery = "SELECT * FROM proll_EmployeeNetEarnings  where PayrollMonth between #" + FinancialYearFromDate + "# and #" + FinancialYearToDate + "# and EmployeeId in (" + EmployeesIds + ")";
            DataTable DtNetEarning = objGridDAL.getDataGridRecordsWithSQL(strSqlQuery, "");//get data in database
            // Only employees with at least one bonus row appear in the register. An employee
            // listed in EmployeesIds but paid no bonus gets no row, even if pay days and earnings
            // exist. ToTable(true, ...) removes duplicates.
            DataTable DtEmployee = DtBonus.DefaultView.ToTable(true, "EmployeeId");
            Payroll.FormCBonusDataTable objFormCBonusDataTable = new Payroll.FormCBonusDataTable();
            string YearEnding = Convert.ToDateTime(FinancialYearToDate).ToString("dd MMMM, yyyy");
            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext,objSessionSystemUser);
            MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            // The company address follows the name on its own line, unlike the fines register,
            // which shows the name only.
            string CompanyName = objMasterCompany.MasterCompanyName + Environment.NewLine + objMasterCompany.MasterCompanyAddress;
            foreach (DataRow DrEmployee in DtEmployee.Rows)
            {
                Payroll.FormCBonusRow objFormCBonusRow = objFormCBonusDataTable.NewFormCBonusRow();
                string EmployeeId = DrEmployee["EmployeeId"].ToString();
                // The filter quotes the id as a string; DataTable expression rules convert it to
                // the column's type when comparing. The three Select calls narrow the year-wide
                // tables to this employee.
                DataRow[] DrBonus = DtBonus.Select("EmployeeId='" + EmployeeId + "'");
                DataRow[] DrPayDays = DtPayDays.Select("EmployeeId='" + EmployeeId + "'");
                DataRow[] DrNetEarning = DtNetEarning.Select("EmployeeId='" + EmployeeId + "'");
                // Indexing DrBonus[0] cannot fail, because every id in DtEmployee came from
                // DtBonus. The header fields are read from whichever bonus row comes first.
                string EmployeeCode = DrBonus[0]["EmployeeCode"].ToString();
                string EmployeeName = DrBonus[0]["EmployeeName"].ToString();
                string FatherName = DrBonus[0]["FatherName"].ToString();
                string Gender = DrBonus[0]["Gender"].ToString();
                string Designation = DrBonus[0]["Designation"].ToString();
                // BonusPaidDate is the first bonus row's month rendered with its default ToString.
                // Its format therefore depends on the column type and the current culture, and
                // later bonus months are not shown.
                string BonusPaidDate = DrBonus[0]["SalaryMonthYear"].ToString();
                // The Employees.Designation column holds a value that GetDesignationById turns
                // into the text shown on the report.
                Designation = objEmployeeManagement.GetDesignationById(Designation);
                objFormCBonusRow.EmployeeCode = EmployeeCode;
                objFormCBonusRow.EmployeeName = EmployeeName;
                objFormCBonusRow.FatherName = FatherName;
                objFormCBonusRow.Gender = Gender;
                objFormCBonusRow.Designation = Designation;
                objFormCBonusRow.BonusPaidDate = BonusPaidDate;
                // These two columns are always written as empty strings.
                string NoOfWorkingDaysInYear = "";
                string TotalTaxDeducted = "";
                decimal NoOfDaysWorkedInYear = 0;
                decimal TotalSalaryForYear = 0;
                decimal TotalBonusPaid = 0;
                // Bonus amounts are summed across all bonus rows for the year; for example, rows
                // of 5000 and 2500 give 7500. Convert.ToDecimal throws on DBNull, so every Amount,
                // SalaryPayDays and NetEarning value must be filled.
                foreach (DataRow DrAE in DrBonus)
                {
                    TotalBonusPaid += Convert.ToDecimal(DrAE["Amount"]);
                }
                foreach (DataRow DrAttendance in DrPayDays)
                {
                    NoOfDaysWorkedInYear += Convert.ToDecimal(DrAttendance["SalaryPayDays"]);
                }
                // TotalSalaryForYear is the sum of monthly net earnings, not gross pay.
                foreach (DataRow DrNE in DrNetEarning)
                {
                    TotalSalaryForYear += Convert.ToDecimal(DrNE["NetEarning"]);
                }

                objFormCBonusRow.YearEnding = YearEnding;
                objFormCBonusRow.CompanyName = CompanyName;
                objFormCBonusRow.TotalBonusPaid = TotalBonusPaid.ToString();
                objFormCBonusRow.NoOfDaysWorkedInYear = NoOfDaysWorkedInYear.ToString();
                objFormCBonusRow.TotalSalaryForYear = TotalSalaryForYear.ToString();
                objFormCBonusRow.NoOfWorkingDaysInYear = NoOfWorkingDaysInYear;
                objFormCBonusRow.TotalTaxDeducted = TotalTaxDeducted;

                objFormCBonusDataTable.AddFormCBonusRow(objFormCBonusRow);
            }
            LstObj.Add(objFormCBonusDataTable);
            return LstObj;
        }

        /// <summary>
        /// Formats a minute count as HH:MM. For example, 125 gives "02:05", 45 gives "00:45" and 7
        /// gives "00:07". Hours are not wrapped at 24: 1500 gives "25:00", and 6000 gives "100:00"
        /// because PadLeft only pads to at least two digits.
        /// </summary>
        public string ConvertMinuteToProperFormat(Double minuteInDouble)
        {
            string TimeMinute;
            // Convert.ToInt64 rounds a fractional double to the nearest whole minute, and exact
            // halves go to the even neighbour, so 89.5 becomes 90.
            long minutesToConvert = Convert.ToInt64(minuteInDouble);
            if (minutesToConvert >= 60)
            {
                // Integer division gives the hours. The remainder, minutes minus hours times 60,
                // gives the minutes, so 125 gives 2 and 5.
                TimeMinute = (minutesToConvert / 60).ToString().PadLeft(2, '0') + ":" + (minutesToConvert - ((minutesToConvert / 60) * 60)).ToString().PadLeft(2, '0');
            }
            else
            {
                // Below 60 the hour part is fixed at "00" and the minutes are zero-padded by hand.
                if (minutesToConvert < 10)
                {
                    TimeMinute = "00:0" + minutesToConvert.ToString();
                }
                else
                {
                    TimeMinute = "00:" + minutesToConvert.ToString();
                }
            }
            return TimeMinute;
        }
        /// <summary>
        /// Turns attendance rows the caller has already loaded into a grid with one row per
        /// employee. Each month from FromMonth to ToMonth becomes a numbered Month pair of columns
        /// holding either pay days or present days, and the months are totalled at the end.
        /// </summary>
        public List<DataTable> PayandPresentDayReport_Click(DataTable objPayandPresentDayDataSet, DateTime FromMonth,DateTime ToMonth,string Type)
        {
            List<DataTable> LstObj = new List<DataTable>();
            DataTable DtAttendance = objPayandPresentDayDataSet;
            Payroll.EmployeePayDaysDataTable objEmployeePayDaysDataTable = new Payroll.EmployeePayDaysDataTable();
            // The distinct EmployeeId values, in order of first appearance, decide which employees
            // get a row and in what order.
            DataTable DtChkEmployee = DtAttendance.DefaultView.ToTable(true, "EmployeeId");
            foreach (DataRow DrEmployee in DtChkEmployee.Rows)
            {
                Payroll.EmployeePayDaysRow objEmployeePayDaysRow = objEmployeePayDaysDataTable.NewEmployeePayDaysRow();
                int Month = 0;
                DateTime FromDate = FromMonth;
                DateTime ToDate = ToMonth;
                string EmployeeId = DrEmployee["EmployeeId"].ToString();
                
                // Employee code and name come from a separate GetEmployeeDetails call per
                // employee, not from the input table. EmployeeId must therefore parse as an Int32.
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext,objSessionSystemUser);
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId),"");
                objEmployeePayDaysRow.EmployeeCode = objEmployee.EmployeeCode;
                objEmployeePayDaysRow.EmployeeName = objEmployee.EmployeeName;
                objEmployeePayDaysRow.ReportType = Type;
                decimal GrandTotal = 0;
                // Month numbers the columns from 1 upward. A three-month range fills Month1 to
                // Month3, and the typed table must define MonthNName and MonthNVal for every step,
                // or the string indexer throws.
                for (DateTime Date = FromDate; Date <= ToDate;)
                {
                    Month = Month + 1;
                    // The match is on the exact string yyyy-MM-dd. The loop date keeps FromMonth's
                    // day, so FromMonth must carry the same day that SalaryMonthYear rows use.
                    // AddMonths clamps a day that a short month lacks, and later steps keep the
                    // clamped day.
                    DataRow DrAttendance = DtAttendance.Select("EmployeeId=" + EmployeeId + " and SalaryMonthYear='" + Date.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    if (DrAttendance != null)
                    {
                        objEmployeePayDaysRow["Month"+ Month.ToString()+"Name"] = Date.ToString("MMM-yyyy");
                        // Any Type other than "PayDays" reads PresentDays. The same Type value is
                        // shown on the row as ReportType.
                        if (Type == "PayDays")
                        {
                            objEmployeePayDaysRow["Month" + Month.ToString() + "Val"] = DrAttendance["SalaryPayDays"].ToString();
                            GrandTotal = GrandTotal + Convert.ToDecimal(DrAttendance["SalaryPayDays"].ToString());
                        }
                        else
                        {
                            objEmployeePayDaysRow["Month" + Month.ToString() + "Val"] = DrAttendance["PresentDays"].ToString();
                            GrandTotal = GrandTotal + Convert.ToDecimal(DrAttendance["PresentDays"].ToString());
                        }
                    }
                    else
                    {
                        // A month with no attendance row still gets its name column filled, but
                        // its value is blank and it adds 0 to the total.
                        objEmployeePayDaysRow["Month" + Month.ToString() + "Name"] = Date.ToString("MMM-yyyy");
                        objEmployeePayDaysRow["Month" + Month.ToString() + "Val"] = "";
                    }
                    Date = Date.AddMonths(1);
                }
                // For example, pay days of 26, 25.5 and a missing month give a Total of "51.5".
                objEmployeePayDaysRow.Total = Convert.ToString(GrandTotal);
                objEmployeePayDaysDataTable.AddEmployeePayDaysRow(objEmployeePayDaysRow);
            }
            LstObj.Add(objEmployeePayDaysDataTable);
            return LstObj;
        }

        /// <summary>
        /// Compares the chosen salary month with the month before it, per employee and salary head.
        /// It returns three tables in a fixed order: heads for employees with nothing in the
        /// previous month, heads for employees with nothing in the current month, and per-head
        /// differences for employees present in both months. objDataSet.Tables[1] is the head list
        /// (SalaryHeadId, SalaryHeadName, IsEarning) used to name the heads and flag them as
        /// earnings, for both the earning and the deduction data.
        /// </summary>
        public List<DataTable> SalaryReconciliation_Click(DataSet objDataSet,DataSet objDataSetDeduction,string drpToSalaryMonth)
        {
            // The month is normalised to yyyy-MM-dd because the Select filters below compare
            // SalaryMonthYear as that exact string.
            drpToSalaryMonth = Convert.ToDateTime(drpToSalaryMonth).ToString("yyyy-MM-dd");
            Payroll.EmployeeEarningsDetailsDataTable objEmployeeEarningsAssignmentDataTable = new Payroll.EmployeeEarningsDetailsDataTable();
            Payroll.EmployeeDeductionDetailsDataTable objEmployeeDeductionAssignmentDataTable = new Payroll.EmployeeDeductionDetailsDataTable();
            DataTable FolderReconciliationEarning = objDataSet.Tables[0];
            DataTable FolderReconciliationDeduction = objDataSetDeduction.Tables[0];
            DataTable CurrentEarning = new DataTable();
            DataTable CurrentDeduction = new DataTable();
            DataTable PreviousEarning = new DataTable();
            DataTable PreviousDeduction = new DataTable();
            DataRow[] result = FolderReconciliationEarning.Select("SalaryMonthYear='" + drpToSalaryMonth + "'"); // find all the row with matching criteria
            DataRow[] resultD = FolderReconciliationDeduction.Select("SalaryMonthYear='" + drpToSalaryMonth + "'"); // find all the row with matching criteria
            // The previous month is one calendar month earlier than the normalised date, keeping
            // the same day.
            DataRow[] resultPE = FolderReconciliationEarning.Select("SalaryMonthYear='" + Convert.ToDateTime(drpToSalaryMonth).AddMonths(-1).ToString("yyyy-MM-dd") + "'"); // find all the row with matching criteria
            DataRow[] resultPD = FolderReconciliationDeduction.Select("SalaryMonthYear='" + Convert.ToDateTime(drpToSalaryMonth).AddMonths(-1).ToString("yyyy-MM-dd") + "'"); // find all the row with matching criteria
            DataTable dtAdditionalEarningList = objDataSet.Tables[1];
            // CopyToDataTable throws on an empty row array, hence the length checks. When nothing
            // matches, the table stays a new DataTable with no columns. For that reason each later
            // Select on these tables is guarded by Rows.Count > 0: filtering on a missing
            // EmployeeId column would throw.
            if (result.Length > 0) CurrentEarning = result.CopyToDataTable(); // create a new datatable from this result
            if (resultD.Length > 0) CurrentDeduction = resultD.CopyToDataTable(); // create a new datatable from this result
            if (resultPE.Length > 0) PreviousEarning = resultPE.CopyToDataTable(); // create a new datatable from this result
            if (resultPD.Length > 0) PreviousDeduction = resultPD.CopyToDataTable(); // create a new datatable from this result

            // dtEarning collects current-month heads for employees who have no row at all in the
            // previous month.
            DataTable dtEarning = new DataTable();
            dtEarning.Columns.Add("EmployeeCode", typeof(string));
            dtEarning.Columns.Add("EmployeeName", typeof(string));
            dtEarning.Columns.Add("CompanySName", typeof(string));
            dtEarning.Columns.Add("DepartmentSName", typeof(string));
            dtEarning.Columns.Add("SalaryHeadName", typeof(string));
            dtEarning.Columns.Add("IsEarning", typeof(bool));
            dtEarning.Columns.Add("SalaryHeadAmount", typeof(decimal));

            // dtNewDeduction collects previous-month heads for employees who have no row at all in
            // the current month, despite its name.
            DataTable dtNewDeduction = new DataTable();
            dtNewDeduction.Columns.Add("EmployeeCode", typeof(string));
            dtNewDeduction.Columns.Add("EmployeeName", typeof(string));
            dtNewDeduction.Columns.Add("CompanySName", typeof(string));
            dtNewDeduction.Columns.Add("DepartmentSName", typeof(string));
            dtNewDeduction.Columns.Add("SalaryHeadName", typeof(string));
            dtNewDeduction.Columns.Add("IsEarning", typeof(bool));
            dtNewDeduction.Columns.Add("SalaryHeadAmount", typeof(decimal));

            // dtVariation holds current minus previous amounts for employees found in both months.
            // All three tables share one seven-column layout, so Rows.Add takes values in that
            // column order.
            DataTable dtVariation = new DataTable();
            dtVariation.Columns.Add("EmployeeCode", typeof(string));
            dtVariation.Columns.Add("EmployeeName", typeof(string));
            dtVariation.Columns.Add("CompanySName", typeof(string));
            dtVariation.Columns.Add("DepartmentSName", typeof(string));
            dtVariation.Columns.Add("SalaryHeadName", typeof(string));
            dtVariation.Columns.Add("IsEarning", typeof(bool));
            dtVariation.Columns.Add("SalaryHeadAmount", typeof(decimal));
            // Covers every current earning row: it becomes either a variation or, for an employee
            // absent last month, a full amount.
            foreach (DataRow DR in CurrentEarning.Rows)
            {
                int CurrentEmployeeId = Convert.ToInt32(DR["EmployeeId"]);
                string CurrentSalaryHeadName = Convert.ToString(DR["SalaryHeadName"]);
                string CurrentEmployeeCode = Convert.ToString(DR["EmployeeCode"]);
                string CurrentEmployeeName = Convert.ToString(DR["EmployeeName"]);
                string CurrentEmployeeC = Convert.ToString(DR["CompanySName"]);
                string CurrentEmployeeD = Convert.ToString(DR["DepartmentSName"]);
                DataRow DRPer = null;
                // DRPer only records whether the employee had any earning row last month; the
                // per-head lookup comes later.
                if(PreviousEarning.Rows.Count>0)DRPer = PreviousEarning.Select("EmployeeId=" + CurrentEmployeeId.ToString()).FirstOrDefault() ;

                foreach (DataRow dtEarName in dtAdditionalEarningList.Rows)
                {
                    int AdditionalEarningId = Convert.ToInt32(dtEarName["SalaryHeadId"]);
                    string AdditionalEarningName = Convert.ToString(dtEarName["SalaryHeadName"]);
                    // Heads are matched to the list by name, so a name listed twice yields two
                    // output rows, and a name not in the list yields none.
                    if (CurrentSalaryHeadName != AdditionalEarningName) continue;


                    

                    string ListName = Convert.ToString(dtEarName["SalaryHeadName"]);
                    decimal CurrentAmount = Convert.ToDecimal(DR["SalaryHeadAmount"]);
                    bool IsEarning = Convert.ToBoolean(dtEarName["IsEarning"]);

                    // Here the previous amount is looked up by the list's SalaryHeadId, and a head
                    // missing last month counts as 0. For example, 12000 now against nothing gives
                    // 12000, and 12000 against 11500 gives 500. A zero difference is still
                    // recorded.
                    if (DRPer != null)
                    {
                        DataRow DRpE = PreviousEarning.Select("EmployeeId=" + CurrentEmployeeId.ToString() + " and SalaryHeadId=" + AdditionalEarningId.ToString()).FirstOrDefault();
                        // A null DRpE becomes 0 here. Unlike the deduction loop, the current
                        // amount on the line above has no DBNull guard and must be filled.
                        decimal PreviousAmount = Convert.ToDecimal(DRpE == null ? 0 : DRpE["SalaryHeadAmount"]);
                        decimal Variation = CurrentAmount - PreviousAmount;
                        dtVariation.Rows.Add(CurrentEmployeeCode, CurrentEmployeeName, CurrentEmployeeC, CurrentEmployeeD, ListName, IsEarning, Variation);
                    }
                    else
                    {
                        // The employee had no earnings last month, so the whole current amount is
                        // reported instead of a difference.
                        dtEarning.Rows.Add(CurrentEmployeeCode, CurrentEmployeeName, CurrentEmployeeC, CurrentEmployeeD, ListName, IsEarning, CurrentAmount);
                    }
                }
            }
            // Deductions follow the same pattern as earnings, with DBNull amounts read as 0.
            foreach (DataRow DR in CurrentDeduction.Rows)
            {
                int CurrentEmployeeId = Convert.ToInt32(DR["EmployeeId"]);
                int CurrentSalaryHeadId = Convert.ToInt32(DR["SalaryHeadId"]);
                string CurrentSalaryHeadName = Convert.ToString(DR["SalaryHeadName"]);
                string CurrentEmployeeCode = Convert.ToString(DR["EmployeeCode"]);
                string CurrentEmployeeName = Convert.ToString(DR["EmployeeName"]);
                string CurrentEmployeeC = Convert.ToString(DR["CompanySName"]);
                string CurrentEmployeeD = Convert.ToString(DR["DepartmentSName"]);
                DataRow DRPer = null;
                if (PreviousDeduction.Rows.Count > 0) DRPer = PreviousDeduction.Select("EmployeeId=" + CurrentEmployeeId.ToString()).FirstOrDefault();

                foreach (DataRow dtEarName in dtAdditionalEarningList.Rows)
                {
                    int AdditionalEarningId = Convert.ToInt32(dtEarName["SalaryHeadId"]);
                    string AdditionalEarningName = Convert.ToString(dtEarName["SalaryHeadName"]);
                    if (CurrentSalaryHeadName != AdditionalEarningName) continue;

                    string ListName = Convert.ToString(dtEarName["SalaryHeadName"]);
                    decimal CurrentAmount = DR["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(DR["SalaryHeadAmount"]);
                    bool IsEarning = Convert.ToBoolean(dtEarName["IsEarning"]);

                    if (DRPer != null)
                    {
                        DataRow DRpE= null;
                        if (PreviousDeduction.Rows.Count > 0) DRpE =  PreviousDeduction.Select("EmployeeId=" + CurrentEmployeeId.ToString() + " and SalaryHeadId=" + AdditionalEarningId.ToString()).FirstOrDefault();
                        // Unlike earnings, a deduction head that exists only this month, for an
                        // employee present in both months, produces no variation row at all.
                        if (DRpE != null)
                        {
                            decimal PreviousAmount = DRpE["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(DRpE["SalaryHeadAmount"]);
                            decimal Variation = CurrentAmount - PreviousAmount;
                            dtVariation.Rows.Add(CurrentEmployeeCode, CurrentEmployeeName, CurrentEmployeeC, CurrentEmployeeD, ListName, IsEarning, Variation);
                        }
                    }
                    else
                    {
                        dtEarning.Rows.Add(CurrentEmployeeCode, CurrentEmployeeName, CurrentEmployeeC, CurrentEmployeeD, ListName, IsEarning, CurrentAmount);
                    }
                }
            }
            // The previous-month pass picks up what the current-month passes cannot see: employees
            // who have disappeared entirely, and heads dropped for employees still present. Heads
            // present in both months were already handled above and are skipped here.
            foreach (DataRow DR in PreviousEarning.Rows)
            {
                int PreviousEmployeeId = Convert.ToInt32(DR["EmployeeId"]);
                int PreviousSalaryHeadId = Convert.ToInt32(DR["SalaryHeadId"]);
                string PreviousSalaryHeadName = Convert.ToString(DR["SalaryHeadName"]);
                string PreviousEmployeeCode = Convert.ToString(DR["EmployeeCode"]);
                string PreviousEmployeeName = Convert.ToString(DR["EmployeeName"]);
                string PreviousEmployeeC = Convert.ToString(DR["CompanySName"]);
                string PreviousEmployeeD = Convert.ToString(DR["DepartmentSName"]);
                DataRow DRCur = null;
                // DRCur checks the employee as a whole. DRCurrent checks this employee with this
                // previous row's own SalaryHeadId.
                if (CurrentEarning.Rows.Count > 0) DRCur = CurrentEarning.Select("EmployeeId=" + PreviousEmployeeId.ToString()).FirstOrDefault();
                DataRow DRCurrent = CurrentEarning.Rows.Count > 0 ? CurrentEarning.Select("EmployeeId=" + PreviousEmployeeId.ToString() + " and SalaryHeadId=" + PreviousSalaryHeadId.ToString()).FirstOrDefault() : null;
                // The employee has no current earnings, so each name-matched head goes to
                // dtNewDeduction with last month's amount, despite the CurrentAmount variable
                // name.
                if (DRCur == null)
                {
                    foreach (DataRow dtEarName in dtAdditionalEarningList.Rows)
                    {
                        int AdditionalEarningId = Convert.ToInt32(dtEarName["SalaryHeadId"]);
                        string AdditionalEarningName = Convert.ToString(dtEarName["SalaryHeadName"]);
                        if (PreviousSalaryHeadName != AdditionalEarningName) continue;
                        bool IsEarning = Convert.ToBoolean(dtEarName["IsEarning"]);
                        string ListName = Convert.ToString(dtEarName["SalaryHeadName"]);
                        decimal CurrentAmount = DR["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(DR["SalaryHeadAmount"]);
                        dtNewDeduction.Rows.Add(PreviousEmployeeCode, PreviousEmployeeName, PreviousEmployeeC, PreviousEmployeeD, ListName, IsEarning, CurrentAmount);
                    }
                        
                }
                else if (DRCurrent == null)
                {
                    // The head was dropped this month, so the variation is the negative previous
                    // amount; for example, 3000 last month gives -3000.
                    decimal CurrentAmount = DR["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(DR["SalaryHeadAmount"]);
                    decimal Variation = 0 - CurrentAmount;
                    // IsEarning is fixed to true here, and the head name comes from the row itself
                    // rather than the head list.
                    dtVariation.Rows.Add(PreviousEmployeeCode, PreviousEmployeeName, PreviousEmployeeC, PreviousEmployeeD, PreviousSalaryHeadName, true, Variation);
                }
            }
            // This mirrors the previous-earnings pass for deductions, with dropped heads recorded
            // as IsEarning false.
            foreach (DataRow DR in PreviousDeduction.Rows)
            {
                int PreviousEmployeeId = Convert.ToInt32(DR["EmployeeId"]);
                int PreviousSalaryHeadId = Convert.ToInt32(DR["SalaryHeadId"]);
                string PreviousSalaryHeadName = Convert.ToString(DR["SalaryHeadName"]);
                string PreviousEmployeeCode = Convert.ToString(DR["EmployeeCode"]);
                string PreviousEmployeeName = Convert.ToString(DR["EmployeeName"]);
                string PreviousEmployeeC = Convert.ToString(DR["CompanySName"]);
                string PreviousEmployeeD = Convert.ToString(DR["DepartmentSName"]);
                string SalaryHeadName = Convert.ToString(DR["SalaryHeadName"]);
                DataRow DRCur = null;
                if (CurrentDeduction.Rows.Count > 0) DRCur = CurrentDeduction.Select("EmployeeId=" + PreviousEmployeeId.ToString()).FirstOrDefault();
                DataRow DRCurrent = CurrentDeduction.Rows.Count > 0 ? CurrentDeduction.Select("EmployeeId=" + PreviousEmployeeId.ToString() + " and SalaryHeadId=" + PreviousSalaryHeadId.ToString()).FirstOrDefault() : null;
                if (DRCur == null)
                {
                    foreach (DataRow dtEarName in dtAdditionalEarningList.Rows)
                    {
                        int AdditionalEarningId = Convert.ToInt32(dtEarName["SalaryHeadId"]);
                        string AdditionalEarningName = Convert.ToString(dtEarName["SalaryHeadName"]);
                        if (PreviousSalaryHeadName != AdditionalEarningName) continue;
                        bool IsEarning = Convert.ToBoolean(dtEarName["IsEarning"]);
                        string ListName = Convert.ToString(dtEarName["SalaryHeadName"]);
                        decimal CurrentAmount = DR["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(DR["SalaryHeadAmount"]);
                        dtNewDeduction.Rows.Add(PreviousEmployeeCode, PreviousEmployeeName, PreviousEmployeeC, PreviousEmployeeD, ListName, IsEarning, CurrentAmount);
                    }

                }
                else if (DRCurrent == null)
                {
                    decimal CurrentAmount = DR["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(DR["SalaryHeadAmount"]);
                    decimal Variation = 0 - CurrentAmount;
                    // For a dropped deduction head, IsEarning is fixed to false, and the name
                    // comes from the row rather than the head list.
                    dtVariation.Rows.Add(PreviousEmployeeCode, PreviousEmployeeName, PreviousEmployeeC, PreviousEmployeeD, SalaryHeadName, false, Variation);
                }
            }

            // Each working table is copied field by field into a typed EmployeeEarningsDetails
            // table, whose columns are SalaryHadName and SalaryHeadamount.
            objEmployeeEarningsAssignmentDataTable = new Payroll.EmployeeEarningsDetailsDataTable();
            foreach (DataRow dr in dtEarning.Rows)
            {
                Payroll.EmployeeEarningsDetailsRow objEmployeeEarningsAssignmentRow = objEmployeeEarningsAssignmentDataTable.NewEmployeeEarningsDetailsRow();
                objEmployeeEarningsAssignmentRow.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeEarningsAssignmentRow.EmployeeName = dr["EmployeeName"].ToString();
                objEmployeeEarningsAssignmentRow.CompanySName = dr["CompanySName"].ToString();
                objEmployeeEarningsAssignmentRow.DepartmentSName = dr["DepartmentSName"].ToString();
                objEmployeeEarningsAssignmentRow.SalaryHadName = dr["SalaryHeadName"].ToString();
                objEmployeeEarningsAssignmentRow.SalaryHeadamount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                objEmployeeEarningsAssignmentRow.IsEarning = Convert.ToBoolean(dr["IsEarning"]);
                objEmployeeEarningsAssignmentDataTable.AddEmployeeEarningsDetailsRow(objEmployeeEarningsAssignmentRow);
            }

            // The previous-month-only rows, earnings and deductions alike, also go into an
            // EmployeeEarningsDetails table.
            Payroll.EmployeeEarningsDetailsDataTable objNewEarningDataTable = new Payroll.EmployeeEarningsDetailsDataTable();
            foreach (DataRow dr in dtNewDeduction.Rows)
            {
                Payroll.EmployeeEarningsDetailsRow objEmployeeEarningsAssignmentRow = objNewEarningDataTable.NewEmployeeEarningsDetailsRow();
                objEmployeeEarningsAssignmentRow.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeEarningsAssignmentRow.EmployeeName = dr["EmployeeName"].ToString();
                objEmployeeEarningsAssignmentRow.CompanySName = dr["CompanySName"].ToString();
                objEmployeeEarningsAssignmentRow.DepartmentSName = dr["DepartmentSName"].ToString();
                objEmployeeEarningsAssignmentRow.SalaryHadName = dr["SalaryHeadName"].ToString();
                objEmployeeEarningsAssignmentRow.SalaryHeadamount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                objEmployeeEarningsAssignmentRow.IsEarning = Convert.ToBoolean(dr["IsEarning"]);
                objNewEarningDataTable.AddEmployeeEarningsDetailsRow(objEmployeeEarningsAssignmentRow);
            }

            //variation
            Payroll.EmployeeEarningsDetailsDataTable objVariationDataTable = new Payroll.EmployeeEarningsDetailsDataTable();
            foreach (DataRow dr in dtVariation.Rows)
            {
                Payroll.EmployeeEarningsDetailsRow objEmployeeEarningsAssignmentRow = objVariationDataTable.NewEmployeeEarningsDetailsRow();
                objEmployeeEarningsAssignmentRow.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeEarningsAssignmentRow.EmployeeName = dr["EmployeeName"].ToString();
                objEmployeeEarningsAssignmentRow.CompanySName = dr["CompanySName"].ToString();
                objEmployeeEarningsAssignmentRow.DepartmentSName = dr["DepartmentSName"].ToString();
                objEmployeeEarningsAssignmentRow.SalaryHadName = dr["SalaryHeadName"].ToString();
                objEmployeeEarningsAssignmentRow.SalaryHeadamount = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                objEmployeeEarningsAssignmentRow.IsEarning = Convert.ToBoolean(dr["IsEarning"]);
                objVariationDataTable.AddEmployeeEarningsDetailsRow(objEmployeeEarningsAssignmentRow);
            }
            // The order of the list is part of the contract: index 0 holds current-month-only
            // employees, index 1 previous-month-only employees, and index 2 the variations.
            List<DataTable> LstObj = new List<DataTable>();
            LstObj.Add(objEmployeeEarningsAssignmentDataTable);
            LstObj.Add(objNewEarningDataTable);
            LstObj.Add(objVariationDataTable);
            return LstObj;
        }
    }
}
