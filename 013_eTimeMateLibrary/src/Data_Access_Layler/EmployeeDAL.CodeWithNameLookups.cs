/*
 * Reads employee, company, department and location data and rewrites a few settings by building
 * SQL text and running it through the eTime_ helpers inherited from DatabaseGlobal (data table,
 * scalar, async scalar and non-query). Before caller values go into that text they pass through
 * the three private helpers at the top: ids are parsed and re-rendered as integers, single strings
 * are wrapped as quoted literals, and comma lists are normalized into quoted IN lists. Methods
 * that map a row into Staff or Location read only the first returned row and otherwise hand back a
 * new object left at its defaults. Several lookups join code and name with '$' so callers can
 * split them later. The methods hold no state of their own and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : DatabaseGlobal
    {
        /// <summary>
        /// Doubles each apostrophe so the value can sit between single quotes in T-SQL, e.g. O'Neil
        /// becomes O''Neil. Null comes back as null, and string concatenation then treats it as
        /// empty, which yields the literal ''.
        /// </summary>
        private static String EscapeSqlLiteral(String value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the text as a 64-bit integer and renders it again with the invariant culture, so
        /// only digits and an optional leading minus reach the SQL; for example " 42 " becomes 42.
        /// Non-numeric text throws FormatException, null throws ArgumentNullException and values
        /// beyond Int64 throw OverflowException, so the query is never built.
        /// </summary>
        private static String ToSqlInteger(String value)
        {
            return Int64.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns a comma-separated list into a quoted IN list. For example A1, 'B2','O''Neil'
        /// becomes 'A1','B2','O''Neil': each item is trimmed, one pair of surrounding quotes is
        /// removed and doubled quotes are undone, then the item is escaped and quoted again, so
        /// quoted and unquoted input give the same result. Null or empty input becomes '', which
        /// matches only an empty code.
        /// </summary>
        private static String ToSqlStringList(String values)
        {
            return String.Join(",", (values ?? String.Empty).Split(',').Select(v =>
            {
                String item = v.Trim();
                // The length check keeps a lone apostrophe from being treated as a quote pair; it
                // is escaped as data instead.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                return "'" + EscapeSqlLiteral(item) + "'";
            }));
        }

        /// <summary>
        /// Only active rows (RecordStatus=1) are returned, and the inner joins drop an employee who
        /// has no matching company, department or location row. In either case the new Staff is
        /// returned unfilled.
        /// </summary>
        public Staff GetEmployeeDetailsWtiInnerJoin(Int64 EmployeeId)
        {
            Staff obj = new Staff();
            String strSQL = String.Empty;

            // Employees.* supplies every employee column, and the three extra columns add the
            // short company name, the short department name and the location name. The Locations
            // join matches on Employees.EmployementType.
            strSQL = "SELECT Employees.*,CompanySName,DepartmentSName,LocationName FROM Employees "
                     + " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId"
                     + " INNER JOIN   Departments ON Employees.DepartmentId = Departments.DepartmentId"
                     + " INNER JOIN  Locations ON Employees.EmployementType = Locations.LocationId"
                     + " where Employees.RecordStatus=1 "
                     + " and EmployeeId=" + EmployeeId.ToString();

            DataTable objds = eTime_ReturnDataTable(strSQL);
            if (objds.Rows.Count > 0)
            {
                DataRow objda = objds.Rows[0];
                obj.BloodGroup = (objda["BloodGroup"] == DBNull.Value) ? "" : objda["BloodGroup"].ToString();
                // CategoryId, CompanyId and DepartmentId are converted without a DBNull check, so
                // a null in any of them throws InvalidCastException. A value above 32767 throws
                // OverflowException from Convert.ToInt16.
                obj.AttSettingId = Convert.ToInt16(objda["CategoryId"]);
                obj.BranchId = Convert.ToInt16(objda["CompanyId"]);
                obj.ShiftRotationMasterId = ((objda["ShiftRotationMasterId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["ShiftRotationMasterId"]));
                obj.ContactNo = (objda["ContactNo"] == DBNull.Value) ? "" : objda["ContactNo"].ToString();
                obj.DivisionId = Convert.ToInt16(objda["DepartmentId"]);
                obj.ShiftGroupId = ((objda["ShiftGroupId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["ShiftGroupId"]));
                obj.MultiShiftGroupId = ((objda["MultiShiftGroupId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["MultiShiftGroupId"]));
                obj.IsRecieveNotification = ((objda["IsRecieveNotification"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsRecieveNotification"]));
                // ReportTo is a comma-wrapped list; when it is missing the fallback ",0," keeps
                // that shape, so callers can still search for ",id,".
                obj.ReportTo = (objda["ReportTo"] == DBNull.Value) ? ",0," : Convert.ToString(objda["ReportTo"]);
                obj.Designation = (objda["Designation"] == DBNull.Value) ? "" : objda["Designation"].ToString();
                // Missing start-type dates fall back to 1900-01-01, and missing end-type dates
                // (LeaveCreditFromDate, DOR) fall back to 3000-01-01. All dates come out as
                // yyyy-MM-dd strings.
                obj.DOB = (objda["DOB"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["DOB"]).ToString("yyyy-MM-dd");
                obj.DOC = (objda["DOC"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["DOC"]).ToString("yyyy-MM-dd");
                obj.DOJ = (objda["DOJ"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["DOJ"]).ToString("yyyy-MM-dd");
                // This line must stay below the DOJ assignment, because a missing EffectiveFrom
                // copies the joining date that has already been formatted.
                obj.EffectiveFrom = (objda["EffectiveFrom"] == DBNull.Value) ? obj.DOJ : Convert.ToDateTime(objda["EffectiveFrom"]).ToString("yyyy-MM-dd");
                obj.LeaveCreditFromDate = (objda["LeaveCreditFromDate"] == DBNull.Value) ? "3000-01-01" : Convert.ToDateTime(objda["LeaveCreditFromDate"]).ToString("yyyy-MM-dd");
                obj.DOR = (objda["DOR"] == DBNull.Value) ? "3000-01-01" : Convert.ToDateTime(objda["DOR"]).ToString("yyyy-MM-dd");
                obj.Email = (objda["Email"] == DBNull.Value) ? "" : objda["Email"].ToString();
                obj.StaffCode = objda["EmployeeCode"].ToString();
                // A missing login name becomes a single space rather than an empty string.
                obj.LoginName = ((objda["LoginName"] == DBNull.Value) ? " " : objda["LoginName"].ToString());
                // The password is decrypted unless the stored text is exactly one space, in which
                // case it becomes empty. Because DBNull renders as an empty string, a null column
                // is passed to Decrypt as "".
                obj.LoginPassword = (objda["LoginPassword"].ToString() != " ") ? CommonFunction.Decrypt(objda["LoginPassword"].ToString()) : "";
                obj.EmployeeCodeInDevice = objda["EmployeeCodeInDevice"].ToString();
                obj.EmployeeDeviceGroup = objda["EmployeeDeviceGroup"].ToString();
                obj.EmployeeDevicePassword = objda["EmployeeDevicePassword"].ToString();
                obj.StaffId = Convert.ToInt32(objda["EmployeeId"]);
                obj.StaffName = objda["EmployeeName"].ToString();
                obj.EmployementType = (objda["EmployementType"] == DBNull.Value) ? "" : objda["EmployementType"].ToString();
                obj.FatherName = (objda["FatherName"] == DBNull.Value) ? "" : objda["FatherName"].ToString();
                // A missing gender defaults to Male.
                obj.Gender = ((objda["Gender"] == DBNull.Value) ? "Male" : objda["Gender"].ToString());
                obj.MotherName = (objda["MotherName"] == DBNull.Value) ? "" : objda["MotherName"].ToString();
                obj.Nomenee1 = (objda["Nomenee1"] == DBNull.Value) ? "" : objda["Nomenee1"].ToString();
                obj.Nomenee2 = (objda["Nomenee2"] == DBNull.Value) ? "" : objda["Nomenee2"].ToString();
                obj.PermanentAddress = (objda["PermanentAddress"] == DBNull.Value) ? "" : objda["PermanentAddress"].ToString();
                obj.PlaceOfBirth = (objda["PlaceOfBirth"] == DBNull.Value) ? "" : objda["PlaceOfBirth"].ToString();
                obj.Remarks = (objda["Remarks"] == DBNull.Value) ? "" : objda["Remarks"].ToString();
                obj.ResidentialAddress = (objda["ResidentialAddress"] == DBNull.Value) ? "" : objda["ResidentialAddress"].ToString();
                obj.Status = (objda["Status"] == DBNull.Value) ? "" : objda["Status"].ToString();
                obj.Team = (objda["Team"] == DBNull.Value) ? "" : objda["Team"].ToString();
                obj.Grade = (objda["Grade"] == DBNull.Value) ? "" : objda["Grade"].ToString();
                obj.Location = (objda["Location"] == DBNull.Value) ? "" : objda["Location"].ToString();
                obj.WorkPlace = (objda["WorkPlace"] == DBNull.Value) ? "" : objda["WorkPlace"].ToString();
                obj.ShiftType = ((objda["ShiftType"] == DBNull.Value) ? "" : ((objda["ShiftType"] == DBNull.Value) ? "Single Shift in a Day" : objda["ShiftType"].ToString()));
                obj.OfficialPhone = (objda["OfficialPhone"] == DBNull.Value) ? "" : objda["OfficialPhone"].ToString();
                obj.ExtensionNo = (objda["ExtensionNo"] == DBNull.Value) ? "" : objda["ExtensionNo"].ToString();
                obj.OfficialMobile = (objda["OfficialMobile"] == DBNull.Value) ? "" : objda["OfficialMobile"].ToString();
                obj.PersonaleMailID = (objda["PersonaleMailID"] == DBNull.Value) ? "" : objda["PersonaleMailID"].ToString();
                obj.ShiftGroupId = ((objda["ShiftGroupId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["ShiftGroupId"]));
                obj.AadharNumber = (objda["UIDNo"] == DBNull.Value) ? "" : objda["UIDNo"].ToString();
                obj.PANNumber = (objda["PANNo"] == DBNull.Value) ? "" : objda["PANNo"].ToString();
                obj.VoterIdCardNo = (objda["VoterIdNo"] == DBNull.Value) ? "" : objda["VoterIdNo"].ToString();
                obj.HolidayGroup = ((objda["HolidayGroup"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["HolidayGroup"]));
                obj.IsMarkAndroidWebAttendance = ((objda["IsMarkAndroidWebAttendance"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsMarkAndroidWebAttendance"]));
                obj.IsMarkWebAttendance = ((objda["IsMarkWebAttendance"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsMarkWebAttendance"]));
                obj.AndroidDeviceIMEINo = (objda["AndroidDeviceIMEINo"] == DBNull.Value) ? "" : objda["AndroidDeviceIMEINo"].ToString();
                obj.AndroidDeviceIMEINo_NewApp = (objda["AndroidDeviceIMEINo_NewApp"] == DBNull.Value) ? "" : objda["AndroidDeviceIMEINo_NewApp"].ToString();
                obj.IsSendApproveDeclineSMS = ((objda["IsSendApproveDeclineSMS"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsSendApproveDeclineSMS"]));
                obj.CTakeUnlimitedLe = ((objda["CTakeUnlimitedLe"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["CTakeUnlimitedLe"]));
                // When these dates are null the property keeps whatever value the new Staff
                // already holds, instead of taking a fixed fallback.
                obj.DurationOfEmpFromDate = (objda["DurationOfEmpFromDate"] == DBNull.Value) ? obj.DurationOfEmpFromDate : Convert.ToDateTime(objda["DurationOfEmpFromDate"]).ToString("yyyy-MM-dd");
                obj.DurationOfEmpToDate = (objda["DurationOfEmpToDate"] == DBNull.Value) ? obj.DurationOfEmpToDate : Convert.ToDateTime(objda["DurationOfEmpToDate"]).ToString("yyyy-MM-dd");
                obj.IsContractEmployeeAtt = ((objda["IsContractEmployeeAtt"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsContractEmployeeAtt"]));
                obj.DutiesAndResponsibilities = (objda["DutiesAndResponsibilities"] == DBNull.Value) ? "" : Convert.ToString(objda["DutiesAndResponsibilities"]);
                obj.Nationality = (objda["Nationality"] == DBNull.Value) ? "" : Convert.ToString(objda["Nationality"]);
                obj.IsNavigateGMap = ((objda["IsNavigateGMap"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsNavigateGMap"]));
                obj.MobilePunchTimeZoneId = ((objda["MobilePunchTimeZoneId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["MobilePunchTimeZoneId"]));
                obj.PassportExpireOn = (objda["PassportExpireOn"] == DBNull.Value) ? obj.PassportExpireOn : Convert.ToDateTime(objda["PassportExpireOn"]).ToString("yyyy-MM-dd");
                obj.FRINExpireOn = (objda["FRINExpireOn"] == DBNull.Value) ? obj.FRINExpireOn : Convert.ToDateTime(objda["FRINExpireOn"]).ToString("yyyy-MM-dd");
                // Each flag is false when the column is null. Otherwise Convert.ToBoolean decides,
                // so a bit of 1 or any non-zero number gives true.
                obj.IsIgnoreIMEIValidation = (objda["IsIgnoreIMEIValidation"] != DBNull.Value && Convert.ToBoolean(objda["IsIgnoreIMEIValidation"]));
                obj.IsCompnayHead = (objda["IsCompnayHead"] != DBNull.Value && Convert.ToBoolean(objda["IsCompnayHead"]));
                obj.IsDepartmentHead = (objda["IsDepartmentHead"] != DBNull.Value && Convert.ToBoolean(objda["IsDepartmentHead"]));
                obj.IsHRManager = (objda["IsHRManager"] != DBNull.Value && Convert.ToBoolean(objda["IsHRManager"]));
                obj.IsFinanceManager = (objda["IsFinanceManager"] != DBNull.Value && Convert.ToBoolean(objda["IsFinanceManager"]));
                obj.IsInsuranceManager = (objda["IsInsuranceManager"] != DBNull.Value && Convert.ToBoolean(objda["IsInsuranceManager"]));
                obj.IsAdminManager = (objda["IsAdminManager"] != DBNull.Value && Convert.ToBoolean(objda["IsAdminManager"]));
                obj.IsOperationManager = (objda["IsOperationManager"] != DBNull.Value && Convert.ToBoolean(objda["IsOperationManager"]));
                obj.ExitPolicyId = ((objda["ExitPolicyId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["ExitPolicyId"]));
                obj.HelpDeskReviewDepartmentId = ((objda["HelpDeskReviewDepartmentId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["HelpDeskReviewDepartmentId"]));
                obj.IsEnableBG_GeoLocation = (objda["IsEnableBG_GeoLocation"] != DBNull.Value && Convert.ToBoolean(objda["IsEnableBG_GeoLocation"]));
                obj.IsEnableAutoGeoFence = (objda["IsEnableAutoGeoFence"] != DBNull.Value && Convert.ToBoolean(objda["IsEnableAutoGeoFence"]));
                obj.IsEnableAutoLocationFetch = (objda["IsEnableAutoLocationFetch"] != DBNull.Value && Convert.ToBoolean(objda["IsEnableAutoLocationFetch"]));
                obj.CompanySName = (objda["CompanySName"] == DBNull.Value) ? "" : Convert.ToString(objda["CompanySName"]);
                obj.DepartmentSName = (objda["DepartmentSName"] == DBNull.Value) ? "" : Convert.ToString(objda["DepartmentSName"]);
                obj.LocationName = (objda["LocationName"] == DBNull.Value) ? "" : Convert.ToString(objda["LocationName"]);
            }
            objds.Dispose();

            return obj;
        }

        public String GetEmployeeCodeWithEmployeeNameByEmployeeId(String EmployeeId)
        {
            String result = "";
            String strSQL = String.Empty;

            // There is no RecordStatus filter, so inactive employees are found as well. A
            // non-numeric id throws inside ToSqlInteger before any query runs.
            strSQL = "select EmployeeCode,EmployeeName from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);

            DataTable objds = eTime_ReturnDataTable(strSQL);
            if (objds.Rows.Count > 0)
            {
                DataRow objda = objds.Rows[0];
                // Produces Name(Code), e.g. Admin(E001). When no row matches, the method returns
                // the empty string set above.
                result = objda["EmployeeName"] + "(" + objda["EmployeeCode"] + ")";
            }
            objds.Dispose();

            return result;
        }

        /// <summary>
        /// Returns the code and name as one string, e.g. E001$Admin, so callers split on '$'.
        /// APIAccountName is only passed through to the scalar helper. In T-SQL, + with a NULL name
        /// or code normally makes the whole value NULL.
        /// </summary>
        public String GetEmployeeCodeWithEmployeeNameDolorByEmployeeId(String EmployeeId, String APIAccountName = "")
        {
            String strSQL = "select EmployeeCode+'$'+EmployeeName from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);

            return eTime_ExecuteScalarStr(strSQL, APIAccountName);
        }

        /// <summary>
        /// This is the awaitable form of the method above and builds the same query text.
        /// </summary>
        public async Task<String> GetEmployeeCodeWithEmployeeNameDolorByEmployeeIdAsync(String EmployeeId, String APIAccountName = "")
        {
            String strSQL = "select EmployeeCode+'$'+EmployeeName from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);

            return await eTime_ExecuteScalarStrAsync(strSQL, APIAccountName);
        }

        /// <summary>
        /// Matches on the device-side code and only among active rows. Because ToString is called
        /// on the argument, a null code throws NullReferenceException before the query is built.
        /// </summary>
        public String GetEmployeeCodeWithEmployeeNameDolorByEmployeeCodeInDevice(String EmployeeCodeInDevice, String APIAccountName = "")
        {
            String strSQL = "select EmployeeCode+'$'+EmployeeName from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice.ToString()) + "' and RecordStatus=1";

            return eTime_ExecuteScalarStr(strSQL, APIAccountName);
        }

        public async Task<String> GetEmployeeCodeWithEmployeeNameDolorByEmployeeCodeInDeviceAsync(String EmployeeCodeInDevice, String APIAccountName = "")
        {
            String strSQL = "select EmployeeCode+'$'+EmployeeName from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice.ToString()) + "' and RecordStatus=1";

            return await eTime_ExecuteScalarStrAsync(strSQL, APIAccountName);
        }

        /// <summary>
        /// Resolves many device codes in a single query. The argument goes through ToSqlStringList,
        /// so 101,102 and '101','102' give the same IN list.
        /// </summary>
        public Dictionary<String, String> GetEmployeeCodeWithEmployeeNameWithBiometricQRCodeDolorByEmployeeCodeInDevice_Dictionary(String EmployeeCodeInDevices)
        {
            Dictionary<String, String> dic = new Dictionary<String, String>();
            // isnull keeps the four '$'-separated segments even when the QR code or card number is
            // missing, e.g. E001$Admin$$. The name and code columns have no such guard.
            String strSQL = "select EmployeeCodeInDevice,EmployeeCode+'$'+EmployeeName+'$'+isnull(BiometricQRCode,'')+'$'+isnull(BiometricCardNumber,'') from Employees where EmployeeCodeInDevice in (" + ToSqlStringList(EmployeeCodeInDevices) + ") and RecordStatus=1";
            DataTable objds = eTime_ReturnDataTable(strSQL);
            foreach (DataRow rr in objds.Rows)
            {
                String key = Convert.ToString(rr["EmployeeCodeInDevice"]);
                // The combined column has no alias, so it is read by position 1.
                String val = rr[1].ToString();
                // The indexer overwrites instead of throwing, so if two active rows share a device
                // code, the later row's value wins. Codes with no active row are simply absent
                // from the dictionary.
                dic[key] = val;
            }
            objds.Dispose();

            return dic;
        }

        /// <summary>
        /// Returns the same Code$Name$QR$Card string as the dictionary form, but for one device
        /// code, and uses the helper's default account.
        /// </summary>
        public String GetEmployeeCodeWithEmployeeNameWithBiometricQRCodeDolorByEmployeeCodeInDevice(String EmployeeCodeInDevice)
        {
            String strSQL = "select EmployeeCode+'$'+EmployeeName+'$'+isnull(BiometricQRCode,'')+'$'+isnull(BiometricCardNumber,'') from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice.ToString()) + "' and RecordStatus=1";

            return eTime_ExecuteScalarStr(strSQL);
        }

        /// <summary>
        /// Empties BiometricQRCode on every active row with this device code. The UPDATE goes
        /// through the scalar helper, and the method returns whatever that helper gives for a
        /// statement that has no result set.
        /// </summary>
        public String RestBiometricQRCodeByEmployeeCodeInDevice(String EmployeeCodeInDevice)
        {
            String strSQL = "Update Employees set BiometricQRCode='' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice.ToString()) + "' and RecordStatus=1";

            return eTime_ExecuteScalarStr(strSQL);
        }

        /// <summary>
        /// Does the same as the QR reset, but clears BiometricCardNumber.
        /// </summary>
        public String RestBiometricCardNumberByEmployeeCodeInDevice(String EmployeeCodeInDevice)
        {
            String strSQL = "Update Employees set BiometricCardNumber='' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice.ToString()) + "' and RecordStatus=1";

            return eTime_ExecuteScalarStr(strSQL);
        }


        /// <summary>
        /// Does not filter on RecordStatus, yet the inner joins still require matching company and
        /// department rows. There are no DBNull checks, but DBNull.ToString() gives an empty
        /// string, so missing text becomes "".
        /// </summary>
        public Staff GetEmployeeDetailWithCompanyDepartment(Int32 EmployeeId)
        {
            Staff obj = new Staff();
            String strSQL = String.Empty;

            strSQL = "select EmployeeCode,EmployeeName,CompanySName,DepartmentSName,Location,Team,Designation"
                     + " FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId)"
                     + " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId"
                     + " where Employees.EmployeeId=" + EmployeeId.ToString();

            DataTable objds = eTime_ReturnDataTable(strSQL);
            if (objds.Rows.Count > 0)
            {
                DataRow objda = objds.Rows[0];
                obj.CompanySName = objda["CompanySName"].ToString();
                obj.DepartmentSName = objda["DepartmentSName"].ToString();
                obj.StaffCode = objda["EmployeeCode"].ToString();
                obj.StaffName = objda["EmployeeName"].ToString();
                obj.Location = objda["Location"].ToString();
                obj.Team = objda["Team"].ToString();
                obj.Designation = objda["Designation"].ToString();
            }
            objds.Dispose();

            return obj;
        }

        public String GetEmployeeDepartmentId(String EmployeeId)
        {
            // Returns the department id as text from the scalar helper. The id is checked by
            // ToSqlInteger first.
            String strSQL = "select DepartmentId from Employees where EmployeeId=" + ToSqlInteger(EmployeeId);

            return eTime_ExecuteScalarStr(strSQL);
        }

        public Boolean IsEmployeeCodeExists(String EmployeeCode)
        {
            String strSQL = String.Empty;
            // Only active rows count. A null code becomes the literal '', so the check then looks
            // for an empty code.
            strSQL = "select 1 from Employees where EmployeeCode='" + EscapeSqlLiteral(EmployeeCode) + "' and RecordStatus=1";
            DataTable objds = eTime_ReturnDataTable(strSQL);
            Boolean retVal = (objds.Rows.Count > 0) ? true : false;
            objds.Dispose();
            return retVal;
        }

        public Boolean IsEmployeeResigned(String EmployeeCodeInDevice, String AccountName = "")
        {
            String strSQL = String.Empty;
            strSQL = "select Status from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and RecordStatus=1";
            // The comparison is an ordinal, case-sensitive match on Resigned. Any other status, a
            // lower-case variant, or no matching active row returns false.
            if (eTime_ExecuteScalarStr(strSQL, AccountName) == "Resigned")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is the awaitable form of IsEmployeeResigned and uses the same query and comparison.
        /// </summary>
        public async Task<Boolean> IsEmployeeResignedAsync(String EmployeeCodeInDevice, String AccountName = "")
        {
            String strSQL = String.Empty;
            strSQL = "select Status from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and RecordStatus=1";
            if (await eTime_ExecuteScalarStrAsync(strSQL, AccountName) == "Resigned")
            {
                return true;
            }
            return false;
        }

        public Boolean IsCTakeUnlimitedLe(String EmployeeId)
        {
            String strSQL = String.Empty;
            // The id is placed as a quoted string literal, not through ToSqlInteger, so
            // non-numeric text is not rejected here in C#.
            strSQL = "select CTakeUnlimitedLe from Employees where EmployeeId='" + EscapeSqlLiteral(EmployeeId) + "' and RecordStatus=1";
            object obj = eTime_ExecuteScalar(strSQL);
            // Both no row (null) and a NULL column (DBNull) mean false. Only a real value reaches
            // Convert.ToBoolean.
            if (obj == DBNull.Value) return false;
            if (obj == null) return false;

            return Convert.ToBoolean(obj);
        }

        public void UpdatePhotoAndDocRepositary()
        {
            // BaseDirectory usually ends with a backslash, so cutting at the last one removes only
            // the trailing separator. For example, C:\apps\eTime\ becomes
            // C:\apps\eTime_ESS\EmployeePhotos, which is a sibling folder. With no backslash,
            // LastIndexOf returns -1 and Remove throws ArgumentOutOfRangeException.
            String _path = AppDomain.CurrentDomain.BaseDirectory.Remove(AppDomain.CurrentDomain.BaseDirectory.LastIndexOf("\\")) + "_ESS\\EmployeePhotos";
            // The UPDATE has no WHERE, so it rewrites every MasterSettings row. The photo path
            // keeps a trailing backslash and the document path does not. The paths are inserted
            // unescaped, so an apostrophe in the install path would break the statement.
            String strSQL = "Update MasterSettings Set EmployeePhotoRepository='" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos\\',EmployeePhotoRepositoryESS='" + _path + "',EmployeeDocumentRepository='" + AppDomain.CurrentDomain.BaseDirectory + "EmployeesDocuments'";
            eTime_ExecuteNonQuery(strSQL);
        }

        public void UpdatePhoto_ESS()
        {
            // Uses the same sibling-folder rule as UpdatePhotoAndDocRepositary, but sets only the
            // ESS photo path on every MasterSettings row.
            String _path = AppDomain.CurrentDomain.BaseDirectory.Remove(AppDomain.CurrentDomain.BaseDirectory.LastIndexOf("\\")) + "_ESS\\EmployeePhotos";
            String strSQL = "Update MasterSettings Set EmployeePhotoRepositoryESS='" + _path + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Looks up an active employee by code. Unlike the id lookup, most text columns are copied
        /// without null fallbacks, while missing dates take the same fallbacks as the id lookup.
        /// </summary>
        public Staff GetEmployeeDetailsByEmployeeCode(String EmployeeCode)
        {
            Staff obj = new Staff();
            String strSQL = String.Empty;

            // Only active rows match, and a null code becomes ''. Because this query has no joins,
            // CompanySName, DepartmentSName, LocationName and Location stay at their Staff
            // defaults.
            strSQL = "select * from Employees where EmployeeCode='" + EscapeSqlLiteral(EmployeeCode) + "' and RecordStatus=1";
            DataTable objds = eTime_ReturnDataTable(strSQL);
            if (objds.Rows.Count > 0)
            {
                DataRow objda = objds.Rows[0];
                obj.BloodGroup = objda["BloodGroup"].ToString();
                obj.AttSettingId = Convert.ToInt16(objda["CategoryId"]);
                obj.BranchId = Convert.ToInt16(objda["CompanyId"]);
                obj.ShiftRotationMasterId = ((objda["ShiftRotationMasterId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["ShiftRotationMasterId"]));
                obj.ContactNo = objda["ContactNo"].ToString();
                obj.DivisionId = Convert.ToInt16(objda["DepartmentId"]);
                obj.IsRecieveNotification = ((objda["IsRecieveNotification"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["IsRecieveNotification"]));
                obj.ReportTo = (objda["ReportTo"] == DBNull.Value) ? ",0," : Convert.ToString(objda["ReportTo"]);
                obj.Designation = objda["Designation"].ToString();
                obj.DOB = (objda["DOB"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["DOB"]).ToString("yyyy-MM-dd");
                obj.DOC = (objda["DOC"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["DOC"]).ToString("yyyy-MM-dd");
                obj.DOJ = (objda["DOJ"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["DOJ"]).ToString("yyyy-MM-dd");
                obj.DOR = (objda["DOR"] == DBNull.Value) ? "3000-01-01" : Convert.ToDateTime(objda["DOR"]).ToString("yyyy-MM-dd");
                obj.Email = objda["Email"].ToString();
                obj.StaffCode = objda["EmployeeCode"].ToString();
                obj.LoginName = objda["LoginName"].ToString();
                // This check differs from the id lookup: a null or empty column gives "" without
                // calling Decrypt, while a single space is passed to Decrypt.
                obj.LoginPassword = (objda["LoginPassword"].ToString() != "") ? CommonFunction.Decrypt(objda["LoginPassword"].ToString()) : "";
                obj.EmployeeCodeInDevice = objda["EmployeeCodeInDevice"].ToString();
                obj.EmployeeDeviceGroup = objda["EmployeeDeviceGroup"].ToString();
                obj.EmployeeDevicePassword = objda["EmployeeDevicePassword"].ToString();
                obj.StaffId = Convert.ToInt32(objda["EmployeeId"]);
                obj.StaffName = objda["EmployeeName"].ToString();
                obj.EmployementType = objda["EmployementType"].ToString();
                obj.FatherName = objda["FatherName"].ToString();
                // No Male default is applied here, so a null gender becomes "".
                obj.Gender = objda["Gender"].ToString();
                obj.MotherName = objda["MotherName"].ToString();
                obj.Nomenee1 = objda["Nomenee1"].ToString();
                obj.Nomenee2 = objda["Nomenee2"].ToString();
                obj.PermanentAddress = objda["PermanentAddress"].ToString();
                obj.PlaceOfBirth = objda["PlaceOfBirth"].ToString();
                obj.Remarks = objda["Remarks"].ToString();
                obj.ResidentialAddress = objda["ResidentialAddress"].ToString();
                obj.Status = objda["Status"].ToString();
                obj.Team = objda["Team"].ToString();
                obj.Grade = objda["Grade"].ToString();
                obj.WorkPlace = objda["WorkPlace"].ToString();
                // A missing shift type becomes Single Shift in a Day.
                obj.ShiftType = ((objda["ShiftType"] == DBNull.Value) ? "Single Shift in a Day" : objda["ShiftType"].ToString());
                obj.OfficialPhone = (objda["OfficialPhone"] == DBNull.Value) ? "" : objda["OfficialPhone"].ToString();
                obj.ExtensionNo = (objda["ExtensionNo"] == DBNull.Value) ? "" : objda["ExtensionNo"].ToString();
                obj.OfficialMobile = (objda["OfficialMobile"] == DBNull.Value) ? "" : objda["OfficialMobile"].ToString();
                obj.PersonaleMailID = (objda["PersonaleMailID"] == DBNull.Value) ? "" : objda["PersonaleMailID"].ToString();
                obj.ShiftGroupId = ((objda["ShiftGroupId"] == DBNull.Value) ? 0 : Convert.ToInt16(objda["ShiftGroupId"]));
                obj.AadharNumber = (objda["UIDNo"] == DBNull.Value) ? "" : objda["UIDNo"].ToString();
                obj.PANNumber = (objda["PANNo"] == DBNull.Value) ? "" : objda["PANNo"].ToString();
                obj.VoterIdCardNo = (objda["VoterIdNo"] == DBNull.Value) ? "" : objda["VoterIdNo"].ToString();
                // A missing leave-credit date falls back to 1900-01-01 here, whereas
                // GetEmployeeDetailsWtiInnerJoin uses 3000-01-01. Code that compares this date
                // with today will behave differently depending on which lookup filled the Staff.
                obj.LeaveCreditFromDate = (objda["LeaveCreditFromDate"] == DBNull.Value) ? "1900-01-01" : Convert.ToDateTime(objda["LeaveCreditFromDate"]).ToString("yyyy-MM-dd");
            }
            objds.Dispose();

            return obj;
        }

        public Location GetLocationDetailsByLocationId(String LocationId)
        {
            Location obj = new Location();

            // There is no status filter. A non-numeric id throws in ToSqlInteger, and an unknown
            // id returns the new Location unfilled.
            String strSQL = "select * from Locations where LocationId=" + ToSqlInteger(LocationId);
            DataTable objds = eTime_ReturnDataTable(strSQL);
            if (objds.Rows.Count > 0)
            {
                DataRow objda = objds.Rows[0];
                // LocationId is not null-checked and must fit in Int16; otherwise Convert throws.
                obj.LocationId = Convert.ToInt16(objda["LocationId"]);
                obj.LocationName = (objda["LocationName"] == DBNull.Value) ? "" : Convert.ToString(objda["LocationName"]);
                obj.LocationCode = (objda["LocationCode"] == DBNull.Value) ? "" : Convert.ToString(objda["LocationCode"]);
                obj.LocationLattitude = (objda["LocationLattitude"] == DBNull.Value) ? "" : Convert.ToString(objda["LocationLattitude"]);
                obj.LocationLongitude = (objda["LocationLongitude"] == DBNull.Value) ? "" : Convert.ToString(objda["LocationLongitude"]);
                // Radius is kept as text, and a missing value becomes "0" so callers can parse it
                // as a number.
                obj.Radius = (objda["Radius"] == DBNull.Value) ? "0" : Convert.ToString(objda["Radius"]);
                obj.eMail = (objda["eMail"] == DBNull.Value) ? "" : Convert.ToString(objda["eMail"]);
                obj.LocationFullAddress = (objda["LocationFullAddress"] == DBNull.Value) ? "" : Convert.ToString(objda["LocationFullAddress"]);
            }
            objds.Dispose();

            return obj;
        }
    }
}
