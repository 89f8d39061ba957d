namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One salary structure (PRoll_SalaryStructure): its name and how the days of a month are
    /// counted for salary.
    /// </summary>
    public class SalaryStructure
    {
        public int SalaryStructureId { get; set; }
        public string SalaryStructureName { get; set; }
        public string Remarks { get; set; }
        public decimal SalaryCalendarDays { get; set; }
        public bool IsActualDaysPerMonth { get; set; }
        public bool IsEditableDaysInMonth { get; set; }
        public bool IsFixed30DaysInMonth { get; set; }
        public bool IsMidOfMonth { get; set; }
        public bool IsOnlyWorkingDays { get; set; }
        public bool IsSalaryRateDefinedOnGross { get; set; }
    }
}
