/*
 * Looks up and updates biometric devices and reads the pending approval lists for attendance
 * regularization, attendance override, comp-off accrual and overtime. Each method builds a SQL
 * string and runs it through the inherited eTime_ helpers, which take an account name as their
 * last argument. Text values are quoted through EscapeSql, and comma-separated id lists pass
 * through ToIdList, so quotes and non-numeric ids are handled before any query runs. Device
 * punches live in a base DeviceLogs table plus one DeviceLogs_M_YYYY table per month, so the
 * regularization list, count, detail and approval methods work out the month table from a date
 * before querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using eTimeMate_Library.ClassObj;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        #region Defined in ExtraMethodDeviceDAL
        public string GetUserFaceCordinate(string EmployeeCodeInDevice, string BioType)
        {
            // Returns only a coordinate longer than five characters, so null, empty or very short
            // stored values count as absent. Both arguments are quoted through EscapeSql.
            string Select = "SELECT FaceCordinate FROM UsersFP WHERE BioType='" + EscapeSql(BioType) + "' and EmployeeCodeInDevice='" + EscapeSql(EmployeeCodeInDevice) + "' and FaceCordinate is not null "+ " and len(facecordinate)>5";
            return eTime_ExecuteScalarStr(Select, "");
        }
        #endregion Defined In ExyraMethodDeviceDAL
        #region Defined in ExtraMethodhysoon
        /// <summary>
        /// Returns the matching DeviceId values joined by commas. For example, rows 4 and 9 give
        /// "4,9", and no rows give an empty string. A blank DeviceSeries matches every series of
        /// the model.
        /// </summary>
        public string GetDeviceIdsByModel(string DeviceModel, string DeviceSeries = "")
        {
            StringBuilder deviceIds = new StringBuilder();
            string selectDevices = "SELECT DeviceId FROM Devices WHERE DeviceModel = '" + EscapeSql(DeviceModel) + "'";
            if (!string.IsNullOrWhiteSpace(DeviceSeries))
            {
                // The series condition is added only when a series is given, so a blank value does
                // not turn into a match on an empty series.
                selectDevices += " AND DeviceSeries = '" + EscapeSql(DeviceSeries) + "'";
            }
            DataTable dtDevices = new DataTable();
            eTime_FillDataTable(selectDevices, "", dtDevices, "");
            foreach (DataRow dr in dtDevices.Rows)
            {
                deviceIds.Append(dr["DeviceId"].ToString()).Append(",");
            }
            if (deviceIds.Length > 0)
            {
                // Drops the comma added after the last id, so the list has no trailing separator.
                deviceIds.Length--;
            }
            return deviceIds.ToString();
        }
        /// <summary>
        /// Reads the IsAIDevice flag of the device with this serial number as a boolean.
        /// </summary>
        public bool IsAIDevice(string SerialNumber)
        {

            string sqlQuery = "Select IsAIDevice from Devices where SerialNumber='" + EscapeSql(SerialNumber) + "'";
            return eTime_ExecuteScalarbool(sqlQuery, "");
        }
        /// <summary>
        /// A device counts as online when its LastPing is less than 30 minutes before the current
        /// local time. For example, a last ping at 10:00 is online at 10:25, because 10:30 is later
        /// than 10:25, and offline at 10:31.
        /// </summary>
        public bool IsDeviceOnLine(string SerialNumber)
        {

            string sqlQuery = "Select LastPing from Devices where SerialNumber='" + EscapeSql(SerialNumber) + "'";
            DateTime lastping = eTime_ExecuteScalarDateTime(sqlQuery, "");
            if (lastping.AddMinutes(30)>DateTime.Now)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Lists the ids of devices flagged as AI devices, joined by commas with no trailing comma.
        /// A non-blank DeviceSeries narrows the list to that series, and a blank one returns AI
        /// devices of every series.
        /// </summary>
        public string GetDeviceIdsByModelForAI(string DeviceSeries = "")
        {
            string AIdeviceids = "";
            string selectDevices = "select  DeviceId from Devices where IsAIDevice =1";
            if (!string.IsNullOrWhiteSpace(DeviceSeries))
            {
                selectDevices = "select  DeviceId from Devices where IsAIDevice = 1 AND DeviceSeries='" + EscapeSql(DeviceSeries) + "'";
            }
            DataTable dtDevices = new DataTable();
            eTime_FillDataTable(selectDevices, "", dtDevices, "");
            foreach (DataRow dr in dtDevices.Rows)
            {
                AIdeviceids = AIdeviceids + dr["DeviceId"].ToString() + ",";
            }
            if (AIdeviceids.EndsWith(","))
            {
                // Cuts the string at its last comma, which is the separator added after the final
                // id.
                AIdeviceids = AIdeviceids.Remove(AIdeviceids.LastIndexOf(","));
            }
            return AIdeviceids;
        }
        /// <summary>
        /// Runs one query for each serial number in the comma-separated input and collects the ids
        /// greater than zero. Blank entries are skipped. Unlike the model lookups, each id keeps
        /// its trailing comma. For example, "A1,,B2" with ids 5 and 8 gives "5,8,".
        /// </summary>
        public string GetDeviceIdsBySerialNumbers(string SerialNumbers)
        {
            string deviceids = "";
            foreach (string Serial in SerialNumbers.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(Serial))
                {
                    string selectDevices = "select  DeviceId from Devices where SerialNumber = '" + EscapeSql(Serial) + "'";
                    int DeviceId = eTime_ExecuteScalarInt(selectDevices, "");
                    if (DeviceId > 0)
                    {
                        deviceids = deviceids + DeviceId.ToString() + ",";
                    }
                }
            }
            return deviceids;
        }
        /// <summary>
        /// Does the reverse of GetDeviceIdsBySerialNumbers, with one query per id. Blank ids and
        /// blank serial numbers are skipped, and each serial number keeps a trailing comma. The id
        /// is compared as a quoted text literal.
        /// </summary>
        public string GetDeviceSerialNumbersByIds(string DeviceIds)
        {
            string SerialNumbers = "";
            foreach (string Id in DeviceIds.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(Id))
                {
                    string selectDevices = "select  SerialNumber from Devices where DeviceId = '" + EscapeSql(Id) + "'";
                    string SerialNumber = eTime_ExecuteScalarStr(selectDevices, "");
                    if (!string.IsNullOrWhiteSpace(SerialNumber))
                    {
                        SerialNumbers = SerialNumbers + SerialNumber + ",";
                    }
                }
            }
            return SerialNumbers;
        }
        /// <summary>
        /// Returns the serial number of the single device whose id is given.
        /// </summary>
        public string GetDeviceSerialNumbersByDeviceId(string DeviceId)
        {

            string selectDevices = "select  SerialNumber from Devices where DeviceId = '" + EscapeSql(DeviceId) + "'";
            return eTime_ExecuteScalarStr(selectDevices, "");
        }
        /// <summary>
        /// Reads one FingerPrint value for the device user across the given devices. ToIdList
        /// rebuilds DeviceIds as plain integers before they go into the IN list, so a non-numeric
        /// id throws before the query runs.
        /// </summary>
        public string GetHysoonUsersFP(string EmployeeCodeInDevice, string DeviceIds)
        {
            string selectDevices = "";
            selectDevices = "select  FingerPrint from usersfp where EmployeeCodeInDevice = '" + EscapeSql(EmployeeCodeInDevice) + "' and DeviceId in (" + ToIdList(DeviceIds) + ")";

            return eTime_ExecuteScalarStr(selectDevices, "");
        }
        public string UpdateHysoonDeviceCommandStatus(string DeviceCommandId, string asReturnCode, string Status = "Success")
        {

            // Sets the command's Status (default "Success"), stores the return code, and stamps
            // ExecutionDate with the current local time in yyyy-MM-dd HH:mm:ss form.
            string UpdateDeviceCommand = "Update DeviceCommands set Status='" + EscapeSql(Status) + "',ReturnValue='" + EscapeSql(asReturnCode) + "',ExecutionDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where DeviceCommandId = '" + EscapeSql(DeviceCommandId) + "'";
            return eTime_ExecuteScalarStr(UpdateDeviceCommand, "");
        }
        /// <summary>
        /// Runs caller-built SQL exactly as given, with no quoting applied. The caller owns the
        /// correctness of the statement.
        /// </summary>
        public void ExcuteCommand(string str)
        {                        
            eTime_ExecuteNonQuery(str, "");
        }
        /// <summary>
        /// Runs caller-built SQL as given and returns its scalar result as an integer.
        /// </summary>
        public int ExcuteSCommand(string str)
        {
            return eTime_ExecuteScalarInt(str, "");
        }
        #endregion Defined In Exyra Method
        #region Defined in AttRegularizeEntry

        /// <summary>
        /// Gathers unapproved punches between FromDate and ToDate from the base DeviceLogs table
        /// and from every month table the range touches. Each punch is joined with working, active
        /// employees and their company, department and location names. EmployeeFilterExpression is
        /// raw SQL, inserted both into the UserId subquery and into the employee CTE. TotalRows
        /// above zero limits each table's query separately, so the result can hold up to TotalRows
        /// rows for each table read.
        /// </summary>
        public DataTable GetEmployeeAppliedAttRegularizeEntry(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate, string AccountName = "", int TotalRows = 0)
        {
            //TotalRows If greter then 0 then its consider and if not then not
            DataTable dset = new DataTable();
            DataTable ds1 = new DataTable();
            // Starts with the base table; the month tables are read in the loop below.
            string TableName = "DeviceLogs";
            string SelectQuery = "WITH " +
                   "   CTE1   AS (" +
                   "  select top " + TotalRows + " DeviceLogId,LogDate,AttDirection,Remarks,LogRecordLocation,DownloadDate,UserId from " + TableName + " where UserId in (Select EmployeeCodeInDevice From Employees where " + EmployeeFilterExpression + ") and IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59' )," +
                   "  CTE2     AS (select EmployeeId,EmployeeCode,EmployeeCodeInDevice,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working' and " + EmployeeFilterExpression + ")" +
                   " Select CTE1.*,CTE2.EmployeeCode,CTE2.EmployeeName,CTE2.EmployeePhotoVersion,CTE2.EmployeeId " +
                   ",Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName " +
                   " from CTE1 inner join CTE2 on CTE1.UserId=CTE2.EmployeeCodeInDevice  " +
                   "  INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId " +
                   " order by LogDate desc";
            // A blank filter needs its own query text, because appending an empty expression would
            // leave "where ... and" with nothing after it.
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = "WITH " +
                   "   CTE1   AS (" +
                   "  select top " + TotalRows + " DeviceLogId,LogDate,AttDirection,Remarks,LogRecordLocation,DownloadDate,UserId from " + TableName + " where IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59' )," +
                   "  CTE2     AS (select EmployeeId,EmployeeCode,EmployeeCodeInDevice,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working')" +
                   " Select CTE1.*,CTE2.EmployeeCode,CTE2.EmployeeName,CTE2.EmployeePhotoVersion,CTE2.EmployeeId " +
                   ",Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName " +
                   " from CTE1 inner join CTE2 on CTE1.UserId=CTE2.EmployeeCodeInDevice  " +
                   "  INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId " +
                   " order by LogDate desc";
            }
            // TotalRows of 0 means no limit. Stripping "top 0 " turns "select top 0 DeviceLogId"
            // into a plain select, while "top 50 " stays as it is.
            SelectQuery = SelectQuery.Replace("top 0 ", " ");
            eTime_FillDataTable(SelectQuery, "", ds1, AccountName);
            // Moves both ends to the first of their month, so the loop visits each calendar month
            // once, whatever the day in the range.
            DateTime dtM1 = Convert.ToDateTime(FromDate.Year.ToString() + "-" + FromDate.Month.ToString() + "-01");
            DateTime dtM2 = Convert.ToDateTime(ToDate.Year.ToString() + "-" + ToDate.Month.ToString() + "-01");
            while (dtM1 <= dtM2)
            {
                // Month tables are named DeviceLogs_M_YYYY with an unpadded month. A range from
                // month 11 of year Y to month 2 of year Y+1 reads DeviceLogs_11_Y,
                // DeviceLogs_12_Y, DeviceLogs_1_(Y+1) and DeviceLogs_2_(Y+1).
                TableName = "DeviceLogs" + "_" + ((dtM1.Month.ToString()) + ("_" + (dtM1.Year.ToString())));
                SelectQuery = "WITH " +
                   "   CTE1   AS (" +
                   "  select top " + TotalRows + " DeviceLogId,LogDate,AttDirection,Remarks,LogRecordLocation,DownloadDate,UserId from " + TableName + " where UserId in (Select EmployeeCodeInDevice From Employees where " + EmployeeFilterExpression + ") and IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59' )," +
                   "  CTE2     AS (select EmployeeId,EmployeeCode,EmployeeCodeInDevice,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working' and " + EmployeeFilterExpression + ")" +
                   " Select CTE1.*,CTE2.EmployeeCode,CTE2.EmployeeName,CTE2.EmployeePhotoVersion,CTE2.EmployeeId " +
                   ",Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName " +
                   " from CTE1 inner join CTE2 on CTE1.UserId=CTE2.EmployeeCodeInDevice  " +
                   "  INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId" +
                   " order by LogDate desc";
                if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
                {
                    SelectQuery = "WITH " +
                     "   CTE1   AS (" +
                     "  select top " + TotalRows + " DeviceLogId,LogDate,AttDirection,Remarks,LogRecordLocation,DownloadDate,UserId from " + TableName + " where IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59')," +
                     "  CTE2     AS (select EmployeeId,EmployeeCode,EmployeeCodeInDevice,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working')" +
                     " Select CTE1.*,CTE2.EmployeeCode,CTE2.EmployeeName,CTE2.EmployeePhotoVersion,CTE2.EmployeeId " +
                     ",Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName " +
                     " from CTE1 inner join CTE2 on CTE1.UserId=CTE2.EmployeeCodeInDevice  " +
                     "  INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId " +
                     " order by LogDate desc";

                }
                SelectQuery = SelectQuery.Replace("top 0 ", " ");
                // A month whose query throws adds nothing, and the loop carries on with the next
                // month.
                try
                {
                    eTime_FillDataTable(SelectQuery, "", dset, AccountName);
                }
                catch (Exception ex) { }
                dtM1 = dtM1.AddMonths(1);
            }
            // The month-table rows come first, and the base-table rows from ds1 are merged in
            // after them. Each query is sorted by LogDate, but the combined table is not
            // re-sorted.
            dset.Merge(ds1);
            return dset;
        }

        /// <summary>
        /// Counts the same unapproved punches that GetEmployeeAppliedAttRegularizeEntry lists,
        /// summing the base-table count and one count per month table from FromDate's month to
        /// ToDate's month. There is no row limit. A failure on the base table propagates to the
        /// caller, while a failing month count is skipped.
        /// </summary>
        public int GetEmployeeAppliedAttRegularizeEntryCount(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate, string AccountName = "")
        {
            int RowCount = 0;
            string TableName = "DeviceLogs";
            string SelectQuery = "Select count(*)  from " + TableName + " where UserId in (Select EmployeeCodeInDevice From Employees where " + EmployeeFilterExpression + ") and IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59'";
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = "Select count(*)  from " + TableName + " where  IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59'";
            }
            RowCount = RowCount + eTime_ExecuteScalarInt(SelectQuery, AccountName);
            DateTime dtM1 = Convert.ToDateTime(FromDate.Year.ToString() + "-" + FromDate.Month.ToString() + "-01");
            DateTime dtM2 = Convert.ToDateTime(ToDate.Year.ToString() + "-" + ToDate.Month.ToString() + "-01");
            while (dtM1 <= dtM2)
            {
                TableName = "DeviceLogs" + "_" + ((dtM1.Month.ToString()) + ("_" + (dtM1.Year.ToString())));
                SelectQuery = "Select count(*)  from " + TableName + " where UserId in (Select EmployeeCodeInDevice From Employees where " + EmployeeFilterExpression + ") and IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59'";
                if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
                {
                    SelectQuery = "Select count(*)  from " + TableName + " where  IsApproved=0 and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + "  00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59'";
                }
                try
                {
                    RowCount = RowCount + eTime_ExecuteScalarInt(SelectQuery, AccountName);
                }
                catch (Exception ex) { }
                dtM1 = dtM1.AddMonths(1);
            }
            return RowCount;
        }
        #endregion
        #region Defined In Att Override Entry
        /// <summary>
        /// Lists attendance overrides whose AttendanceDate falls between the two dates and whose
        /// AppStatus is 'Applied', newest first, with employee, company, department and location
        /// names. A blank filter uses a query without the filter condition. No row limit applies,
        /// and the dates are written between # delimiters.
        /// </summary>
        public DataTable GetEmployeeAppliedAttOverrideEntry(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate)
        {
            DataTable ds = new DataTable();
            string SelectQuery = "SELECT PreserveEmployeeAttendanceId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, PreserveEmployeeAttendance.AttendanceDate,PreserveEmployeeAttendance.ToDate, PreserveEmployeeAttendance.Remarks, PreserveEmployeeAttendance.AttStatus, PreserveEmployeeAttendance.AppStatus FROM PreserveEmployeeAttendance INNER JOIN Employees ON PreserveEmployeeAttendance.EmployeeId = Employees.EmployeeId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON Employees.Location = Locations.LocationId where AttendanceDate between #" + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "# and " + EmployeeFilterExpression + " and AppStatus='Applied' order by AttendanceDate desc";
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = "SELECT PreserveEmployeeAttendanceId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, PreserveEmployeeAttendance.AttendanceDate,PreserveEmployeeAttendance.ToDate, PreserveEmployeeAttendance.Remarks, PreserveEmployeeAttendance.AttStatus, PreserveEmployeeAttendance.AppStatus FROM PreserveEmployeeAttendance INNER JOIN Employees ON PreserveEmployeeAttendance.EmployeeId = Employees.EmployeeId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON Employees.Location = Locations.LocationId where AttendanceDate between #" + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "#  and AppStatus='Applied' order by AttendanceDate desc";
            }
            eTime_FillDataTable(SelectQuery, "", ds, "");
            return ds;
        }
        #endregion
        #region Defined in ExtraMethodCompAccrual
        /// <summary>
        /// Lists unapproved comp-off requests whose WOP_HPDate lies in the range, for working,
        /// active employees matching the raw SQL filter. Every row gets a constant AppStatus of
        /// 'Applied'. TotalRows caps the requests read, and 0 removes the cap through the "top 0 "
        /// replacement below. SortBy is not used in the query.
        /// </summary>
        public DataTable GetCompOffAccrualEntries(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate, int TotalRows, string SortBy = "EmployeeCode Asc")
        {
            DataTable dt = new DataTable();
            string SelectQuery = "WITH " +
                   "   CTE1   AS (" +
                   "  select top " + TotalRows + " * from EmployeeCompOffRequest where WOP_HPDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'  and IsApproved=0 and EmployeeId in (Select EmployeeId From Employees where " + EmployeeFilterExpression + "))," +
                   "  CTE2     AS (        select EmployeeId,EmployeeCode,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working' and " + EmployeeFilterExpression + ")" +
                   " SELECT CTE1.EmployeeCompOffRequestId,CTE2.EmployeeId, CTE2.EmployeeName, CTE2.EmployeePhotoVersion,CTE2.EmployeeCode, Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, WOP_HPDate,WOP_HPDate, CTE1.Remarks, CTE1.LeaveStatus,'Applied' as AppStatus FROM CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId ";
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = "WITH " +
                   "   CTE1   AS (" +
                   "  select top " + TotalRows + " * from EmployeeCompOffRequest where WOP_HPDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'  and IsApproved=0)," +
                   "  CTE2     AS (        select EmployeeId,EmployeeCode,EmployeeName,EmployeePhotoVersion,CompanyId,DepartmentId,Location from employees where  RecordStatus=1 and Status='Working')" +
                   " SELECT CTE1.EmployeeCompOffRequestId,CTE2.EmployeeId, CTE2.EmployeeName, CTE2.EmployeePhotoVersion,CTE2.EmployeeCode, Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, WOP_HPDate,WOP_HPDate, CTE1.Remarks, CTE1.LeaveStatus,'Applied' as AppStatus FROM CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON CTE2.Location = Locations.LocationId ";
            }
            SelectQuery = SelectQuery.Replace("top 0 ", " ");
            eTime_FillDataTable(SelectQuery, "", dt, "");
            return dt;
        }
        /// <summary>
        /// Counts the same unapproved comp-off requests with no row limit. The filter is applied
        /// only through the EmployeeId subquery, so inactive employees matching it are counted.
        /// </summary>
        public int GetCompOffAccrualEntriesCount(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate)
        {
            string SelectQuery = "select count(*) from EmployeeCompOffRequest where WOP_HPDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'  and IsApproved=0 and EmployeeId in (select EmployeeId From Employees where " + EmployeeFilterExpression + ")";
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = "select count(*) from EmployeeCompOffRequest where WOP_HPDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'  and IsApproved=0";
            }
            return eTime_ExecuteScalarInt(SelectQuery, "");
        }
        #endregion
        #region Defined in ExtraMethodOvertimeApproval
        /// <summary>
        /// Lists unapproved overtime entries in the date range, returning ActualOverTime under the
        /// column name AppStatus. TotalRows is written into "top {0}", and 0 is stripped afterwards
        /// to mean no limit. The blank-filter form formats only the top clause and appends the
        /// dates and the IsApproved condition by concatenation.
        /// </summary>
        public DataTable GetOverTimeApprovalEntries(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate, int TotalRows)
        {
            DataTable dt = new DataTable();
            string SelectQuery = string.Format("SELECT top {0} EmployeeOTApprovedId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeePhotoVersion, Employees.EmployeeCode,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, AttendanceDate, EmployeeOTApproved.Remarks, EmployeeOTApproved.OverTime,EmployeeOTApproved.ActualOverTime as AppStatus FROM EmployeeOTApproved INNER JOIN Employees ON EmployeeOTApproved.EmployeeId = Employees.EmployeeId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON Employees.Location = Locations.LocationId where AttendanceDate between #{1}# and #{2}# and {3} and IsApproved=0", TotalRows, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), EmployeeFilterExpression);
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = string.Format("SELECT  top {0}  EmployeeOTApprovedId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeePhotoVersion, Employees.EmployeeCode,Companies.CompanySName, Departments.DepartmentFName,Locations.LocationName, AttendanceDate, EmployeeOTApproved.Remarks, EmployeeOTApproved.OverTime,EmployeeOTApproved.ActualOverTime as AppStatus FROM EmployeeOTApproved INNER JOIN Employees ON EmployeeOTApproved.EmployeeId = Employees.EmployeeId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Locations ON Employees.Location = Locations.LocationId where AttendanceDate between #", TotalRows) + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "# and IsApproved=0";
            }
            SelectQuery = SelectQuery.Replace("top 0 ", " ");
            eTime_FillDataTable(SelectQuery, "", dt, "");
            return dt;
        }
        /// <summary>
        /// Counts unapproved overtime entries in the range for employees matching the filter, or
        /// for all employees when it is blank.
        /// </summary>
        public int GetOverTimeApprovalEntriesCount(string EmployeeFilterExpression, DateTime FromDate, DateTime ToDate)
        {
            DataTable dt = new DataTable();
            string SelectQuery = "SELECT count(*) FROM EmployeeOTApproved where AttendanceDate between #" + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "# and EmployeeId in (Select EmployeeId From Employees where " + EmployeeFilterExpression + ") and IsApproved=0";
            if (string.IsNullOrWhiteSpace(EmployeeFilterExpression))
            {
                SelectQuery = "SELECT count(*) FROM EmployeeOTApproved where AttendanceDate between #" + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "#  and IsApproved=0";
            }
            return eTime_ExecuteScalarInt(SelectQuery, "");
        }
        #endregion
        #region Defined in ExtraMethod
        public bool IsAlreadyRunningGetLogDataOrGetUserInfoCommand(string SerialNumber)
        {
            return false;
        }
        /// <summary>
        /// Reads one punch from the month table that LogDate falls in and copies its device id,
        /// direction, download and punch times and work code into a BiometricLogs. The dates are
        /// written as yyyy-MM-dd HH:mm:ss text. When no row matches, the object comes back with its
        /// default values. LogDate must parse as a date, or the table name cannot be built.
        /// </summary>
        public BiometricLogs GetDeviceLogsDetailsByDeviceLogId(string LogDate,string DeviceLogId)
        {
            BiometricLogs biometriclogs = new BiometricLogs();

            string TableName = "DeviceLogs" + "_" + Convert.ToDateTime(LogDate).Month.ToString() + "_" + Convert.ToDateTime(LogDate).Year.ToString();

            string SelectQuery = "SELECT * from " + TableName + " where DeviceLogId='" + EscapeSql(DeviceLogId) + "'";
            DataTable ds = eTime_ReturnDataTable(SelectQuery, "");
            if(ds.Rows.Count>0)
            {
                biometriclogs.BiometricId =Convert.ToInt16(ds.Rows[0]["DeviceId"]);
                biometriclogs.PunchAttDirection = ds.Rows[0]["AttDirection"].ToString();
                biometriclogs.DBInsertionDate = Convert.ToDateTime(ds.Rows[0]["DownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                biometriclogs.SwipeDate =  Convert.ToDateTime(ds.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                biometriclogs.EmployeeCodeInDevice = ds.Rows[0]["UserId"].ToString();
                biometriclogs.WorkCode = ds.Rows[0]["WorkCode"].ToString();
            }
            ds.Dispose();
            return biometriclogs;
        }
        /// <summary>
        /// Approves or declines one regularized punch. It refuses when attendance is locked for the
        /// employee on that day. Otherwise it updates the attendance entry for the device user,
        /// writes the approval fields to the month table, and recalculates that one day for the
        /// employee. StaffId must parse as an integer for the lock check.
        /// </summary>
        public string ApproveDeclineAttRegularization(string LogDate, long DeviceLogId, int IsApproved, string ApprovedBy, string LogsApproveDeclineDateTime, string StaffId)
        {
            AttMonthDAL objAtt = new AttMonthDAL(_tenantDbContext,objSessionSystemUser);
            // Both ends of the lock check are the log's own date, so only that single day is
            // tested.
            if (objAtt.IsAttendanceLockedByEmployeeId(Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd"), Convert.ToInt32(StaffId), ""))
            {
                // An early return here leaves both the log row and attendance untouched.
                return "Attendance is locked for selected date range.";
            }
            AttendanceLogDAL objLog = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            string TableName = "DeviceLogs" + "_" + Convert.ToDateTime(LogDate).Month.ToString() + "_" + Convert.ToDateTime(LogDate).Year.ToString();
            string SelectQuery = "select UserId from " + TableName + " where DeviceLogId=" + DeviceLogId.ToString();
            object EmployeeCodeInDevice = eTime_ExecuteScalar(SelectQuery, "");
            // If no UserId is found for the log id, the attendance-entry update is skipped, but
            // the approval update still runs.
            if (EmployeeCodeInDevice != null)
            {
                objLog.UpdateAttendanceEntryByEmployeeCodeInDevice(EmployeeCodeInDevice.ToString(), LogDate, 0);
            }
            try
            {
                SelectQuery = "Update " + TableName + " set IsApproved=" + IsApproved.ToString() + ",ApprovedBy='" + EscapeSql(ApprovedBy) + "',LogsApproveDeclineDateTime='" + EscapeSql(LogsApproveDeclineDateTime) + "' where DeviceLogId=" + DeviceLogId.ToString();
             
                eTime_ExecuteNonQuery(SelectQuery, "");

            }
            catch (Exception ex)
            {
                // On failure, passes the table name and error message to CreateMissedColumn and
                // retries the update once. If the retry also throws, the exception reaches the
                // caller, and no recalculation happens.
                CreateMissedColumn(TableName, ex.Message);
                eTime_ExecuteNonQuery(SelectQuery, "");

           }
            // Recalculation runs only after the log row has been written, and covers just the
            // log's date.
            objLog.CalculateAttendanceByEmployeeId(StaffId, Convert.ToDateTime(LogDate).Date, Convert.ToDateTime(LogDate).Date, "");
            return "AttRegularization updated Successfully.";
        }
        #endregion
        #region Defined in Migration
        /// <summary>
        /// Turns the Devices.DeviceLocation text column into an integer column that holds Locations
        /// ids. The old names are read first, because dropping the column erases them. Each
        /// distinct old name is then matched to a Locations row by LocationCode, or added as a new
        /// location, and written back as an id. The statements run one by one, so a failure partway
        /// leaves the schema already changed.
        /// </summary>
        public void MigrateLocationNametoLocationIdDevice()
        {
            string SelectQuery = "SELECT DeviceId,DeviceLocation from Devices Where DeviceLocation is not null and DeviceLocation<>''";
            DataGridDAL objDataGrid = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable ds = objDataGrid.getDataGridRecordsWithSQL(SelectQuery, "");
            string SqlQuery = "";
            // Oracle needs the ADD( ... NUMBER(10,0)) form. SQL Server and every other
            // DatabaseType value use the same int statement.
            if (DatabaseType == "SQL Server")
            {
                SqlQuery = "ALTER TABLE Devices DROP COLUMN DeviceLocation";
                eTime_ExecuteNonQuery(SqlQuery, "");
                SqlQuery = "ALTER TABLE Devices ADD DeviceLocation int";
                eTime_ExecuteNonQuery(SqlQuery, "");

            }
            else if (DatabaseType == "Oracle")
            {
                SqlQuery = "ALTER TABLE Devices DROP COLUMN DeviceLocation";
                eTime_ExecuteNonQuery(SqlQuery, "");
                SqlQuery = "ALTER TABLE Devices ADD( DeviceLocation NUMBER(10,0))";
                eTime_ExecuteNonQuery(SqlQuery, "");


            }
            else
            {
                SqlQuery = "ALTER TABLE Devices DROP COLUMN DeviceLocation";
                eTime_ExecuteNonQuery(SqlQuery, "");
                SqlQuery = "ALTER TABLE Devices ADD DeviceLocation int";
                eTime_ExecuteNonQuery(SqlQuery, "");

            }
            // Ensures a location with code 'None' exists, creating it when the lookup returns 0,
            // and keeps its id for the final fallback update.
            SelectQuery = "Select LocationId from Locations Where LocationCode='None'";
            int DNoneLocationId = eTime_ExecuteScalarInt(SelectQuery, "");
            if (DNoneLocationId == 0)
            {
                string AddNewQuery = "INSERT INTO Locations( LocationName, LocationCode,IsActive) VALUES ('None','None',1)";
                eTime_ExecuteNonQuery(AddNewQuery, "");
                SelectQuery = "Select LocationId from Locations Where LocationCode='None'";
                DNoneLocationId = eTime_ExecuteScalarInt(SelectQuery, "");

            }
            // Works on the distinct DeviceLocation values, so each name is looked up or inserted
            // only once. Single quotes are removed from names before they go into SQL.
            foreach (DataRow dr in ds.DefaultView.ToTable(true, "DeviceLocation").Rows)
            {
                SelectQuery = "Select LocationId from Locations Where LocationCode='" + dr["DeviceLocation"].ToString().Replace("'", "") + "'";
                int DLocationId = eTime_ExecuteScalarInt(SelectQuery, "");
                if (DLocationId == 0)
                {
                    string AddNewQuery = "INSERT INTO Locations( LocationName, LocationCode,IsActive) VALUES ('" + dr["DeviceLocation"].ToString().Replace("'", "") + "','" + dr["DeviceLocation"].ToString().Replace("'", "") + "',1)";
                    eTime_ExecuteNonQuery(AddNewQuery, "");
                    SelectQuery = "Select LocationId from Locations Where LocationCode='" + dr["DeviceLocation"].ToString().Replace("'", "") + "'";
                    DLocationId = eTime_ExecuteScalarInt(SelectQuery, "");
                }
                // Applies the resolved location id to every device that had this name, using the
                // rows read before the column was dropped.
                foreach (DataRow dri in ds.Select("DeviceLocation='" + dr["DeviceLocation"].ToString().Replace("'", "") + "'"))
                {
                    string Updatedevice = "UPDATE Devices SET DeviceLocation=" + DLocationId.ToString() + " WHERE DeviceId=" + dri["DeviceId"].ToString();
                    eTime_ExecuteNonQuery(Updatedevice, "");
                }
            }
            // Points the devices matched by this WHERE clause at the 'None' location.
            SelectQuery = "UPDATE Devices SET DeviceLocation=" + DNoneLocationId.ToString()+ " WHERE DeviceLocation=0 OR DeviceLocation='' OR DeviceLocation is null and IsNonUsableDevice=0 and IsMEDevice=0";
            eTime_ExecuteNonQuery(SelectQuery, "");
            
        }
        #endregion
        /// <summary>
        /// Records a privilege change for a device user, stamped with the current local time.
        /// DeviceId is parsed as an invariant-culture long, so non-numeric input throws a
        /// FormatException before any SQL is sent. The text fields are quoted through EscapeSql.
        /// </summary>
        public void InsertDeviceUserChangePrivilege(string DeviceId, string UserId, string PreviousPrivilege, string NewPrivilege, string LastModifiedBy)
        {

            string SelectQuery = "INSERT INTO DeviceUserChangePrivilege(DeviceId, UserId, PreviousPrivilege, NewPrivilege, LastModifiedBy, ModifiedDate) VALUES (" + long.Parse(DeviceId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + ",'" + (EscapeSql(UserId) + ("','" + (EscapeSql(PreviousPrivilege) + ("','" + (EscapeSql(NewPrivilege) + ("','" + (EscapeSql(LastModifiedBy) + ("',#" + (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ("#)" + ""))))))))));
            eTime_ExecuteNonQuery(SelectQuery, "");
        }
        /// <summary>
        /// Stores the device's latest ping time and reported info and counts, matched by serial
        /// number. LastPing is inserted as given between # delimiters, and the counts are written
        /// as quoted text. DeviceModel is not used.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfo(string SerialNumber, string DeviceModel, string DeviceInfo, string UserCount, string FPCount, string AttLogsCount, string LastPing)
        {

            string SelectQuery = "Update Devices  set LastPing=#" + EscapeSql(LastPing) + "#,DeviceInfo='" + EscapeSql(DeviceInfo) + "',UserCount='" + EscapeSql(UserCount) + "',FPCount='" + EscapeSql(FPCount) + "',AttLogsCount='" + EscapeSql(AttLogsCount) + "' where SerialNumber='" + EscapeSql(SerialNumber) + "'";
            eTime_ExecuteNonQuery(SelectQuery, "");
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, turning O'Neil
        /// into O''Neil. A null stays null, which string concatenation then writes as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Rebuilds a comma-separated id list as plain integers for an IN clause. Blank entries are
        /// dropped, and surrounding spaces are allowed by long.Parse, so "3, 7,,12" becomes
        /// "3,7,12". A null input gives an empty string, and a non-numeric entry throws a
        /// FormatException.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string id in (ids ?? "").Split(','))
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    parts.Add(long.Parse(id, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", parts);
        }
    }
   
}
