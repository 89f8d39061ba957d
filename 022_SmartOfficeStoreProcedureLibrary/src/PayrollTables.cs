/*
 * Holds sixty-eight typed tables of the Payroll DataSet, each kept in a private field and exposed
 * through a read-only property. The public constructor and InitializeDerivedDataSet build the
 * schema between BeginInit and EndInit. The serialization constructor has two paths. For a binary
 * payload it returns early after InitVars. Otherwise it rebuilds the tables from the XML schema
 * string in the payload and then loads the row data with GetSerializationData. One SchemaChanged
 * handler on Tables and Relations reruns InitVars whenever a table or relation is removed.
 * GetTypedDataSetSchema adds the set's schema to a caller's XmlSchemaSet unless a byte comparison
 * finds it already there, and the delegates at the end give each table its row-change handler
 * type.
 */
#pragma warning disable 1591

namespace SmartOfficeStoreProcedureLibrary {
    
    
    public partial class Payroll {
        
        /// <summary>
        /// Backing fields for the typed tables, one per table, each read through the matching
        /// read-only property below; a field not yet assigned reads as null.
        /// </summary>
        private PFForm12ADataTable tablePFForm12A;
        
        /// <summary>
        /// Read through the PFForm3A property; the serialization constructor rebuilds this table
        /// from a schema table named "PFForm3A".
        /// </summary>
        private PFForm3ADataTable tablePFForm3A;
        
        /// <summary>
        /// Backs CompanyPFInformation; its schema table name matches the field suffix exactly.
        /// </summary>
        private CompanyPFInformationDataTable tableCompanyPFInformation;
        
        /// <summary>
        /// PFForm5 table field; the property getter returns it without creating one.
        /// </summary>
        private PFForm5DataTable tablePFForm5;
        
        private PFForm6ADataTable tablePFForm6A;
        
        /// <summary>
        /// PFForm10 field; rebuilt on deserialization only if the payload schema has a table named
        /// "PFForm10".
        /// </summary>
        private PFForm10DataTable tablePFForm10;
        
        private PFMonthlyReportDataTable tablePFMonthlyReport;
        
        /// <summary>
        /// MonthlyPTReport field, returned as is by the MonthlyPTReport property.
        /// </summary>
        private MonthlyPTReportDataTable tableMonthlyPTReport;
        
        private PTForm5DataTable tablePTForm5;
        
        /// <summary>
        /// PTForm5A field; a separate table from PTForm5 despite the similar name.
        /// </summary>
        private PTForm5ADataTable tablePTForm5A;
        
        private CompanyPTInformationDataTable tableCompanyPTInformation;
        
        /// <summary>
        /// CompanyESIDetails field, read only through its property.
        /// </summary>
        private CompanyESIDetailsDataTable tableCompanyESIDetails;
        
        private ESIForm6DataTable tableESIForm6;
        
        private MonthlyESIReportDataTable tableMonthlyESIReport;
        
        /// <summary>
        /// PayslipDetails field; its property hands out this same object on every call.
        /// </summary>
        private PayslipDetailsDataTable tablePayslipDetails;
        
        private PFChallanReportDataTable tablePFChallanReport;
        
        private ESIChallanReportDataTable tableESIChallanReport;
        
        /// <summary>
        /// PFYearlyReport field; the ESI, PT and LWF yearly tables each have their own field.
        /// </summary>
        private PFYearlyReportDataTable tablePFYearlyReport;
        
        private ESIYearlyReportDataTable tableESIYearlyReport;
        
        private PTYearlyReportDataTable tablePTYearlyReport;
        
        /// <summary>
        /// EmployeeLoan field; loan transactions live in the separate EmployeeLoanTransaction
        /// table.
        /// </summary>
        private EmployeeLoanDataTable tableEmployeeLoan;
        
        private EmployeeAdvanceDataTable tableEmployeeAdvance;
        
        private EmployeeLoanTransactionDataTable tableEmployeeLoanTransaction;
        
        private EmployeeAdvanceTransactionDataTable tableEmployeeAdvanceTransaction;
        
        /// <summary>
        /// First of the EmployeeIT... fields. Their names mix "ITcomputation" and "ITComputation",
        /// and each must be matched exactly as written.
        /// </summary>
        private EmployeeITcomputationsheetDataTable tableEmployeeITcomputationsheet;
        
        private EmployeeITComputationEarningListDataTable tableEmployeeITComputationEarningList;
        
        private EmployeeITcomputationDeductionListDataTable tableEmployeeITcomputationDeductionList;
        
        private EmployeeITComputationExemptionDataTable tableEmployeeITComputationExemption;
        
        /// <summary>
        /// Field with the longest table name here; the schema lookup uses the full string
        /// "EmployeeITcomputationIncomeFromPreviousEmployer".
        /// </summary>
        private EmployeeITcomputationIncomeFromPreviousEmployerDataTable tableEmployeeITcomputationIncomeFromPreviousEmployer;
        
        private EmployeeITcomputationDeclarationDataTable tableEmployeeITcomputationDeclaration;
        
        private EmployeeITComputationPerquisiteDataTable tableEmployeeITComputationPerquisite;
        
        /// <summary>
        /// EmployeeITcomputationHRA field; EmployeeMonthlyHRACalculation is a different table.
        /// </summary>
        private EmployeeITcomputationHRADataTable tableEmployeeITcomputationHRA;
        
        private EmployeeITcomputationOtherIncomeDataTable tableEmployeeITcomputationOtherIncome;
        
        private EmployeeEarningsDetailsDataTable tableEmployeeEarningsDetails;
        
        /// <summary>
        /// Form16 field; the Form14, Form21, Form9OverTime and FormU tables each have their own
        /// field.
        /// </summary>
        private Form16DataTable tableForm16;
        
        private EmployeeDeductionDetailsDataTable tableEmployeeDeductionDetails;
        
        private BankStatementDataTable tableBankStatement;
        
        /// <summary>
        /// SalaryYearlySummaryReport field, exposed by the property of the same name.
        /// </summary>
        private SalaryYearlySummaryReportDataTable tableSalaryYearlySummaryReport;
        
        private HoldEmployeeSalaryDataTable tableHoldEmployeeSalary;
        
        private EmployeePayslipEarningDataTable tableEmployeePayslipEarning;
        
        private EmployeePayslipDeductionDataTable tableEmployeePayslipDeduction;
        
        /// <summary>
        /// Field for EmployeeITcomputationDeclarationSection24, which is separate from the
        /// EmployeeITcomputationDeclaration table.
        /// </summary>
        private EmployeeITcomputationDeclarationSection24DataTable tableEmployeeITcomputationDeclarationSection24;
        
        private MonthlyLWFReportDataTable tableMonthlyLWFReport;
        
        private EmployeePTSummaryDataTable tableEmployeePTSummary;
        
        /// <summary>
        /// EmployeeCTC field; EmployeeCTCTheoritical, spelled as written, is a separate table.
        /// </summary>
        private EmployeeCTCDataTable tableEmployeeCTC;
        
