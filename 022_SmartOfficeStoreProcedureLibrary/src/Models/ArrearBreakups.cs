/*
 * Describes one row of an arrear breakup for an employee and a salary head: the amount earned in
 * the arrear month, the reference month amounts, the pay days and the resulting arrear.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ArrearBreakups
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string SalaryHeadName { get; set; }
       
        public string ArrearEarnedMonthStr { get; set; }
        public double ArrearMonthEarnedAmount { get; set; }
        public double ReferMonthTheoActualAmount { get; set; }
        /// <summary>
        /// Pay days is a string here. EmployeeArrearBreakup holds it as a double and also keeps the
        /// month as a DateTime.
        /// </summary>
        public string ArrearMonthPayDays { get; set; }
        public double ReferMonthActualAmount { get; set; }
        public double ArrearAmount { get; set; }      
    }
}
