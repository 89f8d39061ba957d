/*
 * Summarises one salary head's amounts across twelve numbered month fields with a total, and flags
 * whether the head is an earning.
 */
namespace eTimeMate_Library.ClassObj
{
   public class EmployeeYTDSummary
    {
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        /// <summary>
        /// TotalAmount is its own stored value; it is not computed from Month1TotalAmount through
        /// Month12TotalAmount.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public decimal Month1TotalAmount { get; set; }
        public decimal Month2TotalAmount { get; set; }
        public decimal Month3TotalAmount { get; set; }
        public decimal Month4TotalAmount { get; set; }
        public decimal Month5TotalAmount { get; set; }
        public decimal Month6TotalAmount { get; set; }
        public decimal Month7TotalAmount { get; set; }
        public decimal Month8TotalAmount { get; set; }
        public decimal Month9TotalAmount { get; set; }
        public decimal Month10TotalAmount { get; set; }
        public decimal Month11TotalAmount { get; set; }
        public decimal Month12TotalAmount { get; set; }
        public bool IsEarningComponent { get; set; }
    }
}
