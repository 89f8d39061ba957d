/*
 * Reads one employee's salary sheet for a month into a three-table DataSet. Two joins against
 * PRoll_SalaryHeads give the earning and deduction heads allotted for exactly that month, and a
 * third query picks the gross and CTC in force. All three run on one connection, opened before the
 * queries and closed in a finally block.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// An employee's salary sheet for a month: the allotted (theoretical) earning and deduction
    /// heads and the gross and CTC in force.
    /// </summary>
    public class EmployeeSalarySheetManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Besides keeping the tenant and user, the constructor builds an audit-log manager for the
        /// same tenant and user.
        /// </summary>
        public EmployeeSalarySheetManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Returns three tables: 0 the earning heads and 1 the deduction heads allotted for the
        /// month (SalaryHeadId, SalaryHeadName, SalaryHeadAmount), 2 the latest GrossSalary and CTC
        /// effective on or before the month (no row when none is).
        /// </summary>
        public DataSet GetEmployeeSalarySheet(string EmployeeId, DateTime SalaryMonthYear)
        {
            // The id is converted before the connection opens, so non-numeric text throws
            // FormatException with nothing opened. A null string becomes 0.
            int iEmployeeId = Convert.ToInt32(EmployeeId);
            // The full date, day included, is compared for equality. Heads are found only when the
            // stored SalaryMonthYear is exactly this day.
            string Month = SalaryMonthYear.ToString("yyyy-MM-dd");
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();

                DataTable dtEarning = new DataTable("Earnings");
                string SQL = "select PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadAmount" +
                             " from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join PRoll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId" +
                             " where EmployeeId=" + iEmployeeId.ToString() + " and SalaryMonthYear=#" + Month + "# order by PRoll_SalaryHeads.SalaryHeadId";
                SmartOfficePayroll_FillDataTable(SQL, "", dtEarning, "");

                DataTable dtDeduction = new DataTable("Deductions");
                SQL = "select PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadAmount" +
                      " from PRoll_EmployeeTheoriticalFixedDeductionRates inner join PRoll_SalaryHeads on PRoll_EmployeeTheoriticalFixedDeductionRates.SalaryHeadId=PRoll_SalaryHeads.SalaryHeadId" +
                      " where EmployeeId=" + iEmployeeId.ToString() + " and SalaryMonthYear=#" + Month + "# order by PRoll_SalaryHeads.SalaryHeadId";
                SmartOfficePayroll_FillDataTable(SQL, "", dtDeduction, "");

                DataTable dtGrossAndCTC = new DataTable("GrossAndCTC");
                // Top 1 with descending EffectiveFrom takes the latest rate that starts on or
                // before the month. With rows effective in months 1 and 6, asking for month 3
                // returns the month 1 row.
                SQL = "select top 1 GrossSalary, CTC from EmployeesGrossCTC where EmployeeId=" + iEmployeeId.ToString() + " and EffectiveFrom<=#" + Month + "# order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataTable(SQL, "", dtGrossAndCTC, "");

                ds.Tables.Add(dtEarning);
                ds.Tables.Add(dtDeduction);
                ds.Tables.Add(dtGrossAndCTC);
            }
            finally
            {
                // Closing in finally runs even when a fill throws. The exception then propagates
                // and no data set is returned.
                CloseConnection();
            }
            return ds;
        }
    }
}
