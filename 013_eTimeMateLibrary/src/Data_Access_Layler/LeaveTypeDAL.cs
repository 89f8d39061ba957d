/*
 * Maintains leave-type master records and the per-employee leave data derived from them. It builds
 * SQL text and runs it through execution helpers inherited from the base class. Both save methods
 * call validateLeaveType first. They then either insert a new LeaveTypes row, or write a snapshot
 * of the incoming values to LeaveTypeHistory and update the existing row. The leave-cycle save
 * also clears allotment, credit and balance rows for the effective leave year (and optionally the
 * year before) and rebuilds manual assignments. Other members map LeaveTypes rows to LeaveType
 * objects, id/code lists and flags, or soft-delete a type after reference checks.
 */
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
namespace eTimeMate_Library.Data_Access_Layler
{
   /// <summary>
   /// The unqualified calls used throughout (eTime_ExecuteNonQuery, eTime_ExecuteScalar,
   /// generateUpdateCommand and so on) are not defined here, so they come from DatabaseGlobal. The
   /// class depends on them for all database access.
   /// </summary>
   public class LeaveTypeDAL: eTimeMate.DatabaseGlobal
    {
        #region Declarations
        /// <summary>
        /// Writes audit entries; only the AddorEditLeaveType save path logs through it.
        /// </summary>
        LoggingDAL objLoggingManagement;

        /// <summary>
        /// Passed, together with objSessionSystemUser, to every helper DAL this class creates, so
        /// all of them work against the same tenant and user.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext=null;
        private readonly SystemUser objSessionSystemUser;

        #endregion

        /// <summary>
        /// Both arguments may be omitted; null is then forwarded to the base class, to LoggingDAL
        /// and to every helper DAL created later.
        /// </summary>
        public LeaveTypeDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            this._tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        #region General Methods

