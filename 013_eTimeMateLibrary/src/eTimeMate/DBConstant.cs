namespace eTimeMate
{
    /// <summary>
    /// FROM clauses shared by the DatabaseGlobal views. Each text starts after "FROM", so the view
    /// supplies its own column list. Joins are parenthesised, which SQL Server, MS Access and
    /// Oracle all accept. A text that ends in a WHERE clause is extended with " and " by the
    /// fill helpers; the others get " where ".
    /// </summary>
    public static class DBConstant
    {
        public const string SystemUsersInnerJoin = "SystemUsers INNER JOIN UserCompanies ON SystemUsers.UserId = UserCompanies.UserId";

        public const string OveEmpLeavesBalanceInnerJoin = "(OveEmpLeavesBalance INNER JOIN Employees ON OveEmpLeavesBalance.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON OveEmpLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";

        public const string EmployeeLeaveManualEntryInnerJoin = "(EmployeeLeaveManualEntry INNER JOIN Employees ON EmployeeLeaveManualEntry.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveManualEntry.LeaveTypeId = LeaveTypes.LeaveTypeId";

        public const string PreserveEmployeeAttendanceInnerJoin = "(PreserveEmployeeAttendance INNER JOIN Employees ON PreserveEmployeeAttendance.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId";

        /// <summary>
        /// Log rows are tied to devices by serial number and to their type by the operation code.
        /// </summary>
        public const string DeviceOperationLogsInnerJoin = "(DeviceOperationLogs INNER JOIN Devices ON DeviceOperationLogs.SerialNumber = Devices.SerialNumber) INNER JOIN DeviceOperationLogTypes ON DeviceOperationLogs.DeviceOperationLogCode = DeviceOperationLogTypes.OperationLogTypeCode";

        public const string EmployeeReportingManagersInnerJoin = "(((EmployeeReportingManagers INNER JOIN Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId";

        /// <summary>
        /// Company, category and department are the ones the transfer moves the employee to.
        /// </summary>
        public const string EmployeeTransferInnerJoin = "(((EmployeeTransfer INNER JOIN Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId) INNER JOIN Categories ON EmployeeTransfer.CategoryId = Categories.CategoryId) INNER JOIN Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId";

        public const string EmployeeCompOffRequestInnerJoin = "EmployeeCompOffRequest INNER JOIN Employees ON EmployeeCompOffRequest.EmployeeId = Employees.EmployeeId";

        public const string DeviceOfflineLogsInnerJoin = "(DeviceOfflineLogs INNER JOIN Devices ON DeviceOfflineLogs.SerialNumber = Devices.SerialNumber) LEFT JOIN Locations ON Devices.DeviceLocation = Locations.LocationId";

        public const string DeviceUserChangePrivilegeInnerJoin = "(DeviceUserChangePrivilege INNER JOIN Devices ON DeviceUserChangePrivilege.DeviceId = Devices.DeviceId) LEFT JOIN Locations ON Devices.DeviceLocation = Locations.LocationId";

        /// <summary>
        /// Active employees with their category, company, department, location and designation.
        /// </summary>
        public const string vw_Employees = "((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Locations ON Employees.Location = Locations.LocationId) LEFT JOIN Designations ON Employees.Designation = Designations.DesignationId where Employees.RecordStatus=1";

        /// <summary>
        /// The same rows as vw_Employees (the designation join is a LEFT join on its key), so counts
        /// taken over this text agree with the employee grid.
        /// </summary>
        public const string vw_EmployeesInnerJoin = "(((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1";

        public const string vw_Employees_MSAccessInnerJoin = "(((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1";

        /// <summary>
        /// Grade, team and employment type are optional masters and LEFT joined; designation and
        /// location are required, as in vw_EmployeesCDetails_Cloud.
        /// </summary>
        public const string vw_PayslipEmployeeInnerJoin = "(((((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Designations ON Employees.Designation = Designations.DesignationId) INNER JOIN Locations ON Employees.Location = Locations.LocationId) LEFT JOIN Grade ON Employees.Grade = Grade.GradeId) LEFT JOIN Team ON Employees.Team = Team.TeamId) LEFT JOIN EmploymentType ON Employees.EmployementType = EmploymentType.EmploymentTypeId where Employees.RecordStatus=1";

        public const string vw_EmployeesPaySlipBase64InnerJoin = "(((Proll_EmployeePayslips INNER JOIN Employees ON Proll_EmployeePayslips.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId";

        public const string vw_MultiShiftEmployeesInnerJoin = "((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";

        /// <summary>
        /// Report form: designation, employment type, grade and team come back as names, so those
        /// masters are LEFT joined and an employee without one is still listed.
        /// </summary>
        public const string vw_EmployeesDetailsReportInnerJoin = "(((((((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Locations ON Employees.Location = Locations.LocationId) LEFT JOIN Designations ON Employees.Designation = Designations.DesignationId) LEFT JOIN EmploymentType ON Employees.EmployementType = EmploymentType.EmploymentTypeId) LEFT JOIN Grade ON Employees.Grade = Grade.GradeId) LEFT JOIN Team ON Employees.Team = Team.TeamId where Employees.RecordStatus=1";

        /// <summary>
        /// Company, group and location are LEFT joined so a device without them is still listed.
        /// </summary>
        public const string vw_DevicesInnerJoin = "((Devices LEFT JOIN Companies ON Devices.CompanyId = Companies.CompanyId) LEFT JOIN DeviceGroups ON Devices.DeviceGroupId = DeviceGroups.DeviceGroupId) LEFT JOIN Locations ON Devices.DeviceLocation = Locations.LocationId";

        /// <summary>
        /// The devices a user is enrolled on, through EmployeesBio.
        /// </summary>
        public const string vw_SearchDeviceUsersInnerJoin = "(Devices INNER JOIN EmployeesBio ON Devices.DeviceId = EmployeesBio.DeviceId) LEFT JOIN Locations ON Devices.DeviceLocation = Locations.LocationId";

        /// <summary>
        /// Punches are matched to employees by DeviceLogs.UserId = EmployeeCodeInDevice. Callers
        /// replace the word DeviceLogs with a monthly table name, so it appears only as that name.
        /// </summary>
        public const string vw_DeviceLogsInnerJoin = "(((((DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) LEFT JOIN Locations ON Employees.Location = Locations.LocationId";

        public const string vw_ExportDeviceLogsInnerJoin = "(DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice";

        public const string vw_EmployeesBiosInnerJoin = "EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";

        public const string vw_EmployeesBiosWithcompanyDepartmentInnerJoin = "((EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId";
    }
}
