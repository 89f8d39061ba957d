/*
 * Builds an employee's provident fund summary for one financial year from stored monthly payroll
 * deductions. CommonFunction turns the year into begin and end dates, and a query over
 * PRoll_ActualEmployeePF_ESI_PT_Deductions fills a DataTable. Each row then yields one month entry
 * while running totals build up. Month entries are whole numbers but the totals keep full decimal
 * precision, so the month values need not add up exactly to the totals. With no rows, every total
 * is zero and the month list is empty.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        public EmployeePFEarning GetEmployeePFEarning(int FinancialYear, int EmployeeId)
        {
            EmployeePFEarning Objemployeepfearning = new EmployeePFEarning();
            List<EmployeePFEarningMonthWise> mylEmployeePFEarningMonthWises = new List<EmployeePFEarningMonthWise>();
            // The two dates bound an inclusive BETWEEN range and are wrapped in # delimiters in
            // the query text.
            string fromDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
            string toDate = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear);
            // Rows are ordered by SalaryMonthYear, so the month list comes out in calendar order.
            string MyStoreProcedureText = "Select SalaryMonthYear,PF_EmployeeVolPFAmount,PF_EmployeePFAmount,PFEmployeerPensionFundAmount,EmprPFContri,EPF_EPS_DiffContri from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear between #" + fromDate + "# and #" + toDate + "# order by SalaryMonthYear";
            DataTable MyDatatable = new DataTable();
            SmartOfficePayroll_FillDataTable(MyStoreProcedureText, "", MyDatatable, "");
            decimal MyTotalEmployeePF = 0, MyTotalEmployerPF = 0, MyTotalEmployerPensionPFAmount = 0, MyTotalPF_Saving = 0;
            foreach (DataRow MySingleDataRow in MyDatatable.Rows)
            {
                // A null column counts as zero, so a month with only some amounts filled still
                // adds the rest.
                decimal EmployeeMainPFAmount = MySingleDataRow["PF_EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(MySingleDataRow["PF_EmployeePFAmount"]);
                decimal EmployeeVolPFAmount = MySingleDataRow["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(MySingleDataRow["PF_EmployeeVolPFAmount"]);
                decimal EmployerEPSPFAmount = MySingleDataRow["PFEmployeerPensionFundAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(MySingleDataRow["PFEmployeerPensionFundAmount"]);
                decimal EmployerMainPFAmount = MySingleDataRow["EmprPFContri"] == DBNull.Value ? 0 : Convert.ToDecimal(MySingleDataRow["EmprPFContri"]);
                decimal EmployeeEPF_EPS_DiffPFAmount = MySingleDataRow["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToDecimal(MySingleDataRow["EPF_EPS_DiffContri"]);
                // The label is a three-letter month name, a dash and a four-digit year.
                string MySalaryMonthYear = Convert.ToDateTime(MySingleDataRow["SalaryMonthYear"]).ToString("MMM-yyyy");
                MyTotalEmployeePF = MyTotalEmployeePF + EmployeeMainPFAmount + EmployeeVolPFAmount;
                // The employer share is the main contribution plus the EPF-EPS difference. The
                // pension amount is kept apart in its own total.
                MyTotalEmployerPF = MyTotalEmployerPF + EmployerMainPFAmount + EmployeeEPF_EPS_DiffPFAmount;
                MyTotalEmployerPensionPFAmount += EmployerEPSPFAmount;
                // Saving adds all five amounts, so it equals the employee, employer and pension
                // figures of the row combined.
                MyTotalPF_Saving += (EmployeeVolPFAmount + EmployeeMainPFAmount + EmployerEPSPFAmount + EmployerMainPFAmount + EmployeeEPF_EPS_DiffPFAmount);
                // Convert.ToInt32 rounds each month value to the nearest integer, with ties going
                // to even: 1200.50 becomes 1200 and 1201.50 becomes 1202. The totals keep the
                // unrounded sums.
                mylEmployeePFEarningMonthWises.Add(new EmployeePFEarningMonthWise()
                {
                    SalaryMonthYear = MySalaryMonthYear,
                    EmployeePFAmount = (Convert.ToInt32(decimal.Add(EmployeeMainPFAmount, EmployeeVolPFAmount))),
                    EmployerPFAmount = (Convert.ToInt32(decimal.Add(EmployerMainPFAmount, EmployeeEPF_EPS_DiffPFAmount))),
                    EmployerPensionFundAmount = (Convert.ToInt32(EmployerEPSPFAmount)),
                    PFSaving = (Convert.ToInt32(EmployeeMainPFAmount + EmployerEPSPFAmount + EmployerMainPFAmount + EmployeeEPF_EPS_DiffPFAmount + EmployeeVolPFAmount))
                });
            }
            // Totals are set only after the loop, as decimals.
            Objemployeepfearning.TotalEmployeePFAmount = MyTotalEmployeePF;
            Objemployeepfearning.TotalEmployerPFAmount = MyTotalEmployerPF;
            Objemployeepfearning.TotalEmployerPensionFundAmount = MyTotalEmployerPensionPFAmount;
            Objemployeepfearning.TotalPFSaving = MyTotalPF_Saving;
            Objemployeepfearning.objEmployeePFEarningMonthWise = mylEmployeePFEarningMonthWises;
            return Objemployeepfearning;
        }
    }
}
