/*
 * Links one employee to one broadcast message by id. It keeps the read time as a string, plus
 * display names for the employee's company, department, category, location, employment type and
 * designation, and for the template.
 */
using System.Xml.Serialization;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeBroadcastMessage
    {

        public int EmployeeBroadcastMessageId { get; set; }
        public int EmployeeId { get; set; }

        public int BroadcastMessageId { get; set; }

        public string MessageReadOn { get; set; }

        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }

        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string CategorySName { get; set; }
        public string LocationName { get; set; }
        public string EmploymentTypeName { get; set; }
        public string DesignationsName { get; set; }
        public string DocumentTemplateName { get; set; }

        public int DocumentTemplateId { get; set; }

    }
}
