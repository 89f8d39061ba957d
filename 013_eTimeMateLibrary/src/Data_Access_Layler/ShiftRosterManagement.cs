/*
 * Maintains shift rosters, each made of one ShiftRoster row of settings plus dated entries in
 * ShiftRosterShifts. AddorEditShiftRotationMaster validates the name and writes the roster row. It
 * then reads the roster id back by name and replaces all of that roster's dated entries, deleting
 * them and inserting one row per date through AddShiftRosterShift. DeleteShiftRoster removes the
 * entries and then the roster, but only when no active employee uses it. GetShiftRosterDetails
 * maps a roster row into a ShiftRoster object. Both write methods first call
 * AttendanceLogDAL.UpdateAttendanceEntryForMasterChanges and log through the shared LoggingDAL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class ShiftRosterManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Shared logger, built in the constructor with the same tenant and user, that records each
        /// roster write and each clearing of dated entries.
        /// </summary>
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Kept so each write method can build an AttendanceLogDAL for the same tenant and session
        /// user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext = null;
        private readonly SystemUser objSessionSystemUser;
        public ShiftRosterManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);

        }

        /// <summary>
        /// objShiftDateArrayList and objShiftIdsArrayList are parallel: entry i of each forms one
        /// dated row. The id list needs at least as many entries as the date list, or indexing
        /// throws ArgumentOutOfRangeException, and extra ids are ignored. An empty date list leaves
        /// the roster with no dated rows. Each date is formatted as yyyy-MM-dd before
        /// AddShiftRosterShift parses it again.
        /// </summary>
        public string AddorEditShiftRotationMaster(Hashtable objHashtable, string FilterExpression, ArrayList objShiftDateArrayList, ArrayList objShiftIdsArrayList)
        {
            AttendanceLogDAL objAttendanceLogManagement = new AttendanceLogDAL(this._tenantDbContext, objSessionSystemUser);
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string ValidationMessage = validateShiftRotationMaster(objHashtable);
            string QryStr; 
            if (ValidationMessage == "")
            {
                // An id above 0 updates the row chosen by FilterExpression, while 0, a negative
                // value or a missing key inserts. The id key is removed in both cases so it is not
                // among the values handed to the command builders.
                if (Convert.ToInt32(objHashtable["ShiftRotationMasterId"]) > 0)
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    QryStr = generateUpdateCommand("ShiftRoster", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QryStr, "");
                    objLoggingManagement.InserLog(" Update ShiftRoster -" + objHashtable["ShiftRotationMasterName"].ToString(), "0", "0", "");

                }
                else
                {
                    objHashtable.Remove("ShiftRotationMasterId");

                    QryStr = generateInsertCommand("ShiftRoster", objHashtable);
                    eTime_ExecuteNonQuery(QryStr, "");
                    objLoggingManagement.InserLog(" Added ShiftRoster -" + objHashtable["ShiftRotationMasterName"].ToString(), "0", "0", "");

                }
                //ShiftRotationMasterId
                QryStr = "select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"]?.ToString().Replace("'", "''") + "'";
                // The id is read back by name after either write, since neither path here returns
                // it. This relies on names being unique, which validateShiftRotationMaster checks
                // against other rows. If an update renamed the roster, the lookup uses the new
                // name already in the hashtable.
                string ShiftRotationMasterId = eTime_ExecuteScalar(QryStr, "").ToString();
                // For deleting existing Shifts for particular ShiftRotationMasterId
                string sQuery = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + ShiftRotationMasterId; ;
                // All existing dated rows for the roster are removed before the loop, so the lists
                // passed in become the complete new set rather than additions. On an update, rows
                // for dates absent from the lists are gone afterwards.
                eTime_ExecuteNonQuery(sQuery, "");
                objLoggingManagement.InserLog(" Delete ShiftRosterShifts -" + ShiftRotationMasterId, "0", "0", "");


                for (int i = 0; i < objShiftDateArrayList.Count; i++)
                {
                    AddShiftRosterShift(ShiftRotationMasterId, Convert.ToDateTime(objShiftDateArrayList[i]).ToString("yyyy-MM-dd"), objShiftIdsArrayList[i].ToString());
                }

                return "Shift Roster Saved Successfully.";
            }
            else
            {
                return ValidationMessage;
            }
        }

        //Check Validation for adding ShiftRotationMaster
        public string validateShiftRotationMaster(Hashtable objHashtable)
        {

            // Rules run in order and the first failure is returned; an empty string means valid.
            // The name may be at most 50 characters, so 50 passes and 51 fails.
            if (objHashtable["ShiftRotationMasterName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftRoster Name.";
            }
            if (objHashtable["ShiftRotationMasterName"].ToString().Length > 50)
            {
                return "Please enter the ShiftRoster Name with less than 50 characters.";
            }

            // The duplicate test has no RecordStatus filter, since DeleteShiftRoster removes
            // rosters outright, and it excludes the roster's own id. A missing id converts to 0,
            // so a new roster is compared against every existing one.
            string SelectSql = "SELECT Count(*) from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"].ToString().Replace("'", "''") + "' and ShiftRotationMasterId<>" + Convert.ToInt32(objHashtable["ShiftRotationMasterId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(SelectSql, "")) > 0)
            {
                return "Shift Roster is already exists";
            }

            return "";
        }

        /// <summary>
        /// Refuses while any employee with RecordStatus 1 has this roster. Otherwise it deletes the
        /// dated rows first and the roster row second, logging each, and unlike DeleteShift it
        /// removes rows instead of marking them.
        /// </summary>
        public string DeleteShiftRoster(int ShiftRotationMasterId)
        {
            AttendanceLogDAL objAttendanceLogManagement = new AttendanceLogDAL(this._tenantDbContext, objSessionSystemUser);
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string SelectSql;
            string DeleteSql;

            SelectSql = "SELECT Count(*) from Employees where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString() + " and RecordStatus=1";

            if (Convert.ToInt32(eTime_ExecuteScalar(SelectSql, "")) > 0)
            {
                return "This Shift Roster is assigned to employees, you cannot delete.";
            }

            DeleteSql = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            eTime_ExecuteNonQuery(DeleteSql, "");
            objLoggingManagement.InserLog(" Delete ShiftRosterShifts -" + ShiftRotationMasterId.ToString(), "0", "0", "");
            DeleteSql = "Delete From ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            eTime_ExecuteNonQuery(DeleteSql, "");
            objLoggingManagement.InserLog(" Delete ShiftRoster -" + ShiftRotationMasterId.ToString(), "0", "0", "");

            return "Shift Roster Deleted Successfully.";
        }

        /// <summary>
        /// Each string argument is parsed first, so a non-numeric id or an unreadable date throws
        /// FormatException before anything is written. The parsed values are then written back as
        /// text, so only digits and the yyyy-MM-dd date reach the statement. Example: a ShiftId of
        /// " 12" parses to 12 and is written as 12.
        /// </summary>
        public void AddShiftRosterShift(string ShiftRotationMasterId, string ShiftDate, string ShiftId)
        {

            int RotationMasterIdValue = Convert.ToInt32(ShiftRotationMasterId);
            string ShiftDateValue = Convert.ToDateTime(ShiftDate).ToString("yyyy-MM-dd");
            int ShiftIdValue = Convert.ToInt32(ShiftId);
            string InsertSql = "insert into ShiftRosterShifts(ShiftRotationMasterId,ShiftDate,ShiftId)values(" + RotationMasterIdValue.ToString() + ",#" + ShiftDateValue + "#," + ShiftIdValue.ToString() + ")";
            eTime_ExecuteNonQuery(InsertSql, "");
        }


        /// <summary>
        /// Reads only the first matching row and returns an empty ShiftRoster when none matches.
        /// The weekday shift ids, ShiftId1 to ShiftId27 and both WeeklyOff values are converted
        /// without a DBNull test, so those columns must hold values. ShiftId28 to ShiftId31 and the
        /// interval fields fall back to 0 when null.
        /// </summary>
        public ShiftRoster GetShiftRosterDetails(int ShiftRotationMasterId)
        {
            ShiftRoster objShiftRotationMaster = new ShiftRoster();
            string SelectSql = "select * from ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            System.Data.DataTable ShiftRotationMasterdt = eTime_ReturnDataTable(SelectSql, "");
            if (ShiftRotationMasterdt.Rows.Count > 0)
            {
                objShiftRotationMaster.ShiftRotationMasterName = ShiftRotationMasterdt.Rows[0]["ShiftRotationMasterName"].ToString();

            objShiftRotationMaster.BeginDay = ShiftRotationMasterdt.Rows[0]["BeginDay"].ToString();
            objShiftRotationMaster.EndDay = ShiftRotationMasterdt.Rows[0]["EndDay"].ToString();

            objShiftRotationMaster.SHIFTROTATIONTYPE = ShiftRotationMasterdt.Rows[0]["SHIFTROTATIONTYPE"].ToString();

            objShiftRotationMaster.MondayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["MondayShiftId"]);
            objShiftRotationMaster.TuesdayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["TuesdayShiftId"]);
            objShiftRotationMaster.WednesdayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["WednesdayShiftId"]);
            objShiftRotationMaster.ThursdayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ThursdayShiftId"]);
            objShiftRotationMaster.FridayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["FridayShiftId"]);
            objShiftRotationMaster.SaturdayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["SaturdayShiftId"]);
            objShiftRotationMaster.SundayShiftId = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["SundayShiftId"]);
            objShiftRotationMaster.ShiftId1 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId1"]);
            objShiftRotationMaster.ShiftId2 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId2"]);
            objShiftRotationMaster.ShiftId3 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId3"]);
            objShiftRotationMaster.ShiftId4 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId4"]);
            objShiftRotationMaster.ShiftId5 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId5"]);
            objShiftRotationMaster.ShiftId6 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId6"]);
            objShiftRotationMaster.ShiftId7 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId7"]);
            objShiftRotationMaster.ShiftId8 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId8"]);
            objShiftRotationMaster.ShiftId9 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId9"]);
            objShiftRotationMaster.ShiftId10 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId10"]);
            objShiftRotationMaster.ShiftId11 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId11"]);
            objShiftRotationMaster.ShiftId12 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId12"]);
            objShiftRotationMaster.ShiftId13 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId13"]);
            objShiftRotationMaster.ShiftId14 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId14"]);
            objShiftRotationMaster.ShiftId15 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId15"]);
            objShiftRotationMaster.ShiftId16 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId16"]);
            objShiftRotationMaster.ShiftId17 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId17"]);
            objShiftRotationMaster.ShiftId18 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId18"]);
            objShiftRotationMaster.ShiftId19 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId19"]);
            objShiftRotationMaster.ShiftId20 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId20"]);
            objShiftRotationMaster.ShiftId21 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId21"]);
            objShiftRotationMaster.ShiftId22 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId22"]);
            objShiftRotationMaster.ShiftId23 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId23"]);
            objShiftRotationMaster.ShiftId24 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId24"]);
            objShiftRotationMaster.ShiftId25 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId25"]);
            objShiftRotationMaster.ShiftId26 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId26"]);
            objShiftRotationMaster.ShiftId27 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId27"]);
            objShiftRotationMaster.ShiftId28 = (ShiftRotationMasterdt.Rows[0]["ShiftId28"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId28"]));
            objShiftRotationMaster.ShiftId29 = (ShiftRotationMasterdt.Rows[0]["ShiftId29"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId29"]));
            objShiftRotationMaster.ShiftId30 = (ShiftRotationMasterdt.Rows[0]["ShiftId30"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId30"]));
            objShiftRotationMaster.ShiftId31 = (ShiftRotationMasterdt.Rows[0]["ShiftId31"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftId31"]));
            objShiftRotationMaster.WeeklyOff1 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["WeeklyOff1"]);
            objShiftRotationMaster.WeeklyOff2 = Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["WeeklyOff2"]);
            objShiftRotationMaster.WeeklyOff1Day = ShiftRotationMasterdt.Rows[0]["WeeklyOff1Day"].ToString();
            objShiftRotationMaster.WeeklyOff2Day = ShiftRotationMasterdt.Rows[0]["WeeklyOff2Day"].ToString();
            objShiftRotationMaster.WeeklyOff2Occurrence = ShiftRotationMasterdt.Rows[0]["WeeklyOff2Occurrence"].ToString();

            objShiftRotationMaster.ShiftIntervalDays = (ShiftRotationMasterdt.Rows[0]["ShiftIntervalDays"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftIntervalDays"]));
            objShiftRotationMaster.ShiftInterval1ShiftId = (ShiftRotationMasterdt.Rows[0]["ShiftInterval1ShiftId"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftInterval1ShiftId"]));
            objShiftRotationMaster.ShiftInterval2ShiftId = (ShiftRotationMasterdt.Rows[0]["ShiftInterval2ShiftId"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftInterval2ShiftId"]));
            objShiftRotationMaster.ShiftInterval3ShiftId = (ShiftRotationMasterdt.Rows[0]["ShiftInterval3ShiftId"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftInterval3ShiftId"]));
            objShiftRotationMaster.ShiftInterval4ShiftId = (ShiftRotationMasterdt.Rows[0]["ShiftInterval4ShiftId"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftInterval4ShiftId"]));
            objShiftRotationMaster.ShiftInterval5ShiftId = (ShiftRotationMasterdt.Rows[0]["ShiftInterval5ShiftId"] == System.DBNull.Value ? 0 : Convert.ToInt32(ShiftRotationMasterdt.Rows[0]["ShiftInterval5ShiftId"]));
            // A null IntervalType is reported as "Daily" instead of empty text.
            objShiftRotationMaster.IntervalType = (ShiftRotationMasterdt.Rows[0]["IntervalType"] == System.DBNull.Value ? "Daily" : (ShiftRotationMasterdt.Rows[0]["IntervalType"]).ToString());
            }
            ShiftRotationMasterdt.Dispose();
            return objShiftRotationMaster;
        }

    }
}
