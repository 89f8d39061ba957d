/*
 * Holds one zone record: its int ZoneId, an int BranchId, and code, name and description strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    public class Zone
    {
        public int ZoneId { get; set; }
        public int BranchId { get; set; }
        public string ZoneCode { get; set; }
        public string ZoneName { get; set; }
        public string ZoneDescription { get; set; }
    }
}
