/*
 * Adds and reads salary structures in PRoll_SalaryStructure, and reads the open-component setting
 * of a head from PRoll_SalaryStructureHeads. Each method opens the inherited connection, runs its
 * SQL and closes the connection in a finally block. String values are written into the SQL text
 * after EscapeSql doubles their single quotes. Ids that arrive as strings are parsed to int before
 * the connection is opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Salary structures (PRoll_SalaryStructure) and the heads' settings within a structure.
    /// </summary>
    public class SalaryStructureManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public SalaryStructureManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Each single quote becomes two, so the name Sales 'A' is written as 'Sales ''A''' inside
        /// the SQL text. A null value stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds a structure; a name that is already taken is refused.
        /// </summary>
        public void AddSalaryStructure(SalaryStructure objSalaryStructure)
        {
            try
            {
                OpenConnection();

                // The name check and the insert below are separate statements. The insert only
                // runs when the count finds no structure with the same name.
                string SQL = "select count(*) from PRoll_SalaryStructure where SalaryStructureName='" + EscapeSql(objSalaryStructure.SalaryStructureName) + "'";
                if (SmartOfficePayroll_ExecuteScalarInt(SQL, "") > 0)
                {
                    throw new Exception("Salary Structure with the same name already exists., 18, 0");
                }

                // A null Remarks passes through EscapeSql as null, and concatenating null gives an
                // empty string, so '' is stored. SalaryCalendarDays uses the invariant culture, so
                // 26.5 is written as 26.5 and never as 26,5. Each bool becomes 1 or 0 through
                // Convert.ToInt16.
                SQL = "INSERT INTO PRoll_SalaryStructure (SalaryStructureName, Remarks, SalaryCalendarDays, IsActualDaysPerMonth, IsEditableDaysInMonth, IsFixed30DaysInMonth, IsMidOfMonth, IsOnlyWorkingDays, IsSalaryRateDefinedOnGross) Values ('"
                    + EscapeSql(objSalaryStructure.SalaryStructureName) + "', '" + EscapeSql(objSalaryStructure.Remarks) + "', "
                    + objSalaryStructure.SalaryCalendarDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", "
                    + Convert.ToInt16(objSalaryStructure.IsActualDaysPerMonth).ToString() + ", "
                    + Convert.ToInt16(objSalaryStructure.IsEditableDaysInMonth).ToString() + ", "
                    + Convert.ToInt16(objSalaryStructure.IsFixed30DaysInMonth).ToString() + ", "
                    + Convert.ToInt16(objSalaryStructure.IsMidOfMonth).ToString() + ", "
                    + Convert.ToInt16(objSalaryStructure.IsOnlyWorkingDays).ToString() + ", "
                    + Convert.ToInt16(objSalaryStructure.IsSalaryRateDefinedOnGross).ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// The structure with this id; SalaryStructureId stays 0 when there is none.
        /// </summary>
        public SalaryStructure GetSalaryStructureDetails(int SalaryStructureId)
        {
            DataSet ds = new DataSet();
            // A missing structure returns this object with id 0. Callers test the id rather than
            // null.
            SalaryStructure objSalaryStructure = new SalaryStructure { SalaryStructureId = 0 };
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM PRoll_SalaryStructure WHERE SalaryStructureId = " + SalaryStructureId.ToString();
                SmartOfficePayroll_FillDataset(SQL, "", ds, "");

                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    objSalaryStructure.SalaryStructureId = Convert.ToInt32(dr["SalaryStructureId"]);
                    objSalaryStructure.SalaryStructureName = Convert.ToString(dr["SalaryStructureName"]);
                    // A NULL column maps to a fixed default here: "" for Remarks, 0 for
                    // SalaryCalendarDays and false for each flag, so the returned object never
                    // holds DBNull.
                    objSalaryStructure.Remarks = dr["Remarks"] == DBNull.Value ? "" : Convert.ToString(dr["Remarks"]);
                    objSalaryStructure.SalaryCalendarDays = dr["SalaryCalendarDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SalaryCalendarDays"]);
                    objSalaryStructure.IsActualDaysPerMonth = dr["IsActualDaysPerMonth"] != DBNull.Value && Convert.ToBoolean(dr["IsActualDaysPerMonth"]);
                    objSalaryStructure.IsEditableDaysInMonth = dr["IsEditableDaysInMonth"] != DBNull.Value && Convert.ToBoolean(dr["IsEditableDaysInMonth"]);
                    objSalaryStructure.IsFixed30DaysInMonth = dr["IsFixed30DaysInMonth"] != DBNull.Value && Convert.ToBoolean(dr["IsFixed30DaysInMonth"]);
                    objSalaryStructure.IsMidOfMonth = dr["IsMidOfMonth"] != DBNull.Value && Convert.ToBoolean(dr["IsMidOfMonth"]);
                    objSalaryStructure.IsOnlyWorkingDays = dr["IsOnlyWorkingDays"] != DBNull.Value && Convert.ToBoolean(dr["IsOnlyWorkingDays"]);
                    objSalaryStructure.IsSalaryRateDefinedOnGross = dr["IsSalaryRateDefinedOnGross"] != DBNull.Value && Convert.ToBoolean(dr["IsSalaryRateDefinedOnGross"]);
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objSalaryStructure;
        }

        public List<int> GetSalaryStructureIds()
        {
            DataTable dt = new DataTable();
            List<int> lstSalaryStructureId = new List<int>();
            try
            {
                OpenConnection();
                // The ids come back in ascending order. With no structures the list is empty
                // rather than null.
                SmartOfficePayroll_FillDataTable("select SalaryStructureId from PRoll_SalaryStructure order by SalaryStructureId", "", dt, "");
                foreach (DataRow dr in dt.Rows)
                    lstSalaryStructureId.Add(Convert.ToInt32(dr["SalaryStructureId"]));
            }
            finally
            {
                dt.Dispose();
                CloseConnection();
            }
            return lstSalaryStructureId;
        }

        public string GetSalaryStructuresNameById(string SalaryStructureId, string AccountName = "")
        {
            // A non-numeric id throws FormatException before the connection is opened.
            int iSalaryStructureId = Convert.ToInt32(SalaryStructureId);
            try
            {
                OpenConnection();
                return SmartOfficePayroll_ExecuteScalarString("select SalaryStructureName from PRoll_SalaryStructure where SalaryStructureId=" + iSalaryStructureId.ToString(), AccountName);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// True when the head is an open component of the structure (its latest structure row).
        /// </summary>
        public bool IsOpenComponentBySalaryHeadId(string SalaryHeadId, string SalaryStructureId, string AccountName = "")
        {
            int iSalaryHeadId = Convert.ToInt32(SalaryHeadId);
            int iSalaryStructureId = Convert.ToInt32(SalaryStructureId);
            try
            {
                OpenConnection();
                // No month filter is applied. The row with the latest ValidFrom decides the
                // result, even if its ValidTo has already passed.
                return SmartOfficePayroll_ExecuteScalarBool("select top 1 IsOpenComponent from PRoll_SalaryStructureHeads where SalaryHeadId=" + iSalaryHeadId.ToString() +
                                                            " and SalaryStructureId=" + iSalaryStructureId.ToString() + " order by ValidFrom desc", AccountName);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
