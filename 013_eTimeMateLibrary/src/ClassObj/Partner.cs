namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The dealer (partner) who sold the installation: the one row of PartnerDetails.
    /// </summary>
    public class Partner
    {
        public string PartnerName { get; set; }
        public string PartnerEmailId { get; set; }
        public string PartnerAddress { get; set; }
        public string PartnerCompanyName { get; set; }
        public string MobileNumber { get; set; }
    }
}
