/*
 * Turns DataSets of payroll rows into typed report tables for yearly labour welfare fund,
 * professional tax and ESI reports, ESI challans, gratuity and employee advances, and also builds
 * a summary object for one employee's advances. Most methods follow one pattern: read rows by
 * position from the given DataSet, group them by EmployeeId, and fill one typed row per employee
 * or per detail row. Each report method returns a list holding exactly one table. Some steps call
 * the database or other management classes using this object's tenant context and session user.
 * The yearly reports walk month by month through a date range and write each month's values into
 * columns named after the month.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Globalization;
using SmartOfficeStoreProcedureLibrary;
using eTimeMate_Library.ClassObj;
using System.Data.SqlClient;
using ClosedXML.Excel;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Builds one report row per employee from Tables[0] of the DataSet. For each month in the
        /// chosen year it writes the employee, employer and total contribution into that month's
        /// columns. A YearWise value of exactly "CalendayYear" switches the range to calendar-year
        /// bounds; any other value uses financial-year bounds.
        /// </summary>
        public List<System.Data.DataTable> LWFYearlyReport_Click(System.Data.DataSet objDataSet, string drpFinancialYear, string YearWise)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();
            // Typed table that gets one row per employee who has at least one detail row.
            Payroll.LWFYearlyReportDataTable objLWFYearlyReportDataTable
                = new Payroll.LWFYearlyReportDataTable();

            System.Data.DataTable dtLWFDetails = objDataSet.Tables[0];
            System.Data.DataTable dtMonthWiseDetails = objDataSet.Tables[1];
            System.Data.DataTable dtMonthWiseDetailsHeader = new System.Data.DataTable();

            // CopyToDataTable throws on an empty sequence, so the grouping runs only when rows
            // exist. Otherwise the header table stays empty, the employee loop runs zero times,
            // and the method returns an empty typed table.
            if (dtLWFDetails.Rows.Count > 0)
            {
                // Keeps the first row of each EmployeeId group, giving one header row per distinct
                // employee in the order they first appear.
                dtMonthWiseDetailsHeader = (dtLWFDetails.Select().AsEnumerable()
    .GroupBy(objDataRow => objDataRow["EmployeeId"])
    .Select(x => x.First()).CopyToDataTable());

            }
            // Convert.ToInt16 gives 0 for a null string and throws on text that is not a number or
            // does not fit in a 16-bit integer.
            int FinancialYear = Convert.ToInt16(drpFinancialYear);

            foreach (System.Data.DataRow dtMonthWise in dtMonthWiseDetailsHeader.Rows)
            {
                // The range is worked out again for each employee because the month loop below
                // moves the start date forward. Without this reset, the second employee would
                // start past the end date and get no month values.
                DateTime FinancialYearStartDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear);
                DateTime FinancialYearEndDate = CommonFunction.GetFinancialYearEndDate_DateTimeByYear(FinancialYear);

                if (YearWise == "CalendayYear")
                {
                    FinancialYearStartDate = CommonFunction.GetCalendarYearBeginDateByYear_DateTime(FinancialYear);
                    FinancialYearEndDate = CommonFunction.GetCalendarYearEndDateByYear_DateTime(FinancialYear);
                }

                // The id is placed into the filter text as a bare number, so EmployeeId has to be
                // numeric for the expression to parse.
                DataRow[] EmployeeLWFDetails = dtLWFDetails.Select("EmployeeId=" + dtMonthWise["EmployeeId"]?.ToString());
                if (EmployeeLWFDetails != null && EmployeeLWFDetails.Length != 0)
                {
                    Payroll.LWFYearlyReportRow objLWFYearlyReportRow;
                    objLWFYearlyReportRow = objLWFYearlyReportDataTable.NewLWFYearlyReportRow();
                    // Descriptive fields come only from the first matching row. Values in the
                    // employee's other rows for these columns are not read.
                    objLWFYearlyReportRow.EmployeeCode = EmployeeLWFDetails[0]["EmployeeCode"].ToString();
                    objLWFYearlyReportRow.EmployeeName = EmployeeLWFDetails[0]["EmployeeName"].ToString();
                    objLWFYearlyReportRow.DepartmentSName = EmployeeLWFDetails[0]["DepartmentSName"].ToString();
                    objLWFYearlyReportRow.Grade = EmployeeLWFDetails[0]["Grade"].ToString();
                    objLWFYearlyReportRow.Team = EmployeeLWFDetails[0]["Team"].ToString();
                    objLWFYearlyReportRow.Location = EmployeeLWFDetails[0]["Location"].ToString();
                    objLWFYearlyReportRow.CategorySName = EmployeeLWFDetails[0]["CategorySName"].ToString();
                    objLWFYearlyReportRow.EmployementType = EmployeeLWFDetails[0]["EmployementType"].ToString();
                    objLWFYearlyReportRow.Designation = EmployeeLWFDetails[0]["Designation"].ToString();
                    // Moves one month at a time and includes the end date. For example, a start of
                    // the 1st of April and an end of the 31st of March in the next year visits
                    // April through March, twelve times. AddMonths keeps the day of month, so
                    // every visited date has the start date's day.
                    for (; FinancialYearStartDate <= FinancialYearEndDate; FinancialYearStartDate = FinancialYearStartDate.AddMonths(1))
                    {
                        // A DataRow array has no Select, so the employee's rows are copied into a
                        // new table each month to filter them. The match is on the full yyyy-MM-dd
                        // text, so a stored SalaryMonthYear with a different day than the loop
                        // date is not found.
                        DataRow MonthWiseDetails = EmployeeLWFDetails.CopyToDataTable().Select("SalaryMonthYear='" + FinancialYearStartDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                        if (MonthWiseDetails != null)
                        {
                            // A DBNull contribution counts as 0. For example, an employee share of
                            // 20 and an employer share of 40 give a total of 60.
                            decimal LWFEmployeeContri = MonthWiseDetails["LWFEmployeeContri"] == DBNull.Value ? 0 : Convert.ToDecimal(MonthWiseDetails["LWFEmployeeContri"]);
                            decimal LWFEmployerContri = MonthWiseDetails["LWFEmployerContri"] == DBNull.Value ? 0 : Convert.ToDecimal(MonthWiseDetails["LWFEmployerContri"]);
                            decimal LWFTotalContri = LWFEmployeeContri + LWFEmployerContri;
                            // The column name is the month abbreviation for the current culture
                            // followed by a suffix, for example "Apr" plus "EmployeeContri". The
                            // typed table needs columns with exactly these names. Months with no
                            // matching row leave their columns untouched.
                            objLWFYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "EmployeeContri"] = LWFEmployeeContri;
                            objLWFYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "EmployerContri"] = LWFEmployerContri;
                            objLWFYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "TotalContri"] = LWFTotalContri;
                        }
                    }
                    // The row is added even when no month matched, so an employee with rows only
                    // outside the range still appears, with empty month columns.
                    objLWFYearlyReportDataTable.AddLWFYearlyReportRow(objLWFYearlyReportRow);
                }
            }
            // The list always holds exactly this one table, which may have no rows.
            List.Add(objLWFYearlyReportDataTable);
            return List;
        }
        /// <summary>
        /// Builds one yearly professional tax row per employee from Tables[0], with PT gross and PT
        /// deducted for each month of the financial year. When drp_PTGroup is not 0, only employees
        /// whose company is mapped to that PT group in Tables[1] are kept.
        /// </summary>
        public List<System.Data.DataTable> PTYearlyReport_Click(System.Data.DataSet objDataSet,
            string drPTinancialYear, string drp_PTGroup)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();
            Payroll.PTYearlyReportDataTable objPTYearlyReportDataTable
                = new Payroll.PTYearlyReportDataTable();

            System.Data.DataTable dtPTDetails = objDataSet.Tables[0];
            System.Data.DataTable dtEmployeeMapping = objDataSet.Tables[1];
            System.Data.DataTable dtMonthWiseDetailsHeader = new System.Data.DataTable();

            // The guard avoids CopyToDataTable on an empty sequence. With no detail rows the loop
            // does nothing and an empty table is returned.
            if (dtPTDetails.Rows.Count > 0)
            {
                dtMonthWiseDetailsHeader = (dtPTDetails.Select().AsEnumerable()
    .GroupBy(objDataRow => objDataRow["EmployeeId"])
    .Select(x => x.First()).CopyToDataTable());

            }
            int FinancialYear = Convert.ToInt16(drPTinancialYear);


            foreach (System.Data.DataRow dtMonthWise in dtMonthWiseDetailsHeader.Rows)
            {
                // The range is reset for each employee because the month loop below advances the
                // start date in place.
                DateTime FinancialYearStartDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear);
                DateTime FinancialYearEndDate = CommonFunction.GetFinancialYearEndDate_DateTime(FinancialYear);

                DataRow[] EmployeePTDetails = dtPTDetails.Select("EmployeeId=" + dtMonthWise["EmployeeId"]?.ToString());
                if (EmployeePTDetails != null && EmployeePTDetails.Length != 0)
                {
                    // A group value of 0 means all groups. Any other value needs a row in the
                    // mapping table with the employee's CompanyId and that PTGroupId, or the
                    // employee is skipped. Both values go through Convert.ToInt16, so each must
                    // fit in a 16-bit integer.
                    if (Convert.ToInt16(drp_PTGroup) != 0)
                    {
                        int CompanyId = Convert.ToInt16(EmployeePTDetails[0]["CompanyId"]);
                        int PTGroupId = Convert.ToInt16(drp_PTGroup);
                        DataRow CurrentGroup = dtEmployeeMapping.Select("CompanyId=" + CompanyId + " and PTGroupId=" + PTGroupId).FirstOrDefault();
                        if (CurrentGroup == null)
                            continue;
                    }
                    Payroll.PTYearlyReportRow objPTYearlyReportRow;
                    objPTYearlyReportRow = objPTYearlyReportDataTable.NewPTYearlyReportRow();
                    // Descriptive columns are read from the employee's first detail row only.
                    objPTYearlyReportRow.EmployeeCode = EmployeePTDetails[0]["EmployeeCode"].ToString();
                    objPTYearlyReportRow.EmployeeName = EmployeePTDetails[0]["EmployeeName"].ToString();
                    objPTYearlyReportRow.DepartmentSName = EmployeePTDetails[0]["DepartmentSName"].ToString();
                    objPTYearlyReportRow.Grade = EmployeePTDetails[0]["Grade"].ToString();
                    objPTYearlyReportRow.Team = EmployeePTDetails[0]["Team"].ToString();
                    objPTYearlyReportRow.Location = EmployeePTDetails[0]["Location"].ToString();
                    objPTYearlyReportRow.CategorySName = EmployeePTDetails[0]["CategorySName"].ToString();
                    objPTYearlyReportRow.Designation = EmployeePTDetails[0]["Designation"].ToString();
                    // Walks the range one month at a time, including the end date, and AddMonths
                    // keeps the start date's day of month.
                    for (; FinancialYearStartDate <= FinancialYearEndDate; FinancialYearStartDate = FinancialYearStartDate.AddMonths(1))
                    {
                        // Matches the month by exact yyyy-MM-dd text, after copying the employee's
                        // rows into a throwaway table so they can be filtered.
                        DataRow MonthWiseDetails = EmployeePTDetails.CopyToDataTable().Select("SalaryMonthYear='" + FinancialYearStartDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                        if (MonthWiseDetails != null)
                        {
                            // Month column names are the current culture's month abbreviation plus
                            // "PTGross" or "PTDeducted". They must match the typed table's column
                            // names.
                            objPTYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "PTGross"] = MonthWiseDetails["PTGrossAmount"] == null ? 0 : MonthWiseDetails["PTGrossAmount"];
                            objPTYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "PTDeducted"] = MonthWiseDetails["PTAmount"] == null ? 0 : MonthWiseDetails["PTAmount"];
                        }
                    }
                    // The row is added whether or not any month matched.
                    objPTYearlyReportDataTable.AddPTYearlyReportRow(objPTYearlyReportRow);
                }
            }
            List.Add(objPTYearlyReportDataTable);
            return List;
        }
        /// <summary>
        /// Builds one ESI challan row per employee listed in Tables[0] for the given salary month.
        /// It draws on ESI amounts (Tables[1]), pay days (Tables[2]) and, when an ESI group is
        /// chosen, the company-to-group mapping (Tables[3]). Working employees without an ESI row
        /// are left out. Employees who are not working stay in and may get a last working day and a
        /// reason code.
        /// </summary>
        public List<System.Data.DataTable> ESIChallanReport_Click(System.Data.DataSet objDataSet, string drp_ESIGroup, DateTime SalaryMonth)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();

            System.Data.DataTable dtEmployee = objDataSet.Tables[0];
            System.Data.DataTable dtESIDetails = objDataSet.Tables[1];
            System.Data.DataTable dtEmployeeLastWorkingDay = objDataSet.Tables[2];
            System.Data.DataTable dtEmployeeMapping = objDataSet.Tables[3];
            // Used only to look up the reason code when pay days are zero.
            EmployeeManagement _objCommonFunction = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Payroll.ESIChallanReportDataTable objESIChallanReportDataTable
                = new Payroll.ESIChallanReportDataTable();
            foreach (DataRow dr in dtEmployee.Rows)
            {
                // A group of 0 keeps every employee. Otherwise the employee's CompanyId must
                // appear with that ESIGroupId in the mapping table, or the employee is skipped
                // before any row is filled.
                if (Convert.ToInt16(drp_ESIGroup) != 0)

                {
                    int CompanyId = Convert.ToInt16(dr["CompanyId"]);
                    int ESIGroupId = Convert.ToInt16(drp_ESIGroup);
                    DataRow CurrentGroup = dtEmployeeMapping.Select("CompanyId=" + CompanyId + " and ESIGroupId=" + ESIGroupId).FirstOrDefault();
                    if (CurrentGroup == null)
                        continue;
                }

                Payroll.ESIChallanReportRow objESIChallanReportRow;
                objESIChallanReportRow = objESIChallanReportDataTable.NewESIChallanReportRow();
                objESIChallanReportRow.IPNumber = dr["ESINo"].ToString();
                objESIChallanReportRow.IPName = dr["EmployeeName"].ToString();
                string EmployeeId = dr["EmployeeId"].ToString();
                // Only the first ESI row and the first pay-days row for the employee are used.
                // Either may be null when the employee has none.
                DataRow dtESI = dtESIDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                DataRow dtSuppSalaryGenerationDetail = dtEmployeeLastWorkingDay.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                var Status = dr["Status"].ToString();
                // A DBNull DOR is taken as the salary month, so no last working day is set from it.
                DateTime DOR = dr["DOR"] == DBNull.Value ? SalaryMonth : Convert.ToDateTime(dr["DOR"]);
                // The comparison uses year and month only. For example, a non-working employee
                // whose DOR falls in March, in a challan for April, gets last working day DOR and
                // reason code "2". If DOR falls in April itself, neither field is set here. The
                // invariant culture keeps the slash separators fixed.
                if (Status != "Working" && DOR.ToString("yyyy-MM") != SalaryMonth.ToString("yyyy-MM"))
                {
                    objESIChallanReportRow.LastWorkingDay = DOR.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    objESIChallanReportRow.ReasonCode = "2";
                }
                // Working employees without ESI data are dropped. Non-working employees are kept
                // even without ESI data, so they still show on the challan.
                if (dtESI == null && Status == "Working")
                    continue;
                // Defaults apply when the lookups below find nothing: gross "0" and pay days "0".
                objESIChallanReportRow.ESIGross = "0";
                objESIChallanReportRow.PayDays = "0";
                if (dtSuppSalaryGenerationDetail != null)
                    objESIChallanReportRow.PayDays = dtSuppSalaryGenerationDetail["SalaryPayDays"].ToString();
                if (dtESI != null)
                    objESIChallanReportRow.ESIGross = dtESI["ESIGrossAmount"].ToString();

                if (dtESI != null)
                {
                    string SalaryMonthYear = Convert.ToDateTime(dtESI["SalaryMonthYear"]).ToString("yyyy-MM-dd");
                    // The check compares text, so only pay days stored exactly as "0" trigger the
                    // lookup. The looked-up code replaces any "2" set earlier for a past leaving
                    // date.
                    if (objESIChallanReportRow.PayDays == "0")
                    {
                        string zeroPayDaysReasonCode = _objCommonFunction.GetESIZeroPayDaysReasonCode(SalaryMonthYear, EmployeeId);
                        objESIChallanReportRow.ReasonCode = zeroPayDaysReasonCode;
                        if (Status != "Working")
                        {
                            objESIChallanReportRow.ReasonCode = zeroPayDaysReasonCode;
                        }
                    }
                }
                // Every employee who reaches this point gets a row, including non-working ones
                // with no ESI data, whose gross and pay days stay "0".
                objESIChallanReportDataTable.AddESIChallanReportRow(objESIChallanReportRow);
            }
            List.Add(objESIChallanReportDataTable);
            return List;
        }
        /// <summary>
        /// Builds supplementary ESI challan rows from the same four tables as the regular challan.
        /// The ESI gross adds the employee's arrear total for the ESI row's salary month.
        /// Supplementary employee and employer ESI amounts are copied in. There is no salary-month
        /// parameter, so the leaving-date rule depends only on whether an ESI row exists.
        /// </summary>
        public List<System.Data.DataTable> ESISuppChallanReport_Click(System.Data.DataSet objDataSet, string drp_ESIGroup)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();

            System.Data.DataTable dtEmployee = objDataSet.Tables[0];
            System.Data.DataTable dtESIDetails = objDataSet.Tables[1];
            System.Data.DataTable dtEmployeeLastWorkingDay = objDataSet.Tables[2];
            System.Data.DataTable dtEmployeeMapping = objDataSet.Tables[3];
            EmployeeManagement _objCommonFunction = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            Payroll.ESIChallanReportDataTable objESIChallanReportDataTable
                = new Payroll.ESIChallanReportDataTable();
            foreach (DataRow dr in dtEmployee.Rows)
            {
                if (Convert.ToInt16(drp_ESIGroup) != 0)

                {
                    int CompanyId = Convert.ToInt16(dr["CompanyId"]);
                    int ESIGroupId = Convert.ToInt16(drp_ESIGroup);
                    DataRow CurrentGroup = dtEmployeeMapping.Select("CompanyId=" + CompanyId + " and ESIGroupId=" + ESIGroupId).FirstOrDefault();
                    if (CurrentGroup == null)
                        continue;
                }

                Payroll.ESIChallanReportRow objESIChallanReportRow;
                objESIChallanReportRow = objESIChallanReportDataTable.NewESIChallanReportRow();

                // A DBNull ESI number becomes an empty string.
                objESIChallanReportRow.IPNumber = dr["ESINo"] == DBNull.Value ? "" : dr["ESINo"].ToString();
                objESIChallanReportRow.IPName = dr["EmployeeName"].ToString();
                string EmployeeId = dr["EmployeeId"].ToString();
                DataRow dtESI = dtESIDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                DataRow dtSuppSalaryGenerationDetail = dtEmployeeLastWorkingDay.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                var Status = dr["Status"].ToString();

                // A non-working employee with no ESI row gets reason code "2" and a last working
                // day in dd-MM-yyyy form, or the text "3000-01-01" when DOR is DBNull.
                if (Status != "Working" && dtESI == null)
                {
                    objESIChallanReportRow.LastWorkingDay = dr["DOR"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["DOR"]).ToString("dd-MM-yyyy");
                    objESIChallanReportRow.ReasonCode = "2";
                }
                if (dtESI == null && Status == "Working")
                    continue;

                // These stay at "" and 0 when there is no ESI row, and the empty month text is
                // still passed to the reason-code lookup below.
                string SalaryMonthYear = "";
                decimal ESIGrossAmount = 0;
                decimal SuppGrossAmount = 0;
                if (dtESI != null)
                {
                    SalaryMonthYear = Convert.ToDateTime(dtESI["SalaryMonthYear"]).ToString("yyyy-MM-dd");
                    ESIGrossAmount = dtESI["ESIGrossAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dtESI["ESIGrossAmount"]);
                    // Convert.ToInt32 rounds halves to the nearest even number, so 12.5 becomes
                    // "12" and 13.5 becomes "14". DBNull becomes "0".
                    objESIChallanReportRow.SuppEmployeeESIAmount = dtESI["SuppEmployeeESIAmount"] == DBNull.Value ? "0" : Convert.ToInt32(dtESI["SuppEmployeeESIAmount"]).ToString();
                    objESIChallanReportRow.SuppEmployerESIAmount = dtESI["SuppEmployerESIAmount"] == DBNull.Value ? "0" : Convert.ToInt32(dtESI["SuppEmployerESIAmount"]).ToString();
                    // Sums ArrearAmount for this employee and the ESI row's payroll month. The id
                    // and month are written directly into the query text.
                    var query1 = "select sum(ArrearAmount) from PRoll_EmployeeArrearAmount where EmployeeId="
                        + EmployeeId + " and PayrollMonth=" + "#" + SalaryMonthYear + "#";
                    SuppGrossAmount = SmartOfficePayroll_ExecuteScalarDecimal(query1, "");

                    // The supplementary gross is the ESI gross plus arrears. For example, 15000
                    // plus an arrear sum of 2000 gives "17000".
                    objESIChallanReportRow.ESIGross = (ESIGrossAmount + SuppGrossAmount).ToString();
                }
                // If anything in this block throws, the row is not added and the loop moves on to
                // the next employee.
                try
                {
                    if (dtSuppSalaryGenerationDetail != null)
                    {
                        // DBNull pay days become "0". A zero is then matched as exact text to
                        // fetch a reason code, which replaces any "2" set above.
                        objESIChallanReportRow.PayDays = dtSuppSalaryGenerationDetail["SalaryPayDays"] == DBNull.Value ? "0" : dtSuppSalaryGenerationDetail["SalaryPayDays"].ToString();
                        if (objESIChallanReportRow.PayDays == "0")
                        {
                            string zeroPayDaysReasonCode = _objCommonFunction.GetESIZeroPayDaysReasonCode(SalaryMonthYear, EmployeeId);
                            objESIChallanReportRow.ReasonCode = zeroPayDaysReasonCode;
                            if (Status != "Working")
                            {
                                objESIChallanReportRow.ReasonCode = zeroPayDaysReasonCode;
                            }
                        }
                    }
                    else
                    {
                        // With no pay-days row, gross and pay days are forced to "0", even if an
                        // ESI gross was computed above.
                        objESIChallanReportRow.ESIGross = "0";
                        objESIChallanReportRow.PayDays = "0";
                    }
                    objESIChallanReportDataTable.AddESIChallanReportRow(objESIChallanReportRow);
                }
                catch (Exception)
                {
                }
            }
            List.Add(objESIChallanReportDataTable);
            return List;
        }
        /// <summary>
        /// Builds one yearly ESI row per employee from Tables[0], writing ESI gross and the
        /// employee and employer ESI amounts into each month's columns across the financial year.
        /// </summary>
        public List<System.Data.DataTable> ESIYearlyReport_Click(System.Data.DataSet objDataSet,
           string drESIinancialYear)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();
            Payroll.ESIYearlyReportDataTable objESIYearlyReportDataTable
                = new Payroll.ESIYearlyReportDataTable();

            System.Data.DataTable dtLWFDetails = objDataSet.Tables[0];
            System.Data.DataTable dtMonthWiseDetailsHeader = new System.Data.DataTable();

            // The guard is needed because CopyToDataTable throws on an empty sequence. No detail
            // rows means an empty result table.
            if (dtLWFDetails.Rows.Count > 0)
            {
                dtMonthWiseDetailsHeader = (dtLWFDetails.Select().AsEnumerable()
    .GroupBy(objDataRow => objDataRow["EmployeeId"])
    .Select(x => x.First()).CopyToDataTable());

            }
            int FinancialYear = Convert.ToInt16(drESIinancialYear);

            foreach (System.Data.DataRow dtMonthWise in dtMonthWiseDetailsHeader.Rows)
            {
                // The range is reset for each employee, since the month loop below moves the start
                // date forward.
                DateTime FinancialYearStartDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear);
                DateTime FinancialYearEndDate = CommonFunction.GetFinancialYearEndDate_DateTime(FinancialYear);

                DataRow[] EmployeeLWFDetails = dtLWFDetails.Select("EmployeeId=" + dtMonthWise["EmployeeId"]?.ToString());
                if (EmployeeLWFDetails != null && EmployeeLWFDetails.Length != 0)
                {
                    Payroll.ESIYearlyReportRow objESIYearlyReportRow;
                    objESIYearlyReportRow = objESIYearlyReportDataTable.NewESIYearlyReportRow();
                    objESIYearlyReportRow.EmployeeCode = EmployeeLWFDetails[0]["EmployeeCode"].ToString();
                    objESIYearlyReportRow.EmployeeName = EmployeeLWFDetails[0]["EmployeeName"].ToString();
                    objESIYearlyReportRow.DepartmentSName = EmployeeLWFDetails[0]["DepartmentSName"].ToString();
                    objESIYearlyReportRow.Grade = EmployeeLWFDetails[0]["Grade"].ToString();
                    objESIYearlyReportRow.Team = EmployeeLWFDetails[0]["Team"].ToString();
                    objESIYearlyReportRow.Location = EmployeeLWFDetails[0]["Location"].ToString();
                    objESIYearlyReportRow.CategorySName = EmployeeLWFDetails[0]["CategorySName"].ToString();
                    objESIYearlyReportRow.EmployementType = EmployeeLWFDetails[0]["EmployementType"].ToString();
                    objESIYearlyReportRow.Designation = EmployeeLWFDetails[0]["Designation"].ToString();
                    // The ESI number, like the other descriptive fields, comes from the employee's
                    // first detail row.
                    objESIYearlyReportRow.ESINumber = EmployeeLWFDetails[0]["ESINo"].ToString();
                    for (; FinancialYearStartDate <= FinancialYearEndDate; FinancialYearStartDate = FinancialYearStartDate.AddMonths(1))
                    {
                        // Months are found by exact yyyy-MM-dd text after copying the employee's
                        // rows into a new table each pass.
                        DataRow MonthWiseDetails = EmployeeLWFDetails.CopyToDataTable().Select("SalaryMonthYear='" + FinancialYearStartDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                        if (MonthWiseDetails != null)
                        {
                            // Values are copied as stored, DBNull included. Column names are the
                            // current culture's month abbreviation plus a suffix, and must exist
                            // in the typed table.
                            objESIYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "ESIGross"] = MonthWiseDetails["ESIGrossAmount"];
                            objESIYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "ESIEEContri"] = MonthWiseDetails["EmployeeESIAmount"];
                            objESIYearlyReportRow[FinancialYearStartDate.ToString("MMM") + "ESIERContri"] = MonthWiseDetails["EmployerESIAmount"];
                        }
                    }
                    // Added even when none of the months matched.
                    objESIYearlyReportDataTable.AddESIYearlyReportRow(objESIYearlyReportRow);
                }
            }
            List.Add(objESIYearlyReportDataTable);
            return List;
        }
        /// <summary>
        /// Adds one gratuity row for every row of Tables[0], grouped by employee. Each row also
        /// runs a database query for the net earning of the month before the leaving date.
        /// </summary>
        public List<System.Data.DataTable> EmployeeGratuityReport_Click(System.Data.DataSet objDataSet)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();
            Payroll.EmployeeGratuityDataTable objEmployeeGratuityDataTable
                = new Payroll.EmployeeGratuityDataTable();

            System.Data.DataTable dtGratuityDetails = objDataSet.Tables[0];
            System.Data.DataTable dtMonthWiseDetailsHeader = new System.Data.DataTable();

            // The outer loop runs once per employee. The inner loop then adds a row for every
            // detail row of that employee.
            foreach (System.Data.DataRow dtMonthWise in dtGratuityDetails.Select().GroupBy(objDataRow => objDataRow["EmployeeId"]).Select(x => x.First()))
            {
                // All of this employee's rows are fetched, so an employee with several gratuity
                // rows gets several report rows.
                DataRow[] EmployeeGratuityDetails = dtGratuityDetails.Select("EmployeeId=" + dtMonthWise["EmployeeId"]?.ToString());
                foreach (DataRow dr in EmployeeGratuityDetails)
                {
                    // Takes the month before DOR while keeping DOR's day. For example, a DOR on
                    // the 15th of May looks up the 15th of April, so only a PayrollMonth with
                    // exactly that date matches. DOR must not be DBNull, because
                    // Convert.ToDateTime throws on it.
                    string LastDrawnSalaryQuery = "SELECT NetEarning from PRoll_EmployeeNetEarnings where EmployeeId ="
                        + dtMonthWise["EmployeeId"]?.ToString() + " and PayrollMonth = #"
                        + Convert.ToDateTime(dr["DOR"]).AddMonths(-1).ToString("yyyy-MM-dd") + "#";
                    decimal LastDrawnSalary = SmartOfficePayroll_ExecuteScalarDecimal(LastDrawnSalaryQuery, "");

                    Payroll.EmployeeGratuityRow objEmployeeGratuityRow;
                    objEmployeeGratuityRow = objEmployeeGratuityDataTable.NewEmployeeGratuityRow();
                    objEmployeeGratuityRow.EmployeeCode = dr["EmployeeCode"].ToString();
                    objEmployeeGratuityRow.EmployeeName = dr["EmployeeName"].ToString();
                    objEmployeeGratuityRow.CompanyName = dr["CompanyFName"].ToString();
                    objEmployeeGratuityRow.Designation = dr["Designation"].ToString();
                    // DateOfPayment, DOJ and DOR must all hold dates. DBNull in any of them throws
                    // and ends the whole report.
                    objEmployeeGratuityRow.DateOfPayment = Convert.ToDateTime(dr["DateOfPayment"]).ToString("dd-MMM-yyyy");
                    objEmployeeGratuityRow.DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("dd-MMM-yyyy");
                    objEmployeeGratuityRow.DOR = Convert.ToDateTime(dr["DOR"]).ToString("dd-MMM-yyyy");
                    objEmployeeGratuityRow.LastDrawnSalary = LastDrawnSalary;
                    objEmployeeGratuityRow.PaymentMode = dr["PaymentMode"].ToString();
                    objEmployeeGratuityRow.NoOfYears = dr["NoOfYears"].ToString();
                    // A DBNull gratuity amount becomes 0.
                    objEmployeeGratuityRow.GratuityAmount = dr["GratuityAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GratuityAmount"]);
                    objEmployeeGratuityDataTable.AddEmployeeGratuityRow(objEmployeeGratuityRow);
                }
            }
            List.Add(objEmployeeGratuityDataTable);
            return List;
        }
        /// <summary>
        /// Builds one advance report row per advance record in Tables[0], grouped by employee.
        /// Installment counts come from Tables[2], and paid and closing amounts come from the
        /// pending amount that the advance management class reports.
        /// </summary>
        public List<System.Data.DataTable> AdvanceReport_Click(System.Data.DataSet objDataSet)
        {
            List<System.Data.DataTable> List = new List<System.Data.DataTable>();
            EmployeeAdvanceManagement _objCommonFunction = new EmployeeAdvanceManagement(_tenantDbContext, objSessionSystemUser);
            Payroll.EmployeeAdvanceDataTable objEmployeeAdvanceDataTable
                = new Payroll.EmployeeAdvanceDataTable();

            System.Data.DataTable dtAdvanceDetails = objDataSet.Tables[0];
            System.Data.DataTable dtAdvancePremiumDetails = objDataSet.Tables[2];
            System.Data.DataTable dtMonthWiseDetailsHeader = new System.Data.DataTable();

            // The guard avoids CopyToDataTable on an empty sequence. With no advances, an empty
            // table is returned.
            if (dtAdvanceDetails.Rows.Count > 0)
            {
                dtMonthWiseDetailsHeader = (dtAdvanceDetails.Select().AsEnumerable()
    .GroupBy(objDataRow => objDataRow["EmployeeId"])
    .Select(x => x.First()).CopyToDataTable());

            }

            foreach (System.Data.DataRow dtMonthWise in dtMonthWiseDetailsHeader.Rows)
            {
                DataRow[] EmployeeAdvanceDetails = dtAdvanceDetails.Select("EmployeeId=" + dtMonthWise["EmployeeId"]?.ToString());
                // Every advance row of the employee becomes its own report row.
                foreach (DataRow dr in EmployeeAdvanceDetails)
                {
                    Payroll.EmployeeAdvanceRow objEmployeeAdvanceRow;
                    objEmployeeAdvanceRow = objEmployeeAdvanceDataTable.NewEmployeeAdvanceRow();
                    // PrincipalAmount must hold a value, because Convert.ToDecimal throws on
                    // DBNull.
                    decimal PrincipalAmount = Convert.ToDecimal(dr["PrincipalAmount"]);
                    // A DBNull advance id becomes 0 and is used as such in the installment filter
                    // and the pending-amount lookup.
                    int EmployeeAdvanceId = (dr["EmployeeAdvanceId"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["EmployeeAdvanceId"]);
                    objEmployeeAdvanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
                    objEmployeeAdvanceRow.EmployeeName = dr["EmployeeName"].ToString();
                    objEmployeeAdvanceRow.DepartmentSName = dr["DepartmentSName"].ToString();
                    objEmployeeAdvanceRow.Grade = dr["Grade"].ToString();
                    objEmployeeAdvanceRow.Team = dr["Team"].ToString();
                    objEmployeeAdvanceRow.Location = dr["Location"].ToString();
                    objEmployeeAdvanceRow.CategorySName = dr["CategorySName"].ToString();
                    objEmployeeAdvanceRow.EmployementType = dr["EmployementType"].ToString();
                    objEmployeeAdvanceRow.Designation = dr["Designation"].ToString();
                    objEmployeeAdvanceRow.AdvanceName = dr["AdvanceName"].ToString();
                    objEmployeeAdvanceRow.IssueDate = dr["IssueDate"].ToString();
                    objEmployeeAdvanceRow.PrincipalAmount = PrincipalAmount.ToString();
                    objEmployeeAdvanceRow.RateOfInterest = dr["RateOfInterest"].ToString();
                    objEmployeeAdvanceRow.RecoverFrom = dr["RecoverFrom"].ToString();
                    objEmployeeAdvanceRow.IsNoToRecover = dr["IsNoToRecover"].ToString();
                    objEmployeeAdvanceRow.LumpSum = dr["LumpSum"].ToString();
                    objEmployeeAdvanceRow.NoOfInstallement = dr["NoOfInstallement"].ToString();
                    objEmployeeAdvanceRow.Remarks = dr["Remarks"].ToString();

                    objEmployeeAdvanceRow.PrePayAmount = dr["PrePayAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["PrePayAmount"]);
                    // A missing prepay date is shown as the text "1900-01-01" rather than left
                    // empty.
                    objEmployeeAdvanceRow.PrepayAmountUpdatedOn = dr["PrepayAmountUpdatedOn"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["PrepayAmountUpdatedOn"]).ToString("dd-MMM-yyyy");

                    objEmployeeAdvanceRow.LastModifiedOn = dr["LastModifiedOn"] == DBNull.Value ? "" : Convert.ToDateTime(dr["LastModifiedOn"]).ToString("dd-MMM-yyyy HH:mm:ss");
                    objEmployeeAdvanceRow.LastModifiedBy = dr["LastModifiedBy"] == DBNull.Value ? "" : dr["LastModifiedBy"].ToString();

                    objEmployeeAdvanceRow.Remarks = dr["Remarks"].ToString();

                    double TotalInstallmentPaid = 0;
                    double InstallmentAmount = 0;

                    // Installments are matched by both employee and advance id, so each advance
                    // counts only its own recovery rows.
                    DataRow[] dtAdvancePremiumPaidDetails = dtAdvancePremiumDetails.Select("EmployeeId=" + dtMonthWise["EmployeeId"]?.ToString() + " and EmployeeAdvanceId="
                        + EmployeeAdvanceId);

                    // The pending amount drives two values: paid is principal minus pending, and
                    // the closing balance is pending itself. For example, a principal of 10000
                    // with 4000 pending gives 6000 paid and a closing balance of 4000.
                    decimal TotalInstallmentPaidAmount = _objCommonFunction.GetPendingAdvancePremiumAmount(EmployeeAdvanceId);

                    decimal TotalAmountPaid = PrincipalAmount - TotalInstallmentPaidAmount;
                    // Counts recovery rows with a positive AmountToRecover. InstallmentAmount
                    // keeps the last such amount in row order. For example, amounts 1000, 1000 and
                    // 0 give a count of 2 and an installment of 1000.
                    foreach (DataRow dtPaidAdvance in dtAdvancePremiumPaidDetails)
                    {
                        if (Convert.ToDouble(dtPaidAdvance["AmountToRecover"]) > 0)
                        {
                            InstallmentAmount = Convert.ToDouble(dtPaidAdvance["AmountToRecover"]);
                            TotalInstallmentPaid = TotalInstallmentPaid + 1;
                        }
                    }

                    long TotalAmount = 0;
                    if (Convert.ToDouble(dr["RateOfInterest"]) > 0)
                    {
                        double InterestAmount1 = Convert.ToDouble(dr["PrincipalAmount"]) * Convert.ToDouble(dr["RateOfInterest"]) / 100;
                        TotalAmount = Convert.ToInt64(Convert.ToDouble(dr["PrincipalAmount"]) + InterestAmount1);
                    }
                    else
                        TotalAmount = Convert.ToInt64(dr["LumpSum"]);

                    objEmployeeAdvanceRow.TotalAmountPaid = TotalAmountPaid.ToString();
                    objEmployeeAdvanceRow.TotalInstallmentPaid = TotalInstallmentPaid.ToString();
                    objEmployeeAdvanceRow.InstallmentAmount = InstallmentAmount.ToString();
                    // The closing balance shown is the pending amount from the lookup above, not a
                    // figure worked out from the installments counted here.
                    objEmployeeAdvanceRow.ClosingBalance = TotalInstallmentPaidAmount.ToString();
                    objEmployeeAdvanceDataTable.AddEmployeeAdvanceRow(objEmployeeAdvanceRow);
                }
            }
            List.Add(objEmployeeAdvanceDataTable);
            return List;
        }

        /// <summary>
        /// Loads an employee's advances, their recoveries and payment details through the advance
        /// summary report, using a date range wide enough to cover all records. It then fills one
        /// summary object with totals, closing balance and remaining installments.
        /// </summary>
        public EmployeeAdvanceSummary GetEmployeeAdvanceSummary(int EmployeeId)
        {
         
          
           // Tables[0] holds the advances, Tables[1] the recovery rows matched by AdvanceId, and
           // Tables[2] is not read below.
           RepotManagement objReportController = new RepotManagement(_tenantDbContext,objSessionSystemUser);

               System.Data.DataSet objDataSet = objReportController.AdvanceSummaryReport(EmployeeId.ToString(), "1900-01-01", "3000-01-01", " order by stringCode,NumericCode");

                System.Data.DataTable dtEmployee = objDataSet.Tables[0];
                System.Data.DataTable dtEmployeeSummaryDetails = objDataSet.Tables[1];
                System.Data.DataTable dtEmployeePaymentDetails = objDataSet.Tables[2];

            EmployeeAdvanceSummary objEmployeeAdvanceSummarys = new EmployeeAdvanceSummary();
                // Each advance row overwrites the same summary's fields, so the returned object
                // holds the values of the last row. With no rows, its fields keep their defaults.
                foreach (DataRow dr in dtEmployee.Rows)
                {
                    // IssueDate is cut down to year and month, for example "2024-03" style text.
                    // DBNull here throws.
                    objEmployeeAdvanceSummarys.IssueDate = Convert.ToDateTime(dr["IssueDate"]).ToString("yyyy-MM");
                    objEmployeeAdvanceSummarys.PrincipalAmount = dr["PrincipalAmount"].ToString();
                    objEmployeeAdvanceSummarys.RecoverFrom = dr["RecoverFrom"].ToString();
                    objEmployeeAdvanceSummarys.NoOfInstallement = dr["NoOfInstallement"].ToString();
                    objEmployeeAdvanceSummarys.Remarks = dr["Remarks"].ToString();

                    double TotalInstallmentPaid = 0;
                    double ClosingBalance = 0, TotalAmountPaid = 0;

                    DataRow[] dtAdvancePremiumPaidDetails = dtEmployeeSummaryDetails.Select("EmployeeId=" + EmployeeId.ToString() + " and AdvanceId="
                        + dr["AdvanceId"]?.ToString());

                    List<EmployeeAdvancePaymentDetails> objEmployeeAdvancePaymentDetailsList = new
                        List<EmployeeAdvancePaymentDetails>();

                    foreach (DataRow dtPaidAdvance in dtAdvancePremiumPaidDetails)
                    {
                        // Only positive recoveries are summed, counted and listed. Rows with zero
                        // or negative amounts are left out of all three.
                        if (Convert.ToDouble(dtPaidAdvance["AmountRecovered"]) > 0)
                        {
                            EmployeeAdvancePaymentDetails objEmployeeAdvancePaymentDetails = new EmployeeAdvancePaymentDetails();
                            double AmountRecovered = Convert.ToDouble(dtPaidAdvance["AmountRecovered"]);
                            TotalAmountPaid = TotalAmountPaid + AmountRecovered;
                            TotalInstallmentPaid = TotalInstallmentPaid + 1;
                            objEmployeeAdvancePaymentDetails.RecoverMontYear = Convert.ToDateTime(dtPaidAdvance["RecoverMontYear"]);
                            objEmployeeAdvancePaymentDetails.AmountToRecover = Convert.ToDecimal(dtPaidAdvance["AmountRecovered"]);
                            objEmployeeAdvancePaymentDetailsList.Add(objEmployeeAdvancePaymentDetails);
                        }
                    }
                    // With a positive rate, the total is principal plus simple interest, otherwise
                    // LumpSum. For example, 10000 at 12 gives 1200 interest and a total of 11200.
                    // Convert.ToInt64 rounds the sum to the nearest whole number.
                    long TotalAmount = 0;
                    if (Convert.ToDouble(dr["RateOfInterest"]) > 0)
                    {
                        double InterestAmount1 = Convert.ToDouble(dr["PrincipalAmount"]) * Convert.ToDouble(dr["RateOfInterest"]) / 100;
                        TotalAmount = Convert.ToInt64(Convert.ToDouble(dr["PrincipalAmount"]) + InterestAmount1);
                    }
                    else
                        TotalAmount = Convert.ToInt64(dr["LumpSum"]);
                    // Closing balance is the total minus recovered amounts. For example, 11200
                    // minus three recoveries of 1000 gives 8200.
                    ClosingBalance = Convert.ToInt64(TotalAmount - TotalAmountPaid);

                    objEmployeeAdvanceSummarys.objEmployeeAdvancePaymentDetails = objEmployeeAdvancePaymentDetailsList;
                    objEmployeeAdvanceSummarys.TotalAmountPaid = TotalAmountPaid.ToString();
                    objEmployeeAdvanceSummarys.TotalInstallmentPaid = TotalInstallmentPaid.ToString();
                    objEmployeeAdvanceSummarys.ClosingBalance = ClosingBalance.ToString();
                    // NoOfInstallement must be numeric text within the 16-bit range. An empty
                    // value from DBNull throws a FormatException. For example, 10 installments
                    // with 3 paid gives 7 remaining.
                    objEmployeeAdvanceSummarys.RemainingInstallment = Convert.ToInt16(objEmployeeAdvanceSummarys.NoOfInstallement) - Convert.ToInt16(objEmployeeAdvanceSummarys.TotalInstallmentPaid);
                }
                return objEmployeeAdvanceSummarys;
          
        }
        /// <summary>
        /// Turns the employee list and salary structure into employee ids, then returns the IT
        /// computation DataSet for the given financial year unchanged.
        /// </summary>
        public DataSet TDSCompuationReport(string EmployeeId, int SalaryStructureId, int FinancialYear)
        {
        ReportControllerManagement _objCommonFunction = new ReportControllerManagement
            (_tenantDbContext, objSessionSystemUser);

            // Only the listed employees on the given salary structure are reported.
            return _objCommonFunction.TDSBreakUpReport_EmployeeITComputation(new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(_tenantDbContext, objSessionSystemUser).GetEmployeeIds(EmployeeId, SalaryStructureId), FinancialYear);
        }
    }
}
