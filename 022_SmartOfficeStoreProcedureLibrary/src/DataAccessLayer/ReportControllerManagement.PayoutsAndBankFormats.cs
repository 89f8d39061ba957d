/*
 * Turns payroll query results into report tables and text. These cover a payout statement, a
 * held-salary list, eight bank upload layouts, a settlement payout CSV, and a yearly PF table with
 * one column set per month. The payout and bank-format methods each have two paths. When PayType
 * contains "PaidInSalary", each salary row's NetEarning is topped up with grievance, expense-claim
 * and benefit amounts. Otherwise each distinct employee in the pay-mode table gets the sum of
 * their matching pay-mode Amount rows. Every method reads the tables of its DataSet by fixed
 * position, so callers must keep that order.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Company = SmartOfficeStoreProcedureLibrary.Models.Company;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Builds a typed bank statement for one mode of payment. The DataSet is read by position:
        /// salary rows, grievances, expense claims, tour plan, salary pay modes, then benefits. The
        /// result is a list holding one BankStatement table. If FilterExpresion matches no salary
        /// rows, the result is an empty list with no table in it, whichever branch would have run.
        /// </summary>
        public List<DataTable> PayoutStatement_Click(DataSet objDataSet, string ModeOfPayment, string FilterExpresion, string PayType, string PayrollMonth, bool IncludeExpenseClaim)
        {
            // Parses the month text with the current culture and rewrites it as year-month-day.
            // That same text is written into every row's SalaryMonthYear. Text that cannot be
            // parsed throws a FormatException before any work is done.
            PayrollMonth = Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd");
            List<DataTable> lstDataTable = new List<DataTable>();
            DataTable EmployeeSalary = objDataSet.Tables[0];
            DataTable dataTableGrievences = objDataSet.Tables[1];
            DataTable dataTableExpenseClaims = objDataSet.Tables[2];
            DataTable dataTableTourPlan = objDataSet.Tables[3];
            DataTable dataTableSalaryPayModes = objDataSet.Tables[4];
            DataTable dataTableBenefits = objDataSet.Tables[5];
            DataTable dtDistinctEmployeeId = new DataTable();

            // Finds the pay-mode rows for this mode and reduces them to distinct EmployeeId
            // values. For example, rows for employees 5, 5 and 7 give a two-row table holding 5
            // and 7. The length check is needed because CopyToDataTable throws on an empty
            // sequence. With no match, the table stays empty and has no columns, so the non-salary
            // branch emits nothing.
            DataRow[] drSalaryModeOfPayment = dataTableSalaryPayModes.Select("ModeOfPayment='" + ModeOfPayment + "'");
            if (drSalaryModeOfPayment.Length != 0)
                dtDistinctEmployeeId = drSalaryModeOfPayment.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId");

            // FilterExpresion is a DataTable.Select expression over the salary table, and its
            // matches are the rows the PaidInSalary branch walks.
            DataRow[] drEmployeeSalary = EmployeeSalary.Select(FilterExpresion);
            if (drEmployeeSalary.Length == 0)
            {
                return lstDataTable;
            }

            // Typed table from the Payroll dataset. Rows must be created with NewBankStatementRow
            // and are only part of the table once AddBankStatementRow is called.
            Payroll.BankStatementDataTable objBankStatementDataTable = new Payroll.BankStatementDataTable();
            // The master company is read once per call. Its name is used as CompanyName in every
            // PaidInSalary row.
            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            // These lookup helpers are created once, outside the loops, and share the tenant
            // context and session user. Each employee row then makes one lookup call per helper.
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            CompanyManagement objCompanyManagement = new CompanyManagement(_tenantDbContext, objSessionSystemUser);
            SalaryStructureManagement objSalaryStructureManagement = new SalaryStructureManagement(_tenantDbContext, objSessionSystemUser);
            FinancialInstitutionManagement objFinancialInstitutionManagement = new FinancialInstitutionManagement(_tenantDbContext, objSessionSystemUser);
            DepartmentManagement objDepartmentManagement = new DepartmentManagement(_tenantDbContext, objSessionSystemUser);

            // This is a case-sensitive substring test, so any PayType text that contains
            // "PaidInSalary" takes this branch.
            if (PayType.Contains("PaidInSalary"))
            {
                foreach (DataRow drEmployeeSalaryRow in drEmployeeSalary)
                {
                    string EmployeeId = drEmployeeSalaryRow["EmployeeId"].ToString();
                    CategoryDAL objCategoryDAL = new CategoryDAL(_tenantDbContext, objSessionSystemUser);
                    // Employee, salary structure, company and department are each looked up per
                    // row. The employee's master record supplies designation, employment type,
                    // category and structure. Bank details still come from the salary row.
                    Employee objEmp = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                    SalaryStructure objSalaryStructure = objSalaryStructureManagement.GetSalaryStructureDetails(objEmp.SalaryStructureId);
                    Company objCompany = objCompanyManagement.GetCompanyDetails(objEmp.CompanyId);
                    Department dept = objDepartmentManagement.GetDepartmentDetails(objEmp.DepartmentId);
                    // Starts from the row's NetEarning. Grievance amounts are always added;
                    // expense claims and benefits are added only when IncludeExpenseClaim is true.
                    // Example: NetEarning 25000, one grievance of 500, a claim of 1200 and a
                    // benefit of 300 gives 27000 with the flag and 25500 without it.
                    double NetEarningAmount = Convert.ToDouble(drEmployeeSalaryRow["NetEarning"]);

                    DataRow[] drGriveances = dataTableGrievences.Select("EmployeeId=" + EmployeeId);
                    // Expense claims are narrowed to the same ModeOfPayment as the report, but
                    // grievances and benefits are matched on EmployeeId alone.
                    DataRow[] drExpenseClaims = dataTableExpenseClaims.Select("EmployeeId=" + EmployeeId + " and ModeOfPayment='" + ModeOfPayment + "'");
                    DataRow[] drBenefits = dataTableBenefits.Select("EmployeeId=" + EmployeeId);
                    foreach (DataRow drGriveancesRow in drGriveances)
                    {
                        NetEarningAmount += Convert.ToDouble(drGriveancesRow["SubmittedProffAmount"]);
                    }

                    if (IncludeExpenseClaim)
                    {
                        foreach (DataRow drExpenseClaimsRow in drExpenseClaims)
                        {
                            NetEarningAmount += Convert.ToDouble(drExpenseClaimsRow["Amount"]);
                        }

                        foreach (DataRow drBenefitsRow in drBenefits)
                        {
                            NetEarningAmount += Convert.ToDouble(drBenefitsRow["Amount"]);
                        }
                    }

                    var newData = objBankStatementDataTable.NewBankStatementRow();
                    newData.EmployeeCode = drEmployeeSalaryRow["EmployeeCode"].ToString();
                    newData.EmployeeName = drEmployeeSalaryRow["EmployeeName"].ToString();
                    newData.CompanyName = objMasterCompany.MasterCompanyName;
                    newData.SalaryMonthYear = PayrollMonth;
                    newData.Branch = objCompany.CompanySName;
                    newData.Department = dept.DepartmentSName;
                    newData.Designation = objEmp.Designation;
                    newData.EmploymentType = objEmp.EmployementType;
                    newData.Category = objEmp.CategoryId.ToString();
                    newData.SalaryStructure = objSalaryStructure.SalaryStructureName;
                    newData.BankAccountNumber = drEmployeeSalaryRow["BankAccountNumber"].ToString();
                    newData.BankName = drEmployeeSalaryRow["FinancialInstitutionName"].ToString();
                    newData.FinancialInstitutionIFSCCode = drEmployeeSalaryRow["FinancialInstitutionIFSCCode"].ToString();
                    newData.EmployeeIFSCCode = drEmployeeSalaryRow["EmployeeIFSCCode"].ToString();
                    // Any mode whose text contains "Cash" gets an empty cheque number. All other
                    // modes copy ChequeNumber from the salary row.
                    if (ModeOfPayment.Contains("Cash"))
                        newData.ChequeNumber = "";
                    else
                        newData.ChequeNumber = drEmployeeSalaryRow["ChequeNumber"].ToString();
                    // NetEarning keeps the full double value as a decimal, while the words come
                    // from Convert.ToInt32. That call rounds to the nearest whole number with ties
                    // to even, so 27000.5 is spelled as 27000 and 27001.5 as 27002.
                    newData.NetEarning = Convert.ToDecimal(NetEarningAmount);
                    newData.NetEarningStr = CommonFunction.NumberToWord(Convert.ToInt32(NetEarningAmount));
                    objBankStatementDataTable.AddBankStatementRow(newData);
                }
            }
            else
            {
                // This branch walks the distinct employee IDs from the pay-mode table instead of
                // the filtered salary rows. Every column comes from the employee master record and
                // related lookups. CompanyName here is the employee's company short name, not the
                // master company name used above.
                foreach (DataRow drEmployeeSalaryRow in dtDistinctEmployeeId.Rows)
                {
                    string EmployeeId = drEmployeeSalaryRow["EmployeeId"].ToString();
                    // The select covers only the employee's pay-mode rows matching
                    // ModeOfPayment. The distinct list decides which employees
                    // appear.
                    DataRow[] dataRowsSalary = dataTableSalaryPayModes.Select("EmployeeId=" + EmployeeId + " and ModeOfPayment='" + ModeOfPayment + "'");
                    Employee objEmp = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                    Payroll.BankStatementRow newData = objBankStatementDataTable.NewBankStatementRow();
                    newData.EmployeeCode = objEmp.EmployeeCode;
                    newData.EmployeeName = objEmp.EmployeeName;
                    newData.CompanyName = objEmp.CompanySName;
                    newData.SalaryMonthYear = PayrollMonth;
                    Company objCompany = objCompanyManagement.GetCompanyDetails(objEmp.CompanyId);
                    Department dept = objDepartmentManagement.GetDepartmentDetails(objEmp.DepartmentId);
                    SalaryStructure objSalaryStructure = objSalaryStructureManagement.GetSalaryStructureDetails(objEmp.SalaryStructureId);
                    string FinantialInstitutionName = objFinancialInstitutionManagement.GetFinancialInstitutionNameById(objEmp.FinancialInstitutionId.ToString());
                    newData.Branch = objCompany.CompanySName;
                    newData.Department = dept.DepartmentSName;
                    newData.Category = objEmp.CategoryId.ToString();
                    newData.EmploymentType = objEmp.EmployementType;
                    newData.SalaryStructure = objSalaryStructure.SalaryStructureName;
                    // The cheque number is always blank in this branch. Both IFSC fields take the
                    // employee's own IFSCCode.
                    newData.ChequeNumber = "";
                    newData.BankAccountNumber = objEmp.BankAccountNumber;
                    newData.BankName = FinantialInstitutionName;
                    newData.FinancialInstitutionIFSCCode = objEmp.IFSCCode;
                    newData.EmployeeIFSCCode = objEmp.IFSCCode;
                    // The net amount is only the sum of this employee's pay-mode Amount rows for
                    // the mode; grievances, claims and benefits are not added. Example: rows of
                    // 10000 and 2500 give 12500.
                    double NetEarningAmount = 0;

                    foreach (DataRow drSalaryRow in dataRowsSalary)
                        NetEarningAmount += Convert.ToDouble(drSalaryRow["Amount"]);
                    newData.NetEarning = Convert.ToDecimal(NetEarningAmount);
                    newData.NetEarningStr = CommonFunction.NumberToWord(Convert.ToInt32(NetEarningAmount));

                    objBankStatementDataTable.AddBankStatementRow(newData);
                }
            }
            // Both branches fill the same typed table, which is returned as the only entry of the
            // list.
            lstDataTable.Add(objBankStatementDataTable);
            return lstDataTable;
        }

        /// <summary>
        /// Copies each held-salary row one to one into the typed HoldEmployeeSalary table and
        /// returns it as the only entry of the list. An empty input still yields one empty table.
        /// The input must have the six columns read here. A DBNull in NetEarning, SalaryPayDays or
        /// PresentDays makes Convert.ToDecimal throw InvalidCastException.
        /// </summary>
        public List<DataTable> HoldEmployeeSalary_Click(DataTable objDataTableHoldSalary)
        {
            List<DataTable> lstDataTable = new List<DataTable>();
            Payroll.HoldEmployeeSalaryDataTable objHoldEmployeeSalaryDataTable = new Payroll.HoldEmployeeSalaryDataTable();

            foreach (DataRow drRow in objDataTableHoldSalary.Rows)
            {
                string EmployeeName = drRow["EmployeeName"].ToString();
                string EmployeeCode = drRow["EmployeeCode"].ToString();
                string BankAccountNumber = drRow["BankAccountNumber"].ToString();
                decimal NetAmount = Convert.ToDecimal(drRow["NetEarning"]);
                decimal SalaryPayDays = Convert.ToDecimal(drRow["SalaryPayDays"]);
                decimal PresentDays = Convert.ToDecimal(drRow["PresentDays"]);

                Payroll.HoldEmployeeSalaryRow newData = objHoldEmployeeSalaryDataTable.NewHoldEmployeeSalaryRow();
                newData.EmployeeCode = EmployeeCode;
                newData.EmployeeName = EmployeeName;
                newData.BankAccountNumber = BankAccountNumber;
                newData.NetEarning = NetAmount;
                newData.SalaryPayDays = SalaryPayDays;
                newData.PresentDays = PresentDays;

                objHoldEmployeeSalaryDataTable.AddHoldEmployeeSalaryRow(newData);
            }
            lstDataTable.Add(objHoldEmployeeSalaryDataTable);
            return lstDataTable;
        }

        /// <summary>
        /// Produces eight bank upload layouts, filled in step from the same employees so that each
        /// table ends with the same row count and SNO sequence. Rows are emitted only for employees
        /// whose financial institution ID equals FinancialInstitution, or for everyone when
        /// IsGenerateSampleFormat is set. The tables are returned in a fixed order that differs
        /// from their creation order.
        /// </summary>
        public List<DataTable> BankFormat_Click(string PayrollMonth, string BankFormat, string FinancialInstitution, string PayType, bool IsGenerateSampleFormat, string EmployeeIds)
        {
            PayrollMonth = Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd");
            List<DataTable> lstDataTable = new List<DataTable>();
            // This layout and dtSamples4 have the same columns except that SOL_ID and ACCOUNT_NO
            // swap places. Rows are added by position, so each table's Add calls must follow its
            // own column order.
            DataTable dtSamples = new DataTable();
            dtSamples.Columns.Add("SNO", typeof(string));
            dtSamples.Columns.Add("ACCOUNT_NAME", typeof(string));
            dtSamples.Columns.Add("SOL_ID", typeof(string));
            dtSamples.Columns.Add("ACCOUNT_NO", typeof(string));
            dtSamples.Columns.Add("CUR_CODE", typeof(string));
            dtSamples.Columns.Add("CR_DR", typeof(string));
            dtSamples.Columns.Add("TRAN_AMT", typeof(decimal));
            dtSamples.Columns.Add("TRAN_PART", typeof(string));

            // Some column names here and below end with a space, as in "Debit_AC_Number ". Code
            // that looks up a column by name must include that trailing space.
            DataTable dtSamples2 = new DataTable();
            dtSamples2.Columns.Add("SNO", typeof(string));
            dtSamples2.Columns.Add("Debit_AC_Number ", typeof(string));
            dtSamples2.Columns.Add("Beneficiary_AC_Number ", typeof(string));
            dtSamples2.Columns.Add("Beneficiary_Name", typeof(string));
            dtSamples2.Columns.Add("Amount", typeof(string));
            dtSamples2.Columns.Add("Payment_Type", typeof(string));
            dtSamples2.Columns.Add("Payment_date", typeof(string));
            dtSamples2.Columns.Add("IFSC_Code", typeof(string));
            dtSamples2.Columns.Add("Payable_Location", typeof(string));
            dtSamples2.Columns.Add("Print_Location", typeof(string));
            dtSamples2.Columns.Add("Beneficiary_Mobile_No", typeof(string));
            dtSamples2.Columns.Add("Beneficiary_email_id", typeof(string));
            dtSamples2.Columns.Add("Bene_Address_1", typeof(string));
            dtSamples2.Columns.Add("Bene_Address_2", typeof(string));
            dtSamples2.Columns.Add("Bene_Address_3", typeof(string));
            dtSamples2.Columns.Add("Bene_Address_4", typeof(string));
            dtSamples2.Columns.Add("Add_detail_1", typeof(string));
            dtSamples2.Columns.Add("Add_detail_2", typeof(string));
            dtSamples2.Columns.Add("Add_detail_3", typeof(string));
            dtSamples2.Columns.Add("Add_detail_4", typeof(string));
            dtSamples2.Columns.Add("Add_detail_5", typeof(string));
            dtSamples2.Columns.Add("Remarks", typeof(string));

            DataTable dtSamples3 = new DataTable();
            dtSamples3.Columns.Add("SL", typeof(string));
            dtSamples3.Columns.Add("NAME", typeof(string));
            dtSamples3.Columns.Add("AC_NO", typeof(string));
            dtSamples3.Columns.Add("NET", typeof(decimal));

            DataTable dtSamples4 = new DataTable();
            dtSamples4.Columns.Add("SNO", typeof(string));
            dtSamples4.Columns.Add("ACCOUNT_NAME", typeof(string));
            dtSamples4.Columns.Add("ACCOUNT_NO", typeof(string));
            dtSamples4.Columns.Add("SOL_ID", typeof(string));
            dtSamples4.Columns.Add("CUR_CODE", typeof(string));
            dtSamples4.Columns.Add("CR_DR", typeof(string));
            dtSamples4.Columns.Add("TRAN_AMT", typeof(decimal));
            dtSamples4.Columns.Add("TRAN_PART", typeof(string));

            DataTable dtSamples5 = new DataTable();
            dtSamples5.Columns.Add("SNO", typeof(string));
            dtSamples5.Columns.Add("Beneficiary_Name", typeof(string));
            dtSamples5.Columns.Add("Beneficiary_Bank_Name", typeof(string));
            dtSamples5.Columns.Add("Beneficiary_AC_Number ", typeof(string));
            dtSamples5.Columns.Add("IFSC_Code", typeof(string));
            dtSamples5.Columns.Add("Amount", typeof(string));

            DataTable dtSamples6 = new DataTable();
            dtSamples6.Columns.Add("SNO", typeof(string));
            dtSamples6.Columns.Add("Account Number", typeof(string));
            dtSamples6.Columns.Add("Amount", typeof(string));
            dtSamples6.Columns.Add("Name ", typeof(string));

            DataTable dtSamples7 = new DataTable();
            dtSamples7.Columns.Add("SNO", typeof(string));
            dtSamples7.Columns.Add("EmployeeCode", typeof(string));
            dtSamples7.Columns.Add("Beneficiary_Name", typeof(string));
            dtSamples7.Columns.Add("Beneficiary_Bank_Name", typeof(string));
            dtSamples7.Columns.Add("Beneficiary_AC_Number ", typeof(string));
            dtSamples7.Columns.Add("IFSC_Code", typeof(string));
            dtSamples7.Columns.Add("Amount", typeof(string));

            RepotManagement objRepotManagement = new RepotManagement(_tenantDbContext, objSessionSystemUser);
            string filter = "";
            if (FinancialInstitution != "0")
                filter = " FinancialInstitutionName='" + FinancialInstitution + "'";

            // This layout has no serial number column and starts with the amount. It carries the
            // company's debit account and name as the sender.
            DataTable dtSamples8 = new DataTable();
            dtSamples8.Columns.Add("AMOUNT", typeof(string));
            dtSamples8.Columns.Add("ACCOUNT NO", typeof(string));
            dtSamples8.Columns.Add("BENEF ACCOUNT NO", typeof(string));
            dtSamples8.Columns.Add("BEN NAME", typeof(string));
            dtSamples8.Columns.Add("BEN ADDRESS ", typeof(string));
            dtSamples8.Columns.Add("SENDER NAME", typeof(string));
            dtSamples8.Columns.Add("IFSC CODE", typeof(string));
            dtSamples8.Columns.Add("ENTER 1", typeof(string));
            dtSamples8.Columns.Add("MOBILE NO", typeof(string));

            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
            // The master company's AccountNo is the debit account written into dtSamples2 and
            // dtSamples8 for every row.
            string DebitAccountNumber = objMasterCompany.AccountNo;
            DataSet objDataSet = new DataSet();
            // Reads a different table order than PayoutStatement_Click: salary rows, salary pay
            // modes, grievances, expense claims, then benefits. The rows are fetched for the given
            // month and EmployeeIds, ordered by stringCode then NumericCode.
            objDataSet = objRepotManagement.BankFormat(Convert.ToDateTime(PayrollMonth), EmployeeIds, " order by stringCode,NumericCode");
            DataTable dataTableEmployeeSalary = objDataSet.Tables[0];
            DataTable tblEmployeeSalaryPayModes = objDataSet.Tables[1];
            DataTable dataTableGrievences = objDataSet.Tables[2];
            DataTable dataTableExpenseClaims = objDataSet.Tables[3];
            DataTable dataTableBenefits = objDataSet.Tables[4];
            DataTable dtDistinctEmployeeId = new DataTable();

            // The mode is fixed to BankTransfer here, not passed in. Distinct employee IDs are
            // built the same way as in PayoutStatement_Click, including the guard against
            // CopyToDataTable on no rows.
            DataRow[] drSalaryModeOfPayment = tblEmployeeSalaryPayModes.Select("ModeOfPayment='BankTransfer'");
            if (drSalaryModeOfPayment.Length != 0)
                dtDistinctEmployeeId = drSalaryModeOfPayment.CopyToDataTable().DefaultView.ToTable(true, "EmployeeId");

            // One counter serves every layout and is incremented only when a row is emitted. SNO
            // therefore runs 1, 2, 3 without gaps even when employees are skipped.
            int counter = 0;
            if (PayType.Contains("PaidInSalary"))
            {
                // Walks every salary row returned, since there is no filter expression here.
                // Grievances, expense claims flagged IsPaidInSalary=1 and benefits are always
                // added, using decimal arithmetic.
                foreach (DataRow row in dataTableEmployeeSalary.Rows)
                {
                    string EmployeeCode = row["EmployeeCode"].ToString();
                    string EmployeeName = row["EmployeeName"].ToString();
                    string BankAccountNumber = row["BankAccountNumber"].ToString();
                    string EmployeeId = row["EmployeeId"].ToString();
                    string Location = row["Location"].ToString();
                    string ContactNo = row["ContactNo"].ToString();
                    string Email = row["Email"].ToString();
                    string AccountHolder = row["AccountHolder"].ToString();
                    string IFSCCode = row["IFSCCode"].ToString();
                    decimal NetAmount = Convert.ToDecimal(row["NetEarning"]);
                    string FinancialInstitutionName = row["FinancialInstitutionName"].ToString();

                    DataRow[] drGriveances = dataTableGrievences.Select("EmployeeId=" + EmployeeId);
                    DataRow[] drExpenseClaims = dataTableExpenseClaims.Select("EmployeeId=" + EmployeeId + " and   IsPaidInSalary=1");
                    DataRow[] drBenefits = dataTableBenefits.Select("EmployeeId=" + EmployeeId);
                    foreach (DataRow drGriveancesRow in drGriveances)
                        NetAmount += Convert.ToDecimal(drGriveancesRow["SubmittedProffAmount"]);
                    foreach (DataRow drExpenseClaimsRow in drExpenseClaims)
                        NetAmount += Convert.ToDecimal(drExpenseClaimsRow["Amount"]);
                    foreach (DataRow drBenefitsRow in drBenefits)
                        NetAmount += Convert.ToDecimal(drBenefitsRow["Amount"]);

                    // The institution check compares ID text. Example: FinancialInstitution "4"
                    // keeps an employee whose FinancialInstitutionId is 4 and skips one with 7.
                    // With "0" and no sample flag, every table comes back empty.
                    string filterFinantialInstitution = row["FinancialInstitutionId"].ToString();
                    bool IsVerify = false;
                    if (FinancialInstitution != "0" && FinancialInstitution == filterFinantialInstitution)
                        IsVerify = true;
                    if (IsGenerateSampleFormat)
                        IsVerify = true;

                    if (IsVerify)
                    {
                        counter++;
                        string SolId = "";
                        // SolId is the first three characters of the account number when it has
                        // more than three. "1234567890" gives "123", while a three-character or
                        // shorter account leaves SolId empty.
                        if (BankAccountNumber.Length > 3)
                            SolId = BankAccountNumber.Substring(0, 3);
                        // Values are added by position, so their order must follow the column
                        // order. For example, SolId goes in SOL_ID and CUR_CODE is left empty.
                        dtSamples.Rows.Add(counter, EmployeeName, SolId, BankAccountNumber, "", "C", NetAmount, "");
                        // Supplies all 22 columns. The payment type is fixed at "N", and the
                        // current date and time is the payment date. Location fills both payable
                        // and print location, and the last ten address, detail and remark columns
                        // are empty. Numbers and the DateTime are converted to text because every
                        // column here is a string.
                        dtSamples2.Rows.Add(counter, DebitAccountNumber, BankAccountNumber, EmployeeName, NetAmount, "N", System.DateTime.Now, IFSCCode, Location, Location, ContactNo, Email, "", "", "", "", "", "", "", "", "", "");
                        dtSamples5.Rows.Add(counter, EmployeeName, FinancialInstitutionName, BankAccountNumber, IFSCCode, NetAmount);
                        dtSamples4.Rows.Add(counter, EmployeeName, BankAccountNumber, SolId, "", "C", NetAmount, "");
                        dtSamples3.Rows.Add(counter, EmployeeName, BankAccountNumber, NetAmount);
                        dtSamples6.Rows.Add(counter, BankAccountNumber, NetAmount, EmployeeName);
                        dtSamples7.Rows.Add(counter, EmployeeCode, EmployeeName, FinancialInstitutionName, BankAccountNumber, IFSCCode, NetAmount);
                        // The address is the literal "CITY", the sender is the master company
                        // name, and "1" fills the ENTER 1 column.
                        dtSamples8.Rows.Add(NetAmount, DebitAccountNumber, BankAccountNumber, EmployeeName, "CITY", objMasterCompany.MasterCompanyName, IFSCCode, "1", ContactNo);
                    }

                }
            }
            else
            {
                // The bank-transfer path takes one employee per distinct ID and loads the employee
                // and institution records inside the loop. The amount is the sum of that
                // employee's BankTransfer pay-mode rows, with nothing else added.
                foreach (DataRow drEmployeeSalaryRow in dtDistinctEmployeeId.Rows)
                {
                    string EmployeeId = drEmployeeSalaryRow["EmployeeId"].ToString();
                    DataRow[] dataRowsSalary = tblEmployeeSalaryPayModes.Select("EmployeeId=" + EmployeeId + " and ModeOfPayment='BankTransfer'");
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                    Employee objEmp = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId), "");
                    string Location = objEmp.Location.ToString();
                    string ContactNo = objEmp.ContactNo;
                    string Email = objEmp.Email;
                    string EmployeeCode = objEmp.EmployeeCode;
                    string EmployeeName = objEmp.EmployeeName;
                    string BankAccountNumber = objEmp.BankAccountNumber;
                    double NetEarningAmount = 0;
                    string AccountHolder = objEmp.AccountHolder;
                    string IFSCCode = objEmp.IFSCCode;
                    int FinancialInstitutionId = objEmp.FinancialInstitutionId;
                    FinancialInstitutionManagement objFinancialInstitutionManagement = new FinancialInstitutionManagement(_tenantDbContext, objSessionSystemUser);
                    var objFinancialInstitution = objFinancialInstitutionManagement.GetFinancialInstitutionDetails(FinancialInstitutionId);

                    // In this branch a non-blank AccountHolder replaces the employee name as the
                    // beneficiary name in every layout.
                    if (!string.IsNullOrWhiteSpace(AccountHolder))
                        EmployeeName = AccountHolder;

                    foreach (DataRow drSalaryRow in dataRowsSalary)
                        NetEarningAmount += Convert.ToDouble(drSalaryRow["Amount"]);

                    // Uses the same rule as the salary branch: the employee's institution ID must
                    // equal FinancialInstitution, unless sample generation is requested.
                    string filterFinantialInstitution = objEmp.FinancialInstitutionId.ToString();
                    bool IsVerify = false;
                    if (FinancialInstitution != "0" && FinancialInstitution == filterFinantialInstitution)
                        IsVerify = true;
                    if (IsGenerateSampleFormat)
                        IsVerify = true;

                    if (IsVerify)
                    {
                        counter++;
                        string SolId = "";
                        if (BankAccountNumber.Length > 3)
                            SolId = BankAccountNumber.Substring(0, 3);

                        // These calls mirror the salary-branch rows value for value. The
                        // institution name comes from the looked-up institution record instead of
                        // a salary column.
                        dtSamples.Rows.Add(counter, EmployeeName, SolId, BankAccountNumber, "", "C", NetEarningAmount, "");
                        dtSamples2.Rows.Add(counter, DebitAccountNumber, BankAccountNumber, EmployeeName, NetEarningAmount, "N", System.DateTime.Now, IFSCCode, Location, Location, ContactNo, Email, "", "", "", "", "", "", "", "", "", "");
                        dtSamples5.Rows.Add(counter, EmployeeName, objFinancialInstitution.FinancialInstitutionName, BankAccountNumber, IFSCCode, NetEarningAmount);
                        dtSamples4.Rows.Add(counter, EmployeeName, BankAccountNumber, SolId, "", "C", NetEarningAmount, "");
                        dtSamples3.Rows.Add(counter, EmployeeName, BankAccountNumber, NetEarningAmount);
                        dtSamples6.Rows.Add(counter, BankAccountNumber, NetEarningAmount, EmployeeName);
                        dtSamples7.Rows.Add(counter, EmployeeCode, EmployeeName, objFinancialInstitution.FinancialInstitutionName, BankAccountNumber, IFSCCode, NetEarningAmount);
                        dtSamples8.Rows.Add(NetEarningAmount, DebitAccountNumber, BankAccountNumber, EmployeeName, "CITY", objMasterCompany.MasterCompanyName, IFSCCode, "1", ContactNo);
                    }
                }
            }

            // Callers receive the layouts in this order: dtSamples, dtSamples3, dtSamples4,
            // dtSamples2, dtSamples5, dtSamples6, dtSamples7, dtSamples8. Consumers that index the
            // list rely on it.
            lstDataTable.Add(dtSamples);
            lstDataTable.Add(dtSamples3);
            lstDataTable.Add(dtSamples4);
            lstDataTable.Add(dtSamples2);
            lstDataTable.Add(dtSamples5);
            lstDataTable.Add(dtSamples6);
            lstDataTable.Add(dtSamples7);
            lstDataTable.Add(dtSamples8);
            return lstDataTable;
        }

        /// <summary>
        /// Builds comma-separated settlement payout text for the given month. It starts with a
        /// fixed 18-field header line, then adds one line per settlement record with the totals
        /// worked out here.
        /// </summary>
        public System.Text.StringBuilder SettlementPayoutStatement_Click(string drpSalaryMonth)
        {
            drpSalaryMonth = Convert.ToDateTime(drpSalaryMonth).ToString("yyyy-MM-dd");
            RepotManagement objRepotManagement = new RepotManagement(_tenantDbContext, objSessionSystemUser);

            string PayrollMonth = drpSalaryMonth;
            List<EmployeeFinalSettlementDetails> lstDetails = objRepotManagement.GetEmployeeSettlementPayoutStatement(PayrollMonth);
            string headerString = "EmployeeName,EmployeeCode,CompanySName,DepartmentSName,ModeOfPayment,FinancialInstitutionName,BankAccountNumber,ChequeNumber,GratuityAmount,MonthlySalaryAmount,LeaveEncashmentAmount,TotalAdditionalEarningAmount,TotalEarning,NoticePeriodShortFallAmount,AdvanceAmount,AdditionalDeductionAmount,TotalDeduction,NetEarning";
            System.Text.StringBuilder sbNew = new System.Text.StringBuilder();
            sbNew.AppendLine(headerString);
            // These running values are overwritten on each pass rather than added to, so nothing
            // carries over from one employee to the next.
            decimal Earning = new decimal();
            decimal TotalEarning = new decimal();
            decimal Deduction = new decimal();
            foreach (EmployeeFinalSettlementDetails current in lstDetails)
            {
                // Deduction adds loans, advances, the two additional deductions and the notice
                // shortfall. TotalEarning adds salary months, gratuity, leave encashment,
                // additional earnings and expense claims. Example: salary 30000, gratuity 50000,
                // encashment 6000, additional 1000 and claim 500 give 87500. Advance 2000, loans
                // 3000, deductions 1000 and shortfall 4000 give 10000. The net is 77500.
                decimal TotalAdvanceAmount = current.PendingAdvance1Amount + current.PendingAdvance2Amount + current.PendingAdvance3Amount;
                decimal TotalLoan = current.PendingLoan1Amount + current.PendingLoan2Amount + current.PendingLoan3Amount;
                decimal TotalDeduction = current.AdditionalDeduction1Amount + current.AdditionalDeduction2Amount;
                Deduction = TotalLoan + TotalAdvanceAmount + TotalDeduction + current.ShortFallAmount;
                decimal MonthlySalary = current.PayrollMonth1Amount + current.PayrollMonth2Amount + current.PayrollMonth3Amount;
                decimal EncashLeaveAmount = current.LeaveType1EncashLeavedAmount + current.LeaveType2EncashLeavedAmount + current.LeaveType3EncashLeavedAmount;
                decimal AdditionalEarning = current.AdditionalEarning1Amount + current.AdditionalEarning2Amount + current.AdditionalEarning3Amount;
                TotalEarning = AdditionalEarning + MonthlySalary + current.GratuityAmount + EncashLeaveAmount + current.ExpenseClaimAmount;
                Earning = TotalEarning - Deduction;

                // Field order follows the header. The AdvanceAmount field holds only the advances
                // and AdditionalDeductionAmount holds the two additional deductions.
                // TotalDeduction holds Deduction, which also includes loans that have no field of
                // their own. The expense claim appears only inside TotalEarning.
                string Column = current.EmployeeName + "," + current.EmployeeCode + "," + current.CompanySName + "," + current.DepartmentSName + "," + current.ModeOfPayment + "," + current.FinancialInstitutionName + "," + current.BankAccountNumber + "," + current.ChequeNumber + "," + current.GratuityAmount.ToString() + "," + MonthlySalary.ToString() + "," + EncashLeaveAmount.ToString() + "," + AdditionalEarning.ToString() + "," + TotalEarning.ToString() + "," + current.ShortFallAmount.ToString() + "," + TotalAdvanceAmount.ToString() + "," + TotalDeduction.ToString() + "," + Deduction.ToString() + "," + Earning.ToString();
                sbNew.AppendLine(Column);
            }

            return sbNew;
        }

        /// <summary>
        /// Pivots monthly PF rows into one row per employee, with five amount columns for each
        /// month of the financial year. The DataSet holds the monthly PF rows first and the
        /// company-to-PF-group links second. A non-zero drp_PFGroup keeps only employees whose
        /// company is linked to that group.
        /// </summary>
        public List<DataTable> PFYearlyReport_Click(DataSet objDataSet, string drpFinancialYear, string drp_PFGroup)
        {
            List<DataTable> lstDataTable = new List<DataTable>();
            Payroll.PFYearlyReportDataTable objPFYearlyReportDataTable = new Payroll.PFYearlyReportDataTable();
            DataTable dtblPFYearlyReport = objDataSet.Tables[0];
            DataTable dtblEmployeeCompanyPFGroups = objDataSet.Tables[1];
            DataTable dtblEmployee = new DataTable();
            // Keeps the first row of each EmployeeId in the order the employees first appear,
            // which gives one loop pass per employee. The row-count guard is needed because
            // CopyToDataTable throws when there are no rows.
            if (dtblPFYearlyReport.Rows.Count > 0)
                dtblEmployee = dtblPFYearlyReport.Select().GroupBy(objDataRow => objDataRow["EmployeeId"]).Select(x => x.First()).CopyToDataTable(); //for distinct
            int FinancialYear1 = Convert.ToInt16(drpFinancialYear);
            foreach (DataRow drEmployee in dtblEmployee.Rows)
            {
                // The start date is recomputed for every employee because the month loop below
                // moves it forward. Without this reset, only the first employee would get monthly
                // values.
                DateTime dtFinancialYearStartDate = CommonFunction.GetFinancialYearBeginDateByYear_DateTime(FinancialYear1);
                DateTime dtFinancialYearEndDate = CommonFunction.GetFinancialYearEndDate_DateTimeByYear(FinancialYear1);
                DataRow[] drPFYearlyReports = dtblPFYearlyReport.Select("EmployeeId=" + drEmployee["EmployeeId"]?.ToString());
                if (drPFYearlyReports == null || drPFYearlyReports.Length == 0)
                    continue;

                // Descriptive columns and the PF number come from the employee's first monthly
                // row.
                Payroll.PFYearlyReportRow newRow = objPFYearlyReportDataTable.NewPFYearlyReportRow();
                newRow.EmployeeCode = drPFYearlyReports[0]["EmployeeCode"].ToString();
                newRow.EmployeeName = drPFYearlyReports[0]["EmployeeName"].ToString();
                newRow.DepartmentSName = drPFYearlyReports[0]["DepartmentSName"].ToString();
                newRow.Grade = drPFYearlyReports[0]["Grade"].ToString();
                newRow.Team = drPFYearlyReports[0]["Team"].ToString();
                newRow.Location = drPFYearlyReports[0]["Location"].ToString();
                newRow.CategorySName = drPFYearlyReports[0]["CategorySName"].ToString();
                newRow.EmployementType = drPFYearlyReports[0]["EmployementType"].ToString();
                newRow.Designation = drPFYearlyReports[0]["Designation"].ToString();
                newRow.PFNumber = drPFYearlyReports[0]["PFNo"].ToString();
                // A value of "0" turns the group filter off. Both the group and CompanyId go
                // through Convert.ToInt16, so values above 32767 throw OverflowException.
                if (Convert.ToInt16(drp_PFGroup) != 0)
                {
                    int CompanyId = Convert.ToInt16(drPFYearlyReports[0]["CompanyId"]);
                    int PFGroupId = Convert.ToInt16(drp_PFGroup);
                    if (dtblEmployeeCompanyPFGroups.Rows.Count > 0)
                    {
                        #region Company branch grouping
                        // Example: group 2 with an employee in company 3 keeps the employee only
                        // when a link row has CompanyId 3 and PFGroupId 2. If the link table is
                        // empty, every employee is skipped. A skipped employee's new row is simply
                        // dropped, since it was never added.
                        DataRow dr = dtblEmployeeCompanyPFGroups.Select("CompanyId=" + CompanyId + " and PFGroupId=" + PFGroupId).FirstOrDefault();
                        if (dr == null)
                            continue;
                        #endregion
                    }
                    else
                        continue;
                }
                // Steps one month at a time from the financial-year start to its end, inclusive.
                for (; dtFinancialYearStartDate <= dtFinancialYearEndDate; dtFinancialYearStartDate = dtFinancialYearStartDate.AddMonths(1))
                {
                    // A month matches only when a row's SalaryMonthYear equals the loop date
                    // written as year-month-day. A month with no match leaves that month's five
                    // columns unset.
                    DataRow drPFYearlyReport = drPFYearlyReports.CopyToDataTable().Select("SalaryMonthYear='" + dtFinancialYearStartDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    if (drPFYearlyReport != null)
                    {
                        // Column names join the current culture's abbreviated month name with a
                        // fixed suffix, so "Apr" and "EPSContri" address the column
                        // "AprEPSContri".
                        newRow[dtFinancialYearStartDate.ToString("MMM") + "EmployerPFGross"] = drPFYearlyReport["EmployerPFGross"];
                        newRow[dtFinancialYearStartDate.ToString("MMM") + "EmployeePFGross"] = drPFYearlyReport["PFGrossAmount"];
                        newRow[dtFinancialYearStartDate.ToString("MMM") + "EPFContriEE"] = drPFYearlyReport["PF_EmployeePFAmount"];
                        newRow[dtFinancialYearStartDate.ToString("MMM") + "EPFContriER"] = drPFYearlyReport["PFEmployeerPFAmount"];
                        newRow[dtFinancialYearStartDate.ToString("MMM") + "EPSContri"] = drPFYearlyReport["PFEmployeerPensionFundAmount"];
                    }
                }
                // The row joins the result only after every month has been filled, once for each
                // employee that passed the group filter.
                objPFYearlyReportDataTable.AddPFYearlyReportRow(newRow);
            }

            lstDataTable.Add(objPFYearlyReportDataTable);
            return lstDataTable;
        }
    }
}
