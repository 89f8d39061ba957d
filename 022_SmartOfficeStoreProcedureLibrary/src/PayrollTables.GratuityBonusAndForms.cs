#pragma warning disable 1591

namespace SmartOfficeStoreProcedureLibrary {
    
    
    public partial class Payroll {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class SupplimentryPFReportDataTable : global::System.Data.TypedTableBase<SupplimentryPFReportRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnMasterCompanyName;
            
            private global::System.Data.DataColumn columnMasterCompanyAddress;
            
            private global::System.Data.DataColumn columnUANNo;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnComapnyName;
            
            private global::System.Data.DataColumn columnCompanyPFNumber;
            
            private global::System.Data.DataColumn columnSupplementaryEmployeePFAmount;
            
            private global::System.Data.DataColumn columnSupplementaryEmployerPFAmount;
            
            private global::System.Data.DataColumn columnSupplementaryEmployerPensionFundPFAmount;
            
            private global::System.Data.DataColumn columnEmprPFContri;
            
            private global::System.Data.DataColumn columnEPF_EPS_DiffContri;
            
            private global::System.Data.DataColumn columnEmployeePFGross;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public SupplimentryPFReportDataTable() {
                this.TableName = "SupplimentryPFReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal SupplimentryPFReportDataTable(global::System.Data.DataTable table) {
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
            protected SupplimentryPFReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn MasterCompanyNameColumn {
                get {
                    return this.columnMasterCompanyName;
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
            public global::System.Data.DataColumn UANNoColumn {
                get {
                    return this.columnUANNo;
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
            public global::System.Data.DataColumn ComapnyNameColumn {
                get {
                    return this.columnComapnyName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyPFNumberColumn {
                get {
                    return this.columnCompanyPFNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SupplementaryEmployeePFAmountColumn {
                get {
                    return this.columnSupplementaryEmployeePFAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SupplementaryEmployerPFAmountColumn {
                get {
                    return this.columnSupplementaryEmployerPFAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SupplementaryEmployerPensionFundPFAmountColumn {
                get {
                    return this.columnSupplementaryEmployerPensionFundPFAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmprPFContriColumn {
                get {
                    return this.columnEmprPFContri;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EPF_EPS_DiffContriColumn {
                get {
                    return this.columnEPF_EPS_DiffContri;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeePFGrossColumn {
                get {
                    return this.columnEmployeePFGross;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event SupplimentryPFReportRowChangeEventHandler SupplimentryPFReportRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event SupplimentryPFReportRowChangeEventHandler SupplimentryPFReportRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event SupplimentryPFReportRowChangeEventHandler SupplimentryPFReportRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event SupplimentryPFReportRowChangeEventHandler SupplimentryPFReportRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddSupplimentryPFReportRow(SupplimentryPFReportRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                SupplimentryPFReportDataTable cln = ((SupplimentryPFReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SupplimentryPFReportDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnMasterCompanyName = base.Columns["MasterCompanyName"];
                this.columnMasterCompanyAddress = base.Columns["MasterCompanyAddress"];
                this.columnUANNo = base.Columns["UANNo"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnComapnyName = base.Columns["ComapnyName"];
                this.columnCompanyPFNumber = base.Columns["CompanyPFNumber"];
                this.columnSupplementaryEmployeePFAmount = base.Columns["SupplementaryEmployeePFAmount"];
                this.columnSupplementaryEmployerPFAmount = base.Columns["SupplementaryEmployerPFAmount"];
                this.columnSupplementaryEmployerPensionFundPFAmount = base.Columns["SupplementaryEmployerPensionFundPFAmount"];
                this.columnEmprPFContri = base.Columns["EmprPFContri"];
                this.columnEPF_EPS_DiffContri = base.Columns["EPF_EPS_DiffContri"];
                this.columnEmployeePFGross = base.Columns["EmployeePFGross"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnMasterCompanyName = new global::System.Data.DataColumn("MasterCompanyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterCompanyName);
                this.columnMasterCompanyAddress = new global::System.Data.DataColumn("MasterCompanyAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMasterCompanyAddress);
                this.columnUANNo = new global::System.Data.DataColumn("UANNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUANNo);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnComapnyName = new global::System.Data.DataColumn("ComapnyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComapnyName);
                this.columnCompanyPFNumber = new global::System.Data.DataColumn("CompanyPFNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyPFNumber);
                this.columnSupplementaryEmployeePFAmount = new global::System.Data.DataColumn("SupplementaryEmployeePFAmount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplementaryEmployeePFAmount);
                this.columnSupplementaryEmployerPFAmount = new global::System.Data.DataColumn("SupplementaryEmployerPFAmount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplementaryEmployerPFAmount);
                this.columnSupplementaryEmployerPensionFundPFAmount = new global::System.Data.DataColumn("SupplementaryEmployerPensionFundPFAmount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplementaryEmployerPensionFundPFAmount);
                this.columnEmprPFContri = new global::System.Data.DataColumn("EmprPFContri", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmprPFContri);
                this.columnEPF_EPS_DiffContri = new global::System.Data.DataColumn("EPF_EPS_DiffContri", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEPF_EPS_DiffContri);
                this.columnEmployeePFGross = new global::System.Data.DataColumn("EmployeePFGross", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeePFGross);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public SupplimentryPFReportRow NewSupplimentryPFReportRow() {
                return ((SupplimentryPFReportRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SupplimentryPFReportRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(SupplimentryPFReportRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SupplimentryPFReportRowChanged != null)) {
                    this.SupplimentryPFReportRowChanged(this, new SupplimentryPFReportRowChangeEvent(((SupplimentryPFReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SupplimentryPFReportRowChanging != null)) {
                    this.SupplimentryPFReportRowChanging(this, new SupplimentryPFReportRowChangeEvent(((SupplimentryPFReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SupplimentryPFReportRowDeleted != null)) {
                    this.SupplimentryPFReportRowDeleted(this, new SupplimentryPFReportRowChangeEvent(((SupplimentryPFReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SupplimentryPFReportRowDeleting != null)) {
                    this.SupplimentryPFReportRowDeleting(this, new SupplimentryPFReportRowChangeEvent(((SupplimentryPFReportRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "SupplimentryPFReportDataTable";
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
        public partial class SupplimentryPFReportRow : global::System.Data.DataRow {
            
            private SupplimentryPFReportDataTable tableSupplimentryPFReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal SupplimentryPFReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSupplimentryPFReport = ((SupplimentryPFReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MasterCompanyName {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.MasterCompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterCompanyName\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.MasterCompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MasterCompanyAddress {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.MasterCompanyAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MasterCompanyAddress\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.MasterCompanyAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UANNo {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.UANNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UANNo\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.UANNoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ComapnyName {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.ComapnyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComapnyName\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.ComapnyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyPFNumber {
                get {
                    try {
                        return ((string)(this[this.tableSupplimentryPFReport.CompanyPFNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyPFNumber\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.CompanyPFNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SupplementaryEmployeePFAmount {
                get {
                    try {
                        return ((int)(this[this.tableSupplimentryPFReport.SupplementaryEmployeePFAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupplementaryEmployeePFAmount\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.SupplementaryEmployeePFAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SupplementaryEmployerPFAmount {
                get {
                    try {
                        return ((int)(this[this.tableSupplimentryPFReport.SupplementaryEmployerPFAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupplementaryEmployerPFAmount\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.SupplementaryEmployerPFAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int SupplementaryEmployerPensionFundPFAmount {
                get {
                    try {
                        return ((int)(this[this.tableSupplimentryPFReport.SupplementaryEmployerPensionFundPFAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupplementaryEmployerPensionFundPFAmount\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.SupplementaryEmployerPensionFundPFAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EmprPFContri {
                get {
                    try {
                        return ((int)(this[this.tableSupplimentryPFReport.EmprPFContriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmprPFContri\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.EmprPFContriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EPF_EPS_DiffContri {
                get {
                    try {
                        return ((int)(this[this.tableSupplimentryPFReport.EPF_EPS_DiffContriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EPF_EPS_DiffContri\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.EPF_EPS_DiffContriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EmployeePFGross {
                get {
                    try {
                        return ((int)(this[this.tableSupplimentryPFReport.EmployeePFGrossColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeePFGross\' in table \'SupplimentryPFReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSupplimentryPFReport.EmployeePFGrossColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EmployeeGratuityDataTable : global::System.Data.TypedTableBase<EmployeeGratuityRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnCompanyName;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnDateOfPayment;
            
            private global::System.Data.DataColumn columnDOJ;
            
            private global::System.Data.DataColumn columnDOR;
            
            private global::System.Data.DataColumn columnLastDrawnSalary;
            
            private global::System.Data.DataColumn columnPaymentMode;
            
            private global::System.Data.DataColumn columnNoOfYears;
            
            private global::System.Data.DataColumn columnGratuityAmount;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeGratuityDataTable() {
                this.TableName = "EmployeeGratuity";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeGratuityDataTable(global::System.Data.DataTable table) {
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
            protected EmployeeGratuityDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOfPaymentColumn {
                get {
                    return this.columnDateOfPayment;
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
            public global::System.Data.DataColumn DORColumn {
                get {
                    return this.columnDOR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LastDrawnSalaryColumn {
                get {
                    return this.columnLastDrawnSalary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PaymentModeColumn {
                get {
                    return this.columnPaymentMode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoOfYearsColumn {
                get {
                    return this.columnNoOfYears;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GratuityAmountColumn {
                get {
                    return this.columnGratuityAmount;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeGratuityRowChangeEventHandler EmployeeGratuityRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeGratuityRowChangeEventHandler EmployeeGratuityRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeGratuityRowChangeEventHandler EmployeeGratuityRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeGratuityRowChangeEventHandler EmployeeGratuityRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddEmployeeGratuityRow(EmployeeGratuityRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                EmployeeGratuityDataTable cln = ((EmployeeGratuityDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmployeeGratuityDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnCompanyName = base.Columns["CompanyName"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnDateOfPayment = base.Columns["DateOfPayment"];
                this.columnDOJ = base.Columns["DOJ"];
                this.columnDOR = base.Columns["DOR"];
                this.columnLastDrawnSalary = base.Columns["LastDrawnSalary"];
                this.columnPaymentMode = base.Columns["PaymentMode"];
                this.columnNoOfYears = base.Columns["NoOfYears"];
                this.columnGratuityAmount = base.Columns["GratuityAmount"];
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
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnDateOfPayment = new global::System.Data.DataColumn("DateOfPayment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOfPayment);
                this.columnDOJ = new global::System.Data.DataColumn("DOJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOJ);
                this.columnDOR = new global::System.Data.DataColumn("DOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOR);
                this.columnLastDrawnSalary = new global::System.Data.DataColumn("LastDrawnSalary", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastDrawnSalary);
                this.columnPaymentMode = new global::System.Data.DataColumn("PaymentMode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPaymentMode);
                this.columnNoOfYears = new global::System.Data.DataColumn("NoOfYears", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoOfYears);
                this.columnGratuityAmount = new global::System.Data.DataColumn("GratuityAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGratuityAmount);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeGratuityRow NewEmployeeGratuityRow() {
                return ((EmployeeGratuityRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmployeeGratuityRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(EmployeeGratuityRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EmployeeGratuityRowChanged != null)) {
                    this.EmployeeGratuityRowChanged(this, new EmployeeGratuityRowChangeEvent(((EmployeeGratuityRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EmployeeGratuityRowChanging != null)) {
                    this.EmployeeGratuityRowChanging(this, new EmployeeGratuityRowChangeEvent(((EmployeeGratuityRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EmployeeGratuityRowDeleted != null)) {
                    this.EmployeeGratuityRowDeleted(this, new EmployeeGratuityRowChangeEvent(((EmployeeGratuityRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EmployeeGratuityRowDeleting != null)) {
                    this.EmployeeGratuityRowDeleting(this, new EmployeeGratuityRowChangeEvent(((EmployeeGratuityRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "EmployeeGratuityDataTable";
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
        public partial class EmployeeGratuityRow : global::System.Data.DataRow {
            
            private EmployeeGratuityDataTable tableEmployeeGratuity;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeGratuityRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeGratuity = ((EmployeeGratuityDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.CompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyName\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.CompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOfPayment {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.DateOfPaymentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOfPayment\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.DateOfPaymentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOJ {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.DOJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOJ\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.DOJColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOR {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.DORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOR\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.DORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal LastDrawnSalary {
                get {
                    try {
                        return ((decimal)(this[this.tableEmployeeGratuity.LastDrawnSalaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastDrawnSalary\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.LastDrawnSalaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PaymentMode {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.PaymentModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PaymentMode\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.PaymentModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoOfYears {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeGratuity.NoOfYearsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoOfYears\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.NoOfYearsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal GratuityAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableEmployeeGratuity.GratuityAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GratuityAmount\' in table \'EmployeeGratuity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeGratuity.GratuityAmountColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Form9OverTimeDataTable : global::System.Data.TypedTableBase<Form9OverTimeRow> {
            
            private global::System.Data.DataColumn columnEmployeeId;
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnFatherName;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnOverTimeDate;
            
            private global::System.Data.DataColumn columnOverTimeHours;
            
            private global::System.Data.DataColumn columnNormalRatePerHour;
            
            private global::System.Data.DataColumn columnOverTimeRatePerHour;
            
            private global::System.Data.DataColumn columnNormalPieceRate;
            
            private global::System.Data.DataColumn columnOverTimePieceRate;
            
            private global::System.Data.DataColumn columnTotalOT;
            
            private global::System.Data.DataColumn columnDateOfPayment;
            
            private global::System.Data.DataColumn columnNameAndAddressCompany;
            
            private global::System.Data.DataColumn columnMonthYear;
            
            private global::System.Data.DataColumn columnGender;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form9OverTimeDataTable() {
                this.TableName = "Form9OverTime";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form9OverTimeDataTable(global::System.Data.DataTable table) {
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
            protected Form9OverTimeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn FatherNameColumn {
                get {
                    return this.columnFatherName;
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
            public global::System.Data.DataColumn OverTimeDateColumn {
                get {
                    return this.columnOverTimeDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OverTimeHoursColumn {
                get {
                    return this.columnOverTimeHours;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NormalRatePerHourColumn {
                get {
                    return this.columnNormalRatePerHour;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OverTimeRatePerHourColumn {
                get {
                    return this.columnOverTimeRatePerHour;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NormalPieceRateColumn {
                get {
                    return this.columnNormalPieceRate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OverTimePieceRateColumn {
                get {
                    return this.columnOverTimePieceRate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalOTColumn {
                get {
                    return this.columnTotalOT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOfPaymentColumn {
                get {
                    return this.columnDateOfPayment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NameAndAddressCompanyColumn {
                get {
                    return this.columnNameAndAddressCompany;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MonthYearColumn {
                get {
                    return this.columnMonthYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GenderColumn {
                get {
                    return this.columnGender;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form9OverTimeRowChangeEventHandler Form9OverTimeRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form9OverTimeRowChangeEventHandler Form9OverTimeRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form9OverTimeRowChangeEventHandler Form9OverTimeRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form9OverTimeRowChangeEventHandler Form9OverTimeRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddForm9OverTimeRow(Form9OverTimeRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                Form9OverTimeDataTable cln = ((Form9OverTimeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Form9OverTimeDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeId = base.Columns["EmployeeId"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnFatherName = base.Columns["FatherName"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnOverTimeDate = base.Columns["OverTimeDate"];
                this.columnOverTimeHours = base.Columns["OverTimeHours"];
                this.columnNormalRatePerHour = base.Columns["NormalRatePerHour"];
                this.columnOverTimeRatePerHour = base.Columns["OverTimeRatePerHour"];
                this.columnNormalPieceRate = base.Columns["NormalPieceRate"];
                this.columnOverTimePieceRate = base.Columns["OverTimePieceRate"];
                this.columnTotalOT = base.Columns["TotalOT"];
                this.columnDateOfPayment = base.Columns["DateOfPayment"];
                this.columnNameAndAddressCompany = base.Columns["NameAndAddressCompany"];
                this.columnMonthYear = base.Columns["MonthYear"];
                this.columnGender = base.Columns["Gender"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeId = new global::System.Data.DataColumn("EmployeeId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeId);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnFatherName = new global::System.Data.DataColumn("FatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherName);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnOverTimeDate = new global::System.Data.DataColumn("OverTimeDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverTimeDate);
                this.columnOverTimeHours = new global::System.Data.DataColumn("OverTimeHours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverTimeHours);
                this.columnNormalRatePerHour = new global::System.Data.DataColumn("NormalRatePerHour", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormalRatePerHour);
                this.columnOverTimeRatePerHour = new global::System.Data.DataColumn("OverTimeRatePerHour", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverTimeRatePerHour);
                this.columnNormalPieceRate = new global::System.Data.DataColumn("NormalPieceRate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormalPieceRate);
                this.columnOverTimePieceRate = new global::System.Data.DataColumn("OverTimePieceRate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverTimePieceRate);
                this.columnTotalOT = new global::System.Data.DataColumn("TotalOT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOT);
                this.columnDateOfPayment = new global::System.Data.DataColumn("DateOfPayment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOfPayment);
                this.columnNameAndAddressCompany = new global::System.Data.DataColumn("NameAndAddressCompany", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameAndAddressCompany);
                this.columnMonthYear = new global::System.Data.DataColumn("MonthYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMonthYear);
                this.columnGender = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGender);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form9OverTimeRow NewForm9OverTimeRow() {
                return ((Form9OverTimeRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Form9OverTimeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(Form9OverTimeRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Form9OverTimeRowChanged != null)) {
                    this.Form9OverTimeRowChanged(this, new Form9OverTimeRowChangeEvent(((Form9OverTimeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Form9OverTimeRowChanging != null)) {
                    this.Form9OverTimeRowChanging(this, new Form9OverTimeRowChangeEvent(((Form9OverTimeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Form9OverTimeRowDeleted != null)) {
                    this.Form9OverTimeRowDeleted(this, new Form9OverTimeRowChangeEvent(((Form9OverTimeRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Form9OverTimeRowDeleting != null)) {
                    this.Form9OverTimeRowDeleting(this, new Form9OverTimeRowChangeEvent(((Form9OverTimeRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "Form9OverTimeDataTable";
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
        public partial class Form9OverTimeRow : global::System.Data.DataRow {
            
            private Form9OverTimeDataTable tableForm9OverTime;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form9OverTimeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableForm9OverTime = ((Form9OverTimeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeId {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.EmployeeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeId\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.EmployeeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherName {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.FatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherName\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.FatherNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OverTimeDate {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.OverTimeDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OverTimeDate\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.OverTimeDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OverTimeHours {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.OverTimeHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OverTimeHours\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.OverTimeHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NormalRatePerHour {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.NormalRatePerHourColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NormalRatePerHour\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.NormalRatePerHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OverTimeRatePerHour {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.OverTimeRatePerHourColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OverTimeRatePerHour\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.OverTimeRatePerHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NormalPieceRate {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.NormalPieceRateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NormalPieceRate\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.NormalPieceRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OverTimePieceRate {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.OverTimePieceRateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OverTimePieceRate\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.OverTimePieceRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalOT {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.TotalOTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOT\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.TotalOTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOfPayment {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.DateOfPaymentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOfPayment\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.DateOfPaymentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NameAndAddressCompany {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.NameAndAddressCompanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameAndAddressCompany\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.NameAndAddressCompanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MonthYear {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.MonthYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MonthYear\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.MonthYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Gender {
                get {
                    try {
                        return ((string)(this[this.tableForm9OverTime.GenderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gender\' in table \'Form9OverTime\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm9OverTime.GenderColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AnnualBonusFormDDataTable : global::System.Data.TypedTableBase<AnnualBonusFormDRow> {
            
            private global::System.Data.DataColumn columnNatureOfIndustry;
            
            private global::System.Data.DataColumn columnTotalNumberOfEmployees;
            
            private global::System.Data.DataColumn columnTotalAmountPayable;
            
            private global::System.Data.DataColumn columnNumberOfAvailBonus;
            
            private global::System.Data.DataColumn columnPercentageOfBonus;
            
            private global::System.Data.DataColumn columnTotalAmountOfBonus;
            
            private global::System.Data.DataColumn columnPaymentDate;
            
            private global::System.Data.DataColumn columnYearEnding;
            
            private global::System.Data.DataColumn columnCompanyNameAndAddress;
            
            private global::System.Data.DataColumn columnCompanyName;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AnnualBonusFormDDataTable() {
                this.TableName = "AnnualBonusFormD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AnnualBonusFormDDataTable(global::System.Data.DataTable table) {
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
            protected AnnualBonusFormDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NatureOfIndustryColumn {
                get {
                    return this.columnNatureOfIndustry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalNumberOfEmployeesColumn {
                get {
                    return this.columnTotalNumberOfEmployees;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalAmountPayableColumn {
                get {
                    return this.columnTotalAmountPayable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NumberOfAvailBonusColumn {
                get {
                    return this.columnNumberOfAvailBonus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PercentageOfBonusColumn {
                get {
                    return this.columnPercentageOfBonus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalAmountOfBonusColumn {
                get {
                    return this.columnTotalAmountOfBonus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PaymentDateColumn {
                get {
                    return this.columnPaymentDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn YearEndingColumn {
                get {
                    return this.columnYearEnding;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyNameAndAddressColumn {
                get {
                    return this.columnCompanyNameAndAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyNameColumn {
                get {
                    return this.columnCompanyName;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event AnnualBonusFormDRowChangeEventHandler AnnualBonusFormDRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event AnnualBonusFormDRowChangeEventHandler AnnualBonusFormDRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event AnnualBonusFormDRowChangeEventHandler AnnualBonusFormDRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event AnnualBonusFormDRowChangeEventHandler AnnualBonusFormDRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddAnnualBonusFormDRow(AnnualBonusFormDRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AnnualBonusFormDDataTable cln = ((AnnualBonusFormDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AnnualBonusFormDDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnNatureOfIndustry = base.Columns["NatureOfIndustry"];
                this.columnTotalNumberOfEmployees = base.Columns["TotalNumberOfEmployees"];
                this.columnTotalAmountPayable = base.Columns["TotalAmountPayable"];
                this.columnNumberOfAvailBonus = base.Columns["NumberOfAvailBonus"];
                this.columnPercentageOfBonus = base.Columns["PercentageOfBonus"];
                this.columnTotalAmountOfBonus = base.Columns["TotalAmountOfBonus"];
                this.columnPaymentDate = base.Columns["PaymentDate"];
                this.columnYearEnding = base.Columns["YearEnding"];
                this.columnCompanyNameAndAddress = base.Columns["CompanyNameAndAddress"];
                this.columnCompanyName = base.Columns["CompanyName"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnNatureOfIndustry = new global::System.Data.DataColumn("NatureOfIndustry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNatureOfIndustry);
                this.columnTotalNumberOfEmployees = new global::System.Data.DataColumn("TotalNumberOfEmployees", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalNumberOfEmployees);
                this.columnTotalAmountPayable = new global::System.Data.DataColumn("TotalAmountPayable", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAmountPayable);
                this.columnNumberOfAvailBonus = new global::System.Data.DataColumn("NumberOfAvailBonus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfAvailBonus);
                this.columnPercentageOfBonus = new global::System.Data.DataColumn("PercentageOfBonus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPercentageOfBonus);
                this.columnTotalAmountOfBonus = new global::System.Data.DataColumn("TotalAmountOfBonus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAmountOfBonus);
                this.columnPaymentDate = new global::System.Data.DataColumn("PaymentDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPaymentDate);
                this.columnYearEnding = new global::System.Data.DataColumn("YearEnding", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnYearEnding);
                this.columnCompanyNameAndAddress = new global::System.Data.DataColumn("CompanyNameAndAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyNameAndAddress);
                this.columnCompanyName = new global::System.Data.DataColumn("CompanyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyName);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AnnualBonusFormDRow NewAnnualBonusFormDRow() {
                return ((AnnualBonusFormDRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AnnualBonusFormDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AnnualBonusFormDRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AnnualBonusFormDRowChanged != null)) {
                    this.AnnualBonusFormDRowChanged(this, new AnnualBonusFormDRowChangeEvent(((AnnualBonusFormDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AnnualBonusFormDRowChanging != null)) {
                    this.AnnualBonusFormDRowChanging(this, new AnnualBonusFormDRowChangeEvent(((AnnualBonusFormDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AnnualBonusFormDRowDeleted != null)) {
                    this.AnnualBonusFormDRowDeleted(this, new AnnualBonusFormDRowChangeEvent(((AnnualBonusFormDRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AnnualBonusFormDRowDeleting != null)) {
                    this.AnnualBonusFormDRowDeleting(this, new AnnualBonusFormDRowChangeEvent(((AnnualBonusFormDRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "AnnualBonusFormDDataTable";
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
        public partial class AnnualBonusFormDRow : global::System.Data.DataRow {
            
            private AnnualBonusFormDDataTable tableAnnualBonusFormD;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AnnualBonusFormDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAnnualBonusFormD = ((AnnualBonusFormDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NatureOfIndustry {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.NatureOfIndustryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NatureOfIndustry\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.NatureOfIndustryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalNumberOfEmployees {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.TotalNumberOfEmployeesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalNumberOfEmployees\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.TotalNumberOfEmployeesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalAmountPayable {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.TotalAmountPayableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalAmountPayable\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.TotalAmountPayableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NumberOfAvailBonus {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.NumberOfAvailBonusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumberOfAvailBonus\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.NumberOfAvailBonusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PercentageOfBonus {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.PercentageOfBonusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PercentageOfBonus\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.PercentageOfBonusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalAmountOfBonus {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.TotalAmountOfBonusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalAmountOfBonus\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.TotalAmountOfBonusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PaymentDate {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.PaymentDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PaymentDate\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.PaymentDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string YearEnding {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.YearEndingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearEnding\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.YearEndingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyNameAndAddress {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.CompanyNameAndAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyNameAndAddress\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.CompanyNameAndAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyName {
                get {
                    try {
                        return ((string)(this[this.tableAnnualBonusFormD.CompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyName\' in table \'AnnualBonusFormD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAnnualBonusFormD.CompanyNameColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class FormIFineDataTable : global::System.Data.TypedTableBase<FormIFineRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnGender;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnFatherName;
            
            private global::System.Data.DataColumn columnCompanyName;
            
            private global::System.Data.DataColumn columnDepartment;
            
            private global::System.Data.DataColumn columnDateFineRealised;
            
            private global::System.Data.DataColumn columnDateOnFineImposed;
            
            private global::System.Data.DataColumn columnWorkedMenCausedOnFine;
            
            private global::System.Data.DataColumn columnGrossSalary;
            
            private global::System.Data.DataColumn columnFineAmount;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FormIFineDataTable() {
                this.TableName = "FormIFine";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal FormIFineDataTable(global::System.Data.DataTable table) {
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
            protected FormIFineDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn GenderColumn {
                get {
                    return this.columnGender;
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
            public global::System.Data.DataColumn FatherNameColumn {
                get {
                    return this.columnFatherName;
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
            public global::System.Data.DataColumn DepartmentColumn {
                get {
                    return this.columnDepartment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateFineRealisedColumn {
                get {
                    return this.columnDateFineRealised;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOnFineImposedColumn {
                get {
                    return this.columnDateOnFineImposed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WorkedMenCausedOnFineColumn {
                get {
                    return this.columnWorkedMenCausedOnFine;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GrossSalaryColumn {
                get {
                    return this.columnGrossSalary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FineAmountColumn {
                get {
                    return this.columnFineAmount;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormIFineRowChangeEventHandler FormIFineRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormIFineRowChangeEventHandler FormIFineRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormIFineRowChangeEventHandler FormIFineRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormIFineRowChangeEventHandler FormIFineRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddFormIFineRow(FormIFineRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FormIFineDataTable cln = ((FormIFineDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FormIFineDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnGender = base.Columns["Gender"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnFatherName = base.Columns["FatherName"];
                this.columnCompanyName = base.Columns["CompanyName"];
                this.columnDepartment = base.Columns["Department"];
                this.columnDateFineRealised = base.Columns["DateFineRealised"];
                this.columnDateOnFineImposed = base.Columns["DateOnFineImposed"];
                this.columnWorkedMenCausedOnFine = base.Columns["WorkedMenCausedOnFine"];
                this.columnGrossSalary = base.Columns["GrossSalary"];
                this.columnFineAmount = base.Columns["FineAmount"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnGender = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGender);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnFatherName = new global::System.Data.DataColumn("FatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherName);
                this.columnCompanyName = new global::System.Data.DataColumn("CompanyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyName);
                this.columnDepartment = new global::System.Data.DataColumn("Department", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment);
                this.columnDateFineRealised = new global::System.Data.DataColumn("DateFineRealised", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateFineRealised);
                this.columnDateOnFineImposed = new global::System.Data.DataColumn("DateOnFineImposed", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOnFineImposed);
                this.columnWorkedMenCausedOnFine = new global::System.Data.DataColumn("WorkedMenCausedOnFine", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorkedMenCausedOnFine);
                this.columnGrossSalary = new global::System.Data.DataColumn("GrossSalary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSalary);
                this.columnFineAmount = new global::System.Data.DataColumn("FineAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFineAmount);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FormIFineRow NewFormIFineRow() {
                return ((FormIFineRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FormIFineRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FormIFineRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FormIFineRowChanged != null)) {
                    this.FormIFineRowChanged(this, new FormIFineRowChangeEvent(((FormIFineRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FormIFineRowChanging != null)) {
                    this.FormIFineRowChanging(this, new FormIFineRowChangeEvent(((FormIFineRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FormIFineRowDeleted != null)) {
                    this.FormIFineRowDeleted(this, new FormIFineRowChangeEvent(((FormIFineRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FormIFineRowDeleting != null)) {
                    this.FormIFineRowDeleting(this, new FormIFineRowChangeEvent(((FormIFineRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "FormIFineDataTable";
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
        public partial class FormIFineRow : global::System.Data.DataRow {
            
            private FormIFineDataTable tableFormIFine;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal FormIFineRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFormIFine = ((FormIFineDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Gender {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.GenderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gender\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.GenderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherName {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.FatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherName\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.FatherNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyName {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.CompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyName\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.CompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Department {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.DepartmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Department\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.DepartmentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateFineRealised {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.DateFineRealisedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateFineRealised\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.DateFineRealisedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOnFineImposed {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.DateOnFineImposedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOnFineImposed\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.DateOnFineImposedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WorkedMenCausedOnFine {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.WorkedMenCausedOnFineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WorkedMenCausedOnFine\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.WorkedMenCausedOnFineColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GrossSalary {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.GrossSalaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GrossSalary\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.GrossSalaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FineAmount {
                get {
                    try {
                        return ((string)(this[this.tableFormIFine.FineAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FineAmount\' in table \'FormIFine\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormIFine.FineAmountColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class FormCBonusDataTable : global::System.Data.TypedTableBase<FormCBonusRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnFatherName;
            
            private global::System.Data.DataColumn columnGender;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnBonusPaidDate;
            
            private global::System.Data.DataColumn columnYearEnding;
            
            private global::System.Data.DataColumn columnCompanyName;
            
            private global::System.Data.DataColumn columnTotalBonusPaid;
            
            private global::System.Data.DataColumn columnNoOfDaysWorkedInYear;
            
            private global::System.Data.DataColumn columnTotalSalaryForYear;
            
            private global::System.Data.DataColumn columnNoOfWorkingDaysInYear;
            
            private global::System.Data.DataColumn columnTotalTaxDeducted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FormCBonusDataTable() {
                this.TableName = "FormCBonus";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal FormCBonusDataTable(global::System.Data.DataTable table) {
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
            protected FormCBonusDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BonusPaidDateColumn {
                get {
                    return this.columnBonusPaidDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn YearEndingColumn {
                get {
                    return this.columnYearEnding;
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
            public global::System.Data.DataColumn TotalBonusPaidColumn {
                get {
                    return this.columnTotalBonusPaid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoOfDaysWorkedInYearColumn {
                get {
                    return this.columnNoOfDaysWorkedInYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalSalaryForYearColumn {
                get {
                    return this.columnTotalSalaryForYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoOfWorkingDaysInYearColumn {
                get {
                    return this.columnNoOfWorkingDaysInYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalTaxDeductedColumn {
                get {
                    return this.columnTotalTaxDeducted;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormCBonusRowChangeEventHandler FormCBonusRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormCBonusRowChangeEventHandler FormCBonusRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormCBonusRowChangeEventHandler FormCBonusRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event FormCBonusRowChangeEventHandler FormCBonusRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddFormCBonusRow(FormCBonusRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FormCBonusDataTable cln = ((FormCBonusDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FormCBonusDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnFatherName = base.Columns["FatherName"];
                this.columnGender = base.Columns["Gender"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnBonusPaidDate = base.Columns["BonusPaidDate"];
                this.columnYearEnding = base.Columns["YearEnding"];
                this.columnCompanyName = base.Columns["CompanyName"];
                this.columnTotalBonusPaid = base.Columns["TotalBonusPaid"];
                this.columnNoOfDaysWorkedInYear = base.Columns["NoOfDaysWorkedInYear"];
                this.columnTotalSalaryForYear = base.Columns["TotalSalaryForYear"];
                this.columnNoOfWorkingDaysInYear = base.Columns["NoOfWorkingDaysInYear"];
                this.columnTotalTaxDeducted = base.Columns["TotalTaxDeducted"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnFatherName = new global::System.Data.DataColumn("FatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherName);
                this.columnGender = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGender);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnBonusPaidDate = new global::System.Data.DataColumn("BonusPaidDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBonusPaidDate);
                this.columnYearEnding = new global::System.Data.DataColumn("YearEnding", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnYearEnding);
                this.columnCompanyName = new global::System.Data.DataColumn("CompanyName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyName);
                this.columnTotalBonusPaid = new global::System.Data.DataColumn("TotalBonusPaid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalBonusPaid);
                this.columnNoOfDaysWorkedInYear = new global::System.Data.DataColumn("NoOfDaysWorkedInYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoOfDaysWorkedInYear);
                this.columnTotalSalaryForYear = new global::System.Data.DataColumn("TotalSalaryForYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalSalaryForYear);
                this.columnNoOfWorkingDaysInYear = new global::System.Data.DataColumn("NoOfWorkingDaysInYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoOfWorkingDaysInYear);
                this.columnTotalTaxDeducted = new global::System.Data.DataColumn("TotalTaxDeducted", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalTaxDeducted);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FormCBonusRow NewFormCBonusRow() {
                return ((FormCBonusRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FormCBonusRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FormCBonusRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FormCBonusRowChanged != null)) {
                    this.FormCBonusRowChanged(this, new FormCBonusRowChangeEvent(((FormCBonusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FormCBonusRowChanging != null)) {
                    this.FormCBonusRowChanging(this, new FormCBonusRowChangeEvent(((FormCBonusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FormCBonusRowDeleted != null)) {
                    this.FormCBonusRowDeleted(this, new FormCBonusRowChangeEvent(((FormCBonusRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FormCBonusRowDeleting != null)) {
                    this.FormCBonusRowDeleting(this, new FormCBonusRowChangeEvent(((FormCBonusRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "FormCBonusDataTable";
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
        public partial class FormCBonusRow : global::System.Data.DataRow {
            
            private FormCBonusDataTable tableFormCBonus;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal FormCBonusRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFormCBonus = ((FormCBonusDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherName {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.FatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherName\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.FatherNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Gender {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.GenderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gender\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.GenderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BonusPaidDate {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.BonusPaidDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BonusPaidDate\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.BonusPaidDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string YearEnding {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.YearEndingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'YearEnding\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.YearEndingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyName {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.CompanyNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyName\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.CompanyNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalBonusPaid {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.TotalBonusPaidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalBonusPaid\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.TotalBonusPaidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoOfDaysWorkedInYear {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.NoOfDaysWorkedInYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoOfDaysWorkedInYear\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.NoOfDaysWorkedInYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalSalaryForYear {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.TotalSalaryForYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalSalaryForYear\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.TotalSalaryForYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoOfWorkingDaysInYear {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.NoOfWorkingDaysInYearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoOfWorkingDaysInYear\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.NoOfWorkingDaysInYearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalTaxDeducted {
                get {
                    try {
                        return ((string)(this[this.tableFormCBonus.TotalTaxDeductedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTaxDeducted\' in table \'FormCBonus\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormCBonus.TotalTaxDeductedColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Form21DataTable : global::System.Data.TypedTableBase<Form21Row> {
            
            private global::System.Data.DataColumn columnTotalMenDaysAttendance;
            
            private global::System.Data.DataColumn columnTotalWomenDaysAttendance;
            
            private global::System.Data.DataColumn columnTotalHoursWorkedMen;
            
            private global::System.Data.DataColumn columnTotalHoursWorkedWomen;
            
            private global::System.Data.DataColumn columnTotalWorkersOnLeaveMen;
            
            private global::System.Data.DataColumn columnTotalWorkersOnLeaveWomen;
            
            private global::System.Data.DataColumn columnTotalResignedEmployee;
            
            private global::System.Data.DataColumn columnAvrageDailyMenWorker;
            
            private global::System.Data.DataColumn columnAvrageDailyWomenWorker;
            
            private global::System.Data.DataColumn columnAvrageWeeklyMenHour;
            
            private global::System.Data.DataColumn columnAvrageWeeklyWomenHour;
            
            private global::System.Data.DataColumn columnFactoryRegNumber;
            
            private global::System.Data.DataColumn columnFactoryName;
            
            private global::System.Data.DataColumn columnFactoryAddress;
            
            private global::System.Data.DataColumn columnNatureOfIndustry;
            
            private global::System.Data.DataColumn columnCodeNo;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form21DataTable() {
                this.TableName = "Form21";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form21DataTable(global::System.Data.DataTable table) {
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
            protected Form21DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalMenDaysAttendanceColumn {
                get {
                    return this.columnTotalMenDaysAttendance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalWomenDaysAttendanceColumn {
                get {
                    return this.columnTotalWomenDaysAttendance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalHoursWorkedMenColumn {
                get {
                    return this.columnTotalHoursWorkedMen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalHoursWorkedWomenColumn {
                get {
                    return this.columnTotalHoursWorkedWomen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalWorkersOnLeaveMenColumn {
                get {
                    return this.columnTotalWorkersOnLeaveMen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalWorkersOnLeaveWomenColumn {
                get {
                    return this.columnTotalWorkersOnLeaveWomen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalResignedEmployeeColumn {
                get {
                    return this.columnTotalResignedEmployee;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AvrageDailyMenWorkerColumn {
                get {
                    return this.columnAvrageDailyMenWorker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AvrageDailyWomenWorkerColumn {
                get {
                    return this.columnAvrageDailyWomenWorker;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AvrageWeeklyMenHourColumn {
                get {
                    return this.columnAvrageWeeklyMenHour;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AvrageWeeklyWomenHourColumn {
                get {
                    return this.columnAvrageWeeklyWomenHour;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FactoryRegNumberColumn {
                get {
                    return this.columnFactoryRegNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FactoryNameColumn {
                get {
                    return this.columnFactoryName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FactoryAddressColumn {
                get {
                    return this.columnFactoryAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NatureOfIndustryColumn {
                get {
                    return this.columnNatureOfIndustry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CodeNoColumn {
                get {
                    return this.columnCodeNo;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form21RowChangeEventHandler Form21RowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form21RowChangeEventHandler Form21RowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form21RowChangeEventHandler Form21RowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form21RowChangeEventHandler Form21RowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddForm21Row(Form21Row row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                Form21DataTable cln = ((Form21DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Form21DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnTotalMenDaysAttendance = base.Columns["TotalMenDaysAttendance"];
                this.columnTotalWomenDaysAttendance = base.Columns["TotalWomenDaysAttendance"];
                this.columnTotalHoursWorkedMen = base.Columns["TotalHoursWorkedMen"];
                this.columnTotalHoursWorkedWomen = base.Columns["TotalHoursWorkedWomen"];
                this.columnTotalWorkersOnLeaveMen = base.Columns["TotalWorkersOnLeaveMen"];
                this.columnTotalWorkersOnLeaveWomen = base.Columns["TotalWorkersOnLeaveWomen"];
                this.columnTotalResignedEmployee = base.Columns["TotalResignedEmployee"];
                this.columnAvrageDailyMenWorker = base.Columns["AvrageDailyMenWorker"];
                this.columnAvrageDailyWomenWorker = base.Columns["AvrageDailyWomenWorker"];
                this.columnAvrageWeeklyMenHour = base.Columns["AvrageWeeklyMenHour"];
                this.columnAvrageWeeklyWomenHour = base.Columns["AvrageWeeklyWomenHour"];
                this.columnFactoryRegNumber = base.Columns["FactoryRegNumber"];
                this.columnFactoryName = base.Columns["FactoryName"];
                this.columnFactoryAddress = base.Columns["FactoryAddress"];
                this.columnNatureOfIndustry = base.Columns["NatureOfIndustry"];
                this.columnCodeNo = base.Columns["CodeNo"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnTotalMenDaysAttendance = new global::System.Data.DataColumn("TotalMenDaysAttendance", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalMenDaysAttendance);
                this.columnTotalWomenDaysAttendance = new global::System.Data.DataColumn("TotalWomenDaysAttendance", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalWomenDaysAttendance);
                this.columnTotalHoursWorkedMen = new global::System.Data.DataColumn("TotalHoursWorkedMen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalHoursWorkedMen);
                this.columnTotalHoursWorkedWomen = new global::System.Data.DataColumn("TotalHoursWorkedWomen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalHoursWorkedWomen);
                this.columnTotalWorkersOnLeaveMen = new global::System.Data.DataColumn("TotalWorkersOnLeaveMen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalWorkersOnLeaveMen);
                this.columnTotalWorkersOnLeaveWomen = new global::System.Data.DataColumn("TotalWorkersOnLeaveWomen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalWorkersOnLeaveWomen);
                this.columnTotalResignedEmployee = new global::System.Data.DataColumn("TotalResignedEmployee", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalResignedEmployee);
                this.columnAvrageDailyMenWorker = new global::System.Data.DataColumn("AvrageDailyMenWorker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvrageDailyMenWorker);
                this.columnAvrageDailyWomenWorker = new global::System.Data.DataColumn("AvrageDailyWomenWorker", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvrageDailyWomenWorker);
                this.columnAvrageWeeklyMenHour = new global::System.Data.DataColumn("AvrageWeeklyMenHour", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvrageWeeklyMenHour);
                this.columnAvrageWeeklyWomenHour = new global::System.Data.DataColumn("AvrageWeeklyWomenHour", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvrageWeeklyWomenHour);
                this.columnFactoryRegNumber = new global::System.Data.DataColumn("FactoryRegNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFactoryRegNumber);
                this.columnFactoryName = new global::System.Data.DataColumn("FactoryName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFactoryName);
                this.columnFactoryAddress = new global::System.Data.DataColumn("FactoryAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFactoryAddress);
                this.columnNatureOfIndustry = new global::System.Data.DataColumn("NatureOfIndustry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNatureOfIndustry);
                this.columnCodeNo = new global::System.Data.DataColumn("CodeNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCodeNo);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form21Row NewForm21Row() {
                return ((Form21Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Form21Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(Form21Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Form21RowChanged != null)) {
                    this.Form21RowChanged(this, new Form21RowChangeEvent(((Form21Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Form21RowChanging != null)) {
                    this.Form21RowChanging(this, new Form21RowChangeEvent(((Form21Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Form21RowDeleted != null)) {
                    this.Form21RowDeleted(this, new Form21RowChangeEvent(((Form21Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Form21RowDeleting != null)) {
                    this.Form21RowDeleting(this, new Form21RowChangeEvent(((Form21Row)(e.Row)), e.Action));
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
                attribute2.FixedValue = "Form21DataTable";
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
        public partial class Form21Row : global::System.Data.DataRow {
            
            private Form21DataTable tableForm21;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form21Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableForm21 = ((Form21DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalMenDaysAttendance {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalMenDaysAttendanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalMenDaysAttendance\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalMenDaysAttendanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalWomenDaysAttendance {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalWomenDaysAttendanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWomenDaysAttendance\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalWomenDaysAttendanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalHoursWorkedMen {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalHoursWorkedMenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalHoursWorkedMen\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalHoursWorkedMenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalHoursWorkedWomen {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalHoursWorkedWomenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalHoursWorkedWomen\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalHoursWorkedWomenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalWorkersOnLeaveMen {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalWorkersOnLeaveMenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWorkersOnLeaveMen\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalWorkersOnLeaveMenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalWorkersOnLeaveWomen {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalWorkersOnLeaveWomenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWorkersOnLeaveWomen\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalWorkersOnLeaveWomenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalResignedEmployee {
                get {
                    try {
                        return ((string)(this[this.tableForm21.TotalResignedEmployeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalResignedEmployee\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.TotalResignedEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AvrageDailyMenWorker {
                get {
                    try {
                        return ((string)(this[this.tableForm21.AvrageDailyMenWorkerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvrageDailyMenWorker\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.AvrageDailyMenWorkerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AvrageDailyWomenWorker {
                get {
                    try {
                        return ((string)(this[this.tableForm21.AvrageDailyWomenWorkerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvrageDailyWomenWorker\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.AvrageDailyWomenWorkerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AvrageWeeklyMenHour {
                get {
                    try {
                        return ((string)(this[this.tableForm21.AvrageWeeklyMenHourColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvrageWeeklyMenHour\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.AvrageWeeklyMenHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AvrageWeeklyWomenHour {
                get {
                    try {
                        return ((string)(this[this.tableForm21.AvrageWeeklyWomenHourColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvrageWeeklyWomenHour\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.AvrageWeeklyWomenHourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FactoryRegNumber {
                get {
                    try {
                        return ((string)(this[this.tableForm21.FactoryRegNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FactoryRegNumber\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.FactoryRegNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FactoryName {
                get {
                    try {
                        return ((string)(this[this.tableForm21.FactoryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FactoryName\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.FactoryNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FactoryAddress {
                get {
                    try {
                        return ((string)(this[this.tableForm21.FactoryAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FactoryAddress\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.FactoryAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NatureOfIndustry {
                get {
                    try {
                        return ((string)(this[this.tableForm21.NatureOfIndustryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NatureOfIndustry\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.NatureOfIndustryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CodeNo {
                get {
                    try {
                        return ((string)(this[this.tableForm21.CodeNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CodeNo\' in table \'Form21\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm21.CodeNoColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Form14DataTable : global::System.Data.TypedTableBase<Form14Row> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnCompany;
            
            private global::System.Data.DataColumn columnDepartment;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnDOJ;
            
            private global::System.Data.DataColumn columnDOB;
            
            private global::System.Data.DataColumn columnDOR;
            
            private global::System.Data.DataColumn columnFatherName;
            
            private global::System.Data.DataColumn columnJanEarnedWage;
            
            private global::System.Data.DataColumn columnJanGrossSalary;
            
            private global::System.Data.DataColumn columnJanPayDays;
            
            private global::System.Data.DataColumn columnFebEarnedWage;
            
            private global::System.Data.DataColumn columnFebGrossSalary;
            
            private global::System.Data.DataColumn columnFebPayDays;
            
            private global::System.Data.DataColumn columnFebLeaveTaken;
            
            private global::System.Data.DataColumn columnJanLeaveTaken;
            
            private global::System.Data.DataColumn columnMarEarnedWage;
            
            private global::System.Data.DataColumn columnMarGrossSalary;
            
            private global::System.Data.DataColumn columnMarPayDays;
            
            private global::System.Data.DataColumn columnMarLeaveTaken;
            
            private global::System.Data.DataColumn columnAprEarnedWage;
            
            private global::System.Data.DataColumn columnAprGrossSalary;
            
            private global::System.Data.DataColumn columnAprPayDays;
            
            private global::System.Data.DataColumn columnAprLeaveTaken;
            
            private global::System.Data.DataColumn columnMayEarnedWage;
            
            private global::System.Data.DataColumn columnMayGrossSalary;
            
            private global::System.Data.DataColumn columnMayPayDays;
            
            private global::System.Data.DataColumn columnMayLeaveTaken;
            
            private global::System.Data.DataColumn columnJunEarnedWage;
            
            private global::System.Data.DataColumn columnJunGrossSalary;
            
            private global::System.Data.DataColumn columnJunPayDays;
            
            private global::System.Data.DataColumn columnJunLeaveTaken;
            
            private global::System.Data.DataColumn columnJulEarnedWage;
            
            private global::System.Data.DataColumn columnJulGrossSalary;
            
            private global::System.Data.DataColumn columnJulPayDays;
            
            private global::System.Data.DataColumn columnJulLeaveTaken;
            
            private global::System.Data.DataColumn columnAugEarnedWage;
            
            private global::System.Data.DataColumn columnAugGrossSalary;
            
            private global::System.Data.DataColumn columnAugPayDays;
            
            private global::System.Data.DataColumn columnAugLeaveTaken;
            
            private global::System.Data.DataColumn columnSepEarnedWage;
            
            private global::System.Data.DataColumn columnSepGrossSalary;
            
            private global::System.Data.DataColumn columnSepPayDays;
            
            private global::System.Data.DataColumn columnSepLeaveTaken;
            
            private global::System.Data.DataColumn columnOctEarnedWage;
            
            private global::System.Data.DataColumn columnOctGrossSalary;
            
            private global::System.Data.DataColumn columnOctPayDays;
            
            private global::System.Data.DataColumn columnOctLeaveTaken;
            
            private global::System.Data.DataColumn columnNovEarnedWage;
            
            private global::System.Data.DataColumn columnNovGrossSalary;
            
            private global::System.Data.DataColumn columnNovPayDays;
            
            private global::System.Data.DataColumn columnNovLeaveTaken;
            
            private global::System.Data.DataColumn columnDecEarnedWage;
            
            private global::System.Data.DataColumn columnDecGrossSalary;
            
            private global::System.Data.DataColumn columnDecPayDays;
            
            private global::System.Data.DataColumn columnDecLeaveTaken;
            
            private global::System.Data.DataColumn columnJanPresentDays;
            
            private global::System.Data.DataColumn columnFebPresentDays;
            
            private global::System.Data.DataColumn columnMarPresentDays;
            
            private global::System.Data.DataColumn columnAprPresentDays;
            
            private global::System.Data.DataColumn columnMayPresentDays;
            
            private global::System.Data.DataColumn columnJunPresentDays;
            
            private global::System.Data.DataColumn columnJulPresentDays;
            
            private global::System.Data.DataColumn columnAugPresentDays;
            
            private global::System.Data.DataColumn columnSepPresentDays;
            
            private global::System.Data.DataColumn columnOctPresentDays;
            
            private global::System.Data.DataColumn columnNovPresentDays;
            
            private global::System.Data.DataColumn columnDecPresentDays;
            
            private global::System.Data.DataColumn columnJanLeaveEarned;
            
            private global::System.Data.DataColumn columnFebLeaveEarned;
            
            private global::System.Data.DataColumn columnMarLeaveEarned;
            
            private global::System.Data.DataColumn columnAprLeaveEarned;
            
            private global::System.Data.DataColumn columnMayLeaveEarned;
            
            private global::System.Data.DataColumn columnJunLeaveEarned;
            
            private global::System.Data.DataColumn columnJulLeaveEarned;
            
            private global::System.Data.DataColumn columnAugLeaveEarned;
            
            private global::System.Data.DataColumn columnSepLeaveEarned;
            
            private global::System.Data.DataColumn columnOctLeaveEarned;
            
            private global::System.Data.DataColumn columnNovLeaveEarned;
            
            private global::System.Data.DataColumn columnDecLeaveEarned;
            
            private global::System.Data.DataColumn columnPreviousYearLeave;
            
            private global::System.Data.DataColumn columnJanFromDate;
            
            private global::System.Data.DataColumn columnJanToDate;
            
            private global::System.Data.DataColumn columnFebFromDate;
            
            private global::System.Data.DataColumn columnFebToDate;
            
            private global::System.Data.DataColumn columnMarFromDate;
            
            private global::System.Data.DataColumn columnMarToDate;
            
            private global::System.Data.DataColumn columnAprFromDate;
            
            private global::System.Data.DataColumn columnAprToDate;
            
            private global::System.Data.DataColumn columnMayFromDate;
            
            private global::System.Data.DataColumn columnMayToDate;
            
            private global::System.Data.DataColumn columnJunFromDate;
            
            private global::System.Data.DataColumn columnJunToDate;
            
            private global::System.Data.DataColumn columnJulFromDate;
            
            private global::System.Data.DataColumn columnJulToDate;
            
            private global::System.Data.DataColumn columnAugFromDate;
            
            private global::System.Data.DataColumn columnAugToDate;
            
            private global::System.Data.DataColumn columnSepFromDate;
            
            private global::System.Data.DataColumn columnSepToDate;
            
            private global::System.Data.DataColumn columnOctFromDate;
            
            private global::System.Data.DataColumn columnOctToDate;
            
            private global::System.Data.DataColumn columnNovFromDate;
            
            private global::System.Data.DataColumn columnNovToDate;
            
            private global::System.Data.DataColumn columnDecFromDate;
            
            private global::System.Data.DataColumn columnDecToDate;
            
            private global::System.Data.DataColumn columnJanTotalLeaveDays;
            
            private global::System.Data.DataColumn columnFebTotalLeaveDays;
            
            private global::System.Data.DataColumn columnMarTotalLeaveDays;
            
            private global::System.Data.DataColumn columnAprTotalLeaveDays;
            
            private global::System.Data.DataColumn columnMayTotalLeaveDays;
            
            private global::System.Data.DataColumn columnJunTotalLeaveDays;
            
            private global::System.Data.DataColumn columnJulTotalLeaveDays;
            
            private global::System.Data.DataColumn columnAugTotalLeaveDays;
            
            private global::System.Data.DataColumn columnSepTotalLeaveDays;
            
            private global::System.Data.DataColumn columnOctTotalLeaveDays;
            
            private global::System.Data.DataColumn columnDecTotalLeaveDays;
            
            private global::System.Data.DataColumn columnJanTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnFebTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnMarTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnAprTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnMayTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnJunTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnJulTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnAugTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnSepTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnOctTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnNovTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnDecTheoriticalGrossSalary;
            
            private global::System.Data.DataColumn columnNovTotalLeaveDays;
            
            private global::System.Data.DataColumn columnCompanyLogoByte;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Form14DataTable() {
                this.TableName = "Form14";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form14DataTable(global::System.Data.DataTable table) {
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
            protected Form14DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn CompanyColumn {
                get {
                    return this.columnCompany;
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
            public global::System.Data.DataColumn DOJColumn {
                get {
                    return this.columnDOJ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DORColumn {
                get {
                    return this.columnDOR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FatherNameColumn {
                get {
                    return this.columnFatherName;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form14RowChangeEventHandler Form14RowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form14RowChangeEventHandler Form14RowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form14RowChangeEventHandler Form14RowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event Form14RowChangeEventHandler Form14RowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddForm14Row(Form14Row row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                Form14DataTable cln = ((Form14DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Form14DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnCompany = base.Columns["Company"];
                this.columnDepartment = base.Columns["Department"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnDOJ = base.Columns["DOJ"];
                this.columnDOB = base.Columns["DOB"];
                this.columnDOR = base.Columns["DOR"];
                this.columnFatherName = base.Columns["FatherName"];
                this.columnJanEarnedWage = base.Columns["JanEarnedWage"];
                this.columnJanGrossSalary = base.Columns["JanGrossSalary"];
                this.columnJanPayDays = base.Columns["JanPayDays"];
                this.columnFebEarnedWage = base.Columns["FebEarnedWage"];
                this.columnFebGrossSalary = base.Columns["FebGrossSalary"];
                this.columnFebPayDays = base.Columns["FebPayDays"];
                this.columnFebLeaveTaken = base.Columns["FebLeaveTaken"];
                this.columnJanLeaveTaken = base.Columns["JanLeaveTaken"];
                this.columnMarEarnedWage = base.Columns["MarEarnedWage"];
                this.columnMarGrossSalary = base.Columns["MarGrossSalary"];
                this.columnMarPayDays = base.Columns["MarPayDays"];
                this.columnMarLeaveTaken = base.Columns["MarLeaveTaken"];
                this.columnAprEarnedWage = base.Columns["AprEarnedWage"];
                this.columnAprGrossSalary = base.Columns["AprGrossSalary"];
                this.columnAprPayDays = base.Columns["AprPayDays"];
                this.columnAprLeaveTaken = base.Columns["AprLeaveTaken"];
                this.columnMayEarnedWage = base.Columns["MayEarnedWage"];
                this.columnMayGrossSalary = base.Columns["MayGrossSalary"];
                this.columnMayPayDays = base.Columns["MayPayDays"];
                this.columnMayLeaveTaken = base.Columns["MayLeaveTaken"];
                this.columnJunEarnedWage = base.Columns["JunEarnedWage"];
                this.columnJunGrossSalary = base.Columns["JunGrossSalary"];
                this.columnJunPayDays = base.Columns["JunPayDays"];
                this.columnJunLeaveTaken = base.Columns["JunLeaveTaken"];
                this.columnJulEarnedWage = base.Columns["JulEarnedWage"];
                this.columnJulGrossSalary = base.Columns["JulGrossSalary"];
                this.columnJulPayDays = base.Columns["JulPayDays"];
                this.columnJulLeaveTaken = base.Columns["JulLeaveTaken"];
                this.columnAugEarnedWage = base.Columns["AugEarnedWage"];
                this.columnAugGrossSalary = base.Columns["AugGrossSalary"];
                this.columnAugPayDays = base.Columns["AugPayDays"];
                this.columnAugLeaveTaken = base.Columns["AugLeaveTaken"];
                this.columnSepEarnedWage = base.Columns["SepEarnedWage"];
                this.columnSepGrossSalary = base.Columns["SepGrossSalary"];
                this.columnSepPayDays = base.Columns["SepPayDays"];
                this.columnSepLeaveTaken = base.Columns["SepLeaveTaken"];
                this.columnOctEarnedWage = base.Columns["OctEarnedWage"];
                this.columnOctGrossSalary = base.Columns["OctGrossSalary"];
                this.columnOctPayDays = base.Columns["OctPayDays"];
                this.columnOctLeaveTaken = base.Columns["OctLeaveTaken"];
                this.columnNovEarnedWage = base.Columns["NovEarnedWage"];
                this.columnNovGrossSalary = base.Columns["NovGrossSalary"];
                this.columnNovPayDays = base.Columns["NovPayDays"];
                this.columnNovLeaveTaken = base.Columns["NovLeaveTaken"];
                this.columnDecEarnedWage = base.Columns["DecEarnedWage"];
                this.columnDecGrossSalary = base.Columns["DecGrossSalary"];
                this.columnDecPayDays = base.Columns["DecPayDays"];
                this.columnDecLeaveTaken = base.Columns["DecLeaveTaken"];
                this.columnJanPresentDays = base.Columns["JanPresentDays"];
                this.columnFebPresentDays = base.Columns["FebPresentDays"];
                this.columnMarPresentDays = base.Columns["MarPresentDays"];
                this.columnAprPresentDays = base.Columns["AprPresentDays"];
                this.columnMayPresentDays = base.Columns["MayPresentDays"];
                this.columnJunPresentDays = base.Columns["JunPresentDays"];
                this.columnJulPresentDays = base.Columns["JulPresentDays"];
                this.columnAugPresentDays = base.Columns["AugPresentDays"];
                this.columnSepPresentDays = base.Columns["SepPresentDays"];
                this.columnOctPresentDays = base.Columns["OctPresentDays"];
                this.columnNovPresentDays = base.Columns["NovPresentDays"];
                this.columnDecPresentDays = base.Columns["DecPresentDays"];
                this.columnJanLeaveEarned = base.Columns["JanLeaveEarned"];
                this.columnFebLeaveEarned = base.Columns["FebLeaveEarned"];
                this.columnMarLeaveEarned = base.Columns["MarLeaveEarned"];
                this.columnAprLeaveEarned = base.Columns["AprLeaveEarned"];
                this.columnMayLeaveEarned = base.Columns["MayLeaveEarned"];
                this.columnJunLeaveEarned = base.Columns["JunLeaveEarned"];
                this.columnJulLeaveEarned = base.Columns["JulLeaveEarned"];
                this.columnAugLeaveEarned = base.Columns["AugLeaveEarned"];
                this.columnSepLeaveEarned = base.Columns["SepLeaveEarned"];
                this.columnOctLeaveEarned = base.Columns["OctLeaveEarned"];
                this.columnNovLeaveEarned = base.Columns["NovLeaveEarned"];
                this.columnDecLeaveEarned = base.Columns["DecLeaveEarned"];
                this.columnPreviousYearLeave = base.Columns["PreviousYearLeave"];
                this.columnJanFromDate = base.Columns["JanFromDate"];
                this.columnJanToDate = base.Columns["JanToDate"];
                this.columnFebFromDate = base.Columns["FebFromDate"];
                this.columnFebToDate = base.Columns["FebToDate"];
                this.columnMarFromDate = base.Columns["MarFromDate"];
                this.columnMarToDate = base.Columns["MarToDate"];
                this.columnAprFromDate = base.Columns["AprFromDate"];
                this.columnAprToDate = base.Columns["AprToDate"];
                this.columnMayFromDate = base.Columns["MayFromDate"];
                this.columnMayToDate = base.Columns["MayToDate"];
                this.columnJunFromDate = base.Columns["JunFromDate"];
                this.columnJunToDate = base.Columns["JunToDate"];
                this.columnJulFromDate = base.Columns["JulFromDate"];
                this.columnJulToDate = base.Columns["JulToDate"];
                this.columnAugFromDate = base.Columns["AugFromDate"];
                this.columnAugToDate = base.Columns["AugToDate"];
                this.columnSepFromDate = base.Columns["SepFromDate"];
                this.columnSepToDate = base.Columns["SepToDate"];
                this.columnOctFromDate = base.Columns["OctFromDate"];
                this.columnOctToDate = base.Columns["OctToDate"];
                this.columnNovFromDate = base.Columns["NovFromDate"];
                this.columnNovToDate = base.Columns["NovToDate"];
                this.columnDecFromDate = base.Columns["DecFromDate"];
                this.columnDecToDate = base.Columns["DecToDate"];
                this.columnJanTotalLeaveDays = base.Columns["JanTotalLeaveDays"];
                this.columnFebTotalLeaveDays = base.Columns["FebTotalLeaveDays"];
                this.columnMarTotalLeaveDays = base.Columns["MarTotalLeaveDays"];
                this.columnAprTotalLeaveDays = base.Columns["AprTotalLeaveDays"];
                this.columnMayTotalLeaveDays = base.Columns["MayTotalLeaveDays"];
                this.columnJunTotalLeaveDays = base.Columns["JunTotalLeaveDays"];
                this.columnJulTotalLeaveDays = base.Columns["JulTotalLeaveDays"];
                this.columnAugTotalLeaveDays = base.Columns["AugTotalLeaveDays"];
                this.columnSepTotalLeaveDays = base.Columns["SepTotalLeaveDays"];
                this.columnOctTotalLeaveDays = base.Columns["OctTotalLeaveDays"];
                this.columnDecTotalLeaveDays = base.Columns["DecTotalLeaveDays"];
                this.columnJanTheoriticalGrossSalary = base.Columns["JanTheoriticalGrossSalary"];
                this.columnFebTheoriticalGrossSalary = base.Columns["FebTheoriticalGrossSalary"];
                this.columnMarTheoriticalGrossSalary = base.Columns["MarTheoriticalGrossSalary"];
                this.columnAprTheoriticalGrossSalary = base.Columns["AprTheoriticalGrossSalary"];
                this.columnMayTheoriticalGrossSalary = base.Columns["MayTheoriticalGrossSalary"];
                this.columnJunTheoriticalGrossSalary = base.Columns["JunTheoriticalGrossSalary"];
                this.columnJulTheoriticalGrossSalary = base.Columns["JulTheoriticalGrossSalary"];
                this.columnAugTheoriticalGrossSalary = base.Columns["AugTheoriticalGrossSalary"];
                this.columnSepTheoriticalGrossSalary = base.Columns["SepTheoriticalGrossSalary"];
                this.columnOctTheoriticalGrossSalary = base.Columns["OctTheoriticalGrossSalary"];
                this.columnNovTheoriticalGrossSalary = base.Columns["NovTheoriticalGrossSalary"];
                this.columnDecTheoriticalGrossSalary = base.Columns["DecTheoriticalGrossSalary"];
                this.columnNovTotalLeaveDays = base.Columns["NovTotalLeaveDays"];
                this.columnCompanyLogoByte = base.Columns["CompanyLogoByte"];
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
                attribute2.FixedValue = "Form14DataTable";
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
        public partial class Form14Row : global::System.Data.DataRow {
            
            private Form14DataTable tableForm14;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Form14Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableForm14 = ((Form14DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableForm14.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableForm14.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Company {
                get {
                    try {
                        return ((string)(this[this.tableForm14.CompanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Company\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.CompanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Department {
                get {
                    try {
                        return ((string)(this[this.tableForm14.DepartmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Department\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.DepartmentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOJ {
                get {
                    try {
                        return ((string)(this[this.tableForm14.DOJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOJ\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.DOJColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOR {
                get {
                    try {
                        return ((string)(this[this.tableForm14.DORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOR\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.DORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherName {
                get {
                    try {
                        return ((string)(this[this.tableForm14.FatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherName\' in table \'Form14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableForm14.FatherNameColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
