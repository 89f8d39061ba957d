/*
 * Builds a flat salary report table with one row per employee for one salary structure and payroll
 * month. It first defines fixed columns. It then adds columns named after the employee custom
 * fields and after each distinct earning, FBP, additional, deduction, advance, theoretical,
 * expense and statutory head found in the dataset that
 * GetEmployeeActualFixedSalaryRateDetailsDataSet returns. The dataset's rows are grouped into
 * dictionaries keyed by EmployeeId. A parallel loop then fills one detached row per employee from
 * those dictionaries and from further per-employee queries, and appends it to the shared table
 * under a lock. At the end the table is sorted and numbered, so the columns must all exist before
 * the loop starts and the numbering must come after the sort.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using EmployeeTheoriticalEarningSalaryRates = SmartOfficeStoreProcedureLibrary.Models.EmployeeTheoriticalEarningSalaryRates;
using EmployeeTheoriticalDeductionSalaryRates = SmartOfficeStoreProcedureLibrary.Models.EmployeeTheoriticalDeductionSalaryRates;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns the report table for employees of SalaryStructureId in the month
        /// SalaryMonthYear. FilterExpression and IsConsiderHoldEmployeeSalary are passed unchanged
        /// to the dataset call. EmployeeSortBy is applied to the DefaultView after any "order by "
        /// prefix is removed, and a sort string the view rejects leaves the rows in completion
        /// order. When IsIncludeTheoriticalHeads is true, the employees are taken from the
        /// theoretical earning rows instead of the earned rows. In that mode the pay-day and leave
        /// columns keep their zero defaults, and the Component{...} statutory columns are
        /// calculated.
        /// </summary>
        public DataTable GetEmployeeEarnedFixedSalaryRateDetailsDataTable_CustomizeReport(int SalaryStructureId, DateTime SalaryMonthYear, string FilterExpression, bool IsConsiderHoldEmployeeSalary, string EmployeeSortBy = "stringCode,NumericCode", bool IsIncludeTheoriticalHeads = false)
        {
            // This instance is reused later inside the parallel loop, where each deduction head is
            // looked up by name.
            SalaryHeadManagement objSalaryHeadManagement = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            var ids = objSalaryHeadManagement.GetStandardSalaryHeadIds();

            // This empty DataSet is replaced by the stored-procedure result further down. It is
            // disposed only after the parallel loop, because the grouped lookups keep references
            // to its rows.
            DataSet objDataSet = new DataSet();
            // These typed lists are refilled from the dataset tables. They are used to collect the
            // distinct head names and employee ids, and the advance list also supplies the stored
            // advance names used by the pending-balance query.
            List<EmployeeEarnedEarningSalaryRates> objEmployeeEarnedEarningSalaryRatesList = new List<EmployeeEarnedEarningSalaryRates>();
            List<EmployeeEarnedEarningSalaryRates> objEmployeeEarnedDeductionSalaryRatesList = new List<EmployeeEarnedEarningSalaryRates>();
            List<EmployeeAdditionalEarning> objEmployeeAdditionalEarning_List = new List<EmployeeAdditionalEarning>();
            List<EmployeeAdditionalDeduction> objEmployeeAdditionalDeduction_List = new List<EmployeeAdditionalDeduction>();
            List<EmployeeAdvancePaymentDetails> objEmployeeAdvancePaymentDetails_List = new List<EmployeeAdvancePaymentDetails>();
            List<EmployeeTheoriticalEarningSalaryRates> objEmployeeTheoriticalEarningSalaryRates_List = new List<EmployeeTheoriticalEarningSalaryRates>();
            List<EmployeeTheoriticalDeductionSalaryRates> objEmployeeTheoriticalDeductionSalaryRates_List = new List<EmployeeTheoriticalDeductionSalaryRates>();
            List<EmployeeEarnedEarningSalaryRates> objEmployeeEarnedFBPEarningSalaryRatesList = new List<EmployeeEarnedEarningSalaryRates>();


            // The output table. Columns are added in a fixed order: identity and master data
            // first, then day and leave counts, totals, custom fields, dynamic head columns,
            // statutory columns and expense columns. The order of cells in each row's ItemArray
            // follows this column order.
            DataTable objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable = new DataTable();
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmployeeFixedEarningSalaryRateDetailsId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmployeeId", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("CompanyId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("DepartmentId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmployementTypeId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("GradeId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("LocationId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("TeamId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("CategoryId", typeof(int));

            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("SalaryHeadId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmployeeCode", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("StringCode", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("NumericCode", typeof(long));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmployeeName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("SalaryStructureName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("CompanySName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("DepartmentSName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("CategorySName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("Grade", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("Team", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("Location", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("Designation", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("PayrollMonth", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("IFSCCode", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("AccountHolder", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("BankAccountNumber", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("FatherName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("Gender", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("FinancialInstitutionId", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("FinancialInstitutionBranch", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("eMail", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("DOB", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmployeeAge", typeof(int));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("PANNo", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("UIDNo", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("PFNo", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("UANNo", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("ContactNo", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("ESINo", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("BenBankName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("DOJ", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("DOR", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("DOC", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("ExitRemarks", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("Status", typeof(string));
            // The numeric columns carry DefaultValue 0, so a row made by NewRow starts at zero.
            // Any count, head or total the loop does not reach shows 0 instead of DBNull, for
            // example the day counts when theoretical mode skips the pay-day block.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("PayDays", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("AbsentDays", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("PresentDays", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SalaryCalendarDays", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("CLCount", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SLCount", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("PLCount", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("CoffCount", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("OtherLeaveCount", typeof(decimal)) { DefaultValue = 0 });


            // These balances are filled only in actual mode, from live leave-balance queries.
            // OtherLeaveBalance is never assigned here, so it stays at its default of 0.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("CLBalance", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SLBalance", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("PLBalance", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("OtherLeaveBalance", typeof(decimal)) { DefaultValue = 0 });



            // The sum of approved cash expense advances paid through payroll in this month. Leave
            // encashment and gratuity are added later, after the expense columns.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("ExpenseAdvanceCash", typeof(decimal)) { DefaultValue = 0 });
            // TotalEarning, DeductionTotal and NetTotal are copied as given from the net-earning
            // table, keyed by EmployeeId. They are not summed from the head columns, so they can
            // differ from the sum of those columns.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("TotalEarning", typeof(decimal)) { DefaultValue = 0 });

            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("DeductionTotal", typeof(decimal)) { DefaultValue = 0 });

            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("NetTotal", typeof(decimal)) { DefaultValue = 0 });

            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SalarySheetGrossSalary", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SalarySheetCTC", typeof(decimal)) { DefaultValue = 0 });
            // SLNo is assigned only after the final sort, so it follows the sorted order and not
            // the order in which the workers finished.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SLNo", typeof(int)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("EmploymentTypeName", typeof(string));
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add("ModeOfPayment", typeof(string));
            // Collects the custom field names as a comma-separated column list for the
            // per-employee SELECT in the loop. Each name is also added as a string column.
            string CommaSepratedCustomColumns = "";
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            var dr_customFields = objEmployeeDAL.GetEmployeeCustomFields();

            // Each custom field becomes a string column of the same name. DataColumnCollection.Add
            // throws DuplicateNameException when a name is already taken, so a custom field must
            // not share a name with any fixed column above.
            foreach (DataRow dr_customfield in dr_customFields.Rows)
            {

                string column_name = dr_customfield["COLUMN_NAME"].ToString();
                objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(column_name, typeof(string));
                CommaSepratedCustomColumns += column_name + ",";
            }
            // Removes the trailing comma left by the loop: "A,B," becomes "A,B". With no custom
            // fields the string stays empty, and the later custom SELECT is skipped.
            if (!string.IsNullOrWhiteSpace(CommaSepratedCustomColumns) && CommaSepratedCustomColumns.EndsWith(","))
                CommaSepratedCustomColumns = CommaSepratedCustomColumns.Remove(CommaSepratedCustomColumns.LastIndexOf(","));
            // The month is passed as a yyyy-MM-dd text wrapped in single quotes. The final false
            // is the fifth argument of the dataset call. The tables are then read from the result
            // by position, so the result set order has to match the indexes used below.
            objDataSet = GetEmployeeActualFixedSalaryRateDetailsDataSet(SalaryStructureId, "'" + SalaryMonthYear.ToString("yyyy-MM-dd") + "'", FilterExpression, IsConsiderHoldEmployeeSalary, false);

            // Tables are taken by fixed index. Tables 19 and 20 are read again by index inside the
            // loop for gratuity and leave encashment.
            DataTable objEmployeeEarnedEarningSalaryRatesDataTable = objDataSet.Tables[4];
            DataTable objEmployeeEarnedDeductionSalaryRatesDataTable = objDataSet.Tables[5]; //Deduction
            DataTable objEmployeeAdditionalEarning_DataTable = objDataSet.Tables[6];
            DataTable objEmployeeAdditionalDeduction_DataTable = objDataSet.Tables[7];
            DataTable objEmployeeAdvancePaymentDetails_DataTable = objDataSet.Tables[8];
            DataTable objStatuoryDeductionSalaryRates = objDataSet.Tables[10];
            DataTable dtEmployeePayDays = objDataSet.Tables[11];
            DataTable objEmployeeEarnedFBPEarningSalaryRates_DataTable = objDataSet.Tables[14];
            DataTable objEmployeeEarnedEarningSalaryRatesDataTableDM = objDataSet.Tables[16];
            DataTable objEmployeeTheoriticalEarningSalaryRates_DataTable = objDataSet.Tables[17];
            DataTable objEmployeeTheoriticalDeductionSalaryRates_DataTable = objDataSet.Tables[18];
            DataTable dtEmployeeGratuity = objDataSet.Tables[19];
            DataTable dtEmployeeLeaveEncashment = objDataSet.Tables[20];
            DataTable objEmployeeAdvanceSalaryRates_DataTable = objDataSet.Tables[22];
            DataTable objEmployeeNetEarning = objDataSet.Tables[23];
            DataTable objEmployeeGrossCTC = objDataSet.Tables[24];
            // Theoretical head names are wrapped as Component{name}, so a theoretical "Basic" gets
            // its own "Component{Basic}" column and does not share the "Basic" column of the
            // earned amount. The rename happens before the lookups and name lists are built, so
            // both see the wrapped names.
            foreach (DataRow row in objEmployeeTheoriticalEarningSalaryRates_DataTable.Rows)
            {
                row["SalaryHeadName"] = "Component{" + row["SalaryHeadName"].ToString() + "}";
            }
            foreach (DataRow row in objEmployeeTheoriticalDeductionSalaryRates_DataTable.Rows)
            {
                row["SalaryHeadName"] = "Component{" + row["SalaryHeadName"].ToString() + "}";
            }
            // The rows of table 16 are merged into the earned earning table before anything reads
            // it. Their heads therefore get columns, their employees are included, and their
            // amounts appear in earnedSalaryLookup.
            objEmployeeEarnedEarningSalaryRatesDataTable.Merge(objEmployeeEarnedEarningSalaryRatesDataTableDM);
            // The typed lists are built from the modified tables, so the earned list includes the
            // merged rows and the theoretical lists carry the Component{...} names.
            objEmployeeEarnedEarningSalaryRatesList = CommonFunction.ConvertDataTable<EmployeeEarnedEarningSalaryRates>(objEmployeeEarnedEarningSalaryRatesDataTable);
            objEmployeeEarnedDeductionSalaryRatesList = CommonFunction.ConvertDataTable<EmployeeEarnedEarningSalaryRates>(objEmployeeEarnedDeductionSalaryRatesDataTable);
            objEmployeeAdditionalEarning_List = CommonFunction.ConvertDataTable<EmployeeAdditionalEarning>(objEmployeeAdditionalEarning_DataTable);
            objEmployeeAdditionalDeduction_List = CommonFunction.ConvertDataTable<EmployeeAdditionalDeduction>(objEmployeeAdditionalDeduction_DataTable);
            objEmployeeAdvancePaymentDetails_List = CommonFunction.ConvertDataTable<EmployeeAdvancePaymentDetails>(objEmployeeAdvancePaymentDetails_DataTable);
            objEmployeeTheoriticalEarningSalaryRates_List = CommonFunction.ConvertDataTable<EmployeeTheoriticalEarningSalaryRates>(objEmployeeTheoriticalEarningSalaryRates_DataTable);
            objEmployeeTheoriticalDeductionSalaryRates_List = CommonFunction.ConvertDataTable<EmployeeTheoriticalDeductionSalaryRates>(objEmployeeTheoriticalDeductionSalaryRates_DataTable);
            objEmployeeEarnedFBPEarningSalaryRatesList = CommonFunction.ConvertDataTable<EmployeeEarnedEarningSalaryRates>(objEmployeeEarnedFBPEarningSalaryRates_DataTable);

            // The employee set comes from the earned rows. In theoretical mode it is replaced by
            // the employees that have theoretical earning rows. Either way, each id comes from the
            // same rows its lookup is grouped from, which is why the [0] index used inside the
            // loop finds a row.
            string EmployeeIds = string.Join(",", objEmployeeEarnedEarningSalaryRatesList.Select(p => p.EmployeeId).Distinct());
            if (IsIncludeTheoriticalHeads)
                EmployeeIds = string.Join(",", objEmployeeTheoriticalEarningSalaryRates_List.Select(p => p.EmployeeId).Distinct());
            // Spaces are removed before Distinct, so "House Rent" and "HouseRent" collapse into
            // one column "HouseRent". Every later lookup compares the space-stripped stored name
            // with these strings, so the same stripping must be kept on both sides.
            string SalaryHeadNames = string.Join(",", objEmployeeEarnedEarningSalaryRatesList.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());
            string DeductionSalaryHeadNames = string.Join(",", objEmployeeEarnedDeductionSalaryRatesList.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());
            string AdditionalEarningNames = string.Join(",", objEmployeeAdditionalEarning_List.Select(p => p.AdditionalEarningName.Replace(" ", "")).Distinct());
            string AdditionalDeductionNames = string.Join(",", objEmployeeAdditionalDeduction_List.Select(p => p.AdditionalDeductionName.Replace(" ", "")).Distinct());
            string AdvancePaymentNames = string.Join(",", objEmployeeAdvancePaymentDetails_List.Select(p => p.AdvanceName.Replace(" ", "")).Distinct());
            // The theoretical names already carry the wrapper, so "House Rent" becomes
            // "Component{HouseRent}" here.
            string SalaryHeadNamesTheoritical = string.Join(",", objEmployeeTheoriticalEarningSalaryRates_List.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());
            string FBPSalaryHeadNames = string.Join(",", objEmployeeEarnedFBPEarningSalaryRatesList.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());
            string SalaryHeadNamesDeductionTheoritical = string.Join(",", objEmployeeTheoriticalDeductionSalaryRates_List.Select(p => p.SalaryHeadName.Replace(" ", "")).Distinct());



            // Each source adds a decimal column only when the name is not yet present. A name
            // shared by an earning, an FBP head or a deduction therefore maps to one column, and
            // the write order inside the loop decides its value. The blank check drops the single
            // "" that Split returns for an empty list.
            foreach (string SalaryHeadName in SalaryHeadNames.Split(',')) { if (SalaryHeadName.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(SalaryHeadName) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(SalaryHeadName, typeof(decimal)) { DefaultValue = 0 }); }
            foreach (string SalaryHeadName in FBPSalaryHeadNames.Split(',')) { if (SalaryHeadName.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(SalaryHeadName) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(SalaryHeadName, typeof(decimal)) { DefaultValue = 0 }); }
            foreach (string AdditionalEarningName in AdditionalEarningNames.Split(',')) { if (AdditionalEarningName.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(AdditionalEarningName) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(AdditionalEarningName, typeof(decimal)) { DefaultValue = 0 }); }
            foreach (string SalaryHeadName in DeductionSalaryHeadNames.Split(',')) { if (SalaryHeadName.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(SalaryHeadName) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(SalaryHeadName, typeof(decimal)) { DefaultValue = 0 }); }
            foreach (string AdditionalDeductionName in AdditionalDeductionNames.Split(',')) { if (AdditionalDeductionName.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(AdditionalDeductionName) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(AdditionalDeductionName, typeof(decimal)) { DefaultValue = 0 }); }
            // Each advance name yields three decimal columns. For "Loan" these are "Loan" (the sum
            // of AmountRecovered this month), "LoanGiven" (the sum of LumpSum from table 22) and
            // "LoanPending" (the live unrecovered balance).
            foreach (string AdvancePaymentName in AdvancePaymentNames.Split(',')) { var AdvancePaymentAmountRecovered = AdvancePaymentName + "Given"; var AmountToRecover = AdvancePaymentName + "Pending"; if (AdvancePaymentName.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(AdvancePaymentName) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(AdvancePaymentName, typeof(decimal)) { DefaultValue = 0 }); if (AdvancePaymentAmountRecovered.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(AdvancePaymentAmountRecovered) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(AdvancePaymentAmountRecovered, typeof(decimal)) { DefaultValue = 0 }); if (AmountToRecover.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(AmountToRecover) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(AmountToRecover, typeof(decimal)) { DefaultValue = 0 }); }
            foreach (string SalaryHeadNameTheoritical in SalaryHeadNamesTheoritical.Split(',')) { if (SalaryHeadNameTheoritical.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(SalaryHeadNameTheoritical) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(SalaryHeadNameTheoritical, typeof(decimal)) { DefaultValue = 0 }); }
            foreach (string SalaryHeadNameTheoritical in SalaryHeadNamesDeductionTheoritical.Split(',')) { if (SalaryHeadNameTheoritical.Trim() != "" && objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf(SalaryHeadNameTheoritical) < 0) objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn(SalaryHeadNameTheoritical, typeof(decimal)) { DefaultValue = 0 }); }

            // These statutory columns are added without an existence check. Add throws on a
            // duplicate name, so no dynamic head name may equal any of these names.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("EmployeePF", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Vol_PF", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("ESI", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("PT", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("TDS", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SUP_PF", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SUP_ESI", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("SUP_VOL_PF", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("EmployeeLWF", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("EmployerPF", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("EmployerESIC", typeof(decimal)) { DefaultValue = 0 });

            // The Component{...} statutory columns are filled only when IsIncludeTheoriticalHeads
            // is true, from the PF, ESI and PT calculations at the end of the loop. In actual mode
            // they keep 0.
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Component{EmployeePF}", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Component{PT}", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Component{ESI}", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Component{EmployerPF}", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Component{EmployerESIC}", typeof(decimal)) { DefaultValue = 0 });
            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("EmployerLWF", typeof(decimal)) { DefaultValue = 0 });



            // This single instance is shared by all the parallel workers, for structure-name and
            // open-component lookups.
            SalaryStructureManagement objSalaryStructureManagement = new SalaryStructureManagement(_tenantDbContext, objSessionSystemUser);

            var objEmploymentTypeDAL = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
            // The master tables are loaded once here and turned into id-keyed dictionaries, so the
            // workers swap ids for names without issuing their own queries.
            var objEmploymentType_DataTable = objEmploymentTypeDAL.GetEmploymentType();

            var objDesignationDAL = new DesignationDAL(_tenantDbContext, objSessionSystemUser);
            var objDesignation_DataTable = objDesignationDAL.GetDesignations();

            var objGradeDAL = new GradeDAL(_tenantDbContext, objSessionSystemUser);
            var objGrade_DataTable = objGradeDAL.GetGrade();

            var objTeamDAL = new TeamDAL(_tenantDbContext, objSessionSystemUser);
            var objTeam_DataTable = objTeamDAL.GetTeam();

            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // The Locations rows are read through the generic grid SQL helper, with an empty
            // second argument.
            var objLocations_DataTable = objDataGridDAL.getDataGridRecordsWithSQL("select * from Locations", "");
            // Keys are the id columns converted to strings, because the employee row gives these
            // ids as strings. ToDictionary throws ArgumentException if two master rows share an
            // id.
            var employmentTypeLookup = objEmploymentType_DataTable.AsEnumerable()
                .ToDictionary(r => r["EmploymentTypeId"].ToString(), r => r);
            var designationLookup = objDesignation_DataTable.AsEnumerable()
                .ToDictionary(r => r["DesignationId"].ToString(), r => r);
            var gradeLookup = objGrade_DataTable.AsEnumerable()
                .ToDictionary(r => r["GradeId"].ToString(), r => r);
            var teamLookup = objTeam_DataTable.AsEnumerable()
               .ToDictionary(r => r["TeamId"].ToString(), r => r);
            var locationLookup = objLocations_DataTable.AsEnumerable()
                .ToDictionary(r => r["LocationId"].ToString(), r => r);


            // Each expense subcategory becomes a string column named without spaces. The Add has
            // no existence check, so a subcategory name must not match an earlier column. The
            // values written later are the claim amounts as text.
            var objPRoll_ExpenseSubCategoryDataTable = objDataGridDAL.getDataGridRecordsWithSQL("select * from PRoll_ExpenseSubCategory", "");
            foreach (DataRow row in objPRoll_ExpenseSubCategoryDataTable.Rows)
            {
                objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(row["ExpenseSubCategory"].ToString().Replace(" ", ""), typeof(string));
            }
            // Gratuiity and LeaveEncashment may already exist as head columns, so they are added
            // only when missing. Their values are summed from tables 19 and 20 in the loop.
            if (objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf("Gratuiity") < 0)
                objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("Gratuiity", typeof(decimal)) { DefaultValue = 0 });
            if (objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.IndexOf("LeaveEncashment") < 0)
                objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Columns.Add(new DataColumn("LeaveEncashment", typeof(decimal)) { DefaultValue = 0 });

            // Loads the approved expense claims of the month once, with the month written as
            // yyyy-MM-dd between # delimiters. The loop then filters these rows in memory per
            // employee and subcategory.
            var objPRoll_EmployeeExpenseClaimDataTable = objDataGridDAL.getDataGridRecordsWithSQL("select * from PRoll_EmployeeExpenseClaim WHERE IsApproved=1 AND PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#", "");
            // Loads only the approved cash advances whose mode of payment is "in the Payroll" for
            // the month. These are summed per employee into ExpenseAdvanceCash.
            var objPRoll_EmployeeExpenseAdvanceClaimDataTable = objDataGridDAL.getDataGridRecordsWithSQL("select * from PRoll_EmployeeExpenseAdvance WHERE ModeOfPayment='in the Payroll' and AdvanceType='Cash' and IsApproved=1 AND PayrollMonth=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#", "");


            #region Actual Salary units loop


            // Groups the earned rows, which include the merged table 16 rows, by EmployeeId as a
            // string, so each worker fetches its rows in one dictionary read instead of scanning
            // the table.
            var earnedSalaryLookup = objEmployeeEarnedEarningSalaryRatesDataTable.AsEnumerable()
     .GroupBy(r => r["EmployeeId"].ToString())
     .ToDictionary(g => g.Key, g => g.ToList());

            var TheoriticalSalaryLookup = objEmployeeTheoriticalEarningSalaryRates_DataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            var TheoriticalDeductionSalaryLookup = objEmployeeTheoriticalDeductionSalaryRates_DataTable.AsEnumerable()
               .GroupBy(r => r["EmployeeId"].ToString())
               .ToDictionary(g => g.Key, g => g.ToList());

            var ActualDeductionSalaryLookup = objEmployeeEarnedDeductionSalaryRatesDataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            // Pay days are grouped the same way. In actual mode an employee with no pay-day row is
            // skipped, and only the first row of the group is read.
            var PayDaysLookup = dtEmployeePayDays.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            var AdditionalEarningLookup = objEmployeeAdditionalEarning_DataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            var AdditionalDeductionLookup = objEmployeeAdditionalDeduction_DataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            var ActualAdvancePaymentLookup = objEmployeeAdvancePaymentDetails_DataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            var EmployeeFBPLookup = objEmployeeEarnedFBPEarningSalaryRates_DataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            var EmployeeAdvanceLookup = objEmployeeAdvanceSalaryRates_DataTable.AsEnumerable()
                .GroupBy(r => r["EmployeeId"].ToString())
                .ToDictionary(g => g.Key, g => g.ToList());

            // These three dictionaries are keyed by the int value of EmployeeId, read through
            // Field<int>. The column must hold Int32 values, and ToDictionary throws if one
            // employee has two rows. The worker converts its string id to an int to read them.
            var objEmployeeNetEarningDictionary = objEmployeeNetEarning.AsEnumerable()
     .ToDictionary(
         row => row.Field<int>("EmployeeId"), // Key selector
         row => row // Value selector
     );
            var objStatuoryDeductionSalaryRatesictionary = objStatuoryDeductionSalaryRates.AsEnumerable()
            .ToDictionary(
                row => row.Field<int>("EmployeeId"), // Key selector
                row => row // Value selector
            );
            var objEmployeeGrossCTCDictionary = objEmployeeGrossCTC.AsEnumerable()
            .ToDictionary(
                row => row.Field<int>("EmployeeId"), // Key selector
                row => row // Value selector
            );



            // When there are no earned rows, and theoretical mode is off or has no rows, the loop
            // is skipped and the method returns the empty table with all its columns.
            if (objEmployeeEarnedEarningSalaryRatesDataTable.Rows.Count > 0 || (IsIncludeTheoriticalHeads && objEmployeeTheoriticalEarningSalaryRates_List.Count > 0))
            {
                string CloudAccountName = "";
                // CloudAccountName stays "" unless IsCloudApp is set. It is then the tenant
                // database name, passed to every per-employee query helper.
                if (IsCloudApp) CloudAccountName = _tenantDbContext.DatabaseName;
                // Removes blank ids, including the single "" produced by splitting an empty
                // EmployeeIds string.
                var employeeIdList = EmployeeIds
             .Split(',')
             .Where(eid => !string.IsNullOrWhiteSpace(eid))
             .ToList();
                // This lock guards both the Clone of the shared table and the duplicate check plus
                // Rows.Add. DataTable does not guarantee safe concurrent changes, so every access
                // to the shared table inside the loop goes through this lock.
                object datatableLock = new object();
                // Up to four employees are built at once. The rows are added in completion order,
                // which varies from run to run, so the sort after the loop sets the final order.
                Parallel.ForEach(employeeIdList, new ParallelOptions { MaxDegreeOfParallelism = 4 }, EmployeeId =>
                {

                try
                {
                    // Needed for the three int-keyed dictionaries. A non-numeric id throws
                    // FormatException here, which the catch below logs and rethrows.
                    int numericEmployeeId = Convert.ToInt32(EmployeeId);
                    // NewRow on this worker's own schema copy creates a detached row that already
                    // carries every column added above, including the dynamic head, advance, expense
                    // and custom columns. All of those columns must exist before the parallel loop
                    // starts, because a missing column name throws when it is assigned below.
                    DataTable dtWorkerTable;
                    lock (datatableLock)
                    {
                        dtWorkerTable = objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Clone();
                    }
                    // dr_ is a detached row of the worker's clone. Only its ItemArray is copied
                    // into the shared table at the end, so the column order of the clone and of
                    // the shared table has to match.
                    DataRow dr_ = dtWorkerTable.NewRow();
                    // Each lookup falls back to an empty list. An employee missing from a source
                    // therefore gets 0 in that source's columns instead of an exception.
                    var earnedSalaryList = earnedSalaryLookup.TryGetValue(EmployeeId, out var list) ? list : new List<DataRow>();
                    var theoriticalEarnedSalaryList = TheoriticalSalaryLookup.TryGetValue(EmployeeId, out var list1) ? list1 : new List<DataRow>();
                    var theoriticalEarnedDeductionSalaryList = TheoriticalDeductionSalaryLookup.TryGetValue(EmployeeId, out var list2) ? list2 : new List<DataRow>();
                    var earnedDeductionSalaryList = ActualDeductionSalaryLookup.TryGetValue(EmployeeId, out var slist2) ? slist2 : new List<DataRow>();
                    var employeePayDaysList = PayDaysLookup.TryGetValue(EmployeeId, out var slist3) ? slist3 : new List<DataRow>();
                    var additionalEarningList = AdditionalEarningLookup.TryGetValue(EmployeeId, out var slist5) ? slist5 : new List<DataRow>();
                    var additionalDeductionList = AdditionalDeductionLookup.TryGetValue(EmployeeId, out var slist6) ? slist6 : new List<DataRow>();
                    var actualAdvancePaymentList = ActualAdvancePaymentLookup.TryGetValue(EmployeeId, out var slist7) ? slist7 : new List<DataRow>();
                    var employeeEarnedFBPEarningSalaryRatesList = EmployeeFBPLookup.TryGetValue(EmployeeId, out var slist8) ? slist8 : new List<DataRow>();
                    var employeeAdvanceSalaryRatesList = EmployeeAdvanceLookup.TryGetValue(EmployeeId, out var slist9) ? slist9 : new List<DataRow>();
                    // The return ends this employee's iteration only. In actual mode an employee
                    // without a pay-day row gets no report row at all.
                    if (employeePayDaysList.Count == 0 && !IsIncludeTheoriticalHeads) return;

                    // The first row of the chosen list supplies the master fields. The theoretical
                    // list is used in theoretical mode, the earned list otherwise.
                    DataRow dr_emplyee = null;
                    if (IsIncludeTheoriticalHeads)
                        dr_emplyee = theoriticalEarnedSalaryList[0];
                    else
                        dr_emplyee = earnedSalaryList[0];
                    string EmployeeCode = dr_emplyee["EmployeeCode"].ToString();
                    string StringCode = dr_emplyee["StringCode"].ToString();
                    string NumericCode = dr_emplyee["NumericCode"].ToString();
                    // When NumericCode does not hold a valid number, the code is re-split from
                    // EmployeeCode through the helper and written back to Employees. The report
                    // run therefore updates the employee record, and the new codes are also used
                    // in this row.
                    if (!CommonFunction.IsValidNumeric(NumericCode))
                    {
                        CommonFunction.BreakStringIntoStringandNumber(EmployeeCode, ref StringCode, ref NumericCode);
                        // Single quotes in the split codes are doubled before they are placed
                        // inside the SQL literals.
                        string sql = "Update Employees set  StringCode='" + StringCode.Replace("'", "''") + "',NumericCode='" + NumericCode.Replace("'", "''") + "' where EmployeeId=" + EmployeeId;
                        SmartOfficePayroll_ExecuteNonQuery(sql, CloudAccountName);
                    }
                    string Designation = dr_emplyee["Designation"].ToString();
                    // A DBNull Grade, Team or Location becomes "0". No master row is found for
                    // that key, so the column shows "0" instead of a name.
                    string Grade = dr_emplyee["Grade"] == DBNull.Value ? "0" : dr_emplyee["Grade"].ToString();
                    string Team = dr_emplyee["Team"] == DBNull.Value ? "0" : dr_emplyee["Team"].ToString();
                    string Location = dr_emplyee["Location"] == DBNull.Value ? "0" : dr_emplyee["Location"].ToString();
                    // A DBNull mode of payment is reported as "BankTransfer".
                    string ModeOfPayment = dr_emplyee["ModeOfPayment"] == DBNull.Value ? "BankTransfer" : dr_emplyee["ModeOfPayment"].ToString();
                    string EmployementType = dr_emplyee["EmployementType"] == DBNull.Value ? "0" : dr_emplyee["EmployementType"].ToString();
                    string EmployeeName = dr_emplyee["EmployeeName"].ToString();
                    string CompanySName = dr_emplyee["CompanySName"].ToString();
                    string DepartmentSName = dr_emplyee["DepartmentSName"].ToString();
                    string IFSCCode = dr_emplyee["IFSCCode"].ToString();
                    string AccountHolder = dr_emplyee["AccountHolder"].ToString();
                    string BankAccountNumber = dr_emplyee["BankAccountNumber"].ToString();
                    string FatherName = dr_emplyee["FatherName"].ToString();
                    string Gender = dr_emplyee["Gender"].ToString();
                    string FinancialInstitutionId = dr_emplyee["FinancialInstitutionId"].ToString();
                    string CategorySName = dr_emplyee["CategorySName"].ToString();
                    // Note the two defaults: a DBNull employment type is shown as "0" in the name
                    // field before the lookup, but its id defaults to "1". The lookup uses the id,
                    // so a null type is resolved as id "1".
                    string EmployementTypeId = dr_emplyee["EmployementType"] == DBNull.Value ? "1" : dr_emplyee["EmployementType"].ToString();
                    // These raw id strings keep DBNull as "", because DBNull.ToString returns an
                    // empty string. They are written to the int columns further down, where the
                    // row converts the assigned string to the column type.
                    string GradeId = dr_emplyee["Grade"].ToString();
                    string LocationId = dr_emplyee["Location"].ToString();
                    string TeamId = dr_emplyee["Team"].ToString();
                    string CategoryId = dr_emplyee["CategoryId"].ToString();
                    string EmployeeSalaryStructureId = dr_emplyee["SalaryStructureId"].ToString();
                    string DOJ = Convert.ToDateTime(dr_emplyee["DOJ"]).ToString("dd-MMM-yyyy");
                    string DOR = dr_emplyee["DOR"] == DBNull.Value ? "" : Convert.ToDateTime(dr_emplyee["DOR"]).ToString("dd-MMM-yyyy");
                    // The ids come from the first row only. For an employee with several head
                    // rows, SalaryHeadId holds the head of whichever row came first.
                    int eIndex = Convert.ToInt32(dr_emplyee["EmployeeId"]);
                    int cIndex = Convert.ToInt32(dr_emplyee["CompanyId"]);
                    int dIndex = Convert.ToInt32(dr_emplyee["DepartmentId"]);
                    int sIndex = Convert.ToInt32(dr_emplyee["SalaryHeadId"]);




                    // Each lookup replaces the id with its display name when the master row
                    // exists. When it does not, the field keeps the raw id or its "0" default.
                    if (employmentTypeLookup.TryGetValue(EmployementTypeId, out var empRow)) EmployementType = empRow["EmploymentTypeName"].ToString();
                    if (designationLookup.TryGetValue(Designation, out var desgRow)) Designation = desgRow["DesignationsName"].ToString();
                    if (gradeLookup.TryGetValue(Grade, out var graRow)) Grade = graRow["GradeName"].ToString();
                    if (teamLookup.TryGetValue(Team, out var teamRow)) Team = teamRow["TeamName"].ToString();
                    if (locationLookup.TryGetValue(Location, out var locRow)) Location = locRow["LocationName"].ToString();


                    // New DAL objects are created for each employee, so each worker uses its own
                    // instances for these calls.
                    EmployeeDAL objEmployeeDAL2 = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                    // The details are fetched by EmployeeCode. They supply the email, bank name,
                    // DOB, DOJ, DOR and the statutory numbers written below.
                    var employeeDetails = objEmployeeDAL2.GetEmployeeDetailsByEmployeeId_CustomizeFormat(EmployeeCode, CloudAccountName);
                    var eMail = employeeDetails.Email;
                    var BenBankName = employeeDetails.FinancialInstitutionName;
                    // Day counts and leave balances are filled only in actual mode, from the first
                    // pay-day row. A DBNull leave count becomes "0", and the row converts each
                    // string to the decimal column type.
                    if (!IsIncludeTheoriticalHeads)
                    {
                        string PayDays = employeePayDaysList[0]["SalaryPayDays"].ToString();
                        string AbsentDays = employeePayDaysList[0]["AbsentDays"].ToString();
                        string PresentDays = employeePayDaysList[0]["PresentDays"].ToString();
                        string SalaryCalendarDays = employeePayDaysList[0]["SalaryCalendarDays"].ToString();
                        string CLCount = employeePayDaysList[0]["CLCount"] == DBNull.Value ? "0" : employeePayDaysList[0]["CLCount"].ToString();
                        string SLCount = employeePayDaysList[0]["SLCount"] == DBNull.Value ? "0" : employeePayDaysList[0]["SLCount"].ToString();
                        string OtherLeaveCount = employeePayDaysList[0]["OtherLeaveCount"] == DBNull.Value ? "0" : employeePayDaysList[0]["OtherLeaveCount"].ToString();
                        string PLCount = employeePayDaysList[0]["PLCount"] == DBNull.Value ? "0" : employeePayDaysList[0]["PLCount"].ToString();
                        string CoffCount = employeePayDaysList[0]["CoffCount"] == DBNull.Value ? "0" : employeePayDaysList[0]["CoffCount"].ToString();

                        dr_["PayDays"] = PayDays;
                        dr_["AbsentDays"] = AbsentDays;
                        dr_["PresentDays"] = PresentDays;
                        dr_["CLCount"] = CLCount;
                        dr_["SLCount"] = SLCount;
                        dr_["OtherLeaveCount"] = OtherLeaveCount;
                        dr_["PLCount"] = PLCount;
                        dr_["CoffCount"] = CoffCount;
                        dr_["SalaryCalendarDays"] = SalaryCalendarDays;
                        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
                        // The leave year is resolved from the payroll month. The balances for
                        // leave type ids "3", "4" and "5" are then read and stored in CLBalance,
                        // PLBalance and SLBalance respectively, one query per type per employee.
                        int LeaveYear = objEmployeeLeaveEntryDAL.GetLeaveYearAsPerFromDate(SalaryMonthYear.ToString("yyyy-MM-dd"), CloudAccountName);
                        decimal cl = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmployeeId, "3", LeaveYear.ToString(), CloudAccountName);
                        decimal pl = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmployeeId, "4", LeaveYear.ToString(), CloudAccountName);
                        decimal sl = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmployeeId, "5", LeaveYear.ToString(), CloudAccountName);
                        dr_["CLBalance"] = cl;
                        dr_["PLBalance"] = pl;
                        dr_["SLBalance"] = sl;

                    }


                    // The structure name is resolved from the employee's own SalaryStructureId,
                    // which may differ from the SalaryStructureId argument.
                    string SalaryStructureName = objSalaryStructureManagement.GetSalaryStructuresNameById(EmployeeSalaryStructureId, CloudAccountName);

                    // When a transfer record exists for this code and month, shown by a non-blank
                    // StaffCode, the company and department names come from that record instead of
                    // the salary row.
                    Staff objEmployeeTransferTable_DAL = objEmployeeDAL2.GetTransferedEmployeeByEmployeeCode(EmployeeCode, SalaryMonthYear, CloudAccountName);
                    if (!string.IsNullOrWhiteSpace(objEmployeeTransferTable_DAL.StaffCode))
                    {
                        CompanySName = objEmployeeTransferTable_DAL.CompanySName;
                        DepartmentSName = objEmployeeTransferTable_DAL.DepartmentSName;
                    }

                    // Commas are stripped from these text fields. IFSCCode, BankAccountNumber,
                    // FatherName and Gender are written unchanged.
                    dr_["EmployeeCode"] = EmployeeCode.Replace(",", "");
                    dr_["NumericCode"] = NumericCode.Replace(",", "");
                    dr_["StringCode"] = StringCode.Replace(",", "");
                    dr_["EmployeeName"] = EmployeeName.Replace(",", "");


                    dr_["CompanySName"] = CompanySName.Replace(",", "");
                    dr_["CategorySName"] = CategorySName.Replace(",", "");
                    dr_["DepartmentSName"] = DepartmentSName.Replace(",", "");


                    dr_["EmployementTypeId"] = EmployementTypeId.Replace(",", "");
                    dr_["GradeId"] = GradeId.Replace(",", "");
                    dr_["TeamId"] = TeamId.Replace(",", "");
                    // CategoryId is an int column. An empty string is mapped to "0" because an
                    // empty value cannot be converted to int. FinancialInstitutionId is handled
                    // the same way below.
                    dr_["CategoryId"] = CategoryId == "" ? "0" : CategoryId.Replace(",", "");

                    dr_["LocationId"] = LocationId.Replace(",", "");
                    dr_["Grade"] = Grade.Replace(",", "");
                    dr_["EmploymentTypeName"] = EmployementType.Replace(",", "");
                    dr_["ModeOfPayment"] = ModeOfPayment.Replace(",", "");
                    dr_["Team"] = Team.Replace(",", "");


                    dr_["Location"] = Location.Replace(",", "");





                    dr_["IFSCCode"] = IFSCCode;
                    dr_["AccountHolder"] = AccountHolder.Replace(",", "");
                    dr_["BankAccountNumber"] = BankAccountNumber;
                    dr_["FatherName"] = FatherName;
                    dr_["Gender"] = Gender;
                    dr_["FinancialInstitutionId"] = FinancialInstitutionId == "" ? "0" : FinancialInstitutionId;

                    // The branch is looked up only for a real institution id. Otherwise
                    // FinancialInstitutionBranch stays DBNull.
                    if (!string.IsNullOrWhiteSpace(FinancialInstitutionId) && FinancialInstitutionId != "0")
                    {
                        FinancialInstitutionManagement objFinancialInstitutionManagement = new FinancialInstitutionManagement(_tenantDbContext, objSessionSystemUser);
                        var FinancialInstitutionBranch = objFinancialInstitutionManagement.GetFinancialInstitutionBranchById(FinancialInstitutionId, CloudAccountName);
                        dr_["FinancialInstitutionBranch"] = FinancialInstitutionBranch;

                    }
                    dr_["Designation"] = Designation.Replace(",", "");
                    // DOJ and DOR are taken from the employee details record, not from the salary
                    // row.
                    dr_["DOJ"] = employeeDetails.DOJ;
                    dr_["DOR"] = employeeDetails.DOR;
                    dr_["SalaryStructureName"] = SalaryStructureName;
                    dr_["eMail"] = eMail;
                    dr_["DOB"] = employeeDetails.DOB;
                    // Age is the whole-year difference between the DOB and today's date, so it
                    // depends on the day the report runs, not on the payroll month.
                    // Convert.ToDateTime throws when the DOB text cannot be parsed, and the catch
                    // then aborts the run.
                    int age = CommonFunction.DateDiff_int(DateInterval.Year, (Convert.ToDateTime(employeeDetails.DOB)).Date, DateTime.Now.Date);
                    dr_["EmployeeAge"] = age;
                    dr_["PANNo"] = employeeDetails.PANNo;

                    dr_["UIDNo"] = employeeDetails.UIDNo;
                    dr_["PFNo"] = employeeDetails.PFNo;
                    dr_["ESINo"] = employeeDetails.ESINo;
                    dr_["UANNo"] = employeeDetails.UANNo;
                    dr_["ContactNo"] = employeeDetails.ContactNo;
                    dr_["BenBankName"] = BenBankName;
                    // The month is shown as a three-letter month name and four-digit year, using
                    // the format "MMM-yyyy".
                    dr_["PayrollMonth"] = SalaryMonthYear.ToString("MMM-yyyy");
                    dr_["EmployeeId"] = eIndex.ToString();

                    dr_["CompanyId"] = cIndex;
                    dr_["DepartmentId"] = dIndex;
                    dr_["SalaryHeadId"] = sIndex;

                    // One SELECT per employee reads the custom field values, and DBNull becomes
                    // "". Rows[0] requires the Employees row to exist for this id.
                    if (!string.IsNullOrWhiteSpace(CommaSepratedCustomColumns))
                    {
                        var customFieldsSQL = "Select " + CommaSepratedCustomColumns + " From Employees where EmployeeId=" + EmployeeId;
                        DataTable dtCustomField = SmartOfficePayroll_ReturnDataTable(customFieldsSQL, CloudAccountName);
                        foreach (DataColumn dc in dtCustomField.Columns)
                        {
                            dr_[dc.ColumnName] = dtCustomField.Rows[0][dc.ColumnName] == DBNull.Value ? "" : dtCustomField.Rows[0][dc.ColumnName].ToString();
                        }
                    }

                    // For each subcategory, the approved claims of this employee are scanned. The
                    // loop overwrites the amount instead of adding to it, so with claims of 100
                    // and 250 the column shows the last row's value, 250. With no claim it shows
                    // "0".
                    foreach (DataRow dr in objPRoll_ExpenseSubCategoryDataTable.Rows)
                    {
                        var id = dr["ExpenseSubCategoryId"].ToString();

                        DataRow[] dataRows_Claims = objPRoll_EmployeeExpenseClaimDataTable.Select("EmployeeId=" + EmployeeId + " AND ExpenseSubCategoryId=" + id);
                        var Eamount = "0";
                        foreach (DataRow dr3 in dataRows_Claims)
                        {
                            Eamount = dr3["EmployeeAmount"].ToString();
                        }
                        dr_[dr["ExpenseSubCategory"].ToString().Replace(" ", "")] = Eamount;

                    }
                    // Unlike the claims, the cash advances are summed: rows of 500 and 300 give
                    // 800.
                    DataRow[] dataRowsAdvance = objPRoll_EmployeeExpenseAdvanceClaimDataTable.Select("EmployeeId=" + EmployeeId);
                    decimal expense_advance = 0;
                    foreach (DataRow dr2 in dataRowsAdvance)
                    {
                        expense_advance = expense_advance + Convert.ToDecimal(dr2["Amount"]);
                    }
                    dr_["ExpenseAdvanceCash"] = expense_advance;


                    // Leave encashment and gratuity are summed over all rows of tables 20 and 19
                    // for this employee, so several rows add up.
                    DataRow[] dataRows4 = objDataSet.Tables[20].Select("EmployeeId=" + EmployeeId);
                    decimal LeaveEncashment = 0;
                    foreach (DataRow dr2 in dataRows4)
                    {
                        LeaveEncashment = LeaveEncashment + Convert.ToDecimal(dr2["EncashmentAmount"]);
                    }
                    dr_["LeaveEncashment"] = LeaveEncashment;

                    DataRow[] rowsGratuityEmployees = objDataSet.Tables[19].Select("EmployeeId=" + EmployeeId);
                    decimal Gratuiity = 0;
                    foreach (DataRow dr2 in rowsGratuityEmployees)
                    {
                        Gratuiity = Gratuiity + Convert.ToDecimal(dr2["Gratuiity"]);
                    }
                    dr_["Gratuiity"] = Gratuiity;






                    // Actual earning heads are filled first. The theoretical loops,
                    // the deduction loops and the advance loop run after it and overwrite any
                    // column whose name they share, so the order of these blocks decides the final
                    // value in a shared column.
                    var SalaryHeadAndAmount = SalaryHeadNames;
                    if (!string.IsNullOrWhiteSpace(SalaryHeadAndAmount))
                    {
                        foreach (var SalaryHeadName in SalaryHeadAndAmount.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(SalaryHeadName))
                            {
                            // The match compares the stored head name, with its spaces removed,
                            // against the column name, because the columns were created from
                            // stripped names.
                            var actualSalaryHeadRow = earnedSalaryList
                                .FirstOrDefault(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName));



                            // The FBP row is matched on the same stripped name, so an FBP head
                            // that shares a name with an earning is folded into the earning
                            // column.
                            var actualAdvanceBonusClaimRow = employeeEarnedFBPEarningSalaryRatesList
                            .FirstOrDefault(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName));

                            var actualSalaryHeadAmount = "0";
                                var SalaryHeadId = "0";

                            if (actualSalaryHeadRow != null)
                            {
                                actualSalaryHeadAmount = actualSalaryHeadRow["SalaryHeadAmount"].ToString();
                                SalaryHeadId = actualSalaryHeadRow["SalaryHeadId"].ToString();
                            }
                            // Combining rule: if the earned amount is above 0, the submitted proof
                            // amount is added to it (1000 + 200 = 1200); otherwise the proof
                            // amount alone is used (0 becomes 200). In both cases SalaryHeadId is
                            // taken from the FBP row.
                            if (actualAdvanceBonusClaimRow != null)
                            {
                                if (Convert.ToDecimal(actualSalaryHeadAmount) > 0)
                                {
                                    actualSalaryHeadAmount = (Convert.ToDecimal(actualSalaryHeadAmount) + Convert.ToDecimal(actualAdvanceBonusClaimRow["SubmittedProffAmount"])).ToString();
                                    SalaryHeadId = actualAdvanceBonusClaimRow["SalaryHeadId"].ToString();
                                }
                                else
                                {
                                    actualSalaryHeadAmount = actualAdvanceBonusClaimRow["SubmittedProffAmount"].ToString();
                                    SalaryHeadId = actualAdvanceBonusClaimRow["SalaryHeadId"].ToString();
                                }
                            }

                            // The string amount is converted to decimal before it is written. A
                            // head with no earned and no FBP row gets 0.
                            dr_[SalaryHeadName.ToString().Replace(" ", "")] = Convert.ToDecimal(actualSalaryHeadAmount);
                            var IsOpenComponent = objSalaryStructureManagement.IsOpenComponentBySalaryHeadId(SalaryHeadId, EmployeeSalaryStructureId, CloudAccountName);
                        }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(AdditionalEarningNames))
                    {
                        if (!string.IsNullOrWhiteSpace(AdditionalEarningNames))
                        {
                            foreach (var AdditionalEarningName in AdditionalEarningNames.Split(','))
                            {
                            // Additional earnings are matched by stripped name. When an employee
                            // has no matching row, the column gets 0 instead of keeping an earlier
                            // value.
                            var actualAdditionalEarningRow = additionalEarningList
                                .FirstOrDefault(obj => obj["AdditionalEarningName"].ToString().Replace(" ", "").Equals(AdditionalEarningName));


                            var actualAdditionalEarningAmount = "0";
                            if (actualAdditionalEarningRow != null)
                                actualAdditionalEarningAmount = actualAdditionalEarningRow["Amount"].ToString();
                            dr_[AdditionalEarningName.ToString().Replace(" ", "")] = Convert.ToDecimal(actualAdditionalEarningAmount);
                        }
                        }
                    }


                    // FBP columns get only the submitted proof amount. Where an FBP name matches
                    // an actual earning name, it is skipped here because the earning loop above
                    // already wrote the combined value.
                    if (!string.IsNullOrWhiteSpace(FBPSalaryHeadNames))
                    {
                        foreach (var SalaryHeadName in FBPSalaryHeadNames.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(SalaryHeadName) && !SalaryHeadNames.Split(',').Contains(SalaryHeadName))
                            {
                            // The FBP row is looked up in this employee's FBP rows only, so an
                            // employee without one gets 0 in this column.
                            var SubmitableFBPSalaryHeadRow = employeeEarnedFBPEarningSalaryRatesList
                              .FirstOrDefault(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName));

                            var SubmittedProffAmount = "0";
                            if (SubmitableFBPSalaryHeadRow != null)
                                SubmittedProffAmount = SubmitableFBPSalaryHeadRow["SubmittedProffAmount"].ToString();

                            dr_[SalaryHeadName.ToString().Replace(" ", "")] = Convert.ToDecimal(SubmittedProffAmount);
                        }
                        }
                    }

                    // The theoretical names include the Component{...} wrapper on both sides of
                    // the match, so these writes land only in Component columns and never
                    // overwrite an earned head column.
                    if (!string.IsNullOrWhiteSpace(SalaryHeadNamesTheoritical))
                    {
                        foreach (var SalaryHeadTheoritical in SalaryHeadNamesTheoritical.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(SalaryHeadTheoritical))
                            {
                            // For a theoretical head with no row for this employee, the column is
                            // set to 0.
                            var theoriticalSalaryHeadRow = theoriticalEarnedSalaryList
                                .FirstOrDefault(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadTheoritical));
                            var theoriticalSalaryHeadAmount = "0";
                            if (theoriticalSalaryHeadRow != null)
                                theoriticalSalaryHeadAmount = theoriticalSalaryHeadRow["SalaryHeadAmount"].ToString();

                            dr_[SalaryHeadTheoritical.ToString().Replace(" ", "")] = Convert.ToDecimal(theoriticalSalaryHeadAmount);
                        }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(SalaryHeadNamesDeductionTheoritical))
                    {
                        foreach (var SalaryHeadTheoritical in SalaryHeadNamesDeductionTheoritical.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(SalaryHeadTheoritical))
                            {
                            // Theoretical deductions use their own grouped lookup, but their names
                            // share the wrapper with theoretical earnings. A deduction and an
                            // earning of the same name write to the same Component column, and the
                            // deduction is written later.
                            var theoriticalSalaryHeadRow = theoriticalEarnedDeductionSalaryList
                               .FirstOrDefault(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadTheoritical));
                            var theoriticalSalaryHeadAmount = "0";
                            if (theoriticalSalaryHeadRow != null)
                                theoriticalSalaryHeadAmount = theoriticalSalaryHeadRow["SalaryHeadAmount"].ToString();

                            dr_[SalaryHeadTheoritical.ToString().Replace(" ", "")] = Convert.ToDecimal(theoriticalSalaryHeadAmount);
                        }
                        }
                    }


                    if (!string.IsNullOrWhiteSpace(DeductionSalaryHeadNames))
                    {
                        foreach (var SalaryHeadName in DeductionSalaryHeadNames.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(SalaryHeadName))
                            {
                            // The actual deductions run after the earning, FBP and theoretical
                            // blocks. A deduction whose stripped name equals an earning name
                            // replaces that earning's value in the shared column.
                            var actualDeductionSalaryHeadRow = earnedDeductionSalaryList
                              .FirstOrDefault(obj => obj["SalaryHeadName"].ToString().Replace(" ", "").Equals(SalaryHeadName));

                            var actualDeductionSalaryHeadAmount = "0";
                            // SalaryHeadName1 holds the stored name with spaces, and stays "" when
                            // the employee has no row for this deduction. It is what the head
                            // lookup below receives.
                            var SalaryHeadName1 = "";
                            if (actualDeductionSalaryHeadRow != null)
                            {
                                actualDeductionSalaryHeadAmount = actualDeductionSalaryHeadRow["SalaryHeadAmount"].ToString();
                                SalaryHeadName1 = actualDeductionSalaryHeadRow["SalaryHeadName"].ToString();
                            }

                            var SalaryHead = objSalaryHeadManagement.GetSalaryHeadDetailsByName(SalaryHeadName1, CloudAccountName);
                            dr_[SalaryHeadName.ToString().Replace(" ", "")] = Convert.ToDecimal(actualDeductionSalaryHeadAmount);
                        }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(AdditionalDeductionNames))
                    {
                        foreach (var AdditionalDeductionName in AdditionalDeductionNames.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(AdditionalDeductionName))
                            {
                            // Additional deductions are matched by stripped name, and a missing
                            // row writes 0.
                            var actualDeductionSalaryHeadRow = additionalDeductionList
             .FirstOrDefault(obj => obj["AdditionalDeductionName"].ToString().Replace(" ", "").Equals(AdditionalDeductionName));
                            var actualDeductionSalaryHeadAmount = "0";
                            if (actualDeductionSalaryHeadRow != null)
                                actualDeductionSalaryHeadAmount = actualDeductionSalaryHeadRow["Amount"].ToString();
                            dr_[AdditionalDeductionName.ToString().Replace(" ", "")] = Convert.ToDecimal(actualDeductionSalaryHeadAmount);
                        }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(AdvancePaymentNames))
                    {
                        foreach (var AdvancePaymentName in AdvancePaymentNames.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(AdvancePaymentName))
                            {
                                // All matching rows are kept instead of only the first, so several
                                // advance rows of one name are summed. A DBNull AmountRecovered or
                                // LumpSum counts as 0.
                                var advanceRow = actualAdvancePaymentList
                               .Where(obj => obj["AdvanceName"].ToString().Replace(" ", "").Equals(AdvancePaymentName));
                                var advanceRowFBP = employeeAdvanceSalaryRatesList
               .Where(obj => obj["AdvanceName"].ToString().Replace(" ", "").Equals(AdvancePaymentName));

                                decimal advanceAmountGiven = 0;
                                decimal advanceAmountGivenLump = 0;
                                foreach (DataRow row1 in advanceRow)
                                {
                                    decimal advanceAmountGivenRow = row1["AmountRecovered"] == DBNull.Value ? 0 : Convert.ToDecimal(row1["AmountRecovered"]);
                                    advanceAmountGiven += advanceAmountGivenRow;
                                }

                                foreach (DataRow row1 in advanceRowFBP)
                                {
                                    decimal advanceAmountGivenRow = row1["LumpSum"] == DBNull.Value ? 0 : Convert.ToDecimal(row1["LumpSum"]);
                                    advanceAmountGivenLump += advanceAmountGivenRow;
                                }

                                var advanceAmountGivenName = AdvancePaymentName + "Given";
                                var advanceAmountPendingName = AdvancePaymentName + "Pending";
                                // The pending balance is summed live over all unrecovered rows for
                                // this employee and advance name, not just this month's rows. The
                                // stored advance name, spaces included, is used for the match.
                                var storedAdvanceName = objEmployeeAdvancePaymentDetails_List.Select(p => p.AdvanceName).FirstOrDefault(n => n != null && n.Replace(" ", "") == AdvancePaymentName) ?? AdvancePaymentName;
                                // Single quotes in the stored advance name are doubled.
                                // IsRecovered = 0 limits the sum to open rows.
                                var sql = "select sum(AmountToRecover) from PRoll_EmployeeAdvancePaymentDetails inner join PRoll_Advance on PRoll_EmployeeAdvancePaymentDetails.AdvanceId=PRoll_Advance.AdvanceId where EmployeeId = " + EmployeeId + " and AdvanceName = '" + storedAdvanceName.Replace("'", "''") + "' and IsRecovered = 0";
                                // The scalar sum is read as a decimal through the helper and
                                // written to the Pending column.
                                decimal balance = SmartOfficePayroll_ExecuteScalarDecimal(sql, CloudAccountName);
                                // The three advance columns are written here, each named from the
                                // already stripped advance name with "Given" or "Pending" appended
                                // where needed.
                                dr_[AdvancePaymentName.Replace(" ", "")] = advanceAmountGiven;
                                dr_[advanceAmountGivenName.Replace(" ", "")] = advanceAmountGivenLump;
                                dr_[advanceAmountPendingName.Replace(" ", "")] = balance;
                            }
                        }
                    }

                    // The statutory amounts come from the row keyed by the int id, and each DBNull
                    // becomes 0. An employee without a statutory row keeps 0 in all these columns.
                    if (objStatuoryDeductionSalaryRatesictionary.TryGetValue(numericEmployeeId, out var objStatuoryDeductionSalaryRatesRow))
                    {
                        dr_["EmployeePF"] = objStatuoryDeductionSalaryRatesRow["PF_EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["PF_EmployeePFAmount"]);
                        dr_["Vol_PF"] = objStatuoryDeductionSalaryRatesRow["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["PF_EmployeeVolPFAmount"]);
                        dr_["ESI"] = objStatuoryDeductionSalaryRatesRow["EmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["EmployeeESIAmount"]);
                        dr_["PT"] = objStatuoryDeductionSalaryRatesRow["PTAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["PTAmount"]);
                        dr_["TDS"] = objStatuoryDeductionSalaryRatesRow["TotalTaxDeducted"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["TotalTaxDeducted"]);
                        dr_["SUP_PF"] = objStatuoryDeductionSalaryRatesRow["SupplementaryEmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["SupplementaryEmployeePFAmount"]);
                        dr_["SUP_ESI"] = objStatuoryDeductionSalaryRatesRow["SupplementaryEmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["SupplementaryEmployeeESIAmount"]);
                        dr_["SUP_VOL_PF"] = objStatuoryDeductionSalaryRatesRow["SupplementaryVOLPF"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["SupplementaryVOLPF"]);
                        dr_["EmployeeLWF"] = objStatuoryDeductionSalaryRatesRow["LWFEmployeeContri"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["LWFEmployeeContri"]);
                        dr_["EmployerLWF"] = objStatuoryDeductionSalaryRatesRow["LWFEmployerContri"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["LWFEmployerContri"]);


                        // The employer PF and ESIC amounts pass through Convert.ToInt32, which
                        // rounds to the nearest whole number with ties to even: 1234.5 becomes
                        // 1234 and 1235.5 becomes 1236. The result is stored in the decimal
                        // column.
                        dr_["EmployerPF"] = Convert.ToInt32(objStatuoryDeductionSalaryRatesRow["PF_EmployeerPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["PF_EmployeerPFAmount"]));
                        dr_["EmployerESIC"] = Convert.ToInt32(objStatuoryDeductionSalaryRatesRow["EmployerESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(objStatuoryDeductionSalaryRatesRow["EmployerESIAmount"]));
                    }


                    // The totals are copied from table 23 without recomputing them. An employee
                    // missing from that table keeps 0 in all three.
                    if (objEmployeeNetEarningDictionary.TryGetValue(numericEmployeeId, out var objEmployeeNetEarningRow))
                    {
                        dr_["TotalEarning"] = Convert.ToDecimal(objEmployeeNetEarningRow["GrossTotal"]);
                        dr_["DeductionTotal"] = Convert.ToDecimal(objEmployeeNetEarningRow["TotalDeduction"]);
                        dr_["NetTotal"] = Convert.ToDecimal(objEmployeeNetEarningRow["NetEarning"]);
                    }

                    // The gross salary and CTC figures come from table 24, keyed the same way.
                    if (objEmployeeGrossCTCDictionary.TryGetValue(numericEmployeeId, out var objEmployeeGrossCTCRow))
                    {
                        dr_["SalarySheetGrossSalary"] = Convert.ToDecimal(objEmployeeGrossCTCRow["GrossSalary"]);
                        dr_["SalarySheetCTC"] = Convert.ToDecimal(objEmployeeGrossCTCRow["CTC"]);
                    }


                    // In theoretical mode PF, ESI and PT are calculated from the gross CTC for
                    // this employee and month. Item1 of the PF and ESI results goes to the
                    // employee column and Item2 to the employer column.
                    if (IsIncludeTheoriticalHeads)
                    {
                        var PFCalculated = objEmployeeManagement.CalCulatePFFromGrossCTC(EmployeeId.ToString(), SalaryMonthYear.ToString("yyyy-MM-dd"), CloudAccountName);
                        var ESICalculated = objEmployeeManagement.CalCulateESIFromGrossCTC(EmployeeId.ToString(), SalaryMonthYear.ToString("yyyy-MM-dd"), CloudAccountName);
                        var PTCalculated = objEmployeeManagement.CalCulatePTForEmployeeByEmployeeId(EmployeeId.ToString(), SalaryMonthYear.ToString("yyyy-MM-dd"), CloudAccountName);
                        dr_["Component{EmployeePF}"] = PFCalculated.Item1;
                        dr_["Component{PT}"] = PTCalculated;
                        dr_["Component{ESI}"] = ESICalculated.Item1;
                        dr_["Component{EmployerPF}"] = PFCalculated.Item2;
                        dr_["Component{EmployerESIC}"] = ESICalculated.Item2;

                    }
                    // The duplicate test and the add happen under the same lock, so two workers
                    // cannot both add the same EmployeeCode. Codes are compared after Trim, and
                    // the first worker to finish keeps its row.
                    lock (datatableLock)
                    {
                        bool objdr_exists = objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.AsEnumerable().Any(r => r["EmployeeCode"].ToString().Trim() == EmployeeCode.Trim());
                        if (!objdr_exists)
                        {
                            // Rows.Add with ItemArray copies the values into a new row of the
                            // shared table. This needs the clone's column order, which holds
                            // because no column is added after the clones are made.
                            objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Rows.Add(dr_.ItemArray);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged with its stack trace and rethrown wrapped.
                    // Parallel.ForEach gathers the exceptions and throws them to the caller as an
                    // AggregateException, so one failing employee ends the whole report.
                    WriteLog("Error occured: " + ex.Message + Environment.NewLine + ex.StackTrace);


                    throw new Exception("Parallel error: " + ex.Message, ex);
                }
            });
            }
            #endregion

            // Disposing is safe here only because the loop has finished and all values have
            // already been copied into the output table.
            objDataSet.Dispose();
            objEmployeeEarnedEarningSalaryRatesList = null;

            try
            {
                // "order by " is removed so an SQL-style clause such as "order by
                // StringCode,NumericCode" becomes the DataView sort "StringCode,NumericCode".
                // ToTable returns a new sorted table that replaces the reference. If the sort
                // string names an unknown column, the exception is swallowed and the rows stay in
                // completion order.
                objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.DefaultView.Sort = EmployeeSortBy.Replace("order by ", ""); //stringCode,NumericCode
                objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable = objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.DefaultView.ToTable();
            }
            catch (Exception ) { }
            // Serial numbers run from 1 in the final row order, so renumbering must follow any
            // sort.
            int index = 1;
            foreach (DataRow dr in objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable.Rows)
            {
                dr["SLNo"] = index;
                index++;
            }

            // The returned table contains the columns even when no employee rows were produced.
            return objEmployeeEarnedFixedEarningSalaryRateDetailsDataTable;
        }
    }
}
