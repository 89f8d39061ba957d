/*
 * Reads and writes an employee's family member rows and residential address by building SQL text
 * and passing it to the base class's fill and execute helpers. Read methods either fill a
 * caller-supplied DataTable or map the first matching row into an EmployeeFamily. Write methods
 * insert, update or delete a single family member row. The single-row read and each write open the
 * connection first and close it in a finally block, so it is closed even when the query throws;
 * the two table-filling reads call the fill helper without opening it. Text values pass through
 * EscapeSql before being placed inside quotes.
 */
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class FamilyManagement : DatabaseGlobal
    {
        AuditLogManagement objAuditLogManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public FamilyManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // The audit manager is built from the same tenant and session user as this class.
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so text can sit inside a quoted SQL literal, e.g. it's becomes
        /// it''s. Null stays null, and concatenating null adds nothing, so a null property ends up
        /// as an empty '' literal rather than NULL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The ref DataTable is filled in place with a single ResidentialAddress column for the
        /// matching employee.
        /// </summary>
        public void GetEmployeeAddress(ref  DataTable objDataTable, int EmployeeId)
        {
            string strQry = "";
            strQry = "Select ResidentialAddress From Employees where EmployeeId='" + EmployeeId.ToString() + "'";
            SmartOfficePayroll_FillDataTable(strQry, "", objDataTable, "");
        }
        public void GetEmployeeFamilyMember(ref DataTable objDataTable, int EmployeeId)
        {
            string strQry = "";

            // Every column of all family members for the employee is loaded into the caller's
            // table.
            strQry= "Select * From EmployeeFamilyMember where EmployeeId='" + EmployeeId.ToString() + "'";
            SmartOfficePayroll_FillDataTable(strQry, "", objDataTable, "");
        }
        public EmployeeFamily GetEmployeeFamilyMemberDetailsById(int EmployeeFamilyMemberId, int EmployeeId)
        {
            DataTable dt = new DataTable();
            // Id 0 marks not found: if no row matches both ids, this object comes back with only
            // its initial values.
            EmployeeFamily objEmployeeFamily = new EmployeeFamily() { EmployeeFamilyMemberId = 0 };
            try
            {

                OpenConnection();
                // Matching on both ids means a member id that belongs to a different employee
                // returns nothing.
                string strQry = "SELECT * FROM  EmployeeFamilyMember WHERE EmployeeFamilyMemberId = '" + EmployeeFamilyMemberId.ToString() + "' and EmployeeId='" + EmployeeId.ToString() + "'";


                SmartOfficePayroll_FillDataTable(strQry, "", dt, "");
               
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read. Convert.ToString turns a DBNull column into an
                    // empty string, while the Int32, DateTime and Boolean conversions throw on
                    // DBNull.
                    objEmployeeFamily.EmployeeFamilyMemberId = Convert.ToInt32(dt.Rows[0]["EmployeeFamilyMemberId"]);
                    objEmployeeFamily.EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                    objEmployeeFamily.Name = Convert.ToString(dt.Rows[0]["Name"]);
                    objEmployeeFamily.DateOfBirth = Convert.ToDateTime(dt.Rows[0]["DateOfBirth"]);
                    objEmployeeFamily.Gender = Convert.ToString(dt.Rows[0]["Gender"]);
                    objEmployeeFamily.BloodGroup = Convert.ToString(dt.Rows[0]["BloodGroup"]);
                    objEmployeeFamily.IsNominated = Convert.ToBoolean(dt.Rows[0]["IsNominated"]);
                    objEmployeeFamily.IsDependent = Convert.ToBoolean(dt.Rows[0]["IsDependent"]);
                    objEmployeeFamily.MedicalHistory = Convert.ToString(dt.Rows[0]["MedicalHistory"]);
                    objEmployeeFamily.Nationality = Convert.ToString(dt.Rows[0]["Nationality"]);
                    objEmployeeFamily.IsCoveredUnderMediclaim = Convert.ToBoolean(dt.Rows[0]["IsCoveredUnderMediclaim"]);
                    objEmployeeFamily.Profession = Convert.ToString(dt.Rows[0]["Profession"]);
                    objEmployeeFamily.Relationship = Convert.ToString(dt.Rows[0]["Relationship"]);
                    objEmployeeFamily.Remarks = Convert.ToString(dt.Rows[0]["Remarks"]);
                    objEmployeeFamily.Address = Convert.ToString(dt.Rows[0]["Address"]);
                }

            }
            finally
            {
                // The table and connection are released even if the fill or a conversion throws;
                // the exception still reaches the caller.
                dt.Dispose();

                CloseConnection();
            }

            return objEmployeeFamily;
        }

        public void DeleteEmployeeFamilyMember(int EmployeeFamilyMemberId)
        {
            try
            {

                OpenConnection();
                // The id is placed unquoted as a number, and every row with that id is removed.
                string strQry = "DELETE from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strQry, "");

            }
            finally
            {
                CloseConnection();
            }
        }
        public void AddEmployeeFamilyMember(EmployeeFamily objEmployeeFamily)
        {
            try
            {
                OpenConnection();
                // INSERT ... SELECT of literals adds one row; EmployeeFamilyMemberId is not in the
                // column list, so the database supplies it. Booleans are written as the text True
                // or False, and DateOfBirth keeps only the date, e.g. 5 March 1990 becomes
                // '1990-03-05'.
                String strQry = "INSERT INTO EmployeeFamilyMember (EmployeeId, IsNominated, IsDependent,IsCoveredUnderMediclaim,Name,DateOfBirth,Nationality,Gender,BloodGroup,Profession,Relationship,MedicalHistory,Remarks,Address) " +
                "SELECT '" + objEmployeeFamily.EmployeeId.ToString() + "', '" + objEmployeeFamily.IsNominated.ToString() + "', '" + objEmployeeFamily.IsDependent.ToString() + "', '" + objEmployeeFamily.IsCoveredUnderMediclaim.ToString() + "', '" + EscapeSql(objEmployeeFamily.Name) + "', '" + objEmployeeFamily.DateOfBirth.ToString("yyyy-MM-dd") + "', '" + EscapeSql(objEmployeeFamily.Nationality) + "', '" + EscapeSql(objEmployeeFamily.Gender) + "', '" + EscapeSql(objEmployeeFamily.BloodGroup) + "', '" + EscapeSql(objEmployeeFamily.Profession) + "', '" + EscapeSql(objEmployeeFamily.Relationship) + "', '" + EscapeSql(objEmployeeFamily.MedicalHistory) + "','" + EscapeSql(objEmployeeFamily.Remarks) +"','"+ EscapeSql(objEmployeeFamily.Address) + "'";
               

                SmartOfficePayroll_ExecuteNonQuery(strQry, "");
 

            }
            finally
            {
                CloseConnection();
            }
        }
        public void UpdateEmployeeFamilyMember(EmployeeFamily objEmployeeFamily)
        {
            try
            {

                OpenConnection();

                // Overwrites every listed column with the object's values, EmployeeId included, so
                // a partly filled object resets the other fields (null text becomes ''). The row
                // is chosen by EmployeeFamilyMemberId alone.
                string strQry = "UPDATE EmployeeFamilyMember SET EmployeeId ='" + objEmployeeFamily.EmployeeId.ToString() + "', IsNominated ='" + objEmployeeFamily.IsNominated.ToString() + "', IsDependent = '" + objEmployeeFamily.IsDependent.ToString() + "', IsCoveredUnderMediclaim ='" + objEmployeeFamily.IsCoveredUnderMediclaim.ToString() + "', Name = '" + EscapeSql(objEmployeeFamily.Name) + "', DateOfBirth ='" + objEmployeeFamily.DateOfBirth.ToString("yyyy-MM-dd") + "', Nationality = '" + EscapeSql(objEmployeeFamily.Nationality) + "', Gender ='" + EscapeSql(objEmployeeFamily.Gender) + "', BloodGroup = '" + EscapeSql(objEmployeeFamily.BloodGroup) + "', Profession ='" + EscapeSql(objEmployeeFamily.Profession) + "', Relationship = '" + EscapeSql(objEmployeeFamily.Relationship) + "', MedicalHistory ='" + EscapeSql(objEmployeeFamily.MedicalHistory) + "',Remarks='" + EscapeSql(objEmployeeFamily.Remarks) +"',Address='"+ EscapeSql(objEmployeeFamily.Address) + "' WHERE  EmployeeFamilyMemberId = '" + objEmployeeFamily.EmployeeFamilyMemberId.ToString()+"'";
               

                SmartOfficePayroll_ExecuteNonQuery(strQry, "");
            }
            finally
            {
                CloseConnection();
                
            }

        }
    }
}
