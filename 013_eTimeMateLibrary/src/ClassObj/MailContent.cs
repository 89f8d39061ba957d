namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A mail and the SMTP account to send it with, posted as JSON to the mail relay API.
    /// AttachmentContentBase is the attachment as base64 text, named by FileName.
    /// </summary>
    public class MailContent
    {
        public string FromMailId { get; set; }
        public string SMTPHost { get; set; }
        public string Port { get; set; }
        public bool EnableSSL { get; set; }
        public string SMTPUserName { get; set; }
        public string SMTPPassword { get; set; }
        public string toMailId { get; set; }
        public string BCCMailId { get; set; }
        public string CCMailId { get; set; }
        public string Subject { get; set; }
        public string BodyContent { get; set; }
        public bool IsBodyHtml { get; set; }
        public string AttachmentContentBase { get; set; }
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        public string CloudAccountName { get; set; }
    }
}
