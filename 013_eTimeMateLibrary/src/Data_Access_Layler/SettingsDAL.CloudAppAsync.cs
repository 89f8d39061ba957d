/*
 * Reads one cloud account's subscription settings and its parallel-database export mapping, and
 * turns them into typed objects. GetCloudAppAsync runs only when GetCloudApp() returns true. It
 * combines the first MasterSettings row with an ESS flag from SmartProductType, the account's
 * creation and last-login values, and the active employee count from EmployeeDAL. It then fills
 * defaults for null columns and works out capacity percentages and an expiry notification.
 * GetGeoFenceLogsettingAsync returns module subscription flags as a raw DataTable, and
 * GetDataSyncMappingAsync copies the first ParallelDatabaseExportDetails row into a
 * ParallelDatabaseExport. Every query goes through the inherited cloud helpers
 * eTime_ReturnDataTable_CloudAsync and eTime_ExecuteScalarBool_CloudAsync.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Handles all the Settings related DB Activity like cutomer demographic data 
    /// and email settings. Settings - Mail, Cloud, Backup, Relay/
    /// </summary>
    public partial class SettingsDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Builds a CloudSubscriptionDetails for the named account. If GetCloudApp() is false or
        /// MasterSettings has no rows, the caller gets the object with its constructor defaults.
        /// Any exception inside the inner try is logged, and the object comes back filled only up
        /// to the failing step. The caller cannot tell that case apart from success.
        /// </summary>
        public async Task<eTimeMate_Library.ClassObj.CloudSubscriptionDetails> GetCloudAppAsync(string CloudAccountName)
        {
            try
            {
                eTimeMate_Library.ClassObj.CloudSubscriptionDetails ObjcloudApp = new eTimeMate_Library.ClassObj.CloudSubscriptionDetails();
                // When this check is false, no query runs and the freshly constructed object is
                // returned unchanged.
                if (GetCloudApp())
                {
                    DataTable dt;
                    DataRow drow;
                    try
                    {
                        // Each name in this list is read back below through drow["..."]. If a name
                        // is dropped here, the indexer throws, the inner catch logs it, and every
                        // later field stays unset.
                        string Query = "select " +
                                                  "GeoFencingLicenseKey," +
                                                  "MaxEmployeeCapacity," +
                                                  "MaxPayrollEmployeeCapacity," +
                                                  "MaxGPSMobilePunchEmpCapacity," +
                                                  "MaxSalesForceEmployeeCapacity," +
                                                  "MaxGeoTrackEmployeeCapacity," +
                                                  "CloudAccountExpiredOn," +
        "IsEndUserBilling," +
        "BillingStartDate," +
        "BillingEndDate," +
        "BillingEmployeeCount," +
        "BillingAmount," +
        "BillingPeriod," +
                                   "IsSendMailActualDOJ_ActualDOB," +
        "ISubscribeForVisitorManagement," +
        "IsSubscribeForSalesForce," +
        "IsSubscribeForHRMS," +
        "isusegeofence," +
        "IsSubscribeForPMS," +
        "IsSubscribeForPayroll," +
        "ISubscribeForCloudMailService," +

        "IsEnableEmployeeScreenCapture,"
                                    + "IsLiteAttendance,"
            + "MaxDeviceCapacity,"
            + "IsLitePayroll,"
            + "IsSendDataInAPI,"
            + "ESSEmployeeCount,"
            + "MaxFacePunchEmployeeCapacity,"
            + "MaxEmployeeMonitoringCapacity,"
            + "IsFacePunhEnable"

            + " from MasterSettings";

                        // The query runs against the database of the account passed in
                        // CloudAccountName.
                        dt = await this.eTime_ReturnDataTable_CloudAsync(Query, CloudAccountName);

                        // With no settings row, none of the capacity, billing, notification or
                        // login fields below are set.
                        if (dt.Rows.Count == 0)
                            return ObjcloudApp;

                        // Only the first row is used; any further MasterSettings rows are ignored.
                        drow = dt.Rows[0];

                        string EssQuery = "select IsUseSmartAttendanceWithESS from SmartProductType";
                        // This read and the two account lookups below run one after another and
                        // finish before any field is assigned, so a failure in any of them leaves
                        // the whole object at its defaults.
                        bool isUseESS = await this.eTime_ExecuteScalarBool_CloudAsync(EssQuery, CloudAccountName).ConfigureAwait(false);
                        string creation = await GetAccountCreatedOnAsync(CloudAccountName);
                        string lastLogin = await GetAccountLastLoginAsync(CloudAccountName);

                        // A null main capacity becomes "25". The ESS, payroll, GPS, sales force
                        // and geo-track capacities on the next lines fall back to this resolved
                        // value, so this assignment must come first. Face punch, monitoring and
                        // device capacities fall back to "0" instead.
                        ObjcloudApp.MaxEmployeeCapacity = (drow["MaxEmployeeCapacity"] == System.DBNull.Value ? "25" : drow["MaxEmployeeCapacity"].ToString());
                        ObjcloudApp.MaxESSEmployeeCapacity = (drow["ESSEmployeeCount"] == System.DBNull.Value ? ObjcloudApp.MaxEmployeeCapacity : drow["ESSEmployeeCount"].ToString());
                        ObjcloudApp.MaxPayrollEmployeeCapacity = (drow["MaxPayrollEmployeeCapacity"] == System.DBNull.Value ? ObjcloudApp.MaxEmployeeCapacity : drow["MaxPayrollEmployeeCapacity"].ToString());
                        ObjcloudApp.MaxGPSMobilePunchEmpCapacity = (drow["MaxGPSMobilePunchEmpCapacity"] == System.DBNull.Value ? ObjcloudApp.MaxEmployeeCapacity : drow["MaxGPSMobilePunchEmpCapacity"].ToString());
                        ObjcloudApp.MaxSalesForceEmployeeCapacity = (drow["MaxSalesForceEmployeeCapacity"] == System.DBNull.Value ? ObjcloudApp.MaxEmployeeCapacity : drow["MaxSalesForceEmployeeCapacity"].ToString());
                        ObjcloudApp.MaxGeoTrackEmployeeCapacity = (drow["MaxGeoTrackEmployeeCapacity"] == System.DBNull.Value ? ObjcloudApp.MaxEmployeeCapacity : drow["MaxGeoTrackEmployeeCapacity"].ToString());
                        ObjcloudApp.MaxFacePunchEmployeeCapacity = (drow["MaxFacePunchEmployeeCapacity"] == System.DBNull.Value ? "0" : drow["MaxFacePunchEmployeeCapacity"].ToString());
                        ObjcloudApp.MaxEmployeeMonitoringCapacity = (drow["MaxEmployeeMonitoringCapacity"] == System.DBNull.Value ? "0" : drow["MaxEmployeeMonitoringCapacity"].ToString());
                        ObjcloudApp.MaxDeviceCapacity = (drow["MaxDeviceCapacity"] == System.DBNull.Value ? "0" : drow["MaxDeviceCapacity"].ToString());

                        // A stored expiry is formatted as dd-MMM-yyyy, and a null one gets the
                        // fixed far-future fallback string. Both forms are parsed again later by
                        // Convert.ToDateTime and DateDiff_int, so both must parse as dates under
                        // the current culture.
                        ObjcloudApp.CloudAccountExpiredOn = (drow["CloudAccountExpiredOn"] != System.DBNull.Value ? Convert.ToDateTime(drow["CloudAccountExpiredOn"]).ToString("dd-MMM-yyyy") : "3000-01-01");  

                        // Billing fallbacks when columns are null: end-user billing false, start
                        // and end dates use the same far-future string, employee count 999, amount
                        // 1, and an empty period.
                        ObjcloudApp.IsEndUserBilling = (drow["IsEndUserBilling"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsEndUserBilling"]));
                        ObjcloudApp.BillingStartDate = (drow["BillingStartDate"] != System.DBNull.Value ? Convert.ToDateTime(drow["BillingStartDate"]).ToString("dd-MMM-yyyy") : "3000-01-01");
                        ObjcloudApp.BillingEndDate = (drow["BillingEndDate"] != System.DBNull.Value ? Convert.ToDateTime(drow["BillingEndDate"]).ToString("dd-MMM-yyyy") : "3000-01-01");
                        // Convert.ToInt16 throws OverflowException above 32767, and the inner
                        // catch then logs it.
                        ObjcloudApp.BillingEmployeeCount = (drow["BillingEmployeeCount"] != System.DBNull.Value ? Convert.ToInt16(drow["BillingEmployeeCount"]) : 999);
                        ObjcloudApp.BillingAmount = (drow["BillingAmount"] == System.DBNull.Value ? 1 : Convert.ToDecimal(drow["BillingAmount"]));
                        ObjcloudApp.BillingPeriod = (drow["BillingPeriod"] == System.DBNull.Value ? "" : drow["BillingPeriod"].ToString());

                        // Each flag below is false when its column is null. Otherwise
                        // Convert.ToBoolean decides the value, so the stored type must convert to
                        // bool.
                        ObjcloudApp.IsSendMailActualDOJ_ActualDOB = (drow["IsSendMailActualDOJ_ActualDOB"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsSendMailActualDOJ_ActualDOB"]));

                        ObjcloudApp.ISubscribeForVisitorManagement = (drow["ISubscribeForVisitorManagement"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["ISubscribeForVisitorManagement"]));
                        ObjcloudApp.IsSubscribeForSalesForce = (drow["IsSubscribeForSalesForce"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsSubscribeForSalesForce"]));
                        ObjcloudApp.IsSubscribeForHRMS = (drow["IsSubscribeForHRMS"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsSubscribeForHRMS"]));

                        ObjcloudApp.IsSubscribeForPMS = (drow["IsSubscribeForPMS"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsSubscribeForPMS"]));
                        ObjcloudApp.IsSubscribeForPayroll = (drow["IsSubscribeForPayroll"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsSubscribeForPayroll"]));
                        ObjcloudApp.ISubscribeForCloudMailService = (drow["ISubscribeForCloudMailService"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["ISubscribeForCloudMailService"]));
                        ObjcloudApp.IsEnableEmployeeScreenCapture = (drow["IsEnableEmployeeScreenCapture"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsEnableEmployeeScreenCapture"]));

                        // The ESS flag comes from the separate SmartProductType query, not from
                        // MasterSettings.
                        ObjcloudApp.IsUseESS = isUseESS;
                        ObjcloudApp.IsUseGeoFencing = (drow["isusegeofence"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["isusegeofence"]));
                        ObjcloudApp.IsLiteAttendance = (drow["IsLiteAttendance"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsLiteAttendance"]));
                        ObjcloudApp.IsLitePayroll = (drow["IsLitePayroll"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsLitePayroll"]));
                        ObjcloudApp.IsSendDataInAPI = (drow["IsSendDataInAPI"] == System.DBNull.Value ? false : Convert.ToBoolean(drow["IsSendDataInAPI"]));
                        // Converting to Int16 first means any nonzero numeric value, such as 1 or
                        // 2, gives true and 0 gives false.
                        ObjcloudApp.IsFacePunhEnable = (drow["IsFacePunhEnable"] == System.DBNull.Value ? false : Convert.ToBoolean(Convert.ToInt16(drow["IsFacePunhEnable"])));

                        // The count uses a new EmployeeDAL that shares this instance's
                        // _tenantDbContext and objSessionSystemUser, scoped to the same account
                        // name.
                        int employeeEntered = await new EmployeeDAL(_tenantDbContext, objSessionSystemUser).GetActiveEmployeeCountAsync(CloudAccountName);
                        ObjcloudApp.TotalEmployee = employeeEntered.ToString();

                        // Occupancy is active employees divided by the capacity string parsed as
                        // Int16. For example, 20 of 25 gives 0.8, then 80 occupied and 20 free.
                        // Convert.ToInt16 rounds to the nearest even integer, so 1 of 8 gives
                        // 12.5, which becomes 12. A stored capacity of 0 makes the ratio infinite
                        // or NaN, and the conversion throws into the inner catch.
                        double percentEmployee = (double)employeeEntered / (Convert.ToInt16(ObjcloudApp.MaxEmployeeCapacity));
                        ObjcloudApp.OccupiedCapacity = Convert.ToInt16(percentEmployee * 100);

                        // Over-capacity can make free space negative. For example, 30 of 25 gives
                        // 120 occupied and -20 free, which is clamped to 0. OccupiedCapacity
                        // itself stays above 100.
                        ObjcloudApp.FreeCapacity = 100 - ObjcloudApp.OccupiedCapacity;
                        if (ObjcloudApp.FreeCapacity < 0)
                            ObjcloudApp.FreeCapacity = 0;

                        // The notification starts off and is switched on below only by the
                        // near-expiry or low-capacity checks.
                        ObjcloudApp.ShowNotification = false;
                        // Only a positive day difference fills NotificationMessage and DueDays.
                        // Otherwise both keep their constructor values, while ShowNotification can
                        // still become true below.
                        int dueDays = CommonFunction.DateDiff_int(DateInterval.Day, DateTime.Now.ToString("yyyy-MM-dd"), ObjcloudApp.CloudAccountExpiredOn);
                        if (dueDays > 0)
                        {
                            // The message is built with an inline "</br>" break, so it is meant to
                            // be rendered as markup, not plain text.
                            ObjcloudApp.NotificationMessage = "FreeCapacity - " + ObjcloudApp.FreeCapacity
                                                                + "%</br> Cloud Account Expired on-" + ObjcloudApp.CloudAccountExpiredOn
                                                                + "(" + dueDays.ToString() + " Days Due)";
                            ObjcloudApp.DueDays = dueDays.ToString();
                        }
                        // Expiry dates earlier than today plus 16 days turn the notification on.
                        // This covers already-expired accounts and those due within 15 days; a
                        // date exactly 16 days out does not count.
                        if (Convert.ToDateTime(ObjcloudApp.CloudAccountExpiredOn) < DateTime.Now.Date.AddDays(16))
                        {
                            ObjcloudApp.ShowNotification = true;

                        }
                        // One percent free or less means occupancy of 99% or more, which also
                        // turns the notification on.
                        if (ObjcloudApp.FreeCapacity <= 1)
                        {
                            ObjcloudApp.ShowNotification = true;
                        }
                        // A stored amount of 0 is treated like a null one and becomes 1, so on
                        // this path the returned amount is at least nonzero.
                        if (ObjcloudApp.BillingAmount == 0)
                            ObjcloudApp.BillingAmount = 1;
                        // Creation and last-login values were fetched before the mapping began and
                        // are only attached here.
                        ObjcloudApp.Creation = creation;
                        ObjcloudApp.LastLogin = lastLogin;

                        // The table is disposed only on the success path; when an exception
                        // occurs, it is left for the garbage collector.
                        dt.Dispose();
                        dt = null;

                        drow = null;

                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, not the stack trace, and execution falls
                        // through to return the partly filled object.
                        this.WriteLog4(ex.Message);
                    }
                }
                return ObjcloudApp;

            }
            catch (Exception)
            {
                // Only failures outside the inner try reach this catch, such as from GetCloudApp()
                // or object construction. The bare throw keeps the original stack trace.
                throw;
            }

        }
        /// <summary>
        /// Returns the raw module subscription columns of MasterSettings for the given account
        /// without mapping them to an object. Exceptions go straight to the caller.
        /// </summary>
        public async Task<DataTable> GetGeoFenceLogsettingAsync(string CloudAccountName)
        {
            try
            {
                // This list includes IsSubscribeForOnOffBoard and IsSubscribeForATS, which
                // GetCloudAppAsync does not read.
                string Query = "SELECT IsSubscribeForPayroll,IsSubscribeForHRMS,IsSubscribeForSalesForce,IsEnableEmployeeScreenCapture,ISubscribeForVisitorManagement,IsSubscribeForOnOffBoard,IsSubscribeForPMS,IsSubscribeForATS from mastersettings";

                return await this.eTime_ReturnDataTable_CloudAsync(Query, CloudAccountName).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Copies the first ParallelDatabaseExportDetails row into a ParallelDatabaseExport. With
        /// no rows, every field keeps its constructor default except the two length fields
        /// normalised to "0" at the end.
        /// </summary>
        public async Task<eTimeMate_Library.ClassObj.ParallelDatabaseExport> GetDataSyncMappingAsync()
        {
            eTimeMate_Library.ClassObj.ParallelDatabaseExport ObjParallelDatabaseExport = new eTimeMate_Library.ClassObj.ParallelDatabaseExport();
            try
            {
                // Every column is selected, so each name read below must exist in the table or the
                // indexer throws.
                string Query = "select * from ParallelDatabaseExportDetails";

                // Unlike the other two methods, no caller-supplied account name is passed to the
                // helper here.
                DataTable dtExportDetails = await this.eTime_ReturnDataTable_CloudAsync(Query, "").ConfigureAwait(false);

                // Only the first row is mapped; any extra rows are ignored.
                if (dtExportDetails.Rows.Count > 0)
                {

                    // This column is converted with no DBNull check, so a null value throws
                    // InvalidCastException, which reaches the caller through the rethrow below.
                    ObjParallelDatabaseExport.IsParallelDatabaseExport = Convert.ToInt16(dtExportDetails.Rows[0]["IsParallelDatabaseExport"]);
                    // String columns use ToString, so a DBNull value becomes an empty string
                    // rather than null.
                    ObjParallelDatabaseExport.DatabaseType = dtExportDetails.Rows[0]["DatabaseType"].ToString();
                    ObjParallelDatabaseExport.Authentication = dtExportDetails.Rows[0]["Authentication"].ToString();
                    ObjParallelDatabaseExport.DatabaseServer = dtExportDetails.Rows[0]["DatabaseServer"].ToString();
                    ObjParallelDatabaseExport.DatabaseName = dtExportDetails.Rows[0]["DatabaseName"].ToString();
                    ObjParallelDatabaseExport.UserName = dtExportDetails.Rows[0]["UserName"].ToString();
                    ObjParallelDatabaseExport.DatabasePassword = dtExportDetails.Rows[0]["DatabasePassword"].ToString();
                    ObjParallelDatabaseExport.ServiceName = dtExportDetails.Rows[0]["ServiceName"].ToString();
                    ObjParallelDatabaseExport.PortNumber = dtExportDetails.Rows[0]["PortNumber"].ToString();
                    ObjParallelDatabaseExport.FilePath = dtExportDetails.Rows[0]["FilePath"].ToString();

                    ObjParallelDatabaseExport.EmployeeCodeLength = dtExportDetails.Rows[0]["EmployeeCodeLength"].ToString();
                    // Numeric flag and length columns are null-checked and fall back to 0, unlike
                    // IsParallelDatabaseExport above.
                    ObjParallelDatabaseExport.IsEmployeeCodePrefix = (dtExportDetails.Rows[0]["IsEmployeeCodePrefix"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsEmployeeCodePrefix"]) : 0);
                    ObjParallelDatabaseExport.EmployeeCodePrefixText = dtExportDetails.Rows[0]["EmployeeCodePrefixText"].ToString();
                    ObjParallelDatabaseExport.LogDateFormat = dtExportDetails.Rows[0]["LogDateFormat"].ToString();
                    ObjParallelDatabaseExport.PunchDirectionInName = dtExportDetails.Rows[0]["PunchDirectionInName"].ToString();
                    ObjParallelDatabaseExport.PunchDirectionOutName = dtExportDetails.Rows[0]["PunchDirectionOutName"].ToString();
                    ObjParallelDatabaseExport.DownloadDateFormat = dtExportDetails.Rows[0]["DownloadDateFormat"].ToString();
                    ObjParallelDatabaseExport.ReservedField1MappedFieldValue = dtExportDetails.Rows[0]["ReservedField1MappedFieldValue"].ToString();
                    ObjParallelDatabaseExport.ReservedField2MappedFieldValue = dtExportDetails.Rows[0]["ReservedField2MappedFieldValue"].ToString();
                    ObjParallelDatabaseExport.ReservedField3MappedFieldValue = dtExportDetails.Rows[0]["ReservedField3MappedFieldValue"].ToString();
                    ObjParallelDatabaseExport.LogTimeFormat = dtExportDetails.Rows[0]["LogTimeFormat"].ToString();
                    ObjParallelDatabaseExport.LogDateTimeFormat = dtExportDetails.Rows[0]["LogDateTimeFormat"].ToString();
                    ObjParallelDatabaseExport.DeviceIdPrefixLength = (dtExportDetails.Rows[0]["DeviceIdPrefixLength"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["DeviceIdPrefixLength"]) : 0);
                    ObjParallelDatabaseExport.DeviceIdPrefixText = dtExportDetails.Rows[0]["DeviceIdPrefixText"].ToString();
                    ObjParallelDatabaseExport.TableNameMappedField = dtExportDetails.Rows[0]["TableNameMappedField"].ToString();
                    ObjParallelDatabaseExport.EmployeeCodeMappedField = dtExportDetails.Rows[0]["EmployeeCodeMappedField"].ToString();
                    ObjParallelDatabaseExport.LogDateMappedField = dtExportDetails.Rows[0]["LogDateMappedField"].ToString();
                    ObjParallelDatabaseExport.PunchDirectionMappedField = dtExportDetails.Rows[0]["PunchDirectionMappedField"].ToString();
                    ObjParallelDatabaseExport.WorkCodeMappedField = dtExportDetails.Rows[0]["WorkCodeMappedField"].ToString();
                    ObjParallelDatabaseExport.DownloadDateMappedField = dtExportDetails.Rows[0]["DownloadDateMappedField"].ToString();
                    ObjParallelDatabaseExport.ReservedField1MappedField = dtExportDetails.Rows[0]["ReservedField1MappedField"].ToString();
                    ObjParallelDatabaseExport.ReservedField2MappedField = dtExportDetails.Rows[0]["ReservedField2MappedField"].ToString();
                    ObjParallelDatabaseExport.ReservedField3MappedField = dtExportDetails.Rows[0]["ReservedField3MappedField"].ToString();
                    ObjParallelDatabaseExport.LogTimeMappedField = dtExportDetails.Rows[0]["LogTimeMappedField"].ToString();
                    ObjParallelDatabaseExport.RFIDMappedField = dtExportDetails.Rows[0]["RFIDMappedField"].ToString();
                    ObjParallelDatabaseExport.LogDateTimeMappedField = dtExportDetails.Rows[0]["LogDateTimeMappedField"].ToString();
                    ObjParallelDatabaseExport.DeviceNameMappedField = dtExportDetails.Rows[0]["DeviceNameMappedField"].ToString();
                    ObjParallelDatabaseExport.DeviceIdMappedField = dtExportDetails.Rows[0]["DeviceIdMappedField"].ToString();
                    ObjParallelDatabaseExport.EmpCodeFieldName = dtExportDetails.Rows[0]["EmpCodeFieldName"].ToString();
                    ObjParallelDatabaseExport.EmpCodePrefixLength = dtExportDetails.Rows[0]["EmpCodePrefixLength"].ToString();
                    ObjParallelDatabaseExport.IsEmpCodePrefixText = (dtExportDetails.Rows[0]["IsEmpCodePrefixText"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsEmpCodePrefixText"]) : 0);
                    ObjParallelDatabaseExport.EmpCodePrefixText = dtExportDetails.Rows[0]["EmpCodePrefixText"].ToString();
                    ObjParallelDatabaseExport.RFIDNoWithIssueNoMappedField = dtExportDetails.Rows[0]["RFIDNoWithIssueNoMappedField"].ToString();
                    ObjParallelDatabaseExport.RFIDIssueNoMappedField = dtExportDetails.Rows[0]["RFIDIssueNoMappedField"].ToString();
                    ObjParallelDatabaseExport.IsEmpDeviceCodeUnique = (dtExportDetails.Rows[0]["IsEmpDeviceCodeUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsEmpDeviceCodeUnique"]) : 0);
                    ObjParallelDatabaseExport.IsEmpCodeUnique = (dtExportDetails.Rows[0]["IsEmpCodeUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsEmpCodeUnique"]) : 0);
                    ObjParallelDatabaseExport.IsLogDateUnique = (dtExportDetails.Rows[0]["IsLogDateUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsLogDateUnique"]) : 0);
                    ObjParallelDatabaseExport.IsLogTimeUnique = (dtExportDetails.Rows[0]["IsLogTimeUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsLogTimeUnique"]) : 0);
                    ObjParallelDatabaseExport.IsLogDateTimeUnique = (dtExportDetails.Rows[0]["IsLogDateTimeUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsLogDateTimeUnique"]) : 0);
                    ObjParallelDatabaseExport.IsRFIDUnique = (dtExportDetails.Rows[0]["IsRFIDUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsRFIDUnique"]) : 0);
                    ObjParallelDatabaseExport.IsRFIDNoWithIssueNoUnique = (dtExportDetails.Rows[0]["IsRFIDNoWithIssueNoUnique"] != System.DBNull.Value ? Convert.ToInt16(dtExportDetails.Rows[0]["IsRFIDNoWithIssueNoUnique"]) : 0);



                    // MachineId is read outside the inner try, so a missing MachineId column fails
                    // the whole call. The columns after it are read inside the inner try.
                    ObjParallelDatabaseExport.MachineId = dtExportDetails.Rows[0]["MachineId"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["MachineId"].ToString();
                    // The empty catch swallows any failure in this group. Because the reads run in
                    // order, a failure on SerialNumber also leaves DeviceFName, VerifyMode and the
                    // four mapped fields at their defaults, and no error is logged.
                    try
                    {
                        ObjParallelDatabaseExport.SerialNumber = dtExportDetails.Rows[0]["SerialNumber"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["SerialNumber"].ToString();
                        ObjParallelDatabaseExport.DeviceFName = dtExportDetails.Rows[0]["DeviceFName"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["DeviceFName"].ToString();
                        ObjParallelDatabaseExport.VerifyMode = dtExportDetails.Rows[0]["VerifyMode"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["VerifyMode"].ToString();

                        ObjParallelDatabaseExport.VerifyModeMappedField = dtExportDetails.Rows[0]["VerifyModeMappedField"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["VerifyModeMappedField"].ToString();
                        ObjParallelDatabaseExport.EmployeeNameMappedField = dtExportDetails.Rows[0]["EmployeeNameMappedField"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["EmployeeNameMappedField"].ToString();
                        ObjParallelDatabaseExport.TemperatureMappedFiled = dtExportDetails.Rows[0]["TemperatureMappedFiled"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["TemperatureMappedFiled"].ToString();
                        ObjParallelDatabaseExport.BranchNameMappedField = dtExportDetails.Rows[0]["BranchNameMappedField"] == System.DBNull.Value ? "" : dtExportDetails.Rows[0]["BranchNameMappedField"].ToString();
                    }
                    catch (Exception)
                    {

                    }




                }

                // Blank or missing length values become "0", covering both a null column and the
                // no-row case, so callers always get a numeric string here.
                if (string.IsNullOrWhiteSpace(ObjParallelDatabaseExport.EmployeeCodeLength))
                    ObjParallelDatabaseExport.EmployeeCodeLength = "0";

                if (string.IsNullOrWhiteSpace(ObjParallelDatabaseExport.EmpCodePrefixLength))
                    ObjParallelDatabaseExport.EmpCodePrefixLength = "0";


                // The table is disposed before returning; if an earlier line throws, disposal is
                // skipped and the exception is rethrown unchanged.
                dtExportDetails.Dispose();
                return ObjParallelDatabaseExport;


            }
            catch (Exception)
            {
                throw;
            }

        }

    }
}
