/*
 * Stores and loads an employee's per-financial-year extra income, self-occupied house-property
 * loan details and let-out house-property figures, and works out housing-loan interest deductions
 * from them. Each write method opens the inherited connection, builds SQL text, checks for an
 * existing row keyed by EmployeeId and FinancialYear, then runs an UPDATE or an INSERT, and closes
 * the connection in a finally block. The two house-property updates end with a shared step: they
 * look up the exemption master row whose ExemptionName is '80EE - Interest on Housing Loan' for
 * the year, delete the employee's exemption row for it, and may recreate it holding the interest
 * above 200000. Each of those two updates reads the other property table, so saving one can change
 * figures stored for the other, and the result can depend on which is saved last. The getters
 * return an object with its id set to 0 when no row matches, and fill nullable columns with
 * defaults.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using EmployeeSelfOccupiedHouseProperty = SmartOfficeStoreProcedureLibrary.Models.EmployeeSelfOccupiedHouseProperty;
using EmployeeLetOutHouseProperty = SmartOfficeStoreProcedureLibrary.Models.EmployeeLetOutHouseProperty;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data-access class for income and house-property rows; it inherits connection handling and
    /// the query helpers from DatabaseGlobal, and every public method wraps its work between
    /// OpenConnection and CloseConnection.
    /// </summary>
    public class EmployeeOtherIncomeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context given to the constructor; it may be null because the parameter defaults
        /// to null, and the same value is passed to the base class.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;

        /// <summary>
        /// Session user handed in by the caller; it is kept only in this field and passed on to the
        /// audit-log helper.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Audit-log helper built in the constructor from the same tenant and user as this object.
        /// </summary>
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Both arguments are optional, so a bare call builds the base class and the audit-log
        /// helper with null tenant and user.
        /// </summary>
        public EmployeeOtherIncomeManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so free text can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s, which SQL reads back as a single quote.
        /// </summary>
        private static string SqlText(string value)
        {
            // Null is passed through unchanged; when the result is concatenated into SQL, C# turns
            // null into an empty string, so the column receives '' instead of NULL.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        //update

        public void UpdateEmployeeOtherIncome(EmployeeOtherIncome objEmployeeOtherIncome)
        {
            // Saves one row of other income per employee and financial year: an existing row is
            // overwritten in full, otherwise a new row is inserted with the same values.
            try
            {
                OpenConnection();

                string SQL = "";
                // The existence probe uses the same EmployeeId and FinancialYear key as the
                // UPDATE's WHERE clause, so the UPDATE and the INSERT always target the same
                // logical row.
                string SQLIFNOTNULL = "SELECT 1 FROM PRoll_EmployeeOtherIncome Where EmployeeId=" + objEmployeeOtherIncome.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeOtherIncome.FinancialYear.ToString() + "";

                // The scalar result is read as a flag: anything above 0 means a matching row was
                // found and selects the UPDATE path.
                int IFNOTNULL = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLIFNOTNULL, ""));
                if (IFNOTNULL > 0)
                    SQL = " UPDATE PRoll_EmployeeOtherIncome SET " +
                    " FinancialYear =  " + objEmployeeOtherIncome.FinancialYear.ToString() + ", OtherIncome1 = " + objEmployeeOtherIncome.OtherIncome1.ToString() + ", OtherIncome2 = " +
                    " " + objEmployeeOtherIncome.OtherIncome2.ToString() + ", IncomeFromHouseProperty = " + objEmployeeOtherIncome.IncomeFromHouseProperty.ToString() + ", InterestOnHousingLoan = " + objEmployeeOtherIncome.InterestOnHousingLoan.ToString() + "," +
                    " OtherIncome1Name='" + SqlText(objEmployeeOtherIncome.OtherIncome1Name) + "', OtherIncome2Name='" + SqlText(objEmployeeOtherIncome.OtherIncome2Name) + "'" +
                    " WHERE  EmployeeId=" + objEmployeeOtherIncome.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeOtherIncome.FinancialYear.ToString() + ""; 
                else
                    SQL = "insert into PRoll_EmployeeOtherIncome(FinancialYear, EmployeeId, OtherIncome1, OtherIncome2, IncomeFromHouseProperty, InterestOnHousingLoan,OtherIncome1Name,OtherIncome2Name)" +
                    " Values (" + objEmployeeOtherIncome.FinancialYear.ToString() + ", " + objEmployeeOtherIncome.EmployeeId.ToString() + ", " + objEmployeeOtherIncome.OtherIncome1.ToString() + ", " + objEmployeeOtherIncome.OtherIncome2.ToString() + ", " +
                    " " + objEmployeeOtherIncome.IncomeFromHouseProperty.ToString() + ", " + objEmployeeOtherIncome.InterestOnHousingLoan.ToString() + ",'" + SqlText(objEmployeeOtherIncome.OtherIncome1Name) + "','" + SqlText(objEmployeeOtherIncome.OtherIncome2Name) + "' )";

                // One statement runs, either the UPDATE or the INSERT built above; the name fields
                // go through SqlText so embedded quotes do not end the literal early.
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                // The connection is closed even when the probe or the write throws; the exception
                // itself is not caught.
                CloseConnection();
            }
        }

        /// <summary>
        /// Works out the eligible interest deduction for a self-occupied property, saves the row,
        /// then rebuilds the employee's housing-loan-interest exemption row and finally writes
        /// dates and joint-loan fields when they apply. The order matters: the deduction is
        /// computed before the save, and the exemption step reads back the values the save wrote.
        /// </summary>
        public void UpdateEmployeeSelfOccupiedHouseProperty(EmployeeSelfOccupiedHouseProperty objEmployeeSelfOccupiedHouseProperty)
        {
            // Raw interest figures are captured before any joint-loan scaling, and these unscaled
            // values are what get written to the InterestPaidDuringYear and
            // InterestPaidDuringPreConstruction columns. The deduction is worked out from the
            // scaled values.
            var InterestPaidDuringYear = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear;
            var InterestPaidDuringPreConstruction = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringPreConstruction;
            // For a joint loan only the employee's share counts. With interest 600000 and
            // ContributionPer 50, InterestPaidDuringYearJointApplicant and InterestPaidDuringYear
            // both become 300000, and pre-construction interest is scaled by the same fraction.
            if (objEmployeeSelfOccupiedHouseProperty.IsJointLoan)
            {
                objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYearJointApplicant = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear * Convert.ToDecimal(objEmployeeSelfOccupiedHouseProperty.ContributionPer / Convert.ToDecimal(100));
                objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYearJointApplicant;
                objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringPreConstruction = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringPreConstruction * Convert.ToDecimal(objEmployeeSelfOccupiedHouseProperty.ContributionPer / Convert.ToDecimal(100));
            }
            try
            {

                // Loans flagged as sanctioned before 2016 get interest paid in the year capped at
                // 200000. For example, 260000 gives 200000 and 150000 stays 150000, and
                // pre-construction interest is not counted.
                if (objEmployeeSelfOccupiedHouseProperty.IsLoanSanctionBefore2016 == true)
                {
                    if (objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear > 200000)
                        objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction = 200000;
                    else
                        objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear;
                }
                else
                {
                    // Other loans add one fifth of pre-construction interest to the year's
                    // interest. For example, 180000 plus 50000/5 gives 190000.
                    var TotalDeductionAmount = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear;
                    var PrevTotalDeductionAmount = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringPreConstruction / 5;
                    TotalDeductionAmount = TotalDeductionAmount + PrevTotalDeductionAmount;
                    // When the loan is at most 3500000, the property value at most 5000000 and the
                    // year's interest above 200000, the total is replaced by the smaller of 250000
                    // and the year's interest, and the pre-construction share is dropped.
                    // Otherwise any total above 200000 is cut to 200000.
                    if (objEmployeeSelfOccupiedHouseProperty.LoanSanctionAmount <= 3500000 && objEmployeeSelfOccupiedHouseProperty.PropertyValueAmount <= 5000000 && objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear > 200000)
                        TotalDeductionAmount = Math.Min(250000, objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear);
                    else if (TotalDeductionAmount > 200000)
                        TotalDeductionAmount = 200000;
                    // This final cap means TotalEligibleDeduction never exceeds 200000 in either
                    // branch. For example, interest 240000 on a qualifying loan first yields
                    // 240000 and is then cut to 200000; the 40000 above the cap is handled later
                    // as a separate exemption amount.
                    if (TotalDeductionAmount > 200000)
                        objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction = 200000;
                    else
                        objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction = TotalDeductionAmount;
                }

                OpenConnection();
                string SQL;

                SQL = "";
                // Company-wide ceiling on the amount above 200000 that may go into the separate
                // exemption row; it is read from the first company master row.
                SQL = "(select top 1 Max80EEAmount from PRoll_MasterCompany) ";
                decimal MaxAmount = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");

                // Upsert probe keyed by EmployeeId and FinancialYear, following the same pattern
                // as the other-income save.
                string SQLIFNOTNULL = "SELECT 1 FROM PRoll_EmployeeSelfOccupiedHouseProperty Where EmployeeId=" + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + "";
                int IFNOTNULL = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLIFNOTNULL, ""));

                // Both statements write the unscaled interest captured at the start, while
                // TotalEligibleDeduction and InterestPaidDuringYearJointApplicant hold the
                // computed values. Up to four lenders' PAN numbers and names are written, each
                // passed through SqlText.
                if (IFNOTNULL > 0)
                    SQL = "UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                    " SET " +
                    "    EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + ", FinancialYear = " + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + ", PropertyAddress = '" + SqlText(objEmployeeSelfOccupiedHouseProperty.PropertyAddress) + "', LoanSanctionAmount = " + objEmployeeSelfOccupiedHouseProperty.LoanSanctionAmount.ToString() + "" +
                    ",InterestPaidDuringYear = " + InterestPaidDuringYear.ToString() + " " +
                    ",InterestPaidDuringYearJointApplicant='" + objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYearJointApplicant.ToString() + "'" +
                    ",Lender1PANNo='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender1PANNo) + "',Lender1Name='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender1Name) + "'" +
                    ",Lender2PANNo='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender2PANNo) + "',Lender2Name='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender2Name) + "'" +
                    ",Lender3PANNo='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender3PANNo) + "',Lender3Name='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender3Name) + "'" +
                    ",Lender4PANNo='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender4PANNo) + "',Lender4Name='" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender4Name) + "'" +
                    ", PropertyValueAmount = " + objEmployeeSelfOccupiedHouseProperty.PropertyValueAmount.ToString() + ", IsLoanSanctionBefore2016 = '" + objEmployeeSelfOccupiedHouseProperty.IsLoanSanctionBefore2016.ToString() + "' " +
                    ",TotalEligibleDeduction = " + objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction.ToString() + " " +
                    ",InterestPaidDuringPreConstruction = " + InterestPaidDuringPreConstruction.ToString() + " " +
                    " WHERE  EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " ";
                else
                    SQL = "INSERT INTO PRoll_EmployeeSelfOccupiedHouseProperty (EmployeeId, FinancialYear, PropertyAddress, LoanSanctionAmount, InterestPaidDuringYear, " +
                    " PropertyValueAmount, IsLoanSanctionBefore2016, TotalEligibleDeduction,InterestPaidDuringYearJointApplicant," +
                    " InterestPaidDuringPreConstruction,Lender1PANNo,Lender1Name,Lender2PANNo,Lender2Name,Lender3PANNo,Lender3Name,Lender4PANNo,Lender4Name)" +
                    " Values (" + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + ", '" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + "', '" + SqlText(objEmployeeSelfOccupiedHouseProperty.PropertyAddress) + "', " + objEmployeeSelfOccupiedHouseProperty.LoanSanctionAmount.ToString() + ", " +
                    " " + InterestPaidDuringYear.ToString() + ", " + objEmployeeSelfOccupiedHouseProperty.PropertyValueAmount.ToString() + ", " + objEmployeeSelfOccupiedHouseProperty.IsLoanSanctionBefore2016.ToString() + ", " + objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction.ToString() + ""
                    + "," + objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYearJointApplicant.ToString() + "," + InterestPaidDuringPreConstruction.ToString() + ""
                    + ",'" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender1PANNo) + "','" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender1Name) + "',"
                    + "'" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender2PANNo) + "','" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender2Name) + "',"
                    + "'" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender3PANNo) + "','" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender3Name) + "',"
                    + "'" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender4PANNo) + "','" + SqlText(objEmployeeSelfOccupiedHouseProperty.Lender4Name) + "')";
                // Saves the property row before the checks below, because they read
                // TotalEligibleDeduction back from the table.
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                decimal ExistingDecalredAmount;
                ExistingDecalredAmount = 0;
                // Amount stored on the let-out property row for the same employee and year; a
                // nonzero value decides which of the two exemption branches below runs.
                string SQL1 = "select ITDeductionAmount from PRoll_EmployeeLetOutHouseProperty where EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " ";
                ExistingDecalredAmount = Convert.ToDecimal(SmartOfficePayroll_ExecuteScalar(SQL1, ""));
                decimal DecProceedingAmt;
                DecProceedingAmt = 0;
                // Reads back the deduction just written, so DecProceedingAmt equals the value
                // computed above.
                string SQL11 = "select TotalEligibleDeduction  from PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " ";
                DecProceedingAmt = Convert.ToDecimal(SmartOfficePayroll_ExecuteScalar(SQL11, ""));


                int TDSExemptionId = 0;
                // Finds the exemption master id by its exact name and EffectiveFinancialYear, so a
                // renamed master row or a year without one gives no match.
                string SQL13 = "select TDSExemptionId  from PRoll_TDSExemption where EffectiveFinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " and ExemptionName='80EE - Interest on Housing Loan' ";
                TDSExemptionId = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQL13, ""));

                // Clears the employee's exemption row for this id before either branch, so each
                // save rebuilds it from scratch and stale excess amounts do not carry over.
                string SQL14 = "Delete   from PRoll_EmployeeTDSExemption where FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + " and EmployeeId=" + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + "";
                SmartOfficePayroll_ExecuteNonQuery(SQL14, "");
                // When the let-out row holds a nonzero amount, the only action is to cap an
                // over-200000 self-occupied deduction and add a zero exemption row. The excess
                // branch below runs only when that amount is zero and the loan qualifies on
                // interest, sanction date, loan size and property value.
                if (ExistingDecalredAmount != 0)
                {
                    if (DecProceedingAmt > 200000)
                    {
                        // Brings the stored deduction back to 200000 and records the exemption
                        // with declared and actual amounts of 0 and IsProofSubmitted 0.
                        string SQL10 = " UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                              " SET TotalEligibleDeduction = 200000 " +
                              " WHERE  EmployeeId =" + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " ";

                        SmartOfficePayroll_ExecuteNonQuery(SQL10, "");

                        string SQLTDS = "Insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted) " +
                            "  Values (  " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + "," + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + "," + TDSExemptionId.ToString() + "," + 0.ToString() + " ," + 0.ToString() + ",0 )";
                        SmartOfficePayroll_ExecuteNonQuery(SQLTDS, "");
                    }
                }
                else if (objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear > 200000 && objEmployeeSelfOccupiedHouseProperty.LoanSanctionAmount <= 3500000 && objEmployeeSelfOccupiedHouseProperty.IsLoanSanctionBefore2016 == false && objEmployeeSelfOccupiedHouseProperty.PropertyValueAmount <= 5000000)
                {
                    // Excess interest is taken between 200000 and 250000. For example, interest
                    // 240000 gives GrossAmount 40000, interest 300000 is first cut to 250000 and
                    // gives 50000, and the result is then limited by the company ceiling.
                    if (objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear > 250000)
                        objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear = 250000;
                    decimal GrossAmount;
                    GrossAmount = 0;
                    GrossAmount = objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear - 200000;
                    // Sets the object's interest to 200000 after the excess is taken off; the
                    // later check that interest is above 0 sees this value.
                    objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear = 200000;
                    if (GrossAmount > MaxAmount)
                        GrossAmount = MaxAmount;
                    // A negative amount is reset to 0 and the stored deduction is rewritten from
                    // the interest column, using the joint-applicant column for a joint loan.
                    if (GrossAmount < 0)
                    {
                        GrossAmount = 0;
                        string SQL10 = "UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                               " SET TotalEligibleDeduction = InterestPaidDuringYear " +
                               " WHERE  EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " ";
                        if (objEmployeeSelfOccupiedHouseProperty.IsJointLoan)
                            SQL10 = "UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                              " SET TotalEligibleDeduction = InterestPaidDuringYearJointApplicant " +
                              " WHERE  EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " ";
                        SmartOfficePayroll_ExecuteNonQuery(SQL10, "");
                    }
                    string SQLSAVEIFNOTNULL = "";

                    // The exemption row is updated if present, otherwise inserted, with
                    // DeclaredAmount and ActualAmount both set to GrossAmount and IsProofSubmitted
                    // 0.
                    string SQLSAVEIFNOTNULL1 = "select 1 from PRoll_EmployeeTDSExemption WHERE  EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString();
                    int IFNOTNULLSAVE = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLSAVEIFNOTNULL1, ""));
                    if (IFNOTNULLSAVE > 0)
                        SQLSAVEIFNOTNULL = " UPDATE PRoll_EmployeeTDSExemption SET ActualAmount = " + GrossAmount.ToString() + ",DeclaredAmount=" + GrossAmount.ToString() + "  WHERE  EmployeeId = " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + " ";
                    else
                        SQLSAVEIFNOTNULL = "Insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted) " +
                            "  Values (  " + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + "," + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString() + "," + TDSExemptionId.ToString() + "," + GrossAmount.ToString() + " ," + GrossAmount.ToString() + ",0 )";


                    SmartOfficePayroll_ExecuteNonQuery(SQLSAVEIFNOTNULL, "");
                }
                // Dates are written only when interest and deduction are both positive and
                // ConstructionCompletionDate is neither the 1900-01-01 placeholder the getter uses
                // for NULL nor DateTime.MinValue. The check looks for 1900 anywhere in the date
                // text, so any date in that year is skipped as well. The dates are formatted as
                // yyyy-MM-dd between # marks.
                if (objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear > 0 && objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction > 0)
                    if (!objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate.ToString().Contains("1900"))
                        if (objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate == (DateTime.MinValue))
                        { }
                        else
                        {
                            string SQL15 = " UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                                  " SET ConstructionCompletionDate = #" + objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate.ToString("yyyy-MM-dd") + "#,PosessionDate = #" + objEmployeeSelfOccupiedHouseProperty.PosessionDate.ToString("yyyy-MM-dd") + "#  WHERE  EmployeeId =" + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString();
                            SmartOfficePayroll_ExecuteNonQuery(SQL15, "");
                        }


                // Joint-owner fields are written only when IsJointLoan is true, so saving a
                // non-joint loan leaves any joint values already stored in the row unchanged.
                if (objEmployeeSelfOccupiedHouseProperty.IsJointLoan)
                {



                    string SQL16 = " UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                         " SET IsJointLoan = '" + objEmployeeSelfOccupiedHouseProperty.IsJointLoan.ToString() + "'" +
                         ",ContributionPer = '" + objEmployeeSelfOccupiedHouseProperty.ContributionPer.ToString() + "'" +
                         ",JointOwnerName='" + SqlText(objEmployeeSelfOccupiedHouseProperty.JointOwnerName) + "',JointOwnerRelationShip='" + SqlText(objEmployeeSelfOccupiedHouseProperty.JointOwnerRelationShip) + "' " +
                         " WHERE  EmployeeId =" + objEmployeeSelfOccupiedHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeSelfOccupiedHouseProperty.FinancialYear.ToString();
                    SmartOfficePayroll_ExecuteNonQuery(SQL16, "");

                }
            }
            finally
            {
                // Closes the connection on every path, including exceptions raised by the
                // calculations or any of the statements.
                CloseConnection();
            }
        }

        //select 
        public EmployeeSelfOccupiedHouseProperty GetEmployeeSelfOccupiedHousePropertyDetails(int EmployeeId, int FinancialYear)
        {
            // Loads the self-occupied property row for an employee and year, then adds the amount
            // from the housing-loan-interest exemption row. With no property row the object keeps
            // id 0 and its default fields, but the exemption amount is still read.
            DataSet objDS = new DataSet();
            EmployeeSelfOccupiedHouseProperty objEmployeeSelfOccupiedHouseProperty = new EmployeeSelfOccupiedHouseProperty { EmployeeSelfOccupiedHousePropertyId = 0 };
            try
            {
                OpenConnection();
                // Selects every column; the mapping below reads them by name, so a renamed column
                // makes the indexer throw.
                string SQL = "SELECT * FROM   PRoll_EmployeeSelfOccupiedHouseProperty WHERE  EmployeeId = " + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataset(SQL, "", objDS, "");
                // The connection is closed as soon as the dataset is filled; the exemption queries
                // further down run after this call.
                CloseConnection();
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objEmployeeSelfOccupiedHouseProperty.EmployeeSelfOccupiedHousePropertyId = Convert.ToInt32(objDS.Tables[0].Rows[0]["EmployeeSelfOccupiedHousePropertyId"]);
                    objEmployeeSelfOccupiedHouseProperty.FinancialYear = Convert.ToInt16(objDS.Tables[0].Rows[0]["FinancialYear"]);
                    objEmployeeSelfOccupiedHouseProperty.EmployeeId = Convert.ToInt32(objDS.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeSelfOccupiedHouseProperty.PropertyAddress = Convert.ToString(objDS.Tables[0].Rows[0]["PropertyAddress"]);
                    objEmployeeSelfOccupiedHouseProperty.LoanSanctionAmount = Convert.ToDecimal(objDS.Tables[0].Rows[0]["LoanSanctionAmount"]);
                    objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYear = Convert.ToDecimal(objDS.Tables[0].Rows[0]["InterestPaidDuringYear"]);
                    objEmployeeSelfOccupiedHouseProperty.PropertyValueAmount = Convert.ToDecimal(objDS.Tables[0].Rows[0]["PropertyValueAmount"]);
                    // A NULL flag maps to false instead of throwing.
                    objEmployeeSelfOccupiedHouseProperty.IsLoanSanctionBefore2016 = (objDS.Tables[0].Rows[0]["IsLoanSanctionBefore2016"]) != DBNull.Value ? Convert.ToBoolean(objDS.Tables[0].Rows[0]["IsLoanSanctionBefore2016"]) : false;
                    objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction = Convert.ToDecimal(objDS.Tables[0].Rows[0]["TotalEligibleDeduction"]);
                    objEmployeeSelfOccupiedHouseProperty.TotalEligibleDeduction = Convert.ToDecimal(objDS.Tables[0].Rows[0]["TotalEligibleDeduction"]);
                    // NULL dates become 1900-01-01 so the DateTime properties always hold a value.
                    // The matching Str properties below turn that placeholder into an empty
                    // string, and any other date is shown as dd-MMM-yyyy.
                    objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate = objDS.Tables[0].Rows[0]["ConstructionCompletionDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objDS.Tables[0].Rows[0]["ConstructionCompletionDate"]);
                    objEmployeeSelfOccupiedHouseProperty.PosessionDate = objDS.Tables[0].Rows[0]["PosessionDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objDS.Tables[0].Rows[0]["PosessionDate"]);
                    objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDateStr = objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate.ToString("yyyy-MM-dd").Equals("1900-01-01") ? "" : objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate.ToString("dd-MMM-yyyy");
                    objEmployeeSelfOccupiedHouseProperty.PosessionDateStr = objEmployeeSelfOccupiedHouseProperty.PosessionDate.ToString("yyyy-MM-dd").Equals("1900-01-01") ? "" : objEmployeeSelfOccupiedHouseProperty.PosessionDate.ToString("dd-MMM-yyyy");
                    // The joint-loan and lender columns may be NULL and map to false, 0 or an
                    // empty string. The amount and address columns above are converted directly.
                    objEmployeeSelfOccupiedHouseProperty.IsJointLoan = Convert.ToBoolean(objDS.Tables[0].Rows[0]["IsJointLoan"] == DBNull.Value ? false : objDS.Tables[0].Rows[0]["IsJointLoan"]);
                    objEmployeeSelfOccupiedHouseProperty.ContributionPer = Convert.ToDecimal(objDS.Tables[0].Rows[0]["ContributionPer"] == DBNull.Value ? 0 : objDS.Tables[0].Rows[0]["ContributionPer"]);
                    objEmployeeSelfOccupiedHouseProperty.JointOwnerName = Convert.ToString(objDS.Tables[0].Rows[0]["JointOwnerName"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["JointOwnerName"]);
                    objEmployeeSelfOccupiedHouseProperty.JointOwnerRelationShip = Convert.ToString(objDS.Tables[0].Rows[0]["JointOwnerRelationShip"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["JointOwnerRelationShip"]);
                    objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringYearJointApplicant = Convert.ToDecimal(objDS.Tables[0].Rows[0]["InterestPaidDuringYearJointApplicant"] == DBNull.Value ? 0 : objDS.Tables[0].Rows[0]["InterestPaidDuringYearJointApplicant"]);
                    objEmployeeSelfOccupiedHouseProperty.InterestPaidDuringPreConstruction = objDS.Tables[0].Rows[0]["InterestPaidDuringPreConstruction"] == DBNull.Value ? 0 : Convert.ToDecimal(objDS.Tables[0].Rows[0]["InterestPaidDuringPreConstruction"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender1PANNo = Convert.ToString(objDS.Tables[0].Rows[0]["Lender1PANNo"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender1PANNo"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender1Name = Convert.ToString(objDS.Tables[0].Rows[0]["Lender1Name"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender1Name"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender2PANNo = Convert.ToString(objDS.Tables[0].Rows[0]["Lender2PANNo"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender2PANNo"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender2Name = Convert.ToString(objDS.Tables[0].Rows[0]["Lender2Name"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender2Name"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender3PANNo = Convert.ToString(objDS.Tables[0].Rows[0]["Lender3PANNo"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender3PANNo"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender3Name = Convert.ToString(objDS.Tables[0].Rows[0]["Lender3Name"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender3Name"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender4PANNo = Convert.ToString(objDS.Tables[0].Rows[0]["Lender4PANNo"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender4PANNo"]);
                    objEmployeeSelfOccupiedHouseProperty.Lender4Name = Convert.ToString(objDS.Tables[0].Rows[0]["Lender4Name"] == DBNull.Value ? "" : objDS.Tables[0].Rows[0]["Lender4Name"]);
                }
                decimal ExistingDecalredAmount;
                ExistingDecalredAmount = 0;
                int TDSExemptionId = 0;
                // Finds the exemption master id by the same name and year used by the update
                // methods, so both sides refer to one row.
                string SQL13 = "select TDSExemptionId  from PRoll_TDSExemption where EffectiveFinancialYear=" + FinancialYear.ToString() + " and ExemptionName='80EE - Interest on Housing Loan' ";
                TDSExemptionId = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQL13, ""));

                // ActualAmount of the employee's exemption row for that id, which is the excess
                // above 200000 stored by the update methods.
                ExistingDecalredAmount = SmartOfficePayroll_ExecuteScalarDecimal(" Select ActualAmount from PRoll_EmployeeTDSExemption   WHERE  EmployeeId = " + EmployeeId.ToString() + " and   FinancialYear=" + FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + "", "");

                objEmployeeSelfOccupiedHouseProperty.EightyEEExemptedAmount = ExistingDecalredAmount;
            }
            finally
            {
                // The dataset is disposed and CloseConnection is called again in finally, so a
                // failure anywhere above still releases both.
                objDS.Dispose();
                CloseConnection();
            }
            return objEmployeeSelfOccupiedHouseProperty;
        }

        //update

        public void UpdateEmployeeLetOutHouseProperty(EmployeeLetOutHouseProperty objEmployeeLetOutHouseProperty)
        {
            // Works out the let-out property's net amount, saves the row, then rebuilds the
            // housing-loan-interest exemption row from the self-occupied row's stored figures.
            try
            {
                // Repair allowance is 30 percent of income after municipal tax, floored at 0. For
                // example, income 300000 and tax 20000 give 84000, while tax above income gives 0.
                objEmployeeLetOutHouseProperty.RepairMaintainceCharge = (objEmployeeLetOutHouseProperty.IncomeFromHP - objEmployeeLetOutHouseProperty.MuncipalTaxPaid) * Convert.ToDecimal(0.30);
                if (objEmployeeLetOutHouseProperty.RepairMaintainceCharge < 0)
                    objEmployeeLetOutHouseProperty.RepairMaintainceCharge = 0;
                // Net income after interest, tax and repair allowance; a negative result is a
                // loss. For example, 300000 - (500000 + 20000 + 84000) = -304000.
                objEmployeeLetOutHouseProperty.ITDeductionAmount = objEmployeeLetOutHouseProperty.IncomeFromHP - (objEmployeeLetOutHouseProperty.LetOutInterest + objEmployeeLetOutHouseProperty.MuncipalTaxPaid + objEmployeeLetOutHouseProperty.RepairMaintainceCharge);
                string SQL = "";
                OpenConnection();
                SQL = "(select top 1 MaxLossOnPropertyAmount from PRoll_MasterCompany) ";
                decimal MaxAmount = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");

                // Only losses are capped, and positive amounts pass unchanged. With a company
                // ceiling of 200000, -304000 becomes -200000, while -150000 stays as it is.
                if ((-objEmployeeLetOutHouseProperty.ITDeductionAmount) > MaxAmount)
                    objEmployeeLetOutHouseProperty.ITDeductionAmount = -MaxAmount;

                SQL = "";
                // Same company ceiling on excess interest used by the self-occupied update; it
                // limits GrossAmount further down.
                SQL = "(select top 1 Max80EEAmount from PRoll_MasterCompany) ";
                decimal MaxInterestAmount = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");

                string SQLIFNOTNULL = "SELECT 1 FROM PRoll_EmployeeLetOutHouseProperty Where EmployeeId= " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString();

                int IFNOTNULL = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLIFNOTNULL, ""));
                // UPDATE or INSERT of the let-out row keyed by EmployeeId and FinancialYear,
                // writing the ITDeductionAmount computed above.
                if (IFNOTNULL > 0)
                    SQL = " UPDATE PRoll_EmployeeLetOutHouseProperty  " +
                    " SET " +
                    "    EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + ", FinancialYear = " + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + ", Address = '" + SqlText(objEmployeeLetOutHouseProperty.Address) + "', GrossAnnualValue = " + objEmployeeLetOutHouseProperty.GrossAnnualValue.ToString() + "" +
                    ",IsLetOut =  '" + objEmployeeLetOutHouseProperty.IsLetOut.ToString() + "', MuncipalTaxPaid = " + objEmployeeLetOutHouseProperty.MuncipalTaxPaid.ToString() + ", LetOutInterest = " + objEmployeeLetOutHouseProperty.LetOutInterest.ToString() + "" +
                    ",NetAnnualValue = " + objEmployeeLetOutHouseProperty.NetAnnualValue.ToString() + ", IncomeFromHP = " + objEmployeeLetOutHouseProperty.IncomeFromHP.ToString() + ", ITDeductionAmount = " + objEmployeeLetOutHouseProperty.ITDeductionAmount.ToString() + "" +
                    " WHERE  EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " ";
                else
                    SQL = " INSERT INTO PRoll_EmployeeLetOutHouseProperty (EmployeeId, FinancialYear, Address,GrossAnnualValue, IsLetOut, MuncipalTaxPaid, LetOutInterest, NetAnnualValue, IncomeFromHP, ITDeductionAmount)" +
                    "Values (" + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + ", '" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + "', '" + SqlText(objEmployeeLetOutHouseProperty.Address) + "', " + objEmployeeLetOutHouseProperty.GrossAnnualValue.ToString() + ", " + objEmployeeLetOutHouseProperty.IsLetOut.ToString() + ", " +
                    " " + objEmployeeLetOutHouseProperty.MuncipalTaxPaid.ToString() + ", " + objEmployeeLetOutHouseProperty.LetOutInterest.ToString() + "," + objEmployeeLetOutHouseProperty.NetAnnualValue.ToString() + ", " + objEmployeeLetOutHouseProperty.IncomeFromHP.ToString() + ", " + objEmployeeLetOutHouseProperty.ITDeductionAmount.ToString() + " )";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");

                decimal ExistingDecalredAmount;
                ExistingDecalredAmount = 0;
                // Reads back the amount just saved; if it is nonzero, the excess branch below is
                // skipped.
                string SQL1 = "select ITDeductionAmount from PRoll_EmployeeLetOutHouseProperty where EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " ";
                ExistingDecalredAmount = Convert.ToDecimal(SmartOfficePayroll_ExecuteScalar(SQL1, ""));


                int TDSExemptionId = 0;
                string SQL2 = "select TDSExemptionId  from PRoll_TDSExemption where EffectiveFinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " and ExemptionName='80EE - Interest on Housing Loan' ";
                TDSExemptionId = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQL2, ""));


                // Deletes the employee's exemption row for this id before the branches, in the
                // same way as the self-occupied update.
                string SQL3 = "Delete   from PRoll_EmployeeTDSExemption where FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + " and EmployeeId=" + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + "";
                SmartOfficePayroll_ExecuteNonQuery(SQL3, "");

                decimal DecProceedingAmt;
                DecProceedingAmt = 0;

                decimal decLoanSanctionAmount;
                decLoanSanctionAmount = 0;
                bool IsLoanSanctionBefore2016 = false;

                decimal decPropertyValue;
                decPropertyValue = 0;
                decimal InterestPaidDuringYear;
                InterestPaidDuringYear = 0;
                // ISNULL turns missing values into 0 so the conversions below do not fail. If
                // there is no self-occupied row at all, every local keeps its default of 0 or
                // false, and neither branch can change anything.
                string SQLe11 = "select ISNULL(TotalEligibleDeduction,0) as TotalEligibleDeduction, ISNULL(IsLoanSanctionBefore2016,0) as IsLoanSanctionBefore2016,ISNULL(LoanSanctionAmount,0) as LoanSanctionAmount,ISNULL(PropertyValueAmount,0) as PropertyValueAmount,ISNULL(InterestPaidDuringYear,0) as InterestPaidDuringYear from PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " ";
                DataTable objEmployeeSelfDS = new DataTable();

                SmartOfficePayroll_FillDataTable(SQLe11, "", objEmployeeSelfDS, "");

                decimal ExistingDecalredAmountNew;
                ExistingDecalredAmountNew = 0;

                // Reads the exemption ActualAmount after the delete above, then adds it to the
                // self-occupied deduction to form DecProceedingAmt.
                string SQLTDS = "Select ActualAmount from PRoll_EmployeeTDSExemption where EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + " ";
                ExistingDecalredAmountNew = SmartOfficePayroll_ExecuteScalarDecimal(SQLTDS, "");
                if (objEmployeeSelfDS.Rows.Count > 0)
                {
                    DecProceedingAmt = Convert.ToDecimal(objEmployeeSelfDS.Rows[0]["TotalEligibleDeduction"]) + ExistingDecalredAmountNew;

                    IsLoanSanctionBefore2016 = Convert.ToBoolean(objEmployeeSelfDS.Rows[0]["IsLoanSanctionBefore2016"]);
                    decLoanSanctionAmount = Convert.ToDecimal(objEmployeeSelfDS.Rows[0]["LoanSanctionAmount"]);
                    decPropertyValue = Convert.ToDecimal(objEmployeeSelfDS.Rows[0]["PropertyValueAmount"]);
                    InterestPaidDuringYear = Convert.ToDecimal(objEmployeeSelfDS.Rows[0]["InterestPaidDuringYear"]);
                }
                // A nonzero let-out amount caps a combined total above 200000. For example, a
                // deduction of 190000 plus a stored amount of 30000 gives 220000, so the
                // self-occupied deduction is set to 200000 and the exemption amounts are set to 0.
                if (ExistingDecalredAmount != 0)
                {
                    if (DecProceedingAmt > 200000)
                    {
                        string SQL10 = " UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                              " SET TotalEligibleDeduction = 200000 " +
                              " WHERE  EmployeeId =" + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " ";

                        SmartOfficePayroll_ExecuteNonQuery(SQL10, "");

                        string SQLTDSUPDATE = " UPDATE PRoll_EmployeeTDSExemption  SET ActualAmount = 0,DeclaredAmount=0 WHERE  EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + " ";

                        SmartOfficePayroll_ExecuteNonQuery(SQLTDSUPDATE, "");
                    }
                }
                else if (InterestPaidDuringYear > 200000 && decLoanSanctionAmount <= 3500000 && IsLoanSanctionBefore2016 == false && decPropertyValue <= 5000000)
                {
                    // Same excess rule as the self-occupied update, applied to figures read from
                    // the table: interest between 200000 and 250000 becomes GrossAmount, limited
                    // by the company ceiling. Only local variables change here.
                    if (InterestPaidDuringYear > 250000)
                        InterestPaidDuringYear = 250000;
                    decimal GrossAmount;
                    GrossAmount = 0;
                    GrossAmount = InterestPaidDuringYear - 200000;
                    InterestPaidDuringYear = 200000;
                    if (GrossAmount > MaxInterestAmount)
                        GrossAmount = MaxInterestAmount;
                    // A negative amount is reset to 0 and the self-occupied deduction is rewritten
                    // before the exemption row is saved.
                    if (GrossAmount < 0)
                    {
                        GrossAmount = 0;
                        string SQLel0 = "UPDATE PRoll_EmployeeSelfOccupiedHouseProperty " +
                               " SET TotalEligibleDeduction = @InterestPaidDuringYear " +
                               " WHERE  EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " ";
                        SmartOfficePayroll_ExecuteNonQuery(SQLel0, "");
                    }

                    string SQLSAVEIFNOTNULLel0 = "";

                    // Updates the exemption row if it exists, otherwise inserts one; this INSERT
                    // sets only the declared and actual amounts and leaves IsProofSubmitted out of
                    // the column list.
                    string SQLel2 = "select 1 from PRoll_EmployeeTDSExemption WHERE  EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString();
                    int IFNOTNULLSAVE = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLel2, ""));
                    if (IFNOTNULLSAVE > 0)
                        SQLSAVEIFNOTNULLel0 = " UPDATE PRoll_EmployeeTDSExemption SET ActualAmount = " + GrossAmount.ToString() + ",DeclaredAmount=" + GrossAmount.ToString() + "  WHERE  EmployeeId = " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + " and   FinancialYear=" + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + " and TDSExemptionId=" + TDSExemptionId.ToString() + " ";
                    else
                        SQLSAVEIFNOTNULLel0 = "Insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount)" +
    "  Values ( " + objEmployeeLetOutHouseProperty.EmployeeId.ToString() + "," + objEmployeeLetOutHouseProperty.FinancialYear.ToString() + "," + TDSExemptionId.ToString() + "," + GrossAmount.ToString() + " ," + GrossAmount.ToString() + ")";
                    SmartOfficePayroll_ExecuteNonQuery(SQLSAVEIFNOTNULLel0, "");
                }
            }
            finally
            {
                // Releases the connection opened before the ceiling queries, whether or not any
                // statement failed.
                CloseConnection();
            }
        }

        /// <summary>
        /// Loads the let-out row for an employee and year into a new object; with no match only the
        /// id, set to 0, and the type's defaults are returned. The named column list matches the
        /// fields mapped below.
        /// </summary>
        public EmployeeLetOutHouseProperty GetEmployeeLetOutHousePropertyDetails(int EmployeeId, int FinancialYear)
        {
            DataSet objDS = new DataSet();
            EmployeeLetOutHouseProperty objEmployeeLetOutHouseProperty = new EmployeeLetOutHouseProperty { EmployeeLetOutHousePropertyId = 0 };
            try
            {
                OpenConnection();
                string SQL = "SELECT EmployeeLetOutHousePropertyId, EmployeeId, FinancialYear, Address, GrossAnnualValue, IsLetOut, MuncipalTaxPaid, LetOutInterest, NetAnnualValue, IncomeFromHP, ITDeductionAmount FROM PRoll_EmployeeLetOutHouseProperty WHERE EmployeeId = " + EmployeeId.ToString() + " and FinancialYear=" + FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataset(SQL, "", objDS, "");
                CloseConnection();
                // Only the first row is mapped; these columns are converted without DBNull checks.
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objEmployeeLetOutHouseProperty.EmployeeLetOutHousePropertyId = Convert.ToInt32(objDS.Tables[0].Rows[0]["EmployeeLetOutHousePropertyId"]);
                    objEmployeeLetOutHouseProperty.FinancialYear = Convert.ToInt16(objDS.Tables[0].Rows[0]["FinancialYear"]);
                    objEmployeeLetOutHouseProperty.EmployeeId = Convert.ToInt32(objDS.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeLetOutHouseProperty.Address = Convert.ToString(objDS.Tables[0].Rows[0]["Address"]);
                    objEmployeeLetOutHouseProperty.GrossAnnualValue = Convert.ToDecimal(objDS.Tables[0].Rows[0]["GrossAnnualValue"]);
                    objEmployeeLetOutHouseProperty.IsLetOut = Convert.ToBoolean(objDS.Tables[0].Rows[0]["IsLetOut"]);
                    objEmployeeLetOutHouseProperty.MuncipalTaxPaid = Convert.ToDecimal(objDS.Tables[0].Rows[0]["MuncipalTaxPaid"]);
                    objEmployeeLetOutHouseProperty.LetOutInterest = Convert.ToDecimal(objDS.Tables[0].Rows[0]["LetOutInterest"]);
                    objEmployeeLetOutHouseProperty.NetAnnualValue = Convert.ToDecimal(objDS.Tables[0].Rows[0]["NetAnnualValue"]);
                    objEmployeeLetOutHouseProperty.IncomeFromHP = Convert.ToDecimal(objDS.Tables[0].Rows[0]["IncomeFromHP"]);
                    objEmployeeLetOutHouseProperty.ITDeductionAmount = Convert.ToDecimal(objDS.Tables[0].Rows[0]["ITDeductionAmount"]);
                }
            }
            finally
            {
                objDS.Dispose();
                CloseConnection();
            }
            return objEmployeeLetOutHouseProperty;
        }

        //select

        public EmployeeOtherIncome GetEmployeeOtherIncomeDetails(int EmployeeId, int FinancialYear)
        {
            // Loads the other-income row for an employee and year, returning an object with
            // OtherIncomeId 0 when none exists.
            DataSet objDS = new DataSet();
            EmployeeOtherIncome objEmployeeOtherIncome = new EmployeeOtherIncome { OtherIncomeId = 0 };

            try
            {
                OpenConnection();
                // The filter uses the same key pair that UpdateEmployeeOtherIncome probes, so a
                // saved row is found here.
                string SQL = "SELECT * FROM   PRoll_EmployeeOtherIncome WHERE  FinancialYear=" + FinancialYear.ToString() + " and EmployeeId=" + EmployeeId.ToString() + "";
                SmartOfficePayroll_FillDataset(SQL, "", objDS, "");
                CloseConnection();
                // Only the first row is read; the names go through Convert.ToString, which yields
                // an empty string for a DBNull value.
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    objEmployeeOtherIncome.OtherIncomeId = Convert.ToInt32(objDS.Tables[0].Rows[0]["OtherIncomeId"]);
                    objEmployeeOtherIncome.FinancialYear = Convert.ToInt16(objDS.Tables[0].Rows[0]["FinancialYear"]);
                    objEmployeeOtherIncome.EmployeeId = Convert.ToInt32(objDS.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeOtherIncome.OtherIncome1Name = Convert.ToString(objDS.Tables[0].Rows[0]["OtherIncome1Name"]);
                    objEmployeeOtherIncome.OtherIncome2Name = Convert.ToString(objDS.Tables[0].Rows[0]["OtherIncome2Name"]);
                    objEmployeeOtherIncome.OtherIncome1 = Convert.ToDecimal(objDS.Tables[0].Rows[0]["OtherIncome1"]);
                    objEmployeeOtherIncome.OtherIncome2 = Convert.ToDecimal(objDS.Tables[0].Rows[0]["OtherIncome2"]);
                    objEmployeeOtherIncome.IncomeFromHouseProperty = Convert.ToDecimal(objDS.Tables[0].Rows[0]["IncomeFromHouseProperty"]);
                    objEmployeeOtherIncome.InterestOnHousingLoan = Convert.ToDecimal(objDS.Tables[0].Rows[0]["InterestOnHousingLoan"]);
                }
            }
            finally
            {
                objDS.Dispose();
                CloseConnection();
            }
            // The dataset has already been disposed in finally; the returned object holds copied
            // values only.
            return objEmployeeOtherIncome;
        }
    }
}
