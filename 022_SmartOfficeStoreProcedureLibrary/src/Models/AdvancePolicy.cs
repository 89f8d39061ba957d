namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Salary advance eligibility rules (table proll_AdvancePolicy); a 0 limit means no limit.
    /// </summary>
    public class AdvancePolicy
    {
        public int AdvancePolicyId { get; set; }
        public string AdvancePolicyName { get; set; }
        public int CompletedMonth { get; set; }
        public int MaxAdvanceNTimeGross { get; set; }
        public int IsAllowAdvanceIfRunningAdvance { get; set; }
        public int MaxEligibleAdvanceAmount { get; set; }
        public int MaxNoOfInstallmentForAdvance { get; set; }
    }
}
