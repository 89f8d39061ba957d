/*
 * Reads and writes per-day employee records and department-wise salary head amounts by building
 * SQL text and running it through the base class's SmartOfficePayroll_* helpers. Each public
 * method opens the connection, runs its statements and closes it in a finally block, so each call
 * stands alone and nothing stays open between calls. Day-wise rows are kept one per employee and
 * attendance date by deleting any existing row before inserting. The department worked on a day
 * can be set manually or taken from the entry device's department, and a manual row blocks the
 * device-derived update. String inputs pass through SqlNumber and SqlDate before they are placed
 * in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class DeptWiseSalaryHeadRateManagement : DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The tenant context goes to the DatabaseGlobal base constructor and is also kept with the
        /// session user. An AuditLogManagement is built from the same pair.
        /// </summary>
        public DeptWiseSalaryHeadRateManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Checks that Value parses as a decimal under NumberStyles.Number in the invariant
        /// culture, then returns the original text unchanged rather than a reformatted number. For
        /// example "12.5" returns "12.5". For "abc", an empty string or null, TryParse fails and an
        /// ArgumentException is thrown before any SQL that uses the value runs.
        /// </summary>
        private static String SqlNumber(String Value)
        {
            Decimal Number;
            if (!Decimal.TryParse(Value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out Number))
                throw new ArgumentException("Invalid numeric value.");
            return Value;
        }

        /// <summary>
        /// Removes every single quote and # character so the text cannot end the '...' or #...#
        /// delimiter it is placed inside, and null becomes an empty string. For example "a'b#c"
        /// becomes "abc". No date format is checked here.
        /// </summary>
        private static String SqlDate(String Value)
        {
            return Value == null ? "" : Value.Replace("'", "").Replace("#", "");
        }

        /// <summary>
        /// Stores the units an employee produced on one attendance date, replacing any earlier
        /// value for that employee and date.
        /// </summary>
        public void AddDayWiseProductionUnit(String EmployeeId, String AttendanceDate, String ProducedUnit, String CompanyId, String DepartmentId)
        {
            try
            {
                OpenConnection();

                // Deleting first keeps one row per employee and date when the method is called
                // again for the same day. EmployeeId and AttendanceDate are validated here, before
                // anything runs.
                String SQL = "Delete from  Proll_DayWiseProductionUnit where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate='" + SqlDate(AttendanceDate) + "'";
                 SmartOfficePayroll_ExecuteNonQuery(SQL,"");
                // ProducedUnit, CompanyId and DepartmentId are validated only while this insert
                // text is built, which happens after the delete has run. An invalid value among
                // them throws with the old row already removed.
                SQL = "Insert into  Proll_DayWiseProductionUnit(EmployeeId,AttendanceDate,ProducedUnit,CompanyId,DepartmentId) values(" + SqlNumber(EmployeeId) + ",'" + SqlDate(AttendanceDate) + "'," + SqlNumber(ProducedUnit) + "," + SqlNumber(CompanyId) + "," + SqlNumber(DepartmentId) + ")";
                 SmartOfficePayroll_ExecuteNonQuery(SQL, "");

            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Returns the first stored production row for the employee and date. When none exists, the
        /// returned object has DayWiseProductionUnitId 0, which callers can test to tell found from
        /// not found. AttendanceDate is not read back from the row.
        /// </summary>
        public SmartOfficeStoreProcedureLibrary.Models.ProductionUnitProduce GetDayWiseProduction(String EmployeeId,
            String AttendanceDate)
        {
            System.Data.DataTable DT = new System.Data.DataTable();
            SmartOfficeStoreProcedureLibrary.Models.ProductionUnitProduce objProductionUnitProduce =
                new SmartOfficeStoreProcedureLibrary.Models.ProductionUnitProduce();
            objProductionUnitProduce.DayWiseProductionUnitId = 0;
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM   Proll_DayWiseProductionUnit WHERE  EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate=#" + SqlDate(AttendanceDate) + "#";
                SmartOfficePayroll_FillDataTable(SQL, "", DT, "");

                if (DT.Rows.Count > 0)
                {
                    objProductionUnitProduce.DayWiseProductionUnitId = Convert.ToInt32(DT.Rows[0]["DayWiseProductionUnitId"]);
                    objProductionUnitProduce.EmployeeId = Convert.ToInt32(DT.Rows[0]["EmployeeId"]);
                    objProductionUnitProduce.ProducedUnit = Convert.ToDecimal(DT.Rows[0]["ProducedUnit"]);
                    objProductionUnitProduce.CompanyId = Convert.ToInt32(DT.Rows[0]["CompanyId"]);
                    objProductionUnitProduce.DepartmentId = Convert.ToInt32(DT.Rows[0]["DepartmentId"]);

                }

            }
            finally
            {
                DT.Dispose();
                CloseConnection();
            }
            return objProductionUnitProduce;
        }

        /// <summary>
        /// Records a manually chosen department for the employee's day with IsOverride=1. It
        /// replaces whatever row was there, whether that row came from a device or from an earlier
        /// override.
        /// </summary>
        public void OverrideDepartmentWorked(String EmployeeId, String AttendanceDate, String DepartmentId)
        {
            try
            {
                OpenConnection();

                String SQL = "Delete from  Proll_EmpDeptWorkedDayWise where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate='" + SqlDate(AttendanceDate) + "'";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                SQL = "Insert into  Proll_EmpDeptWorkedDayWise(EmployeeId,AttendanceDate,DepartmentId,IsOverride) values(" + SqlNumber(EmployeeId) + ",'" + SqlDate(AttendanceDate) + "'," + SqlNumber(DepartmentId) + ",1)";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Sets the day's department from the department of the device used for entry, unless a
        /// manual override already exists. Example: the device maps to department 5. If an
        /// IsOverride=1 row exists for the employee and date, nothing changes. Otherwise the day's
        /// row is replaced with department 5 and IsOverride=0.
        /// </summary>
        public void UpdateDepartmentWorked(String EmployeeId, String AttendanceDate, String InDeviceId)
        {
            try
            {
                OpenConnection();
                int Cnt = 0;
                String SQL = "Select DepartmentId from  Devices where DeviceId=" + SqlNumber(InDeviceId);
              Int32  DepartmentId = SmartOfficePayroll_ExecuteScalarInt(SQL,"");
                // A device department of 0 or less writes nothing and leaves any existing row as
                // it is.
                if (DepartmentId > 0)
                {
                    SQL = "select count(*) from  Proll_EmpDeptWorkedDayWise where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate='" + SqlDate(AttendanceDate) + "' and IsOverride=1";
                     Cnt = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                    // Only a row written by this method (IsOverride=0), or no row at all, gets
                    // replaced here.
                    if (Cnt == 0)
                    {
                        SQL = "Delete from  Proll_EmpDeptWorkedDayWise where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate='" + SqlDate(AttendanceDate) + "'";
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");

                        // DepartmentId is an Int32 read from the database, so it is inserted
                        // without SqlNumber.
                        SQL = "Insert into  Proll_EmpDeptWorkedDayWise(EmployeeId,AttendanceDate,DepartmentId,IsOverride) values(" + SqlNumber(EmployeeId) + ",'" + SqlDate(AttendanceDate) + "'," + DepartmentId.ToString() + ",0)";
                        SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                    }
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the department recorded for the employee and date by OverrideDepartmentWorked or
        /// UpdateDepartmentWorked. The value starts at 0 and becomes whatever
        /// SmartOfficePayroll_ExecuteScalarInt returns for the query.
        /// </summary>
        public Int32 GetDepartmentWorkedDepartmentId(String EmployeeId, String AttendanceDate)
        {
            
            Int32 DepartmentId = 0;
            try
            {
                OpenConnection();

                String SQL = "Select DepartmentId from  Proll_EmpDeptWorkedDayWise where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate='" + SqlDate(AttendanceDate) + "'";
                DepartmentId = SmartOfficePayroll_ExecuteScalarInt(SQL,"");
                

            }
            finally
            {
               
                CloseConnection();
            }
            return DepartmentId;
        }

        /// <summary>
        /// Inserts one department and salary head amount, with each of the three values written
        /// inside quotes. The key column is not supplied, so the database provides its value.
        /// </summary>
        public void AddDeptWiseSalaryHeadRate(SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate objDeptWiseSalaryHeadRate)
        {
            try
            {
                OpenConnection();




                String SQL = "INSERT INTO Proll_DeptWiseSalaryHeadRate (DepartmentId, SalaryHeadId, Amount) "
                + "Values ( '" + objDeptWiseSalaryHeadRate.DepartmentId.ToString() + "', '" + objDeptWiseSalaryHeadRate.SalaryHeadId.ToString()
                + "', '" + objDeptWiseSalaryHeadRate.Amount.ToString() + "')";

                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {

                CloseConnection();
            }
        }
        /// <summary>
        /// Rewrites the department, salary head and amount of the row whose
        /// DeptWiseSalaryHeadRateId matches. An id with no matching row changes nothing.
        /// </summary>
        public void UpdateDeptWiseSalaryHeadRate(SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate objDeptWiseSalaryHeadRate)
        {
            try
            {
                OpenConnection();



                String SQL = "Update  Proll_DeptWiseSalaryHeadRate set DepartmentId=" + objDeptWiseSalaryHeadRate.DepartmentId.ToString()
                + ",SalaryHeadId=" + objDeptWiseSalaryHeadRate.SalaryHeadId.ToString()
                + ",Amount=" + objDeptWiseSalaryHeadRate.Amount.ToString() + " where DeptWiseSalaryHeadRateId=" + objDeptWiseSalaryHeadRate.DeptWiseSalaryHeadRateId.ToString();


                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {

                CloseConnection();
            }
        }
        /// <summary>
        /// Returns the matching row mapped onto a model, or a model with DeptWiseSalaryHeadRateId 0
        /// when no row matches.
        /// </summary>
        public SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate GetDeptWiseSalaryHeadRateByDeptWiseSalaryHeadRateId(Int32 DeptWiseSalaryHeadRateId)
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate objDeptWiseSalaryHeadRate = new SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate();
            objDeptWiseSalaryHeadRate.DeptWiseSalaryHeadRateId = 0;
            try
            {
                OpenConnection();

                String SQL = "SELECT * FROM Proll_DeptWiseSalaryHeadRate  WHERE DeptWiseSalaryHeadRateId = " + DeptWiseSalaryHeadRateId.ToString() + " ";

               SmartOfficePayroll_FillDataset(SQL, "", DS, "");
                CloseConnection();

                if (DS.Tables[0].Rows.Count > 0)
                {

                    objDeptWiseSalaryHeadRate.DeptWiseSalaryHeadRateId = Convert.ToInt32(DS.Tables[0].Rows[0]["DeptWiseSalaryHeadRateId"]);
                    objDeptWiseSalaryHeadRate.DepartmentId = Convert.ToInt32(DS.Tables[0].Rows[0]["DepartmentId"]);
                    objDeptWiseSalaryHeadRate.SalaryHeadId = Convert.ToInt32(DS.Tables[0].Rows[0]["SalaryHeadId"]);
                    objDeptWiseSalaryHeadRate.Amount = Convert.ToDecimal(DS.Tables[0].Rows[0]["Amount"]);


                }

            }
            finally
            {
                DS.Dispose();
                CloseConnection();
            }

            return objDeptWiseSalaryHeadRate;
        }
        /// <summary>
        /// Lists every rate row with its salary head name and department short name. Both joins are
        /// inner, so a rate whose department or salary head has no matching row is left out of the
        /// result.
        /// </summary>
        public List<SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate> GetDeptWiseSalaryHeadRate()
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            List<SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate> objDeptWiseSalaryHeadRate = new List<SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate>();
            try
            {
                OpenConnection();

                String SQL = "SELECT Proll_DeptWiseSalaryHeadRate.DeptWiseSalaryHeadRateId, Proll_DeptWiseSalaryHeadRate.DepartmentId, "
                + "Proll_DeptWiseSalaryHeadRate.SalaryHeadId, Proll_DeptWiseSalaryHeadRate.Amount, "
                + "PRoll_SalaryHeads.SalaryHeadName, Departments.DepartmentSName "
                + "FROM (Proll_DeptWiseSalaryHeadRate INNER JOIN Departments ON "
                + "Proll_DeptWiseSalaryHeadRate.DepartmentId = Departments.DepartmentId) INNER JOIN "
                + "PRoll_SalaryHeads ON Proll_DeptWiseSalaryHeadRate.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId ";



                SmartOfficePayroll_FillDataset(SQL, "", DS, "");

                // ConvertDataTable maps the rows of the first table onto DeptWiseSalaryHeadRate
                // objects.
                objDeptWiseSalaryHeadRate = (eTimeMate_Library.CommonFunction.ConvertDataTable<SmartOfficeStoreProcedureLibrary.Models.DeptWiseSalaryHeadRate>(DS.Tables[0]));

            }
            finally
            {
                DS.Dispose();
                CloseConnection();
            }

            return objDeptWiseSalaryHeadRate;
        }
        /// <summary>
        /// Runs the same query as GetDeptWiseSalaryHeadRate but returns the first table itself
        /// instead of a typed list.
        /// </summary>
        public DataTable GetDeptWiseSalaryHeadRateDataTable()
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            try
            {
                OpenConnection();

                String SQL = "SELECT Proll_DeptWiseSalaryHeadRate.DeptWiseSalaryHeadRateId, Proll_DeptWiseSalaryHeadRate.DepartmentId, "
                + "Proll_DeptWiseSalaryHeadRate.SalaryHeadId, Proll_DeptWiseSalaryHeadRate.Amount, "
                + "PRoll_SalaryHeads.SalaryHeadName, Departments.DepartmentSName "
                + "FROM (Proll_DeptWiseSalaryHeadRate INNER JOIN Departments ON "
                + "Proll_DeptWiseSalaryHeadRate.DepartmentId = Departments.DepartmentId) INNER JOIN "
                + "PRoll_SalaryHeads ON Proll_DeptWiseSalaryHeadRate.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId ";



                SmartOfficePayroll_FillDataset(SQL, "", DS, "");


            }
            finally
            {
                DS.Dispose();
                CloseConnection();
            }

            return DS.Tables[0];
        }
        /// <summary>
        /// Removes the rate row with the given id outright. An unknown id deletes nothing.
        /// </summary>
        public void DeleteDeptWiseSalaryHeadRate(Int32 DeptWiseSalaryHeadRateId)
        {
            try
            {
                OpenConnection();

                String SQL = "DELETE  FROM Proll_DeptWiseSalaryHeadRate  WHERE  DeptWiseSalaryHeadRateId =" + DeptWiseSalaryHeadRateId.ToString() + " ";


                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {

                CloseConnection();
            }
        }
    }
}
