/*
 * Reads and writes employee education records and the two lookup tables they point to:
 * Qualifications (degree, specialization, subject) and QualificationArea (state, district,
 * location, college). Each method builds SQL text and hands it to the inherited
 * SmartOfficePayroll_ helpers. The list fillers narrow a degree to its specializations and then to
 * their subjects. GetQualificationId and GetQualificationAreaId turn the chosen text back into
 * ids, which then go into the EmployeeEducation that Add or Update saves. Text values pass through
 * SqlText before they are placed inside quotes, and a qualification or area can't be deleted while
 * any education row still refers to it.
 */
using System;
using System.Data;
using System.Globalization;
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Created per tenant and session user. The tenant context goes to the DatabaseGlobal base,
    /// which supplies OpenConnection, CloseConnection and the SmartOfficePayroll_ query helpers
    /// that every method here calls.
    /// </summary>
    public class EducationManagement : DatabaseGlobal
    {
        readonly TenantDbContext _tenantDbContext;
        readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant and user, and builds an AuditLogManagement for the same tenant and
        /// user pair.
        /// </summary>
        public EducationManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        //For Fill Qualification in Employee Qualification Grid
        public void GetQualificationforFillEmployeeinGrid(ref DataTable objDataTable, int EmployeeId)
        {
            string strSql = "";
            // Grouping Qualifications by Degree gives one row per distinct degree, and the right
            // join keeps every degree even when this employee has no matching education row.
            // Example: degrees BSc and MSc with the employee holding only a BSc give two rows, and
            // the MSc row is all NULL because only EmployeeEducationDetails columns are selected.
            // An employee with two BSc rows gets both of them.
            strSql = "select EmployeeEducationDetails.* from EmployeeEducationDetails right join (select COUNT(Qualificationid)as id, Degree from Qualifications group by DEGREE) ss on EmployeeEducationDetails.Degree=ss.Degree and EmployeeEducationDetails.EmployeeId='" + EmployeeId.ToString() + "' order by ss.Degree";
            // Unlike the lookups by id, this fills the caller's table without an
            // OpenConnection/CloseConnection pair around it.
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
        }

        public void EmployeeNameandCode(ref string EmployeeCode, ref string EmployeeName, int EmployeeId)
        {
            DataTable objDataTable = new DataTable();
            // Results come back through the two ref strings, not a return value.
            string strSql = "Select EmployeeCode, EmployeeName from Employees where EmployeeId=" + EmployeeId.ToString();
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
            // If no employee has this id, Rows[0] throws IndexOutOfRangeException before either
            // ref string is assigned, so callers must pass an existing id.
            EmployeeCode = objDataTable.Rows[0]["EmployeeCode"].ToString();
            EmployeeName = objDataTable.Rows[0]["EmployeeName"].ToString();
        }

        public int GetQualificationAreaId(string State, string District,string Location,string College)
        {
            
            DataTable objDataTable = new DataTable();
            string strSql = "";
            
            // All four text parts must match exactly. Only the first returned row is used, and
            // with no match Rows[0] throws, so the values should come from the QualificationArea
            // lists themselves.
            strSql = "Select QualificationAreaId from QualificationArea WHERE State = '" + SqlText(State) + "' and District='" + SqlText(District) + "' and Location='" + SqlText(Location) + "' and College='" + SqlText(College) + "'";
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
            int QualificationAreaId = Convert.ToInt32(objDataTable.Rows[0]["QualificationAreaId"]);
            return QualificationAreaId;
        }

        public int GetQualificationId(string Degree, string Specialization, string Subject)
        {
            
            DataTable objDataTable = new DataTable();
            string strSql = "";
            
            // Same pattern as GetQualificationAreaId. Degree, specialization and subject must all
            // match one Qualifications row, or the read of Rows[0] throws.
            strSql = "Select QualificationId from Qualifications WHERE Degree = '" + SqlText(Degree) + "' and Specialization='" + SqlText(Specialization) + "' and Subject='" + SqlText(Subject) + "'";
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
            int QualificationId = Convert.ToInt32(objDataTable.Rows[0]["QualificationId"]);
            return QualificationId;
        }



        public string GetFileNameformTable(int EmployeeId,int QualificationId)
        {
            // Identifies the education row by the employee and qualification pair rather than by
            // its own id.
            string strSql = "Select DocumentName from EmployeeEducationDetails WHERE EmployeeId = " + EmployeeId.ToString() + "and QualificationId=" + QualificationId.ToString();
            return base.SmartOfficePayroll_ExecuteScalarString(strSql, "");
        }

        public void UpdateFileNameTOTable(string FileName,int EmployeeId,int QualificationId)
        {
            string strSql = "";
            // Sets DocumentName on every education row of this employee that uses this
            // qualification. Normally that is at most one row, because Add refuses a repeated
            // degree, specialization and subject for the same employee.
            strSql = "UPDATE  EmployeeEducationDetails SET DocumentName = '" + SqlText(FileName) + "'  WHERE  EmployeeId = " + EmployeeId.ToString() + "and QualificationId=" + QualificationId.ToString();
            base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
        }

        //For Fill Specialization on Selection of Degree
        public void GetSelectedDegreeSpecialization(ref DataTable objDataTable, string Degree)
        {
            string strSql = "";
            // Returns one row per Qualifications row with this degree, without DISTINCT. A degree
            // with two subjects under one specialization therefore lists that specialization
            // twice.
            strSql = "Select Specialization From Qualifications where Degree='" + SqlText(Degree) + "'";
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
        }
        //For Fill Subject on Selection of Specialization
        public void GetSelectedSpecializationSubject(ref DataTable objDataTable, string Specialization)
        {
            string strSql = "";
            // Filters on Specialization alone. If the same specialization name exists under two
            // degrees, the subjects of both degrees are returned.
            strSql = "Select Subject From Qualifications where Specialization='" + SqlText(Specialization) + "'";
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
        }

        public void GetEmployeeEducationDetails(ref DataTable objDataTable,int EmployeeId)
        {
            string strSql = "";

            // Returns every education row of one employee, in no set order.
            strSql = "Select * From EmployeeEducationDetails where EmployeeId='" + EmployeeId.ToString() + "'";
            
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
        }

        public EmployeeEducation GetEmployeeEducationDetailsDetailsById(int EmployeeEducationDetailsId)
        {
            DataTable objDataTable = new DataTable();
            EmployeeEducation objEmployeeEducation = new EmployeeEducation();
            // Zero is the not-found marker: with no matching row, the object comes back with id 0
            // and the remaining fields at their defaults.
            objEmployeeEducation.EmployeeEducationDetailsId = 0;
            try
            {
                OpenConnection();
                string strSql = "SELECT * FROM  EmployeeEducationDetails WHERE EmployeeEducationDetailsId = " + EmployeeEducationDetailsId.ToString();
                base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
                if (objDataTable.Rows.Count > 0)
                {
                    // Convert.ToInt32, Convert.ToDateTime and ToString each read their column from
                    // the single matching row. The integer and date conversions throw if the
                    // stored value is NULL.
                    objEmployeeEducation.EmployeeEducationDetailsId = Convert.ToInt32(objDataTable.Rows[0]["EmployeeEducationDetailsId"]);
                    objEmployeeEducation.Degree = Convert.ToString(objDataTable.Rows[0]["Degree"]);
                    objEmployeeEducation.Specialization = Convert.ToString(objDataTable.Rows[0]["Specialization"]);
                    objEmployeeEducation.Subject = Convert.ToString(objDataTable.Rows[0]["Subject"]);
                    objEmployeeEducation.QualificationId = Convert.ToInt32(objDataTable.Rows[0]["QualificationId"]);
                    objEmployeeEducation.College = objDataTable.Rows[0]["College"].ToString();
                    objEmployeeEducation.EmployeeId = Convert.ToInt32(objDataTable.Rows[0]["EmployeeId"]);
                    objEmployeeEducation.District = objDataTable.Rows[0]["District"].ToString();
                    objEmployeeEducation.Institute = objDataTable.Rows[0]["Institute"].ToString();
                    objEmployeeEducation.Location = objDataTable.Rows[0]["Location"].ToString();
                    objEmployeeEducation.QualificationAreaId = Convert.ToInt32(objDataTable.Rows[0]["QualificationAreaId"]);
                    objEmployeeEducation.Grade = objDataTable.Rows[0]["Grade"].ToString();
                    objEmployeeEducation.Remarks = objDataTable.Rows[0]["Remarks"].ToString();
                    objEmployeeEducation.State = objDataTable.Rows[0]["State"].ToString();
                    objEmployeeEducation.DocumentName = objDataTable.Rows[0]["DocumentName"].ToString();
                    objEmployeeEducation.ToDate = Convert.ToDateTime(objDataTable.Rows[0]["ToDate"]);
                    objEmployeeEducation.FromDate = Convert.ToDateTime(objDataTable.Rows[0]["FromDate"]);
                }
            }
            finally
            {
                // Runs even when a conversion above throws, so the table is disposed and the
                // connection closed in either case.
                objDataTable.Dispose();
                CloseConnection();
            }
            return objEmployeeEducation;
        }

        public void DeleteEmployeeEducationDetails(int EmployeeEducationDetailsId)
        {
            try
            {
                OpenConnection();
                // Deletes only the one education row. The Qualifications and QualificationArea
                // rows it used are left in place.
                string strSql = "DELETE from EmployeeEducationDetails where EmployeeEducationDetailsId=" + EmployeeEducationDetailsId.ToString();
                base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void AddEmployeeEducationDetails(EmployeeEducation objEmployeeEducation,ref string Message)
        {
            try
            {
                string strSql = "";
                OpenConnection();
                // Duplicate check on employee plus degree, specialization and subject.
                // QualificationId and the area are not part of the check, so the same degree at a
                // second college still counts as a duplicate.
                strSql = "Select Count(*) from EmployeeEducationDetails WHERE EmployeeId = '" + objEmployeeEducation.EmployeeId.ToString() + "' and Degree = '" + SqlText(objEmployeeEducation.Degree) + "' and Specialization='" + SqlText(objEmployeeEducation.Specialization) + "' and Subject='" + SqlText(objEmployeeEducation.Subject) + "'";
                int intCount = base.SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // Inserts only when the count is 0. INSERT ... SELECT with literal values adds
                // exactly one row.
                if (intCount == 0)
                {
                    // The dates are written in the ISO 8601 format with the invariant culture, so
                    // the database reads them the same way whatever the current culture is.
                    strSql = "INSERT INTO EmployeeEducationDetails ( EmployeeId,QualificationId,Degree, Specialization, Subject,FromDate,ToDate,Institute,Grade,QualificationAreaId,State,District,Location,College,Remarks,DocumentName) " +
                               "SELECT '" + objEmployeeEducation.EmployeeId.ToString() + "','" + objEmployeeEducation.QualificationId.ToString() + "','" + SqlText(objEmployeeEducation.Degree) + "', '" + SqlText(objEmployeeEducation.Specialization) + "', '"
                               + SqlText(objEmployeeEducation.Subject) + "','" + objEmployeeEducation.FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', '" + objEmployeeEducation.ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', '"
                               + SqlText(objEmployeeEducation.Institute) + "','" + SqlText(objEmployeeEducation.Grade) + "', '" + objEmployeeEducation.QualificationAreaId.ToString() + "', '" + SqlText(objEmployeeEducation.State) + "','" + SqlText(objEmployeeEducation.District) + "', '"
                               + SqlText(objEmployeeEducation.Location) + "', '" + SqlText(objEmployeeEducation.College) + "', '" + SqlText(objEmployeeEducation.Remarks) + "', '"
                               + SqlText(objEmployeeEducation.DocumentName) + "'";
                    base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                }
                else
                    Message = "Already defined this qualification to this employee...";
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdateEmployeeEducationDetails(EmployeeEducation objEmployeeEducation)
        {
            try
            {
                OpenConnection();
                // Rewrites every column, EmployeeId included, for the row with
                // EmployeeEducationDetailsId, so the object must be fully populated, for example
                // one loaded by GetEmployeeEducationDetailsDetailsById and then edited. A null
                // text property passes through SqlText as null and is concatenated as nothing,
                // which stores ''. An id with no row updates nothing and raises no error.
                string strSql =
                    "UPDATE EmployeeEducationDetails SET EmployeeId =" + "'" + objEmployeeEducation.EmployeeId.ToString() + "'" +
                    ", QualificationId =" + "'" + objEmployeeEducation.QualificationId.ToString() + "'" + ",Degree = " + "'" + SqlText(objEmployeeEducation.Degree) + "'" + ", Specialization = " + "'" + SqlText(objEmployeeEducation.Specialization) + "'" +
                    ", Subject = " + "'" + SqlText(objEmployeeEducation.Subject) + "', FromDate = " + "'" + objEmployeeEducation.FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                    + "', ToDate = " + "'" + objEmployeeEducation.ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "', Institute = " + "'" + SqlText(objEmployeeEducation.Institute) + "', Grade = " + "'" + SqlText(objEmployeeEducation.Grade) + "'" +
                    ", QualificationAreaId = " + "'" + objEmployeeEducation.QualificationAreaId.ToString() + "', State = " + "'" + SqlText(objEmployeeEducation.State) + "', District = " + "'" + SqlText(objEmployeeEducation.District)
                    + "', Location = " + "'" + SqlText(objEmployeeEducation.Location) + "'" + ", College = " + "'" + SqlText(objEmployeeEducation.College) + "'" + ", Remarks = " + "'" + SqlText(objEmployeeEducation.Remarks) + "', DocumentName = " + "'" + SqlText(objEmployeeEducation.DocumentName) + "'" +
                    " WHERE  EmployeeEducationDetailsId = " + objEmployeeEducation.EmployeeEducationDetailsId.ToString() + "  ";
                base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        //to Fill Qualification Menu Form
        public void GetQualification(ref DataTable objDataTable)
        {
            string strSql = "";

            // Unfiltered list of every qualification, filled without an
            // OpenConnection/CloseConnection pair.
            strSql = "Select * From Qualifications";
            
            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
        }

        public Qualification GetQualificationDetailsById(int QualificationId)
        {
            DataTable objDataTable = new DataTable();
            Qualification objQualification = new Qualification();
            // As with the education lookup, an id of 0 in the result means no Qualifications row
            // had this id.
            objQualification.QualificationId = 0;
            try
            {
                OpenConnection();
                string strSql = "SELECT * FROM  Qualifications WHERE QualificationId = " + QualificationId.ToString();
                base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
                if (objDataTable.Rows.Count > 0)
                {
                    objQualification.QualificationId = Convert.ToInt32(objDataTable.Rows[0]["QualificationId"]);
                    objQualification.Degree = Convert.ToString(objDataTable.Rows[0]["Degree"]);
                    objQualification.Specialization = Convert.ToString(objDataTable.Rows[0]["Specialization"]);
                    objQualification.Subject = Convert.ToString(objDataTable.Rows[0]["Subject"]);
                }
            }
            finally
            {
                objDataTable.Dispose();
                CloseConnection();
            }
            return objQualification;
        }

        public void DeleteQualifications(int QualificationId)
        {
            try
            {
                OpenConnection();
                // Counts the education rows that still use this qualification.
                string strSql = "Select Count(*) from EmployeeEducationDetails where QualificationId=" + QualificationId.ToString();
                int intCount = base.SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                if (intCount > 0)
                {
                    // Thrown inside the try, so the finally still closes the connection, and the
                    // DELETE below never runs. Example: with three employees holding it, the count
                    // is 3 and nothing is deleted.
                    throw new Exception("Qualification cannot be deleted; it is already assigned to Employees.!!"); 
                }
                string strSqlComm = "DELETE from Qualifications where QualificationId=" + QualificationId.ToString();
                base.SmartOfficePayroll_ExecuteNonQuery(strSqlComm, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void AddQualification(Qualification objQualification)
        {
            try
            {
                OpenConnection();
                // No duplicate check is made, so adding an existing degree, specialization and
                // subject creates a second row. GetQualificationId then reads only the first
                // match.
                string strSql = "INSERT INTO Qualifications (Degree, Specialization, Subject) SELECT '" + SqlText(objQualification.Degree) + "', '" + SqlText(objQualification.Specialization) + "', '" + SqlText(objQualification.Subject) + "'";
                base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdateQualification(Qualification objQualification)
        {
            try
            {
                OpenConnection();
                // Education rows store their own Degree, Specialization and Subject copies, so
                // renaming a qualification here does not change rows that already use it.
                string strSql = "UPDATE Qualifications SET Degree =" + "'" + SqlText(objQualification.Degree) + "'" + ", Specialization = " + "'" + SqlText(objQualification.Specialization) + "'" + ", Subject = " + "'" + SqlText(objQualification.Subject) + "'" + " WHERE  QualificationId = " + objQualification.QualificationId.ToString() + "  ";
                base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        //to Fill QualificationArea Menu Form
        public void GetQualificationArea(ref DataTable objDataTable)
        {
            string strSql = "";

            // Unfiltered list of every area, filled without an OpenConnection/CloseConnection
            // pair.
            strSql = "Select * From QualificationArea";

            base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
        }

        public QualificationArea GetQualificationAreaDetailsById(int QualificationAreaId)
        {
            DataTable objDataTable = new DataTable();
            QualificationArea objQualificationArea = new QualificationArea();
            // An id of 0 in the result means no QualificationArea row had this id.
            objQualificationArea.QualificationAreaId = 0;
            try
            {
                OpenConnection();
                string strSql = "SELECT * FROM  QualificationArea WHERE QualificationAreaId = " + QualificationAreaId.ToString();
                base.SmartOfficePayroll_FillDataTable(strSql, "", objDataTable, "");
                if (objDataTable.Rows.Count > 0)
                {
                    objQualificationArea.QualificationAreaId = Convert.ToInt32(objDataTable.Rows[0]["QualificationAreaId"]);
                    objQualificationArea.State = Convert.ToString(objDataTable.Rows[0]["State"]);
                    objQualificationArea.District = Convert.ToString(objDataTable.Rows[0]["District"]);
                    objQualificationArea.Location = Convert.ToString(objDataTable.Rows[0]["Location"]);
                    objQualificationArea.College = Convert.ToString(objDataTable.Rows[0]["College"]);
                }
            }
            finally
            {
                objDataTable.Dispose();
                CloseConnection();
            }
            return objQualificationArea;
        }

        public void DeleteQualificationArea(int QualificationAreaId)
        {
            try
            {
                OpenConnection();
                // Counts the education rows that still refer to this area. Any count above 0
                // blocks the delete below.
                string strSql = "Select Count(*) from EmployeeEducationDetails where QualificationAreaId=" + QualificationAreaId.ToString();
                int intCount = base.SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                if (intCount > 0)
                {
                    throw new Exception("QualificationArea cannot be deleted; it is already assigned to Employees.!!"); 
                }
                string strSqlComm = "DELETE from QualificationArea where QualificationAreaId=" + QualificationAreaId.ToString();
                base.SmartOfficePayroll_ExecuteNonQuery(strSqlComm, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void AddQualificationArea(QualificationArea objQualificationArea)
        {
            try
            {
                OpenConnection();
                // No duplicate check is made. Two identical areas make GetQualificationAreaId
                // return whichever row comes first.
                string strSql = "INSERT INTO QualificationArea (State, District, Location, College) SELECT '" + SqlText(objQualificationArea.State) + "', '" + SqlText(objQualificationArea.District) + "', '" + SqlText(objQualificationArea.Location) + "', '" + SqlText(objQualificationArea.College) + "'";
                base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdateQualificationArea(QualificationArea objQualificationArea)
        {
            try
            {
                OpenConnection();
                // Education rows keep their own State, District, Location and College text, so
                // existing rows keep the old values after this update.
                string strSql = "UPDATE QualificationArea SET State =" + "'" + SqlText(objQualificationArea.State) + "'" + ", District = " + "'" + SqlText(objQualificationArea.District) + "', Location = " + "'" + SqlText(objQualificationArea.Location) + "', College = " + "'" + SqlText(objQualificationArea.College) + "' WHERE  QualificationAreaId = " + objQualificationArea.QualificationAreaId.ToString();
                base.SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        //Escapes single quotes so text values stay inside their SQL string literal
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps the text inside its quoted literal. Example:
            // O'Brien becomes O''Brien, which the database reads back as O'Brien. Null is returned
            // unchanged, and string concatenation then writes it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