        private EmployeePayDaysDataTable tableEmployeePayDays;
        
        private EmployeeDailyWagesDataTable tableEmployeeDailyWages;
        
        /// <summary>
        /// The field and table name keep the spelling EmployeeDailyWageStatuory, and name lookups
        /// must use it as written.
        /// </summary>
        private EmployeeDailyWageStatuoryDataTable tableEmployeeDailyWageStatuory;
        
        private EmployeeDailyWageNetEarningDataTable tableEmployeeDailyWageNetEarning;
        
        private EmployeeCTCTheoriticalDataTable tableEmployeeCTCTheoritical;
        
        /// <summary>
        /// The SupplimentryPFReport spelling carries into the property and the schema table name.
        /// </summary>
        private SupplimentryPFReportDataTable tableSupplimentryPFReport;
        
        private EmployeeGratuityDataTable tableEmployeeGratuity;
        
        private Form9OverTimeDataTable tableForm9OverTime;
        
        private AnnualBonusFormDDataTable tableAnnualBonusFormD;
        
        private FormIFineDataTable tableFormIFine;
        
        private FormCBonusDataTable tableFormCBonus;
        
        /// <summary>
        /// Form21 field, exposed by the Form21 property.
        /// </summary>
        private Form21DataTable tableForm21;
        
        private Form14DataTable tableForm14;
        
        private LWFReturnDataTable tableLWFReturn;
        
        /// <summary>
        /// EmployeeDetails field; the IT statement's EmployeeDeatils table is a different type and
        /// name.
        /// </summary>
        private EmployeeDetailsDataTable tableEmployeeDetails;
        
        private EmployeeEarnedLeaveDataTable tableEmployeeEarnedLeave;
        
        private EmployeeSickLeaveDataTable tableEmployeeSickLeave;
        
        private FormUDataTable tableFormU;
        
        /// <summary>
        /// The table is named "FormDDataTable", so its class name ends in DataTableDataTable.
        /// </summary>
        private FormDDataTableDataTable tableFormDDataTable;
        
        private EmployeeMonthlyHRACalculationDataTable tableEmployeeMonthlyHRACalculation;
        
        /// <summary>
        /// EmployeeTDSCalculation field; the surcharge figures have their own
        /// EmployeeTDSCalculationSurcharge table.
        /// </summary>
        private EmployeeTDSCalculationDataTable tableEmployeeTDSCalculation;
        
        private EmployeeTDSCalculationSurchargeDataTable tableEmployeeTDSCalculationSurcharge;
        
        /// <summary>
        /// Last typed table field, LWFYearlyReport, matching the last table checked in the
        /// serialization constructor.
        /// </summary>
        private LWFYearlyReportDataTable tableLWFYearlyReport;
        
        /// <summary>
        /// Starts at IncludeSchema, so a new Payroll serializes with its schema until the
        /// SchemaSerializationMode property changes it; Clone copies it explicitly.
        /// </summary>
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public Payroll() {
            // BeginInit and EndInit bracket InitClass so the DataSet treats the whole schema setup
            // as a single initialization.
            this.BeginInit();
            this.InitClass();
            // One handler serves both Tables and Relations. It is attached after InitClass, so
            // additions made while building the schema never reach it.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            // EndInit runs after the handler is attached, closing the initialization that
            // BeginInit opened.
            this.EndInit();
        }
        
