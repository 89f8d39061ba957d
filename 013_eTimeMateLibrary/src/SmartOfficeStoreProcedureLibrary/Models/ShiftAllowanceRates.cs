/*
 * Record holding one shift allowance rate for a shift and department pair, together with a day
 * count.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ShiftAllowanceRates
    {
        public int ShiftAllowanceRateId { get; set; }
        public int Days { get; set; }
        public int ShiftId { get; set; }
        public int DepartmentId { get; set; }
        public double ShiftAllowanceRate { get; set; }
    }
}
