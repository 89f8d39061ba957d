/*
 * Describes one broadcast message: the organisation filters it targets by id, an explicit employee
 * selection, its document template and the period it runs. A display name sits beside each id but
 * is not tied to it.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class BroadcastMessage
    {

        public int BroadcastMessageId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public int CategoryId { get; set; }
        public int LocationId { get; set; }
        public int EmploymentTypeId { get; set; }
        public int DesignationId { get; set; }

        /// <summary>
        /// Any number of selected employees is packed into one string, and the separator is left to
        /// the code that reads it.
        /// </summary>
        public string SelectedEmployeeIds { get; set; }

        public string SelectedEmployeeNames { get; set; }  // From DB
        public int DocumentTemplateId { get; set; }
        /// <summary>
        /// The start and end dates exist both as strings and as DateTime values, and setting one
        /// form does not update the other.
        /// </summary>
        public string TriggerMessageStartDate { get; set; }
        public string TriggerMessageEndDate { get; set; }
        public DateTime TriggerMessageStartDate_DateTime { get; set; }
        public DateTime TriggerMessageEndDate_DateTime { get; set; }

        public string CompanySName { get; set; }

        public string DepartmentSName { get; set; }
        public string CategorySName { get; set; }
        public string LocationName { get; set; }
        public string EmploymentTypeName { get; set; }
        public string DesignationsName { get; set; }
        public string DocumentTemplateName { get; set; }
    }
}
