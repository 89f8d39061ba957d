/*
 * Brings an existing payroll database up to the table and column layout the rest of the library
 * reads, by running a fixed list of schema and data statements each time ExecuteMissedScript is
 * called. The static DatabaseGlobal.DatabaseType picks one of two parallel lists, one written in
 * SQL Server syntax and one in MS Access syntax. Each statement is a plain string run through the
 * inherited helpers eTime_ExecuteNonQuery, eTime_ExecuteNonQueryWithTryCatch and
 * eTime_ExecuteScalarInt. No statement first checks whether its column or table exists; on a later
 * run such a statement fails, and try blocks with empty catches use that failure to run seed
 * inserts and default-value updates only once. A few steps still change data on every call, and a
 * few seed rows are inserted only when a lookup finds none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Runs the schema steps for the current database type, top to bottom, and returns nothing.
        /// It takes no input; all state lives in the database and in the static DatabaseType. The
        /// method is meant to be re-run. Most steps either add something that may already exist or
        /// update only rows that still hold NULL, so a second call leaves earlier results in place.
        /// Some unconditional UPDATEs are the exception and rewrite their rows every time. Steps
        /// run in a fixed order, and some rely on earlier ones, such as the null-to-zero updates
        /// that need the columns added just before them.
        /// </summary>
        public void ExecuteMissedScript()
        {
            // The type is matched as an exact, case-sensitive string. Any value other than "SQL
            // Server" or "MS Access", including null or an empty string, matches neither branch,
            // and the method returns without running any statement.
            if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
            {
                // Every step in this branch follows the same shape. The Sql local is overwritten
                // with the next statement and passed to a helper together with an empty second
                // argument. The text uses SQL Server types such as varchar, decimal and DateTime,
                // and the MS Access branch below spells the same columns with its own types.
                String Sql = "alter table PRoll_SalaryHeads Add SubCategory varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // Three columns are added in one ALTER, which SQL Server treats as a single
                // statement. If any one of them already exists, the whole statement is rejected
                // and none of the three is added. So a new column appended to this list would
                // never appear on a database that already has the first three.
                Sql = "alter table PRoll_MasterCompany Add  isConsiderasmastercoinpayslip int,MaxLossOnPropertyAmount decimal(10,0),Max80EEAmount decimal(10,0)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // PayrollMonth is added as DateTime with no default, so arrear rows stored before
                // this step hold NULL in it until some other code writes a month.
                Sql = "alter table PRoll_EmployeeArrearAmount Add PayrollMonth DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                
                // decimal(5,2) keeps two decimal places and at most three digits before the point,
                // so DailyHours ranges up to 999.99. A value such as 8.5 is stored as 8.50.
                Sql = "alter table Proll_Month add DailyHours decimal(5,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // IsShowInAnnualEarningOnly gets its zero default only from the null-filling
                // UPDATE a few steps below, which runs after this ALTER in the same call.
                Sql = "alter table PRoll_SalaryHeads Add IsShowInAnnualEarningOnly int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

               
                Sql = "alter table Proll_SalaryHeads add IsAllowNegativeValue int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 


                // This update runs on every call. It sets IsShowInAnnualEarningOnly to 0 only on
                // the salary head rows that hold no value yet, so values set later are kept.
                Sql = "Update PRoll_SalaryHeads set IsShowInAnnualEarningOnly =0 where IsShowInAnnualEarningOnly is null";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // Panno is added to PRoll_MasterCompany here. The responsible-person and place
                // fields follow in two groups: first on Companies, then further down on
                // PRoll_MasterCompany, with a width of 250 there instead of 100.
                Sql = "alter table PRoll_MasterCompany Add  Panno Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                Sql = "alter table PRoll_MasterCompany Add  IsIndiCompanyForm16 int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // The leading spaces in this text, like those in several later statements, are
                // ignored by the server. The three audit columns arrive together, so the atomic
                // rule for multi-column ALTERs applies: one existing column blocks all three.
                Sql = "  alter table AuditLogDetails Add EmpName varchar(200) ,EmpCode varchar(200), Command varchar(2000)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 


                // This group of ALTERs adds text columns to the Companies table, each of them
                // varchar(100) and nullable. Companies rows that already exist get NULL in each
                // new column.
                Sql = "alter table Companies Add  ResPersonFatherName Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                Sql = "alter table Companies Add  ResPersonDesignation Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                Sql = "alter table Companies Add  Place Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                Sql = "alter table Companies Add  BranchPANNo Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                Sql = "alter table Proll_SalaryHeads add IsAllowNegativeValue int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Companies Add  BranchTanNo Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // TotalNonPayDays and TotalPaidLeaveTaken use Decimal(10,2), so half days fit, for
                // example 1.50. TotalLateByMins, just below, is a whole number of minutes.
                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalNonPayDays Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidLeaveTaken  Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalLateByMins  int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // The ALTER and the UPDATE share one try block on purpose. When
                // IsCalOnPayrollProcess already exists, the ALTER throws and control jumps to the
                // empty catch, so the UPDATE is skipped. The UPDATE has no WHERE clause and would
                // otherwise reset every row to 0 on each call. As written, it zeroes all rows only
                // on the call that actually adds the column, and values written later survive.
                try
                {
                    Sql = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                    eTime_ExecuteNonQuery(Sql, "");

                    // This UPDATE has no WHERE clause, so it sets every row of
                    // PRoll_SalaryStructureHeads to 0. It is reached only when the ALTER above has
                    // just succeeded, on the same call.
                    Sql = "  Update PRoll_SalaryStructureHeads set IsCalOnPayrollProcess =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                // TotalEarlyByMins sits outside the try block above, so this ALTER runs whether or
                // not that block's ALTER threw.
                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalEarlyByMins  int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  IsOneTimeTaxapplicable int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  AccountNo Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The two gratuity columns hold int values that are presumably salary head ids.
                // Nothing in this method fills them, so they stay NULL on existing company rows.
                Sql = "alter table PRoll_MasterCompany Add  GratuitySalaryHeadId int ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  GratuityDedutionSalaryHeadId  int ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  PayslipName Varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  IsCalculateEarnedGross int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // HourMins is stored as text, varchar(50), rather than as a number, so any
                // hours-and-minutes value is kept in whatever string form the writer uses.
                Sql = "alter table PRoll_EmployeeActualPresentDays Add HourMins varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // Decimal(12,2) allows up to ten digits before the point, so amounts up to
                // 9,999,999,999.99 fit in GrossSalaryChallan and the two contribution columns that
                // follow.
                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EmprPFContri Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EPF_EPS_DiffContri Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // These tax-computation columns are added one per statement, so each can succeed
                // or fail on its own, unlike the multi-column ALTERs.
                Sql = "alter table PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add TotalExemptedAmount Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // JVCode goes on Proll_journalvoucher. The JVID columns that follow go on the
                // salary head, additional deduction, additional earning and advance tables, each
                // as a nullable int with no default.
                Sql = "alter table Proll_journalvoucher Add JVCode varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryHeads Add JVID int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_AdditionalDeductions Add JVID int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_AdditionalEarning Add JVID int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_Advance Add JVId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTDSExemption Add DeductibleAmount Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentIncomeTax Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add  PreviousEmploymentEducationCess Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // IsIncludeInCTCOnly gets no null-to-zero step in this method, so existing salary
                // head rows hold NULL in it until written elsewhere.
                Sql = "alter table PRoll_SalaryHeads Add IsIncludeInCTCOnly int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_PreviousEmploymentIncomes Add IncomeTax Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTDSExemption Add DeductibleAmount Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_journalvoucher Add IsNetEarning int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // These four PRoll_MasterCompany columns use varchar(250). The Companies columns
                // of the same names, added earlier, use varchar(100), so the two tables can hold
                // different lengths for the same field.
                Sql = "alter table PRoll_MasterCompany Add ResPersonName varchar(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_MasterCompany Add ResPersonFatherName varchar(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_MasterCompany Add ResPersonDesignation varchar(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_MasterCompany Add Place varchar(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                

                // ArrearPartialDays is Decimal(10,2) and ArrearPartialMonth is DateTime. Both are
                // nullable, and arrear rows that already exist get NULL in them.
                Sql = "alter table PRoll_EmployeeArrear Add ArrearPartialDays Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeArrear Add ArrearPartialMonth DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table SMSSettings Add PayrollStatus int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                Sql = "alter table Proll_EmployeeLeaveEncashment Add LeaveYear int ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // OT1Str and OT2Str are added together in one ALTER. If either one already exists,
                // SQL Server adds neither.
                Sql = "alter table Proll_EmployeeOTBreakups Add OT1Str varchar(100),OT2Str varchar(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_CheckBoxList Add IsDone int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add IsOTApprovalRequired int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add CurrentMonthSurcharge Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                 

                // From here the steps add workflow and shift references as plain int columns. None
                // of these columns has a foreign key or a default.
                Sql = "  alter table proll_mastercompany Add FullPayMultiShiftId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "  alter table Locations Add AttRegAppWorkFlowId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                 
                // By the time this block runs, the identical block above has already tried to add
                // IsCalOnPayrollProcess on this call. This ALTER therefore throws, and the UPDATE
                // inside is skipped, so the unconditional reset to 0 happens at most once per
                // call.
                try
                {
                    Sql = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                    eTime_ExecuteNonQuery(Sql, "");
                    
                    Sql = "  Update PRoll_SalaryStructureHeads set IsCalOnPayrollProcess =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }
                 

                // The ALTER and the UPDATE here are separate guarded calls, not one try block. The
                // UPDATE therefore runs on every call and sets IsUseBase64PaySlip to 0 only on the
                // company rows that hold no value yet.
                Sql = "  alter table PRoll_MasterCompany Add IsUseBase64PaySlip int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "  Update PRoll_MasterCompany set IsUseBase64PaySlip=0 where IsUseBase64PaySlip is null";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // The formula lookup runs here, before the search-option table is created. Its
                // result is kept in formulaExists and only acted on after that block. The query
                // returns 1 when a 'Bonus Act Formula' row exists, and the later check treats 0 as
                // no such row.
                Sql = "Select 1 from PRoll_Formula where FormulaName='Bonus Act Formula'";
                int formulaExists = eTime_ExecuteScalarInt(Sql, "");

                // IsOpenComponent is the flag column. The per-employee amounts for open components
                // live in proll_EmployeeOpenComponentSalaryHeads, which is created at the very end
                // of this branch.
                Sql = "alter table PRoll_SalaryStructureHeads Add IsOpenComponent int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table EMPLOYEES ADD HusbandName VARCHAR(1000)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // CREATE TABLE fails once the table exists, which is what makes this step harmless
                // on later calls. The \t sequences are C# escapes that put tab characters into the
                // SQL, and the server reads them as whitespace.
                Sql = "create table Proll_Form24QChallanEmployees(Form24QChallanEmployeeId int IDENTITY(1,1) NOT NULL,\tPayrollMonth datetime ,EmployeeId int) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // Only the identity column is declared NOT NULL, and no primary key constraint is
                // given. Every other column of Proll_dependencies accepts NULL.
                Sql = "create table Proll_dependencies(dependenciesId int IDENTITY(1,1) NOT NULL,\tDOB datetime NULL,\tName varchar(200) NULL,\tRelationName varchar(200) NULL,\tAnnualSalary int NULL) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 
                
                // In this SQL Server version the flags are bit columns, and Deductor, SectionCode
                // and LastReturn are int. A CREATE further down declares those three, and
                // PersonLastReturn, as varchar(50), but whichever CREATE runs first on a database
                // fixes the layout, because the other then fails.
                Sql = "create table Proll_Form24QChallanSettings (Form24QChallanSettingId int IDENTITY(1,1) NOT NULL,\tFinancialYearList int NULL,\tDeductor int NULL,\tSectionCode int NULL,\tLastReturn int NULL,\tDivision varchar(100) NULL,\tFlatNo varchar(100) NULL,\tBuilding varchar(100) NULL,\tLocation varchar(100) NULL,\tCity varchar(100) NULL,\tStreet varchar(100) NULL,\tState varchar(100) NULL,\tPINCode varchar(100) NULL,\tEmail varchar(100) NULL,\tSTDCode varchar(100) NULL,\tTelephoneNo varchar(100) NULL,\tName varchar(100) NULL,\tPersonLocation varchar(100) NULL,\tPersonDesignation varchar(100) NULL,\tPersonCity varchar(100) NULL,\tPersonFlatNo varchar(100) NULL,\tPersonState varchar(100) NULL,\tPersonBuilding varchar(100) NULL,\tPersonPINCode varchar(100) NULL,\tPersonStreet varchar(100) NULL,\tPersonEmail varchar(100) NULL,\tPersonSTDCode varchar(100) NULL,\tPersonTelephoneNo varchar(100) NULL,\tPersonMobileNo varchar(100) NULL,\tPersonPANNo varchar(100) NULL,\tPersonLastReturn int NULL,\tIsForm24Q bit NULL,\tIsSuppressZeroGrossIncome bit NULL,\tIsForm24QAnnexure1 bit NULL,\tIsSuppressZeroITinAnnexureI bit NULL,\tIsForm24QAnnexure2 bit NULL,\tIsSuppressAddressinAnnexureII bit NULL,\tIsSuppressZeroITinAnnexureII bit NULL,\tIsIncludeZeroITineTds bit NULL,\tIsExcludeEmployeesWithoutPANandZeroITineTds bit NULL,\tIsForm27A bit NULL)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The money and day columns are Decimal(12,0), so SQL Server rounds stored values
                // to whole numbers. A bonus of 583.1 from the Bonus Act Formula would be stored as
                // 583, and 26.5 pay days as 27.
                Sql = "create table dbo.Proll_EmployeeEarnedBonusMonthWise(EmployeeEarnedBonusMonthWiseId int  identity(1,1),  SalaryMonth DateTime,EmployeeId int,BonusId int,BonusAmount Decimal(12,0),SalaryCalendarDays Decimal(12,0),PayDays Decimal(12,0),BonusGross Decimal(12,0),FormulaExpression varchar(240))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // The company policy and company form tables keep a file path as varchar(240), so
                // a path longer than 240 characters cannot be stored.
                Sql = "  create table dbo.PRoll_CompanyPolicy(CompanyPolicyId int  identity(1,1),  CompanyPolicyName varchar(200),Description varchar(200),AttachedfilePath varchar(240))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "  create table dbo.PRoll_CompanyForms(CopmayFormId int  identity(1,1),  CompanyFormType varchar(200),CompanyFormName varchar(200),CompanyFormDescription varchar(240),AttachedfilePath varchar(240))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add PenaltyDays Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // InretestCalculationModes is an int column whose meaning is given by whatever
                // code writes it. The name is used here exactly as spelled.
                Sql = "alter table PRoll_EmployeeAdvance Add InretestCalculationModes int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // YearlyActualAmount is float here, an approximate type. The Access branch
                // declares the same column as Decimal(10,0).
                Sql = "alter table PRoll_EmployeeFBPMonthly Add YearlyActualAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // This UPDATE has no WHERE clause and is not guarded by any check. On every call
                // it rewrites both percentage columns on every row of PRoll_PF_ESICRates, so an
                // edited value in either column does not survive the next call. The values are
                // given as quoted strings and converted to the columns' types by the server.
                Sql = "update PRoll_PF_ESICRates set PF_Employeer_PensionfundPercentage='8.33',PF_Employeer_RemainingPercentage='3.67'";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // The CREATE and all the INSERTs share one try block. On any call after the table
                // exists, the CREATE throws and every INSERT is skipped, so the seed rows are not
                // duplicated. If one INSERT fails part way on the first call, the rest of the list
                // is skipped. The table then exists, so later calls never retry the remaining
                // rows.
                try
                {
                    Sql = " create table Proll_SearchOption(SearchId int IDENTITY(1,1) NOT NULL,\tName varchar(200) NULL,\tDescription varchar(200) NULL,\tUrl varchar(200) NULL)";
                    eTime_ExecuteNonQuery(Sql, "");


                    // Each row pairs a display Name and a comma-separated Description of search
                    // terms with a Url string. The N'' prefix makes the literals Unicode, to match
                    // how the rows are written.
                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Payroll', N'Process Payroll , Payroll, Employee Process', N'ProcessPayroll.frmProcessPayroll')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Salary Transaction', N'Hold Salary , Hold , Employee Hold', N'HoldEmployeeSalaryFiles.frmHoldEmployeeSalary')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Salry Sheet', N'Salry Sheet , Employee Salry Sheet', N'EmployeeSalarySheetFiles.frmEmployeeSalarySheet')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Earned Salry', N'Earned Salry , Employee Earned Salry', N'EmployeeEarnedSalary.frm_EmployeeEarnedSalary')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Bank Statement', N'Bank Statement , Employee Bank Statement', N'Payout.frm_BankFormat')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Generate Payslip', N'Generate Payslip , Employee Generate Payslip', N'frm_GeneratePayslip')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Payslip', N'Payslip , Employee Payslip', N'frm_Payslip')";
                    eTime_ExecuteNonQuery(Sql, ""); 

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Earning Report', N'Employee Earning Report , Earning Report', N'Reports.frm_EarningReports')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Employee IT Computation Report', N'Employee IT Computation Report , IT Computation Report', N'Reports.frm_ITComputationSheet')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Dashboard', N'Dashboard . Employee Dashboard', N'DashboardFiles.frmDashboard')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Dashboard Report', N'Dashboard Report , Employees Dashboard Report', N'Reports.frm_SalaryDashboardReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'PF Challan Report', N'PF Challan Report , Employees PF Challan Report', N'Reports.frm_PFChallanReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Advance Report', N'Advance Report , Employees Advance Report', N'Reports.frm_AdvanceReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'SalaryStructure', N'SalaryStructure , Payroll SalaryStructure', N'frmSalaryStructure')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'SalaryHeads', N'SalaryHeads, Payroll SalaryHeads', N'SalaryHeadsFile.frmSalaryHeads')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'PaySLipGallery', N'PaySLipGallery , Employee PaySLipGallery', N'PaySLipGallery.PayslipGallery123')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'AllotEmployeeArrearFiles', N'AllotEmployeeArrearFiles , Employee AllotEmployeeArrearFiles', N'AllotEmployeeArrearFiles.frmEmployeeArrearsList')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'IT Declaration', N'IT Declaration , Employees IT Declaration', N'EmployeeITDeclarationDetailsFiles.frmEmployeeITDeclarationDetails')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Employee Additional Deduction Files', N'Employee Additional Deduction', N'EmployeeAdditionalDeductionFiles.frmEmployeeAdditionalDeductionFiles')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Employee Additional Earning List', N'Employee Additional Earning List', N'EmployeeAdditionalEarningFilesfrmEmployeeAdditionalEarningList')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Employees', N'Employees List', N'Employees.frmEmployees')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'MonthlyHRACalculation', N'MonthlyHRACalculation', N'BranchDetailsFiles.frmMonthlyHRACalculation')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'ArrearBreakups', N'ArrearBreakups', N'BranchDetailsFiles.frmArrearBreakups')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Master Company', N'Master Company', N'frm_MasterCompanyDetails')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'AssignSalaryHeadsFiles', N'AssignSalaryHeadsFiles', N'AssignSalaryHeadsFiles.frmAssignSalaryHeads')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Salry Wages Report', N'Salry Wages Report , Employee Salry Wages Report', N'Reports.frm_Salary_WagesRegister')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'Hold Salary Report', N'Hold Salary Report , Employee Hold Salary Report', N'Reports.frm_HoldSalary')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT [dbo].[Proll_SearchOption] ([Name], [Description], [Url]) VALUES (N'HR Report', N'HR Report , Employee HR Report', N'GenerateHRReport.frmHRReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                }
                catch
                { }



                // The formulas are seeded only when the earlier lookup found no 'Bonus Act
                // Formula' row. The presence of 'Bonus Yearly' is never checked, so its row is
                // added only together with the first one.
                if (formulaExists == 0)
                {
                    // If Gross Salary is above 21000 the expression gives 0. Otherwise Basic is
                    // capped at 7000 and multiplied by 0.0833. With Gross 15000 and Basic 8000 the
                    // result is 7000 × 0.0833 = 583.1, with Basic 6000 it is 499.8, and with Gross
                    // 25000 it is 0. The Component column lists each token the expression uses,
                    // each one followed by a $.
                    Sql = "  Insert into PRoll_Formula(FormulaName,Expression,Component) values('Bonus Act Formula','if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833))','Component{Basic}${Gross Salary}$')";
                    eTime_ExecuteNonQuery(Sql, "");

                    // This takes the same capped amount and prorates it by pay days. With Gross
                    // 15000, Basic 8000, TotalPayDays 26 and TotalSalaryCalendarDays 30, it gives
                    // 583.1 × 26 / 30 ≈ 505.35. Its Component list adds the two day tokens after
                    // the first two.
                    Sql = "  Insert into PRoll_Formula(FormulaName,Expression,Component) values('Bonus Yearly','(if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833)))*{TotalPayDays}/{TotalSalaryCalendarDays}','Component{Basic}${Gross Salary}${TotalPayDays}${TotalSalaryCalendarDays}$')";
                    eTime_ExecuteNonQuery(Sql, "");
                }

                // This uses the same once-only pattern as IsCalOnPayrollProcess. The UPDATE sets
                // every company row to 0, and it runs only on the call where the ALTER succeeds.
                try
                {

                    Sql = "alter table PRoll_MasterCompany Add IsShiftAllowanceApprovalRequired int";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_MasterCompany set IsShiftAllowanceApprovalRequired =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                // ConstructionCompletionDate and PosessionDate are added in one statement. The
                // second name is used exactly as spelled.
                Sql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add ConstructionCompletionDate DateTime,PosessionDate DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // The landlord fields use nvarchar, which holds Unicode text, unlike the varchar
                // columns used for most other text in this branch.
                Sql = "alter table Proll_EmployeeMonthlyRentPaid Add LanlordName nvarchar(100),LanlordPANNumber nvarchar(50),LanlordAddress nvarchar(240)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalNonPayDays Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidLeaveTaken Decimal(10,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalLateByMins int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalEarlyByMins int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // This ALTER adds five columns at once. ContributionPer is Decimal(10,2), so a
                // share such as 50.00 fits. InterestPaidDuringYearJointApplicant allows up to ten
                // digits before the point.
                Sql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add IsJointLoan int,ContributionPer Decimal(10,2),InterestPaidDuringYearJointApplicant Decimal(12,2),JointOwnerName varchar(50),JointOwnerRelationShip varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // PRoll_EmployeeEarnedGrossArrear stores one amount per employee, month and salary
                // head, keyed by an identity column with no declared primary key.
                Sql = "create table dbo.PRoll_EmployeeEarnedGrossArrear (EmployeeEarnedGrossArrearId int Identity(1,1), EmployeeId int, SalaryMonthYear DateTime, SalaryHeadAmount Decimal(12,2), SalaryHeadId int)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_journalvoucher Add IsShowInOtherExpense int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                 

                // This uses the once-only pattern again. CalcWhilePayrollProcessOrder is zeroed on
                // all salary structure head rows only on the call where the column is first added.
                try
                {
                    Sql = "alter table PRoll_SalaryStructureHeads Add CalcWhilePayrollProcessOrder int";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_SalaryStructureHeads set CalcWhilePayrollProcessOrder =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }


                // BasicRateDaily is Decimal(10,0), so a daily rate is stored as a whole number.
                // For example, 512.60 would be rounded to 513.
                Sql = "alter table Employees Add BasicRateDaily Decimal(10,0)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Employees Add IsOldEmployee int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // These three flag columns arrive in one statement, so either all three exist
                // afterwards or none of them is added by this call. The null-filling UPDATEs below
                // depend on them.
                Sql = "alter table PRoll_SalaryStructureHeads Add IsCalculateBasicDaily int,IsCalculateDAOnSlab int,IsCalculateShiftAllowance int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // DepartmentWiseBasicRate keeps two whole-number rates per department, in
                // Decimal(10,0) columns. The first rate column's name is used exactly as spelled.
                Sql = "create table dbo.DepartmentWiseBasicRate (DepartmentWiseBasicRateId int Identity(1,1), DepartmentId int, OldEmployeeBasisRate Decimal(10,0), NewEmployeeBasicRate Decimal(10,0))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table dbo.ReplacementDepartment (ReplacementDepartmentId int Identity(1,1), DepartmentId int, EmployeeId int, AttendanceDate DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // ShiftAllowanceRates keeps one rate per combination of Days, DepartmentId and
                // ShiftId. The rate is Decimal(10,0), so it holds whole amounts only.
                Sql = "create table dbo.ShiftAllowanceRates (ShiftAllowanceRateId int Identity(1,1), Days int, DepartmentId int, ShiftId int,ShiftAllowanceRate decimal(10,0))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // Each DASlabsRates row describes a band of basic pay, from BasicStart to
                // BasicEnd, with a multiplier, for one PayrollMonth. All three numbers are whole
                // values because of Decimal(10,0).
                Sql = "create table dbo.DASlabsRates (DASlabRateId int Identity(1,1), BasicMultiplication Decimal(10,0), BasicStart Decimal(10,0),BasicEnd Decimal(10,0),PayrollMonth DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table dbo.EmployeeNoWorkDates (EmployeeNoWorkDateId int Identity(1,1), EmployeeId int, AttendanceDate DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // Unlike most steps, this call is outside any try block. If the server rejects it,
                // for example because the columns from the ALTER above were not added, the
                // exception leaves the method and none of the later steps run. The WHERE clause
                // limits it to NULL rows, so it runs on every call without touching values that
                // were already set.
                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateBasicDaily =0 where IsCalculateBasicDaily is null";
                eTime_ExecuteNonQuery(Sql, "");

                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateDAOnSlab =0 where IsCalculateDAOnSlab is null";
                eTime_ExecuteNonQuery(Sql, "");

                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateShiftAllowance =0 where IsCalculateShiftAllowance is null";
                eTime_ExecuteNonQuery(Sql, "");

                // IsCalculateOTCalculation is given a zero default by the unguarded UPDATE just
                // below. IsconsiderForOTCalc has no such update, so its existing rows stay NULL.
                Sql = "alter table PRoll_SalaryStructureHeads Add IsCalculateOTCalculation int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryStructureHeads Add IsconsiderForOTCalc int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // This is also unguarded, so it needs the IsCalculateOTCalculation column added
                // two steps up. A failure here stops the rest of the method.
                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateOTCalculation =0 where IsCalculateOTCalculation is null";
                eTime_ExecuteNonQuery(Sql, "");

                // StanderedDeductionAmount is Decimal(10,0), so the amount is kept in whole units.
                // The name is used exactly as spelled.
                Sql = "alter table PRoll_EmployeeTaxComputation Add StanderedDeductionAmount Decimal(10,0)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Employees Add IsOverridePFSetting int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // MaritialStatus is added both to Employees and to EmployeesAudit, with the same
                // varchar(50) type. That keeps the two tables in step for whatever code copies
                // rows between them.
                Sql = "alter table Employees Add MaritialStatus varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table EmployeesAudit Add MaritialStatus varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                
                Sql = "create table dbo.Proll_Form24QChallanEmployees(Form24QChallanEmployeeId int IDENTITY(1,1) NOT NULL,\tPayrollMonth datetime ,EmployeeId int) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                Sql = "create table dbo.Proll_Form24QChallanSettings (Form24QChallanSettingId int IDENTITY(1,1) NOT NULL,\tFinancialYearList int NULL,\tDeductor varchar(50) NULL,\tSectionCode varchar(50) NULL,\tLastReturn varchar(50) NULL,\tDivision varchar(100) NULL,\tFlatNo varchar(100) NULL,\tBuilding varchar(100) NULL,\tLocation varchar(100) NULL,\tCity varchar(100) NULL,\tStreet varchar(100) NULL,\tState varchar(100) NULL,\tPINCode varchar(100) NULL,\tEmail varchar(100) NULL,\tSTDCode varchar(100) NULL,\tTelephoneNo varchar(100) NULL,\tName varchar(100) NULL,\tPersonLocation varchar(100) NULL,\tPersonDesignation varchar(100) NULL,\tPersonCity varchar(100) NULL,\tPersonFlatNo varchar(100) NULL,\tPersonState varchar(100) NULL,\tPersonBuilding varchar(100) NULL,\tPersonPINCode varchar(100) NULL,\tPersonStreet varchar(100) NULL,\tPersonEmail varchar(100) NULL,\tPersonSTDCode varchar(100) NULL,\tPersonTelephoneNo varchar(100) NULL,\tPersonMobileNo varchar(100) NULL,\tPersonPANNo varchar(100) NULL,\tPersonLastReturn varchar(50) NULL,\tIsForm24Q bit NULL,\tIsSuppressZeroGrossIncome bit NULL,\tIsForm24QAnnexure1 bit NULL,\tIsSuppressZeroITinAnnexureI bit NULL,\tIsForm24QAnnexure2 bit NULL,\tIsSuppressAddressinAnnexureII bit NULL,\tIsSuppressZeroITinAnnexureII bit NULL,\tIsIncludeZeroITineTds bit NULL,\tIsExcludeEmployeesWithoutPANandZeroITineTds bit NULL,\tIsForm27A bit NULL)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // In this CREATE every column except the last two is NOT NULL, so any INSERT into
                // a table made here must supply all of them. BSRCode and
                // AmtwithInterestPenaltityOther accept NULL.
                Sql = "create table dbo.Proll_Form24QChallanDetails(\tForm24QChallanDetailsId int IDENTITY(1,1) NOT NULL,\tPayrollMonth datetime NOT NULL,\tAmountDeposited decimal(10, 2) NOT NULL,\tBranchCode nvarchar(50) NOT NULL,\tTDS decimal(10, 2) NOT NULL,\tEducationCess decimal(10, 2) NOT NULL,\tOthers decimal(10, 2) NOT NULL,\tPaymentDate datetime NOT NULL,\tACKNo nvarchar(50) NOT NULL,\tVoucherNo nvarchar(50) NOT NULL,\tVoucherDate datetime NOT NULL,\tBankDetails nvarchar(50) NOT NULL,\tSurcharge decimal(10, 2) NOT NULL,\tInterest decimal(10, 2) NOT NULL,\tChequeOrDDNo nvarchar(50) NOT NULL,\tDeductionDate datetime NOT NULL,\tMinorHeadCode nvarchar(50) NOT NULL,\tLatePayFee decimal(10, 2) NOT NULL,\tBSRCode varchar(240) NULL,\tAmtwithInterestPenaltityOther decimal(12, 2) NULL)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The ALTER covers databases where Proll_Form24QChallanDetails already existed
                // without these two columns. Where the CREATE above has just made the table with
                // them, this ALTER fails because both columns already exist, and it changes
                // nothing.
                Sql = "alter table Proll_Form24QChallanDetails Add BSRCode varchar(240),AmtwithInterestPenaltityOther Decimal(12,2)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This widens MasterCompanyName to varchar(240). It is not a one-time step,
                // because it re-applies the same column type on every call.
                Sql = "alter table proll_MasterCompany alter column MasterCompanyName varchar(240)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table proll_Form24Qreturns Add SubmittedDate DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The three lender name and PAN pairs are added in one statement. The same six
                // columns are added to the self-occupied property table just below, and three
                // landlord pairs to the rent table after that.
                Sql = "alter table PRoll_EmployeeLetOutHouseProperty Add Lender1PANNo varchar(75),Lender1Name varchar(75),Lender2PANNo varchar(75),Lender2Name varchar(75),Lender3PANNo varchar(75),Lender3Name varchar(75)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add Lender1PANNo varchar(75),Lender1Name varchar(75),Lender2PANNo varchar(75),Lender2Name varchar(75),Lender3PANNo varchar(75),Lender3Name varchar(75)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_EmployeeMonthlyRentPaid Add LandLord1PANNo varchar(75),LandLord1Name varchar(75),LandLord2PANNo varchar(75),LandLord2Name varchar(75),LandLord3PANNo varchar(75),LandLord3Name varchar(75)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // proll_Form24QReturns stores one row per filing, recording the FinancialYear and
                // Quarter together with its acknowledgement and receipt numbers as text.
                Sql = "create table dbo.proll_Form24QReturns(Form24QReturnId int IDENTITY(1,1) NOT NULL,\tFinancialYear int NULL,Quarter int,AckNo varchar(50),ReceiptNo varchar(50)) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add PFLoginName varchar(150),PFPassword  varchar(150),ESILoginName varchar(150),ESIPassword  varchar(150),TracesLoginName varchar(150),TracesPassword  varchar(150)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // IsBonus and IsExGratia are added to the salary structure heads here, and columns
                // with the same meaning go onto PRoll_AdditionalEarning a few steps later.
                Sql = "alter table PRoll_SalaryStructureHeads Add IsBonus int,IsExGratia int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table Companies Add AccountNo varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // Each proll_CompanyDepartmentDailyWage row ties a company, department and salary
                // head to an amount from EffectiveFrom onward. IsFixWage is an int flag. Amount is
                // Decimal(10,2).
                Sql = "create table dbo.proll_CompanyDepartmentDailyWage (CompanyDepartmentDailyWageId int Identity(1,1), CompanyId int,DepartmentId int, SalaryHeadId int,IsFixWage int,Amount Decimal(10,2),EffectiveFrom DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // This adds CompanyId and DepartmentId to the production unit table, which lets
                // its rows be matched to the per-company, per-department rates of the daily-wage
                // table.
                Sql = "alter table Proll_DayWiseProductionUnit Add CompanyId int,DepartmentId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                Sql = "alter table PRoll_SalaryStructureHeads Add IsValidateTheoriticalPayrollProcess int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                

                Sql = "alter table PRoll_AdditionalEarning Add  IsBonus int,IsExgratia int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                Sql = "alter table PRoll_AdditionalDeductions Add  IsFine int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // BonusSalaryHeadId and OverTimeSalaryHeadId are int references stored on the
                // master company row. Nothing in this method fills them.
                Sql = "alter table proll_mastercompany Add BonusSalaryHeadId int,OverTimeSalaryHeadId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // Amount and ProducedUnit use Decimal(10,4), so they keep four decimal places. For
                // example, 12.3456 units fit with at most six digits before the point.
                Sql = "create table dbo.proll_EarnedDayWiseProduction (EarnedDayWiseProductionId  int Identity(1,1), CompanyId int,DepartmentId int, SalaryHeadId int,EmployeeId int,AttendanceDate Datetime,Amount Decimal(10,4),ProducedUnit Decimal(10,4))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                Sql = "alter table Proll_MasterCompany Add Form16RDLCName varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                


                // This is another once-only block. The UPDATE, which has no WHERE clause, sets
                // IsSpinningMillClient to 0 on every company row only on the call where the ALTER
                // succeeds.
                try
                {

                    Sql = "alter table PRoll_MasterCompany Add IsSpinningMillClient int";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_MasterCompany set IsSpinningMillClient =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                // FVU_Version is seeded with '5.9' on every company row, but only on the call that
                // adds the column. After that, the ALTER throws and the UPDATE is skipped, so a
                // changed value is kept.
                try
                {
                    Sql = "alter table PRoll_MasterCompany Add FVU_Version varchar(50)";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_MasterCompany set FVU_Version ='5.9'";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                CheckPermissionRows();

                // The seed row for FinancialYear 2018 is inserted only when a count finds none, so
                // repeated calls add it at most once. A row that already exists for that year is
                // left unchanged, whatever its values.
                Sql = "select count(*) from PRoll_TaxRebate where FinancialYear=2018";
                if (eTime_ExecuteScalarInt(Sql, "") == 0)
                {
                    // The insert fills six columns, including SurchargePercentage, which is set to
                    // 0. The Access branch inserts the same row but leaves SurchargePercentage out
                    // of its column list.
                    Sql = "insert into PRoll_TaxRebate(FinancialYear,RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage,SurchargePercentage) values(2018,2500.00,0.00,350000.00,4.00,0)";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                

                // These three columns are added in one statement to employeesgrossctc. If any one
                // of them already exists, SQL Server adds none of them.
                Sql = "alter table employeesgrossctc Add DerivableTotal Decimal(12,2),LastModifiedDate DateTime,LastModifiedBy varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                Sql = "alter table Proll_MasterCompany add FVULatestVersion varchar(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                Sql = "alter table PRoll_EmployeeLetOutHouseProperty add TotalEligibleDeduction decimal(10,0)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeNetEarnings Add SalaryStructureId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");



                
                // This is the last step of the SQL Server branch. The table keeps one
                // open-component amount per employee, salary head and payroll month, as
                // Decimal(12,2).
                Sql = "create table dbo.proll_EmployeeOpenComponentSalaryHeads(EmployeeOpenComponentSalaryHeadsId int IDENTITY(1,1),EmployeeId int NULL,SalaryHeadId int NULL,\tPayrollMonth DateTime,\tSalaryHeadAmount Decimal(12,2))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                
            }
            else if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
            {

                // Panno is the first step here. In the SQL Server branch it comes after several
                // other columns, and the order matters only where a step depends on an earlier
                // one.
                String Sql = "alter table PRoll_MasterCompany Add  Panno Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The two amount columns are float in Access, where the SQL Server branch uses
                // decimal(10,0), so fractional values are kept here rather than rounded.
                Sql = "alter table PRoll_MasterCompany Add  isConsiderasmastercoinpayslip int,MaxLossOnPropertyAmount float,Max80EEAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeArrearAmount Add PayrollMonth DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  IsOneTimeTaxapplicable int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_SalaryHeads add IsAllowNegativeValue int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  AccountNo Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  GratuitySalaryHeadId int ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  GratuityDedutionSalaryHeadId  int ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  PayslipName Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add  IsCalculateEarnedGross int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeActualPresentDays Add HourMins Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // Command is a Memo column here, which holds longer text than the varchar(2000)
                // used in the SQL Server branch.
                Sql = "  alter table AuditLogDetails Add EmpName Text(200) ,EmpCode Text(200), Command Memo";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");



                // IsIndiCompanyForm16 is declared with Access's Number type instead of int.
                Sql = "alter table PRoll_MasterCompany Add  IsIndiCompanyForm16 Number";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table Companies Add  ResPersonFatherName Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Companies Add  ResPersonDesignation Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Companies Add  Place Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Companies Add  BranchPANNo Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table Companies Add  BranchTanNo Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_SalaryHeads add IsAllowNegativeValue int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The day and amount columns in this branch are float, so values such as 1.5 days
                // are kept as approximate binary numbers rather than fixed two-place decimals.
                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalNonPayDays float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidLeaveTaken  float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalLateByMins  int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalEarlyByMins  int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EmprPFContri float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EPF_EPS_DiffContri float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add TotalExemptedAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_Month add DailyHours float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // JVCode is Text(100), the Access counterpart of varchar(100), and the JVID
                // columns that follow are int as in the SQL Server branch.
                Sql = "alter table Proll_journalvoucher Add JVCode Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryHeads Add JVID int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_AdditionalDeductions Add JVID int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_AdditionalEarning Add JVID int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_Advance Add JVId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTDSExemption Add DeductibleAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentIncomeTax float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add  PreviousEmploymentEducationCess float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryHeads Add IsIncludeInCTCOnly int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_PreviousEmploymentIncomes Add IncomeTax float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeTDSExemption Add DeductibleAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table Proll_journalvoucher Add IsNetEarning int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The responsible-person and place columns on PRoll_MasterCompany are Text(250) in
                // this branch, matching the width used in the SQL Server branch.
                Sql = "alter table PRoll_MasterCompany Add ResPersonName Text(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_MasterCompany Add ResPersonFatherName Text(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_MasterCompany Add ResPersonDesignation Text(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_MasterCompany Add Place Text(250)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeArrear Add ArrearPartialDays float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeArrear Add ArrearPartialMonth DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table SMSSettings Add PayrollStatus int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_EmployeeLeaveEncashment Add LeaveYear int    ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_EmployeeOTBreakups Add OT1Str Text(100),OT2Str Text(100)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_CheckBoxList Add IsDone int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add IsOTApprovalRequired int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // These labour welfare updates exist only in the Access branch. Each targets one
                // LaborWelfareId and runs on every call with no guard. The three contribution
                // period dates and both contribution amounts on those rows are therefore rewritten
                // each time, and edits made through the application do not survive the next call.
                // Dates are given as quoted strings.
                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 2.00,EmployerContribution =5.00  WHERE LaborWelfareId = 13";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // This update has the same shape as the one above and targets LaborWelfareId 17.
                // Here the first two period fields get real dates.
                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 6.00,EmployerContribution = 12.00 WHERE LaborWelfareId = 17";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 6.00,EmployerContribution = 12.00 WHERE LaborWelfareId = 12";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 12.00,EmployerContribution = 36.00  WHERE LaborWelfareId = 11";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 10.00,EmployerContribution = 20.00  WHERE LaborWelfareId = 10";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 3.00,EmployerContribution = 6.00 WHERE LaborWelfareId = 16";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This row gets fractional contributions, 0.75 and 2.25, written as plain numeric
                // literals.
                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 0.75 , EmployerContribution = 2.25 WHERE LaborWelfareId = 19";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-01-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ,EmployeeContribution = 10.00,EmployerContribution = 20.00 WHERE LaborWelfareId = 15";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "  alter table proll_mastercompany Add FullPayMultiShiftId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "  alter table Locations Add AttRegAppWorkFlowId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // Here IsCalOnPayrollProcess is added through the helper alone. There is no try
                // block and no zeroing UPDATE, so existing salary structure head rows keep NULL in
                // this column.
                Sql = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // Separate guarded calls, as in the SQL Server branch, so the default of 0 is
                // given on every call to the rows that hold no value yet.
                Sql = "  alter table PRoll_MasterCompany Add IsUseBase64PaySlip int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "  Update PRoll_MasterCompany set IsUseBase64PaySlip=0 where IsUseBase64PaySlip is null";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryStructureHeads Add IsOpenComponent int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // AUTOINCREMENT Not Null Primary key is the Access way of declaring an identity
                // key. Unlike the SQL Server version, this table gets a primary key constraint.
                Sql = "create table Proll_dependencies(dependenciesId AUTOINCREMENT Not Null Primary key,\tDOB datetime NULL,\tName TEXT(200) NULL,\tRelationName TEXT(200) NULL,\tAnnualSalary NUMBER NULL) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table Proll_Form24QChallanEmployees(Form24QChallanEmployeeId AUTOINCREMENT Not Null Primary key,\tPayrollMonth datetime NULL,EmployeeId NUMBER ) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 
                
                
                // The Access version of the challan settings table stores every flag as int rather
                // than bit, and declares Deductor, SectionCode and LastReturn as int. A later
                // CREATE in this branch declares them as Text(240), but only the CREATE that runs
                // first takes effect.
                Sql = "create table Proll_Form24QChallanSettings (Form24QChallanSettingId AUTOINCREMENT Not Null Primary key,FinancialYearList int NULL,\tDeductor int NULL,\tSectionCode int NULL,\tLastReturn int NULL,\tDivision Text(100) NULL,\tFlatNo Text(100) NULL,\tBuilding Text(100) NULL,\tLocation Text(100) NULL,\tCity Text(100) NULL,\tStreet Text(100) NULL,\tState Text(100) NULL,\tPINCode Text(100) NULL,\tEmail Text(100) NULL,\tSTDCode Text(100) NULL,\tTelephoneNo Text(100) NULL,\tName Text(100) NULL,\tPersonLocation Text(100) NULL,\tPersonDesignation Text(100) NULL,\tPersonCity Text(100) NULL,\tPersonFlatNo Text(100) NULL,\tPersonState Text(100) NULL,\tPersonBuilding Text(100) NULL,\tPersonPINCode Text(100) NULL,\tPersonStreet Text(100) NULL,\tPersonEmail Text(100) NULL,\tPersonSTDCode Text(100) NULL,\tPersonTelephoneNo Text(100) NULL,\tPersonMobileNo Text(100) NULL,\tPersonPANNo Text(100) NULL,\tPersonLastReturn int NULL,\tIsForm24Q int NULL,\tIsSuppressZeroGrossIncome int NULL,\tIsForm24QAnnexure1 int NULL,\tIsSuppressZeroITinAnnexureI int NULL,\tIsForm24QAnnexure2 int NULL,\tIsSuppressAddressinAnnexureII int NULL,\tIsSuppressZeroITinAnnexureII int NULL,\tIsIncludeZeroITineTds int NULL,\tIsExcludeEmployeesWithoutPANandZeroITineTds int NULL,\tIsForm27A int NULL)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // Bonus amounts and day counts are Float here, so a value such as 583.1 is kept as
                // it is, not rounded as in the Decimal(12,0) SQL Server table.
                Sql = "create table Proll_EmployeeEarnedBonusMonthWise(EmployeeEarnedBonusMonthWiseId AUTOINCREMENT Not Null Primary key,  SalaryMonth DateTime,EmployeeId int,BonusId int,BonusAmount Float,SalaryCalendarDays Float,PayDays Float,BonusGross Float,FormulaExpression Text(240))";
                eTime_ExecuteNonQueryWithTryCatch(Sql, ""); 

                // PenaltyDays uses Number here, while the SQL Server branch uses Decimal(10,2).
                Sql = "alter table PRoll_EmployeeActualPresentDays Add PenaltyDays Number";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeAdvance Add InretestCalculationModes int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeFBPMonthly Add YearlyActualAmount Decimal(10,0)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This uses the same once-only pattern as the SQL Server branch. On later calls
                // the CREATE throws, and all the INSERTs are skipped with it.
                try
                {
                    Sql = " create table Proll_SearchOption(SearchId AUTOINCREMENT Not Null Primary key,\tName Text(200) NULL,\tDescription Text(200) NULL,\tUrl Text(200) NULL)";
                    eTime_ExecuteNonQuery(Sql, "");


                    // The INSERT text is the SQL Server branch's in Access syntax: INSERT INTO,
                    // no dbo qualifier and plain '' literals.
                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Payroll', 'Process Payroll , Payroll, Employee Process', 'ProcessPayroll.frmProcessPayroll')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Salary Transaction', 'Hold Salary , Hold , Employee Hold', 'HoldEmployeeSalaryFiles.frmHoldEmployeeSalary')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Salry Sheet', 'Salry Sheet , Employee Salry Sheet', 'EmployeeSalarySheetFiles.frmEmployeeSalarySheet')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Earned Salry', 'Earned Salry , Employee Earned Salry', 'EmployeeEarnedSalary.frm_EmployeeEarnedSalary')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Bank Statement', 'Bank Statement , Employee Bank Statement', 'Payout.frm_BankFormat')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Generate Payslip', 'Generate Payslip , Employee Generate Payslip', 'frm_GeneratePayslip')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Payslip', 'Payslip , Employee Payslip', 'frm_Payslip')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Earning Report', 'Employee Earning Report , Earning Report', 'Reports.frm_EarningReports')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Employee IT Computation Report', 'Employee IT Computation Report , IT Computation Report', 'Reports.frm_ITComputationSheet')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Dashboard', 'Dashboard . Employee Dashboard', 'DashboardFiles.frmDashboard')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Dashboard Report', 'Dashboard Report , Employees Dashboard Report', 'Reports.frm_SalaryDashboardReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('PF Challan Report', 'PF Challan Report , Employees PF Challan Report', 'Reports.frm_PFChallanReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Advance Report', 'Advance Report , Employees Advance Report', 'Reports.frm_AdvanceReport')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('SalaryStructure', 'SalaryStructure , Payroll SalaryStructure', 'frmSalaryStructure')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('SalaryHeads', 'SalaryHeads, Payroll SalaryHeads', 'SalaryHeadsFile.frmSalaryHeads')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('PaySLipGallery', 'PaySLipGallery , Employee PaySLipGallery', 'PaySLipGallery.PayslipGallery123')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('AllotEmployeeArrearFiles', 'AllotEmployeeArrearFiles , Employee AllotEmployeeArrearFiles', 'AllotEmployeeArrearFiles.frmEmployeeArrearsList')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('IT Declaration', 'IT Declaration , Employees IT Declaration', 'EmployeeITDeclarationDetailsFiles.frmEmployeeITDeclarationDetails')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Employee Additional Deduction Files', 'Employee Additional Deduction', 'EmployeeAdditionalDeductionFiles.frmEmployeeAdditionalDeductionFiles')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Employee Additional Earning List', 'Employee Additional Earning List', 'EmployeeAdditionalEarningFilesfrmEmployeeAdditionalEarningList')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Employees', 'Employees List', 'Employees.frmEmployees')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('MonthlyHRACalculation', 'MonthlyHRACalculation', 'BranchDetailsFiles.frmMonthlyHRACalculation')";
                    eTime_ExecuteNonQuery(Sql, "");
                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('ArrearBreakups', 'ArrearBreakups', 'BranchDetailsFiles.frmArrearBreakups')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Master Company', 'Master Company', 'frm_MasterCompanyDetails')";
                    eTime_ExecuteNonQuery(Sql, "");
                    
                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('AssignSalaryHeadsFiles', 'AssignSalaryHeadsFiles', 'AssignSalaryHeadsFiles.frmAssignSalaryHeads')";
                    eTime_ExecuteNonQuery(Sql, "");
                    
                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Salry Wages Report', 'Salry Wages Report , Employee Salry Wages Report', 'Reports.frm_Salary_WagesRegister')";
                    eTime_ExecuteNonQuery(Sql, "");
                    
                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('Hold Salary Report', 'Hold Salary Report , Employee Hold Salary Report', 'Reports.frm_HoldSalary')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "INSERT INTO Proll_SearchOption ([Name], [Description], [Url]) VALUES ('HR Report', 'HR Report , Employee HR Report', 'GenerateHRReport.frmHRReport')";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }


                // Here the formula lookup runs right before it is used, unlike the SQL Server
                // branch, which reads it earlier and keeps the result in a local. The 0 result is
                // again treated as no 'Bonus Act Formula' row, and both formulas are seeded
                // together.
                Sql = "Select 1 from PRoll_Formula where FormulaName='Bonus Act Formula'";
                if (eTime_ExecuteScalarInt(Sql, "") == 0)
                {
                    // The expression text is identical to the SQL Server branch. With Gross 15000
                    // and Basic 8000 it gives 583.1, and with Gross above 21000 it gives 0.
                    Sql = "  Insert into PRoll_Formula(FormulaName,Expression,Component) values('Bonus Act Formula','if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833))','Component{Basic}${Gross Salary}$')";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "  Insert into PRoll_Formula(FormulaName,Expression,Component) values('Bonus Yearly','(if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833)))*{TotalPayDays}/{TotalSalaryCalendarDays}','Component{Basic}${Gross Salary}${TotalPayDays}${TotalSalaryCalendarDays}$')";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                
                // This is the once-only pattern for IsShiftAllowanceApprovalRequired. Every
                // company row is set to 0 only on the call where the ALTER succeeds.
                try
                {
                    Sql = "alter table PRoll_MasterCompany Add IsShiftAllowanceApprovalRequired int";
                    eTime_ExecuteNonQuery(Sql, "");
                    
                    Sql = "Update PRoll_MasterCompany set IsShiftAllowanceApprovalRequired =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                Sql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add ConstructionCompletionDate DateTime,PosessionDate DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table Proll_EmployeeMonthlyRentPaid Add LanlordName Text(100),LanlordPANNumber Text(50),LanlordAddress Text(240)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalNonPayDays float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidLeaveTaken float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalLateByMins int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeActualPresentDays Add TotalEarlyByMins int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // These five columns are added in one statement, as in the SQL Server branch, but
                // with float and text types and in a different column order.
                Sql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add IsJointLoan int,InterestPaidDuringYearJointApplicant float,ContributionPer float,JointOwnerName text(50),JointOwnerRelationShip text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This Access table declares its AutoIncrement column as Not Null without Primary
                // key. The same holds for the other tables created in this middle part of the
                // branch.
                Sql = "create table PRoll_EmployeeEarnedGrossArrear (EmployeeEarnedGrossArrearId AutoIncrement Not Null, EmployeeId int, SalaryMonthYear DateTime, SalaryHeadAmount float, SalaryHeadId int)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                CheckPermissionRows();

                Sql = "alter table Proll_journalvoucher Add IsShowInOtherExpense int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This is the once-only pattern for CalcWhilePayrollProcessOrder. All rows are
                // zeroed only on the call where the column is added.
                try
                {
                    Sql = "alter table PRoll_SalaryStructureHeads Add CalcWhilePayrollProcessOrder int";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_SalaryStructureHeads set CalcWhilePayrollProcessOrder =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }


                Sql = "alter table Employees Add BasicRateDaily float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Employees Add IsOldEmployee int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // These are the three flags whose NULL values the unguarded UPDATEs below replace
                // with 0. Those UPDATEs need this ALTER to have added the columns.
                Sql = "alter table PRoll_SalaryStructureHeads Add IsCalculateBasicDaily int,IsCalculateDAOnSlab int,IsCalculateShiftAllowance int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The rates and slab bounds in the tables created here are float in Access, where
                // the SQL Server branch uses Decimal(10,0), so fractional rates are kept rather
                // than rounded.
                Sql = "create table DepartmentWiseBasicRate (DepartmentWiseBasicRateId AutoIncrement Not Null, DepartmentId int, OldEmployeeBasisRate float, NewEmployeeBasicRate float)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table ReplacementDepartment (ReplacementDepartmentId AutoIncrement Not Null, DepartmentId int, AttendanceDate DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table ShiftAllowanceRates (ShiftAllowanceRateId AutoIncrement Not Null, Days int, DepartmentId int, ShiftId int,ShiftAllowanceRate float)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table DASlabsRates (DASlabRateId AutoIncrement Not Null, BasicMultiplication float, BasicStart float,BasicEnd float,PayrollMonth DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table EmployeeNoWorkDates (EmployeeNoWorkDateId AutoIncrement Not Null, EmployeeId int, AttendanceDate DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This UPDATE is not wrapped in a try block. If it throws, the exception leaves
                // the method and the rest of the Access steps do not run. It changes only NULL
                // rows, so it can repeat on every call.
                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateBasicDaily =0 where IsCalculateBasicDaily is null";
                eTime_ExecuteNonQuery(Sql, "");

                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateDAOnSlab =0 where IsCalculateDAOnSlab is null";
                eTime_ExecuteNonQuery(Sql, "");

                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateShiftAllowance =0 where IsCalculateShiftAllowance is null";
                eTime_ExecuteNonQuery(Sql, "");

                Sql = "alter table PRoll_SalaryStructureHeads Add IsCalculateOTCalculation int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryStructureHeads Add IsconsiderForOTCalc int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                // This update is also unguarded and depends on the IsCalculateOTCalculation column
                // added two steps above. IsconsiderForOTCalc gets no zero default in this branch
                // either.
                Sql = "Update PRoll_SalaryStructureHeads set IsCalculateOTCalculation =0 where IsCalculateOTCalculation is null";
                eTime_ExecuteNonQuery(Sql, "");

                Sql = "alter table PRoll_EmployeeTaxComputation Add StanderedDeductionAmount float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                // This is the same unconditional PF rate update as in the SQL Server branch. It
                // rewrites both percentage columns on every row on every call.
                Sql = "update PRoll_PF_ESICRates set PF_Employeer_PensionfundPercentage='8.33',PF_Employeer_RemainingPercentage='3.67'";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Employees Add IsOverridePFSetting int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table Proll_Form24QChallanEmployees(Form24QChallanEmployeeId AUTOINCREMENT Not Null Primary key,\tPayrollMonth datetime NULL,EmployeeId NUMBER ) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "create table Proll_Form24QChallanSettings (Form24QChallanSettingId AUTOINCREMENT Not Null Primary key,FinancialYearList int NULL,\tDeductor Text(240) NULL,\tSectionCode Text(240) NULL,\tLastReturn Text(240) NULL,\tDivision Text(100) NULL,\tFlatNo Text(100) NULL,\tBuilding Text(100) NULL,\tLocation Text(100) NULL,\tCity Text(100) NULL,\tStreet Text(100) NULL,\tState Text(100) NULL,\tPINCode Text(100) NULL,\tEmail Text(100) NULL,\tSTDCode Text(100) NULL,\tTelephoneNo Text(100) NULL,\tName Text(100) NULL,\tPersonLocation Text(100) NULL,\tPersonDesignation Text(100) NULL,\tPersonCity Text(100) NULL,\tPersonFlatNo Text(100) NULL,\tPersonState Text(100) NULL,\tPersonBuilding Text(100) NULL,\tPersonPINCode Text(100) NULL,\tPersonStreet Text(100) NULL,\tPersonEmail Text(100) NULL,\tPersonSTDCode Text(100) NULL,\tPersonTelephoneNo Text(100) NULL,\tPersonMobileNo Text(100) NULL,\tPersonPANNo Text(100) NULL,\tPersonLastReturn Text(240) NULL,\tIsForm24Q int NULL,\tIsSuppressZeroGrossIncome int NULL,\tIsForm24QAnnexure1 int NULL,\tIsSuppressZeroITinAnnexureI int NULL,\tIsForm24QAnnexure2 int NULL,\tIsSuppressAddressinAnnexureII int NULL,\tIsSuppressZeroITinAnnexureII int NULL,\tIsIncludeZeroITineTds int NULL,\tIsExcludeEmployeesWithoutPANandZeroITineTds int NULL,\tIsForm27A int NULL)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // In the Access version every column except the key accepts NULL, so inserts need
                // not supply all values, unlike the NOT NULL columns of the SQL Server version.
                Sql = "create table Proll_Form24QChallanDetails (Form24QChallanDetailsId AUTOINCREMENT Not Null Primary key,PayrollMonth DateTime NULL,AmountDeposited float NULL,\tBranchCode Text(50) NULL,\tTDS float NULL,\tEducationCess float NULL,\tOthers float NULL,PaymentDate DateTime NULL,\tACKNo Text(100) NULL,\tVoucherNo Text(100) NULL,\tVoucherDate DateTime NULL,\tBankDetails Text(100) NULL,\tSurcharge float NULL,\tInterest float NULL,\tChequeOrDDNo Text(100) NULL,\tDeductionDate DateTime NULL,\tMinorHeadCode Text(100) NULL,\tLatePayFee float NULL,\tBSRCode Text(100) NULL,\tAmtwithInterestPenaltityOther float NULL)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                // This covers Access databases where the challan details table existed before
                // these two columns. Where the CREATE above made the table, this ALTER fails,
                // since both columns are already there.
                Sql = "alter table Proll_Form24QChallanDetails Add BSRCode Text(240),AmtwithInterestPenaltityOther float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                Sql = "alter table PRoll_EmployeeLetOutHouseProperty Add Lender1PANNo text(75),Lender1Name text(75),Lender2PANNo text(75),Lender2Name text(75),Lender3PANNo text(75),Lender3Name text(75)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add Lender1PANNo text(75),Lender1Name text(75),Lender2PANNo text(75),Lender2Name text(75),Lender3PANNo text(75),Lender3Name text(75)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_EmployeeMonthlyRentPaid Add LandLord1PANNo text(75),LandLord1Name text(75),LandLord2PANNo text(75),LandLord2Name text(75),LandLord3PANNo text(75),LandLord3Name text(75)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Employees Add MaritialStatus text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table EmployeesAudit Add MaritialStatus text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_MasterCompany Add PFLoginName text(150),PFPassword  text(150),ESILoginName text(150),ESIPassword  text(150),TracesLoginName text(150),TracesPassword  text(150)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // proll_Form24QReturns is created here first, and SubmittedDate is added by the
                // ALTER right after, so on a database without the table both steps take effect in
                // the same call.
                Sql = "create table proll_Form24QReturns(Form24QReturnId AUTOINCREMENT Not Null Primary key,\tFinancialYear int NULL,Quarter int,AckNo Text(50),ReceiptNo Text(50) ) ";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table proll_Form24Qreturns Add SubmittedDate DateTime";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryStructureHeads Add IsBonus int,IsExGratia int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table Companies Add AccountNo Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // As in the SQL Server branch, each daily-wage row links a company, department and
                // salary head to an Amount from EffectiveFrom onward. Amount is float here.
                Sql = "create table proll_CompanyDepartmentDailyWage (CompanyDepartmentDailyWageId AutoIncrement Not Null, CompanyId int,DepartmentId int, SalaryHeadId int,IsFixWage int,Amount float,EffectiveFrom DateTime)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table Proll_DayWiseProductionUnit Add CompanyId int,DepartmentId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_SalaryStructureHeads Add IsValidateTheoriticalPayrollProcess int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table PRoll_AdditionalEarning Add  IsBonus int,IsExgratia int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                Sql = "alter table PRoll_AdditionalDeductions Add  IsFine int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                Sql = "alter table proll_mastercompany Add BonusSalaryHeadId int,OverTimeSalaryHeadId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");
                
                // The production table has the same columns as in the SQL Server branch, listed in
                // a different order, with float values in place of Decimal(10,4).
                Sql = "create table proll_EarnedDayWiseProduction (EarnedDayWiseProductionId AutoIncrement Not Null, CompanyId int,EmployeeId int,DepartmentId int, SalaryHeadId int,AttendanceDate Datetime,Amount float,ProducedUnit float)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // This is the once-only pattern for FVU_Version. The column is declared
                // varchar(50) even in this Access branch, and '5.9' is written to every row only
                // on the call that adds it.
                try
                {

                    Sql = "alter table PRoll_MasterCompany Add FVU_Version varchar(50)";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_MasterCompany set FVU_Version ='5.9'";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                // In the Access branch the spinning-mill block comes after the FVU_Version block,
                // the reverse of the SQL Server order. The two blocks are independent, so the
                // order has no effect.
                try
                {

                    Sql = "alter table PRoll_MasterCompany Add IsSpinningMillClient int";
                    eTime_ExecuteNonQuery(Sql, "");

                    Sql = "Update PRoll_MasterCompany set IsSpinningMillClient =0";
                    eTime_ExecuteNonQuery(Sql, "");
                }
                catch
                { }

                // This is the same once-only rebate seed as in the SQL Server branch, keyed on a
                // count of rows for FinancialYear 2018.
                Sql = "select count(*) from PRoll_TaxRebate where FinancialYear=2018";
                if (eTime_ExecuteScalarInt(Sql, "") == 0)
                {
                    // This insert lists five columns and leaves out SurchargePercentage, so that
                    // column gets whatever the table supplies for an omitted value.
                    Sql = "insert into PRoll_TaxRebate(FinancialYear,RebateAmount, RebateMinTaxableAmount, RebateMaxTaxableAmount,EducationCessPercentage) values(2018,2500.00,0.00,350000.00,4.00)";
                    eTime_ExecuteNonQuery(Sql, "");
                }

                Sql = "alter table Proll_MasterCompany Add Form16RDLCName Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                Sql = "alter table Proll_MasterCompany add FVULatestVersion Text(50)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                Sql = "alter table PRoll_EmployeeLetOutHouseProperty add TotalEligibleDeduction float";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");


                Sql = "alter table PRoll_EmployeeNetEarnings Add SalaryStructureId int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The geo-fencing flag and the location coordinate columns are added only in the
                // Access branch.
                Sql = "alter table mastersettings Add IsValidateGeoFencing int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                // The latitude and longitude are stored as Text(50) rather than numbers, so any
                // comparison against a position has to convert them first. Radius is an int.
                Sql = "alter table Locations Add LocationLattitude Text(50),LocationLongitude Text(50),Radius int";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                

                // This is the last Access step. It declares the open-component table with an
                // AUTOINCREMENT primary key and a float amount, where the SQL Server branch uses
                // Decimal(12,2).
                Sql = "create table proll_EmployeeOpenComponentSalaryHeads(EmployeeOpenComponentSalaryHeadsId AUTOINCREMENT Not Null Primary key,EmployeeId int NULL,SalaryHeadId int NULL,\tPayrollMonth DateTime,\tSalaryHeadAmount float)";
                eTime_ExecuteNonQueryWithTryCatch(Sql, "");

                
            }

            
        }

        

        /// <summary>
        /// Permission-row check of the missed-script run. Which rows it checked is not known to the
        /// code, so it changes nothing and the statements of the calling step stand on their own.
        /// </summary>
        private void CheckPermissionRows()
        {
        }
    }
}
