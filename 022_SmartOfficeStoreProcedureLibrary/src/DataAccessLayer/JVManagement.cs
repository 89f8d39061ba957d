/*
 * Reads and writes journal voucher (JV) records in the payroll database, and builds voucher
 * exports from them. The CRUD and lookup methods each open the inherited connection, run one SQL
 * text built by concatenation, and close it in a finally block. The export runs in three stages.
 * First GetExportVoucher or GetExportVoucherDepartmentWise gathers each month's earnings and
 * deductions per employee. NewVoucherAssign then re-points salary heads to chosen JVs, and the
 * amounts are summed per JV, or per department and JV. One of the three *_Click methods then
 * formats that summary table as comma-separated text.
 */
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Data access for journal vouchers, layered on DatabaseGlobal, which supplies the connection
    /// handling and the SmartOfficePayroll_* query helpers used throughout.
    /// </summary>
    public class JVManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context kept so the export methods can build the other management classes they
        /// call against the same tenant.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed on, with the tenant, to every helper management object this class
        /// builds.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;


        /// <summary>
        /// Passes the tenant to the base class so the inherited query helpers target that tenant's
        /// database, and stores both arguments for later helper construction.
        /// </summary>
        public JVManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable.Select
        /// literal; "O'Neil" becomes "O''Neil". A null value stays null.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one JV row. The connection is opened before the statement and closed in finally,
        /// so it is released even if the insert throws.
        /// </summary>
        public void AddJV(JV objJV)
        {
            string SQL;

            try
            {
                OpenConnection();

                // Text values go through EscapeQuote. The three flags are written using
                // bool.ToString, so they appear as True or False.
                SQL = "INSERT INTO Proll_journalvoucher (JVName,JVCode,IsNetEarning,IsShowInOtherExpense,IsJVCredit) " +
                    "SELECT '" + EscapeQuote(objJV.JVName) + "','" + EscapeQuote(objJV.JVCode) + "' , " + objJV.IsNetEarning.ToString() + "," + objJV.IsShowInOtherExpense.ToString() + "," + objJV.IsJVCredit.ToString() + "";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            finally
            {
                CloseConnection();
            }

        }

        /// <summary>
        /// Overwrites name, code and the three flags of the JV whose JVID matches; if no row has
        /// that id, nothing changes and no error is raised here.
        /// </summary>
        public void UpdateJV(JV objJV)
        {
            string SQL;

            try
            {
                OpenConnection();

                // Same text building as AddJV, except the flag values are placed inside quotes and
                // the row is chosen by the numeric JVID.
                SQL = "UPDATE Proll_journalvoucher SET JVName ='" + EscapeQuote(objJV.JVName) + "',JVCode='" + EscapeQuote(objJV.JVCode) + "' ,IsNetEarning ='" + objJV.IsNetEarning.ToString() + "',IsShowInOtherExpense='" + objJV.IsShowInOtherExpense.ToString() + "',IsJVCredit='" + objJV.IsJVCredit.ToString() + "' " +
                    " WHERE  JVID = " + objJV.JVID + "  ";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Returns JVName and JVID pairs for a drop-down, leaving out any JV flagged IsNetEarning.
        /// </summary>
        public DataTable GetJournalVoucherCombo()
        {
            DataTable objDataTable = new DataTable();
            try
            {
                OpenConnection();

                string SQL = "SELECT JVName , JVID from Proll_journalvoucher where IsNetEarning=0";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

            }
            finally
            {
                CloseConnection();
            }

            return objDataTable;
        }

        /// <summary>
        /// Builds one table that lists every salary head, additional earning, additional deduction
        /// and advance linked to a non-net-earning JV, with columns SalaryHeadId, SalaryHeadName,
        /// IsEarning, JVId and JVName. Any exception is caught and dropped, and the connection is
        /// still closed. The caller then gets whatever rows had been added before the failure.
        /// </summary>
        public DataTable GetExportJournalVoucher()
        {
            DataTable objDataTable = new DataTable();
            DataTable objDataTableEarning = new DataTable();
            DataTable objDataTableDeduction = new DataTable();
            DataTable objDataTableAdvance = new DataTable();
            try
            {
                OpenConnection();

                // This first query also sets the result table's columns; the later loops add rows
                // positionally, so they must follow this exact column order.
                string SQL = "SELECT PRoll_SalaryHeads.SalaryHeadId, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.IsEarning, Proll_journalvoucher.JVId, Proll_journalvoucher.JVName FROM Proll_journalvoucher INNER JOIN PRoll_SalaryHeads ON Proll_journalvoucher.JVID = PRoll_SalaryHeads.JVID where Proll_journalvoucher.IsNetEarning=0";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

                // The next three queries rename their id and name columns to SalaryHeadId and
                // SalaryHeadName so that they line up with the first query. They also fix
                // IsEarning at true for additional earnings and at false for deductions and
                // advances.
                SQL = "SELECT PRoll_AdditionalEarning.AdditionalEarningId as SalaryHeadId, PRoll_AdditionalEarning.AdditionalEarningName as SalaryHeadName, true as IsEarning, Proll_journalvoucher.JVId, Proll_journalvoucher.JVName FROM Proll_journalvoucher INNER JOIN PRoll_AdditionalEarning ON Proll_journalvoucher.JVID = PRoll_AdditionalEarning.JVID where Proll_journalvoucher.IsNetEarning=0";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTableEarning, "");

                SQL = "SELECT PRoll_AdditionalDeductions.AdditionalDeductionId as SalaryHeadId, PRoll_AdditionalDeductions.AdditionalDeductionName as SalaryHeadName, false as IsEarning, Proll_journalvoucher.JVId, Proll_journalvoucher.JVName FROM Proll_journalvoucher INNER JOIN PRoll_AdditionalDeductions ON Proll_journalvoucher.JVID = PRoll_AdditionalDeductions.JVID where Proll_journalvoucher.IsNetEarning=0";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTableDeduction, "");

                SQL = "SELECT PRoll_Advance.AdvanceId as SalaryHeadId, PRoll_Advance.AdvanceName as SalaryHeadName, false as IsEarning, Proll_journalvoucher.JVId, Proll_journalvoucher.JVName FROM Proll_journalvoucher INNER JOIN PRoll_Advance ON Proll_journalvoucher.JVID = PRoll_Advance.JVID where Proll_journalvoucher.IsNetEarning=0";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTableAdvance, "");


                // Copies rows into the first table. Ids are converted with Convert.ToInt16, so an
                // id above 32767 throws OverflowException, which the empty catch then swallows.
                foreach (DataRow objExp in objDataTableEarning.Rows)
                {
                    objDataTable.Rows.Add(Convert.ToInt16(objExp["SalaryHeadId"]), Convert.ToString(objExp["SalaryHeadName"]), true, Convert.ToInt16(objExp["JVId"]), Convert.ToString(objExp["JVName"]));
                }

                foreach (DataRow objExp in objDataTableDeduction.Rows)
                {
                    objDataTable.Rows.Add(Convert.ToInt16(objExp["SalaryHeadId"]), Convert.ToString(objExp["SalaryHeadName"]), false, Convert.ToInt16(objExp["JVId"]), Convert.ToString(objExp["JVName"]));
                }

                foreach (DataRow objExp in objDataTableAdvance.Rows)
                {
                    objDataTable.Rows.Add(Convert.ToInt16(objExp["SalaryHeadId"]), Convert.ToString(objExp["SalaryHeadName"]), false, Convert.ToInt16(objExp["JVId"]), Convert.ToString(objExp["JVName"]));
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                CloseConnection();
            }

            return objDataTable;
        }

        /// <summary>
        /// Loads one JV by id. When no row matches, the returned object keeps JVID 0, which callers
        /// can test as "not found".
        /// </summary>
        public JV GetJVDetails(int JVID)
        {
            DataTable objDataTable = new DataTable();
            // JVID is preset to 0 so that an empty result still gives a usable object instead of
            // null.
            JV objJV = new JV() { JVID = 0 };
            try
            {
                OpenConnection();

                string SQL = "SELECT * FROM   Proll_journalvoucher WHERE  (JVID = " + JVID.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

                // Only the first row is read; JVID is the lookup key, so at most one row is
                // expected.
                if (objDataTable.Rows.Count > 0)
                {
                    objJV.JVID = Convert.ToInt16(objDataTable.Rows[0]["JVID"]);
                    objJV.JVName = Convert.ToString(objDataTable.Rows[0]["JVName"]);
                    // A NULL JVCode becomes an empty string, and each NULL flag below becomes
                    // false, because of the short-circuit in the && test.
                    objJV.JVCode = objDataTable.Rows[0]["JVCode"] == DBNull.Value ? "" : Convert.ToString(objDataTable.Rows[0]["JVCode"]);
                    objJV.IsNetEarning = objDataTable.Rows[0]["IsNetEarning"] != DBNull.Value && Convert.ToBoolean(objDataTable.Rows[0]["IsNetEarning"]);
                    objJV.IsShowInOtherExpense = objDataTable.Rows[0]["IsShowInOtherExpense"] != DBNull.Value && Convert.ToBoolean(objDataTable.Rows[0]["IsShowInOtherExpense"]);
                    objJV.IsJVCredit = objDataTable.Rows[0]["IsJVCredit"] != DBNull.Value && Convert.ToBoolean(objDataTable.Rows[0]["IsJVCredit"]);
                }
            }
            finally
            {
                // The working table is disposed and the connection closed on every path, including
                // a failed conversion.
                objDataTable.Dispose();
                CloseConnection();
            }

            return objJV;
        }

        /// <summary>
        /// Returns the JVCode of the JV with this exact name via a scalar query. Unlike the other
        /// readers, it does not call OpenConnection or CloseConnection itself.
        /// </summary>
        public string GetJVCodeByNameDetails(string JVName)
        {
            string SQL = "SELECT JVCode FROM   Proll_journalvoucher WHERE  (JVName = '" + EscapeQuote(JVName) + "')  ";
            string JVCode = SmartOfficePayroll_ExecuteScalarString(SQL, "");
            return JVCode;
        }

        /// <summary>
        /// Left-joins salary heads onto every JV. A JV with no salary head appears once with a NULL
        /// SalaryHeadId, and a JV used by three heads appears three times.
        /// </summary>
        public DataTable GetJVDetails()
        {
            string SQL = "SELECT Proll_journalvoucher.*,SalaryHeadId  FROM   Proll_journalvoucher  left join proll_salaryheads on Proll_journalvoucher.JVID=proll_salaryheads.JVID ";
            return SmartOfficePayroll_ReturnDataTable(SQL, "");
        }

        /// <summary>
        /// Finds the JV that a salary head points to and returns JVID, name, code and IsNetEarning.
        /// When the head has no JV, JVID stays 0.
        /// </summary>
        public JV GetJVDetailsBySalaryHeadId(int SalaryHeadId)
        {
            DataTable objDataTable = new DataTable();
            JV objJV = new JV() { JVID = 0 };
            try
            {
                OpenConnection();

                // The inner join means a salary head whose JVID matches no voucher returns no row.
                string SQL = "SELECT Proll_journalvoucher.JVID, JVName,JVCode,IsNetEarning  FROM   Proll_journalvoucher inner join proll_salaryheads on Proll_journalvoucher.JVID=proll_salaryheads.JVID WHERE  (SalaryHeadId = " + SalaryHeadId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

                if (objDataTable.Rows.Count > 0)
                {
                    objJV.JVID = Convert.ToInt16(objDataTable.Rows[0]["JVID"]);
                    objJV.JVName = Convert.ToString(objDataTable.Rows[0]["JVName"]);
                    objJV.JVCode = objDataTable.Rows[0]["JVCode"] == DBNull.Value ? "" : Convert.ToString(objDataTable.Rows[0]["JVCode"]);
                    objJV.IsNetEarning = objDataTable.Rows[0]["IsNetEarning"] != DBNull.Value && Convert.ToBoolean(objDataTable.Rows[0]["IsNetEarning"]);
                }
            }
            finally
            {
                objDataTable.Dispose();
                CloseConnection();
            }

            return objJV;
        }

        /// <summary>
        /// Same lookup pattern for an additional earning, reading IsShowInOtherExpense instead of
        /// IsNetEarning.
        /// </summary>
        public JV GetJVDetailsByAdditionalEarningId(int AdditionalEarningId)
        {
            DataTable objDataTable = new DataTable();
            JV objJV = new JV() { JVID = 0 };
            try
            {
                OpenConnection();

                // The join goes through proll_AdditionalEarning.JVID, so only the JV linked to
                // this earning id is returned.
                string SQL = "SELECT Proll_journalvoucher.JVID, JVName,JVCode,IsShowInOtherExpense FROM   Proll_journalvoucher inner join proll_AdditionalEarning on Proll_journalvoucher.JVID=proll_AdditionalEarning.JVID WHERE  (AdditionalEarningId = " + AdditionalEarningId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

                if (objDataTable.Rows.Count > 0)
                {
                    objJV.JVID = Convert.ToInt16(objDataTable.Rows[0]["JVID"]);
                    objJV.JVName = Convert.ToString(objDataTable.Rows[0]["JVName"]);
                    objJV.JVCode = objDataTable.Rows[0]["JVCode"] == DBNull.Value ? "" : Convert.ToString(objDataTable.Rows[0]["JVCode"]);
                    objJV.IsShowInOtherExpense = objDataTable.Rows[0]["IsShowInOtherExpense"] != DBNull.Value && Convert.ToBoolean(objDataTable.Rows[0]["IsShowInOtherExpense"]);
                }
            }
            finally
            {
                objDataTable.Dispose();
                CloseConnection();
            }

            return objJV;
        }

        /// <summary>
        /// Same lookup pattern for an additional deduction; only id, name and code are filled, so
        /// the flags keep their defaults.
        /// </summary>
        public JV GetJVDetailsByAdditionalDeductionId(int AdditionalDeductionId)
        {
            DataTable objDataTable = new DataTable();
            JV objJV = new JV() { JVID = 0 };
            try
            {
                OpenConnection();

                string SQL = "SELECT Proll_journalvoucher.JVID, JVName,JVCode FROM   Proll_journalvoucher inner join proll_AdditionalDeductions on Proll_journalvoucher.JVID=proll_AdditionalDeductions.JVID WHERE  (AdditionalDeductionId = " + AdditionalDeductionId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

                if (objDataTable.Rows.Count > 0)
                {
                    objJV.JVID = Convert.ToInt16(objDataTable.Rows[0]["JVID"]);
                    objJV.JVName = Convert.ToString(objDataTable.Rows[0]["JVName"]);
                    objJV.JVCode = objDataTable.Rows[0]["JVCode"] == DBNull.Value ? "" : Convert.ToString(objDataTable.Rows[0]["JVCode"]);
                }
            }
            finally
            {
                objDataTable.Dispose();
                CloseConnection();
            }

            return objJV;
        }

        /// <summary>
        /// Same lookup pattern for an advance; only id, name and code are filled.
        /// </summary>
        public JV GetJVDetailsByAdvanceId(int AdvanceId)
        {
            DataTable objDataTable = new DataTable();
            JV objJV = new JV() { JVID = 0 };
            try
            {
                OpenConnection();

                string SQL = "SELECT Proll_journalvoucher.JVID, JVName,JVCode FROM   Proll_journalvoucher inner join proll_Advance on Proll_journalvoucher.JVID=proll_Advance.JVID WHERE  (AdvanceId = " + AdvanceId.ToString() + ")  ";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");

                if (objDataTable.Rows.Count > 0)
                {
                    objJV.JVID = Convert.ToInt16(objDataTable.Rows[0]["JVID"]);
                    objJV.JVName = Convert.ToString(objDataTable.Rows[0]["JVName"]);
                    objJV.JVCode = objDataTable.Rows[0]["JVCode"] == DBNull.Value ? "" : Convert.ToString(objDataTable.Rows[0]["JVCode"]);
                }
            }
            finally
            {
                objDataTable.Dispose();
                CloseConnection();
            }

            return objJV;
        }

        /// <summary>
        /// Reads every JV row and maps the table to a List&lt;JV&gt; through
        /// CommonFunction.ConvertDataTable. An empty table gives whatever that helper returns for
        /// no rows.
        /// </summary>
        public List<JV> GetJV()
        {
            DataTable objDataTable = new DataTable();
            List<JV> ListJV = new List<JV>();
            try
            {
                OpenConnection();

                string SQL = "SELECT * FROM  Proll_journalvoucher";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");
                ListJV = CommonFunction.ConvertDataTable<JV>(objDataTable);
            }
            finally
            {
                CloseConnection();
            }

            return ListJV;
        }

        /// <summary>
        /// Same query as GetJV, but returns the raw DataTable unchanged.
        /// </summary>
        public DataTable GetJVDataTable()
        {
            DataTable objDataTable = new DataTable();
            try
            {
                OpenConnection();

                string SQL = "SELECT * FROM  Proll_journalvoucher";
                SmartOfficePayroll_FillDataTable(SQL, "", objDataTable, "");
            }
            finally
            {
                CloseConnection();
            }

            return objDataTable;
        }

        /// <summary>
        /// Deletes a JV only after checking that no advance, additional deduction, additional
        /// earning or salary head still uses it. The first check that finds a reference throws an
        /// Exception naming that table, so the delete statement is never reached. The finally block
        /// still closes the connection.
        /// </summary>
        public void DeleteJV(int JVID)
        {
            try
            {
                OpenConnection();

                string SQL = string.Empty;

                // Each check selects the constant 1 for matching rows and treats a positive scalar
                // as "in use". The order of the four checks decides which message the caller sees
                // when several tables refer to the JV.
                SQL = "select 1 from PRoll_Advance where JVID=" + JVID.ToString();
                int intAdvanceCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (intAdvanceCount > 0)
                {
                    throw new Exception("Journal Voucher cannot be deleted; it is used in Advance ");
                }

                SQL = "select 1 from PRoll_AdditionalDeductions where JVID=" + JVID.ToString();
                int intAdditionalDeductionCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (intAdditionalDeductionCount > 0)
                {
                    throw new Exception("Journal Voucher cannot be deleted; it is used in AdditionalDeductions ");
                }

                SQL = "select 1 from PRoll_AdditionalEarning where JVID=" + JVID.ToString();
                int intAdditionalEarningCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (intAdditionalEarningCount > 0)
                {
                    throw new Exception("Journal Voucher cannot be deleted; it is used in AdditionalEarning ");
                }

                SQL = "select 1 from PRoll_SalaryHeads where JVID=" + JVID.ToString();
                int intSalaryHeadCount = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
                if (intSalaryHeadCount > 0)
                {
                    throw new Exception("Journal Voucher cannot be deleted; it is used in SalaryHeads ");
                }

                // Runs only after all four checks pass.
                string DeleteSQL = "DELETE FROM  Proll_journalvoucher WHERE JVID = " + JVID.ToString();
                SmartOfficePayroll_ExecuteNonQuery(DeleteSQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds one summary row per JV name over a range of months, with company name, print
        /// date, range, JV name and code, the other-expense flag, and the summed earning and
        /// deduction amounts. DepartmentName is left empty here. FromMonth and ToMonth must parse
        /// with Convert.ToDateTime, or a FormatException is thrown before any work starts.
        /// </summary>
        public DataTable GetExportVoucher(string FromMonth, string ToMonth, string JVNames, string SalaryHeadNames, string EmployeesIds)
        {
            DataTable objDataTableVoucher = new DataTable();
            // Shape of the returned voucher table. The two amount columns are typed as string, so
            // the decimal sums are stored as text.
            objDataTableVoucher.Columns.Add("CompanyName", typeof(string));
            objDataTableVoucher.Columns.Add("DepartmentName", typeof(string));
            objDataTableVoucher.Columns.Add("Date", typeof(string));
            objDataTableVoucher.Columns.Add("FromMonth", typeof(string));
            objDataTableVoucher.Columns.Add("ToMonth", typeof(string));
            objDataTableVoucher.Columns.Add("JVName", typeof(string));
            objDataTableVoucher.Columns.Add("JVCode", typeof(string));
            objDataTableVoucher.Columns.Add("IsShowInOtherExpense", typeof(bool));
            objDataTableVoucher.Columns.Add("EarningHeadAmount", typeof(string));
            objDataTableVoucher.Columns.Add("DeductionHeadAmount", typeof(string));
            string strJVName = "";
            string strJVCode = "";

            // Both bounds are parsed once; the loop below compares the parsed dates, not the input
            // strings.
            DateTime FromMonthDate = Convert.ToDateTime(FromMonth);
            DateTime ToMonthDate = Convert.ToDateTime(ToMonth);

            // The company name is read once and repeated on every output row.
            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            SmartOfficeStoreProcedureLibrary.Models.MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            string strCompanyName = objMasterCompany.MasterCompanyName;

            // Working table with one row per salary component per month. Its columns are untyped,
            // so amounts and flags are held as text and converted back when summed.
            DataTable objDataTableExcel = new DataTable();

            objDataTableExcel.Columns.Add("JVName");
            objDataTableExcel.Columns.Add("JVCode");
            objDataTableExcel.Columns.Add("DepartmentSName");
            objDataTableExcel.Columns.Add("IsShowInOtherExpense");
            objDataTableExcel.Columns.Add("SalaryHeadName");
            objDataTableExcel.Columns.Add("SalaryHeadId");
            objDataTableExcel.Columns.Add("IsEarning");
            objDataTableExcel.Columns.Add("SalaryHeadAmount");
            objDataTableExcel.Columns.Add("SalaryMonthYear");


            // Walks month by month from FromMonth to ToMonth inclusive. A ToMonth two months after
            // FromMonth gives three passes, and a ToMonth before FromMonth gives none, so the
            // result is empty.
            for (DateTime dt = FromMonthDate; dt <= ToMonthDate; dt = dt.AddMonths(1))
            {
                // Each month fetches actual salary earnings and deductions for the given
                // EmployeesIds, with that month's date passed as dt.
                EmployeeTheoriticalAndActualFixedSalaryHeadManagement objEmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                Tuple<List<SmartOfficeStoreProcedureLibrary.Models.Earning>,
                    List<SmartOfficeStoreProcedureLibrary.Models.Deduction>> result = objEmployeeTheoriticalAndActualFixedSalaryHeadManagement.
                    GetEmployeeActualSalaryRateDetailsByEmployeeId(0, 0, dt, true, EmployeesIds);

                List<SmartOfficeStoreProcedureLibrary.Models.Earning> ListEarning = result.Item1;
                List<SmartOfficeStoreProcedureLibrary.Models.Deduction> ListDeduction = result.Item2;

                foreach (SmartOfficeStoreProcedureLibrary.Models.Earning objEarning in ListEarning)
                {
                    // Earnings are marked IsEarning 1, and every row carries the month as
                    // yyyy-MM-dd.
                    objDataTableExcel.Rows.Add(objEarning.JVName, objEarning.JVCode, objEarning.DepartmentSName, objEarning.IsShowInOtherExpense,
                        objEarning.EarningName, objEarning.EarningId, 1, objEarning.EarningAmount, dt.ToString("yyyy-MM-dd"));
                }
                foreach (SmartOfficeStoreProcedureLibrary.Models.Deduction objDeduction in ListDeduction)
                {
                    // Deductions are marked IsEarning 0 and always get IsShowInOtherExpense false,
                    // whatever their JV says.
                    objDataTableExcel.Rows.Add(objDeduction.JVName, objDeduction.JVCode, objDeduction.DepartmentSName, false,
                        objDeduction.DeductionName, objDeduction.DeductionId, 0, objDeduction.DeductionAmount, dt.ToString("yyyy-MM-dd"));
                }
            }
            // Before summing, salary heads chosen by the caller are re-pointed to the JVs listed
            // in JVNames, so the totals group by the reassigned JV names.
            NewVoucherAssign(JVNames, SalaryHeadNames, objDataTableExcel);


            // Distinct JV names after reassignment; each one yields at most one voucher row.
            DataTable objDataTableDistinctJVName = objDataTableExcel.DefaultView.ToTable(true, "JVName");
            foreach (DataRow objJVRow in objDataTableDistinctJVName.Rows)
            {
                decimal EarningHeadAmount = 0, DeductionHeadAmount = 0;
                string strEmployeeJVName = objJVRow["JVName"] == DBNull.Value ? "" : objJVRow["JVName"].ToString();
                bool bolIsShowInOtherExpense = false;

                // Components with no JV name are skipped and never counted in any total.
                if (string.IsNullOrWhiteSpace(strEmployeeJVName))
                    continue;

                // Gathers every working row for this JV across all months and employees.
                DataRow[] ObjDataTableRowsAmount = objDataTableExcel.Select("JVName = '" + EscapeQuote(objJVRow["JVName"].ToString()) + "'");
                foreach (DataRow objrow in ObjDataTableRowsAmount)
                {
                    strJVName = Convert.ToString(objrow["JVName"]);
                    strJVCode = Convert.ToString(objrow["JVCode"]);
                    bolIsShowInOtherExpense = objrow["IsShowInOtherExpense"] == DBNull.Value ? false : Convert.ToBoolean(objrow["IsShowInOtherExpense"]);
                    // Earning rows add to the earning total and all other rows to the deduction
                    // total. For example, earnings of 1000 and 500 and a deduction of 200 give
                    // 1500 and 200.
                    if (Convert.ToInt16(objrow["IsEarning"]) == 1)
                    {
                        EarningHeadAmount += Convert.ToDecimal(objrow["SalaryHeadAmount"]);
                    }
                    else
                    {
                        DeductionHeadAmount += Convert.ToDecimal(objrow["SalaryHeadAmount"]);
                    }
                }

                // JV name, code and the other-expense flag come from the last matching row, so
                // rows for one name that differ in code or flag show only the last value.
                objDataTableVoucher.Rows.Add(strCompanyName, "", DateTime.Now.ToString("dd-MMM-yyyy"), FromMonth, ToMonth, strJVName, strJVCode, bolIsShowInOtherExpense, EarningHeadAmount, DeductionHeadAmount);
            }



            return objDataTableVoucher;
        }
        /// <summary>
        /// Same as GetExportVoucher, but splits the totals by department short name, producing one
        /// row per department and JV pair that has any amounts.
        /// </summary>
        public DataTable GetExportVoucherDepartmentWise(string FromMonth, string ToMonth, string JVNames, string SalaryHeadNames, string EmployeesIds)
        {
            DataTable objDataTableVoucher = new DataTable();
            objDataTableVoucher.Columns.Add("CompanyName", typeof(string));
            objDataTableVoucher.Columns.Add("DepartmentName", typeof(string));
            objDataTableVoucher.Columns.Add("Date", typeof(string));
            objDataTableVoucher.Columns.Add("FromMonth", typeof(string));
            objDataTableVoucher.Columns.Add("ToMonth", typeof(string));
            objDataTableVoucher.Columns.Add("JVName", typeof(string));
            objDataTableVoucher.Columns.Add("JVCode", typeof(string));
            objDataTableVoucher.Columns.Add("IsShowInOtherExpense", typeof(bool));
            objDataTableVoucher.Columns.Add("EarningHeadAmount", typeof(string));
            objDataTableVoucher.Columns.Add("DeductionHeadAmount", typeof(string));


            string strJVName = "";
            string strJVCode = "";

            DateTime FromMonthDate = Convert.ToDateTime(FromMonth);
            DateTime ToMonthDate = Convert.ToDateTime(ToMonth);

            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            SmartOfficeStoreProcedureLibrary.Models.MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            string strCompanyName = objMasterCompany.MasterCompanyName;

            DataTable objDataTableExcel = new DataTable();


            objDataTableExcel.Columns.Add("JVName");
            objDataTableExcel.Columns.Add("JVCode");
            objDataTableExcel.Columns.Add("DepartmentSName");
            objDataTableExcel.Columns.Add("IsShowInOtherExpense");
            objDataTableExcel.Columns.Add("SalaryHeadName");
            objDataTableExcel.Columns.Add("SalaryHeadId");
            objDataTableExcel.Columns.Add("IsEarning");
            // Here the amount column is typed decimal, so amounts are converted when rows are
            // added rather than when they are summed.
            objDataTableExcel.Columns.Add("SalaryHeadAmount", typeof(decimal));
            objDataTableExcel.Columns.Add("SalaryMonthYear");


            for (DateTime dt = FromMonthDate; dt <= ToMonthDate; dt = dt.AddMonths(1))
            {
                EmployeeTheoriticalAndActualFixedSalaryHeadManagement objEmployeeTheoriticalAndActualFixedSalaryHeadManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
                Tuple<List<SmartOfficeStoreProcedureLibrary.Models.Earning>,
                    List<SmartOfficeStoreProcedureLibrary.Models.Deduction>> result = objEmployeeTheoriticalAndActualFixedSalaryHeadManagement.
                    GetEmployeeActualSalaryRateDetailsByEmployeeId(0, 0, dt, true, EmployeesIds);

                List<SmartOfficeStoreProcedureLibrary.Models.Earning> ListEarning = result.Item1;
                List<SmartOfficeStoreProcedureLibrary.Models.Deduction> ListDeduction = result.Item2;

                foreach (SmartOfficeStoreProcedureLibrary.Models.Earning objEarning in ListEarning)
                {
                    objDataTableExcel.Rows.Add(objEarning.JVName, objEarning.JVCode, objEarning.DepartmentSName, objEarning.IsShowInOtherExpense,
                        objEarning.EarningName, objEarning.EarningId, 1, objEarning.EarningAmount, dt.ToString("yyyy-MM-dd"));
                }
                foreach (SmartOfficeStoreProcedureLibrary.Models.Deduction objDeduction in ListDeduction)
                {
                    objDataTableExcel.Rows.Add(objDeduction.JVName, objDeduction.JVCode, objDeduction.DepartmentSName, false,
                        objDeduction.DeductionName, objDeduction.DeductionId, 0, objDeduction.DeductionAmount, dt.ToString("yyyy-MM-dd"));
                }
            }

            // Reassignment happens before the distinct lists are taken, so the department and JV
            // combinations reflect the reassigned names.
            NewVoucherAssign(JVNames, SalaryHeadNames, objDataTableExcel);

            // Two independent distinct lists whose cross product is tried below. With 3
            // departments and 4 JVs, up to 12 rows can be produced.
            DataTable objDataTableDistinctJVName = objDataTableExcel.DefaultView.ToTable(true, "JVName");
            DataTable objDataTableDistinctDepartmentId = objDataTableExcel.DefaultView.ToTable(true, "DepartmentSName");

            // Department is the outer loop, so output rows are grouped by department and, within
            // each, ordered by the distinct JV list.
            foreach (DataRow drDepartmentId in objDataTableDistinctDepartmentId.Rows)
            {
                string strDepartment = drDepartmentId["DepartmentSName"].ToString();

                foreach (DataRow objJVRow in objDataTableDistinctJVName.Rows)
                {
                    decimal EarningHeadAmount = 0, DeductionHeadAmount = 0;
                    string strEmployeeJVName = objJVRow["JVName"] == DBNull.Value ? "" : objJVRow["JVName"].ToString();
                    bool bolIsShowInOtherExpense = false;
                    if (string.IsNullOrWhiteSpace(strEmployeeJVName))
                        continue;

                    // Filters on both JV name and department, each escaped with EscapeQuote for
                    // the Select expression.
                    DataRow[] ObjDataTableRowsAmount = objDataTableExcel.Select("JVName = '" + EscapeQuote(objJVRow["JVName"].ToString()) + "' and DepartmentSName='" + EscapeQuote(strDepartment) + "'");
                    // Pairs with no matching rows are skipped, so departments with no amounts for
                    // a JV add no zero rows.
                    if (ObjDataTableRowsAmount == null || ObjDataTableRowsAmount.Length == 0)
                        continue;

                    foreach (DataRow objrow in ObjDataTableRowsAmount)
                    {
                        strJVName = Convert.ToString(objrow["JVName"]);
                        strJVCode = Convert.ToString(objrow["JVCode"]);
                        bolIsShowInOtherExpense = objrow["IsShowInOtherExpense"] == DBNull.Value ? false : Convert.ToBoolean(objrow["IsShowInOtherExpense"]);
                        if (Convert.ToInt16(objrow["IsEarning"]) == 1)
                        {
                            EarningHeadAmount += Convert.ToDecimal(objrow["SalaryHeadAmount"]);
                        }
                        else
                        {
                            DeductionHeadAmount += Convert.ToDecimal(objrow["SalaryHeadAmount"]);
                        }
                    }

                    // Same row layout as GetExportVoucher, with the department short name filled
                    // in.
                    objDataTableVoucher.Rows.Add(strCompanyName, strDepartment, DateTime.Now.ToString("dd-MMM-yyyy"), FromMonth, ToMonth, strJVName, strJVCode, bolIsShowInOtherExpense, EarningHeadAmount, DeductionHeadAmount);
                }
            }



            return objDataTableVoucher;
        }
        /// <summary>
        /// Re-points salary components to JVs chosen by the caller. JVNames and SalaryHeadNames are
        /// parallel comma lists: the i-th JV name applies to every row whose SalaryHeadName equals
        /// the i-th salary head name. For example, "Bonus JV,,PF JV" with "Bonus,Basic,PF" moves
        /// Bonus and PF rows and leaves Basic unchanged. Both arguments must be non-null.
        /// </summary>
        private void NewVoucherAssign(string JVNames, string SalaryHeadNames, DataTable ObjDataTable)
        {
            int i = 0;
            // JVNames sets the number of passes. If SalaryHeadNames has fewer entries, indexing it
            // throws IndexOutOfRangeException.
            foreach (string strJVName in JVNames.Split(','))
            {
                // SalaryHeadNames is split again on every pass; only the i-th entry is used.
                string strSalaryHeadName = SalaryHeadNames.Split(',')[i];
                if (!string.IsNullOrWhiteSpace(strJVName))
                {
                    // Looks up the code for the chosen JV name, so the moved rows carry a matching
                    // JVCode. The code is empty or null when no JV has that name.
                    JVManagement objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                    string JVCode = objJVManagement.GetJVCodeByNameDetails(strJVName);
                    // Matches salary head names exactly; both earning and deduction rows with that
                    // name are updated.
                    DataRow[] objRows = ObjDataTable.Select("SalaryHeadName = '" + EscapeQuote(strSalaryHeadName) + "'");

                    foreach (DataRow objRow in objRows)
                    {
                        objRow["JVName"] = Convert.ToString(strJVName);
                        objRow["JVCode"] = Convert.ToString(JVCode);
                    }
                }
                i++;
            }
        }
        /// <summary>
        /// Formats a voucher summary table as comma-separated text. It can start with a header of
        /// company and department names, followed by date, month-range and column-header lines, one
        /// line per summary row, and closing net-payable and total lines. The incoming CompanyName,
        /// JvName and DepartmentIds values are used only as described below, and objDataTable must
        /// have JVName, JVCode, EarningHeadAmount and DeductionHeadAmount columns.
        /// </summary>
        public StringBuilder GetExportVoucher_Click(DataTable objDataTable, string CompanyName, string JvName, string FromMonth, string ToMonth, string DepartmentIds, string CompanyIds)
        {
            // The CompanyName argument is discarded; the name line is rebuilt from CompanyIds
            // instead.
            CompanyName = "";
            StringBuilder strLineToPrint = new StringBuilder();

            // Each company id is looked up and its short name is appended with a trailing dash, so
            // ids "1,2" give a line such as "Company Name- A-B-".
            if (!string.IsNullOrWhiteSpace(CompanyIds))
            {
                foreach (string CompanyId in CompanyIds.Split(','))
                {
                    eTimeMate_Library.Data_Access_Layler.CompanyDAL objCompanyDAL = new eTimeMate_Library.Data_Access_Layler.CompanyDAL(_tenantDbContext, objSessionSystemUser);
                    CompanyName = CompanyName + objCompanyDAL.getCompanySNameByCompanyId(CompanyId) + "-";
                }
                strLineToPrint.AppendLine("Company Name- " + CompanyName);
                strLineToPrint.AppendLine("");
            }

            // Fixed header lines; today's date uses dd-MMM-yyyy formatting and the month strings
            // are written as given.
            string strFirstLine = "Date," + DateTime.Now.ToString("dd-MMM-yyyy") + "  ";
            string strSecondLine = "FromMonth," + FromMonth + ",ToMonth," + ToMonth;
            string strThirdLine = "JVName,JVCode,Debit,Credit";
            string strDepartment = "";
            string strDepartmentIds = "";

            // Department names are looked up one by one and joined with trailing dashes, in the
            // same way as the company line.
            if (!string.IsNullOrWhiteSpace(DepartmentIds))
            {
                foreach (string DepartmentId in DepartmentIds.Split(','))
                {
                    // Skips an id whose text already appears in the accumulated comma list, so
                    // repeats are listed once.
                    if (strDepartmentIds.Contains(DepartmentId))
                        continue;

                    strDepartmentIds = strDepartmentIds + DepartmentId + ",";

                    eTimeMate_Library.Data_Access_Layler.DepartmentManagement objDepartmentManagement = new eTimeMate_Library.Data_Access_Layler.DepartmentManagement(_tenantDbContext, objSessionSystemUser);
                    eTimeMate_Library.ClassObj.Department objDepartment = objDepartmentManagement.GetDepartmentDetails(Convert.ToInt16(DepartmentId));
                    strDepartment = strDepartment + objDepartment.DepartmentFName + "-";
                }
                strLineToPrint.AppendLine("Department Name- " + strDepartment);
                strLineToPrint.AppendLine("");
            }

            strLineToPrint.AppendLine(strFirstLine);
            strLineToPrint.AppendLine("");
            strLineToPrint.AppendLine(strSecondLine);
            strLineToPrint.AppendLine("");
            strLineToPrint.AppendLine(strThirdLine);
            string strExportLines;


            string strTotalCredit;
            string strTotalDebit;


            strExportLines = "";
            decimal TotalCredit = 0;
            decimal TotalDebit = 0;
            decimal NetPayable = 0;
            // One line per summary row, in table order. Each amount is parsed back to decimal for
            // the running totals, so an amount that is not numeric text throws.
            foreach (DataRow objRow in objDataTable.Rows)
            {
                // The earning amount fills the Debit column and the deduction amount the Credit
                // column of the header line.
                strExportLines = objRow["JVName"].ToString() + "," + objRow["JVCode"].ToString() + "," + objRow["EarningHeadAmount"] + "," + objRow["DeductionHeadAmount"];
                TotalCredit += Convert.ToDecimal(objRow["EarningHeadAmount"].ToString());
                TotalDebit += Convert.ToDecimal(objRow["DeductionHeadAmount"].ToString());
                strLineToPrint.AppendLine(strExportLines);
            }

            // Net payable is earnings minus deductions: with earnings 1500 and deductions 200 it
            // is 1300.
            NetPayable = TotalCredit - TotalDebit;
            // The extra commas place the net amount in the fourth column, under Credit, giving
            // "Net Payable,,,1300".
            strExportLines = "Net Payable," + ",," + NetPayable.ToString();
            strLineToPrint.AppendLine(strExportLines);

            // The line labelled Total Credit carries the summed deduction amounts and the line
            // labelled Total Debit carries the summed earning amounts, in line with the column
            // placement above.
            strTotalCredit = "Total Credit," + TotalDebit.ToString();
            strTotalDebit = "Total Debit," + TotalCredit.ToString();

            strLineToPrint.AppendLine(strTotalCredit);
            strLineToPrint.AppendLine(strTotalDebit);

            return strLineToPrint;
        }
        /// <summary>
        /// Formats the summary table with a wide fixed header. Rows not flagged
        /// IsShowInOtherExpense are listed first, with amounts prefixed "INR", followed by a net
        /// payable line. Rows flagged as other expense come last under their own heading and are
        /// left out of the net figure.
        /// </summary>
        public StringBuilder GetExportVoucherASAP_Click(DataTable objDataTable)
        {
            StringBuilder ExportStringbuilder = new StringBuilder();
            string strLineToPrint = string.Empty;

            strLineToPrint = "JVCode,JVName,Debit ,Credit,Tax Code,Federal Tax ID,Tax Amount,Gross Value,Primary Form Item,Branch,Material Type,GST/CENVAT Component,Loc.,Payment Block,Block Reason,Payment Order Run,Receipt Number";
            ExportStringbuilder.AppendLine(strLineToPrint);

            string strExportedLines = "";
            decimal strTotalCredit;
            strTotalCredit = 0;
            decimal strTotalDebit;
            strTotalDebit = 0;
            decimal strNetPayable;
            strNetPayable = 0;
            string strNetPayableHEadName = "";
            string strNetPayableHeadCode = "";
            // The net payable line is labelled with the first JV flagged IsNetEarning; if there is
            // none, its code and name stay empty.
            string strQuerry = "Select Top 1 JVCode , JVName from Proll_journalvoucher where IsNetEarning=1";
            DataTable objDataTableNetPayable = new DataTable();
            SmartOfficePayroll_FillDataTable(strQuerry, "", objDataTableNetPayable, "");
            if (objDataTableNetPayable.Rows.Count > 0)
            {
                strNetPayableHEadName = Convert.ToString(objDataTableNetPayable.Rows[0]["JVName"]);
                strNetPayableHeadCode = Convert.ToString(objDataTableNetPayable.Rows[0]["JVCode"]);
            }

            foreach (DataRow dr in objDataTable.Rows)
            {
                // The flag column must hold a value Convert.ToBoolean accepts; the voucher tables
                // built above always store a bool there.
                bool IsShowInOtherExpense = Convert.ToBoolean(dr["IsShowInOtherExpense"]);
                if (IsShowInOtherExpense)
                { //Other Expense
                    continue;
                }
                // The earning amount goes in the Debit position and the deduction amount in the
                // Credit position, each prefixed with INR.
                strExportedLines = dr["JVCode"].ToString() + "," + dr["JVName"].ToString() + ",INR" + dr["EarningHeadAmount"].ToString() + ",INR" + dr["DeductionHeadAmount"].ToString();
                strTotalCredit = strTotalCredit + Convert.ToDecimal(dr["EarningHeadAmount"].ToString());
                strTotalDebit = strTotalDebit + Convert.ToDecimal(dr["DeductionHeadAmount"].ToString());
                // Recomputed on each row, so after the loop it holds the total earnings minus the
                // total deductions of the rows that were not skipped.
                strNetPayable = strTotalCredit - strTotalDebit;
                ExportStringbuilder.AppendLine(strExportedLines);
            }
            ExportStringbuilder.AppendLine("");
            // The two empty fields place the net amount in the Credit position, beneath the Debit
            // and Credit columns of the header.
            ExportStringbuilder.AppendLine(strNetPayableHeadCode + "," + strNetPayableHEadName + ",," + "INR" + strNetPayable.ToString());

            //Other Expense
            DataRow[] dtrOtherExpense = objDataTable.Select("IsShowInOtherExpense=true");
            // The heading and the other-expense lines are written only when at least one row is
            // flagged.
            if (dtrOtherExpense.Length > 0)
            {
                ExportStringbuilder.AppendLine("");
                ExportStringbuilder.AppendLine(",Other Expenses on Employee");
                foreach (DataRow dr in dtrOtherExpense)
                {
                    // Other-expense rows are listed using their earning amount only; their
                    // deduction amount is not shown.
                    strExportedLines = dr["JVCode"].ToString() + "," + dr["JVName"].ToString() + "," + dr["EarningHeadAmount"].ToString() + ",INR" + dr["EarningHeadAmount"].ToString();
                    ExportStringbuilder.AppendLine(strExportedLines);
                }
            }

            return ExportStringbuilder;
        }
        /// <summary>
        /// Formats the summary table grouped by department, with a group label and a cost-centre
        /// column on each line. Other-expense rows are skipped entirely. The text ends with a
        /// totals line and a Salary Payable line. The net payable JV is looked up here, but its
        /// code and name are not written to the output.
        /// </summary>
        public StringBuilder GetExportVoucherRamcoERP_Click(DataTable objDataTable)
        {
            StringBuilder ExportStringbuilder = new StringBuilder();
            string strLineToPrint = string.Empty;

            string strExportedLines = "";
            decimal strTotalCredit;
            strTotalCredit = 0;
            decimal strTotalDebit;
            strTotalDebit = 0;
            decimal strNetPayable;
            strNetPayable = 0;
            string strNetPayableHEadName = "";
            string strNetPayableHeadCode = "";
            string strQuerry = "Select Top 1 JVCode , JVName from Proll_journalvoucher where IsNetEarning=1";
            DataTable objDataTableNetPayable = new DataTable();
            SmartOfficePayroll_FillDataTable(strQuerry, "", objDataTableNetPayable, "");
            if (objDataTableNetPayable.Rows.Count > 0)
            {
                strNetPayableHEadName = Convert.ToString(objDataTableNetPayable.Rows[0]["JVName"]);
                strNetPayableHeadCode = Convert.ToString(objDataTableNetPayable.Rows[0]["JVCode"]);
            }

            // Header with a group column and a cost-centre column, which are not present in the
            // other export formats.
            strLineToPrint = "JVCode,Group Earning,JVName,Cost centre,Debit,Credit,Tax Code,Federal Tax ID,Tax Amount,Gross Value,Primary Form Item,Branch,Material Type,GST/CENVAT Component" + "\t" + "Loc.,Payment Block,Block Reason,Payment Order Run,Receipt Number";
            ExportStringbuilder.AppendLine(strLineToPrint);

            // Distinct department names set the grouping, so the rows for each department are
            // written together.
            DataTable objDataTableDepartment = objDataTable.DefaultView.ToTable(true, "DepartmentName");
            foreach (DataRow dr in objDataTableDepartment.Rows)
            {
                string DepartmentName = dr["DepartmentName"].ToString();
                DataRow[] objRows = objDataTable.Select("DepartmentName='" + EscapeQuote(DepartmentName) + "'");

                foreach (DataRow objRow in objRows)
                {
                    bool IsShowInOtherExpense = Convert.ToBoolean(objRow["IsShowInOtherExpense"]);
                    if (IsShowInOtherExpense)
                    {
                        continue;
                    }
                    // The group label depends on the JV name text: a name containing "PF" gets PF
                    // Payable, one containing "ESI" gets ESI Payable, and any other gets Salary.
                    // PF is tested first, so a name containing both gets PF Payable.
                    if (objRow["JVName"].ToString().Contains("PF"))
                        strExportedLines = objRow["JVCode"].ToString() + ",PF Payable," + objRow["JVName"].ToString() + "," + DepartmentName + "," + objRow["EarningHeadAmount"].ToString() + "," + objRow["DeductionHeadAmount"].ToString();
                    else if (objRow["JVName"].ToString().Contains("ESI"))
                        strExportedLines = objRow["JVCode"].ToString() + ",ESI Payable," + objRow["JVName"].ToString() + "," + DepartmentName + "," + objRow["EarningHeadAmount"].ToString() + "," + objRow["DeductionHeadAmount"].ToString();
                    else
                        strExportedLines = objRow["JVCode"].ToString() + ",Salary," + objRow["JVName"].ToString() + "," + DepartmentName + "," + objRow["EarningHeadAmount"].ToString() + "," + objRow["DeductionHeadAmount"].ToString();
                    strTotalCredit = strTotalCredit + Convert.ToDecimal(objRow["EarningHeadAmount"].ToString());
                    strTotalDebit = strTotalDebit + Convert.ToDecimal(objRow["DeductionHeadAmount"].ToString());
                    strNetPayable = strTotalCredit - strTotalDebit;
                    ExportStringbuilder.AppendLine(strExportedLines);
                }
            }
            // Totals line: earnings sum in the Debit position and deductions sum in the Credit
            // position, lined up under the amount columns.
            ExportStringbuilder.AppendLine(",,,," + strTotalCredit.ToString() + "," + strTotalDebit.ToString());
            // Net of the listed rows: earnings total minus deductions total, for example 1500 −
            // 200 = 1300.
            ExportStringbuilder.AppendLine(",Salary Payable,,,," + strNetPayable.ToString());

            return ExportStringbuilder;
        }
    }
}
