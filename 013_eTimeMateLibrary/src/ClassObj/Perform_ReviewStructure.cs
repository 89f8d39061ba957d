/*
 * Data holder only: who reviews whom is set by the int switches, and form timing by FormOpenDay
 * and three separate close-day counts for employee, manager and direct reportee.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A review structure (table Perform_ReviewStructure): who reviews whom and when the forms open
    /// and close; flags are 0 or 1.
    /// </summary>
    public class Perform_ReviewStructure
    {
        public int FormOpenDay { get; set; }
        public int IsDirectEmployeeReviewManager { get; set; }
        public int IsEmployeeReviewHimself { get; set; }
        public int IsIncludePrimaryManager { get; set; }
        public int IsIncludeSecondaryManager { get; set; }
        public int IsMakeAnnonymousEmployee { get; set; }
        public int IsMakeAnnonymousManager { get; set; }
        public int IsManagerReviewEmployee { get; set; }
        public int IsReviewPeerEmployee { get; set; }
        public int NumberOfDaysFormCloseDirectReportee { get; set; }
        public int NumberOfDaysFormCloseEmployee { get; set; }
        public int NumberOfDaysFormCloseManager { get; set; }
        /// <summary>
        /// Free text rather than an enum or number, so the accepted values depend on the code that
        /// writes it.
        /// </summary>
        public string ReviewPeroid { get; set; }
        public int ReviewStructureId { get; set; }
        public string ReviewStructureName { get; set; }
    }
}
