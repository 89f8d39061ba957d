namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Branch (table Branch) within a zone (ZoneId); edited by 006 AddEditBranchDetails.
    /// </summary>
    public class Branch
    {
        public int BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string BranchAddress { get; set; }
        public string BranchDescription { get; set; }
        public int ZoneId { get; set; }
    }
}
