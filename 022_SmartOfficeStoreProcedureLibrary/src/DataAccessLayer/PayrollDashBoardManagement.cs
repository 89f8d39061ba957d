/*
 * Supplies dashboard figures for one payroll month: summed earnings, deductions and net pay;
 * employee head counts; counts by payment mode; and the employees whose net pay is below zero.
 * Each method opens the inherited connection, runs aggregate queries through the
 * SmartOfficePayroll_ helpers, and closes the connection in a finally block. Results come back as
 * lists read by position, so callers depend on the order in which values are added. The month
 * arrives as a string that Convert.ToDateTime parses and writes back as yyyy-MM-dd between #
 * delimiters. For a session user who is not an admin, the payout totals and the head counts are
 * narrowed to the company ids in that user's strCompanyIds.
 */
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class PayrollDashBoardManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so that GetEmployeeCountForDashBoard can build a PRoll_MonthManagement for the same
        /// tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Its IsAdmin and strCompanyIds decide whether queries get a company filter.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        public PayrollDashBoardManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Returns three values in a fixed order: index 0 is total earnings, index 1 is total
        /// deductions and index 2 is net earnings. Only net-earnings rows that join to an employee
        /// with RecordStatus=1 are summed.
        /// </summary>
        public List<decimal> GetActualPayoutForDashBoard(string PayrollMonthYear)
        {
            DataSet dst = new DataSet();
            List<decimal> TotalPayout = new List<decimal>();
            try
            {
                OpenConnection();
                string strQuery = "";
                // This query is the admin form and has no company restriction.
                strQuery = " select SUM(GrossTotal) as TotalEarning,SUM(TotalDeduction) as TotalDeduction,SUM(NetEarning) as NetEarning from PRoll_EmployeeNetEarnings inner join employees on PRoll_EmployeeNetEarnings.EmployeeId=employees.EmployeeId where employees.RecordStatus=1 and  PayrollMonth=#" + Convert.ToDateTime(PayrollMonthYear).ToString("yyyy-MM-dd") + "#";
                // For a user who is not an admin, the query is rebuilt with a CompanyId IN clause.
                // strCompanyIds is inserted as it stands, so a value of 1,4 gives in (1,4) and
                // must already be a comma-separated list.
                if (!Convert.ToBoolean(objSessionSystemUser.IsAdmin))
                    strQuery = " select SUM(GrossTotal) as TotalEarning,SUM(TotalDeduction) as TotalDeduction,SUM(NetEarning) as NetEarning from PRoll_EmployeeNetEarnings inner join Employees on PRoll_EmployeeNetEarnings.EmployeeId=Employees.EmployeeId where employees.RecordStatus=1 and  PayrollMonth=#" + Convert.ToDateTime(PayrollMonthYear).ToString("yyyy-MM-dd") + "# and Employees.CompanyId in (" + objSessionSystemUser.strCompanyIds + ")";


                SmartOfficePayroll_FillDataset(strQuery, "", dst, "");
                // An aggregate without GROUP BY returns one row even when nothing matches, so this
                // branch normally runs and the list gets three entries.
                if (dst.Tables[0].Rows.Count > 0)
                {
                    // SUM over no rows yields NULL. Each NULL becomes zero, so a month with no
                    // payroll rows returns 0, 0, 0 rather than an empty list.
                    decimal TotalEarning = dst.Tables[0].Rows[0]["TotalEarning"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dst.Tables[0].Rows[0]["TotalEarning"]);
                    decimal TotalDeduction = dst.Tables[0].Rows[0]["TotalDeduction"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dst.Tables[0].Rows[0]["TotalDeduction"]);
                    decimal NetEarning = dst.Tables[0].Rows[0]["NetEarning"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dst.Tables[0].Rows[0]["NetEarning"]);
                    TotalPayout.Add(TotalEarning);
                    TotalPayout.Add(TotalDeduction);
                    TotalPayout.Add(NetEarning);
                }
            }
            finally
            {
                dst.Dispose();
                CloseConnection();
            }

            return TotalPayout;
        }

        /// <summary>
        /// Returns five counts in this order: working employees who joined by the payroll end date,
        /// working contract employees, resignations in the period, final settlements in the period,
        /// and new joiners in the period. The period's begin and end dates come from
        /// PRoll_MonthManagement.GetPRoll_MonthDetailsByMonth for the given month string.
        /// </summary>
        public List<int> GetEmployeeCountForDashBoard(string PayrollMonthYear)
        {
            DataSet dst = new DataSet();
            List<int> TotalEmployeeCount = new List<int>();
            try
            {
                OpenConnection();
                #region Get TotalEmployee Count
                int CurrentTotalEmployeeCount = 0;
                int CurrentContractEmployeeCount = 0;
                int ResignedEmployeeCount = 0;
                int SettledEmployeeCount = 0;
                int NewAddedEmployeeCount = 0;

                // Set from the session user on the next line; the initial true is never used.
                bool _IsAdmin = true;
                string _strCompanyIds = "";
                _IsAdmin = Convert.ToBoolean(objSessionSystemUser.IsAdmin);
                _strCompanyIds = objSessionSystemUser.strCompanyIds;
                string TotalEmployeeQuery = "";
                string ContractEmployeeQuery = "";
                string ResignedEmployeeCountQuery = "";
                string SettledEmployeeCountQuery = "";
                string NewAddedEmployeeCountQuery = "";
                PRoll_MonthManagement objPRollMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                PRoll_Month PRollCurrentMonth = new PRoll_Month();
                PRollCurrentMonth = objPRollMonthManagement.GetPRoll_MonthDetailsByMonth(PayrollMonthYear);

                // Compares DOJ with a quoted date string instead of # delimiters, and counts every
                // working employee who joined on or before the payroll end date.
                TotalEmployeeQuery = "select count(*) from Employees where RecordStatus=1 and status='working' and DOJ<='" + PRollCurrentMonth.PayrollEndDate.ToString("yyyy-MM-dd") + "'";
                if (!_IsAdmin)
                    TotalEmployeeQuery += " and CompanyId in (" + _strCompanyIds + ")";
                CurrentTotalEmployeeCount = SmartOfficePayroll_ExecuteScalarInt(TotalEmployeeQuery);

                // Has no date condition, so the contract count reflects current working contract
                // staff whatever the selected month.
                ContractEmployeeQuery = "select count(*) from Employees where RecordStatus=1 and status='working' and IsContractEmployee='true'";
                if (!_IsAdmin)
                    ContractEmployeeQuery += " and CompanyId in (" + _strCompanyIds + ")";
                CurrentContractEmployeeCount = SmartOfficePayroll_ExecuteScalarInt(ContractEmployeeQuery);

                // BETWEEN includes both ends, so a resignation dated on either PayrollBeginDate or
                // PayrollEndDate is counted.
                ResignedEmployeeCountQuery = "select count(*) from Employees where RecordStatus=1 and status='Resigned' and DOR between #" + PRollCurrentMonth.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + PRollCurrentMonth.PayrollEndDate.ToString("yyyy-MM-dd") + "# ";
                if (!_IsAdmin)
                    ResignedEmployeeCountQuery += " and CompanyId in (" + _strCompanyIds + ")";
                ResignedEmployeeCount = SmartOfficePayroll_ExecuteScalarInt(ResignedEmployeeCountQuery);

                // Counts only resigned employees who have IsFinalSettlementDone set and a
                // SettlementDate inside the period; the resignation itself may fall in an earlier
                // month.
                SettledEmployeeCountQuery = " select count(*) from Employees where RecordStatus=1 and status='Resigned' and IsFinalSettlementDone='true' and SettlementDate between #" + PRollCurrentMonth.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + PRollCurrentMonth.PayrollEndDate.ToString("yyyy-MM-dd") + "# ";
                if (!_IsAdmin)
                    SettledEmployeeCountQuery += " and CompanyId in (" + _strCompanyIds + ")";
                SettledEmployeeCount = SmartOfficePayroll_ExecuteScalarInt(SettledEmployeeCountQuery);

                // Requires the status to still be working, so someone who joined and resigned in
                // the same period is left out of this count.
                NewAddedEmployeeCountQuery = "select count(*) from Employees where RecordStatus=1 and status='working' and DOJ between #" + PRollCurrentMonth.PayrollBeginDate.ToString("yyyy-MM-dd") + "# and #" + PRollCurrentMonth.PayrollEndDate.ToString("yyyy-MM-dd") + "#";
                if (!_IsAdmin)
                    NewAddedEmployeeCountQuery += " and CompanyId in (" + _strCompanyIds + ")";
                NewAddedEmployeeCount = SmartOfficePayroll_ExecuteScalarInt(NewAddedEmployeeCountQuery);

                // Sends the five counts back through a SELECT of string literals and reads them
                // out again by column name. The alias ResginedEmployeeCount is spelled the same
                // way where it is read back, and the two spellings must stay the same.
                string stringSQLStatement = "select '" + CurrentTotalEmployeeCount.ToString() + "' as TotalEmployeeCount," +
                    "  '" + CurrentContractEmployeeCount.ToString() + "' as ContractEmployeeCount," +
                    "'" + ResignedEmployeeCount.ToString() + "' as ResginedEmployeeCount," +
                    "'" + SettledEmployeeCount.ToString() + "' as SettledEmployeeCount," +
                    "'" + NewAddedEmployeeCount.ToString() + "' as TotalNewAddedEmployeeCount";
                   

                #endregion
                SmartOfficePayroll_FillDataset(stringSQLStatement, "", dst, "");
                if (dst.Tables[0].Rows.Count > 0)
                {
                    // The order of these Add calls is the order callers index the list by.
                    TotalEmployeeCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["TotalEmployeeCount"]));
                    TotalEmployeeCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["ContractEmployeeCount"]));
                    TotalEmployeeCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["ResginedEmployeeCount"]));
                    TotalEmployeeCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["SettledEmployeeCount"]));
                    TotalEmployeeCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["TotalNewAddedEmployeeCount"]));

                }
            }
            finally
            {
                dst.Dispose();
                CloseConnection();
            }

            return TotalEmployeeCount;
        }

        /// <summary>
        /// Returns three counts in this order: bank transfer, cheque and cash. Each count covers
        /// the month's net-earnings rows for employees with RecordStatus=1 and status Working. No
        /// company filter is applied here, and a row with any other ModeOfPayment value is counted
        /// in none of the three.
        /// </summary>
        public List<int> GetPendingPayoutEmployees(string PayrollMonthYear)
        {
            DataSet dst = new DataSet();
            List<int> PayoutPendingEmployeesCount = new List<int>();
            try
            {
                OpenConnection();
                int BankTransferPayoutPendingemployeeCout = 0;
                int ChequePayoutPendingEmployeeCout = 0;
                int CashPayoutPendingEmployeeCout = 0;
                string BankTransferPayoutPendingemployeeCoutQuery = "";
                string ChequePayoutPendingEmployeeCoutQuery = "";
                string CashPayoutPendingEmployeeCoutQuery = "";

                BankTransferPayoutPendingemployeeCoutQuery = "select COUNT(*) from PRoll_EmployeeNetEarnings inner join Employees on PRoll_EmployeeNetEarnings.EmployeeId=Employees.EmployeeId where PayrollMonth=#" + Convert.ToDateTime(PayrollMonthYear).ToString("yyyy-MM-dd") + "# and RecordStatus=1 and Status='Working' and ModeOfPayment='BankTransfer'";

                BankTransferPayoutPendingemployeeCout = SmartOfficePayroll_ExecuteScalarInt(BankTransferPayoutPendingemployeeCoutQuery);


                ChequePayoutPendingEmployeeCoutQuery = "select COUNT(*) from PRoll_EmployeeNetEarnings inner join Employees on PRoll_EmployeeNetEarnings.EmployeeId=Employees.EmployeeId where PayrollMonth=#" + Convert.ToDateTime(PayrollMonthYear).ToString("yyyy-MM-dd") + "# and RecordStatus=1 and Status='Working' and ModeOfPayment='Cheque'";
                ChequePayoutPendingEmployeeCout = SmartOfficePayroll_ExecuteScalarInt(ChequePayoutPendingEmployeeCoutQuery);

                CashPayoutPendingEmployeeCoutQuery = "select COUNT(*) from PRoll_EmployeeNetEarnings inner join Employees on PRoll_EmployeeNetEarnings.EmployeeId=Employees.EmployeeId where PayrollMonth=#" + Convert.ToDateTime(PayrollMonthYear).ToString("yyyy-MM-dd") + "# and RecordStatus=1 and Status='Working' and ModeOfPayment='Cash' ";
                CashPayoutPendingEmployeeCout = SmartOfficePayroll_ExecuteScalarInt(CashPayoutPendingEmployeeCoutQuery);


                // Uses the same SELECT round trip as the head counts, so each alias must match the
                // name read back below.
                string stringSQLStatement = "select '" + BankTransferPayoutPendingemployeeCout.ToString() + "' as BankTransferPayoutPendingemployeeCout," +
                    "  '" + ChequePayoutPendingEmployeeCout.ToString() + "' as ChequePayoutPendingEmployeeCout," +
                    "'" + CashPayoutPendingEmployeeCout.ToString() + "' as CashPayoutPendingEmployeeCout";
                   
                SmartOfficePayroll_FillDataset(stringSQLStatement, "", dst, "");
                if (dst.Tables[0].Rows.Count > 0)
                {
                    PayoutPendingEmployeesCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["BankTransferPayoutPendingemployeeCout"]));
                    PayoutPendingEmployeesCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["ChequePayoutPendingEmployeeCout"]));
                    PayoutPendingEmployeesCount.Add(Convert.ToInt32(dst.Tables[0].Rows[0]["CashPayoutPendingEmployeeCout"]));

                }
            }
            finally
            {
                dst.Dispose();
                CloseConnection();
            }

            return PayoutPendingEmployeesCount;
        }


        /// <summary>
        /// Returns one NegativeSalary for each net-earnings row of the month whose NetEarning is
        /// below zero, and an empty list when there are none. Neither employee status nor company
        /// restricts the rows.
        /// </summary>
        public List<NegativeSalary> GetNegativeSalaryEmployees(string PayrollMonthYear)
        {
            DataSet dst = new DataSet();
            List<NegativeSalary> NegativeSalaryEmployees = new List<NegativeSalary>();
            
            try
            {
                OpenConnection();
                string NegativeSalaryQuery = "";

                NegativeSalaryQuery = "select NetEarning,PRoll_EmployeeNetEarnings.EmployeeId,EmployeeCode,EmployeeName from PRoll_EmployeeNetEarnings inner join " +
                    "Employees on PRoll_EmployeeNetEarnings.EmployeeId=Employees.EmployeeId Where PayrollMonth=#" + Convert.ToDateTime(PayrollMonthYear).ToString("yyyy-MM-dd") + "# and NetEarning<0 ";
                SmartOfficePayroll_FillDataset(NegativeSalaryQuery, "", dst, "");

                if (dst.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dst.Tables[0].Rows)
                    {
                        // NegativeNetSalary keeps the value's sign, so a net earning of -1500 is
                        // stored as -1500.
                        NegativeSalaryEmployees.Add(new NegativeSalary() { EmployeeCode = Convert.ToString(dataRow["EmployeeCode"]), EmployeeId = Convert.ToInt32(dataRow["EmployeeId"]), EmployeeName = Convert.ToString(dataRow["EmployeeName"]), NegativeNetSalary = Convert.ToDecimal(dataRow["NetEarning"]) });
                    }                   

                }
            }
            finally
            {
                dst.Dispose();
                CloseConnection();
            }

            return NegativeSalaryEmployees;
        }


    }
}
