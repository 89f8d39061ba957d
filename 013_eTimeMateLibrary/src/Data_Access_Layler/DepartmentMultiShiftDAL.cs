/*
 * Reads, replaces and deletes department multi-shift rows in MultiShiftDepartmentShift with
 * parameterized SQL, and writes an audit entry through LoggingDAL after each change. A read maps
 * the row's nine shift slots to the object, turning NULL slots into 0. An assignment first deletes
 * the department's row for that date and then inserts the new one, so assigning a date again
 * replaces the row instead of adding one.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for the multi shifts assigned to a department by date (table
    /// MultiShiftDepartmentShift), as DepartmentsMultiShift.aspx lists, assigns and deletes them;
    /// every change is written to the audit log.
    /// </summary>
    public class DepartmentMultiShiftDAL : DatabaseGlobal
    {
        /// <summary>
        /// Each name is both a table column and, with "@" in front, a parameter name in the insert,
        /// so a name added here must be a column of the table and a key htRecord can carry.
        /// </summary>
        private static readonly string[] Columns = { "DepartmentId", "Shiftdate", "MultiShiftId1", "MultiShiftId2", "MultiShiftId3", "MultiShiftId4", "MultiShiftId5", "MultiShiftId6", "MultiShiftId7", "MultiShiftId8", "MultiShiftId9" };
        private LoggingDAL objLoggingManagement;

        public DepartmentMultiShiftDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>Returns an empty object when no row matches.</summary>
        public MultiShiftDepartmentShift GetDepartmentMultiShiftDetails(int MultiShiftDepartmentShiftId)
        {
            MultiShiftDepartmentShift obj = new MultiShiftDepartmentShift();
            // The async query is waited on synchronously, so the calling thread blocks until the
            // rows arrive.
            DataTable dt = eTime_ReturnDataTableAsync("", "select * from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=@Id",
                new List<SqlParameter> { new SqlParameter("@Id", MultiShiftDepartmentShiftId) }).GetAwaiter().GetResult();
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // The id comes from the argument rather than from the row.
                obj.MultiShiftDepartmentShiftId = MultiShiftDepartmentShiftId;
                obj.DepartmentId = Convert.ToInt32(row["DepartmentId"]);
                obj.Shiftdate = row["Shiftdate"].ToString();
                obj.MultiShiftId1 = ToInt(row["MultiShiftId1"]);
                obj.MultiShiftId2 = ToInt(row["MultiShiftId2"]);
                obj.MultiShiftId3 = ToInt(row["MultiShiftId3"]);
                obj.MultiShiftId4 = ToInt(row["MultiShiftId4"]);
                obj.MultiShiftId5 = ToInt(row["MultiShiftId5"]);
                obj.MultiShiftId6 = ToInt(row["MultiShiftId6"]);
                obj.MultiShiftId7 = ToInt(row["MultiShiftId7"]);
                obj.MultiShiftId8 = ToInt(row["MultiShiftId8"]);
                obj.MultiShiftId9 = ToInt(row["MultiShiftId9"]);
            }
            return obj;
        }

        /// <summary>
        /// A NULL slot reads as 0; e.g. a row with only MultiShiftId1 and MultiShiftId2 set gives 0
        /// for slots 3 to 9.
        /// </summary>
        private static int ToInt(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Stores one department's shifts for one date (htRecord holds the columns); the
        /// department's row for that date is replaced. sqlCommand is not used.
        /// </summary>
        public void AssignDepartmentMultiShift(Hashtable htRecord, string sqlCommand)
        {
            // The delete runs before the insert so that re-assigning the same department and date
            // leaves one row.
            eTime_ExecuteNonQueryWithTryCatch("delete from MultiShiftDepartmentShift where DepartmentId=@DepartmentId and Shiftdate=@Shiftdate",
                new List<SqlParameter> { new SqlParameter("@DepartmentId", htRecord["DepartmentId"]), new SqlParameter("@Shiftdate", htRecord["Shiftdate"]) });
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (string column in Columns)
            {
                // A column missing from htRecord, or null there, is sent as DBNull, so the row
                // stores NULL, which ToInt later reads as 0.
                parameters.Add(new SqlParameter("@" + column, htRecord[column] ?? DBNull.Value));
            }
            // Joining with ",@" after a leading "@" gives "values
            // (@DepartmentId,@Shiftdate,@MultiShiftId1,...)", in the same order as the column
            // list.
            eTime_ExecuteNonQueryWithTryCatch("insert into MultiShiftDepartmentShift (" + string.Join(",", Columns) + ") values (@" + string.Join(",@", Columns) + ")", parameters);
            objLoggingManagement.InserLog("Assigned Department Multi Shift for Department - " + htRecord["DepartmentId"] + " on " + htRecord["Shiftdate"]);
        }

        public void DeleteDepartmentMultiShift(int MultiShiftDepartmentShiftId)
        {
            eTime_ExecuteNonQueryWithTryCatch("delete from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=@Id",
                new List<SqlParameter> { new SqlParameter("@Id", MultiShiftDepartmentShiftId) });
            // The entry is written only after the delete statement has run.
            objLoggingManagement.InserLog("Deleted Department Multi Shift - " + MultiShiftDepartmentShiftId);
        }
    }
}
