/*
 * Manages shift master records in the Shifts table, using SQL text built here and run by query
 * helpers inherited from the base class. Saving goes through AddorEditShift, which first refreshes
 * attendance entries through AttendanceLogDAL, then runs validateShift, then builds an insert or
 * an update from the same hashtable and writes a log entry. DeleteShift does the same refresh,
 * checks that no active employee, department or category still uses the shift, and then
 * soft-deletes it by setting RecordStatus to 0. The read methods return either a Shift object
 * filled column by column or a single scalar value. The tenant context and session user given to
 * the constructor are shared with every LoggingDAL and AttendanceLogDAL instance the class
 * creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Data.SqlTypes;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// The base class is built with the same tenant and supplies eTime_ExecuteNonQuery, the
    /// eTime_ExecuteScalar variants, eTime_ReturnDataTable and the generateInsertCommand and
    /// generateUpdateCommand builders.
    /// </summary>
    public class ShiftDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Created once in the constructor and reused by every method that writes, so each log
        /// entry carries the same tenant and session user.
        /// </summary>
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Kept so each save or delete can build its own AttendanceLogDAL against the same tenant
        /// and user as this instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext = null;
        private readonly SystemUser objSessionSystemUser;
        public ShiftDAL(TenantDbContext tenant, SystemUser objSystemUser):base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant,objSystemUser);
        }

        /// <summary>
        /// The hashtable maps column names to values and is used directly as the column list of the
        /// insert or update. FilterExpression is used only on the update path, where it alone picks
        /// the row to change. The return value is either the first validation message or a success
        /// text.
        /// </summary>
        public string AddorEditShift(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogDAL objAttendanceLogManagement = new AttendanceLogDAL(this._tenantDbContext, objSessionSystemUser);
            // Runs before validation, so the attendance refresh happens even when the shift is
            // then rejected.
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            // validateShift can rewrite flag values in the same hashtable for Flexible shifts, so
            // the adjusted values are the ones saved.
            string ValidationMessage = validateShift(objHashtable);
            string QryStr;
            if (ValidationMessage == "")
            {
                // Hashtable.Add throws ArgumentException when the key already exists, so callers
                // must not supply IsNonUsableShift themselves; every saved shift gets "0".
                objHashtable.Add("IsNonUsableShift", "0");
                // Convert.ToInt32 turns a null value into 0, so a missing, zero or negative
                // ShiftId takes the insert path.
                if (Convert.ToInt32(objHashtable["ShiftId"]) > 0)
                {
                    // ShiftId is removed so that it is not written as a column; which row changes
                    // depends only on FilterExpression.
                    objHashtable.Remove("ShiftId");
                    QryStr = generateUpdateCommand("Shifts",  objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QryStr, "");

                    objLoggingManagement.InserLog(" Update Shift -" + objHashtable["ShiftCode"].ToString(),"0","0","");

                    return "Shift Updated Successfully.";
                }
                else
                {
                    // Removed here as well, so the insert does not list ShiftId as a value.
                    objHashtable.Remove("ShiftId");
              
                    QryStr = generateInsertCommand("Shifts",  objHashtable);
                    eTime_ExecuteNonQuery(QryStr, "");

                    objLoggingManagement.InserLog(" Added Shift -" + objHashtable["ShiftCode"].ToString(),"0","0","");

                    return "Shift Added Successfully.";
                }
            }
            else
            {
                return ValidationMessage;
            }
        }

        /// <summary>
        /// Quotes are doubled before the code is placed in the SQL, so A'B is sent as 'A''B', and a
        /// null code is searched as an empty string. Only active rows (RecordStatus=1) match.
        /// </summary>
        public int GetShiftIdByShiftCode(string ShiftCode)
        {

            string QryStr = "select ShiftId from Shifts where ShiftCode='" + (ShiftCode ?? "").Replace("'", "''") + "' and RecordStatus=1";

            return eTime_ExecuteScalarInt(QryStr, "");
        }

        /// <summary>
        /// Looks up the fixed code 'WO'. Unlike GetShiftIdByShiftCode, this query has no
        /// RecordStatus filter.
        /// </summary>
        public int GetWeekOffShiftId()
        {

            string QryStr = "select ShiftId from shifts where ShiftCode = 'WO'";

            return eTime_ExecuteScalarInt(QryStr, "");
        }
   /// <summary>
   /// Returns the first failing message, or an empty string when every check passes. The order is
   /// required fields, BeginTime format, break windows, uniqueness of name and code, and then the
   /// Flexible adjustments. ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2,
   /// Break2BeginTime, Break2EndTime and ShiftScheduleType must all be present and non-null,
   /// because each one is read with ToString and a missing key gives null.
   /// </summary>
   public string validateShift(Hashtable objHashtable)
        {

            if (objHashtable["ShiftName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftName.";
            }
            if (objHashtable["ShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the ShiftCode.";
            }
            if (objHashtable["BeginTime"].ToString().Trim() == "")
            {
                return "Please enter the BeginTime.";
            }
            if (objHashtable["EndTime"].ToString().Trim() == "")
            {
                return "Please enter the EndTime.";
            }
            // CommonFunction.IsValidDateTime screens the begin time before the Convert.ToDateTime
            // calls below, which throw FormatException on text they cannot parse.
            if (CommonFunction.IsValidDateTime(objHashtable["BeginTime"].ToString().Trim()) == false)
            {
                return "Please enter valid BeginTime.";
            }


            // Break1 and Break2 are checked in an else-if chain. When Break1 is "1", Break2's
            // times are never checked.
            if (objHashtable["Break1"].ToString() == "1")
            {
                DateTime dtBreak1BeginTime = Convert.ToDateTime(objHashtable["Break1BeginTime"].ToString());
                DateTime dtBreak1EndTime = Convert.ToDateTime(objHashtable["Break1EndTime"].ToString());
                DateTime dtShiftBeginTime = Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                DateTime dtShiftEndTime = Convert.ToDateTime(objHashtable["EndTime"].ToString());
                // Break windows are checked only when the shift begins before it ends. For a shift
                // such as 22:00 to 06:00 the begin time is later than the end time, so no break
                // check runs. Worked example: a 09:00 to 18:00 shift with Break1 from 12:00 to
                // 13:00 passes all three checks. The bounds are strict, so a break that begins
                // exactly at 09:00 is rejected.
                if (dtShiftBeginTime < dtShiftEndTime)
                {
                    if (!((dtBreak1BeginTime > dtShiftBeginTime) && (dtBreak1BeginTime < dtShiftEndTime)))
                    {
                        return "Break1 Begin Time should be between Shift Begin Time and Shift End Time";
                    }
                    if (!((dtBreak1EndTime > dtShiftBeginTime) && (dtBreak1EndTime < dtShiftEndTime)))
                    {
                        return "Break1 End Time should be between Shift Begin Time and Shift End Time";
                    }

                    // Only a begin time later than the end time is rejected, so a break whose
                    // begin equals its end passes.
                    if (dtBreak1BeginTime > dtBreak1EndTime)
                    {
                        return "Break1 End Time should be greater than Break1 Begin Time ";
                    }
                }
            }
            else if (objHashtable["Break2"].ToString() == "1")
            {
                DateTime dtBreak2BeginTime = Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString());
                DateTime dtBreak2EndTime = Convert.ToDateTime(objHashtable["Break2EndTime"].ToString());
                DateTime dtShiftBeginTime = Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                DateTime dtShiftEndTime = Convert.ToDateTime(objHashtable["EndTime"].ToString());
                // Same strict window rules as Break1, applied only when Break1 is not "1".
                if (dtShiftBeginTime < dtShiftEndTime)
                {
                    if (!((dtBreak2BeginTime > dtShiftBeginTime) && (dtBreak2BeginTime < dtShiftEndTime)))
                    {
                        return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                    }
                    if (!((dtBreak2EndTime > dtShiftBeginTime) && (dtBreak2EndTime < dtShiftEndTime)))
                    {
                        return "Break2 End Time should be between Shift Begin Time and Shift End Time";
                    }

                    if (dtBreak2BeginTime > dtBreak2EndTime)
                    {
                        return "Break2 End Time should be greater than Break2 Begin Time ";
                    }
                }
            }
            else
            {
                if (!(Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > Convert.ToDateTime(objHashtable["BeginTime"].ToString())) &&
Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) < Convert.ToDateTime(objHashtable["EndTime"].ToString()) && objHashtable["Break2"].ToString() == "-1")
                {
                    return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                }
                if (Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > Convert.ToDateTime(objHashtable["Break2EndTime"].ToString()) && objHashtable["Break2"].ToString() == "-1")
                {
                    return "Break2 End Time should be greater than Break2 Begin Time ";
                }
            }

                // Excluding the shift's own id lets an edited record keep its name. A new shift
                // has id 0 or none, so it is compared against all rows. Only active rows count, so
                // the name of a soft-deleted shift can be reused.
                int ShiftId = Convert.ToInt32(objHashtable["ShiftId"]);
                string SelectSql = "SELECT Count(*) from Shifts where ShiftName='" + objHashtable["ShiftName"].ToString().Replace("'", "''") + "' and ShiftId<>" + ShiftId.ToString() + " and RecordStatus=1";
                if (Convert.ToInt32(eTime_ExecuteScalar(SelectSql, "")) > 0)
                {
                    return "Shift Name is already exists";
                }
                // The name is checked before the code, so when both clash only the name message is
                // returned.
                SelectSql = "SELECT Count(*) from Shifts where ShiftCode='" + objHashtable["ShiftCode"].ToString().Replace("'", "''") + "' and ShiftId<>" + ShiftId.ToString() + " and RecordStatus=1";
                if (Convert.ToInt32(eTime_ExecuteScalar(SelectSql, "")) > 0)
                {
                    return "Shift Code is already exists";
                }

            // For Flexible schedules, six applicability flags in the caller's hashtable are forced
            // to "0", and AddorEditShift then saves those values. This is reached only after every
            // earlier check has passed.
            if (objHashtable["ShiftScheduleType"].ToString() == "Flexible")
            {
                objHashtable["IsPunchBeginDuration"] = "0";
                objHashtable["IsPunchEndDuration"] = "0";
                objHashtable["IsGraceTimeApplicable"] = "0";
                objHashtable["IsPartialDayApplicable"] = "0";
                objHashtable["IsMarkHalfDayTime"] = "0";
                objHashtable["IsPartialDay2Applicable"] = "0";

            }
            // AddorEditShift treats exactly this empty string as success.
            return "";
        }

        /// <summary>
        /// Soft-deletes a shift unless it is the general shift or still in use. Checks run in order
        /// (general flag, active employees, department shifts, active categories using it as
        /// FlexiShiftId) and the first match returns its message.
        /// </summary>
        public string DeleteShift(int ShiftId)
        {
            AttendanceLogDAL objAttendanceLogManagement = new AttendanceLogDAL(this._tenantDbContext, objSessionSystemUser);
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string SelectSql;
            //General Shift Delete

            SelectSql = "SELECT 1 from Shifts  where IsGeneralShift=1 and ShiftId=" + ShiftId.ToString();
            // The query returns a row only when this id is marked as the general shift, so a
            // missing or non-general id moves on to the usage checks.
            if (eTime_ExecuteScalarbool(SelectSql, "") == true)
            {
                return "General Shift can not be deleted.";
            }
            // Only assignments whose employee is active (RecordStatus=1) block the delete.
            // DepartmentShifts rows block it whatever their status, because that query has no
            // status filter.
            SelectSql = "SELECT Count(*) from EmployeeShift inner join Employees on EmployeeShift.EmployeeId=Employees.EmployeeId  where Employees.RecordStatus=1 and ShiftId=" + ShiftId.ToString();
            string SelectSql1 = "SELECT Count(*) from DepartmentShifts where ShiftId=" + ShiftId.ToString();
            // Built up front, but run only after all three counts come back zero.
            string DeleteSql1 = "update Shifts set RecordStatus=0 where ShiftId=" + ShiftId.ToString();
            string SelectSql12 = "SELECT Count(*) from Categories where RecordStatus=1 and  FlexiShiftId=" + ShiftId.ToString();
            if (Convert.ToInt64(eTime_ExecuteScalar(SelectSql, "")) > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }
            if (Convert.ToInt64(eTime_ExecuteScalar(SelectSql1, "")) > 0)
            {
                return "Department Shift exists for this shift, You can not delete";
            }
            if (Convert.ToInt64(eTime_ExecuteScalar(SelectSql12, "")) > 0)
            {
                return "Category Flexi Shift exists for this shift, You can not delete";
            }

            // The row stays in the table with RecordStatus=0. Queries that filter on
            // RecordStatus=1 stop finding it, but GetShiftDetails has no such filter and still
            // returns it.
            eTime_ExecuteNonQuery(DeleteSql1, "");

            // The log records the numeric id because the shift code is never loaded in this
            // method.
            objLoggingManagement.InserLog(" Deleted Shift -" + ShiftId.ToString(),"0","0","");


            return "Shift Deleted Successfully.";
        }


        /// <summary>
        /// Reads the whole row without a RecordStatus filter. CloudAccountName goes to the data
        /// helper, which defaults to an empty string. When no row exists, the new Shift is returned
        /// with none of its fields set here.
        /// </summary>
        public Shift GetShiftDetails(int ShiftId, string CloudAccountName = "")
        {
            Shift objShift = new Shift();
            string SelectSql = "select * from Shifts where ShiftId=" + ShiftId.ToString();
            System.Data.DataTable Shiftdt = eTime_ReturnDataTable(SelectSql, (CloudAccountName));
           
            if (Shiftdt.Rows.Count > 0)
            {
                // ShiftId, Break1, Break1Duration, Break2, Break2Duration, IsGraceTimeApplicable
                // and IsPartialDayApplicable are converted with no DBNull check. Convert.ToInt32
                // throws InvalidCastException on DBNull, so these columns must not be null.
                objShift.ShiftId = Convert.ToInt32(Shiftdt.Rows[0]["ShiftId"]);

                // ToString on DBNull gives an empty string, so a null time column becomes ""
                // rather than an error.
                objShift.BeginTime = Shiftdt.Rows[0]["BeginTime"].ToString();
                objShift.Break1BeginTime = Shiftdt.Rows[0]["Break1BeginTime"].ToString();
                objShift.Break1EndTime = Shiftdt.Rows[0]["Break1EndTime"].ToString();
                objShift.companyId = (Shiftdt.Rows[0]["companyId"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["companyId"]));
                objShift.Break2BeginTime = Shiftdt.Rows[0]["Break2BeginTime"].ToString();
                objShift.Break2EndTime = Shiftdt.Rows[0]["Break2EndTime"].ToString();
                objShift.EndTime = Shiftdt.Rows[0]["EndTime"].ToString();
                objShift.GraceTime = Shiftdt.Rows[0]["GraceTime"].ToString();
                objShift.PartialDay = Shiftdt.Rows[0]["PartialDay"].ToString();
                objShift.PartialDayBeginTime = Shiftdt.Rows[0]["PartialDayBeginTime"].ToString();
                objShift.PartialDayEndTime = Shiftdt.Rows[0]["PartialDayEndTime"].ToString();
                objShift.ShiftCode = Shiftdt.Rows[0]["ShiftCode"].ToString();
                objShift.ShiftName = Shiftdt.Rows[0]["ShiftName"].ToString();
                objShift.ShiftType = Shiftdt.Rows[0]["ShiftType"].ToString();
                objShift.Break1 = Convert.ToInt32(Shiftdt.Rows[0]["Break1"]);
                objShift.Break1Duration = Convert.ToInt32(Shiftdt.Rows[0]["Break1Duration"]);
                objShift.Break2 = Convert.ToInt32(Shiftdt.Rows[0]["Break2"]);
                objShift.Break2Duration = Convert.ToInt32(Shiftdt.Rows[0]["Break2Duration"]);
                objShift.IsGraceTimeApplicable = Convert.ToInt32(Shiftdt.Rows[0]["IsGraceTimeApplicable"]);
                objShift.IsPartialDayApplicable = Convert.ToInt32(Shiftdt.Rows[0]["IsPartialDayApplicable"]);

                // From here on, nullable columns are mapped to fallbacks: 0 for numbers, an empty
                // string for day lists, and fixed time texts for times.
                objShift.PunchBeginDuration = (Shiftdt.Rows[0]["PunchBeginDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["PunchBeginDuration"]));
                objShift.PunchEndDuration = (Shiftdt.Rows[0]["PunchEndDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["PunchEndDuration"]));
                objShift.ShiftDuration = (Shiftdt.Rows[0]["ShiftDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["ShiftDuration"]));
                objShift.PunchEndDuration = (Shiftdt.Rows[0]["PunchEndDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["PunchEndDuration"]));

                objShift.IsPunchBeginDuration = (Shiftdt.Rows[0]["IsPunchBeginDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsPunchBeginDuration"]));
                objShift.IsPunchEndDuration = (Shiftdt.Rows[0]["IsPunchEndDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsPunchEndDuration"]));
                objShift.HalfDaydays = (Shiftdt.Rows[0]["HalfDayDays"] == System.DBNull.Value ? "" : Convert.ToString(Shiftdt.Rows[0]["HalfDayDays"]));
                objShift.IsMarkHalfDayTime = (Shiftdt.Rows[0]["IsMarkHalfDayTime"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsMarkHalfDayTime"]));
                // A null MarkHalfDayTime falls back to "11:00", and so does MarkHalfEarlyTime
                // below. The other time columns fall back to "00:00".
                objShift.MarkHalfDayTime = (Shiftdt.Rows[0]["MarkHalfDayTime"] == System.DBNull.Value ? "11:00" : Convert.ToString(Shiftdt.Rows[0]["MarkHalfDayTime"]));
                objShift.HalfDayStartFrom = (Shiftdt.Rows[0]["HalfDayStartFrom"] == System.DBNull.Value ? "00:00" : Convert.ToString(Shiftdt.Rows[0]["HalfDayStartFrom"]));
                objShift.HalfDayGraceTime = (Shiftdt.Rows[0]["HalfDayGraceTime"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["HalfDayGraceTime"]));
                objShift.ShiftScheduleType = (Shiftdt.Rows[0]["ShiftScheduleType"] == System.DBNull.Value ? "" : Convert.ToString(Shiftdt.Rows[0]["ShiftScheduleType"]));
                objShift.FlexiShiftDuration = (Shiftdt.Rows[0]["FlexiShiftDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["FlexiShiftDuration"]));
                objShift.FlexiShiftBreakDuration = (Shiftdt.Rows[0]["FlexiShiftBreakDuration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["FlexiShiftBreakDuration"]));

                objShift.IsPartialDay2Applicable = (Shiftdt.Rows[0]["IsPartialDay2Applicable"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsPartialDay2Applicable"]));
                objShift.PartialDay2 = (Shiftdt.Rows[0]["PartialDay2"] == System.DBNull.Value ? "" : Convert.ToString(Shiftdt.Rows[0]["PartialDay2"]));
                objShift.HalfDay2Days = (Shiftdt.Rows[0]["HalfDay2Days"] == System.DBNull.Value ? "" : Convert.ToString(Shiftdt.Rows[0]["HalfDay2Days"]));
                objShift.FlexiShiftNextDayEndTime = (Shiftdt.Rows[0]["FlexiShiftNextDayEndTime"] == System.DBNull.Value ? "00:00" : Convert.ToString(Shiftdt.Rows[0]["FlexiShiftNextDayEndTime"]));
                objShift.IsFlexiShiftEndNextDay = (Shiftdt.Rows[0]["IsFlexiShiftEndNextDay"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsFlexiShiftEndNextDay"]));
                objShift.TimeGroupId = (Shiftdt.Rows[0]["TimeGroupId"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["TimeGroupId"]));


                objShift.IsMarkHalfEarlyBy = (Shiftdt.Rows[0]["IsMarkHalfEarlyBy"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsMarkHalfEarlyBy"]));
                objShift.MarkHalfEarlyTime = (Shiftdt.Rows[0]["MarkHalfEarlyTime"] == System.DBNull.Value ? "11:00" : Convert.ToString(Shiftdt.Rows[0]["MarkHalfEarlyTime"]));
                objShift.MarkhirdFourthEarlyByDayTime = (Shiftdt.Rows[0]["MarkhirdFourthEarlyByDayTime"] == System.DBNull.Value ? "00:00" : Convert.ToString(Shiftdt.Rows[0]["MarkhirdFourthEarlyByDayTime"]));
                objShift.Break1PunchBeginBefore = (Shiftdt.Rows[0]["Break1PunchBeginBefore"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["Break1PunchBeginBefore"]));
                objShift.Break1PunchEndAfter = (Shiftdt.Rows[0]["Break1PunchEndAfter"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["Break1PunchEndAfter"]));
                objShift.MinBreak1Duration = (Shiftdt.Rows[0]["MinBreak1Duration"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["MinBreak1Duration"]));

                objShift.MarkQuarterDayTime = (Shiftdt.Rows[0]["MarkQuarterDayTime"] == System.DBNull.Value ? "00:00" : Convert.ToString(Shiftdt.Rows[0]["MarkQuarterDayTime"]));
                objShift.MarkThreeQuarterDayTime = (Shiftdt.Rows[0]["MarkThreeQuarterDayTime"] == System.DBNull.Value ? "00:00" : Convert.ToString(Shiftdt.Rows[0]["MarkThreeQuarterDayTime"]));
                objShift.IsThirdFourthEarlyBy = (Shiftdt.Rows[0]["IsThirdFourthEarlyBy"] == System.DBNull.Value ? 0 : Convert.ToInt32(Shiftdt.Rows[0]["IsThirdFourthEarlyBy"]));
            }
            // The table is disposed only after every value has been copied into objShift.
            Shiftdt.Dispose();
            return objShift;
        }

        /// <summary>
        /// Returns the scalar as text. This query reads the row without a RecordStatus filter.
        /// </summary>
        public string GetTimeGroupIdByShiftId(int ShiftId)
        {
            Shift objShift = new Shift();
            string SelectSql = "select TimeGroupId from Shifts where ShiftId=" + ShiftId.ToString();
            return eTime_ExecuteScalar(SelectSql, "").ToString();
           
        }


        /// <summary>
        /// The object id is placed into the SQL through ToString, so the caller must pass a numeric
        /// value. The method returns the ShiftCode column, not the name.
        /// </summary>
        public String GetShiftSNameByShiftId(object ShiftId)
        {
            Shift objShift = new Shift();
            string SelectSql = "select ShiftCode from Shifts where ShiftId=" + ShiftId.ToString();
            return eTime_ExecuteScalarStr(SelectSql, "").ToString();
        }

        /// <summary>
        /// AccountName goes to the scalar helper the same way CloudAccountName does in
        /// GetShiftDetails.
        /// </summary>
        public int GetPunchEndDurationByShiftId(int ShiftId,string AccountName = "")
        {
            string SelectSql = "select PunchEndDuration from Shifts where ShiftId=" + ShiftId.ToString();
            return eTime_ExecuteScalarInt(SelectSql, AccountName);
        }

        /// <summary>
        /// The value is narrowed through Convert.ToInt16 before it is returned as int, so anything
        /// outside -32768 to 32767 (for example 40000) throws OverflowException.
        /// </summary>
        public int GetBeginBeforedDurationByShiftId(int ShiftId)
        {
            string SelectSql = "select PunchBeginDuration from Shifts where ShiftId=" + ShiftId.ToString();
            return Convert.ToInt16(eTime_ExecuteScalarInt(SelectSql, ""));
        }
    }
}
