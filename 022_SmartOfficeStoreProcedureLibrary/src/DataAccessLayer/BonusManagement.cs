/*
 * Reads and writes bonus definitions in PRoll_Bonus by building SQL text from a Bonus object and
 * running it through the helpers inherited from DatabaseGlobal. Each public method calls
 * OpenConnection first and CloseConnection in a finally block, so a statement that throws still
 * reaches the close. Before values are spliced into the statement, text fields pass through
 * EscapeSql and dates become year-month-day strings; numbers and flags go in through ToString.
 * Reads either map the first matching row by hand or pass the whole table to
 * CommonFunction.ConvertDataTable. Deletion is refused while any PRoll_EmployeeBonus row still
 * refers to the bonus.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Each instance is bound to the tenant context and session user given to the constructor; the
    /// tenant also goes to the base class, which runs every query.
    /// </summary>
    public class BonusManagement : DatabaseGlobal
    {
        #region Constructor

        /// <summary>
        /// Holds the same tenant context that the base constructor receives.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built once per instance from the same tenant and session user.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        public BonusManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        #endregion
        #region Public Function
        /// <summary>
        /// Inserts one new row on every call, so calling it twice with the same object stores two
        /// rows. There is no duplicate-name check, and BonusId is not in the column list.
        /// </summary>
        public void AddBonus(Bonus objBonus)
        {
            try
            {
                OpenConnection();
				 #region StoreProcedure Parameter

                // Doubling each quote keeps the value inside its '...' literal, so a name such as
                // Year's End is sent as Year''s End.
                var Str_BonusName = EscapeSql(objBonus.BonusName); 
                // Only the date part is kept, as a four-digit year, two-digit month and two-digit
                // day joined by hyphens; any time of day on the object is dropped.
                var Str_CalculateFromDate = objBonus.CalculateFromDate.ToString("yyyy-MM-dd");
                var Str_CalculateToDate = objBonus.CalculateToDate.ToString("yyyy-MM-dd");
                var Str_PayMonthYear = objBonus.PayMonthYear.ToString("yyyy-MM-dd");
                // The flags are written as the text of bool.ToString, so the column receives
                // 'True' or 'False' inside quotes.
                var Bool_IsConsiderMinWorkEmployee = objBonus.IsConsiderMinWorkEmployee;
                var Float_MinWorkingDay = objBonus.MinWorkingDay;
                var Bool_IsPTApplicableOnBonus = objBonus.IsPTApplicableOnBonus;
                var Bool_IsTaxable = objBonus.IsTaxable;
                var Float_MaxBonus = objBonus.MaxBonus;
                var Str_Description = EscapeSql(objBonus.Description);
                var Str_SalaryHeadIds = EscapeSql(objBonus.SalaryHeadIds);
                var Int32_FormulaId = objBonus.FormulaId;
				
                 #endregion
                #region Master Child

                // Every value, including numbers and flags, sits inside single quotes. A null text
                // field concatenates as an empty string, so the column gets '' rather than NULL.
                var strSql = "INSERT INTO PRoll_Bonus (BonusName, CalculateFromDate, CalculateToDate, PayMonthYear," +
                    "IsConsiderMinWorkEmployee, MinWorkingDay, IsPTApplicableOnBonus, IsTaxable, MaxBonus, Description, SalaryHeadIds,FormulaId) Values(" +
                    "'" + Str_BonusName + "', '" + Str_CalculateFromDate + "', '" + Str_CalculateToDate + "', '" + Str_PayMonthYear + "', " +
                    "'" + Bool_IsConsiderMinWorkEmployee.ToString() + "', '" + Float_MinWorkingDay.ToString() + "', '" + Bool_IsPTApplicableOnBonus.ToString() + "'," +
                    "'" + Bool_IsTaxable.ToString() + "', '" + Float_MaxBonus.ToString() + "', '" + Str_Description + "', '" + Str_SalaryHeadIds + "','" + Int32_FormulaId.ToString() + "')";

                 SmartOfficePayroll_ExecuteNonQuery(strSql,"");
                #endregion
            }
            finally
            {
                // Runs whether or not the insert throws, so the connection opened above is always
                // passed to CloseConnection.
                CloseConnection();
            }
        }
        /// <summary>
        /// Overwrites every editable column of the row with this BonusId, so any property left at
        /// its default on the object replaces the stored value. When no row has that id, the UPDATE
        /// matches nothing.
        /// </summary>
        public void UpdateBonus(Bonus objBonus)
        {
            try
            {
                OpenConnection();
				 #region StoreProcedure Parameter
                
                var Int32_BonusId = objBonus.BonusId; 
                var Str_BonusName = EscapeSql(objBonus.BonusName); 
                var Str_CalculateFromDate = objBonus.CalculateFromDate.ToString("yyyy-MM-dd");
                var Str_CalculateToDate = objBonus.CalculateToDate.ToString("yyyy-MM-dd");
                var Str_PayMonthYear = objBonus.PayMonthYear.ToString("yyyy-MM-dd");
                var Bool_IsConsiderMinWorkEmployee = objBonus.IsConsiderMinWorkEmployee;
                var Float_MinWorkingDay = objBonus.MinWorkingDay;
                var Bool_IsPTApplicableOnBonus = objBonus.IsPTApplicableOnBonus;
                var Bool_IsTaxable = objBonus.IsTaxable;
                var Float_MaxBonus = objBonus.MaxBonus;
                var Str_Description = EscapeSql(objBonus.Description);
                var Str_SalaryHeadIds = EscapeSql(objBonus.SalaryHeadIds);
                var Int32_FormulaId = objBonus.FormulaId;
				
                 #endregion
                #region Master Child

                // BonusId is the only value left unquoted; it is an int that selects the row in
                // the WHERE clause.
                var strSql = "UPDATE PRoll_Bonus SET " +
                   "BonusName = '" + Str_BonusName + "', CalculateFromDate = '" + Str_CalculateFromDate + "'," +
                   "CalculateToDate = '" + Str_CalculateToDate + "', PayMonthYear = '" + Str_PayMonthYear + "', " +
                   "IsConsiderMinWorkEmployee = '" + Bool_IsConsiderMinWorkEmployee.ToString() + "', MinWorkingDay = '" + Float_MinWorkingDay.ToString() + "'," +
                   "IsPTApplicableOnBonus = '" + Bool_IsPTApplicableOnBonus.ToString() + "'," +
                   "IsTaxable = '" + Bool_IsTaxable.ToString() + "', MaxBonus = '" + Float_MaxBonus.ToString() + "'," +
                   "Description = '" + Str_Description + "'," +
                   "FormulaId = '" + Int32_FormulaId.ToString() + "'," +
                   "SalaryHeadIds = '" + Str_SalaryHeadIds + "' WHERE " +
                   " BonusId = " + Int32_BonusId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                #endregion
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// When no row matches, the method returns a Bonus with BonusId 0 and an empty
        /// SalaryHeadIds, so callers can test BonusId to tell a miss from a hit.
        /// </summary>
        public Bonus GetBonusDetails(int BonusId)
        {
            var objDataSet = new DataSet();
            var objDynamic = new Bonus{BonusId = 0, SalaryHeadIds = ""};
            try
            {
                OpenConnection();
				string strSql = "SELECT * FROM  PRoll_Bonus " +
					"WHERE  (BonusId = " + BonusId.ToString() + " OR " + BonusId.ToString() + " IS NULL)";
				SmartOfficePayroll_FillDataset(strSql, "", objDataSet, "");
                // The connection is released as soon as the rows are in the DataSet, so the
                // mapping below reads only the in-memory copy. The finally block calls
                // CloseConnection again.
                CloseConnection();
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is read. The dates, the two flags
                    // IsConsiderMinWorkEmployee and IsPTApplicableOnBonus, and FormulaId are read
                    // without a DBNull check, so Convert throws if any of those columns is null.
                    objDynamic.BonusId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["BonusId"]); 
                    objDynamic.BonusName = Convert.ToString(objDataSet.Tables[0].Rows[0]["BonusName"]);
                    objDynamic.CalculateFromDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["CalculateFromDate"]);
                    objDynamic.CalculateToDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["CalculateToDate"]);
                    objDynamic.PayMonthYear = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayMonthYear"]);
                    objDynamic.IsConsiderMinWorkEmployee = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsConsiderMinWorkEmployee"]);
                    // MinWorkingDay keeps its fractional part as AddBonus writes it, and a null
                    // column becomes 0.
                    objDynamic.MinWorkingDay = objDataSet.Tables[0].Rows[0]["MinWorkingDay"] == DBNull.Value ? 0 : Convert.ToSingle(objDataSet.Tables[0].Rows[0]["MinWorkingDay"]);
                    objDynamic.MaxBonus = objDataSet.Tables[0].Rows[0]["MaxBonus"] == DBNull.Value ? 0 : Convert.ToSingle(objDataSet.Tables[0].Rows[0]["MaxBonus"]);
                    // A null IsTaxable reads as false, just as a null MaxBonus reads as 0.
                    objDynamic.IsTaxable = objDataSet.Tables[0].Rows[0]["IsTaxable"] == DBNull.Value ? false : Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsTaxable"]);
                    objDynamic.IsPTApplicableOnBonus = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsPTApplicableOnBonus"]);
                    // Convert.ToString turns a null column into an empty string.
                    objDynamic.Description = Convert.ToString(objDataSet.Tables[0].Rows[0]["Description"]);
                    objDynamic.SalaryHeadIds = Convert.ToString(objDataSet.Tables[0].Rows[0]["SalaryHeadIds"]);
                    objDynamic.FormulaId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["FormulaId"]);

                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDynamic;
        }
        /// <summary>
        /// Returns every row of PRoll_Bonus without filtering. The empty list created first is
        /// replaced by whatever CommonFunction.ConvertDataTable builds from the filled table.
        /// </summary>
        public List<Bonus> GetBonuss()
        {
            var objDataSet = new DataSet();
            var objDynamicList = new List<Bonus>();
            try
            {
                OpenConnection();
                string strSql = "SELECT * FROM PRoll_Bonus";
                SmartOfficePayroll_FillDataset(strSql, "", objDataSet, "");
                objDynamicList = CommonFunction.ConvertDataTable<Bonus>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDynamicList;
        }
        /// <summary>
        /// Returns all rows and columns of PRoll_Bonus as a raw DataTable, for callers that bind
        /// the table directly instead of using Bonus objects.
        /// </summary>
        public DataTable GetBonussDataTable()
        {
            var objDataSet = new DataSet();
            try
            {
                OpenConnection();
				string strSql = "SELECT * FROM PRoll_Bonus";
				SmartOfficePayroll_FillDataset(strSql, "", objDataSet, "");
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
			return objDataSet.Tables[0];
        }
        /// <summary>
        /// Deletes a bonus only when no employee assignment refers to it. For example, a bonus
        /// assigned to 3 employees gives a count of 3, and the method throws before the DELETE
        /// runs, leaving the bonus in place.
        /// </summary>
        public void DeleteBonus(int BonusId)
        {
            try
            {
                OpenConnection();
                string sql = "Select Count(*) from PRoll_EmployeeBonus where BonusId=" + BonusId.ToString();
                long count = SmartOfficePayroll_ExecuteScalarInt(sql, "");
                if (count > 0)
                {
                    throw new Exception("Bonus cannot be deleted; it is already assigned to Employees. , 18, 0"); ;
                }
                // If no row has this BonusId, the DELETE removes nothing.
                var strSql = "DELETE  FROM  PRoll_Bonus WHERE BonusId = " + BonusId.ToString() + "";
                SmartOfficePayroll_ExecuteNonQuery(strSql,"");  
            }
            finally
            {
                CloseConnection();
            }
        }

        #endregion Public Function

        #region Private Function

        /// <summary>
        /// Leaves null as null, which concatenation later writes as nothing between the quotes; any
        /// other value has each ' replaced by ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Private Function
    }
}
