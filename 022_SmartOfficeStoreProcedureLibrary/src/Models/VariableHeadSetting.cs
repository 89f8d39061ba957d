using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_VariableHeadSettings: a variable salary head of a structure, earned over
    /// CalculateFromMonth..CalculateToMonth and paid in PayMonth.
    /// </summary>
    public class VariableHeadSetting
    {
        public int VariableHeadId { get; set; }
        public int SalaryHeadId { get; set; }
        public int SalaryStructureId { get; set; }
        public DateTime CalculateFromMonth { get; set; }
        public DateTime CalculateToMonth { get; set; }
        public DateTime PayMonth { get; set; }
        public decimal MaxAmount { get; set; }
        public bool IsConsiderMinWorkingDaysEmployee { get; set; }
        public int MinWorkingDays { get; set; }
    }
}