        /// <summary>
        /// Doubles each single quote so that a quote inside the value does not end the surrounding
        /// SQL string literal. For example, O'Neil becomes O''Neil. Null becomes the empty string
        /// instead of throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Round-trips the text through long so that only a plain integer reaches the SQL. For
        /// example, " +42 " becomes "42". Non-numeric text throws FormatException, values outside
        /// the long range throw OverflowException, and null throws ArgumentNullException.
        /// </summary>
        private static string ToSqlInteger(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Round-trips the text through decimal with the invariant culture, so the output always
        /// uses '.' as the separator. For example, "1.50" stays "1.50" and "1e2" becomes "100". A
        /// thousands separator such as "1,5" throws FormatException.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The caller's hashtable is changed in place: LeaveTypeEffFromUpdated and LeaveTypeId are
        /// removed, and LastLeaveCreditedOn is added on insert. Pass a copy if the original is
        /// needed afterwards. Attendance entries are refreshed before validation, so they are
        /// refreshed even when validation fails.
        /// </summary>
        public string AddorEditLeaveType(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            // An empty string means validation passed. Any other value is a user message, and it
            // is returned unchanged at the end.
            string ValidateString = validateLeaveType(objHashtable);
            string CommandText = "";
            if (ValidateString == "")
            {
                string LeaveTypeId = objHashtable["LeaveTypeId"].ToString();
                string AllotmentType = objHashtable["AllotmentType"].ToString();
                // Must be a value Convert.ToDateTime can read. It becomes the new
                // LastLeaveCreditedOn for both an edit and an insert.
                DateTime LeaveTypeEffFromUpdated = Convert.ToDateTime(objHashtable["LeaveTypeEffFromUpdated"]);
                // Removed so that the generated update or insert command does not treat it as a
                // LeaveTypes column.
                objHashtable.Remove("LeaveTypeEffFromUpdated");


                DateTime LeaveTypeEffFrom = LeaveTypeEffFromUpdated;

                // A positive id means edit, and 0 or a negative id means insert. A missing key
                // converts to 0 and is treated as an insert.
                if (Convert.ToInt32(objHashtable["LeaveTypeId"]) > 0)
                {
                    // Records the incoming values, not the values stored before this save. Every
                    // key read here must be present, because ToString on a missing entry throws
                    // NullReferenceException before anything is written.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    sb.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    sb.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());
                    sb.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    sb.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    sb.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());
                    sb.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    sb.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());
                    sb.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());
                    sb.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    sb.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());
                    sb.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());
                    CommandText = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values(" + objHashtable["LeaveTypeId"].ToString() + ",'" + EscapeSql(sb.ToString()) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                    eTime_ExecuteNonQuery(CommandText);

                    // Removed so the id column is not part of the SET list. FilterExpression alone
                    // decides which rows the generated update touches.
                    objHashtable.Remove("LeaveTypeId");
                    CommandText = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(CommandText);
                    objLoggingManagement.InserLog("Modified LeaveTypes  for " + objHashtable["LeaveTypeCode"].ToString(), "0", "0", "");
                  
                    // Runs after the generic update and overwrites any LastLeaveCreditedOn the
                    // hashtable may have carried. The row is addressed by the id saved before the
                    // key was removed.
                    CommandText = "Update LeaveTypes set LastLeaveCreditedOn=#" + LeaveTypeEffFrom.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                    eTime_ExecuteNonQuery(CommandText);
                    return "LeaveType Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("LeaveTypeId");
                    // Hashtable.Add throws ArgumentException if the caller already supplied
                    // LastLeaveCreditedOn, so callers must leave that key out on insert.
                    objHashtable.Add("LastLeaveCreditedOn", LeaveTypeEffFrom.ToString("yyyy-MM-dd"));
                    CommandText = generateInsertCommand("LeaveTypes", objHashtable);
                    eTime_ExecuteNonQuery(CommandText);
                    objLoggingManagement.InserLog("Added New  LeaveType LastLeaveCreditedOn " + LeaveTypeEffFrom.ToString("yyyy-MM-dd") + " for LeaveTypeCode" + objHashtable["LeaveTypeCode"].ToString(), "0", "0", "");

                    // Looks up the new row by its code. That code is unique among active rows
                    // because validateLeaveType checked it.
                    CommandText = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + EscapeSql(objHashtable["LeaveTypeCode"].ToString()) + "'";
                    LeaveTypeId = (eTime_ExecuteScalar(CommandText)).ToString();

                    return "LeaveType Added Successfully.";
                }
            }
            else
            {
                return ValidateString;
            }
        }


        /// <summary>
        /// Same save flow as AddorEditLeaveType, but an edit also clears and rebuilds the leave
        /// data for the effective leave year, and no audit log entry is written.
        /// IsUpdateforPreviousYear widens the reset to cover the year before as well.
        /// </summary>
        public string AddorEditLeaveTypeForLeaveCycle(Hashtable objHashtable, string FilterExpression,bool IsUpdateforPreviousYear=false)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            string ValidateString = validateLeaveType(objHashtable);
            string CommandText = "";
            if (ValidateString == "")
            {
                string LeaveTypeId = objHashtable["LeaveTypeId"].ToString();
                string AllotmentType = objHashtable["AllotmentType"].ToString();
                DateTime LeaveTypeEffFromUpdated = Convert.ToDateTime(objHashtable["LeaveTypeEffFromUpdated"]);
                objHashtable.Remove("LeaveTypeEffFromUpdated");


                DateTime LeaveTypeEffFrom = LeaveTypeEffFromUpdated;

                if (Convert.ToInt32(objHashtable["LeaveTypeId"]) > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    sb.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    sb.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());
                    sb.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    sb.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    sb.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());
                    sb.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    sb.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());
                    sb.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());
                    sb.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    sb.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());
                    sb.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());
                    CommandText = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values(" + objHashtable["LeaveTypeId"].ToString() + ",'" + EscapeSql(sb.ToString()) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                    eTime_ExecuteNonQuery(CommandText);

                    objHashtable.Remove("LeaveTypeId");

                  
                    // This is the leave-cycle year, which can trail the calendar year. See
                    // GettCurrentEffectiveLeaveYear.
                    int LeaveCycleYear = GettCurrentEffectiveLeaveYear();

                    string deletecon = LeaveCycleYear.ToString();

                    // Example: with a cycle year of 2024, deletecon is "2024". With the flag set
                    // it becomes "2024,2023", and LeaveCycleYear drops to 2023 for the Yearly date
                    // cut-off and the manual-entry rebuild below.
                    if (IsUpdateforPreviousYear)
                    {
                        deletecon =String.Format( "{0},{1}", LeaveCycleYear,LeaveCycleYear-1);
                        LeaveCycleYear = LeaveCycleYear - 1;
                    }
                    

                    // The rows must be deleted before the manual assignments are replayed below;
                    // otherwise the replayed credits would be stacked on top of the old ones.
                    CommandText = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId+ " and LeaveAutoAllotYear in ("+ deletecon + ")";
                    eTime_ExecuteNonQuery(CommandText);

                    CommandText = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and LeaveAllotYear in (" + deletecon + ")";
                    eTime_ExecuteNonQuery(CommandText);

                    // Reads the incoming AllotmentType, not the stored one. Yearly types also lose
                    // history rows by date, from 1 January of LeaveCycleYear, whatever month the
                    // attendance year starts in.
                    if (objHashtable["AllotmentType"].ToString()=="Yearly")
                    {
                        // Example: LeaveCycleYear 2023 gives "2023-01-01", so every row dated on
                        // or after that day is removed, including rows in later years.
                        string YearStrtDt = (LeaveCycleYear).ToString() + "-01-01";
                       
                        CommandText = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId + " and AutoAllotedOn>=#" + YearStrtDt + "#";
                        eTime_ExecuteNonQuery(CommandText);

                        CommandText = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and CreditedDate>=#" + YearStrtDt + "#";
                        eTime_ExecuteNonQuery(CommandText);
                    }

                    // Balances are cleared for the same year list as the histories. The manual
                    // entries reloaded next are then reapplied onto empty balances.
                    CommandText = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear in ("+ deletecon + ")";
                    eTime_ExecuteNonQuery(CommandText);

                    // Only the single year LeaveCycleYear is reloaded; with the previous-year flag
                    // that is the earlier year.
                    CommandText = "Select * from EmployeeLeaveManualEntry where LeaveTypeId=" + LeaveTypeId + " and LeaveManualYear="+ LeaveCycleYear;

                    DataTable DT = new DataTable();
                    eTime_FillDataTable(CommandText, "", DT);

                    // The distinct EmployeeId/LeaveTypeId pairs leave one reassignment call per
                    // employee, however many manual entries that employee has.
                    var dtnew= DT.DefaultView.ToTable(true, "EmployeeId","LeaveTypeId");

                    foreach (DataRow dr1 in dtnew.Rows)
                    {
                        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                        // These calls run before the LeaveTypes row is updated below, so anything
                        // they read from LeaveTypes still holds the values stored before this
                        // save.
                        objEmployeeLeaveEntryDAL.UpdateManualEmployeeLeaveAssignment(dr1["EmployeeId"].ToString(), dr1["LeaveTypeId"].ToString(), LeaveCycleYear,false);
                    }

                    CommandText = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(CommandText);

                    CommandText = "Update LeaveTypes set LastLeaveCreditedOn=#" + LeaveTypeEffFrom.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                    eTime_ExecuteNonQuery(CommandText);
                    return "LeaveType Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("LeaveTypeId");
                    objHashtable.Add("LastLeaveCreditedOn", LeaveTypeEffFrom.ToString("yyyy-MM-dd"));
                    CommandText = generateInsertCommand("LeaveTypes", objHashtable);
                    eTime_ExecuteNonQuery(CommandText);

                    CommandText = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + EscapeSql(objHashtable["LeaveTypeCode"].ToString()) + "'";
                    LeaveTypeId = (eTime_ExecuteScalar(CommandText)).ToString();

                    return "LeaveType Added Successfully.";
                }
            }
            else
            {
                return ValidateString;
            }
        }


        /// <summary>
        /// Returns the calendar year, or the year before when the attendance year starts after
        /// January and the current month falls before that start month. Example: with a start in
        /// April, February 2025 gives 2024 and May 2025 gives 2025. Only months are compared; the
        /// day of the start date is ignored.
        /// </summary>
        public int GettCurrentEffectiveLeaveYear()
        {
            int LeaveCycleYear = System.DateTime.Now.Year;
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // If the setting comes back null, Convert.ToDateTime yields DateTime.MinValue, whose
            // month is 1, so the calendar year is used.
            DateTime AttendanceYearStartOn = Convert.ToDateTime(objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
                        
            if (AttendanceYearStartOn.Month != 1)
            {
                if (System.DateTime.Now.Month < AttendanceYearStartOn.Month)
                {
                    LeaveCycleYear--;
                }
            }

            return LeaveCycleYear;
        }
        /// <summary>
        /// Adds LeaveBalance to one employee's balance for one leave type and year, creating the
        /// balance row if it does not exist. Either way it writes one credit-history row and one
        /// manual-entry row for the same amount.
        /// </summary>
        private void UpdateEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year, string LeaveBalance)
        {
            // All four inputs are reparsed before any SQL is built. Bad text throws here, and
            // nothing is written.
            EmployeeId = ToSqlInteger(EmployeeId);
            LeaveTypeId = ToSqlInteger(LeaveTypeId);
            Year = ToSqlInteger(Year);
            LeaveBalance = ToSqlNumber(LeaveBalance);
            string CommandText = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            // A count of 0 means there is no balance row for this employee, type and year yet.
            if (Convert.ToInt16(eTime_ExecuteScalar(CommandText)) == 0)
            {
                // The new row starts at the credited amount with LeaveLapse 0.
                CommandText = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(CommandText);

                // CreditedCycle is fixed at 1900-01-01 in the credit history, while the manual
                // entry below records 1 January of the target year as its cycle.
                CommandText = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(CommandText);

                CommandText = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(CommandText);
            }
            else
            {
                // Adds to the stored balance instead of replacing it. Example: with a stored 10
                // and LeaveBalance "1.5", the balance becomes 11.5.
                CommandText = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                eTime_ExecuteNonQuery(CommandText);

                CommandText = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(CommandText);

                CommandText = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(CommandText);
            }
        }
               
        /// <summary>
        /// Shifts every employee's balance for this leave type in the current effective leave year
        /// by the difference. A negative difference lowers balances; for example, lowering the
        /// limit from 12 to 10 passes "-2".
        /// </summary>
        public void AdjustYearlyLimit(string YearlyLimitDiff, string LeaveTypeId)
        
        {          
              string CommandText = "Update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + ToSqlNumber(YearlyLimitDiff) +" where LeaveTypeId=" + ToSqlInteger(LeaveTypeId) + " and LeaveYear=" + GettCurrentEffectiveLeaveYear().ToString(CultureInfo.InvariantCulture);
              eTime_ExecuteNonQuery(CommandText);  
        }

        public string GetLeaveSubCategories(string LeaveTypeId)
        {
            string commandText;
            // The id is normalised by ToSqlInteger, so a non-numeric id throws before the query
            // runs.
            commandText = "select LeaveSubCategories from LeaveTypes where LeaveTypeId=" + ToSqlInteger(LeaveTypeId);
            return (eTime_ExecuteScalar(commandText).ToString());
        }

        /// <summary>
        /// Checks run in a fixed order, and the message from the first one that fails is returned.
        /// An empty string means the hashtable can be saved. LeaveTypeName, LeaveTypeCode,
        /// CarryForwardLimit and YearlyLimit must be present, because a missing key throws on
        /// ToString.
        /// </summary>
        public string validateLeaveType(Hashtable objHashtable)
        {
          int LeaveTypeId = Convert.ToInt32(objHashtable["LeaveTypeId"]);
          // A null value reads as false. A string must be "True" or "False", because
          // Convert.ToBoolean does not accept "1".
          bool IsShortLeave = Convert.ToBoolean(objHashtable["IsShortLeave"]);
            if (objHashtable["LeaveTypeName"].ToString().Trim() == "")
            {
                return ("Please enter the LeaveType Name.");
            }
            else if (objHashtable["LeaveTypeCode"].ToString().Trim() == "")
            {
                return ("Please enter the LeaveType Code.");
            }
            else if (objHashtable["CarryForwardLimit"].ToString().Trim() == "")
            {
                return ("Please enter the CarryForwardLimit.");
            }
            else if (objHashtable["YearlyLimit"].ToString().Trim() == "")
            {
                return ("Please enter the YearlyLimit.");
            }

            else if (LeaveTypeId > 0 & LeaveTypeId <= 5 & IsShortLeave == true)
            {
                return ("PL, CL, SL and RHO Can't be a ShortLeave.");
            }

            

            // Only active rows count as duplicates, and the row's own id is excluded so that an
            // unchanged name can be saved again. With id 0 (an insert), every active row is
            // compared.
            String CommandText = "SELECT Count(*) from LeaveTypes where LeaveTypeName='" + EscapeSql(objHashtable["LeaveTypeName"].ToString()) + "' and LeaveTypeId<>" + objHashtable["LeaveTypeId"]?.ToString() + " and RecordStatus=1" ;

            if (Convert.ToInt32(eTime_ExecuteScalar(CommandText)) > 0)
            {
                return ("Leave Type Name is already exists");
            }

            // The code is checked in the same way as the name, but only after the name check has
            // passed.
            CommandText = "SELECT Count(*) from LeaveTypes where LeaveTypeCode='" + EscapeSql(objHashtable["LeaveTypeCode"].ToString()) + "' and LeaveTypeId<>" + objHashtable["LeaveTypeId"]?.ToString() + " and RecordStatus=1";

            if (Convert.ToInt32(eTime_ExecuteScalar(CommandText)) > 0)
            {
                return ("Leave Type Code is already exists");
            }
                return "";
        }
        /// <summary>
        /// Soft delete: the row stays in the table with RecordStatus 0 and its name prefixed with
        /// "Del_". This drops it from the RecordStatus=1 queries in this class. Attendance entries
        /// are refreshed before either reference check runs.
        /// </summary>
        public string DeleteLeaveType(int LeaveTypeId)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();

            String commandchkLeaveTypeCode = "SELECT Count(*) from EmployeeLeaveEntries inner join Employees on  EmployeeLeaveEntries.EmployeeId=Employees.EmployeeId where RecordStatus=1 and LeaveTypeId=" + LeaveTypeId.ToString();
            String commandDeleteLeaveTypeCode = "Update LeaveTypes set LeaveTypeName='Del_'+LeaveTypeName, RecordStatus=0 where LeaveTypeId=" + LeaveTypeId.ToString();

            // Covers all twelve late/early deduction columns of Categories. A match in any of them
            // blocks the delete.
            String commandchkInCategoryDetails = "SELECT Count(*) from Categories where (DeductContiLateLeaveType1=" + LeaveTypeId.ToString() + " or DeductContiLateLeaveType2=" + LeaveTypeId.ToString() + " or DeductContiLateLeaveType3=" + LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType1=" + LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType2=" + LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType3=" + LeaveTypeId.ToString() + " or DeductLateByLeaveType1="
                + LeaveTypeId.ToString() + " or DeductLateByLeaveType2=" + LeaveTypeId.ToString() + " or DeductLateByLeaveType3=" + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType1=" + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType2=" + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType3=" + LeaveTypeId.ToString() + ")";

            // Leave entries are checked first, so that message wins when both kinds of reference
            // exist.
            if (Convert.ToInt32(eTime_ExecuteScalar(commandchkLeaveTypeCode)) > 0)
            {
                return ("Employee leave entry exists for this LeaveType, You can not delete");
            }
            if (Convert.ToInt32(eTime_ExecuteScalar(commandchkInCategoryDetails)) > 0)
            {
                return ("This LeaveType is exists in Category Details, You can not delete");
            }

            eTime_ExecuteNonQuery(commandDeleteLeaveTypeCode);
            return ("Leave Type Deleted Successfully.");
        }

        /// <summary>
        /// True when the row has any of the five built-in leave flags set. This applies whether or
        /// not the row is active.
        /// </summary>
        public bool IsDefaultLeaveType(int LeaveTypeId)
        {

            String commandchk = string.Format("select count(1) from LeaveTypes where (IsRHOLeave=1 or IsCoffLeave=1 or IsCLLeave=1 or IsPLLeave=1 or IsSLLeave=1) and LeaveTypeId={0}", LeaveTypeId);

            return eTime_ExecuteScalarbool(commandchk);

        }

        /// <summary>
        /// Returns the ids of every loss-of-pay type, inactive rows included, with a comma at each
        /// end. Example: ids 3 and 7 give ",3,7,", and no ids give ",". A search for ",7,"
        /// therefore matches whole ids only.
        /// </summary>
        public string GetLOPLeaveTypeDetails(string CloudAccountName = "")
        {
            string CommandTxt = "";
            string cmdtxt1 = "select LeaveTypeId from leavetypes where IsLossOfPay=1";
            DataTable DT1 = new DataTable();
            eTime_FillDataTable(cmdtxt1, "", DT1, CloudAccountName);

            foreach (DataRow dr in DT1.Rows)
            {
                string nVal = dr["LeaveTypeId"].ToString();
                CommandTxt = CommandTxt + nVal + ",";
            }
            CommandTxt = "," + CommandTxt;
            return CommandTxt;

        }
        /// <summary>
        /// Reads only active rows. An unknown or deleted id returns a LeaveType with default field
        /// values instead of null.
        /// </summary>
        public LeaveType GetLeaveTypeDetails(int LeaveTypeId, string AccountName = "")
        {
            LeaveType objLeaveType = new LeaveType();
            string commandText;
            commandText = "select * from LeaveTypes where LeaveTypeId=" + LeaveTypeId.ToString() + "  and RecordStatus=1";
            DataTable DT1 = eTime_ReturnDataTable(commandText, AccountName);
            if (DT1.Rows.Count > 0)
            {
                objLeaveType.LeaveTypeId = Convert.ToInt32(DT1.Rows[0]["LeaveTypeId"]);
                objLeaveType.Description = DT1.Rows[0]["Description"].ToString();
                objLeaveType.Gender = DT1.Rows[0]["Gender"].ToString();
                objLeaveType.ShortLeaveName = DT1.Rows[0]["LeaveTypeCode"].ToString();
                objLeaveType.ClubLeaveTypesId = DT1.Rows[0]["ClubLeaveTypesId"].ToString();
                objLeaveType.FullLeaveName = DT1.Rows[0]["LeaveTypeName"].ToString();
                objLeaveType.YearlyLimit = DT1.Rows[0]["YearlyLimit"].ToString();
                // CarryForwardLimit and IsAllowNegativeBalance are converted without a DBNull
                // check, so a null in either column throws InvalidCastException.
                objLeaveType.LeaveCarryMaxLimit = Convert.ToInt32(DT1.Rows[0]["CarryForwardLimit"]);
                objLeaveType.IsNegativeBalanceApplicable = Convert.ToInt32(DT1.Rows[0]["IsAllowNegativeBalance"]);
                objLeaveType.MaxNegativeBalance = DT1.Rows[0]["MaxNegativeBalance"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["MaxNegativeBalance"]);

                objLeaveType.AllotFrom = DT1.Rows[0]["AllotFrom"] == DBNull.Value ? "0" : DT1.Rows[0]["AllotFrom"].ToString();
                objLeaveType.AvailFrom = DT1.Rows[0]["AvailFrom"] == DBNull.Value ? "0" : DT1.Rows[0]["AvailFrom"].ToString();
                objLeaveType.AllotAfterDaysEmployment = DT1.Rows[0]["AllotAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(DT1.Rows[0]["AllotAfterDaysEmployment"]);
                objLeaveType.EmploymentCompleted = DT1.Rows[0]["EmploymentCompleted"] == DBNull.Value ? 0 : Convert.ToInt32(DT1.Rows[0]["EmploymentCompleted"]);
                objLeaveType.AvailAfterDaysEmployment = DT1.Rows[0]["AvailAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(DT1.Rows[0]["AvailAfterDaysEmployment"]);
                objLeaveType.IncreaseLeaveBy = DT1.Rows[0]["IncreaseLeaveBy"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["IncreaseLeaveBy"]);
                objLeaveType.MaxTakePerMonth = DT1.Rows[0]["MaxTakePerMonth"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["MaxTakePerMonth"]);
                // Null columns get defaults: AllotFrom and AvailFrom become "0", AllotOnMonthDay
                // becomes "1", and AllotmentType becomes "Yearly".
                objLeaveType.AllotOnMonthDay = DT1.Rows[0]["AllotOnMonthDay"] == DBNull.Value ? "1" : DT1.Rows[0]["AllotOnMonthDay"].ToString();
                objLeaveType.AllotmentType = DT1.Rows[0]["AllotmentType"] == DBNull.Value ? "Yearly" : DT1.Rows[0]["AllotmentType"].ToString();
                objLeaveType.LeaveEncashmentMinBalance = DT1.Rows[0]["LeaveEncashmentMinBalance"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["LeaveEncashmentMinBalance"]);
                objLeaveType.LeaveEncashmentMaxEncash = DT1.Rows[0]["LeaveEncashmentMaxEncash"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["LeaveEncashmentMaxEncash"]);
                objLeaveType.IsLeaveEncashment = DT1.Rows[0]["IsLeaveEncashment"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["IsLeaveEncashment"]) : 0;
                objLeaveType.IsEncashmentonExcessBalance = DT1.Rows[0]["IsEncashmentonExcessBalance"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["IsEncashmentonExcessBalance"]) : 0;
                objLeaveType.IsLossOfPay = DT1.Rows[0]["IsLossOfPay"] != DBNull.Value ? Convert.ToUInt16(DT1.Rows[0]["IsLossOfPay"]) : 0;
                objLeaveType.IsProrated = DT1.Rows[0]["IsProrated"] != DBNull.Value ? Convert.ToUInt16(DT1.Rows[0]["IsProrated"]) : 0;
                objLeaveType.MinLeaveAvailPerInst = DT1.Rows[0]["MinLeaveAvailPerInst"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["MinLeaveAvailPerInst"]);
                objLeaveType.MaxLeaveAvailPerInst = DT1.Rows[0]["MaxLeaveAvailPerInst"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["MaxLeaveAvailPerInst"]);
                objLeaveType.MinGapBwTwoInst = DT1.Rows[0]["MinGapBwTwoInst"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["MinGapBwTwoInst"]);
                objLeaveType.MaxAllowInstYear = DT1.Rows[0]["MaxAllowInstYear"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["MaxAllowInstYear"]);
                objLeaveType.ApplicableLeaveStatus = DT1.Rows[0]["ApplicableLeaveStatus"] == DBNull.Value ? "" :  DT1.Rows[0]["ApplicableLeaveStatus"].ToString();
                objLeaveType.IsEarnedLeave = DT1.Rows[0]["IsEarnedLeave"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["IsEarnedLeave"]) : 0;
                // A null value here means the type auto-credits, unlike the other flags, which
                // default to 0.
                objLeaveType.IsAutoCredit_Leave = DT1.Rows[0]["IsAutoCredit_Leave"] == DBNull.Value ? true : Convert.ToBoolean(DT1.Rows[0]["IsAutoCredit_Leave"]);
                objLeaveType.IsShortLeave = DT1.Rows[0]["IsShortLeave"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["IsShortLeave"]) : 0;

                objLeaveType.PreLeaveAppliedWithIn_Days = DT1.Rows[0]["PreLeaveAppliedWithIn_Days"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["PreLeaveAppliedWithIn_Days"]) : 0;
                objLeaveType.PostLeaveAppliedWithIn_Days = DT1.Rows[0]["PostLeaveAppliedWithIn_Days"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["PostLeaveAppliedWithIn_Days"]) : 0;
                objLeaveType.MedicalAttachedMoreThen_Leave = DT1.Rows[0]["MedicalAttachedMoreThen_Leave"] != DBNull.Value ? Convert.ToInt16(DT1.Rows[0]["MedicalAttachedMoreThen_Leave"]) : 0;
                objLeaveType.IsRestrictFutureDate = DT1.Rows[0]["IsRestrictFutureDate"] != DBNull.Value ? Convert.ToUInt16(DT1.Rows[0]["IsRestrictFutureDate"]) : 0;

                // A null or unreadable date falls back to 1 January of the current calendar year.
                try
                {
                    objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(DT1.Rows[0]["LastLeaveCreditedOn"]);
                }
                catch (Exception)
                {
                    objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-01-01");
                }
                try
                {
                    // The date is kept as text. A null column gives "", which is replaced by 1
                    // January of the current calendar year.
                    objLeaveType.LeaveTypeEffFrom = DT1.Rows[0]["LeaveTypeEffFrom"].ToString();
                    if (objLeaveType.LeaveTypeEffFrom.Trim() == "")
                    {
                        objLeaveType.LeaveTypeEffFrom = System.DateTime.Now.Year.ToString() + "-01-01";
                    }
                }
                catch (Exception)
                {
                    objLeaveType.LeaveTypeEffFrom = System.DateTime.Now.Year.ToString() + "-01-01";
                }
            }
            DT1.Dispose();
            return objLeaveType;
        }

        /// <summary>
        /// A shorter mapping than GetLeaveTypeDetails, and it always uses the default account.
        /// LastLeaveCreditedOn and IsLossOfPay have no null fallback and throw on DBNull, and
        /// LeaveTypeEffFrom can come back as "". An unknown code returns a default LeaveType.
        /// </summary>
        public LeaveType GetLeaveTypeDetailsByLeaveTypecode(string LeaveTypeCode)
        {
            LeaveType objLeaveType = new LeaveType();
            string commandText;
            commandText = "select * from LeaveTypes where LeaveTypeCode='" + EscapeSql(LeaveTypeCode) + "' and RecordStatus=1";

            DataTable DT1 = eTime_ReturnDataTable(commandText);

            if (DT1.Rows.Count > 0)
            {
                objLeaveType.LeaveTypeId = Convert.ToInt32(DT1.Rows[0]["LeaveTypeId"]);
                objLeaveType.Description = DT1.Rows[0]["Description"].ToString();
                objLeaveType.Gender = DT1.Rows[0]["Gender"].ToString();
                objLeaveType.ShortLeaveName = DT1.Rows[0]["LeaveTypeCode"].ToString();
                objLeaveType.FullLeaveName = DT1.Rows[0]["LeaveTypeName"].ToString();
                objLeaveType.YearlyLimit = DT1.Rows[0]["YearlyLimit"].ToString();
                objLeaveType.LeaveCarryMaxLimit = Convert.ToInt32(DT1.Rows[0]["CarryForwardLimit"]);
                objLeaveType.IsNegativeBalanceApplicable = Convert.ToInt32(DT1.Rows[0]["IsAllowNegativeBalance"]);
                objLeaveType.AllotFrom = DT1.Rows[0]["AllotFrom"] == DBNull.Value ? "0" : DT1.Rows[0]["AllotFrom"].ToString();
                objLeaveType.AvailFrom = DT1.Rows[0]["AvailFrom"] == DBNull.Value ? "0" : DT1.Rows[0]["AvailFrom"].ToString();
                objLeaveType.AllotAfterDaysEmployment = DT1.Rows[0]["AllotAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(DT1.Rows[0]["AllotAfterDaysEmployment"]);
                objLeaveType.EmploymentCompleted = DT1.Rows[0]["EmploymentCompleted"] == DBNull.Value ? 0 : Convert.ToInt32(DT1.Rows[0]["EmploymentCompleted"]);
                objLeaveType.AvailAfterDaysEmployment = DT1.Rows[0]["AvailAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(DT1.Rows[0]["AvailAfterDaysEmployment"]);
                objLeaveType.IncreaseLeaveBy = DT1.Rows[0]["IncreaseLeaveBy"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["IncreaseLeaveBy"]);
                objLeaveType.AllotOnMonthDay = DT1.Rows[0]["AllotOnMonthDay"] == DBNull.Value ? "1" : DT1.Rows[0]["AllotOnMonthDay"].ToString();
                objLeaveType.AllotmentType = DT1.Rows[0]["AllotmentType"] == DBNull.Value ? "Yearly" : DT1.Rows[0]["AllotmentType"].ToString();
                objLeaveType.LeaveEncashmentMinBalance = DT1.Rows[0]["LeaveEncashmentMinBalance"] == DBNull.Value ? 0 : Convert.ToDouble(DT1.Rows[0]["LeaveEncashmentMinBalance"]);
                objLeaveType.IsLeaveEncashment = DT1.Rows[0]["IsLeaveEncashment"] != DBNull.Value ? Convert.ToUInt16(DT1.Rows[0]["IsLeaveEncashment"]) : 0;
                objLeaveType.IsLossOfPay = Convert.ToInt32(DT1.Rows[0]["IsLossOfPay"]);
                objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(DT1.Rows[0]["LastLeaveCreditedOn"]);
                objLeaveType.LeaveTypeEffFrom = DT1.Rows[0]["LeaveTypeEffFrom"].ToString();

                objLeaveType.IsRestrictFutureDate = DT1.Rows[0]["IsRestrictFutureDate"] != DBNull.Value ? Convert.ToUInt16(DT1.Rows[0]["IsRestrictFutureDate"]) : 0;
            }
            DT1.Dispose();
            return objLeaveType;

        }

        /// <summary>
        /// Counts inactive rows as well, so a deleted type with AllotFrom 'LeaveDate' still makes
        /// this return true.
        /// </summary>
        public Boolean IsAnyLeaveAllotFromLeaveDay()
        {
            string commandText = "Select count(*) from LeaveTypes where AllotFrom='LeaveDate'";
            if (Convert.ToInt16(eTime_ExecuteScalar(commandText)) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Returns "" when no active row has the code. If several do, the first row returned wins.
        /// </summary>
        public string GetLeaveTypeIdByLeaveTypeCode(string LeaveTypeCode)
        {
            string commandText = "select * from LeaveTypes where LeaveTypeCode='" + EscapeSql(LeaveTypeCode) + "' and RecordStatus=1";
            DataTable DT1 = eTime_ReturnDataTable(commandText);
            string LeaveTypeId = "";

            if (DT1.Rows.Count > 0)
            {
                LeaveTypeId = DT1.Rows[0]["LeaveTypeId"].ToString();
            }
            DT1.Dispose();
            return LeaveTypeId;
        }
        public string GetLeaveTypeCodeByLeaveTypeId(object LeaveTypeId, string CloudAccountName = "")
        {
            // LeaveTypeId is converted with ToString before parsing, so a null argument throws
            // NullReferenceException.
            string commandText = "select LeaveTypeCode from LeaveTypes where LeaveTypeId=" + ToSqlInteger(LeaveTypeId.ToString()) + " and RecordStatus=1";
            return eTime_ExecuteScalarStr(commandText, CloudAccountName);
        }
        /// <summary>
        /// Returns only the ids of active types; the selected LeaveTypeCode column is not used.
        /// </summary>
        public List<string> GetLeaveTypes()
        {
            List<String> ltselect = new List<String>();
            string commandText = string.Empty;
            commandText = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            DataTable DT = eTime_ReturnDataTable(commandText);
            foreach (DataRow DR in DT.Rows)
            {
                ltselect.Add(DR["LeaveTypeId"].ToString());

            }
            DT.Dispose();
            return ltselect;
        }
        public List<String> GetLeaveTypeCodes()
        {
            List<string> lsCode = new List<string>();
            string commandText = string.Empty;
            commandText = "select LeaveTypeCode from LeaveTypes where RecordStatus=1";
            DataTable DT = eTime_ReturnDataTable(commandText);
            foreach (DataRow DR in DT.Rows)
            {
                lsCode.Add(DR["LeaveTypeCode"].ToString());

            }
            DT.Dispose();
            return lsCode;

        }
        /// <summary>
        /// Each entry has the form "id$code", for example "3$CL", so callers split on '$'.
        /// </summary>
        public List<string> GetLeaveTypeswithLeaveTypecodes(string FilterExpression = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool blIsLiteAttendance = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsLiteAttendance");

            List<String> ltselect = new List<String>();
            string commandText = string.Empty;
            commandText = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            if (!string.IsNullOrWhiteSpace(FilterExpression))
            {
                // FilterExpression is inserted as raw SQL after "and", ahead of the lite-mode
                // condition.
                commandText = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1 and " + FilterExpression;
            }
            // In lite attendance mode the type with id 2 is always left out of the list.
            if(blIsLiteAttendance)
            {
                commandText = commandText + " and LeaveTypeId<>2";
            }
            DataTable DT = eTime_ReturnDataTable(commandText);
            foreach (DataRow DR in DT.Rows)
            {
                ltselect.Add(DR["LeaveTypeId"].ToString() + "$" + DR["LeaveTypeCode"].ToString());

            }
            DT.Dispose();
            return ltselect;
        }

        /// <summary>
        /// Replaces the per-category allotment rows for one leave type and clears its derived data
        /// first. An empty list just removes all category rows. The year used here is the calendar
        /// year, not GettCurrentEffectiveLeaveYear.
        /// </summary>
        public void UpdateLeaveAllotmentByCateGory(List<LeaveType> objLeaveTypeList, string LeaveTypeId)
        {
            LeaveTypeId = ToSqlInteger(LeaveTypeId);
            // Auto-allotment history is removed for every year, while balances and credit history
            // below are removed only for the current calendar year.
            string CommandText = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(CommandText);

            CommandText = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId+ " and LeaveYear="+ System.DateTime.Now.Year.ToString()+ "";
            eTime_ExecuteNonQuery(CommandText);

            CommandText = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and CreditedDate>=#"+ System.DateTime.Now.Year.ToString()+ "-01-01#";
            eTime_ExecuteNonQuery(CommandText);

            CommandText = "Delete from LeaveAllotmentByCategoryId where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(CommandText);

            foreach (LeaveType objLeaveType in objLeaveTypeList)
            {
                // YearlyLimit is passed through ToSqlNumber. A non-numeric limit throws partway
                // through the loop, after the deletes and any earlier inserts have already run.
                CommandText = "Insert into LeaveAllotmentByCategoryId(CategoryId,LeaveTypeId,IsLeaveEncashment,LeaveEncashmentMinBalance,IsLossOfPay,IncreaseLeaveBy,EmploymentCompleted,YearlyLimit,CarryForwardLimit)values(" + objLeaveType.CategoryId.ToString() + "," + LeaveTypeId + "," +
                    "" + objLeaveType.IsLeaveEncashment.ToString() + "," + objLeaveType.LeaveEncashmentMinBalance.ToString() + "," + objLeaveType.IsLossOfPay.ToString() + "," + objLeaveType.IncreaseLeaveBy.ToString() + "," + objLeaveType.EmploymentCompleted.ToString() + ","+ ToSqlNumber(objLeaveType.YearlyLimit) + "," + objLeaveType.LeaveCarryMaxLimit.ToString() + ")";
                eTime_ExecuteNonQuery(CommandText);
            }
        }

        /// <summary>
        /// The flag is read whether or not the row is active, from the given cloud account.
        /// </summary>
        public Boolean IsLossOfPayLeave(string LeaveTypeId, string CloudAccountName)
        {
            string LOPLeaveType = "Select IsLossOfPay from LeaveTypes where LeaveTypeId=" + ToSqlInteger(LeaveTypeId);
            return eTime_ExecuteScalarbool(LOPLeaveType, CloudAccountName);
        }

        public Boolean IsLeaveEncashment(string LeaveTypeId)
        {
            string LeaveEncashment = "Select IsLeaveEncashment from LeaveTypes where LeaveTypeId=" + ToSqlInteger(LeaveTypeId);
            return eTime_ExecuteScalarbool(LeaveEncashment);
        }
        /// <summary>
        /// Unlike IsLossOfPayLeave and IsLeaveEncashment, this reads only active rows.
        /// </summary>
        public Boolean IsShortLeave(string LeaveTypeId, string CloudAccountName = "")
        {
            string CommandTxt = " Select IsShortLeave from LeaveTypes where  RecordStatus=1 and LeaveTypeId=" + ToSqlInteger(LeaveTypeId);
            return eTime_ExecuteScalarbool(CommandTxt, CloudAccountName);
        }

        public int GetCoffLeaveLeaveTypeId()
        {
            // No RecordStatus filter is applied, so a deleted row with IsCoffLeave=1 can still
            // match.
            string commandText = "select LeaveTypeId from leavetypes where IsCoffLeave=1";
            return eTime_ExecuteScalarInt(commandText);

        }

        /// <summary>
        /// The name of the leave type; "" for an unknown id.
        /// </summary>
        public string GetLeaveName(string LeaveTypeId)
        {
            // The id is sent as a query parameter rather than joined into the SQL. Convert.ToInt32
            // turns a null id into 0 and throws FormatException on non-numeric text.
            return eTime_ExecuteScalarString_Parameterize("select LeaveTypeName from LeaveTypes where LeaveTypeId=@LeaveTypeId", "", ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)));
        }

        /// <summary>
        /// The leave type ids (ClubLeaveTypesId, comma separated) that the leave type may be
        /// clubbed with; "" when none are set.
        /// </summary>
        public string GetLeaveTypeClubbedDetails(string LeaveTypeId)
        {
            // The id is converted and sent as a parameter in the same way as in GetLeaveName, and
            // no RecordStatus filter is applied.
            return eTime_ExecuteScalarString_Parameterize("select ClubLeaveTypesId from LeaveTypes where LeaveTypeId=@LeaveTypeId", "", ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)));
        }
        #endregion
    }
}
