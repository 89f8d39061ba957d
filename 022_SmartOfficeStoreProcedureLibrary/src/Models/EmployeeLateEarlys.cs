/*
 * Records one employee's late or early minutes on an attendance date for a salary head, with the
 * formula used and its evaluated value.
 */
using System;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeLateEarlys
    {
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public int LateEarlyDeductionEarningId { get; set; }
        public int LateByMins { get; set; }
        public int EarlyByMins { get; set; }
        public string SalaryHeadName { get; set; }
        /// <summary>
        /// FormulaExpression is kept as text beside EvalutedValue. This class does not evaluate the
        /// formula, so the value is whatever was stored with it.
        /// </summary>
        public string FormulaExpression { get; set; }
        public DateTime AttendanceDate { get; set; }
        public decimal EvalutedValue { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string EmployeeCode { get; set; }

    }
}
