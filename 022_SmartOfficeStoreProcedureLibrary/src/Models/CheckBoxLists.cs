/*
 * Holds one checklist item for a payroll month: its id and name, whether it carries forward, and
 * whether it is done, plus the id of its month-specific entry.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class CheckBoxLists
    {
        public int CheckBoxListID { get; set; }
        public string CheckBoxListName { get; set; }
        public bool IsCarryForward { get; set; }
        public DateTime PayrollMonth { get; set; }
        public int MonthCheckBoxListId { get; set; }
        public bool IsDone { get; set; }
    }
}
