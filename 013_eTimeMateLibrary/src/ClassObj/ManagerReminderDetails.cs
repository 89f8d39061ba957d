namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The subject, body and signature of the reminder mail sent to reporting managers.
    /// </summary>
    public class ManagerReminderDetails
    {
        public string ManagerReminderBody { get; set; }
        public string ManagerReminderSignature { get; set; }
        public string ManagerReminderSubject { get; set; }
    }
}
