/*
 * Reads single-row settings tables and turns them into the library's settings objects: the licence
 * key, the cloud subscription summary, payroll loss-of-pay rules, weekly duration rules and SMTP
 * mail details. It also seeds a default ExcludeSMSDays row. All queries go through the shared
 * DatabaseGlobal executors, which run against the current tenant database or, where an account
 * name is passed, against that account. The subscription summary joins three sources: the
 * MasterSettings flags and limits, the SmartProductType ESS switch, and the active employee count
 * from EmployeeDAL. From these it works out capacity percentages and whether an expiry or capacity
 * notice should show. Most readers catch every exception and return whatever object they have
 * built so far.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using eTimeMate_Library.Data_Access_Layler;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns the scalar value of the LiecenceKey column through the shared string executor.
        /// When MasterSettings has several rows, the executor's usual scalar rule decides which
        /// value comes back.
        /// </summary>
        public string GetLicenseKey()
        {
            string strQuery = "select LiecenceKey from MasterSettings";
            return eTime_ExecuteScalarStr(strQuery, "");
        }

        /// <summary>
        /// Returns an empty CloudSubscriptionDetails when GetCloudApp() is false. Otherwise it
        /// fills the object from MasterSettings and then works out capacity and notices. Any
        /// exception inside is logged through WriteLog4, and the object is still returned with the
        /// fields that were set before the failure.
        /// </summary>
        public CloudSubscriptionDetails GetCloudSubscriptionDetails()
        {
            CloudSubscriptionDetails cloudSubscriptionDetails = new CloudSubscriptionDetails();
            if (GetCloudApp())
            {
                try
                {
                    string strQuery =  "select GeoFencingLicenseKey,MaxEmployeeCapacity,MaxPayrollEmployeeCapacity,MaxGPSMobilePunchEmpCapacity,MaxSalesForceEmployeeCapacity,MaxGeoTrackEmployeeCapacity,CloudAccountExpiredOn,IsEndUserBilling,BillingStartDate,BillingEndDate,BillingEmployeeCount,BillingAmount,BillingPeriod,IsSendMailActualDOJ_ActualDOB,ISubscribeForVisitorManagement,IsSubscribeForSalesForce,IsSubscribeForHRMS,isusegeofence,IsSubscribeForPMS,IsSubscribeForPayroll,ISubscribeForCloudMailService,IsEnableEmployeeScreenCapture,IsLiteAttendance,MaxDeviceCapacity,IsLitePayroll,IsSendDataInAPI,ESSEmployeeCount,MaxFacePunchEmployeeCapacity,MaxEmployeeMonitoringCapacity,IsFacePunhEnable from MasterSettings";
                    DataTable dtRow = eTime_ReturnDataTable(strQuery);

                    // Only the first MasterSettings row is read. The table is treated as a single
                    // settings row.
                    DataRow dr = dtRow.Rows[0];

                    strQuery = "select IsUseSmartAttendanceWithESS from SmartProductType";
                    // Reads the ESS switch from SmartProductType before the mapping step, so that
                    // it can be copied into IsUseESS together with the MasterSettings flags.
                    bool IsUseSmartAttendanceWithESS = eTime_ExecuteScalarbool(strQuery);

                   
                    // The creation and last-login dates are looked up by the tenant database name.
                    // They are assigned after the mapping block, so they are set even when the row
                    // branch is skipped.
                    string AccountCreatedOn = GetAccountCreatedOn(_tenantDbContext.DatabaseName);
                    string AccountLastLogin = GetAccountLastLogin(_tenantDbContext.DatabaseName);
                    if (dtRow.Rows.Count > 0)
                    {
                        // MaxEmployeeCapacity must be set first, because the ESS, payroll, GPS,
                        // sales-force and geo-track limits fall back to it when their own column
                        // is null. For example, a null MaxEmployeeCapacity gives "25", and a null
                        // MaxPayrollEmployeeCapacity then also gives "25".
                        cloudSubscriptionDetails.MaxEmployeeCapacity = (dr["MaxEmployeeCapacity"] == DBNull.Value) ? "25" : dr["MaxEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxESSEmployeeCapacity = (dr["ESSEmployeeCount"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["ESSEmployeeCount"].ToString();
                        cloudSubscriptionDetails.MaxPayrollEmployeeCapacity = (dr["MaxPayrollEmployeeCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxPayrollEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxGPSMobilePunchEmpCapacity = (dr["MaxGPSMobilePunchEmpCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxGPSMobilePunchEmpCapacity"].ToString();
                        cloudSubscriptionDetails.MaxSalesForceEmployeeCapacity = (dr["MaxSalesForceEmployeeCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxSalesForceEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxGeoTrackEmployeeCapacity = (dr["MaxGeoTrackEmployeeCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxGeoTrackEmployeeCapacity"].ToString();
                        // Unlike the limits above, the face-punch, monitoring and device limits
                        // fall back to "0" and not to the employee capacity.
                        cloudSubscriptionDetails.MaxFacePunchEmployeeCapacity = (dr["MaxFacePunchEmployeeCapacity"] == DBNull.Value) ? "0" : dr["MaxFacePunchEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxEmployeeMonitoringCapacity = (dr["MaxEmployeeMonitoringCapacity"] == DBNull.Value) ? "0" : dr["MaxEmployeeMonitoringCapacity"].ToString();
                        cloudSubscriptionDetails.MaxDeviceCapacity = (dr["MaxDeviceCapacity"] == DBNull.Value) ? "0" : dr["MaxDeviceCapacity"].ToString();
                        // Dates are stored as "dd-MMM-yyyy" strings. A null expiry becomes
                        // "3000-01-01", which lies far enough ahead that the expiry notice check
                        // below never fires for it.
                        cloudSubscriptionDetails.CloudAccountExpiredOn = (dr["CloudAccountExpiredOn"] != DBNull.Value) ? Convert.ToDateTime(dr["CloudAccountExpiredOn"]).ToString("dd-MMM-yyyy") : "3000-01-01";
                        cloudSubscriptionDetails.IsEndUserBilling = (dr["IsEndUserBilling"] != DBNull.Value && Convert.ToBoolean(dr["IsEndUserBilling"]));
                        cloudSubscriptionDetails.BillingStartDate = (dr["BillingStartDate"] != DBNull.Value) ? Convert.ToDateTime(dr["BillingStartDate"]).ToString("dd-MMM-yyyy") : "3000-01-01";
                        cloudSubscriptionDetails.BillingEndDate = (dr["BillingEndDate"] != DBNull.Value) ? Convert.ToDateTime(dr["BillingEndDate"]).ToString("dd-MMM-yyyy") : "3000-01-01";
                        // A null billing employee count becomes 999 and a null billing amount
                        // becomes 1. An amount of exactly 0 is also raised to 1 at the end of this
                        // block.
                        cloudSubscriptionDetails.BillingEmployeeCount = (dr["BillingEmployeeCount"] != DBNull.Value) ? Convert.ToInt16(dr["BillingEmployeeCount"]) : 999;
                        cloudSubscriptionDetails.BillingAmount = (dr["BillingAmount"] == DBNull.Value) ? 1 : Convert.ToDecimal(dr["BillingAmount"]);
                        cloudSubscriptionDetails.BillingPeriod = (dr["BillingPeriod"] == DBNull.Value) ? "" : Convert.ToString(dr["BillingPeriod"]);
                        cloudSubscriptionDetails.IsSendMailActualDOJ_ActualDOB = (dr["IsSendMailActualDOJ_ActualDOB"] != DBNull.Value && Convert.ToBoolean(dr["IsSendMailActualDOJ_ActualDOB"]));

                        // Every subscription flag follows the same rule: a null column reads as
                        // false, and anything else goes through Convert.ToBoolean.
                        cloudSubscriptionDetails.ISubscribeForVisitorManagement = (dr["ISubscribeForVisitorManagement"] != DBNull.Value && Convert.ToBoolean(dr["ISubscribeForVisitorManagement"]));
                        cloudSubscriptionDetails.IsSubscribeForSalesForce = (dr["IsSubscribeForSalesForce"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForSalesForce"]));
                        cloudSubscriptionDetails.IsSubscribeForHRMS = (dr["IsSubscribeForHRMS"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForHRMS"]));
                        cloudSubscriptionDetails.IsSubscribeForPMS = (dr["IsSubscribeForPMS"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForPMS"]));
                        cloudSubscriptionDetails.IsSubscribeForPayroll = (dr["IsSubscribeForPayroll"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForPayroll"]));
                        cloudSubscriptionDetails.ISubscribeForCloudMailService = (dr["ISubscribeForCloudMailService"] != DBNull.Value && Convert.ToBoolean(dr["ISubscribeForCloudMailService"]));
                        cloudSubscriptionDetails.IsEnableEmployeeScreenCapture = (dr["IsEnableEmployeeScreenCapture"] != DBNull.Value && Convert.ToBoolean(dr["IsEnableEmployeeScreenCapture"]));
                        // IsUseESS comes from SmartProductType, not from MasterSettings.
                        cloudSubscriptionDetails.IsUseESS = IsUseSmartAttendanceWithESS;
                        cloudSubscriptionDetails.IsUseGeoFencing = (dr["isusegeofence"] != DBNull.Value && Convert.ToBoolean(dr["isusegeofence"]));
                        cloudSubscriptionDetails.IsLiteAttendance = (dr["IsLiteAttendance"] != DBNull.Value && Convert.ToBoolean(dr["IsLiteAttendance"]));
                        cloudSubscriptionDetails.IsLitePayroll = (dr["IsLitePayroll"] != DBNull.Value && Convert.ToBoolean(dr["IsLitePayroll"]));
                        cloudSubscriptionDetails.IsSendDataInAPI = (dr["IsSendDataInAPI"] != DBNull.Value && Convert.ToBoolean(dr["IsSendDataInAPI"]));
                        // The value is converted to Int16 before ToBoolean, so any nonzero number
                        // reads as true and 0 reads as false.
                        cloudSubscriptionDetails.IsFacePunhEnable = (dr["IsFacePunhEnable"] != DBNull.Value && Convert.ToBoolean(Convert.ToInt16(dr["IsFacePunhEnable"])));

                        // The employee DAL shares this instance's tenant context and session user,
                        // so it counts active employees in the same tenant database.
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        int TotalEmployee = objEmployeeDAL.GetActiveEmployeeCount();

                        cloudSubscriptionDetails.TotalEmployee = TotalEmployee.ToString();
                        // Occupied capacity is the active count divided by the maximum, as a
                        // percentage. For example, 20 active employees against a maximum of 25
                        // gives 0.8, then OccupiedCapacity 80 and FreeCapacity 20. Convert.ToInt16
                        // rounds the percentage to the nearest whole number.
                        double Capacity = (double)Convert.ToInt16(cloudSubscriptionDetails.TotalEmployee) / (double)Convert.ToInt16(cloudSubscriptionDetails.MaxEmployeeCapacity);
                        cloudSubscriptionDetails.OccupiedCapacity = Convert.ToInt16(Capacity * 100);
                        cloudSubscriptionDetails.FreeCapacity = 100 - cloudSubscriptionDetails.OccupiedCapacity;
                        // Free capacity is clamped at zero when the tenant is over its limit. For
                        // example, 30 employees against 25 gives 120 percent occupied and -20
                        // free, which becomes 0.
                        if (cloudSubscriptionDetails.FreeCapacity <= 0)
                        {
                            cloudSubscriptionDetails.FreeCapacity = 0;
                        }
                        cloudSubscriptionDetails.ShowNotification = false;
                        // The day count comes from the shared DateDiff_int helper, with today's
                        // date as "yyyy-MM-dd" and the stored expiry string as the two ends.
                        int nDaysCount = CommonFunction.DateDiff_int(DateInterval.Day, DateTime.Now.ToString("yyyy-MM-dd"), cloudSubscriptionDetails.CloudAccountExpiredOn);
                        // The message and DueDays are set only for a positive day count. Otherwise
                        // they keep the values the new object was created with. The message
                        // contains an HTML line break because it is meant to be shown as markup.
                        if (nDaysCount > 0)
                        {
                            cloudSubscriptionDetails.NotificationMessage = "FreeCapacity - " + cloudSubscriptionDetails.FreeCapacity.ToString() + "%</br> Cloud Account Expired on-" + cloudSubscriptionDetails.CloudAccountExpiredOn + "(" + nDaysCount.ToString() + " Days Due)";
                            cloudSubscriptionDetails.DueDays = nDaysCount.ToString();
                        }
                        // Any expiry date earlier than today plus 16 days turns the notice on, and
                        // past dates are included in that. For example, with today on the 10th, an
                        // expiry on the 25th is before the 26th and shows the notice, while an
                        // expiry on the 26th does not.
                        if (Convert.ToDateTime(cloudSubscriptionDetails.CloudAccountExpiredOn).Date < DateTime.Now.Date.AddDays(16) || Convert.ToDateTime(cloudSubscriptionDetails.CloudAccountExpiredOn).Date < DateTime.Now.Date)
                        {
                            cloudSubscriptionDetails.ShowNotification = true;
                        }
                        // The notice also shows when at most 1 percent of the capacity is free, so
                        // any tenant that is full or over its limit gets it whatever the expiry
                        // date.
                        if (cloudSubscriptionDetails.FreeCapacity <= 1)
                        {
                            cloudSubscriptionDetails.ShowNotification = true;
                        }
                        if (cloudSubscriptionDetails.BillingAmount == 0)
                            cloudSubscriptionDetails.BillingAmount = 1;
                    }

                    cloudSubscriptionDetails.Creation = AccountCreatedOn;
                    cloudSubscriptionDetails.LastLogin = AccountLastLogin;
                    // The table is disposed only on the success path. If an exception happens
                    // earlier, it is skipped.
                    dtRow.Dispose();
                }
                catch (Exception ex)
                {
                    WriteLog4(ex.Message);
                }
            }

            return cloudSubscriptionDetails;
        }
        /// <summary>
        /// Applies the same mapping, capacity and notice rules as GetCloudSubscriptionDetails. The
        /// MasterSettings, SmartProductType and account-date queries run through the cloud executors
        /// against CloudAccountName.
        /// </summary>
        public async Task<CloudSubscriptionDetails> GetCloudSubscriptionDetailsAsync(string CloudAccountName)
        {
            CloudSubscriptionDetails cloudSubscriptionDetails = new CloudSubscriptionDetails();
            if (GetCloudApp())
            {
                try
                {
                    string strQuery = "select GeoFencingLicenseKey,MaxEmployeeCapacity,MaxPayrollEmployeeCapacity,MaxGPSMobilePunchEmpCapacity,MaxSalesForceEmployeeCapacity,MaxGeoTrackEmployeeCapacity,CloudAccountExpiredOn,IsEndUserBilling,BillingStartDate,BillingEndDate,BillingEmployeeCount,BillingAmount,BillingPeriod,IsSendMailActualDOJ_ActualDOB,ISubscribeForVisitorManagement,IsSubscribeForSalesForce,IsSubscribeForHRMS,isusegeofence,IsSubscribeForPMS,IsSubscribeForPayroll,ISubscribeForCloudMailService,IsEnableEmployeeScreenCapture,IsLiteAttendance,MaxDeviceCapacity,IsLitePayroll,IsSendDataInAPI,ESSEmployeeCount,MaxFacePunchEmployeeCapacity,MaxEmployeeMonitoringCapacity,IsFacePunhEnable from MasterSettings";
                    // Unlike the synchronous version, the MasterSettings row is read through the
                    // cloud executor for the named account and not through the tenant context.
                    DataTable dtRow = await this.eTime_ReturnDataTable_CloudAsync(strQuery, CloudAccountName);

                    // Only the first row is used, as in the synchronous method.
                    DataRow dr = dtRow.Rows[0];

                    strQuery = "select IsUseSmartAttendanceWithESS from SmartProductType";
                    bool IsUseSmartAttendanceWithESS = await this.eTime_ExecuteScalarBool_CloudAsync(strQuery, CloudAccountName);

                    // The account dates are looked up by CloudAccountName here, not by the tenant
                    // context's database name.
                    string AccountCreatedOn = await GetAccountCreatedOnAsync(CloudAccountName);
                    string AccountLastLogin = await GetAccountLastLoginAsync(CloudAccountName);
                    if (dtRow.Rows.Count > 0)
                    {
                        // The fallback order is the same as in the synchronous version:
                        // MaxEmployeeCapacity is set first so the other limits can copy it when
                        // their column is null.
                        cloudSubscriptionDetails.MaxEmployeeCapacity = (dr["MaxEmployeeCapacity"] == DBNull.Value) ? "25" : dr["MaxEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxESSEmployeeCapacity = (dr["ESSEmployeeCount"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["ESSEmployeeCount"].ToString();
                        cloudSubscriptionDetails.MaxPayrollEmployeeCapacity = (dr["MaxPayrollEmployeeCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxPayrollEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxGPSMobilePunchEmpCapacity = (dr["MaxGPSMobilePunchEmpCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxGPSMobilePunchEmpCapacity"].ToString();
                        cloudSubscriptionDetails.MaxSalesForceEmployeeCapacity = (dr["MaxSalesForceEmployeeCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxSalesForceEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxGeoTrackEmployeeCapacity = (dr["MaxGeoTrackEmployeeCapacity"] == DBNull.Value) ? cloudSubscriptionDetails.MaxEmployeeCapacity : dr["MaxGeoTrackEmployeeCapacity"].ToString();
                        // The dd-MMM-yyyy format and the "3000-01-01" default match the
                        // synchronous method, so the date checks below behave the same way.
                        cloudSubscriptionDetails.CloudAccountExpiredOn = (dr["CloudAccountExpiredOn"] != DBNull.Value) ? Convert.ToDateTime(dr["CloudAccountExpiredOn"]).ToString("dd-MMM-yyyy") : "3000-01-01";
                        cloudSubscriptionDetails.IsEndUserBilling = (dr["IsEndUserBilling"] != DBNull.Value && Convert.ToBoolean(dr["IsEndUserBilling"]));
                        cloudSubscriptionDetails.BillingStartDate = (dr["BillingStartDate"] != DBNull.Value) ? Convert.ToDateTime(dr["BillingStartDate"]).ToString("dd-MMM-yyyy") : "3000-01-01";
                        cloudSubscriptionDetails.BillingEndDate = (dr["BillingEndDate"] != DBNull.Value) ? Convert.ToDateTime(dr["BillingEndDate"]).ToString("dd-MMM-yyyy") : "3000-01-01";
                        cloudSubscriptionDetails.BillingEmployeeCount = (dr["BillingEmployeeCount"] != DBNull.Value) ? Convert.ToInt16(dr["BillingEmployeeCount"]) : 999;
                        cloudSubscriptionDetails.BillingAmount = (dr["BillingAmount"] == DBNull.Value) ? 1 : Convert.ToDecimal(dr["BillingAmount"]);
                        cloudSubscriptionDetails.BillingPeriod = (dr["BillingPeriod"] == DBNull.Value) ? "" : Convert.ToString(dr["BillingPeriod"]);
                        cloudSubscriptionDetails.IsSendMailActualDOJ_ActualDOB = (dr["IsSendMailActualDOJ_ActualDOB"] != DBNull.Value && Convert.ToBoolean(dr["IsSendMailActualDOJ_ActualDOB"]));

                        cloudSubscriptionDetails.ISubscribeForVisitorManagement = (dr["ISubscribeForVisitorManagement"] != DBNull.Value && Convert.ToBoolean(dr["ISubscribeForVisitorManagement"]));
                        cloudSubscriptionDetails.IsSubscribeForSalesForce = (dr["IsSubscribeForSalesForce"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForSalesForce"]));
                        cloudSubscriptionDetails.IsSubscribeForHRMS = (dr["IsSubscribeForHRMS"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForHRMS"]));
                        cloudSubscriptionDetails.IsSubscribeForPMS = (dr["IsSubscribeForPMS"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForPMS"]));
                        cloudSubscriptionDetails.IsSubscribeForPayroll = (dr["IsSubscribeForPayroll"] != DBNull.Value && Convert.ToBoolean(dr["IsSubscribeForPayroll"]));
                        cloudSubscriptionDetails.ISubscribeForCloudMailService = (dr["ISubscribeForCloudMailService"] != DBNull.Value && Convert.ToBoolean(dr["ISubscribeForCloudMailService"]));
                        cloudSubscriptionDetails.IsEnableEmployeeScreenCapture = (dr["IsEnableEmployeeScreenCapture"] != DBNull.Value && Convert.ToBoolean(dr["IsEnableEmployeeScreenCapture"]));
                        cloudSubscriptionDetails.IsUseESS = IsUseSmartAttendanceWithESS;
                        cloudSubscriptionDetails.IsUseGeoFencing = (dr["isusegeofence"] != DBNull.Value && Convert.ToBoolean(dr["isusegeofence"]));
                        cloudSubscriptionDetails.IsLiteAttendance = (dr["IsLiteAttendance"] != DBNull.Value && Convert.ToBoolean(dr["IsLiteAttendance"]));
                        cloudSubscriptionDetails.IsLitePayroll = (dr["IsLitePayroll"] != DBNull.Value && Convert.ToBoolean(dr["IsLitePayroll"]));
                        cloudSubscriptionDetails.IsSendDataInAPI = (dr["IsSendDataInAPI"] != DBNull.Value && Convert.ToBoolean(dr["IsSendDataInAPI"]));
                        // In this method the face-punch and monitoring limits are mapped after the
                        // flags. MaxDeviceCapacity is not assigned, so it keeps the value the new
                        // object was created with.
                        cloudSubscriptionDetails.MaxFacePunchEmployeeCapacity = (dr["MaxFacePunchEmployeeCapacity"] == DBNull.Value) ? "0" : dr["MaxFacePunchEmployeeCapacity"].ToString();
                        cloudSubscriptionDetails.MaxEmployeeMonitoringCapacity = (dr["MaxEmployeeMonitoringCapacity"] == DBNull.Value) ? "0" : dr["MaxEmployeeMonitoringCapacity"].ToString();
                        cloudSubscriptionDetails.IsFacePunhEnable = (dr["IsFacePunhEnable"] != DBNull.Value && Convert.ToBoolean(Convert.ToInt16(dr["IsFacePunhEnable"])));


                        // The active employee count still comes from the synchronous EmployeeDAL
                        // on _tenantDbContext, not from CloudAccountName. The percentage therefore
                        // mixes the named account's maximum with this instance's tenant count.
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        int TotalEmployee = objEmployeeDAL.GetActiveEmployeeCount();

                        cloudSubscriptionDetails.TotalEmployee = TotalEmployee.ToString();
                        // The capacity arithmetic is the same as in the synchronous method: for
                        // example, 20 of 25 gives 80 percent occupied and 20 percent free.
                        double Capacity = (double)Convert.ToInt16(cloudSubscriptionDetails.TotalEmployee) / (double)Convert.ToInt16(cloudSubscriptionDetails.MaxEmployeeCapacity);
                        cloudSubscriptionDetails.OccupiedCapacity = Convert.ToInt16(Capacity * 100);
                        cloudSubscriptionDetails.FreeCapacity = 100 - cloudSubscriptionDetails.OccupiedCapacity;
                        if (cloudSubscriptionDetails.FreeCapacity <= 0)
                        {
                            cloudSubscriptionDetails.FreeCapacity = 0;
                        }
                        cloudSubscriptionDetails.ShowNotification = false;
                        // The expiry day count is worked out the same way as in the synchronous
                        // version, from today to the stored expiry string.
                        int nDaysCount = CommonFunction.DateDiff_int(DateInterval.Day, DateTime.Now.ToString("yyyy-MM-dd"), cloudSubscriptionDetails.CloudAccountExpiredOn);
                        if (nDaysCount > 0)
                        {
                            cloudSubscriptionDetails.NotificationMessage = "FreeCapacity - " + cloudSubscriptionDetails.FreeCapacity.ToString() + "%</br> Cloud Account Expired on-" + cloudSubscriptionDetails.CloudAccountExpiredOn + "(" + nDaysCount.ToString() + " Days Due)";
                            cloudSubscriptionDetails.DueDays = nDaysCount.ToString();
                        }
                        // The notice shows for any expiry before today plus 16 days. The default
                        // date of 3000-01-01 never triggers it.
                        if (Convert.ToDateTime(cloudSubscriptionDetails.CloudAccountExpiredOn).Date < DateTime.Now.Date.AddDays(16) || Convert.ToDateTime(cloudSubscriptionDetails.CloudAccountExpiredOn).Date < DateTime.Now.Date)
                        {
                            cloudSubscriptionDetails.ShowNotification = true;
                        }
                        if (cloudSubscriptionDetails.FreeCapacity <= 1)
                        {
                            cloudSubscriptionDetails.ShowNotification = true;
                        }
                        // A billing amount of exactly 0 is raised to 1 here too.
                        if (cloudSubscriptionDetails.BillingAmount == 0)
                            cloudSubscriptionDetails.BillingAmount = 1;
                    }

                    cloudSubscriptionDetails.Creation = AccountCreatedOn;
                    cloudSubscriptionDetails.LastLogin = AccountLastLogin;
                    dtRow.Dispose();
                }
                catch (Exception ex)
                {
                    // Failures are logged and the partly filled object is still returned, matching
                    // the synchronous method.
                    WriteLog4(ex.Message);
                }
            }

            return cloudSubscriptionDetails;
        }

        /// <summary>
        /// Makes sure ExcludeSMSDays holds at least one row. When the count is null or 0, it
        /// inserts a row with every flag at 0 and an empty ExcludeDays. When any row already
        /// exists, it does nothing, so calling it again does not add more rows.
        /// </summary>
        public void CheckExcludeSMSDefaultValue()
        {
            string strQuery = "select count(*) from ExcludeSMSDays";
            object excludeDaysCount = eTime_ExecuteScalar(strQuery);
            if (excludeDaysCount == null)
            {
                strQuery = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                eTime_ExecuteNonQuery(strQuery);
            }
            else if (Convert.ToInt16(excludeDaysCount) == 0)
            {
                strQuery = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                eTime_ExecuteNonQuery(strQuery);
            }
        }

        /// <summary>
        /// Builds the daily late and early loss-of-pay rules for one category. There are four late
        /// bands and four early bands, each with a minimum, a maximum and a deduction percentage.
        /// The query joins the integer CategoryId into the SQL text.
        /// </summary>
        public DailyLOPSettings GetDailyLOPSettingsDetails(int CategoryId)
        {
            DailyLOPSettings objDailyLOPSettings = new DailyLOPSettings();
            try
            {

                string strQuery = "select * from PRoll_DailyLOPSettings where CategoryId=" + CategoryId;
                DataTable dt = eTime_ReturnDataTable(strQuery);
                // Only the IsDailyLateEarlySettings read is guarded by the row count. If no row
                // matches, the first unguarded Rows[0] read throws, and the empty catch returns
                // the object as it was constructed.
                if (dt.Rows.Count > 0)
                {
                    objDailyLOPSettings.IsDailyLateEarlySettings = Convert.ToInt16(dt.Rows[0]["IsDailyLateEarlySettings"]);
                }
                objDailyLOPSettings.LateDuration1Min = Convert.ToInt32(dt.Rows[0]["LateDuration1Min"]);
                objDailyLOPSettings.LateDuration1Max = Convert.ToInt32(dt.Rows[0]["LateDuration1Max"]);
                objDailyLOPSettings.LateDuration1DeductionPer = Convert.ToDouble(dt.Rows[0]["LateDuration1DeductionPer"]);
                objDailyLOPSettings.LateDuration2Min = Convert.ToInt32(dt.Rows[0]["LateDuration2Min"]);
                objDailyLOPSettings.LateDuration2Max = Convert.ToInt32(dt.Rows[0]["LateDuration2Max"]);
                objDailyLOPSettings.LateDuration2DeductionPer = Convert.ToDouble(dt.Rows[0]["LateDuration2DeductionPer"]);
                objDailyLOPSettings.LateDuration3Min = Convert.ToInt32(dt.Rows[0]["LateDuration3Min"]);
                objDailyLOPSettings.LateDuration3Max = Convert.ToInt32(dt.Rows[0]["LateDuration3Max"]);
                objDailyLOPSettings.LateDuration3DeductionPer = Convert.ToDouble(dt.Rows[0]["LateDuration3DeductionPer"]);
                objDailyLOPSettings.LateDuration4Min = Convert.ToInt32(dt.Rows[0]["LateDuration4Min"]);
                objDailyLOPSettings.LateDuration4Max = Convert.ToInt32(dt.Rows[0]["LateDuration4Max"]);
                objDailyLOPSettings.LateDuration4DeductionPer = Convert.ToDouble(dt.Rows[0]["LateDuration4DeductionPer"]);
                objDailyLOPSettings.EarlyDuration1Min = Convert.ToInt32(dt.Rows[0]["EarlyDuration1Min"]);
                objDailyLOPSettings.EarlyDuration1Max = Convert.ToInt32(dt.Rows[0]["EarlyDuration1Max"]);
                objDailyLOPSettings.EarlyDuration1DeductionPer = Convert.ToDouble(dt.Rows[0]["EarlyDuration1DeductionPer"]);
                objDailyLOPSettings.EarlyDuration2Min = Convert.ToInt32(dt.Rows[0]["EarlyDuration2Min"]);
                objDailyLOPSettings.EarlyDuration2Max = Convert.ToInt32(dt.Rows[0]["EarlyDuration2Max"]);
                objDailyLOPSettings.EarlyDuration2DeductionPer = Convert.ToDouble(dt.Rows[0]["EarlyDuration2DeductionPer"]);
                objDailyLOPSettings.EarlyDuration3Min = Convert.ToInt32(dt.Rows[0]["EarlyDuration3Min"]);
                objDailyLOPSettings.EarlyDuration3Max = Convert.ToInt32(dt.Rows[0]["EarlyDuration3Max"]);
                objDailyLOPSettings.EarlyDuration3DeductionPer = Convert.ToDouble(dt.Rows[0]["EarlyDuration3DeductionPer"]);
                objDailyLOPSettings.EarlyDuration4Min = Convert.ToInt32(dt.Rows[0]["EarlyDuration4Min"]);
                objDailyLOPSettings.EarlyDuration4Max = Convert.ToInt32(dt.Rows[0]["EarlyDuration4Max"]);
                objDailyLOPSettings.EarlyDuration4DeductionPer = Convert.ToDouble(dt.Rows[0]["EarlyDuration4DeductionPer"]);
                // SalaryHeadIds is the only column here with a null fallback: a null becomes an
                // empty string.
                objDailyLOPSettings.SalaryHeadIds = dt.Rows[0]["SalaryHeadIds"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["SalaryHeadIds"]);

               

                dt.Dispose();
            }
            catch (Exception)
            {
            }
            return objDailyLOPSettings;
        }

        /// <summary>
        /// Reads the weekly loss-of-pay rules from the first PRoll_WeeklySettings row. For each of
        /// five weeks there is a minimum duration, a maximum duration, a number of LOP days and a
        /// flag for whether weekly-off and holiday work counts. Every exception is swallowed, and
        /// the object is returned with whatever was set.
        /// </summary>
        public WeeklySettings GetWeeklySettingsDetails()
        {
            WeeklySettings objWeeklySettings = new WeeklySettings();
            try
            {

                string strQuery = "select * from dbo.PRoll_WeeklySettings";
                DataTable dt = eTime_ReturnDataTable(strQuery);
                // Only IsWeekly is guarded by the row count. With an empty table, the next Rows[0]
                // read throws and the empty catch returns the default object.
                if (dt.Rows.Count > 0)
                {
                    objWeeklySettings.IsWeekly = Convert.ToInt16(dt.Rows[0]["IsWeekly"]);
                }
                // The durations and LOP days are narrowed to Int16, so a stored value above 32767
                // or a null throws and stops the mapping at that column.
                objWeeklySettings.FirstWeekMinDuration = Convert.ToInt16(dt.Rows[0]["FirstWeekMinDuration"]);
                objWeeklySettings.FirstWeekMaxDuration = Convert.ToInt16(dt.Rows[0]["FirstWeekMaxDuration"]);
                objWeeklySettings.FirstWeekLOPDays = Convert.ToInt16(dt.Rows[0]["FirstWeekLOPDays"]);
                objWeeklySettings.SecondWeekMinDuration = Convert.ToInt16(dt.Rows[0]["SecondWeekMinDuration"]);
                objWeeklySettings.SecondWeekMaxDuration = Convert.ToInt16(dt.Rows[0]["SecondWeekMaxDuration"]);
                objWeeklySettings.SecondWeekLOPDays = Convert.ToInt16(dt.Rows[0]["SecondWeekLOPDays"]);
                objWeeklySettings.ThirdWeekMinDuration = Convert.ToInt16(dt.Rows[0]["ThirdWeekMinDuration"]);
                objWeeklySettings.ThirdWeekMaxDuration = Convert.ToInt16(dt.Rows[0]["ThirdWeekMaxDuration"]);
                objWeeklySettings.ThirdWeekLOPDays = Convert.ToInt16(dt.Rows[0]["ThirdWeekLOPDays"]);
                objWeeklySettings.FourthWeekMinDuration = Convert.ToInt16(dt.Rows[0]["FourthWeekMinDuration"]);
                objWeeklySettings.FourthWeekMaxDuration = Convert.ToInt16(dt.Rows[0]["FourthWeekMaxDuration"]);
                objWeeklySettings.FourthWeekLOPDays = Convert.ToInt16(dt.Rows[0]["FourthWeekLOPDays"]);
                objWeeklySettings.FifthWeekMinDuration = Convert.ToInt16(dt.Rows[0]["FifthWeekMinDuration"]);
                objWeeklySettings.FifthWeekMaxDuration = Convert.ToInt16(dt.Rows[0]["FifthWeekMaxDuration"]);
                objWeeklySettings.FifthWeekLOPDays = Convert.ToInt16(dt.Rows[0]["FifthWeekLOPDays"]);
               
                // The five weekly-off and holiday flags use Convert.ToBoolean with no null check,
                // unlike the subscription flags. A null here throws and ends the mapping.
                objWeeklySettings.FirstWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dt.Rows[0]["FirstWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.SecondWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dt.Rows[0]["SecondWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.ThirdWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dt.Rows[0]["ThirdWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.FourthWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dt.Rows[0]["FourthWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.FifthWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dt.Rows[0]["FifthWeekConsiderWeeklyOffHolidayWork"]);
                dt.Dispose();
            }
            catch (Exception)
            {
            }
            return objWeeklySettings;
        }

        /// <summary>
        /// Returns the SMTP settings from the first MailDetails row, read through the executor
        /// overload that takes AccountName. The default empty name is passed on as it is. When
        /// there are no rows, or any read fails, the object is returned with its constructed
        /// defaults.
        /// </summary>
        public SMTPMailSetting GetMailSettingsDetails(string AccountName = "")
        { 
            SMTPMailSetting objSMTPMailSetting = new SMTPMailSetting();
            try
            {
                
                string strQuery = "select * from MailDetails";
                DataTable dt = eTime_ReturnDataTable(strQuery, AccountName);
                if (dt.Rows.Count > 0)
                {
                    // EnableSSL is kept as an Int16, not a bool, so callers compare it with a
                    // number.
                    objSMTPMailSetting.EnableSSL = Convert.ToInt16(dt.Rows[0]["EnableSSL"]);
                    objSMTPMailSetting.SenderEmail = dt.Rows[0]["email"].ToString();
                    objSMTPMailSetting.HostName = dt.Rows[0]["SMTPHost"].ToString();
                    objSMTPMailSetting.SMTPPort = dt.Rows[0]["Port"].ToString();
                    objSMTPMailSetting.SenderEmailUserName = dt.Rows[0]["SMTPUserName"].ToString();
                    // The stored SMTP password is passed through CommonFunction.Decrypt before it
                    // is placed on the object. If decryption throws, the empty catch leaves the
                    // display and domain names unset.
                    objSMTPMailSetting.SenderEmailPassword = CommonFunction.Decrypt(dt.Rows[0]["SMTPPassword"].ToString());
                    // The display and domain names are read with ToString, so a null column
                    // already gives an empty string. The check keeps that value as "" either way.
                    objSMTPMailSetting.DisplayName = string.IsNullOrEmpty(dt.Rows[0]["DisplayName"].ToString()) ? "" : dt.Rows[0]["DisplayName"].ToString();
                    objSMTPMailSetting.DomainName = string.IsNullOrEmpty(dt.Rows[0]["DomainName"].ToString()) ? "" : dt.Rows[0]["DomainName"].ToString();
                }
                dt.Dispose();
            }
            catch (Exception)
            {
            }
            return objSMTPMailSetting;
        }

        /// <summary>
        /// Reads the ISubscribeForCloudMailService flag from mastersettings through the boolean
        /// scalar executor, for the given account or for the default when the name is empty. The
        /// value is returned as the executor gives it, with no conversion.
        /// </summary>
        public bool GetISubscribeForCloudMailService(string AccountName = "")
        {

            string strQuery = "select ISubscribeForCloudMailService from mastersettings";
            bool IsUseSmartAttendanceOtWts = eTime_ExecuteScalarbool(strQuery, AccountName);
            return IsUseSmartAttendanceOtWts;
        }
    }
}
