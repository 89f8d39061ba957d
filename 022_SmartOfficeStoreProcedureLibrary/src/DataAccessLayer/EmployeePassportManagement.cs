/*
 * Reads and writes employee passport rows in the EmployeePassport table by building SQL text and
 * running it through the SmartOfficePayroll_* helpers inherited from DatabaseGlobal. Text values
 * pass through EscapeSql, and dates are written as yyyy-MM-dd before being placed in the
 * statement. The by-id read, insert, update and delete methods open the base connection first and
 * close it in a finally block, so it is released even when a query throws. The passport copy file
 * name lives in the PassportCopy column and has its own read and update pair next to the full-row
 * insert and update.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Each instance is bound to the tenant and session user passed to the constructor, which also
    /// hands the tenant to the DatabaseGlobal base whose helpers run every query here.
    /// </summary>
    public class EmployeePassportManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public EmployeePassportManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, so a'b becomes
        /// a''b. A null input returns null, and concatenating null into a C# string adds nothing,
        /// so a null field is stored as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Both ids must match, so a passport id paired with the wrong employee matches no row.
        /// </summary>
        public string GetFileNameformTable(int EmployeeId,int EmployeePassportId)
        {
            String sql1 = "Select PassportCopy from EmployeePassport WHERE EmployeeId = " + EmployeeId.ToString() + " and EmployeePassportId="+ EmployeePassportId.ToString();

            return SmartOfficePayroll_ExecuteScalarString(sql1);
        }
        /// <summary>
        /// Changes only PassportCopy on the row matching both ids. A null FileName reaches the SQL
        /// as '' through EscapeSql, which blanks the stored name.
        /// </summary>
        public void UpdateFileNameTOTable(string FileName, int EmployeeId, int EmployeePassportId)
        {
            string str = ""; ;
            str = "UPDATE  EmployeePassport SET PassportCopy = '" + EscapeSql(FileName) + "'  WHERE  EmployeeId = " + EmployeeId.ToString() + " and EmployeePassportId=" + EmployeePassportId.ToString();
            SmartOfficePayroll_ExecuteNonQuery(str);

        }
        /// <summary>
        /// Adds every column of every passport row for the employee to the caller's table. An
        /// employee with several passports gives several rows, and one with none adds no rows.
        /// </summary>
        public void GetEmployeePassportDetails(ref DataTable objDataTable, int EmployeeId)
        {
            string str = "";
            str = "Select * From EmployeePassport where EmployeeId='" + EmployeeId.ToString() + "'";
            SmartOfficePayroll_FillDataTable(str, "", objDataTable);
        }
        /// <summary>
        /// Only the first returned row is read into the model.
        /// </summary>
        public SmartOfficeStoreProcedureLibrary.Models.EmployeePassport GetEmployeePassportDetailsById(int EmployeePassportId, int EmployeeId)
        {
            DataTable objDataTable = new DataTable();
            // EmployeePassportId stays 0 when no row matches both ids, so callers can test for 0
            // to detect "not found".
            var objEmployeePassport = new SmartOfficeStoreProcedureLibrary.Models.EmployeePassport { EmployeePassportId = 0 };
            try
            {
                OpenConnection();
                string str = "SELECT * FROM  EmployeePassport WHERE EmployeePassportId = '" + EmployeePassportId.ToString() + "' and EmployeeId='" + EmployeeId.ToString() + "'";
                SmartOfficePayroll_FillDataTable(str, "", objDataTable);
                if (objDataTable.Rows.Count > 0)
                {
                    objEmployeePassport.EmployeePassportId = Convert.ToInt32(objDataTable.Rows[0]["EmployeePassportId"]);
                    objEmployeePassport.EmployeeId = Convert.ToInt32(objDataTable.Rows[0]["EmployeeId"]);
                    objEmployeePassport.Name = Convert.ToString(objDataTable.Rows[0]["Name"]);
                    // Convert.ToDateTime throws on a DBNull value, so IssueDate and ValidTill must
                    // be filled on every row. The text columns, by contrast, turn NULL into an
                    // empty string.
                    objEmployeePassport.IssueDate = Convert.ToDateTime(objDataTable.Rows[0]["IssueDate"]);
                    objEmployeePassport.ValidTill = Convert.ToDateTime(objDataTable.Rows[0]["ValidTill"]);
                    objEmployeePassport.SurName = Convert.ToString(objDataTable.Rows[0]["SurName"]);
                    objEmployeePassport.MiddleName = objDataTable.Rows[0]["MiddleName"].ToString();
                    objEmployeePassport.GivenName = objDataTable.Rows[0]["GivenName"].ToString();
                    objEmployeePassport.Address1 = objDataTable.Rows[0]["Address1"].ToString();
                    objEmployeePassport.Address2 = Convert.ToString(objDataTable.Rows[0]["Address2"]);
                    objEmployeePassport.Address3 = Convert.ToString(objDataTable.Rows[0]["Address3"]);
                    objEmployeePassport.CurrentlyWith = objDataTable.Rows[0]["CurrentlyWith"].ToString();
                    objEmployeePassport.Country = Convert.ToString(objDataTable.Rows[0]["Country"]);
                    objEmployeePassport.PassportNo = Convert.ToString(objDataTable.Rows[0]["PassportNo"]);
                    objEmployeePassport.PassportType = Convert.ToString(objDataTable.Rows[0]["PassportType"]);
                    objEmployeePassport.IssuePlace = Convert.ToString(objDataTable.Rows[0]["IssuePlace"]);
                    objEmployeePassport.IssueCity = Convert.ToString(objDataTable.Rows[0]["IssueCity"]);
                    objEmployeePassport.PassportCopy = Convert.ToString(objDataTable.Rows[0]["PassportCopy"]);
                }
            }
            finally
            {
                // Runs even if the mapping above throws, for example on a NULL date.
                objDataTable.Dispose();
                CloseConnection();
            }
            return objEmployeePassport;
        }
        /// <summary>
        /// Deletes by passport id alone, without checking which employee owns it. An id that does
        /// not exist deletes nothing.
        /// </summary>
        public void DeleteEmployeePassport(int EmployeePassportId)
        {
            try
            {
                OpenConnection();
                string str = "DELETE from EmployeePassport where EmployeePassportId=" + EmployeePassportId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(str);
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// The column list omits EmployeePassportId, so its value comes from the table and is not
        /// returned here. A caller that needs the new id must query for it afterwards.
        /// </summary>
        public void AddEmployeePassport(SmartOfficeStoreProcedureLibrary.Models.EmployeePassport objEmployeePassport)
        {
            try
            {
                OpenConnection();
                // INSERT ... SELECT with literal values adds exactly one row. The dates are
                // written as yyyy-MM-dd, whatever the server's culture.
                string str = @"INSERT INTO EmployeePassport (EmployeeId, Name, SurName,MiddleName,GivenName,Address1,Address2,Address3,CurrentlyWith,Country,PassportNo,PassportType,IssuePlace,IssueCity,PassportCopy,IssueDate,ValidTill)
                SELECT '" + objEmployeePassport.EmployeeId.ToString() + "', '" + EscapeSql(objEmployeePassport.Name) + "', '" + EscapeSql(objEmployeePassport.SurName) + "', '" + EscapeSql(objEmployeePassport.MiddleName) + "', '" + EscapeSql(objEmployeePassport.GivenName) + "', '" + EscapeSql(objEmployeePassport.Address1) + "','" + EscapeSql(objEmployeePassport.Address2) + "', '" + EscapeSql(objEmployeePassport.Address3) + "', '" + EscapeSql(objEmployeePassport.CurrentlyWith) + "', '" + EscapeSql(objEmployeePassport.Country) + "', '" + EscapeSql(objEmployeePassport.PassportNo) + "', '" + EscapeSql(objEmployeePassport.PassportType) + "','" + EscapeSql(objEmployeePassport.IssuePlace) + "','" + EscapeSql(objEmployeePassport.IssueCity) + "','" + EscapeSql(objEmployeePassport.PassportCopy) + "','" + objEmployeePassport.IssueDate.ToString("yyyy-MM-dd") + "','" + objEmployeePassport.ValidTill.ToString("yyyy-MM-dd") + "'";

                SmartOfficePayroll_ExecuteNonQuery(str);
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Overwrites every column of the row named by the model's EmployeePassportId, including
        /// EmployeeId and PassportCopy. Null text is written as '' and an unset date as
        /// DateTime.MinValue. The caller must therefore pass the complete record, for example
        /// carrying over the stored file name from GetFileNameformTable.
        /// </summary>
        public void UpdateEmployeePassport(SmartOfficeStoreProcedureLibrary.Models.EmployeePassport objEmployeePassport)
        {
            try
            {
                OpenConnection();
                string str = "UPDATE EmployeePassport SET EmployeeId ='" + objEmployeePassport.EmployeeId.ToString() + "', Name ='" + EscapeSql(objEmployeePassport.Name) + "', SurName = '" + EscapeSql(objEmployeePassport.SurName) + "', MiddleName ='" + EscapeSql(objEmployeePassport.MiddleName) + "', GivenName = '" + EscapeSql(objEmployeePassport.GivenName) + "', Address1 ='" + EscapeSql(objEmployeePassport.Address1) + "', Address2 = '" + EscapeSql(objEmployeePassport.Address2) + "', Address3 ='" + EscapeSql(objEmployeePassport.Address3) + "', CurrentlyWith = '" + EscapeSql(objEmployeePassport.CurrentlyWith) + "', Country ='" + EscapeSql(objEmployeePassport.Country) + "', PassportNo = '" + EscapeSql(objEmployeePassport.PassportNo) + "', PassportType ='" + EscapeSql(objEmployeePassport.PassportType) + "',IssuePlace='" + EscapeSql(objEmployeePassport.IssuePlace) + "',IssueCity='" + EscapeSql(objEmployeePassport.IssueCity) + "',IssueDate='" + objEmployeePassport.IssueDate.ToString("yyyy-MM-dd") + "',PassportCopy='" + EscapeSql(objEmployeePassport.PassportCopy) + "',ValidTill='" + objEmployeePassport.ValidTill.ToString("yyyy-MM-dd") + "' WHERE  EmployeePassportId = '" + objEmployeePassport.EmployeePassportId.ToString() + "'";

                SmartOfficePayroll_ExecuteNonQuery(str);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
