/*
 * Carries one change-log entry: its date, message, author, IP address, employee code and name, and
 * where the request came from.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class ApplicationChangeLogs
    {
        public int AppChangeLogId { get; set; }
        public DateTime ChangeDate { get; set; }
        public string Message { get; set; }
        public string ModifiedBy { get; set; }
        public string IPAddress { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string RequestCameFrom { get; set; }
    }
}
