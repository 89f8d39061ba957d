/*
 * Reads and writes the payroll company settings held in PRoll_MasterCompany, and the
 * Proll_SearchOption lookup table. The SQL is built as text by concatenation and run through
 * helpers inherited from DatabaseGlobal. The table is treated as holding one settings row: readers
 * take only the first row, and several updates have no WHERE clause, so they change every row.
 * Each public method opens the inherited connection, runs one or two statements, and closes it in
 * a finally block. String values go through SqlText before being placed between quotes, and
 * booleans are written either as quoted True/False text or as unquoted 0/1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Configuration;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data access for company-level payroll settings, built on DatabaseGlobal, which is
    /// constructed with the same tenant context and supplies OpenConnection, CloseConnection and
    /// the SmartOfficePayroll_* execute and fill helpers used by every method here.
    /// </summary>
    public class MasterCompanyManagement : DatabaseGlobal
    {
        /// <summary>
        /// The tenant context passed to the constructor, kept alongside the copy handed to the base
        /// class.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user supplied by the caller; it is also handed to the audit log manager
        /// built in the constructor.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Audit log helper created per instance with the same tenant and user as this class.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;

        public MasterCompanyManagement(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            // Builds the audit manager only after the base constructor has run with the tenant, so
            // both work against the same tenant context.
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal. For
        /// example, O'Neil becomes O''Neil, which SQL Server reads back as O'Neil. A null input
        /// returns null, which then concatenates into the SQL as an empty string, giving ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Saves the settings in one of two ways. If the table already has a row, it updates the
        /// row whose MasterCompanyId matches the object. Otherwise it inserts a new row built from
        /// the object. The connection is opened once, both statements run on it, and the finally
        /// block closes it whether or not either statement throws.
        /// </summary>
        public void UpdateMasterCompany(MasterCompany objMasterCompany)
        {
            try
            {
                OpenConnection();
                // Checks whether any settings row exists. The query yields 1 for each row, so a
                // populated table gives a positive scalar.
                string SQL = "Select 1 from PRoll_MasterCompany";
                int Result = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                // A positive result selects the UPDATE branch. Any other result from the scalar
                // helper falls through to the INSERT branch.
                if (Result > 0)
                {
                    // Rewrites every listed column of the row matched by MasterCompanyId. Text
                    // goes through SqlText and quotes. Older boolean flags are written as quoted
                    // bool.ToString() text ('True'/'False'), which SQL Server converts to bit.
                    // Newer flags use Convert.ToInt16 to give unquoted 1 or 0. Ids and amounts are
                    // written unquoted. The two accumulated formula ids also pass through
                    // Convert.ToInt16, so they must fit in -32768..32767 or an OverflowException
                    // stops the update. A MasterCompanyId that matches no row leaves the table
                    // unchanged.
                    SQL = "UPDATE PRoll_MasterCompany SET    MasterCompanyName='" + SqlText(objMasterCompany.MasterCompanyName) + "',ResponsiblePerosnName = '" + SqlText(objMasterCompany.ResponsiblePerosnName) + "', MasterCompanyAddress = '" + SqlText(objMasterCompany.MasterCompanyAddress) + "', AccountNo= '" + SqlText(objMasterCompany.AccountNo) + "' ,MasterCompanyPhoneNo = '" + SqlText(objMasterCompany.MasterCompanyPhoneNo) + "', Email = '" + SqlText(objMasterCompany.Email) + "', IsPFApplicable = '" + objMasterCompany.IsPFApplicable.ToString() + "', MasterCompanyPFNo = '" + SqlText(objMasterCompany.MasterCompanyPFNo) + "', DBFFilecode = '" + SqlText(objMasterCompany.DBFFilecode) + "', Exten = '" + SqlText(objMasterCompany.Exten) + "', IsPFVol = '" + objMasterCompany.IsPFVol.ToString() + "', IsMultipleGroup = '" + objMasterCompany.IsMultipleGroup.ToString() + "', IsESIApplicable = '" + objMasterCompany.IsESIApplicable.ToString() + "', MasterCompanyESINo = '" + SqlText(objMasterCompany.MasterCompanyESINo) + "', ESILocalOffice = '" + SqlText(objMasterCompany.ESILocalOffice) + "', IndividuallyCaluculateESI = '" + objMasterCompany.IndividuallyCaluculateESI.ToString() + "', LimitESIGross = '" + objMasterCompany.LimitESIGross.ToString() + "', MultipleGroup = '" + objMasterCompany.MultipleGroup.ToString() + "', IsTDSApplicable = '" + objMasterCompany.IsTDSApplicable.ToString() + "', TANStatus ='" + SqlText(objMasterCompany.TANStatus) + "', MasterCompanyType = '" + SqlText(objMasterCompany.MasterCompanyType) + "', IsBonusApplicable = '" + objMasterCompany.IsBonusApplicable.ToString() + "', IsITRApplicable = '" + objMasterCompany.IsITRApplicable.ToString() + "', IsPTApplicable = '" + objMasterCompany.IsPTApplicable.ToString() + "', IsSUPSalary = '" + objMasterCompany.IsSUPSalary.ToString() + "', IsGratuity = '" + objMasterCompany.IsGratuity.ToString() + "',FinalSettlementRunOn='" + objMasterCompany.FinalSettlementRunOn.ToString() + "', MasterCompanyCode='" + SqlText(objMasterCompany.MasterCompanyCode) + "',MasterCompanyGroupCode='" + SqlText(objMasterCompany.MasterCompanyGroupCode) + "',TaxCalculationMonth='" + SqlText(objMasterCompany.TaxCalculationMonth) + "',FBPType='" + SqlText(objMasterCompany.FBPType) + "'   ,FBPCheckMonth='" + SqlText(objMasterCompany.FBPCheckMonth) + "',IsCalculateHRAMonthly='" + objMasterCompany.IsCalculateHRAMonthly.ToString() + "' , Panno = '" + SqlText(objMasterCompany.Panno) + "' , IsCalculateEarnedGross = '" + objMasterCompany.IsCalculateEarnedGross.ToString() + "' , isConsiderasmastercoinpayslip = '" + objMasterCompany.isConsiderasmastercoinpayslip.ToString() + "',GratuitySalaryHeadId=" + objMasterCompany.GratuitySalaryHeadId.ToString() + ",GratuityDedutionSalaryHeadId=" + objMasterCompany.GratuityDedutionSalaryHeadId.ToString() + " ,IsOneTimeTaxapplicable = '" + objMasterCompany.IsOneTimeTaxapplicable.ToString() + "' , MaxLossOnPropertyAmount= " + objMasterCompany.MaxLossOnPropertyAmount.ToString() + "  , Max80EEAmount= " + objMasterCompany.Max80EEAmount.ToString() + ",IsOTApprovalRequired='" + objMasterCompany.IsOTApprovalRequired.ToString() + "' , FullPayMultiShiftId= " + objMasterCompany.FullPayMultiShiftId.ToString() + " , IsIndiCompanyForm16 = '" + objMasterCompany.IsIndiCompanyForm16.ToString() + "',IsSpinningMillClient='" + objMasterCompany.IsSpinningMillClient.ToString() + "',PFLoginName='" + SqlText(objMasterCompany.PFLoginName) + "',ESILoginName='" + SqlText(objMasterCompany.ESILoginName) + "',TracesLoginName='" + SqlText(objMasterCompany.TracesLoginName) + "',Form16RDLCName='" + SqlText(objMasterCompany.Form16RDLCName) + "',IsCarryForwardLastYearSettings=" + Convert.ToInt16(objMasterCompany.IsCarryForwardLastYearSettings).ToString() + ",BonusDedutionSalaryHeadId=" + objMasterCompany.BonusDedutionSalaryHeadId.ToString() + ",IsShowHindi=" + Convert.ToInt16(objMasterCompany.IsShowHindi).ToString() + ",IsValidateMonthEmployee=" + Convert.ToInt16(objMasterCompany.IsValidateMonthEmployee).ToString() + ",IsValidateMonthManager=" + Convert.ToInt16(objMasterCompany.IsValidateMonthManager).ToString() + ",IsCheckerMaker=" + Convert.ToInt16(objMasterCompany.IsCheckerMaker).ToString() + ",IsShowSingleExpensePayslip=" + Convert.ToInt16(objMasterCompany.IsShowSingleExpensePayslip).ToString() + ",IsCalculateESIRoundOff=" + Convert.ToInt16(objMasterCompany.IsCalculateESIRoundOff).ToString() + ",IsCalculateEmployerESIRoundOff=" + Convert.ToInt16(objMasterCompany.IsCalculateEmployerESIRoundOff).ToString() + ",AccumulatedBonusFormulaId=" + Convert.ToInt16(objMasterCompany.AccumulatedBonusFormulaId).ToString() + ",AccumulatedGratuityFormulaId=" + Convert.ToInt16(objMasterCompany.AccumulatedGratuityFormulaId).ToString() + " WHERE  MasterCompanyId = " + objMasterCompany.MasterCompanyId.ToString() + "   ";
                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                }
                else
                {
                    // Inserts a single row whose column list and value list must stay in the same
                    // order. Adding a column means adding its value at the matching position in
                    // both lists. FBPCheckMonth is written as the literal empty string rather than
                    // from the object. IsOneTimeTaxapplicable, the month-validation flags,
                    // IsCheckerMaker and IsShowSingleExpensePayslip are not in the list, so they
                    // take the column's database default. The formula ids are written with their
                    // own ToString, with no Int16 conversion.
                    SQL = "INSERT INTO PRoll_MasterCompany (ResponsiblePerosnName, MasterCompanyAddress, MasterCompanyPhoneNo, Email, IsPFApplicable,MasterCompanyPFNo, DBFFilecode, Exten, IsPFVol, IsMultipleGroup, MasterCompanyName, IsESIApplicable,MasterCompanyESINo, ESILocalOffice, IndividuallyCaluculateESI, LimitESIGross, MultipleGroup, IsTDSApplicable,TANStatus, MasterCompanyType, IsBonusApplicable, IsITRApplicable, IsPTApplicable, IsSUPSalary, IsGratuity, MasterCompanyCode,MasterCompanyGroupCode, FinalSettlementRunOn,TaxCalculationMonth,FBPCheckMonth,FBPType,IsCalculateHRAMonthly , Panno ,isConsiderasmastercoinpayslip,GratuitySalaryHeadId,GratuityDedutionSalaryHeadId ,AccountNo ,IsCalculateEarnedGross, MaxLossOnPropertyAmount ,Max80EEAmount,IsOTApprovalRequired , FullPayMultiShiftId , IsIndiCompanyForm16,IsSpinningMillClient,PFLoginName,ESILoginName,TracesLoginName,Form16RDLCName,IsCarryForwardLastYearSettings,BonusDedutionSalaryHeadId,IsShowHindi,IsCalculateESIRoundOff,IsCalculateEmployerESIRoundOff,AccumulatedBonusFormulaId,AccumulatedGratuityFormulaId)	  Values ( '" + SqlText(objMasterCompany.ResponsiblePerosnName) + "', '" + SqlText(objMasterCompany.MasterCompanyAddress) + "', '" + SqlText(objMasterCompany.MasterCompanyPhoneNo) + "', '" + SqlText(objMasterCompany.Email) + "', '" + objMasterCompany.IsPFApplicable.ToString() + "', '" + SqlText(objMasterCompany.MasterCompanyPFNo) + "','" + SqlText(objMasterCompany.DBFFilecode) + "', '" + SqlText(objMasterCompany.Exten) + "', '" + objMasterCompany.IsPFVol.ToString() + "', '" + objMasterCompany.IsMultipleGroup.ToString() + "', '" + SqlText(objMasterCompany.MasterCompanyName) + "', '" + objMasterCompany.IsESIApplicable.ToString() + "', '" + SqlText(objMasterCompany.MasterCompanyESINo) + "', '" + SqlText(objMasterCompany.ESILocalOffice) + "','" + objMasterCompany.IndividuallyCaluculateESI.ToString() + "', '" + objMasterCompany.LimitESIGross.ToString() + "', '" + objMasterCompany.MultipleGroup.ToString() + "', '" + objMasterCompany.IsTDSApplicable.ToString() + "', '" + SqlText(objMasterCompany.TANStatus) + "', '" + SqlText(objMasterCompany.MasterCompanyType) + "', '" + objMasterCompany.IsBonusApplicable.ToString() + "','" + objMasterCompany.IsITRApplicable.ToString() + "', '" + objMasterCompany.IsPTApplicable.ToString() + "', '" + objMasterCompany.IsSUPSalary.ToString() + "', '" + objMasterCompany.IsGratuity.ToString() + "', '" + SqlText(objMasterCompany.MasterCompanyCode) + "',  '" + SqlText(objMasterCompany.MasterCompanyGroupCode) + "','" + objMasterCompany.FinalSettlementRunOn.ToString() + "','" + SqlText(objMasterCompany.TaxCalculationMonth) + "','','" + SqlText(objMasterCompany.FBPType) + "','" + objMasterCompany.IsCalculateHRAMonthly.ToString() + "' , '" + SqlText(objMasterCompany.Panno) + "'  ,'" + objMasterCompany.isConsiderasmastercoinpayslip.ToString() + "'," + objMasterCompany.GratuitySalaryHeadId.ToString() + "," + objMasterCompany.GratuityDedutionSalaryHeadId.ToString() + " ,  '" + SqlText(objMasterCompany.AccountNo) + "'  ,'" + objMasterCompany.IsCalculateEarnedGross.ToString() + "' ," + objMasterCompany.MaxLossOnPropertyAmount.ToString() + " , " + objMasterCompany.Max80EEAmount.ToString() + ",'" + objMasterCompany.IsOTApprovalRequired.ToString() + "' , " + objMasterCompany.FullPayMultiShiftId.ToString() + " , '" + objMasterCompany.IsIndiCompanyForm16.ToString() + "','" + objMasterCompany.IsSpinningMillClient.ToString() + "','" + SqlText(objMasterCompany.PFLoginName) + "','" + SqlText(objMasterCompany.ESILoginName) + "','" + SqlText(objMasterCompany.TracesLoginName) + "','" + SqlText(objMasterCompany.Form16RDLCName) + "'," + Convert.ToInt16(objMasterCompany.IsCarryForwardLastYearSettings).ToString() + "," + objMasterCompany.BonusDedutionSalaryHeadId.ToString() + "," + Convert.ToInt16(objMasterCompany.IsShowHindi).ToString() + "," + Convert.ToInt16(objMasterCompany.IsCalculateESIRoundOff).ToString() + "," + Convert.ToInt16(objMasterCompany.IsCalculateEmployerESIRoundOff).ToString() + "," + objMasterCompany.AccumulatedBonusFormulaId.ToString() + "," + objMasterCompany.AccumulatedGratuityFormulaId.ToString() + ")";

                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Stores the responsible-person fields and, optionally, the DSCPIN value. Neither UPDATE
        /// has a WHERE clause, so each one applies to every row in PRoll_MasterCompany.
        /// </summary>
        public void UpdateMasterCompanyResponsibleDetails(string ResPersonName, string ResPersonFatherName, string ResPersonDesignation, string Place, string DSCPIN)
        {
            try
            {
                OpenConnection();
                // The four person fields are always written. Passing null stores an empty string,
                // because SqlText returns null and concatenation renders it as nothing between the
                // quotes.
                string SQL = "UPDATE PRoll_MasterCompany SET    ResPersonName='" + SqlText(ResPersonName) + "',ResPersonFatherName = '" + SqlText(ResPersonFatherName) + "', ResPersonDesignation = '" + SqlText(ResPersonDesignation) + "',Place='" + SqlText(Place) + "'";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");

                // A null, empty or whitespace-only DSCPIN skips the second UPDATE, so the stored
                // value is kept rather than cleared. For example, passing "  " leaves the existing
                // DSCPIN unchanged.
                if (!string.IsNullOrWhiteSpace(DSCPIN))
                {
                    SQL = "UPDATE PRoll_MasterCompany SET    DSCPIN='" + SqlText(DSCPIN) + "'";
                    SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Sets the payslip report name on every row, since the UPDATE has no WHERE clause.
        /// GetMasterCompanyDetails reads it back and falls back to payslip1.rdlc when the column is
        /// NULL.
        /// </summary>
        public void UpdateMasterCompanyPayslipName(string PayslipName)
        {
            try
            {
                OpenConnection();
                string SQL = "UPDATE PRoll_MasterCompany SET    PayslipName='" + SqlText(PayslipName) + "'";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns the FVU version string. It first reads the database column, then replaces that
        /// value with the FVULatestVersion app setting whenever the setting exists. So the config
        /// file wins over the table, and the database value is returned only when the key is
        /// absent.
        /// </summary>
        public string GetFVULatestVersion()
        {
            string Version = "";
            try
            {
                OpenConnection();
                string SQL = "select FVULatestVersion from Proll_MasterCompany";
                // The database read always runs, even though a configured app setting will
                // overwrite its result on the next lines.
                Version = SmartOfficePayroll_ExecuteScalarString(SQL, "");

                // Checks only for presence, so an app setting defined as an empty string still
                // overrides the database value with "".
                if (ConfigurationManager.AppSettings["FVULatestVersion"] != null)
                    Version = ConfigurationManager.AppSettings["FVULatestVersion"].ToString();
            }
            finally
            {
                CloseConnection();
            }
            return Version;
        }

        /// <summary>
        /// Reads the IsShowHindi flag from the settings table using the inherited boolean scalar
        /// helper.
        /// </summary>
        public bool GetIsShowHindi()
        {
            // The starting value true is replaced by whatever the scalar helper returns. If that
            // helper throws, the exception propagates after the finally block, so this initial
            // value is never the result of a failure.
            bool IsShowHindi = true;
            try
            {
                OpenConnection();
                string SQL = "select IsShowHindi from Proll_MasterCompany";
                IsShowHindi = SmartOfficePayroll_ExecuteScalarBool(SQL, "");

            }
            finally
            {
                CloseConnection();
            }
            return IsShowHindi;
        }

        /// <summary>
        /// Returns the IsShowSalaryRegisterWithoutOT flag directly from the scalar helper. The
        /// return inside try still runs the finally block, so the connection is closed after the
        /// value is read.
        /// </summary>
        public bool GetIsShowSalaryRegisterWithoutOT()
        {
            try
            {
                OpenConnection();
                string SQL = "select IsShowSalaryRegisterWithoutOT from Proll_MasterCompany";
                return SmartOfficePayroll_ExecuteScalarBool(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Loads only the five responsible-person fields into a new MasterCompany. Every other
        /// property keeps its constructor default. With no rows, the empty object is returned.
        /// </summary>
        public MasterCompany GetMasterCompanyResponsibleDetails()
        {
           
            DataSet ds = new DataSet();
            MasterCompany objMasterCompany = new MasterCompany();
            try
            {
                OpenConnection();
                string SQL = " SELECT *  FROM PRoll_MasterCompany";

                // Fills ds with the whole table. Only Tables[0].Rows[0] is read below, so any
                // extra rows are ignored.
                SmartOfficePayroll_FillDataset(SQL, "", ds, "");

                if (ds.Tables[0].Rows.Count > 0)
                {                    
                    // Each field maps a NULL column to "". The columns named here must exist in
                    // the SELECT * result, or the indexer throws out of this method after the
                    // finally block runs.
                    objMasterCompany.ResPersonName = ds.Tables[0].Rows[0]["ResPersonName"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ResPersonName"]);
                    objMasterCompany.ResPersonFatherName = ds.Tables[0].Rows[0]["ResPersonFatherName"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ResPersonFatherName"]);
                    objMasterCompany.ResPersonDesignation = ds.Tables[0].Rows[0]["ResPersonDesignation"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ResPersonDesignation"]);
                    objMasterCompany.Place = ds.Tables[0].Rows[0]["Place"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["Place"]);
                    objMasterCompany.DSCPIN = ds.Tables[0].Rows[0]["DSCPIN"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["DSCPIN"]);

                }

            }
            finally
            {
                // Disposing the DataSet here is fine because all values were already copied into
                // objMasterCompany as strings.
                ds.Dispose();
                CloseConnection();
            }
            return objMasterCompany;
        }
        
        /// <summary>
        /// Builds the full settings object from the first table row. It applies per-column defaults
        /// for NULLs and fills a few values that do not come from the table. Exceptions from the
        /// read and mapping are swallowed by the inner catch, so callers always get an object back.
        /// The object may be partly filled if an error occurs mid-way.
        /// </summary>
        public MasterCompany GetMasterCompanyDetails()
        {

            DataSet ds = new DataSet();
            MasterCompany objMasterCompany = new MasterCompany();
            // These two amounts survive only when no row is read, or when an exception occurs
            // before the mapping reaches those lines. With a row present, a NULL column sets each
            // amount to 0, not to these values.
            objMasterCompany.Max80EEAmount = 50000;
            objMasterCompany.MaxLossOnPropertyAmount = 200000;
                

             
            try
            {
                // The inner try exists so that any failure while reading or mapping lands in the
                // catch below. The outer finally still disposes the DataSet and closes the
                // connection.
                try
                {
                    OpenConnection();
                    string SQL = " SELECT *  FROM PRoll_MasterCompany";

                    SmartOfficePayroll_FillDataset(SQL, "", ds, "");

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToInt16 narrows the id. A NULL here, or a value above 32767,
                        // throws, the catch below handles it, and the rest of the object stays at
                        // its defaults.
                        objMasterCompany.MasterCompanyId = Convert.ToInt16(ds.Tables[0].Rows[0]["MasterCompanyId"]);
                        // Plain ToString on a column gives "" for a NULL, because DBNull.ToString
                        // returns an empty string. These text columns therefore need no explicit
                        // NULL check.
                        objMasterCompany.MasterCompanyName = ds.Tables[0].Rows[0]["MasterCompanyName"].ToString();
                        objMasterCompany.ResponsiblePerosnName = ds.Tables[0].Rows[0]["ResponsiblePerosnName"].ToString();
                        objMasterCompany.MasterCompanyAddress = ds.Tables[0].Rows[0]["MasterCompanyAddress"].ToString();
                        objMasterCompany.MasterCompanyPhoneNo = ds.Tables[0].Rows[0]["MasterCompanyPhoneNo"].ToString();
                        objMasterCompany.Email = ds.Tables[0].Rows[0]["Email"].ToString();
                        objMasterCompany.MasterCompanyPFNo = ds.Tables[0].Rows[0]["MasterCompanyPFNo"].ToString();
                        objMasterCompany.DBFFilecode = ds.Tables[0].Rows[0]["DBFFilecode"].ToString();
                        objMasterCompany.Exten = ds.Tables[0].Rows[0]["Exten"].ToString();
                        objMasterCompany.MasterCompanyESINo = ds.Tables[0].Rows[0]["MasterCompanyESINo"].ToString();
                        objMasterCompany.ESILocalOffice = ds.Tables[0].Rows[0]["ESILocalOffice"].ToString();
                        objMasterCompany.TANStatus = ds.Tables[0].Rows[0]["TANStatus"].ToString();
                        objMasterCompany.MasterCompanyType = ds.Tables[0].Rows[0]["MasterCompanyType"].ToString();
                        // The flags from here to IsGratuity have no NULL check. Convert.ToBoolean
                        // on DBNull throws InvalidCastException, which aborts the remaining
                        // mapping through the catch below.
                        objMasterCompany.IsPFApplicable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPFApplicable"]);
                        objMasterCompany.IsPFVol = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPFVol"]);
                        objMasterCompany.IsMultipleGroup = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsMultipleGroup"]);
                        objMasterCompany.IsESIApplicable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsESIApplicable"]);
                        objMasterCompany.IndividuallyCaluculateESI = Convert.ToBoolean(ds.Tables[0].Rows[0]["IndividuallyCaluculateESI"]);
                        objMasterCompany.LimitESIGross = Convert.ToBoolean(ds.Tables[0].Rows[0]["LimitESIGross"]);
                        objMasterCompany.MultipleGroup = Convert.ToBoolean(ds.Tables[0].Rows[0]["MultipleGroup"]);
                        objMasterCompany.IsTDSApplicable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsTDSApplicable"]);
                        objMasterCompany.IsBonusApplicable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsBonusApplicable"]);
                        objMasterCompany.IsITRApplicable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsITRApplicable"]);
                        objMasterCompany.IsPTApplicable = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsPTApplicable"]);
                        objMasterCompany.IsSUPSalary = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsSUPSalary"]);
                        objMasterCompany.IsGratuity = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsGratuity"]);
                        // A NULL FinalSettlementRunOn defaults to 1. Non-null values are narrowed
                        // with Convert.ToInt16.
                        objMasterCompany.FinalSettlementRunOn = ds.Tables[0].Rows[0]["FinalSettlementRunOn"] == DBNull.Value ? 1 : Convert.ToInt16(ds.Tables[0].Rows[0]["FinalSettlementRunOn"]);
                        objMasterCompany.MasterCompanyGroupCode = ds.Tables[0].Rows[0]["MasterCompanyGroupCode"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["MasterCompanyGroupCode"]);
                        objMasterCompany.MasterCompanyCode = ds.Tables[0].Rows[0]["MasterCompanyCode"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["MasterCompanyCode"]);
                        // A NULL month list defaults to a comma-led list of all twelve months,
                        // ",1,2,...,12". The same form is used for FBPCheckMonth on the next line.
                        objMasterCompany.TaxCalculationMonth = ds.Tables[0].Rows[0]["TaxCalculationMonth"] == DBNull.Value ? ",1,2,3,4,5,6,7,8,9,10,11,12" : Convert.ToString(ds.Tables[0].Rows[0]["TaxCalculationMonth"]);
                        objMasterCompany.FBPCheckMonth = ds.Tables[0].Rows[0]["FBPCheckMonth"] == DBNull.Value ? ",1,2,3,4,5,6,7,8,9,10,11,12" : Convert.ToString(ds.Tables[0].Rows[0]["FBPCheckMonth"]);
                        objMasterCompany.FBPType = ds.Tables[0].Rows[0]["FBPType"] == DBNull.Value ? "Monthly" : Convert.ToString(ds.Tables[0].Rows[0]["FBPType"]);
                        // This "== DBNull.Value ||" pattern treats a NULL column as true, so
                        // IsCalculateHRAMonthly, isConsiderasmastercoinpayslip,
                        // IsCalculateEarnedGross and IsOneTimeTaxapplicable default to enabled.
                        objMasterCompany.IsCalculateHRAMonthly = ds.Tables[0].Rows[0]["IsCalculateHRAMonthly"] == DBNull.Value || Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateHRAMonthly"]);
                        objMasterCompany.isConsiderasmastercoinpayslip = ds.Tables[0].Rows[0]["isConsiderasmastercoinpayslip"] == DBNull.Value || Convert.ToBoolean(ds.Tables[0].Rows[0]["isConsiderasmastercoinpayslip"]);
                        objMasterCompany.Panno = ds.Tables[0].Rows[0]["Panno"].ToString();
                        // A NULL payslip name falls back to the report file payslip1.rdlc.
                        objMasterCompany.PayslipName = ds.Tables[0].Rows[0]["PayslipName"] == DBNull.Value ? "payslip1.rdlc" : ds.Tables[0].Rows[0]["PayslipName"].ToString();
                        objMasterCompany.GratuitySalaryHeadId = ds.Tables[0].Rows[0]["GratuitySalaryHeadId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["GratuitySalaryHeadId"]);
                        objMasterCompany.FullPayMultiShiftId = ds.Tables[0].Rows[0]["FullPayMultiShiftId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["FullPayMultiShiftId"]);
                        objMasterCompany.GratuityDedutionSalaryHeadId = ds.Tables[0].Rows[0]["GratuityDedutionSalaryHeadId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["GratuityDedutionSalaryHeadId"]);
                        objMasterCompany.AccountNo = ds.Tables[0].Rows[0]["AccountNo"].ToString();
                        objMasterCompany.IsCalculateEarnedGross = ds.Tables[0].Rows[0]["IsCalculateEarnedGross"] == DBNull.Value || Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateEarnedGross"]);
                        // This "!= DBNull.Value &&" pattern treats a NULL column as false. It is
                        // the opposite default to the "==" pattern used above, so changing one
                        // form into the other flips the meaning of a missing value.
                        objMasterCompany.IsIndiCompanyForm16 = ds.Tables[0].Rows[0]["IsIndiCompanyForm16"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsIndiCompanyForm16"]);
                        objMasterCompany.IsOneTimeTaxapplicable = ds.Tables[0].Rows[0]["IsOneTimeTaxapplicable"] == DBNull.Value || Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOneTimeTaxapplicable"]);
                        // A NULL amount gives 0 and overrides the 50000 / 200000 preset at the
                        // top. For example, a row with Max80EEAmount NULL returns 0, not 50000.
                        objMasterCompany.Max80EEAmount = ds.Tables[0].Rows[0]["Max80EEAmount"] == DBNull.Value ? 00 : Convert.ToDecimal(ds.Tables[0].Rows[0]["Max80EEAmount"]);
                        objMasterCompany.MaxLossOnPropertyAmount = ds.Tables[0].Rows[0]["MaxLossOnPropertyAmount"] == DBNull.Value ? 00 : Convert.ToDecimal(ds.Tables[0].Rows[0]["MaxLossOnPropertyAmount"]);
                        // Not read from the table: builds a path under the application base
                        // directory, with a query suffix stamped to the second. For example, at
                        // 14:05:09 on a given day the suffix is ?id= followed by that date and
                        // 140509, so two reads a second apart yield different strings.
                        objMasterCompany.PictureUrl = AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\PayslipLogo.jpg" + "?id=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                        objMasterCompany.IsOTApprovalRequired = ds.Tables[0].Rows[0]["IsOTApprovalRequired"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsOTApprovalRequired"]);
                        objMasterCompany.IsSpinningMillClient = ds.Tables[0].Rows[0]["IsSpinningMillClient"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsSpinningMillClient"]);
                        objMasterCompany.PFLoginName = ds.Tables[0].Rows[0]["PFLoginName"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["PFLoginName"]);
                        // Login names and their companion columns each map NULL to "", so
                        // downstream code receives empty strings rather than DBNull.
                        objMasterCompany.PFPassword = ds.Tables[0].Rows[0]["PFPassword"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["PFPassword"]);
                        objMasterCompany.ESILoginName = ds.Tables[0].Rows[0]["ESILoginName"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ESILoginName"]);
                        objMasterCompany.ESIPassword = ds.Tables[0].Rows[0]["ESIPassword"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ESIPassword"]);
                        objMasterCompany.TracesLoginName = ds.Tables[0].Rows[0]["TracesLoginName"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["TracesLoginName"]);
                        objMasterCompany.TracesPassword = ds.Tables[0].Rows[0]["TracesPassword"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["TracesPassword"]);
                        // A NULL Form16 report name falls back to "Form16".
                        objMasterCompany.Form16RDLCName = ds.Tables[0].Rows[0]["Form16RDLCName"] == DBNull.Value ? "Form16" : Convert.ToString(ds.Tables[0].Rows[0]["Form16RDLCName"]);
                        objMasterCompany.IsCarryForwardLastYearSettings = ds.Tables[0].Rows[0]["IsCarryForwardLastYearSettings"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCarryForwardLastYearSettings"]);
                        objMasterCompany.BonusDedutionSalaryHeadId = ds.Tables[0].Rows[0]["BonusDedutionSalaryHeadId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["BonusDedutionSalaryHeadId"]);
                        // BonusSalaryHeadId is read here even though neither write method stores
                        // it. Its value comes only from whatever is already in the table.
                        objMasterCompany.BonusSalaryHeadId = ds.Tables[0].Rows[0]["BonusSalaryHeadId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["BonusSalaryHeadId"]);
                        objMasterCompany.IsShowHindi = ds.Tables[0].Rows[0]["IsShowHindi"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsShowHindi"]);
                        objMasterCompany.IsValidateMonthEmployee = ds.Tables[0].Rows[0]["IsValidateMonthEmployee"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsValidateMonthEmployee"]);
                        objMasterCompany.IsCheckerMaker = ds.Tables[0].Rows[0]["IsCheckerMaker"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCheckerMaker"]);
                        objMasterCompany.IsCalculateESIRoundOff = ds.Tables[0].Rows[0]["IsCalculateESIRoundOff"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateESIRoundOff"]);
                        objMasterCompany.IsCalculateEmployerESIRoundOff = ds.Tables[0].Rows[0]["IsCalculateEmployerESIRoundOff"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCalculateEmployerESIRoundOff"]);
                        objMasterCompany.IsShowSingleExpensePayslip = ds.Tables[0].Rows[0]["IsShowSingleExpensePayslip"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsShowSingleExpensePayslip"]);
                        // The two accumulated formula ids default to 0 on NULL and are narrowed to
                        // Int16 like the other ids.
                        objMasterCompany.AccumulatedBonusFormulaId = ds.Tables[0].Rows[0]["AccumulatedBonusFormulaId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["AccumulatedBonusFormulaId"]);
                        objMasterCompany.AccumulatedGratuityFormulaId = ds.Tables[0].Rows[0]["AccumulatedGratuityFormulaId"] == DBNull.Value ? 0 : Convert.ToInt16(ds.Tables[0].Rows[0]["AccumulatedGratuityFormulaId"]);


                        
                        // The pan-India and account-number columns below all map NULL to "". As
                        // with every indexed column here, a column missing from the table throws
                        // and ends the mapping through the catch.
                        objMasterCompany.IsValidateMonthManager = ds.Tables[0].Rows[0]["IsValidateMonthManager"] != DBNull.Value && Convert.ToBoolean(ds.Tables[0].Rows[0]["IsValidateMonthManager"]);
                        objMasterCompany.EDLIPanIndiaAccountNumber = ds.Tables[0].Rows[0]["EDLIPanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EDLIPanIndiaAccountNumber"]);
                        objMasterCompany.EPSPanIndiaAccountNumber = ds.Tables[0].Rows[0]["EPSPanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EPSPanIndiaAccountNumber"]);
                        objMasterCompany.EstablishmentPayAccountNumber = ds.Tables[0].Rows[0]["EstablishmentPayAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EstablishmentPayAccountNumber"]);
                        objMasterCompany.EPFAccountNumber = ds.Tables[0].Rows[0]["EPFAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EPFAccountNumber"]);
                        objMasterCompany.EPSAccountNumber = ds.Tables[0].Rows[0]["EPSAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EPSAccountNumber"]);
                        objMasterCompany.PFAminChargeAccountNumber = ds.Tables[0].Rows[0]["PFAminChargeAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["PFAminChargeAccountNumber"]);
                        objMasterCompany.PTPanIndiaAccountNumber = ds.Tables[0].Rows[0]["PTPanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["PTPanIndiaAccountNumber"]);
                        objMasterCompany.PFAminPanIndiaAccountNumber = ds.Tables[0].Rows[0]["PFAminPanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["PFAminPanIndiaAccountNumber"]);
                        objMasterCompany.StaffITPanIndiaAccountNumber = ds.Tables[0].Rows[0]["StaffITPanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["StaffITPanIndiaAccountNumber"]);
                        objMasterCompany.StaffInsurancePanIndiaAccountNumber = ds.Tables[0].Rows[0]["StaffInsurancePanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["StaffInsurancePanIndiaAccountNumber"]);
                        objMasterCompany.StaffPanIndiaAccountNumber = ds.Tables[0].Rows[0]["StaffPanIndiaAccountNumber"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["StaffPanIndiaAccountNumber"]);
                    }

                }
                catch (Exception)
                {
                    // On any mapping or read failure, Panno is set to "" and the partly filled
                    // object is still returned. Properties assigned before the failing line keep
                    // their values, and those after it keep their defaults.
                    objMasterCompany.Panno = "";
                }

            }
            finally
            {
                // Runs after both success and the swallowed failure, so the connection is released
                // on either path.
                ds.Dispose();
                CloseConnection();
            }
            return objMasterCompany;
        }

        /// <summary>
        /// Returns every row of Proll_SearchOption as the first table of a DataSet filled by the
        /// inherited helper.
        /// </summary>
        public DataTable GetSearchOption()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM   Proll_SearchOption ";
                SmartOfficePayroll_FillDataset(SQL, "", ds, "");
            }
            finally
            {
                // The DataSet is disposed before its first table is returned to the caller. The
                // table itself still holds the rows loaded by the fill.
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Adds one search entry. The INSERT ... SELECT form with constant values inserts exactly
        /// one row, with Name, Description and Url each quoted through SqlText, so a null field is
        /// stored as ''.
        /// </summary>
        public void AddSearch(Searchs objSearchs)
        {
            try
            {
                OpenConnection();
                string SQL = "INSERT INTO Proll_SearchOption (Name, Description, Url) SELECT '" + SqlText(objSearchs.Name) + "', '" + SqlText(objSearchs.Description) + "', '" + SqlText(objSearchs.Url) + "' ";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

    }
}
