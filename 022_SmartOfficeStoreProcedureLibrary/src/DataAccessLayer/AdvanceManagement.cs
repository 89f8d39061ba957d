/*
 * Manages advance types in PRoll_Advance (add, update, read, list and delete), plus a monthly
 * total of recovered advance amounts and an interest-mode lookup on employee advances. Add and
 * Update validate in two stages. First IsValidateName checks the advance code against other
 * payroll item tables and returns a message; then COUNT queries on PRoll_Advance itself throw if
 * the name or code is already taken. Methods that open the connection close it in a finally block.
 * GetInretestCalculationModesByEmployeeAdvanceId and IsValidateName open none themselves.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class AdvanceManagement : DatabaseGlobal
    {
        
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The tenant context is passed to the DatabaseGlobal base, and the audit logger is built
        /// for the same tenant and session user.
        /// </summary>
        public AdvanceManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }


        /// <summary>
        /// Returns a message string for cross-table conflicts but throws for duplicates inside
        /// PRoll_Advance, so callers must handle both. Returns "" after a successful insert.
        /// </summary>
        public string AddAdvance(Advance objAdvance)
        {
            try
            {
                OpenConnection();
                // Only AdvanceCode is checked against the other tables; AdvanceName is checked
                // only against PRoll_Advance below.
                string strValidationMsg = IsValidateName(objAdvance.AdvanceCode);
                if (!string.IsNullOrWhiteSpace(strValidationMsg)) return strValidationMsg;
                object objcount = SmartOfficePayroll_ExecuteScalar("SELECT COUNT(*) FROM PRoll_Advance" + " where AdvanceName = '" + EscapeSql(objAdvance.AdvanceName) + "'", "");
                // The DBNull test guards Convert.ToInt16, and a positive count aborts before the
                // INSERT.
                if ((objcount != DBNull.Value))
                {
                    if ((Convert.ToInt16(objcount) > 0))
                        throw new Exception("AdvanceName is already exists., 18, 0");
                }
                object codecount = SmartOfficePayroll_ExecuteScalar("SELECT COUNT(*) FROM PRoll_Advance" + " where AdvanceCode = '" + EscapeSql(objAdvance.AdvanceCode) + "'", "");
                if ((codecount != DBNull.Value))
                {
                    if ((Convert.ToInt16(codecount) > 0))
                        throw new Exception("AdvanceCode is already exists., 18, 0");
                }
                // JVID is written unquoted as a number; the three text columns are escaped.
                string strCmdText = "INSERT INTO PRoll_Advance (AdvanceName, AdvanceCode, Description,JVID) SELECT '" + EscapeSql(objAdvance.AdvanceName) + "', '" + EscapeSql(objAdvance.AdvanceCode) + "', '" + EscapeSql(objAdvance.Description) + "' , " + objAdvance.JVID.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }
        /// <summary>
        /// Follows the same sequence as the additional-earning version, except that the third
        /// lookup is PRoll_AdditionalEarning. Conflicts within PRoll_Advance are counted instead by
        /// AddAdvance and UpdateAdvance. The length rule accepts up to 25 characters, and a null
        /// name throws at Name.Length after the lookups.
        /// </summary>
        public string IsValidateName(string Name)
        {
            string strCmdText = "Select count(*) from PRoll_SalaryHeads where SalaryHeadName='" + EscapeSql(Name) + "'";
            int intCount = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
            if (intCount > 0)
                return "Duplicate Name. Exists in SalaryHeads.";
            else
            {
                strCmdText = "Select count(*) from PRoll_AdditionalDeductions where AdditionalDeductionName='" + EscapeSql(Name) + "'";
                intCount = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                if (intCount > 0)
                    return "Duplicate Name. Exists in AdditionalDeductions.";
                else
                {
                    strCmdText = "Select count(*) from PRoll_AdditionalEarning where AdditionalEarningName='" + EscapeSql(Name) + "'";
                    intCount = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                    if (intCount > 0)
                        return "Duplicate Name. Exists in AdditionalEarning.";
                    else
                    {
                        strCmdText = "Select count(*) from PRoll_ExpenseSubCategory where ExpenseSubCategory='" + EscapeSql(Name) + "'";
                        intCount = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                        if (intCount > 0)
                            return "Duplicate Name. Exists in ExpenseSubCategory.";
                        else if (Name.Length > 25)
                            return "Name should be less than 25 characters.";
                        else
                            return "";
                    }
                }
            }
        }



        /// <summary>
        /// Adds up AmountToRecover for the month, counting only rows flagged IsRecovered=1. The
        /// month is matched as a quoted, escaped string against RecoverMontYear.
        /// </summary>
        public decimal GetTotalAdvanceRecoveredByMonth(string RecoverMontYear)
        {
            try
            {
                OpenConnection();
                string strCmdText = "select sum(AmountToRecover) from PRoll_EmployeeAdvancePaymentDetails where " + " RecoverMontYear = '" + EscapeSql(RecoverMontYear) + "' and IsRecovered=1";
                return SmartOfficePayroll_ExecuteScalarDecimal(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Mirrors AddAdvance, except that each duplicate count leaves out the row being updated.
        /// </summary>
        public string UpdateAdvance(Advance objAdvance)
        {
            try
            {
                OpenConnection();
                string strValidationMsg = IsValidateName(objAdvance.AdvanceCode);
                if (!string.IsNullOrWhiteSpace(strValidationMsg)) return strValidationMsg;
                // AdvanceId<> keeps the record's own row out of the count. Updating advance 7
                // while keeping its name finds 0 other rows and proceeds, while a name already
                // held by advance 9 gives 1 and throws.
                object objcount = SmartOfficePayroll_ExecuteScalar("SELECT COUNT(*) from PRoll_Advance" + " where AdvanceName='" + EscapeSql(objAdvance.AdvanceName) + "' and AdvanceId<>" + objAdvance.AdvanceId.ToString(), "");
                if ((objcount != DBNull.Value))
                {
                    if ((Convert.ToInt16(objcount) > 0))
                        throw new Exception("AdvanceName is already exists., 18, 0");
                }
                object codecount = SmartOfficePayroll_ExecuteScalar("SELECT COUNT(*) FROM PRoll_Advance" + " where AdvanceCode = '" + EscapeSql(objAdvance.AdvanceCode) + "' and AdvanceId<>" + objAdvance.AdvanceId.ToString(), "");
                if ((codecount != DBNull.Value))
                {
                    if ((Convert.ToInt16(codecount) > 0))
                        throw new Exception("AdvanceCode is already exists., 18, 0");
                }
                string strCmdText = "UPDATE PRoll_Advance SET" + " AdvanceName ='" + EscapeSql(objAdvance.AdvanceName) + "', AdvanceCode ='" + EscapeSql(objAdvance.AdvanceCode) + "', Description = '" + EscapeSql(objAdvance.Description) + "' , JVID = " + objAdvance.JVID.ToString() + "   WHERE " + " AdvanceId = " + objAdvance.AdvanceId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }

        /// <summary>
        /// Reads the stored interest mode for one employee advance. It opens no connection itself,
        /// and the id is formatted into the SQL as an integer.
        /// </summary>
        public string GetInretestCalculationModesByEmployeeAdvanceId(int EmployeeAdvanceId)
        {
            string strCmdText = string.Format("select InretestCalculationModes from PRoll_EmployeeAdvance where EmployeeAdvanceId={0}", EmployeeAdvanceId);
            return SmartOfficePayroll_ExecuteScalarString(strCmdText, "");
        }

        /// <summary>
        /// Returns an Advance with AdvanceId 0 when no row matches, and otherwise the first row's
        /// fields with a null JVID read as 0. Convert.ToInt16 throws OverflowException for ids or
        /// JVIDs above 32767.
        /// </summary>
        public Advance GetAdvanceDetails(int AdvanceId)
        {
            DataTable tbl = new DataTable();
            Advance objAdvance = new Advance { AdvanceId = 0 };
            try
            {
                OpenConnection();
                string strCmdText = "SELECT AdvanceId, AdvanceName, AdvanceCode, Description , JVID FROM   PRoll_Advance WHERE  (AdvanceId = " + AdvanceId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(strCmdText, "", tbl, "");
                if (tbl.Rows.Count > 0)
                {
                    objAdvance.AdvanceId = Convert.ToInt16(tbl.Rows[0]["AdvanceId"]);
                    objAdvance.AdvanceName = Convert.ToString(tbl.Rows[0]["AdvanceName"]);
                    objAdvance.AdvanceCode = Convert.ToString(tbl.Rows[0]["AdvanceCode"]);
                    objAdvance.Description = Convert.ToString(tbl.Rows[0]["Description"]);
                    objAdvance.JVID = tbl.Rows[0]["JVID"] != DBNull.Value ? Convert.ToInt16(tbl.Rows[0]["JVID"]) : 0;
                }
            }
            finally
            {
                tbl.Dispose();
                CloseConnection();
            }
            return objAdvance;
        }
        /// <summary>
        /// strCmdText first holds the query and is then overwritten with the result, so the
        /// returned string is the advance name, not SQL.
        /// </summary>
        public string GetAdvanceNameByIdDetails(int AdvanceId)
        {
            string strCmdText = "";
            try
            {
                OpenConnection();
                strCmdText = "SELECT AdvanceName FROM   PRoll_Advance WHERE " + " AdvanceId = " + AdvanceId.ToString();
                strCmdText = SmartOfficePayroll_ExecuteScalarString(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
            return strCmdText;
        }


        /// <summary>
        /// Selects an explicit column list, so the mapped Advance objects carry only these five
        /// fields.
        /// </summary>
        public List<Advance> GetAdvances()
        {
            DataTable tbl = new DataTable();
            List<Advance> objAdvance = new List<Advance>();
            try
            {
                OpenConnection();
                string strCmdText = "SELECT AdvanceId, AdvanceName, AdvanceCode, Description , JVID FROM  PRoll_Advance";
                SmartOfficePayroll_FillDataTable(strCmdText, "", tbl, "");
                objAdvance = CommonFunction.ConvertDataTable<Advance>(tbl);
            }
            finally
            {
                CloseConnection();
            }
            return objAdvance;
        }
        /// <summary>
        /// Unlike GetAdvances, selects every column and returns the table unmapped.
        /// </summary>
        public DataTable GetAdvancesDataTable()
        {
            DataTable tbl = new DataTable();
            List<Advance> objAdvance = new List<Advance>();
            try
            {
                OpenConnection();
                string strCmdText = "SELECT * FROM  PRoll_Advance";
                SmartOfficePayroll_FillDataTable(strCmdText, "", tbl, "");
            }
            finally
            {
                CloseConnection();
            }
            return tbl;
        }


        /// <summary>
        /// Throws before the DELETE if any PRoll_EmployeeAdvance row still uses this advance, so
        /// this method never removes an assigned advance.
        /// </summary>
        public void DeleteAdvance(int AdvanceId)
        {
            try
            {
                OpenConnection();
                string strCmdText= "Select Count(*) from PRoll_EmployeeAdvance where AdvanceId=" + AdvanceId.ToString();
                int count = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                if (count > 0)
                {
                    throw new Exception("Advance cannot be deleted; it is already assigned to Employees. , 18, 0");
                }
                strCmdText = "DELETE FROM  PRoll_Advance WHERE " + "AdvanceId = " + AdvanceId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Doubles single quotes so text stays inside its quoted literal (A'B becomes A''B). Null
        /// stays null and concatenates as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


    }
}
