/*
 * Stores and reads dated PF/ESI rate rows in the PRoll_PF_ESICRates table and reads formula
 * expressions from PRoll_Formula. Every public method opens the inherited connection, builds its
 * SQL by string concatenation, runs it through the base class helpers, and closes the connection
 * in a finally block, so a thrown exception still closes it. Add and Update first run an existence
 * query and refuse a second row with the same effective date for the same company. Delete first
 * asks the payroll month logic whether any month from the rate's start up to the last created
 * month is locked. Reads map the first row into a PF_ESICRate, with several nullable columns
 * defaulting to zero, or return a list or a table.
 */
using eTimeMate_Library;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Collections.Generic;
using System.Linq;
using System;
using eTimeMate_Library.ClassObj;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data access for PF/ESI rate settings, built on DatabaseGlobal, whose OpenConnection and
    /// CloseConnection bracket every call below.
    /// </summary>
    public class PFESIRateManagement : DatabaseGlobal
    {
        /// <summary>
        /// Kept so that DeletePFESIRate can build a PRoll_MonthManagement against the same tenant.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// The session user passed on to the other managers built here, so they act for the same
        /// user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The same tenant and user go both to the base class and to the audit log manager, so all
        /// of them work against one tenant database.
        /// </summary>
        public PFESIRateManagement(TenantDbContext tenant, SystemUser objSystemUser ) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so that text can sit inside a '...' SQL literal, for example
        /// it's becomes it''s. A null input stays null, and it then concatenates as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts a new rate row, but only if the company has no row yet for the same effective
        /// date. The check and the insert run on one connection, opened here and closed in finally.
        /// </summary>
        public void AddPFESIRate(PF_ESICRate objPF_ESICRate)
        {
            try
            {
                OpenConnection();

                // The date is written as yyyy-MM-dd between # delimiters, and the company id is
                // appended unquoted, so only an exact date match for that company counts as a
                // duplicate.
                String pQuery = "select 1 from PRoll_PF_ESICRates where EffectiveFrom=#" + objPF_ESICRate.EffectiveFrom.ToString("yyyy-MM-dd") + "# and CompanyId=" + objPF_ESICRate.CompanyId;
                int count = SmartOfficePayroll_ExecuteScalarInt(pQuery);

                // Any row found aborts before the insert. The exception passes through finally, so
                // the connection is still closed.
                if (count > 0)
                {
                    throw new Exception("PF/ESI Rate for the mentioned effective date is already exists., 18, 0");
                }

                // Every value is written as a quoted literal through ToString, except CompanyId,
                // which is unquoted. Booleans therefore go in as the text True or False, and
                // numbers use the default ToString format.
                pQuery = "INSERT INTO PRoll_PF_ESICRates (EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage,PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare,ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff,GratuityPercentage,GratuityMinServiceCompleted,AccNo2MinCharges,AccNo21MinCharges,AccNo22MinCharges,GratuityDisbursementFormulaId,CompanyId) Values ('" + objPF_ESICRate.EffectiveFrom.ToString("yyyy-MM-dd") + "', '" + objPF_ESICRate.PF_EmployeePercentage.ToString() + "', '" + objPF_ESICRate.PF_EmployeeCutOff.ToString() + "', '" + objPF_ESICRate.IsApplySpecialCutOff.ToString() + "', '" + objPF_ESICRate.SpecialCutOff.ToString() + "',  '" + objPF_ESICRate.PF_Employeer_PensionfundPercentage.ToString() + "','" + objPF_ESICRate.PF_Employeer_RemainingPercentage.ToString() + "', '" + objPF_ESICRate.AccNo2Percentage.ToString() + "', '" + objPF_ESICRate.AccNo21Percentage.ToString() + "', '" + objPF_ESICRate.AccNo22Percentage.ToString() + "', '" + objPF_ESICRate.IsRestrictEmployeerShare.ToString() + "', '" + objPF_ESICRate.IsRestrictEmployeeShare.ToString() + "',      '" + objPF_ESICRate.ESIC_EmployeePercentage.ToString() + "', '" + objPF_ESICRate.ESIC_EmployeerPercentage.ToString() + "', '" + objPF_ESICRate.ESIC_CutOff.ToString() + "','" + objPF_ESICRate.GratuityPercentage.ToString() + "','" + objPF_ESICRate.GratuityMinServiceCompleted.ToString() + "','" + objPF_ESICRate.AccNo2MinCharges.ToString() + "','" + objPF_ESICRate.AccNo21MinCharges.ToString() + "','" + objPF_ESICRate.AccNo22MinCharges.ToString() + "','" + objPF_ESICRate.GratuityDisbursementFormulaId.ToString() + "'," + objPF_ESICRate.CompanyId.ToString() + ")";
                SmartOfficePayroll_ExecuteNonQuery(pQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Overwrites every column of the row identified by PF_ESICRateId, including CompanyId and
        /// EffectiveFrom, after the same duplicate-date check that Add uses.
        /// </summary>
        public void UpdatePFESIRate(PF_ESICRate objPF_ESICRate)
        {
            try
            {
                OpenConnection();

                // The PF_ESICRateId<> condition leaves the row being edited out of the check. For
                // example, row 5 may keep its own date, but it is refused if row 7 of the same
                // company already has that date.
                String pQuery = "select 1 from PRoll_PF_ESICRates where EffectiveFrom=#" + objPF_ESICRate.EffectiveFrom.ToString("yyyy-MM-dd") + "# and PF_ESICRateId<>" + objPF_ESICRate.PF_ESICRateId + " and CompanyId=" + objPF_ESICRate.CompanyId;
                int count = SmartOfficePayroll_ExecuteScalarInt(pQuery);

                if (count > 0)
                {
                    throw new Exception("PF/ESI Rate for the mentioned effective date is already exists., 18, 0");
                }

                // Only the WHERE clause picks the row, so an id that matches nothing changes
                // nothing and raises no error here.
                pQuery = "UPDATE PRoll_PF_ESICRates SET EffectiveFrom = '" + objPF_ESICRate.EffectiveFrom.ToString("yyyy-MM-dd") + "', PF_EmployeePercentage = '" + objPF_ESICRate.PF_EmployeePercentage.ToString() + "', PF_EmployeeCutOff = '" + objPF_ESICRate.PF_EmployeeCutOff.ToString() + "',IsApplySpecialCutOff = '" + objPF_ESICRate.IsApplySpecialCutOff.ToString() + "', SpecialCutOff = '" + objPF_ESICRate.SpecialCutOff.ToString() + "', PF_Employeer_PensionfundPercentage ='" + objPF_ESICRate.PF_Employeer_PensionfundPercentage.ToString() + "', PF_Employeer_RemainingPercentage = '" + objPF_ESICRate.PF_Employeer_RemainingPercentage.ToString() + "', AccNo2Percentage = '" + objPF_ESICRate.AccNo2Percentage.ToString() + "',       AccNo21Percentage = '" + objPF_ESICRate.AccNo21Percentage.ToString() + "', AccNo22Percentage = '" + objPF_ESICRate.AccNo22Percentage.ToString() + "', IsRestrictEmployeerShare = '" + objPF_ESICRate.IsRestrictEmployeerShare.ToString() + "', IsRestrictEmployeeShare = '" + objPF_ESICRate.IsRestrictEmployeeShare.ToString() + "', ESIC_EmployeePercentage = '" + objPF_ESICRate.ESIC_EmployeePercentage.ToString() + "',       ESIC_EmployeerPercentage = '" + objPF_ESICRate.ESIC_EmployeerPercentage.ToString() + "', ESIC_CutOff = '" + objPF_ESICRate.ESIC_CutOff.ToString() + "',         GratuityPercentage='" + objPF_ESICRate.GratuityPercentage.ToString() + "',GratuityMinServiceCompleted ='" + objPF_ESICRate.GratuityMinServiceCompleted.ToString() + "', AccNo2MinCharges='" + objPF_ESICRate.AccNo2MinCharges.ToString() + "',AccNo21MinCharges='" + objPF_ESICRate.AccNo21MinCharges.ToString() + "',AccNo22MinCharges='" + objPF_ESICRate.AccNo22MinCharges.ToString() + "',GratuityDisbursementFormulaId='" + objPF_ESICRate.GratuityDisbursementFormulaId.ToString() + "',CompanyId=" + objPF_ESICRate.CompanyId + " WHERE  PF_ESICRateId = " + objPF_ESICRate.PF_ESICRateId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(pQuery);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Deletes a rate row unless a payroll month between the rate's effective date and the last
        /// created payroll month is locked.
        /// </summary>
        public void DeletePFESIRate(int PF_ESICRateId)
        {
            try
            {
                OpenConnection();

                String pQuery = "select EffectiveFrom FROM   PRoll_PF_ESICRates   WHERE  PF_ESICRateId = " + PF_ESICRateId.ToString();
                // Convert.ToDateTime turns a null scalar into DateTime.MinValue. If the id does
                // not exist and the helper returns null, the lock check then starts from the
                // earliest possible date.
                DateTime Effectivefrm = Convert.ToDateTime(SmartOfficePayroll_ExecuteScalar(pQuery));

                // A fresh month manager built from the stored tenant and user. Its calls run while
                // this class's connection is still open.
                PRoll_MonthManagement objMonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);

                DateTime LastCreatedMonth = objMonthManagement.GetLastCreatedPayrollMonth();
                // The range runs from the rate's own start to the latest created month. A lock on
                // any month in that range blocks the delete.
                bool IsLocked = objMonthManagement.IsAnyMonthLockedBetweenMonth(Effectivefrm, LastCreatedMonth);

                // Throwing here skips the DELETE, and finally still closes the connection.
                if (IsLocked) throw new Exception("Any of the month has been locked., 18, 0");

                pQuery = "DELETE FROM   PRoll_PF_ESICRates WHERE  PF_ESICRateId =" + PF_ESICRateId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(pQuery);
            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Loads one rate row by id. If no row matches, the caller gets a placeholder with
        /// PF_ESICRateId 0 and EffectiveFrom set to now, never null.
        /// </summary>
        public PF_ESICRate GePFESIRateDetails(int PF_ESICRateId)
        {
            DataSet dataSet = new DataSet();
            // These defaults survive only when the query finds no row. Callers can test for
            // PF_ESICRateId == 0 to detect a missing rate.
            PF_ESICRate objPF_ESICRate = new PF_ESICRate()
            {
                PF_ESICRateId = 0,
                EffectiveFrom = DateTime.Now
            };
            try
            {
                OpenConnection();

                String pQuery = " SELECT * FROM   PRoll_PF_ESICRates WHERE PF_ESICRateId = " + PF_ESICRateId.ToString();
                // Only the first table of the filled DataSet is read below.
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");

                // The id is unique, so at most one row is expected. Only Rows[0] is mapped.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws an OverflowException for ids above 32767, and so do
                    // the other Int16 conversions below.
                    objPF_ESICRate.PF_ESICRateId = Convert.ToInt16(dataSet.Tables[0].Rows[0]["PF_ESICRateId"]);
                    objPF_ESICRate.PF_EmployeePercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_EmployeePercentage"]);
                    objPF_ESICRate.PF_EmployeeCutOff = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_EmployeeCutOff"]);                    
                    objPF_ESICRate.SpecialCutOff = Convert.ToSingle(dataSet.Tables[0].Rows[0]["SpecialCutOff"]);
                    objPF_ESICRate.PF_Employeer_PensionfundPercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_Employeer_PensionfundPercentage"]);
                    objPF_ESICRate.PF_Employeer_RemainingPercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_Employeer_RemainingPercentage"]);
                    objPF_ESICRate.AccNo2Percentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo2Percentage"]);
                    objPF_ESICRate.AccNo21Percentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo21Percentage"]);
                    objPF_ESICRate.AccNo22Percentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo22Percentage"]);
                    // The three minimum charge columns may be DBNull and then read as 0. The
                    // percentage and cut-off columns above have no such guard, so a DBNull in them
                    // makes Convert throw.
                    objPF_ESICRate.AccNo2MinCharges = dataSet.Tables[0].Rows[0]["AccNo2MinCharges"] == DBNull.Value ? 0 : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo2MinCharges"]);
                    objPF_ESICRate.AccNo21MinCharges = dataSet.Tables[0].Rows[0]["AccNo21MinCharges"] == DBNull.Value ? 0 : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo21MinCharges"]);
                    objPF_ESICRate.AccNo22MinCharges = dataSet.Tables[0].Rows[0]["AccNo22MinCharges"] == DBNull.Value ? 0 : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo22MinCharges"]);

                    objPF_ESICRate.ESIC_EmployeePercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["ESIC_EmployeePercentage"]);
                    objPF_ESICRate.ESIC_EmployeerPercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["ESIC_EmployeerPercentage"]);
                    objPF_ESICRate.ESIC_CutOff = Convert.ToSingle(dataSet.Tables[0].Rows[0]["ESIC_CutOff"]);

                    objPF_ESICRate.IsRestrictEmployeerShare = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsRestrictEmployeerShare"]);
                    objPF_ESICRate.IsRestrictEmployeeShare = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsRestrictEmployeeShare"]);
                    objPF_ESICRate.IsApplySpecialCutOff = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsApplySpecialCutOff"]);

                    // Replaces the DateTime.Now placeholder with the stored date.
                    objPF_ESICRate.EffectiveFrom = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["EffectiveFrom"]);
                    // The gratuity, formula and company columns also fall back to 0 when the
                    // column holds DBNull.
                    objPF_ESICRate.GratuityPercentage = dataSet.Tables[0].Rows[0]["GratuityPercentage"] != DBNull.Value ? Convert.ToSingle(dataSet.Tables[0].Rows[0]["GratuityPercentage"]) : 0; 
                    objPF_ESICRate.GratuityMinServiceCompleted = dataSet.Tables[0].Rows[0]["GratuityMinServiceCompleted"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["GratuityMinServiceCompleted"]) : (Int16)0;
                    objPF_ESICRate.GratuityDisbursementFormulaId = dataSet.Tables[0].Rows[0]["GratuityDisbursementFormulaId"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["GratuityDisbursementFormulaId"]) : (Int16)0;
                    objPF_ESICRate.CompanyId = dataSet.Tables[0].Rows[0]["CompanyId"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["CompanyId"]) : (Int16)0;
                }
            }
            finally
            {
                // The DataSet is disposed before the connection is closed, and the mapped object
                // is returned after both.
                dataSet.Dispose();
                CloseConnection();
            }
            return objPF_ESICRate;
        }

        /// <summary>
        /// Returns the rate in force on a date: the row with the latest EffectiveFrom that is not
        /// after the given text date. Like the id lookup, it returns the placeholder when nothing
        /// qualifies.
        /// </summary>
        public PF_ESICRate GePFESIRateDetailsByEffectiveFrom(string EffectiveFrom)
        {
            DataSet dataSet = new DataSet();
            PF_ESICRate objPF_ESICRate = new PF_ESICRate()
            {
                PF_ESICRateId = 0,
                EffectiveFrom = DateTime.Now
            };
            try
            {
                OpenConnection();

                // A null argument becomes empty text, and any # characters are stripped so that
                // the value stays inside the # date delimiters. TOP 1 with a descending order
                // picks the newest row on or before that date.
                String pQuery = " SELECT top 1 * FROM   PRoll_PF_ESICRates WHERE EffectiveFrom <= #" + (EffectiveFrom ?? "").Replace("#", "") + "# order by EffectiveFrom desc";
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");

                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    // Unlike the id lookup, the id here falls back to 0 when it is DBNull.
                    objPF_ESICRate.PF_ESICRateId = dataSet.Tables[0].Rows[0]["PF_ESICRateId"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["PF_ESICRateId"]) : 0;
                    objPF_ESICRate.PF_EmployeePercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_EmployeePercentage"]);
                    objPF_ESICRate.PF_EmployeeCutOff = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_EmployeeCutOff"]);
                    objPF_ESICRate.SpecialCutOff = Convert.ToSingle(dataSet.Tables[0].Rows[0]["SpecialCutOff"]);
                    objPF_ESICRate.PF_Employeer_PensionfundPercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_Employeer_PensionfundPercentage"]);
                    objPF_ESICRate.PF_Employeer_RemainingPercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PF_Employeer_RemainingPercentage"]);
                    objPF_ESICRate.AccNo2Percentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo2Percentage"]);
                    objPF_ESICRate.AccNo21Percentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo21Percentage"]);
                    // A stored AccNo22Percentage of exactly 0 is returned as 0.01; any other value
                    // passes through. The lookup by id does not do this, so the two methods can
                    // return different values for the same row.
                    objPF_ESICRate.AccNo22Percentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo22Percentage"]) == 0 ? 0.01F : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo22Percentage"]);
                    objPF_ESICRate.AccNo2MinCharges = dataSet.Tables[0].Rows[0]["AccNo2MinCharges"] == DBNull.Value ? 0 : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo2MinCharges"]);
                    objPF_ESICRate.AccNo21MinCharges = dataSet.Tables[0].Rows[0]["AccNo21MinCharges"] == DBNull.Value ? 0 : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo21MinCharges"]);
                    objPF_ESICRate.AccNo22MinCharges = dataSet.Tables[0].Rows[0]["AccNo22MinCharges"] == DBNull.Value ? 0 : Convert.ToSingle(dataSet.Tables[0].Rows[0]["AccNo22MinCharges"]);

                    objPF_ESICRate.ESIC_EmployeePercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["ESIC_EmployeePercentage"]);
                    objPF_ESICRate.ESIC_EmployeerPercentage = Convert.ToSingle(dataSet.Tables[0].Rows[0]["ESIC_EmployeerPercentage"]);
                    objPF_ESICRate.ESIC_CutOff = Convert.ToSingle(dataSet.Tables[0].Rows[0]["ESIC_CutOff"]);

                    objPF_ESICRate.IsRestrictEmployeerShare = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsRestrictEmployeerShare"]);
                    objPF_ESICRate.IsRestrictEmployeeShare = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsRestrictEmployeeShare"]);
                    objPF_ESICRate.IsApplySpecialCutOff = Convert.ToBoolean(dataSet.Tables[0].Rows[0]["IsApplySpecialCutOff"]);

                    objPF_ESICRate.EffectiveFrom = Convert.ToDateTime(dataSet.Tables[0].Rows[0]["EffectiveFrom"]);
                    objPF_ESICRate.GratuityPercentage = dataSet.Tables[0].Rows[0]["GratuityPercentage"] != DBNull.Value ? Convert.ToSingle(dataSet.Tables[0].Rows[0]["GratuityPercentage"]) : 0;
                    objPF_ESICRate.GratuityMinServiceCompleted = dataSet.Tables[0].Rows[0]["GratuityMinServiceCompleted"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["GratuityMinServiceCompleted"]) : (Int16)0;
                    objPF_ESICRate.GratuityDisbursementFormulaId = dataSet.Tables[0].Rows[0]["GratuityDisbursementFormulaId"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["GratuityDisbursementFormulaId"]) : (Int16)0;

                    // The company id is read back from the row but is not part of the WHERE
                    // clause.
                    objPF_ESICRate.CompanyId = dataSet.Tables[0].Rows[0]["CompanyId"] != DBNull.Value ? Convert.ToInt16(dataSet.Tables[0].Rows[0]["CompanyId"]) : (Int16)0;
                }
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return objPF_ESICRate;
        }

        /// <summary>
        /// Returns the Expression text of the formula with this id, through the base class's string
        /// scalar helper. The result for a missing id depends on that helper.
        /// </summary>
        public string GetGratuityFormula(int FormulaId)
        {
            
            String pExpressions = "";
            try
            {
                OpenConnection();

                // TOP 1 keeps the result to a single expression, even if more than one row shares
                // the id.
                String pQuery = " SELECT top 1 Expression from PRoll_Formula where FormulaId=" + FormulaId.ToString();
                pExpressions = SmartOfficePayroll_ExecuteScalarString(pQuery);
                
            }
            finally
            {                
                CloseConnection();
            }
            return pExpressions;
        }

        /// <summary>
        /// Same as GetGratuityFormula, but looks the formula up by name instead of by id.
        /// </summary>
        public string GetGratuityFormulaExp(string FormulaName)
        {

            String pExpressions = "";
            try
            {
                OpenConnection();

                // The name is passed through EscapeSql so that a quote inside it cannot end the
                // string literal. A null name becomes FormulaName=''.
                String pQuery = " SELECT top 1 Expression from PRoll_Formula where FormulaName='" + EscapeSql(FormulaName) + "'";
                pExpressions = SmartOfficePayroll_ExecuteScalarString(pQuery);
            }
            finally
            {
                CloseConnection();
            }
            return pExpressions;
        }

        /// <summary>
        /// Runs the same PRoll_Formula query as GetGratuityFormula but reads it through the generic
        /// scalar call.
        /// </summary>
        public string GetLeaveEncashmentFormula(int FormulaId)
        {
            String pExpressions = "";
            try
            {
                OpenConnection();

                String pQuery = " SELECT top 1 Expression from PRoll_Formula where FormulaId=" + FormulaId.ToString();
                // Convert.ToString turns a null or DBNull scalar into an empty string, so a
                // missing formula gives "" rather than null.
                pExpressions = Convert.ToString(SmartOfficePayroll_ExecuteScalar(pQuery));
            }
            finally
            {
                CloseConnection();
            }
            return pExpressions;
        }

        /// <summary>
        /// Returns every rate row as a list, across all companies and with no ordering. It uses a
        /// fixed column subset.
        /// </summary>
        public List<PF_ESICRate> GetPFESIRates()
        {
            DataSet dataSet = new DataSet();
            List<PF_ESICRate> listPF_ESICRates = new List<PF_ESICRate>();
            try
            {
                OpenConnection();

                // The gratuity, minimum-charge, formula and CompanyId columns are not selected, so
                // those properties are not filled from this query.
                String pQuery = "   SELECT PF_ESICRateId, EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff    FROM   PRoll_PF_ESICRates";
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");

                // The shared converter maps the selected columns of the first table to PF_ESICRate
                // objects.
                listPF_ESICRates = CommonFunction.ConvertDataTable<PF_ESICRate>(dataSet.Tables[0]);

            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return listPF_ESICRates;
        }

        /// <summary>
        /// Same query as GetPFESIRates, but it returns the raw first table instead of converting it
        /// to objects.
        /// </summary>
        public DataTable GetPFESIRatesDataTable()
        {
            DataSet dataSet = new DataSet();
            List<PF_ESICRate> listPF_ESICRates = new List<PF_ESICRate>();
            try
            {
                OpenConnection();

                String pQuery = "   SELECT PF_ESICRateId, EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff    FROM   PRoll_PF_ESICRates";
                SmartOfficePayroll_FillDataset(pQuery, "", dataSet, "");                

            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            // The table is taken from the DataSet after the finally block has disposed it, and it
            // is returned with the rows filled above.
            return dataSet.Tables[0];
        }
    }
}
