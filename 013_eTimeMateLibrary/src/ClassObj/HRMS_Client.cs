namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A client of the projects module (table HRMS_Client).
    /// </summary>
    public class HRMS_Client
    {
        public string ClientCode { get; set; }
        public string ClientContactEmail { get; set; }
        public string ClientContactName { get; set; }
        public string ClientDescrption { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public int ReposiblePersonId { get; set; }
    }
}
