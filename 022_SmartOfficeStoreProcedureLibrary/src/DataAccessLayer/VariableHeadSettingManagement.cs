/*
 * Stores and reads variable salary-head settings in PRoll_VariableHeadSettings, each linking a
 * salary head and salary structure to a calculation window, a pay month, a maximum amount and an
 * optional minimum-working-days rule. Every public method opens the connection inherited from
 * DatabaseGlobal, builds SQL text by concatenation, runs it through the SmartOfficePayroll
 * helpers, and closes the connection in a finally block, so the connection is released even when a
 * guard throws. Writes are guarded by existence checks. Adding rejects a duplicate head, structure
 * and pay month. Updating is refused once related employee variable pay is marked paid. Deleting
 * is refused once any employee variable pay refers to the setting.
 */
#region Usings

using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;

#endregion

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Relies on the connection and query helpers of DatabaseGlobal, which receives the same tenant
    /// context given to this class.
    /// </summary>
    public class VariableHeadSettingManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Passes the tenant context to the base class and to the AuditLogManagement built here,
        /// and keeps the session user; no other state is held between calls.
        /// </summary>
        public VariableHeadSettingManagement(
            TenantDbContext tenant,
            SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        public void AddVariableHeadSetting(VariableHeadSetting objVariableHeadSetting)
        {
            try
            {
                OpenConnection();
                // The duplicate key is the combination of salary head, salary structure and pay
                // month. The calculation window, amount and working-days values are not part of
                // it, so two settings that differ only in those still collide.
                var qry = "select 1 from PRoll_VariableHeadSettings where SalaryHeadId='" + objVariableHeadSetting.SalaryHeadId.ToString() + "' and SalaryStructureId='" + objVariableHeadSetting.SalaryStructureId.ToString() + "' and PayMonth='" + ToSqlDateText(objVariableHeadSetting.PayMonth) + "'";
                var id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                // The query selects the constant 1 for a matching row, so any positive result
                // counts as a duplicate and the insert below is never reached.
                if (id > 0)
                {
                    throw new Exception("The variable component details have already been entered for the mentioned Salary Structure and Pay Month., 18, 0");
                }

                // Every value, numbers and the boolean included, is written as quoted text, and a
                // bool becomes "True" or "False". VariableHeadId is not supplied, so its value is
                // left to the database.
                var sqlEmp = "INSERT INTO PRoll_VariableHeadSettings" + 
                             " (SalaryHeadId, SalaryStructureId, CalculateFromMonth, CalculateToMonth, PayMonth, MaxAmount,"+
                             " IsConsiderMinWorkingDaysEmployee, MinWorkingDays)"+
                             " Values ('" + objVariableHeadSetting.SalaryHeadId.ToString() + 
                             "', '" + objVariableHeadSetting.SalaryStructureId.ToString() + 
                             "', '" + ToSqlDateText(objVariableHeadSetting.CalculateFromMonth) +
                             "', '" + ToSqlDateText(objVariableHeadSetting.CalculateToMonth) +
                             "', '" + ToSqlDateText(objVariableHeadSetting.PayMonth) +
                             "', '" + objVariableHeadSetting.MaxAmount.ToString() +
                             "', '" + objVariableHeadSetting.IsConsiderMinWorkingDaysEmployee.ToString() +
                             "', '" + objVariableHeadSetting.MinWorkingDays.ToString() + "')";

                SmartOfficePayroll_ExecuteNonQuery(sqlEmp, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdateVariableHeadSetting(VariableHeadSetting objVariableHeadSetting)
        {
            try
            {
                OpenConnection();
                // Only employee variable pay rows already marked IsPaid block an update, so unpaid
                // allotments still allow edits. DeleteVariableHeadSetting, by contrast, refuses on
                // any referencing row.
                var qry = "select 1 from PRoll_EmployeeVariablePay where VariableHeadId='" + objVariableHeadSetting.VariableHeadId.ToString() + "' and IsPaid='true'";
                var id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                if (id > 0)
                {
                    throw new Exception("This Variable Pay has already been paid to employees. You cannot delete., 18, 0");
                }

                // Every column except the key is overwritten from the object, so the caller must
                // pass a fully populated setting, not just the fields being changed.
                var sqlEmp = "UPDATE PRoll_VariableHeadSettings" +
                               " SET    SalaryHeadId = '" + objVariableHeadSetting.SalaryHeadId.ToString() +
                               "', SalaryStructureId = '" + objVariableHeadSetting.SalaryStructureId.ToString() +
                               "', CalculateFromMonth = '" + ToSqlDateText(objVariableHeadSetting.CalculateFromMonth) +
                               "', CalculateToMonth = '" + ToSqlDateText(objVariableHeadSetting.CalculateToMonth) +
                               "', PayMonth = '" + ToSqlDateText(objVariableHeadSetting.PayMonth) +
                               "', MaxAmount = '" + objVariableHeadSetting.MaxAmount.ToString() +
                               "', IsConsiderMinWorkingDaysEmployee = '" + objVariableHeadSetting.IsConsiderMinWorkingDaysEmployee.ToString() +
                               "', MinWorkingDays = '" + objVariableHeadSetting.MinWorkingDays.ToString() +
                               "' WHERE  VariableHeadId = '" + objVariableHeadSetting.VariableHeadId.ToString() + "'";

                SmartOfficePayroll_ExecuteNonQuery(sqlEmp, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public VariableHeadSetting GetVariableHeadSettingDetails(int VariableHeadId)
        {
            DataSet dataSet = new DataSet();
            // This default is returned when no row matches: VariableHeadId is 0 and all three
            // dates hold the current time, so callers can test VariableHeadId == 0 to detect a
            // missing record.
            VariableHeadSetting objVariableHeadSetting = new VariableHeadSetting() { VariableHeadId = 0, CalculateFromMonth = DateTime.Now, CalculateToMonth = DateTime.Now, PayMonth = DateTime.Now };

            try
            {
                OpenConnection();
                var sqlEmp = "SELECT * " +

                            " FROM   PRoll_VariableHeadSettings"+

                            " WHERE VariableHeadId = '"+ VariableHeadId.ToString() + "'";

                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");
                // The connection is released as soon as the DataSet is filled, because the mapping
                // below reads only in-memory rows.
                CloseConnection();
                // Only the first row is read, since the query filters on the single
                // VariableHeadId.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    objVariableHeadSetting.VariableHeadId = Convert.ToInt16(dataSet.Tables[0].Rows[0]["VariableHeadId"]);
                    objVariableHeadSetting.SalaryHeadId = Convert.ToInt16(dataSet.Tables[0].Rows[0]["SalaryHeadId"]);
                    objVariableHeadSetting.SalaryStructureId = Convert.ToInt16(dataSet.Tables[0].Rows[0]["SalaryStructureId"]);
                    objVariableHeadSetting.CalculateFromMonth = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["CalculateFromMonth"]);
                    objVariableHeadSetting.CalculateToMonth = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["CalculateToMonth"]);
                    objVariableHeadSetting.PayMonth = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["PayMonth"]);
                    objVariableHeadSetting.IsConsiderMinWorkingDaysEmployee = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsConsiderMinWorkingDaysEmployee"]);
                    objVariableHeadSetting.MaxAmount = Convert.ToDecimal(dataSet.Tables[0].Rows[0]["MaxAmount"]);                    
                    // A database NULL in any of these mapped columns makes its Convert call throw
                    // instead of producing a default.
                    objVariableHeadSetting.MinWorkingDays = Convert.ToInt16(dataSet.Tables[0].Rows[0]["MinWorkingDays"]);
                }
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return objVariableHeadSetting;
        }

        public List<VariableHeadSetting> GetVariableHeadSettings()
        {
            DataSet dataSet = new DataSet();
            List<VariableHeadSetting> lstVariableHeadSetting = new List<VariableHeadSetting>();

            try
            {
                OpenConnection();

                // The inner joins list a setting only when both its salary head and its salary
                // structure rows exist. SalaryHeadName and SalaryStructureName are added alongside
                // the setting's own columns.
                var sqlEmp = " SELECT  VariableHeadId, PRoll_VariableHeadSettings.SalaryHeadId," +
                             " PRoll_VariableHeadSettings.SalaryStructureId,CalculateFromMonth, CalculateToMonth, PayMonth, MaxAmount," +
                             " IsConsiderMinWorkingDaysEmployee, MinWorkingDays, SalaryHeadName, SalaryStructureName" +

                             "  FROM            PRoll_VariableHeadSettings INNER JOIN PRoll_SalaryHeads ON" +
                             " PRoll_VariableHeadSettings.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN" +
                             " PRoll_SalaryStructure ON PRoll_VariableHeadSettings.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId ";

                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");

                // The first table of the filled DataSet is handed to
                // CommonFunction.ConvertDataTable to build the typed list returned to the caller.
                lstVariableHeadSetting = CommonFunction.ConvertDataTable<VariableHeadSetting>(dataSet.Tables[0]);
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return lstVariableHeadSetting;
        }

        public DataTable GetVariableHeadSettingsDataTable()
        {
            DataSet dataSet = new DataSet();
            List<VariableHeadSetting> lstVariableHeadSetting = new List<VariableHeadSetting>();

            try
            {
                OpenConnection();

                // Same joined query as GetVariableHeadSettings, returned as the raw first table
                // for callers that work with a DataTable instead of typed objects.
                var sqlEmp = " SELECT  VariableHeadId, PRoll_VariableHeadSettings.SalaryHeadId," +
                             " PRoll_VariableHeadSettings.SalaryStructureId,CalculateFromMonth, CalculateToMonth, PayMonth, MaxAmount," +
                             " IsConsiderMinWorkingDaysEmployee, MinWorkingDays, SalaryHeadName, SalaryStructureName" +

                             "  FROM            PRoll_VariableHeadSettings INNER JOIN PRoll_SalaryHeads ON" +
                             " PRoll_VariableHeadSettings.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN" +
                             " PRoll_SalaryStructure ON PRoll_VariableHeadSettings.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId ";

                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            // The table is taken from the DataSet after the finally block has run, so it is read
            // from the filled in-memory data rather than through the connection.
            return dataSet.Tables[0];
        }

        public void DeleteVariableHeadSetting(int VariableHeadId)
        {
            try
            {
                OpenConnection();

                // Any employee variable pay row that references this head, paid or not, blocks the
                // delete.
                var qry = "select 1 from PRoll_EmployeeVariablePay where VariableHeadId='" + VariableHeadId.ToString() + "'";
                var id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                if (id > 0)
                {
                    throw new Exception("This Variable Pay has already allotted to employees. You cannot delete., 18, 0");
                }

                // Reached only after the guard passes; the finally block closes the connection
                // whether or not the delete runs.
                var sqlEmp = " DELETE FROM   PRoll_VariableHeadSettings" +
                             "  WHERE  VariableHeadId ='"+ VariableHeadId.ToString() + "'";

                SmartOfficePayroll_ExecuteNonQuery(sqlEmp, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Formats with the invariant culture so the text does not depend on the thread's culture.
        /// The pattern is year-month-day, a literal T, then 24-hour time with three millisecond
        /// digits, so a value at midnight ends in T00:00:00.000. A null value formats as an empty
        /// string, so the SQL then receives ''.
        /// </summary>
        private static string ToSqlDateText(DateTime? value)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-ddTHH:mm:ss.fff}", value);
        }

    }
}
