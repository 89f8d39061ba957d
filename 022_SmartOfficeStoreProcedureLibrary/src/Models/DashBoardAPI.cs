using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Represents the data for the dashboard graph.
    /// </summary>
    public class DashBaordGraph
    {
        /// <summary>
        /// Gets or sets the name of month 1.
        /// </summary>
        public string Month1Name { get; set; }

        /// <summary>
        /// Gets or sets the name of month 2.
        /// </summary>
        public string Month2Name { get; set; }

        /// <summary>
        /// Gets or sets the name of month 3.
        /// </summary>
        public string Month3Name { get; set; }

        /// <summary>
        /// Gets or sets the name of month 4.
        /// </summary>
        public string Month4Name { get; set; }

        /// <summary>
        /// Gets or sets the earning for month 1.
        /// </summary>
        public double Month1Earning { get; set; }

        /// <summary>
        /// Gets or sets the deduction for month 1.
        /// </summary>
        public double Month1Deduction { get; set; }

        /// <summary>
        /// Gets or sets the net earning for month 1.
        /// </summary>
        public double Month1NetEarning { get; set; }

        /// <summary>
        /// Gets or sets the earning for month 2.
        /// </summary>
        public double Month2Earning { get; set; }

        /// <summary>
        /// Gets or sets the deduction for month 2.
        /// </summary>
        public double Month2Deduction { get; set; }

        /// <summary>
        /// Gets or sets the net earning for month 2.
        /// </summary>
        public double Month2NetEarning { get; set; }

        /// <summary>
        /// Gets or sets the earning for month 3.
        /// </summary>
        public double Month3Earning { get; set; }

        /// <summary>
        /// Gets or sets the deduction for month 3.
        /// </summary>
        public double Month3Deduction { get; set; }

        /// <summary>
        /// Gets or sets the net earning for month 3.
        /// </summary>
        public double Month3NetEarning { get; set; }

        /// <summary>
        /// Gets or sets the earning for month 4.
        /// </summary>
        public double Month4Earning { get; set; }

        /// <summary>
        /// Gets or sets the deduction for month 4.
        /// </summary>
        public double Month4Deduction { get; set; }

        /// <summary>
        /// Gets or sets the net earning for month 4.
        /// </summary>
        public double Month4NetEarning { get; set; }
       
        /// <summary>
        /// Gets or sets the minimum earning.
        /// </summary>
        public double EarningMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum earning.
        /// </summary>
        public double EarningMax { get; set; }

        /// <summary>
        /// Gets or sets the minimum deduction.
        /// </summary>
        public double DeductionMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum deduction.
        /// </summary>
        public double DeductionMax { get; set; }

        /// <summary>
        /// Gets or sets the minimum net earning.
        /// </summary>
        public double NetEarningMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum net earning.
        /// </summary>
        public double NetEarningMax { get; set; }
    }
    
    /// <summary>
    /// Represents the payroll dashboard.
    /// </summary>
    public class PayrollDashBoard
    {
        /// <summary>
        /// Gets or sets a value indicating whether the payroll is locked or not.
        /// </summary>
        public bool IsPayrollLocked { get; set; }

        /// <summary>
        /// Gets or sets the payroll month.
        /// </summary>
        public string PayrollMonth { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the last payroll was processed.
        /// </summary>
        public string LastPayrollProcessOn { get; set; }

        /// <summary>
        /// Gets or sets the attendance cut-off date.
        /// </summary>
        public string AttendanceCutOff { get; set; }

        /// <summary>
        /// Gets or sets the net payment.
        /// </summary>
        public decimal NetPayment { get; set; }

        /// <summary>
        /// Gets or sets the gross pay.
        /// </summary>
        public decimal GrossPay { get; set; }

        /// <summary>
        /// Gets or sets the deduction.
        /// </summary>
        public decimal Deduction { get; set; }

        /// <summary>
        /// Gets or sets the number of work days.
        /// </summary>
        public decimal WorkDays { get; set; }

        /// <summary>
        /// Gets or sets the total number of employees.
        /// </summary>
        public int TotalEmployees { get; set; }

        /// <summary>
        /// Gets or sets the total number of new addition employees.
        /// </summary>
        public int TotalNewAdditionEmployees { get; set; }

        /// <summary>
        /// Gets or sets the total number of separation employees.
        /// </summary>
        public int TotalSeprationEmployees { get; set; }

        /// <summary>
        /// Gets or sets the total number of contract employees.
        /// </summary>
        public int TotalContractEmployees { get; set; }

        /// <summary>
        /// Gets or sets the total number of settlements done.
        /// </summary>
        public int TotalSettlementDone { get; set; }

        /// <summary>
        /// Gets or sets the list of employees with negative salary.
        /// </summary>
        public List<NegativeSalary> NegativeSalaryEmployees { get; set; }

        /// <summary>
        /// Gets or sets the number of employees with pending payout by bank transfer.
        /// </summary>
        public int PendingPayoutEmployeesByBankTransfer { get; set; }

        /// <summary>
        /// Gets or sets the number of employees with pending payout by cheque.
        /// </summary>
        public int PendingPayoutEmployeesByCheque { get; set; }

        /// <summary>
        /// Gets or sets the number of employees with pending payout by cash.
        /// </summary>
        public int PendingPayoutEmployeesByCash { get; set; }

        /// <summary>
        /// Gets or sets the list of payroll months.
        /// </summary>
        public List<string> PayRollMonthList { get; set; }

        /// <summary>
        /// Gets or sets the current month name.
        /// </summary>
        public string CurrentMonthName { get; set; }

        /// <summary>
        /// Gets or sets the gross pay for the current month.
        /// </summary>

        public decimal CurrentMonthGrossPay { get; set; }
        /// <summary>
        /// Gets or sets the deduction for the current month.
        /// </summary>
        public decimal CurrentMonthDeduction { get; set; }
        /// <summary>
        /// Gets or sets the previous month name.
        /// </summary>
        public string PreviousMonthName { get; set; }
        /// <summary>
        /// Gets or sets the gross pay for the previous month.
        /// </summary>
        public decimal PreviousMonthGrossPay { get; set; }
        /// <summary>
        /// Gets or sets the deduction for the previous month.
        /// </summary>
        public decimal PreviousMonthDeduction { get; set; }
    }
    /// <summary>
    /// Represents the payroll input dashboard.
    /// </summary>
    public class PayrollInputDashBoard
    {
        /// <summary>
        /// Gets or sets a list of SalayStructureWiseDashBoard.
        /// </summary>
        public List<SalayStructureWiseDashBoard> objListSalayStructureWiseDashBoard { get; set; }

        /// <summary>
        /// Gets or sets a list of PayrollMonthLockUnlock.
        /// </summary>
        public List<PayrollMonthLockUnlock> objListPayrollMonthLockUnlock { get; set; }
    }

    /// <summary>
    /// Represents the salary structure wise dashboard.
    /// </summary>
    public class SalayStructureWiseDashBoard
    {
        /// <summary>
        /// Gets or sets the name of the salary structure.
        /// </summary>
        public string SalaryStructureName { get; set; }

        /// <summary>
        /// Gets or sets the payroll month.
        /// </summary>
        public string PayrollMonth { get; set; }

        /// <summary>
        /// Gets or sets the total earning.
        /// </summary>
        public decimal TotalEarning { get; set; }
    }

    /// <summary>
    /// Represents a payroll month lock/unlock entry.
    /// </summary>
    public class PayrollMonthLockUnlock
    {
        /// <summary>
        /// Gets or sets the payroll month.
        /// </summary>
        public string PayrollMonth { get; set; }

        /// <summary>
        /// Gets or sets the modified date and time.
        /// </summary>
        public DateTime ModifiedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the activity name.
        /// </summary>
        public string ActivityName { get; set; }

        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        public string ModifiedBy { get; set; } 
    }

    /// <summary>
    /// Represents the salary structure gross information.
    /// </summary>
    public class SalaryStructureGross
    {
        /// <summary>
        /// Gets or sets the list of KendoPieChart objects representing the gross salary by salary structure.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListGrossSalaryBySalaryStructure { get; set; }

        /// <summary>
        /// Gets or sets the list of PayrollMonthLockUnlock objects representing the payroll month lock/unlock information.
        /// </summary>
        public List<PayrollMonthLockUnlock> ListPayrollMonthLockUnlock { get; set; }

        /// <summary>
        /// Gets or sets the list of KendoPieChart objects representing the CTC by salary structure.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListCTCBySalaryStructure { get; set; }
    }

    /// <summary>
    /// Represents the dashboard for salary transactions.
    /// </summary>
    public class SalaryTransactionDashBoard
    {
        /// <summary>
        /// Gets or sets the list of Kendo pie charts representing the total earning by company.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListTotalEarningByCompany { get; set; }

        /// <summary>
        /// Gets or sets the list of Kendo pie charts representing the total earning by department.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListTotalEarningByDepartment { get; set; }

        /// <summary>
        /// Gets or sets the list of Kendo pie charts representing the total earning by location.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListTotalEarningByLocation { get; set; }

        /// <summary>
        /// Gets or sets the list of Kendo pie charts representing the total earning by designation.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListTotalEarningByDesignation { get; set; }
    }

    /// <summary>
    /// Represents the dashboard for expense claims.
    /// </summary>
    public class ExpenseClaimDashBoard
    {
        /// <summary>
        /// Gets or sets the list of pie chart data representing the total expense by month.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListTotalExpenseByMonth { get; set; }

        /// <summary>
        /// Gets or sets the list of pie chart data representing the total expense by expense category.
        /// </summary>
        public List<eTimeMate_Library.ClassObj.KendoPieChart> ListTotalExpenseByExpenseCategory { get; set; }
    }

    /// <summary>
    /// Represents the import excel logs.
    /// </summary>
    public class ImportExcelLogs
    {
        /// <summary>
        /// Gets or sets the import excel log id.
        /// </summary>
        public int ImportExcelLogId { get; set; }

        /// <summary>
        /// Gets or sets the payroll month.
        /// </summary>
        public DateTime PayrollMonth { get; set; }

        /// <summary>
        /// Gets or sets the modified date time.
        /// </summary>
        public DateTime ModifiedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the excel format name.
        /// </summary>
        public string ExcelFormatName { get; set; }

        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Represents the payroll process logs.
    /// </summary>
    public class PayrollProcessLogs
    {
        /// <summary>
        /// Gets or sets the payroll process log id.
        /// </summary>
        public int PayrollProcessLogId { get; set; }

        /// <summary>
        /// Gets or sets the employee code.
        /// </summary>
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Gets or sets the employee name.
        /// </summary>
        public string EmployeeName { get; set; }

        /// <summary>
        /// Gets or sets the employee photo version.
        /// </summary>
        public string EmployeePhotoVersion { get; set; }

        /// <summary>
        /// Gets or sets the filter location.
        /// </summary>
        public string FilterLocation { get; set; }

        /// <summary>
        /// Gets or sets the filter branch.
        /// </summary>
        public string FilterBranch { get; set; }

        /// <summary>
        /// Gets or sets the filter department.
        /// </summary>
        public string FilterDepartment { get; set; }

        /// <summary>
        /// Gets or sets the payroll month.
        /// </summary>
        public DateTime PayrollMonth { get; set; }

        /// <summary>
        /// Gets or sets the modified date time.
        /// </summary>
        public DateTime ModifiedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        public string ModifiedBy { get; set; }
    }
}
