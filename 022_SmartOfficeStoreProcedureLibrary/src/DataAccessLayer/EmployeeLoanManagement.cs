/*
 * Records employee loans in a payroll database as a header row in PRoll_EmployeeLoan plus one
 * PRoll_EmployeeLoanPaymentDetails row per monthly installment, linked by EmployeeLoanId. Most
 * public methods open the connection inherited from DatabaseGlobal, run SQL text built by
 * concatenation through its SmartOfficePayroll_* helpers, and close it in a finally block.
 * Creating a loan works out a per-installment amount and writes the whole schedule. Updating a
 * loan deletes it and builds it again. Editing one installment can move the difference into a new
 * trailing month or spread it over the unpaid months. Edits and deletions throw when a relevant
 * installment is already marked IsRecovered.
 */
using eTimeMate_Library;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using eTimeMate_Library.ClassObj;
    using SmartOfficeStoreProcedureLibrary.Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;


    public class EmployeeLoanManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so GetEmployeeLoans and DeleteEmployeeLoan can build EmployeeManagement and
        /// PRoll_MonthManagement against the same tenant database.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user handed on to those managers and to the audit log manager, so access filters
        /// and lock checks apply to the same user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The tenant goes to the DatabaseGlobal base, which provides the
        /// OpenConnection/CloseConnection pair and the query helpers used by every method here.
        /// </summary>
        public EmployeeLoanManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;

            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Creates one loan per id in the comma-separated EmployeeIds. For each id it checks the
        /// joining date, inserts the header row, and then inserts one unrecovered payment row per
        /// installment that carries the same premium amount.
        /// </summary>
        public void AddEmployeeLoan(EmployeeLoan objEmployeeLoan)
        {
            try
            {
                this.OpenConnection();
                decimal decPremiumAount;

                // The premium is chosen in priority order: a positive lump sum with a positive
                // installment count is split evenly. For example, a LumpSumAmount of 12000 over 12
                // installments gives 1000 a month.
                if (objEmployeeLoan.LumpSumAmount > 0 && objEmployeeLoan.NoOfInstallement > 0)
                {
                    decPremiumAount = objEmployeeLoan.LumpSumAmount / objEmployeeLoan.NoOfInstallement;
                }
                else if (objEmployeeLoan.InterestRate > 0)
                {
                    // Adds the interest once as a flat percentage of the principal, then divides
                    // by the installment count. For example, a LoanAmount of 10000 at an
                    // InterestRate of 12 over 10 installments gives (1200 + 10000) / 10 = 1120.
                    decPremiumAount = ((((objEmployeeLoan.LoanAmount * objEmployeeLoan.InterestRate) / 100) + objEmployeeLoan.LoanAmount)) / objEmployeeLoan.NoOfInstallement;
                }
                else
                {
                    // With no usable lump-sum split and no interest, the whole LumpSumAmount
                    // becomes each month's amount.
                    decPremiumAount = objEmployeeLoan.LumpSumAmount;
                }

                // Empty or whitespace entries, such as the one after a trailing comma in "5,7,",
                // are skipped. Any other non-numeric entry makes Convert.ToInt32 throw a
                // FormatException.
                var arr = objEmployeeLoan.EmployeeIds.Split(',');

                foreach (var item in arr)
                {
                    if (!string.IsNullOrWhiteSpace(item))
                    {
                        int iEmployeeId = Convert.ToInt32(item);

                        string strSelectDoj = "select top 1 DOJ from Employees where EmployeeId=" + iEmployeeId;
                        DateTime dtDOJ = Convert.ToDateTime(this.SmartOfficePayroll_ExecuteScalar(strSelectDoj));

                        string strSelectDOR = "select top 1 DOR from Employees where EmployeeId=" + iEmployeeId;
                        DateTime dtDOR = Convert.ToDateTime(this.SmartOfficePayroll_ExecuteScalar(strSelectDOR));

                        string strSelectCode = "select top 1 EmployeeCode from Employees where EmployeeId=" + iEmployeeId;
                        string ItemCode = Convert.ToString(this.SmartOfficePayroll_ExecuteScalar(strSelectCode));


                        // A loan cannot start recovering before the employee joined. Employees
                        // earlier in the list have already been written by the time a later one
                        // fails here, and nothing in this method removes them again.
                        if (dtDOJ > objEmployeeLoan.RecoverFrom)
                        {
                            throw new System.Exception("Employee Date of joining is later than RecoverFrom Month. " + "EmployeeCode- '" + ItemCode + "' , 18, 0");
                        }

                        // RecoverFrom is stored as the first day of its month. Text fields have
                        // single quotes doubled so they stay inside their SQL string literals. The
                        // bool is written as its ToString text, "True" or "False".
                        string strInsert = "INSERT INTO PRoll_EmployeeLoan (EmployeeId, LoanId, FinancialInstitutionId, LoanAccountNo, LoanIssueDate, LoanAmount, InterestRate, InterestAmount, RecoverFrom, IsRecoverable, LumpSumAmount, NoOfInstallement, Remarks) Values ( " + iEmployeeId + ", " + objEmployeeLoan.LoanId + ", " + objEmployeeLoan.FinancialInstitutionId + ", '" + (objEmployeeLoan.LoanAccountNo ?? "").Replace("'", "''") + "', '" + objEmployeeLoan.LoanIssueDate.ToString("yyyy-MM-dd") + "', '" + objEmployeeLoan.LoanAmount + "', '" + objEmployeeLoan.InterestRate + "', '" + objEmployeeLoan.InterestAmount + "', '" + objEmployeeLoan.RecoverFrom.ToString("yyyy-MM") + "-01',  '" + objEmployeeLoan.IsRecoverable + "', '" + objEmployeeLoan.LumpSumAmount + "', '" + objEmployeeLoan.NoOfInstallement + "', '" + (objEmployeeLoan.Remarks ?? "").Replace("'", "''") + "'  )";
                        // The identity of the new header row links every payment row inserted
                        // below to this loan.
                        int iPRoll_EmployeeLoanId = this.SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(strInsert);

                        DateTime currentDate = objEmployeeLoan.RecoverFrom;
                        // The end is N-1 months after the start, so the inclusive loop writes
                        // exactly NoOfInstallement rows. With a count of 0 the end falls before
                        // the start and no rows are written.
                        DateTime endDate = currentDate.AddMonths(objEmployeeLoan.NoOfInstallement - 1);

                        // For example, a January start with 3 installments writes January,
                        // February and March. AddMonths clamps to month end and each step builds
                        // on the previous value, so a start on the 31st drifts to the 28th or 29th
                        // after February and stays there.
                        for (DateTime oInterationDate = currentDate; oInterationDate <= endDate; oInterationDate = oInterationDate.AddMonths(1))
                        {
                            DateTime CurrentSystemDate = System.DateTime.Now;
                            // Each installment starts as not recovered, stamped with today's date
                            // as LastModifiedDate. Unlike the header, it keeps the full
                            // RecoverFrom day rather than the first of the month.
                            string strisnertPaymentDetails = "INSERT INTO PRoll_EmployeeLoanPaymentDetails (EmployeeId, LoanId, LoanRecoverMontYear,LoanAmountToRecover, IsRecovered, LastModifiedDate,EmployeeLoanId) Values ( " + iEmployeeId + "," + objEmployeeLoan.LoanId + ", '" + oInterationDate.ToString("yyyy-MM-dd") + "', '" + decPremiumAount + "', 'false' , '" + CurrentSystemDate.ToString("yyyy-MM-dd") + "', " + iPRoll_EmployeeLoanId + " )";
                            this.SmartOfficePayroll_ExecuteNonQuery(strisnertPaymentDetails);
                        }
                    }
                }
            }
            finally
            {
                this.CloseConnection();
            }

        }

        /// <summary>
        /// Rebuilds one loan for the single EmployeeId on the object. It validates the joining
        /// date, refuses when any installment is already recovered, deletes the payment rows and
        /// the header, and inserts the loan again through Fun_PRoll_EmployeeLoanInsert.
        /// </summary>
        public void UpdateEmployeeLoan(EmployeeLoan objEmployeeLoan)
        {
            try
            {
                this.OpenConnection();

                string strSelectDoj = "select top 1 DOJ from Employees where EmployeeId=" + objEmployeeLoan.EmployeeId;
                DateTime dtDOJ = Convert.ToDateTime(this.SmartOfficePayroll_ExecuteScalar(strSelectDoj));

                string strSelectDOR = "select top 1 DOR from Employees where EmployeeId=" + objEmployeeLoan.EmployeeId;
                DateTime dtDOR = Convert.ToDateTime(this.SmartOfficePayroll_ExecuteScalar(strSelectDOR));

                string strSelectCode = "select top 1 EmployeeCode from Employees where EmployeeId=" + objEmployeeLoan.EmployeeId;
                string ItemCode = Convert.ToString(this.SmartOfficePayroll_ExecuteScalar(strSelectCode));


                // Same joining-date rule as AddEmployeeLoan, applied to one employee.
                if (dtDOJ > objEmployeeLoan.RecoverFrom)
                {
                    throw new System.Exception("Employee Date of joining is later than RecoverFrom Month. " + "EmployeeCode- '" + ItemCode + "' , 18, 0");
                }


                DateTime CurrentDateFromDb = DateTime.MinValue;
                int iNoOfInstallementFromDb = 0;

                DateTime EndingFromDb = DateTime.MinValue;

                DataTable dt = new DataTable();
                string strselect = "select RecoverFrom,NoOfInstallement FROM PRoll_EmployeeLoan WHERE EmployeeLoanId = " + objEmployeeLoan.EmployeeLoanId;
                this.SmartOfficePayroll_FillDataTable(strselect, "", dt, "");

                if (dt.Rows.Count > 0)
                {
                    CurrentDateFromDb = Convert.ToDateTime(dt.Rows[0]["RecoverFrom"]);
                    iNoOfInstallementFromDb = Convert.ToInt16(dt.Rows[0]["NoOfInstallement"]);
                }

                DateTime CurrentDate = objEmployeeLoan.RecoverFrom;
                DateTime EndingDate = objEmployeeLoan.RecoverFrom.AddMonths(objEmployeeLoan.NoOfInstallement);

                EndingFromDb = CurrentDateFromDb.AddMonths(iNoOfInstallementFromDb);



                // Any installment of this loan marked recovered blocks the whole update, because
                // the steps below discard every existing installment row.
                string strSelectCount = "SELECT COUNT(*) FROM PRoll_EmployeeLoanPaymentDetails where EmployeeLoanId = " + objEmployeeLoan.EmployeeLoanId + " and IsRecovered='true'";
                int iCount = this.SmartOfficePayroll_ExecuteScalarInt(strSelectCount);
                if (iCount > 0)
                {
                    throw new System.Exception("Since one of the monthly premium has been paid. So Employee Loan cannot be Updated., 18, 0");
                }



                // Payment rows are removed before their header, and both deletions come before the
                // re-insert.
                string strDelete2 = "delete from PRoll_EmployeeLoanPaymentDetails where EmployeeLoanId=" + objEmployeeLoan.EmployeeLoanId;
                this.SmartOfficePayroll_ExecuteNonQuery(strDelete2);

                string strDelete1 = "delete from PRoll_EmployeeLoan where EmployeeLoanId=" + objEmployeeLoan.EmployeeLoanId;
                this.SmartOfficePayroll_ExecuteNonQuery(strDelete1);

                // The re-inserted header gets a new identity, so the loan's EmployeeLoanId changes
                // after an update. Callers holding the old id will no longer find it.
                this.Fun_PRoll_EmployeeLoanInsert(Convert.ToString(objEmployeeLoan.EmployeeId), Convert.ToInt16(objEmployeeLoan.LoanId), Convert.ToInt16(objEmployeeLoan.FinancialInstitutionId), objEmployeeLoan.LoanAccountNo, Convert.ToDateTime(objEmployeeLoan.LoanIssueDate), Convert.ToDecimal(objEmployeeLoan.LoanAmount), objEmployeeLoan.InterestRate, Convert.ToDecimal(objEmployeeLoan.InterestAmount), Convert.ToDateTime(objEmployeeLoan.RecoverFrom), objEmployeeLoan.IsRecoverable, Convert.ToDecimal(objEmployeeLoan.LumpSumAmount), Convert.ToInt16(objEmployeeLoan.NoOfInstallement), objEmployeeLoan.Remarks);


            }
            finally
            {
                this.CloseConnection();
            }

        }

        /// <summary>
        /// Inserts a loan header and walks its installment months for one employee. It does not
        /// open or close the connection itself, so it relies on the caller having already opened
        /// it, as UpdateEmployeeLoan does.
        /// </summary>
        public void Fun_PRoll_EmployeeLoanInsert(string EmployeeId, int LoanId, int FinancialInstitutionId, string LoanAccountNo, DateTime LoanIssueDate, decimal LoanAmount, decimal InterestRate, decimal InterestAmount, DateTime RecoverFrom, bool IsRecoverable, decimal LumpSumAmount, int NoOfInstallement, string Remarks)
        {
            decimal decPremiumAount;

            // Same premium rules and priority as AddEmployeeLoan: an even lump-sum split first,
            // then flat interest over the installments, otherwise the lump sum itself.
            if (LumpSumAmount > 0 && NoOfInstallement > 0)
                decPremiumAount = LumpSumAmount / NoOfInstallement;
            else if (InterestRate > 0)
            {
                decPremiumAount = (((LoanAmount * InterestRate) / 100) + LoanAmount) / NoOfInstallement;
            }
            else
            {
                decPremiumAount = LumpSumAmount;
            }

            int iEmployeeId = Convert.ToInt32(EmployeeId);

            // Unlike AddEmployeeLoan, the dates, amounts and flag are concatenated without quotes
            // or a fixed format. Their text therefore comes from ToString under the current
            // culture.
            string strInsert = "INSERT INTO PRoll_EmployeeLoan (EmployeeId, LoanId, FinancialInstitutionId, LoanAccountNo, LoanIssueDate, LoanAmount, InterestRate, InterestAmount, RecoverFrom, IsRecoverable, LumpSumAmount, NoOfInstallement, Remarks) Values ( " + iEmployeeId + ", " + LoanId + ", " + FinancialInstitutionId + ", '" + (LoanAccountNo ?? "").Replace("'", "''") + "', " + LoanIssueDate + ",  " + LoanAmount + ", " + InterestRate + ", " + InterestAmount + "," + RecoverFrom + ", " + IsRecoverable + ", " + LumpSumAmount + ", " + NoOfInstallement + ", '" + (Remarks ?? "").Replace("'", "''") + "' ) ";

            int iPRoll_EmployeeLoanId = Convert.ToInt16(this.SmartOfficePayroll_ExecuteNonQueryWithScopeIdentity(strInsert));

            DateTime currentDate = RecoverFrom;
            DateTime endDate = currentDate.AddMonths(NoOfInstallement - 1);

            // Visits the same months as AddEmployeeLoan, from RecoverFrom through
            // NoOfInstallement-1 months later.
            for (DateTime oInterationDate = currentDate; oInterationDate <= endDate; oInterationDate = oInterationDate.AddMonths(1))
            {
                System.Data.OleDb.OleDbCommand cmd_select = new System.Data.OleDb.OleDbCommand("SELECT COUNT(*) FROM PRoll_EmployeeLoanPaymentDetails where EmployeeId=" + iEmployeeId + " and LoanId=" + LoanId + " and LoanRecoverMontYear=" + oInterationDate + " and IsRecovered='true'");
                int iExistingPremiunRecord = (int)cmd_select.ExecuteScalar();

                if (iExistingPremiunRecord > 0)
                {
                    DateTime CurrentSystemDate11 = System.DateTime.Now;
                    string strisnertPaymentDetails = "INSERT INTO PRoll_EmployeeLoanPaymentDetails (EmployeeId, LoanId, LoanRecoverMontYear,LoanAmountToRecover, IsRecovered, LastModifiedDate,EmployeeLoanId)Values ( " + iEmployeeId + ", " + LoanId + ", " + oInterationDate + ",  " + decPremiumAount + "," + false + ", " + CurrentSystemDate11 + "," + iPRoll_EmployeeLoanId + ")";
                    this.SmartOfficePayroll_ExecuteNonQuery(strisnertPaymentDetails);
                }
            }
        }



        /// <summary>
        /// Saves a new amount and adjustment flags for one installment. Before overwriting the row,
        /// it can carry the amount removed from it into a new month or across the unpaid months.
        /// </summary>
        public void UpdateEmployeeLoanPaymentDetailsById(EmployeeLoanPaymentDetails objEmployeeLoanPaymentDetails)
        {
            try
            {
                this.OpenConnection();
                int iEmployeeId = 0;
                int iLoanId = 0;
                decimal CurrentPendingAmountFromDB1 = 0;

                DataTable dt2 = new DataTable();

                string strSelect2 = "select EmployeeId,LoanId , LoanAmountToRecover FROM PRoll_EmployeeLoanPaymentDetails WHERE EmployeeLoanPaymentDetailId = " + objEmployeeLoanPaymentDetails.EmployeeLoanPaymentDetailId;
                this.SmartOfficePayroll_FillDataTable(strSelect2, "", dt2, "");

                if (dt2.Rows.Count > 0)
                {
                    iEmployeeId = Convert.ToInt32(dt2.Rows[0]["EmployeeId"]);
                    iLoanId = Convert.ToInt16(dt2.Rows[0]["LoanId"]);
                    // The amount being moved out of this installment is the stored amount minus
                    // the new one. For example, stored 1000 and new 600 gives 400. If no row
                    // matches, the ids and this difference stay 0.
                    CurrentPendingAmountFromDB1 = Convert.ToDecimal(dt2.Rows[0]["LoanAmountToRecover"]) - objEmployeeLoanPaymentDetails.LoanAmountToRecover;
                }

                DateTime dtMaxDate = DateTime.MinValue;
                DateTime ExistingDate = DateTime.MinValue;

                // An installment already marked recovered cannot be changed, and the check runs
                // before any adjustment is written.
                string strSelectCount = "SELECT COUNT(*) FROM PRoll_EmployeeLoanPaymentDetails where EmployeeLoanPaymentDetailId=" + objEmployeeLoanPaymentDetails.EmployeeLoanPaymentDetailId + " and  IsRecovered='true'";
                int iCount = this.SmartOfficePayroll_ExecuteScalarInt(strSelectCount);
                if (iCount > 0)
                {
                    throw new System.Exception("this Month premium has already been paid. that month cannnot be updated., 18, 0");
                }

                // New-month mode adds one extra installment holding the difference, one month
                // after the latest installment month for this employee and loan type.
                if (objEmployeeLoanPaymentDetails.IsAdjustInNewMonth)
                {
                    string max_date = "SELECT top 1 LoanRecoverMontYear from PRoll_EmployeeLoanPaymentDetails where EmployeeId=" + iEmployeeId + " and  LoanId=" + iLoanId + " order by LoanRecoverMontYear desc";
                    ExistingDate = this.SmartOfficePayroll_ExecuteScalarDateTime(max_date);
                    // For example, if the latest stored month is June, the difference of 400 is
                    // scheduled for July.
                    dtMaxDate = ExistingDate.AddMonths(1);

                    string strgiveingNewMonth = " insert into PRoll_EmployeeLoanPaymentDetails(EmployeeId, LoanId, LoanRecoverMontYear, LoanAmountToRecover, IsRecovered, LastModifiedDate,EmployeeLoanId) Values ( " + iEmployeeId + ", " + objEmployeeLoanPaymentDetails.LoanId + ", " + dtMaxDate + ",  " + CurrentPendingAmountFromDB1 + ",  " + false + ",  " + System.DateTime.Now + ", " + objEmployeeLoanPaymentDetails.EmployeeLoanId + " ) ";
                    this.SmartOfficePayroll_ExecuteNonQuery(strgiveingNewMonth);

                }
                else if (objEmployeeLoanPaymentDetails.IsAdjustInAllFutureMonth)
                {
                    // All-future mode counts the unrecovered rows of this loan. The row being
                    // edited has just passed the recovered check, so it is included in that count.
                    string count_all_months = "SELECT COUNT(*) from PRoll_EmployeeLoanPaymentDetails where EmployeeLoanId=" + objEmployeeLoanPaymentDetails.EmployeeLoanId + " and IsRecovered='false' ";
                    int iCurrRemainingMonths = this.SmartOfficePayroll_ExecuteScalarInt(count_all_months);

                    // With a difference of 400 and 4 unrecovered rows, each of those rows, the
                    // edited one included, is raised by 100. The final UPDATE then overwrites the
                    // edited row's amount, so only the other three keep their increase.
                    decimal decAmountTOadjust = CurrentPendingAmountFromDB1 / iCurrRemainingMonths;

                    string strAdjustInAllFuture = "update PRoll_EmployeeLoanPaymentDetails set LoanAmountToRecover=LoanAmountToRecover+" + decAmountTOadjust + " where EmployeeLoanId=" + objEmployeeLoanPaymentDetails.EmployeeLoanId + " and IsRecovered='false' ";
                    this.SmartOfficePayroll_ExecuteNonQuery(strAdjustInAllFuture);
                }

                // Written last so the edited row ends up with the caller's amount and flags,
                // whichever adjustment branch ran. ExistingAdjustedMonth is stored as a yyyy-MM-dd
                // string.
                string strUpdate = "UPDATE PRoll_EmployeeLoanPaymentDetails SET LoanAmountToRecover = '" + objEmployeeLoanPaymentDetails.LoanAmountToRecover + "',IsAdjustInNewMonth = '" + objEmployeeLoanPaymentDetails.IsAdjustInNewMonth + "', IsAdjustInAllFutureMonth = '" + objEmployeeLoanPaymentDetails.IsAdjustInAllFutureMonth + "',IsAdjustInExistingMonth = '" + objEmployeeLoanPaymentDetails.IsAdjustInExistingMonth + "', ExistingAdjustedMonth = '" + objEmployeeLoanPaymentDetails.ExistingAdjustedMonth.ToString("yyyy-MM-dd") + "', Remarks = '" + (objEmployeeLoanPaymentDetails.Remarks ?? "").Replace("'", "''") + "' WHERE  EmployeeLoanPaymentDetailId = " + objEmployeeLoanPaymentDetails.EmployeeLoanPaymentDetailId + "  ";

                this.SmartOfficePayroll_ExecuteNonQuery(strUpdate);

            }
            finally
            {
                this.CloseConnection();
            }

        }

        /// <summary>
        /// Loads one loan header joined to its loan name. It returns an object with EmployeeLoanId
        /// 0 when no row comes back.
        /// </summary>
        public EmployeeLoan GetEmployeeLoanDetails(int EmployeeLoanId)
        {
            DataSet ds = new DataSet();
            EmployeeLoan oPRoll_EmployeeLoanMUODC = new EmployeeLoan { EmployeeLoanId = 0 };

            try
            {
                this.OpenConnection();

                // The inner join to PRoll_Loan means a header whose LoanId has no PRoll_Loan row
                // is treated the same as not found.
                string sqlCommand = " SELECT EmployeeLoanId, EmployeeId, PRoll_EmployeeLoan.LoanId,LoanName,    FinancialInstitutionId, LoanAccountNo, LoanIssueDate, LoanAmount, InterestRate, InterestAmount, RecoverFrom, IsRecoverable, LumpSumAmount, NoOfInstallement, Remarks    FROM   PRoll_EmployeeLoan  inner join PRoll_Loan   on PRoll_EmployeeLoan.LoanId=PRoll_Loan.LoanId   WHERE  EmployeeLoanId = " + EmployeeLoanId + "    ";
                this.SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                // The dataset is already filled, so the connection is released before the row is
                // mapped. The finally block closes it again.
                this.CloseConnection();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    oPRoll_EmployeeLoanMUODC.EmployeeLoanId = Convert.ToInt16(ds.Tables[0].Rows[0]["EmployeeLoanId"]);
                    oPRoll_EmployeeLoanMUODC.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    oPRoll_EmployeeLoanMUODC.LoanId = Convert.ToInt16(ds.Tables[0].Rows[0]["LoanId"]);
                    oPRoll_EmployeeLoanMUODC.FinancialInstitutionId = Convert.ToInt16(ds.Tables[0].Rows[0]["FinancialInstitutionId"]);
                    oPRoll_EmployeeLoanMUODC.LoanAccountNo = Convert.ToString(ds.Tables[0].Rows[0]["LoanAccountNo"]);
                    oPRoll_EmployeeLoanMUODC.LoanIssueDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["LoanIssueDate"]);
                    oPRoll_EmployeeLoanMUODC.LoanAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["LoanAmount"]);
                    oPRoll_EmployeeLoanMUODC.InterestRate = Convert.ToDecimal(ds.Tables[0].Rows[0]["InterestRate"]);
                    oPRoll_EmployeeLoanMUODC.InterestAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["InterestAmount"]);
                    oPRoll_EmployeeLoanMUODC.RecoverFrom = Convert.ToDateTime(ds.Tables[0].Rows[0]["RecoverFrom"]);
                    oPRoll_EmployeeLoanMUODC.IsRecoverable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsRecoverable"]);
                    oPRoll_EmployeeLoanMUODC.LumpSumAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["LumpSumAmount"]);
                    oPRoll_EmployeeLoanMUODC.NoOfInstallement = Convert.ToInt16(ds.Tables[0].Rows[0]["NoOfInstallement"]);
                    oPRoll_EmployeeLoanMUODC.Remarks = Convert.ToString(ds.Tables[0].Rows[0]["Remarks"]);
                }
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }
            return oPRoll_EmployeeLoanMUODC;

        }

        /// <summary>
        /// Reads the outstanding amount for an employee from unrecovered installment rows.
        /// </summary>
        public int GetEmployeeLoanBalance(int EmployeeId)
        {
            decimal decLoanBalance = 0.0m;

            try
            {
                this.OpenConnection();

                string strCommand = " select LoanAmountToRecover as PendingAmount from PRoll_EmployeeLoanPaymentDetails where EmployeeId=" + EmployeeId + " and IsRecovered=0 ";

                // The scalar helper yields one value, the amount from the first row the query
                // returns, not a total across rows.
                decLoanBalance = Convert.ToDecimal(this.SmartOfficePayroll_ExecuteScalar(strCommand));

                this.CloseConnection();
            }
            finally
            {
                this.CloseConnection();
            }


            // Convert.ToInt32 rounds a decimal to the nearest whole number, with ties going to the
            // even value. So 2.5 becomes 2 and 3.5 becomes 4.
            return System.Convert.ToInt32(decLoanBalance);

        }

        /// <summary>
        /// Lists every installment row of one loan, with its loan name, mapped into
        /// EmployeeLoanPaymentDetails objects by CommonFunction.ConvertDataTable. Only
        /// EmployeeLoanId takes part in the query.
        /// </summary>
        public List<EmployeeLoanPaymentDetails> GetEmployeeMonthlyPremium(int EmployeeId, int LoanId, DateTime RecoverFrom, int NoOfInstallement, int EmployeeLoanId)
        {
            DataSet ds = new DataSet();

            List<EmployeeLoanPaymentDetails> ofilteredlist = new List<EmployeeLoanPaymentDetails>();
            try
            {
                this.OpenConnection();
                DateTime dtToDate = RecoverFrom.AddMonths(NoOfInstallement);

                // The inner join drops installments whose LoanId has no PRoll_Loan row.
                string sqlCommand = "SELECT PRoll_EmployeeLoanPaymentDetails.*, LoanName FROM   PRoll_EmployeeLoanPaymentDetails inner join PRoll_Loan on PRoll_EmployeeLoanPaymentDetails.LoanId=PRoll_Loan.LoanId WHERE  EmployeeLoanId=" + EmployeeLoanId;
                this.SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                ofilteredlist = CommonFunction.ConvertDataTable<EmployeeLoanPaymentDetails>(ds.Tables[0]);

                this.CloseConnection();
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }
            return ofilteredlist;

        }

        /// <summary>
        /// Same query as GetEmployeeMonthlyPremium, but the raw first table is returned instead of
        /// mapped objects.
        /// </summary>
        public DataTable GetEmployeeMonthlyPremiumDataTable(int EmployeeId, int LoanId, DateTime RecoverFrom, int NoOfInstallement, int EmployeeLoanId)
        {
            DataSet ds = new DataSet();

            List<EmployeeLoanPaymentDetails> filteredlist = new List<EmployeeLoanPaymentDetails>();
            try
            {
                this.OpenConnection();

                string sqlCommand = "SELECT PRoll_EmployeeLoanPaymentDetails.*, LoanName FROM PRoll_EmployeeLoanPaymentDetails inner join PRoll_Loan on PRoll_EmployeeLoanPaymentDetails.LoanId=PRoll_Loan.LoanId WHERE  EmployeeLoanId=" + EmployeeLoanId;
                this.SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                this.CloseConnection();
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }
            return ds.Tables[0];

        }


        /// <summary>
        /// Loads one installment with its employee code, employee name and loan name. It returns an
        /// object with EmployeeLoanPaymentDetailId 0 when the row or either joined row is missing.
        /// </summary>
        public EmployeeLoanPaymentDetails GetEmployeeLoanPaymentDetailById(int EmployeeLoanPaymentDetailId)
        {
            DataSet ds = new DataSet();
            EmployeeLoanPaymentDetails oPRoll_EmployeeLoanPaymentDetailsMUODC = new EmployeeLoanPaymentDetails { EmployeeLoanPaymentDetailId = 0 };

            try
            {
                this.OpenConnection();

                string sqlCommand = " select PRoll_EmployeeLoanPaymentDetails.*,EmployeeCode,EmployeeName,LoanName from PRoll_EmployeeLoanPaymentDetails  inner join Employees on  PRoll_EmployeeLoanPaymentDetails.EmployeeId=Employees.EmployeeId inner join PRoll_Loan on PRoll_EmployeeLoanPaymentDetails.LoanId=PRoll_Loan.LoanId WHERE  EmployeeLoanPaymentDetailId=" + EmployeeLoanPaymentDetailId;
                this.SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");

                this.CloseConnection();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.EmployeeLoanPaymentDetailId = Convert.ToInt16(ds.Tables[0].Rows[0]["EmployeeLoanPaymentDetailId"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.LoanId = Convert.ToInt32(ds.Tables[0].Rows[0]["LoanId"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.LoanRecoverMontYear = Convert.ToDateTime(ds.Tables[0].Rows[0]["LoanRecoverMontYear"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.LoanAmountToRecover = Convert.ToDecimal(ds.Tables[0].Rows[0]["LoanAmountToRecover"]);
                    // Display form of the recovery month: a three-letter month name, a dash and
                    // the four-digit year, using the current culture's month names.
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.FormattedLoanRecoverMontYear = oPRoll_EmployeeLoanPaymentDetailsMUODC.LoanRecoverMontYear.ToString("MMM-yyyy");
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.IsRecovered = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsRecovered"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.LastModifiedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["LastModifiedDate"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.LoanName = Convert.ToString(ds.Tables[0].Rows[0]["LoanName"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.EmployeeCode = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCode"]);
                    oPRoll_EmployeeLoanPaymentDetailsMUODC.EmployeeName = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                }
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }
            return oPRoll_EmployeeLoanPaymentDetailsMUODC;
        }


        /// <summary>
        /// Lists all loan headers with employee code, name, company and loan name, narrowed by the
        /// session user's employee access condition when there is one.
        /// </summary>
        public List<EmployeeLoan> GetEmployeeLoans(string FilterExpression, string SortExpression)
        {
            DataSet ds = new DataSet();
            List<EmployeeLoan> oPRoll_EmployeeLoans = new List<EmployeeLoan>();

            try
            {
                this.OpenConnection();

                string sqlCommand = "  SELECT PRoll_EmployeeLoan.*,EmployeeCode,EmployeeName,LoanName,Employees.CompanyId FROM PRoll_EmployeeLoan INNER JOIN proll_Loan on [PRoll_EmployeeLoan].LoanId=proll_Loan.LoanId INNER JOIN   Employees ON PRoll_EmployeeLoan.EmployeeId = Employees.EmployeeId  ";

                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                // A non-blank condition is appended with "and" after the last join's ON clause, so
                // it acts as an extra join condition that removes rows the user may not see.
                string strEmployeeAccessWiseCondition = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression("", "");
                if (!string.IsNullOrWhiteSpace(strEmployeeAccessWiseCondition))
                    sqlCommand = sqlCommand + " and " + strEmployeeAccessWiseCondition;



                this.SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");
                oPRoll_EmployeeLoans = CommonFunction.ConvertDataTable<EmployeeLoan>(ds.Tables[0]);
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }
            return oPRoll_EmployeeLoans;

        }

        /// <summary>
        /// Same join as GetEmployeeLoans, returned as a raw table. No access condition is added
        /// here, so all loans come back.
        /// </summary>
        public DataTable GetEmployeeLoansDataTable(string FilterExpression, string SortExpression)
        {
            DataSet ds = new DataSet();
            List<EmployeeLoan> oPRoll_EmployeeLoans = new List<EmployeeLoan>();

            try
            {
                this.OpenConnection();

                string sqlCommand = "  SELECT PRoll_EmployeeLoan.*,EmployeeCode,EmployeeName,LoanName,Employees.CompanyId FROM PRoll_EmployeeLoan INNER JOIN proll_Loan on [PRoll_EmployeeLoan].LoanId=proll_Loan.LoanId INNER JOIN   Employees ON PRoll_EmployeeLoan.EmployeeId = Employees.EmployeeId  ";

                this.SmartOfficePayroll_FillDataset(sqlCommand, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                this.CloseConnection();
            }
            return ds.Tables[0];

        }

        /// <summary>
        /// Deletes a loan and its installments after two checks. The payroll month lock for
        /// RecoverFrom must be off, and no installment of the same employee and loan type in the
        /// loan's window may be recovered.
        /// </summary>
        public void DeleteEmployeeLoan(int EmployeeLoanId)
        {
            try
            {
                this.OpenConnection();

                int iEmployeeId = 0;
                int iLoanIdOfDB = 0;

                DateTime dtMinDateOfDB = DateTime.MinValue;
                int inoOfInstalls = 0;


                string strSelect1 = "select RecoverFrom from PRoll_EmployeeLoan WHERE  EmployeeLoanId = " + EmployeeLoanId;

                DateTime selectDate = Convert.ToDateTime(this.SmartOfficePayroll_ExecuteScalar(strSelect1));

                bool isSaved = false;
                strSelect1 = "select EmployeeId from PRoll_EmployeeLoan WHERE  EmployeeLoanId = " + EmployeeLoanId;
                iEmployeeId = this.SmartOfficePayroll_ExecuteScalarInt(strSelect1);
                PRoll_MonthManagement objMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // PRoll_MonthManagement decides whether the payroll is locked for this employee
                // from the RecoverFrom month. A true result stops the deletion before anything is
                // removed.
                isSaved = objMonthManagement.udf_IsAnyMonthIsLocked(selectDate, iEmployeeId);
                if (isSaved)
                {
                    throw new System.Exception("payroll has been locked from RecoverFrom Month., 18, 0");
                }

                string strSelect = "select EmployeeId,LoanId,RecoverFrom,NoOfInstallement FROM PRoll_EmployeeLoan WHERE  EmployeeLoanId = " + EmployeeLoanId;
                DataTable dt = new DataTable();

                this.SmartOfficePayroll_FillDataTable(strSelect, "", dt, "");

                if (dt.Rows.Count > 0)
                {
                    iEmployeeId = Convert.ToInt32(dt.Rows[0]["EmployeeId"]);
                    iLoanIdOfDB = Convert.ToInt16(dt.Rows[0]["LoanId"]);
                    dtMinDateOfDB = Convert.ToDateTime(dt.Rows[0]["RecoverFrom"]);
                    inoOfInstalls = Convert.ToInt16(dt.Rows[0]["NoOfInstallement"]);
                }

                DateTime currentDate = dtMinDateOfDB;
                // The window runs through NoOfInstallement months after RecoverFrom, so it covers
                // one month past the last installment. BETWEEN includes both ends.
                DateTime endDate = currentDate.AddMonths(inoOfInstalls);

                // The count is scoped by employee and loan type, not by EmployeeLoanId, so a
                // recovered installment of another loan of the same type in this window also
                // blocks deletion. The # delimiters are Access date-literal syntax.
                string StrSelectCount = "select COUNT(*)  from PRoll_EmployeeLoanPaymentDetails where EmployeeId=" + iEmployeeId + " and LoanId=" + iLoanIdOfDB + " and LoanRecoverMontYear between #" + currentDate.ToString("yyyy-MM-dd") + "# and #" + endDate.ToString("yyyy-MM-dd") + "# and IsRecovered='true'";

                int iCountRecovery = this.SmartOfficePayroll_ExecuteScalarInt(StrSelectCount);
                if (iCountRecovery > 0)
                {
                    throw new System.Exception("Since one of the monthly premium has been paid. So Employee Loan cannot be deleted., 18, 0");
                }

                // The header is removed first. The installment delete is limited to the same
                // employee, loan type and EmployeeLoanId.
                string strDelete1 = "DELETE FROM PRoll_EmployeeLoan WHERE EmployeeLoanId = " + EmployeeLoanId + " ";

                this.SmartOfficePayroll_ExecuteNonQuery(strDelete1);

                string strDelete2 = " DELETE  FROM PRoll_EmployeeLoanPaymentDetails WHERE  EmployeeId = " + iEmployeeId + " and LoanId=" + iLoanIdOfDB + " and EmployeeLoanId=" + EmployeeLoanId + " ";

                this.SmartOfficePayroll_ExecuteNonQuery(strDelete2);
            }
            finally
            {
                this.CloseConnection();


            }
        }

        /// <summary>
        /// Deletes one installment unless it is already marked recovered.
        /// </summary>
        public void DeleteEmployeeLoanMonthlyPremium(int EmployeeLoanPaymentDetailId)
        {
            try
            {
                this.OpenConnection();

                string strSelect = "select 1 from PRoll_EmployeeLoanPaymentDetails where EmployeeLoanPaymentDetailId=" + EmployeeLoanPaymentDetailId + " and IsRecovered='true'";
                // "select 1" yields 1 for a recovered row or no value at all. Convert.ToInt16
                // turns a null result into 0, so a missing or unrecovered row passes the check.
                int iCount = Convert.ToInt16(this.SmartOfficePayroll_ExecuteScalar(strSelect));
                if (iCount > 0)
                {
                    throw new System.Exception("Monthly premium has been paid. So Employee loan Payment Details cannot be Updated., 18, 0");
                }

                string strDelete1 = "DELETE FROM  PRoll_EmployeeLoanPaymentDetails WHERE EmployeeLoanPaymentDetailId = " + EmployeeLoanPaymentDetailId + " ";

                this.SmartOfficePayroll_ExecuteNonQuery(strDelete1);

            }
            finally
            {
                this.CloseConnection();
            }
        }

    }
}
