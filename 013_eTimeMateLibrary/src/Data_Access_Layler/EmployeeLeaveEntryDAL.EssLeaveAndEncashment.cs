/*
 * Reads and writes employee leave data: manual credits and their balance adjustments, override
 * balances, lists of applied leave for approvers, comp-off request flags, earned-leave crediting
 * from attendance over locked payroll months, leave-day counts per calendar or leave year, carry
 * forward, and encashment requests. The methods before the ESS region build their SQL by joining
 * values into the text, some with '#' around dates, while the later regions pass values as named
 * parameters through the _Parameterize helpers. Several operations are two separate statements,
 * such as a delete or approval followed by a balance change, and the second runs only after the
 * first returns. Settings such as IsSingleAttTable, LeaveCreditDay and AttendanceYearStartOn are
 * read through a new SettingsDAL on each call, and they decide which attendance tables are summed
 * and which month a leave year starts in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryDAL : DatabaseGlobal
    {
        /// <summary>
        /// Removes one override balance row by its id, which is passed through SqlId before it goes
        /// into the SQL text. Only OveEmpLeavesBalance is touched; no other balance table is
        /// changed here.
        /// </summary>
        public void DeleteoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            string SQLstr = "Delete from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + SqlId(OveEmpLeavesBalanceId);
            eTime_ExecuteNonQuery(SQLstr);
        }

        /// <summary>
        /// Returns a new OverrideEmpLeaveBalance in every case. When no row matches, the object
        /// keeps its default values instead of being null, so callers must look at its id to tell
        /// that nothing was found.
        /// </summary>
        public ClassObj.OverrideEmpLeaveBalance GetoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            string SQLstr = "Select * from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + SqlId(OveEmpLeavesBalanceId);
            DataTable dt = eTime_ReturnDataTable(SQLstr);
            ClassObj.OverrideEmpLeaveBalance objOverrideEmpLeaveBalance = new ClassObj.OverrideEmpLeaveBalance();
            if (dt.Rows.Count > 0)
            {
                DataRow dr=dt.Rows[0];
                // Convert.ToInt16 throws an OverflowException for ids above 32767.
                objOverrideEmpLeaveBalance.OveEmpLeavesBalanceId = Convert.ToInt16(dr["OveEmpLeavesBalanceId"]);
                objOverrideEmpLeaveBalance.LeaveBalance = dr["LeaveBalance"].ToString();
                objOverrideEmpLeaveBalance.CreditedCycle = dr["CreditedCycle"].ToString();
                objOverrideEmpLeaveBalance.EmployeeId = dr["EmployeeId"].ToString();
                objOverrideEmpLeaveBalance.LeaveTypeId = dr["LeaveTypeId"].ToString();
                objOverrideEmpLeaveBalance.Remarks = dr["Remarks"].ToString();
            }
            // The table is disposed before returning, whether or not a row was found.
            dt.Dispose();
        
            return objOverrideEmpLeaveBalance;
        }
  

        /// <summary>
        /// Deletes a manual entry and then takes the given Credited amount off the balance for the
        /// same type, employee and LeaveYear. Nothing is read back from the row, so the caller must
        /// pass the values the entry was created with. For example, a balance of 10 and Credited
        /// 2.5 leave 7.5.
        /// </summary>
        public void DeleteEmployeeLeaveManualEntry(int EmployeeLeaveManualEntryId, int LeaveTypeId, int EmployeeId, double Credited, int Year)
        {
            string SQLstr = string.Empty;

            SQLstr = "DELETE FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + EmployeeLeaveManualEntryId.ToString();
            eTime_ExecuteNonQuery(SQLstr);

            // The subtraction runs in SQL, as LeaveBalance=LeaveBalance-Credited, so the balance
            // row itself is changed and no value computed in memory is written. If no balance row
            // matches, nothing changes.
            SQLstr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Credited.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and LeaveYear=" + Year.ToString();
            eTime_ExecuteNonQuery(SQLstr);
        }

        /// <summary>
        /// This overload works out the amount to reverse from the stored entry itself, so its only
        /// input is the entry id.
        /// </summary>
        public void DeleteEmployeeLeaveManualEntry(string EmployeeLeaveManualEntryId)
        {
            string SQLstr = string.Empty;

            // The row is read before the delete, because its Credited, LeaveTypeId, EmployeeId and
            // LeaveManualYear are needed for the balance update and are gone once the row is
            // deleted.
            SQLstr = "Select * FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + SqlId(EmployeeLeaveManualEntryId);
            DataTable dt = eTime_ReturnDataTable(SQLstr);

            SQLstr = "DELETE FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + SqlId(EmployeeLeaveManualEntryId);
            eTime_ExecuteNonQuery(SQLstr);

            // When the id matched no row, the delete affects nothing and the balance stays as it
            // was.
            if (dt.Rows.Count > 0)
            {
                double Credited = Convert.ToDouble(dt.Rows[0]["Credited"]);
                int LeaveTypeId = Convert.ToInt32(dt.Rows[0]["LeaveTypeId"]);
                int EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                // The year of the manual entry, LeaveManualYear, is matched against LeaveYear in
                // the balance table.
                int Year = Convert.ToInt32(dt.Rows[0]["LeaveManualYear"]);

                SQLstr = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Credited.ToString() + " where LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and LeaveYear=" + Year.ToString();
                eTime_ExecuteNonQuery(SQLstr);
            }
        }

        /// <summary>
        /// Adds up every manual credit of the employee, type and year and passes the total to
        /// ImportEmployeeLeaveBalanceByEmployeeId. For example, entries of 1.5 and 2 pass 3.5.
        /// EmployeeId and LeaveTypeId are joined into the SQL text as given.
        /// </summary>
        public void UpdateManualEmployeeLeaveAssignment(string EmployeeId, string LeaveTypeId, int LeaveManualYear,bool IsUpdateLeaveManualentry=true)
        {
            string SQLstr = "select * from EmployeeLeaveManualEntry where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveManualYear=" + LeaveManualYear.ToString();
            DataTable dt = new DataTable();
            eTime_FillDataTable(SQLstr, "", dt);

            double Credited = 0;

            foreach (DataRow dr in dt.Rows)
            {
                
                Credited = Credited + Convert.ToDouble(dr["Credited"]);
            }

            // A total of zero or less skips the import altogether, so a year with no manual
            // entries leaves the balance untouched.
            if (Credited > 0)
            {
                EmployeeDAL objEmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                string EmployeeCode = objEmployeeManagement.GetEmployeeCodeByEmployeeId(EmployeeId);

                // The fifth argument is false here, while CarryForwardEmployeeLeaveBalance passes
                // true. IsUpdateLeaveManualentry is passed through unchanged.
                ImportEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId, Credited, LeaveManualYear.ToString(), false, IsUpdateLeaveManualentry);
            }
        }

        /// <summary>
        /// Chooses one of three fixed queries by EntityType. Each one joins an approver table to
        /// the employee, company and department, and joins Employees a second time as Employees_1
        /// to get the manager's code.
        /// </summary>
        public DataTable GetApproverDetails(string EntityType)
        {
            string SQLstr="";
            // The comparisons are exact and case-sensitive, so "leave" matches none of the
            // branches.
            if(EntityType=="Leave")
            {
                 SQLstr = "SELECT Employees.EmployeeName, Employees.EmployeeCode, LeaveTypes.LeaveTypeCode, Companies.CompanySName, Departments.DepartmentSName, EmployeeLeaveApprovers.FromDate, EmployeeLeaveApprovers.ToDate, EmployeeLeaveApprovers.IsApproved, EmployeeLeaveApprovers.LastModifiedDate, EmployeeLeaveApprovers.Remarks, Employees_1.EmployeeCode as ManagerCode FROM ((((EmployeeLeaveApprovers INNER JOIN Employees ON EmployeeLeaveApprovers.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveApprovers.LeaveTypeId = LeaveTypes.LeaveTypeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Employees AS Employees_1 ON EmployeeLeaveApprovers.ManagerId = Employees_1.EmployeeId";
            
            }
            if (EntityType == "OutDoor")
            {
                SQLstr = "SELECT Employees.EmployeeName, Employees.EmployeeCode, Employees.Location, Companies.CompanySName, Departments.DepartmentSName, Employees_1.EmployeeCode as ManagerCode, EmployeeODApprovers.FromDate, EmployeeODApprovers.ToDate, EmployeeODApprovers.BeginTime, EmployeeODApprovers.EndTime, EmployeeODApprovers.IsApproved, EmployeeODApprovers.LastModifiedDate, EmployeeODApprovers.Remarks FROM (((EmployeeODApprovers INNER JOIN Employees ON EmployeeODApprovers.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Employees AS Employees_1 ON EmployeeODApprovers.ManagerId = Employees_1.EmployeeId";

            }
            if (EntityType == "AttRegularize")
            {
                SQLstr = "SELECT Employees.EmployeeCode, Employees.EmployeeName, Departments.DepartmentSName, Companies.CompanySName, EmpAttRegularizeApprovers.LogDateTime, EmpAttRegularizeApprovers.Direction, EmpAttRegularizeApprovers.IsApproved, Employees_1.EmployeeCode as ManagerCode, EmpAttRegularizeApprovers.LastModifiedDate, EmpAttRegularizeApprovers.Remarks FROM (((EmpAttRegularizeApprovers INNER JOIN Employees ON EmpAttRegularizeApprovers.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Employees AS Employees_1 ON EmpAttRegularizeApprovers.ManagerId = Employees_1.EmployeeId";

            }

            // Any EntityType other than Leave, OutDoor or AttRegularize leaves SQLstr empty, and
            // that empty text is still passed to eTime_FillDataTable.
            DataTable dt = new DataTable();
            eTime_FillDataTable(SQLstr, "", dt);

            return dt;
        }

        /// <summary>
        /// Lists the leave of the given employees whose LeaveApplicationStatus is exactly
        /// 'Applied', together with their code and name.
        /// </summary>
        public DataTable GetEmployeeAppliedLeave(string EmployeeIds, string AccountName = "")
        {
            if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                // A trailing comma gets a "0" after it, so "5,7," becomes "5,7,0" and the list
                // handed to SqlIdList does not end with a separator.
                if (EmployeeIds.EndsWith(","))
                {
                    EmployeeIds = EmployeeIds + "0";
                }
            }
            DataTable dt = new DataTable();
            // A null EmployeeIds becomes "" before SqlIdList is called. AccountName is passed
            // through to the fill.
            string SQLstr = "Select EmployeeLeaveEntries.*,EmployeeCode,EmployeeName from EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId where Employees.EmployeeId in (" + SqlIdList(EmployeeIds ?? "") + ") and LeaveApplicationStatus='Applied'";
            eTime_FillDataTable(SQLstr, "", dt,AccountName);
            return dt;
        }
        /// <summary>
        /// Returns the applied or cancel-requested leave that starts between FromDate and ToDate,
        /// joined to the employee, leave type, company, department and location. TotalRows caps the
        /// rows through TOP; for example, 50 produces "select top 50".
        /// </summary>
        public DataTable GetEmployeeAppliedLeaveBwFromToDate(string EmployeeFilterExpression, string FromDate, string ToDate, string AccountName = "", int TotalRows = 0)
        {
            DataTable dt = new DataTable();
            string SQLstr = "";
            if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                // EmployeeFilterExpression is a SQL condition inserted twice, as {1} and {4}: once
                // to pick the leave entries' EmployeeIds and once to filter the employee CTE,
                // which also requires RecordStatus=1. The dates are placed inside quotes as text.
                SQLstr = string.Format(@"WITH    CTE1   AS (  select top {0} LeaveApplicationStatus,LeaveStatus,EmployeeId,LeaveTypeId,LeaveDate,ToDate,EmployeeLeaveEntryId,Remarks,ApplicableSession,AppliedDate,LeaveAppliedBy,AttachmentFileName from EmployeeLeaveEntries where EmployeeId in (Select EmployeeId From Employees where {1}) and LeaveDate between '{2}' and '{3}'   and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel') ),  CTE2     AS (        select EmployeeId,EmployeeCode,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and {4}) SELECT CTE1.*, CTE2.EmployeeCode, CTE2.EmployeeName,CTE2.EmployeePhotoVersion,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, LeaveTypes.LeaveTypeCode FROM (CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN LeaveTypes ON CTE1.LeaveTypeId = LeaveTypes.LeaveTypeId INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId   INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId   order by LeaveDate desc", TotalRows, EmployeeFilterExpression, FromDate, ToDate, EmployeeFilterExpression);
            }
            else
            {
                // With no filter, the employee CTE keeps only RecordStatus=1 employees whose
                // Status is 'Working', so leave of other employees drops out through the inner
                // join.
                SQLstr = string.Format(@"WITH    CTE1   AS (  select top {0} LeaveApplicationStatus,LeaveStatus,EmployeeId,LeaveTypeId,LeaveDate,ToDate,EmployeeLeaveEntryId,Remarks,ApplicableSession,AppliedDate,LeaveAppliedBy,AttachmentFileName from EmployeeLeaveEntries where LeaveDate between '{1}' and '{2}'  and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel')   ),  CTE2     AS (select EmployeeId,EmployeeCode,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working') SELECT CTE1.*, CTE2.EmployeeCode, CTE2.EmployeeName, CTE2.EmployeePhotoVersion,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, LeaveTypes.LeaveTypeCode FROM (CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN LeaveTypes ON CTE1.LeaveTypeId = LeaveTypes.LeaveTypeId INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId   INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId   order by LeaveDate desc", TotalRows, FromDate, ToDate);
            }
            // When TotalRows is 0, "top 0 " is taken out of the text, so 0 means no row limit and
            // not an empty result.
            SQLstr = SQLstr.Replace("top 0 ", " ");
            eTime_FillDataTable(SQLstr, "", dt, AccountName);

            return dt;
        }
        /// <summary>
        /// Counts the leave entries that the listing above filters on, using the same dates,
        /// statuses and EmployeeFilterExpression. It does not join the employee, company,
        /// department or location tables, so the count is taken over EmployeeLeaveEntries alone.
        /// </summary>
        public int GetEmployeeAppliedLeaveBwFromToDateCount(string EmployeeFilterExpression, string FromDate, string ToDate, string AccountName = "")
        {
            string SQLstr = "";
            if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SQLstr = "Select count(*) from EmployeeLeaveEntries where LeaveDate between '" + FromDate + "' and '" + ToDate + "' and EmployeeId in (Select EmployeeId From Employees where " + EmployeeFilterExpression + ")  and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel')";
            }
            else
            {
                SQLstr = "Select count(*) from EmployeeLeaveEntries where LeaveDate between '" + FromDate + "' and '" + ToDate + "'  and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel')";
            }

            // AccountName is passed through to the scalar call.
            return eTime_ExecuteScalarInt(SQLstr, AccountName);
        }

        /// <summary>
        /// A single static log4net logger named SOApplicationLogs is shared by every instance of
        /// the class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");

        /// <summary>
        /// Writes strMessage only when the ShowLogs setting is on. The setting is read again on
        /// every call, and the message is prefixed with the local time in braces.
        /// </summary>
        private void WriteLog(string strMessage)
        {
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsManagement.GetShowLogs())
            {
                log.Info("{" + DateTime.Now.ToString() + "}" + strMessage);
            }
        }

        /// <summary>
        /// Returns the id of the employee's entry with exactly these start and end dates, as text.
        /// The dates go into the SQL between '#' marks.
        /// </summary>
        public string GetEmployeeLeaveEntryIdByDateEmployeeId(string EmployeeId, string LeaveDate, string ToDate)
        {
            string EmployeeLeaveEntryId = "0";

            try
            {
                string SQLstr = "SELECT EmployeeLeaveEntryId FROM EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "# and ToDate= #" + ToDate + "#";

                // The id is fetched as an int and turned into text. If several entries match, the
                // scalar call decides which value comes back.
                EmployeeLeaveEntryId = eTime_ExecuteScalarInt(SQLstr).ToString();
            }
            catch (Exception)
            {

            }

            return EmployeeLeaveEntryId;
        }

        /// <summary>
        /// Returns the stored BetweenDaysCount of the employee's entry with this type and exact
        /// dates.
        /// </summary>
        public double GetBetweenDaysCount(string EmployeeId, string LeaveDate, string ToDate, string LeaveTypeId)
        {
            string SQLstr = "";
            // The Oracle query has no "top 1", a keyword Oracle does not support. The other branch
            // limits the result to the first matching row.
            if (DatabaseType == "Oracle")
            {
                SQLstr = "Select BetweenDaysCount from EmployeeLeaveEntries where LeaveDate=#" + LeaveDate + "# and ToDate=#" + ToDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            }
            else
            {
                SQLstr = "Select top 1 BetweenDaysCount from EmployeeLeaveEntries where LeaveDate=#" + LeaveDate + "# and ToDate=#" + ToDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            }

            return eTime_ExecuteScalarDouble(SQLstr);
        }

        /// <summary>
        /// Sets the used and applied flags and the leave date on the comp-off row for the worked
        /// day WOP_HPDate. It does nothing when attendance is locked for LeaveTakenOn.
        /// </summary>
        public void UpdateEmployeeCompOffRequestEntries(string WOP_HPDate, string LeaveTakenOn, int IsLeaveTaken, int IsApplied,string EmployeeId,string CloudAccountName = "")
        {
            AttMonthDAL objAttMonthManagement = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            // LeaveTakenOn is passed as both the start and the end of the range to check, so only
            // that one day's lock matters. A non-numeric EmployeeId throws here before any query
            // runs.
            if(objAttMonthManagement.IsAttendanceLockedByEmployeeId(LeaveTakenOn,LeaveTakenOn, Convert.ToInt32(EmployeeId), CloudAccountName))
            {
                return;    
            }

            string SQLstr = "Update EmployeeCompOffRequest set IsLeaveTaken=" + IsLeaveTaken.ToString() + ", IsApplied=" + IsApplied.ToString() + ",LeaveTakenOn=#" + LeaveTakenOn + "# where EmployeeId=" + EmployeeId + " and WOP_HPDate=#" + WOP_HPDate + "#";
            eTime_ExecuteNonQuery(SQLstr, CloudAccountName);
        }
        /// <summary>
        /// Resets every comp-off row of the employee that was used on LeaveTakenOn: both flags
        /// become 0 and LeaveTakenOn becomes 1900-01-01. Unlike
        /// UpdateEmployeeCompOffRequestEntries, it does not check the attendance lock.
        /// </summary>
        public void UpdateDeclineEmployeeCompOffRequestEntries(string LeaveTakenOn,string EmployeeId)
        {
            
            string SQLstr = "Update EmployeeCompOffRequest set IsLeaveTaken=0, IsApplied=0,LeaveTakenOn='1900-01-01' where EmployeeId=" + EmployeeId + " and LeaveTakenOn=#" + LeaveTakenOn + "#";
            eTime_ExecuteNonQuery(SQLstr);
        }
        

        /// <summary>
        /// Credits earned leave of type LeaveTypeId to each listed employee, based on days present
        /// from the start of PayrollMonthId to the end of PayrollToMonthId. It returns text listing
        /// the employees who were skipped for having too few present days, followed by a closing
        /// line. Any failed precondition returns a single message before anything is written.
        /// </summary>
        public string CreditEarnedLeaveBalance(List<string> EmployeeIds, string PayrollMonthId, string PayrollToMonthId, double CreditPerDay, string Remarks, double MinPresentDay, double MaxPresentDay, double MaxLeaveToBeCredited, int LeaveTypeId)
        {
            StringBuilder resultLeaveNotCreditedDetails = new StringBuilder();

            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            int CreditDay = 0;

            // LeaveCreditDay sets the day of the month used in the credit cycle. When the setting
            // reads 0, day 1 is used.
            CreditDay = objSettingsManagement.GetSettingsScalerInt("MasterSettings","LeaveCreditDay");
            if (CreditDay == 0)
            {
                CreditDay = 1;
            }
            // This check comes after the settings read but before any payroll-month query, so a
            // type id of 0 costs no month lookups.
            if (LeaveTypeId == 0)
            {
                return "There is no leave marked as Earned Leave";
            }

            string PayrollMonth = "";
            string PayrollOrgBeginDate = "";
            string PayrollOrgEndDate = "";

            // The start month must exist and have IsAttendanceLocked=1. If it doesn't, nothing is
            // credited to any employee.
            string SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollMonthId + " AND IsAttendanceLocked=1";
            DataTable dt = eTime_ReturnDataTable(SQLstr);
            if (dt.Rows.Count == 0)
            {
                return "One or all of the Payroll months are not locked";
            }

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // A DBNull becomes a single space, which the IsNullOrWhiteSpace check below treats
                // the same as a missing value.
                PayrollMonth = dr["PayrollMonth"] == DBNull.Value ? " " : dr["PayrollMonth"].ToString();
                PayrollOrgBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? " " : dr["PayrollBeginDate"].ToString();
                PayrollOrgEndDate = dr["PayrollEndDate"] == DBNull.Value ? " " : dr["PayrollEndDate"].ToString();
            }
            dt.Dispose();
            if (string.IsNullOrWhiteSpace(PayrollOrgBeginDate) || string.IsNullOrWhiteSpace(PayrollOrgEndDate))
            {
                return "PayrollBeginDate or PayrollEndDate Should not be blank";
            }


            string PayrollMonthToDate = "";
            string PayrollOrgToBeginDate = "";
            string PayrollOrgToEndDate = "";

             // The end month must also exist and be locked.
             SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollToMonthId + " AND IsAttendanceLocked=1";
             DataTable dtTo = eTime_ReturnDataTable(SQLstr);
            if (dtTo.Rows.Count == 0)
            {
                return "One or all of the Payroll months are not locked";
            }
            if (dtTo.Rows.Count > 0)
            {
                DataRow dr = dtTo.Rows[0];
                PayrollMonthToDate = dr["PayrollMonth"] == DBNull.Value ? " " : dr["PayrollMonth"].ToString();
                PayrollOrgToBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? " " : dr["PayrollBeginDate"].ToString();
                // The end date is reformatted as yyyy-MM-dd because it is pasted straight into the
                // attendance queries between '#' marks.
                PayrollOrgToEndDate = dr["PayrollEndDate"] == DBNull.Value ? " " : System.Convert.ToDateTime(dr["PayrollEndDate"]).ToString("yyyy-MM-dd");
            }
            dtTo.Dispose();
            if (string.IsNullOrWhiteSpace(PayrollOrgToBeginDate) || string.IsNullOrWhiteSpace(PayrollOrgToEndDate))
            {
                return "PayrollToMonthBeginDate or PayrollToMonthEndDate Should not be blank";
            }

            string AttTablename = "AttendanceLogs";
            // When this setting is on, all attendance is read from the single table
            // AttendanceLogs. Otherwise one table per month is read, named AttendanceLogs_M_yyyy.
            bool IsSingleAttTable = objSettingsManagement.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");
            foreach (string strEmployeeId in EmployeeIds)
            {
                // A new EmployeeDAL is created for each employee, only to get the code and name
                // used in the skip message.
                EmployeeDAL objEmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                string EmployeeCodeWithName = objEmployeeManagement.GetEmployeeCodeWithNameByEmployeeId(strEmployeeId);

                //Present Count calculation start
                double TotalPresentCount = 0;
                double ActualPresentCount = 0;
                DateTime BeginDate = Convert.ToDateTime(PayrollOrgBeginDate);
                DateTime EndDate = Convert.ToDateTime(PayrollOrgEndDate);
                // Both month markers are moved to day 1, so the loop below steps through whole
                // calendar months. For example, a range from the 26th of month 3 to the 25th of
                // month 5 reads the tables for months 3, 4 and 5.
                DateTime BeginMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgBeginDate).ToString("yyyy-MM") + "-01");
                DateTime EndMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgToEndDate).ToString("yyyy-MM") + "-01");

               


                if (!IsSingleAttTable)
                {
                    while (BeginMonthDate <= EndMonthDate)
                    {
                        AttTablename = "AttendanceLogs_" + BeginMonthDate.ToString("M_yyyy");
                        // Every monthly table is queried with the full date range. Rows outside a
                        // table's month are not in that table, so adding the sums counts each day
                        // once.
                        SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + strEmployeeId + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                        ActualPresentCount = ActualPresentCount + eTime_ExecuteScalarDouble(SQLstr);
                        BeginMonthDate = BeginMonthDate.AddMonths(1);
                    }
                }
                else
                {
                    SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + strEmployeeId + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                    ActualPresentCount = eTime_ExecuteScalarDouble(SQLstr);
                }
                // MaxPresentDay caps the present days only when it is above 0, so 0 means no cap.
                if (ActualPresentCount > MaxPresentDay && MaxPresentDay > 0)
                {
                    ActualPresentCount = MaxPresentDay;
                }
                // The minimum is checked against the capped count. An employee below it gets a
                // line in the result and nothing is written for them.
                if (ActualPresentCount >= MinPresentDay)
                {
                    // The credit is present days times CreditPerDay, capped by
                    // MaxLeaveToBeCredited when that is above 0. For example, 22 days at 0.05 give
                    // 1.1, and a cap of 1 brings that down to 1.
                    TotalPresentCount = ActualPresentCount * CreditPerDay;

                    if(TotalPresentCount > MaxLeaveToBeCredited && MaxLeaveToBeCredited > 0)
                    {
                        TotalPresentCount = MaxLeaveToBeCredited;
                    }
                    //Present Count calculation end

                   var Username = "";
                    // The history stores the present days after the MaxPresentDay cap, together
                    // with the rate, not the credited amount. Remarks has its single quotes
                    // doubled for the SQL literal, and UpdatedBy is written as an empty string.
                    SQLstr = "Insert into  CreditEarnedLeaveHistory(EmployeeId,TotalPresentDays,LeaveCreditPerPresentDay,PayrollToMonth,PayrollMonth,Remarks,UpdatedOn,UpdatedBy,MinPresentDay,MaxPresentDay,MaxLeaveToBeCredited,LeaveTypeId)" +
                        " values('" + strEmployeeId + "','" + ActualPresentCount.ToString() + "','" + CreditPerDay.ToString() + "','" + Convert.ToDateTime(PayrollMonthToDate).ToString("yyyy-MM-dd") + "'" +
                        ",'" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "','" + (Remarks ?? "").Replace("'", "''") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + Username + "'," + MinPresentDay.ToString() + "," + MaxPresentDay.ToString() + "," + MaxLeaveToBeCredited.ToString() + "," + LeaveTypeId.ToString() + ")";
                    eTime_ExecuteNonQuery(SQLstr);

                    // The cycle is the end month in yyyy-MM form, a hyphen, and CreditDay without
                    // zero padding. For example, day 1 gives "yyyy-MM-1", and that text is then
                    // compared as a date between '#' marks.
                    string CreditCycle = Convert.ToDateTime(PayrollMonthToDate).ToString("yyyy-MM") + "-" + CreditDay.ToString();

                    SQLstr = "SELECT OveEmpLeavesBalanceId FROM OveEmpLeavesBalance WHERE EmployeeId=" + strEmployeeId + " AND LeaveTypeId=" + LeaveTypeId.ToString() + " AND CreditedCycle=#" + CreditCycle + "#";
                    // Finds the employee's override row for this type and cycle, so that this id
                    // can be zeroed and handed to overrideEmployeeLeaveBalance.
                    int OveEmpLeavesBalanceId = eTime_ExecuteScalarInt(SQLstr);

                    // The override row is set to 0 before overrideEmployeeLeaveBalance is called
                    // with the new amount.
                    SQLstr = "Update OveEmpLeavesBalance set LeaveBalance=0 WHERE OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId.ToString();
                    eTime_ExecuteNonQuery(SQLstr);

                    //Logging Start

                    objLoggingManagement.InserLog(" CreditEarnedLeaveBalance for EmployeeId" + strEmployeeId + " and LeaveTypeId=" + LeaveTypeId.ToString() + " and LeaveBalance -" + TotalPresentCount.ToString(), strEmployeeId, "0", "");

                    //Logging End
                    overrideEmployeeLeaveBalance(OveEmpLeavesBalanceId.ToString(), TotalPresentCount.ToString(), CreditCycle, strEmployeeId, LeaveTypeId.ToString(), Remarks);
                }
                else
                {
                    // Only employees below MinPresentDay are listed here. The code and name come
                    // from the lookup at the start of the loop.
                    resultLeaveNotCreditedDetails.AppendLine("Min Present days expected is " + MinPresentDay.ToString() + ", where as Actual total present count is " + ActualPresentCount.ToString() + " for EmployeeCode-" + EmployeeCodeWithName);
                }
            }
            // The closing line is always added, even when every employee was skipped or the list
            // was empty. When nobody was skipped, the result starts with a line break.
            return resultLeaveNotCreditedDetails.ToString().Trim() + Environment.NewLine + "Remaining Employees Leave Credited Successfully.";
        }

        /// <summary>
        /// Counts an employee's present days from the start of PayrollMonthId to the end of
        /// PayrollToMonthId in the same way as CreditEarnedLeaveBalance, but with no caps or
        /// messages.
        /// </summary>
        public double GetActualPresentCount(int EmployeeId, int PayrollMonthId, int PayrollToMonthId)
        {
            string PayrollOrgBeginDate = "";

            string SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollMonthId.ToString() + " AND IsAttendanceLocked=1";
            DataTable dt = eTime_ReturnDataTable(SQLstr);
            // When the month is missing or not locked, PayrollOrgBeginDate stays "" and the
            // Convert.ToDateTime below throws a FormatException. A DBNull gives " ", which fails
            // in the same way.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                PayrollOrgBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? " " : dr["PayrollBeginDate"].ToString();
            }
            dt.Dispose();



            string PayrollOrgToEndDate = "";

            SQLstr = "SELECT * FROM PRoll_Month WHERE PayrollMonthId=" + PayrollToMonthId.ToString() + " AND IsAttendanceLocked=1";
            DataTable dtTo = eTime_ReturnDataTable(SQLstr);
            if (dtTo.Rows.Count > 0)
            {
                DataRow dr = dtTo.Rows[0];
                // The end date is reformatted as yyyy-MM-dd for pasting between '#' marks in the
                // attendance query.
                PayrollOrgToEndDate = dr["PayrollEndDate"] == DBNull.Value ? " " : Convert.ToDateTime(dr["PayrollEndDate"]).ToString("yyyy-MM-dd");
            }
            dtTo.Dispose();

            
            //Present Count calculation start
            double ActualPresentCount = 0;
            DateTime BeginDate = Convert.ToDateTime(PayrollOrgBeginDate);
            DateTime BeginMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgBeginDate).ToString("yyyy-MM") + "-01");
            DateTime EndMonthDate = Convert.ToDateTime(Convert.ToDateTime(PayrollOrgToEndDate).ToString("yyyy-MM") + "-01");

            var AttTablename = "AttendanceLogs";
            SettingsDAL objSettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // The IsSingleAttTable setting is read on every call, and it chooses between the
            // per-month tables and the single AttendanceLogs table.
            if (!objSettingsManagement.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable"))
            {

                while (BeginMonthDate <= EndMonthDate)
                {
                    AttTablename = "AttendanceLogs_" + BeginMonthDate.ToString("M_yyyy");
                    // Each monthly table is given the whole date range, and the sums are added up
                    // across all the months.
                    SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + EmployeeId.ToString() + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                    ActualPresentCount = ActualPresentCount + eTime_ExecuteScalarDouble(SQLstr);
                    BeginMonthDate = BeginMonthDate.AddMonths(1);
                }
            }
            else
            {
                SQLstr = "SELECT SUM(Present) FROM " + AttTablename + " WHERE EmployeeId=" + EmployeeId.ToString() + " AND AttendanceDate Between #" + BeginDate.ToString("yyyy-MM-dd") + "# and #" + PayrollOrgToEndDate + "#";
                ActualPresentCount = eTime_ExecuteScalarDouble(SQLstr);
            }


            return ActualPresentCount;

        }

        /// <summary>
        /// Returns the LeaveStatus stored on the comp-off row for the worked day, read as a number.
        /// An empty or blank WOPHOPPresentDay returns 0 without running a query.
        /// </summary>
        public double GetEarnedBalance(string EmployeeId, string WOPHOPPresentDay)
        {
            if (!string.IsNullOrWhiteSpace(WOPHOPPresentDay))
            {
                // The worked date is normalised to yyyy-MM-dd and quoted, and EmployeeId is joined
                // into the text as given.
                string SQLstr = "SELECT LeaveStatus FROM EmployeeCompOffRequest WHERE WOP_HPDate= '" + Convert.ToDateTime(WOPHOPPresentDay).ToString("yyyy-MM-dd") + "' and EmployeeId=" + EmployeeId;
                return eTime_ExecuteScalarDouble(SQLstr);
            }
            else
            {
                return 0;
            }
        }


      

        /// <summary>
        /// Applies comp-off leave through AssignEmployeeLeaveEntryView, using a new
        /// EmployeeLeaveEntryDAL that has the same context and user.
        /// </summary>
        public string ApplyCompOff_Click(string EmployeeId,string LeaveTypeId,string FromDate,string ToDate,string LeaveStatus,string LeaveBalance,string Remarks,string WOP_HPDate,int IsApproved, string ApplicableSession)
        {

            // ToDate is replaced by FromDate, so a comp-off application always covers a single
            // day.
            ToDate = FromDate;
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // The leave type comes from GetCoffLeaveLeaveTypeId. Remarks is passed in two argument
            // positions, and the current time is sent in yyyy-MM-dd HH:mm:ss form.
            return objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntryView("", 0, Convert.ToInt32(EmployeeId), GetCoffLeaveLeaveTypeId().ToString(), FromDate, ToDate, LeaveStatus, Remarks, ApplicableSession, IsApproved, Remarks, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, WOP_HPDate);

        }

        #region ESS Leave

        /// <summary>
        /// The leave statuses (day fractions, comma separated) that may be applied for the leave
        /// type; "" when none are set.
        /// </summary>
        public string GetApplicableLeaveStatus(int LeaveTypeId)
        {
            // The type id is sent as a parameter. The result is returned as stored, without being
            // split.
            return eTime_ExecuteScalarString_Parameterize("select ApplicableLeaveStatus from LeaveTypes where LeaveTypeId=@LeaveTypeId", "", ("@LeaveTypeId", LeaveTypeId));
        }

        /// <summary>
        /// The comma separated leave type ids that the category's column ColumnName
        /// (ApplicableLeaves, ApplicableLeavesforEncash) holds.
        /// </summary>
        public string GetApplicableLeaveTypeIds(string CategoryId, string ColumnName)
        {
            // ColumnName is joined into the SQL as a column name, because identifiers cannot be
            // parameters. Only CategoryId is parameterised, and it must be numeric or
            // Convert.ToInt32 throws.
            return eTime_ExecuteScalarString_Parameterize("select " + ColumnName + " from Categories where CategoryId=@CategoryId", "", ("@CategoryId", Convert.ToInt32(CategoryId)));
        }

        /// <summary>
        /// The name of the attachment of the employee's leave entry with these dates; "" when there
        /// is none.
        /// </summary>
        public string GetAttachmentFileNameByDateEmployeeId(string EmployeeId, string LeaveDate, string ToDate)
        {
            // max() returns one name even when several entries share the same dates. Both dates
            // are cut to the day before they are compared.
            return eTime_ExecuteScalarString_Parameterize("select max(AttachmentFileName) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveDate=@LeaveDate and ToDate=@ToDate", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveDate", Convert.ToDateTime(LeaveDate).Date), ("@ToDate", Convert.ToDateTime(ToDate).Date));
        }

        /// <summary>
        /// The last day of the employee's latest leave of the type that ends before FromDate
        /// (declined leave left out); 1900-01-01 when there is none.
        /// </summary>
        public DateTime GetLastLeaveToDate(string FromDate, string EmployeeId, string LeaveTypeId)
        {
            // "ToDate<@FromDate" is strict, so a leave that ends on FromDate itself is not
            // counted.
            string LastToDate = eTime_ExecuteScalarString_Parameterize("select max(ToDate) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and ToDate<@FromDate and LeaveApplicationStatus<>'Declined'", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@FromDate", Convert.ToDateTime(FromDate).Date));
            // An empty result means no earlier leave, and 1900-01-01 is returned so that callers
            // always get a date.
            return string.IsNullOrWhiteSpace(LastToDate) ? new DateTime(1900, 1, 1) : Convert.ToDateTime(LastToDate);
        }

        /// <summary>
        /// How many times (entries, declined ones left out) the employee has applied for the leave
        /// type in the calendar year Year.
        /// </summary>
        public int GetLeaveTakenbetween(string Year, string EmployeeId, string LeaveTypeId)
        {
            // Year is turned into the range from 1 January to 31 December of that year. The query
            // counts entries that start in that range, not days.
            DateTime YearStart = new DateTime(Convert.ToInt32(Year), 1, 1);
            return eTime_ExecuteScalarInt_Parameterize("select count(*) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveDate between @FromDate and @ToDate and LeaveApplicationStatus<>'Declined'", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@FromDate", YearStart), ("@ToDate", YearStart.AddYears(1).AddDays(-1)));
        }

        /// <summary>
        /// Whether comp-off can be taken against the present day WOP_HPDate: "" when it can, else
        /// the reason (no approved comp-off for that day, already used or lapsed, or less of it
        /// left than LeaveStatus).
        /// </summary>
        public string IsAllowTakeCompOff(string WOP_HPDate, string LeaveStatus, string EmployeeId)
        {
            // Reads only the first comp-off row for the employee and worked day. The checks run in
            // order: approval, then use, then lapse, then the amount left.
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select IsApproved, IsApplied, IsLeaveTaken, IsLapse, LeaveStatus from EmployeeCompOffRequest where EmployeeId=@EmployeeId and WOP_HPDate=@WOP_HPDate", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@WOP_HPDate", Convert.ToDateTime(WOP_HPDate).Date));
            try
            {
                // A missing row and a null IsApproved are both treated as not approved.
                if (dt.Rows.Count == 0 || dt.Rows[0]["IsApproved"] == DBNull.Value || !Convert.ToBoolean(dt.Rows[0]["IsApproved"]))
                {
                    return "Comp-off is not approved for the selected present day.";
                }
                DataRow dr = dt.Rows[0];
                // Either flag being set blocks a new application, so a pending application counts
                // the same as leave already taken.
                if ((dr["IsApplied"] != DBNull.Value && Convert.ToBoolean(dr["IsApplied"])) || (dr["IsLeaveTaken"] != DBNull.Value && Convert.ToBoolean(dr["IsLeaveTaken"])))
                {
                    return "Leave has already taken for the selected present date.";
                }
                if (dr["IsLapse"] != DBNull.Value && Convert.ToBoolean(dr["IsLapse"]))
                {
                    return "Comp-off of the selected present day has lapsed.";
                }
                double Available = dr["LeaveStatus"] == DBNull.Value ? 0 : Convert.ToDouble(dr["LeaveStatus"]);
                if (Convert.ToDouble(LeaveStatus) > Available)
                {
                    return "Only " + Available.ToString() + " day comp-off is available for the selected present day.";
                }
                return "";
            }
            finally
            {
                // The finally block disposes the table on every return path, including the early
                // returns above.
                dt.Dispose();
            }
        }

        /// <summary>
        /// The employee's leave entries (declined ones left out) that end the day before FromDate
        /// or start the day after ToDate, i.e. that a leave from FromDate to ToDate would join.
        /// </summary>
        public DataTable GetPreixSuffixContinuousLeave(string EmployeeId, string FromDate, string ToDate)
        {
            // Both dates are cut to the day, so any time part does not affect the neighbour dates
            // worked out below.
            DateTime dtFromDate = Convert.ToDateTime(FromDate).Date;
            DateTime dtToDate = Convert.ToDateTime(ToDate).Date;
            // For example, a leave from the 10th to the 12th looks for entries that end on the 9th
            // or start on the 13th. Entries of any leave type match, and entries that overlap the
            // range without touching its edges are not returned.
            return eTime_ExecuteDataTable_Parameterize("select EmployeeLeaveEntryId, LeaveTypeId, LeaveDate, ToDate, LeaveStatus from EmployeeLeaveEntries where EmployeeId=@EmployeeId and (ToDate=@PrefixDate or LeaveDate=@SuffixDate) and LeaveApplicationStatus<>'Declined'", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@PrefixDate", dtFromDate.AddDays(-1)), ("@SuffixDate", dtToDate.AddDays(1)));
        }

        /// <summary>
        /// Leave waiting for approval (applied or asked to be cancelled) of the employees (comma
        /// separated ids) starting between FromDate and ToDate, with employee and leave type codes.
        /// </summary>
        public DataTable GetEmployeeAppliedLeaveESS(string EmployeeIds, string FromDate, string ToDate)
        {
            // The id list is joined into the text after SqlIdList. An empty result becomes "0" so
            // that the IN clause is never empty.
            string Ids = SqlIdList(EmployeeIds ?? "");
            if (Ids == "")
            {
                Ids = "0";
            }
            // The dates are parameters. Leave of employees whose RecordStatus is not 1 is left
            // out.
            return eTime_ExecuteDataTable_Parameterize("select EmployeeLeaveEntries.EmployeeLeaveEntryId, EmployeeLeaveEntries.EmployeeId, EmployeeLeaveEntries.LeaveTypeId, EmployeeLeaveEntries.LeaveDate, EmployeeLeaveEntries.ToDate, EmployeeLeaveEntries.LeaveStatus, EmployeeLeaveEntries.Remarks, EmployeeLeaveEntries.ApplicableSession, EmployeeLeaveEntries.AppliedDate, EmployeeLeaveEntries.AttachmentFileName, EmployeeLeaveEntries.LeaveApplicationStatus, Employees.EmployeeCode, Employees.EmployeeName, Employees.EmployeePhotoVersion, LeaveTypes.LeaveTypeCode from (EmployeeLeaveEntries inner join Employees on EmployeeLeaveEntries.EmployeeId=Employees.EmployeeId) inner join LeaveTypes on EmployeeLeaveEntries.LeaveTypeId=LeaveTypes.LeaveTypeId where EmployeeLeaveEntries.EmployeeId in (" + Ids + ") and EmployeeLeaveEntries.LeaveDate between @FromDate and @ToDate and (LeaveApplicationStatus='Applied' or LeaveApplicationStatus='Cancel') and Employees.RecordStatus=1 order by EmployeeLeaveEntries.LeaveDate desc", "",
                ("@FromDate", Convert.ToDateTime(FromDate).Date), ("@ToDate", Convert.ToDateTime(ToDate).Date));
        }

        /// <summary>
        /// One leave entry with the employee's code and name; an empty entry when the id does not
        /// exist.
        /// </summary>
        public EmployeeLeaveEntry GetEmployeeLeaveEntryDetails(int EmployeeLeaveEntryId)
        {
            EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select EmployeeLeaveEntries.*, Employees.EmployeeCode, Employees.EmployeeName from EmployeeLeaveEntries inner join Employees on EmployeeLeaveEntries.EmployeeId=Employees.EmployeeId where EmployeeLeaveEntries.EmployeeLeaveEntryId=@EmployeeLeaveEntryId", "",
                ("@EmployeeLeaveEntryId", EmployeeLeaveEntryId));
            // Fields are filled only when the id matches, so a missing id leaves every field at
            // its default.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                objEmployeeLeaveEntry.EmployeeLeaveEntryId = EmployeeLeaveEntryId;
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                objEmployeeLeaveEntry.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeLeaveEntry.EmployeeName = dr["EmployeeName"].ToString();
                objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]);
                objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd");
                objEmployeeLeaveEntry.ToDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");
                objEmployeeLeaveEntry.LeaveStatus = dr["LeaveStatus"].ToString();
                // A null IsApproved becomes 0.
                objEmployeeLeaveEntry.IsApproved = (dr["IsApproved"] != DBNull.Value && Convert.ToBoolean(dr["IsApproved"])) ? 1 : 0;
                objEmployeeLeaveEntry.ApprovedBy = dr["ApprovedBy"].ToString();
                objEmployeeLeaveEntry.Remarks = dr["Remarks"].ToString();
                objEmployeeLeaveEntry.ManagerRemarks = dr["ManagerRemarks"].ToString();
                objEmployeeLeaveEntry.ApplicableSession = dr["ApplicableSession"].ToString();
                objEmployeeLeaveEntry.LeaveApplicationStatus = dr["LeaveApplicationStatus"].ToString();
                // A null BetweenDaysCount counts as 0 days.
                objEmployeeLeaveEntry.BetweenDaysCount = dr["BetweenDaysCount"] == DBNull.Value ? 0 : Convert.ToDouble(dr["BetweenDaysCount"]);
            }
            dt.Dispose();
            return objEmployeeLeaveEntry;
        }

        #endregion ESS Leave

        #region Leave Count

        /// <summary>
        /// Leave days (weighted by status, less sandwiched days) of the employee's entries of the
        /// type starting between FromDate and ToDate whose status is one of Statuses.
        /// </summary>
        private double GetLeaveDaysByStatus(string EmployeeId, string LeaveTypeId, DateTime FromDate, DateTime ToDate, string Statuses)
        {
            // Sums the leave days of each matching entry. Only LeaveDate is filtered, so an entry
            // that starts inside the range counts in full even when it ends after ToDate.
            double count = 0;
            // Statuses is joined into the IN list as SQL literal text, for example "'Approved'".
            // The callers in this class pass only fixed literals.
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select LeaveDate, ToDate, LeaveStatus, BetweenDaysCount from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveDate between @FromDate and @ToDate and LeaveApplicationStatus in (" + Statuses + ")", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@FromDate", FromDate.Date), ("@ToDate", ToDate.Date));
            foreach (DataRow dr in dt.Rows)
            {
                count += CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
                // The entry's BetweenDaysCount is subtracted from its day count. For example, if
                // GetLeaveDays gives 3 and BetweenDaysCount is 1, the entry adds 2.
                count -= (dr["BetweenDaysCount"] != DBNull.Value ? Convert.ToDouble(dr["BetweenDaysCount"]) : 0);
            }
            dt.Dispose();
            return count;
        }

        /// <summary>
        /// Days of the type applied for in the calendar year and waiting for approval.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string Year)
        {
            // The calendar year runs from 1 January to 31 December of Year. Only entries with
            // status 'Applied' are counted.
            DateTime YearStart = new DateTime(Convert.ToInt32(Year), 1, 1);
            return GetLeaveDaysByStatus(EmployeeId, LeaveTypeId, YearStart, YearStart.AddYears(1).AddDays(-1), "'Applied'");
        }

        /// <summary>
        /// Days of the type approved in the calendar year.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string Year)
        {
            DateTime YearStart = new DateTime(Convert.ToInt32(Year), 1, 1);
            return GetLeaveDaysByStatus(EmployeeId, LeaveTypeId, YearStart, YearStart.AddYears(1).AddDays(-1), "'Approved'");
        }

        /// <summary>
        /// Days of the type applied for in the leave year (see GetLeaveYearAsPerFromDate) and
        /// waiting for approval.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByLeaveYear(string EmployeeId, string LeaveTypeId, string LeaveYear)
        {
            // The leave year starts on day 1 of the configured month. For example, with April it
            // runs from 1 April of LeaveYear to 31 March of the next year.
            DateTime LeaveYearStart = GetLeaveYearStart(Convert.ToInt32(LeaveYear));
            return GetLeaveDaysByStatus(EmployeeId, LeaveTypeId, LeaveYearStart, LeaveYearStart.AddYears(1).AddDays(-1), "'Applied'");
        }

        /// <summary>
        /// Days of the type approved in the leave year Year, which starts in the month of
        /// MasterSettings.AttendanceYearStartOn.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByFinancialYear(string EmployeeId, string LeaveTypeId, string Year)
        {
            DateTime LeaveYearStart = GetLeaveYearStart(Convert.ToInt32(Year));
            return GetLeaveDaysByStatus(EmployeeId, LeaveTypeId, LeaveYearStart, LeaveYearStart.AddYears(1).AddDays(-1), "'Approved'");
        }

        /// <summary>
        /// The first day of the leave year LeaveYear.
        /// </summary>
        private DateTime GetLeaveYearStart(int LeaveYear)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Only the month of the AttendanceYearStartOn setting is used and its day is ignored.
            // The setting must parse as a date or Convert.ToDateTime throws.
            int AttendanceYearStartOnMonth = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "")).Month;
            return new DateTime(LeaveYear, AttendanceYearStartOnMonth, 1);
        }

        /// <summary>
        /// Leave of the type credited to the employee for the leave year: the credits of the
        /// credit history (cycle other than 1900-01-01) and the manual entries.
        /// </summary>
        public double GetEmployeeYearlyCredited(string EmployeeId, string LeaveTypeId, string Year)
        {
            // Adds the positive history credits whose cycle is not 1900-01-01. Rows that
            // CarryForwardEmployeeLeaveBalance writes for this year, with any other cycle, are
            // counted too.
            string Credited = eTime_ExecuteScalarString_Parameterize("select sum(Credited) from EmployeeLeaveCreditHistory where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveAllotYear=@Year and CreditedCycle<>@NoCycle and Credited>0", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@Year", Convert.ToInt32(Year)), ("@NoCycle", new DateTime(1900, 1, 1)));
            string ManualCredited = eTime_ExecuteScalarString_Parameterize("select sum(Credited) from EmployeeLeaveManualEntry where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveManualYear=@Year", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@Year", Convert.ToInt32(Year)));
            // A sum over no rows comes back blank and counts as 0. For example, 12 from the
            // history plus 1.5 from manual entries gives 13.5.
            return (string.IsNullOrWhiteSpace(Credited) ? 0 : Convert.ToDouble(Credited)) + (string.IsNullOrWhiteSpace(ManualCredited) ? 0 : Convert.ToDouble(ManualCredited));
        }

        /// <summary>
        /// Carries the balance into the leave year Year: the employee's (by code) balance of the
        /// type for that year becomes LeaveBalance, and the carried amount is written to the
        /// credit history with the cycle CreditedCycle. IsFinancialYear tells that the leave year
        /// does not start in January, in which case the balance of the year left was set to 0
        /// before and the cycle is the start of the financial year.
        /// </summary>
        public void CarryForwardEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year, string CreditedCycle, bool IsFinancialYear)
        {
            // The employee is found by trimmed code among RecordStatus=1 rows. A result of 0 means
            // not found, and the method returns without writing anything.
            int EmployeeId = eTime_ExecuteScalarInt_Parameterize("select EmployeeId from Employees where RecordStatus=1 and EmployeeCode=@EmployeeCode", "", ("@EmployeeCode", (EmployeeCode ?? "").Trim()));
            if (EmployeeId == 0)
                return;
            // The balance import comes first, and the history row and log entry are added after
            // it.
            ImportEmployeeLeaveBalanceByEmployeeId(EmployeeId.ToString(), LeaveTypeId, LeaveBalance, Year, true, false);
            // The credit history row is stamped with the current time. CreditedCycle must parse as
            // a date and Year as an int.
            eTime_ExecuteNonQuery_Parameterize("insert into EmployeeLeaveCreditHistory(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, LeaveAllotYear) values(@EmployeeId, @LeaveTypeId, @CreditedDate, @CreditedCycle, @Credited, @LeaveAllotYear)", "",
                ("@EmployeeId", EmployeeId), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@CreditedDate", DateTime.Now), ("@CreditedCycle", Convert.ToDateTime(CreditedCycle)), ("@Credited", LeaveBalance), ("@LeaveAllotYear", Convert.ToInt32(Year)));
            objLoggingManagement.InserLog(" CarryForwardEmployeeLeaveBalance for EmployeeCode " + EmployeeCode + " and LeaveTypeId=" + LeaveTypeId + " and LeaveBalance=" + LeaveBalance.ToString() + " and Year=" + Year, EmployeeId.ToString());
        }

        #endregion Leave Count

        #region Leave Encashment

        /// <summary>
        /// Adds the employee's request to encash EncashLeaveBalance days of the leave type in the
        /// leave year (table EmpLeaveEncashRequest), waiting for approval.
        /// </summary>
        public void ApplyEmployeeLeaveEncashment(string LeaveYear, string EmployeeId, string LeaveTypeId, double ActualLeaveBalance, double EncashLeaveBalance, string EmployeeRemarks)
        {
            // The request is stored with ApplicationStatus 'Applied' and no balance change.
            // ActualLeaveBalance is used only in the log message, not stored in the table.
            eTime_ExecuteNonQuery_Parameterize("insert into EmpLeaveEncashRequest(LeaveTypeId, EmployeeId, LeaveYear, LeaveEncash, AppliedDate, EmployeeRemarks, ApplicationStatus) values(@LeaveTypeId, @EmployeeId, @LeaveYear, @LeaveEncash, @AppliedDate, @EmployeeRemarks, 'Applied')", "",
                ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveYear", Convert.ToInt32(LeaveYear)), ("@LeaveEncash", EncashLeaveBalance), ("@AppliedDate", DateTime.Now), ("@EmployeeRemarks", EmployeeRemarks ?? ""));
            objLoggingManagement.InserLog(" Leave Encashment applied for EmployeeId " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveEncash=" + EncashLeaveBalance.ToString() + " of balance " + ActualLeaveBalance.ToString(), EmployeeId);
        }

        /// <summary>
        /// The id of the employee's latest encashment request for the leave type and year; 0 when
        /// there is none.
        /// </summary>
        public int GetEmpLeaveEncashRequestId(string LeaveYear, string EmployeeId, string LeaveTypeId)
        {
            // max() returns a single id even when the employee has several requests for the same
            // type and year.
            return eTime_ExecuteScalarInt_Parameterize("select max(EmpLeaveEncashRequestId) from EmpLeaveEncashRequest where LeaveYear=@LeaveYear and EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId", "",
                ("@LeaveYear", Convert.ToInt32(LeaveYear)), ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)));
        }

        /// <summary>
        /// The encashment requests of the employees (comma separated ids), latest first.
        /// </summary>
        public DataTable GetEmployeeLeaveEncashmentDetails(string EmployeeIds)
        {
            // An empty id list becomes "0" so that the IN clause stays valid.
            string Ids = SqlIdList(EmployeeIds ?? "");
            if (Ids == "")
            {
                Ids = "0";
            }
            return eTime_ExecuteDataTable_Parameterize("select EmpLeaveEncashRequest.EmpLeaveEncashRequestId, EmpLeaveEncashRequest.EmployeeId, EmpLeaveEncashRequest.LeaveTypeId, ManagerRemarks, AppliedDate, ApprovedDeclineDate, Employees.EmployeeCode, Employees.EmployeeName, EmployeePhotoVersion, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode, EmpLeaveEncashRequest.LeaveYear, EmpLeaveEncashRequest.LeaveEncash, EmpLeaveEncashRequest.EmployeeRemarks, EmpLeaveEncashRequest.ApplicationStatus from (EmpLeaveEncashRequest inner join Employees on EmpLeaveEncashRequest.EmployeeId=Employees.EmployeeId) inner join LeaveTypes on EmpLeaveEncashRequest.LeaveTypeId=LeaveTypes.LeaveTypeId where Employees.RecordStatus=1 and EmpLeaveEncashRequest.EmployeeId in (" + Ids + ") order by AppliedDate desc", "");
        }

        /// <summary>
        /// Approves or declines the encashment request. Approval takes the encashed days from the
        /// balance of the request's leave year.
        /// </summary>
        public void ApproveDeclinedLeaveEncashment(string EmpLeaveEncashRequestId, string ManagerRemarks, bool IsApproved)
        {
            // A non-numeric id throws here before any query runs.
            int RequestId = Convert.ToInt32(EmpLeaveEncashRequestId);
            // The request is read before it is updated, so its earlier ApplicationStatus is still
            // known for the check below.
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select EmployeeId, LeaveTypeId, LeaveYear, LeaveEncash, ApplicationStatus from EmpLeaveEncashRequest where EmpLeaveEncashRequestId=@EmpLeaveEncashRequestId", "", ("@EmpLeaveEncashRequestId", RequestId));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                eTime_ExecuteNonQuery_Parameterize("update EmpLeaveEncashRequest set ApplicationStatus=@ApplicationStatus, ManagerRemarks=@ManagerRemarks, ApprovedDeclineDate=@ApprovedDeclineDate where EmpLeaveEncashRequestId=@EmpLeaveEncashRequestId", "",
                    ("@ApplicationStatus", IsApproved ? "Approved" : "Declined"), ("@ManagerRemarks", ManagerRemarks ?? ""), ("@ApprovedDeclineDate", DateTime.Now), ("@EmpLeaveEncashRequestId", RequestId));
                // Days are deducted only when approving a request that was not already Approved,
                // so approving it twice deducts once. Declining changes only the status, remarks
                // and date. For example, LeaveEncash 3 is passed as -3.
                if (IsApproved && dr["ApplicationStatus"].ToString() != "Approved")
                {
                    // A null LeaveEncash deducts 0. The request's own LeaveYear chooses which
                    // year's balance is changed.
                    ChangeLeaveBalance(Convert.ToInt32(dr["EmployeeId"]), Convert.ToInt32(dr["LeaveTypeId"]), Convert.ToInt32(dr["LeaveYear"]), -(dr["LeaveEncash"] == DBNull.Value ? 0 : Convert.ToDouble(dr["LeaveEncash"])), "");
                }
                objLoggingManagement.InserLog(" Leave Encashment " + (IsApproved ? "Approved" : "Declined") + " for EmpLeaveEncashRequestId " + RequestId.ToString(), dr["EmployeeId"].ToString());
            }
            // When the id matches no request, nothing is updated or logged, and the table is still
            // disposed.
            dt.Dispose();
        }

        #endregion Leave Encashment

        #region Comp Off

        /// <summary>
        /// One comp-off request (the present day worked, WOP_HPDate) with the employee's code and
        /// name; an empty request when the id does not exist.
        /// </summary>
        public EmployeeCompOffRequest GetEmployeeCompOffRequestDetails(int EmployeeCompOffRequestId)
        {
            EmployeeCompOffRequest objEmployeeCompOffRequest = new EmployeeCompOffRequest();
            DataTable dt = eTime_ExecuteDataTable_Parameterize("select EmployeeCompOffRequest.EmployeeId, EmployeeCompOffRequest.WOP_HPDate, EmployeeCompOffRequest.IsApproved, EmployeeCompOffRequest.ApprovedBy, EmployeeCompOffRequest.Remarks, Employees.EmployeeCode, Employees.EmployeeName from EmployeeCompOffRequest inner join Employees on EmployeeCompOffRequest.EmployeeId=Employees.EmployeeId where EmployeeCompOffRequest.EmployeeCompOffRequestId=@EmployeeCompOffRequestId", "",
                ("@EmployeeCompOffRequestId", EmployeeCompOffRequestId));
            // Fields are filled only when the request exists.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                objEmployeeCompOffRequest.EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                objEmployeeCompOffRequest.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeCompOffRequest.EmployeeName = dr["EmployeeName"].ToString();
                // A null worked date becomes "". Otherwise it is formatted as yyyy-MM-dd.
                objEmployeeCompOffRequest.WOP_HPDate = dr["WOP_HPDate"] == DBNull.Value ? "" : Convert.ToDateTime(dr["WOP_HPDate"]).ToString("yyyy-MM-dd");
                // A null IsApproved becomes 0.
                objEmployeeCompOffRequest.IsApproved = (dr["IsApproved"] != DBNull.Value && Convert.ToBoolean(dr["IsApproved"])) ? 1 : 0;
                objEmployeeCompOffRequest.ApprovedBy = dr["ApprovedBy"].ToString();
                objEmployeeCompOffRequest.Remarks = dr["Remarks"].ToString();
            }
            dt.Dispose();
            return objEmployeeCompOffRequest;
        }

        #endregion Comp Off
    }
}
