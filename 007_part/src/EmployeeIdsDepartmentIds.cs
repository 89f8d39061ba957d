// Written for this build from its callers (MonthlyReportBuilder.aspx.cs): the slots of the string
// array that carries the selected employees' ids; the array is made Count - 1 long and holds the first three.
public enum EmployeeIdsDepartmentIds
{
    EmployeeIds = 0,
    DepartmentIds = 1,
    ZoneIds = 2,
    Count = 4,
}
