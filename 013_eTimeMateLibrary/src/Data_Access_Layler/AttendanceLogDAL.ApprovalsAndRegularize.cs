/*
 * Data-access routines that record approvals and declines of out-door, attendance-regularization,
 * leave and comp-off requests. They also apply manual attendance overrides and remove or reset
 * related attendance entries. Each public method either builds a helper DAL from the same
 * _tenantDbContext and objSessionSystemUser or writes SQL text directly, so the session user
 * decides who is recorded as approver or modifier. Strings spliced into SQL are in many places
 * filtered through the private SqlSafe helpers at the end. In the approver tables and in the
 * regularization and comp-off paths, 2 marks a decline. Override paths derive present, absent and
 * duration figures from a status code and punch times, then hand a ProcessAttLogs object to a save
 * method.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class AttendanceLogDAL : DatabaseGlobal
    {
        #region OD


        /// <summary>
        /// Returns true when at least one EmployeeODApprovers row for this employee, time window
        /// and date range has any of the four approver columns set to 2, the decline code. A single
        /// declining approver is enough even if the others approved. The times are matched as
        /// quoted text, so they must be in the same format the rows were stored in.
        /// </summary>
        public bool IsOutDoorDeclineeByAnyoneMiltiApprover(string EmployeeId, string BeginTime, string EndTime, string FromDate, string ToDate)
        {
            // Date values are written between # marks, the date-literal form this SQL uses;
            // SqlSafeDate strips # marks and quotes from them first.
            string strSQL = "select count(*) from EmployeeODApprovers " +
                          " where EmployeeId=" + SqlSafeNumber(EmployeeId) +
                          " and BeginTime=\'" + SqlSafeText(BeginTime) + "\'" +
                          " and EndTime=\'" + SqlSafeText(EndTime) + "\'" +
                          " and FromDate=#" + SqlSafeDate(FromDate) + "#" +
                          " and ToDate=#" + SqlSafeDate(ToDate) + "#" +
                          " and (IsPrimaryManagerApproved=2 or IsSecondaryApproved=2 or IsCompanyHeadApproved=2 or IsDepartmentHeadApproved=2)";
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as the out-door check, but against EmpAttRegularizeApprovers for one employee
        /// and one log timestamp: it is true as soon as any approver level holds 2.
        /// </summary>
        public bool IsAttRegularizeDeclineeByAnyoneMiltiApprover(string EmployeeId, string LogDateTime)
        {
            string strSQL = "select count(*) from EmpAttRegularizeApprovers " +
                          " where EmployeeId=" + SqlSafeNumber(EmployeeId) +
                          " and LogDateTime=#" + SqlSafeDate(LogDateTime) + "#" +
                          " and (IsPrimaryManagerApproved=2 or IsSecondaryApproved=2 or IsCompanyHeadApproved=2 or IsDepartmentHeadApproved=2)";
            if (eTime_ExecuteScalarInt(strSQL) > 0)
            {
                return true;
            }

            return false;
        }


        #endregion
        #region Attendance Regularize


        /// <summary>
        /// Forces the employee's attendance for AttendanceDate to a full or half present day, saves
        /// it as preserved, and tags it Approved or Declined. The day must already be calculated:
        /// the method reads that day's PayslipAttendanceLogs rows through the grid layer and
        /// returns an explanatory message when none exist.
        /// </summary>
        public string AttendanceOverride(string EmployeeId, string AttendanceDate, string ToDate, string AttStatus, int IsApproved)
        {
            DateTime date = Convert.ToDateTime(AttendanceDate);
            // Covers the whole calendar day from 00:00:00 to 23:59:59, so any attendance row
            // stamped on that date matches.
            string FilterFieldName = " AttendanceDate between #" + date.ToString("yyyy-MM-dd") + " 00:00:00# and #" + date.ToString("yyyy-MM-dd") + " 23:59:59# ";

            FilterFieldName = FilterFieldName + " and Employees.EmployeeId=" + SqlSafeNumber(EmployeeId) + "  ";
            FilterFieldName = FilterFieldName + " order by AttendanceLogs.EmployeeId,AttendanceDate";


            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            SettingsDAL SettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSingleAttTable = false;

            // The setting decides whether attendance lives in one table; only in the other layout
            // are the date bounds handed to the grid query below.
            IsSingleAttTable = SettingsManagement.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", "");

            // A MaxRecords of 0 is converted to Int16 and passed as the record limit.
            string MaxRecords = "0";
            DataTable objDataTable = new DataTable();
            if (!IsSingleAttTable)
            {
                objDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("PayslipAttendanceLogs", FilterFieldName, Convert.ToInt16(MaxRecords), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"));
            }
            else
            {
                objDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("PayslipAttendanceLogs", FilterFieldName, Convert.ToInt16(MaxRecords), "", "");
            }

            if (objDataTable.Rows.Count == 0)
            {
                return "Attendance is not yet Calculated for the selected Date.";
            }

            EmployeeDAL EmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // CategoryId goes through Convert.ToInt32 below, so it must come back numeric.
            string CategoryId = EmployeeManagement.GetCategoryIdByEmployeeId(EmployeeId);

            double present = 0;
            // Only the exact text "Present" gives a full day. Every other AttStatus, including an
            // empty one, is treated as half present, with 0.5 present and 0.5 absent.
            if (AttStatus == "Present")
            {
                present = 1;
            }
            else
            {
                present = 0.5;
            }

            string status = "";
            string statuscode = "";
            double pre = 0, abs = 0;

            if (present == 1)
            {
                pre = 1; abs = 0;
                status = "Present";
                statuscode = "P";
            }
            else if (present == 0.5)
            {
                pre = 0.5; abs = 0.5;
                status = "½P";
                statuscode = "½P";
            }

            string AppStatus = "";
            // Convert.ToBoolean on an int is true for any nonzero value, so AppStatus is Approved
            // for every IsApproved other than 0.
            if (Convert.ToBoolean(IsApproved))
            {
                AppStatus = "Approved";
            }
            else
            {
                AppStatus = "Declined";
            }

            // IsPreserveAttendance = 1 marks the record as preserved. Status and AttStatus both
            // carry the display text, while StatusCode carries P or ½P.
            ProcessAttLogs objProcessAttLogs = new ProcessAttLogs()
            {
                ProcessAttDate = AttendanceDate,
                ToDate = ToDate,
                EmployeeId = Convert.ToInt32(EmployeeId),
                CategoryId = Convert.ToInt32(CategoryId),
                Status = status,
                AttStatus = status,
                StatusCode = statuscode,
                Present = pre,
                Absent = abs,
                IsPreserveAttendance = 1,
                IsApproved = IsApproved,
                AppStatus = AppStatus,

            };
            // A second AttendanceLogDAL, built with the same context and session user, performs
            // the save.
            AttendanceLogDAL AttKendoController = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);

            AttKendoController.SaveOverrideEmployeeAttendance(objProcessAttLogs);

            // The message compares IsApproved with 1 exactly, so only a value of 1 reads Approved
            // here.
            return "Attendance Reguralize " + (IsApproved==1 ?"Approved":"Declined")  + " Successfully.";

        }



        /// <summary>
        /// Records one approver's approval or decline of an attendance-regularization punch
        /// identified by LogDate and DeviceLogId, and returns an empty string when no user is in
        /// session. The punch is looked up through DeviceDAL and its device code resolves the
        /// employee. DeviceDAL then applies the decision stamped with the login name and the
        /// current time, and the text it returns is suffixed with the employee code.
        /// </summary>
        public string ApproveDeclineAttRegularize(string LogDate, int DeviceLogId, string Remarks, int IsApproved,string EmployeeCode,string EmployeeName)
        {
            if (objSessionSystemUser == null)
            {
                return "";
            }
            string EmployeeIdLoginUserId = objSessionSystemUser.EmployeeId.ToString();
            SystemUser objLoginUserAuthentication = objSessionSystemUser;
            // Any 0 is rewritten as 2, the decline code the approver-table checks above look for;
            // nonzero values pass through unchanged.
            if (Convert.ToBoolean(IsApproved) == false)
            {
                IsApproved = 2;
            }

            // Remarks longer than 500 characters are cut to their first 490.
            if (Remarks.Length > 500)
            {
                Remarks = Remarks.Remove(490);
            }
            EmployeeDAL EmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            DeviceDAL DeviceManagement = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            BiometricLogs objBiometricLogs = DeviceManagement.GetDeviceLogsDetailsByDeviceLogId(LogDate, DeviceLogId.ToString());
            // Resolving by EmployeeCodeInDevice ties the decision to the employee who owns the
            // punch; the EmployeeCode argument appears only in the returned text.
            Staff objEmployee = EmployeeManagement.GetEmployeeDetailsByEmployeeCodeInDevice(objBiometricLogs.EmployeeCodeInDevice);

            string UserId = objLoginUserAuthentication.LoginName;

            // The timestamp is local time formatted as yyyy-MM-dd HH:mm:ss.
            string noOfApprovers = DeviceManagement.ApproveDeclineAttRegularization(LogDate, DeviceLogId, IsApproved, UserId, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objEmployee.StaffId.ToString());

            return noOfApprovers + " for Employee " + EmployeeCode;
        }
        /// <summary>
        /// Passes a leave entry straight to EmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryView with
        /// an empty first argument, and returns its result string unchanged.
        /// </summary>
        public string EmployeeLeaveEntry(int EmployeeLeaveEntryId, string AppliedDate, string EmployeeCode, string LeaveAppliedBy, int EmployeeId, string FromDate, string ToDate, string LeaveTypeId, string LeaveStatus, string ApplicableSession, string Remarks, string ManagerRemarks,bool IsApproved=true)
        {

            EmployeeLeaveEntryDAL EmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // Convert.ToInt16 turns IsApproved into 1 or 0.
            return EmployeeLeaveEntryManagement.AssignEmployeeLeaveEntryView("", EmployeeLeaveEntryId, EmployeeId, LeaveTypeId, FromDate, ToDate, LeaveStatus, Remarks, ApplicableSession, Convert.ToInt16(IsApproved), ManagerRemarks, AppliedDate);

        }
        /// <summary>
        /// Saves an approved or declined out-door entry for an employee through
        /// EmployeeSpecialEntryDAL.AssignEmployeeSpecialEntry, passing a Hashtable keyed by column
        /// name and an empty filter. It returns an empty string when there is no session user. It
        /// returns a message instead of saving when From Date is after To Date or when the begin
        /// and end times are equal.
        /// </summary>
        public string OutDoorEntry(int EmployeeSpecialEntryId, int EmployeeId, string strFromDate, string strtoDate, string AppliedDate, string Begintime, string Endtime, string OutDoorType, bool IsApproved, string Remarks,string ManagerRemarks)
        {

            if (objSessionSystemUser == null)
            {
                return "";
            }

            SystemUser objLoginUserAuthentication = objSessionSystemUser;
            EmployeeSpecialEntryDAL objEmployeeSpecialEntryManagement = new EmployeeSpecialEntryDAL(_tenantDbContext, objSessionSystemUser);

            EmployeeDAL EmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            object tmp = EmployeeManagement.GetEmployeeDetails(EmployeeId);


            DateTime datestrFromDate = Convert.ToDateTime(strFromDate);
            DateTime datestrToDate = Convert.ToDateTime(strtoDate);
            // Only the date parts are compared, so any times carried in the strings do not affect
            // this check.
            if (datestrFromDate.Date > datestrToDate.Date)
            {
                return "From Date should not be greater than To Date.";
            }

            // An empty or whitespace Remarks is replaced by the manager's remarks, so in that case
            // the stored Remarks column holds the manager text.
            if (string.IsNullOrWhiteSpace(Remarks))
                Remarks = ManagerRemarks;

            // Duration is the minute difference from Begintime to Endtime; for example, 09:00 to
            // 11:30 gives 150.
            double DurationInMinute = CommonFunction.DateDiff(DateInterval.Minute, Begintime, Endtime);

            if (DurationInMinute == 0)
            {
                return "Duration between BeginTime and EndTime should not be 0.";
            }


            string strFilter = string.Empty;
            Hashtable htUpdateItem = new Hashtable();


            // An unparsable applied date is replaced with 1900-01-01, so the Convert.ToDateTime
            // call further down does not fail on it.
            if (!CommonFunction.IsValidDateTime(AppliedDate))
            {
                AppliedDate = "1900-01-01";
            }



            htUpdateItem = new Hashtable();

            htUpdateItem.Add("EmployeeSpecialEntryId", EmployeeSpecialEntryId);
            htUpdateItem.Add("EmployeeId", EmployeeId);
            htUpdateItem.Add("Duration", DurationInMinute);
            htUpdateItem.Add("SpecialEntryDate", datestrFromDate.ToString("yyyy-MM-dd"));

            htUpdateItem.Add("ToDate", datestrToDate.ToString("yyyy-MM-dd"));
            htUpdateItem.Add("BeginTime", Begintime);

            htUpdateItem.Add("EndTime", Endtime);

            // This entry stores a decline as 0, with ODApplicationStatus set to Declined.
            htUpdateItem.Add("IsApproved", (IsApproved == true ? 1 : 0));
            htUpdateItem.Add("ApprovedBy", objLoginUserAuthentication.LoginName);
            htUpdateItem.Add("Remarks", Remarks);

            htUpdateItem.Add("LastModifiedBy", objLoginUserAuthentication.LoginName);
            htUpdateItem.Add("ApplicableSession", "All");
            // LastModifiedDate is kept to the minute, while ApprovedDeclinedDate below keeps
            // seconds.
            htUpdateItem.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

            htUpdateItem.Add("ODApplicationStatus", (IsApproved ? "Approved" : "Declined"));
            htUpdateItem.Add("OutDoorType", OutDoorType);

            htUpdateItem.Add("AppliedDate", Convert.ToDateTime(AppliedDate).ToString("yyyy-MM-dd HH:mm:ss"));
            htUpdateItem.Add("ApprovedDeclinedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htUpdateItem.Add("ManagerRemarks", ManagerRemarks);


            objEmployeeSpecialEntryManagement = new EmployeeSpecialEntryDAL(_tenantDbContext, objSessionSystemUser);
            objEmployeeSpecialEntryManagement.AssignEmployeeSpecialEntry(htUpdateItem, strFilter);

            return "OutDoor Updated Successfully.";


        }

        /// <summary>
        /// Approves or declines a comp-off accrual request for the date in WOP_HPDate. The request
        /// id is looked up from the employee and that date, and then AssignEmployeeCompOffRequest
        /// updates the request with the Hashtable. An approval stores 1 and the approver's login
        /// name; a decline stores 2 and an empty ApprovedBy.
        /// </summary>
        public string EmployeeCompOffAccrual_Click(int EmployeeId, string WOP_HPDate, bool IsApproved, string LeaveStatus, string ManagerRemarks)
        {

            SystemUser objLoginUserAuthentication = objSessionSystemUser;
            Hashtable htUpdateItem = new Hashtable();
            htUpdateItem.Add("LeaveStatus", LeaveStatus);
            htUpdateItem.Add("EmployeeId", EmployeeId);
            // The stored date is normalized to yyyy-MM-dd, while the id lookup below receives
            // WOP_HPDate exactly as passed.
            htUpdateItem.Add("WOP_HPDate", Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd"));

            if (IsApproved == true)
            {
                htUpdateItem.Add("IsApproved", 1);
                htUpdateItem.Add("ApprovedBy", objLoginUserAuthentication.LoginName);
            }
            else
            {
                htUpdateItem.Add("IsApproved", 2);
                htUpdateItem.Add("ApprovedBy", "");
            }
            htUpdateItem.Add("ManagerRemarks", ManagerRemarks);
            htUpdateItem.Add("LastModifiedBy", objLoginUserAuthentication.LoginName);

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            int EmployeeCompOffRequestId = objEmployeeLeaveEntryManagement.GetEmployeeCompOffRequestIdByEmployeeIdAndWOP_HPDate(EmployeeId.ToString(), WOP_HPDate);
            objEmployeeLeaveEntryManagement.AssignEmployeeCompOffRequest(htUpdateItem, EmployeeCompOffRequestId);

            return "Employee Comp Off Accrual " + (IsApproved == true ? "Approved" : "Declined") + " Successfully.";
        }


        private void WriteLog(string Message)
        {
        }


        /// <summary>
        /// Rewrites each attendance row's company, department, location and designation ids from
        /// the employee's latest transfer in effect on that row's date. It then fills the matching
        /// display names and returns the same DataTable it was given. It does nothing when
        /// IsCheckTransferPromotion is false.
        /// </summary>
        public DataTable UpdateDetailsAsPerTransferPromotion(DataTable objAttendanceLogsDataTable)
        {
            if (IsCheckTransferPromotion)
            {
                DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
                CompanyDAL CompanyManagement = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                DepartmentManagement DepartmentManagement = new DepartmentManagement(_tenantDbContext, objSessionSystemUser);
                EmployeeDAL EmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

                string StrSQL;

                // Only departments and companies with RecordStatus=1 are loaded, so rows that
                // point at other ids keep whatever names they already had.
                StrSQL = "Select * from Departments where RecordStatus=1";
                DataTable objDepartmentDataTable = eTime_ReturnDataTable(StrSQL);

                StrSQL = "Select * from Companies where RecordStatus=1";
                DataTable objCompanyDataTable = eTime_ReturnDataTable(StrSQL);

                StrSQL = "Select * from Locations";
                DataTable objLocationDataTable = eTime_ReturnDataTable(StrSQL);

                StrSQL = "Select * from Designations";
                DataTable objDesignationDataTable = eTime_ReturnDataTable(StrSQL);

                // One query runs per attendance row, and the newest EmployeeTransfer with
                // EffectiveFrom on or before the row's AttendanceDate wins. For example, with
                // transfers effective on the 1st and the 20th, a row dated the 15th takes the
                // values of the 1st.
                foreach (DataRow dr in objAttendanceLogsDataTable.Rows)
                {
                    StrSQL = "Select top 1 * from EmployeeTransfer where EmployeeId=" + dr["EmployeeId"].ToString() + " and EffectiveFrom<=#" + Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd") + "# order by EffectiveFrom desc";

                    DataTable ShiftCalendar = objDataGridDAL.getDataGridRecordsWithSQL(StrSQL);
                    if (ShiftCalendar != null && ShiftCalendar.Rows.Count > 0)
                    {
                        DataRow DataRows = ShiftCalendar.Rows[0];
                        // A null column gives 0, and each id is converted with Convert.ToInt16, so
                        // values above 32767 throw OverflowException.
                        int CompanyId = DataRows["CompanyId"] != DBNull.Value ? Convert.ToInt16(DataRows["CompanyId"]) : 0;
                        int DepartmentId = DataRows["DepartmentId"] != DBNull.Value ? Convert.ToInt16(DataRows["DepartmentId"]) : 0;
                        int Location = DataRows["Location"] != DBNull.Value ? Convert.ToInt16(DataRows["Location"]) : 0;
                        int Designation = DataRows["Designation"] != DBNull.Value ? Convert.ToInt16(DataRows["Designation"]) : 0;
                        // Only positive ids overwrite the row, so a transfer that leaves a field
                        // empty keeps the row's current value for that field.
                        if (CompanyId > 0)
                            dr["CompanyId"] = CompanyId;
                        if (DepartmentId > 0)
                            dr["DepartmentId"] = DepartmentId;
                        // Location and Designation are written back as strings, while CompanyId
                        // and DepartmentId stay integers.
                        if (Location > 0)
                            dr["Location"] = Location.ToString();
                        if (Designation > 0)
                            dr["Designation"] = Designation.ToString();
                    }
                    ShiftCalendar.Dispose();
                }

                // Name filling runs after the transfer pass so that the names match the
                // transferred ids. Each lookup row scans every attendance row, so the cost grows
                // with attendance rows times lookup rows.
                foreach (DataRow dr in objDepartmentDataTable.Rows)
                {
                    string DepartmentId = dr["DepartmentId"].ToString();
                    string DepartmentFName = dr["DepartmentFName"].ToString();
                    string DepartmentSName = dr["DepartmentSName"].ToString();

                    IEnumerable<DataRow> drResultdepartments = objAttendanceLogsDataTable.Rows.Cast<DataRow>().Where((person) =>
                    {
                        return person["DepartmentId"].ToString() == Convert.ToString(DepartmentId) ? true : false;
                    });
                    drResultdepartments.ToList().ForEach((DataRow drResultRow) => { drResultRow["DepartmentSName"] = DepartmentSName; });
                }
                foreach (DataRow dr in objCompanyDataTable.Rows)
                {
                    string CompanyId = dr["CompanyId"].ToString();
                    string CompanyFName = dr["CompanyFName"].ToString();
                    string CompanySName = dr["CompanySName"].ToString();

                    IEnumerable<DataRow> drResultdepartments = objAttendanceLogsDataTable.Rows.Cast<DataRow>().Where((person) =>
                    {
                        return person["CompanyId"].ToString() == Convert.ToString(CompanyId) ? true : false;
                    });
                    // CompanyName receives the full name and CompanySName the short name.
                    drResultdepartments.ToList().ForEach((DataRow drResultRow) => { drResultRow["CompanyName"] = CompanyFName; drResultRow["CompanySName"] = CompanySName; });
                }
                foreach (DataRow dr in objLocationDataTable.Rows)
                {
                    string LocationId = dr["LocationId"].ToString();
                    string LocationName = dr["LocationName"].ToString();

                    IEnumerable<DataRow> drResultdepartments = objAttendanceLogsDataTable.Rows.Cast<DataRow>().Where((person) =>
                    {
                        // Locations are matched on the row's LocationId column.
                        return person["LocationId"].ToString() == Convert.ToString(LocationId) ? true : false;
                    });
                    drResultdepartments.ToList().ForEach((DataRow drResultRow) => { drResultRow["LocationName"] = LocationName; });
                }
            }
            return objAttendanceLogsDataTable;
        }
        /// <summary>
        /// Executes the supplied SQL text exactly as given; nothing is added or filtered here.
        /// </summary>
        public void UpdateAttendanceLogRemarks(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }

        /// <summary>
        /// Deletes one overtime claim by id, with a non-numeric id becoming 0 through
        /// SqlSafeNumber. The success message is returned whether or not a row matched.
        /// </summary>
        public string DeleteEmployeeOTClaim(string EmployeeOTApprovedId)
        {

            string sqlstr = "Delete from EmployeeOTApproved where  EmployeeOTApprovedId=" + SqlSafeNumber(EmployeeOTApprovedId);
            eTime_ExecuteNonQuery(sqlstr);
            return "Entry Deleted Successfully.";
        }



        /// <summary>
        /// Reads OverTimeE for one employee and date. With per-month tables, the table name is
        /// built from the date's month and year without zero padding, so month 3 gives
        /// AttendanceLogs_3_ followed by the four-digit year. With the single-table setting, the
        /// name is AttendanceLogs.
        /// </summary>
        public int GetEmployeeOverTimeE(string EmployeeId, string AttendanceDate)
        {

            string tblname = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            SettingsDAL SettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            bool IsSingleAttTable = SettingsManagement.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable");
            if (IsSingleAttTable)
            {
                tblname = "AttendanceLogs";
            }

            string StrSQL = "select OverTimeE " +
                            " from " + tblname + " where  EmployeeId=" + SqlSafeNumber(EmployeeId) + " and AttendanceDate=\'" + SqlSafeText(AttendanceDate) + "\'";


            return eTime_ExecuteScalarInt(StrSQL);

        }
        #endregion

        #region Shift Allowance
        /// <summary>
        /// Deletes one shift-allowance entry by id, with a non-numeric id becoming 0. The same
        /// success message is returned either way.
        /// </summary>
        public string DeleteEmployeeShiftAllowance(string EmployeeShiftAllowanceId)
        {

            string sqlstr = "Delete from Proll_EmployeeShiftAllowance where  EmployeeShiftAllowanceId=" + SqlSafeNumber(EmployeeShiftAllowanceId);
            eTime_ExecuteNonQuery(sqlstr);
            return "Entry Deleted Successfully.";
        }

        #endregion

        #region Attendance Upload
        /// <summary>
        /// Writes an attendance override for one employee on every day from FromDateDateTime to
        /// ToDateDateTime, using the times and shift built on AttendanceDate. It returns
        /// "Attendance is Locked" without writing if any checked day is locked, and otherwise an
        /// empty string. Durations, late and early minutes and overtime are computed once, and the
        /// same ProcessAttLogs object is saved for each day with only ProcessAttDate changed.
        /// </summary>
        public string UpDateAttendanceOverride(string InTime, string OutTime,
          string ShiftId, string AttendanceDate, string StatusCode, string EmployeeId,
            DateTime FromDateDateTime, DateTime ToDateDateTime, string PreserveeRemarks, int IsPreserveAttendance)

        {
            AttMonthDAL AttMonthManagement = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            // AttendanceDate and every date in the range are checked for a lock.
            bool AttendanceLocked = AttMonthManagement.IsAttendanceLocked(AttendanceDate, AttendanceDate);
            // The loop stops at the first locked day because !AttendanceLocked is part of its
            // condition, and it never runs when AttendanceDate itself is locked.
            for (DateTime LockCheckDate = FromDateDateTime; LockCheckDate <= ToDateDateTime && !AttendanceLocked; LockCheckDate = LockCheckDate.AddDays(1))
                AttendanceLocked = AttMonthManagement.IsAttendanceLocked(LockCheckDate.ToString("yyyy-MM-dd"), LockCheckDate.ToString("yyyy-MM-dd"));

            if (AttendanceLocked)
            {
                return "Attendance is Locked";
            }

            // An absent day carries no punches, so both times are reset to 00:00 before any
            // parsing.
            if (StatusCode.Equals("A"))
            {

                InTime = "00:00";
                OutTime = "00:00";
            }

            ShiftDAL ShiftManagement = new ShiftDAL(_tenantDbContext, objSessionSystemUser);

            // ShiftId must be numeric; GetShiftDetails supplies ShiftCode and the shift's begin
            // and end clock times.
            Shift objShiftEdit = ShiftManagement.GetShiftDetails(Convert.ToInt32(ShiftId));


            string ShiftCode = objShiftEdit.ShiftCode;
            string ExcelInTime = InTime;
            string ExcelOutTime = OutTime;
            string ExcelStatusCode = StatusCode;

            string BeginTime = AttendanceDate + " " + objShiftEdit.BeginTime;
            string EndTime = AttendanceDate + " " + objShiftEdit.EndTime;

            // For an overnight shift, where the end clock time is earlier than the begin, the end
            // moves to the next day. A 22:00 to 06:00 shift therefore ends at 06:00 the following
            // day, a span of 480 minutes.
            if (Convert.ToDateTime(BeginTime) > Convert.ToDateTime(EndTime))
            {
                DateTime EndDateTime = Convert.ToDateTime(EndTime);
                EndDateTime = EndDateTime.AddDays(1);
                EndTime = EndDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }


            // A value of eight characters or fewer is taken as a bare time such as 09:30 or
            // 09:30:00, so AttendanceDate is prefixed. Longer InTime values are treated as full
            // date-times, and OutTime is prefixed or not on this same InTime test.
            if (InTime.Length <= 8)
            {
                InTime = AttendanceDate + " " + InTime;
                OutTime = AttendanceDate + " " + OutTime;
            }
            // A punch-out earlier than the punch-in is read as crossing midnight and is moved to
            // the next day.
            if (Convert.ToDateTime(InTime) > Convert.ToDateTime(OutTime))
            {
                DateTime EndDateTime = Convert.ToDateTime(OutTime);
                EndDateTime = EndDateTime.AddDays(1);
                OutTime = EndDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }


            double present = 0;
            double absent = 0;
            int holiday = 0;
            int weeklyOff = 0;
            int isonSpecialOff = 0;



            // Maps the status code to day counts: P is a full present day, ½P is half present and
            // half absent, A is a full absence, WO sets weeklyOff and HO sets holiday. Any other
            // code leaves every count at 0.
            if (StatusCode.Equals("P"))
            {
                present = 1;
                absent = 0;
                holiday = 0;
                weeklyOff = 0;
                isonSpecialOff = 0;
            }
            else if (StatusCode.Equals("½P"))
            {
                present = 0.5;
                absent = 0.5;
                holiday = 0;
                weeklyOff = 0;
                isonSpecialOff = 0;
            }
            else if (StatusCode.Equals("A"))
            {
                present = 0.0;
                absent = 1;
                holiday = 0;
                weeklyOff = 0;
                isonSpecialOff = 0;
            }
            else if (StatusCode.Equals("WO"))
            {
                present = 0.0;
                absent = 0;
                holiday = 0;
                weeklyOff = 1;
                isonSpecialOff = 0;
            }
            else if (StatusCode.Equals("HO"))
            {
                present = 0.0;
                absent = 0;
                holiday = 1;
                weeklyOff = 0;
                isonSpecialOff = 0;
            }

            int LateGoingE = 0;
            int EarlyGoingE = 0;
            int TotalDurationE = 0;
            int TotalHoursE1 = 0;
            int WorkingHours = 0;
            int OverTimeE = 0;
            {
                // TotalDurationE is the punch span in minutes and shiftDuration is the shift span.
                // For example, a 09:00–18:00 shift (540) with punches 09:30–19:00 (570) gives
                // WorkingHours 540, OverTimeE 30, LateGoingE 30 and EarlyGoingE 0.
                TotalDurationE = CommonFunction.DateDiff_int(DateInterval.Minute, InTime, OutTime);
                int shiftDuration = CommonFunction.DateDiff_int(DateInterval.Minute, BeginTime, EndTime);
                WorkingHours = TotalDurationE;
                OverTimeE = 0;
                // For A, the 00:00 punches give a total of 0 and late and early stay 0. The times
                // are then replaced with 1900-01-01, so the stored punches read 00:00.
                if (!StatusCode.Equals("A"))
                {
                    // Working time is capped at the shift length and the excess becomes overtime;
                    // a shorter span stays as WorkingHours with overtime 0.
                    if (TotalDurationE > shiftDuration)
                    {
                        WorkingHours = shiftDuration;
                        OverTimeE = TotalDurationE - shiftDuration;

                    }

                    if (Convert.ToDateTime(InTime) > Convert.ToDateTime(BeginTime))
                    {
                        LateGoingE = CommonFunction.DateDiff_int(DateInterval.Minute, BeginTime, InTime);
                    }

                    if (Convert.ToDateTime(OutTime) < Convert.ToDateTime(EndTime))
                    {
                        EarlyGoingE = CommonFunction.DateDiff_int(DateInterval.Minute, OutTime, EndTime);
                    }
                }
                else
                {
                    InTime = "1900-01-01 00:00:00";
                    OutTime = "1900-01-01 00:00:00";
                }
            }
            // Produces text like 09:30(in),19:00(out), which is stored as both ReportPunchRecords
            // and PunchRecords.
            string punchRecordsText = Convert.ToDateTime(InTime).ToString("HH:mm") + "(in)," + Convert.ToDateTime(OutTime).ToString("HH:mm") + "(out)";


            // Overtime minutes go to OverTimeE, OverTime and OverTime2, while OverTime1 and
            // OverTime3 are zeroed. Leave and comp-off fields are cleared. The Excel fields keep
            // the shift code, the times as received before any date prefixing, and the status
            // code.
            ProcessAttLogs AttLogsUpdateItem = new ProcessAttLogs()
            {
                ProcessAttDate = AttendanceDate,
                EmployeeId = Convert.ToInt32(EmployeeId),
                LateAppearBy = LateGoingE,
                EarlyDepartureBy = EarlyGoingE,
                WorkingHours = WorkingHours,
                TotalDuration = TotalDurationE,
                OverTimeE = OverTimeE,
                OverTime = OverTimeE,
                OverTime2 = OverTimeE,
                OverTime1 = 0,
                OverTime3 = 0,
                ShiftId = Convert.ToInt16(ShiftId),
                BeginTime = Convert.ToDateTime(BeginTime).ToString("HH:mm"),
                EndTime = Convert.ToDateTime(EndTime).ToString("HH:mm"),
                PunchOutTime = Convert.ToDateTime(OutTime).ToString("HH:mm"),
                PunchInTime = Convert.ToDateTime(InTime).ToString("HH:mm"),
                InTimeDateTime = Convert.ToDateTime(InTime).ToString("yyyy-MM-dd HH:mm"),
                OutTimeDateTime = Convert.ToDateTime(OutTime).ToString("yyyy-MM-dd HH:mm"),
                Status = StatusCode,
                StatusCode = StatusCode,
                Present = present,
                Absent = absent,
                Holiday = holiday,
                WeeklyOff = weeklyOff,
                IsonSpecialOff = isonSpecialOff,
                IsPreserveAttendance = IsPreserveAttendance,
                PreserveRemarks = PreserveeRemarks,
                ReportPunchRecords = punchRecordsText,
                PunchRecords= punchRecordsText,
                OverTimeHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(OverTimeE)),
                DurationHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(WorkingHours)),
                TotalDurationInHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(TotalDurationE)),
                LateGoingInHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(LateGoingE)),
                EarlyComingInHHMM = ConvertMinuteToProperFormat(Convert.ToDouble(EarlyGoingE)),
                AttendanceDateStr = Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy"),

                LeaveType = "",
                LeaveTypeId = 0,
                LeaveTypeId2 = 0,
                LeaveStatus = "0",
                LeaveStatus2 = "0",
                Remarks = "",

                IsOnCompOff = 0,
                IsOnLeave = 0,

                ExcelShiftCode = ShiftCode,
                ExcelInTime = ExcelInTime,
                ExcelOutTime = ExcelOutTime,
                ExcelStatusCode = ExcelStatusCode,


            };

            AttendanceLogDAL objAttendanceLogsManagement = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // FromDateDateTime is a by-value parameter, so advancing it here does not affect the
            // caller. Each day reuses the same object, so InTimeDateTime, OutTimeDateTime and
            // AttendanceDateStr still carry AttendanceDate's date.
            for (; FromDateDateTime <= ToDateDateTime; FromDateDateTime = FromDateDateTime.AddDays(1))
            {
                AttLogsUpdateItem.ProcessAttDate = FromDateDateTime.ToString("yyyy-MM-dd");
                objAttendanceLogsManagement.EmployeeAttendanceOverrideFromExcel(AttLogsUpdateItem);
            }
            return "";
        }

        /// <summary>
        /// Turns a minute count into HH:MM text. Convert.ToInt64 first rounds the double to a whole
        /// number, sending halves to the nearest even number. For example, 125 gives 02:05, 45
        /// gives 00:45 and 7 gives 00:07. 6000 gives 100:00, because the padding only sets a
        /// two-digit minimum for the hours.
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {

            string DurationForTest;
            long Duration = Convert.ToInt64(minuteInDouble);
            if (Duration >= 60)
            {
                DurationForTest = (Duration / 60).ToString().PadLeft(2, '0') + ":" + (Duration - ((Duration / 60) * 60)).ToString().PadLeft(2, '0');
            }
            else if (Duration < 10)
            {
                DurationForTest = "00:0" + Duration.ToString();
            }
            else
            {
                DurationForTest = "00:" + Duration.ToString();
            }

            return DurationForTest;

        }

        #endregion
        #region Shift Regularize CutOff

        public void DeleteAttRegularizeCutOff()
        {
        }
        /// <summary>
        /// Recalculates one employee's attendance for the given day range, but only when the
        /// IsCalculateAttRealTime setting is on for CloudAccountName. The range runs from 00:00 on
        /// the first day to 23:59 on the last. A CalculateAttendance instance is built with the
        /// employee's division and device code and is then asked to calculate that same range.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, DateTime FromDate_Datetime, DateTime ToDate_Datetime,string CloudAccountName)
        {

            SettingsDAL SettingsManagement = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsCalculateAttRealTime = SettingsManagement.GetSettingsScalerBool("Mastersettings", "IsCalculateAttRealTime", CloudAccountName);
            if (IsCalculateAttRealTime)
            {
                EmployeeDAL EmployeeManagement = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                Staff objEmployeeGet = EmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                string FromDate = FromDate_Datetime.ToString("yyyy-MM-dd") + " 00:00";
                string ToDate = ToDate_Datetime.ToString("yyyy-MM-dd") + " 23:59";
                CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDate, ToDate,
                    objEmployeeGet.DivisionId.ToString(), EmployeeId.ToString(), "DeviceDAL_EmployeeLeaveEntryDAL", objEmployeeGet.EmployeeCodeInDevice,CloudAccountName, _tenantDbContext, objSessionSystemUser);

                objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate,EmployeeId,true, CloudAccountName);
            }

        }
        /// <summary>
        /// Updates the existing AttRegularizeCutOff row with the given day values and validity
        /// flag. It inserts nothing, so an id with no matching row changes nothing. Non-numeric day
        /// values or ids become 0 through SqlSafeNumber.
        /// </summary>
        public void InsetAttRegularizeCutOff(string AttRegularizeCutOffId, string FromDay, string ToDay, string CutOffDay, string CompanyId, string IsValid)
        {



            string sqlstr;
            sqlstr = "update  AttRegularizeCutOff set " +
                " FromDay=" + SqlSafeNumber(FromDay) +
                ",ToDay=" + SqlSafeNumber(ToDay) +
                ",CutOffDay=" + SqlSafeNumber(CutOffDay) +
                ",IsValid=" + SqlSafeFlag(IsValid) +
                " where AttRegularizeCutOffId=" + SqlSafeNumber(AttRegularizeCutOffId);




            eTime_ExecuteNonQuery(sqlstr);
        }
        #endregion ShiftRegularize CutOff


        #region ShiftRegularize CutOff

        /// <summary>
        /// Runs the same update as the attendance-regularize cut-off, against ShiftRegularizeCutOff
        /// keyed by ShiftRegularizeCutOffId.
        /// </summary>
        public void InsetShiftRegularizeCutOff(string ShiftRegularizeCutOffId, string FromDay, string ToDay, string CutOffDay, string CompanyId, string IsValid)
        {



            string sqlstr;
            sqlstr = "update  ShiftRegularizeCutOff set " +
                " FromDay=" + SqlSafeNumber(FromDay) +
                ",ToDay=" + SqlSafeNumber(ToDay) +
                ",CutOffDay=" + SqlSafeNumber(CutOffDay) +
                ",IsValid=" + SqlSafeFlag(IsValid) +
                " where ShiftRegularizeCutOffId=" + SqlSafeNumber(ShiftRegularizeCutOffId);



            eTime_ExecuteNonQuery(sqlstr);
        }
        #endregion ShiftRegularize CutOff


        #region "TimeAttendance"

        /// <summary>
        /// Removes one preserved attendance entry unless the attendance for its employee and date
        /// is locked. The row is read first to learn that employee and date; if that day is locked,
        /// a message is returned and nothing is deleted. When the row is missing, no lock check or
        /// log happens, yet the delete still runs and the success message is returned.
        /// </summary>
        public string DeleteEmployeePreserveAttendanceEnry(long PreserveEmployeeAttendanceId)
        {
            string sqlstr = "";



            sqlstr = "select * from preserveEmployeeAttendance where PreserveEmployeeAttendanceId=" + PreserveEmployeeAttendanceId.ToString();

            DataTable myDataTable = eTime_ReturnDataTable(sqlstr);

            string Attendancedate = "";
            if (myDataTable.Rows.Count > 0)
            {
                 Attendancedate = Convert.ToDateTime(myDataTable.Rows[0]["AttendanceDate"]).ToString("yyyy-MM-dd");
                DateTime Attendancedatedt = Convert.ToDateTime(Attendancedate);

                AttMonthDAL AttMonthManagement = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
                bool AttendanceLocked = AttMonthManagement.IsAttendanceLockedByEmployeeId(Attendancedate, Attendancedate,Convert.ToInt32(myDataTable.Rows[0]["EmployeeId"].ToString()));

                if (AttendanceLocked)
                {
                    return "Attendance has been locked for the given date range";
                }
            }


            sqlstr = "Delete from preserveEmployeeAttendance where PreserveEmployeeAttendanceId=" + PreserveEmployeeAttendanceId.ToString();
            eTime_ExecuteNonQuery(sqlstr);
            if (myDataTable.Rows.Count > 0)
            {
                // The log entry names the employee id and the date in yyyy-MM-dd form.
                objLoggingManagement.InserLog("preserveEmployeeAttendance deleted for " + myDataTable.Rows[0]["EmployeeId"].ToString() + " and Date=" + Attendancedate, myDataTable.Rows[0]["EmployeeId"].ToString(), "0");
            }

            myDataTable.Dispose();
            return "Entry Deleted Successfully.";
        }

        /// <summary>
        /// Deletes the EmployeeLOPReversalDetails rows for the id and writes a log entry with "0"
        /// as the employee id. The success message is returned whether or not any rows matched.
        /// </summary>
        public string DeleteEmployeeLOPReversal(long EmployeeLOPReversalId)
        {
            string sqlstr = "";

            sqlstr = "Delete from EmployeeLOPReversalDetails where EmployeeLOPReversalId=" + EmployeeLOPReversalId.ToString();
            eTime_ExecuteNonQuery(sqlstr);
            objLoggingManagement.InserLog("EmployeeLOPReversalDetails deleted for id=" + EmployeeLOPReversalId.ToString(), "0", "0");


            return "Entry Deleted Successfully.";
        }

        #endregion
        #region AttendanceLogs
        /// <summary>
        /// Clears EmployeeAttendanceEntry rows in an inclusive date range, either for one employee
        /// or, when EmployeeId is empty, for all employees. Both dates are normalized to yyyy-MM-dd
        /// first, and AccountName is passed on to the executor. Any exception, including one from
        /// an unparsable date, is caught and ignored, so the method returns normally either way.
        /// </summary>
        public void UpdateAttendanceEntryDateRange(string EmployeeId, string FromDate, string ToDate,string AccountName="")
        {
            try
            {

                FromDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");

                if (EmployeeId == "")
                {
                    string strSQL = "Delete from EmployeeAttendanceEntry where  AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                    eTime_ExecuteNonQuery(strSQL, AccountName);

                }
                else
                {
                    string strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + SqlSafeNumber(EmployeeId) + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                    eTime_ExecuteNonQuery(strSQL, AccountName);
                }
            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// Performs the same clearing, but finds the employee from EmployeeCodeInDevice. When the
        /// lookup returns null, EmployeeId stays "0" and the delete targets employee 0. The
        /// all-employees branch runs only if the returned value converts to an empty string.
        /// </summary>
        public void UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(string EmployeeCodeInDevice, string FromDate, string ToDate)
        {
            try
            {

                string strSQLGetEmployeeId = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + SqlSafeText(EmployeeCodeInDevice) + "'";
                var EmployeeIdObj = eTime_ExecuteScalar(strSQLGetEmployeeId);
                string EmployeeId = "0";
                if (EmployeeIdObj != null)
                    EmployeeId = EmployeeIdObj.ToString();


                FromDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");

                if (EmployeeId == "")
                {
                    string strSQL = "Delete from EmployeeAttendanceEntry where  AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                    eTime_ExecuteNonQuery(strSQL);

                }
                else
                {
                    string strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                    eTime_ExecuteNonQuery(strSQL);
                }
            }
            catch (Exception e)
            {

            }

        }
        /// <summary>
        /// Clears one employee's EmployeeAttendanceEntry rows for a single day; exceptions are
        /// caught and ignored as in the range versions.
        /// </summary>
        public void UpdateAttendanceEntryByDate(string EmployeeId, string FromDate)
        {
            try
            {
                FromDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                string strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + SqlSafeNumber(EmployeeId) + " and AttendanceDate=#" + FromDate + "#";
                eTime_ExecuteNonQuery(strSQL);
            }
            catch (Exception e)
            {

            }

        }


        #endregion

        /// <summary>
        /// Returns the value re-printed as a long, or "0" when it does not parse. For example, "12"
        /// stays 12, while "12a", "" and null all give 0.
        /// </summary>
        private static string SqlSafeNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "0";
        }

        /// <summary>
        /// Accepts true or false in any letter case and prints True or False. Anything else goes
        /// through SqlSafeNumber, so "1" stays 1 and "yes" becomes 0.
        /// </summary>
        private static string SqlSafeFlag(string value)
        {
            bool flag;
            if (bool.TryParse(value, out flag))
            {
                return flag ? "True" : "False";
            }
            return SqlSafeNumber(value);
        }

        /// <summary>
        /// Removes backslashes and doubles single quotes so the value stays inside a quoted SQL
        /// string, and turns null into an empty string. For example, it's becomes it''s.
        /// </summary>
        private static string SqlSafeText(string value)
        {
            return (value ?? "").Replace("\\", "").Replace("'", "''");
        }

        /// <summary>
        /// Strips # marks, single quotes and backslashes so the value cannot close the #...#
        /// delimiters, and turns null into an empty string.
        /// </summary>
        private static string SqlSafeDate(string value)
        {
            return (value ?? "").Replace("#", "").Replace("'", "").Replace("\\", "");
        }

    }
}
