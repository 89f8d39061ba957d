/*
 * Maintains the DepartmentShifts table, which assigns a shift to a department for a date.
 * Assigning replaces any existing entry for the same department and date, deletion works by row
 * id, and a details call maps one row onto a DepartmentShift object. Both change methods first
 * call UpdateAttendanceEntryForMasterChanges on a new AttendanceLogDAL for the same tenant and
 * user, and each change is logged through LoggingDAL.
 */
using System;
using System.Collections;
using System.Data;
using eTimeMate_Library.ClassObj;
using System.Data.SqlClient;
namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Defines the <see cref="DepartmentShiftDAL" />   
    /// </summary>
    public class DepartmentShiftDAL : eTimeMate.DatabaseGlobal
    {
        private readonly SystemUser objSessionSystemUser;
        private readonly TenantDbContext _tenantDbContext;
        LoggingDAL objLoggingManagement;

        public DepartmentShiftDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Assign Department shift
        /// </summary>
        /// <param name="objHashtable">Hashtable</param>
        /// <param name="FilterExpression">FilterExpression</param>
        public void AssignDepartmentShift(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // This call happens before the table is touched, so it has already run if the delete
            // or insert below then fails.
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            string strSql = "";
            //Remove the old entry
            DateTime.Parse(objHashtable["Shiftdate"].ToString());
            // The date was parsed just above, which throws for a value that is not a date before
            // it is spliced in here. Deleting the department's entry for that date before
            // inserting keeps one row per department and date. Shiftdate and DepartmentId stay in
            // the Hashtable, so they are also part of the generated insert.
            strSql = "Delete from DepartmentShifts where Shiftdate=#" + objHashtable["Shiftdate"].ToString() + "# and DepartmentId=" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
            eTime_ExecuteNonQuery(strSql, "");
            objLoggingManagement.InserLog("Delete from DepartmentShifts for " + objHashtable["DepartmentId"].ToString() + " from Shiftdate" + objHashtable["Shiftdate"].ToString(), "0", "0", "");
            //Insert the new entry
            strSql = generateInsertCommand("DepartmentShifts", objHashtable);
            eTime_ExecuteNonQuery(strSql, "");
            objLoggingManagement.InserLog(" Added New Record in  DepartmentShifts for ShiftDate" + objHashtable["Shiftdate"].ToString(), "0", "0", "");


        }
        /// <summary>
        /// Delete Department shift
        /// </summary>
        /// <param name="DepartmentShiftId">DepartmentShiftId</param>
        public void DeleteDepartmentShift(int DepartmentShiftId)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            string strSql = "";
            //Remove the old entry
            strSql = "Delete from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();
            // An id that matches no row deletes nothing, yet the log entry below is still written.
            eTime_ExecuteNonQuery(strSql, "");
            objLoggingManagement.InserLog(" Delete DepartmentShifts -" + DepartmentShiftId.ToString(), "0", "0", "");
        }
        /// <summary>
        /// Return Department shift detail
        /// </summary>
        /// <param name="DepartmentShiftId">DepartmentShiftId</param>
        /// <returns>Department shift</returns>
        public DepartmentShift GetDepartmentShiftDetails(int DepartmentShiftId)
        {
            DepartmentShift objDepartmentShift = new DepartmentShift();
            // Only ShiftId, DepartmentId, Shiftdate, ShiftType and LastModifiedDate are copied,
            // and an unknown id leaves the object as constructed.
            string strSql = "select * from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();


            DataTable dt = eTime_ReturnDataTable(strSql, "");
            if (dt.Rows.Count > 0)
            {
                // The two ids go through ToString and then Convert.ToInt32, so a NULL in either
                // column becomes an empty string and throws FormatException. The date fields stay
                // as strings in the format ToString produces.
                objDepartmentShift.ShiftId = Convert.ToInt32(dt.Rows[0]["ShiftId"].ToString());
                objDepartmentShift.DepartmentId = Convert.ToInt32(dt.Rows[0]["DepartmentId"].ToString());
                objDepartmentShift.ShiftDate = dt.Rows[0]["Shiftdate"].ToString();
                objDepartmentShift.ShiftType = dt.Rows[0]["ShiftType"].ToString();
                objDepartmentShift.LastModifiedDate = dt.Rows[0]["LastModifiedDate"].ToString();
            }
            dt.Dispose();
            return objDepartmentShift;
        }

    }
}
