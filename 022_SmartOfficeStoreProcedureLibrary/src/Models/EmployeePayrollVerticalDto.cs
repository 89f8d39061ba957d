using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Represents the vertical view of employee payroll information.
    /// </summary>
    public class EmployeePayrollVerticalDto
    {
        /// <summary>
        /// Gets or sets the type of payroll.
        /// </summary>
        public string Type { get; set; }
    
        /// <summary>
        /// Gets or sets the salary type.
        /// </summary>
        public string SalaryType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the salary is paid in settlement.
        /// </summary>
        public int IsPaidInSettlement { get; set; }

        /// <summary>
        /// Gets or sets the salary month and year.
        /// </summary>
        public DateTime SalaryMonthYear { get; set; }

        /// <summary>
        /// Gets or sets the salary head amount.
        /// </summary>
        public decimal SalaryHeadAmount { get; set; }

        /// <summary>
        /// Gets or sets the salary head identifier.
        /// </summary>
        public int SalaryHeadId { get; set; }

        /// <summary>
        /// Gets or sets the salary head name.
        /// </summary>
        public string SalaryHeadName { get; set; }

        /// <summary>
        /// Gets or sets the salary head print name.
        /// </summary>
        public string SalaryHeadPrintName { get; set; }

        /// <summary>
        /// Gets or sets the JV identifier.
        /// </summary>
        public int JVID { get; set; }

        /// <summary>
        /// Gets or sets the JV code.
        /// </summary>
        public string JVCode { get; set; }

        /// <summary>
        /// Gets or sets the JV name.
        /// </summary>
        public string JVName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the JV is credit.
        /// </summary>
        public bool? IsJVCredit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the salary head is net earning.
        /// </summary>
        public int IsNetEarning { get; set; }

        /// <summary>
        /// Gets or sets the employee identifier.
        /// </summary>
        public int EmployeeId { get; set; }

        /// <summary>
        /// Gets or sets the employee name.
        /// </summary>
        public string EmployeeName { get; set; }

        /// <summary>
        /// Gets or sets the employee code.
        /// </summary>
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Gets or sets the designation name.
        /// </summary>
        public string DesignationsName { get; set; }

        /// <summary>
        /// Gets or sets the grade name.
        /// </summary>
        public string GradeName { get; set; }

        /// <summary>
        /// Gets or sets the team name.
        /// </summary>
        public string TeamName { get; set; }

        /// <summary>
        /// Gets or sets the company short name.
        /// </summary>
        public string CompanySName { get; set; }

        /// <summary>
        /// Gets or sets the location code.
        /// </summary>
        public string LocationCode { get; set; }

        /// <summary>
        /// Gets or sets the location name.
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// Gets or sets the department short name.
        /// </summary>
        public string DepartmentSName { get; set; }

        /// <summary>
        /// Gets or sets the department full name.
        /// </summary>
        public string DepartmentFName { get; set; }
    }
}
