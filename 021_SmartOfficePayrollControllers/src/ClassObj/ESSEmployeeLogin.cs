/*
 * Signs an employee in to the self-service by looking up the Employees row that matches the login
 * name and password, then builds the session's ESSEmployee from that employee's details, reporting
 * managers and reporting employees. A failed lookup leaves the caller with null and false instead
 * of a partly filled object.
 */
using System.Data;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The employee self-service login: an employee's LoginName and (encrypted) LoginPassword of
    /// the Employees row, as the controllers call it on LoginDAL. Fills the signed-in employee,
    /// or sets it to null when no working employee has that login.
    /// </summary>
    public static class ESSEmployeeLoginExtension
    {
        /// <summary>
        /// The ref argument is overwritten in both outcomes, so a caller's earlier object is never
        /// kept.
        /// </summary>
        public static bool ESSEmployeeLogin(this LoginDAL objLoginDAL, string LoginName, string LoginPassword, ref ESSEmployee objESSEmployee)
        {
            // Only the login name is trimmed; the password is compared exactly as passed, so
            // callers must pass it in its stored form.
            int EmployeeId = objLoginDAL.eTime_ExecuteScalarInt_Parameterize(
                "select EmployeeId from Employees where LoginName=@LoginName and LoginPassword=@LoginPassword and RecordStatus=1 and Status='Working'", "",
                ("@LoginName", (LoginName ?? "").Trim()), ("@LoginPassword", LoginPassword ?? ""));
            // A result of 0 is taken as no working employee with that login.
            if (EmployeeId == 0)
            {
                objESSEmployee = null;
                return false;
            }
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            Staff objStaff = objEmployeeDAL.GetEmployeeDetails(EmployeeId);
            objESSEmployee = new ESSEmployee
            {
                EmployeeId = EmployeeId,
                EmployeeCode = objStaff.StaffCode,
                EmployeeCodeInDevice = objStaff.EmployeeCodeInDevice,
                EmployeeName = objStaff.StaffName,
                Email = objStaff.Email,
                ContactNo = objStaff.ContactNo,
                LoginName = objStaff.LoginName,
                LoginPassword = LoginPassword,   // as stored (encrypted); Staff holds it decrypted
                Gender = objStaff.Gender,
                Designation = objStaff.Designation,
                DOJ = objStaff.DOJ,
                DOC = objStaff.DOC,
                CategoryId = objStaff.AttSettingId,
                CompanyId = objStaff.BranchId,
                HolidayGroup = objStaff.HolidayGroup
            };
            // Keys are manager ids as strings, so a repeated manager overwrites one entry.
            foreach (ManagerDetails objManager in objEmployeeDAL.LoadReportingManagerByEmployeeId(EmployeeId))
                objESSEmployee.ReportingManagers[objManager.EmployeeId.ToString()] = objManager.EmployeeName;
            foreach (DataRow dr in objEmployeeDAL.GetEmployeeIdsByReportingManagerId(EmployeeId.ToString()).Rows)
            {
                objESSEmployee.ReportingEmployees.Add(dr["EmployeeId"].ToString());
                // Added right after its id, keeping ReportingEmployeesCodes index-aligned with
                // ReportingEmployees.
                objESSEmployee.ReportingEmployeesCodes.Add(objEmployeeDAL.GetEmployeeDetails(System.Convert.ToInt32(dr["EmployeeId"])).StaffCode);
            }
            return true;
        }
    }
}
