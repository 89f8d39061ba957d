/*
 * Records, per employee and financial year, whether ESI applies in each half of the year; both
 * flags default to false.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeESIApplicability
    {
        public int EmployeeESIApplicabilityId { get; set; }
        public int EmployeeId { get; set; }
        public int FinancialYear { get; set; }
        public bool IsFirstHalfApplicable { get; set; }
        public bool IsSecondHalfApplicable { get; set; }
    }
}
