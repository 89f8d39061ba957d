/*
 * Inserts, updates, reads and deletes rows of PRoll_PTChallanCompanyDetails. Each row is keyed by
 * PTChallanCompanyId, and rows are looked up in bulk by CompanyId and PTMonth. Every method builds
 * a SQL string, opens the connection inherited from DatabaseGlobal, runs the string through a
 * SmartOfficePayroll_ helper and closes the connection in a finally block, so no call depends on
 * an earlier one. Dates are written and matched as yyyy-MM-dd text, and PTChallanNo, the only
 * free-text value, passes through EscapeSql. Deletion first asks AssignSalaryHeadsManagement
 * whether the record's month is locked and throws instead of deleting when it is.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// An instance is bound to one tenant and one session user. The connection and the
    /// SmartOfficePayroll_ query helpers come from DatabaseGlobal.
    /// </summary>
    public class CompanyPTChallanDetailsManagement : DatabaseGlobal
    {
        #region Objects

        /// <summary>
        /// Kept so that the lock check in DeleteMonthlyCompanyPTChallanDetails can build an
        /// AssignSalaryHeadsManagement for the same tenant and session user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;




        public CompanyPTChallanDetailsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        #endregion Objects

        /// <summary>
        /// Doubles each single quote, so A'B becomes A''B and stays inside its quoted SQL literal.
        /// Null stays null, and string concatenation turns it into the empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// To Add MonthlyCompanyPTChallanDetails into database.
        /// </summary>

        public void AddMonthlyCompanyPTChallanDetails(MonthlyPF_PT_ESI_ITChallanDetails objMonthlyPF_PT_ESI_ITChallanDetails)
        {
            try
            {

                OpenConnection();
                // The amount and both dates go in as quoted literals, while CompanyId goes in as a
                // bare number.
                string sqlstring = "INSERT INTO PRoll_PTChallanCompanyDetails (PTAmountDeposited, PTDepositedDate, PTChallanNo, PTMonth, CompanyId) values( '" + objMonthlyPF_PT_ESI_ITChallanDetails.PTAmountDeposited.ToString() + "','" + objMonthlyPF_PT_ESI_ITChallanDetails.PTDepositedDate.ToString("yyyy-MM-dd") + "','" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.PTChallanNo) + "','" + objMonthlyPF_PT_ESI_ITChallanDetails.PTMonth.ToString("yyyy-MM-dd") + "'," + objMonthlyPF_PT_ESI_ITChallanDetails.CompanyId.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// To Update MonthlyCompanyPTChallanDetails .
        /// </summary>


        public void UpdateMonthlyCompanyPTChallanDetails(MonthlyPF_PT_ESI_ITChallanDetails objMonthlyPF_PT_ESI_ITChallanDetails)
        {
            try
            {
                OpenConnection();
                // Every column except the key is overwritten from the object, and the WHERE clause
                // picks the single row by PTChallanCompanyId.
                string sqlstring = " UPDATE PRoll_PTChallanCompanyDetails   SET    PTAmountDeposited ='" + objMonthlyPF_PT_ESI_ITChallanDetails.PTAmountDeposited.ToString() +"', PTDepositedDate ='" + objMonthlyPF_PT_ESI_ITChallanDetails.PTDepositedDate.ToString("yyyy-MM-dd") + "', PTChallanNo ='" + EscapeSql(objMonthlyPF_PT_ESI_ITChallanDetails.PTChallanNo) + "', PTMonth ='" + objMonthlyPF_PT_ESI_ITChallanDetails.PTMonth.ToString("yyyy-MM-dd") + "',CompanyId ='" + objMonthlyPF_PT_ESI_ITChallanDetails.CompanyId.ToString() + "'   WHERE  PTChallanCompanyId =" + objMonthlyPF_PT_ESI_ITChallanDetails.PTChallanCompanyId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// To Get MonthlyCompanyPTChallanDetails.
        /// </summary>
        public MonthlyPF_PT_ESI_ITChallanDetails GetMonthlyCompanyPTChallanDetails(int PTChallanCompanyId)
        {
            DataSet objDataSet = new DataSet();
            MonthlyPF_PT_ESI_ITChallanDetails obj = new MonthlyPF_PT_ESI_ITChallanDetails();
            // When no row matches, PTChallanCompanyId stays 0 and the other properties keep their
            // defaults, which lets callers tell a miss from a hit.
            obj.PTChallanCompanyId = 0;



            try
            {
                OpenConnection();
                string sqlstring = " SELECT * FROM   PRoll_PTChallanCompanyDetails    WHERE  PTChallanCompanyId = " + PTChallanCompanyId.ToString();
                SmartOfficePayroll_FillDataset(sqlstring, "", objDataSet, "");
                // Only the first row of the first table is read.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for values above 32767, so both
                    // PTChallanCompanyId and CompanyId must stay in that range for this read to
                    // succeed.
                    obj.PTChallanCompanyId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["PTChallanCompanyId"]);
                    obj.PTAmountDeposited = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["PTAmountDeposited"]);
                    obj.PTDepositedDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PTDepositedDate"]);
                    obj.PTChallanNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["PTChallanNo"]);
                    // The PTMonth column is copied into both PayrollMonth and PTMonth on the
                    // returned object.
                    obj.PayrollMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PTMonth"]);
                    obj.PTMonth = obj.PayrollMonth;
                    obj.CompanyId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["CompanyId"]);
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return obj;
        }

        /// <summary>
        /// To Get Monthly Company PT Challan Details Collection.
        /// </summary>
        /// <returns>CompanyPTChallanDetails collection</returns>
        public List<MonthlyPF_PT_ESI_ITChallanDetails> GetMonthlyCompanPTChallanDetails(int CompanyId, DateTime PTMonth)
        {
            DataSet dsCompanyPTChallanDetailsList = new DataSet();
            List<MonthlyPF_PT_ESI_ITChallanDetails> listCompanyPTChallanDetails = new List<MonthlyPF_PT_ESI_ITChallanDetails>();
            try
            {
                OpenConnection();
                // PTMonth is formatted as yyyy-MM-dd, the same as when writing, so the match does
                // not depend on the thread culture.
                string sqlstring = " SELECT * FROM   PRoll_PTChallanCompanyDetails    WHERE  CompanyId = " + CompanyId.ToString() + " and PTMonth='" + PTMonth.ToString("yyyy-MM-dd") + "'";
                SmartOfficePayroll_FillDataset(sqlstring, "", dsCompanyPTChallanDetailsList, "");
                // CommonFunction.ConvertDataTable turns the rows of the first result table into
                // MonthlyPF_PT_ESI_ITChallanDetails objects.
                listCompanyPTChallanDetails = CommonFunction.ConvertDataTable<MonthlyPF_PT_ESI_ITChallanDetails>(dsCompanyPTChallanDetailsList.Tables[0]);
            }
            finally
            {
                dsCompanyPTChallanDetailsList.Dispose();
                CloseConnection();
            }
            return listCompanyPTChallanDetails;
        }
        /// <summary>
        /// To Get  Monthly Company PT Challan Details Collection.        
        /// </summary>
        /// <returns>CompanyPTChallanDetails collection</returns>
        public DataTable GetMonthlyCompanPTChallanDetailsDataTable(int CompanyId, DateTime PTMonth)
        {
            DataSet dsCompanyPTChallanDetailsList = new DataSet();
            try
            {
                OpenConnection();
                // This is the same filter as GetMonthlyCompanPTChallanDetails, but the first
                // filled table is returned with all of its columns instead of being converted to
                // objects.
                string sqlstring = " SELECT * FROM   PRoll_PTChallanCompanyDetails  WHERE  CompanyId=" + CompanyId.ToString() + "  and PTMonth='" + PTMonth.ToString("yyyy-MM-dd") + "'";
                SmartOfficePayroll_FillDataset(sqlstring, "", dsCompanyPTChallanDetailsList, "");
            }
            finally
            {
                dsCompanyPTChallanDetailsList.Dispose();
                CloseConnection();
            }
            return dsCompanyPTChallanDetailsList.Tables[0];
        }
        /// <summary>
        /// To Delete Monthly Company PT Challan Details.
        /// </summary>
        public void DeleteMonthlyCompanyPTChallanDetails(int PTChallanCompanyId)
        {
            try
            {
                OpenConnection();

                string sqlstring = "select PTMonth from PRoll_PTChallanCompanyDetails WHERE  PTChallanCompanyId =" + PTChallanCompanyId.ToString();
                // The month is read from the record first because the lock check works on a month,
                // not on a record id.
                DateTime LockMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sqlstring, ""));

                AssignSalaryHeadsManagement objPayrollManagement = new AssignSalaryHeadsManagement(_tenantDbContext, objSessionSystemUser);
                // A locked month throws before the DELETE runs, so the row is left in place.
                bool islockMonth = objPayrollManagement.udf_IsAnyMonthIsLocked(LockMonth);
                if (islockMonth)
                    throw new Exception("payroll has been locked for this Month., 18, 0");

                sqlstring = "Delete from PRoll_PTChallanCompanyDetails WHERE  PTChallanCompanyId =" + PTChallanCompanyId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlstring, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
