namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Credentials and endpoints of the third-party HRMS integration, kept in MasterSettings.
    /// HRMSCompanyName picks which provider's fields are saved.
    /// </summary>
    public class ThirdPartyRestAPI
    {
        public string APIPrivateKey { get; set; }
        public string APIURL { get; set; }
        public string APILoginName { get; set; }
        public string APIPassword { get; set; }
        public string SubscriptionName { get; set; }
        public string Token { get; set; }
        public string DomainName { get; set; }
        public string APIId { get; set; }
        public string client_id { get; set; }
        public string client_secret { get; set; }
        public string refresh_token { get; set; }
        public string ZohoAPICountryExtension { get; set; }
        public bool IsUseEmployeeCode { get; set; }
        public string HRMSCompanyName { get; set; }
    }
}