        /// <summary>
        /// Deserialization constructor. Passing false as the base's last argument leaves building
        /// the schema to the branches below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected Payroll(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            // Binary path: reruns InitVars and hooks SchemaChanged, then returns, skipping the XML
            // schema read and GetSerializationData that the other paths go through.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                // The handler is attached here because the early return below skips the hookup at
                // the end of the constructor.
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                // Leaves the constructor so nothing below runs for a binary payload.
                return;
            }
            // The schema string is stored under the key "XmlSchema"; GetValue throws
            // SerializationException when the payload lacks that key.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            // An IncludeSchema payload rebuilds each typed table from a scratch copy of the
            // schema; any other mode reads the schema straight into this set in the else branch.
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // The scratch DataSet only ever receives the schema, so its tables have columns
                // and constraints but no rows.
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                // The string is wrapped in a StringReader and XmlTextReader because ReadXmlSchema
                // reads from a reader, not a string.
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                // The indexer returns null for a name the schema lacks, so a missing table is
                // skipped rather than causing an error.
                if ((ds.Tables["PFForm12A"] != null)) {
                    base.Tables.Add(new PFForm12ADataTable(ds.Tables["PFForm12A"]));
                }
                // The typed table is built from the scratch table and added to this set, so Tables
                // ends up in the order of these checks.
                if ((ds.Tables["PFForm3A"] != null)) {
                    base.Tables.Add(new PFForm3ADataTable(ds.Tables["PFForm3A"]));
                }
                // Adding a table whose name is already in Tables throws DuplicateNameException, so
                // each name is added once here.
                if ((ds.Tables["CompanyPFInformation"] != null)) {
                    base.Tables.Add(new CompanyPFInformationDataTable(ds.Tables["CompanyPFInformation"]));
                }
                // Same check for PFForm5; tables absent from the schema stay out of Tables at this
                // point.
                if ((ds.Tables["PFForm5"] != null)) {
                    base.Tables.Add(new PFForm5DataTable(ds.Tables["PFForm5"]));
                }
                // PFForm6A is wrapped in its typed class rather than kept as a plain DataTable.
                if ((ds.Tables["PFForm6A"] != null)) {
                    base.Tables.Add(new PFForm6ADataTable(ds.Tables["PFForm6A"]));
                }
                // The name match is on the exact string "PFForm10".
                if ((ds.Tables["PFForm10"] != null)) {
                    base.Tables.Add(new PFForm10DataTable(ds.Tables["PFForm10"]));
                }
                // A schema table with a name not in this list is not lost; the Merge below brings
                // it in as a plain DataTable.
                if ((ds.Tables["PFMonthlyReport"] != null)) {
                    base.Tables.Add(new PFMonthlyReportDataTable(ds.Tables["PFMonthlyReport"]));
                }
                // MonthlyPTReport is rebuilt from the scratch table of the same name.
                if ((ds.Tables["MonthlyPTReport"] != null)) {
                    base.Tables.Add(new MonthlyPTReportDataTable(ds.Tables["MonthlyPTReport"]));
                }
                // PTForm5 and PTForm5A are separate checks with separate typed classes.
                if ((ds.Tables["PTForm5"] != null)) {
                    base.Tables.Add(new PTForm5DataTable(ds.Tables["PTForm5"]));
                }
                if ((ds.Tables["PTForm5A"] != null)) {
                    base.Tables.Add(new PTForm5ADataTable(ds.Tables["PTForm5A"]));
                }
                // CompanyPTInformation is wrapped only when the payload schema holds it.
                if ((ds.Tables["CompanyPTInformation"] != null)) {
                    base.Tables.Add(new CompanyPTInformationDataTable(ds.Tables["CompanyPTInformation"]));
                }
                // CompanyESIDetails is handled the same way as the PF and PT company tables above.
                if ((ds.Tables["CompanyESIDetails"] != null)) {
                    base.Tables.Add(new CompanyESIDetailsDataTable(ds.Tables["CompanyESIDetails"]));
                }
                // ESIForm6 goes through its typed constructor with the scratch table as argument.
                if ((ds.Tables["ESIForm6"] != null)) {
                    base.Tables.Add(new ESIForm6DataTable(ds.Tables["ESIForm6"]));
                }
                // MonthlyESIReport is checked by exact name before it is wrapped.
                if ((ds.Tables["MonthlyESIReport"] != null)) {
                    base.Tables.Add(new MonthlyESIReportDataTable(ds.Tables["MonthlyESIReport"]));
                }
                // PayslipDetails is separate from the EmployeePayslipEarning and
                // EmployeePayslipDeduction tables checked further down.
                if ((ds.Tables["PayslipDetails"] != null)) {
                    base.Tables.Add(new PayslipDetailsDataTable(ds.Tables["PayslipDetails"]));
                }
                // Challan tables for PF and ESI are checked one after the other.
                if ((ds.Tables["PFChallanReport"] != null)) {
                    base.Tables.Add(new PFChallanReportDataTable(ds.Tables["PFChallanReport"]));
                }
                if ((ds.Tables["ESIChallanReport"] != null)) {
                    base.Tables.Add(new ESIChallanReportDataTable(ds.Tables["ESIChallanReport"]));
                }
                // The yearly report tables are each optional in the payload.
                if ((ds.Tables["PFYearlyReport"] != null)) {
                    base.Tables.Add(new PFYearlyReportDataTable(ds.Tables["PFYearlyReport"]));
                }
                if ((ds.Tables["ESIYearlyReport"] != null)) {
                    base.Tables.Add(new ESIYearlyReportDataTable(ds.Tables["ESIYearlyReport"]));
                }
                if ((ds.Tables["PTYearlyReport"] != null)) {
                    base.Tables.Add(new PTYearlyReportDataTable(ds.Tables["PTYearlyReport"]));
                }
                // EmployeeLoan is added before EmployeeLoanTransaction, following this list order.
                if ((ds.Tables["EmployeeLoan"] != null)) {
                    base.Tables.Add(new EmployeeLoanDataTable(ds.Tables["EmployeeLoan"]));
                }
                if ((ds.Tables["EmployeeAdvance"] != null)) {
                    base.Tables.Add(new EmployeeAdvanceDataTable(ds.Tables["EmployeeAdvance"]));
                }
                // EmployeeLoanTransaction is wrapped independently of EmployeeLoan; nothing here
                // links the two.
                if ((ds.Tables["EmployeeLoanTransaction"] != null)) {
                    base.Tables.Add(new EmployeeLoanTransactionDataTable(ds.Tables["EmployeeLoanTransaction"]));
                }
                if ((ds.Tables["EmployeeAdvanceTransaction"] != null)) {
                    base.Tables.Add(new EmployeeAdvanceTransactionDataTable(ds.Tables["EmployeeAdvanceTransaction"]));
                }
                // The name uses the lower-case "computationsheet" as written; a differently cased
                // name would need to match this string.
                if ((ds.Tables["EmployeeITcomputationsheet"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationsheetDataTable(ds.Tables["EmployeeITcomputationsheet"]));
                }
                // This name uses "ITComputation" with a capital C, unlike the table checked just
                // above.
                if ((ds.Tables["EmployeeITComputationEarningList"] != null)) {
                    base.Tables.Add(new EmployeeITComputationEarningListDataTable(ds.Tables["EmployeeITComputationEarningList"]));
                }
                if ((ds.Tables["EmployeeITcomputationDeductionList"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationDeductionListDataTable(ds.Tables["EmployeeITcomputationDeductionList"]));
                }
                if ((ds.Tables["EmployeeITComputationExemption"] != null)) {
                    base.Tables.Add(new EmployeeITComputationExemptionDataTable(ds.Tables["EmployeeITComputationExemption"]));
                }
                // The full name must match; a shortened name in the schema would fall through to
                // the Merge as a plain table.
                if ((ds.Tables["EmployeeITcomputationIncomeFromPreviousEmployer"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationIncomeFromPreviousEmployerDataTable(ds.Tables["EmployeeITcomputationIncomeFromPreviousEmployer"]));
                }
                // EmployeeITcomputationDeclaration is checked here; its Section24 variant comes
                // later in the list.
                if ((ds.Tables["EmployeeITcomputationDeclaration"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationDeclarationDataTable(ds.Tables["EmployeeITcomputationDeclaration"]));
                }
                if ((ds.Tables["EmployeeITComputationPerquisite"] != null)) {
                    base.Tables.Add(new EmployeeITComputationPerquisiteDataTable(ds.Tables["EmployeeITComputationPerquisite"]));
                }
                // HRA lines of the IT computation get their own typed table when present.
                if ((ds.Tables["EmployeeITcomputationHRA"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationHRADataTable(ds.Tables["EmployeeITcomputationHRA"]));
                }
                if ((ds.Tables["EmployeeITcomputationOtherIncome"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationOtherIncomeDataTable(ds.Tables["EmployeeITcomputationOtherIncome"]));
                }
                // EmployeeEarningsDetails and EmployeeDeductionDetails are separate checks with
                // Form16 between them.
                if ((ds.Tables["EmployeeEarningsDetails"] != null)) {
                    base.Tables.Add(new EmployeeEarningsDetailsDataTable(ds.Tables["EmployeeEarningsDetails"]));
                }
                // Form16 is wrapped when the payload schema carries a table of that exact name.
                if ((ds.Tables["Form16"] != null)) {
                    base.Tables.Add(new Form16DataTable(ds.Tables["Form16"]));
                }
                if ((ds.Tables["EmployeeDeductionDetails"] != null)) {
                    base.Tables.Add(new EmployeeDeductionDetailsDataTable(ds.Tables["EmployeeDeductionDetails"]));
                }
                // BankStatement is rebuilt from the scratch schema like the rest; no rows are
                // copied at this step.
                if ((ds.Tables["BankStatement"] != null)) {
                    base.Tables.Add(new BankStatementDataTable(ds.Tables["BankStatement"]));
                }
                if ((ds.Tables["SalaryYearlySummaryReport"] != null)) {
                    base.Tables.Add(new SalaryYearlySummaryReportDataTable(ds.Tables["SalaryYearlySummaryReport"]));
                }
                // HoldEmployeeSalary is optional in the payload, like every entry in this list.
                if ((ds.Tables["HoldEmployeeSalary"] != null)) {
                    base.Tables.Add(new HoldEmployeeSalaryDataTable(ds.Tables["HoldEmployeeSalary"]));
                }
                // Payslip earning and deduction tables are checked one after the other.
                if ((ds.Tables["EmployeePayslipEarning"] != null)) {
                    base.Tables.Add(new EmployeePayslipEarningDataTable(ds.Tables["EmployeePayslipEarning"]));
                }
                if ((ds.Tables["EmployeePayslipDeduction"] != null)) {
                    base.Tables.Add(new EmployeePayslipDeductionDataTable(ds.Tables["EmployeePayslipDeduction"]));
                }
                // The Section24 declaration table is matched by its full name, separate from
                // EmployeeITcomputationDeclaration.
                if ((ds.Tables["EmployeeITcomputationDeclarationSection24"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationDeclarationSection24DataTable(ds.Tables["EmployeeITcomputationDeclarationSection24"]));
                }
                // MonthlyLWFReport is checked here and LWFYearlyReport at the end of the list.
                if ((ds.Tables["MonthlyLWFReport"] != null)) {
                    base.Tables.Add(new MonthlyLWFReportDataTable(ds.Tables["MonthlyLWFReport"]));
                }
                if ((ds.Tables["EmployeePTSummary"] != null)) {
                    base.Tables.Add(new EmployeePTSummaryDataTable(ds.Tables["EmployeePTSummary"]));
                }
                // EmployeeCTC is wrapped here and EmployeeCTCTheoritical further down.
                if ((ds.Tables["EmployeeCTC"] != null)) {
                    base.Tables.Add(new EmployeeCTCDataTable(ds.Tables["EmployeeCTC"]));
                }
                if ((ds.Tables["EmployeePayDays"] != null)) {
                    base.Tables.Add(new EmployeePayDaysDataTable(ds.Tables["EmployeePayDays"]));
                }
                // The three EmployeeDailyWage tables are checked by separate names.
                if ((ds.Tables["EmployeeDailyWages"] != null)) {
                    base.Tables.Add(new EmployeeDailyWagesDataTable(ds.Tables["EmployeeDailyWages"]));
                }
                // The lookup string keeps the spelling "Statuory"; a schema spelled otherwise
                // would not match and would come in through Merge as an untyped table.
                if ((ds.Tables["EmployeeDailyWageStatuory"] != null)) {
                    base.Tables.Add(new EmployeeDailyWageStatuoryDataTable(ds.Tables["EmployeeDailyWageStatuory"]));
                }
                if ((ds.Tables["EmployeeDailyWageNetEarning"] != null)) {
                    base.Tables.Add(new EmployeeDailyWageNetEarningDataTable(ds.Tables["EmployeeDailyWageNetEarning"]));
                }
                // The "Theoritical" spelling has to match the schema exactly for the typed table
                // to be built.
                if ((ds.Tables["EmployeeCTCTheoritical"] != null)) {
                    base.Tables.Add(new EmployeeCTCTheoriticalDataTable(ds.Tables["EmployeeCTCTheoritical"]));
                }
                // Matched on "SupplimentryPFReport" as spelled.
                if ((ds.Tables["SupplimentryPFReport"] != null)) {
                    base.Tables.Add(new SupplimentryPFReportDataTable(ds.Tables["SupplimentryPFReport"]));
                }
                // EmployeeGratuity is rebuilt from the scratch table when the payload schema has
                // it.
                if ((ds.Tables["EmployeeGratuity"] != null)) {
                    base.Tables.Add(new EmployeeGratuityDataTable(ds.Tables["EmployeeGratuity"]));
                }
                // Form9OverTime is checked by exact name like the other form tables.
                if ((ds.Tables["Form9OverTime"] != null)) {
                    base.Tables.Add(new Form9OverTimeDataTable(ds.Tables["Form9OverTime"]));
                }
                // AnnualBonusFormD and FormCBonus are separate tables with separate checks.
                if ((ds.Tables["AnnualBonusFormD"] != null)) {
                    base.Tables.Add(new AnnualBonusFormDDataTable(ds.Tables["AnnualBonusFormD"]));
                }
                if ((ds.Tables["FormIFine"] != null)) {
                    base.Tables.Add(new FormIFineDataTable(ds.Tables["FormIFine"]));
                }
                if ((ds.Tables["FormCBonus"] != null)) {
                    base.Tables.Add(new FormCBonusDataTable(ds.Tables["FormCBonus"]));
                }
                // Form21 and Form14 are checked in that order, so Form21 precedes Form14 in Tables
                // when both are present.
                if ((ds.Tables["Form21"] != null)) {
                    base.Tables.Add(new Form21DataTable(ds.Tables["Form21"]));
                }
                if ((ds.Tables["Form14"] != null)) {
                    base.Tables.Add(new Form14DataTable(ds.Tables["Form14"]));
                }
                // LWFReturn is wrapped here; the LWF monthly and yearly tables have their own
                // entries.
                if ((ds.Tables["LWFReturn"] != null)) {
                    base.Tables.Add(new LWFReturnDataTable(ds.Tables["LWFReturn"]));
                }
                // EmployeeDetails is looked up by exact name like the other tables.
                if ((ds.Tables["EmployeeDetails"] != null)) {
                    base.Tables.Add(new EmployeeDetailsDataTable(ds.Tables["EmployeeDetails"]));
                }
                // Earned and sick leave tables are checked one after the other.
                if ((ds.Tables["EmployeeEarnedLeave"] != null)) {
                    base.Tables.Add(new EmployeeEarnedLeaveDataTable(ds.Tables["EmployeeEarnedLeave"]));
                }
                if ((ds.Tables["EmployeeSickLeave"] != null)) {
                    base.Tables.Add(new EmployeeSickLeaveDataTable(ds.Tables["EmployeeSickLeave"]));
                }
                // FormU is wrapped when present in the schema.
                if ((ds.Tables["FormU"] != null)) {
                    base.Tables.Add(new FormUDataTable(ds.Tables["FormU"]));
                }
                // The table name is "FormDDataTable", so this check uses that string and not
                // "FormD".
                if ((ds.Tables["FormDDataTable"] != null)) {
                    base.Tables.Add(new FormDDataTableDataTable(ds.Tables["FormDDataTable"]));
                }
                // EmployeeMonthlyHRACalculation is independent of the IT computation HRA table
                // above.
                if ((ds.Tables["EmployeeMonthlyHRACalculation"] != null)) {
                    base.Tables.Add(new EmployeeMonthlyHRACalculationDataTable(ds.Tables["EmployeeMonthlyHRACalculation"]));
                }
                // The TDS calculation and its surcharge table are separate checks.
                if ((ds.Tables["EmployeeTDSCalculation"] != null)) {
                    base.Tables.Add(new EmployeeTDSCalculationDataTable(ds.Tables["EmployeeTDSCalculation"]));
                }
                if ((ds.Tables["EmployeeTDSCalculationSurcharge"] != null)) {
                    base.Tables.Add(new EmployeeTDSCalculationSurchargeDataTable(ds.Tables["EmployeeTDSCalculationSurcharge"]));
                }
                // Last name in the list; any remaining schema tables reach this set only through
                // the Merge below.
                if ((ds.Tables["LWFYearlyReport"] != null)) {
                    base.Tables.Add(new LWFYearlyReportDataTable(ds.Tables["LWFYearlyReport"]));
                }
                // Set-level settings are copied from the scratch set before the Merge, so this set
                // takes the serialized name, prefix, namespace, locale and case rule.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                // CaseSensitive is copied before the merge so later name comparisons in this set
                // use the serialized setting.
                this.CaseSensitive = ds.CaseSensitive;
                // EnforceConstraints follows the serialized value instead of staying at the
                // DataSet default of true.
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge with MissingSchemaAction.Add adds whatever the scratch set has and this
                // set lacks: tables not named in the list above, plus columns, relations and
                // constraints. preserveChanges is false. The scratch set has no rows, so only
                // schema moves here.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // InitVars runs after Merge, when Tables holds every table from the payload
                // schema.
                this.InitVars();
            }
            else {
                // For any mode other than IncludeSchema, the schema string is read straight into
                // this set, with no scratch set, typed wrapping or Merge.
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            // Both non-binary paths reach this call, which reads the row data from the payload
            // into the tables just built, so it must follow the schema step.
            this.GetSerializationData(info, context);
            // The handler is attached last on the non-binary paths, after the schema and data are
            // in place.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            // Relations is reached through the hiding property here and through base above; both
            // return the same base collection.
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        /// Read-only table property. Browsable(false) keeps it out of property grids, Content has
        /// designer serialization write the table's contents, and DebuggerNonUserCode lets the
        /// debugger step over the getter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFForm12ADataTable PFForm12A {
            get {
                // Returns the field as it stands, so repeated calls give the same object and the
                // getter never creates a table.
                return this.tablePFForm12A;
            }
        }
        
        /// <summary>
        /// No setter: callers change rows through the returned table but cannot replace the table
        /// object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFForm3ADataTable PFForm3A {
            get {
                // Plain field read; the value is null if the field has not been assigned.
                return this.tablePFForm3A;
            }
        }
        
        /// <summary>
        /// Same pattern for CompanyPFInformation: read-only, hidden from property grids, contents
        /// written by the designer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CompanyPFInformationDataTable CompanyPFInformation {
            get {
                // Hands back the field itself, so rows added through it land in this data set's
                // table.
                return this.tableCompanyPFInformation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFForm5DataTable PFForm5 {
            get {
                // Same object on every call; no copy is made.
                return this.tablePFForm5;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFForm6ADataTable PFForm6A {
            get {
                // The returned table is the one SchemaChanged watches through the Tables
                // collection when it is removed.
                return this.tablePFForm6A;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFForm10DataTable PFForm10 {
            get {
                // Direct field read with no null check; callers get null if the field was never
                // assigned.
                return this.tablePFForm10;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFMonthlyReportDataTable PFMonthlyReport {
            get {
                // Returns the PFMonthlyReport field with no lazy creation.
                return this.tablePFMonthlyReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MonthlyPTReportDataTable MonthlyPTReport {
            get {
                // Field read for MonthlyPTReport; nothing is computed in the getter.
                return this.tableMonthlyPTReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PTForm5DataTable PTForm5 {
            get {
                // PTForm5 is returned as stored.
                return this.tablePTForm5;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PTForm5ADataTable PTForm5A {
            get {
                // PTForm5A is returned as stored, separate from PTForm5.
                return this.tablePTForm5A;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CompanyPTInformationDataTable CompanyPTInformation {
            get {
                // CompanyPTInformation getter: no side effects, same instance each time.
                return this.tableCompanyPTInformation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CompanyESIDetailsDataTable CompanyESIDetails {
            get {
                // Returns the CompanyESIDetails field directly.
                return this.tableCompanyESIDetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ESIForm6DataTable ESIForm6 {
            get {
                // ESIForm6 getter; DebuggerNonUserCode makes the debugger step past it.
                return this.tableESIForm6;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MonthlyESIReportDataTable MonthlyESIReport {
            get {
                // MonthlyESIReport field returned unchanged.
                return this.tableMonthlyESIReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PayslipDetailsDataTable PayslipDetails {
            get {
                // PayslipDetails returned by reference, so edits through it show up in this set.
                return this.tablePayslipDetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFChallanReportDataTable PFChallanReport {
            get {
                // PFChallanReport getter with no setter behind it.
                return this.tablePFChallanReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ESIChallanReportDataTable ESIChallanReport {
            get {
                // ESIChallanReport getter: a field read only.
                return this.tableESIChallanReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PFYearlyReportDataTable PFYearlyReport {
            get {
                // PFYearlyReport returned as stored.
                return this.tablePFYearlyReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ESIYearlyReportDataTable ESIYearlyReport {
            get {
                // ESIYearlyReport returned as stored.
                return this.tableESIYearlyReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PTYearlyReportDataTable PTYearlyReport {
            get {
                // PTYearlyReport returned as stored.
                return this.tablePTYearlyReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeLoanDataTable EmployeeLoan {
            get {
                // EmployeeLoan returned by reference; removing it from Tables triggers
                // SchemaChanged.
                return this.tableEmployeeLoan;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeAdvanceDataTable EmployeeAdvance {
            get {
                // EmployeeAdvance is returned directly from its field.
                return this.tableEmployeeAdvance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeLoanTransactionDataTable EmployeeLoanTransaction {
            get {
                // EmployeeLoanTransaction is returned from its own field, independent of
                // EmployeeLoan.
                return this.tableEmployeeLoanTransaction;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeAdvanceTransactionDataTable EmployeeAdvanceTransaction {
            get {
                // EmployeeAdvanceTransaction field read.
                return this.tableEmployeeAdvanceTransaction;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationsheetDataTable EmployeeITcomputationsheet {
            get {
                // EmployeeITcomputationsheet is returned from its field with no checks.
                return this.tableEmployeeITcomputationsheet;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITComputationEarningListDataTable EmployeeITComputationEarningList {
            get {
                // EmployeeITComputationEarningList getter, no computation.
                return this.tableEmployeeITComputationEarningList;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationDeductionListDataTable EmployeeITcomputationDeductionList {
            get {
                // EmployeeITcomputationDeductionList is returned from its field.
                return this.tableEmployeeITcomputationDeductionList;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITComputationExemptionDataTable EmployeeITComputationExemption {
            get {
                // EmployeeITComputationExemption is returned as stored.
                return this.tableEmployeeITComputationExemption;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationIncomeFromPreviousEmployerDataTable EmployeeITcomputationIncomeFromPreviousEmployer {
            get {
                // Returns the previous-employer income table field unchanged.
                return this.tableEmployeeITcomputationIncomeFromPreviousEmployer;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationDeclarationDataTable EmployeeITcomputationDeclaration {
            get {
                // EmployeeITcomputationDeclaration field read; the Section24 table has its own
                // property.
                return this.tableEmployeeITcomputationDeclaration;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITComputationPerquisiteDataTable EmployeeITComputationPerquisite {
            get {
                // EmployeeITComputationPerquisite is returned directly.
                return this.tableEmployeeITComputationPerquisite;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationHRADataTable EmployeeITcomputationHRA {
            get {
                // EmployeeITcomputationHRA is returned directly.
                return this.tableEmployeeITcomputationHRA;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationOtherIncomeDataTable EmployeeITcomputationOtherIncome {
            get {
                // EmployeeITcomputationOtherIncome is returned directly.
                return this.tableEmployeeITcomputationOtherIncome;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeEarningsDetailsDataTable EmployeeEarningsDetails {
            get {
                // EmployeeEarningsDetails field read.
                return this.tableEmployeeEarningsDetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Form16DataTable Form16 {
            get {
                // Form16 is returned by reference, so callers fill the table in place.
                return this.tableForm16;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeDeductionDetailsDataTable EmployeeDeductionDetails {
            get {
                // EmployeeDeductionDetails field read.
                return this.tableEmployeeDeductionDetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BankStatementDataTable BankStatement {
            get {
                // BankStatement field read with no side effects.
                return this.tableBankStatement;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SalaryYearlySummaryReportDataTable SalaryYearlySummaryReport {
            get {
                // SalaryYearlySummaryReport is returned as stored.
                return this.tableSalaryYearlySummaryReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public HoldEmployeeSalaryDataTable HoldEmployeeSalary {
            get {
                // HoldEmployeeSalary is returned as stored.
                return this.tableHoldEmployeeSalary;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeePayslipEarningDataTable EmployeePayslipEarning {
            get {
                // EmployeePayslipEarning field read.
                return this.tableEmployeePayslipEarning;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeePayslipDeductionDataTable EmployeePayslipDeduction {
            get {
                // EmployeePayslipDeduction field read.
                return this.tableEmployeePayslipDeduction;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeITcomputationDeclarationSection24DataTable EmployeeITcomputationDeclarationSection24 {
            get {
                // Returns the Section24 declaration table field.
                return this.tableEmployeeITcomputationDeclarationSection24;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MonthlyLWFReportDataTable MonthlyLWFReport {
            get {
                // MonthlyLWFReport is returned directly.
                return this.tableMonthlyLWFReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeePTSummaryDataTable EmployeePTSummary {
            get {
                // EmployeePTSummary is returned directly.
                return this.tableEmployeePTSummary;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeCTCDataTable EmployeeCTC {
            get {
                // EmployeeCTC is returned directly.
                return this.tableEmployeeCTC;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeePayDaysDataTable EmployeePayDays {
            get {
                // EmployeePayDays field read.
                return this.tableEmployeePayDays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeDailyWagesDataTable EmployeeDailyWages {
            get {
                // EmployeeDailyWages field read.
                return this.tableEmployeeDailyWages;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeDailyWageStatuoryDataTable EmployeeDailyWageStatuory {
            get {
                // The property name keeps the Statuory spelling of its field.
                return this.tableEmployeeDailyWageStatuory;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeDailyWageNetEarningDataTable EmployeeDailyWageNetEarning {
            get {
                // EmployeeDailyWageNetEarning is returned as stored.
                return this.tableEmployeeDailyWageNetEarning;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeCTCTheoriticalDataTable EmployeeCTCTheoritical {
            get {
                // EmployeeCTCTheoritical is returned as stored.
                return this.tableEmployeeCTCTheoritical;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SupplimentryPFReportDataTable SupplimentryPFReport {
            get {
                // SupplimentryPFReport is returned as stored.
                return this.tableSupplimentryPFReport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeGratuityDataTable EmployeeGratuity {
            get {
                // EmployeeGratuity field read.
                return this.tableEmployeeGratuity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Form9OverTimeDataTable Form9OverTime {
            get {
                // Form9OverTime field read.
                return this.tableForm9OverTime;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AnnualBonusFormDDataTable AnnualBonusFormD {
            get {
                // AnnualBonusFormD field read.
                return this.tableAnnualBonusFormD;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FormIFineDataTable FormIFine {
            get {
                // FormIFine field read.
                return this.tableFormIFine;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FormCBonusDataTable FormCBonus {
            get {
                // FormCBonus field read.
                return this.tableFormCBonus;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Form21DataTable Form21 {
            get {
                // Form21 field read.
                return this.tableForm21;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Form14DataTable Form14 {
            get {
                // Form14 field read.
                return this.tableForm14;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LWFReturnDataTable LWFReturn {
            get {
                // LWFReturn field read.
                return this.tableLWFReturn;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeDetailsDataTable EmployeeDetails {
            get {
                // EmployeeDetails field read.
                return this.tableEmployeeDetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeEarnedLeaveDataTable EmployeeEarnedLeave {
            get {
                // EmployeeEarnedLeave field read.
                return this.tableEmployeeEarnedLeave;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeSickLeaveDataTable EmployeeSickLeave {
            get {
                // EmployeeSickLeave field read.
                return this.tableEmployeeSickLeave;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FormUDataTable FormU {
            get {
                // FormU field read.
                return this.tableFormU;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FormDDataTableDataTable FormDDataTable {
            get {
                // Returns the table named FormDDataTable; the property name matches the table
                // name, not the class name.
                return this.tableFormDDataTable;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeMonthlyHRACalculationDataTable EmployeeMonthlyHRACalculation {
            get {
                // EmployeeMonthlyHRACalculation field read.
                return this.tableEmployeeMonthlyHRACalculation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeTDSCalculationDataTable EmployeeTDSCalculation {
            get {
                // EmployeeTDSCalculation field read.
                return this.tableEmployeeTDSCalculation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeTDSCalculationSurchargeDataTable EmployeeTDSCalculationSurcharge {
            get {
                // EmployeeTDSCalculationSurcharge field read.
                return this.tableEmployeeTDSCalculationSurcharge;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LWFYearlyReportDataTable LWFYearlyReport {
            get {
                // Last table getter; like the rest, it never creates its table.
                return this.tableLWFYearlyReport;
            }
        }
        
        /// <summary>
        /// Unlike the table properties, this one is Browsable and Visible, so it shows in property
        /// grids and the designer writes its value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.BrowsableAttribute(true)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                // Returns the stored mode, which starts as IncludeSchema from the field
                // initializer.
                return this._schemaSerializationMode;
            }
            set {
                // Stores any enum value without checking it; Clone copies whatever is stored here.
                this._schemaSerializationMode = value;
            }
        }
        
        /// <summary>
        /// Hides the base Tables only to mark it Hidden for designer serialization. It returns
        /// base.Tables itself, so Add and Remove through it raise the CollectionChanged event that
        /// SchemaChanged listens to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        /// <summary>
        /// Same as Tables: returns the base Relations collection and is hidden from designer
        /// serialization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        /// <summary>
        /// Builds the typed schema in place with the same BeginInit, InitClass and EndInit steps as
        /// the public constructor. It attaches no SchemaChanged handler; the serialization
        /// constructor adds one at its end.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// base.Clone copies the structure without rows and creates the runtime type, which is why
        /// the cast to Payroll holds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            Payroll cln = ((Payroll)(base.Clone()));
            // InitVars runs on the copy after base.Clone has given it its tables, before the clone
            // is handed out.
            cln.InitVars();
            // Copied because the clone's own field starts at IncludeSchema. For example, a source
            // set to ExcludeSchema would otherwise come back from Clone as IncludeSchema.
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        /// <summary>
        /// Returning false tells design-time serialization to skip the base Tables collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeTables() {
            // Constant false; the tables are not persisted through this route.
            return false;
        }
        
        /// <summary>
        /// Same for Relations: false keeps design-time serialization from writing the base
        /// collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        /// <summary>
        /// ShouldSerialize plus a property name is the component-model convention the designer
        /// finds by reflection, even on a private method. Returning false stops it writing the
        /// PFForm6A property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFForm6A() {
            return false;
        }
        
        /// <summary>
        /// Same convention: the designer does not persist PFForm10.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFForm10() {
            return false;
        }
        
        /// <summary>
        /// False, so PFMonthlyReport is not written at design time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFMonthlyReport() {
            return false;
        }
        
        /// <summary>
        /// Opt-out for MonthlyPTReport, found by its name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeMonthlyPTReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePTForm5() {
            return false;
        }
        
        /// <summary>
        /// False for PTForm5A; the method name has to match the property name exactly for the
        /// designer to find it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePTForm5A() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeCompanyPTInformation() {
            return false;
        }
        
        /// <summary>
        /// CompanyESIDetails is excluded from design-time serialization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeCompanyESIDetails() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeESIForm6() {
            return false;
        }
        
        /// <summary>
        /// False for MonthlyESIReport.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeMonthlyESIReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePayslipDetails() {
            return false;
        }
        
        /// <summary>
        /// PFChallanReport opt-out, private yet found by reflection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFChallanReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeESIChallanReport() {
            return false;
        }
        
        /// <summary>
        /// PFYearlyReport is not persisted by the designer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFYearlyReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeESIYearlyReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePTYearlyReport() {
            return false;
        }
        
        /// <summary>
        /// EmployeeLoan opt-out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeLoan() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeAdvance() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeLoanTransaction() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeAdvanceTransaction() {
            return false;
        }
        
        /// <summary>
        /// The name must match EmployeeITcomputationsheet exactly, including case, for this opt-out
        /// to apply.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationsheet() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITComputationEarningList() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationDeductionList() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITComputationExemption() {
            return false;
        }
        
        /// <summary>
        /// Opt-out for the previous-employer income property, matched by its full name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationIncomeFromPreviousEmployer() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationDeclaration() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITComputationPerquisite() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationHRA() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationOtherIncome() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeEarningsDetails() {
            return false;
        }
        
        /// <summary>
        /// Form16 is not written by the designer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeForm16() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeDeductionDetails() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeBankStatement() {
            return false;
        }
        
        /// <summary>
        /// SalaryYearlySummaryReport opt-out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSalaryYearlySummaryReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeHoldEmployeeSalary() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeePayslipEarning() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeePayslipDeduction() {
            return false;
        }
        
        /// <summary>
        /// False for the Section24 declaration property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeITcomputationDeclarationSection24() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeMonthlyLWFReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeePTSummary() {
            return false;
        }
        
        /// <summary>
        /// EmployeeCTC is excluded from design-time serialization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeCTC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeePayDays() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeDailyWages() {
            return false;
        }
        
        /// <summary>
        /// The method keeps the Statuory spelling so it matches its property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeDailyWageStatuory() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeDailyWageNetEarning() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeCTCTheoritical() {
            return false;
        }
        
        /// <summary>
        /// The SupplimentryPFReport spelling is kept so reflection pairs the method with its
        /// property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSupplimentryPFReport() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeGratuity() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeForm9OverTime() {
            return false;
        }
        
        /// <summary>
        /// AnnualBonusFormD opt-out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeAnnualBonusFormD() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeFormIFine() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeFormCBonus() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeForm21() {
            return false;
        }
        
        /// <summary>
        /// Form14 is not persisted at design time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeForm14() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeLWFReturn() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeDetails() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeEarnedLeave() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeSickLeave() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeFormU() {
            return false;
        }
        
        /// <summary>
        /// Matches the property named FormDDataTable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeFormDDataTable() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeMonthlyHRACalculation() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeTDSCalculation() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEmployeeTDSCalculationSurcharge() {
            return false;
        }
        
        /// <summary>
        /// Last opt-out; LWFYearlyReport is not written by the designer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeLWFYearlyReport() {
            return false;
        }
        
        /// <summary>
        /// Shared handler for the Tables and Relations collections; its only reaction is to
        /// removals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            // Only Remove reruns InitVars; Add and Refresh are ignored. For example, Tables.Remove
            // on the Form16 table triggers it, while Tables.Add does not.
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        /// Static. It builds a throwaway Payroll to read its namespace and schema, so every call
        /// runs the full constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            Payroll ds = new Payroll();
            // The returned type is a sequence of one xs:any element in the set's namespace; the
            // detailed schema goes into xs instead.
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            // The schema this Payroll writes for serialization; its TargetNamespace decides
            // whether xs may already hold an equivalent.
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // The comparison runs only when xs already has a schema for that namespace; otherwise
            // dsSchema is added at once.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                // s1 receives dsSchema once, and s2 is reused for each candidate schema from xs.
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    // Walks the schemas in xs with the same target namespace and returns at the
                    // first one that passes the comparison.
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        // SetLength(0) empties s2 so each candidate is written into a clean
                        // stream.
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Candidates whose written length differs from s1 are skipped without a
                        // byte loop.
                        if ((s1.Length == s2.Length)) {
                            // Both streams are rewound because Write left their positions at the
                            // end.
                            s1.Position = 0;
                            s2.Position = 0;
                            // Reads s1 and s2 in step and stops at the end of s1 or at the first
                            // pair of bytes that differ.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // If the loop read s1 to its end, the existing schema is treated as
                            // the same, and the type returns without adding dsSchema.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // The finally block closes both streams on every exit, including the early
                    // return from inside the loop.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when no existing schema had the namespace or none passed the comparison;
            // dsSchema is added to xs before returning.
            xs.Add(dsSchema);
            return type;
        }
        
        /// <summary>
        /// Handler type for the PFForm12A table's row-change events. The second parameter is that
        /// table's own event type, so a handler for another table's events does not match it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFForm12ARowChangeEventHandler(object sender, PFForm12ARowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFForm3ARowChangeEventHandler(object sender, PFForm3ARowChangeEvent e);
        
        /// <summary>
        /// Row-change handler type for CompanyPFInformation, typed to its own event class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void CompanyPFInformationRowChangeEventHandler(object sender, CompanyPFInformationRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFForm5RowChangeEventHandler(object sender, PFForm5RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFForm6ARowChangeEventHandler(object sender, PFForm6ARowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFForm10RowChangeEventHandler(object sender, PFForm10RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFMonthlyReportRowChangeEventHandler(object sender, PFMonthlyReportRowChangeEvent e);
        
        /// <summary>
        /// Handler type for MonthlyPTReport row changes.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void MonthlyPTReportRowChangeEventHandler(object sender, MonthlyPTReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PTForm5RowChangeEventHandler(object sender, PTForm5RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PTForm5ARowChangeEventHandler(object sender, PTForm5ARowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void CompanyPTInformationRowChangeEventHandler(object sender, CompanyPTInformationRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void CompanyESIDetailsRowChangeEventHandler(object sender, CompanyESIDetailsRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ESIForm6RowChangeEventHandler(object sender, ESIForm6RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void MonthlyESIReportRowChangeEventHandler(object sender, MonthlyESIReportRowChangeEvent e);
        
        /// <summary>
        /// PayslipDetails row-change handler type; it takes the sender and a
        /// PayslipDetailsRowChangeEvent.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PayslipDetailsRowChangeEventHandler(object sender, PayslipDetailsRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFChallanReportRowChangeEventHandler(object sender, PFChallanReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ESIChallanReportRowChangeEventHandler(object sender, ESIChallanReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PFYearlyReportRowChangeEventHandler(object sender, PFYearlyReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void ESIYearlyReportRowChangeEventHandler(object sender, ESIYearlyReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void PTYearlyReportRowChangeEventHandler(object sender, PTYearlyReportRowChangeEvent e);
        
        /// <summary>
        /// Handler type for EmployeeLoan row changes, separate from the EmployeeLoanTransaction
        /// handler below.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeLoanRowChangeEventHandler(object sender, EmployeeLoanRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeAdvanceRowChangeEventHandler(object sender, EmployeeAdvanceRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeLoanTransactionRowChangeEventHandler(object sender, EmployeeLoanTransactionRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeAdvanceTransactionRowChangeEventHandler(object sender, EmployeeAdvanceTransactionRowChangeEvent e);
        
        /// <summary>
        /// Row-change handler type for EmployeeITcomputationsheet, named with the table's own
        /// spelling.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationsheetRowChangeEventHandler(object sender, EmployeeITcomputationsheetRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITComputationEarningListRowChangeEventHandler(object sender, EmployeeITComputationEarningListRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationDeductionListRowChangeEventHandler(object sender, EmployeeITcomputationDeductionListRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITComputationExemptionRowChangeEventHandler(object sender, EmployeeITComputationExemptionRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationIncomeFromPreviousEmployerRowChangeEventHandler(object sender, EmployeeITcomputationIncomeFromPreviousEmployerRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationDeclarationRowChangeEventHandler(object sender, EmployeeITcomputationDeclarationRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITComputationPerquisiteRowChangeEventHandler(object sender, EmployeeITComputationPerquisiteRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationHRARowChangeEventHandler(object sender, EmployeeITcomputationHRARowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationOtherIncomeRowChangeEventHandler(object sender, EmployeeITcomputationOtherIncomeRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeEarningsDetailsRowChangeEventHandler(object sender, EmployeeEarningsDetailsRowChangeEvent e);
        
        /// <summary>
        /// Form16 row-change handler type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void Form16RowChangeEventHandler(object sender, Form16RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeDeductionDetailsRowChangeEventHandler(object sender, EmployeeDeductionDetailsRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void BankStatementRowChangeEventHandler(object sender, BankStatementRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SalaryYearlySummaryReportRowChangeEventHandler(object sender, SalaryYearlySummaryReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void HoldEmployeeSalaryRowChangeEventHandler(object sender, HoldEmployeeSalaryRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeePayslipEarningRowChangeEventHandler(object sender, EmployeePayslipEarningRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeePayslipDeductionRowChangeEventHandler(object sender, EmployeePayslipDeductionRowChangeEvent e);
        
        /// <summary>
        /// Handler type for the Section24 declaration table's row changes.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeITcomputationDeclarationSection24RowChangeEventHandler(object sender, EmployeeITcomputationDeclarationSection24RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void MonthlyLWFReportRowChangeEventHandler(object sender, MonthlyLWFReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeePTSummaryRowChangeEventHandler(object sender, EmployeePTSummaryRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeCTCRowChangeEventHandler(object sender, EmployeeCTCRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeePayDaysRowChangeEventHandler(object sender, EmployeePayDaysRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeDailyWagesRowChangeEventHandler(object sender, EmployeeDailyWagesRowChangeEvent e);
        
        /// <summary>
        /// Keeps the Statuory spelling of its table in both the delegate and event type names.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeDailyWageStatuoryRowChangeEventHandler(object sender, EmployeeDailyWageStatuoryRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeDailyWageNetEarningRowChangeEventHandler(object sender, EmployeeDailyWageNetEarningRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeCTCTheoriticalRowChangeEventHandler(object sender, EmployeeCTCTheoriticalRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void SupplimentryPFReportRowChangeEventHandler(object sender, SupplimentryPFReportRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeGratuityRowChangeEventHandler(object sender, EmployeeGratuityRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void Form9OverTimeRowChangeEventHandler(object sender, Form9OverTimeRowChangeEvent e);
        
        /// <summary>
        /// AnnualBonusFormD row-change handler type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void AnnualBonusFormDRowChangeEventHandler(object sender, AnnualBonusFormDRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void FormIFineRowChangeEventHandler(object sender, FormIFineRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void FormCBonusRowChangeEventHandler(object sender, FormCBonusRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void Form21RowChangeEventHandler(object sender, Form21RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void Form14RowChangeEventHandler(object sender, Form14RowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void LWFReturnRowChangeEventHandler(object sender, LWFReturnRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeDetailsRowChangeEventHandler(object sender, EmployeeDetailsRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeEarnedLeaveRowChangeEventHandler(object sender, EmployeeEarnedLeaveRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeSickLeaveRowChangeEventHandler(object sender, EmployeeSickLeaveRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void FormURowChangeEventHandler(object sender, FormURowChangeEvent e);
        
        /// <summary>
        /// Handler type for the table named FormDDataTable.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void FormDDataTableRowChangeEventHandler(object sender, FormDDataTableRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeMonthlyHRACalculationRowChangeEventHandler(object sender, EmployeeMonthlyHRACalculationRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeTDSCalculationRowChangeEventHandler(object sender, EmployeeTDSCalculationRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeTDSCalculationSurchargeRowChangeEventHandler(object sender, EmployeeTDSCalculationSurchargeRowChangeEvent e);
        
        /// <summary>
        /// Last handler type, for LWFYearlyReport; each of the sixty-eight tables has one delegate
        /// in this list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void LWFYearlyReportRowChangeEventHandler(object sender, LWFYearlyReportRowChangeEvent e);
    }
}

#pragma warning restore 1591
