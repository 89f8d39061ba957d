/*
 * Stores and reads TDS exemption records in PRoll_TDSExemption, and looks up Section 10 exemption
 * limits and display flags, by building SQL text and running it through the payroll query helpers
 * inherited from DatabaseGlobal. Each public method opens the inherited connection, runs its
 * queries, and closes the connection in a finally block, so the methods can be called in any order
 * and none leaves a connection open for the next. The constructor keeps the tenant context and
 * session user so that managers created inside methods, such as EmployeeManagement, work against
 * the same tenant. The PF method combines an employee's salary structure heads, that month's
 * earnings and the PF/ESIC rate row in force on a date.
 */
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using System.ComponentModel.DataAnnotations;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Gets OpenConnection, CloseConnection and the SmartOfficePayroll_ query helpers from
    /// DatabaseGlobal, which receives the same tenant context as this class.
    /// </summary>
    public class TDSExemptionManagement : DatabaseGlobal
    {

        /// <summary>
        /// Kept so that managers built later inside methods, such as EmployeeManagement in the PF
        /// calculation, use the same tenant as this instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Both arguments default to null, and the tenant goes both to the base class and to the
        /// audit log manager.
        /// </summary>
        public TDSExemptionManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example, Rent's becomes Rent''s.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        public void AddTDSExemption(TDSExemption objTDSExemption)
        {
            try
            {
                OpenConnection();
                // MaxExemptionLimit goes in as quoted text formatted with the current culture's
                // decimal rules, so the database converts it back to a number.
                string SQLQry = " INSERT INTO PRoll_TDSExemption (ExemptionName, ExemptionCategory, MaxExemptionLimit) "
                               + "Values ('" + SqlText(objTDSExemption.ExemptionName) + "', "
                                                    + "'" + SqlText(objTDSExemption.ExemptionCategory) + "', "
                                                    + "'" + objTDSExemption.MaxExemptionLimit.ToString() + "')";

                SmartOfficePayroll_ExecuteNonQuery(SQLQry, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the Section 10 limit stored for one TDS reference in the financial year that
        /// contains ValidFrom. ValidFrom is parsed with Convert.ToDateTime under the current
        /// culture, and TDSRefId must parse as Int64, so a non-numeric id throws FormatException
        /// before any query runs; the finally block still closes the connection.
        /// </summary>
        public Int32 GetExemptionLimitByTDSRefIdForSec10Exemption(string TDSRefId,string ValidFrom)
        {
            Int32 LimitAmount = 0;

            try
            {
                OpenConnection();
                int yr = 0;
                DateTime dt1 = Convert.ToDateTime(ValidFrom);
                // January to March count toward the year before. April and later count toward
                // the same year. For example, 2024-03-15 gives 2023, and 2024-04-01 gives 2024.
                if (dt1.Month < 4)
                    yr = dt1.Year - 1;
                else yr = dt1.Year;

                string SQLQry = "select ExemptionLimit from PRoll_Sec10ExemptionLimit where TDSRefId=" + Convert.ToInt64(TDSRefId).ToString() +" and FinancialYear="+yr.ToString();
                LimitAmount = SmartOfficePayroll_ExecuteScalarInt(SQLQry, "");
            }
            finally
            {
                CloseConnection();
            }

            return LimitAmount;
        }
        /// <summary>
        /// Reads the IsDisplayInFormSec10Exemption flag of the PRoll_TDSRef row for this id, which
        /// decides whether the reference shows on the Section 10 exemption form.
        /// </summary>
        public bool IsEnableTDSRefIdForSec10Exemption(string TDSRefId)
        {
            bool IsDisplay = false;

            try
            {
                OpenConnection();
               
                string SQLQry = "select IsDisplayInFormSec10Exemption from PRoll_TDSRef where TDSRefId=" + Convert.ToInt64(TDSRefId).ToString();
                IsDisplay = SmartOfficePayroll_ExecuteScalarBool(SQLQry, "");
            }
            finally
            {
                CloseConnection();
            }

            return IsDisplay;
        }
        public void UpdateTDSExemption(TDSExemption objTDSExemption)
        {
            try
            {
                OpenConnection();
                // Matches the row on TDSExemptionId and overwrites the name, category and limit
                // together, so the caller must pass the whole record, not only the changed fields.
                string SQLQry = "UPDATE PRoll_TDSExemption " 
                                + "SET    ExemptionName = '" + SqlText(objTDSExemption.ExemptionName) + "', "
                                + "ExemptionCategory = '" + SqlText(objTDSExemption.ExemptionCategory) + "', "
                                + "MaxExemptionLimit = '" + objTDSExemption.MaxExemptionLimit.ToString() + "' " 
                                + "WHERE TDSExemptionId = '" + objTDSExemption.TDSExemptionId.ToString() + "'  ";
                                

                SmartOfficePayroll_ExecuteNonQuery(SQLQry, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns a new TDSExemption whose TDSExemptionId stays 0 when no row matches, so callers
        /// test the id rather than null.
        /// </summary>
        public TDSExemption GetTDSExemptionDetails(Int32 TDSExemptionId)
        {
            

            DataSet DS1 = new DataSet();
            TDSExemption objTDSExemption = new TDSExemption();
            objTDSExemption.TDSExemptionId =0;


            try
            {
                OpenConnection();

                string SQLQry = " SELECT TDSExemptionId, ExemptionName, ExemptionCategory, MaxExemptionLimit FROM "
                               +"PRoll_TDSExemption "
                               + " WHERE  TDSExemptionId = '" + TDSExemptionId.ToString() + "' ";
                
                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");
                // The connection closes as soon as the data set is filled, since the rows below
                // are read from memory; the finally block calls CloseConnection again.
                CloseConnection();

                if (DS1.Tables[0].Rows.Count > 0)
                {
                    objTDSExemption.TDSExemptionId = Convert.ToInt16(DS1.Tables[0].Rows[0]["TDSExemptionId"]);
                    objTDSExemption.ExemptionName = Convert.ToString(DS1.Tables[0].Rows[0]["ExemptionName"]);
                    objTDSExemption.ExemptionCategory = Convert.ToString(DS1.Tables[0].Rows[0]["ExemptionCategory"]);
                    objTDSExemption.MaxExemptionLimit = Convert.ToDecimal(DS1.Tables[0].Rows[0]["MaxExemptionLimit"]);
                 }
            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return objTDSExemption;
        }

        /// <summary>
        /// Loads every row of PRoll_TDSExemption and hands the first table to
        /// CommonFunction.ConvertDataTable to build the list.
        /// </summary>
        public List<TDSExemption> GetTDSExemptions()
        {
            DataSet DS1 = new DataSet();
            List<TDSExemption> Exemptions = new List<TDSExemption>();

           
            try
            {
                OpenConnection();

                string SQLQry = " SELECT * FROM  PRoll_TDSExemption ";
                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");
                Exemptions = CommonFunction.ConvertDataTable<TDSExemption>(DS1.Tables[0]);
            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return Exemptions;
        }
        /// <summary>
        /// Runs the same query as GetTDSExemptions but returns the first table instead of a
        /// converted list.
        /// </summary>
        public DataTable GetTDSExemptionsDataTable()
        {
            DataSet DS1 = new DataSet();
            List<TDSExemption> Exemptions = new List<TDSExemption>();


            try
            {
                OpenConnection();

                string SQLQry = " SELECT * FROM  PRoll_TDSExemption ";
                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");
            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return DS1.Tables[0];
        }
        /// <summary>
        /// Groups exemptions by category and keeps the highest limit in each. For example, two rows
        /// in one category with limits 50000 and 150000 give a single row with 150000.
        /// </summary>
        public List<TDSExemptionWithMaxValue> GetTExemtipnCateGrorywithMaxValues()
        {
            DataSet DS1 = new DataSet();
            List<TDSExemptionWithMaxValue> Exemptions = new List<TDSExemptionWithMaxValue>();


            try
            {
                OpenConnection();

                // The alias keeps the aggregated column under the same name as the table column
                // MaxExemptionLimit.
                string SQLQry = "SELECT ExemptionCategory,max(MaxExemptionLimit) as MaxExemptionLimit " 
                               +"FROM   PRoll_TDSExemption " 
                               +"group by ExemptionCategory ";
                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");
                Exemptions = CommonFunction.ConvertDataTable<TDSExemptionWithMaxValue>(DS1.Tables[0]);
            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return Exemptions;
        }

        /// <summary>
        /// Runs the same grouped query as GetTExemtipnCateGrorywithMaxValues and returns its first
        /// table instead of a list.
        /// </summary>
        public DataTable GetTExemtipnCateGrorywithMaxValuesDataTable()
        {
            DataSet DS1 = new DataSet();
            List<TDSExemptionWithMaxValue> Exemptions = new List<TDSExemptionWithMaxValue>();


            try
            {
                OpenConnection();

                string SQLQry = "SELECT ExemptionCategory,max(MaxExemptionLimit) as MaxExemptionLimit " 
                              + " FROM   PRoll_TDSExemption " 
                              + " group by ExemptionCategory ";
                SmartOfficePayroll_FillDataset(SQLQry, "", DS1, "");
            }
            finally
            {
                DS1.Dispose();
                CloseConnection();
            }
            return DS1.Tables[0];
        }
        
        /// <summary>
        /// Removes only the row whose TDSExemptionId matches; an id that matches no row removes
        /// nothing.
        /// </summary>
        public void DeleteTDSExemption(Int32 TDSExemptionId)
                {
            try
            {
                OpenConnection();
                string SQLQry = " DELETE FROM " 
                               + " PRoll_TDSExemption " 
                               +" WHERE  TDSExemptionId = '"+TDSExemptionId.ToString() + "'";
                SmartOfficePayroll_ExecuteNonQuery(SQLQry, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds the employee's PF base for the month starting at EffectiveFrom: each salary head
        /// flagged IsPFDependOn adds its earning amount times its PFPercentage over 100. For
        /// example, a head earning 20000 at 50 percent adds 20000 * 0.5 = 10000. It then finds the
        /// PF/ESIC rate row in force and reads the employee cut-off from it.
        /// </summary>
        public void CalculateEmployeePFTDSExemption(Int32 EmployeeId,DateTime EffectiveFrom)
        {

            try
            {
                OpenConnection();
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(EmployeeId, "");
                // Loads the heads of the employee's salary structure in force on EffectiveFrom's
                // date; the yyyy-MM-dd format keeps the date text the same under any culture.
                DataTable dtHeads = objEmployeeManagement.GetSalaryStructureHeadsDataTable(objEmployee.SalaryStructureId, EffectiveFrom.ToString("yyyy-MM-dd"), true, "");
                // The date goes between # marks and is formatted with the invariant culture so its
                // separators are fixed; SalaryMonthYear must equal it to the second for a row to
                // match.
                string SQLQry = "select * from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails " +
                                "    where EmployeeId=" + EmployeeId.ToString() + " and SalaryMonthYear=#" + EffectiveFrom.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";

                DataTable dtEarnings = new DataTable();
                SmartOfficePayroll_FillDataTable(SQLQry, "", dtEarnings, "");

                Decimal PFAmount = 0;
                DataTable dtPFSalaryHeads = new DataTable();

                DataRow[] drPFHeads = dtHeads.Select("IsPFDependOn='true'");

                // CopyToDataTable throws on an empty row array, so it is called only when at least
                // one head is PF-dependent; otherwise the loop runs over an empty table and
                // PFAmount stays 0.
                if (drPFHeads.Length > 0) dtPFSalaryHeads = drPFHeads.CopyToDataTable();

                foreach (DataRow dr in dtPFSalaryHeads.Rows)
                {
                    // Finds this head's earning row by SalaryHeadId; a head without an earning row
                    // for the month adds nothing.
                    DataRow drSHEarning = dtEarnings.Select("SalaryHeadId=" + dr["SalaryHeadId"]).FirstOrDefault();

                    if (drSHEarning != null)
                        PFAmount += Convert.ToDecimal(drSHEarning["SalaryHeadAmount"]) * (Convert.ToDecimal(dr["PFPercentage"]) / 100);


                }
                // Default rate query: the newest PRoll_PF_ESICRates row whose EffectiveFrom is on
                // or before the given date, with no company filter.
                SQLQry = "select top 1 *  from PRoll_PF_ESICRates where #" + EffectiveFrom.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#>=EffectiveFrom order by EffectiveFrom desc";

                Int32 CompanyId = objEmployeeManagement.GetCompanyIdByEmployeeId(EmployeeId, "");

                string SQLQry2 = "select count(*)  from PRoll_PF_ESICRates where " +
                                "  CompanyId=" + CompanyId.ToString() + "";

                int Rows = SmartOfficePayroll_ExecuteScalarInt(SQLQry2, "");

                // When the employee's company has any rate rows of its own, the query is narrowed
                // to that company; otherwise the unfiltered newest row stands.
                if (Rows > 0)
                    SQLQry = "select top 1 *  from PRoll_PF_ESICRates where #" + EffectiveFrom.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#>=EffectiveFrom and CompanyId=" + CompanyId.ToString() + " order by EffectiveFrom desc";

                DataTable dtPFRates = new DataTable();
                SmartOfficePayroll_FillDataTable(SQLQry, "", dtPFRates, "");
                decimal EmployeeESIAmount = 0, EmployeePFAmount = 0;
                Decimal EmployeeCutOff = 0;
                // At least one rate row must start on or before EffectiveFrom, because with none
                // Rows[0] throws IndexOutOfRangeException; the finally block still closes the
                // connection.
                EmployeeCutOff = Convert.ToDecimal(dtPFRates.Rows[0]["EmployeeCutOff"]);

               

                if (dtPFRates.Select("IsRestrictEmployeeShare='true'").Length > 0)
                {
                }

                // The employee PF amount is capped at the EmployeeCutOff read from the rate row.
                if (EmployeePFAmount > EmployeeCutOff)
                    EmployeePFAmount = EmployeeCutOff;


            }
            finally
            {
                CloseConnection();
            }

        }
    }
}
