/*
 * Handles taking employees off biometric devices, soft-deleting employee records and loading
 * employee rows into Staff objects, as part of the EmployeeDAL partial class.
 * DeleteEmployeeFromDevice can first mark the employee resigned and log it. Two MasterSettings
 * values then decide whether a device delete runs and which device ids it targets; those ids go
 * through an int-typed DataTable and are handed to DeviceManagementOperationDAL.DeleteUser.
 * GetEmployeeBiometricDeviceIds gathers the same per-employee ids but only returns them,
 * de-duplicated. GetEmployeeDetails and GetEmployeeDetails_DashBoard read one active row,
 * substituting defaults for nulls. All SQL is built by concatenation, with string values passed
 * through EscapeSqlLiteral.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL : eTimeMate.DatabaseGlobal
    {

        public void DeleteEmployeeFromDevice(string EmployeeCodeInDevice, bool IsEmployeeResigned, string APIAccountName = "")
        {
            // When the caller says the employee is not yet resigned, this method performs the
            // resignation itself before touching devices; when IsEmployeeResigned is true it goes
            // straight to the device-removal block.
            if (IsEmployeeResigned == false)
            {
                // DOR gets today's date only while LastUpdatedOn gets the full timestamp. The
                // WHERE clause matches on the device code, so every Employees row carrying that
                // code is updated.
                string strSQL = " Update Employees set Status='Resigned',DOR='" + DateTime.Now.ToString("yyyy-MM-dd") +
                    "',LastUpdatedOn='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',LastModifiedBy='SystemAutoResigned' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";

                eTime_ExecuteNonQuery(strSQL, APIAccountName);

                // store resign history
                strSQL = " Insert into EmployeeAutoResignHistory(EmployeeCode,LastUpdatedOn) " +
                        "values('" + EscapeSqlLiteral(EmployeeCodeInDevice) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                // The history row stores the device code in its EmployeeCode column, so both the
                // resignation and its history are keyed by EmployeeCodeInDevice.
                eTime_ExecuteNonQuery(strSQL, APIAccountName);

                objLoggingManagement.InserLog("Delete Employee from Device - " + EmployeeCodeInDevice, "0", EmployeeCodeInDevice, APIAccountName);
            }

            #region Delete User Using App


            SettingsDAL objSAL = new SettingsDAL( _tenantDbContext,  objSessionSystemUser);
            // Device removal is skipped only when this setting is exactly "0"; any other string,
            // including an empty one, lets the block below run.
            string Scaler_IsDeluserMaAsDeorResi = objSAL.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi", APIAccountName);

            // A value of 1 targets every usable device; any other value targets only the devices
            // tied to this employee.
            int DeleteFromAllMachine = objSAL.GetSettingsScalerInt("MasterSettings", "DeleteFromAllMachine", APIAccountName);

            if (Scaler_IsDeluserMaAsDeorResi != "0")
            {
                string strDevices = "";
                string DevicePunchesDevices = "";

                DataGridDAL objDGL = new DataGridDAL( _tenantDbContext,  objSessionSystemUser);
                DataTable dtDevices = new DataTable();
                if (DeleteFromAllMachine == 1)
                {
                    // Only devices not flagged IsNonUsableDevice and not flagged IsMEDevice are
                    // selected. In this branch DevicePunchesDevices stays empty, so nothing is
                    // appended after the loop.
                    dtDevices = objDGL.getDataGridRecordsWithSQL("Select * from Devices where IsNonUsableDevice=0 and IsMEDevice=0", APIAccountName);
                }
                else
                {
                    // The "DeleteEmployeesPushDeviceBio" grid definition is filtered to this
                    // employee's device code, and the ids from GetDevicePunchesDevices are added
                    // to it below.
                    dtDevices = objDGL.getDataGridRecords("DeleteEmployeesPushDeviceBio",
                    "EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'", APIAccountName, "", "");

                    DeviceDAL objDAL = new DeviceDAL( _tenantDbContext,  objSessionSystemUser);
                    DevicePunchesDevices = objDAL.GetDevicePunchesDevices(EmployeeCodeInDevice);//add kioskdevice and devices id
                }
                string SerialNumber;
                string DeviceId;
                foreach (DataRow row in dtDevices.Rows)
                {

                    SerialNumber = row["SerialNumber"].ToString();
                    DeviceId = row["DeviceId"].ToString();
                    // Each id is followed by a comma, so the punch-device string appended
                    // afterwards joins directly. For example, rows 3 and 7 give "3,7,", and adding
                    // "7,9" gives "3,7,7,9".
                    strDevices = strDevices + DeviceId + ",";

                }

                strDevices += DevicePunchesDevices;

                // The raw comma list is parsed into a DataTable of int values, then turned back
                // into a comma string for the Devices property. DeleteUser therefore receives the
                // list in the form CommonFunction produces rather than the hand-built string.
                DataTable dtDevices1 = CommonFunction.ConvertCommaSepratedValueToDataTable(strDevices, typeof(int));

                eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new ClassObj.DeviceUploadDeleteOperation();
                objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCodeInDevice;
                objDeviceUploadDeleteOperation.Devices = CommonFunction.ConvertDataTableToCommaSepratedString(dtDevices1);

                DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL( _tenantDbContext,  objSessionSystemUser);

                // DeleteUser gets the employee's device code and the device list together in one
                // DeviceUploadDeleteOperation, so removal from all chosen devices is requested in
                // a single call.
                objDeviceManagementOperationDAL.DeleteUser(objDeviceUploadDeleteOperation, APIAccountName);

            }
            #endregion

        }
        /// <summary>
        /// Builds the same per-employee device list as the non-"all devices" branch of
        /// DeleteEmployeeFromDevice, but returns it as a string instead of starting a delete.
        /// Duplicates are collapsed before it is returned.
        /// </summary>
        public string GetEmployeeBiometricDeviceIds(string EmployeeCodeInDevice, string APIAccountName)
        {
            string DevicePunchesDevices = "";
            string strDevices = "";
            DataGridDAL objDGL = new DataGridDAL( _tenantDbContext,  objSessionSystemUser);
            DataTable dtDevices = new DataTable();
            dtDevices = objDGL.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'", APIAccountName, "", "");

            DeviceDAL objDAL = new DeviceDAL( _tenantDbContext,  objSessionSystemUser);
            DevicePunchesDevices = objDAL.GetDevicePunchesDevices(EmployeeCodeInDevice);//add kioskdevice and devices id

            foreach (DataRow row in dtDevices.Rows)
            {
                string SerialNumber = row["SerialNumber"].ToString();
                string DeviceId = row["DeviceId"].ToString();
                strDevices = strDevices + DeviceId + ",";
            }

            strDevices += DevicePunchesDevices;
            // Splitting, trimming and Distinct remove repeated ids while keeping first-seen order.
            // "3,7,7,9" becomes "3,7,9". With no punch devices, "3,7," splits to "3","7","", which
            // gives "3,7," again, trailing comma kept. With no rows and no punch devices the
            // result is "".
            strDevices = string.Join(",", strDevices.Split(',').Select(s => s.Trim()).Distinct());

            return strDevices;
        }
        /// <summary>
        /// Writes each byte as its decimal value followed by "$". For example {1, 200} gives
        /// "1$200$", and an empty array gives "".
        /// </summary>
        private string ConvertBytesToString(Byte[] mbytCurEnrollData)
        {// Receive a template image data as byte type Array and change this to the string type.

            StringBuilder sb = new StringBuilder();

            foreach (Byte item in mbytCurEnrollData)
            {
                sb.AppendLine(item.ToString() + "$");
            }

            // AppendLine adds Environment.NewLine after every entry. The Replace removes those
            // breaks only where the newline is "\r\n".
            return sb.ToString().Replace("\r\n", "");
        }
        /// <summary>
        /// Soft-deletes the employee: both codes get a "Del_" prefix and RecordStatus becomes 0, so
        /// GetEmployeeDetails, which filters on RecordStatus=1, no longer finds the row. Biometric
        /// rows and reporting-manager rows are hard-deleted.
        /// </summary>
        public string DeleteEmployee(int EmployeeId, string EmployeeCodeInDevice)
        {
            #region Old Delete Code
            // This delete uses the unprefixed code passed in, so it still matches the EmployeesBio
            // rows even though it runs after the Employees row has been renamed to "Del_…".
            string str_EmployeesBio = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            string strSQL1 = "Update Employees set EmployeeCode='Del_'+EmployeeCode " +
                ",EmployeeCodeInDevice='Del_'+EmployeeCodeInDevice " +
                ",RecordStatus=0 where EmployeeId=" + EmployeeId.ToString();
            // The numeric EmployeeId is compared as a quoted literal here, unlike the unquoted
            // comparison in strSQL1.
            string strSQL2="Delete from EmployeeReportingManagers where EmployeeId='"+ EmployeeId.ToString() + "'";
            #endregion

            eTime_ExecuteNonQuery(strSQL1, "");
            objLoggingManagement.InserLog("Delete EmployeesBio - " + EmployeeCodeInDevice, "0", EmployeeCodeInDevice, "");

            eTime_ExecuteNonQuery(str_EmployeesBio, "");
            eTime_ExecuteNonQuery(strSQL2, "");

            objLoggingManagement.InserLog("Delete Employee - " + EmployeeId.ToString(), EmployeeId.ToString(), "0", "");
            objLoggingManagement.InserLog("Delete EmployeeReportingManagers - " + EmployeeId.ToString(), EmployeeId.ToString(), "0", "");

            // The same message is returned whatever the statements affected, even when no row
            // matched EmployeeId.
            return "Employee Deleted Successfully.";
        }
        /// <summary>
        /// Get Employee Details from the Database.
        /// </summary>
        /// <param name="EmployeeId">Employee ID</param>
        /// <param name="CloudAccountName">It can be NULL and it means Calling Function form General System where Cloud Account doesn't exists.</param>
        public Staff GetEmployeeDetails(long EmployeeId, string CloudAccountName = "")
        {
            // If no active row matches, the freshly constructed Staff is returned with only its
            // own defaults, so callers can tell "not found" only by inspecting its fields.
            Staff staff = new Staff();

            string strSQL = string.Empty;

            strSQL = "select * from Employees where RecordStatus=1 and EmployeeId=" + EmployeeId.ToString();

            System.Data.DataTable dtEmp = eTime_ReturnDataTable(strSQL, CloudAccountName);

            if (dtEmp.Rows.Count > 0)
            {
                DataRow dr = dtEmp.Rows[0];


                // StaffId is set from the parameter here and set again from the EmployeeId column
                // further down; both hold the same id because the query filters on it.
                staff.StaffId = Convert.ToInt32(EmployeeId);
                staff.EmployeeInitial = dr["EmployeeInitial"].ToString();
                staff.BloodGroup = dr["BloodGroup"] == System.DBNull.Value ? "" : dr["BloodGroup"].ToString();
                // CategoryId, CompanyId and DepartmentId are converted without a DBNull check, so
                // each must be non-null and fit in Int16 (up to 32767); otherwise Convert.ToInt16
                // throws. The same range limit applies to every ToInt16 field below.
                staff.AttSettingId = Convert.ToInt16(dr["CategoryId"]);
                staff.BranchId = Convert.ToInt16(dr["CompanyId"]);
                staff.ShiftRotationMasterId = dr["ShiftRotationMasterId"] != System.DBNull.Value ? Convert.ToInt16(dr["ShiftRotationMasterId"]) : 0;
                staff.ContactNo = dr["ContactNo"] == System.DBNull.Value ? "" : dr["ContactNo"].ToString();
                staff.DivisionId = Convert.ToInt16(dr["DepartmentId"]);
                staff.ShiftGroupId = dr["ShiftGroupId"] != System.DBNull.Value ? Convert.ToInt16(dr["ShiftGroupId"]) : 0;
                staff.MultiShiftGroupId = dr["MultiShiftGroupId"] != System.DBNull.Value ? Convert.ToInt16(dr["MultiShiftGroupId"]) : 0;

                staff.IsRecieveNotification = dr["IsRecieveNotification"] != System.DBNull.Value ? Convert.ToInt16(dr["IsRecieveNotification"]) : 0;

                // A missing ReportTo becomes ",0,", a comma-wrapped list holding a single 0.
                staff.ReportTo = dr["ReportTo"] == System.DBNull.Value ? ",0," : Convert.ToString(dr["ReportTo"]);
                staff.Designation = dr["Designation"] == System.DBNull.Value ? "" : dr["Designation"].ToString();
                // Dates are normalised to "yyyy-MM-dd". Missing DOB, DOC and DOJ fall back to
                // "1900-01-01", while LeaveCreditFromDate, LWD and DOR fall back to "3000-01-01".
                staff.DOB = dr["DOB"] == System.DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["DOB"]).ToString("yyyy-MM-dd");
                staff.DOC = dr["DOC"] == System.DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd");
                staff.DOJ = dr["DOJ"] == System.DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");
                // EffectiveFrom falls back to the DOJ string already computed above, so DOJ must
                // be assigned first. For example, a null EffectiveFrom with DOJ 2020-03-15 gives
                // "2020-03-15".
                staff.EffectiveFrom = dr["EffectiveFrom"] == System.DBNull.Value ? staff.DOJ : Convert.ToDateTime(dr["EffectiveFrom"]).ToString("yyyy-MM-dd");
                staff.LeaveCreditFromDate = dr["LeaveCreditFromDate"] == System.DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["LeaveCreditFromDate"]).ToString("yyyy-MM-dd");
                staff.LWD = dr["LWD"] == System.DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["LWD"]).ToString("yyyy-MM-dd");
                staff.DOR = dr["DOR"] == System.DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["DOR"]).ToString("yyyy-MM-dd");
                staff.Email = dr["Email"] == System.DBNull.Value ? "" : dr["Email"].ToString();
                staff.StaffCode = dr["EmployeeCode"].ToString();
                // SpouseName and LoginName default to a single space rather than an empty string.
                staff.SpouseName = dr["SpouseName"] == System.DBNull.Value ? " " : dr["SpouseName"].ToString();
                staff.LoginName = dr["LoginName"] == System.DBNull.Value ? " " : dr["LoginName"].ToString();
                // The password is decrypted unless the stored text is exactly one space. A DBNull
                // value gives "" from ToString, which is not " ", so Decrypt receives an empty
                // string in that case.
                staff.LoginPassword = dr["LoginPassword"].ToString() != " " ? CommonFunction.Decrypt(dr["LoginPassword"].ToString()) : "";
                staff.EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
                staff.EmployeeDeviceGroup = dr["EmployeeDeviceGroup"].ToString();
                staff.EmployeeDevicePassword = dr["EmployeeDevicePassword"].ToString();
                staff.StaffId = Convert.ToInt32(dr["EmployeeId"]);
                staff.StaffName = dr["EmployeeName"].ToString();
                staff.EmployementType = dr["EmployementType"] == System.DBNull.Value ? "" : dr["EmployementType"].ToString();
                staff.FatherName = dr["FatherName"] == System.DBNull.Value ? "" : dr["FatherName"].ToString();
                // A missing Gender defaults to "Male" here, whereas the dashboard variant below
                // uses "".
                staff.Gender = dr["Gender"] == System.DBNull.Value ? "Male" : dr["Gender"].ToString();
                staff.MotherName = dr["MotherName"] == System.DBNull.Value ? "" : dr["MotherName"].ToString();
                staff.Nomenee1 = dr["Nomenee1"] == System.DBNull.Value ? "" : dr["Nomenee1"].ToString();
                staff.Nomenee2 = dr["Nomenee2"] == System.DBNull.Value ? "" : dr["Nomenee2"].ToString();
                staff.PermanentAddress = dr["PermanentAddress"] == System.DBNull.Value ? "" : dr["PermanentAddress"].ToString();
                staff.PlaceOfBirth = dr["PlaceOfBirth"] == System.DBNull.Value ? "" : dr["PlaceOfBirth"].ToString();
                staff.Remarks = dr["Remarks"] == System.DBNull.Value ? "" : dr["Remarks"].ToString();
                staff.ResidentialAddress = dr["ResidentialAddress"] == System.DBNull.Value ? "" : dr["ResidentialAddress"].ToString();
                staff.Status = dr["Status"] == System.DBNull.Value ? "" : dr["Status"].ToString();
                staff.Team = dr["Team"] == System.DBNull.Value ? "" : dr["Team"].ToString();
                staff.Grade = dr["Grade"] == System.DBNull.Value ? "" : dr["Grade"].ToString();
                staff.Location = dr["Location"] == System.DBNull.Value ? "" : dr["Location"].ToString();
                staff.WorkPlace = dr["WorkPlace"] == System.DBNull.Value ? "" : dr["WorkPlace"].ToString();
                staff.ShiftType = dr["ShiftType"] == System.DBNull.Value ? "" : (dr["ShiftType"] == System.DBNull.Value ? "Single Shift in a Day" : dr["ShiftType"].ToString());
                staff.OfficialPhone = dr["OfficialPhone"] == System.DBNull.Value ? "" : (dr["OfficialPhone"].ToString());
                staff.ExtensionNo = dr["ExtensionNo"] == System.DBNull.Value ? "" : (dr["ExtensionNo"].ToString());
                staff.OfficialMobile = dr["OfficialMobile"] == System.DBNull.Value ? "" : (dr["OfficialMobile"].ToString());
                staff.PersonaleMailID = dr["PersonaleMailID"] == System.DBNull.Value ? "" : (dr["PersonaleMailID"].ToString());
                staff.ShiftGroupId = dr["ShiftGroupId"] != System.DBNull.Value ? Convert.ToInt16(dr["ShiftGroupId"]) : 0;

                // Column names differ from property names: UIDNo fills AadharNumber, PANNo fills
                // PANNumber and VoterIdNo fills VoterIdCardNo.
                staff.AadharNumber = dr["UIDNo"] == System.DBNull.Value ? "" : (dr["UIDNo"].ToString());
                staff.PANNumber = dr["PANNo"] == System.DBNull.Value ? "" : (dr["PANNo"].ToString());
                staff.VoterIdCardNo = dr["VoterIdNo"] == System.DBNull.Value ? "" : (dr["VoterIdNo"].ToString());

                staff.HolidayGroup = dr["HolidayGroup"] != System.DBNull.Value ? Convert.ToInt16(dr["HolidayGroup"]) : 0;
                staff.IsMarkAndroidWebAttendance = dr["IsMarkAndroidWebAttendance"] != System.DBNull.Value ? Convert.ToInt16(dr["IsMarkAndroidWebAttendance"]) : 0;
                staff.IsMarkWebAttendance = dr["IsMarkWebAttendance"] != System.DBNull.Value ? Convert.ToInt16(dr["IsMarkWebAttendance"]) : 0;
                staff.AndroidDeviceIMEINo = dr["AndroidDeviceIMEINo"] == System.DBNull.Value ? "" : (dr["AndroidDeviceIMEINo"].ToString());
                staff.AndroidDeviceIMEINo_NewApp = dr["AndroidDeviceIMEINo_NewApp"] == System.DBNull.Value ? "" : (dr["AndroidDeviceIMEINo_NewApp"].ToString());
                staff.IsSendApproveDeclineSMS = dr["IsSendApproveDeclineSMS"] != System.DBNull.Value ? Convert.ToInt16(dr["IsSendApproveDeclineSMS"]) : 0;
                staff.CTakeUnlimitedLe = dr["CTakeUnlimitedLe"] != System.DBNull.Value ? Convert.ToInt16(dr["CTakeUnlimitedLe"]) : 0;
                // For these nullable dates a DBNull leaves whatever default the Staff object
                // already holds instead of a fixed sentinel date.
                staff.DurationOfEmpFromDate = dr["DurationOfEmpFromDate"] == System.DBNull.Value ? staff.DurationOfEmpFromDate : Convert.ToDateTime(dr["DurationOfEmpFromDate"]).ToString("yyyy-MM-dd");
                staff.DurationOfEmpToDate = dr["DurationOfEmpToDate"] == System.DBNull.Value ? staff.DurationOfEmpToDate : Convert.ToDateTime(dr["DurationOfEmpToDate"]).ToString("yyyy-MM-dd");
                staff.IsContractEmployeeAtt = dr["IsContractEmployeeAtt"] != System.DBNull.Value ? Convert.ToInt16(dr["IsContractEmployeeAtt"]) : 0;
                staff.DutiesAndResponsibilities = dr["DutiesAndResponsibilities"] == System.DBNull.Value ? "" : Convert.ToString(dr["DutiesAndResponsibilities"]);
                staff.Nationality = dr["Nationality"] == System.DBNull.Value ? "" : Convert.ToString(dr["Nationality"]);
                staff.IsNavigateGMap = dr["IsNavigateGMap"] != System.DBNull.Value ? Convert.ToInt16(dr["IsNavigateGMap"]) : 0;
                staff.MobilePunchTimeZoneId = dr["MobilePunchTimeZoneId"] != System.DBNull.Value ? Convert.ToInt16(dr["MobilePunchTimeZoneId"]) : 0;
                staff.PassportExpireOn = dr["PassportExpireOn"] == System.DBNull.Value ? staff.PassportExpireOn : Convert.ToDateTime(dr["PassportExpireOn"]).ToString("yyyy-MM-dd");
                staff.FRINExpireOn = dr["FRINExpireOn"] == System.DBNull.Value ? staff.FRINExpireOn : Convert.ToDateTime(dr["FRINExpireOn"]).ToString("yyyy-MM-dd");

                // Flag columns map to false when null; otherwise Convert.ToBoolean is applied to
                // the stored value.
                staff.IsIgnoreIMEIValidation = dr["IsIgnoreIMEIValidation"] != System.DBNull.Value && Convert.ToBoolean(dr["IsIgnoreIMEIValidation"]);
                staff.IsCompnayHead = dr["IsCompnayHead"] != System.DBNull.Value && Convert.ToBoolean(dr["IsCompnayHead"]);
                staff.IsDepartmentHead = dr["IsDepartmentHead"] != System.DBNull.Value && Convert.ToBoolean(dr["IsDepartmentHead"]);
                staff.IsHRManager = dr["IsHRManager"] != System.DBNull.Value && Convert.ToBoolean(dr["IsHRManager"]);
                staff.IsFinanceManager = dr["IsFinanceManager"] != System.DBNull.Value && Convert.ToBoolean(dr["IsFinanceManager"]);
                staff.IsInsuranceManager = dr["IsInsuranceManager"] != System.DBNull.Value && Convert.ToBoolean(dr["IsInsuranceManager"]);
                staff.IsAdminManager = dr["IsAdminManager"] != System.DBNull.Value && Convert.ToBoolean(dr["IsAdminManager"]);
                staff.IsOperationManager = dr["IsOperationManager"] != System.DBNull.Value && Convert.ToBoolean(dr["IsOperationManager"]);
                staff.ExitPolicyId = dr["ExitPolicyId"] != System.DBNull.Value ? Convert.ToInt16(dr["ExitPolicyId"]) : 0;
                staff.HelpDeskReviewDepartmentId = dr["HelpDeskReviewDepartmentId"] != System.DBNull.Value ? Convert.ToInt16(dr["HelpDeskReviewDepartmentId"]) : 0;

                staff.IsEnableBG_GeoLocation = dr["IsEnableBG_GeoLocation"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEnableBG_GeoLocation"]);
                staff.IsEnableAutoGeoFence = dr["IsEnableAutoGeoFence"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEnableAutoGeoFence"]);
                staff.IsEnableAutoLocationFetch = dr["IsEnableAutoLocationFetch"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEnableAutoLocationFetch"]);
                staff.IsEnableEmployeeMonitoring = dr["IsEnableEmployeeMonitoring"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEnableEmployeeMonitoring"]);
                staff.IsEnableSalesForce = dr["IsEnableSalesForce"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEnableSalesForce"]);
                staff.LocationGroupId = dr["LocationGroupId"] != System.DBNull.Value ? Convert.ToInt16(dr["LocationGroupId"]) : 0;
                staff.ResignationReasonId = dr["ResignationReasonId"] != System.DBNull.Value ? Convert.ToInt16(dr["ResignationReasonId"]) : 0;
                staff.EmployeeDeviceToken = dr["EmployeeDeviceToken"] == System.DBNull.Value ? "" : Convert.ToString(dr["EmployeeDeviceToken"]);
                staff.IsEmpFaceAvailable = dr["IsEmpFaceAvailable"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEmpFaceAvailable"]);
                staff.IsLivenessdetected = dr["IsLivenessdetected"] != System.DBNull.Value && Convert.ToBoolean(dr["IsLivenessdetected"]);
                staff.myAppVersion = dr["myAppVersion"] == System.DBNull.Value ? "" : Convert.ToString(dr["myAppVersion"]);
                staff.BiometricQRCode = dr["BiometricQRCode"] == System.DBNull.Value ? "" : Convert.ToString(dr["BiometricQRCode"]);
                staff.BiometricCardNumber = dr["BiometricCardNumber"] == System.DBNull.Value ? "" : Convert.ToString(dr["BiometricCardNumber"]);
                staff.IsEnableFacePunch = dr["IsEnableFacePunch"] != System.DBNull.Value && Convert.ToBoolean(dr["IsEnableFacePunch"]);
                staff.HomeLattitude = dr["HomeLattitude"] == System.DBNull.Value ? "" : Convert.ToString(dr["HomeLattitude"]);
                staff.HomeLongitude = dr["HomeLongitude"] == System.DBNull.Value ? "" : Convert.ToString(dr["HomeLongitude"]);

            }
            // The DataTable is disposed once its values have been copied, and the Staff keeps only
            // converted copies.
            dtEmp.Dispose();

            return staff;
        }

        /// <summary>
        /// A lighter lookup for dashboards: it selects only five columns of the active employee and
        /// always runs against the default account, passing "" as the account name. On no match it
        /// returns a new Staff with just its defaults, like GetEmployeeDetails.
        /// </summary>
        public Staff GetEmployeeDetails_DashBoard(long EmployeeId)
        {
            Staff staff = new Staff();

            string strSQL = string.Empty;

            strSQL = "select EmployeeCode,EmployeeName,ContactNo,Gender,Email from Employees where RecordStatus=1 and EmployeeId=" + EmployeeId.ToString();

            System.Data.DataTable dtEmp = eTime_ReturnDataTable(strSQL, "");

            if (dtEmp.Rows.Count > 0)
            {
                DataRow dr = dtEmp.Rows[0];


                // StaffId comes from the parameter because EmployeeId is not among the selected
                // columns.
                staff.StaffId = Convert.ToInt32(EmployeeId);
                staff.StaffCode = dr["EmployeeCode"].ToString();
                staff.StaffName = dr["EmployeeName"].ToString();

                staff.ContactNo = dr["ContactNo"] == System.DBNull.Value ? "" : dr["ContactNo"].ToString();
                // Unlike GetEmployeeDetails, a missing Gender becomes an empty string here.
                staff.Gender = dr["Gender"] == System.DBNull.Value ? "" : dr["Gender"].ToString();
                staff.Email = dr["Email"] == System.DBNull.Value ? "" : dr["Email"].ToString();

            }
            dtEmp.Dispose();

            return staff;
        }
    }
}
