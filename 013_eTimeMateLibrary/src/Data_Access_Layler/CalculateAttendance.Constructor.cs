/*
 * Sets up one attendance-calculation run. The constructor parses the date range and the
 * comma-separated department, employee and device-code lists, and turns them into filter
 * fragments. It loads device details and master settings from the tenant database and copies those
 * settings into the private fields the rest of the partial class reads. The employee and
 * device-code filters take one of three forms, chosen by list size: a plain IN list, OR-joined
 * chunks, or staging tables filled by CreateTempTableAndInsertData. The master-wise load must
 * finish before the settings row is read, because every App_MasterSettings_* assignment below it
 * takes its value from that row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// This public dictionary is keyed by an (int, int) tuple. It starts empty, and nothing in
        /// this constructor fills it.
        /// </summary>
        public Dictionary<(int, int), double> Master_EmployeeLeaveBalanceDictionary = new Dictionary<(int, int), double>();

        /// <summary>
        /// This public array holds 18 status codes, in a fixed order.
        /// </summary>
        public string[] AttendanceCalculationStatus = new string[] { "P", "A", "½P", "HP", "WOP", "WOA", "HOA", "H", "WO", "½PLD", "½PPLD", "ALD", "APLD", "½PCL", "¾PCL", "½PL", "½PE", "ACL" };
        /// <summary>
        /// The constructor overwrites this default with the ShiftId whose ShiftCode is 'NS'.
        /// </summary>
        private int App_Shift_ShiftId = 3;
        private string App_Shift_ShiftScheduleType = "Static", App_Shift_ShiftCode = "", App_Shift_PartialDay = "", App_Shift_HalfDayDays = "", App_Shift_PartialDay2 = "", App_Shift_HalfDay2Days = "";
        private string App_Category_DeductSinglePunchLeaveDay = "";
        private int? App_Category_MinOT = 0;
        private bool App_Category_IsMarkWOAHOAforLDur = true, App_Category_IsMarkLateEarlyOnWo = true, App_Category_IsUseHHmmss = true;
        private string App_Category_OTFormula = "", App_Category_WorkDurationFormula = "", App_Category_TotalDurationFormula = "";
        private string App_Category_WeeklyOff1Day = "", App_Category_WeeklyOff2Day = "", App_Category_WeeklyOff2days = "";

        // AutoShift_FirstPunch, OutDoor_FirstPunch
        private DateTime AutoShift_FirstPunch = Convert.ToDateTime("1900-01-01"),
                         OutDoor_FirstPunch = Convert.ToDateTime("1900-01-01");

        // ComplianceFree
        private String App_Category_WeeklyOff1Day_ComplainceFree = "",
                       App_Category_WeeklyOff2Day_ComplainceFree = "",
                       App_Category_WeeklyOff2days_ComplainceFree = "";

        private string App_Category_AbsentType = "", App_Category_ForSinglePunch = "", App_Category_DeductContiLateLeaveDay = "", App_Category_LateEarlyRecurringType = "", App_Category_DeductLateByLeaveDay = "", App_Category_DeductEarlyByLeaveDay = "", App_Category_AbsentLeaveDuductionType = "", App_Category_AbsentLeaveDuductionFor = "", App_Category_DeductContiEarlyLeaveDay = "", App_Category_AbsentTypeConEarly = "";
        /// <summary>
        /// The constructor replaces PunchBeginDuration and both MinDiffBetweenTwoPunch values with
        /// values from the master settings row. ShortLeaveTypeId is replaced by the first
        /// short-leave type found.
        /// </summary>
        private int App_MasterSettings_PunchBeginDuration = 1, App_MasterSettings_MinDiffBetweenTwoPunch = 1, App_MasterSettings_MinDiffBetweenTwoPunch2 = 1, App_MasterSettings_ShortLeaveTypeId = 1;
        private string App_MasterSettings_ShiftBeginTime = "", App_MasterSettings_ShiftEndTime = "";
        private string App_MasterSettings_AttendanceYearStartMonth = "";
        /// <summary>
        /// The AttendanceLockOn query overwrites this default. The master settings row then
        /// overwrites it again, and uses 1 when the column is null.
        /// </summary>
        private int App_MasterSettings_AttendanceLockOn = 31;

        /// <summary>
        /// The constructor replaces both defaults with the ids returned by DeviceDAL.
        /// </summary>
        private int MEDeviceId = 5; //ME Device
        private int SpecialOffDeviceId = 2; //Special Off device
        /// <summary>
        /// A null column in the master settings row sets each of these four work codes back to -1,
        /// the same value as this default.
        /// </summary>
        private int App_MasterSettings_InWorkCode = -1;
        private int App_MasterSettings_OutWorkCode = -1;
        private int App_MasterSettings_BreakOutWorkCode = -1;
        private int App_MasterSettings_BreakInWorkCode = -1;
        private string App_MasterSettings_OptionalHolidayType = "RestrictedHoliday";
        private string App_MasterSettings_CalcAutoShiftAsPer = "ShiftBeginTime";
        private bool App_MasterSettings_CDiffDaySBeginInTime = true;
        /// <summary>
        /// This holds a comma-separated list of alternate-direction device ids. It always ends with
        /// 5.
        /// </summary>
        private string DeviceIds = "";
        private int CompoffLeaveTypeId = 2;

        private int App_Employee_CategoryId = 1;
        private string App_Employee_EmployeeCodeInDevice = "";
        private string App_Employee_EmployeeName = "";
        private string App_Employee_EmployeeCode = "";
        private int App_Employee_CompanyId = 1, App_Employee_DepartmentId = 1;

        /// <summary>
        /// This holds a "DeviceId not in (...)" fragment built from the non-attendance device ids
        /// plus 2.
        /// </summary>
        private string OnlyNonAttendanceDevicesIds = "";



        /// <summary>
        /// Dates arrive as text and are parsed with Convert.ToDateTime. The three id arguments are
        /// comma-separated lists, and a single trailing comma is allowed. The constructor throws
        /// when ToDate falls after today.
        /// </summary>
        public CalculateAttendance(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds, string _LastAttendanceCalculatedFrom, string EmployeeCodeInDevices, string CloudAccountName, ClassObj.TenantDbContext tenant, ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
            LastAttendanceCalculatedFrom = _LastAttendanceCalculatedFrom;
            DateTime paramFromDate = Convert.ToDateTime(FromDate),
                                   paramToDate = Convert.ToDateTime(ToDate);
            // Only the calendar dates are compared, so a ToDate equal to today is accepted. A
            // ToDate of tomorrow throws before any database call is made.
            if (paramToDate.Date > DateTime.Now.Date)
            {
                throw new Exception("Future Date Attendance calculation is restricted");
            }
            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            // This variable is never reassigned, so the device-details query below gets an empty
            // filter expression.
            string AttendanceCalculationCloudAccountName = "";
            string ShiftFilterExpression = "", LeaveFilterExpression = "",
                   SpecialEntryFilterExpression = "";
            String AttendanceDateFilterExpression = "";

            SettingsDAL objDAL_Settings = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DeviceDAL objDAL_Device = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            this.MEDeviceId = objDAL_Device.GetMEDeviceId();
            this.SpecialOffDeviceId = objDAL_Device.GetOD_DeviceId();
            this.objParallelAttExport = objDAL_Settings.GetParallelAttExportDetails(CloudAccountName: CloudAccountName);

            // Each of these three trims drops only the final comma. For example, "4,9," becomes
            // "4,9", while "4,9,," keeps one trailing comma, which the splits below then discard.
            if (EmployeesIds.EndsWith(","))
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));

            if (DepartmentsIds.EndsWith(","))
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));

            if (EmployeeCodeInDevices.EndsWith(","))
                EmployeeCodeInDevices = EmployeeCodeInDevices.Remove(EmployeeCodeInDevices.LastIndexOf(','));

            // Any piece that isn't an integer is dropped without error. For example, "3,x,7" gives
            // [3, 7], and an empty string gives an empty list.
            var idList = DepartmentsIds
                        .Split(',')
                        .Where(i => int.TryParse(i, out _))
                        .Select(int.Parse)
                        .ToList();

            string groupedDept = CommonFunction.BuildChunkedInClause("DepartmentId", idList);

            var empIdList = EmployeesIds.Split(',')
                                .Where(i => int.TryParse(i, out _))
                                .Select(int.Parse)
                                .ToList();

            // Device codes stay strings. Blank entries are skipped and the rest are trimmed, so "
            // A1 ,,22" gives ["A1", "22"].
            var userIdList = EmployeeCodeInDevices.Split(',')
                                .Where(i => !string.IsNullOrWhiteSpace(i))
                                .Select(s => s.Trim())
                                .ToList();

            // This keeps only the codes made up entirely of ASCII digits. From the example above,
            // only "22" remains.
            var numericUserIdList = userIdList
                                .Where(s => s.All(c => c >= '0' && c <= '9'))
                                .ToList();

            String Att_EmployeeIdIn = "";
            String Att_EmployeeCodeInDeviceIn="";
            bool UseTempTable = false;

            // The employee id count picks the filter form. Below 5000 ids, a single IN list is
            // used. From 5000 to 9999, chunked ORs are used. At 10000 or more, the ids go into
            // staging tables and the filter becomes a subselect.
            const int ChunkSize = 5000;
            if (empIdList.Count < ChunkSize)
            {
                Att_EmployeeIdIn = "EmployeeId IN (" + string.Join(",", empIdList) + ")";
                // Every trimmed device code goes into this quoted IN list, as the staging-table
                // branch also keeps every trimmed code.
                Att_EmployeeCodeInDeviceIn = "UserId IN (" + string.Join(",", userIdList.Select(s => "'" + s.Replace("'", "''") + "'")) + ")";
            }
            else if (empIdList.Count < 10000)
            {
                // build one IN per chunk, then OR them together
                Att_EmployeeIdIn=CommonFunction.BuildChunkedInClause("EmployeeId", empIdList);
                // In this branch, only the all-digit device codes reach the chunked clause, so
                // codes that contain letters are left out of the UserId filter.
                Att_EmployeeCodeInDeviceIn = CommonFunction.BuildChunkedInClause("UserId", numericUserIdList);
            }
            
            else
            {
                // This runs only for 10000 or more employee ids. It sets UseTempTable so the
                // loader knows the filters refer to the staging tables.
                CreateTempTableAndInsertData(empIdList, userIdList, CloudAccountName);
                Att_EmployeeIdIn = "EmployeeId IN (SELECT EmployeeId FROM Staging_EmployeeIds )";
                Att_EmployeeCodeInDeviceIn = "UserId IN (SELECT UserId FROM Staging_UserIds )";

                UseTempTable = true;
            }
                
              
              
            // The leave filter is the date-overlap test on LeaveDate, joined with the employee
            // filter. It keeps only approved rows with a positive EmployeeLeaveEntryId.
            StringBuilder LeaveFilterExpression_Sb = new StringBuilder();
            LeaveFilterExpression_Sb.Append(DatewiseFilterExpressionwithFromDateAndTodate(LeaveFilterExpression, "LeaveDate", FromDate, ToDate));
            LeaveFilterExpression_Sb.Append(" AND ").Append(Att_EmployeeIdIn);
            LeaveFilterExpression_Sb.Append(" AND IsApproved=true");
            LeaveFilterExpression_Sb.Append(" and EmployeeLeaveEntryId>0");
            LeaveFilterExpression = LeaveFilterExpression_Sb.ToString();

            // The special-entry filter follows the same pattern, using SpecialEntryDate and a
            // positive EmployeeSpecialEntryId.
            StringBuilder SE_FilterExpression_Sb = new StringBuilder();
            SE_FilterExpression_Sb.Append(DatewiseFilterExpressionwithFromDateAndTodate(SpecialEntryFilterExpression, "SpecialEntryDate", FromDate, ToDate));
            SE_FilterExpression_Sb.Append(" AND ").Append(Att_EmployeeIdIn);
            SE_FilterExpression_Sb.Append(" AND IsApproved=true");
            SE_FilterExpression_Sb.Append(" and EmployeeSpecialEntryId>0");
            SpecialEntryFilterExpression = SE_FilterExpression_Sb.ToString();


            // The shift filter limits ShiftDate to the range. It adds a DepartmentId list only
            // when at least one department id parsed, so an empty list leaves departments
            // unfiltered instead of producing "in ()".
            StringBuilder SD_FilterExpression_Sb = new StringBuilder();
            SD_FilterExpression_Sb.Append(" ShiftDate between #").Append(FromDate).Append("# and #").Append(ToDate).Append("# and ");
            if (idList.Count > 0)
            {
                SD_FilterExpression_Sb.Append(" DepartmentId in (").Append(string.Join(",", idList)).Append(") and ");
            }
            SD_FilterExpression_Sb.Append(" DepartmentShiftId>0");
            ShiftFilterExpression = SD_FilterExpression_Sb.ToString();

            // This has the same date bounds as the shift filter, without the department and id
            // conditions.
            AttendanceDateFilterExpression = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# ";

            this.Master_DeviceDetails = objDataGridDAL.getDataGridRecords(EntityName: "AttCalculation_DeviceDetails", FilterExpression: AttendanceCalculationCloudAccountName, AccountName: CloudAccountName);
            // Rows are indexed by DeviceId for direct lookup. A repeated DeviceId makes
            // ToDictionary throw ArgumentException.
            this.Master_DictionaryDeviceDetails = this.Master_DeviceDetails.AsEnumerable().ToDictionary(key => Convert.ToInt32(key["DeviceId"]), value => value);


            var DeviceIdsList = new List<string>();
            var DeviceIdsList_Alternate = new List<string>();
            foreach (DataRow item in this.Master_DeviceDetails.Rows)
            {
                var DeviceId = item["DeviceId"]?.ToString();
                if (string.IsNullOrEmpty(DeviceId))
                    continue;

                // A null DeviceType counts as "Attendance", so that device stays out of the
                // exclusion list.
                var DeviceType = item["DeviceType"] == DBNull.Value ? "Attendance" : item["DeviceType"].ToString();
                var DeviceDirection = item["DeviceDirection"]?.ToString();

                if (DeviceType != "Attendance")
                    DeviceIdsList.Add(DeviceId);

                // The comparison must match the exact text, including the single backslash between
                // In and Out.
                if (DeviceDirection == "Alternate In\\Out Device")
                    DeviceIdsList_Alternate.Add(DeviceId);
            }
            // The literal ids 2 and 5 are always appended, so neither joined list is ever empty.
            // This also means OnlyNonAttendanceDevicesIds is never "not in ()".
            DeviceIdsList.Add("2");
            DeviceIdsList_Alternate.Add("5");
            OnlyNonAttendanceDevicesIds = "DeviceId not in (" + string.Join(",", DeviceIdsList) + ")";
            DeviceIds = string.Join(",", DeviceIdsList_Alternate);

            string sql = "";
            sql = "select IsSingleAttTable from MasterSettings ";
            // These two settings are read by direct scalar query. AttendanceLockOn is read again
            // from the master settings row further down, and that later value is the one that
            // stays.
            this.App_MasterSettings_IsSingleAttTable = eTime_ExecuteScalarbool(sql, CloudAccountName);

            sql = "select AttendanceLockOn from MasterSettings ";
            this.App_MasterSettings_AttendanceLockOn = eTime_ExecuteScalarInt(sql, CloudAccountName);

            sql = "Select LeaveTypeId from leavetypes where IsCoffLeave=1";
            this.CompoffLeaveTypeId = eTime_ExecuteScalarInt(sql, "");

            // Oracle has no TOP, so that branch limits the result with ROWNUM instead.
            string sql_2 = "Select top 1 LeaveTypeId from LeaveTypes where IsShortLeave=1 and RecordStatus=1";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                sql_2 = "select LeaveTypeId from LeaveTypes where IsShortLeave=1 and RecordStatus=1 and ROWNUM <= 1 ";
            }
            this.App_MasterSettings_ShortLeaveTypeId = eTime_ExecuteScalarInt(sql_2, CloudAccountName);

            sql = "select top 1 UserId from systemusers where IsComplnFreeLogin=1 and (IsManager=0 or IsManager is null) and IsAdmin=1";
            if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                sql = "select UserId from systemusers where IsComplnFreeLogin=1 and IsManager=0 and IsAdmin=1 and ROWNUM <= 1 ";
            }
            // Any positive UserId returned turns the compliance-free flag on. This constructor
            // never sets the flag back to false.
            if (eTime_ExecuteScalarInt(sql, CloudAccountName) > 0)
                this.App_IsCompianceFreeLoginAvailable = true;

            // This receives every filter built above and the staging-table flag. The reads that
            // follow take row 0 of Master_MasterSettingsDetails, so an empty table there throws
            // IndexOutOfRangeException.
            this.LoadMasterWiseDataTableAndConvertToMasterDictionary(FromDate, ToDate, Att_EmployeeIdIn,Att_EmployeeCodeInDeviceIn, ShiftFilterExpression, AttendanceDateFilterExpression, UseTempTable,CloudAccountName);
            var drMaster = this.Master_MasterSettingsDetails.Rows[0];
            this.App_MasterSettings_PunchBeginDuration = drMaster["PunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(drMaster["PunchBeginDuration"]);
            this.IsCheckAttRecalculation = (drMaster["IsCheckAttRecalculation"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["IsCheckAttRecalculation"]);
            this.App_MasterSettings_MinDiffBetweenTwoPunch = drMaster["MinDiffBetweenTwoPunch"] == DBNull.Value ? 0 : Convert.ToInt32(drMaster["MinDiffBetweenTwoPunch"]);
            // The second minimum-gap setting starts as a copy of the first.
            this.App_MasterSettings_MinDiffBetweenTwoPunch2 = this.App_MasterSettings_MinDiffBetweenTwoPunch;
            // Dots are changed to colons, so a stored "09.30" becomes "09:30".
            this.App_MasterSettings_ShiftBeginTime = Convert.ToString(drMaster["ShiftBeginTime"]).Replace(".", ":");
            this.App_MasterSettings_ShiftEndTime = Convert.ToString(drMaster["ShiftEndTime"]).Replace(".", ":");
            // This keeps the second dash-separated part of AttendanceYearStartOn. For "x-04-01"
            // that part is "04". A value with no dash throws here.
            this.App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(drMaster["AttendanceYearStartOn"]).Split('-')[1];
            // IsFixedShift, IsDeviceCodeSame and IsAutoShift have no DBNull check, so those
            // columns must hold a value or Convert.ToBoolean throws.
            this.App_MasterSettings_IsFixedShift = Convert.ToBoolean(drMaster["IsFixedShift"]);
            this.App_MasterSettings_IsSDNameInPRecords = (drMaster["IsSDNameInPRecords"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["IsSDNameInPRecords"]);
            this.App_MasterSettings_IsSetStatusAsP1P2 = (drMaster["IsSetStatusAsP1P2"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["IsSetStatusAsP1P2"]);
            this.App_MasterSettings_ChpredayshiftForNS = (drMaster["ChpredayshiftForNS"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["ChpredayshiftForNS"]);
            this.App_MasterSettings_AutoGrantAutoForwardCOff = (drMaster["AutoGrantAutoForwardCOff"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["AutoGrantAutoForwardCOff"]);
            // Convert.ToInt16 limits these work codes to the short range, even though the fields
            // are int.
            this.App_MasterSettings_InWorkCode = drMaster["InWorkCode"] == DBNull.Value ? -1 : Convert.ToInt16(drMaster["InWorkCode"]);
            this.App_MasterSettings_OutWorkCode = drMaster["OutWorkCode"] == DBNull.Value ? -1 : Convert.ToInt16(drMaster["OutWorkCode"]);
            this.App_MasterSettings_BreakOutWorkCode = drMaster["BreakOutWorkCode"] == DBNull.Value ? -1 : Convert.ToInt16(drMaster["BreakOutWorkCode"]);
            this.App_MasterSettings_BreakInWorkCode = drMaster["BreakInWorkCode"] == DBNull.Value ? -1 : Convert.ToInt16(drMaster["BreakInWorkCode"]);
            this.App_MasterSettings_IsCloudApp = drMaster["IsCloudApp"] == DBNull.Value ? 0 : Convert.ToInt16(drMaster["IsCloudApp"]);
            this.App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(drMaster["IsDeviceCodeSame"]);
            this.App_MasterSettings_IsAutoShift = Convert.ToBoolean(drMaster["IsAutoShift"]);
            // When this column is null, the fallback is 1, not the field's default of 31.
            this.App_MasterSettings_AttendanceLockOn = drMaster["AttendanceLockOn"] == DBNull.Value ? 1 : Convert.ToInt32(drMaster["AttendanceLockOn"]);
            this.App_MasterSettings_OptionalHolidayType = drMaster["OptionalHolidayType"] == DBNull.Value ? "RestrictedHoliday" : Convert.ToString(drMaster["OptionalHolidayType"]);
            this.App_MasterSettings_CalcAutoShiftAsPer = drMaster["CalcAutoShiftAsPer"] == DBNull.Value ? "ShiftBeginTime" : Convert.ToString(drMaster["CalcAutoShiftAsPer"]);
            this.App_MasterSettings_CDiffDaySBeginInTime = (drMaster["CDiffDaySBeginInTime"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["CDiffDaySBeginInTime"]);
            this.App_MasterSettings_IsValidateWoHoExists = (drMaster["IsValidateWoHoExists"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["IsValidateWoHoExists"]);
            this.App_MasterSettings_IsCheckCateroryWiseDevice = (drMaster["IsCheckCateroryWiseDevice"] == DBNull.Value) ? false : Convert.ToBoolean(drMaster["IsCheckCateroryWiseDevice"]);
            // Each system device is found by its short name. The same lookup pattern finds the
            // shifts by ShiftCode.
            this.App_Device_LeaveDevice = eTime_ExecuteScalarInt("select DeviceId from Devices where DeviceSName='Leave Device'", "");
            this.App_Device_ODDevice = eTime_ExecuteScalarInt("select DeviceId from Devices where DeviceSName='Special Off Device'", "");
            this.App_Device_AbsentDevice = eTime_ExecuteScalarInt("select DeviceId from Devices where DeviceSName='Absent Device'", "");
            this.App_Device_SystemEntryDevice = eTime_ExecuteScalarInt("select DeviceId from Devices where DeviceSName='SE'", "");
            // The NS shift id is stored in both App_Shift_ShiftId and App_Shift_NoShift.
            this.App_Shift_ShiftId = App_Shift_NoShift = eTime_ExecuteScalarInt("select ShiftId from shifts where ShiftCode='NS'", "");
            this.App_Shift_WeekOffShift = eTime_ExecuteScalarInt("select ShiftId from shifts where ShiftCode='WO'", "");
            this.App_Shift_HolidayShift = eTime_ExecuteScalarInt("select ShiftId from shifts where ShiftCode='H'", "");
            this.App_Shift_FixedShift = eTime_ExecuteScalarInt("select ShiftId from shifts where ShiftCode='FS'", "");

            objSystemDefinedLeaveTypes_Tuple = objDAL_Settings.GetAllSystemDefinedLeaveTypeIds();
        }



        /// <summary>
        /// This creates two staging tables and bulk-loads them. Staging_EmployeeIds holds the
        /// integer employee ids and Staging_UserIds holds the trimmed device codes. The
        /// constructor's subselect filters then read from these tables.
        /// </summary>
        public void CreateTempTableAndInsertData(List<int> empIdList, List<string> userIdList, string CloudAccountName)
        {
            // EmployeeId is the PRIMARY KEY, so a repeated id in empIdList conflicts with that
            // key.
            var script = "CREATE TABLE Staging_EmployeeIds (EmployeeId INT NOT NULL PRIMARY KEY);";

            var employeeIds = new DataTable();
            employeeIds.Columns.Add("EmployeeId", typeof(int));
            foreach (var id in empIdList)
                employeeIds.Rows.Add(id);

            eTime_BulkInsert_CreateTempTable(employeeIds, "Staging_EmployeeIds", script, CloudAccountName);

            // UserId is NVARCHAR(100) and the PRIMARY KEY. Device codes must therefore fit in 100
            // characters and be unique after trimming.
            var script2 = "CREATE TABLE Staging_UserIds ( UserId NVARCHAR(100) NOT NULL PRIMARY KEY);";

            var userIds = new DataTable();
            userIds.Columns.Add("UserId", typeof(string));
            // Blank codes are skipped again here, which keeps the NOT NULL column from receiving
            // empty entries.
            foreach (var id in userIdList)
                if (!string.IsNullOrWhiteSpace(id))
                    userIds.Rows.Add(id.Trim());
            eTime_BulkInsert_CreateTempTable(userIds, "Staging_UserIds", script2, CloudAccountName);

        }

        /// <summary>
        /// This returns the ids split into IN groups of up to chunkSize, joined with OR and wrapped
        /// in parentheses. For 2500 ids and a chunkSize of 1000, it gives three groups: ids 1–1000,
        /// 1001–2000 and 2001–2500. An empty list returns "()". chunkSize must be positive for the
        /// loop to advance.
        /// </summary>
        public string BuildChunkedInClause(string columnName, List<int> ids, int chunkSize = 1000)
        {
            var sb = new System.Text.StringBuilder();
            int count = ids.Count;

            for (int i = 0; i < count; i += chunkSize)
            {
                // grab up to chunkSize items
                var chunk = ids.Skip(i).Take(chunkSize);
                // if we already appended one, add the OR
                if (sb.Length > 0)
                    sb.Append(" OR ");

                // append the “EmployeeId IN (a,b,c,…)” for this chunk
                sb.Append(columnName)
                  .Append(" IN (")
                  .Append(string.Join(",", chunk))
                  .Append(")");
            }

            // wrap whole thing in parens so you can safely stick it inside other filters
            return "(" + sb.ToString() + ")";
        }
        /// <summary>
        /// This builds a test for records that overlap the range. A record matches if its start
        /// date lies inside the range, or its ToDate lies inside the range, or it spans the whole
        /// range. The end column is always named ToDate, whatever name is passed for the start
        /// column.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string filterExpression, string fromDateName, string fromDate, string toDate)
        {
            StringBuilder FilterExpression_Sb = new StringBuilder();
            // An existing filter is kept in front and joined with "and". Otherwise the expression
            // starts directly with the overlap test.
            if (!string.IsNullOrEmpty(filterExpression))
            {
                FilterExpression_Sb.Append(filterExpression).Append(" and ((").Append(fromDateName).Append(" >= #").Append(fromDate)
                        .Append("# and ");
            }
            else
            {
                FilterExpression_Sb.Append(" ((").Append(fromDateName).Append(" >= #").Append(fromDate).Append("# and ");
            }
            // With fromDateName set to LeaveDate, the result reads: ((LeaveDate >= #F# and
            // LeaveDate <= #T#) or (ToDate >= #F# and ToDate <= #T#) or (LeaveDate <= #F# and
            // ToDate >= #T#)).
            FilterExpression_Sb.Append(fromDateName).Append(" <= #").Append(toDate)
                    .Append("#) or ")
                    .Append(" (ToDate >= #").Append(fromDate).Append("# and ")
                    .Append(" ToDate <= #").Append(toDate).Append("# ) or ")
                    .Append(" (").Append(fromDateName).Append(" <= #").Append(fromDate).Append("# and ")
                    .Append(" ToDate >= #").Append(toDate).Append("# ))");
            return FilterExpression_Sb.ToString();
        }
    }
}
