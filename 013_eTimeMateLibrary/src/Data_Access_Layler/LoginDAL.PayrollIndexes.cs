/*
 * Adds nonclustered indexes to payroll tables in the SQL Server database behind LoginDAL. A single
 * private method writes each CREATE INDEX statement as a literal string and passes it to the
 * inherited eTime_ExecuteNonQueryWithTryCatch helper, one call per index, in a fixed order. No
 * values pass between the calls; the only shared state is the reused sqlquery variable.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Reflection.Emit;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Runs twenty index statements one after another. None of them checks whether the index
        /// already exists, so on a database that already has an index of that name on that table,
        /// SQL Server rejects that statement, and the outcome depends on
        /// eTime_ExecuteNonQueryWithTryCatch.
        /// </summary>
        private  void MissingIndexForPayroll()
        {
            // Key column order decides which filters can seek. This index serves lookups by
            // EmployeeId, by EmployeeId plus FinancialYear, or by all three columns, but not by
            // FinancialYear alone.
            string sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear_ActualAmount] ON [dbo].[PRoll_EmployeeTDSExemption] ([EmployeeId],[FinancialYear],[ActualAmount])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_TDSExemptionId_EmployeeId_FinancialYear] ON [dbo].[Proll_EmployeeTDSExemption] ([TDSExemptionId],[EmployeeId],[FinancialYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            // SQL Server requires index names to be unique only within one table, so the name
            // IX_EmployeeId_FinancialYear can be reused here and on other tables below.
            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear] ON [dbo].[PRoll_EmployeeLetOutHouseProperty] ([EmployeeId],[FinancialYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear] ON [dbo].[PRoll_EmployeeSelfOccupiedHouseProperty] ([EmployeeId],[FinancialYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear_TDSExemptionId] ON [dbo].[PRoll_EmployeeTDSExemption] ([EmployeeId],[FinancialYear],TDSExemptionId)";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_SalaryMonthYear] ON [dbo].[PRoll_EmployeeActualEarningSalaryHeads] ([EmployeeId],[SalaryMonthYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear] ON [dbo].[Proll_EmployeeTDSCalculation] ([EmployeeId],[FinancialYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear] ON [dbo].[Proll_EmployeeTDSCalculationSurcharge] ([EmployeeId],[FinancialYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_SalaryMonthYear] ON [dbo].[PRoll_ActualEmployeeAdditionalEarning] ([EmployeeId],[SalaryMonthYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_RecoverMontYear] ON [dbo].[PRoll_EmployeeAdvancePaymentDetails] ([EmployeeId],[RecoverMontYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_PayrollMonth] ON [dbo].[Proll_EmployeeNegativeSalary] ([EmployeeId],[PayrollMonth])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_FinancialYear] ON [dbo].[PRoll_EmployeeITSummary] ([EmployeeId],[FinancialYear])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_PayrollMonth] ON [dbo].[Proll_EmployeeIndependentEarnings] ([EmployeeId],[PayrollMonth])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            // IsRecovered leads this key, unlike the EmployeeId-first index created earlier on the
            // same table. This one can seek on an IsRecovered value plus RecoverMontYear across
            // all employees without knowing an EmployeeId.
            sqlquery = "CREATE NONCLUSTERED INDEX [IX_IsRecovered_RecoverMontYear_EmployeeId] ON [dbo].[PRoll_EmployeeAdvancePaymentDetails] ([IsRecovered],[RecoverMontYear],[EmployeeId])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_PayrollMonth] ON [dbo].[PRoll_EmployeeNetEarnings] ([EmployeeId],[PayrollMonth])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_PayrollMonth] ON [dbo].[PRoll_StopEmployeeSalary] ([EmployeeId],[PayrollMonth])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_HoldPayrollMonth] ON [dbo].[PRoll_HoldEmployeesSalary] ([EmployeeId],[HoldPayrollMonth])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            // PayMonth comes first here, so a query for one month across every employee can seek
            // directly instead of scanning by employee.
            sqlquery = "CREATE NONCLUSTERED INDEX [IX_PayMonth_EmployeeId] ON [dbo].[PRoll_EmployeeAdditionalEarnings] ([PayMonth],[EmployeeId])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            sqlquery = "CREATE NONCLUSTERED INDEX [IX_EmployeeId_IsApproved_AttendanceDate] ON [dbo].[Proll_EmployeeShiftAllowance] ([EmployeeId],[IsApproved],AttendanceDate)";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

            // The INCLUDE columns are stored only at the leaf level, not in the key. A query that
            // filters on EmployeeId and SalaryMonthYear and reads only those four columns can be
            // answered from this index without looking up the base table rows.
            sqlquery = "CREATE NONCLUSTERED INDEX [IX_SalaryHeadId_SalaryHeadAmount_IsSalaryStop_IsPaidInSettlement] ON [dbo].[PRoll_EmployeeActualEarningSalaryHeads] ([EmployeeId],[SalaryMonthYear]) INCLUDE ([SalaryHeadId],[SalaryHeadAmount],[IsSalaryStop],[IsPaidInSettlement])";
            eTime_ExecuteNonQueryWithTryCatch(sqlquery, "");

        }



    }
}
