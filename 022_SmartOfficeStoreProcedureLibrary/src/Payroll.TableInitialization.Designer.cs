namespace SmartOfficeStoreProcedureLibrary {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Payroll")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class Payroll : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tablePFForm12A = ((PFForm12ADataTable)(base.Tables["PFForm12A"]));
            if ((initTable == true)) {
                if ((this.tablePFForm12A != null)) {
                    this.tablePFForm12A.InitVars();
                }
            }
            this.tablePFForm3A = ((PFForm3ADataTable)(base.Tables["PFForm3A"]));
            if ((initTable == true)) {
                if ((this.tablePFForm3A != null)) {
                    this.tablePFForm3A.InitVars();
                }
            }
            this.tableCompanyPFInformation = ((CompanyPFInformationDataTable)(base.Tables["CompanyPFInformation"]));
            if ((initTable == true)) {
                if ((this.tableCompanyPFInformation != null)) {
                    this.tableCompanyPFInformation.InitVars();
                }
            }
            this.tablePFForm5 = ((PFForm5DataTable)(base.Tables["PFForm5"]));
            if ((initTable == true)) {
                if ((this.tablePFForm5 != null)) {
                    this.tablePFForm5.InitVars();
                }
            }
            this.tablePFForm6A = ((PFForm6ADataTable)(base.Tables["PFForm6A"]));
            if ((initTable == true)) {
                if ((this.tablePFForm6A != null)) {
                    this.tablePFForm6A.InitVars();
                }
            }
            this.tablePFForm10 = ((PFForm10DataTable)(base.Tables["PFForm10"]));
            if ((initTable == true)) {
                if ((this.tablePFForm10 != null)) {
                    this.tablePFForm10.InitVars();
                }
            }
            this.tablePFMonthlyReport = ((PFMonthlyReportDataTable)(base.Tables["PFMonthlyReport"]));
            if ((initTable == true)) {
                if ((this.tablePFMonthlyReport != null)) {
                    this.tablePFMonthlyReport.InitVars();
                }
            }
            this.tableMonthlyPTReport = ((MonthlyPTReportDataTable)(base.Tables["MonthlyPTReport"]));
            if ((initTable == true)) {
                if ((this.tableMonthlyPTReport != null)) {
                    this.tableMonthlyPTReport.InitVars();
                }
            }
            this.tablePTForm5 = ((PTForm5DataTable)(base.Tables["PTForm5"]));
            if ((initTable == true)) {
                if ((this.tablePTForm5 != null)) {
                    this.tablePTForm5.InitVars();
                }
            }
            this.tablePTForm5A = ((PTForm5ADataTable)(base.Tables["PTForm5A"]));
            if ((initTable == true)) {
                if ((this.tablePTForm5A != null)) {
                    this.tablePTForm5A.InitVars();
                }
            }
            this.tableCompanyPTInformation = ((CompanyPTInformationDataTable)(base.Tables["CompanyPTInformation"]));
            if ((initTable == true)) {
                if ((this.tableCompanyPTInformation != null)) {
                    this.tableCompanyPTInformation.InitVars();
                }
            }
            this.tableCompanyESIDetails = ((CompanyESIDetailsDataTable)(base.Tables["CompanyESIDetails"]));
            if ((initTable == true)) {
                if ((this.tableCompanyESIDetails != null)) {
                    this.tableCompanyESIDetails.InitVars();
                }
            }
            this.tableESIForm6 = ((ESIForm6DataTable)(base.Tables["ESIForm6"]));
            if ((initTable == true)) {
                if ((this.tableESIForm6 != null)) {
                    this.tableESIForm6.InitVars();
                }
            }
            this.tableMonthlyESIReport = ((MonthlyESIReportDataTable)(base.Tables["MonthlyESIReport"]));
            if ((initTable == true)) {
                if ((this.tableMonthlyESIReport != null)) {
                    this.tableMonthlyESIReport.InitVars();
                }
            }
            this.tablePayslipDetails = ((PayslipDetailsDataTable)(base.Tables["PayslipDetails"]));
            if ((initTable == true)) {
                if ((this.tablePayslipDetails != null)) {
                    this.tablePayslipDetails.InitVars();
                }
            }
            this.tablePFChallanReport = ((PFChallanReportDataTable)(base.Tables["PFChallanReport"]));
            if ((initTable == true)) {
                if ((this.tablePFChallanReport != null)) {
                    this.tablePFChallanReport.InitVars();
                }
            }
            this.tableESIChallanReport = ((ESIChallanReportDataTable)(base.Tables["ESIChallanReport"]));
            if ((initTable == true)) {
                if ((this.tableESIChallanReport != null)) {
                    this.tableESIChallanReport.InitVars();
                }
            }
            this.tablePFYearlyReport = ((PFYearlyReportDataTable)(base.Tables["PFYearlyReport"]));
            if ((initTable == true)) {
                if ((this.tablePFYearlyReport != null)) {
                    this.tablePFYearlyReport.InitVars();
                }
            }
            this.tableESIYearlyReport = ((ESIYearlyReportDataTable)(base.Tables["ESIYearlyReport"]));
            if ((initTable == true)) {
                if ((this.tableESIYearlyReport != null)) {
                    this.tableESIYearlyReport.InitVars();
                }
            }
            this.tablePTYearlyReport = ((PTYearlyReportDataTable)(base.Tables["PTYearlyReport"]));
            if ((initTable == true)) {
                if ((this.tablePTYearlyReport != null)) {
                    this.tablePTYearlyReport.InitVars();
                }
            }
            this.tableEmployeeLoan = ((EmployeeLoanDataTable)(base.Tables["EmployeeLoan"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeLoan != null)) {
                    this.tableEmployeeLoan.InitVars();
                }
            }
            this.tableEmployeeAdvance = ((EmployeeAdvanceDataTable)(base.Tables["EmployeeAdvance"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeAdvance != null)) {
                    this.tableEmployeeAdvance.InitVars();
                }
            }
            this.tableEmployeeLoanTransaction = ((EmployeeLoanTransactionDataTable)(base.Tables["EmployeeLoanTransaction"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeLoanTransaction != null)) {
                    this.tableEmployeeLoanTransaction.InitVars();
                }
            }
            this.tableEmployeeAdvanceTransaction = ((EmployeeAdvanceTransactionDataTable)(base.Tables["EmployeeAdvanceTransaction"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeAdvanceTransaction != null)) {
                    this.tableEmployeeAdvanceTransaction.InitVars();
                }
            }
            this.tableEmployeeITcomputationsheet = ((EmployeeITcomputationsheetDataTable)(base.Tables["EmployeeITcomputationsheet"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationsheet != null)) {
                    this.tableEmployeeITcomputationsheet.InitVars();
                }
            }
            this.tableEmployeeITComputationEarningList = ((EmployeeITComputationEarningListDataTable)(base.Tables["EmployeeITComputationEarningList"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITComputationEarningList != null)) {
                    this.tableEmployeeITComputationEarningList.InitVars();
                }
            }
            this.tableEmployeeITcomputationDeductionList = ((EmployeeITcomputationDeductionListDataTable)(base.Tables["EmployeeITcomputationDeductionList"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationDeductionList != null)) {
                    this.tableEmployeeITcomputationDeductionList.InitVars();
                }
            }
            this.tableEmployeeITComputationExemption = ((EmployeeITComputationExemptionDataTable)(base.Tables["EmployeeITComputationExemption"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITComputationExemption != null)) {
                    this.tableEmployeeITComputationExemption.InitVars();
                }
            }
            this.tableEmployeeITcomputationIncomeFromPreviousEmployer = ((EmployeeITcomputationIncomeFromPreviousEmployerDataTable)(base.Tables["EmployeeITcomputationIncomeFromPreviousEmployer"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationIncomeFromPreviousEmployer != null)) {
                    this.tableEmployeeITcomputationIncomeFromPreviousEmployer.InitVars();
                }
            }
            this.tableEmployeeITcomputationDeclaration = ((EmployeeITcomputationDeclarationDataTable)(base.Tables["EmployeeITcomputationDeclaration"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationDeclaration != null)) {
                    this.tableEmployeeITcomputationDeclaration.InitVars();
                }
            }
            this.tableEmployeeITComputationPerquisite = ((EmployeeITComputationPerquisiteDataTable)(base.Tables["EmployeeITComputationPerquisite"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITComputationPerquisite != null)) {
                    this.tableEmployeeITComputationPerquisite.InitVars();
                }
            }
            this.tableEmployeeITcomputationHRA = ((EmployeeITcomputationHRADataTable)(base.Tables["EmployeeITcomputationHRA"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationHRA != null)) {
                    this.tableEmployeeITcomputationHRA.InitVars();
                }
            }
            this.tableEmployeeITcomputationOtherIncome = ((EmployeeITcomputationOtherIncomeDataTable)(base.Tables["EmployeeITcomputationOtherIncome"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationOtherIncome != null)) {
                    this.tableEmployeeITcomputationOtherIncome.InitVars();
                }
            }
            this.tableEmployeeEarningsDetails = ((EmployeeEarningsDetailsDataTable)(base.Tables["EmployeeEarningsDetails"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeEarningsDetails != null)) {
                    this.tableEmployeeEarningsDetails.InitVars();
                }
            }
            this.tableForm16 = ((Form16DataTable)(base.Tables["Form16"]));
            if ((initTable == true)) {
                if ((this.tableForm16 != null)) {
                    this.tableForm16.InitVars();
                }
            }
            this.tableEmployeeDeductionDetails = ((EmployeeDeductionDetailsDataTable)(base.Tables["EmployeeDeductionDetails"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeDeductionDetails != null)) {
                    this.tableEmployeeDeductionDetails.InitVars();
                }
            }
            this.tableBankStatement = ((BankStatementDataTable)(base.Tables["BankStatement"]));
            if ((initTable == true)) {
                if ((this.tableBankStatement != null)) {
                    this.tableBankStatement.InitVars();
                }
            }
            this.tableSalaryYearlySummaryReport = ((SalaryYearlySummaryReportDataTable)(base.Tables["SalaryYearlySummaryReport"]));
            if ((initTable == true)) {
                if ((this.tableSalaryYearlySummaryReport != null)) {
                    this.tableSalaryYearlySummaryReport.InitVars();
                }
            }
            this.tableHoldEmployeeSalary = ((HoldEmployeeSalaryDataTable)(base.Tables["HoldEmployeeSalary"]));
            if ((initTable == true)) {
                if ((this.tableHoldEmployeeSalary != null)) {
                    this.tableHoldEmployeeSalary.InitVars();
                }
            }
            this.tableEmployeePayslipEarning = ((EmployeePayslipEarningDataTable)(base.Tables["EmployeePayslipEarning"]));
            if ((initTable == true)) {
                if ((this.tableEmployeePayslipEarning != null)) {
                    this.tableEmployeePayslipEarning.InitVars();
                }
            }
            this.tableEmployeePayslipDeduction = ((EmployeePayslipDeductionDataTable)(base.Tables["EmployeePayslipDeduction"]));
            if ((initTable == true)) {
                if ((this.tableEmployeePayslipDeduction != null)) {
                    this.tableEmployeePayslipDeduction.InitVars();
                }
            }
            this.tableEmployeeITcomputationDeclarationSection24 = ((EmployeeITcomputationDeclarationSection24DataTable)(base.Tables["EmployeeITcomputationDeclarationSection24"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeITcomputationDeclarationSection24 != null)) {
                    this.tableEmployeeITcomputationDeclarationSection24.InitVars();
                }
            }
            this.tableMonthlyLWFReport = ((MonthlyLWFReportDataTable)(base.Tables["MonthlyLWFReport"]));
            if ((initTable == true)) {
                if ((this.tableMonthlyLWFReport != null)) {
                    this.tableMonthlyLWFReport.InitVars();
                }
            }
            this.tableEmployeePTSummary = ((EmployeePTSummaryDataTable)(base.Tables["EmployeePTSummary"]));
            if ((initTable == true)) {
                if ((this.tableEmployeePTSummary != null)) {
                    this.tableEmployeePTSummary.InitVars();
                }
            }
            this.tableEmployeeCTC = ((EmployeeCTCDataTable)(base.Tables["EmployeeCTC"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeCTC != null)) {
                    this.tableEmployeeCTC.InitVars();
                }
            }
            this.tableEmployeePayDays = ((EmployeePayDaysDataTable)(base.Tables["EmployeePayDays"]));
            if ((initTable == true)) {
                if ((this.tableEmployeePayDays != null)) {
                    this.tableEmployeePayDays.InitVars();
                }
            }
            this.tableEmployeeDailyWages = ((EmployeeDailyWagesDataTable)(base.Tables["EmployeeDailyWages"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeDailyWages != null)) {
                    this.tableEmployeeDailyWages.InitVars();
                }
            }
            this.tableEmployeeDailyWageStatuory = ((EmployeeDailyWageStatuoryDataTable)(base.Tables["EmployeeDailyWageStatuory"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeDailyWageStatuory != null)) {
                    this.tableEmployeeDailyWageStatuory.InitVars();
                }
            }
            this.tableEmployeeDailyWageNetEarning = ((EmployeeDailyWageNetEarningDataTable)(base.Tables["EmployeeDailyWageNetEarning"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeDailyWageNetEarning != null)) {
                    this.tableEmployeeDailyWageNetEarning.InitVars();
                }
            }
            this.tableEmployeeCTCTheoritical = ((EmployeeCTCTheoriticalDataTable)(base.Tables["EmployeeCTCTheoritical"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeCTCTheoritical != null)) {
                    this.tableEmployeeCTCTheoritical.InitVars();
                }
            }
            this.tableSupplimentryPFReport = ((SupplimentryPFReportDataTable)(base.Tables["SupplimentryPFReport"]));
            if ((initTable == true)) {
                if ((this.tableSupplimentryPFReport != null)) {
                    this.tableSupplimentryPFReport.InitVars();
                }
            }
            this.tableEmployeeGratuity = ((EmployeeGratuityDataTable)(base.Tables["EmployeeGratuity"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeGratuity != null)) {
                    this.tableEmployeeGratuity.InitVars();
                }
            }
            this.tableForm9OverTime = ((Form9OverTimeDataTable)(base.Tables["Form9OverTime"]));
            if ((initTable == true)) {
                if ((this.tableForm9OverTime != null)) {
                    this.tableForm9OverTime.InitVars();
                }
            }
            this.tableAnnualBonusFormD = ((AnnualBonusFormDDataTable)(base.Tables["AnnualBonusFormD"]));
            if ((initTable == true)) {
                if ((this.tableAnnualBonusFormD != null)) {
                    this.tableAnnualBonusFormD.InitVars();
                }
            }
            this.tableFormIFine = ((FormIFineDataTable)(base.Tables["FormIFine"]));
            if ((initTable == true)) {
                if ((this.tableFormIFine != null)) {
                    this.tableFormIFine.InitVars();
                }
            }
            this.tableFormCBonus = ((FormCBonusDataTable)(base.Tables["FormCBonus"]));
            if ((initTable == true)) {
                if ((this.tableFormCBonus != null)) {
                    this.tableFormCBonus.InitVars();
                }
            }
            this.tableForm21 = ((Form21DataTable)(base.Tables["Form21"]));
            if ((initTable == true)) {
                if ((this.tableForm21 != null)) {
                    this.tableForm21.InitVars();
                }
            }
            this.tableForm14 = ((Form14DataTable)(base.Tables["Form14"]));
            if ((initTable == true)) {
                if ((this.tableForm14 != null)) {
                    this.tableForm14.InitVars();
                }
            }
            this.tableLWFReturn = ((LWFReturnDataTable)(base.Tables["LWFReturn"]));
            if ((initTable == true)) {
                if ((this.tableLWFReturn != null)) {
                    this.tableLWFReturn.InitVars();
                }
            }
            this.tableEmployeeDetails = ((EmployeeDetailsDataTable)(base.Tables["EmployeeDetails"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeDetails != null)) {
                    this.tableEmployeeDetails.InitVars();
                }
            }
            this.tableEmployeeEarnedLeave = ((EmployeeEarnedLeaveDataTable)(base.Tables["EmployeeEarnedLeave"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeEarnedLeave != null)) {
                    this.tableEmployeeEarnedLeave.InitVars();
                }
            }
            this.tableEmployeeSickLeave = ((EmployeeSickLeaveDataTable)(base.Tables["EmployeeSickLeave"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeSickLeave != null)) {
                    this.tableEmployeeSickLeave.InitVars();
                }
            }
            this.tableFormU = ((FormUDataTable)(base.Tables["FormU"]));
            if ((initTable == true)) {
                if ((this.tableFormU != null)) {
                    this.tableFormU.InitVars();
                }
            }
            this.tableFormDDataTable = ((FormDDataTableDataTable)(base.Tables["FormDDataTable"]));
            if ((initTable == true)) {
                if ((this.tableFormDDataTable != null)) {
                    this.tableFormDDataTable.InitVars();
                }
            }
            this.tableEmployeeMonthlyHRACalculation = ((EmployeeMonthlyHRACalculationDataTable)(base.Tables["EmployeeMonthlyHRACalculation"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeMonthlyHRACalculation != null)) {
                    this.tableEmployeeMonthlyHRACalculation.InitVars();
                }
            }
            this.tableEmployeeTDSCalculation = ((EmployeeTDSCalculationDataTable)(base.Tables["EmployeeTDSCalculation"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeTDSCalculation != null)) {
                    this.tableEmployeeTDSCalculation.InitVars();
                }
            }
            this.tableEmployeeTDSCalculationSurcharge = ((EmployeeTDSCalculationSurchargeDataTable)(base.Tables["EmployeeTDSCalculationSurcharge"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeTDSCalculationSurcharge != null)) {
                    this.tableEmployeeTDSCalculationSurcharge.InitVars();
                }
            }
            this.tableLWFYearlyReport = ((LWFYearlyReportDataTable)(base.Tables["LWFYearlyReport"]));
            if ((initTable == true)) {
                if ((this.tableLWFYearlyReport != null)) {
                    this.tableLWFYearlyReport.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "Payroll";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/Payroll.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tablePFForm12A = new PFForm12ADataTable();
            base.Tables.Add(this.tablePFForm12A);
            this.tablePFForm3A = new PFForm3ADataTable();
            base.Tables.Add(this.tablePFForm3A);
            this.tableCompanyPFInformation = new CompanyPFInformationDataTable();
            base.Tables.Add(this.tableCompanyPFInformation);
            this.tablePFForm5 = new PFForm5DataTable();
            base.Tables.Add(this.tablePFForm5);
            this.tablePFForm6A = new PFForm6ADataTable();
            base.Tables.Add(this.tablePFForm6A);
            this.tablePFForm10 = new PFForm10DataTable();
            base.Tables.Add(this.tablePFForm10);
            this.tablePFMonthlyReport = new PFMonthlyReportDataTable();
            base.Tables.Add(this.tablePFMonthlyReport);
            this.tableMonthlyPTReport = new MonthlyPTReportDataTable();
            base.Tables.Add(this.tableMonthlyPTReport);
            this.tablePTForm5 = new PTForm5DataTable();
            base.Tables.Add(this.tablePTForm5);
            this.tablePTForm5A = new PTForm5ADataTable();
            base.Tables.Add(this.tablePTForm5A);
            this.tableCompanyPTInformation = new CompanyPTInformationDataTable();
            base.Tables.Add(this.tableCompanyPTInformation);
            this.tableCompanyESIDetails = new CompanyESIDetailsDataTable();
            base.Tables.Add(this.tableCompanyESIDetails);
            this.tableESIForm6 = new ESIForm6DataTable();
            base.Tables.Add(this.tableESIForm6);
            this.tableMonthlyESIReport = new MonthlyESIReportDataTable();
            base.Tables.Add(this.tableMonthlyESIReport);
            this.tablePayslipDetails = new PayslipDetailsDataTable();
            base.Tables.Add(this.tablePayslipDetails);
            this.tablePFChallanReport = new PFChallanReportDataTable();
            base.Tables.Add(this.tablePFChallanReport);
            this.tableESIChallanReport = new ESIChallanReportDataTable();
            base.Tables.Add(this.tableESIChallanReport);
            this.tablePFYearlyReport = new PFYearlyReportDataTable();
            base.Tables.Add(this.tablePFYearlyReport);
            this.tableESIYearlyReport = new ESIYearlyReportDataTable();
            base.Tables.Add(this.tableESIYearlyReport);
            this.tablePTYearlyReport = new PTYearlyReportDataTable();
            base.Tables.Add(this.tablePTYearlyReport);
            this.tableEmployeeLoan = new EmployeeLoanDataTable();
            base.Tables.Add(this.tableEmployeeLoan);
            this.tableEmployeeAdvance = new EmployeeAdvanceDataTable();
            base.Tables.Add(this.tableEmployeeAdvance);
            this.tableEmployeeLoanTransaction = new EmployeeLoanTransactionDataTable();
            base.Tables.Add(this.tableEmployeeLoanTransaction);
            this.tableEmployeeAdvanceTransaction = new EmployeeAdvanceTransactionDataTable();
            base.Tables.Add(this.tableEmployeeAdvanceTransaction);
            this.tableEmployeeITcomputationsheet = new EmployeeITcomputationsheetDataTable();
            base.Tables.Add(this.tableEmployeeITcomputationsheet);
            this.tableEmployeeITComputationEarningList = new EmployeeITComputationEarningListDataTable();
            base.Tables.Add(this.tableEmployeeITComputationEarningList);
            this.tableEmployeeITcomputationDeductionList = new EmployeeITcomputationDeductionListDataTable();
            base.Tables.Add(this.tableEmployeeITcomputationDeductionList);
            this.tableEmployeeITComputationExemption = new EmployeeITComputationExemptionDataTable();
            base.Tables.Add(this.tableEmployeeITComputationExemption);
            this.tableEmployeeITcomputationIncomeFromPreviousEmployer = new EmployeeITcomputationIncomeFromPreviousEmployerDataTable();
            base.Tables.Add(this.tableEmployeeITcomputationIncomeFromPreviousEmployer);
            this.tableEmployeeITcomputationDeclaration = new EmployeeITcomputationDeclarationDataTable();
            base.Tables.Add(this.tableEmployeeITcomputationDeclaration);
            this.tableEmployeeITComputationPerquisite = new EmployeeITComputationPerquisiteDataTable();
            base.Tables.Add(this.tableEmployeeITComputationPerquisite);
            this.tableEmployeeITcomputationHRA = new EmployeeITcomputationHRADataTable();
            base.Tables.Add(this.tableEmployeeITcomputationHRA);
            this.tableEmployeeITcomputationOtherIncome = new EmployeeITcomputationOtherIncomeDataTable();
            base.Tables.Add(this.tableEmployeeITcomputationOtherIncome);
            this.tableEmployeeEarningsDetails = new EmployeeEarningsDetailsDataTable();
            base.Tables.Add(this.tableEmployeeEarningsDetails);
            this.tableForm16 = new Form16DataTable();
            base.Tables.Add(this.tableForm16);
            this.tableEmployeeDeductionDetails = new EmployeeDeductionDetailsDataTable();
            base.Tables.Add(this.tableEmployeeDeductionDetails);
            this.tableBankStatement = new BankStatementDataTable();
            base.Tables.Add(this.tableBankStatement);
            this.tableSalaryYearlySummaryReport = new SalaryYearlySummaryReportDataTable();
            base.Tables.Add(this.tableSalaryYearlySummaryReport);
            this.tableHoldEmployeeSalary = new HoldEmployeeSalaryDataTable();
            base.Tables.Add(this.tableHoldEmployeeSalary);
            this.tableEmployeePayslipEarning = new EmployeePayslipEarningDataTable();
            base.Tables.Add(this.tableEmployeePayslipEarning);
            this.tableEmployeePayslipDeduction = new EmployeePayslipDeductionDataTable();
            base.Tables.Add(this.tableEmployeePayslipDeduction);
            this.tableEmployeeITcomputationDeclarationSection24 = new EmployeeITcomputationDeclarationSection24DataTable();
            base.Tables.Add(this.tableEmployeeITcomputationDeclarationSection24);
            this.tableMonthlyLWFReport = new MonthlyLWFReportDataTable();
            base.Tables.Add(this.tableMonthlyLWFReport);
            this.tableEmployeePTSummary = new EmployeePTSummaryDataTable();
            base.Tables.Add(this.tableEmployeePTSummary);
            this.tableEmployeeCTC = new EmployeeCTCDataTable();
            base.Tables.Add(this.tableEmployeeCTC);
            this.tableEmployeePayDays = new EmployeePayDaysDataTable();
            base.Tables.Add(this.tableEmployeePayDays);
            this.tableEmployeeDailyWages = new EmployeeDailyWagesDataTable();
            base.Tables.Add(this.tableEmployeeDailyWages);
            this.tableEmployeeDailyWageStatuory = new EmployeeDailyWageStatuoryDataTable();
            base.Tables.Add(this.tableEmployeeDailyWageStatuory);
            this.tableEmployeeDailyWageNetEarning = new EmployeeDailyWageNetEarningDataTable();
            base.Tables.Add(this.tableEmployeeDailyWageNetEarning);
            this.tableEmployeeCTCTheoritical = new EmployeeCTCTheoriticalDataTable();
            base.Tables.Add(this.tableEmployeeCTCTheoritical);
            this.tableSupplimentryPFReport = new SupplimentryPFReportDataTable();
            base.Tables.Add(this.tableSupplimentryPFReport);
            this.tableEmployeeGratuity = new EmployeeGratuityDataTable();
            base.Tables.Add(this.tableEmployeeGratuity);
            this.tableForm9OverTime = new Form9OverTimeDataTable();
            base.Tables.Add(this.tableForm9OverTime);
            this.tableAnnualBonusFormD = new AnnualBonusFormDDataTable();
            base.Tables.Add(this.tableAnnualBonusFormD);
            this.tableFormIFine = new FormIFineDataTable();
            base.Tables.Add(this.tableFormIFine);
            this.tableFormCBonus = new FormCBonusDataTable();
            base.Tables.Add(this.tableFormCBonus);
            this.tableForm21 = new Form21DataTable();
            base.Tables.Add(this.tableForm21);
            this.tableForm14 = new Form14DataTable();
            base.Tables.Add(this.tableForm14);
            this.tableLWFReturn = new LWFReturnDataTable();
            base.Tables.Add(this.tableLWFReturn);
            this.tableEmployeeDetails = new EmployeeDetailsDataTable();
            base.Tables.Add(this.tableEmployeeDetails);
            this.tableEmployeeEarnedLeave = new EmployeeEarnedLeaveDataTable();
            base.Tables.Add(this.tableEmployeeEarnedLeave);
            this.tableEmployeeSickLeave = new EmployeeSickLeaveDataTable();
            base.Tables.Add(this.tableEmployeeSickLeave);
            this.tableFormU = new FormUDataTable();
            base.Tables.Add(this.tableFormU);
            this.tableFormDDataTable = new FormDDataTableDataTable();
            base.Tables.Add(this.tableFormDDataTable);
            this.tableEmployeeMonthlyHRACalculation = new EmployeeMonthlyHRACalculationDataTable();
            base.Tables.Add(this.tableEmployeeMonthlyHRACalculation);
            this.tableEmployeeTDSCalculation = new EmployeeTDSCalculationDataTable();
            base.Tables.Add(this.tableEmployeeTDSCalculation);
            this.tableEmployeeTDSCalculationSurcharge = new EmployeeTDSCalculationSurchargeDataTable();
            base.Tables.Add(this.tableEmployeeTDSCalculationSurcharge);
            this.tableLWFYearlyReport = new LWFYearlyReportDataTable();
            base.Tables.Add(this.tableLWFYearlyReport);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFForm12A() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFForm3A() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeCompanyPFInformation() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePFForm5() {
            return false;
        }
    }
}
