/*
 * Records one audit event against an entity: its values, the operation and command, when it
 * happened, who made it and from which IP, and the employee concerned.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class EmpAuditLogs
    {
        public int AuditLogId { get; set; }
        public string Entity { get; set; }
        public string EntityValues { get; set; }
        public DateTime EventDate { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedFromSystemIP { get; set; }
        public string OperationName { get; set; }
        public string EmpName { get; set; }
        public string EmpCode { get; set; }
        public string Command { get; set; }


    }
}
