/*
 * Builds an ESI challan report for a set of employees over a date range, with one row per employee
 * who has an ESI number. Two queries load the daily statutory amounts and the daily present-day
 * records for the whole range. The loop then looks up each employee's details and filters those
 * two tables in memory to total that employee's figures. The finished typed table is returned as
 * the only entry of a list.
 */
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Data.SqlClient;
using ClosedXML.Excel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlTypes;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        public List<DataTable> ESIDailyChallanReport_Click(string EmployeeIds, string FromDate, string ToDate)
        {
            List<DataTable> DataTableList = new List<DataTable>();
            DataTable dt = new DataTable();
            // Keeps only the comma-separated entries that parse as integers and rewrites them as
            // plain numbers, so "5,abc,12" becomes "5,12" before it is pasted into the IN clause.
            string SafeEmployeeIds = string.Join(",", (EmployeeIds ?? "").Split(',').Where(id => { int parsedId; return int.TryParse(id, out parsedId); }).Select(id => Convert.ToInt32(id).ToString()));
            // Dates go inside #...# literals, so any '#' in the input is removed to keep the
            // literal closed.
            string SafeFromDate = (FromDate ?? "").Replace("#", "");
            string SafeToDate = (ToDate ?? "").Replace("#", "");
            String SQLQuery = "SELECT Proll_EmployeeDailyStatuory.EmployeeId, Proll_EmployeeDailyStatuory.AttendanceDate, Proll_EmployeeDailyStatuory.PFEmployeeAmount, Proll_EmployeeDailyStatuory.PFEmployerAmount, Proll_EmployeeDailyStatuory.PFPensionFundAmount, Proll_EmployeeDailyStatuory.EmployeeESIAmount, Proll_EmployeeDailyStatuory.EmployerESI, Proll_EmployeeDailyStatuory.ESIGrossAmount, Proll_EmployeeDailyStatuory.GrossSalaryChallan, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.Team, Employees.Grade FROM Proll_EmployeeDailyStatuory INNER JOIN Employees ON (Proll_EmployeeDailyStatuory.EmployeeId = Employees.EmployeeId) AND (Proll_EmployeeDailyStatuory.EmployeeId = Employees.EmployeeId)  where Employees.EmployeeId in ("+SafeEmployeeIds+ ") and Proll_EmployeeDailyStatuory.AttendanceDate between #"+SafeFromDate+ "# and #"+SafeToDate+ "#";
            SmartOfficePayroll_FillDataTable(SQLQuery, "", dt, "");
            DataTable DataTable2 = new DataTable();
            SQLQuery = "SELECT * from PRoll_EmployeeDailyActualPresentDays  where EmployeeId in (" + SafeEmployeeIds + ") and AttendanceDate between #" + SafeFromDate + "# and #" + SafeToDate + "#";
            SmartOfficePayroll_FillDataTable(SQLQuery, "", DataTable2, "");
            Payroll.ESIChallanReportDataTable ESIChallanReportDataTable = new Payroll.ESIChallanReportDataTable();

            // Loops over the raw EmployeeIds string, not the filtered list, and skips only blank
            // entries.
            foreach (string EmployeeId in EmployeeIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(EmployeeId))
                {
                    EmployeeManagement objEmp = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                    Employee objemp = objEmp.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                    if (objemp.ISESINo)
                    {
                        Payroll.ESIChallanReportRow ESIChallanReportRow = ESIChallanReportDataTable.NewESIChallanReportRow();
                        ESIChallanReportRow.IPNumber = objemp.ESINo;
                        ESIChallanReportRow.IPName = objemp.EmployeeName;
                        string Status = objemp.Status;
                        // The last working day is filled in only when the status is anything other
                        // than "Working", and it is formatted from the employee's DOR value.
                        if (Status != "Working")
                            ESIChallanReportRow.LastWorkingDay = Convert.ToDateTime(objemp.DOR).ToString("dd/MM/yyyy");
                        // These row filters run on the tables already loaded above, so no further
                        // query is made for each employee.
                        DataRow[] Daterow = dt.Select("EmployeeId=" + EmployeeId);
                        DataRow[] Daterow2 = DataTable2.Select("EmployeeId=" + EmployeeId);
                        decimal Gross = 0;
                        decimal Days = 0;
                        foreach (DataRow dr in Daterow)
                        {
                            // Convert.ToInt64 rounds each amount to a whole number before it is
                            // added, so 100.4 and 100.6 add up to 201.
                            Gross = Gross + Convert.ToInt64(dr["ESIGrossAmount"]);
                        }
                        foreach (DataRow dr in Daterow2)
                        {
                            // The PayDays value is the sum of the AbsentDays column across the
                            // employee's rows in the range.
                            Days = Days + Convert.ToDecimal(dr["AbsentDays"]);
                        }
                        ESIChallanReportRow.ESIGross = Gross.ToString();
                        ESIChallanReportRow.PayDays = Days.ToString();
                        ESIChallanReportRow.ReasonCode = "0";
                        // The check compares text, so a decimal sum that keeps decimal places,
                        // such as 0.00, does not equal "0" here.
                        if (ESIChallanReportRow.PayDays == "0")
                        {
                            if (Status != "Working")
                            {
                                // Reason code 2 is used only when the day total is zero and the
                                // employee is not working, and in every other case it stays "0".
                                ESIChallanReportRow.ReasonCode = "2";
                            }
                        }
                        ESIChallanReportDataTable.AddESIChallanReportRow(ESIChallanReportRow);
                    }
                }
            }
            DataTableList.Add(ESIChallanReportDataTable);
            return DataTableList;
        }
    }
}
