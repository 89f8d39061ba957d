namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A contact detail of an employee (table proll_EmployeeContact).
    /// </summary>
    public class EmployeeContact
    {
        public int EmployeeContactId { get; set; }
        public string ContactType { get; set; }
        public int EmployeeId { get; set; }
        public string ContactTag { get; set; }
        public string Details { get; set; }
    }
}
