/*
 * Holds per-request tenant database settings: the target database, the main database and server
 * names, the tenant id, the caller's origin and IP, and a row-level security flag.
 */
using System;
using System.Web;
using System.Xml.Serialization;

namespace eTimeMate_Library.ClassObj
{
    [Serializable]
    public class TenantDbContext
    {
        public string DatabaseName { get; set; }
        public string RequestCameFrom { get; set; }
        public int TenantId { get; set; }
        public string RequestIPAddress { get; set; }
        public bool IsUseSQLServerRLS { get; set; }
        public string MainDBName { get; set; }
        public string MainDBServerName { get; set; }
    }
}
