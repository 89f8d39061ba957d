using System.Collections;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The employee signed in to the employee self-service (Session["objESSEmployee"]): the
    /// Employees row's details, the employee's reporting managers (key: manager's EmployeeId,
    /// value: name) and the employees who report to the employee (EmployeeIds as strings, and
    /// their codes); the ...WorkFlowApprover lists hold the employees whose requests the employee
    /// approves through an approval work flow.
    /// </summary>
    public class ESSEmployee
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string EmployeeName { get; set; }
        public string Email { get; set; }
        public string ContactNo { get; set; }
        public string LoginName { get; set; }
        public string LoginPassword { get; set; }
        public string Gender { get; set; }
        public string Designation { get; set; }
        public string DOJ { get; set; }
        public string DOC { get; set; }
        public int CategoryId { get; set; }
        public int CompanyId { get; set; }
        public int HolidayGroup { get; set; }
        public Hashtable ReportingManagers { get; set; } = new Hashtable();
        public ArrayList ReportingEmployees { get; set; } = new ArrayList();
        public ArrayList ReportingEmployeesCodes { get; set; } = new ArrayList();
        public ArrayList ReportingEmployeesForLeaveWorkFlowApprover { get; set; } = new ArrayList();
        public ArrayList ReportingEmployeesForODWorkFlowApprover { get; set; } = new ArrayList();
        public ArrayList ReportingEmployeesForAttRegularizeWorkFlowApprover { get; set; } = new ArrayList();
        public ArrayList ReportingEmployeesCodesForAttRegularizeWorkFlowApprover { get; set; } = new ArrayList();
    }
}
