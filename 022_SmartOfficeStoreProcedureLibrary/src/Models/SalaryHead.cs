namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One salary head of PRoll_SalaryHeads with the flags that the payroll calculation reads.
    /// </summary>
    public class SalaryHead
    {
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public bool IsEarning { get; set; }
        public bool IsFBP { get; set; }
        public bool IsAllowNegativeValue { get; set; }
        public bool IsShowInTotalDeduction { get; set; }
        public bool IsPayRemainingAmountTaxableAtEnd { get; set; }
    }
}
