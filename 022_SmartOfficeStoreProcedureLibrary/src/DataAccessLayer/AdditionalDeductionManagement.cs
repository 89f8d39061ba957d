/*
 * Maintains the additional-deduction master rows in PRoll_AdditionalDeductions. Each SQL statement
 * is built as text and run through the inherited DatabaseGlobal helpers. Add and update first pass
 * the name to IsValidateName, which rejects a name already used by a salary head, additional
 * earning, advance code or expense sub-category, or one longer than 25 characters; a non-empty
 * return string means nothing was written. Add, update and delete each record an audit entry
 * through the AuditLogManagement built in the constructor. Every public method that opens the
 * connection closes it in a finally block.
 */
#region Usings

using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;

#endregion

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class AdditionalDeductionManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Built from the same tenant and user passed to this class, and used by the add, update
        /// and delete methods.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;

        public AdditionalDeductionManagement(
            TenantDbContext tenant,
            SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so Staff's
        /// Fund becomes Staff''s Fund. A null value stays null, and the concatenation then puts
        /// nothing between the quotes.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the validation message if the name is rejected; otherwise it inserts the row and
        /// returns an empty string. The early return still runs the finally block, so the
        /// connection is closed on both paths.
        /// </summary>
        public string AddAdditionalDeduction(AdditionalDeduction objAdditionalDeduction)
        {
            try
            {
                OpenConnection();

                string strstatus = IsValidateName(objAdditionalDeduction);
                if (!string.IsNullOrWhiteSpace(strstatus)) return strstatus;

                // JVID is written unquoted as a number, while IsFine is written as the bool text
                // True or False inside quotes.
                var sqlEmp = " INSERT INTO PRoll_AdditionalDeductions" +
                             " (AdditionalDeductionName, Description,JVID,IsFine,AdditionalDeductionCode)" +
                             " Values ('" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionName) + "' ," +
                             " '" + EscapeSqlValue(objAdditionalDeduction.Description) + "'," +
                             objAdditionalDeduction.JVID.ToString() + ",'"+
                            objAdditionalDeduction.IsFine.ToString()+ "','"+EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionCode)+"')";

                SmartOfficePayroll_ExecuteNonQuery(sqlEmp, "");

                // A new row has no earlier state, so null goes where UpdateAdditionalDeduction
                // passes the stored row.
                objAuditLogManagement.AddAuditLogEntry(objAdditionalDeduction, null, "", "", "", 0);
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first hit: salary heads, then additional
        /// earnings, advance codes, expense sub-categories, and last the length. A name found in
        /// several tables reports only the first one. Each lookup is an exact whole-name match
        /// counted with count(*).
        /// </summary>
        public string IsValidateName(AdditionalDeduction objAdditionalDeduction)
        {
            var qry = "Select count(*) from PRoll_SalaryHeads where SalaryHeadName='" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionName) + "'";
            var id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
            if (id > 0) return "Duplicate Name. Exists in SalaryHeads.";
            else
            {
                qry = "Select count(*) from PRoll_AdditionalEarning where AdditionalEarningName='" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionName) + "'";
                id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                if (id > 0) return "Duplicate Name. Exists in AdditionalEarning.";
                else
                {
                    qry = "Select count(*) from PRoll_Advance where AdvanceCode='" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionName) + "'";
                    id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                    if (id > 0) return "Duplicate Name. Exists in Advance.";
                    else
                    {
                        qry = "Select count(*) from PRoll_ExpenseSubCategory where ExpenseSubCategory='" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionName) + "'";
                        id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                        if (id > 0) return "Duplicate Name. Exists in ExpenseSubCategory.";
                        else if (objAdditionalDeduction.AdditionalDeductionName.Length > 25) return "Name should be less than 25 characters."; else return "";
                    }
                }
            }
        }

        /// <summary>
        /// Matches on AdditionalDeductionName and returns 0 when no row matches, because the scalar
        /// result is then null.
        /// </summary>
        public int GetAdditionalDeductionIdBySalaryHeadName(string AdditionalDeductionName)
        {
            int id = 0;
            var qry = "select AdditionalDeductionId from PRoll_AdditionalDeductions where AdditionalDeductionName='" + EscapeSqlValue(AdditionalDeductionName) + "'";

            var objAdditionalDeductionId = SmartOfficePayroll_ExecuteScalar(qry, "");
            // Convert.ToInt16 throws OverflowException for an id above 32767.
            if (objAdditionalDeductionId != null) id = Convert.ToInt16(objAdditionalDeductionId);

            return id;
        }

        public string GetAdditionalDeductionNameById(int AdditionalDeductionId)
        {
            var qry = "select AdditionalDeductionName from PRoll_AdditionalDeductions where AdditionalDeductionId=" + AdditionalDeductionId.ToString();
            return SmartOfficePayroll_ExecuteScalarString(qry, "");
        }

        /// <summary>
        /// Uses the same name validation as add. The current row is read before the UPDATE so the
        /// audit call receives both the stored and the new object.
        /// </summary>
        public string UpdateAdditionalDeduction(AdditionalDeduction objAdditionalDeduction)
        {
            try
            {
                OpenConnection();

                string strstatus = IsValidateName(objAdditionalDeduction);
                if (!string.IsNullOrWhiteSpace(strstatus)) return strstatus;

                // This read must happen before the UPDATE runs; afterwards the table holds only
                // the new values.
                AdditionalDeduction OldEarning = GetAdditionalDeductionDetails(objAdditionalDeduction.AdditionalDeductionId);

                var sqlEmp = "UPDATE PRoll_AdditionalDeductions SET" + 
                             "  AdditionalDeductionName = '" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionName) +
                            "',AdditionalDeductionCode='" + EscapeSqlValue(objAdditionalDeduction.AdditionalDeductionCode)+

                             "', Description = '" + EscapeSqlValue(objAdditionalDeduction.Description) +
                              "',JVID=" + objAdditionalDeduction.JVID.ToString() +
                             ",IsFine='" + objAdditionalDeduction.IsFine.ToString() + "' " +
                             " WHERE  AdditionalDeductionId = " + objAdditionalDeduction.AdditionalDeductionId.ToString()+" ";

                SmartOfficePayroll_ExecuteNonQuery(sqlEmp, "");

                objAuditLogManagement.AddAuditLogEntry(objAdditionalDeduction, OldEarning, "", "", "", 0);
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }
        /// <summary>
        /// Sums Amount over the actual employee deduction rows whose SalaryMonthYear text equals
        /// the given value exactly.
        /// </summary>
        public decimal GetTotalAdditionalDeductionByMonth(string SalaryMonthYear)
        {
            try
            {
                OpenConnection();
                var sqlEmp = "select sum(Amount) from PRoll_ActualEmployeeAdditionalDeduction where  SalaryMonthYear = '"+EscapeSqlValue(SalaryMonthYear)+"'";
                return SmartOfficePayroll_ExecuteScalarDecimal(sqlEmp, "");
                            
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns an object with AdditionalDeductionId 0 when no row matches, so callers test the
        /// id to detect a missing record.
        /// </summary>
        public AdditionalDeduction GetAdditionalDeductionDetails(int AdditionalDeductionId)
        {
            DataSet dataSet = new DataSet();
            AdditionalDeduction objAdditionalDeduction = new AdditionalDeduction() { AdditionalDeductionId = 0 };

            try
            {
                OpenConnection();
                var sqlEmp = "SELECT *" +

                            " FROM   PRoll_AdditionalDeductions" +

                            " WHERE  (AdditionalDeductionId = " + AdditionalDeductionId.ToString() + ") ";

                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");
                // Closed as soon as the DataSet is filled, since the mapping below works only on
                // the in-memory data; the finally block closes it again.
                CloseConnection();
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    objAdditionalDeduction.AdditionalDeductionId = Convert.ToInt16(dataSet.Tables[0].Rows[0]["AdditionalDeductionId"]);
                    objAdditionalDeduction.AdditionalDeductionName = Convert.ToString(dataSet.Tables[0].Rows[0]["AdditionalDeductionName"]);
                    objAdditionalDeduction.AdditionalDeductionCode = Convert.ToString(dataSet.Tables[0].Rows[0]["AdditionalDeductionCode"]);
                    objAdditionalDeduction.Description = Convert.ToString(dataSet.Tables[0].Rows[0]["Description"]);
                    // A NULL JVID becomes 0 and a NULL IsFine becomes false. The &&
                    // short-circuits, so Convert.ToBoolean never receives DBNull.
                    objAdditionalDeduction.JVID = dataSet.Tables[0].Rows[0]["JVID"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["JVID"]) : 0;
                    objAdditionalDeduction.IsFine = dataSet.Tables[0].Rows[0]["IsFine"] != DBNull.Value && Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsFine"]);
                }
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return objAdditionalDeduction;
        }

        /// <summary>
        /// Lists only rows with ids above 5, mapped into the list by
        /// CommonFunction.ConvertDataTable.
        /// </summary>
        public List<AdditionalDeduction> GetAdditionalDeductions()
        {
            DataSet dataSet = new DataSet();
            List<AdditionalDeduction> lstAdditionalDeduction = new List<AdditionalDeduction>();

            try
            {
                OpenConnection();

                var sqlEmp = "SELECT * FROM   PRoll_AdditionalDeductions" +
                    " where AdditionalDeductionId >5" +
                     "    ";               

                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");

                lstAdditionalDeduction = CommonFunction.ConvertDataTable<AdditionalDeduction>(dataSet.Tables[0]);
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return lstAdditionalDeduction;
        }

        /// <summary>
        /// Uses the same id filter as GetAdditionalDeductions but returns the raw first table. The
        /// DataSet is disposed in the finally block, and that table is still returned.
        /// </summary>
        public DataTable GetAdditionalDeductionsDataTable()
        {
            DataSet dataSet = new DataSet();

            try
            {
                OpenConnection();

                var sqlEmp = "SELECT * FROM   PRoll_AdditionalDeductions where AdditionalDeductionId>5 ";
                               
                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return dataSet.Tables[0];
        }

        public DataTable GetAdditionalDeductionsDataTable(string PayrollMonth)
        {
            DataSet dataSet = new DataSet();

            try
            {
                OpenConnection();

                // Removes every # from the month and wraps the result in # delimiters, so an input
                // of ab#c becomes #abc# and a null month gives ##. Only deductions with at least
                // one actual employee row for that month are returned.
                var sqlEmp = "SELECT * FROM   PRoll_AdditionalDeductions where AdditionalDeductionId>5 and AdditionalDeductionId in (select distinct AdditionalDeductionId from PRoll_ActualEmployeeAdditionalDeduction where SalaryMonthYear=#"+ PayrollMonth?.Replace("#", "") + "#)";

                SmartOfficePayroll_FillDataset(sqlEmp, "", dataSet, "");
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Throws instead of deleting when any employee assignment row references the id, and the
        /// finally block still closes the connection. Otherwise it deletes the row and logs it
        /// under the key text AdditionalDeductionId- plus the id, so id 12 gives
        /// AdditionalDeductionId-12.
        /// </summary>
        public void DeleteAdditionalDeduction(int AdditionalDeductionId)
        {
            try
            {
                OpenConnection();

                var qry = "SELECT COUNT(*) FROM PRoll_EmployeeAdditionalDeductions where AdditionalDeductionId= " + AdditionalDeductionId.ToString();
                var id = SmartOfficePayroll_ExecuteScalarInt(qry, "");
                if (id > 0)
                {
                    throw new Exception("Additional Deduction cannot be deleted; it is already assigned to Employees., 18, 0");
                }

                var sqlEmp = "DELETE FROM   PRoll_AdditionalDeductions" + "  WHERE  AdditionalDeductionId = " + AdditionalDeductionId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(sqlEmp, "");

                objAuditLogManagement.DeleteLogAuditLogEntry("AdditionalDeduction", "AdditionalDeductionId-"+AdditionalDeductionId.ToString(),"","","",0);
            }
            finally
            {
                CloseConnection();
            }
        }
      
    }
}
