/*
 * Stores and reads additional-earning definitions in PRoll_AdditionalEarning by building SQL text
 * and running it through the SmartOfficePayroll_ helpers inherited from DatabaseGlobal. Add and
 * update first call IsValidateName, which rejects a name already used as a salary head, additional
 * deduction, advance code or expense sub-category, or one longer than 25 characters, and hand that
 * message back as the return value instead of throwing. Most public methods wrap their work in
 * OpenConnection and a finally-block CloseConnection. IsValidateName and the two single-value
 * lookups do not, and run on whatever connection state the base class holds.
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
    public class AdditionalEarningManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Passes the tenant context to the DatabaseGlobal base and keeps it together with the
        /// session user; an AuditLogManagement is built from the same tenant and user.
        /// </summary>
        public AdditionalEarningManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }


        /// <summary>
        /// Returns the validation message from IsValidateName when the name is rejected, otherwise
        /// inserts one row and returns an empty string, so an empty result means success. Database
        /// failures still propagate as exceptions, after the finally block has closed the
        /// connection.
        /// </summary>
        public string AddAdditionalEarning(AdditionalEarning objAdditionalEarning)
        {
            try
            {
                // The connection is opened before validation because IsValidateName runs its count
                // queries without opening one itself; the early return on a failed check still
                // passes through the finally block that closes it.
                OpenConnection();
                string strValidationMsg = IsValidateName(objAdditionalEarning.AdditionalEarningName);
                if (!string.IsNullOrWhiteSpace(strValidationMsg)) return strValidationMsg;
                // INSERT ... SELECT with literal values adds a single row; each bool is written as
                // its ToString text ("True" or "False") inside quotes, JVID is written bare as a
                // number, and only the name, description and mode of payment pass through
                // EscapeSql.
                string strCmdText = "INSERT INTO PRoll_AdditionalEarning (AdditionalEarningName, IsVolPFDependOn, IsPFDependOn, PFPercentage, IsESICDependOn, ESICPercentage, IsPTDependOn,IsOneTimeTaxable,IsTaxable, Description,IsPaidInSalary,ModeOfPayment , JVID,IsBonus,IsExgratia)  SELECT '" + EscapeSql(objAdditionalEarning.AdditionalEarningName) + "', '" + objAdditionalEarning.IsVolPFDependOn.ToString() + "','" + objAdditionalEarning.IsPFDependOn.ToString() + "','" + objAdditionalEarning.PFPercentage.ToString() + "','" + objAdditionalEarning.IsESICDependOn.ToString() + "','" + objAdditionalEarning.ESICPercentage.ToString() + "','" + objAdditionalEarning.IsPTDependOn.ToString() + "','" + objAdditionalEarning.IsOneTimeTaxable.ToString() + "','" + objAdditionalEarning.IsTaxable.ToString() + "','" + EscapeSql(objAdditionalEarning.Description) + "','" + objAdditionalEarning.IsPaidInSalary.ToString() + "','" + EscapeSql(objAdditionalEarning.ModeOfPayment) + "'," + objAdditionalEarning.JVID.ToString() + ",'" + objAdditionalEarning.IsBonus.ToString() + "','" + objAdditionalEarning.IsExgratia.ToString() + "'";
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }


        /// <summary>
        /// Checks the name against four other payroll tables in a fixed order and returns the
        /// message for the first one that holds it, so a name present in both salary heads and
        /// advances reports only the salary-head clash. PRoll_AdditionalEarning itself is not
        /// queried. An empty string means the name is accepted.
        /// </summary>
        public string IsValidateName(string Name)
        {
            // A null Name becomes null in EscapeSql and concatenates as nothing, so the queries
            // compare against an empty string; if none of them matches, Name.Length below then
            // throws NullReferenceException.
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
                    strCmdText = "Select count(*) from PRoll_Advance where AdvanceCode='" + EscapeSql(Name) + "'";
                    intCount = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                    if (intCount > 0)
                        return "Duplicate Name. Exists in Advance.";
                    else
                    {
                        strCmdText = "Select count(*) from PRoll_ExpenseSubCategory where ExpenseSubCategory='" + EscapeSql(Name) + "'";
                        intCount = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                        // The length rule is reached only after all four queries find nothing: a
                        // 25-character name returns an empty string, a 26-character name returns
                        // the length message.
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
        /// Validates and writes the same columns as AddAdditionalEarning, keyed by
        /// AdditionalEarningId, and reports a rejected name the same way. The name check does not
        /// exclude the row being edited, but since it looks only at the other four tables, keeping
        /// the current name passes unless that name also exists there.
        /// </summary>
        public string UpdateAdditionalEarning(AdditionalEarning objAdditionalEarning)
        {
            try
            {
                OpenConnection();
                string strValidationMsg = IsValidateName(objAdditionalEarning.AdditionalEarningName);
                if (!string.IsNullOrWhiteSpace(strValidationMsg)) return strValidationMsg;

                // The WHERE clause uses only AdditionalEarningId, so an id with no row updates
                // nothing and the method still returns an empty string.
                string strCmdText = "UPDATE PRoll_AdditionalEarning SET" + "  AdditionalEarningName = '" + EscapeSql(objAdditionalEarning.AdditionalEarningName) + "', IsVolPFDependOn = '" + objAdditionalEarning.IsVolPFDependOn.ToString() + "', IsPFDependOn = '" + objAdditionalEarning.IsPFDependOn.ToString() + "',PFPercentage = '" + objAdditionalEarning.PFPercentage.ToString() + "', IsESICDependOn = '" + objAdditionalEarning.IsESICDependOn.ToString() + "', ESICPercentage = '" + objAdditionalEarning.ESICPercentage.ToString() + "',  IsPTDependOn = '" + objAdditionalEarning.IsPTDependOn.ToString() + "', Description = '" + EscapeSql(objAdditionalEarning.Description) + "',IsOneTimeTaxable='" + objAdditionalEarning.IsOneTimeTaxable.ToString() + "',IsTaxable='" + objAdditionalEarning.IsTaxable.ToString() + "',ModeOfPayment='" + EscapeSql(objAdditionalEarning.ModeOfPayment) + "',IsPaidInSalary='" + objAdditionalEarning.IsPaidInSalary.ToString() + "' , JVID = " + objAdditionalEarning.JVID.ToString() + ",IsBonus='" + objAdditionalEarning.IsBonus.ToString() + "',IsExgratia='" + objAdditionalEarning.IsExgratia.ToString() + "' WHERE " + " AdditionalEarningId = " + objAdditionalEarning.AdditionalEarningId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }






        /// <summary>
        /// Starts from a default object (id 0, paid in salary, mode BankTransfer) that is returned
        /// unchanged when no row matches, so a result with AdditionalEarningId 0 means nothing was
        /// found.
        /// </summary>
        public AdditionalEarning GetAdditionalEarningDetails(int AdditionalEarningId)
        {
            DataSet ds = new DataSet();
            AdditionalEarning objAdditionalEarning = new AdditionalEarning { AdditionalEarningId = 0, IsPaidInSalary = true,ModeOfPayment="BankTransfer" };
            try
            {
                OpenConnection();
                // The OR ... IS NULL term is built from the int argument, so it renders as, for
                // example, "5 IS NULL" and the filter reduces to AdditionalEarningId = 5; only the
                // first returned row is mapped.
                string strCmdText = "SELECT * FROM   PRoll_AdditionalEarning WHERE " + " (AdditionalEarningId = " + AdditionalEarningId.ToString() + " OR " + AdditionalEarningId.ToString() + " IS NULL)  ";
                SmartOfficePayroll_FillDataset(strCmdText, "", ds, "");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Id and JVID go through Convert.ToInt16, so a stored value above 32767 throws
                    // OverflowException here.
                    objAdditionalEarning.AdditionalEarningId = Convert.ToInt16(ds.Tables[0].Rows[0]["AdditionalEarningId"]);
                    objAdditionalEarning.AdditionalEarningName = Convert.ToString(ds.Tables[0].Rows[0]["AdditionalEarningName"]);
                    objAdditionalEarning.IsVolPFDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsVolPFDependOn"]);
                    objAdditionalEarning.IsPFDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPFDependOn"]);
                    objAdditionalEarning.IsESICDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsESICDependOn"]);
                    objAdditionalEarning.IsPTDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPTDependOn"]);
                    // The tax flags map NULL to false; the four dependency flags above and both
                    // percentages below have no DBNull check, and Convert.ToBoolean or
                    // Convert.ToSingle on DBNull throws InvalidCastException.
                    objAdditionalEarning.IsOneTimeTaxable = ds.Tables[0].Rows[0]["IsOneTimeTaxable"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOneTimeTaxable"]);
                    objAdditionalEarning.IsTaxable = ds.Tables[0].Rows[0]["IsTaxable"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsTaxable"]);
                    objAdditionalEarning.PFPercentage = Convert.ToSingle(ds.Tables[0].Rows[0]["PFPercentage"]);
                    objAdditionalEarning.ESICPercentage = Convert.ToSingle(ds.Tables[0].Rows[0]["ESICPercentage"]);
                    objAdditionalEarning.Description = Convert.ToString(ds.Tables[0].Rows[0]["Description"]);
                    objAdditionalEarning.JVID = ds.Tables[0].Rows[0]["JVID"] != DBNull.Value ? Convert.ToInt16(ds.Tables[0].Rows[0]["JVID"]) : 0;
                    // When a row exists, a NULL ModeOfPayment becomes an empty string rather than
                    // the BankTransfer default, whereas a NULL IsPaidInSalary keeps the default of
                    // true.
                    objAdditionalEarning.ModeOfPayment = ds.Tables[0].Rows[0]["ModeOfPayment"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ModeOfPayment"]);
                    objAdditionalEarning.IsPaidInSalary = ds.Tables[0].Rows[0]["IsPaidInSalary"] == DBNull.Value ? true : Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPaidInSalary"]);
                    objAdditionalEarning.IsBonus = ds.Tables[0].Rows[0]["IsBonus"] == DBNull.Value ? false : Convert.ToBoolean(ds.Tables[0].Rows[0]["IsBonus"]);
                    objAdditionalEarning.IsExgratia = ds.Tables[0].Rows[0]["IsExgratia"] == DBNull.Value ? false : Convert.ToBoolean(ds.Tables[0].Rows[0]["IsExgratia"]);
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objAdditionalEarning;
        }

        /// <summary>
        /// Matches on AdditionalEarningName in PRoll_AdditionalEarning, not on salary heads, and
        /// returns 0 when the scalar query yields null because no row matched; it opens no
        /// connection of its own.
        /// </summary>
        public int GetAdditionalEarningIdBySalaryHeadName(string AdditionalEarningName)
        {
            int AdditionalEarningId = 0;
            string strCmdText = "select AdditionalEarningId from PRoll_AdditionalEarning where AdditionalEarningName='" + EscapeSql(AdditionalEarningName) + "'";
            var countObj = SmartOfficePayroll_ExecuteScalar(strCmdText, "");
            if (countObj != null)
                AdditionalEarningId = Convert.ToInt16(countObj);
            return AdditionalEarningId;
        }

        /// <summary>
        /// Runs without opening or closing the connection itself, relying on the state
        /// DatabaseGlobal holds; what comes back for an unknown id depends on
        /// SmartOfficePayroll_ExecuteScalarString.
        /// </summary>
        public string GetAdditionalEarningNameById(int AdditionalEarningId)
        {
            string strCmdText = "select AdditionalEarningName from PRoll_AdditionalEarning where AdditionalEarningId=" + AdditionalEarningId.ToString();
            return SmartOfficePayroll_ExecuteScalarString(strCmdText, "");
        }



        /// <summary>
        /// Maps every row through CommonFunction.ConvertDataTable; none of the DBNull defaults
        /// applied in GetAdditionalEarningDetails are applied here.
        /// </summary>
        public List<AdditionalEarning> GetAdditionalEarnings()
        {
            DataSet ds = new DataSet();
            List<AdditionalEarning> objAdditionalEarning = new List<AdditionalEarning>();
            try
            {
                OpenConnection();
                string strCmdText = "SELECT * FROM   PRoll_AdditionalEarning ";
                SmartOfficePayroll_FillDataset(strCmdText, "", ds, "");
                objAdditionalEarning = CommonFunction.ConvertDataTable<AdditionalEarning>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objAdditionalEarning;
        }

        /// <summary>
        /// Returns every PRoll_AdditionalEarning row as the first table of the filled DataSet, with
        /// no conversion to AdditionalEarning objects.
        /// </summary>
        public DataTable GetAdditionalEarningsDataTable()
        {
            DataSet ds = new DataSet();
            List<AdditionalEarning> objAdditionalEarning = new List<AdditionalEarning>();
            try
            {
                OpenConnection();
                string strCmdText = "SELECT * FROM PRoll_AdditionalEarning";
                SmartOfficePayroll_FillDataset(strCmdText, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Restricts the result to earnings that have at least one
        /// PRoll_ActualEmployeeAdditionalEarning row for the given month, found through a distinct
        /// subquery.
        /// </summary>
        public DataTable GetAdditionalEarningsDataTable(string SalaryMonthYear)
        {
            DataSet ds = new DataSet();
            List<AdditionalEarning> objAdditionalEarning = new List<AdditionalEarning>();
            try
            {
                OpenConnection();
                // The month is placed between '#' delimiters rather than quotes and does not pass
                // through EscapeSql, so a '#' inside it is rejected to keep it from ending the
                // literal early. A null month passes this check and produces an empty "##"
                // literal. The thrown exception still runs the finally block.
                if (SalaryMonthYear != null && SalaryMonthYear.IndexOf('#') >= 0)
                    throw new ArgumentException("Invalid salary month.", nameof(SalaryMonthYear));
                string strCmdText = "SELECT * FROM PRoll_AdditionalEarning where AdditionalEarningId in (select distinct AdditionalEarningId from PRoll_ActualEmployeeAdditionalEarning where SalaryMonthYear=#" + SalaryMonthYear + "#)";
                SmartOfficePayroll_FillDataset(strCmdText, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }



        /// <summary>
        /// Refuses to delete an earning that still has rows in PRoll_EmployeeAdditionalEarnings by
        /// throwing a plain Exception whose message text is passed on as written; the definition
        /// row is removed only when that count is 0.
        /// </summary>
        public void DeleteAdditionalEarning(int AdditionalEarningId)
        {
            try
            {
                OpenConnection();

                string strCmdText = "SELECT COUNT(*) FROM PRoll_EmployeeAdditionalEarnings where AdditionalEarningId = " + AdditionalEarningId.ToString();
                int count = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                if (count > 0)
                {
                    throw new Exception("Additional Earning cannot be deleted; it is already assigned to Employees. , 18, 0");
                }


                strCmdText = "DELETE  FROM PRoll_AdditionalEarning WHERE " + " AdditionalEarningId = " + AdditionalEarningId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Sums Amount over the PRoll_ActualEmployeeAdditionalEarning rows for the month, which
        /// here is compared as a quoted, escaped string rather than in the '#' form used by
        /// GetAdditionalEarningsDataTable(string); the return inside try still runs the finally
        /// block that closes the connection.
        /// </summary>
        public decimal GetTotalAdditionalEarningByMonth(string SalaryMonthYear)
        {
            try
            {
                OpenConnection();
                string strCmdText = "select sum(Amount) from PRoll_ActualEmployeeAdditionalEarning where " + " SalaryMonthYear = '" + EscapeSql(SalaryMonthYear) + "'";
                return SmartOfficePayroll_ExecuteScalarDecimal(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Doubles each single quote so text can sit inside a quoted SQL literal, for example it's
        /// becomes it''s; null stays null and later concatenates as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


    }
}
