/*
 * Builds payroll reports and payslip storage on top of the inherited query helpers. It stores and
 * reads a Base64 payslip per employee and month, and assembles a four-column bank file table from
 * statutory deductions, advance recoveries and net pay. It also turns a customizable report's
 * layout rows into Excel header and footer descriptors, pivots salary revisions into one row per
 * employee, and lists paid-out salary rows for a dashboard. Every public method opens the
 * connection inside try and closes it in finally, so each call stands alone and none relies on an
 * earlier one. Employee id lists pass through SafeIdList before they are placed in SQL text, and
 * month strings are re-parsed with Convert.ToDateTime and rewritten as yyyy-MM-dd.
 */
using ClosedXML.Excel;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement:DatabaseGlobal
    {
        /// <summary>
        /// Kept so that each management object a method creates (master company, month, employee,
        /// department, company) is built against the same tenant as this instance.
        /// </summary>
        readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Passed, together with the tenant context, to each helper management object and to the
        /// audit log manager.
        /// </summary>
        readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once in the constructor from the same tenant and user as this instance.
        /// </summary>
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Passes the tenant to the base class, then keeps both arguments for the helper objects
        /// created later in each call. Nothing is queried here.
        /// </summary>
        public RepotManagement(TenantDbContext tenant,SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant,objSystemUser);
        }

        /// <summary>
        /// Reduces a comma-separated id list to the tokens that parse as a 64-bit integer, so only
        /// canonical numbers reach the SQL text the callers build. Each token is trimmed, parsed
        /// with long.TryParse and written back with long.ToString, so " 12, abc,007 " becomes
        /// "12,7". Duplicates and order are kept.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Null, empty or whitespace input returns an empty string without splitting. An input
            // whose tokens all fail to parse gives the same empty result.
            if (String.IsNullOrWhiteSpace(ids))
                return "";
            List<string> safeIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                long value;
                // Tokens that fail to parse are dropped without raising. This includes the empty
                // pieces from ",," and values beyond the long range.
                if (long.TryParse(id.Trim(), out value))
                    safeIds.Add(value.ToString());
            }
            return String.Join(",", safeIds);
        }

        /// <summary>
        /// DataTable.Compute returns DBNull when a Sum covers no rows or only nulls. This maps that
        /// case to 0, so the totals for a month with no rows still format as zero amounts.
        /// </summary>
        private static decimal SumOrZero(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        /// <summary>
        /// Replaces the stored payslip for one employee and month. The delete runs before the
        /// insert, so a repeat call removes the earlier row before writing the new one.
        /// </summary>
        public void SavePayslipBase64(string EmployeeId,string PayrollMonth, string PayslipBase64)
        {
            try
            {
                OpenConnection();
                // Normalized once and reused by both statements, so the delete and the insert use
                // the same id text.
                EmployeeId = SafeIdList(EmployeeId);
                // The month is parsed with Convert.ToDateTime in the current culture and written
                // as yyyy-MM-dd between # delimiters. An unparseable month throws after the
                // connection is opened, and finally still closes it.
                string sql = "Delete from Proll_EmployeePayslips where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sql,"");
               
                // Single quotes in the payload are doubled so they stay inside the string literal,
                // and a null payload is stored as an empty string. Here the month is written as a
                // quoted yyyy-MM-dd string rather than with # delimiters.
                sql = "Insert into Proll_EmployeePayslips(EmployeeId,PayrollMonth,Payslip) values('" + EmployeeId + "','" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "','" + (PayslipBase64 ?? "").Replace("'", "''") + "')";
                SmartOfficePayroll_ExecuteNonQuery(sql, "");
            }
            finally
            {
                // Runs both on success and on any exception from parsing or from either statement.
                CloseConnection();
            }
        }

        /// <summary>
        /// Reads the payload stored for one employee and month. It uses the same id normalization
        /// and date formatting as SavePayslipBase64, so a value saved there is looked up with
        /// identical text here.
        /// </summary>
        public string GetPayslipBase64(string EmployeeId, string PayrollMonth)
        {
            try
            {
                OpenConnection();
                string sql = "Select  Payslip from Proll_EmployeePayslips where EmployeeId=" + SafeIdList(EmployeeId) + " and PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_ExecuteNonQuery(sql, "");
                // The select is passed to the scalar helper, and its string result is returned
                // before finally closes the connection.
                return SmartOfficePayroll_ExecuteScalarString(sql,"");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Builds the bank file table for one payroll month and a set of employees; every amount is
        /// stored as formatted text. Rows are appended in a fixed sequence. First come the
        /// company-wide EDLI and EPS totals, then one row per advance recovery and one row per
        /// employee net pay. Next come the per-department gross and statutory rows. Last come the
        /// company-wide PT, PF admin, income tax, additional deduction, EPF and PF totals.
        /// </summary>
        public DataTable GetGALSARENBankJVFormat(string PayrollMonth,string EmployeeIds)
        {
            DataTable dtbl = new DataTable();


            dtbl.Columns.Add("BranchCode");
            dtbl.Columns.Add("ProductCode");
            dtbl.Columns.Add("Accountnumber");
            dtbl.Columns.Add("Amount");

            try
            {
                OpenConnection();
                // Normalized once to yyyy-MM-dd. The later Convert.ToDateTime calls re-parse this
                // ISO text, and the additional-deduction query uses it directly as a quoted
                // string.
                PayrollMonth = Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd");
                // Applied before the list is placed in the three IN clauses and in the
                // additional-deduction query.
                EmployeeIds = SafeIdList(EmployeeIds);

                MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
                // Supplies every account number used by the company-wide and department statutory
                // rows.
                MasterCompany objMC = objMasterCompanyManagement.GetMasterCompanyDetails();

                DataTable dtblEPFESIPT = new DataTable();
                // Loads one deduction row per employee for the month. The EPS, EPF, PF, EDLI, PT
                // and tax columns are aliased for the Compute calls below, and the employee's
                // DepartmentId and DepartmentTemarks are included.
                string sql = @"select PFEmployeerPensionFundAmount as EPS,EmprPFContri as EPF,PF_EmployeePFAmount as PF,AccNo21Amount as EDLIAmount,PTAmount,TotalTaxDeducted,BankAccountNumber,CompanyRemarks,DepartmentTemarks,Departments.DepartmentId,Departments.DepartmentPayAccountNumber,Departments.EPFAccountNumber,Departments.EPSAccountNumber,Departments.PFAminChargeAccountNumber,Employees.CompanyId from PRoll_ActualEmployeePF_ESI_PT_Deductions inner join employees on PRoll_ActualEmployeePF_ESI_PT_Deductions.employeeid=employees.employeeid inner join companies on employees.CompanyId=Companies.CompanyId  inner join Departments on employees.DepartmentId=Departments.DepartmentId where  SalaryMonthYear=#" + Convert.ToDateTime( PayrollMonth).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in ("+EmployeeIds+")";
                dtblEPFESIPT = SmartOfficePayroll_ReturnDataTable(sql,"");

                DataTable dtblNetEarning = new DataTable();
                // Loads one net-earnings row per employee for the month. Both department loops
                // take their department list from this table.
                sql = @"select employees.DepartmentId,DepartmentTemarks,DepartmentPayAccountNumber,NetEarning,GrossTotal,TotalDeduction,BankAccountNumber,CompanyRemarks,EstablishmentPayAccountNumber,EPFAccountNumber,EPSAccountNumber,PFAminChargeAccountNumber,Companies.CompanyId from PRoll_EmployeeNetEarnings inner join employees on PRoll_EmployeeNetEarnings.employeeid=employees.employeeid inner join companies on employees.CompanyId=Companies.CompanyId  inner join Departments on employees.DepartmentId=Departments.DepartmentId where  PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in ("+ EmployeeIds +")";
                dtblNetEarning = SmartOfficePayroll_ReturnDataTable(sql,"");


                DataView objView3 = new DataView(dtblNetEarning);
                DataTable dtbl3 = objView3.ToTable(true, "CompanyId");

                DataView objView2 = new DataView(dtblNetEarning);
                // Holds the distinct DepartmentId values from the net-earnings rows. A department
                // with deduction rows but no net-earnings rows gets no department-level EPF, EPS
                // or EDLI rows, because only this list drives the second department loop.
                DataTable dtbl2 = objView2.ToTable(true, "DepartmentId");


                DataTable dtblAdvance = new DataTable();

                // Loads the advance recoveries due in the month for the selected employees.
                // Joining on both the advance id and the employee id ties each payment detail to
                // that employee's own advance record and account number.
                sql = @"SELECT PRoll_EmployeeAdvancePaymentDetails.AmountToRecover, PRoll_EmployeeAdvance.AccountNumber, Employees.EmployeeId, Companies.CompanyRemarks, PRoll_Advance.AdvanceCode, PRoll_Advance.AdvanceName FROM     PRoll_EmployeeAdvancePaymentDetails INNER JOIN PRoll_EmployeeAdvance ON PRoll_EmployeeAdvancePaymentDetails.EmployeeAdvanceId = PRoll_EmployeeAdvance.EmployeeAdvanceId AND PRoll_EmployeeAdvancePaymentDetails.EmployeeId = PRoll_EmployeeAdvance.EmployeeId INNER JOIN  Employees ON PRoll_EmployeeAdvancePaymentDetails.EmployeeId = Employees.EmployeeId INNER JOIN  Companies ON Companies.CompanyId = Employees.CompanyId INNER JOIN PRoll_Advance ON PRoll_EmployeeAdvancePaymentDetails.AdvanceId = PRoll_Advance.AdvanceId AND PRoll_Advance.AdvanceId = PRoll_EmployeeAdvance.AdvanceId where " + " RecoverMontYear=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in (" + EmployeeIds + ")";
                dtblAdvance = SmartOfficePayroll_ReturnDataTable(sql,"");

                string Amount;

                //EDLI Amount
                decimal EDLIAmount = SumOrZero(dtblEPFESIPT.Compute("Sum(EDLIAmount)", ""));
                // The custom format pads the integer part to 19 digits, keeps two decimals and
                // appends the literal letter, so 1234.5 becomes 0000000000000001234.50C.
                // Company-wide and per-employee rows use the C suffix, and the department rows
                // below use D.
                Amount = EDLIAmount.ToString("0000000000000000000.00C");
                // Every company-wide row uses the same fixed branch code, with its account taken
                // from the master company record.
                dtbl.Rows.Add("000001", "DEPLINK", objMC.EDLIPanIndiaAccountNumber, Amount);

                //EPS Amount
                decimal EPSAmount = SumOrZero(dtblEPFESIPT.Compute("Sum(EPS)", ""));
                Amount = EPSAmount.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "EMPPEN", objMC.EPSPanIndiaAccountNumber, Amount);

                //loop for Advance Type
                foreach (DataRow drw in dtblAdvance.Rows)
                {
                    string BranchCode = drw["CompanyRemarks"].ToString();
                    string ProductCode = drw["AdvanceCode"] == DBNull.Value ? "" : drw["AdvanceCode"].ToString();
                    string AdvanceName = drw["AdvanceName"] == DBNull.Value ? "" : drw["AdvanceName"].ToString();
                    string AccNo = drw["AccountNumber"] == DBNull.Value ? "" : drw["AccountNumber"].ToString();
                    Amount = (drw["AmountToRecover"] == DBNull.Value ? 0 : Convert.ToDecimal(drw["AmountToRecover"])).ToString("0000000000000000000.00C");

                    dtbl.Rows.Add("000001", ProductCode, AccNo, Amount);
                }


                //Loop for Net Earning
                foreach (DataRow drw in dtblNetEarning.Rows)
                {

                    string BranchCode = drw["CompanyRemarks"].ToString();
                    string ProductCode = "SB";
                    string AccNo = drw["BankAccountNumber"]==DBNull.Value?"":drw["BankAccountNumber"].ToString();
                    Amount = (drw["NetEarning"] == DBNull.Value ? 0 : Convert.ToDecimal(drw["NetEarning"])).ToString("0000000000000000000.00C");

                    dtbl.Rows.Add(BranchCode, ProductCode, AccNo, Amount);
                }

                //Loop Department
                foreach (DataRow drw in dtbl2.Rows)
                {
                    string DepartmentId = drw["DepartmentId"].ToString();
                    DataRow[] drw1 = dtblNetEarning.Select("DepartmentId=" + DepartmentId);

                    // Select returns an empty array, not null, when nothing matches. The length
                    // check matters because CopyToDataTable throws on an empty sequence.
                    if (drw1 != null && drw1.Length > 0)
                    {
                        string BranchCode = drw1[0]["DepartmentTemarks"].ToString();
                        string ProductCode = "PL";
                        string AccNo = drw1[0]["DepartmentPayAccountNumber"] == DBNull.Value ? "" : drw1[0]["DepartmentPayAccountNumber"].ToString();
                        // The D suffix turns the same 1234.5 into 0000000000000001234.50D. Unlike
                        // the company-wide totals, this sum does not pass through SumOrZero.
                        Amount = Convert.ToDecimal(drw1.CopyToDataTable().Compute("Sum(GrossTotal)", "")).ToString("0000000000000000000.00D");

                        dtbl.Rows.Add(BranchCode, ProductCode, objMC.EstablishmentPayAccountNumber, Amount);
                    }
                }


                //Loop Department
                foreach (DataRow dr in dtbl2.Rows)
                {
                    string DepartmentId = dr["DepartmentId"].ToString();
                    DataRow[] drw2 = dtblEPFESIPT.Select("DepartmentId=" + DepartmentId);

                    // Same guard as above, because a department from the net-earnings list may
                    // have no deduction rows.
                    if (drw2 != null && drw2.Length > 0)
                    {
                        string BranchCode = drw2[0]["DepartmentTemarks"].ToString();
                        string ProductCode = "PL";

                        // Each Compute runs on a fresh copy of the department's rows, so the three
                        // sums are independent of one another.
                        decimal EPF = Convert.ToDecimal(drw2.CopyToDataTable().Compute("Sum(EPF)", ""));
                        decimal EPS = Convert.ToDecimal(drw2.CopyToDataTable().Compute("Sum(EPS)", ""));
                        decimal EDLI = Convert.ToDecimal(drw2.CopyToDataTable().Compute("Sum(EDLIAmount)", ""));

                        Amount = EPF.ToString("0000000000000000000.00D");
                        dtbl.Rows.Add(BranchCode, ProductCode, objMC.EPFAccountNumber, Amount);

                        Amount = EPS.ToString("0000000000000000000.00D");
                        dtbl.Rows.Add(BranchCode, ProductCode, objMC.EPSAccountNumber, Amount);

                        Amount = EDLI.ToString("0000000000000000000.00D");
                        dtbl.Rows.Add(BranchCode, ProductCode, objMC.PFAminChargeAccountNumber, Amount);
                    }
                }

                //PTAmount
                decimal PT = SumOrZero(dtblEPFESIPT.Compute("Sum(PTAmount)", ""));
                Amount = PT.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "SPTAX", objMC.PTPanIndiaAccountNumber, Amount);

                //PF Admin Charge Amount
                decimal PFAminC = SumOrZero(dtblEPFESIPT.Compute("Sum(EDLIAmount)", ""));
                Amount = PFAminC.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "STAFADM", objMC.PFAminPanIndiaAccountNumber, Amount);

                //IT Amount
                decimal ITAmount = SumOrZero(dtblEPFESIPT.Compute("Sum(TotalTaxDeducted)", ""));
                Amount = ITAmount.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "STAFINC", objMC.StaffITPanIndiaAccountNumber, Amount);

                //Additional Deduction
                string sql1 = @"select sum(Amount) from PRoll_EmployeeAdditionalDeductions inner join PRoll_AdditionalDeductions on PRoll_EmployeeAdditionalDeductions.AdditionalDeductionId=PRoll_AdditionalDeductions.AdditionalDeductionId where EmployeeId in (" + EmployeeIds + ") and PayMonth='" + PayrollMonth + "'";
                decimal ADDAmount = SmartOfficePayroll_ExecuteScalarDecimal(sql1,"");
                Amount = ADDAmount.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "STAFINS", objMC.StaffInsurancePanIndiaAccountNumber, Amount);

                // Two rows follow with the same product code and the same master company account.
                // The first carries the EPF column total and the second carries the PF column
                // total.
                decimal epf = SumOrZero(dtblEPFESIPT.Compute("Sum(EPF)", ""));
                Amount=epf.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "STAFPRO", objMC.StaffPanIndiaAccountNumber, Amount);

                decimal pf = SumOrZero(dtblEPFESIPT.Compute("Sum(PF)", ""));
                Amount = pf.ToString("0000000000000000000.00C");
                dtbl.Rows.Add("000001", "STAFPRO", objMC.StaffPanIndiaAccountNumber, Amount);

            }
            finally
            {
                CloseConnection();
            }
            return dtbl;
        }



        /// <summary>
        /// Turns the layout rows stored for one customizable payroll report into header and footer
        /// row descriptors for an Excel export. Placeholders in cell text are replaced with the
        /// month, employee, department, company and current time. The month record and the name
        /// lookups come from other management classes before this instance's own connection is
        /// opened.
        /// </summary>
        public KendoExcelExportModel GetKendoExcelHeaderList(int CustomizePayrollReportId, string PayRollMonth,string StaffCode,string Company,string Department)
        {

            KendoExcelExportModel objKendoExcelExportModel = new KendoExcelExportModel();


            // Starts empty and is filled while reading cells whose text contains ColumnSum. A
            // report with no such cells therefore returns an empty list rather than null.
            objKendoExcelExportModel.objKnedoColumnSumList = new List<KnedoColumnSum>();


            // Normalized once; used for the month lookup and re-parsed later to print the
            // {PayrollMonth} text.
            PayRollMonth = Convert.ToDateTime(PayRollMonth).ToString("yyyy-MM-dd");

            List<KendoExcelHeader> objKendoExcelHeader = new List<KendoExcelHeader>();
            List<KendoExcelHeader> objKendoExcelFooter = new List<KendoExcelHeader>();

            PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
            PRoll_Month objPRoll_Month = objPRoll_MonthManagement.GetPRoll_MonthDetailsByMonth(PayRollMonth,"");


            string EmployeeName = "";
            string EmployeeCode = "";
            string Companyname = "";
            string DepartmentName = "";

            // A blank staff code leaves EmployeeName empty, so {EmployeeName} is replaced with
            // nothing.
            if (!String.IsNullOrWhiteSpace(StaffCode))
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                Employee obj = objEmployeeManagement.GetEmployeeDetailsByEmployeeCode(StaffCode);
                EmployeeName = obj.EmployeeName;
            }

            // The value "0" means no department and leaves DepartmentName empty. The comparison is
            // exact, so null or any other text triggers a lookup; the company check below works
            // the same way.
            if(Department!="0")
            {
                DepartmentManagement objDepartment = new DepartmentManagement(_tenantDbContext, objSessionSystemUser);
                DepartmentName = objDepartment.getDepartmentSNameByDepartmentId(Department);
            }

            if (Company != "0")
            {
                CompanyDAL objCompany = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                Companyname = objCompany.getCompanySNameByCompanyId(Company);
            }

           



            try
            {
                OpenConnection();
                string sql = "Select  * from PayrollCustomizeReport_Header where CustomizePayrollReportId=" + CustomizePayrollReportId.ToString() + " order by HeaderType desc";
                DataTable dtbl = SmartOfficePayroll_ReturnDataTable(sql,"");
                // Holds the distinct HeaderType values; each one becomes a single header or footer
                // row.
                DataTable dtbl2 = dtbl.AsDataView().ToTable(true, "HeaderType");
                
                string val;
                DataRow[] drwRows;
                KendoExcelHeader objKendoExcel;
                foreach (DataRow drw in dtbl2.Rows)
                {
                    val = drw["HeaderType"].ToString();
                    // The row order is the number left after removing the case-sensitive words
                    // header and Footer, so header3 gives 3 and Footer2 gives 2. A HeaderType
                    // whose remainder is not a number throws here.
                    int HeaderOrder = Convert.ToInt16(val.Replace("header", "").Replace("Footer", ""));

                    // Takes this row's cells sorted by CellNumber, so they are added in that
                    // order.
                    drwRows = dtbl.Select("HeaderType='" + val+ "'","CellNumber");

                    objKendoExcel = new KendoExcelHeader();
                    objKendoExcel.objKendoExcelCellList = new List<KendoExcelCell>();
                    // Only the lowercase word header marks a header row. Every other type,
                    // including Footer, goes to the footer list.
                    objKendoExcel.IsHeader = val.Contains("header") ? true : false;
                    objKendoExcel.HeaderOrder = HeaderOrder;

                    foreach (DataRow drw1 in drwRows)
                    {
                        // Assigned for every cell, so the row height ends up as the CellHeight of
                        // the last cell in CellNumber order.
                        objKendoExcel.height = Convert.ToInt16(drw1["CellHeight"]);

                        KendoExcelCell objKendoExcelCell = new KendoExcelCell();
                        objKendoExcelCell.colSpan = Convert.ToInt16(drw1["CellMergeColumns"]);
                        objKendoExcelCell.fontSize = Convert.ToInt16(drw1["CellFontSize"]);
                        objKendoExcelCell.HeaderType = val;
                        // Each placeholder is replaced with a case-sensitive string Replace.
                        // {CurrentDateTime} uses the server's local clock at call time, and
                        // {PayrollMonth} prints as abbreviated month name and four-digit year.
                        objKendoExcelCell.value =Convert.ToString(drw1["CellValue"]).Replace("{SalaryCalendayDays}", objPRoll_Month.SalaryCalendayDays.ToString()).Replace("{EmployeeName}", EmployeeName).Replace("{DepartmentName}", DepartmentName).Replace("{CompanyName}", Companyname).Replace("{CurrentDateTime}", DateTime.Now.ToString("dd/MMM/yyyy HH:mm")).Replace("{PayrollMonth}", Convert.ToDateTime(PayRollMonth).ToString("MMM-yyyy"));


                        // A cell whose text contains ColumnSum after substitution registers a
                        // total slot. The text must be exactly ColumnSum followed by a number,
                        // because the remainder goes to Convert.ToInt16. For example, ColumnSum7
                        // gives CellNumber 7, name ColumnSum7 and a starting sum of zero.
                        if(objKendoExcelCell.value.Contains("ColumnSum"))
                        {

                            KnedoColumnSum objKnedoColumnSum = new KnedoColumnSum();
                            objKnedoColumnSum.CellNumber = Convert.ToInt16(objKendoExcelCell.value.Replace("ColumnSum", ""));
                            objKnedoColumnSum.ColumnSum = 0;
                            objKnedoColumnSum.ColumnSumName = "ColumnSum" + objKnedoColumnSum.CellNumber.ToString();

                            objKendoExcelExportModel.objKnedoColumnSumList.Add(objKnedoColumnSum);
                        }

                        objKendoExcelCell.textAlign = Convert.ToString(drw1["CellTextAlign"]);
                        objKendoExcelCell.bold = Convert.ToBoolean(drw1["bold"]);
                        objKendoExcelCell.italic = Convert.ToBoolean(drw1["italic"]);
                        objKendoExcelCell.color = Convert.ToString(drw1["color"]);
                        objKendoExcelCell.background = Convert.ToString(drw1["background"]);
                        objKendoExcelCell.fontName = Convert.ToString(drw1["fontName"]);
                        objKendoExcelCell.hAlign = Convert.ToString(drw1["hAlign"]);
                        // A null IsShowBorder becomes false. The bold and italic columns are
                        // passed straight to Convert.ToBoolean without that check.
                        objKendoExcelCell.IsShowBorder = drw1["IsShowBorder"]==DBNull.Value?false:Convert.ToBoolean(drw1["IsShowBorder"]);

                        objKendoExcelCell.vAlign = Convert.ToString(drw1["vAlign"]);

                        objKendoExcel.objKendoExcelCellList.Add(objKendoExcelCell);
                    }
                    if (objKendoExcel.IsHeader)
                        objKendoExcelHeader.Add(objKendoExcel);
                    else
                        objKendoExcelFooter.Add(objKendoExcel);

                }


            }
            finally
            {
                CloseConnection();
            }
            // Both lists are reordered by HeaderOrder descending, so header3 comes before header1
            // whatever the string order of HeaderType in the SQL. OrderByDescending is stable, so
            // rows with equal order keep the order in which they were read.
            objKendoExcelExportModel.objKendoExcelHeader = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderByDescending(objKendoExcelHeader, obj => obj.HeaderOrder));
            objKendoExcelExportModel.objKendoExcelFooter = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderByDescending(objKendoExcelFooter, obj => obj.HeaderOrder));

            return objKendoExcelExportModel;
        }

        /// <summary>
        /// Pivots salary history into one row per employee with up to nine revisions, newest first.
        /// Revision1 is the latest EffectiveFrom, Revision2 the one before it, and anything older
        /// than the ninth is not shown. SortBy is appended to the SQL text and affects only fetch
        /// order. Output follows the order of ids in EmployeeIds, and an id listed twice produces
        /// two rows.
        /// </summary>
        public DataTable EmployeeSalaryRevisionHistory(string EmployeeIds,string SortBy=" order by stringCode,NumericCode")
        {
            try
            {
                OpenConnection();
                EmployeeIds = SafeIdList(EmployeeIds);
                DataTable dtblResult = new DataTable();
                // Revision columns are strings so that missing revisions can be empty text; only
                // DOJ is typed as DateTime.
                dtblResult.Columns.Add("EmployeeCode", typeof(string));
                dtblResult.Columns.Add("EmployeeName", typeof(string));
                dtblResult.Columns.Add("DOJ", typeof(DateTime));
                dtblResult.Columns.Add("Revision1EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision1UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision1Amount", typeof(string));
                dtblResult.Columns.Add("Revision2EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision2UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision2Amount", typeof(string));
                dtblResult.Columns.Add("Revision3EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision3UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision3Amount", typeof(string));
                dtblResult.Columns.Add("Revision4EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision4UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision4Amount", typeof(string));
                dtblResult.Columns.Add("Revision5EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision5UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision5Amount", typeof(string));
                dtblResult.Columns.Add("Revision6EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision6UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision6Amount", typeof(string));
                dtblResult.Columns.Add("Revision7EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision7UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision7Amount", typeof(string));
                dtblResult.Columns.Add("Revision8EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision8UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision8Amount", typeof(string));
                dtblResult.Columns.Add("Revision9EffFrom", typeof(string));
                dtblResult.Columns.Add("Revision9UpdatedOn", typeof(string));
                dtblResult.Columns.Add("Revision9Amount", typeof(string));

                // Loads every revision for all requested employees in one query; the per-employee
                // split happens in memory below.
                string sql = @"select employeesgrossctc.EmployeeId,EmployeeCode,EmployeeName,DOJ,employeesgrossctc.EffectiveFrom,DerivableTotal,GrossSalary,CTC,LastModifiedDate from employeesgrossctc inner join employees on employeesgrossctc.employeeid=employees.employeeid where employeesgrossctc.employeeid in ("+EmployeeIds+") " + SortBy;
                DataTable dtbl = new DataTable();
                SmartOfficePayroll_FillDataTable(sql,"",dtbl,"");
                // Iterates the normalized list, so ids dropped by SafeIdList never get a row.
                foreach (string EmployeeId in EmployeeIds.Split(','))
                {
                    // Skips the single empty token produced when the normalized list is empty.
                    if(!String.IsNullOrWhiteSpace(EmployeeId))
                    {
                        // Sorted by EffectiveFrom descending, so index 0 is the latest revision.
                        // An employee with no rows is skipped and gets no output row.
                        DataRow[] drw = dtbl.Select("EmployeeId=" + EmployeeId, "EffectiveFrom desc");
                        if(drw.Length>0)
                        {

                            string EmployeeCode = drw[0]["EmployeeCode"].ToString();
                            string EmployeeName = drw[0]["EmployeeName"].ToString();
                            // DOJ must be non-null for any employee that has revisions, because it
                            // is converted without a DBNull check.
                            DateTime DOJ =Convert.ToDateTime( drw[0]["DOJ"]);
                            string Revision1EffFrom = Convert.ToDateTime(drw[0]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                            string Revision1UpdatedOn = drw[0]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[0]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                            // The amount shown is GrossSalary, formatted with decimal.ToString in
                            // the current culture. A null salary or null modification date becomes
                            // empty text, while EffectiveFrom must be present.
                            string Revision1Amount = drw[0]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[0]["GrossSalary"]).ToString();

                            // Revisions 2 to 9 default to empty strings, so employees with fewer
                            // revisions still fill every column.
                            string Revision2EffFrom = "";
                            string Revision2UpdatedOn = "";
                            string Revision2Amount = "";

                            string Revision3EffFrom = "";
                            string Revision3UpdatedOn = "";
                            string Revision3Amount = "";

                            string Revision4EffFrom = "";
                            string Revision4UpdatedOn = "";
                            string Revision4Amount = "";

                            string Revision5EffFrom = "";
                            string Revision5UpdatedOn = "";
                            string Revision5Amount = "";

                            string Revision6EffFrom = "";
                            string Revision6UpdatedOn = "";
                            string Revision6Amount = "";

                            string Revision7EffFrom = "";
                            string Revision7UpdatedOn = "";
                            string Revision7Amount = "";

                            string Revision8EffFrom = "";
                            string Revision8UpdatedOn = "";
                            string Revision8Amount = "";


                            string Revision9EffFrom = "";
                            string Revision9UpdatedOn = "";
                            string Revision9Amount = "";

                            // Each further slot is filled only when that many rows exist. With
                            // four rows, slots 1 to 4 are set and slots 5 to 9 stay empty.
                            if (drw.Length>1)
                            {
                                Revision2EffFrom = Convert.ToDateTime(drw[1]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                Revision2UpdatedOn = drw[1]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[1]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                Revision2Amount = drw[1]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[1]["GrossSalary"]).ToString();

                                if (drw.Length > 2)
                                {
                                    Revision3EffFrom = Convert.ToDateTime(drw[2]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision3UpdatedOn = drw[2]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[2]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision3Amount = drw[2]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[2]["GrossSalary"]).ToString();
                                }

                                if (drw.Length > 3)
                                {
                                    Revision4EffFrom = Convert.ToDateTime(drw[3]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision4UpdatedOn = drw[3]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[3]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision4Amount = drw[3]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[3]["GrossSalary"]).ToString();
                                }

                                if (drw.Length > 4)
                                {
                                    Revision5EffFrom = Convert.ToDateTime(drw[4]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision5UpdatedOn = drw[4]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[4]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision5Amount = drw[4]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[4]["GrossSalary"]).ToString();
                                }

                                if (drw.Length > 5)
                                {
                                    Revision6EffFrom = Convert.ToDateTime(drw[5]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision6UpdatedOn = drw[5]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[5]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision6Amount = drw[5]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[5]["GrossSalary"]).ToString();
                                }

                                if (drw.Length > 6)
                                {
                                    Revision7EffFrom = Convert.ToDateTime(drw[6]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision7UpdatedOn = drw[6]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[6]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision7Amount = drw[6]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[6]["GrossSalary"]).ToString();
                                }

                                if (drw.Length > 7)
                                {
                                    Revision8EffFrom = Convert.ToDateTime(drw[7]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision8UpdatedOn = drw[7]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[7]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision8Amount = drw[7]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[7]["GrossSalary"]).ToString();
                                }

                                if (drw.Length > 8)
                                {
                                    Revision9EffFrom = Convert.ToDateTime(drw[8]["EffectiveFrom"]).ToString("dd-MMM-yyyy");
                                    Revision9UpdatedOn = drw[8]["LastModifiedDate"] == DBNull.Value ? "" : Convert.ToDateTime(drw[8]["LastModifiedDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                    Revision9Amount = drw[8]["GrossSalary"] == DBNull.Value ? "" : Convert.ToDecimal(drw[8]["GrossSalary"]).ToString();
                                }
                            }

                            // Values are passed in the order the columns were declared above.
                            // Changing one list without the other shifts data into the wrong
                            // columns.
                            dtblResult.Rows.Add(EmployeeCode,
EmployeeName,
DOJ,
Revision1EffFrom,
Revision1UpdatedOn,
Revision1Amount,
Revision2EffFrom,
Revision2UpdatedOn,
Revision2Amount,
Revision3EffFrom,
Revision3UpdatedOn,
Revision3Amount,
Revision4EffFrom,
Revision4UpdatedOn,
Revision4Amount,
Revision5EffFrom,
Revision5UpdatedOn,
Revision5Amount,
Revision6EffFrom,
Revision6UpdatedOn,
Revision6Amount,
Revision7EffFrom,
Revision7UpdatedOn,
Revision7Amount,
Revision8EffFrom,
Revision8UpdatedOn,
Revision8Amount,
Revision9EffFrom,
Revision9UpdatedOn,
Revision9Amount);

                        }
                    }
                }

                return dtblResult;
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Returns raw paid-out rows for every payroll month from FromDate to ToDate, both ends
        /// included by BETWEEN. Each row carries the department, category, company, location and
        /// designation names for grouping. Only rows with NetEarning above zero, IsPayOut true and
        /// active employee, company and department records are kept.
        /// </summary>
        public DataTable SalaryTransactionDashBoard(string FromDate,string ToDate,string FilterExpression)
        {
            DataTable dtbl = new DataTable();

            try
            {
                OpenConnection();
                // FilterExpression is appended directly after a trailing "and", so the caller must
                // pass a complete SQL condition. When no extra filtering is wanted it has to be an
                // always-true condition such as 1=1, since an empty string leaves the statement
                // ending in "and".
                string sql = "SELECT         Departments.DepartmentSName, Categories.CategorySName, Companies.CompanySName, PRoll_EmployeeNetEarnings.NetEarning,GrossTotal,TotalDeduction,PRoll_EmployeeNetEarnings.PayrollMonth, Locations.LocationName, Designations.DesignationsName FROM            Employees INNER JOIN PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId INNER JOIN Locations ON Employees.Location = Locations.LocationId INNER JOIN Designations ON Employees.Designation = Designations.DesignationId  where " + " PayrollMonth between   #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and NetEarning>0 and IsPayOut='true' and Employees.RecordStatus=1 and Companies.RecordStatus=1 and Departments.RecordStatus=1 and " +FilterExpression;

                SmartOfficePayroll_FillDataTable(sql,"",dtbl,"");
            }
            finally
            {
                CloseConnection();
            }


            return dtbl;
        }

    }
}
