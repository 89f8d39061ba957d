namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A change that an employee asked for in his profile (table proll_ProfileDetailsAudit): the
    /// table, the old and new values and the row filter.
    /// </summary>
    public class HRMS_ProfileDetailsAudit
    {
        public int EmployeeId { get; set; }
        public string FilterExpression { get; set; }
        public string NewValues { get; set; }
        public string OldValues { get; set; }
        public string TableName { get; set; }
    }
}
