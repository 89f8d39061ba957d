/*
 * Reads and writes an employee's visa records in the EmployeeVisa table, including the stored file
 * name of the visa copy. Every method builds its SQL statement as text, inserting ids through
 * ToString and text fields through EscapeSqlText, and runs it with the inherited
 * SmartOfficePayroll helpers. The by-id read, delete, add and update wrap their work in
 * OpenConnection and a finally block that calls CloseConnection. The file-name methods and
 * GetEmployeeVisaDetails open no connection themselves.
 */
using System.Web.Mvc;
using System;
using System.Linq;
using System.Data;
using System.Globalization;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Web;
using System.Xml.Serialization;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeeVisaManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public EmployeeVisaManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Returns the stored VisaCopy file name for the row matching both the employee id and the
        /// visa id, converted to a string by the scalar helper.
        /// </summary>
        public string GetFileNameformTable(int EmployeeId, int EmployeeVisaId)
        {
            string strSqlQuery = "Select VisaCopy from EmployeeVisa WHERE EmployeeId = " + EmployeeId.ToString() + "and EmployeeVisaId=" + EmployeeVisaId.ToString();
            return SmartOfficePayroll_ExecuteScalarString(strSqlQuery, "");
        }

        /// <summary>
        /// Overwrites VisaCopy for the row matching both ids; the file name is escaped so that
        /// quotes in it stay inside the literal.
        /// </summary>
        public void UpdateFileNameTOTable(string FileName, int EmployeeId, int EmployeeVisaId)
        {
            string strSqlQuery = "";
            strSqlQuery = "UPDATE  EmployeeVisa SET VisaCopy = '" + EscapeSqlText(FileName) + "'  WHERE  EmployeeId = " + EmployeeId.ToString() + "and EmployeeVisaId=" + EmployeeVisaId.ToString();
            SmartOfficePayroll_ExecuteNonQuery(strSqlQuery, "");
        }


        /// <summary>
        /// Fills the caller's table with every column of every visa row belonging to the employee.
        /// </summary>
        public void GetEmployeeVisaDetails(ref DataTable objDataTable, int EmployeeId)
        {
            string strSqlQuery = "";
            strSqlQuery = "Select * From EmployeeVisa where EmployeeId='" + EmployeeId.ToString() + "'";
            SmartOfficePayroll_FillDataTable(strSqlQuery, "", objDataTable, "");
        }

        /// <summary>
        /// Returns a visa object whose EmployeeVisaId stays 0 when no row matches both ids, so
        /// callers can test that field for not found. Only the first matching row is read.
        /// </summary>
        public EmployeeVisa GetEmployeeVisaDetailsById(int EmployeeVisaId, int EmployeeId)
        {
            DataTable objDataTable = new DataTable();
            EmployeeVisa objEmployeeVisa = new EmployeeVisa();
            objEmployeeVisa.EmployeeVisaId = 0;
            try
            {
                OpenConnection();
                string strSqlQuery = "";
                strSqlQuery = " SELECT * FROM  EmployeeVisa WHERE EmployeeVisaId = '" + EmployeeVisaId.ToString() + "' and EmployeeId='" + EmployeeId.ToString() + "'";
                SmartOfficePayroll_FillDataTable(strSqlQuery, "", objDataTable, "");
                if (objDataTable.Rows.Count > 0)
                {
                    // Convert.ToInt32 and Convert.ToDateTime throw on a DBNull column, so a row
                    // with no IssueDate or ValidTill fails here. VisaNumber and VisaCopy read as
                    // empty strings when null.
                    objEmployeeVisa.EmployeeVisaId = Convert.ToInt32(objDataTable.Rows[0]["EmployeeVisaId"]);
                    objEmployeeVisa.EmployeeId = Convert.ToInt32(objDataTable.Rows[0]["EmployeeId"]);
                    objEmployeeVisa.Name = Convert.ToString(objDataTable.Rows[0]["Name"]);
                    objEmployeeVisa.Country = Convert.ToString(objDataTable.Rows[0]["Country"]);
                    objEmployeeVisa.IssueDate = Convert.ToDateTime(objDataTable.Rows[0]["IssueDate"]);
                    objEmployeeVisa.ValidTill = Convert.ToDateTime(objDataTable.Rows[0]["ValidTill"]);
                    objEmployeeVisa.VisaType = Convert.ToString(objDataTable.Rows[0]["VisaType"]);
                    objEmployeeVisa.VisaNumber = (objDataTable.Rows[0]["VisaNumber"].ToString());
                    objEmployeeVisa.VisaCopy = (objDataTable.Rows[0]["VisaCopy"].ToString());

                }
            }
            finally
            {
                // The table is disposed and the connection closed even when the fill or a
                // conversion throws.
                objDataTable.Dispose();
                CloseConnection();
            }
            return objEmployeeVisa;
        }

        /// <summary>
        /// Deletes by visa id alone, without checking which employee owns the row.
        /// </summary>
        public void DeleteEmployeeVisa(int EmployeeVisaId)
        {
            try
            {
                OpenConnection();
                string strSqlQuery = "DELETE from EmployeeVisa where EmployeeVisaId=" + EmployeeVisaId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strSqlQuery, "");
            }
            finally
            {
              
                CloseConnection();
            }
        }

        /// <summary>
        /// Inserts one row through INSERT ... SELECT with literal values. Dates use the invariant
        /// "s" pattern (year-month-day, a T, then the time), so the text does not depend on the
        /// current culture.
        /// </summary>
        public void AddEmployeeVisa(EmployeeVisa objEmployeeVisa)
        {
            try
            {
                OpenConnection();
                string strSqlQuery = @"INSERT INTO EmployeeVisa (EmployeeId, Name, Country, IssueDate,ValidTill,VisaType,VisaNumber,VisaCopy)
                SELECT '" + objEmployeeVisa.EmployeeId.ToString() + "', '" + EscapeSqlText(objEmployeeVisa.Name) + "', '" + EscapeSqlText(objEmployeeVisa.Country) + "', '" + string.Format(CultureInfo.InvariantCulture, "{0:s}", objEmployeeVisa.IssueDate) + "', '" + string.Format(CultureInfo.InvariantCulture, "{0:s}", objEmployeeVisa.ValidTill) + "', '" + EscapeSqlText(objEmployeeVisa.VisaType) + "', '" + EscapeSqlText(objEmployeeVisa.VisaNumber) + "','" + EscapeSqlText(objEmployeeVisa.VisaCopy) + "'";

                SmartOfficePayroll_ExecuteNonQuery(strSqlQuery, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Rewrites every column of the row chosen by EmployeeVisaId, EmployeeId included. The
        /// object must carry the existing visa id, because an unmatched id updates nothing.
        /// </summary>
        public void UpdateEmployeeVisa(EmployeeVisa objEmployeeVisa)
        {
            try
            {
                OpenConnection();
                string strSqlQuery = "UPDATE EmployeeVisa SET EmployeeId ='" + objEmployeeVisa.EmployeeId.ToString() + "', Name ='" + EscapeSqlText(objEmployeeVisa.Name) + "', Country ='" + EscapeSqlText(objEmployeeVisa.Country) +
                    "', IssueDate = '" + string.Format(CultureInfo.InvariantCulture, "{0:s}", objEmployeeVisa.IssueDate) + "', ValidTill ='" + string.Format(CultureInfo.InvariantCulture, "{0:s}", objEmployeeVisa.ValidTill) + "', VisaType = '" + EscapeSqlText(objEmployeeVisa.VisaType) +
                    "', VisaNumber ='" + EscapeSqlText(objEmployeeVisa.VisaNumber) + "', VisaCopy = '" + EscapeSqlText(objEmployeeVisa.VisaCopy) + "'" +
                    " WHERE EmployeeVisaId=" + objEmployeeVisa.EmployeeVisaId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strSqlQuery, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Doubles each single quote so text stays inside its literal; null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
