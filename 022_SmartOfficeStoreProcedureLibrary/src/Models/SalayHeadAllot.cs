using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One structure head's computed amount with the validity range of its structure row.
    /// </summary>
    public class SalayHeadAllot
    {
        public int SalaryHeadId { get; set; }
        public decimal SalaryHeadAmount { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
