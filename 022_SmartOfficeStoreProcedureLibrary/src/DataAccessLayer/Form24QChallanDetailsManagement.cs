/*
 * Persists and reads Form 24Q challan data: challan header rows, the employees allotted to each
 * challan for a payroll month, a single settings row, and filed-return records. Each public method
 * builds SQL text and runs it through helpers inherited from DatabaseGlobal, and most open the
 * connection first and close it in a finally block. Free-text values are passed through
 * EscapeSqlValue and string ids through ToIdLiteral before they are spliced in, while dates are
 * written as #yyyy-MM-dd# literals. Listing methods combine two tables: challan headers are filled
 * with their included employees, and candidate employee lists leave out those already allotted to
 * a challan for the month.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data-access class for the challan, challan-employee, settings and return tables. Connection
    /// handling and the SmartOfficePayroll_* execute and fill helpers come from the DatabaseGlobal
    /// base, which is built from the same tenant context.
    /// </summary>
    public class Form24QChallanDetailsManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context passed to the constructor and also handed to the base class and the audit
        /// manager.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// User from the caller's session, kept so the audit manager below is created for the same
        /// user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Audit helper created in the constructor with the same tenant and user as this instance.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Passes the tenant to DatabaseGlobal so the inherited connection and query helpers target
        /// that tenant's database, then keeps the tenant and user and builds the audit manager from
        /// them.
        /// </summary>
        public Form24QChallanDetailsManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Makes a text value usable inside a single-quoted SQL literal by doubling every
        /// apostrophe, so "O'Neil" becomes "O''Neil". A null input returns null, and string
        /// concatenation then turns it into an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns an id that arrives as a string into canonical integer text before it is placed in
        /// SQL. NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 0042 "
        /// becomes "42" and "-5" stays "-5". Text that is not an integer throws FormatException, a
        /// value outside the Int32 range throws OverflowException, and null throws
        /// ArgumentNullException, so the query is never built in those cases.
        /// </summary>
        private static string ToIdLiteral(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Inserts one challan header row built from the object's values. Date fields are written
        /// as #yyyy-MM-dd#, so any time of day is dropped. Text fields go through EscapeSqlValue.
        /// Numeric amounts are written with their default ToString, and all of them except the last
        /// are wrapped in quotes.
        /// </summary>
        public void  AddForm24QChallanDetails(Form24QChallanDetails objForm24QChallanDetails)
        {
            try
            {
                OpenConnection();
                string sSql;
                 // The column list and the VALUES list must stay in the same order with the same
                 // count, 19 each. Adding a column means adding it at the same position in both
                 // lists.
                 sSql  = "INSERT INTO Proll_Form24QChallanDetails " +  
                            " (PayrollMonth" +
                            "  ,AmountDeposited" + 
                            "  ,BranchCode" + 
                            "  ,TDS" + 
                            "  ,EducationCess" + 
                            "  ,Others" + 
                            "  ,ACKNo" + 
                            "  ,VoucherNo" + 
                            "  ,VoucherDate" + 
                            "  ,BankDetails" + 
                            "  ,Surcharge" + 
                            "  ,Interest " + 
                            "  ,ChequeOrDDNo " + 
                            "  ,DeductionDate  " + 
                            "  ,MinorHeadCode" + 
                            "  ,LatePayFee" +
                            "  ,PaymentDate" +
                            "  ,BSRCode" + 
                            "  ,AmtwithInterestPenaltityOther) " + 
                            "    VALUES " + 
                            " (#" + objForm24QChallanDetails.PayrollMonth.ToString("yyyy-MM-dd") + "# " +
                            "  ,'" + objForm24QChallanDetails.AmountDeposited.ToString() +  "' " + 
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.BranchCode) +  "' " + 
                            "  ,'" + objForm24QChallanDetails.TDS.ToString()  +  "' " + 
                            "  ,'" + objForm24QChallanDetails.EducationCess.ToString()  +   "' "  + 
                            "  ,'" + objForm24QChallanDetails.Others.ToString()  +  "' " + 
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.ACKNo) +   "' "  + 
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.VoucherNo) + "' " +  
                            "  ,#" + objForm24QChallanDetails.VoucherDate.ToString("yyyy-MM-dd") + "# " + 
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.BankDetails) + "' " +  
                            "  ,'" + objForm24QChallanDetails.Surcharge.ToString()  + "' " + 
                            "  ,'" + objForm24QChallanDetails.Interest.ToString()  +  "' "  + 
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.ChequeOrDDNo) + "' " + 
                            "  ,#" + objForm24QChallanDetails.DeductionDate.ToString("yyyy-MM-dd") +  "#"+ 
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.MinorHeadCode) + "' " +   
                            "  ,'" + objForm24QChallanDetails.LatePayFee.ToString()  + "' " +
                            "  , #" + objForm24QChallanDetails.PaymentDate.ToString("yyyy-MM-dd") + "#" +
                            "  ,'" + EscapeSqlValue(objForm24QChallanDetails.BSRCode) + "'" + 
                            "  ," + objForm24QChallanDetails.AmtwithInterestPenaltityOther.ToString() + ")";
              

                // Runs the insert. No identity value is read back, so callers that need the new
                // Form24QChallanDetailsId must look it up separately.
                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                // The connection opened above is closed even when building the SQL or running it
                // throws.
                CloseConnection();
            }
        }




        /// <summary>
        /// Overwrites every stored column of one challan header with the object's values, using the
        /// same literal formats as the insert. The row is chosen only by Form24QChallanDetailsId.
        /// An id that matches no row changes nothing, and no error is raised here.
        /// </summary>
        public void UpdateForm24QChallanDetails(Form24QChallanDetails objForm24QChallanDetails)
        {
            try
            {
                OpenConnection();
                string sSql;
                // The SET list mirrors the insert's columns. A field left at its default on the
                // object, such as a zero amount or an empty string, overwrites the stored value
                // rather than being skipped.
                sSql= "UPDATE Proll_Form24QChallanDetails   " +
                             " SET PayrollMonth = #" + objForm24QChallanDetails.PayrollMonth.ToString("yyyy-MM-dd") + "# " +
                             "    ,AmountDeposited = '" + objForm24QChallanDetails.AmountDeposited.ToString() + "' " +
                             "     ,BranchCode = '" + EscapeSqlValue(objForm24QChallanDetails.BranchCode) + "' " +
                             "     ,TDS = '" + objForm24QChallanDetails.TDS.ToString() + "' " +
                             "     ,EducationCess = '" + objForm24QChallanDetails.EducationCess.ToString() + "' " +
                             "     ,Others = '" + objForm24QChallanDetails.Others.ToString() + "' " +
                             "     ,ACKNo = '" + EscapeSqlValue(objForm24QChallanDetails.ACKNo) + "' " +
                             "     ,VoucherNo = '" + EscapeSqlValue(objForm24QChallanDetails.VoucherNo) + "' " +
                             "     ,VoucherDate = #" + objForm24QChallanDetails.VoucherDate.ToString("yyyy-MM-dd") + "# " +
                             "     ,BankDetails = '" + EscapeSqlValue(objForm24QChallanDetails.BankDetails) + "' " +
                             "    ,Surcharge ='" + objForm24QChallanDetails.Surcharge.ToString() + "' " +
                             "    ,Interest = '" + objForm24QChallanDetails.Interest.ToString() + "' " +
                             "    ,ChequeOrDDNo = '" + EscapeSqlValue(objForm24QChallanDetails.ChequeOrDDNo) + "' " +
                             "    ,DeductionDate = #" + objForm24QChallanDetails.DeductionDate.ToString("yyyy-MM-dd") + "# " +
                             "     ,MinorHeadCode = '" + EscapeSqlValue(objForm24QChallanDetails.MinorHeadCode) + "' " +
                             "    ,LatePayFee ='" + objForm24QChallanDetails.LatePayFee.ToString() + "'" +
                             ", PaymentDate= #" + objForm24QChallanDetails.PaymentDate.ToString("yyyy-MM-dd") + "#" +
                             ",BSRCode='" + EscapeSqlValue(objForm24QChallanDetails.BSRCode) + "',AmtwithInterestPenaltityOther=" +
                             objForm24QChallanDetails.AmtwithInterestPenaltityOther.ToString() +
                             "   WHERE Form24QChallanDetailsId=" + objForm24QChallanDetails.Form24QChallanDetailsId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Saves the settings as a single row, updating it when the table already has rows and
        /// inserting one when it is empty. The update branch targets Form24QChallanSettingId from
        /// the object, so the object should come from GetForm24QChallanDetailSettings. With a
        /// default id, the UPDATE would match no row and nothing would be saved.
        /// </summary>
        public void UpdateForm24QChallanDetailSettings(Form24QChallanSettings objForm24QChallanDetails)
        {
            try
            {
                OpenConnection();
                string sSql;
                // Probe for existence: when the table holds any row, the scalar is the constant 1
                // from the first row.
                sSql = "Select 1 from Proll_Form24QChallanSettings";
                var result= SmartOfficePayroll_ExecuteScalarInt(sSql, "");
                // A result above zero means a settings row exists and the UPDATE branch is taken.
                // Any other result falls through to the INSERT.
                if (result > 0)
                {
                    // FinancialYear is written unquoted into the FinancialYearList column. Every
                    // text field is escaped and quoted. The boolean flags are written as their
                    // ToString text, "True" or "False", inside quotes.
                    sSql = "UPDATE Proll_Form24QChallanSettings   " +
                           " SET FinancialYearList = " + objForm24QChallanDetails.FinancialYear.ToString() + " " +
                           "     ,Deductor = '" + EscapeSqlValue(objForm24QChallanDetails.Deductor) + "' " +
                           "     ,SectionCode = '" + EscapeSqlValue(objForm24QChallanDetails.SectionCode) + "' " +
                           "     ,LastReturn = '" + EscapeSqlValue(objForm24QChallanDetails.LastReturn) + "' " +
                           "     ,Division = '" + EscapeSqlValue(objForm24QChallanDetails.Division) + "' " +
                           "     ,FlatNo = '" + EscapeSqlValue(objForm24QChallanDetails.FlatNo) + "' " +
                           "     ,Building = '" + EscapeSqlValue(objForm24QChallanDetails.Building) + "' " +
                           "     ,Location = '" + EscapeSqlValue(objForm24QChallanDetails.Location) + "' " +
                           "     ,City = '" + EscapeSqlValue(objForm24QChallanDetails.City) + "' " +
                           "     ,Street = '" + EscapeSqlValue(objForm24QChallanDetails.Street) + "' " +
                           "    ,State ='" + EscapeSqlValue(objForm24QChallanDetails.State) + "' " +
                           "    ,PINCode = '" + EscapeSqlValue(objForm24QChallanDetails.PINCode) + "' " +
                           "    ,Email = '" + EscapeSqlValue(objForm24QChallanDetails.Email) + "' " +
                           "    ,STDCode = '" + EscapeSqlValue(objForm24QChallanDetails.STDCode) + "' " +
                           "     ,TelephoneNo = '" + EscapeSqlValue(objForm24QChallanDetails.TelephoneNo) + "' " +
                           "    ,Name ='" + EscapeSqlValue(objForm24QChallanDetails.Name) + "' " +
                           "    ,PersonLocation ='" + EscapeSqlValue(objForm24QChallanDetails.PersonLocation) + "' " +
                           "    ,PersonDesignation ='" + EscapeSqlValue(objForm24QChallanDetails.PersonDesignation) + "' " +
                           "    ,PersonCity = '" + EscapeSqlValue(objForm24QChallanDetails.PersonCity) + "' " +
                           "    ,PersonFlatNo = '" + EscapeSqlValue(objForm24QChallanDetails.PersonFlatNo) + "' " +
                           "     ,PersonState = '" + EscapeSqlValue(objForm24QChallanDetails.PersonState) + "' " +
                           "     ,PersonBuilding = '" + EscapeSqlValue(objForm24QChallanDetails.PersonBuilding) + "' " +
                           "    ,PersonPINCode ='" + EscapeSqlValue(objForm24QChallanDetails.PersonPINCode) + "' " +
                           "    ,PersonStreet ='" + EscapeSqlValue(objForm24QChallanDetails.PersonStreet) + "' " +
                           "    ,PersonEmail ='" + EscapeSqlValue(objForm24QChallanDetails.PersonEmail) + "' " +
                           "    ,PersonSTDCode ='" + EscapeSqlValue(objForm24QChallanDetails.PersonSTDCode) + "' " +
                           "     ,PersonTelephoneNo = '" + EscapeSqlValue(objForm24QChallanDetails.PersonTelephoneNo) + "' " +
                           "     ,PersonMobileNo = '" + EscapeSqlValue(objForm24QChallanDetails.PersonMobileNo) + "' " +
                           "    ,PersonPANNo ='" + EscapeSqlValue(objForm24QChallanDetails.PersonPANNo) + "' " +
                           "    ,PersonLastReturn ='" + EscapeSqlValue(objForm24QChallanDetails.PersonLastReturn) + "' " +
                           "     ,IsForm24Q ='" + objForm24QChallanDetails.IsForm24Q.ToString() + "' " +
                           "     ,IsSuppressZeroGrossIncome = '" + objForm24QChallanDetails.IsSuppressZeroGrossIncome.ToString() + "' " +
                           "     ,IsForm24QAnnexure1 = '" + objForm24QChallanDetails.IsForm24QAnnexure1.ToString() + "' " +
                           "     ,IsSuppressZeroITinAnnexureI = '" + objForm24QChallanDetails.IsSuppressZeroITinAnnexureI.ToString() + "' " +
                           "    ,IsForm24QAnnexure2 = '" + objForm24QChallanDetails.IsForm24QAnnexure2.ToString() + "' " +
                           "    ,IsSuppressAddressinAnnexureII = '" + objForm24QChallanDetails.IsSuppressAddressinAnnexureII.ToString() + "' " +
                           "    ,IsSuppressZeroITinAnnexureII = '" + objForm24QChallanDetails.IsSuppressZeroITinAnnexureII.ToString() + "' " +
                           "    ,IsIncludeZeroITineTds = '" + objForm24QChallanDetails.IsIncludeZeroITineTds.ToString() + "' " +
                           "    ,IsExcludeEmployeesWithoutPANandZeroITineTds = '" + objForm24QChallanDetails.IsExcludeEmployeesWithoutPANandZeroITineTds.ToString() + "' " +
                           "    ,IsForm27A ='" + objForm24QChallanDetails.IsForm27A.ToString() + "',DeductorName='"+
                           EscapeSqlValue(objForm24QChallanDetails.DeductorName) + "' WHERE Form24QChallanSettingId=" + objForm24QChallanDetails.Form24QChallanSettingId.ToString();
                }
                else
                {
                    // First-time insert of the settings row. Its 40 columns and 40 values must
                    // stay aligned. PersonState and PersonBuilding share one source line but still
                    // match the column order, and DeductorName is last in both lists.
                    sSql = "INSERT INTO Proll_Form24QChallanSettings " +
                          "(FinancialYearList " +
                          "          ,Deductor " +
                          "          ,SectionCode " +
                          "          ,LastReturn " +
                          "          ,Division " +
                          "          ,FlatNo " +
                          "          ,Building " +
                          "          ,Location " +
                          "          ,City " +
                          "          ,Street " +
                          "          ,State " +
                          "          ,PINCode " +
                          "          ,Email " +
                          "          ,STDCode " +
                          "          ,TelephoneNo " +
                          "          ,Name " +
                          "          ,PersonLocation " +
                          "          ,PersonDesignation " +
                          "          ,PersonCity " +
                          "          ,PersonFlatNo " +
                          "          ,PersonState " +
                          "          ,PersonBuilding " +
                          "          ,PersonPINCode " +
                          "          ,PersonStreet " +
                          "          ,PersonEmail " +
                          "          ,PersonSTDCode " +
                          "          ,PersonTelephoneNo " +
                          "          ,PersonMobileNo " +
                          "          ,PersonPANNo " +
                          "          ,PersonLastReturn " +
                          "          ,IsForm24Q " +
                          "          ,IsSuppressZeroGrossIncome " +
                          "          ,IsForm24QAnnexure1 " +
                          "          ,IsSuppressZeroITinAnnexureI " +
                          "          ,IsForm24QAnnexure2 " +
                          "          ,IsSuppressAddressinAnnexureII " +
                          "          ,IsSuppressZeroITinAnnexureII " +
                          "          ,IsIncludeZeroITineTds " +
                          "          ,IsExcludeEmployeesWithoutPANandZeroITineTds " +
                          "          ,IsForm27A,DeductorName) " +
                          "    VALUES " +
                          "(" + objForm24QChallanDetails.FinancialYear.ToString() + " " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Deductor) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.SectionCode) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.LastReturn) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Division) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.FlatNo) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Building) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Location) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.City) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Street) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.State) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PINCode) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Email) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.STDCode) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.TelephoneNo) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.Name) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonLocation) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonDesignation) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonCity) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonFlatNo) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonState) + "','" + EscapeSqlValue(objForm24QChallanDetails.PersonBuilding) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonPINCode) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonStreet) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonEmail) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonSTDCode) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonTelephoneNo) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonMobileNo) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonPANNo) + "' " +
                          "          ,'" + EscapeSqlValue(objForm24QChallanDetails.PersonLastReturn) + "' " +
                          "          ,'" + objForm24QChallanDetails.IsForm24Q.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsSuppressZeroGrossIncome.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsForm24QAnnexure1.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsSuppressZeroITinAnnexureI.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsForm24QAnnexure2.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsSuppressAddressinAnnexureII.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsSuppressZeroITinAnnexureII.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsIncludeZeroITineTds.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsExcludeEmployeesWithoutPANandZeroITineTds.ToString() + "' " +
                          "          ,'" + objForm24QChallanDetails.IsForm27A.ToString() + "','"+EscapeSqlValue(objForm24QChallanDetails.DeductorName)+"')";
                }
                // Runs whichever statement the branch above chose, under the same connection that
                // ran the existence probe.
                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Loads the first settings row into a new Form24QChallanSettings. When the table is empty,
        /// or reading fails, the object is returned with its default values, because the catch
        /// block below is empty and no exception reaches the caller.
        /// </summary>
        public Form24QChallanSettings GetForm24QChallanDetailSettings()
        {
            DataSet objDataSet = new DataSet();
            Form24QChallanSettings objForm24QChallanDetailSettings = new Form24QChallanSettings();

            try
            {

                OpenConnection();
                string sSql;
                sSql = " SELECT " +
                       " *  FROM Proll_Form24QChallanSettings";
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
                // Only row 0 is read. If the table ever holds more than one row, the others are
                // ignored.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 narrows both the id and the financial year. A stored value
                    // above 32767 throws OverflowException, which the empty catch absorbs, leaving
                    // the fields after this point unset.
                    objForm24QChallanDetailSettings.Form24QChallanSettingId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["Form24QChallanSettingId"]);
                    objForm24QChallanDetailSettings.FinancialYear = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["FinancialYearList"]);
                    objForm24QChallanDetailSettings.Deductor = objDataSet.Tables[0].Rows[0]["Deductor"].ToString();
                    objForm24QChallanDetailSettings.SectionCode = objDataSet.Tables[0].Rows[0]["SectionCode"].ToString();
                    objForm24QChallanDetailSettings.LastReturn = objDataSet.Tables[0].Rows[0]["LastReturn"].ToString();
                    objForm24QChallanDetailSettings.Division = objDataSet.Tables[0].Rows[0]["Division"].ToString();
                    // DBNull.ToString already yields an empty string, so the explicit DBNull
                    // checks on this and the later text columns give the same result as a plain
                    // ToString call.
                    objForm24QChallanDetailSettings.DeductorName =
                        objDataSet.Tables[0].Rows[0]["DeductorName"] == DBNull.Value ? "" : objDataSet.Tables[0].Rows[0]["DeductorName"].ToString();
                    objForm24QChallanDetailSettings.FlatNo = objDataSet.Tables[0].Rows[0]["FlatNo"].ToString();
                    objForm24QChallanDetailSettings.Building = objDataSet.Tables[0].Rows[0]["Building"].ToString();
                    objForm24QChallanDetailSettings.Location = objDataSet.Tables[0].Rows[0]["Location"].ToString();
                    objForm24QChallanDetailSettings.City = objDataSet.Tables[0].Rows[0]["City"].ToString();
                    objForm24QChallanDetailSettings.Street = objDataSet.Tables[0].Rows[0]["Street"].ToString();
                    objForm24QChallanDetailSettings.State = objDataSet.Tables[0].Rows[0]["State"].ToString();
                    objForm24QChallanDetailSettings.PINCode = objDataSet.Tables[0].Rows[0]["PINCode"].ToString();
                    objForm24QChallanDetailSettings.Email = objDataSet.Tables[0].Rows[0]["Email"].ToString();
                    objForm24QChallanDetailSettings.STDCode = objDataSet.Tables[0].Rows[0]["STDCode"].ToString();
                    objForm24QChallanDetailSettings.TelephoneNo = objDataSet.Tables[0].Rows[0]["TelephoneNo"].ToString();
                    objForm24QChallanDetailSettings.Name = objDataSet.Tables[0].Rows[0]["Name"].ToString();
                    objForm24QChallanDetailSettings.PersonDesignation = objDataSet.Tables[0].Rows[0]["PersonDesignation"].ToString();
                    objForm24QChallanDetailSettings.PersonFlatNo = objDataSet.Tables[0].Rows[0]["PersonFlatNo"].ToString();
                    objForm24QChallanDetailSettings.PersonBuilding = objDataSet.Tables[0].Rows[0]["PersonBuilding"].ToString();
                    objForm24QChallanDetailSettings.PersonStreet = objDataSet.Tables[0].Rows[0]["PersonStreet"].ToString();
                    objForm24QChallanDetailSettings.PersonLocation = objDataSet.Tables[0].Rows[0]["PersonLocation"].ToString();
                    objForm24QChallanDetailSettings.PersonCity = objDataSet.Tables[0].Rows[0]["PersonCity"].ToString();
                    objForm24QChallanDetailSettings.PersonState = objDataSet.Tables[0].Rows[0]["PersonState"].ToString();
                    objForm24QChallanDetailSettings.PersonPINCode = objDataSet.Tables[0].Rows[0]["PersonPINCode"].ToString();
                    // GstNumber is read here but is not written by
                    // UpdateForm24QChallanDetailSettings, so its value comes from outside this
                    // class.
                    objForm24QChallanDetailSettings.GstNumber =objDataSet.Tables[0].Rows[0]["GstNumber"] == DBNull.Value ? "" :  objDataSet.Tables[0].Rows[0]["GstNumber"].ToString();
                    objForm24QChallanDetailSettings.PersonEmail = objDataSet.Tables[0].Rows[0]["PersonEmail"].ToString();
                    objForm24QChallanDetailSettings.PersonSTDCode = objDataSet.Tables[0].Rows[0]["PersonSTDCode"].ToString();
                    objForm24QChallanDetailSettings.PersonTelephoneNo = objDataSet.Tables[0].Rows[0]["PersonTelephoneNo"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["PersonTelephoneNo"]);
                    objForm24QChallanDetailSettings.PersonMobileNo = objDataSet.Tables[0].Rows[0]["PersonMobileNo"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["PersonMobileNo"]);
                    objForm24QChallanDetailSettings.PersonPANNo = objDataSet.Tables[0].Rows[0]["PersonPANNo"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["PersonPANNo"]);
                    objForm24QChallanDetailSettings.PersonLastReturn = objDataSet.Tables[0].Rows[0]["PersonLastReturn"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["PersonLastReturn"]);
                    // Because of the ||, a NULL column reads as true, not false. This applies to
                    // this flag and every flag below it, so a settings row with empty flag columns
                    // behaves as if all options were switched on.
                    objForm24QChallanDetailSettings.IsForm24Q = objDataSet.Tables[0].Rows[0]["IsForm24Q"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsForm24Q"]);
                    objForm24QChallanDetailSettings.IsSuppressZeroGrossIncome = objDataSet.Tables[0].Rows[0]["IsSuppressZeroGrossIncome"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsSuppressZeroGrossIncome"]);
                    objForm24QChallanDetailSettings.IsForm24QAnnexure1 = objDataSet.Tables[0].Rows[0]["IsForm24QAnnexure1"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsForm24QAnnexure1"]);
                    objForm24QChallanDetailSettings.IsSuppressZeroITinAnnexureI = objDataSet.Tables[0].Rows[0]["IsSuppressZeroITinAnnexureI"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsSuppressZeroITinAnnexureI"]);
                    objForm24QChallanDetailSettings.IsForm24QAnnexure2 = objDataSet.Tables[0].Rows[0]["IsForm24QAnnexure2"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsForm24QAnnexure2"]);
                    objForm24QChallanDetailSettings.IsSuppressAddressinAnnexureII = objDataSet.Tables[0].Rows[0]["IsSuppressAddressinAnnexureII"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsSuppressAddressinAnnexureII"]);
                    objForm24QChallanDetailSettings.IsSuppressZeroITinAnnexureII = objDataSet.Tables[0].Rows[0]["IsSuppressZeroITinAnnexureII"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsSuppressZeroITinAnnexureII"]);
                    objForm24QChallanDetailSettings.IsIncludeZeroITineTds = objDataSet.Tables[0].Rows[0]["IsIncludeZeroITineTds"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsIncludeZeroITineTds"]);
                    objForm24QChallanDetailSettings.IsExcludeEmployeesWithoutPANandZeroITineTds = objDataSet.Tables[0].Rows[0]["IsExcludeEmployeesWithoutPANandZeroITineTds"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsExcludeEmployeesWithoutPANandZeroITineTds"]);
                    objForm24QChallanDetailSettings.IsForm27A = objDataSet.Tables[0].Rows[0]["IsForm27A"] == DBNull.Value || Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsForm27A"]);


                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs whether the load succeeded or was abandoned. Disposes the DataSet and
                // closes the connection before the object is returned.
                objDataSet.Dispose();
                CloseConnection();
            }

            return objForm24QChallanDetailSettings;
        }



        /// <summary>
        /// Sums the challan-level tax of the employees allotted to one challan and payroll month
        /// into a Form24QChallanFiling. Only TotalTaxDeducted is computed. The surcharge, cess and
        /// raw-tax totals are returned as the 0 they start at. The id goes through ToIdLiteral, so
        /// a non-numeric id throws before any query runs.
        /// </summary>
        public Form24QChallanFiling GetForm24QChallanFiling(string PayrollMonth, string Form24QChallanDetailsId)
        {
            DataTable objDataSet = new DataTable();

            decimal TotalTaxDeducted = 0;
            decimal CurrentMonthSurcharge = 0;
            decimal CurentMonthEducationCess = 0;
            decimal CurentMonthRawTax = 0;

          
            
               
            try
            {
                OpenConnection();
                string sSql; 
                // PayrollMonth arrives as text and is compared as a quoted string, unlike other
                // queries here that use a #date# literal. Its format therefore has to match how
                // the column compares to text.
                sSql = "select * from Proll_Form24QChallanEmployees where Form24QChallanDetailsId=" + ToIdLiteral(Form24QChallanDetailsId) +
                       " and PayrollMonth='" + EscapeSqlValue(PayrollMonth) + "'";
                SmartOfficePayroll_FillDataTable(sSql, "", objDataSet, "");
                // The connection is closed as soon as the table is filled, because the loop below
                // works only on the in-memory rows. The finally block closes it again.
                CloseConnection();

                foreach (DataRow objData in objDataSet.Rows)
                {
                    // A NULL tax amount counts as 0. For example, rows holding 1200, NULL and 800
                    // give a total of 2000. An empty result gives a total of 0.
                    TotalTaxDeducted = TotalTaxDeducted + (objData["TotalTaxDeductedChallan"]  == DBNull.Value ? 0 :  Convert.ToDecimal(objData["TotalTaxDeductedChallan"]));
                  
                }

                // The three other totals are still the zero values from their declarations when
                // copied in.
                Form24QChallanFiling objForm24QChallanFiling = new Form24QChallanFiling()
                {
                    TotalTaxDeducted = TotalTaxDeducted,
                    CurrentMonthSurcharge = CurrentMonthSurcharge,
                    CurentMonthEducationCess = CurentMonthEducationCess,
                    CurentMonthRawTax = CurentMonthRawTax
                };

                return objForm24QChallanFiling;

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
        }


        /// <summary>
        /// Loads one challan header by id. When no row matches, the returned object has
        /// Form24QChallanDetailsId 0 and default fields, so callers detect a missing challan by
        /// that id rather than by null.
        /// </summary>
        public Form24QChallanDetails GetForm24QChallanDetailsDetails(int Form24QChallanDetailsId)
        {
            DataSet objDataSet = new DataSet();

            // Starting the id at 0 is what marks the not-found case, since the id is only
            // overwritten when a row is read.
            Form24QChallanDetails objForm24QChallanDetails = new Form24QChallanDetails() { Form24QChallanDetailsId = 0 };
            try
            {
                OpenConnection();
                string sSql;
                sSql = "SELECT " +
                     "* " +
                     "FROM Proll_Form24QChallanDetails  " +
                     "WHERE Form24QChallanDetailsId = " + Form24QChallanDetailsId.ToString() + " ";
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
                CloseConnection();
                // The connection was closed above, so everything from here works on the in-memory
                // copy of the row.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException when the stored id is above 32767.
                    // The date and decimal conversions that follow also throw on a NULL column,
                    // unlike BSRCode and AmtwithInterestPenaltityOther, which fall back to "" and
                    // 0.
                    objForm24QChallanDetails.Form24QChallanDetailsId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["Form24QChallanDetailsId"]);
                    objForm24QChallanDetails.PayrollMonth = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PayrollMonth"]);
                    objForm24QChallanDetails.AmountDeposited = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["AmountDeposited"]);
                    objForm24QChallanDetails.BranchCode = Convert.ToString(objDataSet.Tables[0].Rows[0]["BranchCode"]);
                    objForm24QChallanDetails.TDS = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["TDS"]);
                    objForm24QChallanDetails.EducationCess = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["EducationCess"]);
                    objForm24QChallanDetails.Others = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["Others"]);
                    objForm24QChallanDetails.PaymentDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["PaymentDate"]);
                    objForm24QChallanDetails.ACKNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["ACKNo"]);
                    objForm24QChallanDetails.VoucherNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["VoucherNo"]);
                    objForm24QChallanDetails.VoucherDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["VoucherDate"]);
                    objForm24QChallanDetails.BankDetails = Convert.ToString(objDataSet.Tables[0].Rows[0]["BankDetails"]);
                    objForm24QChallanDetails.Surcharge = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["Surcharge"]);
                    // The total is derived, not read: TDS plus EducationCess plus Surcharge. For
                    // example, 1000 + 40 + 10 gives 1050. Interest, Others and LatePayFee are left
                    // out of it.
                    objForm24QChallanDetails.TotalTaxDeducted = objForm24QChallanDetails.TDS  +
                                                                objForm24QChallanDetails.EducationCess + objForm24QChallanDetails.Surcharge;
                    objForm24QChallanDetails.Interest = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["Interest"]);
                    objForm24QChallanDetails.ChequeOrDDNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["ChequeOrDDNo"]);
                    objForm24QChallanDetails.DeductionDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["DeductionDate"]);
                    objForm24QChallanDetails.MinorHeadCode = Convert.ToString(objDataSet.Tables[0].Rows[0]["MinorHeadCode"]);
                    objForm24QChallanDetails.LatePayFee = Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["LatePayFee"]);
                    // BSRCode and the combined amount may be NULL in the table. Here they default
                    // to an empty string and 0 instead of throwing.
                    objForm24QChallanDetails.BSRCode =
                        objDataSet.Tables[0].Rows[0]["BSRCode"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["BSRCode"]);
                    objForm24QChallanDetails.AmtwithInterestPenaltityOther =
                        objDataSet.Tables[0].Rows[0]["AmtwithInterestPenaltityOther"] == DBNull.Value ? 0 : Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["AmtwithInterestPenaltityOther"]);
                    // Display form of the month, built as the current culture's abbreviated month
                    // name, a hyphen, and the four-digit year.
                    objForm24QChallanDetails.PayrollMonthStr = objForm24QChallanDetails.PayrollMonth.ToString("MMM-yyyy");


                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            // Returns either the filled object or the id-0 placeholder. Any conversion error above
            // propagates to the caller after the finally block runs.
            return objForm24QChallanDetails;
        }



        /// <summary>
        /// Lists challan headers and attaches to each one the employees allotted to it for its
        /// payroll month. With no filter, every header is returned newest month first. With a
        /// filter, the text is used as the whole WHERE condition and no ORDER BY is added.
        /// </summary>
        public List<Form24QChallanDetails> GetForm24QChallanDetailss(string FilterExpression = "")
        {
            DataSet objDataSet = new DataSet();
            List<Form24QChallanDetails> objForm24QChallanDetailss = new List<Form24QChallanDetails>();

            try
            {
                OpenConnection();
                string sSql;
                // Default query, used when FilterExpression is null, empty or whitespace.
                sSql = "SELECT " +
                       "* " +
                       "FROM Proll_Form24QChallanDetails order by PayrollMonth desc";
                // FilterExpression is appended as raw SQL after "where", so it must be a complete
                // condition on Proll_Form24QChallanDetails columns written by the caller.
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    sSql = "SELECT " +
                           "* " +
                           "FROM Proll_Form24QChallanDetails where " + FilterExpression;
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
                // CommonFunction.ConvertDataTable maps the rows to objects. Each resulting
                // object's PayrollMonth and id then drive the per-challan employee lookup.
                objForm24QChallanDetailss = CommonFunction.ConvertDataTable<Form24QChallanDetails>(objDataSet.Tables[0]);

                foreach (Form24QChallanDetails objForm24QChallanDetails in objForm24QChallanDetailss)
                {
                    // One extra query per challan. That method opens and closes the connection
                    // itself, which is acceptable here because the header rows are already held in
                    // memory.
                    var objResult = GetForm24QEmployeeChallanDetailssIncludedEmployeesDataTable(objForm24QChallanDetails.PayrollMonth, objForm24QChallanDetails.Form24QChallanDetailsId.ToString());

                    List<Form24QChallanIncludedEmployeeDetails> objForm24QChallanIncludedEmployeeDetailsList =
                        new List<Form24QChallanIncludedEmployeeDetails>();

                    foreach (DataRow objtempDataRow in objResult.Rows)
                    {
                        int EmployeeId = Convert.ToInt32(objtempDataRow["EmployeeId"]);
                        string EmployeeCode = Convert.ToString(objtempDataRow["EmployeeCode"]);
                        string EmployeeName = Convert.ToString(objtempDataRow["EmployeeName"]);
                        // PanNo, PanStatus and both amounts tolerate NULL by using "" or 0.
                        // EmployeeId, EmployeeCode and EmployeeName are converted directly.
                        string PanNo = objtempDataRow["PanNo"] == DBNull.Value ? "" : Convert.ToString(objtempDataRow["PanNo"]);
                        string PanStatus = objtempDataRow["PanStatus"] == DBNull.Value ? "" : Convert.ToString(objtempDataRow["PanStatus"]);
                        decimal TotalTaxDeducted = objtempDataRow["TotalTaxDeductedChallan"] == DBNull.Value ? 0 : Convert.ToDecimal(objtempDataRow["TotalTaxDeductedChallan"]);
                        decimal GrossSalary =objtempDataRow["GrossSalaryChallan"] == DBNull.Value ? 0 : Convert.ToDecimal(objtempDataRow["GrossSalaryChallan"]);
                        // Surcharge and cess are fixed at zero. Formatting 0 with "0.00" and
                        // parsing it back gives a decimal zero with two decimal places. Raw tax is
                        // set to the same value as the challan tax, so the three parts add up to
                        // the total.
                        Form24QChallanIncludedEmployeeDetails objForm24QChallanIncludedEmployeeDetails =
                              new Form24QChallanIncludedEmployeeDetails()
                              {
                                  EmployeeId = EmployeeId,
                                  EmployeeCode = EmployeeCode,
                                  EmployeeName = EmployeeName,
                                  PanNo = PanNo,
                                  PanStatus = PanStatus,
                                  TotalTaxDeducted = TotalTaxDeducted,
                                  CurrentMonthSurcharge = Convert.ToDecimal(Convert.ToInt64(0).ToString("0.00")),
                                  CurentMonthEducationCess = Convert.ToDecimal(Convert.ToInt64(0).ToString("0.00")),
                                  CurentMonthRawTax =TotalTaxDeducted,
                                  GrossSalaryChallan = GrossSalary

                              };

                        objForm24QChallanIncludedEmployeeDetailsList.Add(objForm24QChallanIncludedEmployeeDetails);
                    }



                    // Even a challan with no allotted employees gets an empty list rather than
                    // null.
                    objForm24QChallanDetails.objForm24QChallanIncludedEmployeeDetailsList = objForm24QChallanIncludedEmployeeDetailsList;
                }

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            return objForm24QChallanDetailss;
        }

        /// <summary>
        /// Returns every challan header row as a DataTable, with no filter and no ordering. The
        /// table is read from the DataSet after the finally block has run.
        /// </summary>
        public DataTable GetForm24QChallanDetailssDataTable()
        {
            DataSet objDataSet = new DataSet();
            List<Form24QChallanDetails> objForm24QChallanDetailss = new List<Form24QChallanDetails>();

            try
            {
                OpenConnection();
                string sSql;
                sSql = "SELECT " +
                       "* " +
                       "FROM Proll_Form24QChallanDetails";
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            // The table is taken from the DataSet only after the finally block. A failure while
            // filling is thrown before this line, so it is never reached in that case.
            return objDataSet.Tables[0];
        }


        /// <summary>
        /// Returns the employee rows of one challan and payroll month, joined to Employees so that
        /// each row also carries EmployeeName and EmployeeCode. An allotment whose employee is
        /// missing from Employees is dropped by the inner join.
        /// </summary>
        public DataTable GetForm24QEmployeesChallanDetailssDataTable(DateTime PayrollMonth,string Form24QChallanDetailsId)
        {
            DataSet objDataSet = new DataSet();
            List<Form24QChallanDetails> objForm24QChallanDetailss = new List<Form24QChallanDetails>();

            try
            {
                OpenConnection();
                string sSql;
                // The string id is normalised through ToIdLiteral, and the month is matched as a
                // date literal.
                sSql = "SELECT " +
                        "    Employees.EmployeeName, Employees.EmployeeCode, Proll_Form24QChallanEmployees.* " +
                        "FROM         Proll_Form24QChallanEmployees INNER JOIN Employees ON Proll_Form24QChallanEmployees.EmployeeId = Employees.EmployeeId where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "# and Form24QChallanDetailsId=" + ToIdLiteral(Form24QChallanDetailsId);
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            return objDataSet.Tables[0];
        }



        /// <summary>
        /// Same join as GetForm24QEmployeesChallanDetailssDataTable, but the id is an int and the
        /// rows are mapped to Form24QChallanDetails objects instead of being returned as a table.
        /// </summary>
        public List<Form24QChallanDetails> GetForm24QChallanDetails(int Form24QChallanDetailsId,DateTime PayrollMonth)
        {
            DataSet objDataSet = new DataSet();
            List<Form24QChallanDetails> objForm24QEmployeesChallanDetailss = new List<Form24QChallanDetails>();

            try
            {
                OpenConnection();
                string sSql;
                sSql = "SELECT " +
                       "    Employees.EmployeeName, Employees.EmployeeCode, Proll_Form24QChallanEmployees.* " +
                       "FROM         Proll_Form24QChallanEmployees INNER JOIN Employees ON Proll_Form24QChallanEmployees.EmployeeId = Employees.EmployeeId where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "# and Form24QChallanDetailsId=" + Form24QChallanDetailsId.ToString();
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
                // The mapped list replaces the empty list created above. If the fill throws, that
                // exception propagates and nothing is returned.
                objForm24QEmployeesChallanDetailss = CommonFunction.ConvertDataTable<Form24QChallanDetails>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            return objForm24QEmployeesChallanDetailss;
        }


        /// <summary>
        /// Lists candidate employees for a payroll month, meaning those with a deduction row for
        /// the month who are not yet allotted to any challan for that month. FilterExpression is
        /// spliced in between "and" and further conditions, so it must be a non-empty predicate.
        /// </summary>
        public DataTable GetForm24QEmployeeChallanDetailssDataTable(DateTime SalaryMonthYear, string FilterExpression)
        {
            DataSet objDataSet = new DataSet();
            DataTable objDataTable = new DataTable();

            List<Form24QChallanDetails> objForm24QChallanDetailss = new List<Form24QChallanDetails>();

            try
            {

                OpenConnection();
                string AllotedEmployee = "";
                string sSql;
                // This collects every employee allotted for the month across all challans, not
                // just one challan, so anyone already placed on any challan is excluded below.
                sSql = "Select EmployeeId from Proll_Form24QChallanEmployees where PayrollMonth=#" + 
                       SalaryMonthYear.ToString("yyyy-MM-dd") + "# ";
                SmartOfficePayroll_FillDataTable(sSql, "", objDataTable, "");
                foreach (DataRow objdata in objDataTable.Rows)
                {
                    // Builds a comma list of ids. For example, rows 3, 7 and 12 give "3,7,12,".
                    AllotedEmployee = AllotedEmployee + objdata["EmployeeId"]  + ",";
                }

                // Removes the trailing comma, so "3,7,12," becomes "3,7,12". An empty string is
                // left as it is.
                if (AllotedEmployee != "" && AllotedEmployee.EndsWith(","))
                    AllotedEmployee = AllotedEmployee.Remove(AllotedEmployee.LastIndexOf(","));
                   
                // The exclusion is added only when at least one id was found, because an empty NOT
                // IN list would be invalid SQL.
                if (!string.IsNullOrWhiteSpace(AllotedEmployee))
                    FilterExpression = FilterExpression + "and Employees.EmployeeId not in (" + AllotedEmployee + ")";

                // Joins Employees to the month's actual deductions and to company, department and
                // category short names. It keeps only employees with RecordStatus 1 and orders
                // them by NumericCode, then StringCode. An employee with no deduction row for the
                // month, or missing a lookup match, is dropped by the inner joins.
                sSql = "SELECT " +
                       "         Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeePF_ESI_PT_Deductions.TotalTaxDeducted, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear,PRoll_ActualEmployeePF_ESI_PT_Deductions.CurrentMonthSurcharge,PRoll_ActualEmployeePF_ESI_PT_Deductions.CurentMonthEducationCess,PRoll_ActualEmployeePF_ESI_PT_Deductions.CurentMonthRawTax,PRoll_ActualEmployeePF_ESI_PT_Deductions.GrossSalaryChallan, Categories.CategorySName, Employees.* " +
                       " FROM (((Employees INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId " +
                       " where SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and  " + FilterExpression +
                       " and Employees.RecordStatus=1  order by NumericCode,StringCode ";
                
                      SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
             
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            return objDataSet.Tables[0];
        }


        /// <summary>
        /// Returns the employees allotted to one challan for one payroll month, with their challan
        /// tax, gross salary, PAN fields and lookup short names. GetForm24QChallanDetailss calls
        /// this once per challan to build each challan's employee list.
        /// </summary>
        public DataTable GetForm24QEmployeeChallanDetailssIncludedEmployeesDataTable(DateTime SalaryMonthYear, string Form24QChallanDetailsId)
        {
            DataSet objDataSet = new DataSet();
            DataTable objDataTable = new DataTable();
            List<Form24QChallanDetails> objForm24QChallanDetailss = new List<Form24QChallanDetails>();

            try
            {

                OpenConnection();
                string AllotedEmployee = "";
                string sSql;
                // First pass: the ids already allotted to this challan and month. ToIdLiteral
                // throws on a non-numeric id before any query runs.
                sSql = "Select EmployeeId from Proll_Form24QChallanEmployees where Form24QChallanDetailsId=" + ToIdLiteral(Form24QChallanDetailsId) + " and PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# ";
                SmartOfficePayroll_FillDataTable(sSql, "", objDataTable, "");
                foreach (DataRow objdata in objDataTable.Rows)
                {
                    AllotedEmployee = AllotedEmployee + objdata["EmployeeId"] + ",";
                }

                // Drops the trailing comma from the id list, as in the other list builders.
                if (AllotedEmployee != "" && AllotedEmployee.EndsWith(","))
                    AllotedEmployee = AllotedEmployee.Remove(AllotedEmployee.LastIndexOf(","));
          

                // Wraps the id list into an IN condition that the main query appends after "and".
                if (!string.IsNullOrWhiteSpace(AllotedEmployee))
                    AllotedEmployee = "Employees.EmployeeId  in (" + AllotedEmployee + ")";

                // With no allotted ids, the condition becomes IN (0), which keeps the WHERE clause
                // complete and matches only an employee whose id is 0.
                if (string.IsNullOrWhiteSpace(AllotedEmployee))
                    AllotedEmployee = "Employees.EmployeeId  in (0)";
                // The id and month conditions repeat those of the first pass, and only employees
                // with RecordStatus 1 are kept. Rows without a company, department or category
                // match are dropped by the inner joins.
                sSql = "SELECT " +
                       "         Companies.CompanySName, Departments.DepartmentSName, Proll_Form24QChallanEmployees.TotalTaxDeductedChallan,Proll_Form24QChallanEmployees.PayrollMonth,Proll_Form24QChallanEmployees.GrossSalaryChallan, Categories.CategorySName, Employees.EmployeeId,Employees.EmployeeCode,Employees.EmployeeName,Employees.PanNo,Employees.PanStatus " +
                       " FROM (((Employees INNER JOIN Proll_Form24QChallanEmployees ON Employees.EmployeeId = Proll_Form24QChallanEmployees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId " +
                       " where Form24QChallanDetailsId=" + ToIdLiteral(Form24QChallanDetailsId) + " and PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and  " + AllotedEmployee +
                       " and Employees.RecordStatus=1";

                // The result comes from SmartOfficePayroll_ReturnDataTable instead of filling the
                // local DataSet. The local DataSet and DataTable above are only disposed in the
                // finally block.
                return SmartOfficePayroll_ReturnDataTable(sSql, "");


            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
        }

        /// <summary>
        /// Counts how many employees are allotted to one challan for one payroll month. This method
        /// does not open or close the connection itself, and it returns whatever the inherited
        /// scalar helper yields.
        /// </summary>
        public int GetAllotedEmployee(DateTime SalaryMonthYear, string Form24QChallanDetailsId)
        {
            string sSql;
            sSql = "Select Count(*) from Proll_Form24QChallanEmployees where Form24QChallanDetailsId=" + ToIdLiteral(Form24QChallanDetailsId) + " and PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# ";
            return SmartOfficePayroll_ExecuteScalarInt(sSql, "");

        }


        /// <summary>
        /// Earliest VoucherDate among challan headers matching the caller's condition.
        /// FilterExpression always follows "where", so it must be a complete, non-empty condition.
        /// </summary>
        public DateTime GetChallanFilingMinTenderDate(string FilterExpression)
        {
            string sSql;
            // With no matching rows, MIN returns NULL. How that becomes a DateTime depends on
            // SmartOfficePayroll_ExecuteScalarDateTime.
            sSql = "Select min(VoucherDate) from proll_Form24Qchallandetails where " + FilterExpression;
            return SmartOfficePayroll_ExecuteScalarDateTime(sSql, "");
        }

        /// <summary>
        /// Latest VoucherDate among challan headers matching the caller's condition. As with the
        /// minimum, FilterExpression must be a complete, non-empty condition.
        /// </summary>
        public DateTime GetChallanFilingMaxTenderDate(string FilterExpression)
        {
            string sSql;
            sSql = "Select max(VoucherDate) from proll_Form24Qchallandetails where " + FilterExpression;
            return SmartOfficePayroll_ExecuteScalarDateTime(sSql, "");
        }


        /// <summary>
        /// Returns the ReceiptNo of the return with the latest SubmittedDate. SubmittedDate is
        /// stored without a time part by the add and update methods, so two returns on the same day
        /// give no defined winner.
        /// </summary>
        public string  GetLastReturnFiledTokenNo()
        {
            string sSql;
            // TOP 1 with a descending order keeps only the newest row.
            sSql = "select top 1 ReceiptNo from proll_Form24Qreturns order by SubmittedDate desc";
            return SmartOfficePayroll_ExecuteScalarString(sSql, "");
        }




        /// <summary>
        /// Builds the employee list offered for one challan and payroll month. It starts from every
        /// active employee with a deduction and net-earnings row for the month that matches the
        /// filter. It then leaves out employees already on this challan whose stored challan tax no
        /// longer equals their current deducted tax. When IsShowZeroTDS is false, employees with
        /// zero deducted tax are also left out.
        /// </summary>
        public List<Form24QChallanDetails> GetForm24QEmployeeChallanList(DateTime SalaryMonthYear, string FilterExpression, string Form24QChallanDetailsId, bool IsShowZeroTDS=true)
        {
            DataSet objDataSet = new DataSet();
            DataTable objDataTable = new DataTable();
            List<Form24QChallanDetails> objForm24QChallanDetailss = new List<Form24QChallanDetails>();

            try
            {

                OpenConnection();
                string AllotedEmployee = "";
                string sSql;
                // Reads each allotted employee with the tax amount saved on the challan, so it can
                // be compared with the payroll figure.
                sSql = "Select EmployeeId,TotalTaxDeductedChallan from Proll_Form24QChallanEmployees where Form24QChallanDetailsId=" + ToIdLiteral(Form24QChallanDetailsId) + " and PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# ";
                SmartOfficePayroll_FillDataTable(sSql, "", objDataTable, "");
                foreach (DataRow objdata in objDataTable.Rows)
                {
                    //check if tds Edited
                    string EmployeeId = objdata["EmployeeId"].ToString();
                    // A NULL saved amount is compared as 0.
                    decimal TotalTaxDeductedChallan = objdata["TotalTaxDeductedChallan"] == DBNull.Value ? 0 : Convert.ToDecimal(objdata["TotalTaxDeductedChallan"]);

                    // One scalar query per allotted employee fetches the current TotalTaxDeducted
                    // for that month from the deductions table. The month is matched as a quoted
                    // string here, not as a #date# literal.
                    string sSql1 = "select TotalTaxDeducted from PRoll_ActualEmployeePF_ESI_PT_Deductions where EmployeeId=" + EmployeeId + " and SalaryMonthYear='" + 
                                   SalaryMonthYear.ToString("yyyy-MM-dd") + "'";

                    decimal result = SmartOfficePayroll_ExecuteScalarDecimal(sSql1, "");

                    // Only employees whose amounts differ are excluded. For example, a saved 500
                    // against a current 500 stays in the list, while a saved 450 against a current
                    // 500 is dropped. Employees not allotted to this challan are never excluded by
                    // this step.
                    if (result != TotalTaxDeductedChallan)
                        AllotedEmployee = AllotedEmployee + objdata["EmployeeId"] + ",";
                }

                if (AllotedEmployee != "" && AllotedEmployee.EndsWith(","))
                    AllotedEmployee = AllotedEmployee.Remove(AllotedEmployee.LastIndexOf(","));

                // Unlike GetForm24QEmployeeChallanDetailssDataTable, this adds a leading space
                // before "and", so the caller's FilterExpression can end directly on a value.
                if (!string.IsNullOrWhiteSpace(AllotedEmployee))
                    FilterExpression = FilterExpression + " and Employees.EmployeeId not in (" + AllotedEmployee + ")";

                // The gross total combines two net-earnings columns. For example, a GrossTotal of
                // 30000 and an IndependentGrossTotalAdditionalEarning of 2000 give 32000. The
                // net-earnings join also requires its PayrollMonth to equal the deduction's
                // SalaryMonthYear, so employees without net earnings for the month are left out.
                sSql = "SELECT " +
                       "        Employees.Status, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeePF_ESI_PT_Deductions.TotalTaxDeducted, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear, Categories.CategorySName, " +
                       "                  Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,(PRoll_EmployeeNetEarnings.GrossTotal+PRoll_EmployeeNetEarnings.IndependentGrossTotalAdditionalEarning) as GrossTotal " +
                       "    FROM     Employees INNER JOIN " +
                       "                 PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId INNER JOIN " +
                       "                 Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                       "                 Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN " +
                       "                 Categories ON Employees.CategoryId = Categories.CategoryId INNER JOIN " +
                       "                 PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId AND PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId AND " +
                       "                 PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth " +
                       "  where PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + 
                       SalaryMonthYear.ToString("yyyy-MM-dd") + "# and  " + FilterExpression +
                       " and Employees.RecordStatus=1  order by NumericCode,StringCode ";

                // The same query with an extra TotalTaxDeducted>0 condition replaces the default
                // when zero-tax employees are to be hidden. Any change to one query has to be
                // repeated in the other.
                if (IsShowZeroTDS==false)
                       sSql = "SELECT " +
                       "        Employees.Status, Companies.CompanySName, Departments.DepartmentSName, PRoll_ActualEmployeePF_ESI_PT_Deductions.TotalTaxDeducted, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear, Categories.CategorySName, " +
                       "                  Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,(PRoll_EmployeeNetEarnings.GrossTotal+PRoll_EmployeeNetEarnings.IndependentGrossTotalAdditionalEarning) as GrossTotal " +
                       "    FROM     Employees INNER JOIN " +
                       "                 PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId INNER JOIN " +
                       "                 Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                       "                 Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN " +
                       "                 Categories ON Employees.CategoryId = Categories.CategoryId INNER JOIN " +
                       "                 PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId AND PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId AND " +
                       "                 PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth " +
                       "  where PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "# and  " + FilterExpression +
                       " and Employees.RecordStatus=1 and TotalTaxDeducted>0  order by NumericCode,StringCode ";


                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
                // The rows are mapped to Form24QChallanDetails through
                // CommonFunction.ConvertDataTable, so the selected column aliases, such as
                // GrossTotal, have to match the property names it fills.
                objForm24QChallanDetailss = CommonFunction.ConvertDataTable<Form24QChallanDetails>(objDataSet.Tables[0]);

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            return objForm24QChallanDetailss;
        }

        /// <summary>
        /// Saves one employee's allotment to a challan for a month by first deleting any existing
        /// row for the same challan, employee and month, then inserting a fresh one. Calling it
        /// twice with the same key leaves a single row holding the latest amounts.
        /// </summary>
        public void AddForm24QEmployeeChallanDetails(Form24QEmployeeChallan objForm24QEmployeeChallan)
        {
            try
            {
                OpenConnection();
                string sSql;
                // The delete is keyed on all three values. A row for the same employee on another
                // challan or in another month is left untouched.
                sSql = "Delete from Proll_Form24QChallanEmployees where Form24QChallanDetailsId=" + 
                       objForm24QEmployeeChallan.Form24QChallanDetailsId.ToString() + " and EmployeeId=" + 
                       objForm24QEmployeeChallan.EmployeeId.ToString() + " and PayrollMonth=#" +
                       objForm24QEmployeeChallan.PayrollMonth.ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sSql, "");

                // Both amounts are written unquoted, using their default ToString text, and the
                // month as a #date# literal.
                sSql = "Insert Into Proll_Form24QChallanEmployees " +
                       "( PayrollMonth , EmployeeId,Form24QChallanDetailsId,TotalTaxDeductedChallan,GrossSalaryChallan) Values (#" +
                       objForm24QEmployeeChallan.PayrollMonth.ToString("yyyy-MM-dd") + "# , " + objForm24QEmployeeChallan.EmployeeId.ToString() + "," +
                       objForm24QEmployeeChallan.Form24QChallanDetailsId.ToString() + "," +objForm24QEmployeeChallan.TotalTaxDeductedChallan.ToString() + "," +
                       objForm24QEmployeeChallan.GrossSalaryChallan.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one challan header by id. This statement touches only
        /// Proll_Form24QChallanDetails. Rows in Proll_Form24QChallanEmployees that carry the same
        /// Form24QChallanDetailsId are not removed here.
        /// </summary>
        public void DeleteForm24QChallanDetails(int Form24QChallanDetailsId)
        {
            try
            {
                OpenConnection();
                string sSql;


                // An id that matches no row deletes nothing, and no error is raised here.
                sSql = "DELETE FROM " +
                " Proll_Form24QChallanDetails " +
                " WHERE " +
                " Form24QChallanDetailsId = " + Form24QChallanDetailsId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Deletes a single allotment row by its own Form24QChallanEmployeeId, not by challan,
        /// employee and month as the delete inside AddForm24QEmployeeChallanDetails does.
        /// </summary>
        public void DeleteForm24QEmployeesChallanDetails(int Form24QChallanEmployeeId)
        {
            try
            {
                OpenConnection();
                string sSql;


                sSql = "DELETE FROM " +
                " Proll_Form24QChallanEmployees " +
                " WHERE " +
                " Form24QChallanEmployeeId = " + Form24QChallanEmployeeId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }



        /// <summary>
        /// Records one filed return. FinancialYear and Quarter are written as numbers, the
        /// acknowledgement and receipt numbers are escaped text, and SubmittedDate is stored
        /// without its time part.
        /// </summary>
        public  void AddForm24QReturn(Form24QReturn objForm24QReturn)
        {
            try
            {

                OpenConnection();
                string sSql;
                // SubmittedDate is written here as a quoted string, while the update overload
                // writes it as a #date# literal.
                sSql = "INSERT INTO proll_Form24QReturns " +
                    "(FinancialYear" +
                    " ,Quarter" +
                    " ,AckNo" +
                    " ,ReceiptNo" +
                    " ,SubmittedDate) " +
                    "  VALUES " +
                    "(" + objForm24QReturn.FinancialYear.ToString() +
                    "," + objForm24QReturn.Quarter.ToString() +
                    ",'" + EscapeSqlValue(objForm24QReturn.AckNo) +
                    "','" + EscapeSqlValue(objForm24QReturn.ReceiptNo) +
                    "','" + objForm24QReturn.SubmittedDate.ToString("yyyy-MM-dd") +  "')";

                SmartOfficePayroll_ExecuteNonQuery(sSql, "");

            }
            finally
            {
                CloseConnection();
            }
        }



        /// <summary>
        /// Despite sharing a name with the challan-header update, this overload updates a row of
        /// proll_Form24QReturns selected by Form24QReturnId. It overwrites all four fields from the
        /// object.
        /// </summary>
        public void UpdateForm24QChallanDetails(Form24QReturn objForm24QReturn)
        {
            try
            {
                OpenConnection();
                string sSql;
                // A Form24QReturnId that matches no row leaves the table unchanged.
                sSql = "UPDATE proll_Form24QReturns   " +
                       " SET FinancialYear = " + objForm24QReturn.FinancialYear.ToString() +
                       "     ,Quarter = " + objForm24QReturn.Quarter.ToString() +
                       "      ,AckNo = '" + EscapeSqlValue(objForm24QReturn.AckNo) +
                       "'      ,ReceiptNo = '" + EscapeSqlValue(objForm24QReturn.ReceiptNo) +
                       "',SubmittedDate=#" + objForm24QReturn.SubmittedDate.ToString("yyyy-MM-dd") + 
                       "#    WHERE Form24QReturnId=" + objForm24QReturn.Form24QReturnId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Deletes one filed-return row by its id. An unknown id removes nothing.
        /// </summary>
        public void DeleteForm24QReturns(int Form24QReturnId)
        {
            try
            {
                OpenConnection();
                string sSql;


                sSql = "DELETE FROM " +
                       " proll_Form24QReturns " +
                       " WHERE " +
                       " Form24QReturnId = " + Form24QReturnId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(sSql, "");
            }
            finally
            {
                CloseConnection();
            }
        }



        /// <summary>
        /// Returns filed-return rows as a DataTable. A FinancialYear of 0 means all years, ordered
        /// by FinancialYear. Any other value returns only that year's rows, with no ordering.
        /// </summary>
        public  DataTable GetForm24QReturns(int FinancialYear)
        {

            DataTable objTable = new DataTable();
            try
            {
                OpenConnection();
                string sSql;
                 sSql = "Select * from  proll_Form24QReturns " +
                                       " where FinancialYear=" + FinancialYear.ToString();

                 // The 0 check replaces the filtered query built just above, so a year 0 never
                 // reaches a WHERE clause.
                 if(FinancialYear==0)
                     sSql = "Select * from  proll_Form24QReturns " +
                            " order by FinancialYear";


                // Fills the table directly. It is returned undisposed to the caller, unlike the
                // DataSet-based methods.
                SmartOfficePayroll_FillDataTable(sSql, "", objTable, "");
                
            }
            finally
            {
                CloseConnection();
            }
            return objTable;
        }


        /// <summary>
        /// Loads one filed return by id. When no row matches, the result carries Form24QReturnId 0
        /// and default fields, which is how callers detect a missing return.
        /// </summary>
        public Form24QReturn GetForm24QReturn(int Form24QReturnId)
        {
            DataSet objDataSet = new DataSet();

            // The 0 id marks the not-found case, because it is only replaced when a row is read.
            Form24QReturn objForm24QReturn = new Form24QReturn() { Form24QReturnId = 0 };
            try
            {
                OpenConnection();
                string sSql;
                sSql = "SELECT " +
                       "* " +
                       "FROM proll_Form24QReturns  " +
                       "WHERE Form24QReturnId = " + Form24QReturnId.ToString() + " ";
                SmartOfficePayroll_FillDataset(sSql, "", objDataSet, "");
                CloseConnection();
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Id, year and quarter are narrowed with Convert.ToInt16, which throws
                    // OverflowException for values above 32767 or on NULL.
                    objForm24QReturn.Form24QReturnId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["Form24QReturnId"]);
                    objForm24QReturn.FinancialYear = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["FinancialYear"]);
                    objForm24QReturn.Quarter = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["Quarter"]);
                    objForm24QReturn.AckNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["AckNo"]);
                    objForm24QReturn.ReceiptNo = Convert.ToString(objDataSet.Tables[0].Rows[0]["ReceiptNo"]);
                    // A NULL SubmittedDate becomes a fixed sentinel date instead of throwing, so
                    // callers should treat that value as not set.
                    objForm24QReturn.SubmittedDate =
                        objDataSet.Tables[0].Rows[0]["SubmittedDate"] == DBNull.Value
                            ? Convert.ToDateTime("1900-01-01")
                            : Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["SubmittedDate"]);
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }

            return objForm24QReturn;
        }


    }
}
