namespace SmartOfficeStoreProcedureLibrary {
    public partial class Payroll : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["PFForm12A"] != null)) {
                    base.Tables.Add(new PFForm12ADataTable(ds.Tables["PFForm12A"]));
                }
                if ((ds.Tables["PFForm3A"] != null)) {
                    base.Tables.Add(new PFForm3ADataTable(ds.Tables["PFForm3A"]));
                }
                if ((ds.Tables["CompanyPFInformation"] != null)) {
                    base.Tables.Add(new CompanyPFInformationDataTable(ds.Tables["CompanyPFInformation"]));
                }
                if ((ds.Tables["PFForm5"] != null)) {
                    base.Tables.Add(new PFForm5DataTable(ds.Tables["PFForm5"]));
                }
                if ((ds.Tables["PFForm6A"] != null)) {
                    base.Tables.Add(new PFForm6ADataTable(ds.Tables["PFForm6A"]));
                }
                if ((ds.Tables["PFForm10"] != null)) {
                    base.Tables.Add(new PFForm10DataTable(ds.Tables["PFForm10"]));
                }
                if ((ds.Tables["PFMonthlyReport"] != null)) {
                    base.Tables.Add(new PFMonthlyReportDataTable(ds.Tables["PFMonthlyReport"]));
                }
                if ((ds.Tables["MonthlyPTReport"] != null)) {
                    base.Tables.Add(new MonthlyPTReportDataTable(ds.Tables["MonthlyPTReport"]));
                }
                if ((ds.Tables["PTForm5"] != null)) {
                    base.Tables.Add(new PTForm5DataTable(ds.Tables["PTForm5"]));
                }
                if ((ds.Tables["PTForm5A"] != null)) {
                    base.Tables.Add(new PTForm5ADataTable(ds.Tables["PTForm5A"]));
                }
                if ((ds.Tables["CompanyPTInformation"] != null)) {
                    base.Tables.Add(new CompanyPTInformationDataTable(ds.Tables["CompanyPTInformation"]));
                }
                if ((ds.Tables["CompanyESIDetails"] != null)) {
                    base.Tables.Add(new CompanyESIDetailsDataTable(ds.Tables["CompanyESIDetails"]));
                }
                if ((ds.Tables["ESIForm6"] != null)) {
                    base.Tables.Add(new ESIForm6DataTable(ds.Tables["ESIForm6"]));
                }
                if ((ds.Tables["MonthlyESIReport"] != null)) {
                    base.Tables.Add(new MonthlyESIReportDataTable(ds.Tables["MonthlyESIReport"]));
                }
                if ((ds.Tables["PayslipDetails"] != null)) {
                    base.Tables.Add(new PayslipDetailsDataTable(ds.Tables["PayslipDetails"]));
                }
                if ((ds.Tables["PFChallanReport"] != null)) {
                    base.Tables.Add(new PFChallanReportDataTable(ds.Tables["PFChallanReport"]));
                }
                if ((ds.Tables["ESIChallanReport"] != null)) {
                    base.Tables.Add(new ESIChallanReportDataTable(ds.Tables["ESIChallanReport"]));
                }
                if ((ds.Tables["PFYearlyReport"] != null)) {
                    base.Tables.Add(new PFYearlyReportDataTable(ds.Tables["PFYearlyReport"]));
                }
                if ((ds.Tables["ESIYearlyReport"] != null)) {
                    base.Tables.Add(new ESIYearlyReportDataTable(ds.Tables["ESIYearlyReport"]));
                }
                if ((ds.Tables["PTYearlyReport"] != null)) {
                    base.Tables.Add(new PTYearlyReportDataTable(ds.Tables["PTYearlyReport"]));
                }
                if ((ds.Tables["EmployeeLoan"] != null)) {
                    base.Tables.Add(new EmployeeLoanDataTable(ds.Tables["EmployeeLoan"]));
                }
                if ((ds.Tables["EmployeeAdvance"] != null)) {
                    base.Tables.Add(new EmployeeAdvanceDataTable(ds.Tables["EmployeeAdvance"]));
                }
                if ((ds.Tables["EmployeeLoanTransaction"] != null)) {
                    base.Tables.Add(new EmployeeLoanTransactionDataTable(ds.Tables["EmployeeLoanTransaction"]));
                }
                if ((ds.Tables["EmployeeAdvanceTransaction"] != null)) {
                    base.Tables.Add(new EmployeeAdvanceTransactionDataTable(ds.Tables["EmployeeAdvanceTransaction"]));
                }
                if ((ds.Tables["EmployeeITcomputationsheet"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationsheetDataTable(ds.Tables["EmployeeITcomputationsheet"]));
                }
                if ((ds.Tables["EmployeeITComputationEarningList"] != null)) {
                    base.Tables.Add(new EmployeeITComputationEarningListDataTable(ds.Tables["EmployeeITComputationEarningList"]));
                }
                if ((ds.Tables["EmployeeITcomputationDeductionList"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationDeductionListDataTable(ds.Tables["EmployeeITcomputationDeductionList"]));
                }
                if ((ds.Tables["EmployeeITComputationExemption"] != null)) {
                    base.Tables.Add(new EmployeeITComputationExemptionDataTable(ds.Tables["EmployeeITComputationExemption"]));
                }
                if ((ds.Tables["EmployeeITcomputationIncomeFromPreviousEmployer"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationIncomeFromPreviousEmployerDataTable(ds.Tables["EmployeeITcomputationIncomeFromPreviousEmployer"]));
                }
                if ((ds.Tables["EmployeeITcomputationDeclaration"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationDeclarationDataTable(ds.Tables["EmployeeITcomputationDeclaration"]));
                }
                if ((ds.Tables["EmployeeITComputationPerquisite"] != null)) {
                    base.Tables.Add(new EmployeeITComputationPerquisiteDataTable(ds.Tables["EmployeeITComputationPerquisite"]));
                }
                if ((ds.Tables["EmployeeITcomputationHRA"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationHRADataTable(ds.Tables["EmployeeITcomputationHRA"]));
                }
                if ((ds.Tables["EmployeeITcomputationOtherIncome"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationOtherIncomeDataTable(ds.Tables["EmployeeITcomputationOtherIncome"]));
                }
                if ((ds.Tables["EmployeeEarningsDetails"] != null)) {
                    base.Tables.Add(new EmployeeEarningsDetailsDataTable(ds.Tables["EmployeeEarningsDetails"]));
                }
                if ((ds.Tables["Form16"] != null)) {
                    base.Tables.Add(new Form16DataTable(ds.Tables["Form16"]));
                }
                if ((ds.Tables["EmployeeDeductionDetails"] != null)) {
                    base.Tables.Add(new EmployeeDeductionDetailsDataTable(ds.Tables["EmployeeDeductionDetails"]));
                }
                if ((ds.Tables["BankStatement"] != null)) {
                    base.Tables.Add(new BankStatementDataTable(ds.Tables["BankStatement"]));
                }
                if ((ds.Tables["SalaryYearlySummaryReport"] != null)) {
                    base.Tables.Add(new SalaryYearlySummaryReportDataTable(ds.Tables["SalaryYearlySummaryReport"]));
                }
                if ((ds.Tables["HoldEmployeeSalary"] != null)) {
                    base.Tables.Add(new HoldEmployeeSalaryDataTable(ds.Tables["HoldEmployeeSalary"]));
                }
                if ((ds.Tables["EmployeePayslipEarning"] != null)) {
                    base.Tables.Add(new EmployeePayslipEarningDataTable(ds.Tables["EmployeePayslipEarning"]));
                }
                if ((ds.Tables["EmployeePayslipDeduction"] != null)) {
                    base.Tables.Add(new EmployeePayslipDeductionDataTable(ds.Tables["EmployeePayslipDeduction"]));
                }
                if ((ds.Tables["EmployeeITcomputationDeclarationSection24"] != null)) {
                    base.Tables.Add(new EmployeeITcomputationDeclarationSection24DataTable(ds.Tables["EmployeeITcomputationDeclarationSection24"]));
                }
                if ((ds.Tables["MonthlyLWFReport"] != null)) {
                    base.Tables.Add(new MonthlyLWFReportDataTable(ds.Tables["MonthlyLWFReport"]));
                }
                if ((ds.Tables["EmployeePTSummary"] != null)) {
                    base.Tables.Add(new EmployeePTSummaryDataTable(ds.Tables["EmployeePTSummary"]));
                }
                if ((ds.Tables["EmployeeCTC"] != null)) {
                    base.Tables.Add(new EmployeeCTCDataTable(ds.Tables["EmployeeCTC"]));
                }
                if ((ds.Tables["EmployeePayDays"] != null)) {
                    base.Tables.Add(new EmployeePayDaysDataTable(ds.Tables["EmployeePayDays"]));
                }
                if ((ds.Tables["EmployeeDailyWages"] != null)) {
                    base.Tables.Add(new EmployeeDailyWagesDataTable(ds.Tables["EmployeeDailyWages"]));
                }
                if ((ds.Tables["EmployeeDailyWageStatuory"] != null)) {
                    base.Tables.Add(new EmployeeDailyWageStatuoryDataTable(ds.Tables["EmployeeDailyWageStatuory"]));
                }
                if ((ds.Tables["EmployeeDailyWageNetEarning"] != null)) {
                    base.Tables.Add(new EmployeeDailyWageNetEarningDataTable(ds.Tables["EmployeeDailyWageNetEarning"]));
                }
                if ((ds.Tables["EmployeeCTCTheoritical"] != null)) {
                    base.Tables.Add(new EmployeeCTCTheoriticalDataTable(ds.Tables["EmployeeCTCTheoritical"]));
                }
                if ((ds.Tables["SupplimentryPFReport"] != null)) {
                    base.Tables.Add(new SupplimentryPFReportDataTable(ds.Tables["SupplimentryPFReport"]));
                }
                if ((ds.Tables["EmployeeGratuity"] != null)) {
                    base.Tables.Add(new EmployeeGratuityDataTable(ds.Tables["EmployeeGratuity"]));
                }
                if ((ds.Tables["Form9OverTime"] != null)) {
                    base.Tables.Add(new Form9OverTimeDataTable(ds.Tables["Form9OverTime"]));
                }
                if ((ds.Tables["AnnualBonusFormD"] != null)) {
                    base.Tables.Add(new AnnualBonusFormDDataTable(ds.Tables["AnnualBonusFormD"]));
                }
                if ((ds.Tables["FormIFine"] != null)) {
                    base.Tables.Add(new FormIFineDataTable(ds.Tables["FormIFine"]));
                }
                if ((ds.Tables["FormCBonus"] != null)) {
                    base.Tables.Add(new FormCBonusDataTable(ds.Tables["FormCBonus"]));
                }
                if ((ds.Tables["Form21"] != null)) {
                    base.Tables.Add(new Form21DataTable(ds.Tables["Form21"]));
                }
                if ((ds.Tables["Form14"] != null)) {
                    base.Tables.Add(new Form14DataTable(ds.Tables["Form14"]));
                }
                if ((ds.Tables["LWFReturn"] != null)) {
                    base.Tables.Add(new LWFReturnDataTable(ds.Tables["LWFReturn"]));
                }
                if ((ds.Tables["EmployeeDetails"] != null)) {
                    base.Tables.Add(new EmployeeDetailsDataTable(ds.Tables["EmployeeDetails"]));
                }
                if ((ds.Tables["EmployeeEarnedLeave"] != null)) {
                    base.Tables.Add(new EmployeeEarnedLeaveDataTable(ds.Tables["EmployeeEarnedLeave"]));
                }
                if ((ds.Tables["EmployeeSickLeave"] != null)) {
                    base.Tables.Add(new EmployeeSickLeaveDataTable(ds.Tables["EmployeeSickLeave"]));
                }
                if ((ds.Tables["FormU"] != null)) {
                    base.Tables.Add(new FormUDataTable(ds.Tables["FormU"]));
                }
                if ((ds.Tables["FormDDataTable"] != null)) {
                    base.Tables.Add(new FormDDataTableDataTable(ds.Tables["FormDDataTable"]));
                }
                if ((ds.Tables["EmployeeMonthlyHRACalculation"] != null)) {
                    base.Tables.Add(new EmployeeMonthlyHRACalculationDataTable(ds.Tables["EmployeeMonthlyHRACalculation"]));
                }
                if ((ds.Tables["EmployeeTDSCalculation"] != null)) {
                    base.Tables.Add(new EmployeeTDSCalculationDataTable(ds.Tables["EmployeeTDSCalculation"]));
                }
                if ((ds.Tables["EmployeeTDSCalculationSurcharge"] != null)) {
                    base.Tables.Add(new EmployeeTDSCalculationSurchargeDataTable(ds.Tables["EmployeeTDSCalculationSurcharge"]));
                }
                if ((ds.Tables["LWFYearlyReport"] != null)) {
                    base.Tables.Add(new LWFYearlyReportDataTable(ds.Tables["LWFYearlyReport"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
    }
}
#pragma warning restore 1591
