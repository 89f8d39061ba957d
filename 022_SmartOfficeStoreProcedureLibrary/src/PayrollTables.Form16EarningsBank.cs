#pragma warning disable 1591

namespace SmartOfficeStoreProcedureLibrary {
    
    
    public partial class Payroll {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EmployeeEarningsDetailsDataTable : global::System.Data.TypedTableBase<EmployeeEarningsDetailsRow> {
            
            private global::System.Data.DataColumn columnEmployeeId;
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnCompanySName;
            
            private global::System.Data.DataColumn columnDepartmentSName;
            
            private global::System.Data.DataColumn columnSalaryHeadId;
            
            private global::System.Data.DataColumn columnSalaryHadName;
            
            private global::System.Data.DataColumn columnSalaryHeadamount;
            
            private global::System.Data.DataColumn columnIsEarning;
            
            private global::System.Data.DataColumn columnSalaryMonthYear;
            
            private global::System.Data.DataColumn columnGrade;
            
            private global::System.Data.DataColumn columnTeam;
            
            private global::System.Data.DataColumn columnLocation;
            
            private global::System.Data.DataColumn columnEmployementType;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnSalaryPayDays;
            
            private global::System.Data.DataColumn columnPresentDays;
            
            private global::System.Data.DataColumn columnSalaryCalendarDays;
            
            private global::System.Data.DataColumn columnTheoriticalAmount;
            
            private global::System.Data.DataColumn columnDOJ;
            
            private global::System.Data.DataColumn columnPFNO;
            
            private global::System.Data.DataColumn columnESINO;
            
            private global::System.Data.DataColumn columnFatherName;
            
            private global::System.Data.DataColumn columnGender;
            
            private global::System.Data.DataColumn columnDay1;
            
            private global::System.Data.DataColumn columnDay2;
            
            private global::System.Data.DataColumn columnDay3;
            
            private global::System.Data.DataColumn columnDay4;
            
            private global::System.Data.DataColumn columnDay5;
            
            private global::System.Data.DataColumn columnDay6;
            
            private global::System.Data.DataColumn columnDay7;
            
            private global::System.Data.DataColumn columnDay8;
            
            private global::System.Data.DataColumn columnDay9;
            
            private global::System.Data.DataColumn columnDay10;
            
            private global::System.Data.DataColumn columnDay11;
            
            private global::System.Data.DataColumn columnDay12;
            
            private global::System.Data.DataColumn columnDay13;
            
            private global::System.Data.DataColumn columnDay14;
            
            private global::System.Data.DataColumn columnDay15;
            
            private global::System.Data.DataColumn columnDay16;
            
            private global::System.Data.DataColumn columnDay17;
            
            private global::System.Data.DataColumn columnDay18;
            
            private global::System.Data.DataColumn columnDay19;
            
            private global::System.Data.DataColumn columnDay20;
            
            private global::System.Data.DataColumn columnDay21;
            
            private global::System.Data.DataColumn columnDay22;
            
            private global::System.Data.DataColumn columnDay23;
            
            private global::System.Data.DataColumn columnDay24;
            
            private global::System.Data.DataColumn columnDay25;
            
            private global::System.Data.DataColumn columnDay26;
            
            private global::System.Data.DataColumn columnDay27;
            
            private global::System.Data.DataColumn columnDay28;
            
            private global::System.Data.DataColumn columnDay29;
            
            private global::System.Data.DataColumn columnDay30;
            
            private global::System.Data.DataColumn columnDay1Status;
            
            private global::System.Data.DataColumn columnDay2Status;
            
            private global::System.Data.DataColumn columnDay3Status;
            
            private global::System.Data.DataColumn columnDay4Status;
            
            private global::System.Data.DataColumn columnDay5Status;
            
            private global::System.Data.DataColumn columnDay6Status;
            
            private global::System.Data.DataColumn columnDay7Status;
            
            private global::System.Data.DataColumn columnDay8Status;
            
            private global::System.Data.DataColumn columnDay9Status;
            
            private global::System.Data.DataColumn columnDay10Status;
            
            private global::System.Data.DataColumn columnDay11Status;
            
            private global::System.Data.DataColumn columnDay12Status;
            
            private global::System.Data.DataColumn columnDay13Status;
            
            private global::System.Data.DataColumn columnDay14Status;
            
            private global::System.Data.DataColumn columnDay15Status;
            
            private global::System.Data.DataColumn columnDay16Status;
            
            private global::System.Data.DataColumn columnDay17Status;
            
            private global::System.Data.DataColumn columnDay18Status;
            
            private global::System.Data.DataColumn columnDay19Status;
            
            private global::System.Data.DataColumn columnDay20Status;
            
            private global::System.Data.DataColumn columnDay21Status;
            
            private global::System.Data.DataColumn columnDay22Status;
            
            private global::System.Data.DataColumn columnDay23Status;
            
            private global::System.Data.DataColumn columnDay24Status;
            
            private global::System.Data.DataColumn columnDay25Status;
            
            private global::System.Data.DataColumn columnDay26Status;
            
            private global::System.Data.DataColumn columnDay27Status;
            
            private global::System.Data.DataColumn columnDay28Status;
            
            private global::System.Data.DataColumn columnDay29Status;
            
            private global::System.Data.DataColumn columnDay30Status;
            
            private global::System.Data.DataColumn columnDay31Status;
            
            private global::System.Data.DataColumn columnDay31;
            
            private global::System.Data.DataColumn columnTotalOTHours;
            
            private global::System.Data.DataColumn columnTotalOTMins;
            
            private global::System.Data.DataColumn columnNetEarning;
            
            private global::System.Data.DataColumn columnGrossSalary;
            
            private global::System.Data.DataColumn columnCTC;
            
            private global::System.Data.DataColumn columnModeOfPayment;
            
            private global::System.Data.DataColumn columnCompanyLogoByte;
            
