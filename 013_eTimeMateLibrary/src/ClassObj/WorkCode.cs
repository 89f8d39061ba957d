/*
 * Holds one work code: an int WorkCodeId, WorkCodeSName and WorkCodeFName strings, and a
 * description, all plain auto-properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    public class WorkCode
    {
        public int WorkCodeId { get; set; }
        public string WorkCodeSName { get; set; }
        public string WorkCodeFName { get; set; }
        public string Description { get; set; }
    }
}
