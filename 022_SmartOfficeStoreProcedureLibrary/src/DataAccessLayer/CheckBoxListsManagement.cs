/*
 * Reads and writes a master table of checkbox items (Proll_CheckBoxList) and per-payroll-month
 * rows (Proll_MonthCheckBoxList), which link back to it by CheckBoxListID. Each method except the
 * two-argument UpdateMonthCheckBoxLists calls OpenConnection and then builds a SQL string by
 * concatenation. It runs that string through the inherited SmartOfficePayroll_* execute or fill
 * helpers and calls CloseConnection in a finally block. Results come back as one CheckBoxLists
 * object, a raw DataTable, or a list mapped by CommonFunction.ConvertDataTable.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Inherits OpenConnection, CloseConnection and the SmartOfficePayroll_* query helpers from
    /// DatabaseGlobal, which receives the same tenant context passed to this constructor.
    /// </summary>
    public class CheckBoxListsManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public CheckBoxListsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);

        }

        public void AddCheckBoxLists(CheckBoxLists objCheckBoxLists)
        {
            try
            {
                OpenConnection();

                // INSERT ... SELECT with constant values adds one row. A null name is stored as an
                // empty string, and single quotes in it are doubled so they stay inside the quoted
                // literal. The booleans go in as their ToString text ("True" or "False") inside
                // quotes. CheckBoxListID is not supplied here.
                string strquery = "INSERT INTO Proll_CheckBoxList (CheckBoxListName, IsCarryForward,IsDone) SELECT '" + (objCheckBoxLists.CheckBoxListName ?? "").Replace("'", "''") + "', '" + objCheckBoxLists.IsCarryForward.ToString() + "','" + objCheckBoxLists.IsDone.ToString() + "'";
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");

            }
            finally
            {
                CloseConnection();
            }
        }
        public void UpdateCheckBoxLists(CheckBoxLists objCheckBoxLists)
        {
            try
            {
                OpenConnection();

                // Rewrites all three editable columns of the row whose CheckBoxListID matches. If
                // no row matches, the statement affects zero rows. The name and flags are written
                // the same way as in AddCheckBoxLists.
                string strquery = "UPDATE Proll_CheckBoxList SET CheckBoxListName ='" + (objCheckBoxLists.CheckBoxListName ?? "").Replace("'", "''") + "', IsCarryForward ='" + objCheckBoxLists.IsCarryForward.ToString() + "',IsDone='" + objCheckBoxLists.IsDone.ToString() + "'  WHERE  CheckBoxListID = " + objCheckBoxLists.CheckBoxListID.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        public CheckBoxLists GetCheckBoxListsDetailsDataTable(int CheckBoxListID)
        {
            DataTable dt = new DataTable();
            // CheckBoxListID stays 0 when the query finds no row, so a caller can tell a miss by
            // checking for 0.
            CheckBoxLists objCheckBoxLists = new CheckBoxLists { CheckBoxListID = 0 };
            try
            {
                OpenConnection();
                string strQuery = "SELECT CheckBoxListID, CheckBoxListName, IsCarryForward, IsDone FROM   Proll_CheckBoxList WHERE  (CheckBoxListID = " + CheckBoxListID.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");
                if (dt.Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for ids above 32767.
                    objCheckBoxLists.CheckBoxListID = Convert.ToInt16(dt.Rows[0]["CheckBoxListID"]);
                    objCheckBoxLists.CheckBoxListName = Convert.ToString(dt.Rows[0]["CheckBoxListName"]);
                    // A NULL flag in the database is read as true, for both IsCarryForward and
                    // IsDone.
                    objCheckBoxLists.IsCarryForward = (dt.Rows[0]["IsCarryForward"] == DBNull.Value ? true : Convert.ToBoolean(dt.Rows[0]["IsCarryForward"]));
                    objCheckBoxLists.IsDone = (dt.Rows[0]["IsDone"] == DBNull.Value ? true : Convert.ToBoolean(dt.Rows[0]["IsDone"]));
                }

            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }

            return objCheckBoxLists;
        }

        public DataTable GetCheckBoxListsDataTable()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            List<CheckBoxLists> lstCheckBoxLists = new List<CheckBoxLists>();
            try
            {
                OpenConnection();
                // Returns every column and row of the master table unmapped. GetCheckBoxLists()
                // runs the same query but maps the rows to objects.
                string strQuery = "SELECT * FROM  Proll_CheckBoxList";
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");
            }
            finally
            {
                CloseConnection();
            }
            return dt;
        }

        public List<CheckBoxLists> GetCheckBoxLists()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            List<CheckBoxLists> lstCheckBoxLists = new List<CheckBoxLists>();
            try
            {
                OpenConnection();
                string strQuery = "SELECT * FROM  Proll_CheckBoxList";
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");

                // If the fill throws, no mapping happens and the exception propagates after the
                // finally block closes the connection.
                lstCheckBoxLists = CommonFunction.ConvertDataTable<CheckBoxLists>(dt);
            }
            finally
            {
                CloseConnection();
            }
            return lstCheckBoxLists;
        }



        public void DeleteCheckBoxList(int CheckBoxListID)
        {
            try
            {
                OpenConnection();

                // Removes only the master row. Proll_MonthCheckBoxList rows that reference this id
                // are not touched by this statement.
                string strquery = "DELETE FROM  Proll_CheckBoxList WHERE CheckBoxListID = " + CheckBoxListID.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Pairs two comma-separated strings by position: the nth id is updated with the nth flag.
        /// For example, ids "5,,7" with flags "0,1,1" set row 5 to 0, skip the empty slot, and set
        /// row 7 to 1. Every updated row also gets PayrollMonth set to the same date.
        /// </summary>
        public void UpdateMonthCheckBoxLists(string MonthCheckBoxListIds, string IsCarryForwards, string PayrollMonth)
        {
            try
            {
                OpenConnection();
                int count = 0;
                foreach (string monthCheckBoxListId in MonthCheckBoxListIds.Split(','))
                {
                    // IsCarryForwards is split again on every pass. If it has fewer entries than
                    // the id list, the index runs past its end and throws
                    // IndexOutOfRangeException, and updates already run stay applied.
                    string isCarryForward = IsCarryForwards.Split(',')[count];
                    if (!string.IsNullOrWhiteSpace(monthCheckBoxListId))
                    {
                        // Only the exact text "0" clears the flag. Any other value, including "1",
                        // "" or "false", sets it to 1.
                        if (isCarryForward == "0")
                        {
                            // PayrollMonth is parsed by Convert.ToDateTime with the current
                            // culture and written as yyyy-MM-dd between # delimiters. A
                            // non-numeric id makes Convert.ToInt32 throw.
                            string strquery = "UPDATE Proll_MonthCheckBoxList SET " +
                           " IsCarryForward = 0 , PayrollMonth= #" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#" +
                         "   WHERE  MonthCheckBoxListId = " + Convert.ToInt32(monthCheckBoxListId).ToString() + "  ";
                            SmartOfficePayroll_ExecuteNonQuery(strquery, "");
                        }
                        else
                        {
                            string strquery = "UPDATE Proll_MonthCheckBoxList SET " +
                           " IsCarryForward = 1  , PayrollMonth= #" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#" +
                         " WHERE  MonthCheckBoxListId = " + Convert.ToInt32(monthCheckBoxListId).ToString() + "  ";
                            SmartOfficePayroll_ExecuteNonQuery(strquery, "");
                        }
                    }
                    // count advances even for blank ids, so the flag list stays aligned with the
                    // id list.
                    count++;
                }
            }
            finally
            {
                CloseConnection();
            }
        }
        public CheckBoxLists GetMonthCheckBoxListsDetails(int MonthCheckBoxListId)
        {
            DataTable dt = new DataTable();
            // MonthCheckBoxListId stays 0 when no row matches, which is how a miss is signalled.
            CheckBoxLists objCheckBoxLists = new CheckBoxLists { MonthCheckBoxListId = 0 };
            try
            {
                OpenConnection();
                string strQuery = "SELECT CheckBoxListID, CheckBoxListName, IsCarryForward , MonthCheckBoxListId , PayrollMonth FROM   Proll_MonthCheckBoxList WHERE  (MonthCheckBoxListId = " + MonthCheckBoxListId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");
                if (dt.Rows.Count > 0)
                {
                    objCheckBoxLists.CheckBoxListID = Convert.ToInt16(dt.Rows[0]["CheckBoxListID"]);
                    objCheckBoxLists.CheckBoxListName = Convert.ToString(dt.Rows[0]["CheckBoxListName"]);
                    objCheckBoxLists.MonthCheckBoxListId = Convert.ToInt16(dt.Rows[0]["MonthCheckBoxListId"]);
                    // Unlike IsCarryForward below, PayrollMonth has no DBNull check, and
                    // Convert.ToDateTime throws InvalidCastException on a NULL value.
                    objCheckBoxLists.PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"]);
                    objCheckBoxLists.IsCarryForward = (dt.Rows[0]["IsCarryForward"] == DBNull.Value ? true : Convert.ToBoolean(dt.Rows[0]["IsCarryForward"]));
                }

            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }

            return objCheckBoxLists;
        }

        public DataTable GetMonthCheckBoxListsDataTable(string payrollmonth)
        {
            DataTable dt = new DataTable();

            try
            {
                OpenConnection();
                // The inner join drops month rows that have no matching master row. The string
                // argument is parsed into a date and matched to PayrollMonth exactly, not as a
                // month range.
                string strQuery = "SELECT Proll_CheckBoxList.CheckBoxListName, Proll_MonthCheckBoxList.PayrollMonth, Proll_MonthCheckBoxList.IsCarryForward, Proll_MonthCheckBoxList.MonthCheckBoxListId, Proll_CheckBoxList.CheckBoxListID FROM Proll_CheckBoxList INNER JOIN Proll_MonthCheckBoxList ON Proll_CheckBoxList.CheckBoxListID = Proll_MonthCheckBoxList.CheckBoxListID where PayrollMonth= #" + Convert.ToDateTime(payrollmonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");


            }
            finally
            {
                CloseConnection();
            }


            return dt;
        }

        /// <summary>
        /// Uses the same join and filter as GetMonthCheckBoxListsDataTable, but takes a DateTime
        /// and returns mapped objects. Convert.ToDateTime returns a DateTime argument unchanged.
        /// </summary>
        public List<CheckBoxLists> GetCheckBoxLists(DateTime payrollmonth)
        {
            DataTable dt = new DataTable();
            List<CheckBoxLists> lstCheckBoxLists = new List<CheckBoxLists>();
            try
            {
                OpenConnection();
                string strQuery = "SELECT Proll_CheckBoxList.CheckBoxListName, Proll_MonthCheckBoxList.PayrollMonth, Proll_MonthCheckBoxList.IsCarryForward, Proll_MonthCheckBoxList.MonthCheckBoxListId, Proll_CheckBoxList.CheckBoxListID FROM Proll_CheckBoxList INNER JOIN Proll_MonthCheckBoxList ON Proll_CheckBoxList.CheckBoxListID = Proll_MonthCheckBoxList.CheckBoxListID where PayrollMonth= #" + Convert.ToDateTime(payrollmonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");

                lstCheckBoxLists = CommonFunction.ConvertDataTable<CheckBoxLists>(dt);
            }
            finally
            {
                CloseConnection();
            }
            return lstCheckBoxLists;
        }

        public List<CheckBoxLists> GetCheckBoxListsCheckBox(int Filterexpression, DateTime PayrollFromMonth , DateTime  PayrollToMonth)
        {
            DataTable dt = new DataTable();
            List<CheckBoxLists> lstCheckBoxLists = new List<CheckBoxLists>();
            try
            {
                OpenConnection();
                // BETWEEN includes both end dates. Filterexpression is compared directly with
                // IsCarryForward, so 0 selects rows not carried forward and 1 selects carried
                // rows. Only the name and month-row id columns are selected.
                string strQuery = "SELECT Proll_CheckBoxList.CheckBoxListName, Proll_MonthCheckBoxList.MonthCheckBoxListId FROM  Proll_CheckBoxList INNER JOIN  Proll_MonthCheckBoxList ON Proll_CheckBoxList.CheckBoxListID = Proll_MonthCheckBoxList.CheckBoxListID where PayrollMonth between #" + PayrollFromMonth.ToString("yyyy-MM-dd") + "# and #" + PayrollToMonth.ToString("yyyy-MM-dd") + "#  and Proll_MonthCheckBoxList.IsCarryForward =" + Filterexpression.ToString();
                SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");

                lstCheckBoxLists = CommonFunction.ConvertDataTable<CheckBoxLists>(dt);
            }
            finally
            {
                CloseConnection();
            }
            return lstCheckBoxLists;
        }

        public DataTable GetPendingMonthCheckBoxListsDataTable()
        {
            DataTable dtCheckBoxLists = new DataTable();

            try
            {
                OpenConnection();
                // Pending rows are those with IsCarryForward = 0 in any month, with no date
                // filter.
                string strQuery = "SELECT PayrollMonth,Proll_MonthCheckBoxList.IsCarryForward,CheckBoxListName from Proll_MonthCheckBoxList inner join Proll_CheckBoxList on Proll_MonthCheckBoxList.CheckBoxListID=Proll_CheckBoxList.CheckBoxListID where Proll_MonthCheckBoxList.IsCarryForward=0";
                SmartOfficePayroll_FillDataTable(strQuery, "", dtCheckBoxLists, "");


            }
            finally
            {
                CloseConnection();
            }


            return dtCheckBoxLists;
        }

        /// <summary>
        /// This overload never calls OpenConnection or CloseConnection, so the connection state is
        /// whatever the caller or SmartOfficePayroll_ExecuteNonQuery leaves it in. It writes the
        /// given integer as the flag and leaves PayrollMonth unchanged.
        /// </summary>
        public void UpdateMonthCheckBoxLists(int IsCarryForward, int MonthCheckBoxListId)
        {
            string strquery = "UPDATE Proll_MonthCheckBoxList SET " +
                          " IsCarryForward = " + IsCarryForward.ToString() +
                        "   WHERE  MonthCheckBoxListId = " + MonthCheckBoxListId.ToString() + "  ";
            SmartOfficePayroll_ExecuteNonQuery(strquery, "");

        }
    }
}
