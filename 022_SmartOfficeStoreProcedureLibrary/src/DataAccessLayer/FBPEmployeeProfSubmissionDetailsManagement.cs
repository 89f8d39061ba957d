/*
 * Stores, checks, reads and deletes employee proof submissions against flexible benefit salary
 * heads in the payroll table PRoll_FBPEmployeeProfSubmissionDetails. Every database step builds
 * SQL text and runs it through query helpers inherited from DatabaseGlobal. The two Add methods
 * first load salary-head flags and the employee's salary structure. They then work out the
 * April-to-March financial year from the invoice date and test either the LTA limits or the
 * earned-balance limit. Only then do they insert a new row (id 0) or update the existing one.
 * Methods that query open the connection themselves and close it in a finally block.
 * PRoll_MonthManagement guards saves and deletes against a locked payroll month. The download
 * methods return an attached proof file as base64 text, from cloud storage or from local disk.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
using DocumentFormat.OpenXml;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Globalization;
using eTimeMate_Library.ClassObj;
using FBPEmployeeProfSubmissionDetails = SmartOfficeStoreProcedureLibrary.Models.FBPEmployeeProfSubmissionDetails;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data access class for proof submissions. Methods that query open and close the inherited
    /// connection themselves, so callers need not call them in any order. The tenant context and
    /// session user given to the constructor are passed on to each helper manager this class
    /// creates.
    /// </summary>
    public class FBPEmployeeProfSubmissionDetailsManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context, also passed to the base class. The cloud branch of both download methods
        /// reads DatabaseName from it, so those branches need a non-null tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user, passed with the tenant to PRoll_MonthManagement, SettingManagement and
        /// DatabaseSettingsManagement.
        /// </summary>
        private readonly SystemUser objSessionSystemUser = null;
        AuditLogManagement objAuditLogManagement = null;

        /// <summary>
        /// Both arguments are optional. The tenant goes to the DatabaseGlobal base constructor
        /// before the fields are set.
        /// </summary>
        public FBPEmployeeProfSubmissionDetailsManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
          
        }

        /// <summary>
        /// Doubles every single quote, so text can sit inside a single-quoted SQL literal. For
        /// example, it's becomes it''s. A null value stays null, and string concatenation then
        /// writes it as empty text between the quotes.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Overwrites the stored row with every field of the object except PaidInMonth, with no
        /// balance or lock check. LastModifiedDate comes from the object, not the clock. If no row
        /// has the given id, the UPDATE changes nothing and no error is raised here.
        /// </summary>
        public void UpdateFBPEmployeeProfSubmissionDetails(FBPEmployeeProfSubmissionDetails objFBPEmployeeProfSubmissionDetails)
        {
            try
            {
                OpenConnection();

                // Dates use the invariant culture, so they are always written as yyyy-MM-dd, or
                // with a T-separated time for LastModifiedDate, whatever the thread culture.
                // Bool.ToString gives True or False, which is written as quoted text. The
                // free-text fields pass through EscapeSqlText because they sit inside quotes.
                string sqlQuery = @" UPDATE PRoll_FBPEmployeeProfSubmissionDetails SET    " +
                                   " EmployeeId = " + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                                    ", SalaryHeadId = " + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() +
                                    ", SubmittedProffAmount = '" + objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount.ToString() +
                                    "', InvoiceNumber = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.InvoiceNumber) +
                                    "', InvoiceDate = '" + objFBPEmployeeProfSubmissionDetails.InvoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) +
                                    "', AttchedFileName = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.AttchedFileName) +
                                    "', IsApproved = '" + objFBPEmployeeProfSubmissionDetails.IsApproved.ToString() +
                                    "', LastModifiedDate = '" + objFBPEmployeeProfSubmissionDetails.LastModifiedDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                                    "', LastModifiedBy = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.LastModifiedBy) +
                                    "', Remarks = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.Remarks) +

                                   @"'    " + 
                                   " WHERE  FBPEmployeeProfSubmissionId = " + objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId.ToString() + "  ";

                SmartOfficePayroll_ExecuteNonQuery(sqlQuery, "");

            }
            finally
            {
                // Runs whether or not the UPDATE throws, so a failed statement still releases the
                // connection.
                CloseConnection();
            }

        }
        /// <summary>
        /// Approves or declines one submission. Only IsApproved, Remarks, LastModifiedBy and
        /// PaidInMonth are set, so LastModifiedDate keeps its old value. Unlike the Add methods, no
        /// balance, LTA or locked-month check runs before the write.
        /// </summary>
        public void FBPEmployeeProfSubmissionDetailsApprovedDeclined(int FBPEmployeeProfSubmissionId, Boolean IsApproved, String  Remarks,String LastModifiedBy,DateTime PaidInMonth)
        {
            try
            {
                OpenConnection();

                // PaidInMonth is formatted yyyy-MM-dd with the invariant culture. A 1900-01-01
                // value is stored as is, the same value the other methods read as no payroll
                // month.
                string sqlQuery = "UPDATE PRoll_FBPEmployeeProfSubmissionDetails SET IsApproved='" + IsApproved.ToString() + "',Remarks='"+ EscapeSqlText(Remarks)+"',LastModifiedBy='"+ EscapeSqlText(LastModifiedBy) + "',PaidInMonth='" + PaidInMonth.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "' WHERE  FBPEmployeeProfSubmissionId = " + FBPEmployeeProfSubmissionId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(sqlQuery, "");

            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Checks a submission against its salary head's limits, then inserts or updates it.
        /// IsValidate decides whether the pay-remaining rule is enforced. It also decides how the
        /// used amount is summed. With true, only other approved rows count, plus this amount if it
        /// is approved. With false, every other row counts and this amount is always added. The LTA
        /// count limits and the locked-month check run either way.
        /// </summary>
        public void AddFBPEmployeeProfSubmissionDetails(FBPEmployeeProfSubmissionDetails objFBPEmployeeProfSubmissionDetails,bool IsValidate = true)
        {
            try
            {
                // Id 0 picks the INSERT at the end; any other id picks the UPDATE. The same id is
                // excluded with <> in every count and sum below, so re-saving an existing row
                // never counts it twice.
                int FBPEmployeeProfSubmissionId = objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId;
                int EmployeeId = objFBPEmployeeProfSubmissionDetails.EmployeeId;
                int SalaryHeadId = objFBPEmployeeProfSubmissionDetails.SalaryHeadId;
                // Text fields are escaped once here, because the INSERT and UPDATE at the end
                // place them directly inside quoted literals.
                string InvoiceNumber = EscapeSqlText(objFBPEmployeeProfSubmissionDetails.InvoiceNumber);
                // The amount is held as a double and converted back to decimal where it is added
                // to the used total.
                double SubmittedProffAmount = Convert.ToDouble(objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount);
                Boolean IsApproved = objFBPEmployeeProfSubmissionDetails.IsApproved;
                String Remarks = EscapeSqlText(objFBPEmployeeProfSubmissionDetails.Remarks);
                String LastModifiedBy = EscapeSqlText(objFBPEmployeeProfSubmissionDetails.LastModifiedBy);
                DateTime PaidInMonth = objFBPEmployeeProfSubmissionDetails.PaidInMonth;
                // Kept as a yyyy-MM-dd string for the SQL at the end, and parsed back into a
                // DateTime further down to find the financial year.
                String InvoiceDate = objFBPEmployeeProfSubmissionDetails.InvoiceDate.ToString("yyyy-MM-dd");
                string AttchedFileName = EscapeSqlText(objFBPEmployeeProfSubmissionDetails.AttchedFileName);

                OpenConnection();

                Boolean blnIsPayRemainingAmountTaxableAtEnd = false;
                // isnull turns a missing flag into 0, so Convert.ToBoolean gives false for a head
                // with no value set.
                string sqlQuery = "select isnull(IsPayRemainingAmountTaxableAtEnd,0) from PRoll_SalaryHeads where  SalaryHeadId=" + SalaryHeadId.ToString();
                blnIsPayRemainingAmountTaxableAtEnd = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlQuery, ""));

               
                decimal decMaxAmountAllowed = 0;
                decimal decmTotalAmountUtilized = 0;

                // Read here but only used in the non-LTA branch, where a true value lets an
                // over-limit amount through.
                sqlQuery = "select isnull(IsProfSubmissionRequired,0) from PRoll_SalaryHeads where  SalaryHeadId=" + SalaryHeadId.ToString();
                Boolean blnIsProfSubmissionMandatory = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlQuery, ""));

                
                if (IsValidate)
                {
 
                    // When validating, a head that pays the remaining amount at the end must have
                    // a payroll month. 1900-01-01 is the value this code treats as none, as the
                    // message states.
                    if (blnIsPayRemainingAmountTaxableAtEnd && PaidInMonth == Convert.ToDateTime("1900-01-01"))
                    {
                        throw new Exception("If pay as proof submitted is selected then payroll month cannot be none., 18, 0");
                    }
                }

                // Any month whose year is not 1900 is checked against the attendance lock,
                // whatever IsValidate is. A locked month stops the save before any limit query
                // runs.
                if (PaidInMonth.Year != 1900)
                {
                    PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                    Boolean blnIsLocked = objPRoll_MonthManagement.IsAttendanceLocked(PaidInMonth.ToString("yyyy-MM-dd"), "");

                    if (blnIsLocked)
                    {
                        throw new Exception("Selected PayMonth is locked., 18, 0");
                    }
                }

               

                // The employee's salary structure selects which structure-head row supplies the
                // exemption reference. Of several rows, the one with the latest ValidFrom wins.
                string SalaryStrctureSQry = "select SalaryStructureId from Employees where EmployeeId=" + EmployeeId.ToString();
                int SalaryStructureId = SmartOfficePayroll_ExecuteScalarInt(SalaryStrctureSQry, "");

                string TDSExemptSql = "select top 1 TDSExemptionReferenceId from PRoll_SalaryStructureHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and SalaryStructureId=" + SalaryStructureId.ToString()+" order by ValidFrom desc ";

                int TDSExemptionReferenceId = SmartOfficePayroll_ExecuteScalarInt(TDSExemptSql, "");

                int intFinancialYear = 0;
                DateTime decInvoiceDate =  Convert.ToDateTime( InvoiceDate);

               

                // The financial year starts in April. An invoice dated 2023-06-15 has month 6, so
                // the year is 2023. An invoice dated 2023-02-10 has month 2, so AddYears(-1) makes
                // it 2022.
                if (decInvoiceDate.Month >= 4)
                {
                    intFinancialYear = Convert.ToInt32(decInvoiceDate.Year);  
                }
                else
                {
                    intFinancialYear = Convert.ToInt32(decInvoiceDate.AddYears(-1).Year); 
                }


                string FinancialYearBegin = Convert.ToString(intFinancialYear) + "-04-01";
                // For year 2022, the range is 2022-04-01 to 2023-04-01. BETWEEN includes both
                // ends, so a row dated on that closing April 1 also falls inside the range.
                string FinancialYearEnd = Convert.ToString(intFinancialYear + 1) + "-04-01";

                string SubFinancialYearBegin = Convert.ToString(decInvoiceDate.Year) + "-04-01";
                string SubFinancialYearEnd = Convert.ToString(decInvoiceDate.Year) + "-12-31";

                // Reference id 15 follows the LTA rules, which check counts per year and per block
                // and then a limit taken from the head's FBP setup plus the LTA carry-over. Every
                // other id goes to the else branch and is checked against the earned amount.
                if (TDSExemptionReferenceId == 15)
                {
                    //Here we know that this is LTA.
                    sqlQuery = "select 1 from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinancialYearBegin + "# and #" + FinancialYearEnd + "# and IsApproved=1 and FBPEmployeeProfSubmissionId<>" + FBPEmployeeProfSubmissionId.ToString() +
                            " and EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString();


                   int intCheckCalenderYear=  SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    // Any other approved row for the same employee and head inside the
                    // financial-year range rejects this one. The range searched is the
                    // April-to-April window computed above, whatever the message says about a
                    // calendar year.
                    if (intCheckCalenderYear > 0)
                    {
                        throw new Exception("LTA can be availed once in a CalendarYear.");
                       
                    }



                    int intMinBlockYear = 0;
                    int intMaxBlockYear = 0;

                    int intYear = 0;
                    intYear = System.Convert.ToInt16(decInvoiceDate.Year);

                    // Finds the LTA block whose BlockFromYear to BlockToYear span holds the
                    // invoice's calendar year. Only the first returned row is used.
                    string LtaBlockYearsSql = "select BlockFromYear,BlockToYear from PRoll_LTABlockYears where " + intYear.ToString() + " between BlockFromYear and BlockToYear ";

                    DataTable dtTblLtaBlockYear = new DataTable();
                    SmartOfficePayroll_FillDataTable(LtaBlockYearsSql, "", dtTblLtaBlockYear, "");

                    // With no matching block row, both years stay 0, so the count below searches
                    // the range 0-01-01 to 0-12-31.
                    if (dtTblLtaBlockYear.Rows.Count > 0)
                    {
                        intMinBlockYear = Convert.ToInt32(dtTblLtaBlockYear.Rows[0]["BlockFromYear"]);
                        intMaxBlockYear = Convert.ToInt32(dtTblLtaBlockYear.Rows[0]["BlockToYear"]);
                    }

                    string SubscriptionYearBegin = Convert.ToString(intMinBlockYear) + "-01-01";
                    string SubscriptionYearEnd = Convert.ToString(intMaxBlockYear) + "-12-31";

                    int intApprovedAvailedLTAForBlock = 0;
                    sqlQuery = "select isnull(COUNT(*),0) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + SubscriptionYearBegin + "# and #" + SubscriptionYearEnd + "# and IsApproved=1 and EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() + " and FBPEmployeeProfSubmissionId<>" + FBPEmployeeProfSubmissionId.ToString();

                    intApprovedAvailedLTAForBlock = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    // Two or more other approved rows in the block reject this one, so at most two
                    // are ever stored as approved there. For example, a block from 2022 to 2025
                    // that already holds approved claims in 2022 and 2024 gives a count of 2, and
                    // the claim is refused.
                    if (intApprovedAvailedLTAForBlock >= 2)
                    {
                        throw new Exception("LTA can be availed twice in the block of '" + intMinBlockYear.ToString() + "' to '" + intMaxBlockYear.ToString() + "', 18, 0");
                       
                    }
                 


                    if (IsValidate)
                    {
                        sqlQuery = "select SUM(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinancialYearBegin + "# and #" + FinancialYearEnd + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " and IsApproved=1 and FBPEmployeeProfSubmissionId<>" + FBPEmployeeProfSubmissionId.ToString();


                        decmTotalAmountUtilized = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                        // Example: other approved rows total 30000 and this claim is 8000. An
                        // approved claim makes the used total 38000, while a pending one leaves it
                        // at 30000.
                        if (IsApproved) decmTotalAmountUtilized += Convert.ToDecimal(SubmittedProffAmount);
                    }
                    else
                    {
                        sqlQuery = "select SUM(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinancialYearBegin + "# and #" + FinancialYearEnd + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString()
                            +" and FBPEmployeeProfSubmissionId<>" + FBPEmployeeProfSubmissionId.ToString();

                        decmTotalAmountUtilized = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                        // Without validation, pending and approved rows alike are summed, and this
                        // claim's amount is always added.
                        decmTotalAmountUtilized += Convert.ToDecimal(SubmittedProffAmount);

                    }

      

                    int intIsMonthlyFBP = 0;
                    sqlQuery = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and IsFBP='true' and FBPType='Monthly'";
                    intIsMonthlyFBP = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    int intIsYearlyFBP = 0;
                    sqlQuery = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + " and IsFBP='true' and FBPType='Yearly'";
                    intIsYearlyFBP = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    // A monthly head's limit is the FBP it earned month by month within the
                    // financial year. A yearly head's limit is its stored yearly total for that
                    // year. If the head is neither, the limit starts at 0 and only the carry-over
                    // below can raise it.
                    if (intIsMonthlyFBP > 0)
                    {
                        sqlQuery = " select  SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise " +
                            "where SalaryMonthYear between #" + FinancialYearBegin + "# and #" + FinancialYearEnd + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString();
                        decMaxAmountAllowed = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");
                         

                    }
                    else if (intIsYearlyFBP > 0)
                    {
                            sqlQuery = " select YearlyTotalAmount from PRoll_EmployeeFBPYearly where EmployeeId=" + EmployeeId.ToString() +
                       " and SalaryHeadId=" + SalaryHeadId.ToString() + " and FinancialYear='" + intFinancialYear.ToString() + "' ";
                        decMaxAmountAllowed = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");
                    }

                    // The carry-over row is matched on the invoice's calendar year, not on the
                    // financial year computed above. It is added on top of whichever limit was
                    // chosen.
                    sqlQuery = " select CarryOverAmount from PRoll_EmployeeLTAAdjustment where EmployeeId=" + EmployeeId.ToString() + " and ToFinancialYear='" + decInvoiceDate.Year.ToString() + "'";
                    decMaxAmountAllowed += SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    // Example: an earned FBP of 40000 plus a carry-over of 5000 gives a limit of
                    // 45000. A used total of 46000 then rejects the claim, while 45000 passes.
                    if (decmTotalAmountUtilized > decMaxAmountAllowed)
                    {
                        throw new Exception("You have exceeded the allowed balance., 18, 0");
                    }
                   

                }
                else{
                    // The local PaidinMonth differs from the PaidInMonth field only in case. A
                    // year-1900 month becomes the financial-year end, so an invoice dated
                    // 2023-06-15 with no payroll month is measured up to 2024-04-01.
                    DateTime PaidinMonth = Convert.ToDateTime(PaidInMonth);
                    if (Convert.ToDateTime(PaidInMonth) < Convert.ToDateTime("1901-01-01")) { PaidinMonth  = Convert.ToDateTime(FinancialYearEnd); }

                    string TheoriticalAmountLTASql = "";

                     
                    // The used amount is built the same way as in the LTA branch, using the full
                    // financial-year range.
                    if (IsValidate)
                    {
                        sqlQuery = "select SUM(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinancialYearBegin + "# and #" + FinancialYearEnd + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString()+
                                   " and IsApproved=1 and FBPEmployeeProfSubmissionId<>" + FBPEmployeeProfSubmissionId.ToString(); ;

                        decmTotalAmountUtilized = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                        if (IsApproved) decmTotalAmountUtilized += Convert.ToDecimal(SubmittedProffAmount);
                    }
                    else
                    {
                        sqlQuery = "select SUM(SubmittedProffAmount) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinancialYearBegin + "# and #" + FinancialYearEnd + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + 
                                  " and FBPEmployeeProfSubmissionId<>" + FBPEmployeeProfSubmissionId.ToString();

                        decmTotalAmountUtilized = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                       
                        decmTotalAmountUtilized += Convert.ToDecimal(SubmittedProffAmount);

                    }


                    int intIsMonthlyFBP = 0;
                    sqlQuery = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString() + "  and IsFBP=1 and FBPType='Monthly'";
                    intIsMonthlyFBP = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    // These start at 0 and stay 0 unless the head is monthly. The exception
                    // message below prints them either way.
                    decimal decFBPAmount = 0, decArearAmount =0 ;
                    decimal TheoriticalAmount = 0;
                    int intYearlyFBPInCompany = 0;
                    sqlQuery = "select 1 from PRoll_MasterCompany where FBPType='Yearly'";
                    intYearlyFBPInCompany = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");


                    // Only a monthly head gets a non-zero limit here. Earned money is the sum of
                    // actual salary-head amounts from the financial-year start to PaidinMonth.
                    // When the head pays the remaining amount at the end, the earned-FBP
                    // month-wise table is used instead.
                    if (intIsMonthlyFBP > 0)
                    {
                        sqlQuery = "select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads " +
                            "where SalaryMonthYear between #" + FinancialYearBegin + "# and #" + PaidinMonth.ToString("yyyy-MM-dd") + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " ";

                        if (blnIsPayRemainingAmountTaxableAtEnd)
                            sqlQuery = "select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise " +
                                   "where SalaryMonthYear between #" + FinancialYearBegin + "# and #" + PaidinMonth.ToString("yyyy-MM-dd") + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " ";


                        decFBPAmount = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");



                        //Calculate Arrerar Amount
                        string sqlArrear = "select  SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() +" and ArrearEarnedMonth between #" + FinancialYearBegin + "# and #" + PaidinMonth.ToString("yyyy-MM-dd") + "#";

                         // Arrears for this head inside the same window also raise the limit.
                         decArearAmount = SmartOfficePayroll_ExecuteScalarDecimal(sqlArrear, "");
                         /*add FBP amount for months not processed */
                        string LastSpecAmountDate = @"select top 1 SalaryMonthYear  from PRoll_EmployeeActualEarningSalaryHeads " +
                            "where SalaryMonthYear between #" + FinancialYearBegin + "# and #" + PaidinMonth.ToString("yyyy-MM-dd") + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " order by SalaryMonthYear desc";

                        // Latest processed salary month for this head in the window. A result in
                        // year 1900 is treated as no processed month, and nothing planned is
                        // added.
                        DateTime LastSpecAmount = SmartOfficePayroll_ExecuteScalarDateTime(LastSpecAmountDate, "");
                        if (LastSpecAmount.Year != 1900)
                        {
                            // When the last processed month is not March, planned FBP is added
                            // from the next month through PaidinMonth. March is the last month of
                            // the financial year. Example: processed up to 2023-09-01 with
                            // PaidinMonth 2024-01-01 adds the planned amounts from 2023-10-01 to
                            // 2024-01-01.
                            if (LastSpecAmount.Month!=3)
                            {
                                string LastSpecAmountDateSql = @"select SUM(FBPAmount) from PRoll_EmployeeFBPMonthWise " +
                       "where SalaryMonthYear between #" + LastSpecAmount.AddMonths(1).ToString("yyyy-MM-dd") + "# and #" + PaidinMonth.ToString("yyyy-MM-dd") + "#  and SalaryHeadId=" + SalaryHeadId.ToString() + " and EmployeeId=" + EmployeeId.ToString() + " ";
                                TheoriticalAmount = SmartOfficePayroll_ExecuteScalarDecimal(LastSpecAmountDateSql, "");
                            }
                        }
                        // Example: 12000 planned plus 3000 arrears plus 45000 earned gives a limit
                        // of 60000.
                        decMaxAmountAllowed = TheoriticalAmount + decArearAmount + decFBPAmount;



                            sqlQuery = "select IsAcceptDeclaration from proll_Salaryheads where SalaryHeadId=" + SalaryHeadId.ToString();
                        var IsAcceptDeclaration = SmartOfficePayroll_ExecuteScalarBool(sqlQuery, "");
                        // A head that accepts declarations caps the limit at the employee's yearly
                        // total for the financial year. A computed 60000 against a yearly total of
                        // 50000 becomes 50000.
                        if (IsAcceptDeclaration)
                        {
                            decimal YearlyTotalAmount = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyTotalAmount from PRoll_EmployeeFBPMonthly where EmployeeId=" + EmployeeId.ToString() + " and FinancialYear=" + intFinancialYear.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() ,"");
                            if (decMaxAmountAllowed > YearlyTotalAmount) decMaxAmountAllowed = YearlyTotalAmount;
                        }


                    }

                    // The over-limit check is skipped whenever the head requires proof submission.
                    // So a head that is not monthly keeps a limit of 0 and rejects any positive
                    // used total unless that flag is set.
                    if (decmTotalAmountUtilized > decMaxAmountAllowed && blnIsProfSubmissionMandatory == false)
                    {

                        // The message lists earned, planned and limit figures on separate lines
                        // ahead of the error text.
                        throw new Exception( "TotalFBPEarnedAmount - " + decFBPAmount.ToString() + Environment.NewLine + "FBPTheoriticalAmount-" + TheoriticalAmount.ToString() + Environment.NewLine + "FBPAllotedAmount-" + decMaxAmountAllowed.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + "You have excedded the allowed balance.");
                    }

                }

        
                // A new row gets LastModifiedDate from today's date without a time, not from the
                // object. Every value, numbers included, is written as a quoted literal.
                if (FBPEmployeeProfSubmissionId == 0)
                {
                    sqlQuery = @"INSERT INTO PRoll_FBPEmployeeProfSubmissionDetails (EmployeeId, SalaryHeadId,SubmittedProffAmount, InvoiceNumber, InvoiceDate, AttchedFileName, IsApproved, LastModifiedDate,LastModifiedBy, Remarks,PaidInMonth) " +
                                       "Values ( '" + EmployeeId.ToString() +
                                       "', '" + SalaryHeadId.ToString() +
                                       "', '" + SubmittedProffAmount.ToString() +
                                       "','" + InvoiceNumber + 
                                       "', '" + InvoiceDate +
                                       "', '" + AttchedFileName +

                                       "'  , '" + IsApproved.ToString() +
                                       "', '" + System.DateTime.Now.ToString("yyyy-MM-dd") + 
                                       "', '" + LastModifiedBy +
                                       "', '" + Remarks +
                                       "','" + PaidInMonth.ToString("yyyy-MM-dd") +
                                      "' ) ";

                    SmartOfficePayroll_ExecuteNonQuery(sqlQuery, "");

                }
                else
                {
                    // The UPDATE rewrites every column, including PaidInMonth and the attached
                    // file name, and stamps today's date as LastModifiedDate.
                    sqlQuery = @" UPDATE PRoll_FBPEmployeeProfSubmissionDetails SET    " +
                        " EmployeeId = " + EmployeeId.ToString() +
                        ", SalaryHeadId = " + SalaryHeadId.ToString() +
                        ", SubmittedProffAmount = '" + SubmittedProffAmount.ToString() +
                        "', InvoiceNumber = '" + InvoiceNumber +
                        "', InvoiceDate = '" + InvoiceDate +
                        "', IsApproved = '" + IsApproved.ToString() +
                        "', LastModifiedDate = '" + DateTime.Now.ToString("yyyy-MM-dd") +
                        "', LastModifiedBy ='" + LastModifiedBy +
                        "', Remarks = '" + Remarks +
                        "' , AttchedFileName = '" + AttchedFileName +
                        "' ,PaidInMonth='" + PaidInMonth.ToString("yyyy-MM-dd") + 
                        "' WHERE  FBPEmployeeProfSubmissionId = " + FBPEmployeeProfSubmissionId.ToString() +
                       " ";

                    SmartOfficePayroll_ExecuteNonQuery(sqlQuery, "");

                }

            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// A second save path with its own checks, which always run. It adds a two-way rule tying
        /// the pay-remaining flag to the payroll month, but does no locked-month check. Its sums
        /// are wrapped in ISNULL, and its date literals are quoted rather than wrapped in #. Its
        /// limit sources also differ from AddFBPEmployeeProfSubmissionDetails. LastModifiedDate is
        /// taken from the object for both INSERT and UPDATE.
        /// </summary>
        public void AddFBPEmployeeProfSubmissionAllDetails(FBPEmployeeProfSubmissionDetails objFBPEmployeeProfSubmissionDetails)
        {
            try
            {
                OpenConnection();

                Boolean blnIsPayRemainingAmountTaxableAtEnd = false;
                string sqlQuery = "select  isnull(IsPayRemainingAmountTaxableAtEnd,0) from PRoll_SalaryHeads where  SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString();
                blnIsPayRemainingAmountTaxableAtEnd = Convert.ToBoolean(SmartOfficePayroll_ExecuteScalar(sqlQuery, ""));
                string PaidInMonth = "1900 - 01 - 01";
                // The month is formatted yyyy-MM-dd with the current culture, and the rules below
                // compare that text with 1900-01-01.
                PaidInMonth = objFBPEmployeeProfSubmissionDetails.PaidInMonth.ToString("yyyy-MM-dd");
                // The two checks together require a payroll month exactly when the head pays the
                // remaining amount at the end. A flagged head with 1900-01-01 fails the first
                // check. An unflagged head with a real month, such as 2024-01-01, fails the
                // second.
                if (blnIsPayRemainingAmountTaxableAtEnd && PaidInMonth == "1900-01-01")
                {
                    throw new Exception("If pay as proof submitted is selected then payroll month cannot be none., 18, 0");
                }
                if (blnIsPayRemainingAmountTaxableAtEnd == false && PaidInMonth != "1900-01-01")
                {
                    throw new Exception("If pay as proof submitted is not selected then payroll month should be none., 18, 0");
                }

                string SalaryStrctureSQry = " select SalaryStructureId from Employees where EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString();
                // Convert.ToInt16 throws OverflowException for a value outside -32768 to 32767, so
                // both the structure id and the exemption reference must fit in that range.
                int SalaryStructureId = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SalaryStrctureSQry, ""));

                string TDSExemptSql = "select top 1 TDSExemptionReferenceId from PRoll_SalaryStructureHeads where SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and SalaryStructureId = " + SalaryStructureId.ToString() + " order by ValidFrom desc";

                int TDSExemptionReferenceId = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(TDSExemptSql, ""));

                int FinacialYearMonth = 0;
                int intFinancialYear = 0;
                // Same April-based rule as the other Add method. Month 4 or later keeps the
                // invoice year; January to March uses the year before.
                FinacialYearMonth = Convert.ToInt16(objFBPEmployeeProfSubmissionDetails.InvoiceDate.Month);
                if (FinacialYearMonth >= 4)
                {
                    intFinancialYear = Convert.ToInt16(objFBPEmployeeProfSubmissionDetails.InvoiceDate.Year);

                }
                else
                {

                    int yr = objFBPEmployeeProfSubmissionDetails.InvoiceDate.AddYears(-1).Year;
                    intFinancialYear = Convert.ToInt16(yr);
                }


                string FinancialYearBegin = Convert.ToString(intFinancialYear) + "-04-01";
                string FinancialYearEnd = Convert.ToString(intFinancialYear + 1) + "-04-01";

                string SubFinancialYearBegin = Convert.ToString(objFBPEmployeeProfSubmissionDetails.InvoiceDate.Year) + "-04-01";
                string SubFinancialYearEnd = Convert.ToString(objFBPEmployeeProfSubmissionDetails.InvoiceDate.Year) + "-12-31";

                int intMinBlockYear = 0;
                int intMaxBlockYear = 0;

                // Same LTA rules as in AddFBPEmployeeProfSubmissionDetails: one approved row per
                // financial-year range, at most two approved rows per block, then a limit check.
                if (TDSExemptionReferenceId == 15)
                {
                    //Here we know that this is LTA.
                    sqlQuery = "select 1 from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between '" + FinancialYearBegin + "' and '" + FinancialYearEnd + "' and IsApproved=1 and FBPEmployeeProfSubmissionId<>" + objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId.ToString() +
                            " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() + " and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + "";


                    int intCheckCalenderYear = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    if (intCheckCalenderYear > 0)
                    {
                       
                        throw new Exception("LTA can be availed once in a CalendarYear., 18, 0");

                    }

                    int intYear = 0;
                    intYear = System.Convert.ToInt16(objFBPEmployeeProfSubmissionDetails.InvoiceDate.Year);

                    // The year is compared as a quoted literal. With no block row found, the block
                    // range becomes 0-01-01 to 0-12-31, as in the other Add method.
                    string LtaBlockYearsSql = "select BlockFromYear,BlockToYear from PRoll_LTABlockYears where '" + intYear.ToString() + "' between BlockFromYear and BlockToYear ";

                    DataTable dtTblLtaBlockYear = new DataTable();
                    SmartOfficePayroll_FillDataTable(LtaBlockYearsSql, "", dtTblLtaBlockYear, "");

                    if (dtTblLtaBlockYear.Rows.Count > 0)
                    {
                        intMinBlockYear = Convert.ToInt32(dtTblLtaBlockYear.Rows[0]["BlockFromYear"]);
                        intMaxBlockYear = Convert.ToInt32(dtTblLtaBlockYear.Rows[0]["BlockToYear"]);
                    }

                    string SubscriptionYearBegin = Convert.ToString(intMinBlockYear) + "-01-01";
                    string SubscriptionYearEnd = Convert.ToString(intMaxBlockYear) + "-12-31";

                    int intApprovedAvailedLTAForBlock = 0;
                    sqlQuery = "select isnull(COUNT(*),0) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between '" + SubscriptionYearBegin + "' and '" + SubscriptionYearEnd + "' and IsApproved=1 and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() + " and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and FBPEmployeeProfSubmissionId<>" + objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId.ToString();

                    intApprovedAvailedLTAForBlock = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    if (intApprovedAvailedLTAForBlock >= 2)
                    {
                       
                        throw new Exception("LTA can be availed twice in the block of '" + intMinBlockYear.ToString() + "' to '" + intMaxBlockYear.ToString() + "', 18, 0");

                    }

                    // ISNULL around the sum gives 0 when there are no other approved rows, instead
                    // of a null result.
                    sqlQuery = "select ISNULL(SUM(ISNULL(SubmittedProffAmount,0)),0) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between '" + FinancialYearBegin + "' and '" + FinancialYearEnd + "'  and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                             " and IsApproved=1 and FBPEmployeeProfSubmissionId<>" + objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId.ToString();


                    decimal decmTotalAmountUtilized = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    // Only an approved claim adds its own amount. A pending one is checked on the
                    // other approved rows alone.
                    if (objFBPEmployeeProfSubmissionDetails.IsApproved) { decmTotalAmountUtilized += objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount; }

                    int intIsMonthlyFBP = 0;
                    sqlQuery = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and IsFBP='true' and FBPType='Monthly'";
                    intIsMonthlyFBP = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    int intIsYearlyFBP = 0;
                    sqlQuery = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and IsFBP='true' and FBPType='Yearly'";
                    intIsYearlyFBP = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    decimal decMaxAmountAllowed = 0;
                    string LTAAdjSql = "";
                    if (intIsMonthlyFBP > 0)
                    {
                        // A monthly head's limit here sums the planned month-wise FBP table for
                        // the financial year, where the other Add method sums the earned
                        // month-wise table.
                        sqlQuery = " select  ISNULL(SUM(ISNULL(FBPAmount,0)),0) from PRoll_EmployeeFBPMonthWise " +
                            "where SalaryMonthYear between '" + FinancialYearBegin + "' and '" + FinancialYearEnd + "'  and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString();
                        decMaxAmountAllowed = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");


                    }
                    else if (intIsYearlyFBP > 0)
                    {
                        sqlQuery = " select isnull(YearlyTotalAmount,0) from PRoll_EmployeeFBPYearly where EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                            " and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and FinancialYear='" + intFinancialYear.ToString() + "' ";
                        decMaxAmountAllowed = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");
                    }


                    // The adjustment adds the alloted amount plus any carry-over, matched on the
                    // invoice's calendar year. Example: an alloted 20000 with a carry-over of 5000
                    // on a monthly limit of 30000 gives 55000.
                    LTAAdjSql = " select FBPAllotedAmount+ISNULL(CarryOverAmount,0) from PRoll_EmployeeLTAAdjustment where EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() + " and ToFinancialYear='" + objFBPEmployeeProfSubmissionDetails.InvoiceDate.Year.ToString() + "'";
                    decMaxAmountAllowed += SmartOfficePayroll_ExecuteScalarInt(LTAAdjSql, "");

                    if (decmTotalAmountUtilized > decMaxAmountAllowed)
                    {
                        throw new Exception("You have excedded the allowd balance., 18, 0");

                    }

                }
                else
                {
                    // A year-1900 month becomes the financial-year end. The used amount here is
                    // summed only up to PaidinMonth, not over the whole financial year.
                    DateTime PaidinMonth = Convert.ToDateTime(PaidInMonth);
                    if (Convert.ToDateTime(PaidInMonth) < Convert.ToDateTime("1901-01-01")) { PaidinMonth = Convert.ToDateTime(FinancialYearEnd); }

                    sqlQuery = " select ISNULL(SUM(ISNULL(SubmittedProffAmount,0)),0) from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between '" + FinancialYearBegin + "' and '" + PaidinMonth.ToString() + "'  and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                                " and IsApproved=1 and FBPEmployeeProfSubmissionId<>" + objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId.ToString();

                    decimal decmTotalAmountUtilized = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    if (objFBPEmployeeProfSubmissionDetails.IsApproved) { decmTotalAmountUtilized += objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount; }


                    int intIsMonthlyFBP = 0;
                    sqlQuery = "select 1 from PRoll_SalaryHeads where SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + "  and IsFBP='true' and FBPType='Monthly'";
                    intIsMonthlyFBP = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                    decimal decMaxAmountAllowed = 0;
                    decimal decFBPAmount = 0;
                    int intYearlyFBPInCompany = 0;
                    sqlQuery = "select 1 from PRoll_MasterCompany where FBPType='Yearly'";
                    intYearlyFBPInCompany = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");
                    // A monthly head's limit is the actual earned amount up to PaidinMonth, plus
                    // planned FBP after the last processed month. Unlike the other Add method,
                    // there is no March test, no arrears and no declaration cap. Otherwise, if any
                    // company row has a yearly FBP type, the employee's yearly total for the year
                    // is used.
                    if (intIsMonthlyFBP > 0)
                    {
                        sqlQuery = "select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads " +
                            "where SalaryMonthYear between '" + FinancialYearBegin + "' and '" + PaidinMonth.ToString() + "'  and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +" ";

                        decFBPAmount = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");

                        string LastSpecAmountDate = "select top 1 SalaryMonthYear  from PRoll_EmployeeActualEarningSalaryHeads " +
                            "where SalaryMonthYear between '" + FinancialYearBegin + "' and '" + PaidinMonth.ToString() + "'  and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() + " order by SalaryMonthYear desc";
                        DateTime LastSpecAmount = SmartOfficePayroll_ExecuteScalarDateTime(LastSpecAmountDate, "");
                        string LastSpecAmountDateSql = "select ISNULL(SUM(ISNULL(FBPAmount,0)),0) from PRoll_EmployeeFBPMonthWise where SalaryMonthYear between '" + LastSpecAmount.AddMonths(1) +
                            "' and '" + PaidinMonth.ToString() + "'  and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() + "  ";

                        // A last processed month in year 1900 means none, so no planned amount is
                        // added and the limit is the earned sum alone.
                        if (LastSpecAmount.Year != 1900) decMaxAmountAllowed += SmartOfficePayroll_ExecuteScalarDecimal(LastSpecAmountDateSql, "");
                        decMaxAmountAllowed += decFBPAmount;

                   }
                    else if (intYearlyFBPInCompany > 0)
                    {

                        sqlQuery = "select isnull(YearlyTotalAmount,0) from PRoll_EmployeeFBPYearly where EmployeeId=" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                            " and SalaryHeadId=" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() + " and FinancialYear='" + intFinancialYear.ToString() + "' ";
                        decMaxAmountAllowed = SmartOfficePayroll_ExecuteScalarInt(sqlQuery, "");
                    }

                    // There is no exemption for heads that require proof here, so a limit of 0
                    // rejects any positive used total.
                    if (decmTotalAmountUtilized > decMaxAmountAllowed)
                    {
                       
                        throw new Exception("You have excedded the allowd balance., 18, 0");

                    }

                }

                // Dates are written with the invariant culture, and LastModifiedDate keeps its
                // time part, unlike the other Add method, which stamps only today's date.
                if (objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId == 0)
                {
                    sqlQuery = @"INSERT INTO PRoll_FBPEmployeeProfSubmissionDetails (EmployeeId, SalaryHeadId,SubmittedProffAmount, InvoiceNumber, InvoiceDate, AttchedFileName, IsApproved, LastModifiedDate,LastModifiedBy, Remarks,PaidInMonth) " +
                                       "Values ( '" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                                       "', '" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() +
                                       "', '" + objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount.ToString() +
                                       "','" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.InvoiceNumber) +
                                       "', '" + objFBPEmployeeProfSubmissionDetails.InvoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) +
                                       "', '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.AttchedFileName) +
                                       "', '" + objFBPEmployeeProfSubmissionDetails.IsApproved.ToString() +
                                       "', '" + objFBPEmployeeProfSubmissionDetails.LastModifiedDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                                       "', '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.LastModifiedBy) +
                                       "', '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.Remarks) +
                                       "','" + objFBPEmployeeProfSubmissionDetails.PaidInMonth.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) +
                                      "' ) ";

                    SmartOfficePayroll_ExecuteNonQuery(sqlQuery, "");

                }
                else
                {
                    // Same full-row overwrite as the INSERT's column list. The integer ids are
                    // written as quoted literals as well.
                    sqlQuery = @" UPDATE PRoll_FBPEmployeeProfSubmissionDetails SET    " +
                        " EmployeeId = '" + objFBPEmployeeProfSubmissionDetails.EmployeeId.ToString() +
                        "', SalaryHeadId = '" + objFBPEmployeeProfSubmissionDetails.SalaryHeadId.ToString() +
                        "', SubmittedProffAmount = '" + objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount.ToString() +
                        "', InvoiceNumber = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.InvoiceNumber) +
                        "', InvoiceDate = '" + objFBPEmployeeProfSubmissionDetails.InvoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) +
                        "', AttchedFileName = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.AttchedFileName) +
                       "',IsApproved = '" + objFBPEmployeeProfSubmissionDetails.IsApproved.ToString() +
                        "', LastModifiedDate = '" + objFBPEmployeeProfSubmissionDetails.LastModifiedDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                        "', LastModifiedBy ='" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.LastModifiedBy) +
                        "', Remarks = '" + EscapeSqlText(objFBPEmployeeProfSubmissionDetails.Remarks) +
                        "',PaidInMonth='" + objFBPEmployeeProfSubmissionDetails.PaidInMonth.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) +
                        "' WHERE  FBPEmployeeProfSubmissionId = " + objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId.ToString();

                    SmartOfficePayroll_ExecuteNonQuery(sqlQuery, "");

                }



            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Loads one submission joined with its salary-head name and employee details. The inner
        /// joins mean a row whose employee or salary head no longer exists is not found. In that
        /// case the returned object keeps its default values.
        /// </summary>
        public FBPEmployeeProfSubmissionDetails GetFBPEmployeeProfSubmissionDetailsDetails(int FBPEmployeeProfSubmissionId)
        {

            DataSet MyDataSet = new DataSet();
            FBPEmployeeProfSubmissionDetails objFBPEmployeeProfSubmissionDetails = new FBPEmployeeProfSubmissionDetails();
            objFBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId = 0;

            try
            {
                OpenConnection();



                string sqlQry = @"SELECT PRoll_FBPEmployeeProfSubmissionDetails.FBPEmployeeProfSubmissionId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId, PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, PRoll_FBPEmployeeProfSubmissionDetails.SubmittedProffAmount, PRoll_FBPEmployeeProfSubmissionDetails.InvoiceNumber, PRoll_FBPEmployeeProfSubmissionDetails.InvoiceDate, PRoll_FBPEmployeeProfSubmissionDetails.AttchedFileName, PRoll_FBPEmployeeProfSubmissionDetails.IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.LastModifiedDate, PRoll_FBPEmployeeProfSubmissionDetails.LastModifiedBy, PRoll_FBPEmployeeProfSubmissionDetails.Remarks,PRoll_FBPEmployeeProfSubmissionDetails.PaidInMonth, PRoll_SalaryHeads.SalaryHeadName, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode FROM (PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId) INNER JOIN Employees ON PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId WHERE  FBPEmployeeProfSubmissionId = " + FBPEmployeeProfSubmissionId.ToString();
                SmartOfficePayroll_FillDataset(sqlQry, "", MyDataSet, "");

                // The connection is closed as soon as the data is filled. The finally block closes
                // it again for the path where the fill throws.
                CloseConnection();

                if (MyDataSet.Tables[0].Rows.Count > 0)
                {
                    
                    objFBPEmployeeProfSubmissionDetails.EmployeeId = Convert.ToInt32(MyDataSet.Tables[0].Rows[0]["EmployeeId"]);
                    objFBPEmployeeProfSubmissionDetails.EmployeeCode = Convert.ToString(MyDataSet.Tables[0].Rows[0]["EmployeeCode"]);
                    objFBPEmployeeProfSubmissionDetails.EmployeeName = Convert.ToString(MyDataSet.Tables[0].Rows[0]["EmployeeName"]);
                    objFBPEmployeeProfSubmissionDetails.InvoiceNumber = Convert.ToString(MyDataSet.Tables[0].Rows[0]["InvoiceNumber"]);
                    objFBPEmployeeProfSubmissionDetails.InvoiceDate = Convert.ToDateTime(MyDataSet.Tables[0].Rows[0]["InvoiceDate"]);
                    objFBPEmployeeProfSubmissionDetails.SalaryHeadId = Convert.ToInt32(MyDataSet.Tables[0].Rows[0]["SalaryHeadId"]);
                    objFBPEmployeeProfSubmissionDetails.SubmittedProffAmount = Convert.ToDecimal(MyDataSet.Tables[0].Rows[0]["SubmittedProffAmount"]);
                    objFBPEmployeeProfSubmissionDetails.AttchedFileName = Convert.ToString(MyDataSet.Tables[0].Rows[0]["AttchedFileName"]);
                    objFBPEmployeeProfSubmissionDetails.IsApproved = Convert.ToBoolean(MyDataSet.Tables[0].Rows[0]["IsApproved"]);
                    objFBPEmployeeProfSubmissionDetails.LastModifiedDate = Convert.ToDateTime(MyDataSet.Tables[0].Rows[0]["LastModifiedDate"]);
                    objFBPEmployeeProfSubmissionDetails.LastModifiedBy = Convert.ToString(MyDataSet.Tables[0].Rows[0]["LastModifiedBy"]);
                    objFBPEmployeeProfSubmissionDetails.Remarks = Convert.ToString(MyDataSet.Tables[0].Rows[0]["Remarks"]);
                    objFBPEmployeeProfSubmissionDetails.SalaryHeadName = Convert.ToString(MyDataSet.Tables[0].Rows[0]["SalaryHeadName"]);
                    // A null PaidInMonth becomes DateTime.MinValue. The other date columns are
                    // converted directly, so a null in them would make Convert.ToDateTime throw.
                    objFBPEmployeeProfSubmissionDetails.PaidInMonth = MyDataSet.Tables[0].Rows[0]["PaidInMonth"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(MyDataSet.Tables[0].Rows[0]["PaidInMonth"]);

                }


            }
            finally
            {

                // The values have already been copied into the object, so disposing the DataSet
                // here does not affect what is returned.
                MyDataSet.Dispose();

                CloseConnection();
            }


            return objFBPEmployeeProfSubmissionDetails;
        }

        /// <summary>
        /// Returns every row from GetFBPEmployeeProfSubmissionDetailssDataTable, mapped to model
        /// objects by CommonFunction.ConvertDataTable, in the same newest-first order.
        /// </summary>
        public List<FBPEmployeeProfSubmissionDetails> GetFBPEmployeeProfSubmissionDetailss()
        {
            List<FBPEmployeeProfSubmissionDetails> objFBPEmployeeProfSubmissionDetailss = new List<FBPEmployeeProfSubmissionDetails>();
            DataTable FBPEmployeeProfSubmissionDetailsTab = GetFBPEmployeeProfSubmissionDetailssDataTable();
            objFBPEmployeeProfSubmissionDetailss = CommonFunction.ConvertDataTable<FBPEmployeeProfSubmissionDetails>(FBPEmployeeProfSubmissionDetailsTab);


            return objFBPEmployeeProfSubmissionDetailss;
        }

        /// <summary>
        /// Lists the submissions of one salary head for employees whose RecordStatus is 1, newest
        /// LastModifiedDate first. The table returned is the first one in the filled DataSet.
        /// </summary>
        public DataTable GetFBPEmployeeProfSubmissionDetailssBySalaryHeadIdDataTable(int SalaryHeadId)
        {

            DataSet MyDataSet = new DataSet();
            List<FBPEmployeeProfSubmissionDetails> objFBPEmployeeProfSubmissionDetailss = new List<FBPEmployeeProfSubmissionDetails>();
            try
            {
                OpenConnection();

                string sqlQry = @" SELECT FBPEmployeeProfSubmissionId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId,PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, SubmittedProffAmount, InvoiceNumber, InvoiceDate, AttchedFileName, IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.LastModifiedDate, PRoll_FBPEmployeeProfSubmissionDetails.LastModifiedBy, PaidInMonth, PRoll_FBPEmployeeProfSubmissionDetails.Remarks, EmployeeName,EmployeePhotoVersion,EmployeeCode, SalaryHeadName FROM ( PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN Employees ON PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId ) INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where Employees.RecordStatus=1 and PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId =" + SalaryHeadId.ToString() + "  order by LastModifiedDate desc";
                SmartOfficePayroll_FillDataset(sqlQry, "", MyDataSet, "");


            }
            finally
            {

                MyDataSet.Dispose();

                CloseConnection();
            }


            return MyDataSet.Tables[0];
        }

        /// <summary>
        /// Lists every submission for employees whose RecordStatus is 1, with employee and head
        /// names plus CompanyId, newest LastModifiedDate first.
        /// GetFBPEmployeeProfSubmissionDetailsByEmployeeId and GetFBPEmployeeProfSubmissionDetailss
        /// build on this table.
        /// </summary>
        public DataTable GetFBPEmployeeProfSubmissionDetailssDataTable()
        {

            DataSet MyDataSet = new DataSet();
            List<FBPEmployeeProfSubmissionDetails> objFBPEmployeeProfSubmissionDetailss = new List<FBPEmployeeProfSubmissionDetails>();
            try
            {
                OpenConnection();

                string sqlQry = @" SELECT FBPEmployeeProfSubmissionId, PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId,PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, SubmittedProffAmount, InvoiceNumber, InvoiceDate, AttchedFileName, IsApproved, PRoll_FBPEmployeeProfSubmissionDetails.LastModifiedDate, PRoll_FBPEmployeeProfSubmissionDetails.LastModifiedBy, PaidInMonth, PRoll_FBPEmployeeProfSubmissionDetails.Remarks, EmployeeName,EmployeePhotoVersion,EmployeeCode,CompanyId, SalaryHeadName FROM ( PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN Employees ON PRoll_FBPEmployeeProfSubmissionDetails.EmployeeId = Employees.EmployeeId ) INNER JOIN PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where Employees.RecordStatus=1 order by LastModifiedDate desc   ";
                SmartOfficePayroll_FillDataset(sqlQry, "", MyDataSet, "");


            }
            finally
            {

                MyDataSet.Dispose();

                CloseConnection();
            }


            return MyDataSet.Tables[0];
        }
        /// <summary>
        /// Filters the full list in memory rather than in SQL. A SalaryHeadId of 0 or less returns
        /// the employee's rows for every head.
        /// </summary>
        public List<FBPEmployeeProfSubmissionDetails> GetFBPEmployeeProfSubmissionDetailsByEmployeeId(int EmployeeId, int SalaryHeadId)
        {
            List<FBPEmployeeProfSubmissionDetails> objFBPEmployeeProfSubmissionDetails = new List<FBPEmployeeProfSubmissionDetails>();

            DataRow[] drEmployee = null;

            DataTable dtbl = GetFBPEmployeeProfSubmissionDetailssDataTable();
            if(SalaryHeadId>0)
                drEmployee = dtbl.Select("EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString());
            else
                drEmployee = dtbl.Select("EmployeeId=" + EmployeeId.ToString());

            // CopyToDataTable throws InvalidOperationException when given no rows. The length test
            // avoids that and returns an empty list instead.
            if (drEmployee.Length > 0)
            {
                dtbl = drEmployee.CopyToDataTable();
                objFBPEmployeeProfSubmissionDetails = CommonFunction.ConvertDataTable<FBPEmployeeProfSubmissionDetails>(dtbl);
            }

            return objFBPEmployeeProfSubmissionDetails;
        }

        /// <summary>
        /// Returns the proof file as base64 text. A cloud app reads it through the cloud file
        /// helper under EmployeeInvoices for the tenant's database name. Otherwise the file is read
        /// from the root account folder, then the account folder, then EmployeeInvoices. A missing
        /// local file gives an empty string.
        /// </summary>
        public string DownloadFBPProff(string AttchedFileName, string APIAccountName = "")
        {
            SettingManagement _obj = new SettingManagement(_tenantDbContext,objSessionSystemUser);
            string AppPhysicalPath = _obj.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "");

            string Path = AppPhysicalPath + "/EmployeeInvoices/" + AttchedFileName;


            DatabaseSettingsManagement dbObj = new DatabaseSettingsManagement(_tenantDbContext,objSessionSystemUser);
            var IsCloudApp = dbObj.GetIsCloudApp();
            if (IsCloudApp)
                return eTimeMate_Library.CloudFileHelper.GetBase64String("EmployeeInvoices", AttchedFileName, _tenantDbContext.DatabaseName);
            else
            {
                // Path.GetFileName keeps only the last path segment, so an account name or file
                // name such as a/b/x.pdf becomes x.pdf. The path then stays inside the
                // EmployeeInvoices folder of the named account.
                Path = dbObj.GetRootAllAccountAppFolder() + "/" + System.IO.Path.GetFileName(APIAccountName) + "/EmployeeInvoices/" + System.IO.Path.GetFileName(AttchedFileName);

                string base64String = "";
                if (System.IO.File.Exists(Path))
                {
                    Byte[] bytes = System.IO.File.ReadAllBytes(Path);
                    base64String = Convert.ToBase64String(bytes);
                }
                return base64String;
            }
        }


        /// <summary>
        /// Same result as DownloadFBPProff, but the local file is read from
        /// AppPhysicalPath/EmployeeInvoices, with no account folder. The file name is again reduced
        /// to its last segment.
        /// </summary>
        public string DownloadExpenseProff(string AttchedFileName, string APIAccountName = "")
        {
            SettingManagement _obj = new SettingManagement(_tenantDbContext,objSessionSystemUser);
            string AppPhysicalPath = _obj.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "");

            string Path = AppPhysicalPath + "/EmployeeInvoices/" + System.IO.Path.GetFileName(AttchedFileName);


            DatabaseSettingsManagement dbObj = new DatabaseSettingsManagement(_tenantDbContext,objSessionSystemUser);
            var IsCloudApp = dbObj.GetIsCloudApp();
            if (IsCloudApp)
                return eTimeMate_Library.CloudFileHelper.GetBase64String("EmployeeInvoices", AttchedFileName, _tenantDbContext.DatabaseName);
            else
            {
                string base64String = "";
                if (System.IO.File.Exists(Path))
                {
                    Byte[] bytes = System.IO.File.ReadAllBytes(Path);
                    base64String = Convert.ToBase64String(bytes);
                }
                return base64String;
            }
        }

        /// <summary>
        /// Deletes one submission unless its payroll month is locked. A stored month in year 1900
        /// means none and skips the lock check.
        /// </summary>
        public void DeleteFBPEmployeeProfSubmissionDetails(int FBPEmployeeProfSubmissionId)
        {
            try
            {
                OpenConnection();

                bool blnIsLocked = false;
                string sqlQuery = @"select PaidInMonth from PRoll_FBPEmployeeProfSubmissionDetails WHERE  FBPEmployeeProfSubmissionId = " + FBPEmployeeProfSubmissionId.ToString();
                DateTime PaidInMonth = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(sqlQuery, ""));
                if (PaidInMonth.Year != 1900)
                {
                    PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                    blnIsLocked = objPRoll_MonthManagement.IsAttendanceLocked(PaidInMonth.ToString("yyyy-MM-dd"), "");
                    // The exception is thrown before the DELETE, so a row in a locked month is
                    // left unchanged.
                    if (blnIsLocked) throw new Exception("Selected PayMonth is locked., 18, 0");
                }

                string sqlQry = @" DELETE FROM   PRoll_FBPEmployeeProfSubmissionDetails    WHERE  FBPEmployeeProfSubmissionId = " + FBPEmployeeProfSubmissionId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sqlQry, "");


            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Returns the stored IsApproved flag of one submission, read through the bool scalar
        /// helper. The connection is closed in finally after the value is returned.
        /// </summary>
        public bool IsFBPEmployeeProfSubmissionApproved(int FBPEmployeeProfSubmissionId)
        {
            try
            {
                OpenConnection();

                bool IsApproved = false;
                string sqlQuery = @"select IsApproved from PRoll_FBPEmployeeProfSubmissionDetails where FBPEmployeeProfSubmissionId = " + FBPEmployeeProfSubmissionId.ToString();
                IsApproved = SmartOfficePayroll_ExecuteScalarBool(sqlQuery, "");
                return IsApproved;
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
