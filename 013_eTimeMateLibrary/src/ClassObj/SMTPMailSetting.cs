namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Outgoing mail settings as read from the MailDetails row. SMTPPort is kept as text and
    /// EnableSSL as 0/1, as callers convert both when sending; SenderEmailPassword holds the
    /// decrypted password.
    /// </summary>
    public class SMTPMailSetting
    {
        public string SenderEmail { get; set; }
        public string HostName { get; set; }
        public string SMTPPort { get; set; }
        public int EnableSSL { get; set; }
        public string SenderEmailUserName { get; set; }
        public string SenderEmailPassword { get; set; }
        public string DisplayName { get; set; }
        public string DomainName { get; set; }
        // the names the payroll controllers (021) read them under
        public string email => SenderEmail;
        public string SMTPHost => HostName;
        public string Port => SMTPPort;
        public string SMTPUserName => SenderEmailUserName;
        public string SMTPPassword => SenderEmailPassword;
    }
}
