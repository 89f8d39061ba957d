/*
 * Manages employee rows in PRoll_EmployeeBonus: adding an employee to a bonus, changing the bonus
 * or remarks, listing by bonus, reading one row and deleting. Each method calls OpenConnection,
 * runs concatenated SQL through an inherited SmartOfficePayroll_* helper, and calls
 * CloseConnection in a finally block. Adding first deletes any existing row for the same employee
 * and bonus, so on this path the pair ends with one row whose amount starts at zero. The list
 * method narrows rows with EmployeeManagement's access-wise filter, built from the stored tenant
 * and session user. The DataTable variant does not apply that filter.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Inherits its connection and query helpers from DatabaseGlobal, which gets the same tenant
    /// context that is kept here.
    /// </summary>
    public class EmployeeBonusManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public EmployeeBonusManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles single quotes for use inside a '...' SQL literal. A null value ends up as the
        /// empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Adding an employee to a bonus again replaces the earlier row, losing its remarks and
        /// amount. The delete and the insert are two separate statements, run in that order.
        /// </summary>
        public void AddEmployeeBonus(EmployeeBonus objEmployeeBonus)
        {
            try
            {
                OpenConnection();
                string SQLSuppy = "delete from PRoll_EmployeeBonus where EmployeeId=" + objEmployeeBonus.EmployeeId.ToString() + " and BonusId="+ objEmployeeBonus.BonusId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLSuppy, "");
                SQLSuppy = " INSERT INTO PRoll_EmployeeBonus " +
                        "(EmployeeId, BonusId, TotalBonusAmount, Remarks) Values " +
                        "( " + objEmployeeBonus.EmployeeId.ToString() + ", " +
                        " " + objEmployeeBonus.BonusId.ToString() + ", " +
                        " '" + 0.ToString() + "', " +
                        " '" + EscapeSql(objEmployeeBonus.Remarks) + "') ";
                SmartOfficePayroll_ExecuteNonQuery(SQLSuppy, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// The ids arrive as strings and go through int.Parse, so non-numeric text throws
        /// FormatException before the UPDATE runs, and only integer text reaches the SQL.
        /// EmployeeId and TotalBonusAmount are left unchanged.
        /// </summary>
        public void UpdateEmployeeBonus(string EmployeeBonusId, string BonusId, string Remarks)
        {
            try
            {
                OpenConnection();
                string SQLSupply = "UPDATE PRoll_EmployeeBonus SET " +
                                    " BonusId = " + int.Parse(BonusId).ToString() + ", " +
                                    " Remarks = '" + EscapeSql(Remarks) + "' " +
                                    " WHERE EmployeeBonusId= " + int.Parse(EmployeeBonusId).ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLSupply, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Lists the employees in one bonus along with the bonus period columns. The inner joins to
        /// Companies, Departments and PRoll_Bonus drop employees who lack a matching company or
        /// department row.
        /// </summary>
        public List<EmployeeBonus> GetEmployeeBonus(int BonusId)
        {
            DataSet ds = new DataSet();
            List<EmployeeBonus> lstEmployeeBonus = new List<EmployeeBonus>();
            try
            {
               
                OpenConnection();
                string SQLSuppy = " SELECT EmployeeBonusId,PRoll_EmployeeBonus.EmployeeId,EmployeeCode,BonusName,PRoll_EmployeeBonus.BonusId,CalculateFromDate,CalculateToDate,PayMonthYear,EmployeeName,TotalBonusAmount,Employees.CompanyId " +
                        "FROM PRoll_EmployeeBonus INNER JOIN Employees ON PRoll_EmployeeBonus.EmployeeId = Employees.EmployeeId " +
                        "INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                        "INNER JOIN  Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                        "INNER JOIN PRoll_Bonus ON PRoll_EmployeeBonus.BonusId = PRoll_Bonus.BonusId " +
                        "where PRoll_EmployeeBonus.BonusId = " + BonusId.ToString();
				EmployeeManagement objemployee = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
				// The query already has a WHERE, so a non-blank access-wise filter is appended
				// with AND to narrow the rows further. A blank filter adds nothing.
				string searchval = objemployee.GetEmployeeAccessWiseFilterExpression("", "");
				if (!String.IsNullOrWhiteSpace(searchval))
					SQLSuppy += " and " + searchval;
				SmartOfficePayroll_FillDataset(SQLSuppy, "", ds, "");
                // ConvertDataTable maps the first table's rows into EmployeeBonus objects.
                lstEmployeeBonus = CommonFunction.ConvertDataTable<EmployeeBonus>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return lstEmployeeBonus;
        }

        /// <summary>
        /// Returns the same bonus listing as a raw DataTable, but joined through Categories instead
        /// of Departments and with no access filter.
        /// </summary>
        public DataTable GetEmployeeBonusDataTable(int BonusId)
        {
            DataSet ds = new DataSet();
            List<EmployeeBonus> lstEmployeeBonus = new List<EmployeeBonus>();
            try
            {

                OpenConnection();
                string SQLSuppy = "SELECT PRoll_EmployeeBonus.EmployeeBonusId, PRoll_EmployeeBonus.BonusId, PRoll_EmployeeBonus.EmployeeId, PRoll_Bonus.BonusName, PRoll_Bonus.CalculateFromDate, PRoll_Bonus.CalculateToDate, PRoll_Bonus.PayMonthYear, PRoll_EmployeeBonus.TotalBonusAmount, Employees.CompanyId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode " +
                                    "FROM ((Categories INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Categories.CategoryId = Employees.CategoryId) " +
                                    "INNER JOIN PRoll_EmployeeBonus ON Employees.EmployeeId = PRoll_EmployeeBonus.EmployeeId) " +
                                    "INNER JOIN PRoll_Bonus ON PRoll_EmployeeBonus.BonusId = PRoll_Bonus.BonusId " +
                                    "where PRoll_EmployeeBonus.BonusId = " + BonusId.ToString();
                SmartOfficePayroll_FillDataset(SQLSuppy, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }
       
        /// <summary>
        /// EmployeeBonusId stays 0 when no row matches, so callers test that field rather than
        /// null.
        /// </summary>
        public EmployeeBonus GetEmployeeBonusDetails(int EmployeeBonusId)
        {
            DataSet ds = new DataSet();
            EmployeeBonus objEmployeeBonus = new EmployeeBonus();
            objEmployeeBonus.EmployeeBonusId = 0;

            try
            {

                OpenConnection();
                // The second term compares an integer literal with NULL, which is never true, so
                // rows are selected by EmployeeBonusId alone.
                string SQLSuppy = "SELECT * FROM  PRoll_EmployeeBonus WHERE  " +
                                 " (EmployeeBonusId = " + EmployeeBonusId.ToString() + " " +
                                 " OR " + EmployeeBonusId.ToString() + " IS NULL) ";
                SmartOfficePayroll_FillDataset(SQLSuppy, "", ds, "");
                // The connection is released after the fill. The mapping works only on the
                // DataSet, and only its first row is read.
                CloseConnection();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    objEmployeeBonus.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeBonus.BonusId = Convert.ToInt32(ds.Tables[0].Rows[0]["BonusId"]);
                    objEmployeeBonus.Remarks = Convert.ToString(ds.Tables[0].Rows[0]["Remarks"]);
                    objEmployeeBonus.EmployeeBonusId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeBonusId"]);
                    objEmployeeBonus.TotalBonusAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["TotalBonusAmount"]); 
                }
                return objEmployeeBonus;
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
        }

       
        /// <summary>
        /// Deletes one employee bonus row by id. An id with no row deletes nothing.
        /// </summary>
        public void DeleteEmployeeBonus(int EmployeeBonusId)
        {
            try
            {
                OpenConnection();
                string SQLSuppy = " DELETE  FROM PRoll_EmployeeBonus" +
                                 " WHERE EmployeeBonusId = " + EmployeeBonusId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQLSuppy, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
