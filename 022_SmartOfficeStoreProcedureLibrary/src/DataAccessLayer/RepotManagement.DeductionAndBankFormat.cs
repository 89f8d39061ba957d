/*
 * Builds payroll report data by pasting caller values into SQL text with #-delimited date
 * literals, filling DataTables through the inherited fill helper and returning them in a DataSet.
 * DeductionReport runs one query per deduction head, each aliased to the same column names, and
 * merges them into one long table with a row per employee, month and head. BankFormat gathers
 * payable net pay rows plus released held salaries, then several side tables for the same month.
 * Both open the inherited connection inside a try and close it in finally. UpdateNullValues zeroes
 * null amounts in the deduction table whose columns DeductionReport adds together.
 */
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement : DatabaseGlobal
    {
        // The calls below name their base class; this makes them act on this instance.
        private DatabaseGlobal DatabaseGlobal => this;

        /// <summary>
        /// Returns a DataSet holding one table of deduction rows for the employees in EmployeeIds
        /// whose month falls between FromDate and ToDate, both ends included by SQL between.
        /// EmployeeIds is pasted verbatim into in(...), so it must be a non-empty comma-separated
        /// id list the database accepts. FromDate and ToDate are parsed with Convert.ToDateTime
        /// under the current culture and rewritten as yyyy-MM-dd, so text that does not parse
        /// throws FormatException. SortBy is appended to every query as raw SQL and must start with
        /// a space or be empty.
        /// </summary>
        public System.Data.DataSet DeductionReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            // Created before the try, but it is returned only on success; if any step throws, the
            // finally block closes the connection and the exception reaches the caller with no
            // partial result.
            System.Data.DataSet dataSet = new System.Data.DataSet();
            try
            {
                // Opening inside the try means the finally block calls CloseConnection whether a
                // query, a fill or a date parse throws.
                DatabaseGlobal.OpenConnection();
                // Each deduction head is filled into its own table by one query, and every filled
                // table is later merged into this first one.
                System.Data.DataTable dataTable = new System.Data.DataTable();
                System.Data.DataTable dataTable2 = new System.Data.DataTable();
                System.Data.DataTable dataTable3 = new System.Data.DataTable();
                System.Data.DataTable dataTable4 = new System.Data.DataTable();
                System.Data.DataTable dataTable5 = new System.Data.DataTable();
                System.Data.DataTable dataTable6 = new System.Data.DataTable();
                System.Data.DataTable dataTable7 = new System.Data.DataTable();
                System.Data.DataTable dataTable8 = new System.Data.DataTable();
                System.Data.DataTable dataTable9 = new System.Data.DataTable();
                System.Data.DataTable dataTable10 = new System.Data.DataTable();
                System.Data.DataTable dataTable11 = new System.Data.DataTable();
                System.Data.DataTable dataTable12 = new System.Data.DataTable();
                System.Data.DataTable dataTable13 = new System.Data.DataTable();
                System.Data.DataTable dataTable14 = new System.Data.DataTable();
                System.Data.DataTable dataTable15 = new System.Data.DataTable();
                // Employee PF row: the amount is PF_EmployeePFAmount plus
                // SupplementaryEmployeePFAmount, and in SQL a null in either column makes the sum
                // null, which is why UpdateNullValues zeroes both. The head name and SalaryHeadId
                // are literals, so these rows carry fixed ids rather than ids read from a table.
                string query = "SELECT (PF_EmployeePFAmount+SupplementaryEmployeePFAmount) as SalaryHeadAmount,'PF' as SalaryHeadName, 4 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                // The columns of this first result form the base schema that the later merges
                // extend.
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable, "");
                // Employer PF adds four employer columns from the same deduction row, so one null
                // among them turns the whole amount null.
                query = "SELECT (PFEmployeerPensionFundAmount+PFEmployeerPFAmount+SupplementaryEmployerPFAmount+SupplementaryEmployerPensionFundPFAmount) as SalaryHeadAmount,'Employer PF' as SalaryHeadName, 9 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable2, "");
                // Voluntary PF sums PF_EmployeeVolPFAmount and SupplementaryVOLPF;
                // UpdateNullValues also zeroes both of these.
                query = "SELECT (PF_EmployeeVolPFAmount+SupplementaryVOLPF) as SalaryHeadAmount,'Vol PF' as SalaryHeadName, 7 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable3, "");
                // Employee ESI sums the regular and supplementary employee ESI columns, again both
                // covered by UpdateNullValues.
                query = "SELECT (EmployeeESIAmount+SupplementaryEmployeeESIAmount) as SalaryHeadAmount,'ESI' as SalaryHeadName, 6 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable4, "");
                // Employer ESI is taken from the same deduction row as employee ESI, so each
                // employee month yields both an employee and an employer ESI row when the row
                // exists.
                query = "SELECT (EmployerESIAmount+SupplementaryEmployerESIAmount) as SalaryHeadAmount,'Employer ESI' as SalaryHeadName, 10 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable5, "");
                // PT reads a single column, so no sum is involved and a null PTAmount comes
                // through as a null amount.
                query = "SELECT PTAmount as SalaryHeadAmount,'PT' as SalaryHeadName, 5 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable6, "");

                // TDS reads TotalTaxDeducted from the same PF/ESI/PT deduction row under its own
                // literal head name and id.
                query = "SELECT TotalTaxDeducted as SalaryHeadAmount,'TDS' as SalaryHeadName, 8 as SalaryHeadId,Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear  FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between#" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable7, "");
                // Deduction heads configured in PRoll_SalaryHeads: name and id come from that
                // table instead of literals, and the inner join drops any deduction row whose
                // SalaryHeadId has no matching head.
                query = "SELECT PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadAmount as SalaryHeadAmount, PRoll_SalaryHeads.SalaryHeadName as SalaryHeadName, PRoll_SalaryHeads.SalaryHeadId as SalaryHeadId, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, PRoll_EmployeeActualDeductionSalaryHeads.SalaryMonthYear,Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location FROM (((PRoll_EmployeeActualDeductionSalaryHeads INNER JOIN Employees ON PRoll_EmployeeActualDeductionSalaryHeads.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeActualDeductionSalaryHeads.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable8, "");
                // Advance recoveries: RecoverMontYear and AdvanceId are aliased to SalaryMonthYear
                // and SalaryHeadId so these rows land in the same columns as the salary heads when
                // merged; the date filter uses the recovery month.
                query = "SELECT Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType, Employees.Location, PRoll_ActualEmployeeAdvancePaymentDetails.AmountRecovered as SalaryHeadAmount, PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear as SalaryMonthYear, PRoll_ActualEmployeeAdvancePaymentDetails.AdvanceId as SalaryHeadId, PRoll_Advance.AdvanceName as SalaryHeadName FROM (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdvancePaymentDetails ON Employees.EmployeeId = PRoll_ActualEmployeeAdvancePaymentDetails.EmployeeId) INNER JOIN PRoll_Advance ON PRoll_ActualEmployeeAdvancePaymentDetails.AdvanceId = PRoll_Advance.AdvanceId  where PRoll_ActualEmployeeAdvancePaymentDetails.RecoverMontYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable9, "");
                // Additional deductions are aliased the same way, with AdditionalDeductionId as
                // SalaryHeadId and the deduction name as SalaryHeadName.
                query = "SELECT Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType, Employees.Location, PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId as SalaryHeadId, PRoll_ActualEmployeeAdditionalDeduction.SalaryMonthYear as SalaryMonthYear, PRoll_ActualEmployeeAdditionalDeduction.Amount as SalaryHeadAmount, PRoll_AdditionalDeductions.AdditionalDeductionName as SalaryHeadName FROM (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN PRoll_ActualEmployeeAdditionalDeduction ON Employees.EmployeeId = PRoll_ActualEmployeeAdditionalDeduction.EmployeeId) INNER JOIN PRoll_AdditionalDeductions ON PRoll_ActualEmployeeAdditionalDeduction.AdditionalDeductionId = PRoll_AdditionalDeductions.AdditionalDeductionId  where SalaryMonthYear between #" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable10, "");

                // Labour welfare fund employee contribution, with a fixed head id and a head name
                // equal to its column name.
                query = "SELECT LWFEmployeeContri as  SalaryHeadAmount ,'LWFEmployeeContri' as SalaryHeadName, 16 as SalaryHeadId ,   Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between#" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable14, "");
                // Employer labour welfare fund contribution, read from the same deduction row as
                // the employee share above.
                query = "SELECT LWFEmployerContri as  SalaryHeadAmount ,'LWFEmployerContri' as SalaryHeadName, 17 as SalaryHeadId ,   Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName, Employees.Grade, Employees.Team, Employees.Designation,Employees.Gender,Employees.DOJ,Employees.PFNO,Employees.ESINO,Employees.FatherName, Employees.EmployementType,  Employees.Location, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM ((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where SalaryMonthYear between#" + System.Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in(" + EmployeeIds + ") " + SortBy;
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable15, "");


                // With no primary key set, Merge matches columns by name and appends rows, adding
                // any column the base table lacks. If PF returns 3 rows and ESI returns 2, the
                // merged table has 5; SortBy orders rows only inside each query, so the final
                // table is grouped by head in merge order, then sorted within each head.
                dataTable.Merge(dataTable2);
                dataTable.Merge(dataTable3);
                dataTable.Merge(dataTable4);
                dataTable.Merge(dataTable5);
                dataTable.Merge(dataTable6);
                dataTable.Merge(dataTable7);
                dataTable.Merge(dataTable8);
                dataTable.Merge(dataTable9);
                dataTable.Merge(dataTable10);
                dataTable.Merge(dataTable14);
                dataTable.Merge(dataTable15);
                // The merged table is the only table in the returned DataSet, so callers read it
                // at index 0.
                dataSet.Tables.Add(dataTable);
            }
            finally
            {
                // Runs on success and on failure alike; any exception continues to the caller
                // after the connection closes.
                DatabaseGlobal.CloseConnection();
            }
            return dataSet;
        }
        /// <summary>
        /// Returns bank payment data for one payroll month: a table of payable net earnings merged
        /// with held salaries released by bank transfer that month, followed by four side tables
        /// for the same employees and month. EmployeeIds goes into in(...) unchanged, and
        /// PayrollMonth is written as yyyy-MM-dd inside # delimiters.
        /// </summary>
        public System.Data.DataSet BankFormat(System.DateTime PayrollMonth, string EmployeeIds, string SortBy = " order by stringCode,NumericCode")
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // Tables are created before the try so each can be filled and then added to the
            // DataSet in a fixed order.
            System.Data.DataTable dataTable = new System.Data.DataTable();
            System.Data.DataTable dataTable2 = new System.Data.DataTable();
            System.Data.DataTable dataTable3 = new System.Data.DataTable();
            System.Data.DataTable dataTable4 = new System.Data.DataTable();
            System.Data.DataTable dataTable5 = new System.Data.DataTable();
            System.Data.DataTable dataTable6 = new System.Data.DataTable();
            System.Data.DataTable dataTable7 = new System.Data.DataTable();
            try
            {
                DatabaseGlobal.OpenConnection();
                // Payable net pay: the employee must be marked IsPayOut=1, have NetEarning above
                // zero, and not have salary stopped or held, where a null flag counts the same as
                // 0. The inner join to PRoll_FinancialInstitution drops employees whose
                // FinancialInstitutionId matches no institution.
                string query = "SELECT PRoll_EmployeeNetEarnings.NetEarning, Employees.EmployeeId, Employees.FinancialInstitutionId, Employees.EmployeeCode, Employees.EmployeeName, Employees.ModeOfPayment, Employees.BankAccountNumber, Employees.FinancialInstitutionId, Employees.Location, Employees.ContactNo, Employees.AccountHolder, Employees.IFSCCode, Employees.Email, PRoll_FinancialInstitution.FinancialInstitutionName FROM (Employees INNER JOIN PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId) INNER JOIN PRoll_FinancialInstitution ON Employees.FinancialInstitutionId = PRoll_FinancialInstitution.FinancialInstitutionId  where Employees.EmployeeId in (" + EmployeeIds + ") and PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsPayOut=1 and NetEarning>0  and (IsSalaryOnStop=0 or IsSalaryOnStop is null)   and (IsHoldSalary=0 or IsHoldSalary is null)";
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable, "");
                // Held salaries released this month: matches on ReleasePayrollMonth, keeps only
                // BankTransfer releases for active records (RecordStatus=1), and takes net
                // earnings from the held month through PayrollMonth=HoldPayrollMonth, so the
                // amount paid is the earning of the month the salary was held.
                query = "SELECT PRoll_EmployeeNetEarnings.NetEarning,Employees.EmployeeId,Employees.AccountHolder,Employees.IFSCCode, Employees.EmployeeCode, Employees.EmployeeName,Employees.ModeOfPayment, Employees.BankAccountNumber, Employees.FinancialInstitutionId FROM PRoll_EmployeeNetEarnings INNER JOIN (Employees INNER JOIN PRoll_HoldEmployeesSalary ON (PRoll_HoldEmployeesSalary.EmployeeId = Employees.EmployeeId) AND (Employees.EmployeeId = PRoll_HoldEmployeesSalary.EmployeeId)) ON PRoll_EmployeeNetEarnings.EmployeeId = PRoll_HoldEmployeesSalary.EmployeeId where Employees.RecordStatus=1 and ReleasePayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "# and Employees.EmployeeId in (" + EmployeeIds + ") and ReleaseMode='BankTransfer'  and PayrollMonth=HoldPayrollMonth";
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable2, "");
                // Merge appends the released rows by column name; columns this query does not
                // select, such as Location, ContactNo and FinancialInstitutionName, stay DBNull on
                // those rows.
                dataTable.Merge(dataTable2);
                // Independent earnings for the month, every column; no flag filters these rows.
                query = "select * from Proll_EmployeeIndependentEarnings where EmployeeId in (" + EmployeeIds + ") and PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable4, "");
                // This text names the proof submission table, but the call below swaps that name,
                // so the rows actually read come from PRoll_FBPMonthlyPaidProofDetails, filtered
                // by PaidInMonth and approval.
                query = "select * from PRoll_FBPEmployeeProfSubmissionDetails where EmployeeId in (" + EmployeeIds + ") and PaidInMonth= #" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsApproved='true'";
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"), "", dataTable5, "");
                // Approved expense claims for the month, each carrying IsPaidInSalary from its
                // subcategory; the inner join drops claims whose subcategory does not exist.
                query = "select PRoll_EmployeeExpenseClaim.*,PRoll_ExpenseSubCategory.IsPaidInSalary from PRoll_EmployeeExpenseClaim inner join PRoll_ExpenseSubCategory on PRoll_EmployeeExpenseClaim.ExpenseSubCategoryId=PRoll_ExpenseSubCategory.ExpenseSubCategoryId  where  EmployeeId in (" + EmployeeIds + ") and PayrollMonth= #" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsApproved='true'";
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable6, "");
                // Approved cash expense advances marked to be paid in the payroll for the month;
                // the text comparisons must match the stored values exactly.
                query = "select * from PRoll_EmployeeExpenseAdvance where ModeOfPayment='in the Payroll' and AdvanceType='Cash' and  EmployeeId in (" + EmployeeIds + ") and PayrollMonth= #" + PayrollMonth.ToString("yyyy-MM-dd") + "# and IsApproved='true'";
                DatabaseGlobal.SmartOfficePayroll_FillDataTable(query, "", dataTable7, "");
                // Tables are added unnamed, so their default names and indexes follow this order:
                // net pay plus released holds, independent earnings, paid proofs, expense claims,
                // then expense advances. Changing the order shifts every index a caller reads.
                dataSet.Tables.Add(dataTable);
                dataSet.Tables.Add(dataTable4);
                dataSet.Tables.Add(dataTable5);
                dataSet.Tables.Add(dataTable6);
                dataSet.Tables.Add(dataTable7);
            }
            finally
            {
                // Closes the connection whether all five fills succeed or one throws.
                DatabaseGlobal.CloseConnection();
            }
            return dataSet;
        }

        /// <summary>
        /// Sets nine amount columns of PRoll_ActualEmployeePF_ESI_PT_Deductions to 0 wherever they
        /// are null, one update per column across the whole table. Six of them are summed in
        /// DeductionReport, where a null would make the summed amount null. This method does not
        /// call OpenConnection or CloseConnection itself.
        /// </summary>
        public void UpdateNullValues()
        {
            // Each update touches only rows that are null in that one column, so running the
            // method again leaves existing values alone and changes no rows.
            string query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set PF_EmployeePFAmount=0 where PF_EmployeePFAmount is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryEmployeePFAmount=0 where SupplementaryEmployeePFAmount is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set PF_EmployeeVolPFAmount=0 where PF_EmployeeVolPFAmount is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryVOLPF=0 where SupplementaryVOLPF is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set EmployeeESIAmount=0 where EmployeeESIAmount is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryEmployeeESIAmount=0 where SupplementaryEmployeeESIAmount is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            // The last three updates cover tax columns that none of the report queries here
            // select.
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set CurentMonthRawTax=0 where CurentMonthRawTax is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set CurentMonthEducationCess=0 where CurentMonthEducationCess is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
            query = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set OneTimeTax=0 where OneTimeTax is null";
            DatabaseGlobal.SmartOfficePayroll_ExecuteNonQuery(query, "");
        }
    }
}
