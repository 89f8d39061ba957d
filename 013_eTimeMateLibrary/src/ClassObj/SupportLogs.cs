/*
 * Holds one support log entry: subject, account, contact details, issue text and mail content, an
 * attachment file name, and a nullable resolved flag whose null differs from false.
 */
namespace eTimeMate_Library.ClassObj {
    public class SupportLogs {
        public int SupportLogId { get; set; }
        public string Subject { get; set; }
        public string AccountName { get; set; }
        public string DOG { get; set; }
        public string ContactNumber { get; set; }
        public string EmailAddress { get; set; }
        public string IssueContent { get; set; }
        public string IssueMailContent { get; set; }
        public string AttachedFilename { get; set; }
        public bool? IsIssueResolved { get; set; }

    }
}
