/*
 * Builds the actual-salary earning and deduction lines for one employee, a list of employees, or
 * every employee on a salary structure for a given month, and reads the FBP proof and arrear-day
 * data that go with them. The main method loads one multi-table DataSet of rate details, walks its
 * tables in a fixed order, and turns each row into an Earning or a Deduction. Each line is tagged
 * with a type string and usually with the journal-voucher code and name returned by JVManagement.
 * Statutory deductions are rebuilt for each statutory row from raw amounts, using print names from
 * the salary head master. SQL in this file is built by string concatenation, and every
 * caller-supplied id list goes through ToSafeIdList first; GetEmployeeFBPRecordDetails and the
 * per-employee GetEmployeeArrearDays open the connection themselves and close it in a finally
 * block.
 */
using eTimeMate_Library;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Office2010.Excel;
using eTimeMate_Library.ClassObj;
using EmployeeFBPRecordDetails = SmartOfficeStoreProcedureLibrary.Models.EmployeeFBPRecordDetails;
using Earning = SmartOfficeStoreProcedureLibrary.Models.Earning;
using Deduction = SmartOfficeStoreProcedureLibrary.Models.Deduction;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{   
public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>  
        /// Get Employee Actual Salary Rate details By Employee Id
        /// </summary>
        
        public Tuple<List<Earning>, List<Deduction>> GetEmployeeActualSalaryRateDetailsByEmployeeId(int SalaryStructureId, int EmployeeId, DateTime SalaryMonthYear, bool IsFetchForJV = false, string EmployeeIds = "")
        {
            // These flags are read once, before any loop, and decide further down whether the
            // employer PF and employer ESI lines appear on the payslip.
            var IsIncludeEmployerPF = false;
            var IsIncludeEmployerESI = false;
            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            IsIncludeEmployerPF = objSalaryHeadManagement.IsIncludeEmployerPF();
            IsIncludeEmployerESI = objSalaryHeadManagement.IsIncludeEmployerESI();
            var objstandardSalaryHeadIds = objSalaryHeadManagement.GetStandardSalaryHeadIds();
            var dsEmpRate = new DataSet();
            var condition = "";
            // A positive EmployeeId takes precedence over EmployeeIds, so a caller that passes
            // both gets only the single employee; with neither, the condition stays empty and the
            // rate query runs unfiltered.
            if (EmployeeId > 0)
            {
                condition = "Employees.EmployeeId=" + EmployeeId.ToString();
            }
            else if (!string.IsNullOrWhiteSpace(EmployeeIds))
            {
                // ToSafeIdList drops entries that do not parse as integers, so an input of "3,x,5"
                // produces the condition "Employees.EmployeeId in(3,5)".
                condition = "Employees.EmployeeId in(" + ToSafeIdList(EmployeeIds) + ")";
            }
            else condition = "";
            var objDataTables = GetFixMasterDataTable(SalaryStructureId, SalaryMonthYear.ToString("yyyy-MM-dd"));
            var dtSalaryHeads = objDataTables.Tables[0];
            var dtStructureSalaryHeads = objDataTables.Tables[1];
            var dtAdditionalEarnings = objDataTables.Tables[2];
            var dtAdditionalDeductions = objDataTables.Tables[3];

            // The month is passed already wrapped in single quotes ('yyyy-MM-dd'), so the callee
            // receives a ready SQL literal and not a bare date string.
            dsEmpRate = GetEmployeeActualFixedSalaryRateDetailsDataSet(SalaryStructureId, "'" + SalaryMonthYear.ToString("yyyy-MM-dd") + "'", condition,true,true);

            List<EmployeeActualFixedSalaryRateDetails> empSalaryRateDetails = new List<EmployeeActualFixedSalaryRateDetails>();
            List<Earning> earningLst = new List<Earning>();
            List<Deduction> deductionLst = new List<Deduction>();
            // The tables are read by position, so each index here depends on the order of result
            // sets returned by GetEmployeeActualFixedSalaryRateDetailsDataSet, and any change to
            // that order shifts every assignment below.
            var empActualSalary = dsEmpRate.Tables[4];//ActualSalaryStructureHeads
            var empStaticDeductions = dsEmpRate.Tables[5];//StaticDeductions
            var empActualAdditionalEarning = dsEmpRate.Tables[6];//AdditionalEarnings
            var empActualAdditionalDeduction = dsEmpRate.Tables[7];//AdditionalDeduction
            var dtEmpAdvance = dsEmpRate.Tables[8];
            var dtEmpLoanRecovery = dsEmpRate.Tables[9];
            var dtEmpStatutoryDeductions = dsEmpRate.Tables[10];
            var dtEmpFBP = dsEmpRate.Tables[13];
            var dtEmpNonFBP = dsEmpRate.Tables[14];
            var dtEmployeeArrearDays = dsEmpRate.Tables[15];
            var dttEmpPfEsiDetailsForOtherDays = dsEmpRate.Tables[19];
            var dttEmpPfEsiDetailsForArrearDays = dsEmpRate.Tables[20];
            var dtEmpPfEsiDetailsForLoPDays = dsEmpRate.Tables[21];
            // Provides the full salary head master, which the statutory loop searches by
            // SalaryHeadName to find print names.
            var dtAlSalaryHeads = objSalaryHeadManagement.GetAllSalaryHeads();
            // Each structure head becomes one "ActualEarning" line; in multi-employee mode, rows
            // from all employees go into the same list, and only DepartmentSName tells them apart.
            foreach (DataRow salaryHead in empActualSalary.Rows)
            {
                var IsTaxable = false;
                string salaryHeadName;
                string salaryHeadPrintName;
                var salaryHeadId = salaryHead["SalaryHeadId"].ToString();
                // A new JVManagement is created and queried for every row, so each head costs a
                // separate JV lookup.
                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                var objJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(Convert.ToInt32(salaryHeadId));
                // A structure head is marked taxable only when the same SalaryHeadId also appears
                // in the FBP table; in that case its name is prefixed below, so "Conveyance"
                // becomes "Taxable Conveyance", while the print name stays unchanged.
                if (dtEmpFBP.Rows.Count > 0)
                {
                    var FbpRow = dtEmpFBP.Select("SalaryHeadId=" + salaryHead["SalaryHeadId"]?.ToString()).FirstOrDefault();
                    if (FbpRow != null)
                        IsTaxable = true;
                }
                salaryHeadName = Convert.ToString(salaryHead["SalaryHeadName"]);
                salaryHeadPrintName = Convert.ToString(salaryHead["SalaryHeadPrintName"]);

                if (IsTaxable)
                {
                    salaryHeadName = "Taxable " + salaryHeadName;
                }
                // When a column is null, the payslip, paid-in-salary and gross-rate flags default
                // to true, IsAllowNegativeValue defaults to false, ModeOfPayment defaults to
                // "BankTransfer" and DisplayOrderId defaults to 0.
                earningLst.Add(new Earning()
                {
                    JVCode = objJVDetails.JVCode,
                    JVName = objJVDetails.JVName,
                    EarningType = "ActualEarning",
                    DisplayOrderId = salaryHead["DisplayOrderId"] == DBNull.Value ? 0 : Convert.ToInt32(salaryHead["DisplayOrderId"]),
                    EarningId = Convert.ToInt32(salaryHead["SalaryHeadId"]),
                    EarningName = salaryHeadName,
                    PrintEarningName = salaryHeadPrintName,
                    EarningAmount = Convert.ToDecimal(salaryHead["SalaryHeadAmount"]),
                    DepartmentSName = Convert.ToString(salaryHead["DepartmentSName"]),
                    IsPayInSalaryPayslip = salaryHead["IsPayInSalaryPayslip"] == DBNull.Value || Convert.ToBoolean(salaryHead["IsPayInSalaryPayslip"]),
                    IsPayInReimbrusmentPayslip = salaryHead["IsPayInReimbrusmentPayslip"] == DBNull.Value || Convert.ToBoolean(salaryHead["IsPayInReimbrusmentPayslip"]),
                    IsPayFBPTaxable = IsTaxable,
                    IsPaidInSalary = salaryHead["IsPaidInSalary"] == DBNull.Value || Convert.ToBoolean(salaryHead["IsPaidInSalary"]),
                    ModeOfPayment = salaryHead["ModeOfPayment"] == DBNull.Value ? "BankTransfer" : Convert.ToString(salaryHead["ModeOfPayment"]),
                    IsShowInGrossRate = salaryHead["IsShowInGrossRate"] == DBNull.Value || Convert.ToBoolean(salaryHead["IsShowInGrossRate"]),
                    IsAllowNegativeValue = salaryHead["IsAllowNegativeValue"] != DBNull.Value && Convert.ToBoolean(salaryHead["IsAllowNegativeValue"])
                });
            }
            // The amount for non-FBP-table rows comes from SubmittedProffAmount, not from a salary
            // head amount, and IsPayFBPTaxable is always false for these lines.
            foreach (DataRow row in dtEmpNonFBP.Rows)
            {
                bool IsPayInSalaryPayslip = row["IsPayInSalaryPayslip"] != DBNull.Value && Convert.ToBoolean(row["IsPayInSalaryPayslip"]);
                bool IsPayInReimbursementPayslip = row["IsPayInReimbrusmentPayslip"] != DBNull.Value && Convert.ToBoolean(row["IsPayInReimbrusmentPayslip"]);
                string FBPName = Convert.ToString(row["SalaryHeadName"]);
                var SalaryHeadId = Convert.ToString(row["SalaryHeadId"]);
                var FBPCaption = Convert.ToString(row["SalaryHeadPrintName"]);
                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                var objJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(Convert.ToInt32(SalaryHeadId));
                // A row is added only when at least one of its two payslip flags is set and
                // non-null; rows with both flags false or null are skipped.
                if (IsPayInSalaryPayslip || IsPayInReimbursementPayslip)
                    earningLst.Add(new Earning()
                    {
                        JVCode = objJVDetails.JVCode,
                        JVName = objJVDetails.JVName,
                        EarningType = "FBPEarning",
                        DisplayOrderId = row["DisplayOrderId"] == DBNull.Value ? 0 : Convert.ToInt32(row["DisplayOrderId"]),
                        EarningId = Convert.ToInt32(row["SalaryHeadId"]),
                        EarningName = FBPName,
                        PrintEarningName = FBPCaption,
                        EarningAmount = Convert.ToDecimal(row["SubmittedProffAmount"]),
                        DepartmentSName = Convert.ToString(row["DepartmentSName"]),
                        IsPayInSalaryPayslip = row["IsPayInSalaryPayslip"] == DBNull.Value || Convert.ToBoolean(row["IsPayInSalaryPayslip"]),
                        IsFBP = row["IsFBP"] != DBNull.Value && Convert.ToBoolean(row["IsFBP"]),
                        IsPayRemainingAmountTaxableAtEnd = row["IsPayRemainingAmountTaxableAtEnd"] != DBNull.Value && Convert.ToBoolean(row["IsPayRemainingAmountTaxableAtEnd"]),
                        IsPayInReimbrusmentPayslip = row["IsPayInReimbrusmentPayslip"] == DBNull.Value || Convert.ToBoolean(row["IsPayInReimbrusmentPayslip"]),
                        IsPayFBPTaxable = false,
                        IsPaidInSalary = row["IsPaidInSalary"] == DBNull.Value || Convert.ToBoolean(row["IsPaidInSalary"]),
                        ModeOfPayment = row["ModeOfPayment"] == DBNull.Value ? "BankTransfer" : Convert.ToString(row["ModeOfPayment"]),
                        IsAllowNegativeValue = row["IsAllowNegativeValue"] != DBNull.Value && Convert.ToBoolean(row["IsAllowNegativeValue"])
                    });
            }
            // Static deductions become "ActualDeduction" lines; null payslip and total-deduction
            // flags count as true.
            foreach (DataRow salaryHead in empStaticDeductions.Rows)
            {

                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                var objJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(Convert.ToInt32(salaryHead["SalaryHeadId"]));
                deductionLst.Add(new Deduction()
                {
                    JVCode = objJVDetails.JVCode,
                    JVName = objJVDetails.JVName,
                    DeductionType = "ActualDeduction",
                    DeductionId = Convert.ToInt32(salaryHead["SalaryHeadId"]),
                    DisplayOrderId = salaryHead["DisplayOrderId"] == DBNull.Value ? 0 : Convert.ToInt32(salaryHead["DisplayOrderId"]),
                    DeductionName = Convert.ToString(salaryHead["SalaryHeadName"]),
                    DepartmentSName = Convert.ToString(salaryHead["DepartmentSName"]),
                    PrintDeductionName = Convert.ToString(salaryHead["SalaryHeadPrintName"]),
                    IsPayInSalaryPayslip = salaryHead["IsPayInSalaryPayslip"] == DBNull.Value || Convert.ToBoolean(salaryHead["IsPayInSalaryPayslip"]),
                    DeductionAmount = Convert.ToDecimal(salaryHead["SalaryHeadAmount"]),
                    IsShowInTotalDeduction = salaryHead["IsShowInTotalDeduction"] == DBNull.Value || Convert.ToBoolean(salaryHead["IsShowInTotalDeduction"])
                });
            }

            // Additional earnings have no display order in their own row, so they are numbered
            // from 21 upward: three rows get 21, 22 and 23.
            int maxNum = 20;
            foreach (DataRow empAdditionalEarning in empActualAdditionalEarning.Rows)
            {
                maxNum = maxNum + 1;
                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                var objJVDetails = objJVManagement.GetJVDetailsByAdditionalEarningId(Convert.ToInt32(empAdditionalEarning["AdditionalEarningId"]));
                earningLst.Add(new Earning()
                {
                    JVCode = objJVDetails.JVCode,
                    JVName = objJVDetails.JVName,
                    IsShowInOtherExpense = objJVDetails.IsShowInOtherExpense,
                    EarningType = "AdditionalEarning",
                    EarningId = Convert.ToInt32(empAdditionalEarning["AdditionalEarningId"]),
                    EarningName = Convert.ToString(empAdditionalEarning["AdditionalEarningName"]),
                    DepartmentSName = Convert.ToString(empAdditionalEarning["DepartmentSName"]),
                    EarningAmount = Convert.ToDecimal(empAdditionalEarning["Amount"]),
                    PrintEarningName = Convert.ToString(empAdditionalEarning["AdditionalEarningName"]),
                    IsPaidInSalary = empAdditionalEarning["IsPaidInSalary"] == DBNull.Value || Convert.ToBoolean(empAdditionalEarning["IsPaidInSalary"]),
                    ModeOfPayment = empAdditionalEarning["ModeOfPayment"] == DBNull.Value ? "BankTransfer" : Convert.ToString(empAdditionalEarning["ModeOfPayment"]),
                    IsPayInSalaryPayslip = empAdditionalEarning["IsPaidInSalary"] == DBNull.Value || Convert.ToBoolean(empAdditionalEarning["IsPaidInSalary"]),

                    DisplayOrderId = maxNum
                });
            }
            // Additional deductions restart the counter and are numbered from 21 too, which is
            // independent of the earning numbering above.
            maxNum = 20;
            foreach (DataRow empAdditionalDeduction in empActualAdditionalDeduction.Rows)
            {
                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                var objJVDetails = objJVManagement.GetJVDetailsByAdditionalDeductionId(Convert.ToInt32(empAdditionalDeduction["AdditionalDeductionId"]));
                maxNum = maxNum + 1;
                deductionLst.Add(new Deduction()
                {
                    JVCode = objJVDetails.JVCode,
                    JVName = objJVDetails.JVName,
                    DeductionType = "AdditionalDeduction",
                    DeductionId = Convert.ToInt32(empAdditionalDeduction["AdditionalDeductionId"]),
                    DeductionName = Convert.ToString(empAdditionalDeduction["AdditionalDeductionName"]),
                    PrintDeductionName = Convert.ToString(empAdditionalDeduction["AdditionalDeductionName"]),
                    DepartmentSName = Convert.ToString(empAdditionalDeduction["DepartmentSName"]),
                    DeductionAmount = Convert.ToDecimal(empAdditionalDeduction["Amount"]),
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                    DisplayOrderId = maxNum
                });
            }

            // Advances are numbered from 31 upward, so they sort after the additional deductions
            // as long as there are fewer than eleven of those.
            maxNum = 30;
            foreach (DataRow empAdvance in dtEmpAdvance.Rows)
            {
                maxNum = maxNum + 1;
                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                var objJVDetails = objJVManagement.GetJVDetailsByAdvanceId(Convert.ToInt32(empAdvance["AdvanceId"]));
                deductionLst.Add(new Deduction()
                {
                    JVCode = objJVDetails.JVCode,
                    JVName = objJVDetails.JVName,
                    DeductionType = "EmployeeAdvance",
                    DeductionId = Convert.ToInt32(empAdvance["AdvanceId"]),
                    DeductionName = Convert.ToString(empAdvance["AdvanceName"]),
                    PrintDeductionName = Convert.ToString(empAdvance["AdvanceName"]),
                    DepartmentSName = Convert.ToString(empAdvance["DepartmentSName"]),
                    DeductionAmount = Convert.ToDecimal(empAdvance["AmountRecovered"]),
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                    DisplayOrderId = maxNum
                });
            }
            // Loan recoveries are numbered from 41 upward and get no JV lookup, so their JVCode,
            // JVName and DepartmentSName keep the Deduction defaults.
            maxNum = 40;
            foreach (DataRow empLoanRecovery in dtEmpLoanRecovery.Rows)
            {
                maxNum = maxNum + 1;
                deductionLst.Add(new Deduction()
                {
                    DeductionType = "EmployeeLoan",
                    DeductionId = Convert.ToInt32(empLoanRecovery["LoanId"]),
                    DeductionName = Convert.ToString(empLoanRecovery["LoanName"]),
                    PrintDeductionName = Convert.ToString(empLoanRecovery["LoanName"]),
                    DeductionAmount = Convert.ToDecimal(empLoanRecovery["AmountRecovered"]),
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                    DisplayOrderId = maxNum
                });
            }
            // The statutory rows are filtered by the single EmployeeId here.
            var arrEmployeeRow = dtEmpStatutoryDeductions.Select("EmployeeId=" + EmployeeId.ToString());
            // An empty Select filter returns every row, so in list or all-employee mode one set of
            // statutory lines is added for each statutory row returned.
            if (EmployeeId == 0)
                arrEmployeeRow = dtEmpStatutoryDeductions.Select("");

            foreach (var row in arrEmployeeRow)
            {


                decimal empPf = 0;
                decimal employerPf = 0;
                decimal emplpyerEsi = 0;
                decimal empESIAmount = 0;
                var objJVManagement = new JVManagement(_tenantDbContext, objSessionSystemUser);
                // The JV details for the statutory heads are fetched by fixed salary head ids, and
                // all nine lookups are repeated for every statutory row.
                var PFEmployeeJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(4);
                var PFEmployerJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(9);
                var ESIEmployeeJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(6);
                var ESIEmployerJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(10);
                var TDSJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(8);
                var PTJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(5);
                var VolPFJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(7);
                var EmployerLWFJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(17);
                var EmployeeLWFJVDetails = objJVManagement.GetJVDetailsBySalaryHeadId(16);
                // The employee PF amount is the base amount plus the supplementary amount, with
                // null counting as 0; for example 1800 and 150 give 1950.
                empPf = row["PF_EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PF_EmployeePFAmount"]);
                // Convert.ToInt32 rounds a fractional supplementary value to the nearest whole
                // number before the addition, using banker's rounding, so 150.5 becomes 150 and
                // 151.5 becomes 152.
                empPf += row["SupplementaryEmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(row["SupplementaryEmployeePFAmount"]);

                // The base employee ESI is converted through Convert.ToInt32, while the
                // supplementary part keeps its decimals.
                empESIAmount = row["EmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToInt32(row["EmployeeESIAmount"]);
                empESIAmount += row["SupplementaryEmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SupplementaryEmployeeESIAmount"]);
                // Both employer ESI parts go through Convert.ToInt64, so each is rounded to a
                // whole number before they are summed.
                emplpyerEsi = (row["EmployerESIAmount"] == DBNull.Value ? 0 : Convert.ToInt64(row["EmployerESIAmount"])) + (row["SupplementaryEmployerESIAmount"] == DBNull.Value ? 0 : Convert.ToInt64(row["SupplementaryEmployerESIAmount"]));

                employerPf = row["PF_EmployeerPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PF_EmployeerPFAmount"]);
                // The EPF/EPS difference contribution is added to the employer PF amount after
                // being rounded to an integer.
                employerPf += row["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToInt32(row["EPF_EPS_DiffContri"]);

                decimal TotalTax = 0;
                // The TDS line carries the regular tax deducted plus any one-time tax; for example
                // 1200 and 300 give 1500.
                TotalTax = row["TotalTaxDeducted"] == DBNull.Value ? 0 : Convert.ToDecimal(row["TotalTaxDeducted"]);
                TotalTax += row["OneTimeTax"] == DBNull.Value ? 0 : Convert.ToDecimal(row["OneTimeTax"]);
                var DepartmentSName = row["DepartmentSName"].ToString();

                // These lookups search the salary head master by exact name, and only the first
                // match is used.
                var salaryHeadNameView = dtAlSalaryHeads.Select("SalaryHeadName='PT'").FirstOrDefault();
                var salaryHeadNameESI = dtAlSalaryHeads.Select("SalaryHeadName='ESI'").FirstOrDefault();
                var salaryHeadNameVolPF = dtAlSalaryHeads.Select("SalaryHeadName='Vol PF'").FirstOrDefault();
                var salaryHeadNameTDS = dtAlSalaryHeads.Select("SalaryHeadName='TDS'").FirstOrDefault();
                var salaryHeadNameEmployeeLWF = dtAlSalaryHeads.Select("SalaryHeadName='EmployeeLWF'").FirstOrDefault();
                var salaryHeadNameEmployee = dtAlSalaryHeads.Select("SalaryHeadName='EmployeePF'").FirstOrDefault();
                var salaryHeadNameEmployer = dtAlSalaryHeads.Select("SalaryHeadName='EmployerPF'").FirstOrDefault();
                // Each print name falls back to a fixed label when the head master has no row with
                // the matching name.
                var salaryHeadPrintNamePT = "PT";
                if (salaryHeadNameView != null)
                    salaryHeadPrintNamePT = salaryHeadNameView["SalaryHeadPrintName"].ToString();

                var salaryHeadPrintNameESI = "ESI";
                if (salaryHeadNameESI != null)
                    salaryHeadPrintNameESI = salaryHeadNameESI["SalaryHeadPrintName"].ToString();
                var salaryHeadPrintNameVolPF = "VOL PF";
                if (salaryHeadNameVolPF != null)
                    salaryHeadPrintNameVolPF = salaryHeadNameVolPF["SalaryHeadPrintName"].ToString();
                var salaryHeadPrintNameTDS = "TDS";
                if (salaryHeadNameTDS != null)
                    salaryHeadPrintNameTDS = salaryHeadNameTDS["SalaryHeadPrintName"].ToString();
                var salaryHeadPrintNameEmployeeLWF = "EmployeeLWF";
                if (salaryHeadNameEmployeeLWF != null)
                    salaryHeadPrintNameEmployeeLWF = salaryHeadNameEmployeeLWF["SalaryHeadPrintName"].ToString();
                var salaryHeadPrintNameEmployee = "EmployeePF";
                if (salaryHeadNameEmployee != null)
                    salaryHeadPrintNameEmployee = salaryHeadNameEmployee["SalaryHeadPrintName"].ToString();
                var salaryHeadPrintNameEmployer = "EmployerPF";
                if (salaryHeadNameEmployer != null)
                    salaryHeadPrintNameEmployer = salaryHeadNameEmployer["SalaryHeadPrintName"].ToString();
                // The DeductionId values for the statutory lines come from the tuple positions of
                // GetStandardSalaryHeadIds, not from the statutory row itself.
                deductionLst.Add(new Deduction()
                {
                    JVCode = PFEmployeeJVDetails.JVCode,
                    DepartmentSName = DepartmentSName,
                    JVName = PFEmployeeJVDetails.JVName,
                    DeductionId = objstandardSalaryHeadIds.Item2,
                    DeductionName = "EmployeePF",
                    DeductionType = "EmployeePF",
                    PrintDeductionName = salaryHeadPrintNameEmployee,
                    DeductionAmount = empPf,
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                });
                deductionLst.Add(new Deduction()
                {
                    JVCode = PTJVDetails.JVCode,
                    DepartmentSName = DepartmentSName,
                    JVName = PTJVDetails.JVName,
                    DeductionType = "PT",
                    DeductionId = objstandardSalaryHeadIds.Item3,
                    DeductionName = "PT",
                    PrintDeductionName = salaryHeadPrintNamePT,
                    DeductionAmount = row["PTAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PTAmount"]),
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                });
                deductionLst.Add(new Deduction()
                {
                    JVCode = ESIEmployeeJVDetails.JVCode,
                    DepartmentSName = DepartmentSName,
                    JVName = ESIEmployeeJVDetails.JVName,
                    DeductionType = "ESI",
                    DeductionId = objstandardSalaryHeadIds.Item4,
                    DeductionName = "ESI",
                    PrintDeductionName = salaryHeadPrintNameESI,
                    DeductionAmount = empESIAmount,
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                });
                deductionLst.Add(new Deduction()
                {
                    JVCode = VolPFJVDetails.JVCode,
                    DepartmentSName = DepartmentSName,
                    JVName = VolPFJVDetails.JVName,
                    DeductionType = "VolPF",
                    DeductionId = objstandardSalaryHeadIds.Item5,
                    DeductionName = "Vol PF",
                    PrintDeductionName = salaryHeadPrintNameVolPF,
                    DeductionAmount = row["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["PF_EmployeeVolPFAmount"]),
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true
                });
                deductionLst.Add(new Deduction()
                {
                    JVCode = TDSJVDetails.JVCode,
                    DepartmentSName = DepartmentSName,
                    JVName = TDSJVDetails.JVName,
                    DeductionType = "TDS",
                    DeductionId = objstandardSalaryHeadIds.Item6,
                    DeductionName = "TDS",
                    PrintDeductionName = salaryHeadPrintNameTDS,
                    DeductionAmount = TotalTax,
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true
                });
                // The employer PF line is added when it is configured for the payslip or when the
                // data is fetched for JV. When it is included only for JV, IsPayInSalaryPayslip is
                // false, so the line is present but not shown on the payslip.
                if (IsIncludeEmployerPF || IsFetchForJV)
                {
                    deductionLst.Add(new Deduction()
                    {
                        JVCode = PFEmployerJVDetails.JVCode,
                        JVName = PFEmployerJVDetails.JVName,
                        DeductionType = "EmployerPF",
                        DeductionId = objstandardSalaryHeadIds.Item7,
                        DeductionName = "Employer PF",
                        PrintDeductionName = salaryHeadPrintNameEmployer,
                        DeductionAmount = employerPf,
                        IsPayInSalaryPayslip = IsIncludeEmployerPF,
                        IsShowInTotalDeduction = true,
                        DepartmentSName = DepartmentSName
                    });
                }
                // The employer ESI line follows the same rule as employer PF, and it reuses the
                // ESI print name because the employer head has no separate lookup.
                if (IsIncludeEmployerESI || IsFetchForJV)
                {
                    deductionLst.Add(new Deduction()
                    {
                        JVCode = ESIEmployerJVDetails.JVCode,
                        JVName = ESIEmployerJVDetails.JVName,
                        DeductionType = "EmployerESI",
                        DeductionId = objstandardSalaryHeadIds.Item8,
                        DeductionName = "Employer ESI",
                        PrintDeductionName = salaryHeadPrintNameESI,
                        DeductionAmount = emplpyerEsi,
                        IsPayInSalaryPayslip = IsIncludeEmployerESI,
                        IsShowInTotalDeduction = true,
                        DepartmentSName = DepartmentSName
                    });
                }
                // The employee LWF line is always added, with a null contribution counting as 0.
                deductionLst.Add(new Deduction()
                {
                    JVCode = EmployeeLWFJVDetails.JVCode,
                     JVName = EmployeeLWFJVDetails.JVName,
                    DepartmentSName = DepartmentSName,
                    DeductionType = "EmployeeLWF",
                    DeductionId = objstandardSalaryHeadIds.Item11,
                    DeductionName = "EmployeeLWF",
                    PrintDeductionName = salaryHeadPrintNameEmployeeLWF,
                    IsPayInSalaryPayslip = true,
                    IsShowInTotalDeduction = true,
                    DeductionAmount = row["LWFEmployeeContri"] == DBNull.Value ? 0 : Convert.ToDecimal(row["LWFEmployeeContri"]),
                });
            }
            // Item1 holds the earnings, in the order actual, FBP and additional; Item2 holds the
            // deductions, in the order static, additional, advance, loan and statutory.
            return new Tuple<List<Earning>, List<Deduction>> (earningLst, deductionLst);
        }
        /// <summary>
        /// Returns the approved FBP proof submissions for the month, grouped into one row array per
        /// EmployeeId, so that callers can look up each employee's rows with a single query.
        /// </summary>
        public Dictionary<int, DataRow[]> GetEmployeeFBPRecordDetailsDict(DateTime PaidInMonth, string EmployeeIds)
        {
            // The month is formatted as yyyy-MM-dd and wrapped in # delimiters, only approved rows
            // (IsApproved=1) are kept, and the id list passes through ToSafeIdList.
            string FBPDetailsQuery = "SELECT     PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, EmployeeId,SubmittedProffAmount, IsApproved,"
                           + "PaidInMonth, SalaryHeadName,IsPayInReimbrusmentPayslip,IsPayInSalaryPayslip "
                          + "  FROM  PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN "
                          + " PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId "
                          + " where PaidInMonth=#" + PaidInMonth.ToString("yyyy-MM-dd") + "# and IsApproved=1 and EmployeeId in (" + ToSafeIdList(EmployeeIds) + ")";

            DataTable dtEmpFBPDetails = SmartOfficePayroll_ReturnDataTable(FBPDetailsQuery, "");
            // Field<int> reads EmployeeId as an int, and employees with no approved rows get no
            // key in the dictionary.
            var result = dtEmpFBPDetails.AsEnumerable()
                            .GroupBy(row => row.Field<int>("EmployeeId"))
                            .ToDictionary(g => g.Key, g => g.ToArray());

            // Now 'result' holds rows grouped by EmployeeId
            return result;
        }
        /// <summary>
        /// Returns the approved FBP rows for one employee and month as EmployeeFBPRecordDetails
        /// objects; the connection is opened here and closed in the finally block, even when the
        /// query throws.
        /// </summary>
        public List<EmployeeFBPRecordDetails> GetEmployeeFBPRecordDetails(DateTime PaidInMonth, int EmployeeId)
        {
            DataSet dsEmpFBPDetails = new DataSet();
            var employeeFBPRecordDetails = new List<EmployeeFBPRecordDetails>();
            try
            {
                OpenConnection();
                // This text names the submission table, but the Replace in the fill call swaps
                // that name out before the query runs.
                string FBPDetailsQuery = "SELECT     PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId, EmployeeId,SubmittedProffAmount, IsApproved,"
                               + "PaidInMonth, SalaryHeadName,IsPayInReimbrusmentPayslip,IsPayInSalaryPayslip "
                              + "  FROM  PRoll_FBPEmployeeProfSubmissionDetails INNER JOIN "
                              + " PRoll_SalaryHeads ON PRoll_FBPEmployeeProfSubmissionDetails.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId "
                              + " where PaidInMonth=#" + PaidInMonth.ToString("yyyy-MM-dd") + "# and   EmployeeId=" + EmployeeId.ToString() + " and IsApproved=1";
                // Replace changes every occurrence of the name, including the SELECT column, the
                // FROM clause and the ON clause, so the query actually reads
                // PRoll_FBPMonthlyPaidProofDetails joined to the salary heads.
                SmartOfficePayroll_FillDataset(FBPDetailsQuery.Replace("PRoll_FBPEmployeeProfSubmissionDetails", "PRoll_FBPMonthlyPaidProofDetails"),
               "", dsEmpFBPDetails, "");
                // Only the first table of the DataSet is mapped, and it holds the single result
                // set of the query above.
                employeeFBPRecordDetails = CommonFunction.ConvertDataTable<EmployeeFBPRecordDetails>(dsEmpFBPDetails.Tables[0]);
            }
            finally
            {
                // The DataSet is disposed after conversion, which is why the mapped list, not the
                // table, is what gets returned.
                dsEmpFBPDetails.Dispose();
                CloseConnection();
            }

            return employeeFBPRecordDetails;
        }
        /// <summary>
        /// Returns the partial arrear days of every employee for the payroll month, one row per
        /// employee record in the arrear table.
        /// </summary>
        public DataTable GetEmployeeArrearDays(DateTime PayrollMonth)
        {

            // The date is wrapped in # delimiters, in the same style as the FBP queries.
            string query = "select ArrearPartialDays,EmployeeId from proll_EmployeeArrear    where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "#";
            return SmartOfficePayroll_ReturnDataTable(query, "");
        }
        /// <summary>
        /// Returns the partial arrear days of one employee for the month as a decimal, opening the
        /// connection itself and closing it in the finally block.
        /// </summary>
        public decimal GetEmployeeArrearDays(DateTime PayrollMonth, string EmployeeId)
        {

            decimal arrearDays = 0;
            try
            {
                OpenConnection();
                // The id text passes through ToSafeIdList, so a non-numeric value is stripped
                // before it reaches the equality test.
                string query = "select ArrearPartialDays from proll_EmployeeArrear    where PayrollMonth=#" + PayrollMonth.ToString("yyyy-MM-dd") + "# and   EmployeeId=" + ToSafeIdList(EmployeeId);
                arrearDays = SmartOfficePayroll_ExecuteScalarDecimal(query, "");
            }
            finally
            {
                CloseConnection();
            }
            return arrearDays;
        }
        /// <summary>
        /// Keeps only numeric ids of a comma separated id list
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            // Null or whitespace input is returned unchanged, so null stays null and blank text
            // stays blank.
            if (string.IsNullOrWhiteSpace(ids))
                return ids;
            // Each entry is trimmed and kept only if int.TryParse accepts it, then re-rendered
            // through int.Parse; values outside the int range are dropped.
            var safeIds = ids.Split(',')
                            .Select(id => id.Trim())
                            .Where(id => int.TryParse(id, out int parsedId))
                            .Select(id => int.Parse(id).ToString());
            // For example, " 12, abc,007" becomes "12,7", and an input in which no entry parses
            // yields an empty string.
            return string.Join(",", safeIds);
        }
    }
}
