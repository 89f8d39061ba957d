/*
 * Maintains daily wage amounts in proll_CompanyDepartmentDailyWage, each row keyed by company,
 * department and salary head and carrying an EffectiveFrom date. AddEditCompanyDepartmentDailyWage
 * inserts or updates a row from a model object. The Get methods read rows back as a model, a list
 * or a DataTable, and the delete method removes one row by id.
 * GetCompanyDepartmentDailyWageDetailsWithEffectiveFromDate finds, for a given month, the latest
 * amount in force for each salary head of a company and department. Every method opens the
 * connection through the DatabaseGlobal base and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class CompanyDepartmentDailyWageDAL : DatabaseGlobal
    {

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Passes the tenant to DatabaseGlobal, whose connection and query helpers every method in
        /// this class uses.
        /// </summary>
        public CompanyDepartmentDailyWageDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// An id above zero updates that row; otherwise a new row is inserted. After an insert the
        /// model's id is not written back, so the caller's object still holds its old id.
        /// </summary>
        public void AddEditCompanyDepartmentDailyWage(CompanyDepartmentDailyWage objCompanyDepartmentDailyWage)
        {
            try
            {
                OpenConnection();

                string SQL = "";
                int CompanyDepartmentDailyWageId = objCompanyDepartmentDailyWage.CompanyDepartmentDailyWageId;
                int CompanyId = objCompanyDepartmentDailyWage.CompanyId;
                int DepartmentId = objCompanyDepartmentDailyWage.DepartmentId;
                int SalaryHeadId = objCompanyDepartmentDailyWage.SalaryHeadId;
                int IsFixWage = objCompanyDepartmentDailyWage.IsFixWage;
                double Amount = objCompanyDepartmentDailyWage.Amount;
                DateTime EffectiveFrom = objCompanyDepartmentDailyWage.EffectiveFrom;

                // Amount is formatted with the invariant culture, so the decimal separator is
                // always a dot: 1250.5 is written as '1250.5' even where the server culture uses a
                // comma. EffectiveFrom is written as yyyy-MM-dd HH:mm:ss so the same text results
                // under any culture. Every value, numbers included, is wrapped in quotes.
                if (CompanyDepartmentDailyWageId > 0)
                    SQL = "UPDATE proll_CompanyDepartmentDailyWage SET " +
                        "CompanyId = '" + CompanyId.ToString() + "', DepartmentId = '" + DepartmentId.ToString() + "', " +
                        "SalaryHeadId = '" + SalaryHeadId.ToString() + "'," +
                        "IsFixWage = '" + IsFixWage.ToString() + "', " +
                        "Amount = '" + Amount.ToString(CultureInfo.InvariantCulture) + "', " +
                        "EffectiveFrom = '" + EffectiveFrom.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "' " +
                    "WHERE CompanyDepartmentDailyWageId=" + CompanyDepartmentDailyWageId.ToString();

                else
                    SQL = "INSERT INTO dbo.proll_CompanyDepartmentDailyWage " +
                        "(CompanyId, DepartmentId, SalaryHeadId, IsFixWage, Amount, EffectiveFrom) " +
                        "Values ( '" + CompanyId.ToString() + "', '" + DepartmentId.ToString() + "', " +
                        "'" + SalaryHeadId.ToString() + "', '" + IsFixWage.ToString() + "', '" + Amount.ToString(CultureInfo.InvariantCulture) + "', " +
                        "'" + EffectiveFrom.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "')";

                SmartOfficePayroll_ExecuteNonQuery(SQL);

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// The inner joins drop any wage row whose company, department or salary head has no
        /// matching row, so the list can be shorter than the table. The joined CompanySName,
        /// DepartmentSName and SalaryHeadName columns come along for
        /// CommonFunction.ConvertDataTable to map onto the model.
        /// </summary>
        public List<CompanyDepartmentDailyWage> GetCompanyDepartmentDailyWage()
        {
           
               DataTable dt = new DataTable();
            List<CompanyDepartmentDailyWage> objCompanyDepartmentDailyWageList = new List<CompanyDepartmentDailyWage>();
            try
            {
                OpenConnection();
                
                string SQL = "SELECT proll_CompanyDepartmentDailyWage.*, Companies.CompanySName, Departments.DepartmentSName, PRoll_SalaryHeads.SalaryHeadName " +
                    "FROM ((proll_CompanyDepartmentDailyWage " +
                    "INNER JOIN Companies ON proll_CompanyDepartmentDailyWage.CompanyId = Companies.CompanyId) " +
                    "INNER JOIN Departments ON proll_CompanyDepartmentDailyWage.DepartmentId = Departments.DepartmentId) " +
                    "INNER JOIN PRoll_SalaryHeads ON proll_CompanyDepartmentDailyWage.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId;";
               
                SmartOfficePayroll_FillDataTable(SQL, "", dt);

                objCompanyDepartmentDailyWageList = CommonFunction.ConvertDataTable<CompanyDepartmentDailyWage>(dt);
            }
            finally
            {
                CloseConnection();
            }
            return objCompanyDepartmentDailyWageList;
        }

        /// <summary>
        /// With no matching row, the object comes back with id 0 and no other field set. With a
        /// match, a NULL IsFixWage or Amount becomes 0 and a NULL EffectiveFrom becomes the fixed
        /// 1900 default. CompanyId, DepartmentId and SalaryHeadId are converted directly, so they
        /// throw on NULL or on values above 32767.
        /// </summary>
        public CompanyDepartmentDailyWage GetCompanyDepartmentDailyWageDetails(int CompanyDepartmentDailyWageId)
        {
            DataTable dtObj = new DataTable();
            CompanyDepartmentDailyWage objCompanyDepartmentDailyWage = new CompanyDepartmentDailyWage { CompanyDepartmentDailyWageId = 0 };
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM Proll_CompanyDepartmentDailyWage " +
                    "WHERE CompanyDepartmentDailyWageId = " + CompanyDepartmentDailyWageId.ToString() + " ";
                SmartOfficePayroll_FillDataTable(SQL, "", dtObj);

                // The connection is released as soon as the table is filled, because mapping needs
                // only the in-memory rows; the finally block calls CloseConnection again on every
                // path, including failures.
                CloseConnection();
                if (dtObj.Rows.Count > 0)
                {
                    objCompanyDepartmentDailyWage.CompanyId = Convert.ToInt16(dtObj.Rows[0]["CompanyId"]);
                    objCompanyDepartmentDailyWage.DepartmentId = Convert.ToInt16(dtObj.Rows[0]["DepartmentId"]);
                    objCompanyDepartmentDailyWage.SalaryHeadId = Convert.ToInt16(dtObj.Rows[0]["SalaryHeadId"]);
                    objCompanyDepartmentDailyWage.IsFixWage = dtObj.Rows[0]["IsFixWage"] == DBNull.Value ? 0 : Convert.ToInt16(dtObj.Rows[0]["IsFixWage"]);
                    objCompanyDepartmentDailyWage.Amount = dtObj.Rows[0]["Amount"] == DBNull.Value ? 0 : Convert.ToDouble(dtObj.Rows[0]["Amount"]);
                    objCompanyDepartmentDailyWage.EffectiveFrom = dtObj.Rows[0]["EffectiveFrom"] == DBNull.Value ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(dtObj.Rows[0]["EffectiveFrom"]);
                }
            }
            finally
            {
                dtObj.Dispose();
                CloseConnection();
            }
            return objCompanyDepartmentDailyWage;
        }
		/// <summary>
		/// Returns every wage row for one company and department, joined with its salary head name,
		/// across all EffectiveFrom dates; when nothing matches, the table is empty.
		/// </summary>
		public DataTable GetCompanyDepartmentDailyWageDetails(int CompanyId,int DepartmentId)
		{
			DataTable dtObj = new DataTable(); 
			try
			{
				OpenConnection();
				string SQL = "SELECT  Proll_CompanyDepartmentDailyWage.*,SalaryHeadName from Proll_CompanyDepartmentDailyWage inner join proll_Salaryheads on Proll_CompanyDepartmentDailyWage.SalaryHeadId=proll_Salaryheads.SalaryHeadId " +
					"WHERE CompanyId = " + CompanyId.ToString() + " and DepartmentId=" + DepartmentId.ToString();
				SmartOfficePayroll_FillDataTable(SQL, "", dtObj);

				CloseConnection();
			}
			finally
			{
				dtObj.Dispose();
				CloseConnection();
			}
			return dtObj;
		}
		/// <summary>
		/// Lists each salary head name that at least one wage row uses, once each because of
		/// distinct.
		/// </summary>
		public DataTable GetCompanyDepartmentDailyWageDetailsSalaryHeadName()
		{
			DataTable dtObj = new DataTable();
			 
			try
			{
				OpenConnection();
				string SQL = "SELECT  distinct SalaryHeadName from Proll_CompanyDepartmentDailyWage inner join proll_Salaryheads on Proll_CompanyDepartmentDailyWage.SalaryHeadId=proll_Salaryheads.SalaryHeadId";
				SmartOfficePayroll_FillDataTable(SQL, "", dtObj);

				CloseConnection();
			 
			}
			finally
			{
				dtObj.Dispose();
				CloseConnection();
			}
			return dtObj;
		}
		/// <summary>
		/// Returns a new three-column table (SalaryHeadId, SalaryHeadName, Amount as decimal) that
		/// holds, for each salary head, the amount from the most recent row whose EffectiveFrom is
		/// on or before SalaryMonthYear.
		/// </summary>
		public DataTable GetCompanyDepartmentDailyWageDetailsWithEffectiveFromDate(int CompanyId, int DepartmentId, string SalaryMonthYear)
		{
			DataTable dtObj = new DataTable();
			DataTable dtObjEmp = new DataTable();

			dtObjEmp.Columns.Add("SalaryHeadId", typeof(int));
			dtObjEmp.Columns.Add("SalaryHeadName", typeof(string));
			dtObjEmp.Columns.Add("Amount", typeof(decimal));
			try
			{
				OpenConnection();
				// '#' characters are stripped first, so a value wrapped in # delimiters parses the
				// same as the bare text. A null argument is turned into an empty string, which
				// does not parse, so the call throws FormatException before any query runs.
				DateTime EffectiveUpTo = DateTime.Parse((SalaryMonthYear ?? "").Replace("#", ""), CultureInfo.InvariantCulture);
				// Rows come back newest first because of the descending EffectiveFrom order, and
				// the loop below depends on that order; the cut-off date is written between #
				// delimiters in MM/dd/yyyy form.
				string SQL = "SELECT  Proll_CompanyDepartmentDailyWage.*,SalaryHeadName from Proll_CompanyDepartmentDailyWage inner join proll_Salaryheads on Proll_CompanyDepartmentDailyWage.SalaryHeadId=proll_Salaryheads.SalaryHeadId " +
					"WHERE CompanyId = " + CompanyId.ToString() + " and DepartmentId=" + DepartmentId.ToString() + " and EffectiveFrom<=#"+ EffectiveUpTo.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# order by EffectiveFrom desc";
				SmartOfficePayroll_FillDataTable(SQL, "", dtObj);

				CloseConnection();
			 
			}
			finally
			{
				dtObj.Dispose();
				CloseConnection();
			}

			foreach (DataRow dr in dtObj.Rows)
			{
				int SalaryHeadId = Convert.ToInt16(dr["SalaryHeadId"]);
				string SalaryHeadName = dr["SalaryHeadName"].ToString();
				decimal Amount = Convert.ToDecimal(dr["Amount"]);

				// Only the first row for each SalaryHeadId is added, which, given the descending
				// order, is the latest effective one. For example, a head with rows effective in
				// month 3 at 400 and month 6 at 450 yields 450 when queried for month 7; queried
				// for month 4, only the 400 row passes the filter.
				if (dtObjEmp.Select("SalaryHeadId="+ SalaryHeadId).Length == 0)
                {
					dtObjEmp.Rows.Add(SalaryHeadId, SalaryHeadName, Amount);
				}
			}


			return dtObjEmp;
		}

		/// <summary>
		/// Deletes the row by id without checking for rows that refer to it; an id that matches
		/// nothing simply affects no rows.
		/// </summary>
		public void DeleteCompanyDepartmentDailyWage(int CompanyDepartmentDailyWageId)
        {
            try
            {
                OpenConnection();
                string SQL = "DELETE  FROM Proll_CompanyDepartmentDailyWage  " +
                    "WHERE  CompanyDepartmentDailyWageId =" + CompanyDepartmentDailyWageId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
