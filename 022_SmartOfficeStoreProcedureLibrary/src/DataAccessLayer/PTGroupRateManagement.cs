/*
 * Reads and writes rows of the PRoll_PTGroupRate table for the tenant given to the constructor,
 * building each SQL statement as text and running it through the SmartOfficePayroll_ helpers
 * inherited from DatabaseGlobal. Every public method opens the inherited connection first and
 * closes it in a finally block, so a failing query still releases it. Inserts and updates write
 * all rate columns from a PTGroupRate object. Reads either map one row by hand or return the
 * result of a joined query with PRoll_PTGroup. Deletion first asks PRoll_MonthManagement whether
 * payroll is locked from the rate's EffectiveFrom date, and refuses if it is.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PTGroupRateManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so DeletePTGroupRate can create a PRoll_MonthManagement for the same tenant and
        /// user as this instance.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        public PTGroupRateManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so text stays inside its quoted SQL literal, e.g. it's becomes
        /// it''s. A null passes through as null, and string concatenation then turns it into empty
        /// text, so a null Description is stored as ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region

        public void AddPTGroupRate(PTGroupRate objPTGroupRate)
        {
            try
            {
                OpenConnection();

                // All values except the last three are wrapped in quotes. The date is formatted as
                // yyyy-MM-dd so its text does not follow the current culture's date pattern.
                string strSql = @"INSERT INTO PRoll_PTGroupRate (
                                  PTGroupId,
                                  EffectiveFrom,
                                  MiniumSlab,
                                  MaxiumSlab,
                                  PTRate,                              
                                  Description,Gender,LastMonth,LastMonthAmount,LastMonthPTFormulaId,FormulaFromMonth,FormulaToMonth) 
                                    Values ('" + objPTGroupRate.PTGroupId.ToString() +
                                    "', '" + objPTGroupRate.EffectiveFrom.ToString("yyyy-MM-dd") +
                                    "', '" + objPTGroupRate.MiniumSlab.ToString() +
                                     "', '" + objPTGroupRate.MaxiumSlab.ToString() +
                                    "', '" + objPTGroupRate.PTRate.ToString() +
                                    "', '" + EscapeSql(objPTGroupRate.Description) +
                                    "','" + EscapeSql(objPTGroupRate.Gender) + "','" + objPTGroupRate.LastMonth.ToString() + "','" + objPTGroupRate.LastMonthAmount.ToString() + "'," + objPTGroupRate.LastMonthPTFormulaId.ToString() + "," + objPTGroupRate.FormulaFromMonth.ToString() + "," + objPTGroupRate.FormulaToMonth.ToString() + ")";

                // The second argument is passed as an empty string in every call in this class.
                SmartOfficePayroll_ExecuteNonQuery(strSql,"");

            }
            finally
            {
                // Runs whether or not the insert threw, so the connection opened above is always
                // closed.
                CloseConnection();
            }

        }

        public void UpdatePTGroupRate(PTGroupRate objPTGroupRate)
        {
            try
            {
                OpenConnection();
                // Overwrites every stored column of the row whose PTGroupRateId matches. An id
                // with no row changes nothing, and no error is raised here.
                string strSql = @"UPDATE PRoll_PTGroupRate SET
                                  PTGroupId = '" + objPTGroupRate.PTGroupId.ToString() + "', " +
                                  "EffectiveFrom = '" + objPTGroupRate.EffectiveFrom.ToString("yyyy-MM-dd") + "', " +
                                   "MiniumSlab = '" + objPTGroupRate.MiniumSlab.ToString() + "', " +
                                    "MaxiumSlab = '" + objPTGroupRate.MaxiumSlab.ToString() + "', " +
                                    "PTRate = '" + objPTGroupRate.PTRate.ToString() + "', " +
                                   "Description = '" + EscapeSql(objPTGroupRate.Description) + "'," +
                                   "Gender='" + EscapeSql(objPTGroupRate.Gender) + "'," +
                                   "LastMonth='" + objPTGroupRate.LastMonth.ToString() + "'," +
                                   "LastMonthPTFormulaId='" + objPTGroupRate.LastMonthPTFormulaId.ToString() + "'," +
                                   "FormulaFromMonth='" + objPTGroupRate.FormulaFromMonth.ToString() + "'," +
                                   "FormulaToMonth='" + objPTGroupRate.FormulaToMonth.ToString() + "'," +
                                   "LastMonthAmount='" + objPTGroupRate.LastMonthAmount.ToString() + "' " +
                                 "WHERE  PTGroupRateId = " + objPTGroupRate.PTGroupRateId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");

            }
            finally
            {
                CloseConnection();
            }
        }

        public PTGroupRate GetPTGroupRateDetails(int PTGroupRateId)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            // Returned unchanged when no row matches, so callers can detect a missing rate by
            // PTGroupRateId still being 0.
            PTGroupRate objPTGroupRate = new PTGroupRate { PTGroupRateId = 0, EffectiveFrom = DateTime.Now };
            try
            {
                OpenConnection();

                string strSql = @"SELECT *   FROM   PRoll_PTGroupRate  WHERE PTGroupRateId = " +
                                PTGroupRateId.ToString();

                SmartOfficePayroll_FillDataset(strSql,"", objDataSet);

                // Only the first row is read. Any row beyond it is ignored, though the filter is
                // on PTGroupRateId.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objPTGroupRate.PTGroupRateId = PTGroupRateId;
                    // Convert.ToInt16 throws OverflowException if a stored value falls outside
                    // -32768 to 32767.
                    objPTGroupRate.PTGroupId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["PTGroupId"]);
                    objPTGroupRate.EffectiveFrom = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["EffectiveFrom"]);
                    objPTGroupRate.MaxiumSlab = Convert.ToSingle(objDataSet.Tables[0].Rows[0]["MaxiumSlab"]);
                    objPTGroupRate.MiniumSlab = Convert.ToSingle(objDataSet.Tables[0].Rows[0]["MiniumSlab"]);
                    objPTGroupRate.PTRate = Convert.ToSingle(objDataSet.Tables[0].Rows[0]["PTRate"]);
                    objPTGroupRate.Description = Convert.ToString(objDataSet.Tables[0].Rows[0]["Description"]);
                    // A missing Gender defaults to "Male". Missing month, formula and amount
                    // columns below default to 0.
                    objPTGroupRate.Gender = (objDataSet.Tables[0].Rows[0]["Gender"]==DBNull.Value?"Male": Convert.ToString(objDataSet.Tables[0].Rows[0]["Gender"]));
                    objPTGroupRate.LastMonth = (objDataSet.Tables[0].Rows[0]["LastMonth"]!=DBNull.Value?Convert.ToInt16(objDataSet.Tables[0].Rows[0]["LastMonth"]):0);
                    objPTGroupRate.LastMonthAmount = (objDataSet.Tables[0].Rows[0]["LastMonthAmount"]==DBNull.Value?0:Convert.ToSingle(objDataSet.Tables[0].Rows[0]["LastMonthAmount"]));
                    // A DBNull Description becomes an empty string.
                    objPTGroupRate.Description = (objDataSet.Tables[0].Rows[0]["Description"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["Description"]));
                    objPTGroupRate.LastMonthPTFormulaId = (objDataSet.Tables[0].Rows[0]["LastMonthPTFormulaId"] != DBNull.Value ? Convert.ToInt16(objDataSet.Tables[0].Rows[0]["LastMonthPTFormulaId"]) : 0);
                    objPTGroupRate.FormulaFromMonth = (objDataSet.Tables[0].Rows[0]["FormulaFromMonth"] != DBNull.Value ? Convert.ToInt16(objDataSet.Tables[0].Rows[0]["FormulaFromMonth"]) : 0);                                       
                    objPTGroupRate.FormulaToMonth = (objDataSet.Tables[0].Rows[0]["FormulaToMonth"] != DBNull.Value ? Convert.ToInt16(objDataSet.Tables[0].Rows[0]["FormulaToMonth"]) : 0);
                }
            }
            finally
            {
                // The values have already been copied into objPTGroupRate, so disposing the data
                // set here does not affect the returned object.
                objDataSet.Dispose();
                CloseConnection();
            }
            return objPTGroupRate;
        }

        public void DeletePTGroupRate(int PTGroupRateId)
        {
            try
            {
                OpenConnection();
                bool bCheckPayRollIsLocked = false;
                
                // EffectiveFrom is read before deleting so the lock check can use the date of the
                // row that is about to be removed.
                string SlqQuery = "select EffectiveFrom from PRoll_PTGroupRate WHERE  PTGroupRateId = " + PTGroupRateId.ToString();
                
                DateTime dtEffectiveFrom = SmartOfficePayroll_ExecuteScalarDateTime(SlqQuery,"");
                PRoll_MonthManagement objMonth = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The lock check must come before the DELETE. If it reports true, the exception
                // below leaves the row in place.
                bCheckPayRollIsLocked = objMonth.udf_IsAnyMonthIsLocked(dtEffectiveFrom, 0);


                
                if (bCheckPayRollIsLocked == true)
                {
                    throw new Exception("payroll has been locked from EffectiveFrom Month., 18, 0");
                }

                // Reached only when no month is reported locked from the rate's EffectiveFrom
                // date.
                string strSql = @"DELETE  FROM   PRoll_PTGroupRate  WHERE  PTGroupRateId = " + PTGroupRateId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(strSql,"");
            }
            finally
            {
                // Also runs when the lock exception is thrown, so the connection is closed on that
                // path too.
                CloseConnection();
            }

        }
        /// <summary>
        /// Either filter is skipped when it is null, empty or whitespace. Each filter that is added
        /// ends with "and", so the clause is always completed by the fixed condition below.
        /// </summary>
        public List<PTGroupRate> GetPTGroupRates(string PTGroupName, string EffectiveFrom)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            List<PTGroupRate> objPTGroupRateList = new List<PTGroupRate>();
            string strWhereClause = "";
            if (!string.IsNullOrWhiteSpace(PTGroupName))
                strWhereClause += " PTGroupName like '%" + EscapeSql(PTGroupName) + "%' and ";

            if (!string.IsNullOrWhiteSpace(EffectiveFrom))
                strWhereClause += " EffectiveFrom = '" + EscapeSql(EffectiveFrom) + "' and ";

            // Closes any trailing "and" and also makes a valid WHERE clause when no filter was
            // given. For example, name "Zone" with a blank date gives " PTGroupName like '%Zone%'
            // and  PTGroupRateId>0".
            strWhereClause = strWhereClause + " PTGroupRateId>0";

            try
            {
                OpenConnection();
                // The inner join drops rates whose PTGroupId has no PRoll_PTGroup row.
                // LastMonthPTFormulaId, FormulaFromMonth and FormulaToMonth are not selected.
                string strSql = "SELECT PTGroupRateId, ptgrprate.PTGroupId, EffectiveFrom, MiniumSlab, MaxiumSlab,Gender, PTRate, Description,PTGroupName,LastMonth,LastMonthAmount FROM   PRoll_PTGroupRate as ptgrprate inner join  PRoll_PTGroup as ptgrp on ptgrprate.PTGroupId=ptgrp.PTGroupId where " + strWhereClause;

                SmartOfficePayroll_FillDataset(strSql,"", objDataSet);

                // CommonFunction.ConvertDataTable turns the first result table into the returned
                // list of PTGroupRate.
                objPTGroupRateList = CommonFunction.ConvertDataTable<PTGroupRate>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objPTGroupRateList;
        }
        /// <summary>
        /// A PTGroupId above 0 returns only that group's rates. Zero or a negative id returns every
        /// rate that has a matching group.
        /// </summary>
        public DataTable GetPTGroupRatesDataTable(int PTGroupId)
        {
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            List<PTGroupRate> objPTGroupRateList = new List<PTGroupRate>();
            try
            {
                OpenConnection();
                if (PTGroupId > 0)
                {
                    // Like the query in GetPTGroupRates, this joins on PTGroupId and drops rates
                    // with no matching PRoll_PTGroup row.
                    string strSql = " SELECT PTGroupRateId, ptgrprate.PTGroupId, EffectiveFrom, MiniumSlab, MaxiumSlab,Gender, PTRate, Description,PTGroupName FROM   PRoll_PTGroupRate as ptgrprate inner join  PRoll_PTGroup as ptgrp on ptgrprate.PTGroupId=ptgrp.PTGroupId where ptgrprate.PTGroupId=" + PTGroupId.ToString() + "    ";
                    SmartOfficePayroll_FillDataset(strSql,"", objDataSet);
                }
                else
                {
                    string strSql = "SELECT PTGroupRateId, ptgrprate.PTGroupId, EffectiveFrom, MiniumSlab, MaxiumSlab,Gender, PTRate, Description,PTGroupName FROM   PRoll_PTGroupRate as ptgrprate inner join  PRoll_PTGroup as ptgrp on ptgrprate.PTGroupId=ptgrp.PTGroupId";
                    SmartOfficePayroll_FillDataset(strSql,"", objDataSet);
                }

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            // Returns the first table filled by whichever branch ran, not a list of objects.
            return objDataSet.Tables[0];
        }
        #endregion
    }
}