            private global::System.Data.DataColumn columnNameAndAddressCompany;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeEarningsDetailsDataTable() {
                this.TableName = "EmployeeEarningsDetails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeEarningsDetailsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected EmployeeEarningsDetailsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeIdColumn {
                get {
                    return this.columnEmployeeId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanySNameColumn {
                get {
                    return this.columnCompanySName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryHeadIdColumn {
                get {
                    return this.columnSalaryHeadId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryHadNameColumn {
                get {
                    return this.columnSalaryHadName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryHeadamountColumn {
                get {
                    return this.columnSalaryHeadamount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IsEarningColumn {
                get {
                    return this.columnIsEarning;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryMonthYearColumn {
                get {
                    return this.columnSalaryMonthYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GradeColumn {
                get {
                    return this.columnGrade;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TeamColumn {
                get {
                    return this.columnTeam;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployementTypeColumn {
                get {
                    return this.columnEmployementType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryPayDaysColumn {
                get {
                    return this.columnSalaryPayDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PresentDaysColumn {
                get {
                    return this.columnPresentDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryCalendarDaysColumn {
                get {
                    return this.columnSalaryCalendarDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TheoriticalAmountColumn {
                get {
                    return this.columnTheoriticalAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DOJColumn {
                get {
                    return this.columnDOJ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PFNOColumn {
                get {
                    return this.columnPFNO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ESINOColumn {
                get {
                    return this.columnESINO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FatherNameColumn {
                get {
                    return this.columnFatherName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GenderColumn {
                get {
                    return this.columnGender;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NetEarningColumn {
                get {
                    return this.columnNetEarning;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NameAndAddressCompanyColumn {
                get {
                    return this.columnNameAndAddressCompany;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeEarningsDetailsRowChangeEventHandler EmployeeEarningsDetailsRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeEarningsDetailsRowChangeEventHandler EmployeeEarningsDetailsRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeEarningsDetailsRowChangeEventHandler EmployeeEarningsDetailsRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeEarningsDetailsRowChangeEventHandler EmployeeEarningsDetailsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddEmployeeEarningsDetailsRow(EmployeeEarningsDetailsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                EmployeeEarningsDetailsDataTable cln = ((EmployeeEarningsDetailsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmployeeEarningsDetailsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeId = base.Columns["EmployeeId"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnCompanySName = base.Columns["CompanySName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnSalaryHeadId = base.Columns["SalaryHeadId"];
                this.columnSalaryHadName = base.Columns["SalaryHadName"];
                this.columnSalaryHeadamount = base.Columns["SalaryHeadamount"];
                this.columnIsEarning = base.Columns["IsEarning"];
                this.columnSalaryMonthYear = base.Columns["SalaryMonthYear"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnLocation = base.Columns["Location"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnSalaryPayDays = base.Columns["SalaryPayDays"];
                this.columnPresentDays = base.Columns["PresentDays"];
                this.columnSalaryCalendarDays = base.Columns["SalaryCalendarDays"];
                this.columnTheoriticalAmount = base.Columns["TheoriticalAmount"];
                this.columnDOJ = base.Columns["DOJ"];
                this.columnPFNO = base.Columns["PFNO"];
                this.columnESINO = base.Columns["ESINO"];
                this.columnFatherName = base.Columns["FatherName"];
                this.columnGender = base.Columns["Gender"];
                this.columnDay1 = base.Columns["Day1"];
                this.columnDay2 = base.Columns["Day2"];
                this.columnDay3 = base.Columns["Day3"];
                this.columnDay4 = base.Columns["Day4"];
                this.columnDay5 = base.Columns["Day5"];
                this.columnDay6 = base.Columns["Day6"];
                this.columnDay7 = base.Columns["Day7"];
                this.columnDay8 = base.Columns["Day8"];
                this.columnDay9 = base.Columns["Day9"];
                this.columnDay10 = base.Columns["Day10"];
                this.columnDay11 = base.Columns["Day11"];
                this.columnDay12 = base.Columns["Day12"];
                this.columnDay13 = base.Columns["Day13"];
                this.columnDay14 = base.Columns["Day14"];
                this.columnDay15 = base.Columns["Day15"];
                this.columnDay16 = base.Columns["Day16"];
                this.columnDay17 = base.Columns["Day17"];
                this.columnDay18 = base.Columns["Day18"];
                this.columnDay19 = base.Columns["Day19"];
                this.columnDay20 = base.Columns["Day20"];
                this.columnDay21 = base.Columns["Day21"];
                this.columnDay22 = base.Columns["Day22"];
                this.columnDay23 = base.Columns["Day23"];
                this.columnDay24 = base.Columns["Day24"];
                this.columnDay25 = base.Columns["Day25"];
                this.columnDay26 = base.Columns["Day26"];
                this.columnDay27 = base.Columns["Day27"];
                this.columnDay28 = base.Columns["Day28"];
                this.columnDay29 = base.Columns["Day29"];
                this.columnDay30 = base.Columns["Day30"];
                this.columnDay1Status = base.Columns["Day1Status"];
                this.columnDay2Status = base.Columns["Day2Status"];
                this.columnDay3Status = base.Columns["Day3Status"];
                this.columnDay4Status = base.Columns["Day4Status"];
                this.columnDay5Status = base.Columns["Day5Status"];
                this.columnDay6Status = base.Columns["Day6Status"];
                this.columnDay7Status = base.Columns["Day7Status"];
                this.columnDay8Status = base.Columns["Day8Status"];
                this.columnDay9Status = base.Columns["Day9Status"];
                this.columnDay10Status = base.Columns["Day10Status"];
                this.columnDay11Status = base.Columns["Day11Status"];
                this.columnDay12Status = base.Columns["Day12Status"];
                this.columnDay13Status = base.Columns["Day13Status"];
                this.columnDay14Status = base.Columns["Day14Status"];
                this.columnDay15Status = base.Columns["Day15Status"];
                this.columnDay16Status = base.Columns["Day16Status"];
                this.columnDay17Status = base.Columns["Day17Status"];
                this.columnDay18Status = base.Columns["Day18Status"];
                this.columnDay19Status = base.Columns["Day19Status"];
                this.columnDay20Status = base.Columns["Day20Status"];
                this.columnDay21Status = base.Columns["Day21Status"];
                this.columnDay22Status = base.Columns["Day22Status"];
                this.columnDay23Status = base.Columns["Day23Status"];
                this.columnDay24Status = base.Columns["Day24Status"];
                this.columnDay25Status = base.Columns["Day25Status"];
                this.columnDay26Status = base.Columns["Day26Status"];
                this.columnDay27Status = base.Columns["Day27Status"];
                this.columnDay28Status = base.Columns["Day28Status"];
                this.columnDay29Status = base.Columns["Day29Status"];
                this.columnDay30Status = base.Columns["Day30Status"];
                this.columnDay31Status = base.Columns["Day31Status"];
                this.columnDay31 = base.Columns["Day31"];
                this.columnTotalOTHours = base.Columns["TotalOTHours"];
                this.columnTotalOTMins = base.Columns["TotalOTMins"];
                this.columnNetEarning = base.Columns["NetEarning"];
                this.columnGrossSalary = base.Columns["GrossSalary"];
                this.columnCTC = base.Columns["CTC"];
                this.columnModeOfPayment = base.Columns["ModeOfPayment"];
                this.columnCompanyLogoByte = base.Columns["CompanyLogoByte"];
                this.columnNameAndAddressCompany = base.Columns["NameAndAddressCompany"];
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class EmployeeEarningsDetailsRow : global::System.Data.DataRow {
            
            private EmployeeEarningsDetailsDataTable tableEmployeeEarningsDetails;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeEarningsDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeEarningsDetails = ((EmployeeEarningsDetailsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeId {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.EmployeeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeId\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.EmployeeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanySName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.CompanySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanySName\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.CompanySNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.DepartmentSNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SalaryHeadId {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.SalaryHeadIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryHeadId\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.SalaryHeadIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SalaryHadName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.SalaryHadNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryHadName\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.SalaryHadNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal SalaryHeadamount {
                get {
                    try {
                        return ((decimal)(this[this.tableEmployeeEarningsDetails.SalaryHeadamountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryHeadamount\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.SalaryHeadamountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsEarning {
                get {
                    try {
                        return ((bool)(this[this.tableEmployeeEarningsDetails.IsEarningColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsEarning\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.IsEarningColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime SalaryMonthYear {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEmployeeEarningsDetails.SalaryMonthYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryMonthYear\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.SalaryMonthYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.GradeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.TeamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.LocationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.EmployementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SalaryPayDays {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.SalaryPayDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryPayDays\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.SalaryPayDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PresentDays {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.PresentDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PresentDays\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.PresentDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SalaryCalendarDays {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.SalaryCalendarDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryCalendarDays\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.SalaryCalendarDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TheoriticalAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableEmployeeEarningsDetails.TheoriticalAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TheoriticalAmount\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.TheoriticalAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOJ {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.DOJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOJ\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.DOJColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PFNO {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.PFNOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PFNO\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.PFNOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ESINO {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.ESINOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESINO\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.ESINOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.FatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherName\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.FatherNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Gender {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.GenderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gender\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.GenderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal NetEarning {
                get {
                    try {
                        return ((decimal)(this[this.tableEmployeeEarningsDetails.NetEarningColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NetEarning\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.NetEarningColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NameAndAddressCompany {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeEarningsDetails.NameAndAddressCompanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameAndAddressCompany\' in table \'EmployeeEarningsDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeEarningsDetails.NameAndAddressCompanyColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Form16DataTable : global::System.Data.TypedTableBase<Form16Row> {
            
            private global::System.Data.DataColumn columnEmployeeForm16Id;
            
            private global::System.Data.DataColumn columnEmployeeId;
            
            private global::System.Data.DataColumn columnPANNo;
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnFinancialYear;
            
            private global::System.Data.DataColumn columnGrossSalarySection17;
            
            private global::System.Data.DataColumn columnGrossSalarySection17_2;
            
            private global::System.Data.DataColumn columnGrossSalarySection17_3;
            
            private global::System.Data.DataColumn columnTotalGrossSalary;
            
            private global::System.Data.DataColumn columnAllowenceExemptedHRA;
            
            private global::System.Data.DataColumn columnAllowenceExemptedLTA;
            
            private global::System.Data.DataColumn columnAllowenceExemptedConveyance;
            
            private global::System.Data.DataColumn columnAllowenceExemptedMedical;
            
            private global::System.Data.DataColumn columnBalanceGrossLessAllowence;
            
            private global::System.Data.DataColumn columnDeductionUnderEntertainmentAllowence;
            
            private global::System.Data.DataColumn columnDeductionUnderProfessionalTax;
            
            private global::System.Data.DataColumn columnTotalDeduction;
            
            private global::System.Data.DataColumn columnIncomeAfterTotalDeduction;
            
            private global::System.Data.DataColumn columnOtherIncomeDeclaredByEmployee;
            
            private global::System.Data.DataColumn columnGrossTotalAfterTotalIncome;
            
            private global::System.Data.DataColumn columnSection80CName;
            
            private global::System.Data.DataColumn columnSection80CGrossAmount;
            
            private global::System.Data.DataColumn columnSection80CQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80CDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80CCCName;
            
            private global::System.Data.DataColumn columnSection80CCCGrossAmount;
            
            private global::System.Data.DataColumn columnSection80CCCQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80CCCDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80CCGName;
            
            private global::System.Data.DataColumn columnSection80CCGGrossAmount;
            
            private global::System.Data.DataColumn columnSection80CCGQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80CCGDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80DName;
            
            private global::System.Data.DataColumn columnSection80DGrossAmount;
            
            private global::System.Data.DataColumn columnSection80DQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80DDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80EName;
            
            private global::System.Data.DataColumn columnSection80EGrossAmount;
            
            private global::System.Data.DataColumn columnSection80EQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80EDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80CCDName;
            
            private global::System.Data.DataColumn columnSection80CCDGrossAmount;
            
            private global::System.Data.DataColumn columnSection80CCDQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80CCDDeductibleAmount;
            
            private global::System.Data.DataColumn columnSec10ExemptionName;
            
            private global::System.Data.DataColumn columnSec10ExemptionValue;
            
            private global::System.Data.DataColumn columnTotalDeductibleAmountUnderChapterV1A;
            
            private global::System.Data.DataColumn columnTotalIncomeAfterDeductibleAmountUnderChapterV1A;
            
            private global::System.Data.DataColumn columnTaxOnTotalIncome;
            
            private global::System.Data.DataColumn columnEducationCessAmount;
            
            private global::System.Data.DataColumn columnTotalTaxPayable;
            
            private global::System.Data.DataColumn columnReliefUnderSection89;
            
            private global::System.Data.DataColumn columnTaxPayableFinalAmount;
            
            private global::System.Data.DataColumn columnResponsiblePersonName;
            
            private global::System.Data.DataColumn columnResponsiblePersonFatherName;
            
            private global::System.Data.DataColumn columnResponsiblePersonDesignation;
            
            private global::System.Data.DataColumn columnTaxPayableInWords;
            
            private global::System.Data.DataColumn columnTaxPayableInVerification;
            
            private global::System.Data.DataColumn columnPlace;
            
            private global::System.Data.DataColumn columnSection80CCCGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80CCCQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80CCCDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80EGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80EQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80EDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80CCGGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80CCGQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80CCGDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnRemainingChapter6SectionName;
            
            private global::System.Data.DataColumn columnRemainingChapter6GrossAmount;
            
            private global::System.Data.DataColumn columnRemainingChapter6QualifiedAmount;
            
            private global::System.Data.DataColumn columnRemainingChapter6DeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80GName;
            
            private global::System.Data.DataColumn columnSection80GGrossAmount;
            
            private global::System.Data.DataColumn columnSection80GQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80GDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80GGCName;
            
            private global::System.Data.DataColumn columnSection80GGCGrossAmount;
            
            private global::System.Data.DataColumn columnSection80GGCQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80GGCDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80UName;
            
            private global::System.Data.DataColumn columnSection80UGrossAmount;
            
            private global::System.Data.DataColumn columnSection80UQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80UDeductibleAmount;
            
            private global::System.Data.DataColumn columnSection80GGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80GQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80GDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80GGCGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80GGCQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80GGCDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80UGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80UQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80UDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDBQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDBGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDBDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDBName;
            
            private global::System.Data.DataColumn columnSection80DDBGrossAmount;
            
            private global::System.Data.DataColumn columnSection80DDBQualifyingAmount;
            
            private global::System.Data.DataColumn columnSection80DDBDeductibleAmount;
            
            private global::System.Data.DataColumn columnTotalIncomePreviousEmployment;
            
            private global::System.Data.DataColumn columnSection80DDGrossAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDQualifiedAmountNumeric;
            
            private global::System.Data.DataColumn columnSection80DDDeductibleAmountNumeric;
            
            private global::System.Data.DataColumn columnComapnyNameWithBranchAddress;
            
            private global::System.Data.DataColumn columnCompanyTanno;
            
            private global::System.Data.DataColumn columnCompanyPanno;
            
            private global::System.Data.DataColumn columnPeriodwiththeemployer;
            
            private global::System.Data.DataColumn columnAssessmentYear;
            
            private global::System.Data.DataColumn columnMasterCompanyAddress;
            
            private global::System.Data.DataColumn columnPeriodOfEmploymentYearFrom;
            
            private global::System.Data.DataColumn columnPeriodOfEmploymentYearTo;
            
            private global::System.Data.DataColumn columnMasterCompanyName;
            
            private global::System.Data.DataColumn columnEmployeeAddress;
            
            private global::System.Data.DataColumn columnTaxAfterRebate;
            
            private global::System.Data.DataColumn columnDataColumn1;
            
            private global::System.Data.DataColumn columnTaxDeductedAtSource;
            
            private global::System.Data.DataColumn columnStanderedDeductionAmount;
            
            private global::System.Data.DataColumn columnInterestPaidDuringYearSelfOccupied;
            
            private global::System.Data.DataColumn columnRebateAmount;
            
            private global::System.Data.DataColumn columnTaxableIncome;
            
            private global::System.Data.DataColumn columnCompanyLogoByte;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form16DataTable() {
                this.TableName = "Form16";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form16DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected Form16DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeIdColumn {
                get {
                    return this.columnEmployeeId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PANNoColumn {
                get {
                    return this.columnPANNo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FinancialYearColumn {
                get {
                    return this.columnFinancialYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GrossSalarySection17Column {
                get {
                    return this.columnGrossSalarySection17;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GrossSalarySection17_2Column {
                get {
                    return this.columnGrossSalarySection17_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GrossSalarySection17_3Column {
                get {
                    return this.columnGrossSalarySection17_3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalGrossSalaryColumn {
                get {
                    return this.columnTotalGrossSalary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AllowenceExemptedHRAColumn {
                get {
                    return this.columnAllowenceExemptedHRA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AllowenceExemptedLTAColumn {
                get {
                    return this.columnAllowenceExemptedLTA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BalanceGrossLessAllowenceColumn {
                get {
                    return this.columnBalanceGrossLessAllowence;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DeductionUnderEntertainmentAllowenceColumn {
                get {
                    return this.columnDeductionUnderEntertainmentAllowence;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DeductionUnderProfessionalTaxColumn {
                get {
                    return this.columnDeductionUnderProfessionalTax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalDeductionColumn {
                get {
                    return this.columnTotalDeduction;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IncomeAfterTotalDeductionColumn {
                get {
                    return this.columnIncomeAfterTotalDeduction;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OtherIncomeDeclaredByEmployeeColumn {
                get {
                    return this.columnOtherIncomeDeclaredByEmployee;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GrossTotalAfterTotalIncomeColumn {
                get {
                    return this.columnGrossTotalAfterTotalIncome;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CDeductibleAmountColumn {
                get {
                    return this.columnSection80CDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCNameColumn {
                get {
                    return this.columnSection80CCCName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCGrossAmountColumn {
                get {
                    return this.columnSection80CCCGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCQualifyingAmountColumn {
                get {
                    return this.columnSection80CCCQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCDeductibleAmountColumn {
                get {
                    return this.columnSection80CCCDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGNameColumn {
                get {
                    return this.columnSection80CCGName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGGrossAmountColumn {
                get {
                    return this.columnSection80CCGGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGQualifyingAmountColumn {
                get {
                    return this.columnSection80CCGQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGDeductibleAmountColumn {
                get {
                    return this.columnSection80CCGDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDeductibleAmountColumn {
                get {
                    return this.columnSection80DDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80ENameColumn {
                get {
                    return this.columnSection80EName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80EGrossAmountColumn {
                get {
                    return this.columnSection80EGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80EQualifyingAmountColumn {
                get {
                    return this.columnSection80EQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80EDeductibleAmountColumn {
                get {
                    return this.columnSection80EDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCDDeductibleAmountColumn {
                get {
                    return this.columnSection80CCDDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Sec10ExemptionNameColumn {
                get {
                    return this.columnSec10ExemptionName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Sec10ExemptionValueColumn {
                get {
                    return this.columnSec10ExemptionValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalDeductibleAmountUnderChapterV1AColumn {
                get {
                    return this.columnTotalDeductibleAmountUnderChapterV1A;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalIncomeAfterDeductibleAmountUnderChapterV1AColumn {
                get {
                    return this.columnTotalIncomeAfterDeductibleAmountUnderChapterV1A;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TaxOnTotalIncomeColumn {
                get {
                    return this.columnTaxOnTotalIncome;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EducationCessAmountColumn {
                get {
                    return this.columnEducationCessAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalTaxPayableColumn {
                get {
                    return this.columnTotalTaxPayable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReliefUnderSection89Column {
                get {
                    return this.columnReliefUnderSection89;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TaxPayableFinalAmountColumn {
                get {
                    return this.columnTaxPayableFinalAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResponsiblePersonNameColumn {
                get {
                    return this.columnResponsiblePersonName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResponsiblePersonFatherNameColumn {
                get {
                    return this.columnResponsiblePersonFatherName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResponsiblePersonDesignationColumn {
                get {
                    return this.columnResponsiblePersonDesignation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TaxPayableInVerificationColumn {
                get {
                    return this.columnTaxPayableInVerification;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PlaceColumn {
                get {
                    return this.columnPlace;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCGrossAmountNumericColumn {
                get {
                    return this.columnSection80CCCGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80CCCQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCCDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80CCCDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DGrossAmountNumericColumn {
                get {
                    return this.columnSection80DGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80DQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80DDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80EGrossAmountNumericColumn {
                get {
                    return this.columnSection80EGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80EQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80EQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80EDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80EDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGGrossAmountNumericColumn {
                get {
                    return this.columnSection80CCGGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80CCGQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80CCGDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80CCGDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RemainingChapter6SectionNameColumn {
                get {
                    return this.columnRemainingChapter6SectionName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RemainingChapter6GrossAmountColumn {
                get {
                    return this.columnRemainingChapter6GrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RemainingChapter6QualifiedAmountColumn {
                get {
                    return this.columnRemainingChapter6QualifiedAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RemainingChapter6DeductibleAmountColumn {
                get {
                    return this.columnRemainingChapter6DeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GNameColumn {
                get {
                    return this.columnSection80GName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGrossAmountColumn {
                get {
                    return this.columnSection80GGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GQualifyingAmountColumn {
                get {
                    return this.columnSection80GQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GDeductibleAmountColumn {
                get {
                    return this.columnSection80GDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCNameColumn {
                get {
                    return this.columnSection80GGCName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCGrossAmountColumn {
                get {
                    return this.columnSection80GGCGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCQualifyingAmountColumn {
                get {
                    return this.columnSection80GGCQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCDeductibleAmountColumn {
                get {
                    return this.columnSection80GGCDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UNameColumn {
                get {
                    return this.columnSection80UName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UGrossAmountColumn {
                get {
                    return this.columnSection80UGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UQualifyingAmountColumn {
                get {
                    return this.columnSection80UQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UDeductibleAmountColumn {
                get {
                    return this.columnSection80UDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGrossAmountNumericColumn {
                get {
                    return this.columnSection80GGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80GQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80GDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCGrossAmountNumericColumn {
                get {
                    return this.columnSection80GGCGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80GGCQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80GGCDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80GGCDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UGrossAmountNumericColumn {
                get {
                    return this.columnSection80UGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80UQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80UDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80UDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80DDBQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBGrossAmountNumericColumn {
                get {
                    return this.columnSection80DDBGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80DDBDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBNameColumn {
                get {
                    return this.columnSection80DDBName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBGrossAmountColumn {
                get {
                    return this.columnSection80DDBGrossAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBQualifyingAmountColumn {
                get {
                    return this.columnSection80DDBQualifyingAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDBDeductibleAmountColumn {
                get {
                    return this.columnSection80DDBDeductibleAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalIncomePreviousEmploymentColumn {
                get {
                    return this.columnTotalIncomePreviousEmployment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDGrossAmountNumericColumn {
                get {
                    return this.columnSection80DDGrossAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDQualifiedAmountNumericColumn {
                get {
                    return this.columnSection80DDQualifiedAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn Section80DDDeductibleAmountNumericColumn {
                get {
                    return this.columnSection80DDDeductibleAmountNumeric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ComapnyNameWithBranchAddressColumn {
                get {
                    return this.columnComapnyNameWithBranchAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyTannoColumn {
                get {
                    return this.columnCompanyTanno;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyPannoColumn {
                get {
                    return this.columnCompanyPanno;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeriodwiththeemployerColumn {
                get {
                    return this.columnPeriodwiththeemployer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AssessmentYearColumn {
                get {
                    return this.columnAssessmentYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MasterCompanyAddressColumn {
                get {
                    return this.columnMasterCompanyAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeriodOfEmploymentYearFromColumn {
                get {
                    return this.columnPeriodOfEmploymentYearFrom;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PeriodOfEmploymentYearToColumn {
                get {
                    return this.columnPeriodOfEmploymentYearTo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MasterCompanyNameColumn {
                get {
                    return this.columnMasterCompanyName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeAddressColumn {
                get {
                    return this.columnEmployeeAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TaxAfterRebateColumn {
                get {
                    return this.columnTaxAfterRebate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StanderedDeductionAmountColumn {
                get {
                    return this.columnStanderedDeductionAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InterestPaidDuringYearSelfOccupiedColumn {
                get {
                    return this.columnInterestPaidDuringYearSelfOccupied;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RebateAmountColumn {
                get {
                    return this.columnRebateAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TaxableIncomeColumn {
                get {
                    return this.columnTaxableIncome;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form16RowChangeEventHandler Form16RowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form16RowChangeEventHandler Form16RowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form16RowChangeEventHandler Form16RowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form16RowChangeEventHandler Form16RowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddForm16Row(Form16Row row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                Form16DataTable cln = ((Form16DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeForm16Id = new global::System.Data.DataColumn("EmployeeForm16Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeForm16Id);
                this.columnEmployeeId = new global::System.Data.DataColumn("EmployeeId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeId);
                this.columnPANNo = new global::System.Data.DataColumn("PANNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPANNo);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnFinancialYear = new global::System.Data.DataColumn("FinancialYear", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinancialYear);
                this.columnGrossSalarySection17 = new global::System.Data.DataColumn("GrossSalarySection17", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSalarySection17);
                this.columnGrossSalarySection17_2 = new global::System.Data.DataColumn("GrossSalarySection17_2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSalarySection17_2);
                this.columnGrossSalarySection17_3 = new global::System.Data.DataColumn("GrossSalarySection17_3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSalarySection17_3);
                this.columnTotalGrossSalary = new global::System.Data.DataColumn("TotalGrossSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalGrossSalary);
                this.columnAllowenceExemptedHRA = new global::System.Data.DataColumn("AllowenceExemptedHRA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowenceExemptedHRA);
                this.columnAllowenceExemptedLTA = new global::System.Data.DataColumn("AllowenceExemptedLTA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowenceExemptedLTA);
                this.columnAllowenceExemptedConveyance = new global::System.Data.DataColumn("AllowenceExemptedConveyance", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowenceExemptedConveyance);
                this.columnAllowenceExemptedMedical = new global::System.Data.DataColumn("AllowenceExemptedMedical", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowenceExemptedMedical);
                this.columnBalanceGrossLessAllowence = new global::System.Data.DataColumn("BalanceGrossLessAllowence", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBalanceGrossLessAllowence);
                this.columnDeductionUnderEntertainmentAllowence = new global::System.Data.DataColumn("DeductionUnderEntertainmentAllowence", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeductionUnderEntertainmentAllowence);
                this.columnDeductionUnderProfessionalTax = new global::System.Data.DataColumn("DeductionUnderProfessionalTax", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeductionUnderProfessionalTax);
                this.columnTotalDeduction = new global::System.Data.DataColumn("TotalDeduction", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDeduction);
                this.columnIncomeAfterTotalDeduction = new global::System.Data.DataColumn("IncomeAfterTotalDeduction", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIncomeAfterTotalDeduction);
                this.columnOtherIncomeDeclaredByEmployee = new global::System.Data.DataColumn("OtherIncomeDeclaredByEmployee", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOtherIncomeDeclaredByEmployee);
                this.columnGrossTotalAfterTotalIncome = new global::System.Data.DataColumn("GrossTotalAfterTotalIncome", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossTotalAfterTotalIncome);
                this.columnSection80CName = new global::System.Data.DataColumn("Section80CName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CName);
                this.columnSection80CGrossAmount = new global::System.Data.DataColumn("Section80CGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CGrossAmount);
                this.columnSection80CQualifyingAmount = new global::System.Data.DataColumn("Section80CQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CQualifyingAmount);
                this.columnSection80CDeductibleAmount = new global::System.Data.DataColumn("Section80CDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CDeductibleAmount);
                this.columnSection80CCCName = new global::System.Data.DataColumn("Section80CCCName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCName);
                this.columnSection80CCCGrossAmount = new global::System.Data.DataColumn("Section80CCCGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCGrossAmount);
                this.columnSection80CCCQualifyingAmount = new global::System.Data.DataColumn("Section80CCCQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCQualifyingAmount);
                this.columnSection80CCCDeductibleAmount = new global::System.Data.DataColumn("Section80CCCDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCDeductibleAmount);
                this.columnSection80CCGName = new global::System.Data.DataColumn("Section80CCGName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGName);
                this.columnSection80CCGGrossAmount = new global::System.Data.DataColumn("Section80CCGGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGGrossAmount);
                this.columnSection80CCGQualifyingAmount = new global::System.Data.DataColumn("Section80CCGQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGQualifyingAmount);
                this.columnSection80CCGDeductibleAmount = new global::System.Data.DataColumn("Section80CCGDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGDeductibleAmount);
                this.columnSection80DName = new global::System.Data.DataColumn("Section80DName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DName);
                this.columnSection80DGrossAmount = new global::System.Data.DataColumn("Section80DGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DGrossAmount);
                this.columnSection80DQualifyingAmount = new global::System.Data.DataColumn("Section80DQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DQualifyingAmount);
                this.columnSection80DDeductibleAmount = new global::System.Data.DataColumn("Section80DDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDeductibleAmount);
                this.columnSection80EName = new global::System.Data.DataColumn("Section80EName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EName);
                this.columnSection80EGrossAmount = new global::System.Data.DataColumn("Section80EGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EGrossAmount);
                this.columnSection80EQualifyingAmount = new global::System.Data.DataColumn("Section80EQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EQualifyingAmount);
                this.columnSection80EDeductibleAmount = new global::System.Data.DataColumn("Section80EDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EDeductibleAmount);
                this.columnSection80CCDName = new global::System.Data.DataColumn("Section80CCDName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCDName);
                this.columnSection80CCDGrossAmount = new global::System.Data.DataColumn("Section80CCDGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCDGrossAmount);
                this.columnSection80CCDQualifyingAmount = new global::System.Data.DataColumn("Section80CCDQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCDQualifyingAmount);
                this.columnSection80CCDDeductibleAmount = new global::System.Data.DataColumn("Section80CCDDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCDDeductibleAmount);
                this.columnSec10ExemptionName = new global::System.Data.DataColumn("Sec10ExemptionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSec10ExemptionName);
                this.columnSec10ExemptionValue = new global::System.Data.DataColumn("Sec10ExemptionValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSec10ExemptionValue);
                this.columnTotalDeductibleAmountUnderChapterV1A = new global::System.Data.DataColumn("TotalDeductibleAmountUnderChapterV1A", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDeductibleAmountUnderChapterV1A);
                this.columnTotalIncomeAfterDeductibleAmountUnderChapterV1A = new global::System.Data.DataColumn("TotalIncomeAfterDeductibleAmountUnderChapterV1A", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalIncomeAfterDeductibleAmountUnderChapterV1A);
                this.columnTaxOnTotalIncome = new global::System.Data.DataColumn("TaxOnTotalIncome", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxOnTotalIncome);
                this.columnEducationCessAmount = new global::System.Data.DataColumn("EducationCessAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEducationCessAmount);
                this.columnTotalTaxPayable = new global::System.Data.DataColumn("TotalTaxPayable", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalTaxPayable);
                this.columnReliefUnderSection89 = new global::System.Data.DataColumn("ReliefUnderSection89", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReliefUnderSection89);
                this.columnTaxPayableFinalAmount = new global::System.Data.DataColumn("TaxPayableFinalAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxPayableFinalAmount);
                this.columnResponsiblePersonName = new global::System.Data.DataColumn("ResponsiblePersonName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponsiblePersonName);
                this.columnResponsiblePersonFatherName = new global::System.Data.DataColumn("ResponsiblePersonFatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponsiblePersonFatherName);
                this.columnResponsiblePersonDesignation = new global::System.Data.DataColumn("ResponsiblePersonDesignation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponsiblePersonDesignation);
                this.columnTaxPayableInWords = new global::System.Data.DataColumn("TaxPayableInWords", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxPayableInWords);
                this.columnTaxPayableInVerification = new global::System.Data.DataColumn("TaxPayableInVerification", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxPayableInVerification);
                this.columnPlace = new global::System.Data.DataColumn("Place", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlace);
                this.columnSection80CCCGrossAmountNumeric = new global::System.Data.DataColumn("Section80CCCGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCGrossAmountNumeric);
                this.columnSection80CCCQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80CCCQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCQualifiedAmountNumeric);
                this.columnSection80CCCDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80CCCDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCCDeductibleAmountNumeric);
                this.columnSection80DGrossAmountNumeric = new global::System.Data.DataColumn("Section80DGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DGrossAmountNumeric);
                this.columnSection80DQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80DQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DQualifiedAmountNumeric);
                this.columnSection80DDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80DDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDeductibleAmountNumeric);
                this.columnSection80EGrossAmountNumeric = new global::System.Data.DataColumn("Section80EGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EGrossAmountNumeric);
                this.columnSection80EQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80EQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EQualifiedAmountNumeric);
                this.columnSection80EDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80EDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80EDeductibleAmountNumeric);
                this.columnSection80CCGGrossAmountNumeric = new global::System.Data.DataColumn("Section80CCGGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGGrossAmountNumeric);
                this.columnSection80CCGQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80CCGQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGQualifiedAmountNumeric);
                this.columnSection80CCGDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80CCGDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80CCGDeductibleAmountNumeric);
                this.columnRemainingChapter6SectionName = new global::System.Data.DataColumn("RemainingChapter6SectionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemainingChapter6SectionName);
                this.columnRemainingChapter6GrossAmount = new global::System.Data.DataColumn("RemainingChapter6GrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemainingChapter6GrossAmount);
                this.columnRemainingChapter6QualifiedAmount = new global::System.Data.DataColumn("RemainingChapter6QualifiedAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemainingChapter6QualifiedAmount);
                this.columnRemainingChapter6DeductibleAmount = new global::System.Data.DataColumn("RemainingChapter6DeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemainingChapter6DeductibleAmount);
                this.columnSection80GName = new global::System.Data.DataColumn("Section80GName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GName);
                this.columnSection80GGrossAmount = new global::System.Data.DataColumn("Section80GGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGrossAmount);
                this.columnSection80GQualifyingAmount = new global::System.Data.DataColumn("Section80GQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GQualifyingAmount);
                this.columnSection80GDeductibleAmount = new global::System.Data.DataColumn("Section80GDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GDeductibleAmount);
                this.columnSection80GGCName = new global::System.Data.DataColumn("Section80GGCName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCName);
                this.columnSection80GGCGrossAmount = new global::System.Data.DataColumn("Section80GGCGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCGrossAmount);
                this.columnSection80GGCQualifyingAmount = new global::System.Data.DataColumn("Section80GGCQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCQualifyingAmount);
                this.columnSection80GGCDeductibleAmount = new global::System.Data.DataColumn("Section80GGCDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCDeductibleAmount);
                this.columnSection80UName = new global::System.Data.DataColumn("Section80UName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UName);
                this.columnSection80UGrossAmount = new global::System.Data.DataColumn("Section80UGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UGrossAmount);
                this.columnSection80UQualifyingAmount = new global::System.Data.DataColumn("Section80UQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UQualifyingAmount);
                this.columnSection80UDeductibleAmount = new global::System.Data.DataColumn("Section80UDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UDeductibleAmount);
                this.columnSection80GGrossAmountNumeric = new global::System.Data.DataColumn("Section80GGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGrossAmountNumeric);
                this.columnSection80GQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80GQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GQualifiedAmountNumeric);
                this.columnSection80GDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80GDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GDeductibleAmountNumeric);
                this.columnSection80GGCGrossAmountNumeric = new global::System.Data.DataColumn("Section80GGCGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCGrossAmountNumeric);
                this.columnSection80GGCQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80GGCQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCQualifiedAmountNumeric);
                this.columnSection80GGCDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80GGCDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80GGCDeductibleAmountNumeric);
                this.columnSection80UGrossAmountNumeric = new global::System.Data.DataColumn("Section80UGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UGrossAmountNumeric);
                this.columnSection80UQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80UQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UQualifiedAmountNumeric);
                this.columnSection80UDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80UDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80UDeductibleAmountNumeric);
                this.columnSection80DDBQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80DDBQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBQualifiedAmountNumeric);
                this.columnSection80DDBGrossAmountNumeric = new global::System.Data.DataColumn("Section80DDBGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBGrossAmountNumeric);
                this.columnSection80DDBDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80DDBDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBDeductibleAmountNumeric);
                this.columnSection80DDBName = new global::System.Data.DataColumn("Section80DDBName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBName);
                this.columnSection80DDBGrossAmount = new global::System.Data.DataColumn("Section80DDBGrossAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBGrossAmount);
                this.columnSection80DDBQualifyingAmount = new global::System.Data.DataColumn("Section80DDBQualifyingAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBQualifyingAmount);
                this.columnSection80DDBDeductibleAmount = new global::System.Data.DataColumn("Section80DDBDeductibleAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDBDeductibleAmount);
                this.columnTotalIncomePreviousEmployment = new global::System.Data.DataColumn("TotalIncomePreviousEmployment", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalIncomePreviousEmployment);
                this.columnSection80DDGrossAmountNumeric = new global::System.Data.DataColumn("Section80DDGrossAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDGrossAmountNumeric);
                this.columnSection80DDQualifiedAmountNumeric = new global::System.Data.DataColumn("Section80DDQualifiedAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDQualifiedAmountNumeric);
                this.columnSection80DDDeductibleAmountNumeric = new global::System.Data.DataColumn("Section80DDDeductibleAmountNumeric", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection80DDDeductibleAmountNumeric);
                this.columnComapnyNameWithBranchAddress = new global::System.Data.DataColumn("ComapnyNameWithBranchAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComapnyNameWithBranchAddress);
                this.columnCompanyTanno = new global::System.Data.DataColumn("CompanyTanno", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyTanno);
                this.columnCompanyPanno = new global::System.Data.DataColumn("CompanyPanno", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyPanno);
                this.columnPeriodwiththeemployer = new global::System.Data.DataColumn("Periodwiththeemployer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeriodwiththeemployer);
                this.columnAssessmentYear = new global::System.Data.DataColumn("AssessmentYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssessmentYear);
                this.columnMasterCompanyAddress = new global::System.Data.DataColumn("MasterCompanyAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterCompanyAddress);
                this.columnPeriodOfEmploymentYearFrom = new global::System.Data.DataColumn("PeriodOfEmploymentYearFrom", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeriodOfEmploymentYearFrom);
                this.columnPeriodOfEmploymentYearTo = new global::System.Data.DataColumn("PeriodOfEmploymentYearTo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeriodOfEmploymentYearTo);
                this.columnMasterCompanyName = new global::System.Data.DataColumn("MasterCompanyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterCompanyName);
                this.columnEmployeeAddress = new global::System.Data.DataColumn("EmployeeAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeAddress);
                this.columnTaxAfterRebate = new global::System.Data.DataColumn("TaxAfterRebate", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxAfterRebate);
                this.columnDataColumn1 = new global::System.Data.DataColumn("DataColumn1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataColumn1);
                this.columnTaxDeductedAtSource = new global::System.Data.DataColumn("TaxDeductedAtSource", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxDeductedAtSource);
                this.columnStanderedDeductionAmount = new global::System.Data.DataColumn("StanderedDeductionAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStanderedDeductionAmount);
                this.columnInterestPaidDuringYearSelfOccupied = new global::System.Data.DataColumn("InterestPaidDuringYearSelfOccupied", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInterestPaidDuringYearSelfOccupied);
                this.columnRebateAmount = new global::System.Data.DataColumn("RebateAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRebateAmount);
                this.columnTaxableIncome = new global::System.Data.DataColumn("TaxableIncome", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTaxableIncome);
                this.columnCompanyLogoByte = new global::System.Data.DataColumn("CompanyLogoByte", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogoByte);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form16Row NewForm16Row() {
                return ((Form16Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Form16Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(Form16Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Form16RowChanged != null)) {
                    this.Form16RowChanged(this, new Form16RowChangeEvent(((Form16Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Form16RowChanging != null)) {
                    this.Form16RowChanging(this, new Form16RowChangeEvent(((Form16Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Form16RowDeleted != null)) {
                    this.Form16RowDeleted(this, new Form16RowChangeEvent(((Form16Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Form16RowDeleting != null)) {
                    this.Form16RowDeleting(this, new Form16RowChangeEvent(((Form16Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Payroll ds = new Payroll();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "Form16DataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class Form16Row : global::System.Data.DataRow {
            
            private Form16DataTable tableForm16;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form16Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableForm16 = ((Form16DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EmployeeId {
                get {
                    try {
                        return ((int)(this[this.tableForm16.EmployeeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeId\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.EmployeeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PANNo {
                get {
                    try {
                        return ((string)(this[this.tableForm16.PANNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PANNo\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.PANNoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableForm16.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int FinancialYear {
                get {
                    try {
                        return ((int)(this[this.tableForm16.FinancialYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinancialYear\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.FinancialYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal GrossSalarySection17 {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.GrossSalarySection17Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GrossSalarySection17\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.GrossSalarySection17Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal GrossSalarySection17_2 {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.GrossSalarySection17_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GrossSalarySection17_2\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.GrossSalarySection17_2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal GrossSalarySection17_3 {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.GrossSalarySection17_3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GrossSalarySection17_3\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.GrossSalarySection17_3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TotalGrossSalary {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TotalGrossSalaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalGrossSalary\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TotalGrossSalaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal AllowenceExemptedHRA {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.AllowenceExemptedHRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AllowenceExemptedHRA\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.AllowenceExemptedHRAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal AllowenceExemptedLTA {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.AllowenceExemptedLTAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AllowenceExemptedLTA\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.AllowenceExemptedLTAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal BalanceGrossLessAllowence {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.BalanceGrossLessAllowenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BalanceGrossLessAllowence\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.BalanceGrossLessAllowenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal DeductionUnderEntertainmentAllowence {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.DeductionUnderEntertainmentAllowenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeductionUnderEntertainmentAllowence\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.DeductionUnderEntertainmentAllowenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal DeductionUnderProfessionalTax {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.DeductionUnderProfessionalTaxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeductionUnderProfessionalTax\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.DeductionUnderProfessionalTaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TotalDeduction {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TotalDeductionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDeduction\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TotalDeductionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal IncomeAfterTotalDeduction {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.IncomeAfterTotalDeductionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IncomeAfterTotalDeduction\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.IncomeAfterTotalDeductionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal OtherIncomeDeclaredByEmployee {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.OtherIncomeDeclaredByEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OtherIncomeDeclaredByEmployee\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.OtherIncomeDeclaredByEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal GrossTotalAfterTotalIncome {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.GrossTotalAfterTotalIncomeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GrossTotalAfterTotalIncome\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.GrossTotalAfterTotalIncomeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CDeductibleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CDeductibleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCCName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCCNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCCName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCCGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCCGrossAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCCGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCGrossAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCCQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCCQualifyingAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCCQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCQualifyingAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCCDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCCDeductibleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCCDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCDeductibleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCGName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCGNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCGName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCGGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCGGrossAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCGGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGGrossAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCGQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCGQualifyingAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCGQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGQualifyingAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCGDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCGDeductibleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCGDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCGDeductibleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80DDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80DDeductibleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80DDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80DDeductibleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80EName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80ENameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80EName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80ENameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80EGrossAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80EGrossAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80EGrossAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80EGrossAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80EQualifyingAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80EQualifyingAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80EQualifyingAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80EQualifyingAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80EDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80EDeductibleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80EDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80EDeductibleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Section80CCDDeductibleAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Section80CCDDeductibleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCDDeductibleAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCDDeductibleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Sec10ExemptionName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Sec10ExemptionNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sec10ExemptionName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Sec10ExemptionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Sec10ExemptionValue {
                get {
                    try {
                        return ((string)(this[this.tableForm16.Sec10ExemptionValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sec10ExemptionValue\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Sec10ExemptionValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TotalDeductibleAmountUnderChapterV1A {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TotalDeductibleAmountUnderChapterV1AColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDeductibleAmountUnderChapterV1A\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TotalDeductibleAmountUnderChapterV1AColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TotalIncomeAfterDeductibleAmountUnderChapterV1A {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TotalIncomeAfterDeductibleAmountUnderChapterV1AColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalIncomeAfterDeductibleAmountUnderChapterV1A\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TotalIncomeAfterDeductibleAmountUnderChapterV1AColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TaxOnTotalIncome {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TaxOnTotalIncomeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TaxOnTotalIncome\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TaxOnTotalIncomeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal EducationCessAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.EducationCessAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EducationCessAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.EducationCessAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TotalTaxPayable {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TotalTaxPayableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTaxPayable\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TotalTaxPayableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal ReliefUnderSection89 {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.ReliefUnderSection89Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReliefUnderSection89\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.ReliefUnderSection89Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TaxPayableFinalAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TaxPayableFinalAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TaxPayableFinalAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TaxPayableFinalAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ResponsiblePersonName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.ResponsiblePersonNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponsiblePersonName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.ResponsiblePersonNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ResponsiblePersonFatherName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.ResponsiblePersonFatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponsiblePersonFatherName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.ResponsiblePersonFatherNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ResponsiblePersonDesignation {
                get {
                    try {
                        return ((string)(this[this.tableForm16.ResponsiblePersonDesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponsiblePersonDesignation\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.ResponsiblePersonDesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TaxPayableInVerification {
                get {
                    try {
                        return ((string)(this[this.tableForm16.TaxPayableInVerificationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TaxPayableInVerification\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TaxPayableInVerificationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Place {
                get {
                    try {
                        return ((string)(this[this.tableForm16.PlaceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Place\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.PlaceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal Section80CCCGrossAmountNumeric {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.Section80CCCGrossAmountNumericColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Section80CCCGrossAmountNumeric\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.Section80CCCGrossAmountNumericColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ComapnyNameWithBranchAddress {
                get {
                    try {
                        return ((string)(this[this.tableForm16.ComapnyNameWithBranchAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComapnyNameWithBranchAddress\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.ComapnyNameWithBranchAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyTanno {
                get {
                    try {
                        return ((string)(this[this.tableForm16.CompanyTannoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyTanno\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.CompanyTannoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyPanno {
                get {
                    try {
                        return ((string)(this[this.tableForm16.CompanyPannoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyPanno\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.CompanyPannoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Periodwiththeemployer {
                get {
                    try {
                        return ((string)(this[this.tableForm16.PeriodwiththeemployerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Periodwiththeemployer\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.PeriodwiththeemployerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AssessmentYear {
                get {
                    try {
                        return ((string)(this[this.tableForm16.AssessmentYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssessmentYear\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.AssessmentYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MasterCompanyAddress {
                get {
                    try {
                        return ((string)(this[this.tableForm16.MasterCompanyAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterCompanyAddress\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.MasterCompanyAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PeriodOfEmploymentYearFrom {
                get {
                    try {
                        return ((string)(this[this.tableForm16.PeriodOfEmploymentYearFromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeriodOfEmploymentYearFrom\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.PeriodOfEmploymentYearFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PeriodOfEmploymentYearTo {
                get {
                    try {
                        return ((string)(this[this.tableForm16.PeriodOfEmploymentYearToColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeriodOfEmploymentYearTo\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.PeriodOfEmploymentYearToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MasterCompanyName {
                get {
                    try {
                        return ((string)(this[this.tableForm16.MasterCompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterCompanyName\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.MasterCompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeAddress {
                get {
                    try {
                        return ((string)(this[this.tableForm16.EmployeeAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeAddress\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.EmployeeAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TaxAfterRebate {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TaxAfterRebateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TaxAfterRebate\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TaxAfterRebateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal StanderedDeductionAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.StanderedDeductionAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StanderedDeductionAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.StanderedDeductionAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal InterestPaidDuringYearSelfOccupied {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.InterestPaidDuringYearSelfOccupiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InterestPaidDuringYearSelfOccupied\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.InterestPaidDuringYearSelfOccupiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RebateAmount {
                get {
                    try {
                        return ((string)(this[this.tableForm16.RebateAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RebateAmount\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.RebateAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal TaxableIncome {
                get {
                    try {
                        return ((decimal)(this[this.tableForm16.TaxableIncomeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TaxableIncome\' in table \'Form16\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm16.TaxableIncomeColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EmployeeDeductionDetailsDataTable : global::System.Data.TypedTableBase<EmployeeDeductionDetailsRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeDeductionDetailsDataTable() {
                this.TableName = "EmployeeDeductionDetails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeDeductionDetailsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected EmployeeDeductionDetailsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeDeductionDetailsRowChangeEventHandler EmployeeDeductionDetailsRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeDeductionDetailsRowChangeEventHandler EmployeeDeductionDetailsRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeDeductionDetailsRowChangeEventHandler EmployeeDeductionDetailsRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeDeductionDetailsRowChangeEventHandler EmployeeDeductionDetailsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddEmployeeDeductionDetailsRow(EmployeeDeductionDetailsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                EmployeeDeductionDetailsDataTable cln = ((EmployeeDeductionDetailsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmployeeDeductionDetailsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeDeductionDetailsRow NewEmployeeDeductionDetailsRow() {
                return ((EmployeeDeductionDetailsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmployeeDeductionDetailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(EmployeeDeductionDetailsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EmployeeDeductionDetailsRowChanged != null)) {
                    this.EmployeeDeductionDetailsRowChanged(this, new EmployeeDeductionDetailsRowChangeEvent(((EmployeeDeductionDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EmployeeDeductionDetailsRowChanging != null)) {
                    this.EmployeeDeductionDetailsRowChanging(this, new EmployeeDeductionDetailsRowChangeEvent(((EmployeeDeductionDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EmployeeDeductionDetailsRowDeleted != null)) {
                    this.EmployeeDeductionDetailsRowDeleted(this, new EmployeeDeductionDetailsRowChangeEvent(((EmployeeDeductionDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EmployeeDeductionDetailsRowDeleting != null)) {
                    this.EmployeeDeductionDetailsRowDeleting(this, new EmployeeDeductionDetailsRowChangeEvent(((EmployeeDeductionDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Payroll ds = new Payroll();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "EmployeeDeductionDetailsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class EmployeeDeductionDetailsRow : global::System.Data.DataRow {
            
            private EmployeeDeductionDetailsDataTable tableEmployeeDeductionDetails;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeDeductionDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeDeductionDetails = ((EmployeeDeductionDetailsDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class BankStatementDataTable : global::System.Data.TypedTableBase<BankStatementRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnCompanyName;
            
            private global::System.Data.DataColumn columnSalaryMonthYear;
            
            private global::System.Data.DataColumn columnBranch;
            
            private global::System.Data.DataColumn columnDepartment;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnEmploymentType;
            
            private global::System.Data.DataColumn columnCategory;
            
            private global::System.Data.DataColumn columnSalaryStructure;
            
            private global::System.Data.DataColumn columnBankAccountNumber;
            
            private global::System.Data.DataColumn columnBankName;
            
            private global::System.Data.DataColumn columnFinancialInstitutionIFSCCode;
            
            private global::System.Data.DataColumn columnEmployeeIFSCCode;
            
            private global::System.Data.DataColumn columnChequeNumber;
            
            private global::System.Data.DataColumn columnNetEarning;
            
            private global::System.Data.DataColumn columnNetEarningStr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BankStatementDataTable() {
                this.TableName = "BankStatement";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal BankStatementDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected BankStatementDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyNameColumn {
                get {
                    return this.columnCompanyName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryMonthYearColumn {
                get {
                    return this.columnSalaryMonthYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BranchColumn {
                get {
                    return this.columnBranch;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DepartmentColumn {
                get {
                    return this.columnDepartment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmploymentTypeColumn {
                get {
                    return this.columnEmploymentType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CategoryColumn {
                get {
                    return this.columnCategory;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SalaryStructureColumn {
                get {
                    return this.columnSalaryStructure;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BankAccountNumberColumn {
                get {
                    return this.columnBankAccountNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BankNameColumn {
                get {
                    return this.columnBankName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FinancialInstitutionIFSCCodeColumn {
                get {
                    return this.columnFinancialInstitutionIFSCCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeIFSCCodeColumn {
                get {
                    return this.columnEmployeeIFSCCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ChequeNumberColumn {
                get {
                    return this.columnChequeNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NetEarningColumn {
                get {
                    return this.columnNetEarning;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NetEarningStrColumn {
                get {
                    return this.columnNetEarningStr;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event BankStatementRowChangeEventHandler BankStatementRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event BankStatementRowChangeEventHandler BankStatementRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event BankStatementRowChangeEventHandler BankStatementRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event BankStatementRowChangeEventHandler BankStatementRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddBankStatementRow(BankStatementRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                BankStatementDataTable cln = ((BankStatementDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BankStatementDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnCompanyName = base.Columns["CompanyName"];
                this.columnSalaryMonthYear = base.Columns["SalaryMonthYear"];
                this.columnBranch = base.Columns["Branch"];
                this.columnDepartment = base.Columns["Department"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnEmploymentType = base.Columns["EmploymentType"];
                this.columnCategory = base.Columns["Category"];
                this.columnSalaryStructure = base.Columns["SalaryStructure"];
                this.columnBankAccountNumber = base.Columns["BankAccountNumber"];
                this.columnBankName = base.Columns["BankName"];
                this.columnFinancialInstitutionIFSCCode = base.Columns["FinancialInstitutionIFSCCode"];
                this.columnEmployeeIFSCCode = base.Columns["EmployeeIFSCCode"];
                this.columnChequeNumber = base.Columns["ChequeNumber"];
                this.columnNetEarning = base.Columns["NetEarning"];
                this.columnNetEarningStr = base.Columns["NetEarningStr"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnCompanyName = new global::System.Data.DataColumn("CompanyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyName);
                this.columnSalaryMonthYear = new global::System.Data.DataColumn("SalaryMonthYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryMonthYear);
                this.columnBranch = new global::System.Data.DataColumn("Branch", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBranch);
                this.columnDepartment = new global::System.Data.DataColumn("Department", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnEmploymentType = new global::System.Data.DataColumn("EmploymentType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmploymentType);
                this.columnCategory = new global::System.Data.DataColumn("Category", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategory);
                this.columnSalaryStructure = new global::System.Data.DataColumn("SalaryStructure", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryStructure);
                this.columnBankAccountNumber = new global::System.Data.DataColumn("BankAccountNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankAccountNumber);
                this.columnBankName = new global::System.Data.DataColumn("BankName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankName);
                this.columnFinancialInstitutionIFSCCode = new global::System.Data.DataColumn("FinancialInstitutionIFSCCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinancialInstitutionIFSCCode);
                this.columnEmployeeIFSCCode = new global::System.Data.DataColumn("EmployeeIFSCCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeIFSCCode);
                this.columnChequeNumber = new global::System.Data.DataColumn("ChequeNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChequeNumber);
                this.columnNetEarning = new global::System.Data.DataColumn("NetEarning", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetEarning);
                this.columnNetEarningStr = new global::System.Data.DataColumn("NetEarningStr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetEarningStr);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BankStatementRow NewBankStatementRow() {
                return ((BankStatementRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BankStatementRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(BankStatementRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.BankStatementRowChanged != null)) {
                    this.BankStatementRowChanged(this, new BankStatementRowChangeEvent(((BankStatementRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.BankStatementRowChanging != null)) {
                    this.BankStatementRowChanging(this, new BankStatementRowChangeEvent(((BankStatementRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.BankStatementRowDeleted != null)) {
                    this.BankStatementRowDeleted(this, new BankStatementRowChangeEvent(((BankStatementRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.BankStatementRowDeleting != null)) {
                    this.BankStatementRowDeleting(this, new BankStatementRowChangeEvent(((BankStatementRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Payroll ds = new Payroll();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "BankStatementDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class BankStatementRow : global::System.Data.DataRow {
            
            private BankStatementDataTable tableBankStatement;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal BankStatementRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBankStatement = ((BankStatementDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyName {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.CompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyName\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.CompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SalaryMonthYear {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.SalaryMonthYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryMonthYear\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.SalaryMonthYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Branch {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.BranchColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Branch\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.BranchColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Department {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.DepartmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Department\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.DepartmentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmploymentType {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.EmploymentTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmploymentType\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.EmploymentTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Category {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.CategoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Category\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.CategoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SalaryStructure {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.SalaryStructureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalaryStructure\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.SalaryStructureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BankAccountNumber {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.BankAccountNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankAccountNumber\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.BankAccountNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BankName {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.BankNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankName\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.BankNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FinancialInstitutionIFSCCode {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.FinancialInstitutionIFSCCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinancialInstitutionIFSCCode\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.FinancialInstitutionIFSCCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeIFSCCode {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.EmployeeIFSCCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeIFSCCode\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.EmployeeIFSCCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ChequeNumber {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.ChequeNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ChequeNumber\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.ChequeNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal NetEarning {
                get {
                    try {
                        return ((decimal)(this[this.tableBankStatement.NetEarningColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NetEarning\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.NetEarningColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NetEarningStr {
                get {
                    try {
                        return ((string)(this[this.tableBankStatement.NetEarningStrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NetEarningStr\' in table \'BankStatement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBankStatement.NetEarningStrColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
