/*
 * Loads the reference tables and the per-employee data an attendance calculation needs into the
 * Master_* fields of this partial class, so later steps can read them in memory. Most per-employee
 * tables are also indexed into dictionaries keyed by EmployeeId. Reference tables come from
 * DataGridDAL by grid name, while per-employee tables come from SQL strings built from empInClause
 * and the FromDate..ToDate range. Device and attendance logs are filled by a separate call partway
 * through. Leave balances are read for one leave year, and two staging tables can be dropped at
 * the end.
 */
using eTimeMate;
using System;
using System.Linq;
using System.Data;
using eTimeMate_Library.ClassObj;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Returns nothing; every result lands in a field. empInClause is pasted into each employee
        /// query as a raw SQL condition, so it must be a complete, valid predicate. The two filter
        /// expressions are passed unchanged to the grid loader for department shifts and rotation
        /// shifts.
        /// </summary>
        void LoadMasterWiseDataTableAndConvertToMasterDictionary(string FromDate, string ToDate, string empInClause, string UserIdInClause, string DepartmentShiftDetailsFilterExpression, string ShiftRotatiomMasterShiftFilterExpression, bool IsDropTempTable, string CloudAccountName)
        {
            DataGridDAL objDGDal = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            Master_ShiftRosterDetails = objDGDal.getDataGridRecords("ShiftRoster", "", "", "", CloudAccountName);
            Master_ShiftRotationMasterShiftDetails = objDGDal.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", ShiftRotatiomMasterShiftFilterExpression, "", "", CloudAccountName);
            Master_HolidayDetails = objDGDal.getDataGridRecords("AttCalculation_HolidayDetails", "", "", "", CloudAccountName);
            Master_ShiftDetails = objDGDal.getDataGridRecords("AttCalculation_ShiftDetails", "", "", "", CloudAccountName);
            // DataTable.Select filters the already loaded shift table in memory, with no second
            // query, and returns the DataRow[] whose ShiftScheduleType is 'Static'.
            Master_StaticShiftDetails = Master_ShiftDetails.Select("ShiftScheduleType='Static'");
            Master_MasterSettingsDetails = objDGDal.getDataGridRecords("AttCalculation_MasterSettingsDetails", "", "", "", CloudAccountName);
            Master_ShiftGroupDetails = objDGDal.getDataGridRecords("AttCalculation_ShiftGroup", "", "", "", CloudAccountName);
            Master_FlexibleShiftDetails = objDGDal.getDataGridRecords("AttCalculation_FlexibleShiftDetails", "", "", "", CloudAccountName);
            Master_CategoryDetails = objDGDal.getDataGridRecords("AttCalculation_Categories", "", "", "", CloudAccountName);
            Master_DailyLOPSettings = objDGDal.getDataGridRecords("DailyLOPSettings", "", "", "", CloudAccountName);
            CustomizeStatusCodeDAL objDALCustomizeStatusCode = new CustomizeStatusCodeDAL(_tenantDbContext, objSessionSystemUser);
            objCustomizeStatusCodeDataTable = new DataTable();
            objCustomizeStatusCodeDataTable = objDALCustomizeStatusCode.getCustomizeStatusCode(CloudAccountName);
            Master_DepartmentShiftDetails = objDGDal.getDataGridRecords("AttCalculation_DepartmentShiftDetails", DepartmentShiftDetailsFilterExpression, "", "", CloudAccountName);
            // Groups department shift rows by DepartmentId. For example, rows with DepartmentId 3,
            // 3 and 5 become {3: [row1,row2], 5: [row3]}. Field<int> throws if a DepartmentId is
            // DBNull.
            Master_DictionaryDepartmentShiftDetails = Master_DepartmentShiftDetails.AsEnumerable().GroupBy(row => row.Field<int>("DepartmentId")) .ToDictionary(         group => group.Key,         group => group.ToArray()     ); 

            // Loads logs with the same date range and id clauses as the rest of the run, before
            // the employee-specific tables below.
            FillMasterDeviceLogsAndAttendanceLogsTable(FromDate, ToDate, empInClause, UserIdInClause, CloudAccountName);

            Master_LeaveTypeDetails = objDGDal.getDataGridRecords("AttCalculation_LeaveTypeDetails", "", "", "", CloudAccountName);
            // Keyed one row per LeaveTypeId. ToDictionary throws ArgumentException if the table
            // holds the same LeaveTypeId twice.
            Master_DictionaryLeaveTypeDetails = Master_LeaveTypeDetails.AsEnumerable()
                                 .ToDictionary(row => row.Field<int>("LeaveTypeId"),
                                               row => row);

            Master_EmployeeDetails= new DataTable();
            //Employees          
            string Select = "select EmployeeId,EmployeeName,EmployeeCode,EmployeeCodeInDevice,CategoryId,CompanyId,DepartmentId,ShiftRotationMasterId,HolidayGroup,ShiftGroupId,ShiftPatternAssignedOn,DOR,DOJ,RecordStatus from employees with(nolock) where " + empInClause;
            // empInClause is the whole WHERE condition here, so this table contains exactly the
            // employees selected for the run.
            Master_EmployeeDetails = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            // Each EmployeeId must appear only once, or ToDictionary throws.
            Master_DictionaryEmployeeDetails = Master_EmployeeDetails.AsEnumerable().ToDictionary(row => row.Field<int>("EmployeeId"), row => row);

            Master_EmployeeShift = new DataTable();
            string FilterExpression_ShiftDate = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);
            // Only approved shift assignments in the date range. The join to Shifts adds
            // IsNonUsableShift to each row.
            Select = "SELECT EmployeeId,EmployeeShift.ShiftId,ShiftDate,ToDate,IsNonUsableShift from EmployeeShift with(nolock) inner join Shifts with(nolock) on EmployeeShift.ShiftId=Shifts.ShiftId where " + empInClause + " and  IsApproved=1 and " + FilterExpression_ShiftDate;
            Master_EmployeeShift = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            // An employee with several shift assignments gets an array of rows. An employee with
            // none has no key in the dictionary.
            Master_DictionaryEmployeeShift = Master_EmployeeShift.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());

			
			Master_EmployeeSpecialDetails = new DataTable();
			string FilterExpression_SpecialEntryDatewise = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
			// Special entries are split by OutDoorType into two queries. This one excludes 'Work
			// on Weekoff/Holiday', and the next keeps only that type, so each approved entry lands
			// in exactly one of the two dictionaries.
			Select = "SELECT EmployeeId,EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime,OutDoorType, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy,ApplicableSession FROM EmployeeSpecialEntries with(nolock)   where " + empInClause + " and    EmployeeSpecialEntries.IsApproved=true and OutDoorType<>'Work on Weekoff/Holiday'   and " + FilterExpression_SpecialEntryDatewise;
            Master_EmployeeSpecialDetails = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            Master_DictionaryEmployeeSpecialDetails = Master_EmployeeSpecialDetails.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());

 			Master_EmployeeSpecialDetailsOnWeekOffHoliday =new DataTable();
			// Recomputed with the same inputs as the previous filter, so it produces the same date
			// condition.
			FilterExpression_SpecialEntryDatewise = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
			Select = "SELECT EmployeeId,EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime,OutDoorType, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy,ApplicableSession FROM EmployeeSpecialEntries with(nolock)   where " + empInClause + " and    EmployeeSpecialEntries.IsApproved=true  and OutDoorType='Work on Weekoff/Holiday'   and " + FilterExpression_SpecialEntryDatewise;
			Master_EmployeeSpecialDetailsOnWeekOffHoliday = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
			Master_DictionaryEmployeeSpecialDetailsWeekOffHoliday = Master_EmployeeSpecialDetailsOnWeekOffHoliday.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());

            Master_EmployeeLeaveDetails = new DataTable();
             string FilterExpression_LeaveDatewise = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
            // Approved leaves only. Auto-deducted leaves are left out, and a null IsAutoDeduct
            // counts as not auto-deducted.
            Select = "SELECT EmployeeId,LeaveTypeId,LeaveStatus,LeaveDuration,ApplicableSession,Remarks,LeaveDate,ToDate from EmployeeLeaveEntries  with(nolock)   where " + empInClause + " and    IsApproved=true  and " + FilterExpression_LeaveDatewise + " and (IsAutoDeduct=0 or IsAutoDeduct is null)";
            Master_EmployeeLeaveDetails = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            Master_DictionaryEmployeeLeaveDetails= Master_EmployeeLeaveDetails.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());
            Master_EmployeeCompOffRequest = new DataTable();
            // The dates are wrapped in # as date literals instead of going through
            // DatewiseFilterExpressionwithFromDateAndTodate. BETWEEN includes both FromDate and
            // ToDate.
            Select = "select EmployeeId,IsLeaveTaken,IsLapse,WOP_HPDate  from EmployeeCompOffRequest where " + empInClause + " and  WOP_HPDate between #" + FromDate + "# and #" + ToDate + "#";
            Master_EmployeeCompOffRequest = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            Master_DictionaryEmployeeCompOffRequest = Master_EmployeeCompOffRequest.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());

            Master_EmployeeCompOffAutoGrant = new DataTable();
            Select = "Select EmployeeId,CompOffGrantDate,EligibleCompOff from EmployeeCompOffAutoGrant where " + empInClause + " and  CompOffGrantDate between #" + FromDate + "# and #" + ToDate + "#";
            Master_EmployeeCompOffAutoGrant = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            Master_DictionaryEmployeeCompOffAutoGrant = Master_EmployeeCompOffAutoGrant.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());

            Master_EmployeeOverrideAttendance = new DataTable();
            // Rows from PreserveEmployeeAttendance carry an AttStatus for an
            // AttendanceDate..ToDate span, grouped per employee like the other tables.
            Select = "Select EmployeeId,AttStatus,AttendanceDate,ToDate from PreserveEmployeeAttendance  with(nolock)  where " + empInClause + " and  AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
            Master_EmployeeOverrideAttendance = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            Master_DictionaryEmployeeOverrideAttendance = Master_EmployeeOverrideAttendance.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(group => group.Key, group => group.ToArray());

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            int AttendanceYearStartOn = 1;
            // The two branches give the same query in SQL Server and non-SQL Server date syntax.
            if (DatabaseType == "SQL Server")
            {
                // A fixed year is appended to the stored value only so the database can parse it
                // as a date. Only the resulting month number, 1 to 12, is used.
                Select = "SELECT MONTH(CAST(AttendanceYearStartOn + '-2024' AS datetime)) AS MonthNumber FROM MasterSettings";
            }
            else
            {
                Select = "SELECT Month(DateValue(AttendanceYearStartOn + '-2024')) AS MonthNumber FROM MasterSettings";
            }
            // The scalar result replaces the default of 1 set above.
            AttendanceYearStartOn = eTime_ExecuteScalarInt(Select, "");

            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            DateTime objpayrollmonth = objAttMonthDAL.GetPayrollMonthByPayrollBeginDate(FromDate);
            // This initial value is always replaced by one of the two branches below.
            int LeaveYear = DateTime.Now.Year;
            // A year of 1900 is treated as "no payroll month found for FromDate", so the leave
            // year is worked out from FromDate itself. Otherwise the payroll month, formatted as
            // yyyy-MM-dd, is used.
            if (objpayrollmonth.Year == 1900)
            {
                LeaveYear = objEmployeeLeaveEntryDAL.GetLeaveYearAsPerFromDateByAttendanceYearStartOn(AttendanceYearStartOn, FromDate, CloudAccountName);
            }
            else
            {
                LeaveYear = objEmployeeLeaveEntryDAL.GetLeaveYearAsPerFromDateByAttendanceYearStartOn(AttendanceYearStartOn, objpayrollmonth.ToString("yyyy-MM-dd"), CloudAccountName);
            }
            // MAX with GROUP BY reduces the result to one balance per employee and leave type for
            // the chosen LeaveYear.
            Select = $@" SELECT EmployeeId, LeaveTypeId, MAX(LeaveBalance) AS LeaveBalance FROM EmployeesLeavesBalance with(nolock) WHERE {empInClause}            AND LeaveYear = {LeaveYear} GROUP BY EmployeeId, LeaveTypeId";
            DataTable dt = objDGDal.getDataGridRecordsWithSQL(Select, CloudAccountName);
            // The tuple key (EmployeeId, LeaveTypeId) is unique because of the GROUP BY, so
            // ToDictionary cannot hit duplicate keys. Field<double> throws if a LeaveBalance comes
            // back as DBNull.
            Master_EmployeeLeaveBalanceDictionary = dt.AsEnumerable().ToDictionary(row => (row.Field<int>("EmployeeId"), row.Field<int>("LeaveTypeId")), row => row.Field<double>("LeaveBalance"));

            // When IsDropTempTable is true, the two staging tables are dropped at the end of the
            // load. IF EXISTS means no error is raised if they are already gone, and each
            // statement runs separately.
            if (IsDropTempTable == true)
            {
                string Delete = "DROP TABLE IF EXISTS staging_Employeeids;";
                eTime_ExecuteNonQuery(Delete, CloudAccountName);
                Delete = "DROP TABLE IF EXISTS Staging_UserIds;";
                eTime_ExecuteNonQuery(Delete, CloudAccountName);
            }
        }

    }
}
