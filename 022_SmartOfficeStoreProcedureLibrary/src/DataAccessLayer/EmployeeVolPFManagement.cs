/*
 * Keeps the PRoll_EmployeesVolPF table of employee VolPF settings: it adds one row per employee in
 * a comma-separated list, updates a row, reads one row or all rows, and soft-deletes a row by
 * setting RecordStatus to 0. Each public method opens the inherited connection, builds SQL text,
 * runs it through the inherited SmartOfficePayroll_ helpers and closes the connection in a finally
 * block. Add and Update reject an EffectiveFrom earlier than the first day of the employee's
 * joining month, and Delete refuses when payroll is locked for the row's month. Add, Update and
 * Delete each write an audit entry through the AuditLogManagement built in the constructor.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Connection handling and the SmartOfficePayroll_ query helpers come from DatabaseGlobal,
    /// which is constructed with the same tenant.
    /// </summary>
    public class EmployeeVolPFManagement : DatabaseGlobal
    {
        /// <summary>
        /// The tenant and session user are kept so that EmployeeManagement and
        /// PRoll_MonthManagement, created inside methods, run against the same tenant and user.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        /// <summary>
        /// One audit logger per instance, sharing this instance's tenant and user, records every
        /// Add, Update and Delete.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        public EmployeeVolPFManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        public void AddEmployeesVolPF(EmployeesVolPF objEmployeesVolPF)
        {
            try
            {
                OpenConnection();
                // For example, "12, ,15," splits into "12", " ", "15" and ""; only 12 and 15 pass
                // the blank check, and a non-numeric entry makes Convert.ToInt32 throw.
                string[] EmployeeIds = objEmployeesVolPF.EmployeeIds.Split(',');

                foreach(var EmployeeId in EmployeeIds)
                {

                    if(!string.IsNullOrWhiteSpace(EmployeeId))
                    {
                        int intEmployeeId = Convert.ToInt32(EmployeeId);

                        string strSql = " select top 1 DOJ from Employees where EmployeeId=" + intEmployeeId + "";
                        DateTime dtDOJ = SmartOfficePayroll_ExecuteScalarDateTime(strSql);

                        // The joining date is cut to the first of its month by formatting year and
                        // month and appending "-01", so DOJ 2022-11-30 becomes 2022-11-01.
                        DateTime dtDOJ_MM = Convert.ToDateTime( Convert.ToDateTime(dtDOJ).ToString("yyyy-MM") + "-01");

                        strSql = " select top 1 DOR from Employees where EmployeeId=" + intEmployeeId + "";
                        DateTime dtDOR = SmartOfficePayroll_ExecuteScalarDateTime(strSql);


                        strSql = " select top 1 EmployeeCode from Employees where EmployeeId=" + intEmployeeId + "";
                        string EmployeeCode = SmartOfficePayroll_ExecuteScalarString(strSql);


                        // Continuing that example, EffectiveFrom 2022-11-01 passes and 2022-10-01
                        // throws, which stops the loop for this and all later ids in the list.
                        if (dtDOJ_MM > objEmployeesVolPF.EffectiveFrom)
                        {
                            throw new Exception("Employee Date of joining is later than EffectiveFrom Month. EmployeeCode- '"+EmployeeCode+"' , 18, 0");
                        }

                        // New rows are written with RecordStatus 1 so the read methods, which
                        // require 1, can see them; dates go in as yyyy-MM-dd and the flag as its
                        // ToString text.
                        strSql = "INSERT INTO PRoll_EmployeesVolPF (EmployeeId, EffectiveFrom, EffectiveTo, IsPFVolPercent, PFVolPercent, PFVolAmount, RecordStatus) Values (" + intEmployeeId + ", '" + objEmployeesVolPF.EffectiveFrom.ToString("yyyy-MM-dd") + "', '" + objEmployeesVolPF.EffectiveTo.ToString("yyyy-MM-dd") + "', '" + objEmployeesVolPF.IsPFVolPercent.ToString() + "', '" + objEmployeesVolPF.PFVolPercent.ToString() + "', '" + objEmployeesVolPF.PFVolAmount.ToString() + "','" + 1 + "' )";

                        SmartOfficePayroll_ExecuteNonQuery(strSql);
                        // No old value is passed because the row is new, and the entry is tagged
                        // with this loop's employee id, not a single id from the object.
                        objAuditLogManagement.AddAuditLogEntry(objEmployeesVolPF, null, "", "", "", Convert.ToInt32(EmployeeId));
                    }


                }
            }
            finally
            {
                // Runs whether the loop finishes or a check throws part way through the list.
                CloseConnection();
            }
        }

        public void UpdateEmployeesVolPF(EmployeesVolPF objEmployeesVolPF)
        {
            try
            {
                OpenConnection();           


                // Update checks only the single EmployeeId on the object; it does not use the
                // comma-separated list that Add reads.
                string strSql = " select top 1 DOJ from Employees where EmployeeId=" + objEmployeesVolPF.EmployeeId.ToString()+ "";
                DateTime dtDOJ = SmartOfficePayroll_ExecuteScalarDateTime(strSql);

                strSql = " select top 1 DOR from Employees where EmployeeId=" + objEmployeesVolPF.EmployeeId.ToString() + "";
                DateTime dtDOR = SmartOfficePayroll_ExecuteScalarDateTime(strSql);


                strSql = " select top 1 EmployeeCode from Employees where EmployeeId=" + objEmployeesVolPF.EmployeeId.ToString() + "";
                string EmployeeCode = SmartOfficePayroll_ExecuteScalarString(strSql);

                // This compares against the first of the joining month, as Add does. With
                // DOJ 2023-05-17, EffectiveFrom 2023-05-01 is accepted here as in Add.
                DateTime dtDOJ_MM = Convert.ToDateTime(Convert.ToDateTime(dtDOJ).ToString("yyyy-MM") + "-01");
                if (dtDOJ_MM > objEmployeesVolPF.EffectiveFrom)
                {
                    throw new Exception("Employee Date of joining is later than EffectiveFrom Month. EmployeeCode- '"+EmployeeCode+"' , 18, 0");
                }

                // The stored row is read before the UPDATE so the audit entry can hold both the
                // old and the new values.
                EmployeesVolPF oldValueobj = GetEmployeesVolPFDetails(objEmployeesVolPF.EmployeeVolPFId);

                // RecordStatus is not part of the SET list, so an update leaves the row's active
                // or deleted state as it was.
                strSql = "UPDATE PRoll_EmployeesVolPF SET EmployeeId = " + objEmployeesVolPF.EmployeeId.ToString() + ", EffectiveFrom = '" + objEmployeesVolPF.EffectiveFrom.ToString("yyyy-MM-dd") + "', EffectiveTo = '" + objEmployeesVolPF.EffectiveTo.ToString("yyyy-MM-dd") + "', IsPFVolPercent = '" + objEmployeesVolPF.IsPFVolPercent.ToString() + "', PFVolPercent = '" + objEmployeesVolPF.PFVolPercent.ToString() + "', PFVolAmount = '" + objEmployeesVolPF.PFVolAmount.ToString() + "' WHERE  EmployeeVolPFId = " + objEmployeesVolPF.EmployeeVolPFId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(strSql);

                objAuditLogManagement.AddAuditLogEntry(objEmployeesVolPF, oldValueobj, "", "", "", Convert.ToInt32(objEmployeesVolPF.EmployeeId));
            }
            finally
            {
                CloseConnection();
            }
        }

        public EmployeesVolPF GetEmployeesVolPFDetails(int EmployeeVolPFId)
        {
            DataSet Ds = new DataSet();
            // The id starts at 0 and stays 0 when no active row matches, so callers can test
            // EmployeeVolPFId to tell "not found".
            EmployeesVolPF objEmployeesVolPF = new EmployeesVolPF() { EmployeeVolPFId = 0 };
            try
            {
                OpenConnection();
                // Only rows with RecordStatus 1 are read, so a soft-deleted id also comes back as
                // the empty object.
                string strSql = " SELECT * FROM PRoll_EmployeesVolPF WHERE  EmployeeVolPFId = " + EmployeeVolPFId.ToString() + " and RecordStatus="+1+" ";
                SmartOfficePayroll_FillDataset(strSql, "", Ds);

               
                CloseConnection();

                // Only the first row is mapped; each column is converted directly, so a null in
                // any of them makes the matching Convert call throw.
                if (Ds.Tables[0].Rows.Count > 0)
                {
                    objEmployeesVolPF.EmployeeVolPFId = Convert.ToInt32(Ds.Tables[0].Rows[0]["EmployeeVolPFId"]);
                    objEmployeesVolPF.EmployeeId = Convert.ToInt32(Ds.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeesVolPF.EffectiveFrom = Convert.ToDateTime(Ds.Tables[0].Rows[0]["EffectiveFrom"]);
                    objEmployeesVolPF.EffectiveTo = Convert.ToDateTime(Ds.Tables[0].Rows[0]["EffectiveTo"]);
                    objEmployeesVolPF.IsPFVolPercent = Convert.ToBoolean(Ds.Tables[0].Rows[0]["IsPFVolPercent"]);
                    objEmployeesVolPF.PFVolPercent = Convert.ToDouble(Ds.Tables[0].Rows[0]["PFVolPercent"]);
                    objEmployeesVolPF.PFVolAmount = Convert.ToDouble(Ds.Tables[0].Rows[0]["PFVolAmount"]);
                    objEmployeesVolPF.RecordStatus = Convert.ToInt16(Ds.Tables[0].Rows[0]["RecordStatus"]);
                }
            }
            finally
            {
                Ds.Dispose();
                CloseConnection();
            }
            return objEmployeesVolPF;
        }

        /// <summary>
        /// Returns active rows joined to active employees, with the employee's name, photo version,
        /// code and company added.
        /// </summary>
        public List<EmployeesVolPF> GetEmployeesVolPFs()
        {
            DataSet Ds = new DataSet();
            List<EmployeesVolPF> objEmployeesVolPFs = new List<EmployeesVolPF>();
            try
            {
                OpenConnection();
                string strSql = "SELECT PRoll_EmployeesVolPF.*, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode,Employees.CompanyId FROM PRoll_EmployeesVolPF INNER JOIN Employees ON PRoll_EmployeesVolPF.EmployeeId = Employees.EmployeeId   where   PRoll_EmployeesVolPF.RecordStatus=" +1+" and  Employees.RecordStatus="+1+"  ";

                EmployeeManagement objEmp = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The access filter from EmployeeManagement is appended with "and"; an empty or
                // blank result leaves every active row in the list.
                string filterexp = objEmp.GetEmployeeAccessWiseFilterExpression("");

                if(!string.IsNullOrWhiteSpace(filterexp))
                {
                    strSql = strSql + " and " + filterexp;
                }


                SmartOfficePayroll_FillDataset(strSql, "", Ds);
                // ConvertDataTable turns the joined table into EmployeesVolPF objects.
                objEmployeesVolPFs = CommonFunction.ConvertDataTable<EmployeesVolPF>(Ds.Tables[0]);
            }
            finally
            {
                Ds.Dispose();
                CloseConnection();
            }
            return objEmployeesVolPFs;
        }

        /// <summary>
        /// Uses the same join as GetEmployeesVolPFs but filters only on the VolPF row's
        /// RecordStatus, without the Employees.RecordStatus condition or the access filter.
        /// </summary>
        public DataTable GetEmployeesVolPFsDataTable()
        {
            DataSet Ds = new DataSet();
            List<EmployeesVolPF> objEmployeesVolPFs = new List<EmployeesVolPF>();
            try
            {
                OpenConnection();
                string strSql = "SELECT PRoll_EmployeesVolPF.*, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode,Employees.CompanyId FROM PRoll_EmployeesVolPF INNER JOIN Employees ON PRoll_EmployeesVolPF.EmployeeId = Employees.EmployeeId   where   PRoll_EmployeesVolPF.RecordStatus="+ 1 + "  ";
                SmartOfficePayroll_FillDataset(strSql, "", Ds);
            }
            finally
            {
                Ds.Dispose();
                CloseConnection();
            }
            return Ds.Tables[0];
        }

        public void DeleteEmployeesVolPF(int EmployeeVolPFId)
        {
            try
            {
                OpenConnection();
                bool isLocked = false;
                // The row is loaded first so the lock check and the audit entry have its
                // EmployeeId.
                EmployeesVolPF objEmployeesVolPF =  GetEmployeesVolPFDetails(EmployeeVolPFId);

                string strSql = " select EffectiveFrom from PRoll_EmployeesVolPF WHERE  EmployeeVolPFId=" + EmployeeVolPFId.ToString() + "";
                // EffectiveFrom is read straight from the table, with no RecordStatus condition.
                DateTime dtmEffectiveFrom = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(strSql));

                PRoll_MonthManagement objMonthMgmt = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The row's start date and employee decide whether payroll is locked; if it is,
                // the exception below is raised before any change is made.
                isLocked = objMonthMgmt.udf_IsAnyMonthIsLocked(dtmEffectiveFrom, objEmployeesVolPF.EmployeeId);

                if (isLocked == true)
                {
                    throw new Exception("payroll has been locked for this Month., 18, 0");
                }

                // This is a soft delete: the row stays in the table with RecordStatus 0, and both
                // single-row and list reads leave it out.
                strSql = "update PRoll_EmployeesVolPF set RecordStatus="+0+" where EmployeeVolPFId=" + EmployeeVolPFId.ToString() + "";
                SmartOfficePayroll_ExecuteNonQuery(strSql);

                // The audit entry names the record as "EmployeeVolPFId-" plus the id, for example
                // "EmployeeVolPFId-42", under the row's employee.
                objAuditLogManagement.DeleteLogAuditLogEntry("EmployeesVolPF", "EmployeeVolPFId-" + EmployeeVolPFId.ToString(), "", "", "", objEmployeesVolPF.EmployeeId);

            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
