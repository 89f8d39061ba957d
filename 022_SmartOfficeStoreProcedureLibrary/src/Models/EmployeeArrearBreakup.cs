/*
 * Describes one row of an employee's arrear breakup for a salary head, with the earned and
 * reference amounts, the pay days and the resulting arrear.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeArrearBreakup
    {
        
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string SalaryHeadName { get; set; }
        /// <summary>
        /// The arrear month is held both as a DateTime and as a string; nothing here keeps the two
        /// in step.
        /// </summary>
        public DateTime ArrearEarnedMonth { get; set; }
        public string ArrearEarnedMonthStr { get; set; }
        public double ArrearMonthEarnedAmount { get; set; }
        public double ReferMonthTheoActualAmount { get; set; }
        public double ArrearMonthPayDays { get; set; }
        public double ReferMonthActualAmount { get; set; }
        public double ArrearAmount { get; set; }
    }
}
