/*
 * Maintains five payroll rate and attendance-adjustment tables: department basic rates, shift
 * allowance rates, DA slab rates, employee no-work dates and replacement departments. For each
 * table there is a method that writes a row from column values held in a Hashtable, a details
 * method that maps one row to a model, a delete by id, and a grid loader that returns a DataTable.
 * The three add-or-edit methods choose update or insert from the id entry in the Hashtable and
 * return a status message, while the two assign methods insert by employee and date. All SQL is
 * built as strings and run through inherited helpers, and nothing is kept between calls.
 */
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Collections;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ManufacturingManagement: DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;

        private readonly SystemUser objSessionSystemUser;

        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant and session user and creates an audit-log helper for the same pair.
        /// </summary>
        public ManufacturingManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser  = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
      

        }
        /// <summary>
        /// Rejects a second rate row for the same department, then updates when the Hashtable's
        /// DepartmentWiseBasicRateId is above zero and inserts otherwise. The caller's Hashtable is
        /// changed: its id entry is removed on both paths, so it is gone after the call.
        /// </summary>
        public string AddorEditDepartmentWiseBasicRate(Hashtable objHashtable, string FilterExpression)
        {

            // Counts rows of the same department other than the one being edited. Example: editing
            // id 5 for department 3 while row 7 also has department 3 gives a count of 1 and the
            // exception below. On insert the id is 0 or absent (Convert.ToInt32 of null is 0), so
            // every row of that department counts. A missing DepartmentId entry makes ToString
            // throw before any query runs.
            object AlreadyUse = SmartOfficePayroll_ExecuteScalarInt("SELECT COUNT(*) FROM DepartmentWiseBasicRate where DepartmentId = '" + objHashtable["DepartmentId"].ToString().Replace("'", "''") + "' and DepartmentWiseBasicRateId<>" + Convert.ToInt32(objHashtable["DepartmentWiseBasicRateId"]).ToString(), "");
            if (Convert.ToInt16(AlreadyUse) > 0)
                throw new Exception("Data Already Mapped for Selected Department.");

            string sqlCommand = "";
            // An id of zero, a negative id or no id entry at all takes the insert branch.
            if (Convert.ToInt32(objHashtable["DepartmentWiseBasicRateId"]) > 0)
            {
                // The id is dropped before the Hashtable reaches the command builder, so it is not
                // among the values handed over; the row to change has to be picked by the caller's
                // FilterExpression.
                objHashtable.Remove("DepartmentWiseBasicRateId");
                sqlCommand = generateUpdateCommand("DepartmentWiseBasicRate", objHashtable, FilterExpression);
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "Basic Rate Updated Successfully.";
            }
            else
            {
                objHashtable.Remove("DepartmentWiseBasicRateId");
                sqlCommand = generateInsertCommand("DepartmentWiseBasicRate", objHashtable);
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "Basic Rate Added Successfully.";
            }
        }
        
        /// <summary>
        /// This procedure returns the details of a particular Department wise basic rate
        /// </summary>
        public DepartmentWiseBasicRate GetDepartmentWiseBasicRateDetails(int DepartmentWiseBasicRateId)
        {
            DepartmentWiseBasicRate objDepartmentWiseBasicRateViewModel = new DepartmentWiseBasicRate();
            // Reads the row by id and maps it to the new model, turning null rate columns into 0.
            // If no row matches, Rows[0] throws and the empty catch returns the model as it was
            // constructed; if a later conversion throws, the fields set before it are kept.
            try
            {
                string strSQL = "select * from DepartmentWiseBasicRate where DepartmentWiseBasicRateId=" + DepartmentWiseBasicRateId.ToString();
                DataTable dt = SmartOfficePayroll_ReturnDataTable(strSQL, "");
                objDepartmentWiseBasicRateViewModel.DepartmentWiseBasicRateId= Convert.ToInt32(dt.Rows[0]["DepartmentWiseBasicRateId"]);
                objDepartmentWiseBasicRateViewModel.DepartmentId = Convert.ToInt32(dt.Rows[0]["DepartmentId"].ToString());
                objDepartmentWiseBasicRateViewModel.OldEmployeeBasisRate = dt.Rows[0]["OldEmployeeBasisRate"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["OldEmployeeBasisRate"].ToString());
                objDepartmentWiseBasicRateViewModel.NewEmployeeBasicRate = dt.Rows[0]["NewEmployeeBasicRate"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["NewEmployeeBasicRate"].ToString());
                   dt.Dispose();
            }
            catch (Exception)
            {
            }

            return objDepartmentWiseBasicRateViewModel;
        }
        /// <summary>
        /// This procedure deletes a record of a particular Department wise basic rate
        /// </summary>
        public string DeleteDepartmentWiseBasicRate(string DepartmentWiseBasicRateId)
        {
            // Convert.ToInt32 turns a null id into 0 and throws FormatException on non-numeric
            // text before any SQL runs.
            string strSQL = "Delete  from DepartmentWiseBasicRate where DepartmentWiseBasicRateId=" + Convert.ToInt32(DepartmentWiseBasicRateId).ToString();
            SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
            return "Basic Rate Deleted Successfully.";
        }
        public DataTable LoadDataGridDepartmentWiseBasicRate()
        {
            DataTable dt = new DataTable();
            // The inner join leaves out rate rows whose DepartmentId has no matching department.
            string strSQL = "SELECT  Departments.DepartmentSName, DepartmentWiseBasicRate.* FROM  DepartmentWiseBasicRate INNER JOIN  Departments ON DepartmentWiseBasicRate.DepartmentId = Departments.DepartmentId";
            SmartOfficePayroll_FillDataTable(strSQL, "", dt, "");
            return dt;
        }

        /// <summary>
        /// Follows the same update-or-insert rule as the department basic rate, keyed on
        /// ShiftAllowanceRateId, but without a duplicate check; the caller's Hashtable again loses
        /// its id entry.
        /// </summary>
        public string AddorEditShiftAllowanceRates(Hashtable objHashtable, string FilterExpression)
        {
            string sqlCommand = "";
            if (Convert.ToInt32(objHashtable["ShiftAllowanceRateId"]) > 0)
            {
                objHashtable.Remove("ShiftAllowanceRateId");
                sqlCommand = generateUpdateCommand("ShiftAllowanceRates", objHashtable, FilterExpression);
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "Shift Allowance Rate Updated Successfully.";
            }
            else
            {
                objHashtable.Remove("ShiftAllowanceRateId");
                sqlCommand = generateInsertCommand("ShiftAllowanceRates", objHashtable);
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "Shift Allowance Rate Added Successfully.";
            }
        }

        /// <summary>
        /// This procedure returns the details of a particular shift allowance rate
        /// </summary>
        public ShiftAllowanceRates GetShiftAllowanceRatesDetails(int ShiftAllowanceRateId)
        {
            ShiftAllowanceRates objShiftAllowanceRatesViewModel = new ShiftAllowanceRates();
            try
            {
                string strSQL = "select * from ShiftAllowanceRates where ShiftAllowanceRateId=" + ShiftAllowanceRateId.ToString();
                DataTable dt = SmartOfficePayroll_ReturnDataTable(strSQL, "");
                // DepartmentId, Days and the rate may be null and then read as 0, but ShiftId is
                // required: a null ShiftId becomes an empty string, Convert.ToInt32 throws, and
                // the catch returns the model with only the id set.
                objShiftAllowanceRatesViewModel.ShiftAllowanceRateId = Convert.ToInt32(dt.Rows[0]["ShiftAllowanceRateId"]);
                objShiftAllowanceRatesViewModel.ShiftId = Convert.ToInt32(dt.Rows[0]["ShiftId"].ToString());
                objShiftAllowanceRatesViewModel.DepartmentId = dt.Rows[0]["DepartmentId"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["DepartmentId"].ToString());
                objShiftAllowanceRatesViewModel.Days = dt.Rows[0]["Days"] ==DBNull.Value? 0: Convert.ToInt16(dt.Rows[0]["Days"].ToString());
                objShiftAllowanceRatesViewModel.ShiftAllowanceRate = dt.Rows[0]["ShiftAllowanceRate"] == DBNull.Value ? 0 : Convert.ToDouble(dt.Rows[0]["ShiftAllowanceRate"].ToString());

                dt.Dispose();
            }
            catch (Exception)
            {
            }

            return objShiftAllowanceRatesViewModel;
        }
        /// <summary>
        /// This procedure deletes a record of a particular shift allowance rate
        /// </summary>
        public string DeleteShiftAllowanceRates(string ShiftAllowanceRateId)
        {
            string strSQL = "Delete  from ShiftAllowanceRates where ShiftAllowanceRateId=" + Convert.ToInt32(ShiftAllowanceRateId).ToString();
            SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
            return "Basic Rate Deleted Successfully.";
        }
        public DataTable LoadDataGridShiftAllowanceRates()
        {
            DataTable dt = new DataTable();
            // Both joins are inner, so a rate whose DepartmentId or ShiftId is null or has no
            // match does not appear here, even though the details method accepts a null
            // DepartmentId.
            string strSQL = "SELECT        ShiftAllowanceRates.ShiftAllowanceRateId, ShiftAllowanceRates.Days, ShiftAllowanceRates.ShiftId, ShiftAllowanceRates.ShiftAllowanceRate, ShiftAllowanceRates.DepartmentId, Shifts.ShiftCode, Departments.DepartmentSName FROM ShiftAllowanceRates INNER JOIN  Shifts ON ShiftAllowanceRates.ShiftId = Shifts.ShiftId INNER JOIN  Departments ON ShiftAllowanceRates.DepartmentId = Departments.DepartmentId";
            SmartOfficePayroll_FillDataTable(strSQL, "", dt, "");
            return dt;
        }
        public string AddorEditDASlabsRates(Hashtable objHashtable, string FilterExpression)
        {
            string sqlCommand = "";
            // Update when DASlabRateId is positive, insert otherwise, removing the id entry from
            // the caller's Hashtable as the other add-or-edit methods do.
            if (Convert.ToInt32(objHashtable["DASlabRateId"]) > 0)
            {
                objHashtable.Remove("DASlabRateId");
                sqlCommand = generateUpdateCommand("DASlabsRates", objHashtable, FilterExpression);
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "DA Slabs Rate Updated Successfully.";
            }
            else
            {
                objHashtable.Remove("DASlabRateId");
                sqlCommand = generateInsertCommand("DASlabsRates", objHashtable);
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "DA Slabs Rate Added Successfully.";
            }
        }

        /// <summary>
        /// This procedure returns the details of a particular DA slab rate
        /// </summary>
        public DASlabsRates GetDASlabRatesDetails(int DASlabRateId)
        {
            DASlabsRates objDASlabsRatesViewModel = new DASlabsRates();
            try
            {
                string strSQL = "select * from DASlabsRates where DASlabRateId=" + DASlabRateId.ToString();
                DataTable dt = SmartOfficePayroll_ReturnDataTable(strSQL, "");
                objDASlabsRatesViewModel.DASlabRateId = Convert.ToInt32(dt.Rows[0]["DASlabRateId"]);
                objDASlabsRatesViewModel.BasicMultiplication = dt.Rows[0]["BasicMultiplication"] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0]["BasicMultiplication"].ToString());
                objDASlabsRatesViewModel.BasicStart = dt.Rows[0]["BasicStart"] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0]["BasicStart"].ToString());
                objDASlabsRatesViewModel.BasicEnd = dt.Rows[0]["BasicEnd"] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0]["BasicEnd"].ToString());
                // PayrollMonth has no null check: a null value becomes an empty string,
                // Convert.ToDateTime throws, and the caught exception leaves the id and the three
                // slab amounts already set.
                objDASlabsRatesViewModel.PayrollMonth = Convert.ToDateTime(dt.Rows[0]["PayrollMonth"].ToString());

                dt.Dispose();
            }
            catch (Exception)
            {
            }

            return objDASlabsRatesViewModel;
        }
        /// <summary>
        /// This procedure deletes a record of a particular DA slab rate
        /// </summary>
        public string DeleteDASlabsRates(string DASlabRateId)
        {
            string strSQL = "Delete  from DASlabsRates where DASlabRateId=" + Convert.ToInt32(DASlabRateId).ToString();
            SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
            return "DA Slabs Rate Deleted Successfully.";
        }
        public DataTable LoadDataGridDASlabsRates()
        {
            DataTable dt = new DataTable();
            // Returns every slab row with all stored columns, unfiltered and unjoined.
            string strSQL = "Select * from DASlabsRates";
            SmartOfficePayroll_FillDataTable(strSQL, "", dt, "");
            return dt;
        }

        /// <summary>
        /// Inserts one no-work date for an employee unless that employee already has the same
        /// AttendanceDate. A duplicate is reported only through the returned message, not an
        /// exception, so callers have to inspect the text to know whether a row was written.
        /// </summary>
        public string AssignEmployeeNoWorkDates(Hashtable objHashtable, string FilterExpression)
        {
            string sqlCommand="";
            #region "-Check For employee Already Exist"

            // Single quotes in the date text are doubled so it stays inside the SQL literal, and
            // the employee id passes through Convert.ToInt32, so a non-numeric id throws here.
            object AlreadyUse = SmartOfficePayroll_ExecuteScalarInt("SELECT COUNT(*) FROM EmployeeNoWorkDates where AttendanceDate = '" + objHashtable["AttendanceDate"].ToString().Replace("'", "''") + "' and EmployeeId=" + Convert.ToInt32(objHashtable["EmployeeId"]).ToString(), "");
            if (Convert.ToInt16(AlreadyUse)>0)
                return "Attendance Date Already exists for the Selected Employee.";
           
            #endregion

                // Both values are written as quoted literals, with embedded quotes doubled the
                // same way as in the check above.
                sqlCommand = "INSERT INTO EmployeeNoWorkDates(AttendanceDate,EmployeeId) Values ('" + objHashtable["AttendanceDate"].ToString().Replace("'", "''") + "','" + objHashtable["EmployeeId"].ToString().Replace("'", "''") + "')";
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
                return "Employee NoWork Date Added Successfully.";
            
          
        }

        /// <summary>
        /// This procedure returns the details of a particular employee no-work date
        /// </summary>
        public EmployeeNoWorkDates GetEmployeeNoWorkDatesDetails(int EmployeeNoWorkDateId)
        {
            EmployeeNoWorkDates objEmployeeNoWorkDatesViewModel = new EmployeeNoWorkDates();
            // Maps the row like the other details methods; AttendanceDate has no null check, so a
            // null date throws inside the try and leaves only the two id fields set.
            try
            {
                string strSQL = "select * from EmployeeNoWorkDates where EmployeeNoWorkDateId=" + EmployeeNoWorkDateId.ToString();
                DataTable dt = SmartOfficePayroll_ReturnDataTable(strSQL, "");
                objEmployeeNoWorkDatesViewModel.EmployeeNoWorkDateId = Convert.ToInt32(dt.Rows[0]["EmployeeNoWorkDateId"]);
                objEmployeeNoWorkDatesViewModel.EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"].ToString());
                objEmployeeNoWorkDatesViewModel.AttendanceDate = Convert.ToDateTime(dt.Rows[0]["AttendanceDate"].ToString());
               
                dt.Dispose();
            }
            catch (Exception)
            {
            }

            return objEmployeeNoWorkDatesViewModel;
        }
        /// <summary>
        /// This procedure deletes a record of a particular employee no-work date
        /// </summary>
        public void  DeleteEmployeeNoWorkDates(string EmployeeNoWorkDateId)
        {
            // A null id converts to 0 and non-numeric text throws before the delete runs.
            string strSQL = "Delete  from EmployeeNoWorkDates where EmployeeNoWorkDateId=" + Convert.ToInt32(EmployeeNoWorkDateId).ToString();
            SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
        }
        public DataTable LoadDataGridEmployeeNoWorkDates(string FilterExpression)
        {
            DataTable dt = new DataTable();
            // FilterExpression follows WHERE directly, so it must be a non-empty condition. The
            // selected columns are unqualified, and a filter naming a column held by more than one
            // joined table, such as EmployeeId or DepartmentId, needs a table prefix.
            string strSQL = "SELECT AttendanceDate,EmployeeCode,EmployeeName,CompanySName,DepartmentSName,Designation,EmployementType FROM ((EmployeeNoWorkDates INNER JOIN Employees ON EmployeeNoWorkDates.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where " + FilterExpression;
            SmartOfficePayroll_FillDataTable(strSQL, "", dt, "");
            return dt;
        }

        
        /// <summary>
        /// Keeps at most one replacement department per employee and date: an existing row for that
        /// pair is deleted and the new row inserted, so a repeated call replaces the department
        /// rather than rejecting it.
        /// </summary>
        public void AssignReplacementDepartment(Hashtable objHashtable, string FilterExpression)
        {
            string sqlCommand="";
            #region "-Check For employee Already Exist"

            object AlreadyUse = SmartOfficePayroll_ExecuteScalarInt("SELECT COUNT(*) FROM ReplacementDepartment where AttendanceDate = '" + objHashtable["AttendanceDate"].ToString().Replace("'", "''") + "' and EmployeeId=" + Convert.ToInt32(objHashtable["EmployeeId"]).ToString(), "");
            if (Convert.ToInt16(AlreadyUse) > 0)
            {
                // The delete and the insert are separate statements, so if the insert fails the
                // earlier row has already been removed.
                sqlCommand = "Delete from ReplacementDepartment where AttendanceDate = '" + objHashtable["AttendanceDate"].ToString().Replace("'", "''") + "' and EmployeeId=" + Convert.ToInt32(objHashtable["EmployeeId"]).ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
            }

            #endregion


           
            sqlCommand = "INSERT INTO ReplacementDepartment(AttendanceDate,EmployeeId,DepartmentId) Values ('" + objHashtable["AttendanceDate"].ToString().Replace("'", "''") + "','" + objHashtable["EmployeeId"].ToString().Replace("'", "''") + "','" + objHashtable["DepartmentId"].ToString().Replace("'", "''") + "')";
            SmartOfficePayroll_ExecuteNonQuery(sqlCommand, "");
        }

        /// <summary>
        /// This procedure returns the details of a particular replacement department
        /// </summary>
        public ReplacementDepartment GetReplacementDepartmentDetails(int ReplacementDepartmentId)
        {
            ReplacementDepartment objReplacementDepartmentViewModel = new ReplacementDepartment();
            try
            {
                // All four columns are required; a null in any of them throws during conversion
                // and the empty catch returns the model with only the fields mapped before it.
                string strSQL = "select * from ReplacementDepartment where ReplacementDepartmentId=" + ReplacementDepartmentId.ToString();
                DataTable dt = SmartOfficePayroll_ReturnDataTable(strSQL, "");
                objReplacementDepartmentViewModel.ReplacementDepartmentId = Convert.ToInt32(dt.Rows[0]["ReplacementDepartmentId"]);
                objReplacementDepartmentViewModel.EmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"].ToString());
                objReplacementDepartmentViewModel.AttendanceDate = Convert.ToDateTime(dt.Rows[0]["AttendanceDate"].ToString());
                objReplacementDepartmentViewModel.DepartmentId = Convert.ToInt32(dt.Rows[0]["DepartmentId"].ToString());

                dt.Dispose();
            }
            catch (Exception)
            {
            }

            return objReplacementDepartmentViewModel;
        }
        /// <summary>
        /// This procedure deletes a record of a particular replacement department
        /// </summary>
        public void  DeleteReplacementDepartment(string ReplacementDepartmentId)
        {
            string strSQL = "Delete from ReplacementDepartment where ReplacementDepartmentId=" + Convert.ToInt32(ReplacementDepartmentId).ToString();
            SmartOfficePayroll_ExecuteNonQuery(strSQL, "");
        }
        public DataTable LoadDataGridReplacementDepartment(string FilterExpression)
        {
            DataTable dt = new DataTable();
            // FilterExpression must again be a complete non-empty condition; EmployeeId and
            // DepartmentId are selected with table prefixes because each exists in two of the
            // joined tables.
            string strSQL = "SELECT AttendanceDate,ReplacementDepartmentId,EmployeeCode,EmployeeName,DepartmentSName,Employees.EmployeeId, Departments.DepartmentId FROM (ReplacementDepartment INNER JOIN Employees ON ReplacementDepartment.EmployeeId = Employees.EmployeeId) INNER JOIN Departments ON ReplacementDepartment.DepartmentId = Departments.DepartmentId where " + FilterExpression;
            SmartOfficePayroll_FillDataTable(strSQL, "", dt, "");
            return dt;
        }
    }
}
