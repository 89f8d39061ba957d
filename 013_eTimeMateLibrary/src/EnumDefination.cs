namespace eTimeMate_Library
{
    /// <summary>
    /// Named ids of the library's lookup rows. Permission: the PermissionId (table Permissions) that
    /// a page tests in SystemUser.PermissionIds.
    /// </summary>
    public static class EnumDefination
    {
        public enum Permission
        {
            // 003 EmployeeShiftRegister's context menu changes an employee's shift of a day:
            // the permission of the employees' shifts (Permissions row 54, 'EmployeesShift').
            Attendance_Override = 54
        }
    }
}
