#pragma warning disable 1591

namespace SmartOfficeStoreProcedureLibrary {
    
    
    public partial class Payroll : global::System.Data.DataSet {
        
        public partial class EmployeeEarningsDetailsDataTable : global::System.Data.TypedTableBase<EmployeeEarningsDetailsRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeId = new global::System.Data.DataColumn("EmployeeId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeId);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnCompanySName = new global::System.Data.DataColumn("CompanySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanySName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnSalaryHeadId = new global::System.Data.DataColumn("SalaryHeadId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryHeadId);
                this.columnSalaryHadName = new global::System.Data.DataColumn("SalaryHadName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryHadName);
                this.columnSalaryHeadamount = new global::System.Data.DataColumn("SalaryHeadamount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryHeadamount);
                this.columnIsEarning = new global::System.Data.DataColumn("IsEarning", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEarning);
                this.columnSalaryMonthYear = new global::System.Data.DataColumn("SalaryMonthYear", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryMonthYear);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnSalaryPayDays = new global::System.Data.DataColumn("SalaryPayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryPayDays);
                this.columnPresentDays = new global::System.Data.DataColumn("PresentDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresentDays);
                this.columnSalaryCalendarDays = new global::System.Data.DataColumn("SalaryCalendarDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalaryCalendarDays);
                this.columnTheoriticalAmount = new global::System.Data.DataColumn("TheoriticalAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTheoriticalAmount);
                this.columnDOJ = new global::System.Data.DataColumn("DOJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOJ);
                this.columnPFNO = new global::System.Data.DataColumn("PFNO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPFNO);
                this.columnESINO = new global::System.Data.DataColumn("ESINO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnESINO);
                this.columnFatherName = new global::System.Data.DataColumn("FatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherName);
                this.columnGender = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGender);
                this.columnDay1 = new global::System.Data.DataColumn("Day1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay1);
                this.columnDay2 = new global::System.Data.DataColumn("Day2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay2);
                this.columnDay3 = new global::System.Data.DataColumn("Day3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay3);
                this.columnDay4 = new global::System.Data.DataColumn("Day4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay4);
                this.columnDay5 = new global::System.Data.DataColumn("Day5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay5);
                this.columnDay6 = new global::System.Data.DataColumn("Day6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay6);
                this.columnDay7 = new global::System.Data.DataColumn("Day7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay7);
                this.columnDay8 = new global::System.Data.DataColumn("Day8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay8);
                this.columnDay9 = new global::System.Data.DataColumn("Day9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay9);
                this.columnDay10 = new global::System.Data.DataColumn("Day10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay10);
                this.columnDay11 = new global::System.Data.DataColumn("Day11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay11);
                this.columnDay12 = new global::System.Data.DataColumn("Day12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay12);
                this.columnDay13 = new global::System.Data.DataColumn("Day13", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay13);
                this.columnDay14 = new global::System.Data.DataColumn("Day14", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay14);
                this.columnDay15 = new global::System.Data.DataColumn("Day15", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay15);
                this.columnDay16 = new global::System.Data.DataColumn("Day16", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay16);
                this.columnDay17 = new global::System.Data.DataColumn("Day17", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay17);
                this.columnDay18 = new global::System.Data.DataColumn("Day18", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay18);
                this.columnDay19 = new global::System.Data.DataColumn("Day19", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay19);
                this.columnDay20 = new global::System.Data.DataColumn("Day20", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay20);
                this.columnDay21 = new global::System.Data.DataColumn("Day21", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay21);
                this.columnDay22 = new global::System.Data.DataColumn("Day22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay22);
                this.columnDay23 = new global::System.Data.DataColumn("Day23", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay23);
                this.columnDay24 = new global::System.Data.DataColumn("Day24", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay24);
                this.columnDay25 = new global::System.Data.DataColumn("Day25", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay25);
                this.columnDay26 = new global::System.Data.DataColumn("Day26", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay26);
                this.columnDay27 = new global::System.Data.DataColumn("Day27", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay27);
                this.columnDay28 = new global::System.Data.DataColumn("Day28", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay28);
                this.columnDay29 = new global::System.Data.DataColumn("Day29", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay29);
                this.columnDay30 = new global::System.Data.DataColumn("Day30", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay30);
                this.columnDay1Status = new global::System.Data.DataColumn("Day1Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay1Status);
                this.columnDay2Status = new global::System.Data.DataColumn("Day2Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay2Status);
                this.columnDay3Status = new global::System.Data.DataColumn("Day3Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay3Status);
                this.columnDay4Status = new global::System.Data.DataColumn("Day4Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay4Status);
                this.columnDay5Status = new global::System.Data.DataColumn("Day5Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay5Status);
                this.columnDay6Status = new global::System.Data.DataColumn("Day6Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay6Status);
                this.columnDay7Status = new global::System.Data.DataColumn("Day7Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay7Status);
                this.columnDay8Status = new global::System.Data.DataColumn("Day8Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay8Status);
                this.columnDay9Status = new global::System.Data.DataColumn("Day9Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay9Status);
                this.columnDay10Status = new global::System.Data.DataColumn("Day10Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay10Status);
                this.columnDay11Status = new global::System.Data.DataColumn("Day11Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay11Status);
                this.columnDay12Status = new global::System.Data.DataColumn("Day12Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay12Status);
                this.columnDay13Status = new global::System.Data.DataColumn("Day13Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay13Status);
                this.columnDay14Status = new global::System.Data.DataColumn("Day14Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay14Status);
                this.columnDay15Status = new global::System.Data.DataColumn("Day15Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay15Status);
                this.columnDay16Status = new global::System.Data.DataColumn("Day16Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay16Status);
                this.columnDay17Status = new global::System.Data.DataColumn("Day17Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay17Status);
                this.columnDay18Status = new global::System.Data.DataColumn("Day18Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay18Status);
                this.columnDay19Status = new global::System.Data.DataColumn("Day19Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay19Status);
                this.columnDay20Status = new global::System.Data.DataColumn("Day20Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay20Status);
                this.columnDay21Status = new global::System.Data.DataColumn("Day21Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay21Status);
                this.columnDay22Status = new global::System.Data.DataColumn("Day22Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay22Status);
                this.columnDay23Status = new global::System.Data.DataColumn("Day23Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay23Status);
                this.columnDay24Status = new global::System.Data.DataColumn("Day24Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay24Status);
                this.columnDay25Status = new global::System.Data.DataColumn("Day25Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay25Status);
                this.columnDay26Status = new global::System.Data.DataColumn("Day26Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay26Status);
                this.columnDay27Status = new global::System.Data.DataColumn("Day27Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay27Status);
                this.columnDay28Status = new global::System.Data.DataColumn("Day28Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay28Status);
                this.columnDay29Status = new global::System.Data.DataColumn("Day29Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay29Status);
                this.columnDay30Status = new global::System.Data.DataColumn("Day30Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay30Status);
                this.columnDay31Status = new global::System.Data.DataColumn("Day31Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay31Status);
                this.columnDay31 = new global::System.Data.DataColumn("Day31", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDay31);
                this.columnTotalOTHours = new global::System.Data.DataColumn("TotalOTHours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOTHours);
                this.columnTotalOTMins = new global::System.Data.DataColumn("TotalOTMins", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOTMins);
                this.columnNetEarning = new global::System.Data.DataColumn("NetEarning", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetEarning);
                this.columnGrossSalary = new global::System.Data.DataColumn("GrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSalary);
                this.columnCTC = new global::System.Data.DataColumn("CTC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCTC);
                this.columnModeOfPayment = new global::System.Data.DataColumn("ModeOfPayment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModeOfPayment);
                this.columnCompanyLogoByte = new global::System.Data.DataColumn("CompanyLogoByte", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogoByte);
                this.columnNameAndAddressCompany = new global::System.Data.DataColumn("NameAndAddressCompany", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameAndAddressCompany);
                this.columnDay1Status.Caption = "Day1";
                this.columnDay1Status.DefaultValue = ((object)(""));
                this.columnDay2Status.Caption = "Day2";
                this.columnDay2Status.DefaultValue = ((object)(""));
                this.columnDay3Status.Caption = "Day3";
                this.columnDay3Status.DefaultValue = ((object)(""));
                this.columnDay4Status.Caption = "Day4";
                this.columnDay4Status.DefaultValue = ((object)(""));
                this.columnDay5Status.Caption = "Day5";
                this.columnDay5Status.DefaultValue = ((object)(""));
                this.columnDay6Status.Caption = "Day6";
                this.columnDay6Status.DefaultValue = ((object)(""));
                this.columnDay7Status.Caption = "Day7";
                this.columnDay7Status.DefaultValue = ((object)(""));
                this.columnDay8Status.Caption = "Day8";
                this.columnDay8Status.DefaultValue = ((object)(""));
                this.columnDay9Status.Caption = "Day9";
                this.columnDay9Status.DefaultValue = ((object)(""));
                this.columnDay10Status.Caption = "Day10";
                this.columnDay10Status.DefaultValue = ((object)(""));
                this.columnDay11Status.Caption = "Day11";
                this.columnDay11Status.DefaultValue = ((object)(""));
                this.columnDay12Status.Caption = "Day12";
                this.columnDay12Status.DefaultValue = ((object)(""));
                this.columnDay13Status.Caption = "Day13";
                this.columnDay13Status.DefaultValue = ((object)(""));
                this.columnDay14Status.Caption = "Day14";
                this.columnDay14Status.DefaultValue = ((object)(""));
                this.columnDay15Status.Caption = "Day15";
                this.columnDay15Status.DefaultValue = ((object)(""));
                this.columnDay16Status.Caption = "Day16";
                this.columnDay16Status.DefaultValue = ((object)(""));
                this.columnDay17Status.Caption = "Day17";
                this.columnDay17Status.DefaultValue = ((object)(""));
                this.columnDay18Status.Caption = "Day18";
                this.columnDay18Status.DefaultValue = ((object)(""));
                this.columnDay19Status.Caption = "Day19";
                this.columnDay19Status.DefaultValue = ((object)(""));
                this.columnDay20Status.Caption = "Day20";
                this.columnDay20Status.DefaultValue = ((object)(""));
                this.columnDay21Status.Caption = "Day21";
                this.columnDay21Status.DefaultValue = ((object)(""));
                this.columnDay22Status.Caption = "Day22";
                this.columnDay22Status.DefaultValue = ((object)(""));
                this.columnDay23Status.Caption = "Day23";
                this.columnDay23Status.DefaultValue = ((object)(""));
                this.columnDay24Status.Caption = "Day24";
                this.columnDay24Status.DefaultValue = ((object)(""));
                this.columnDay25Status.Caption = "Day25";
                this.columnDay25Status.DefaultValue = ((object)(""));
                this.columnDay26Status.Caption = "Day26";
                this.columnDay26Status.DefaultValue = ((object)(""));
                this.columnDay27Status.Caption = "Day27";
                this.columnDay27Status.DefaultValue = ((object)(""));
                this.columnDay28Status.Caption = "Day28";
                this.columnDay28Status.DefaultValue = ((object)(""));
                this.columnDay29Status.Caption = "Day29";
                this.columnDay29Status.DefaultValue = ((object)(""));
                this.columnDay30Status.Caption = "Day30";
                this.columnDay30Status.DefaultValue = ((object)(""));
                this.columnDay31Status.Caption = "Day31";
                this.columnDay31Status.DefaultValue = ((object)(""));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeEarningsDetailsRow NewEmployeeEarningsDetailsRow() {
                return ((EmployeeEarningsDetailsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmployeeEarningsDetailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(EmployeeEarningsDetailsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EmployeeEarningsDetailsRowChanged != null)) {
                    this.EmployeeEarningsDetailsRowChanged(this, new EmployeeEarningsDetailsRowChangeEvent(((EmployeeEarningsDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EmployeeEarningsDetailsRowChanging != null)) {
                    this.EmployeeEarningsDetailsRowChanging(this, new EmployeeEarningsDetailsRowChangeEvent(((EmployeeEarningsDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EmployeeEarningsDetailsRowDeleted != null)) {
                    this.EmployeeEarningsDetailsRowDeleted(this, new EmployeeEarningsDetailsRowChangeEvent(((EmployeeEarningsDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EmployeeEarningsDetailsRowDeleting != null)) {
                    this.EmployeeEarningsDetailsRowDeleting(this, new EmployeeEarningsDetailsRowChangeEvent(((EmployeeEarningsDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveEmployeeEarningsDetailsRow(EmployeeEarningsDetailsRow row) {
                this.Rows.Remove(row);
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
                attribute2.FixedValue = "EmployeeEarningsDetailsDataTable";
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
    }
}

#pragma warning restore 1591
