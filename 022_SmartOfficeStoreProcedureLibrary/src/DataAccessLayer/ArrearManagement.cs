/*
 * Stores and reads arrear definitions in PRoll_Arrear by assembling SQL text and running it
 * through the SmartOfficePayroll_ helpers from DatabaseGlobal. Each public method opens the
 * connection and closes it in a finally block, so the connection is closed even when a query or a
 * guard throws. Text values go through EscapeSql, which doubles single quotes. Adding and updating
 * perform no name validation, and deletion is blocked while any PRoll_EmployeeArrear row refers to
 * the arrear.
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
    public class ArrearManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Passes the tenant context to the DatabaseGlobal base and keeps it together with the
        /// session user; an AuditLogManagement is built from the same tenant and user.
        /// </summary>
        public ArrearManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }



        /// <summary>
        /// Inserts one row with no duplicate or length check, so whatever name the caller supplies
        /// is written; SalaryHeadIds is stored as a single escaped string in whatever format the
        /// caller passes.
        /// </summary>
        public void AddArrear(Arrear objArrear)
        {
            try
            {
                OpenConnection();


                // Flags are written as quoted "True" or "False" text and both percentages as their
                // quoted ToString output.
                string strCmdText = "INSERT INTO PRoll_Arrear" + " (ArrearName, IsVolPFDependOn, IsPFDependOn, PFPercentage, IsESICDependOn, ESICPercentage, IsPTDependOn, IsOneTimeTaxable, IsTaxable, Description,SalaryHeadIds)" + " Values" + " (" + " '" + EscapeSql(objArrear.ArrearName) + "', '" + objArrear.IsVolPFDependOn.ToString() + "', '" + objArrear.IsPFDependOn.ToString() + "', '" + objArrear.PFPercentage.ToString() + "', '" + objArrear.IsESICDependOn.ToString() + "', '" + objArrear.ESICPercentage.ToString() + "', '" + objArrear.IsPTDependOn.ToString() + "', '" + objArrear.IsOneTimeTaxable.ToString() + "', '" + objArrear.IsTaxable.ToString() + "', '" + EscapeSql(objArrear.Description) + "','" + EscapeSql(objArrear.SalaryHeadIds) + "')";

                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// strCmdText first holds the query and is then overwritten with the scalar result, which
        /// is what the method returns.
        /// </summary>
        public string GetArrearNameById(int ArrearId)
        {
            string strCmdText = "";
            try
            {
                OpenConnection();
                strCmdText = "Select ArrearName From PRoll_Arrear where ArrearId=" + ArrearId.ToString();
                strCmdText = SmartOfficePayroll_ExecuteScalarString(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
            return strCmdText;
        }
        /// <summary>
        /// Looks the id up by exact ArrearName with quotes doubled by EscapeSql; the return inside
        /// try still runs the finally block that closes the connection.
        /// </summary>
        public int GetArrearIdByArrearName(string ArrearName)
        {
            try
            {
                OpenConnection();
                string strCmdText = "Select ArrearId From PRoll_Arrear where ArrearName='" + EscapeSql(ArrearName) + "'";
                return SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Overwrites every definition column of the row whose ArrearId matches, with no
        /// validation; an unmatched id updates nothing and nothing signals it.
        /// </summary>
        public void UpdateArrear(Arrear objArrear)
        {
            try
            {
                OpenConnection();


                // ESICPercentage is written as a bare number, while PFPercentage and the flags are
                // written inside quotes.
                string strCmdText = "UPDATE " + " PRoll_Arrear " + " SET " + "ArrearName = '" + EscapeSql(objArrear.ArrearName) + "', " + " IsVolPFDependOn = '" + objArrear.IsVolPFDependOn.ToString() + "', " + "IsPFDependOn = '" + objArrear.IsPFDependOn.ToString() + "', " + "PFPercentage = '" + objArrear.PFPercentage.ToString() + "', " + "IsESICDependOn = '" + objArrear.IsESICDependOn.ToString() + "', " + "ESICPercentage = " + objArrear.ESICPercentage.ToString() + ", " + "IsPTDependOn = '" + objArrear.IsPTDependOn.ToString() + "' , " + " IsOneTimeTaxable = '" + objArrear.IsOneTimeTaxable.ToString() + "', " + "IsTaxable = '" + objArrear.IsTaxable.ToString() + "', " + "Description = '" + EscapeSql(objArrear.Description) + "'," + "SalaryHeadIds = '" + EscapeSql(objArrear.SalaryHeadIds) + "'" + " WHERE " + " ArrearId = " + objArrear.ArrearId.ToString() + "  ";

                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Returns a default Arrear with ArrearId 0 and empty SalaryHeadIds when no row matches.
        /// The OR ... IS NULL term renders from an int, for example "7 IS NULL", so only ArrearId
        /// equality selects the row, and only the first row is mapped.
        /// </summary>
        public Arrear GetArrearDetails(int ArrearId)
        {
            DataSet ds = new DataSet();
            Arrear objArrear = new Arrear { ArrearId = 0, SalaryHeadIds = "" };
            try
            {
                OpenConnection();
                string strCmdText = "SELECT * FROM" + " PRoll_Arrear " + " WHERE " + " (ArrearId = " + ArrearId.ToString() + " OR " + ArrearId.ToString() + " IS NULL)  ";
                SmartOfficePayroll_FillDataset(strCmdText, "", ds, "");
                // The connection is closed as soon as the DataSet is filled, because the mapping
                // below reads only the in-memory rows; the finally block calls CloseConnection
                // again.
                CloseConnection();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objArrear.ArrearId = Convert.ToInt16(ds.Tables[0].Rows[0]["ArrearId"]);
                    objArrear.ArrearName = Convert.ToString(ds.Tables[0].Rows[0]["ArrearName"]);
                    objArrear.IsVolPFDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsVolPFDependOn"]);
                    objArrear.IsPFDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPFDependOn"]);
                    objArrear.IsESICDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsESICDependOn"]);
                    objArrear.IsPTDependOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPTDependOn"]);
                    objArrear.IsOneTimeTaxable = ds.Tables[0].Rows[0]["IsOneTimeTaxable"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOneTimeTaxable"]);
                    objArrear.IsTaxable = ds.Tables[0].Rows[0]["IsTaxable"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsTaxable"]);
                    // Both percentages go through Convert.ToInt16, so the properties receive whole
                    // numbers; unlike the two tax flags, these and the four dependency flags have
                    // no DBNull check.
                    objArrear.PFPercentage = Convert.ToInt16(ds.Tables[0].Rows[0]["PFPercentage"]);
                    objArrear.ESICPercentage = Convert.ToInt16(ds.Tables[0].Rows[0]["ESICPercentage"]);
                    objArrear.Description = Convert.ToString(ds.Tables[0].Rows[0]["Description"]);
                    objArrear.SalaryHeadIds = Convert.ToString(ds.Tables[0].Rows[0]["SalaryHeadIds"]);
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objArrear;
        }





        /// <summary>
        /// Maps all PRoll_Arrear rows through CommonFunction.ConvertDataTable, without the DBNull
        /// defaults applied in GetArrearDetails.
        /// </summary>
        public List<Arrear> GetArrears()
        {
            DataSet ds = new DataSet();
            List<Arrear> objArrear = new List<Arrear>();
            try
            {
                OpenConnection();
                string strCmdText = "SELECT * FROM " + "PRoll_Arrear ";
                SmartOfficePayroll_FillDataset(strCmdText, "", ds, "");
                objArrear = CommonFunction.ConvertDataTable<Arrear>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objArrear;
        }


        /// <summary>
        /// Returns every PRoll_Arrear row as the first table of the filled DataSet, with no
        /// conversion to Arrear objects.
        /// </summary>
        public DataTable GetArrearsDataTable()
        {
            DataSet ds = new DataSet();
            List<Arrear> objArrear = new List<Arrear>();
            try
            {
                OpenConnection();
                string strCmdText = "SELECT * FROM " + "PRoll_Arrear ";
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
        /// Blocks deletion with a plain Exception while PRoll_EmployeeArrear still references the
        /// arrear, and passes the message text on as written; only a count of 0 lets the DELETE
        /// run.
        /// </summary>
        public void DeleteArrear(int ArrearId)
        {
            try
            {
                OpenConnection();

                string strCmdText = "Select Count(*) from PRoll_EmployeeArrear where ArrearId="+ArrearId.ToString();
                int count = SmartOfficePayroll_ExecuteScalarInt(strCmdText, "");
                if (count > 0)
                {
                    throw new Exception("Arrear cannot be deleted; it is already assigned to Employees. , 18, 0");
                }

                strCmdText = "DELETE" + " FROM PRoll_Arrear" + " WHERE" + " ArrearId = " + ArrearId.ToString() + "  ";
                SmartOfficePayroll_ExecuteNonQuery(strCmdText, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Doubles single quotes so text can sit inside a quoted SQL literal, for example it's
        /// becomes it''s; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
