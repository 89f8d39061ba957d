/*
 * Manages an employee's previous-employment records in EmployeePreviousEmployment. It loads them
 * as a table or as one object, adds, updates and deletes them, and reads or replaces the stored
 * document file name. Free-text fields pass through EscapeSqlText before being placed inside
 * quoted SQL literals. Ids, dates and the experience figure are formatted directly: dates as
 * yyyy-MM-ddTHH:mm:ss and the decimal with the invariant culture. The two file-name methods and
 * GetEmployeeEmployment do not open or close the connection themselves, unlike the rest. Lookups
 * by record id also filter on the employee id, but update and delete match on the record id alone.
 */
using System;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PreviousEmploymentDetailsManagement:DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public PreviousEmploymentDetailsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted literal, e.g. it's
        /// becomes it''s. Null stays null, and concatenating null into the SQL yields an empty ''
        /// literal.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
        /// <summary>
        /// Returns the document name stored for one record of one employee, as a string from the
        /// scalar helper.
        /// </summary>
        public string GetFileNameformTable(int EmployeeId, int EmployeePreviousEmploymentId)
        {
            string sSQL = "Select EmploymentDocumentName from EmployeePreviousEmployment" +
                            " WHERE EmployeeId = " + EmployeeId.ToString() + "and EmployeePreviousEmploymentId=" + EmployeePreviousEmploymentId.ToString();
            return this.SmartOfficePayroll_ExecuteScalarString(sSQL, "");
        }

        /// <summary>
        /// Replaces only EmploymentDocumentName. The row must match both the employee id and the
        /// record id, so a record with the same id under another employee is not touched.
        /// </summary>
        public void UpdateFileNameTOTable(string FileName, int EmployeeId, int EmployeePreviousEmploymentId)
        {
            string strsql = "";
            strsql = "UPDATE  EmployeePreviousEmployment SET EmploymentDocumentName = '" + EscapeSqlText(FileName) + "'" +
                            " WHERE  EmployeeId = " + EmployeeId.ToString() + "and EmployeePreviousEmploymentId=" + EmployeePreviousEmploymentId.ToString();
            this.SmartOfficePayroll_ExecuteNonQuery(strsql, "");
        }

        /// <summary>
        /// Fills the caller's table with every column of every previous-employment row for the
        /// employee.
        /// </summary>
        public void GetEmployeeEmployment(ref DataTable objDataTable, int EmployeeId)
        {
            string strsql = "";
            strsql = "Select * From EmployeePreviousEmployment where EmployeeId='" + EmployeeId.ToString()+"'";
            this.SmartOfficePayroll_FillDataTable(strsql, "", objDataTable, "");
        }

        public EmployeePreviousEmployment GetEmployeePreviousEmploymentDetailsById(int EmployeePreviousEmploymentId, int EmployeeId)
        {
            DataTable objDataTable = new DataTable();
            // Returned as is, with id 0, when no row matches both ids.
            EmployeePreviousEmployment objEmployeePreviousEmployment = new EmployeePreviousEmployment() { EmployeePreviousEmploymentId = 0 };
            try
            {
                OpenConnection();
                string strsql = "SELECT * " +
                    "FROM  EmployeePreviousEmployment WHERE EmployeePreviousEmploymentId = '" + EmployeePreviousEmploymentId.ToString() + "' and EmployeeId='" + EmployeeId.ToString() + "'";
                this.SmartOfficePayroll_FillDataTable(strsql, "", objDataTable, "");

                // Text columns turn DBNull into an empty string through Convert.ToString or
                // ToString. FromDate, ToDate and ReleventExperience throw InvalidCastException on
                // DBNull, so those columns must hold values.
                if (objDataTable.Rows.Count > 0)
                {
                    objEmployeePreviousEmployment.EmployeePreviousEmploymentId = Convert.ToInt32(objDataTable.Rows[0]["EmployeePreviousEmploymentId"]);
                    objEmployeePreviousEmployment.EmployeeId = Convert.ToInt32(objDataTable.Rows[0]["EmployeeId"]);
                    objEmployeePreviousEmployment.CompanyName = Convert.ToString(objDataTable.Rows[0]["CompanyName"]);
                    objEmployeePreviousEmployment.FromDate = Convert.ToDateTime(objDataTable.Rows[0]["FromDate"]);
                    objEmployeePreviousEmployment.ToDate = Convert.ToDateTime(objDataTable.Rows[0]["ToDate"]);
                    objEmployeePreviousEmployment.Designation = Convert.ToString(objDataTable.Rows[0]["Designation"]);
                    objEmployeePreviousEmployment.ReleventExperience = Convert.ToDecimal(objDataTable.Rows[0]["ReleventExperience"]);
                    objEmployeePreviousEmployment.PFMemberId = (objDataTable.Rows[0]["PFMemberId"]).ToString();
                    objEmployeePreviousEmployment.CompanyAddress = (objDataTable.Rows[0]["CompanyAddress"]).ToString();
                    objEmployeePreviousEmployment.NatureOfDuties = Convert.ToString(objDataTable.Rows[0]["NatureOfDuties"]);
                    objEmployeePreviousEmployment.LeavingReason = Convert.ToString(objDataTable.Rows[0]["LeavingReason"]);
                    objEmployeePreviousEmployment.EmploymentDocumentName = (objDataTable.Rows[0]["EmploymentDocumentName"]).ToString();


                }
            }
            finally
            {
                // The values are already copied into the object, so the table can be disposed
                // before returning.
                objDataTable.Dispose();
                CloseConnection();
            }
            return objEmployeePreviousEmployment;
        }

        public void DeleteEmployeePreviousEmployment(int EmployeePreviousEmploymentId)
        {
            try
            {
                OpenConnection();
                // Deletes by record id alone, with no employee filter and no payroll-lock check.
                string query = "DELETE from EmployeePreviousEmployment where EmployeePreviousEmploymentId=" + EmployeePreviousEmploymentId.ToString() + "";
                this.SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void AddEmployeePreviousEmployment(EmployeePreviousEmployment objEmployeePreviousEmployment)
        {
            try
            {
                OpenConnection();
                // INSERT with a SELECT of literal values adds exactly one row. The id column is
                // not listed, and PFMemberId and the document name are escaped like the other text
                // fields.
                string SQL = "INSERT INTO EmployeePreviousEmployment (EmployeeId, CompanyName, Designation,FromDate,ToDate,ReleventExperience,PFMemberId,CompanyAddress,NatureOfDuties,LeavingReason,EmploymentDocumentName)"+
                                " SELECT '" + objEmployeePreviousEmployment.EmployeeId.ToString() + "', '" + EscapeSqlText(objEmployeePreviousEmployment.CompanyName) + "', '" + EscapeSqlText(objEmployeePreviousEmployment.Designation) + "', '" + objEmployeePreviousEmployment.FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', '" + objEmployeePreviousEmployment.ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', '" + objEmployeePreviousEmployment.ReleventExperience.ToString(CultureInfo.InvariantCulture) + "', '" + EscapeSqlText(objEmployeePreviousEmployment.PFMemberId) + "', '" + EscapeSqlText(objEmployeePreviousEmployment.CompanyAddress) + "', '" + EscapeSqlText(objEmployeePreviousEmployment.NatureOfDuties) + "', '" + EscapeSqlText(objEmployeePreviousEmployment.LeavingReason) + "', '" + EscapeSqlText(objEmployeePreviousEmployment.EmploymentDocumentName) + "'";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }


        public void UpdateEmployeePreviousEmployment(EmployeePreviousEmployment objEmployeePreviousEmployment)
        {
            try
            {
                OpenConnection();
                // The WHERE clause matches only EmployeePreviousEmploymentId, so this statement
                // can also move the record to another employee by changing EmployeeId.
                string SQL = "UPDATE EmployeePreviousEmployment SET EmployeeId ='" + objEmployeePreviousEmployment.EmployeeId.ToString() + "', CompanyName ='" + EscapeSqlText(objEmployeePreviousEmployment.CompanyName) + "', Designation = '" + EscapeSqlText(objEmployeePreviousEmployment.Designation) + "', FromDate ='" + objEmployeePreviousEmployment.FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                        "', ToDate = '" + objEmployeePreviousEmployment.ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', ReleventExperience ='" + objEmployeePreviousEmployment.ReleventExperience.ToString(CultureInfo.InvariantCulture) + "', PFMemberId = '" + EscapeSqlText(objEmployeePreviousEmployment.PFMemberId) + "', CompanyAddress ='" + EscapeSqlText(objEmployeePreviousEmployment.CompanyAddress) + "', NatureOfDuties = '" + EscapeSqlText(objEmployeePreviousEmployment.NatureOfDuties) + "', LeavingReason ='" + EscapeSqlText(objEmployeePreviousEmployment.LeavingReason) + "', EmploymentDocumentName = '" + EscapeSqlText(objEmployeePreviousEmployment.EmploymentDocumentName) + "'" +
                        " WHERE  EmployeePreviousEmploymentId = '" + objEmployeePreviousEmployment.EmployeePreviousEmploymentId.ToString() + "'";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
