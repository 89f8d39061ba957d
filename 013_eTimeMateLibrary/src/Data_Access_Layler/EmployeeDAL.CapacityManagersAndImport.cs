/*
 * Reads and maintains employee data for one tenant database: licence-style counts and capacity
 * limits, a leave-balance rebuild, reporting-manager links, and a comma-separated employee import.
 * Every query is built as SQL text and run through the eTime_* helpers inherited from
 * DatabaseGlobal, mostly with an empty account name. Id arguments go through SqlIdValue before
 * being concatenated, and text arguments have single quotes doubled. The leave rebuild and the
 * import create further DAL objects from the same _tenantDbContext and objSessionSystemUser, so
 * they work on the same tenant and session as this instance. Changes to reporting managers and
 * drop-down values are recorded through objLoggingManagement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeDAL: DatabaseGlobal
    {
        #region Employee Record
        /// <summary>
        /// Counts employees that are active (RecordStatus 1), have Status 'Working' and have the
        /// auto-location flag set. The next three methods repeat this filter and differ only in
        /// which IsEnable flag column must be 1.
        /// </summary>
        public int GetActiveGeoTrackEmployeeCount()
        {
            string StrSQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' " +
                            "  and IsEnableAutoLocationFetch=1";
            // These four employee counts go through the WithTryCatch scalar helper, while the
            // device count and the capacity reads below use eTime_ExecuteScalarInt.
            return eTime_ExecuteScalarIntWithTryCatch(StrSQL, "");
        }
        public int GetActiveSalesForceEmployeeCount()
        {
            string StrSQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' " +
                            "  and IsEnableSalesForce=1";
           return eTime_ExecuteScalarIntWithTryCatch(StrSQL, "");
        }
        public int GetActiveFacePunchEmployeeCount()
        {
            string StrSQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' " +
                            "  and IsEnableFacePunch=1";
            return eTime_ExecuteScalarIntWithTryCatch(StrSQL, "");
        }
        public int GetActiveEmployeeMonitoringCount()
        {
            string StrSQL = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working' " +
                            "  and IsEnableEmployeeMonitoring=1";
            return eTime_ExecuteScalarIntWithTryCatch(StrSQL, "");
        }
        public int GetActiveDevicesCount()
        {
            // The cutoff is today's local date minus ten days, formatted yyyy-MM-dd and compared
            // with lastPing. For example, run on the 20th, the cutoff is the 10th, so a device
            // last pinged on the 9th is not counted. Devices flagged as non-usable or as ME
            // devices are excluded whatever their ping date.
            string StrSQL = "select count(*) from devices where IsNonUsableDevice=0 and IsMEDevice=0 " +
                            "      and lastPing>='"+DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd")+"'"; //For Last 10 Days Devices
            return eTime_ExecuteScalarInt(StrSQL, "");
        }
        /// <summary>
        /// Every Max...Capacity getter in this region reads one MasterSettings column and returns
        /// 32000 in place of a value of 0. So a setting of 0 never comes back as a capacity of
        /// zero.
        /// </summary>
        public int GetMaxFacePunchEmployeeCapacity()
        {
            string StrSQL = "select MaxFacePunchEmployeeCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        /// <summary>
        /// Same pattern as the other capacity getters, over the MaxEmployeeCapacity column.
        /// IsMaxEmployeeCapacityExhausted compares against this value.
        /// </summary>
        public int GetMaxEmployeeCapacity()
        {
            string StrSQL = "select MaxEmployeeCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        /// <summary>
        /// Whether the active employees already fill the employee capacity, so that no employee
        /// may be added. The capacity and the count are kept on the session user, whose values the
        /// refusal message shows.
        /// </summary>
        public bool IsMaxEmployeeCapacityExhausted()
        {
            // The capacity is read first and then the active count from GetActiveEmployeeCount;
            // both values are kept for the session and the comparison.
            int MaxEmployeeCapacity = GetMaxEmployeeCapacity();
            int ActivEmployeecount = GetActiveEmployeeCount();
            // Without a session user the two values are only compared and not stored.
            if (objSessionSystemUser != null)
            {
                objSessionSystemUser.MaxEmployeeCapacity = MaxEmployeeCapacity;
                objSessionSystemUser.ActivEmployeecount = ActivEmployeecount;
            }
            // Reaching the capacity counts as exhausted. With a capacity of 50, a count of 50
            // gives true and a count of 49 gives false. When MaxEmployeeCapacity is 0, the limit
            // used is 32000.
            return ActivEmployeecount >= MaxEmployeeCapacity;
        }
        public int GetMaxESSEmployeeCapacity()
        {
            // This getter reads the ESSEmployeeCount column, not a Max... column, but applies the
            // same zero-to-32000 replacement.
            string StrSQL = "select ESSEmployeeCount from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public int GetMaxPayrollEmployeeCapacity()
        {
            string StrSQL = "select MaxPayrollEmployeeCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public int GetMaxGPSMobilePunchEmpCapacity()
        {
            string StrSQL = "select MaxGPSMobilePunchEmpCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public int GetMaxSalesForceEmployeeCapacity()
        {
            string StrSQL = "select MaxSalesForceEmployeeCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public int GetMaxGeoTrackEmployeeCapacity()
        {
            string StrSQL = "select MaxGeoTrackEmployeeCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public int GetMaxEmployeeMonitoringCapacity()
        {
            string StrSQL = "select MaxEmployeeMonitoringCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public int GetMaxDeviceCapacity()
        {
            string StrSQL = "select MaxDeviceCapacity from MasterSettings";
            int i = eTime_ExecuteScalarInt(StrSQL, "");
            if (i == 0)
            {
                i = 32000;
            }
            return i;
        }
        public DateTime GetCloudAccountExpiredOn()
        {
            string StrSQL = "select CloudAccountExpiredOn from MasterSettings";
            // Returns whatever eTime_ExecuteScalarDateTime yields for the column, without a
            // fallback value.
            DateTime cloudAccountExpiredOn = eTime_ExecuteScalarDateTime(StrSQL, "");
            return cloudAccountExpiredOn;
        }
        public string GetExpiryDate()
        {
            string StrSQL = "select EDDetails from MasterSettings"; string ExpiryDate = eTime_ExecuteScalarStr(StrSQL, "");
            // Only a non-blank stored value is passed to CommonFunction.Decrypt. A null, empty or
            // whitespace value is returned as read.
            if (!string.IsNullOrWhiteSpace(ExpiryDate))
            {
                ExpiryDate = CommonFunction.Decrypt(ExpiryDate);
            }
            return ExpiryDate;
        }
        #endregion
        #region Other Methods
        /// <summary>
        /// Sends four SELECT statements as one batch, in this order. First comes the count of
        /// working active employees with EmployeeId above 0. Next come seven capacity columns from
        /// MasterSettings. Third is the count of those employees with at least one of the six
        /// feature flags set. Last is MaxDeviceCapacity. AccountName is passed straight to the
        /// data-table helper.
        /// </summary>
        public async System.Threading.Tasks.Task<DataTable> GetAllEmployeeAndCapacityDetailsAsync(string AccountName)
        {
            string StrSQL = "select count(*) as TotalEmployee from Employees  where Employees.EmployeeId>0 and RecordStatus=1 and Status='Working'" ;
            StrSQL += " select MaxEmployeeCapacity,MaxPayrollEmployeeCapacity,MaxGPSMobilePunchEmpCapacity,MaxFacePunchEmployeeCapacity ,MaxSalesForceEmployeeCapacity,MaxGeoTrackEmployeeCapacity,MaxEmployeeMonitoringCapacity  from MasterSettings";
            // The left joins add no condition to the WHERE clause, so the count is decided by the
            // Employees columns alone.
            StrSQL += " select COUNT(Employees.EmployeeId)  from Employees   left join Devices on Devices.deviceID = Employees.deviceId " +
                        " left join DeviceGroups on DeviceGroups.GroupId = Employees.GroupId  left join DeviceGroups DeviceGroups1 on DeviceGroups1.GroupId = Devices.GroupId where Employees.EmployeeId>0 and RecordStatus=1 and Status='Working' and (Employees.IsEnablePayRoll = 1  or Employees.IsGPSMobilePunch = 1 or Employees.IsEnableFacePunch = 1 or Employees.IsEnableSalesForce = 1 or Employees.IsEnableAutoLocationFetch=1 or Employees.IsEnableEmployeeMonitoring=1) ";
            StrSQL += " select MaxDeviceCapacity from  MASTERSETTINGS ";

            DataTable dt= await eTime_ReturnDataTableAsync(StrSQL, AccountName);
            return dt;

        }
        /// <summary>
        /// Rebuilds, for one employee, the current attendance year's balances of every auto-credit,
        /// non-earned leave type that applies to the employee's gender. For each matching type it
        /// deletes the year's balance, auto-allot history and credit history rows, then asks
        /// EmployeeLeaveEntryDAL to credit and re-apply manual assignments. ChangedItem narrows
        /// which types are rebuilt.
        /// </summary>
        public void UpdateEmployeeLeaveSummary(string CategoryId,string EmployeeId,string Gender,DateTime NewDOJ,DateTime NewDOC,DateTime NewLeaveDate,string ChangedItem)
        {
            DataTable dt = new DataTable();
            eTime_FillDataTable(DatabaseGlobal.vw_LeaveAllotmentByCategory, "", dt, "");
            // Single quotes in Gender are doubled before the text is concatenated. A null Gender
            // becomes an empty string, so only types marked 'All' match.
            string StrSQL = "Select * from LeaveTypes where (Gender='All' or Gender='" + (Gender ?? "").Replace("'", "''") + "') and RecordStatus=1";
            using (DataTable dt2 = eTime_ReturnDataTable(StrSQL, ""))
            {
                foreach (DataRow dr in dt2.Rows)
                {
                    DateTime DateLeaveBalanceAllotOn = DateTime.MinValue;
                    // A DBNull flag is read as false, so a leave type with no value in
                    // IsEarnedLeave or IsAutoCredit_Leave is treated as not earned and not
                    // auto-credited.
                    bool IsEarnedLeave = (dr["IsEarnedLeave"] != DBNull.Value && Convert.ToBoolean(dr["IsEarnedLeave"]));
                    bool IsAutoCredit_Leave = (dr["IsAutoCredit_Leave"] != DBNull.Value && Convert.ToBoolean(dr["IsAutoCredit_Leave"]));



                    // Earned leave types and types without auto-credit are skipped entirely:
                    // nothing is deleted or re-credited for them.
                    if (!IsEarnedLeave)
                    {
                        if (IsAutoCredit_Leave)
                        {

                            // A blank ChangedItem lets every type through. "LeaveDate", "DOJ" and
                            // "DOC" let through only types whose AllotFrom is LeaveDate,
                            // JoiningDate or ConfirmationDate respectively. Any other ChangedItem
                            // value lets every type through. Trace: with ChangedItem "DOJ" and
                            // AllotFrom "LeaveDate", the first clause holds because ChangedItem is
                            // not "LeaveDate". The second clause fails because ChangedItem is
                            // "DOJ" and AllotFrom is not "JoiningDate", so the type is skipped.
                            if ( (string.IsNullOrWhiteSpace(ChangedItem) || (ChangedItem != "LeaveDate" || dr["AllotFrom"].ToString() == "LeaveDate")) &&
                                (string.IsNullOrWhiteSpace(ChangedItem) || (ChangedItem != "DOJ" || dr["AllotFrom"].ToString() == "JoiningDate")) &&
                                (string.IsNullOrWhiteSpace(ChangedItem) || (ChangedItem != "DOC" || dr["AllotFrom"].ToString() == "ConfirmationDate")))
                            {

                                if (dr["AllotFrom"].ToString() == "LeaveDate")
                                {
                                    DateLeaveBalanceAllotOn = NewLeaveDate;
                                }
                                else if (dr["AllotFrom"].ToString() == "JoiningDate")
                                {
                                    DateLeaveBalanceAllotOn = NewDOJ;
                                }
                                else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                                {
                                    DateLeaveBalanceAllotOn = NewDOC;
                                }
                                if (DateLeaveBalanceAllotOn < Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-01"))
                                {
                                    if (dr["AllotFrom"].ToString() == "JoiningDate")
                                    {
                                        DateLeaveBalanceAllotOn = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + NewDOJ.ToString("dd"));
                                    }
                                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                                    {
                                        DateLeaveBalanceAllotOn = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + NewDOC.ToString("dd"));
                                    }
                                }
                                if (dr["AllotmentType"].ToString() == "Monthly")
                                {
                                    DateLeaveBalanceAllotOn = DateLeaveBalanceAllotOn.AddMonths(-1);
                                }
                                else if (dr["AllotmentType"].ToString() == "Quarterly")
                                {
                                    DateLeaveBalanceAllotOn = DateLeaveBalanceAllotOn.AddMonths(-3);
                                }
                                else if (dr["AllotmentType"].ToString() == "Half Yearly")
                                {
                                    DateLeaveBalanceAllotOn = DateLeaveBalanceAllotOn.AddMonths(-6);
                                }
                                else if (dr["AllotmentType"].ToString() == "Yearly")
                                {
                                    DateLeaveBalanceAllotOn = DateLeaveBalanceAllotOn.AddMonths(-12);
                                }
                                SettingsDAL objSettings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                                // AttendanceYearStartOn is read from MasterSettings through
                                // SettingsDAL and must convert to a DateTime. Only its month is
                                // used.
                                DateTime AttendanceYearStartFrom = Convert.ToDateTime(objSettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", ""));
                                int AttenYear = DateTime.Now.Year;
                                // When the attendance year starts after January and the current
                                // month comes before the start month, the current attendance year
                                // is the one that began last calendar year. For example, with a
                                // start in April and today in February, AttenYear is the previous
                                // calendar year. With a January start, AttenYear is always the
                                // current calendar year.
                                if (AttendanceYearStartFrom.Month != 1)
                                {
                                    if (DateTime.Now.Month < AttendanceYearStartFrom.Month)
                                    {
                                        AttenYear = DateTime.Now.Year - 1;
                                    }
                                }
                                // The three deletes run before the credit calls, so the calls that
                                // follow work on a year with no balance, auto-allot history or
                                // credit history rows for this employee and leave type. EmployeeId
                                // must parse as an integer, or SqlIdValue throws before any delete
                                // runs.
                                StrSQL = "Delete from EmployeesLeavesBalance where EmployeeId=" + SqlIdValue(EmployeeId) + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and LeaveYear=" + AttenYear.ToString();
                                eTime_ExecuteNonQuery(StrSQL, "");
                                StrSQL = "Delete from   EmpAutoLeaveAllotHistory where EmployeeId=" + SqlIdValue(EmployeeId) + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and LeaveAutoAllotYear=" + AttenYear.ToString();
                                eTime_ExecuteNonQuery(StrSQL, "");
                                // Only credit-history rows dated from the start of AttenYear and
                                // tagged with that allot year are removed. Earlier years' credits
                                // stay.
                                StrSQL = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and CreditedDate>=#" + AttenYear.ToString() + "-01-01# and EmployeeId=" + SqlIdValue(EmployeeId) + " and LeaveAllotYear=" + AttenYear.ToString();
                                eTime_ExecuteNonQuery(StrSQL, "");
                      
                                EmployeeLeaveEntryDAL objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser); 
                                // EmployeeId is converted with Convert.ToInt32 and the leave type
                                // id with Convert.ToInt16 before crediting. The manual-assignment
                                // update then runs for the same type and AttenYear.
                                objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalance(Convert.ToInt16(dr["LeaveTypeId"]), Convert.ToInt32(EmployeeId), "",false);
                                objEmployeeLeaveEntryManagement.UpdateManualEmployeeLeaveAssignment(EmployeeId, dr["LeaveTypeId"].ToString(), AttenYear,true);
                            }
                            
                        }
                    }
                }
                dt2.Dispose();
            }
        } 
       
        /// <summary>
        /// Writes a log entry naming the updated column and employee, then runs the given
        /// statement. The text must look like "Update Employees set &lt;Column&gt;=&lt;value&gt;
        /// ... EmployeeId=&lt;id&gt;".
        /// </summary>
        public void UpdateEmployeeDropDownValues(string  StrSQL)
        {
            // The column name is the text between "Update Employees set " and the first '='. For
            // example, "Update Employees set GradeId=3 where EmployeeId=15" gives "GradeId".
            string  LogOn = StrSQL.Replace("Update Employees set ", "").Split('=')[0].ToString();
            // The employee id is whatever follows the first "EmployeeId", with every '=' removed
            // and the result trimmed; the example above gives "15". Text without "EmployeeId" has
            // no element at index 1, so an exception is thrown before the log entry is written or
            // the statement runs.
            string EmployeeId = StrSQL.Split(new string[] { "EmployeeId" }, StringSplitOptions.None)[1].Replace("=", "").Trim();
            objLoggingManagement.InserLog("Update Employee - "+ LogOn, EmployeeId, "0", "");
            eTime_ExecuteNonQuery(StrSQL, "");
        }
        #endregion
        #region Reporting Manager
        /// <summary>
        /// Parses the id as a 64-bit integer with the invariant culture and returns its canonical
        /// digits. Surrounding whitespace and a leading sign are accepted, so " +007 " becomes "7".
        /// Null, non-numeric or out-of-range text throws, which stops the caller before its SQL is
        /// run.
        /// </summary>
        private static string SqlIdValue(string value)
        {
            return long.Parse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public string GetEmployeeReportingManagerLevel(string EmployeeId, string ReportingManagerId)
        {
            // Returns the ManagerLevel text of the employee-to-manager link row, for example
            // "Primary" or "Secondary".
            string StrSQL = "Select  ManagerLevel from EmployeeReportingManagers where EmployeeId="+ SqlIdValue(EmployeeId) + " and ReportingManagerId="+ SqlIdValue(ReportingManagerId);
            return eTime_ExecuteScalarStr(StrSQL, "");
        }
        /// <summary>
        /// Returns four flags for whether ReportingManagerId may approve for EmployeeId. The first
        /// two say whether the link row is Primary or Secondary. The last two say whether the
        /// manager is the company head of the employee's company or the department head of the
        /// employee's department.
        /// </summary>
        public Tuple<bool, bool, bool, bool> GetEmployeeManagerLevel_MultiApprover(string EmployeeId, string ReportingManagerId)
        {
            bool IsReportingTo = false;
            bool IsReportingTo_Second = false;
            bool IsReportingTo_Company = false;
            bool IsReportingTo_Department = false;

            string StrSQL = "Select  ManagerLevel from EmployeeReportingManagers where EmployeeId=" + SqlIdValue(EmployeeId) + " and ReportingManagerId=" + SqlIdValue(ReportingManagerId);
            string ManagerLevel = eTime_ExecuteScalarStr(StrSQL, "");
            // The level comparisons are exact and case-sensitive. Any other level text, or no link
            // row at all, leaves both of the first two flags false.
            if (ManagerLevel == "Primary")
            {
                IsReportingTo = true;

            }
            if (ManagerLevel == "Secondary")
            {
                IsReportingTo_Second = true;

            }
            // The employee's company and department ids are read separately and then used to check
            // the manager's head flags within that same company and department. A manager who is
            // head of a different company therefore yields false.
            StrSQL = "select companyid from employees where employeeid=" + SqlIdValue(EmployeeId);
            int CompanyId = eTime_ExecuteScalarInt(StrSQL, "");
            StrSQL = "select Departmentid from employees where employeeid=" + SqlIdValue(EmployeeId);
            int DepartmentId = eTime_ExecuteScalarInt(StrSQL, "");
            StrSQL = string.Format("select IsCompnayHead from employees where employeeid={0} and companyid={1}", SqlIdValue(ReportingManagerId), CompanyId);
            IsReportingTo_Company = eTime_ExecuteScalarbool(StrSQL, "");
            StrSQL = string.Format("select IsDepartmentHead from employees where employeeid={0} and Departmentid={1}", SqlIdValue(ReportingManagerId), DepartmentId);
            IsReportingTo_Department = eTime_ExecuteScalarbool(StrSQL, "");
            return Tuple.Create(IsReportingTo, IsReportingTo_Second, IsReportingTo_Company, IsReportingTo_Department);
        }

        public void UpdateEmployeeReportingManager(string EmployeeId, string ReportingManagerId, bool IsLogging, string UserId, string ManagerLevel)
        {
            // The existence check matches on all four columns. The same employee and manager pair
            // with a different ManagerLevel or UserId is not a duplicate and gets its own row.
            string StrSQL = "select 1 from EmployeeReportingManagers where EmployeeId="+SqlIdValue(EmployeeId)+" and ReportingManagerId="+SqlIdValue(ReportingManagerId)+" and UserId='"+(UserId ?? "").Replace("'", "''")+"' and ManagerLevel='"+ (ManagerLevel ?? "").Replace("'", "''") + "'";
            if (!eTime_ExecuteScalarbool(StrSQL, ""))//Avoid Duplicate in DB
            {
                StrSQL = "Insert into EmployeeReportingManagers(EmployeeId,ReportingManagerId,UserId,ManagerLevel) values(" + SqlIdValue(EmployeeId) + "," + SqlIdValue(ReportingManagerId) + ",'" + (UserId ?? "").Replace("'", "''") + "','" + (ManagerLevel ?? "").Replace("'", "''") + "')";
                eTime_ExecuteNonQuery(StrSQL, "");
                // A log entry is written only when a row was actually inserted and IsLogging is
                // set.
                if (IsLogging)
                {
                    objLoggingManagement.InserLog(" ReportingManager Updated for EmployeeId -" + EmployeeId + " To ManagerId - " + ReportingManagerId, EmployeeId, "0", "");
                }
            }
        }
        public void DeleteEmployeeReportingManager(string EmployeeId, string ReportingManagerId,  string ManagerLevel)
        {
            string StrSQL = "Delete from EmployeeReportingManagers where EmployeeId=" + SqlIdValue(EmployeeId) + " and ReportingManagerId=" + SqlIdValue(ReportingManagerId);
            // With a blank ManagerLevel the delete removes every level of this employee and
            // manager pair. Otherwise only the named level is removed.
            if (!string.IsNullOrWhiteSpace(ManagerLevel))
            {
                StrSQL += " and ManagerLevel = '" + ManagerLevel.Replace("'", "''") + "'";
            }
            eTime_ExecuteNonQuery(StrSQL, "");
            //Delete Review of the Employee by the Manager
            try
            {
                // Performance reviews by this manager for this employee are removed only while
                // LastUpdatedon is null. An exception from this delete is swallowed, so the log
                // entry below is still written.
                StrSQL = "Delete from Perform_EmployeesPerformReview where LastUpdatedon is null and EmployeeId= " + SqlIdValue(EmployeeId) + " and ManagerId=" + SqlIdValue(ReportingManagerId);
                eTime_ExecuteNonQuery(StrSQL, "");
            }
            catch { }
            // The log entry is written even when no link row matched the delete.
            objLoggingManagement.InserLog(" ReportingManager Deleted for EmployeeId -" + EmployeeId + " To ManagerId - " + ReportingManagerId + "And ManagerLevel -" + ManagerLevel, EmployeeId, "0", "");
        }
        /// <summary>
        /// Same link delete as DeleteEmployeeReportingManager, but the review delete here is not
        /// guarded. If it throws, the exception reaches the caller and no log entry is written.
        /// </summary>
        public void DeleteReportingEmployee(string EmployeeId, string ReportingManagerId, string ManagerLevel)
        {
            string StrSQL = "Delete from EmployeeReportingManagers where EmployeeId=" + SqlIdValue(EmployeeId) + " and ReportingManagerId=" + SqlIdValue(ReportingManagerId);
            if (!string.IsNullOrWhiteSpace(ManagerLevel))
            {
                StrSQL += " and ManagerLevel = '" + ManagerLevel.Replace("'", "''") + "'";
            }
            eTime_ExecuteNonQuery(StrSQL, "");
            StrSQL = "Delete from Perform_EmployeesPerformReview where LastUpdatedon is null and EmployeeId=" + SqlIdValue(EmployeeId) + " and ManagerId=" + SqlIdValue(ReportingManagerId);
            eTime_ExecuteNonQuery(StrSQL, "");
            objLoggingManagement.InserLog(" ReportingManager Deleted for EmployeeId -" + EmployeeId + " To ManagerId - " + ReportingManagerId , EmployeeId, "0", "");
        }
        public void DeleteSupervisorManager(string EmployeeId)
        {
            // Removes every reporting-manager link of the employee, at every level, and logs the
            // removal. Pending reviews are not touched.
            string StrSQL = "Delete from EmployeeReportingManagers where EmployeeId=" + SqlIdValue(EmployeeId);
            eTime_ExecuteNonQuery(StrSQL, "");
            objLoggingManagement.InserLog(" ReportingManager Deleted for EmployeeId -" + EmployeeId, EmployeeId, "0", "");
        }
        public string GetEmployeeReportingManager(string EmployeeId)
        {
            try
            {
                string StrSQL = "select ReportTo from Employees where EmployeeId=" + SqlIdValue(EmployeeId);
                // Reads the ReportTo column from Employees, not from EmployeeReportingManagers.
                // Any exception, including a non-numeric id rejected by SqlIdValue, returns an
                // empty string.
                return eTime_ExecuteScalar(StrSQL, "").ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        public string GetEmployeeReportingManager2(string EmployeeId)
        {
            try
            {
                string StrSQL = "select ReportingManagerId from EmployeeReportingManagers where EmployeeId=" + SqlIdValue(EmployeeId);
                // The query has no ORDER BY, so when the employee has several manager rows, which
                // one is returned is not fixed. Any exception returns an empty string.
                return eTime_ExecuteScalar(StrSQL, "").ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        public Tuple<string, string> GetEmployeeReportingManagerIds(string EmployeeId)
        {
            try
            {
                DataTable dt = new DataTable();
                string StrSQL = "select ReportingManagerId,UserId from EmployeeReportingManagers where EmployeeId=" + SqlIdValue(EmployeeId);
                eTime_FillDataTable(StrSQL, "", dt, "");
                // With no link row, Rows[0] throws, and the catch returns a pair of empty strings.
                // With several rows, only the first one read is used.
                DataRow dr = dt.Rows[0];
                string ReportingManagerId = dr["ReportingManagerId"].ToString();
                string UserId= dr["UserId"].ToString();
                return Tuple.Create(ReportingManagerId,UserId);
            }
            catch (Exception)
            {
                return Tuple.Create("","");
            }
        }

        /// <summary>
        /// Retrieves a list of employees who report to the specified manager.
        /// </summary>
        /// <param name="ManagerId">The ID of the manager.</param>
        /// <param name="AccountName">The name of the account.</param>
        /// <returns>A string containing the list of employees who report to the specified manager, separated by commas.</returns>
        public string GetReportingEmployeesByManagerId(string ManagerId, string AccountName = "")
        {
            string EmployeeIds = "";
            DataTable dt = new DataTable();
            // Only working, active employees are listed. The inner join drops link rows whose
            // employee no longer exists in Employees.
            string StrSQL = "select EmployeeReportingManagers.EmployeeId,EmployeeReportingManagers.ReportingManagerId from EmployeeReportingManagers INNER JOIN  Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId where ReportingManagerId=" + SqlIdValue(ManagerId)+" and Status='Working' and RecordStatus=1";
            eTime_FillDataTable(StrSQL, "", dt, AccountName);
            foreach (DataRow dr in dt.Rows)
            {
                // Each id is followed by a comma, so the result keeps a trailing comma, for
                // example "12,15,". With no reporting employees the result is an empty string.
                EmployeeIds += dr["EmployeeId"].ToString() + ",";
            }
            return EmployeeIds;
        }

        public string GetReportingManagersByEmployeeId(string EmployeeId, string AccountName = "")
        {
            // Aggregates, into one comma-separated string, the emails of the employee's reporting
            // managers that are working, active and have a non-empty email.
            string StrSQL = @"select STRING_AGG ( ISNULL(email,''), ',') AS ReportingManagersEmails from Employees "
            + @"where email is not null and email<>'' and  Status='Working' and RecordStatus=1 and  EmployeeId in (select ReportingManagerId from EmployeeReportingManagers " 
            + @" where EmployeeId=" + SqlIdValue(EmployeeId) + ")";
            return eTime_ExecuteScalarStr(StrSQL, AccountName);
        }
       /// <summary>
       /// Retrieves a list of reporting managers based on the provided employee ID.
       /// </summary>
       /// <param name="EmployeeId">The ID of the employee.</param>
       /// <returns>A list of ManagerDetails objects representing the reporting managers.</returns>
        public List<ManagerDetails> LoadReportingManagerByEmployeeId(int EmployeeId)
        {
            List<ManagerDetails> ObjLst = new List<ManagerDetails>();
            string StrSQL = string.Empty;
            // DISTINCT collapses duplicate link rows, such as the same manager linked at two
            // levels, into one entry per manager.
            StrSQL = " SELECT distinct EmployeeReportingManagers.EmployeeId, EmployeeReportingManagers.ReportingManagerId, Employees.EmployeeName, Employees.Email, Employees.EmployeeCode FROM EmployeeReportingManagers " +
                     "INNER JOIN Employees ON EmployeeReportingManagers.ReportingManagerId = Employees.EmployeeId " +
                     " where EmployeeReportingManagers.EmployeeId=" + EmployeeId.ToString() + "   and Employees.RecordStatus=1 and Status='Working'";
            DataTable dt = eTime_ReturnDataTable(StrSQL, "");
            foreach (DataRow dr in dt.Rows)
            {
                // A null email becomes an empty string so that every ManagerDetails carries a
                // non-null Email.
                string ReportingManagerEmail = dr["Email"] == DBNull.Value ? "" : dr["Email"].ToString();
                ObjLst.Add(new ManagerDetails()
                {
                    EmployeeId = Convert.ToInt16(dr["ReportingManagerId"]),
                    EmployeeName = Convert.ToString(dr["EmployeeName"]),
                    EmployeeCode = Convert.ToString(dr["EmployeeCode"]),
                    Email = ReportingManagerEmail
                });
            }
            dt.Dispose();
            return ObjLst;
        }

        public string GetReportingEmployeesByManagerId_EmployeeCodeInDevice(string ManagerId, string AccountName = "")
        {
            string EmployeeIds = "";
            DataTable dt = new DataTable();
            string StrSQL = "select EmployeeReportingManagers.EmployeeId,EmployeeReportingManagers.ReportingManagerId,EmployeeCodeInDevice from EmployeeReportingManagers INNER JOIN  Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId where ReportingManagerId=" + SqlIdValue(ManagerId)+" and Status='Working' and RecordStatus=1";
            eTime_FillDataTable(StrSQL, "", dt, AccountName);
            foreach (DataRow dr in dt.Rows)
            {
                // Each device code is wrapped in single quotes and followed by a comma, for
                // example "'101','205',". With no reporting employees the result is an empty
                // string.
                EmployeeIds += "'" + dr["EmployeeCodeInDevice"].ToString() + "',";
            }
            return EmployeeIds;
        }
        #endregion
        #region Import
        /// <summary>
        /// Reads the file as comma-separated text, one employee per line, with fields at fixed
        /// positions. The first eleven fields are required and the rest are optional. Each row is
        /// checked against the company, department and location names allowed for this user, turned
        /// into a Hashtable and passed to ImportEmployee. Returns a summary with the success count
        /// and any collected row errors.
        /// </summary>
        public string ImportEmployeeDetailsFromExcel(string path, string LoginName)
        {
            Tuple<string, string, string> CLS = GetAvailableClassifiedMaster();
            string ValidCompanyIds = CLS.Item1;
            string ValidLocationIds = CLS.Item2;
            string ValidDepartmentIds = CLS.Item3;

            // Each allowed list is wrapped in commas so that the later substring test only matches
            // whole entries. For example, "Acme,Beta" becomes ",Acme,Beta,"; "beta" then matches
            // ",beta," case-insensitively, but "bet" does not. An empty list means no restriction
            // on that field.
            if (!String.IsNullOrWhiteSpace(ValidCompanyIds))
            {
                ValidCompanyIds = "," + ValidCompanyIds + ",";
            }
            if (!String.IsNullOrWhiteSpace(ValidLocationIds))
            {
                ValidLocationIds = "," + ValidLocationIds + ",";
            }
            if (!String.IsNullOrWhiteSpace(ValidDepartmentIds))
            {
                ValidDepartmentIds = "," + ValidDepartmentIds + ",";
            }
            string Content = File.ReadAllText(path);
            // Splitting on '\n' leaves any '\r' at the end of the last field of a line. The
            // trimmed fields lose it.
            string[] Lines = Content.Split('\n');
            int Last = 0;
            StringBuilder sbError = new StringBuilder();
            foreach (string dLine in Lines)
            {
                // Any line containing "EmployeeCode," is treated as a header and skipped, as are
                // blank lines.
                if (!dLine.Contains("EmployeeCode,") && dLine.Trim() != "")
                {
                    string[] dData = dLine.Split(',');
                    // Rows with fewer than eleven fields are dropped without an error entry and
                    // are not counted.
                    if (dData.Length > 10)
                    {
                        Hashtable data = new Hashtable();
                        string CompanyName = dData[3].Replace("'", "").Trim();
                        // A refused row adds one error line naming the field and the employee
                        // code, and is not imported. The company is checked first, then the
                        // department, then the location.
                        if (!String.IsNullOrWhiteSpace(ValidCompanyIds) && !ValidCompanyIds.ToLower().Contains("," + CompanyName.ToLower() + ","))
                        {
                            sbError.AppendLine("No Permission for Company " + CompanyName + " for EmployeeCode-" + dData[0].ToString().Trim());
                            continue;
                        }
                        string DepartmentName= dData[4].Replace("'", "").Trim();
                        if (!String.IsNullOrWhiteSpace(ValidDepartmentIds) && !ValidDepartmentIds.ToLower().Contains("," + DepartmentName.ToLower() + ","))
                        {
                            sbError.AppendLine("No Permission for Department " + DepartmentName + " for EmployeeCode-" + dData[0].ToString().Trim());
                            continue;
                        }
                        string LocationName = dData[5].Replace("'", "").Trim();
                        if (!String.IsNullOrWhiteSpace(ValidLocationIds) && !ValidLocationIds.ToLower().Contains("," + LocationName.ToLower() + ","))
                        {
                            sbError.AppendLine("No Permission for Location " + LocationName + " for EmployeeCode-" + dData[0].ToString().Trim());
                            continue;
                        }
                        string Category = dData[9].Replace("'", "").Trim();

                        // Positions 0 to 10 are code, name, device code, company, department,
                        // location, designation, grade, team, category and employment type. Single
                        // quotes are stripped from most of these values. A blank company,
                        // department or category becomes "Default".
                        data.Add("EmployeeCode", dData[0].Trim());
                        data.Add("EmployeeName", dData[1].Replace("'", "").Trim());
                        data.Add("EmployeeCodeInDevice", dData[2].Replace("'", "").Trim());
                        data.Add("Company", string.IsNullOrEmpty(CompanyName) ? "Default" : CompanyName);
                        data.Add("Department", string.IsNullOrEmpty(DepartmentName) ? "Default" : DepartmentName);
                        data.Add("Location",  LocationName);
                        data.Add("Designation",dData[6].Replace("'", ""));
                        data.Add("Grade",  dData[7].Replace("'", ""));
                        data.Add("Team", dData[8].Replace("'", ""));
                        data.Add("Category", string.IsNullOrEmpty(Category) ? "Default" : Category);
                        data.Add("EmployementType", dData[10].Replace("'", ""));

                        string _Gender = "";
                        // A gender of "M" or "F", in either case, is expanded to Male or Female.
                        // Any other text, including an empty one, is passed on as read.
                        string TempGen = dData.Length > 11 ? dData[11].Replace("'", "") : ""; ;
                        if (TempGen.ToUpper().Equals("M"))
                            _Gender = "Male";
                        else if (TempGen.ToUpper().Equals("F"))
                            _Gender = "Female";
                        else
                            _Gender = TempGen;
                        data.Add("Gender", _Gender);

                        try
                        {
                            // A missing or unparsable date at positions 12 to 14 is replaced by a
                            // fixed early fallback date string, so every row carries DOJ, DOC and
                            // DOB keys.
                            data.Add("DOJ", CommonFunction.StrToDateTime(dData[12]));
                        }
                        catch (Exception)
                        {
                            data.Add("DOJ", "1900-01-01");
                        }

                        try
                        {
                            data.Add("DOC", CommonFunction.StrToDateTime(dData[13]));
                        }
                        catch (Exception)
                        {
                            data.Add("DOC", "1900-01-01");
                        }

                        try
                        {
                            data.Add("DOB", CommonFunction.StrToDateTime(dData[14]));
                        }
                        catch (Exception)
                        {
                            data.Add("DOB", "1900-01-01");
                        }
                        try
                        {
                            // Each optional field from position 15 on sits in its own try block. A
                            // row that ends early raises an index exception, and the catch stores
                            // a default value instead, so ImportEmployee always receives every
                            // key.
                            data.Add("CardNumber", dData[15].Replace("'", "").Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("CardNumber", "");
                        }
                        try
                        {
                            data.Add("UIDNo", dData[16].Replace("'", "").Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("UIDNo", "");
                        }
                        try
                        {
                            data.Add("PANNo", dData[17].Replace("'", "").Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("PANNo", "");
                        }
                        try
                        {
                            data.Add("VoterIdNo", dData[18].Replace("'", "").Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("VoterIdNo", "");
                        }
                        try
                        {
                            // A missing or blank status defaults to "Working".
                            if (string.IsNullOrWhiteSpace(dData[19].Trim()))
                                data.Add("Status", "Working");
                            else
                                data.Add("Status", dData[19].Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("Status", "Working");
                        }
                        try
                        {
                            // A blank or missing relieving date, or one that fails to parse,
                            // becomes a fixed far-future fallback date string.
                            if (string.IsNullOrWhiteSpace(dData[20].ToString()))
                            {
                                data.Add("DOR", "3000-01-01");
                            }
                            else
                            {
                                data.Add("DOR", CommonFunction.StrToDateTime(dData[20]));
                            }
                        }
                        catch (Exception)
                        {
                            data.Add("DOR", "3000-01-01");
                        }
                        try
                        {
                            data.Add("HolidayGroupCode", dData[21].Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("HolidayGroupCode", "");
                        }
                        try
                        {
                            data.Add("ShiftGroupCode", dData[22].Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("ShiftGroupCode", "");
                        }
                        try
                        {
                            data.Add("ReportingManagerList", dData[23].Trim());
                        }
                        catch (Exception)
                        {
                            data.Add("ReportingManagerList", "");
                        }
                        data.Add("LastModifiedBy", LoginName);
                        data.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        // Each row is imported through a new EmployeeDAL built from the same
                        // tenant context and session user.
                        EmployeeDAL objDAl = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        string Result =  objDAl.ImportEmployee(data,"",false);
                        // A non-empty result from ImportEmployee is taken as that row's error
                        // text. Only rows that return an empty result are counted as imported.
                        if (!string.IsNullOrWhiteSpace(Result))
                        {
                            sbError.AppendLine(Result);
                        }
                        else
                        {
                            Last++;
                        }
                    }
                }
            }
            // Line breaks added by AppendLine are replaced with "<br />" so that the error list
            // shows one entry per line in HTML.
            string errmsg = sbError.ToString().Replace("\r\n", "<br />");
            if (!string.IsNullOrWhiteSpace(errmsg))
            {
                return "Total " + Last.ToString() + " Records Imported Successfully and below error occured for other entries <br /> - " + errmsg;
            }
            else
                return "Total " + Last.ToString() + " Employees Imported Successfully.";
        }
        #endregion
    }
}
