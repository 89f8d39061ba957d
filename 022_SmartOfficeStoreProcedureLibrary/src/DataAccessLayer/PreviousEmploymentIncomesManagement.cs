/*
 * Stores the income, tax and deduction figures an employee brings from previous employment, one
 * row per employee and financial year in PRoll_PreviousEmploymentIncomes.
 * AddPreviousEmploymentIncomes only inserts, writing values as quoted text and leaving IncomeTax
 * out. UpdatePreviousEmploymentIncomes acts as an upsert: it probes for a row with the same
 * employee and year, then updates that row or inserts a new one, in both cases including
 * IncomeTax. The getter returns an object whose PreviousEmploymentIncomeId is 0 when no row
 * exists, and reads a DBNull IncomeTax as 0. The model's Cess property maps to the EducationCess
 * column throughout.
 */
using System;
using SmartOfficeStoreProcedureLibrary.Models;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PreviousEmploymentIncomesManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Both arguments default to null and are passed unchanged to the base class and to
        /// AuditLogManagement.
        /// </summary>
        public PreviousEmploymentIncomesManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        public void AddPreviousEmploymentIncomes(PreviousEmploymentIncomes objPreviousEmploymentIncomes)
        {
            try
            {
                OpenConnection();

                // Numbers go through plain ToString, so their text follows the current culture.
                // Cess is written to EducationCess.
                string SQL = " INSERT INTO PRoll_PreviousEmploymentIncomes (FinancialYear,EmployeeId, IncomeAfterExemption, ProfessionalTax, ProvidentFund, RawTax, SurCharge, EducationCess) values ('" + objPreviousEmploymentIncomes.FinancialYear.ToString() + "','" + objPreviousEmploymentIncomes.EmployeeId.ToString() + "', " +
                                "'" + objPreviousEmploymentIncomes.IncomeAfterExemption.ToString() + "',  " +
                                "'" + objPreviousEmploymentIncomes.ProfessionalTax.ToString() + "', " +
                                "'" + objPreviousEmploymentIncomes.ProvidentFund.ToString() + "', " +
                                "'" + objPreviousEmploymentIncomes.RawTax.ToString() + "', " +
                                "'" + objPreviousEmploymentIncomes.SurCharge.ToString() + "', " +
                                "'" + objPreviousEmploymentIncomes.Cess.ToString() + "')";
                this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public void UpdatePreviousEmploymentIncomes(PreviousEmploymentIncomes objPreviousEmploymentIncomes)
        {
            try
            {
                OpenConnection();

                // The probe keys on employee and financial year, the same pair the UPDATE's WHERE
                // clause uses, so the update branch touches exactly the rows the probe found.
                string sSQL = "Select 1 fROM PRoll_PreviousEmploymentIncomes" +
                            " WHERE  EmployeeId=" + objPreviousEmploymentIncomes.EmployeeId.ToString() + " and FinancialYear=" + objPreviousEmploymentIncomes.FinancialYear.ToString();
                int RecCount= SmartOfficePayroll_ExecuteScalarInt(sSQL, "");
                // A positive result selects the update branch; otherwise the insert branch creates
                // the row. Calling this method twice for a new employee and year therefore inserts
                // once and then updates.
                if (RecCount > 0)
                {
                    // Values here are unquoted numeric literals, unlike in
                    // AddPreviousEmploymentIncomes.
                    string SQL = "UPDATE PRoll_PreviousEmploymentIncomes SET " +
                                   "   FinancialYear = " + objPreviousEmploymentIncomes.FinancialYear.ToString() + "," +
                                   "IncomeAfterExemption = " + objPreviousEmploymentIncomes.IncomeAfterExemption.ToString() + ", " +
                                   "ProfessionalTax = " + objPreviousEmploymentIncomes.ProfessionalTax.ToString() + "," +
                                   "ProvidentFund = " + objPreviousEmploymentIncomes.ProvidentFund.ToString() + ", " +
                                   "RawTax = " + objPreviousEmploymentIncomes.RawTax.ToString() + ", " +
                                   "SurCharge = " + objPreviousEmploymentIncomes.SurCharge.ToString() + ", " +
                                   "EducationCess = " + objPreviousEmploymentIncomes.Cess.ToString() + "," +
                                   "IncomeTax=" + objPreviousEmploymentIncomes.IncomeTax.ToString() +
                                   " WHERE  EmployeeId=" + objPreviousEmploymentIncomes.EmployeeId.ToString() + " and FinancialYear=" + objPreviousEmploymentIncomes.FinancialYear.ToString();
                    this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                }
                else
                {
                    // The insert branch writes the same value columns as the update plus
                    // EmployeeId, so a new row gets IncomeTax set.
                    string SQL = "insert into PRoll_PreviousEmploymentIncomes(FinancialYear, EmployeeId, IncomeAfterExemption, ProfessionalTax, ProvidentFund, RawTax, SurCharge, EducationCess,IncomeTax) " +
                               "Values ( " + objPreviousEmploymentIncomes.FinancialYear.ToString() + ", " + objPreviousEmploymentIncomes.EmployeeId.ToString() + ", " +
                               "" + objPreviousEmploymentIncomes.IncomeAfterExemption.ToString() + ", " +
                               "" + objPreviousEmploymentIncomes.ProfessionalTax.ToString() + ", " +
                               "" + objPreviousEmploymentIncomes.ProvidentFund.ToString() + ", " +
                               "" + objPreviousEmploymentIncomes.RawTax.ToString() + ", " +
                               "" + objPreviousEmploymentIncomes.SurCharge.ToString() + ", " +
                               "" + objPreviousEmploymentIncomes.Cess.ToString() + "," + objPreviousEmploymentIncomes.IncomeTax.ToString()+" )";
                    this.SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        public PreviousEmploymentIncomes GetPreviousEmploymentIncomesDetails(int EmployeeId, int FinancialYear)
        {
            DataSet objDatset = new DataSet();
            // Returned with id 0 when no row exists for the employee and year.
            PreviousEmploymentIncomes objPreviousEmploymentIncomes = new PreviousEmploymentIncomes() { PreviousEmploymentIncomeId = 0 };
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM   PRoll_PreviousEmploymentIncomes  WHERE EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + "";
                this.SmartOfficePayroll_FillDataset(SQL, "", objDatset, "");
                // Closes the connection as soon as the data is in the dataset, and the finally
                // block calls CloseConnection again.
                CloseConnection();
                if (objDatset.Tables[0].Rows.Count > 0)
                {
                    // The year is read as Int16, limiting it to 32767. A larger
                    // stored value throws OverflowException.
                    objPreviousEmploymentIncomes.PreviousEmploymentIncomeId = Convert.ToInt32(objDatset.Tables[0].Rows[0]["PreviousEmploymentIncomeId"]);
                    objPreviousEmploymentIncomes.FinancialYear = Convert.ToInt16(objDatset.Tables[0].Rows[0]["FinancialYear"]);
                    objPreviousEmploymentIncomes.EmployeeId = Convert.ToInt32(objDatset.Tables[0].Rows[0]["EmployeeId"]);
                    objPreviousEmploymentIncomes.IncomeAfterExemption = Convert.ToDecimal(objDatset.Tables[0].Rows[0]["IncomeAfterExemption"]);
                    objPreviousEmploymentIncomes.ProfessionalTax = Convert.ToDecimal(objDatset.Tables[0].Rows[0]["ProfessionalTax"]);
                    objPreviousEmploymentIncomes.ProvidentFund = Convert.ToDecimal(objDatset.Tables[0].Rows[0]["ProvidentFund"]);
                    objPreviousEmploymentIncomes.RawTax = Convert.ToDecimal(objDatset.Tables[0].Rows[0]["RawTax"]);
                    objPreviousEmploymentIncomes.SurCharge = Convert.ToDecimal(objDatset.Tables[0].Rows[0]["SurCharge"]);
                    objPreviousEmploymentIncomes.Cess = Convert.ToDecimal(objDatset.Tables[0].Rows[0]["EducationCess"]);
                    // Only IncomeTax is checked for DBNull and read as 0. The other decimal
                    // columns throw InvalidCastException on DBNull.
                    objPreviousEmploymentIncomes.IncomeTax = objDatset.Tables[0].Rows[0]["IncomeTax"]==DBNull.Value?0: Convert.ToDecimal(objDatset.Tables[0].Rows[0]["IncomeTax"]);
                }
            }
            finally
            {
                objDatset.Dispose();
                CloseConnection();
            }
            return objPreviousEmploymentIncomes;

        }

        public void DeletePreviousEmploymentIncomes(int PreviousEmploymentIncomesId)
        {
            try
            {
                OpenConnection();
                // Removes one row by its own id, with no payroll-lock check.
                string query = "DELETE  FROM   PRoll_PreviousEmploymentIncomes WHERE  PreviousEmploymentIncomeId = '" + PreviousEmploymentIncomesId.ToString() + "'";
                this.SmartOfficePayroll_ExecuteNonQuery(query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
