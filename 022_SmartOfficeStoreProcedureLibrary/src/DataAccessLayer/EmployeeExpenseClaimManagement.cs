/*
 * Stores, checks, approves, lists and deletes employee expense claims in
 * PRoll_EmployeeExpenseClaim by building SQL text and running it through the inherited
 * SmartOfficePayroll_* helpers. Writes first check the payroll month lock through
 * PRoll_MonthManagement. The insert path also applies duplicate, expense-policy limit and
 * travel-request date checks, then fills category-specific detail columns with a second statement.
 * Multi-level approval state lives in Proll_EmployeeExpenseApprover, one row per claim keyed by
 * employee, sub-category, invoice number, amount and invoice date, so those five values must stay
 * in step between the two tables. Many public methods wrap their work in OpenConnection and
 * CloseConnection inside try/finally.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EmployeeExpenseClaim = SmartOfficeStoreProcedureLibrary.Models.EmployeeExpenseClaim;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Inherits connection handling and the SmartOfficePayroll_* query helpers from DatabaseGlobal.
    /// It creates sibling managers (month, policy, employee, settings) on demand with the same
    /// tenant and session user, so their queries run against the same tenant as this instance.
    /// </summary>
    public class EmployeeExpenseClaimManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so that the helper managers built inside methods (PRoll_MonthManagement,
        /// ExpensePolicyManagement, EmployeeManagement, SettingManagement) target the same tenant
        /// as this instance.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// Passed on to every helper manager. UpdateExpenseMarkAsPaid reads its LoginName, so that
        /// method needs a non-null user even though the constructor allows null.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        /// <summary>
        /// Built once in the constructor with the same tenant and user. The add and update paths
        /// log the claim object after their SQL has run, and delete logs a removal entry.
        /// </summary>
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Both arguments are optional. The tenant goes to the base class, which owns the
        /// connection used by OpenConnection and CloseConnection, and both values are stored for
        /// the helper managers.
        /// </summary>
        public EmployeeExpenseClaimManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Checks and inserts one claim and returns a user-facing message. Failures come back two
        /// ways: a locked month and the policy limits return a message string, while a duplicate
        /// invoice, an unapproved travel request or a departure outside the trip throw an
        /// Exception. Callers must handle both.
        /// </summary>
        public string AddEmployeeExpenseClaim(Models.EmployeeExpenseClaim objEmployeeExpenseClaim)
        {
            try {
                OpenConnection();
                // A duplicate means the same invoice number, employee, invoice date, amount and
                // sub-category. Changing any one of them, for example the amount from 1200 to
                // 1250, counts as a new claim. Dates are written as #yyyy-MM-dd# literals here and
                // in most statements of this class.
                string strSql = "Select count(*) from PRoll_EmployeeExpenseClaim where InvoiceNumber='" + SqlText(objEmployeeExpenseClaim.InvoiceNumber)+"' and EmployeeId = '" + objEmployeeExpenseClaim.EmployeeId.ToString() + "' and InvoiceDate=#" + objEmployeeExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd")+ "# and Amount=" + objEmployeeExpenseClaim.Amount.ToString() + " and ExpenseSubCategoryId=" + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + "";
                // The count comes back through the int scalar helper, and any value above zero
                // rejects the claim.
                int Id = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // Thrown rather than returned, so nothing is inserted; the finally block still
                // closes the connection.
                if (Id > 0) throw new Exception("Duplicate Expense for the InvoiceNumber,InvoiceDate,Amount.");
                // Built per call with the session's tenant and user. IsAttendanceLocked takes the
                // month as a "yyyy-MM-dd" string.
                var mmgt = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The lock is checked against PayrollMonth, the month the claim is booked in, not
                // against the invoice date.
                bool IsAttendanceLocked = mmgt.IsAttendanceLocked(objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd"), "");
                // Returning here happens before any write, so a locked month leaves both tables
                // untouched.
                if (IsAttendanceLocked) return "Payroll is locked for the selected Month.";

                //check for Expense policy for the Limit
                strSql = " Select ExpensePolicyId from Employees where EmployeeId=" + objEmployeeExpenseClaim.EmployeeId.ToString();
                // A zero policy id skips every limit check below, so an employee without a policy
                // has no per-instance or per-month cap.
                int ExpensePolicyId = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                if (ExpensePolicyId > 0)
                {
                    // The loaded policy must carry a non-null ExpensePolicy_SubCategoryList for
                    // the FirstOrDefault lookup below to run.
                    ExpensePolicyManagement expMgt = new ExpensePolicyManagement(_tenantDbContext, objSessionSystemUser);
                    var objExpensePolicy = expMgt.GetExpensePolicy(ExpensePolicyId);
                    // Limits apply only when the policy lists this sub-category. If FirstOrDefault
                    // finds nothing, the claim passes with no limit.
                    var objExpensePolicy_SubCategory = objExpensePolicy.ExpensePolicy_SubCategoryList.FirstOrDefault(obj => obj.ExpenseSubCategoryId == objEmployeeExpenseClaim.ExpenseSubCategoryId);
                    if (objExpensePolicy_SubCategory!=null)
                    {
                        // Both limits treat zero as no limit; only positive values are enforced.
                        decimal Permonth = Convert.ToDecimal(objExpensePolicy_SubCategory.PerMonthLimit);
                        decimal perInstance = Convert.ToDecimal(objExpensePolicy_SubCategory.PerInstanceLimit);
                        if(perInstance>0)
                        {
                            // Uses strictly greater than, so an amount equal to the limit passes.
                            // With PerInstanceLimit 2000, a claim of 2000 is accepted and 2001 is
                            // rejected.
                            if((decimal)objEmployeeExpenseClaim.Amount>perInstance)
                                return "Per Instance Limit Exceeded.";
                        }
                        if(Permonth>0)
                        {
                            DateTime InvoiceDate = Convert.ToDateTime(objEmployeeExpenseClaim.InvoiceDate);
                            // The month window comes from InvoiceDate, not PayrollMonth. The month
                            // is not zero-padded, so a February invoice gives "YYYY-2-1" through
                            // "YYYY-2-28", or "-29" in a leap year because DaysInMonth supplies
                            // the last day.
                            string FromDate = InvoiceDate.Year.ToString() + "-" + InvoiceDate.Month.ToString() + "-" + "01";
                            string ToDate = InvoiceDate.Year.ToString() + "-" + InvoiceDate.Month.ToString() + "-" + DateTime.DaysInMonth(InvoiceDate.Year, InvoiceDate.Month).ToString();
                            // Sums existing claims of this employee and sub-category whose invoice
                            // date falls in that month. Rows whose IsApproved is 2 are left out of
                            // the total.
                            strSql = " Select sum(Amount) from Proll_EmployeeExpenseClaim where EmployeeId=" + objEmployeeExpenseClaim.EmployeeId.ToString() + " and ExpenseSubCategoryId=" + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + " and InvoiceDate between #" + FromDate + "# and #" + ToDate + "# and IsApproved<>2";
                            var totalAmt = SmartOfficePayroll_ExecuteScalarDecimal(strSql, "");
                            // The new amount is added before comparing. Existing 3000 plus a new
                            // 1500 gives 4500, which exceeds a monthly limit of 4000 and is
                            // rejected; a new 1000 (total 4000) is accepted.
                            totalAmt = totalAmt + (decimal)objEmployeeExpenseClaim.Amount;
                            if (totalAmt>Permonth)
                                return "Per Month Limit Exceeded.";
                        }
                    }
                }

                //Check the Trip Date
                if (objEmployeeExpenseClaim.EmployeeTravelRequestID > 0)
                {
                    // Returns a row only for an approved request (IsApproved=1). A pending or
                    // unknown request gives zero rows and the exception below.
                    strSql = " Select * from Proll_EmployeeTravelRequest where EmployeeTravelRequestID=" + objEmployeeExpenseClaim.EmployeeTravelRequestID.ToString() + " and IsApproved=1";
                    var dtTrip = SmartOfficePayroll_ReturnDataTable(strSql, "");
                    if (dtTrip.Rows.Count == 0) throw new Exception("Travel Request is not yet Approved.");
                    // TripFromDate and TripToDate must hold values, because Convert.ToDateTime
                    // throws on DBNull.
                    DateTime TripFromDate = Convert.ToDateTime(dtTrip.Rows[0]["TripFromDate"]);
                    DateTime TripToDate = Convert.ToDateTime(dtTrip.Rows[0]["TripToDate"]);
                    // The departure check is optional: a blank string, DateTime.MinValue or any
                    // year-1900 value skips it. A non-blank string that does not parse as a date
                    // makes Convert.ToDateTime throw.
                    if (!string.IsNullOrWhiteSpace(objEmployeeExpenseClaim.DepartureDateTime))
                    {
                        if (Convert.ToDateTime(objEmployeeExpenseClaim.DepartureDateTime) != DateTime.MinValue && Convert.ToDateTime(objEmployeeExpenseClaim.DepartureDateTime).Year != 1900)
                        {
                            // Only the date parts are compared, and both ends are inclusive. For a
                            // trip from the 10th to the 14th, a departure late on the 14th passes
                            // and one on the 15th throws.
                            if (!(Convert.ToDateTime(objEmployeeExpenseClaim.DepartureDateTime).Date >= TripFromDate.Date && Convert.ToDateTime(objEmployeeExpenseClaim.DepartureDateTime).Date <= TripToDate.Date))
                            {
                                throw new Exception("DepartureDate should be between trip date.");
                            }
                        }
                    }
                }

                // Writes every base column in one statement; the category detail columns are
                // filled by a separate update once the new row's id is known. Most dates use the
                // #...# form, but SubmissionDate and AdminModifiedDate are written as quoted
                // 'yyyy-MM-dd HH:mm:ss' text that keeps the time.
                string sqlCmd = "INSERT INTO PRoll_EmployeeExpenseClaim (EmployeeId, PayrollMonth,InvoiceNumber, InvoiceDate, IsApproved, ApprovedBy, ApprovedOn, EmployeeRemarks, ManagerRemarks,ExpenseSubCategoryId,Amount, ExpenseCategoryId,FileName,ModeOfPayment,IsPaid,SubmissionDate,AdminModifiedDate,AdminRemarks,EmployeeTravelRequestID,EmployeeAmount,ManagerAmount,EmployeeClaimStatus)  Values ( " + objEmployeeExpenseClaim.EmployeeId.ToString() + ",  " +
                "#" + objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "#" + ", '" + SqlText(objEmployeeExpenseClaim.InvoiceNumber) + "',#" + objEmployeeExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "#" +
                ", '" + objEmployeeExpenseClaim.IsApproved.ToString() + "', '" + SqlText(objEmployeeExpenseClaim.ApprovedBy) + "'," +
                "#" + objEmployeeExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "#" + ", '" + SqlText(objEmployeeExpenseClaim.EmployeeRemarks) + "', '" + SqlText(objEmployeeExpenseClaim.ManagerRemarks) + "'," +
                "" + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + "," + objEmployeeExpenseClaim.Amount.ToString() + ","
                 + objEmployeeExpenseClaim.ExpenseCategoryId.ToString() + ",'" + SqlText(objEmployeeExpenseClaim.FileName) + "','" + SqlText(objEmployeeExpenseClaim.ModeOfPayment) + "','" + objEmployeeExpenseClaim.IsPaid.ToString() + "','" + objEmployeeExpenseClaim.SubmissionDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + objEmployeeExpenseClaim.AdminModifiedDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(objEmployeeExpenseClaim.AdminRemarks) + "'," + objEmployeeExpenseClaim.EmployeeTravelRequestID.ToString() + "," + objEmployeeExpenseClaim.EmployeeAmount.ToString() + ","
                 + objEmployeeExpenseClaim.ManagerAmount.ToString() + ",'"+ SqlText(objEmployeeExpenseClaim.EmployeeClaimStatus) + "') ";

                // The base row is written here; the audit entry and the detail update that follow
                // are separate statements.
                SmartOfficePayroll_ExecuteNonQuery(sqlCmd, "");
                //Audit Log
                objAuditLogManagement.AddAuditLogEntry(objEmployeeExpenseClaim, null);

                //UPDATE TRIP DETAILS OF THE EXPENSE CLAIM
                strSql = "Select IsSystemGenerated from PRoll_ExpenseSubCategory where ExpenseSubCategoryId=" + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + "";
                // Only sub-categories flagged IsSystemGenerated get detail columns. For the rest,
                // none of the branches below is entered.
                bool IsSystemGenerated = SmartOfficePayroll_ExecuteScalarBool(strSql, "");
                if(IsSystemGenerated)
                {
                     // Recovers the new row's id by querying on sub-category, employee and invoice
                     // number. Ordering by id descending makes the scalar the highest matching id,
                     // which is the row just inserted when ids increase.
                     strSql = "Select EmployeeExpenseClaimId from PRoll_EmployeeExpenseClaim where ExpenseSubCategoryId=" + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + " and EmployeeId=" + objEmployeeExpenseClaim.EmployeeId.ToString() + " and InvoiceNumber='" + SqlText(objEmployeeExpenseClaim.InvoiceNumber) + "' order by EmployeeExpenseClaimId desc";
                    // This id is the key for whichever detail UPDATE a branch below builds.
                    int EmployeeExpenseClaimId = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                    strSql = "Select ExpenseSubCategory from PRoll_ExpenseSubCategory where ExpenseSubCategoryId=" + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + "";
                    // The branch is chosen by exact, case-sensitive comparison with this stored
                    // name. A sub-category renamed in PRoll_ExpenseSubCategory matches no branch,
                    // and no detail update is built.
                    string ExpenseSubCategory = SmartOfficePayroll_ExecuteScalarString(strSql, "");

                    #region Airfare Claim
                    // Air fare and train branches record the same five travel fields.
                    if (ExpenseSubCategory == "Air Fare Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        strExpenseDetailsDescription.Add("DepartureFrom-" + objEmployeeExpenseClaim.DepartureFrom);
                        strExpenseDetailsDescription.Add("ArrivalTo-" + objEmployeeExpenseClaim.ArrivalTo);
                        strExpenseDetailsDescription.Add("DepartureDateTime-" + objEmployeeExpenseClaim.DepartureDateTime);
                        strExpenseDetailsDescription.Add("PNRNumber-" + objEmployeeExpenseClaim.PNRNumber);
                        // The description is one "Label-value" line per field joined with
                        // Environment.NewLine, e.g. "MerchantName-X" followed by "DepartureFrom-Y"
                        // on the next line. A null field leaves just the label, such as
                        // "PNRNumber-".
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);


                        // Writes the travel fields and the description. DepartureDateTime is
                        // stored as the submitted text, not as a reformatted date.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',DepartureFrom='" + SqlText(objEmployeeExpenseClaim.DepartureFrom) + "',ArrivalTo='" + SqlText(objEmployeeExpenseClaim.ArrivalTo) + "',DepartureDateTime='" + SqlText(objEmployeeExpenseClaim.DepartureDateTime) + "',PNRNumber='" + SqlText(objEmployeeExpenseClaim.PNRNumber) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Train Claim
                    else if (ExpenseSubCategory == "Train Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        strExpenseDetailsDescription.Add("DepartureFrom-" + objEmployeeExpenseClaim.DepartureFrom);
                        strExpenseDetailsDescription.Add("ArrivalTo-" + objEmployeeExpenseClaim.ArrivalTo);
                        strExpenseDetailsDescription.Add("DepartureDateTime-" + objEmployeeExpenseClaim.DepartureDateTime);
                        strExpenseDetailsDescription.Add("PNRNumber-" + objEmployeeExpenseClaim.PNRNumber);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // Same columns and description layout as the air fare branch, including
                        // PNRNumber.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',DepartureFrom='" + SqlText(objEmployeeExpenseClaim.DepartureFrom) + "',ArrivalTo='" + SqlText(objEmployeeExpenseClaim.ArrivalTo) + "',DepartureDateTime='" + SqlText(objEmployeeExpenseClaim.DepartureDateTime) + "',PNRNumber='" + SqlText(objEmployeeExpenseClaim.PNRNumber) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Bus Claim
                    else if (ExpenseSubCategory == "Bus Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        strExpenseDetailsDescription.Add("DepartureFrom-" + objEmployeeExpenseClaim.DepartureFrom);
                        strExpenseDetailsDescription.Add("ArrivalTo-" + objEmployeeExpenseClaim.ArrivalTo);
                        strExpenseDetailsDescription.Add("DepartureDateTime-" + objEmployeeExpenseClaim.DepartureDateTime);
                        // Bus claims leave PNRNumber out of both the description and the update.
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',DepartureFrom='" + SqlText(objEmployeeExpenseClaim.DepartureFrom) + "',ArrivalTo='" + SqlText(objEmployeeExpenseClaim.ArrivalTo) + "',DepartureDateTime='" + SqlText(objEmployeeExpenseClaim.DepartureDateTime) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region VehicleRepair Claim
                    else if (ExpenseSubCategory == "Vehicle Repair Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("RepairItems-" + objEmployeeExpenseClaim.RepairItems);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // MerchantName is written to its own column but is not part of the
                        // description text here.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',RepairItems='" + SqlText(objEmployeeExpenseClaim.RepairItems) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Fuel Claim
                    else if (ExpenseSubCategory == "Fuel Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        strExpenseDetailsDescription.Add("TypeOfFuel-" + objEmployeeExpenseClaim.TypeOfFuel);
                        strExpenseDetailsDescription.Add("ConsuptionType-" + objEmployeeExpenseClaim.ConsuptionType);
                        strExpenseDetailsDescription.Add("FuelDistance_volume-" + objEmployeeExpenseClaim.FuelDistance_volume);
                        // The description holds fuel type, consumption type and distance or volume
                        // as they were entered.
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // FuelDistance_volume and the other fuel fields go in as quoted text
                        // through SqlText, not as numbers.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',TypeOfFuel='" + SqlText(objEmployeeExpenseClaim.TypeOfFuel) + "',ConsuptionType='" + SqlText(objEmployeeExpenseClaim.ConsuptionType) + "',FuelDistance_volume='" + SqlText(objEmployeeExpenseClaim.FuelDistance_volume) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Parking Claim
                    else if (ExpenseSubCategory == "Parking Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("ParkingLocation-" + objEmployeeExpenseClaim.ParkingLocation);
                        strExpenseDetailsDescription.Add("FromTime-" + objEmployeeExpenseClaim.FromTime);
                        strExpenseDetailsDescription.Add("ToTime-" + objEmployeeExpenseClaim.ToTime);
                        // The description lists the location and the two time values as text.
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // FromTime and ToTime are stored as the submitted text.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',ParkingLocation='" + SqlText(objEmployeeExpenseClaim.ParkingLocation) + "',FromTime='" + SqlText(objEmployeeExpenseClaim.FromTime) + "',ToTime='" + SqlText(objEmployeeExpenseClaim.ToTime) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Hotel Claim
                    else if (ExpenseSubCategory == "Hotel/Accommodation Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("HotelName-" + objEmployeeExpenseClaim.HotelName);
                        strExpenseDetailsDescription.Add("CheckInDate-" + objEmployeeExpenseClaim.CheckInDate);
                        strExpenseDetailsDescription.Add("CheckOutDate-" + objEmployeeExpenseClaim.CheckOutDate);
                        strExpenseDetailsDescription.Add("City-" + objEmployeeExpenseClaim.City);
                        // The description lists hotel, check-in, check-out and city in that order.
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // CheckInDate and CheckOutDate are written as quoted text, not as #...#
                        // date literals.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',City='" + SqlText(objEmployeeExpenseClaim.City) + "',CheckInDate='" + SqlText(objEmployeeExpenseClaim.CheckInDate) + "',CheckOutDate='" + SqlText(objEmployeeExpenseClaim.CheckOutDate) + "',HotelName='" + SqlText(objEmployeeExpenseClaim.HotelName) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Education Claim
                    else if (ExpenseSubCategory == "Education/Training Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("ParkingLocation-" + objEmployeeExpenseClaim.ParkingLocation);
                        strExpenseDetailsDescription.Add("FromTime-" + objEmployeeExpenseClaim.FromTime);
                        strExpenseDetailsDescription.Add("ToTime-" + objEmployeeExpenseClaim.ToTime);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',ParkingLocation='" + SqlText(objEmployeeExpenseClaim.ParkingLocation) + "',FromTime='" + SqlText(objEmployeeExpenseClaim.FromTime) + "',ToTime='" + SqlText(objEmployeeExpenseClaim.ToTime) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Conference Claim
                    else if (ExpenseSubCategory == "Conference Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("ConferenceName-" + objEmployeeExpenseClaim.ConferenceName);
                        strExpenseDetailsDescription.Add("ConferenceOrganizer-" + objEmployeeExpenseClaim.ConferenceOrganizer);
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        // ConferenceDate is not included in this description.
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // ConferenceDate is written to its column even though the description
                        // above leaves it out.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',ConferenceName='" + SqlText(objEmployeeExpenseClaim.ConferenceName) + "',ConferenceOrganizer='" + SqlText(objEmployeeExpenseClaim.ConferenceOrganizer) + "',ConferenceDate='" + SqlText(objEmployeeExpenseClaim.ConferenceDate) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Enternatainment Claim
                    else if (ExpenseSubCategory == "Entertainment Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // Only the merchant name is recorded for this category.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Restaurant Claim
                    else if (ExpenseSubCategory == "Restaurant Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        strExpenseDetailsDescription.Add("RestaurantOrEateryName-" + objEmployeeExpenseClaim.RestaurantOrEateryName);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // The eatery name is stored in its own column alongside the merchant name.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',RestaurantOrEateryName='" + SqlText(objEmployeeExpenseClaim.RestaurantOrEateryName) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Gas Claim
                    else if (ExpenseSubCategory == "Cooking Gas Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("GasProvider-" + objEmployeeExpenseClaim.GasProvider);
                        strExpenseDetailsDescription.Add("Quantity-" + objEmployeeExpenseClaim.Quantity);
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // Quantity is written as quoted text.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',GasProvider='" + SqlText(objEmployeeExpenseClaim.GasProvider) + "',Quantity='" + SqlText(objEmployeeExpenseClaim.Quantity) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Electricity Claim
                    else if (ExpenseSubCategory == "Electricity Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("ElecticityBoard-" + objEmployeeExpenseClaim.ElecticityBoard);
                        strExpenseDetailsDescription.Add("UnitConsumed-" + objEmployeeExpenseClaim.UnitConsumed);
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // UnitConsumed is written as quoted text, like the other detail values.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',ElecticityBoard='" + SqlText(objEmployeeExpenseClaim.ElecticityBoard) + "',UnitConsumed='" + SqlText(objEmployeeExpenseClaim.UnitConsumed) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Mobile Bill Claim
                    else if (ExpenseSubCategory == "Mobile Bill Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("NetworkProvider-" + objEmployeeExpenseClaim.NetworkProvider);
                        strExpenseDetailsDescription.Add("NetworkPackage-" + objEmployeeExpenseClaim.NetworkPackage);
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // Provider and package are stored as the submitted text.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',NetworkProvider='" + SqlText(objEmployeeExpenseClaim.NetworkProvider) + "',NetworkPackage='" + SqlText(objEmployeeExpenseClaim.NetworkPackage) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    #region Internet Claim
                    else if (ExpenseSubCategory == "Internet/Broadband Claim")
                    {
                        var strExpenseDetailsDescription = new List<string>();
                        strExpenseDetailsDescription.Add("NetworkProvider-" + objEmployeeExpenseClaim.NetworkProvider);
                        strExpenseDetailsDescription.Add("DataConsumedInGB-" + objEmployeeExpenseClaim.DataConsumedInGB);
                        strExpenseDetailsDescription.Add("MerchantName-" + objEmployeeExpenseClaim.MerchantName);
                        string ExpenseDetailsDescription = string.Join(Environment.NewLine, strExpenseDetailsDescription);

                        // DataConsumedInGB is stored as quoted text.
                        strSql = "Update PRoll_EmployeeExpenseClaim Set MerchantName='" + SqlText(objEmployeeExpenseClaim.MerchantName) + "',NetworkProvider='" + SqlText(objEmployeeExpenseClaim.NetworkProvider) + "',DataConsumedInGB='" + SqlText(objEmployeeExpenseClaim.DataConsumedInGB) + "',ExpenseDetailsDescription='" + SqlText(ExpenseDetailsDescription) + "' where EmployeeExpenseClaimId=" + EmployeeExpenseClaimId.ToString() + "";
                    }
                    #endregion

                    }

                // Runs the statement last assigned to strSql, which is the detail UPDATE when one
                // of the branches above matched.
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");

                return "Expense Claim Added Successfully.";
            }
            finally
            {
                // Runs on every exit, including the early message returns and the exceptions
                // thrown above.
                CloseConnection();
            }
        
         
        }

        /// <summary>
        /// Backfills approved rows that have a positive Amount and both split amounts still at
        /// zero, copying Amount into EmployeeAmount and ManagerAmount. For example, an approved
        /// claim of 500 with 0 and 0 becomes 500 and 500. Rows already filled no longer match, so
        /// repeated calls change nothing further.
        /// </summary>
        public void UpdateExpenseClaimEmployeeManagerAmount()
        {
            //UPDATE PLAN AMOUNT WITH REIMBURSE AMOUNT FOR EXISTING RECORD
            string strSql = "update PRoll_EmployeeExpenseClaim set EmployeeAmount=Amount,ManagerAmount=Amount WHERE Amount>0 and EmployeeAmount=0 and ManagerAmount=0 and IsApproved=1";
            SmartOfficePayroll_ExecuteNonQuery(strSql, "");
        }

        /// <summary>
        /// Returns the sub-category ids of the employee's expense policy as a comma-separated
        /// string with a trailing comma, e.g. "3,5,8,". Returns an empty string when the employee
        /// has no policy or the policy lists none.
        /// </summary>
        public string GetExpenseSubCategoryList(string EmployeeId)
        {
            // SqlInteger parses EmployeeId as a long. Non-numeric text throws FormatException and
            // null throws ArgumentNullException before any query runs.
            string sqlCmd = "Select ExpensePolicyId from Employees where EmployeeId=" + SqlInteger(EmployeeId);
            int UserExpensePolicyId = SmartOfficePayroll_ExecuteScalarInt(sqlCmd, "");
            string RStr = "";
            if (UserExpensePolicyId > 0)
            {
                sqlCmd = "Select * from ExpensePolicy_SubCategory where ExpensePolicyId=" + UserExpensePolicyId.ToString() + "";
                DataTable dtExpense = SmartOfficePayroll_ReturnDataTable(sqlCmd, "");
                // Ids are appended in the order the rows come back, each followed by a comma.
                foreach (DataRow dr in dtExpense.Rows)
                    RStr = RStr + dr["ExpenseSubCategoryId"].ToString() + ",";

            }
            return RStr;
        }

        /// <summary>
        /// Overwrites the editable columns of an existing claim by id after the same payroll lock
        /// check as the insert. The duplicate, policy-limit and trip checks of
        /// AddEmployeeExpenseClaim are not repeated here. EmployeeAmount, ManagerAmount, travel and
        /// detail columns are not part of this statement.
        /// </summary>
        public string UpdateEmployeeExpenseClaim(Models.EmployeeExpenseClaim objEmployeeExpenseClaim)
        {
            try {
                OpenConnection();

                PRoll_MonthManagement mmgt = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // The lock is checked for the PayrollMonth on the incoming object, i.e. the month
                // the claim is being moved to.
                bool IsAttendanceLocked = mmgt.IsAttendanceLocked(objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd"), "");
                if (IsAttendanceLocked) return "Payroll is locked for the selected Month.";
                string sqlCmd;
                // The two statements differ only in FileName. A blank name leaves the stored file
                // name as it is, so an edit without a new upload keeps the earlier attachment
                // reference.
                if (!string.IsNullOrWhiteSpace(objEmployeeExpenseClaim.FileName))
                    sqlCmd = "UPDATE  PRoll_EmployeeExpenseClaim SET EmployeeId = " +
                  "" + objEmployeeExpenseClaim.EmployeeId.ToString() + ", PayrollMonth = #" + objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "#,InvoiceNumber = '" + SqlText(objEmployeeExpenseClaim.InvoiceNumber) + "', InvoiceDate=#" + objEmployeeExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "#, IsApproved = '" + objEmployeeExpenseClaim.IsApproved.ToString() + "', EmployeeClaimStatus= '" + SqlText(objEmployeeExpenseClaim.EmployeeClaimStatus) + "', ApprovedBy= '" + SqlText(objEmployeeExpenseClaim.ApprovedBy) + "'," +
                  " ApprovedOn = #" + objEmployeeExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "#, EmployeeRemarks = '" + SqlText(objEmployeeExpenseClaim.EmployeeRemarks) + "', ManagerRemarks = '" + SqlText(objEmployeeExpenseClaim.ManagerRemarks) + "'," +
                  "ExpenseSubCategoryId = " + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + ",Amount = " + objEmployeeExpenseClaim.Amount.ToString() + ", ExpenseCategoryId = " + objEmployeeExpenseClaim.ExpenseCategoryId.ToString() + ",FileName = '" + SqlText(objEmployeeExpenseClaim.FileName) + "',ModeOfPayment = '" + SqlText(objEmployeeExpenseClaim.ModeOfPayment) + "',IsPaid=" + objEmployeeExpenseClaim.IsPaid.ToString() + ",AdminModifiedDate=#" + objEmployeeExpenseClaim.AdminModifiedDate.ToString("yyyy-MM-dd HH:mm:ss") + "#,AdminRemarks='" + SqlText(objEmployeeExpenseClaim.AdminRemarks) + "'  WHERE  EmployeeExpenseClaimId = " + objEmployeeExpenseClaim.EmployeeExpenseClaimId.ToString() + "";
                else
                    sqlCmd = "UPDATE  PRoll_EmployeeExpenseClaim SET EmployeeId = " +
                  "" + objEmployeeExpenseClaim.EmployeeId.ToString() + ", PayrollMonth = #" + objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "#,InvoiceNumber = '" + SqlText(objEmployeeExpenseClaim.InvoiceNumber) + "', InvoiceDate=#" + objEmployeeExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "#, IsApproved = '" + objEmployeeExpenseClaim.IsApproved.ToString() + "', EmployeeClaimStatus= '" + SqlText(objEmployeeExpenseClaim.EmployeeClaimStatus) + "', ApprovedBy= '" + SqlText(objEmployeeExpenseClaim.ApprovedBy) + "'," +
                  " ApprovedOn = #" + objEmployeeExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "#, EmployeeRemarks = '" + SqlText(objEmployeeExpenseClaim.EmployeeRemarks) + "', ManagerRemarks = '" + SqlText(objEmployeeExpenseClaim.ManagerRemarks) + "'," +
                  "ExpenseSubCategoryId = " + objEmployeeExpenseClaim.ExpenseSubCategoryId.ToString() + ",Amount = " + objEmployeeExpenseClaim.Amount.ToString() + ", ExpenseCategoryId = " + objEmployeeExpenseClaim.ExpenseCategoryId.ToString() + ",ModeOfPayment = '" + SqlText(objEmployeeExpenseClaim.ModeOfPayment) + "',IsPaid=" + objEmployeeExpenseClaim.IsPaid.ToString() + ",AdminModifiedDate=#" + objEmployeeExpenseClaim.AdminModifiedDate.ToString("yyyy-MM-dd HH:mm:ss") + "#,AdminRemarks='" + SqlText(objEmployeeExpenseClaim.AdminRemarks) + "'  WHERE  EmployeeExpenseClaimId = " + objEmployeeExpenseClaim.EmployeeExpenseClaimId.ToString() + "";

                // IsPaid is written here as an unquoted number, while the insert writes it as
                // quoted text.
                SmartOfficePayroll_ExecuteNonQuery(sqlCmd, "");
                //Audit Log
                objAuditLogManagement.AddAuditLogEntry(objEmployeeExpenseClaim, null);


                return "Expense Claim Updated Successfully.";
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Records one approver's decision in Proll_EmployeeExpenseApprover and reports whether
        /// every approval level enabled for the employee's category is now approved. It returns
        /// true at once when no ExpenseClaim workflow row exists for category 0 or the employee's
        /// category, so such claims count as fully approved.
        /// </summary>
        public bool ApproveMultiApproverExpenseClaim(string EmployeeId, string ExpenseSubCategoryId,string InvoiceNumber,decimal Amount,DateTime InvoiceDate,  bool IsApproved, string ManagerId, string ManagerRemarks)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            // Each workflow lookup in this method matches CategoryId 0 as well as the employee's
            // own category.
            int CategoryId = objEmployeeManagement.GetCategoryIdByEmployeeId(EmployeeId);
            string strSql = "select count(*) from ApprovalWorkFlow where WorkFlowType='ExpenseClaim' and CategoryId in (0," + CategoryId + ")";
            int AWStatus = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
            if (AWStatus > 0)
            {
                // Reassigning the parameters turns the ids into plain integers, e.g. "0012"
                // becomes "12", and non-numeric text throws FormatException. Apostrophes in the
                // texts are doubled once, so the statements below can use these values directly.
                EmployeeId = SqlInteger(EmployeeId);
                ExpenseSubCategoryId = SqlInteger(ExpenseSubCategoryId);
                ManagerId = SqlInteger(ManagerId);
                InvoiceNumber = SqlText(InvoiceNumber);
                ManagerRemarks = SqlText(ManagerRemarks);
                
                // Company head and department head come from flags on the manager's own Employees
                // row, whatever the employee. A manager can hold several roles, and each role that
                // matches is updated on its own below.
                strSql = "select count(*) from Employees where EmployeeId=" + ManagerId + " and IsCompnayHead=1";
                bool blnAsCompanyHead = SmartOfficePayroll_ExecuteScalarBool(strSql, "");
                strSql = "select count(*) from Employees where EmployeeId=" + ManagerId + " and IsDepartmentHead=1";
                bool blnAsDeptHead = SmartOfficePayroll_ExecuteScalarBool(strSql, "");

                // Primary and secondary roles come from EmployeeReportingManagers for this
                // specific employee, with ManagerLevel 'Primary' or 'Secondary'.
                strSql = "select count(*) from EmployeeReportingManagers where ReportingManagerId="+ManagerId+" and EmployeeId="+EmployeeId+" and ManagerLevel='Primary'";
                bool blnAsPrimaryManager = SmartOfficePayroll_ExecuteScalarBool(strSql, "");
                strSql = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + ManagerId + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Secondary'";
                bool blnAsSecondayManager = SmartOfficePayroll_ExecuteScalarBool(strSql, "");


                // The tracking row is keyed by the five claim values. Amount is compared as quoted
                // text from decimal.ToString under the current culture, so it must format the same
                // way as when the row was inserted.
                strSql = "select count(*) from Proll_EmployeeExpenseApprover where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId="+ ExpenseSubCategoryId+" and InvoiceNumber='"+InvoiceNumber+"' and Amount='"+Amount.ToString()+"' and InvoiceDate=#"+InvoiceDate.ToString("yyyy-MM-dd")+"#";
                int MultiApproverRecordStatus = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // Creates the tracking row on the first decision so the updates below have a row
                // to change; later calls find it and skip the insert.
                if (MultiApproverRecordStatus == 0)
                {
                    // Stores Amount and InvoiceDate as quoted text, the same form the lookups in
                    // this method compare against.
                    strSql = "insert into Proll_EmployeeExpenseApprover(EmployeeId,ExpenseSubCategoryId,InvoiceNumber,Amount,InvoiceDate) values("+EmployeeId+","+ ExpenseSubCategoryId+",'"+InvoiceNumber+"','"+Amount.ToString()+"','"+InvoiceDate.ToString("yyyy-MM-dd")+"')";
                    SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                }


                // A level is acted on only when the workflow enables it and ManagerId holds that
                // role for this employee. Otherwise that level's columns keep their previous
                // values.
                strSql = "select count(*) from ApprovalWorkFlow where WorkFlowType='ExpenseClaim' and IsPrimaryManager=1 and CategoryId in (0," + CategoryId + ")";
                int AWStatus1 = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                if (AWStatus1 > 0 && blnAsPrimaryManager)
                {
                    if (IsApproved)
                    {
                        // Approval stores the flag, the approver's id, the remarks and a timestamp
                        // from the local clock.
                        strSql = "Update Proll_EmployeeExpenseApprover set IsPrimaryManagerApproved=1,PrimaryManagerId=" + ManagerId + ",PrimaryManagerRemarks='" + ManagerRemarks + "',PrimaryManagerLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                    else
                    {
                        // A decline clears the flag, sets the id back to 0 and stores the remarks,
                        // but leaves PrimaryManagerLastModified as it was.
                        strSql = "Update Proll_EmployeeExpenseApprover set IsPrimaryManagerApproved=0,PrimaryManagerId=0,PrimaryManagerRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                }

                strSql = "select count(*) from ApprovalWorkFlow where WorkFlowType='ExpenseClaim' and IsSecondaryManager=1 and CategoryId in (0," + CategoryId + ")";
                int AWStatus2 = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // Secondary level, with the same approve and decline pattern; its flag column is
                // named IsSecondaryApproved.
                if (AWStatus2 > 0 && blnAsSecondayManager)
                {
                    if (IsApproved)
                    {
                        strSql = "Update Proll_EmployeeExpenseApprover set IsSecondaryApproved=1,SecondaryManagerId=" + ManagerId + ",SecondaryManagerRemarks='" + ManagerRemarks + "',SecondaryManagerLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                    else
                    {
                        strSql = "Update Proll_EmployeeExpenseApprover set IsSecondaryApproved=0,SecondaryManagerId=0,SecondaryManagerRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                }

                strSql = "select count(*) from ApprovalWorkFlow where WorkFlowType='ExpenseClaim' and IsCompanyHead=1 and CategoryId in (0," + CategoryId + ")";
                int AWStatus3 = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // Company head level. The role check used the IsCompnayHead column on Employees.
                if (AWStatus3 > 0 && blnAsCompanyHead)
                {
                    if (IsApproved)
                    {
                        strSql = "Update Proll_EmployeeExpenseApprover set IsCompanyHeadApproved=1,CompanyHeadId=" + ManagerId + ",CompanyHeadRemarks='" + ManagerRemarks + "',CompanyHeadLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                    else
                    {
                        strSql = "Update Proll_EmployeeExpenseApprover set IsCompanyHeadApproved=0,CompanyHeadId=0,CompanyHeadRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                }

                strSql = "select count(*) from ApprovalWorkFlow where WorkFlowType='ExpenseClaim' and IsDepartmentHead=1 and CategoryId in (0," + CategoryId + ")";
                int AWStatus4 = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // Department head level, with the same pattern as the levels above.
                if (AWStatus4 > 0 && blnAsDeptHead)
                {
                    if (IsApproved)
                    {
                        strSql = "Update Proll_EmployeeExpenseApprover set IsDepartmentHeadApproved=1,DepartmentHeadId=" + ManagerId + ",DepartmentHeadRemarks='" + ManagerRemarks + "',DepartmentHeadLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                    else
                    {
                        strSql = "Update Proll_EmployeeExpenseApprover set IsDepartmentHeadApproved=0,DepartmentHeadId=0,DepartmentHeadRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                        SmartOfficePayroll_ExecuteNonQuery(strSql, "");
                    }
                }


                // Builds the completion check by appending one flag condition per enabled level.
                // With primary manager and company head enabled, the row must have
                // IsPrimaryManagerApproved=1 and IsCompanyHeadApproved=1, whatever the other two
                // flags hold.
                strSql = "select count(*) from Proll_EmployeeExpenseApprover where EmployeeId=" + EmployeeId + "  and ExpenseSubCategoryId=" + ExpenseSubCategoryId + " and InvoiceNumber='" + InvoiceNumber + "' and Amount='" + Amount.ToString() + "' and InvoiceDate=#" + InvoiceDate.ToString("yyyy-MM-dd") + "#";
                if (AWStatus1 > 0)
                    strSql = strSql + " and IsPrimaryManagerApproved=1";
                if (AWStatus2 > 0)
                    strSql = strSql + " and IsSecondaryApproved=1";
                if (AWStatus3 > 0)
                    strSql = strSql + " and IsCompanyHeadApproved=1";
                if (AWStatus4 > 0)
                    strSql = strSql + " and IsDepartmentHeadApproved=1";
                int Status = SmartOfficePayroll_ExecuteScalarInt(strSql, "");
                // True only when the tracking row meets every enabled level. One level still open,
                // or any enabled level declined, gives false.
                if (Status > 0) return true;
                else return false;
            }
            else
                return true;
        }


        /// <summary>
        /// Applies a manager's approve or decline to a claim. Calls not flagged IsCameFromWeb are
        /// allowed only when the MasterSettings value IsEnableApprovedByMail is on. An approval
        /// that is not the last required one only updates the tracking table and returns success; a
        /// decline or the final approval writes the claim row.
        /// </summary>
        public string UpdateEmployeeExpenseClaimByManager(Models.EmployeeExpenseClaim objEmployeeExpenseClaim, bool IsCameFromWeb = false)
        {
            try
            {
                OpenConnection();

                if (!IsCameFromWeb)
                {
                    var smt = new SettingManagement(_tenantDbContext, objSessionSystemUser);
                    bool IsEnableApprovedByMail = smt.GetSettingsScalerBool("MasterSettings", "IsEnableApprovedByMail", "");
                    // This message is what such callers see whenever the mail-approval setting is
                    // off.
                    if (!IsEnableApprovedByMail) throw new Exception("User Session has been expired");
                }


                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                PRoll_MonthManagement mmgt = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                bool IsAttendanceLocked = mmgt.IsAttendanceLocked(objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd"), "");
                // The lock is checked before any approval state changes, so a locked month changes
                // neither table.
                if (IsAttendanceLocked) return "Payroll is locked for the selected Month.";

                // Loads the stored claim. A missing id yields an object with
                // EmployeeExpenseClaimId 0, which is turned into a message below rather than an
                // exception.
                EmployeeExpenseClaim oldClaim = GetEmployeeExpenseClaimDetails(objEmployeeExpenseClaim.EmployeeExpenseClaimId);
                if (oldClaim.EmployeeExpenseClaimId == 0) return "EmployeeExpenseClaim does not exist with id ." + objEmployeeExpenseClaim.EmployeeExpenseClaimId.ToString();

                // Built from the stored claim rather than the incoming object, so the tracking row
                // is found by the values it was recorded with, even though the web path below may
                // change Amount.
                string FilterExpression_MultiApprover = string.Format("EmployeeId={0} and " +
                                                          "ExpenseSubCategoryId={1}", oldClaim.EmployeeId, oldClaim.ExpenseSubCategoryId)
                                           + string.Format(" and InvoiceDate='{0}' and InvoiceNumber='{1}' and " +
                                                          "Amount={2}", oldClaim.InvoiceDate.ToString("yyyy-MM-dd"), SqlText(oldClaim.InvoiceNumber),
                                                          oldClaim.Amount);

                // Passed along with the filter; it carries the same five key values, so a row it
                // inserts matches that filter.
                string RecordEntriesScript_MultiApprover = "insert into Proll_EmployeeExpenseApprover(" +
                             "EmployeeId,ExpenseSubCategoryId,InvoiceNumber,Amount,InvoiceDate) values(" + oldClaim.EmployeeId.ToString()
                            + "," + oldClaim.ExpenseSubCategoryId.ToString() + ",'" + SqlText(oldClaim.InvoiceNumber) + "'," +
                                                             "'" + oldClaim.Amount.ToString() + "','" + oldClaim.InvoiceDate.ToString("yyyy-MM-dd") + "')";

                // The acting approver's id is LastModifiedBy_EmployeeId on the incoming object,
                // and the decision is its IsApproved value.
                var IsLastApprover = objEmployeeManagement.Approve_Decline_MultiApproverDetails(oldClaim.EmployeeId.ToString(), "ExpenseClaim",
                                                                "Proll_EmployeeExpenseApprover",
                                                                FilterExpression_MultiApprover, RecordEntriesScript_MultiApprover,
                                                                Convert.ToBoolean(objEmployeeExpenseClaim.IsApproved),
                                                                objEmployeeExpenseClaim.LastModifiedBy_EmployeeId, objEmployeeExpenseClaim.ManagerRemarks);

                // An approval that is not the last required one stops here. Status, ApprovedBy and
                // amounts on the claim row stay unchanged until the final approver acts.
                if (Convert.ToBoolean(objEmployeeExpenseClaim.IsApproved) && !IsLastApprover)
                {
                    return "Expense Claim Updated Successfully.";
                }

                string sqlCmd ="";
                // The web path also writes ManagerAmount and Amount, so the manager can adjust the
                // figure there; the other path updates only status, remarks and dates. Both set
                // ModeOfPayment to 'BankTransfer'.
                if (IsCameFromWeb)
                {
                    sqlCmd = "UPDATE  PRoll_EmployeeExpenseClaim SET " +
                               "  PayrollMonth = #" + objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "#" + ", IsApproved = '" + objEmployeeExpenseClaim.IsApproved.ToString() + "', ApprovedBy= '" + SqlText(objEmployeeExpenseClaim.ApprovedBy) + "'," +
                               " ApprovedOn = #" + objEmployeeExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "#, " +
                               "ManagerRemarks = '" + SqlText(objEmployeeExpenseClaim.ManagerRemarks) + "'," +
                               "AdminModifiedDate=#" + objEmployeeExpenseClaim.AdminModifiedDate.ToString("yyyy-MM-dd") + "#" + ",ManagerAmount=" + objEmployeeExpenseClaim.ManagerAmount.ToString()+
                               ",Amount="+objEmployeeExpenseClaim.Amount.ToString()+",EmployeeClaimStatus='"+ SqlText(objEmployeeExpenseClaim.EmployeeClaimStatus) + "',ModeOfPayment='BankTransfer'"+	
                               "  WHERE  EmployeeExpenseClaimId = " + objEmployeeExpenseClaim.EmployeeExpenseClaimId.ToString() + "";

                 
                   
                }
                else
                {
                    sqlCmd = "UPDATE  PRoll_EmployeeExpenseClaim SET " +
                                                 "  PayrollMonth = #" + objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "#" + ", IsApproved = '" + objEmployeeExpenseClaim.IsApproved.ToString() + "', ApprovedBy= '" + SqlText(objEmployeeExpenseClaim.ApprovedBy) + "'," +
                                                 " ApprovedOn = #" + objEmployeeExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd") + "#, " +
                                                 "ManagerRemarks = '" + SqlText(objEmployeeExpenseClaim.ManagerRemarks) + "'," +
                                                 "AdminModifiedDate=#" + objEmployeeExpenseClaim.AdminModifiedDate.ToString("yyyy-MM-dd") + "#,EmployeeClaimStatus='" + SqlText(objEmployeeExpenseClaim.EmployeeClaimStatus) + "',ModeOfPayment='BankTransfer'" +
                                                 "  WHERE  EmployeeExpenseClaimId = " + objEmployeeExpenseClaim.EmployeeExpenseClaimId.ToString() + "";
                }     
                // Keyed on the incoming EmployeeExpenseClaimId, which was confirmed to exist
                // above.
                SmartOfficePayroll_ExecuteNonQuery(sqlCmd, "");
                // Logs the incoming object, which includes the manager's decision and remarks.
                objAuditLogManagement.AddAuditLogEntry(objEmployeeExpenseClaim, null);
                return "Expense Claim Updated Successfully.";
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Looks up a claim id by employee, invoice number and payroll month. PayrollMonth is
        /// passed as text and compared as a quoted literal, so the caller controls its formatting.
        /// </summary>
        public int GetEmployeeExpenseClaimIdByEmployeeIdInvoiceNumber(int EmployeeId, string InvoiceNumber, string PayrollMonth)
        {

            string strCmd = " SELECT EmployeeExpenseClaimId FROM  PRoll_EmployeeExpenseClaim where EmployeeId=" + EmployeeId.ToString() + " and InvoiceNumber='" + SqlText(InvoiceNumber) + "' and PayrollMonth='" + SqlText(PayrollMonth) + "'";
            return SmartOfficePayroll_ExecuteScalarInt(strCmd, "");
        }
        /// <summary>
        /// Loads one claim with the employee code and name. When no row matches, it returns an
        /// object with EmployeeExpenseClaimId 0, which callers use as the not-found marker. With a
        /// positive LoginManagerId, ManagerRemarks and IsApproved are replaced by that manager's
        /// own decision from the tracking table.
        /// </summary>
        public EmployeeExpenseClaim GetEmployeeExpenseClaimDetails(int EmployeeExpenseClaimId, int LoginManagerId = 0)
        {
            DataSet Objds = new DataSet();
            EmployeeExpenseClaim objEmployeeExpenseClaim = new EmployeeExpenseClaim();
            objEmployeeExpenseClaim.EmployeeExpenseClaimId = 0;
            try
            {
                OpenConnection();
                string sqlCmd = " SELECT PRoll_EmployeeExpenseClaim.*,Employees.EmployeeCode,Employees.EmployeeName FROM  PRoll_EmployeeExpenseClaim inner join employees on PRoll_EmployeeExpenseClaim.Employeeid=Employees.EmployeeId WHERE  EmployeeExpenseClaimId = " + EmployeeExpenseClaimId.ToString() + "";
                SmartOfficePayroll_FillDataset(sqlCmd, "", Objds, "");
                // The connection is closed as soon as the data set is filled; the rest of the
                // method works on the in-memory rows.
                CloseConnection();
                if (Objds.Tables[0].Rows.Count > 0)
                {
                    // Columns read with plain Convert.ToInt32, ToDateTime or ToBoolean must not be
                    // DBNull, since those calls throw on it. ModeOfPayment, AdminRemarks,
                    // ExpenseDetailsDescription, IsPaid and EmployeeTravelRequestID fall back to
                    // "" or 0.
                    objEmployeeExpenseClaim.EmployeeExpenseClaimId = Convert.ToInt32(Objds.Tables[0].Rows[0]["EmployeeExpenseClaimId"]);
                    objEmployeeExpenseClaim.EmployeeId = Convert.ToInt32(Objds.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployeeExpenseClaim.EmployeeCode = Convert.ToString(Objds.Tables[0].Rows[0]["EmployeeCode"]);
                    objEmployeeExpenseClaim.EmployeeName = Convert.ToString(Objds.Tables[0].Rows[0]["EmployeeName"]);
                    objEmployeeExpenseClaim.PayrollMonth = Convert.ToDateTime(Objds.Tables[0].Rows[0]["PayrollMonth"]);
                    objEmployeeExpenseClaim.InvoiceNumber = Convert.ToString(Objds.Tables[0].Rows[0]["InvoiceNumber"]);
                    objEmployeeExpenseClaim.InvoiceDate = Convert.ToDateTime(Objds.Tables[0].Rows[0]["InvoiceDate"]);
                    objEmployeeExpenseClaim.IsApproved = Convert.ToBoolean(Objds.Tables[0].Rows[0]["IsApproved"]);
                    objEmployeeExpenseClaim.ApprovedBy = Convert.ToString(Objds.Tables[0].Rows[0]["ApprovedBy"]);
                    objEmployeeExpenseClaim.ApprovedOn = Convert.ToDateTime(Objds.Tables[0].Rows[0]["ApprovedOn"]);
                    objEmployeeExpenseClaim.EmployeeRemarks = Convert.ToString(Objds.Tables[0].Rows[0]["EmployeeRemarks"]);
                    objEmployeeExpenseClaim.ManagerRemarks = Convert.ToString(Objds.Tables[0].Rows[0]["ManagerRemarks"]);
                    objEmployeeExpenseClaim.ExpenseCategoryId = Convert.ToInt32(Objds.Tables[0].Rows[0]["ExpenseCategoryId"]);
                    objEmployeeExpenseClaim.ExpenseSubCategoryId = Convert.ToInt32(Objds.Tables[0].Rows[0]["ExpenseSubCategoryId"]);
                    objEmployeeExpenseClaim.Amount = Convert.ToInt32(Objds.Tables[0].Rows[0]["Amount"]);
                    objEmployeeExpenseClaim.ModeOfPayment = Objds.Tables[0].Rows[0]["ModeOfPayment"] == DBNull.Value ? "" : Convert.ToString(Objds.Tables[0].Rows[0]["ModeOfPayment"]);
                    objEmployeeExpenseClaim.FileName = Convert.ToString(Objds.Tables[0].Rows[0]["FileName"]);
                    // Month label in "MMM-yyyy" form, where the month abbreviation follows the
                    // current culture.
                    objEmployeeExpenseClaim.FormattedPayrollMonth = Convert.ToDateTime(Objds.Tables[0].Rows[0]["PayrollMonth"]).ToString("MMM-yyyy");
                    objEmployeeExpenseClaim.IsPaid = Objds.Tables[0].Rows[0]["IsPaid"] != DBNull.Value ? Convert.ToInt16(Objds.Tables[0].Rows[0]["IsPaid"]) : 0;
                    objEmployeeExpenseClaim.AdminRemarks = Objds.Tables[0].Rows[0]["AdminRemarks"] == DBNull.Value ? "" : Convert.ToString(Objds.Tables[0].Rows[0]["AdminRemarks"]);


                    // Holds the "Label-value" lines built by the insert path for system-generated
                    // sub-categories, or "" when none were stored.
                    objEmployeeExpenseClaim.ExpenseDetailsDescription = Objds.Tables[0].Rows[0]["ExpenseDetailsDescription"] == DBNull.Value ? "" : Convert.ToString(Objds.Tables[0].Rows[0]["ExpenseDetailsDescription"]);

                    objEmployeeExpenseClaim.EmployeeTravelRequestID = Objds.Tables[0].Rows[0]["EmployeeTravelRequestID"] != DBNull.Value ? Convert.ToInt16(Objds.Tables[0].Rows[0]["EmployeeTravelRequestID"]) : 0;
                    objEmployeeExpenseClaim.SubmissionDate = Convert.ToDateTime(Objds.Tables[0].Rows[0]["SubmissionDate"]);


                }
                // Runs even when no claim row was found, in which case the filter is built from
                // the object's default values.
                if(LoginManagerId>0)
                {
                    
                    // Amount is quoted here and formatted from the object's value, so it must
                    // match the text form stored in the tracking row.
                    string FilterExpression_MultiApprover = string.Format("EmployeeId={0} and " +
                                                         "ExpenseSubCategoryId={1} and InvoiceNumber='{2}' and " +
                                                         "Amount='{3}' and InvoiceDate='{4}'", objEmployeeExpenseClaim.EmployeeId, objEmployeeExpenseClaim.ExpenseSubCategoryId,
                                                         SqlText(objEmployeeExpenseClaim.InvoiceNumber), objEmployeeExpenseClaim.Amount, objEmployeeExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd"));
                                                      
                    // The returned object is the same instance, changed in place through dynamic
                    // binding.
                    objEmployeeExpenseClaim = GetRemarksAndIsApprovedForMultiApprover(objEmployeeExpenseClaim, FilterExpression_MultiApprover, "Proll_EmployeeExpenseApprover", LoginManagerId);
                }
                
                
            }
            finally
            {
                
                Objds.Dispose();
                CloseConnection();
            }

            return objEmployeeExpenseClaim;
        }

        /// <summary>
        /// Overlays one approver's view onto objItem. Using the first tracking row that matches the
        /// filter, it finds the level whose stored approver id equals ManagerId, checking primary,
        /// secondary, company head and department head in that order, and copies that level's
        /// remarks and approval flag. objItem is dynamic, so it must expose settable ManagerRemarks
        /// and IsApproved or a RuntimeBinderException is thrown.
        /// </summary>
        public dynamic GetRemarksAndIsApprovedForMultiApprover(dynamic objItem, string FilterExpression_MultiApprover, string MultiApproverTableName, int ManagerId)
        {

            // Table name and filter are used exactly as given, so the caller supplies a complete
            // WHERE condition.
            string sqlCmd = "Select * from  " + MultiApproverTableName + " where " + FilterExpression_MultiApprover;
            DataTable dtMultiApprover = SmartOfficePayroll_FillDataTable(sqlCmd, "");
            // When no row matches, objItem is returned unchanged.
            if (dtMultiApprover.Rows.Count > 0)
            {
                // Flags and ids that are DBNull read as 0.
                int IsPrimaryManagerApproved = (dtMultiApprover.Rows[0]["IsPrimaryManagerApproved"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["IsPrimaryManagerApproved"]) : 0;
                int IsSecondaryApproved = (dtMultiApprover.Rows[0]["IsSecondaryApproved"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["IsSecondaryApproved"]) : 0;
                int IsCompanyHeadApproved = (dtMultiApprover.Rows[0]["IsCompanyHeadApproved"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["IsCompanyHeadApproved"]) : 0;
                int IsDepartmentHeadApproved = (dtMultiApprover.Rows[0]["IsDepartmentHeadApproved"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["IsDepartmentHeadApproved"]) : 0;

                int PrimaryManagerId = (dtMultiApprover.Rows[0]["PrimaryManagerId"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["PrimaryManagerId"]) : 0;
                int SecondaryManagerId = (dtMultiApprover.Rows[0]["SecondaryManagerId"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["SecondaryManagerId"]) : 0;
                int CompanyHeadId = (dtMultiApprover.Rows[0]["CompanyHeadId"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["CompanyHeadId"]) : 0;
                int DepartmentHeadId = (dtMultiApprover.Rows[0]["DepartmentHeadId"] != DBNull.Value) ? Convert.ToInt16(dtMultiApprover.Rows[0]["DepartmentHeadId"]) : 0;


                string PrimaryManagerRemarks = dtMultiApprover.Rows[0]["PrimaryManagerRemarks"] == DBNull.Value ? "" : Convert.ToString(dtMultiApprover.Rows[0]["PrimaryManagerRemarks"]);
                string SecondaryManagerRemarks = dtMultiApprover.Rows[0]["SecondaryManagerRemarks"] == DBNull.Value ? "" : Convert.ToString(dtMultiApprover.Rows[0]["SecondaryManagerRemarks"]);
                string CompanyHeadRemarks = dtMultiApprover.Rows[0]["CompanyHeadRemarks"] == DBNull.Value ? "" : Convert.ToString(dtMultiApprover.Rows[0]["CompanyHeadRemarks"]);
                string DepartmentHeadRemarks = dtMultiApprover.Rows[0]["DepartmentHeadRemarks"] == DBNull.Value ? "" : Convert.ToString(dtMultiApprover.Rows[0]["DepartmentHeadRemarks"]);

                
                // The first matching level wins. With ManagerId 12, PrimaryManagerId 5,
                // SecondaryManagerId 12 and IsSecondaryApproved 0, the item gets the secondary
                // remarks and IsApproved false. ApproveMultiApproverExpenseClaim stores id 0 on a
                // decline, and after that the manager no longer matches that level.
                if (IsPrimaryManagerApproved == 1 && PrimaryManagerId== ManagerId)
                {
                    objItem.ManagerRemarks = PrimaryManagerRemarks;
                    objItem.IsApproved = true;
                }
                else if (IsPrimaryManagerApproved != 1 && PrimaryManagerId == ManagerId)
                {
                    objItem.ManagerRemarks = PrimaryManagerRemarks;
                    objItem.IsApproved = false;
                }
                else if (IsSecondaryApproved == 1 && SecondaryManagerId == ManagerId)
                {
                    objItem.ManagerRemarks = SecondaryManagerRemarks;
                    objItem.IsApproved = true;
                }
                else if (IsSecondaryApproved != 1 && SecondaryManagerId == ManagerId)
                {
                    objItem.ManagerRemarks = SecondaryManagerRemarks;
                    objItem.IsApproved = false;
                }
                else if (IsCompanyHeadApproved == 1 && CompanyHeadId == ManagerId)
                {
                    objItem.ManagerRemarks = CompanyHeadRemarks;
                    objItem.IsApproved = true;
                }
                else if (IsCompanyHeadApproved != 1 && CompanyHeadId == ManagerId)
                {
                    objItem.ManagerRemarks = CompanyHeadRemarks;
                    objItem.IsApproved = false;
                }
                else if (IsDepartmentHeadApproved == 1 && DepartmentHeadId == ManagerId)
                {
                    objItem.ManagerRemarks = DepartmentHeadRemarks;
                    objItem.IsApproved = true;
                }
                else if (IsDepartmentHeadApproved != 1 && DepartmentHeadId == ManagerId)
                {
                    objItem.ManagerRemarks = DepartmentHeadRemarks;
                    objItem.IsApproved = false;
                }
                
            }
            // Returned so callers can reassign; it is the same instance that was passed in.
            return objItem;
        }

        /// <summary>
        /// Returns claim rows joined with employee, sub-category, company and optional travel
        /// request as a DataTable, newest invoice first. Rows always require
        /// Employees.RecordStatus=1 and pass the session's access filter. EmployeeIds, pending-only
        /// and FilterExpression narrow the result further.
        /// </summary>
        public DataTable GetEmployeeExpenseClaimsDataTable(string EmployeeIds, string FilterExpression, bool IsShowPendingEntries = false)
        {
            DataTable Objdt = new DataTable();
            try
            {
                OpenConnection();
                // Inner joins drop claims whose employee, sub-category or company row is missing.
                // The left join keeps claims without a travel request, with null trip columns.
                string sqlCmd = "SELECT PRoll_EmployeeExpenseClaim.EmployeeTravelRequestID,PRoll_EmployeeExpenseClaim.EmployeeExpenseClaimId, PRoll_EmployeeExpenseClaim.EmployeeId, PRoll_EmployeeExpenseClaim.EmployeeClaimStatus, PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId, PRoll_EmployeeExpenseClaim.PayrollMonth, PRoll_EmployeeExpenseClaim.Amount, PRoll_EmployeeExpenseClaim.InvoiceNumber, PRoll_EmployeeExpenseClaim.InvoiceDate, PRoll_EmployeeExpenseClaim.EmployeeAmount, PRoll_EmployeeExpenseClaim.ManagerAmount, PRoll_EmployeeExpenseClaim.IsApproved, PRoll_EmployeeExpenseClaim.ApprovedBy, PRoll_EmployeeExpenseClaim.FileName, PRoll_EmployeeExpenseClaim.ApprovedOn, PRoll_EmployeeExpenseClaim.EmployeeRemarks, PRoll_EmployeeExpenseClaim.ManagerRemarks, PRoll_ExpenseSubCategory.ExpenseSubCategory, Employees.EmployeeCode, Employees.EmployeeName,Employees.EmployeePhotoVersion, PRoll_EmployeeExpenseClaim.IsPaid, PRoll_EmployeeExpenseClaim.SubmissionDate, PRoll_EmployeeExpenseClaim.AdminModifiedDate, PRoll_EmployeeExpenseClaim.ExpenseDetailsDescription, Proll_EmployeeTravelRequest.TripName, Proll_EmployeeTravelRequest.TripFromDate, Proll_EmployeeTravelRequest.TripToDate, Companies.CompanySName,Proll_EmployeeTravelRequest.EstimatePrice, Proll_EmployeeTravelRequest.EstimateFileName, Proll_EmployeeTravelRequest.MOT " +

                              " FROM     PRoll_EmployeeExpenseClaim INNER JOIN                   " +
                              "        Employees ON PRoll_EmployeeExpenseClaim.EmployeeId = Employees.EmployeeId INNER JOIN                   " +
                                    "        PRoll_ExpenseSubCategory ON PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId = PRoll_ExpenseSubCategory.ExpenseSubCategoryId INNER JOIN                   " +
                                    "        Companies ON Employees.CompanyId = Companies.CompanyId LEFT OUTER JOIN                   " +
                                    "        Proll_EmployeeTravelRequest ON PRoll_EmployeeExpenseClaim.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID  where Employees.RecordStatus=1 ";
                // Same select with an IN list added. EmployeeIds is inserted as given, e.g.
                // "3,7,12".
                if (!string.IsNullOrWhiteSpace(EmployeeIds))
                    sqlCmd = "SELECT PRoll_EmployeeExpenseClaim.EmployeeTravelRequestID,PRoll_EmployeeExpenseClaim.EmployeeExpenseClaimId, PRoll_EmployeeExpenseClaim.EmployeeId, PRoll_EmployeeExpenseClaim.EmployeeClaimStatus, PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId, PRoll_EmployeeExpenseClaim.PayrollMonth, PRoll_EmployeeExpenseClaim.Amount, PRoll_EmployeeExpenseClaim.InvoiceNumber, PRoll_EmployeeExpenseClaim.InvoiceDate, PRoll_EmployeeExpenseClaim.EmployeeAmount, PRoll_EmployeeExpenseClaim.ManagerAmount, PRoll_EmployeeExpenseClaim.IsApproved, PRoll_EmployeeExpenseClaim.ApprovedBy, PRoll_EmployeeExpenseClaim.FileName, PRoll_EmployeeExpenseClaim.ApprovedOn, PRoll_EmployeeExpenseClaim.EmployeeRemarks, PRoll_EmployeeExpenseClaim.ManagerRemarks, PRoll_ExpenseSubCategory.ExpenseSubCategory, Employees.EmployeeCode, Employees.EmployeeName,Employees.EmployeePhotoVersion, PRoll_EmployeeExpenseClaim.IsPaid, PRoll_EmployeeExpenseClaim.SubmissionDate, PRoll_EmployeeExpenseClaim.AdminModifiedDate, PRoll_EmployeeExpenseClaim.ExpenseDetailsDescription, Proll_EmployeeTravelRequest.TripName, Proll_EmployeeTravelRequest.TripFromDate, Proll_EmployeeTravelRequest.TripToDate, Companies.CompanySName,Proll_EmployeeTravelRequest.EstimatePrice, Proll_EmployeeTravelRequest.EstimateFileName, Proll_EmployeeTravelRequest.MOT " +

                              " FROM     PRoll_EmployeeExpenseClaim INNER JOIN                   " +
                              "        Employees ON PRoll_EmployeeExpenseClaim.EmployeeId = Employees.EmployeeId INNER JOIN                   " +
                                    "        PRoll_ExpenseSubCategory ON PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId = PRoll_ExpenseSubCategory.ExpenseSubCategoryId INNER JOIN                   " +
                                    "        Companies ON Employees.CompanyId = Companies.CompanyId LEFT OUTER JOIN                   " +
                                    "        Proll_EmployeeTravelRequest ON PRoll_EmployeeExpenseClaim.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID  where  Employees.RecordStatus=1 and Employees.EmployeeId in (" + EmployeeIds + ")  ";

                // Pending means IsApproved=0.
                if (IsShowPendingEntries)
                    sqlCmd = sqlCmd + " and PRoll_EmployeeExpenseClaim.IsApproved=0";
                // Appended after " and " unchanged, so it must be a complete condition, with
                // table-qualified column names where a name exists in more than one joined table.
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    sqlCmd = sqlCmd + " and " + FilterExpression;

                EmployeeManagement employeeMgt = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The access filter for the session user is appended last, so it narrows whatever
                // the caller asked for.
                string EmployeeFilterExpression = employeeMgt.GetEmployeeAccessWiseFilterExpression("", "");
                if (!string.IsNullOrWhiteSpace(EmployeeFilterExpression))
                    sqlCmd = sqlCmd + " and " + EmployeeFilterExpression;
                sqlCmd = sqlCmd + " order by PRoll_EmployeeExpenseClaim.InvoiceDate desc";

                // Fills the DataTable created above, which is returned even if the query yields no
                // rows.
                SmartOfficePayroll_FillDataTable(sqlCmd, "", Objdt, "");


            }
            finally
            {

                CloseConnection();
            }
            return Objdt;
        }

        /// <summary>
        /// Returns every claim joined with sub-category, employee and optional travel request,
        /// mapped to objects by CommonFunction.ConvertDataTable. Unlike
        /// GetEmployeeExpenseClaimsDataTable, it applies no record-status, access or pending
        /// filter.
        /// </summary>
        public List<EmployeeExpenseClaim> GetEmployeeExpenseClaim()
        {
            DataSet Objds = new DataSet();
            List<EmployeeExpenseClaim> objEmployeeExpenseClaim_List = new List<EmployeeExpenseClaim>();
            try
            {
                OpenConnection();
                string sqlCmd = "SELECT        PRoll_EmployeeExpenseClaim.EmployeeExpenseClaimId, PRoll_EmployeeExpenseClaim.EmployeeId,EmployeeClaimStatus, PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId, PRoll_EmployeeExpenseClaim.PayrollMonth, " +
                                "                         PRoll_EmployeeExpenseClaim.Amount, PRoll_EmployeeExpenseClaim.InvoiceNumber, PRoll_EmployeeExpenseClaim.InvoiceDate, PRoll_EmployeeExpenseClaim.IsApproved, PRoll_EmployeeExpenseClaim.ApprovedBy, " +
                                "                         PRoll_EmployeeExpenseClaim.FileName, PRoll_EmployeeExpenseClaim.ApprovedOn, PRoll_EmployeeExpenseClaim.EmployeeRemarks, PRoll_EmployeeExpenseClaim.ManagerRemarks, " +
                                "                         PRoll_ExpenseSubCategory.ExpenseSubCategory, Employees.EmployeeCode, Employees.EmployeeName,Employees.EmployeePhotoVersion, PRoll_EmployeeExpenseClaim.IsPaid, PRoll_EmployeeExpenseClaim.SubmissionDate, " +
                                "                         PRoll_EmployeeExpenseClaim.AdminModifiedDate, PRoll_EmployeeExpenseClaim.ExpenseDetailsDescription, Proll_EmployeeTravelRequest.TripName, Proll_EmployeeTravelRequest.TripFromDate, " +
                                "                         Proll_EmployeeTravelRequest.TripToDate FROM            PRoll_EmployeeExpenseClaim INNER JOIN " +
                                "                         PRoll_ExpenseSubCategory ON PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId = PRoll_ExpenseSubCategory.ExpenseSubCategoryId INNER JOIN " +
                                "                         Employees ON PRoll_EmployeeExpenseClaim.EmployeeId = Employees.EmployeeId LEFT OUTER JOIN " +
                                "                         Proll_EmployeeTravelRequest ON PRoll_EmployeeExpenseClaim.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID  ";
                SmartOfficePayroll_FillDataset(sqlCmd, "", Objds, "");
                // Only the first table of the data set is mapped.
                objEmployeeExpenseClaim_List = CommonFunction.ConvertDataTable<EmployeeExpenseClaim>(Objds.Tables[0]);
            }
            finally
            {
                Objds.Dispose();
                CloseConnection();
            }
            return objEmployeeExpenseClaim_List;
        }
        /// <summary>
        /// Builds on GetEmployeeExpenseClaimsDataTable and narrows the rows in memory. A zero
        /// sub-category or travel request id means no filter on that column.
        /// </summary>
        public List<EmployeeExpenseClaim> GetEmployeeExpenseClaims(string EmployeeIds, int ExpenseSubCategoryId,int EmployeeTravelRequestID=0, bool IsShowPendingEntries = false)
        {
            List<EmployeeExpenseClaim> objEmployeeExpenseClaim_List = new List<EmployeeExpenseClaim>();
            DataTable Objdt = GetEmployeeExpenseClaimsDataTable(EmployeeIds, "", IsShowPendingEntries);
            // Example: five rows, of which two have ExpenseSubCategoryId 4; if one of those two
            // has EmployeeTravelRequestID 9, a call with 4 and 9 returns one object.
            if (Objdt.Rows.Count > 0 && ExpenseSubCategoryId > 0)
            {
                DataRow[] dr1 = Objdt.Select("ExpenseSubCategoryId=" + ExpenseSubCategoryId.ToString());
                // CopyToDataTable throws InvalidOperationException on an empty row array, which is
                // why the length is checked first. No match yields a new DataTable with no
                // columns, and its zero row count also skips the second filter.
                if (dr1.Length > 0)
                {
                    Objdt = dr1.CopyToDataTable();
                }
                else
                    Objdt = new DataTable();
            }
            if (Objdt.Rows.Count > 0 && EmployeeTravelRequestID > 0)
            {
                // Works on the table left by the sub-category filter, so both filters combine with
                // AND.
                DataRow[] dr1 = Objdt.Select("EmployeeTravelRequestID=" + EmployeeTravelRequestID.ToString());
                if (dr1.Length > 0)
                {
                    Objdt = dr1.CopyToDataTable();
                }
                else
                    Objdt = new DataTable();
            }
            objEmployeeExpenseClaim_List = CommonFunction.ConvertDataTable<EmployeeExpenseClaim>(Objdt);
            return objEmployeeExpenseClaim_List;
        }

        /// <summary>
        /// Sets only the FileName column of one claim; apostrophes in the name are doubled by
        /// SqlText.
        /// </summary>
        public void UpdateFileNameTOTable(string FileName, int ExpenseClaimId)
        {
            string sqlCmd = "UPDATE  PRoll_EmployeeExpenseClaim SET FileName = '" + SqlText(FileName) + ""
                             + "'  WHERE  EmployeeExpenseClaimId = " + ExpenseClaimId.ToString() + "";

            SmartOfficePayroll_ExecuteNonQuery(sqlCmd, "");
        }

        /// <summary>
        /// Deletes one claim after the payroll-lock check. Deletes requested from an employee login
        /// are also refused once the claim row is approved or any approver level has approved it.
        /// An id of zero or less does nothing and still returns the deletion message.
        /// </summary>
        public string DeleteEmployeeExpenseClaim(int EmployeeExpenseClaimId, bool RequestFromEmpLogin = false)
        {
            try
            {
                OpenConnection();

                if (EmployeeExpenseClaimId > 0)
                {
                    // Loaded first so the lock check has its PayrollMonth and the audit entry has
                    // the values being removed.
                    EmployeeExpenseClaim objEmployeeExpenseClaim = GetEmployeeExpenseClaimDetails(EmployeeExpenseClaimId);
                    PRoll_MonthManagement mmgt = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                    bool IsAttendanceLocked = mmgt.IsAttendanceLocked(objEmployeeExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd"), "");
                    if (IsAttendanceLocked)
                    {
                        return "Month is locked.";
                    }
                    if(RequestFromEmpLogin)
                    {
                        // Blocks employee-initiated deletion of a claim whose own row has
                        // IsApproved=1.
                        string sqlCmd1 = "Select count(*) FROM  PRoll_EmployeeExpenseClaim WHERE IsApproved=1 and EmployeeExpenseClaimId = " + EmployeeExpenseClaimId.ToString();
                        int RecordCountStatus = SmartOfficePayroll_ExecuteScalarInt(sqlCmd1, "");
                        if (RecordCountStatus>0)
                            return "Approved Entries Cannot be deleted.";

                        // Any non-zero level flag on the matching tracking row blocks the delete,
                        // even while the claim row is still unapproved. This lookup matches
                        // employee, invoice number, invoice date and amount, but not sub-category.
                        sqlCmd1 = string.Format("Select count(*) FROM  Proll_EmployeeExpenseApprover WHERE EmployeeId={0} ", objEmployeeExpenseClaim.EmployeeId)
                                                            	+ "and InvoiceNumber = '" + SqlText(objEmployeeExpenseClaim.InvoiceNumber) + "' and InvoiceDate='" + objEmployeeExpenseClaim.InvoiceDate.ToString("yyyy-MM-dd") + "'"
                                                                +string.Format(" and Amount='{0}' and (IsPrimaryManagerApproved<>0 or IsSecondaryApproved<>0 or IsCompanyHeadApproved<>0 or IsDepartmentHeadApproved<>0)", objEmployeeExpenseClaim.Amount);
                        RecordCountStatus = SmartOfficePayroll_ExecuteScalarInt(sqlCmd1, "");
                        if (RecordCountStatus > 0)
                            return "Entry has been approved by one of the Approver, So Cannot be deleted. .";
                    }

                    string sqlCmd = "DELETE FROM  PRoll_EmployeeExpenseClaim WHERE EmployeeExpenseClaimId = " + EmployeeExpenseClaimId.ToString() + "";
                    SmartOfficePayroll_ExecuteNonQuery(sqlCmd, "");
                    // Records the object loaded before the delete, so the log keeps the removed
                    // values.
                    objAuditLogManagement.DeleteLogAuditLogEntry(objEmployeeExpenseClaim, null);
                }
            }
            finally
            {

                CloseConnection();
            }
            return "Claim Deleted Successfully.";
        }

        /// <summary>
        /// Reads the IsApproved column of one claim and returns it through the bool scalar helper.
        /// </summary>
        public bool IsExpenseProofApproved(int EmployeeExpenseClaimId)
        {
            try
            {
                OpenConnection();

                Boolean ISAdvanceConsumed = false;
                string sqlCmd = ("select IsApproved from PRoll_EmployeeExpenseClaim where EmployeeExpenseClaimId = " + EmployeeExpenseClaimId.ToString());
                ISAdvanceConsumed = SmartOfficePayroll_ExecuteScalarBool(sqlCmd, "");
                return ISAdvanceConsumed;
            }
            finally
            {

                CloseConnection();
            }

        }


        /// <summary>
        /// Marks a claim paid. It sets IsPaid to the given value and also sets IsApproved=1,
        /// ApprovedBy to the session user's LoginName, ApprovedOn and AdminModifiedDate to the
        /// local time, and ModeOfPayment to 'BankTransfer'. It requires a non-null session user.
        /// </summary>
        public void UpdateExpenseMarkAsPaid(int EmployeeExpenseClaimId, int IsPaid)
        {
            try
            {
                OpenConnection();

                // ApprovedOn and AdminModifiedDate are written as quoted 'yyyy-MM-dd HH:mm:ss'
                // text, each from its own DateTime.Now read.
                string strSql = string.Format("Update PRoll_EmployeeExpenseClaim set IsPaid={0},IsApproved=1,ApprovedBy='{1}',ApprovedOn='{2}',ModeOfPayment='BankTransfer',AdminModifiedDate='{3}'  where EmployeeExpenseClaimId = ", IsPaid, SqlText(objSessionSystemUser.LoginName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + EmployeeExpenseClaimId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(strSql, "");
            }
            finally
            {

                CloseConnection();
            }
        }

        /// <summary>
        /// Converts any value to text and doubles each apostrophe so it fits inside a single-quoted
        /// SQL literal; for example, O'Neil becomes O''Neil. Null becomes an empty string, because
        /// Convert.ToString(object) returns "" for null.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Parses text as a 64-bit integer with invariant culture and writes it back. Surrounding
        /// spaces and a sign are accepted (" 7 " gives "7", "-3" stays "-3"). Decimals or letters
        /// throw FormatException, and values outside the long range throw OverflowException.
        /// </summary>
        private static string SqlInteger(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
