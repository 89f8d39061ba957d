#pragma warning disable 1591

namespace SmartOfficeStoreProcedureLibrary {
    
    
    public partial class Payroll {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PayslipDetailsDataTable : global::System.Data.TypedTableBase<PayslipDetailsRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PayslipDetailsDataTable() {
                this.TableName = "PayslipDetails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PayslipDetailsDataTable(global::System.Data.DataTable table) {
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
            protected PayslipDetailsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PayslipDetailsRowChangeEventHandler PayslipDetailsRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PayslipDetailsRowChangeEventHandler PayslipDetailsRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PayslipDetailsRowChangeEventHandler PayslipDetailsRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PayslipDetailsRowChangeEventHandler PayslipDetailsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPayslipDetailsRow(PayslipDetailsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PayslipDetailsDataTable cln = ((PayslipDetailsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PayslipDetailsDataTable();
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
            public PayslipDetailsRow NewPayslipDetailsRow() {
                return ((PayslipDetailsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PayslipDetailsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PayslipDetailsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PayslipDetailsRowChanged != null)) {
                    this.PayslipDetailsRowChanged(this, new PayslipDetailsRowChangeEvent(((PayslipDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PayslipDetailsRowChanging != null)) {
                    this.PayslipDetailsRowChanging(this, new PayslipDetailsRowChangeEvent(((PayslipDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PayslipDetailsRowDeleted != null)) {
                    this.PayslipDetailsRowDeleted(this, new PayslipDetailsRowChangeEvent(((PayslipDetailsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PayslipDetailsRowDeleting != null)) {
                    this.PayslipDetailsRowDeleting(this, new PayslipDetailsRowChangeEvent(((PayslipDetailsRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "PayslipDetailsDataTable";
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
        public partial class PayslipDetailsRow : global::System.Data.DataRow {
            
            private PayslipDetailsDataTable tablePayslipDetails;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PayslipDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePayslipDetails = ((PayslipDetailsDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PFChallanReportDataTable : global::System.Data.TypedTableBase<PFChallanReportRow> {
            
            private global::System.Data.DataColumn columnMemberID;
            
            private global::System.Data.DataColumn columnUANNo;
            
            private global::System.Data.DataColumn columnMemberName;
            
            private global::System.Data.DataColumn columnDateOfJoiningEPF;
            
            private global::System.Data.DataColumn columnGender;
            
            private global::System.Data.DataColumn columnFatherHusbandName;
            
            private global::System.Data.DataColumn columnRelationWithMember;
            
            private global::System.Data.DataColumn columnDOB;
            
            private global::System.Data.DataColumn columnDateOfJoiningEPS;
            
            private global::System.Data.DataColumn columnDateOfExitingEPF;
            
            private global::System.Data.DataColumn columnDateOfExitingEPS;
            
            private global::System.Data.DataColumn columnReasonForLeaving;
            
            private global::System.Data.DataColumn columnEPFWage;
            
            private global::System.Data.DataColumn columnEPSWage;
            
            private global::System.Data.DataColumn columnEDLIWage;
            
            private global::System.Data.DataColumn columnEPFContriRemitt;
            
            private global::System.Data.DataColumn columnEPSContriRemitt;
            
            private global::System.Data.DataColumn columnVolPFContri;
            
            private global::System.Data.DataColumn columnGrossSalaryChallan;
            
            private global::System.Data.DataColumn columnEPF_EPS_DiffContri;
            
            private global::System.Data.DataColumn columnEmprPFContri;
            
            private global::System.Data.DataColumn columnAccNo21Amount;
            
            private global::System.Data.DataColumn columnEmployerEPFContriDue;
            
            private global::System.Data.DataColumn columnEmployerEPFContriRemitt;
            
            private global::System.Data.DataColumn columnNCPDays;
            
            private global::System.Data.DataColumn columnRefundOfAdvance;
            
            private global::System.Data.DataColumn columnArrearEPFWage;
            
            private global::System.Data.DataColumn columnArrearEPFEEShare;
            
            private global::System.Data.DataColumn columnArrearEPFERShare;
            
            private global::System.Data.DataColumn columnArrearEPSShare;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PFChallanReportDataTable() {
                this.TableName = "PFChallanReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PFChallanReportDataTable(global::System.Data.DataTable table) {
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
            protected PFChallanReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MemberIDColumn {
                get {
                    return this.columnMemberID;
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
            public global::System.Data.DataColumn MemberNameColumn {
                get {
                    return this.columnMemberName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOfJoiningEPFColumn {
                get {
                    return this.columnDateOfJoiningEPF;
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
            public global::System.Data.DataColumn FatherHusbandNameColumn {
                get {
                    return this.columnFatherHusbandName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RelationWithMemberColumn {
                get {
                    return this.columnRelationWithMember;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DOBColumn {
                get {
                    return this.columnDOB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOfJoiningEPSColumn {
                get {
                    return this.columnDateOfJoiningEPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOfExitingEPFColumn {
                get {
                    return this.columnDateOfExitingEPF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DateOfExitingEPSColumn {
                get {
                    return this.columnDateOfExitingEPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReasonForLeavingColumn {
                get {
                    return this.columnReasonForLeaving;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EPFWageColumn {
                get {
                    return this.columnEPFWage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EPSWageColumn {
                get {
                    return this.columnEPSWage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EDLIWageColumn {
                get {
                    return this.columnEDLIWage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EPFContriRemittColumn {
                get {
                    return this.columnEPFContriRemitt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EPSContriRemittColumn {
                get {
                    return this.columnEPSContriRemitt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn VolPFContriColumn {
                get {
                    return this.columnVolPFContri;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GrossSalaryChallanColumn {
                get {
                    return this.columnGrossSalaryChallan;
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
            public global::System.Data.DataColumn EmprPFContriColumn {
                get {
                    return this.columnEmprPFContri;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AccNo21AmountColumn {
                get {
                    return this.columnAccNo21Amount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployerEPFContriDueColumn {
                get {
                    return this.columnEmployerEPFContriDue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployerEPFContriRemittColumn {
                get {
                    return this.columnEmployerEPFContriRemitt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NCPDaysColumn {
                get {
                    return this.columnNCPDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RefundOfAdvanceColumn {
                get {
                    return this.columnRefundOfAdvance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ArrearEPFWageColumn {
                get {
                    return this.columnArrearEPFWage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ArrearEPFEEShareColumn {
                get {
                    return this.columnArrearEPFEEShare;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ArrearEPFERShareColumn {
                get {
                    return this.columnArrearEPFERShare;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ArrearEPSShareColumn {
                get {
                    return this.columnArrearEPSShare;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFChallanReportRowChangeEventHandler PFChallanReportRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFChallanReportRowChangeEventHandler PFChallanReportRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFChallanReportRowChangeEventHandler PFChallanReportRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFChallanReportRowChangeEventHandler PFChallanReportRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPFChallanReportRow(PFChallanReportRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PFChallanReportDataTable cln = ((PFChallanReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PFChallanReportDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnMemberID = base.Columns["MemberID"];
                this.columnUANNo = base.Columns["UANNo"];
                this.columnMemberName = base.Columns["MemberName"];
                this.columnDateOfJoiningEPF = base.Columns["DateOfJoiningEPF"];
                this.columnGender = base.Columns["Gender"];
                this.columnFatherHusbandName = base.Columns["FatherHusbandName"];
                this.columnRelationWithMember = base.Columns["RelationWithMember"];
                this.columnDOB = base.Columns["DOB"];
                this.columnDateOfJoiningEPS = base.Columns["DateOfJoiningEPS"];
                this.columnDateOfExitingEPF = base.Columns["DateOfExitingEPF"];
                this.columnDateOfExitingEPS = base.Columns["DateOfExitingEPS"];
                this.columnReasonForLeaving = base.Columns["ReasonForLeaving"];
                this.columnEPFWage = base.Columns["EPFWage"];
                this.columnEPSWage = base.Columns["EPSWage"];
                this.columnEDLIWage = base.Columns["EDLIWage"];
                this.columnEPFContriRemitt = base.Columns["EPFContriRemitt"];
                this.columnEPSContriRemitt = base.Columns["EPSContriRemitt"];
                this.columnVolPFContri = base.Columns["VolPFContri"];
                this.columnGrossSalaryChallan = base.Columns["GrossSalaryChallan"];
                this.columnEPF_EPS_DiffContri = base.Columns["EPF_EPS_DiffContri"];
                this.columnEmprPFContri = base.Columns["EmprPFContri"];
                this.columnAccNo21Amount = base.Columns["AccNo21Amount"];
                this.columnEmployerEPFContriDue = base.Columns["EmployerEPFContriDue"];
                this.columnEmployerEPFContriRemitt = base.Columns["EmployerEPFContriRemitt"];
                this.columnNCPDays = base.Columns["NCPDays"];
                this.columnRefundOfAdvance = base.Columns["RefundOfAdvance"];
                this.columnArrearEPFWage = base.Columns["ArrearEPFWage"];
                this.columnArrearEPFEEShare = base.Columns["ArrearEPFEEShare"];
                this.columnArrearEPFERShare = base.Columns["ArrearEPFERShare"];
                this.columnArrearEPSShare = base.Columns["ArrearEPSShare"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnMemberID = new global::System.Data.DataColumn("MemberID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemberID);
                this.columnUANNo = new global::System.Data.DataColumn("UANNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUANNo);
                this.columnMemberName = new global::System.Data.DataColumn("MemberName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemberName);
                this.columnDateOfJoiningEPF = new global::System.Data.DataColumn("DateOfJoiningEPF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOfJoiningEPF);
                this.columnGender = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGender);
                this.columnFatherHusbandName = new global::System.Data.DataColumn("FatherHusbandName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherHusbandName);
                this.columnRelationWithMember = new global::System.Data.DataColumn("RelationWithMember", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelationWithMember);
                this.columnDOB = new global::System.Data.DataColumn("DOB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOB);
                this.columnDateOfJoiningEPS = new global::System.Data.DataColumn("DateOfJoiningEPS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOfJoiningEPS);
                this.columnDateOfExitingEPF = new global::System.Data.DataColumn("DateOfExitingEPF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOfExitingEPF);
                this.columnDateOfExitingEPS = new global::System.Data.DataColumn("DateOfExitingEPS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOfExitingEPS);
                this.columnReasonForLeaving = new global::System.Data.DataColumn("ReasonForLeaving", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReasonForLeaving);
                this.columnEPFWage = new global::System.Data.DataColumn("EPFWage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEPFWage);
                this.columnEPSWage = new global::System.Data.DataColumn("EPSWage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEPSWage);
                this.columnEDLIWage = new global::System.Data.DataColumn("EDLIWage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEDLIWage);
                this.columnEPFContriRemitt = new global::System.Data.DataColumn("EPFContriRemitt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEPFContriRemitt);
                this.columnEPSContriRemitt = new global::System.Data.DataColumn("EPSContriRemitt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEPSContriRemitt);
                this.columnVolPFContri = new global::System.Data.DataColumn("VolPFContri", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVolPFContri);
                this.columnGrossSalaryChallan = new global::System.Data.DataColumn("GrossSalaryChallan", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrossSalaryChallan);
                this.columnEPF_EPS_DiffContri = new global::System.Data.DataColumn("EPF_EPS_DiffContri", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEPF_EPS_DiffContri);
                this.columnEmprPFContri = new global::System.Data.DataColumn("EmprPFContri", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmprPFContri);
                this.columnAccNo21Amount = new global::System.Data.DataColumn("AccNo21Amount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccNo21Amount);
                this.columnEmployerEPFContriDue = new global::System.Data.DataColumn("EmployerEPFContriDue", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployerEPFContriDue);
                this.columnEmployerEPFContriRemitt = new global::System.Data.DataColumn("EmployerEPFContriRemitt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployerEPFContriRemitt);
                this.columnNCPDays = new global::System.Data.DataColumn("NCPDays", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNCPDays);
                this.columnRefundOfAdvance = new global::System.Data.DataColumn("RefundOfAdvance", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRefundOfAdvance);
                this.columnArrearEPFWage = new global::System.Data.DataColumn("ArrearEPFWage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArrearEPFWage);
                this.columnArrearEPFEEShare = new global::System.Data.DataColumn("ArrearEPFEEShare", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArrearEPFEEShare);
                this.columnArrearEPFERShare = new global::System.Data.DataColumn("ArrearEPFERShare", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArrearEPFERShare);
                this.columnArrearEPSShare = new global::System.Data.DataColumn("ArrearEPSShare", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArrearEPSShare);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PFChallanReportRow NewPFChallanReportRow() {
                return ((PFChallanReportRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PFChallanReportRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PFChallanReportRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PFChallanReportRowChanged != null)) {
                    this.PFChallanReportRowChanged(this, new PFChallanReportRowChangeEvent(((PFChallanReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PFChallanReportRowChanging != null)) {
                    this.PFChallanReportRowChanging(this, new PFChallanReportRowChangeEvent(((PFChallanReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PFChallanReportRowDeleted != null)) {
                    this.PFChallanReportRowDeleted(this, new PFChallanReportRowChangeEvent(((PFChallanReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PFChallanReportRowDeleting != null)) {
                    this.PFChallanReportRowDeleting(this, new PFChallanReportRowChangeEvent(((PFChallanReportRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "PFChallanReportDataTable";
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
        public partial class PFChallanReportRow : global::System.Data.DataRow {
            
            private PFChallanReportDataTable tablePFChallanReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PFChallanReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePFChallanReport = ((PFChallanReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MemberID {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.MemberIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MemberID\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.MemberIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UANNo {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.UANNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UANNo\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.UANNoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MemberName {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.MemberNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MemberName\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.MemberNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOfJoiningEPF {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.DateOfJoiningEPFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOfJoiningEPF\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.DateOfJoiningEPFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Gender {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.GenderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gender\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.GenderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherHusbandName {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.FatherHusbandNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherHusbandName\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.FatherHusbandNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RelationWithMember {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.RelationWithMemberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelationWithMember\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.RelationWithMemberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOB {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.DOBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOB\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.DOBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOfJoiningEPS {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.DateOfJoiningEPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOfJoiningEPS\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.DateOfJoiningEPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOfExitingEPF {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.DateOfExitingEPFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOfExitingEPF\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.DateOfExitingEPFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DateOfExitingEPS {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.DateOfExitingEPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOfExitingEPS\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.DateOfExitingEPSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ReasonForLeaving {
                get {
                    try {
                        return ((string)(this[this.tablePFChallanReport.ReasonForLeavingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReasonForLeaving\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.ReasonForLeavingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EPFWage {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EPFWageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EPFWage\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EPFWageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EPSWage {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EPSWageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EPSWage\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EPSWageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EDLIWage {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EDLIWageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EDLIWage\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EDLIWageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EPFContriRemitt {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EPFContriRemittColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EPFContriRemitt\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EPFContriRemittColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EPSContriRemitt {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EPSContriRemittColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EPSContriRemitt\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EPSContriRemittColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int VolPFContri {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.VolPFContriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VolPFContri\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.VolPFContriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int GrossSalaryChallan {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.GrossSalaryChallanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GrossSalaryChallan\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.GrossSalaryChallanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EPF_EPS_DiffContri {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EPF_EPS_DiffContriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EPF_EPS_DiffContri\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EPF_EPS_DiffContriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EmprPFContri {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EmprPFContriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmprPFContri\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EmprPFContriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int AccNo21Amount {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.AccNo21AmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccNo21Amount\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.AccNo21AmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EmployerEPFContriDue {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EmployerEPFContriDueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployerEPFContriDue\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EmployerEPFContriDueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int EmployerEPFContriRemitt {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.EmployerEPFContriRemittColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployerEPFContriRemitt\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.EmployerEPFContriRemittColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal NCPDays {
                get {
                    try {
                        return ((decimal)(this[this.tablePFChallanReport.NCPDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NCPDays\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.NCPDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int RefundOfAdvance {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.RefundOfAdvanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RefundOfAdvance\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.RefundOfAdvanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ArrearEPFWage {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.ArrearEPFWageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ArrearEPFWage\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.ArrearEPFWageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ArrearEPFEEShare {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.ArrearEPFEEShareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ArrearEPFEEShare\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.ArrearEPFEEShareColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ArrearEPFERShare {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.ArrearEPFERShareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ArrearEPFERShare\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.ArrearEPFERShareColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int ArrearEPSShare {
                get {
                    try {
                        return ((int)(this[this.tablePFChallanReport.ArrearEPSShareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ArrearEPSShare\' in table \'PFChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFChallanReport.ArrearEPSShareColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ESIChallanReportDataTable : global::System.Data.TypedTableBase<ESIChallanReportRow> {
            
            private global::System.Data.DataColumn columnIPNumber;
            
            private global::System.Data.DataColumn columnIPName;
            
            private global::System.Data.DataColumn columnLastWorkingDay;
            
            private global::System.Data.DataColumn columnESIGross;
            
            private global::System.Data.DataColumn columnPayDays;
            
            private global::System.Data.DataColumn columnReasonCode;
            
            private global::System.Data.DataColumn columnSuppEmployeeESIAmount;
            
            private global::System.Data.DataColumn columnSuppEmployerESIAmount;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ESIChallanReportDataTable() {
                this.TableName = "ESIChallanReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ESIChallanReportDataTable(global::System.Data.DataTable table) {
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
            protected ESIChallanReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IPNumberColumn {
                get {
                    return this.columnIPNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IPNameColumn {
                get {
                    return this.columnIPName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LastWorkingDayColumn {
                get {
                    return this.columnLastWorkingDay;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ESIGrossColumn {
                get {
                    return this.columnESIGross;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PayDaysColumn {
                get {
                    return this.columnPayDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ReasonCodeColumn {
                get {
                    return this.columnReasonCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SuppEmployeeESIAmountColumn {
                get {
                    return this.columnSuppEmployeeESIAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SuppEmployerESIAmountColumn {
                get {
                    return this.columnSuppEmployerESIAmount;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIChallanReportRowChangeEventHandler ESIChallanReportRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIChallanReportRowChangeEventHandler ESIChallanReportRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIChallanReportRowChangeEventHandler ESIChallanReportRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIChallanReportRowChangeEventHandler ESIChallanReportRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddESIChallanReportRow(ESIChallanReportRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ESIChallanReportDataTable cln = ((ESIChallanReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ESIChallanReportDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnIPNumber = base.Columns["IPNumber"];
                this.columnIPName = base.Columns["IPName"];
                this.columnLastWorkingDay = base.Columns["LastWorkingDay"];
                this.columnESIGross = base.Columns["ESIGross"];
                this.columnPayDays = base.Columns["PayDays"];
                this.columnReasonCode = base.Columns["ReasonCode"];
                this.columnSuppEmployeeESIAmount = base.Columns["SuppEmployeeESIAmount"];
                this.columnSuppEmployerESIAmount = base.Columns["SuppEmployerESIAmount"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnIPNumber = new global::System.Data.DataColumn("IPNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPNumber);
                this.columnIPName = new global::System.Data.DataColumn("IPName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPName);
                this.columnLastWorkingDay = new global::System.Data.DataColumn("LastWorkingDay", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastWorkingDay);
                this.columnESIGross = new global::System.Data.DataColumn("ESIGross", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnESIGross);
                this.columnPayDays = new global::System.Data.DataColumn("PayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayDays);
                this.columnReasonCode = new global::System.Data.DataColumn("ReasonCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReasonCode);
                this.columnSuppEmployeeESIAmount = new global::System.Data.DataColumn("SuppEmployeeESIAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuppEmployeeESIAmount);
                this.columnSuppEmployerESIAmount = new global::System.Data.DataColumn("SuppEmployerESIAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuppEmployerESIAmount);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ESIChallanReportRow NewESIChallanReportRow() {
                return ((ESIChallanReportRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ESIChallanReportRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ESIChallanReportRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ESIChallanReportRowChanged != null)) {
                    this.ESIChallanReportRowChanged(this, new ESIChallanReportRowChangeEvent(((ESIChallanReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ESIChallanReportRowChanging != null)) {
                    this.ESIChallanReportRowChanging(this, new ESIChallanReportRowChangeEvent(((ESIChallanReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ESIChallanReportRowDeleted != null)) {
                    this.ESIChallanReportRowDeleted(this, new ESIChallanReportRowChangeEvent(((ESIChallanReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ESIChallanReportRowDeleting != null)) {
                    this.ESIChallanReportRowDeleting(this, new ESIChallanReportRowChangeEvent(((ESIChallanReportRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "ESIChallanReportDataTable";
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
        public partial class ESIChallanReportRow : global::System.Data.DataRow {
            
            private ESIChallanReportDataTable tableESIChallanReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ESIChallanReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableESIChallanReport = ((ESIChallanReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IPNumber {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.IPNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPNumber\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.IPNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IPName {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.IPNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPName\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.IPNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LastWorkingDay {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.LastWorkingDayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastWorkingDay\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.LastWorkingDayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ESIGross {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.ESIGrossColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESIGross\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.ESIGrossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PayDays {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.PayDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayDays\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.PayDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ReasonCode {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.ReasonCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReasonCode\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.ReasonCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SuppEmployeeESIAmount {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.SuppEmployeeESIAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SuppEmployeeESIAmount\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.SuppEmployeeESIAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SuppEmployerESIAmount {
                get {
                    try {
                        return ((string)(this[this.tableESIChallanReport.SuppEmployerESIAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SuppEmployerESIAmount\' in table \'ESIChallanReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIChallanReport.SuppEmployerESIAmountColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PFYearlyReportDataTable : global::System.Data.TypedTableBase<PFYearlyReportRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnDepartmentSName;
            
            private global::System.Data.DataColumn columnGrade;
            
            private global::System.Data.DataColumn columnTeam;
            
            private global::System.Data.DataColumn columnLocation;
            
            private global::System.Data.DataColumn columnCategorySName;
            
            private global::System.Data.DataColumn columnEmployementType;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnPFNumber;
            
            private global::System.Data.DataColumn columnAprEmployerPFGross;
            
            private global::System.Data.DataColumn columnAprEmployeePFGross;
            
            private global::System.Data.DataColumn columnAprEPFContriEE;
            
            private global::System.Data.DataColumn columnAprEPFContriER;
            
            private global::System.Data.DataColumn columnAprEPSContri;
            
            private global::System.Data.DataColumn columnMayEmployerPFGross;
            
            private global::System.Data.DataColumn columnMayEmployeePFGross;
            
            private global::System.Data.DataColumn columnMayEPFContriEE;
            
            private global::System.Data.DataColumn columnMayEPFContriER;
            
            private global::System.Data.DataColumn columnMayEPSContri;
            
            private global::System.Data.DataColumn columnJunEmployerPFGross;
            
            private global::System.Data.DataColumn columnJunEmployeePFGross;
            
            private global::System.Data.DataColumn columnJunEPFContriEE;
            
            private global::System.Data.DataColumn columnJunEPFContriER;
            
            private global::System.Data.DataColumn columnJunEPSContri;
            
            private global::System.Data.DataColumn columnJulEmployerPFGross;
            
            private global::System.Data.DataColumn columnJulEmployeePFGross;
            
            private global::System.Data.DataColumn columnJulEPFContriEE;
            
            private global::System.Data.DataColumn columnJulEPFContriER;
            
            private global::System.Data.DataColumn columnJulEPSContri;
            
            private global::System.Data.DataColumn columnAugEmployerPFGross;
            
            private global::System.Data.DataColumn columnAugEmployeePFGross;
            
            private global::System.Data.DataColumn columnAugEPFContriEE;
            
            private global::System.Data.DataColumn columnAugEPFContriER;
            
            private global::System.Data.DataColumn columnAugEPSContri;
            
            private global::System.Data.DataColumn columnSepEmployerPFGross;
            
            private global::System.Data.DataColumn columnSepEmployeePFGross;
            
            private global::System.Data.DataColumn columnSepEPFContriEE;
            
            private global::System.Data.DataColumn columnSepEPFContriER;
            
            private global::System.Data.DataColumn columnSepEPSContri;
            
            private global::System.Data.DataColumn columnOctEmployerPFGross;
            
            private global::System.Data.DataColumn columnOctEmployeePFGross;
            
            private global::System.Data.DataColumn columnOctEPFContriEE;
            
            private global::System.Data.DataColumn columnOctEPFContriER;
            
            private global::System.Data.DataColumn columnOctEPSContri;
            
            private global::System.Data.DataColumn columnNovEmployerPFGross;
            
            private global::System.Data.DataColumn columnNovEmployeePFGross;
            
            private global::System.Data.DataColumn columnNovEPFContriEE;
            
            private global::System.Data.DataColumn columnNovEPFContriER;
            
            private global::System.Data.DataColumn columnNovEPSContri;
            
            private global::System.Data.DataColumn columnDecEmployerPFGross;
            
            private global::System.Data.DataColumn columnDecEmployeePFGross;
            
            private global::System.Data.DataColumn columnDecEPFContriEE;
            
            private global::System.Data.DataColumn columnDecEPFContriER;
            
            private global::System.Data.DataColumn columnDecEPSContri;
            
            private global::System.Data.DataColumn columnJanEmployerPFGross;
            
            private global::System.Data.DataColumn columnJanEmployeePFGross;
            
            private global::System.Data.DataColumn columnJanEPFContriEE;
            
            private global::System.Data.DataColumn columnJanEPFContriER;
            
            private global::System.Data.DataColumn columnJanEPSContri;
            
            private global::System.Data.DataColumn columnFebEmployerPFGross;
            
            private global::System.Data.DataColumn columnFebEmployeePFGross;
            
            private global::System.Data.DataColumn columnFebEPFContriEE;
            
            private global::System.Data.DataColumn columnFebEPFContriER;
            
            private global::System.Data.DataColumn columnFebEPSContri;
            
            private global::System.Data.DataColumn columnMarEmployerPFGross;
            
            private global::System.Data.DataColumn columnMarEmployeePFGross;
            
            private global::System.Data.DataColumn columnMarEPFContriEE;
            
            private global::System.Data.DataColumn columnMarEPFContriER;
            
            private global::System.Data.DataColumn columnMarEPSContri;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PFYearlyReportDataTable() {
                this.TableName = "PFYearlyReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PFYearlyReportDataTable(global::System.Data.DataTable table) {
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
            protected PFYearlyReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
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
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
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
            public global::System.Data.DataColumn PFNumberColumn {
                get {
                    return this.columnPFNumber;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFYearlyReportRowChangeEventHandler PFYearlyReportRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFYearlyReportRowChangeEventHandler PFYearlyReportRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFYearlyReportRowChangeEventHandler PFYearlyReportRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PFYearlyReportRowChangeEventHandler PFYearlyReportRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPFYearlyReportRow(PFYearlyReportRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PFYearlyReportDataTable cln = ((PFYearlyReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PFYearlyReportDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnLocation = base.Columns["Location"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnPFNumber = base.Columns["PFNumber"];
                this.columnAprEmployerPFGross = base.Columns["AprEmployerPFGross"];
                this.columnAprEmployeePFGross = base.Columns["AprEmployeePFGross"];
                this.columnAprEPFContriEE = base.Columns["AprEPFContriEE"];
                this.columnAprEPFContriER = base.Columns["AprEPFContriER"];
                this.columnAprEPSContri = base.Columns["AprEPSContri"];
                this.columnMayEmployerPFGross = base.Columns["MayEmployerPFGross"];
                this.columnMayEmployeePFGross = base.Columns["MayEmployeePFGross"];
                this.columnMayEPFContriEE = base.Columns["MayEPFContriEE"];
                this.columnMayEPFContriER = base.Columns["MayEPFContriER"];
                this.columnMayEPSContri = base.Columns["MayEPSContri"];
                this.columnJunEmployerPFGross = base.Columns["JunEmployerPFGross"];
                this.columnJunEmployeePFGross = base.Columns["JunEmployeePFGross"];
                this.columnJunEPFContriEE = base.Columns["JunEPFContriEE"];
                this.columnJunEPFContriER = base.Columns["JunEPFContriER"];
                this.columnJunEPSContri = base.Columns["JunEPSContri"];
                this.columnJulEmployerPFGross = base.Columns["JulEmployerPFGross"];
                this.columnJulEmployeePFGross = base.Columns["JulEmployeePFGross"];
                this.columnJulEPFContriEE = base.Columns["JulEPFContriEE"];
                this.columnJulEPFContriER = base.Columns["JulEPFContriER"];
                this.columnJulEPSContri = base.Columns["JulEPSContri"];
                this.columnAugEmployerPFGross = base.Columns["AugEmployerPFGross"];
                this.columnAugEmployeePFGross = base.Columns["AugEmployeePFGross"];
                this.columnAugEPFContriEE = base.Columns["AugEPFContriEE"];
                this.columnAugEPFContriER = base.Columns["AugEPFContriER"];
                this.columnAugEPSContri = base.Columns["AugEPSContri"];
                this.columnSepEmployerPFGross = base.Columns["SepEmployerPFGross"];
                this.columnSepEmployeePFGross = base.Columns["SepEmployeePFGross"];
                this.columnSepEPFContriEE = base.Columns["SepEPFContriEE"];
                this.columnSepEPFContriER = base.Columns["SepEPFContriER"];
                this.columnSepEPSContri = base.Columns["SepEPSContri"];
                this.columnOctEmployerPFGross = base.Columns["OctEmployerPFGross"];
                this.columnOctEmployeePFGross = base.Columns["OctEmployeePFGross"];
                this.columnOctEPFContriEE = base.Columns["OctEPFContriEE"];
                this.columnOctEPFContriER = base.Columns["OctEPFContriER"];
                this.columnOctEPSContri = base.Columns["OctEPSContri"];
                this.columnNovEmployerPFGross = base.Columns["NovEmployerPFGross"];
                this.columnNovEmployeePFGross = base.Columns["NovEmployeePFGross"];
                this.columnNovEPFContriEE = base.Columns["NovEPFContriEE"];
                this.columnNovEPFContriER = base.Columns["NovEPFContriER"];
                this.columnNovEPSContri = base.Columns["NovEPSContri"];
                this.columnDecEmployerPFGross = base.Columns["DecEmployerPFGross"];
                this.columnDecEmployeePFGross = base.Columns["DecEmployeePFGross"];
                this.columnDecEPFContriEE = base.Columns["DecEPFContriEE"];
                this.columnDecEPFContriER = base.Columns["DecEPFContriER"];
                this.columnDecEPSContri = base.Columns["DecEPSContri"];
                this.columnJanEmployerPFGross = base.Columns["JanEmployerPFGross"];
                this.columnJanEmployeePFGross = base.Columns["JanEmployeePFGross"];
                this.columnJanEPFContriEE = base.Columns["JanEPFContriEE"];
                this.columnJanEPFContriER = base.Columns["JanEPFContriER"];
                this.columnJanEPSContri = base.Columns["JanEPSContri"];
                this.columnFebEmployerPFGross = base.Columns["FebEmployerPFGross"];
                this.columnFebEmployeePFGross = base.Columns["FebEmployeePFGross"];
                this.columnFebEPFContriEE = base.Columns["FebEPFContriEE"];
                this.columnFebEPFContriER = base.Columns["FebEPFContriER"];
                this.columnFebEPSContri = base.Columns["FebEPSContri"];
                this.columnMarEmployerPFGross = base.Columns["MarEmployerPFGross"];
                this.columnMarEmployeePFGross = base.Columns["MarEmployeePFGross"];
                this.columnMarEPFContriEE = base.Columns["MarEPFContriEE"];
                this.columnMarEPFContriER = base.Columns["MarEPFContriER"];
                this.columnMarEPSContri = base.Columns["MarEPSContri"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnPFNumber = new global::System.Data.DataColumn("PFNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPFNumber);
                this.columnAprEmployerPFGross = new global::System.Data.DataColumn("AprEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprEmployerPFGross);
                this.columnAprEmployeePFGross = new global::System.Data.DataColumn("AprEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprEmployeePFGross);
                this.columnAprEPFContriEE = new global::System.Data.DataColumn("AprEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprEPFContriEE);
                this.columnAprEPFContriER = new global::System.Data.DataColumn("AprEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprEPFContriER);
                this.columnAprEPSContri = new global::System.Data.DataColumn("AprEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprEPSContri);
                this.columnMayEmployerPFGross = new global::System.Data.DataColumn("MayEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayEmployerPFGross);
                this.columnMayEmployeePFGross = new global::System.Data.DataColumn("MayEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayEmployeePFGross);
                this.columnMayEPFContriEE = new global::System.Data.DataColumn("MayEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayEPFContriEE);
                this.columnMayEPFContriER = new global::System.Data.DataColumn("MayEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayEPFContriER);
                this.columnMayEPSContri = new global::System.Data.DataColumn("MayEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayEPSContri);
                this.columnJunEmployerPFGross = new global::System.Data.DataColumn("JunEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunEmployerPFGross);
                this.columnJunEmployeePFGross = new global::System.Data.DataColumn("JunEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunEmployeePFGross);
                this.columnJunEPFContriEE = new global::System.Data.DataColumn("JunEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunEPFContriEE);
                this.columnJunEPFContriER = new global::System.Data.DataColumn("JunEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunEPFContriER);
                this.columnJunEPSContri = new global::System.Data.DataColumn("JunEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunEPSContri);
                this.columnJulEmployerPFGross = new global::System.Data.DataColumn("JulEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulEmployerPFGross);
                this.columnJulEmployeePFGross = new global::System.Data.DataColumn("JulEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulEmployeePFGross);
                this.columnJulEPFContriEE = new global::System.Data.DataColumn("JulEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulEPFContriEE);
                this.columnJulEPFContriER = new global::System.Data.DataColumn("JulEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulEPFContriER);
                this.columnJulEPSContri = new global::System.Data.DataColumn("JulEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulEPSContri);
                this.columnAugEmployerPFGross = new global::System.Data.DataColumn("AugEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugEmployerPFGross);
                this.columnAugEmployeePFGross = new global::System.Data.DataColumn("AugEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugEmployeePFGross);
                this.columnAugEPFContriEE = new global::System.Data.DataColumn("AugEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugEPFContriEE);
                this.columnAugEPFContriER = new global::System.Data.DataColumn("AugEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugEPFContriER);
                this.columnAugEPSContri = new global::System.Data.DataColumn("AugEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugEPSContri);
                this.columnSepEmployerPFGross = new global::System.Data.DataColumn("SepEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepEmployerPFGross);
                this.columnSepEmployeePFGross = new global::System.Data.DataColumn("SepEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepEmployeePFGross);
                this.columnSepEPFContriEE = new global::System.Data.DataColumn("SepEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepEPFContriEE);
                this.columnSepEPFContriER = new global::System.Data.DataColumn("SepEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepEPFContriER);
                this.columnSepEPSContri = new global::System.Data.DataColumn("SepEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepEPSContri);
                this.columnOctEmployerPFGross = new global::System.Data.DataColumn("OctEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctEmployerPFGross);
                this.columnOctEmployeePFGross = new global::System.Data.DataColumn("OctEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctEmployeePFGross);
                this.columnOctEPFContriEE = new global::System.Data.DataColumn("OctEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctEPFContriEE);
                this.columnOctEPFContriER = new global::System.Data.DataColumn("OctEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctEPFContriER);
                this.columnOctEPSContri = new global::System.Data.DataColumn("OctEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctEPSContri);
                this.columnNovEmployerPFGross = new global::System.Data.DataColumn("NovEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovEmployerPFGross);
                this.columnNovEmployeePFGross = new global::System.Data.DataColumn("NovEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovEmployeePFGross);
                this.columnNovEPFContriEE = new global::System.Data.DataColumn("NovEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovEPFContriEE);
                this.columnNovEPFContriER = new global::System.Data.DataColumn("NovEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovEPFContriER);
                this.columnNovEPSContri = new global::System.Data.DataColumn("NovEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovEPSContri);
                this.columnDecEmployerPFGross = new global::System.Data.DataColumn("DecEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecEmployerPFGross);
                this.columnDecEmployeePFGross = new global::System.Data.DataColumn("DecEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecEmployeePFGross);
                this.columnDecEPFContriEE = new global::System.Data.DataColumn("DecEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecEPFContriEE);
                this.columnDecEPFContriER = new global::System.Data.DataColumn("DecEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecEPFContriER);
                this.columnDecEPSContri = new global::System.Data.DataColumn("DecEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecEPSContri);
                this.columnJanEmployerPFGross = new global::System.Data.DataColumn("JanEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanEmployerPFGross);
                this.columnJanEmployeePFGross = new global::System.Data.DataColumn("JanEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanEmployeePFGross);
                this.columnJanEPFContriEE = new global::System.Data.DataColumn("JanEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanEPFContriEE);
                this.columnJanEPFContriER = new global::System.Data.DataColumn("JanEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanEPFContriER);
                this.columnJanEPSContri = new global::System.Data.DataColumn("JanEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanEPSContri);
                this.columnFebEmployerPFGross = new global::System.Data.DataColumn("FebEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebEmployerPFGross);
                this.columnFebEmployeePFGross = new global::System.Data.DataColumn("FebEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebEmployeePFGross);
                this.columnFebEPFContriEE = new global::System.Data.DataColumn("FebEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebEPFContriEE);
                this.columnFebEPFContriER = new global::System.Data.DataColumn("FebEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebEPFContriER);
                this.columnFebEPSContri = new global::System.Data.DataColumn("FebEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebEPSContri);
                this.columnMarEmployerPFGross = new global::System.Data.DataColumn("MarEmployerPFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarEmployerPFGross);
                this.columnMarEmployeePFGross = new global::System.Data.DataColumn("MarEmployeePFGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarEmployeePFGross);
                this.columnMarEPFContriEE = new global::System.Data.DataColumn("MarEPFContriEE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarEPFContriEE);
                this.columnMarEPFContriER = new global::System.Data.DataColumn("MarEPFContriER", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarEPFContriER);
                this.columnMarEPSContri = new global::System.Data.DataColumn("MarEPSContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarEPSContri);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PFYearlyReportRow NewPFYearlyReportRow() {
                return ((PFYearlyReportRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PFYearlyReportRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PFYearlyReportRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PFYearlyReportRowChanged != null)) {
                    this.PFYearlyReportRowChanged(this, new PFYearlyReportRowChangeEvent(((PFYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PFYearlyReportRowChanging != null)) {
                    this.PFYearlyReportRowChanging(this, new PFYearlyReportRowChangeEvent(((PFYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PFYearlyReportRowDeleted != null)) {
                    this.PFYearlyReportRowDeleted(this, new PFYearlyReportRowChangeEvent(((PFYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PFYearlyReportRowDeleting != null)) {
                    this.PFYearlyReportRowDeleting(this, new PFYearlyReportRowChangeEvent(((PFYearlyReportRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "PFYearlyReportDataTable";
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
        public partial class PFYearlyReportRow : global::System.Data.DataRow {
            
            private PFYearlyReportDataTable tablePFYearlyReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PFYearlyReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePFYearlyReport = ((PFYearlyReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.DepartmentSNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.GradeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.TeamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.LocationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.CategorySNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.EmployementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PFNumber {
                get {
                    try {
                        return ((string)(this[this.tablePFYearlyReport.PFNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PFNumber\' in table \'PFYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePFYearlyReport.PFNumberColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ESIYearlyReportDataTable : global::System.Data.TypedTableBase<ESIYearlyReportRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnDepartmentSName;
            
            private global::System.Data.DataColumn columnGrade;
            
            private global::System.Data.DataColumn columnTeam;
            
            private global::System.Data.DataColumn columnLocation;
            
            private global::System.Data.DataColumn columnCategorySName;
            
            private global::System.Data.DataColumn columnEmployementType;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnESINumber;
            
            private global::System.Data.DataColumn columnAprESIGross;
            
            private global::System.Data.DataColumn columnAprESIEEContri;
            
            private global::System.Data.DataColumn columnAprESIERContri;
            
            private global::System.Data.DataColumn columnMayESIGross;
            
            private global::System.Data.DataColumn columnMayESIEEContri;
            
            private global::System.Data.DataColumn columnMayESIERContri;
            
            private global::System.Data.DataColumn columnJunESIGross;
            
            private global::System.Data.DataColumn columnJunESIEEContri;
            
            private global::System.Data.DataColumn columnJunESIERContri;
            
            private global::System.Data.DataColumn columnJulESIGross;
            
            private global::System.Data.DataColumn columnJulESIEEContri;
            
            private global::System.Data.DataColumn columnJulESIERContri;
            
            private global::System.Data.DataColumn columnAugESIGross;
            
            private global::System.Data.DataColumn columnAugESIEEContri;
            
            private global::System.Data.DataColumn columnAugESIERContri;
            
            private global::System.Data.DataColumn columnSepESIGross;
            
            private global::System.Data.DataColumn columnSepESIEEContri;
            
            private global::System.Data.DataColumn columnSepESIERContri;
            
            private global::System.Data.DataColumn columnOctESIGross;
            
            private global::System.Data.DataColumn columnOctESIEEContri;
            
            private global::System.Data.DataColumn columnOctESIERContri;
            
            private global::System.Data.DataColumn columnNovESIGross;
            
            private global::System.Data.DataColumn columnNovESIEEContri;
            
            private global::System.Data.DataColumn columnNovESIERContri;
            
            private global::System.Data.DataColumn columnDecESIGross;
            
            private global::System.Data.DataColumn columnDecESIEEContri;
            
            private global::System.Data.DataColumn columnDecESIERContri;
            
            private global::System.Data.DataColumn columnJanESIGross;
            
            private global::System.Data.DataColumn columnJanESIEEContri;
            
            private global::System.Data.DataColumn columnJanESIERContri;
            
            private global::System.Data.DataColumn columnFebESIGross;
            
            private global::System.Data.DataColumn columnFebESIEEContri;
            
            private global::System.Data.DataColumn columnFebESIERContri;
            
            private global::System.Data.DataColumn columnMarESIGross;
            
            private global::System.Data.DataColumn columnMarESIEEContri;
            
            private global::System.Data.DataColumn columnMarESIERContri;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ESIYearlyReportDataTable() {
                this.TableName = "ESIYearlyReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ESIYearlyReportDataTable(global::System.Data.DataTable table) {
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
            protected ESIYearlyReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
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
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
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
            public global::System.Data.DataColumn ESINumberColumn {
                get {
                    return this.columnESINumber;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIYearlyReportRowChangeEventHandler ESIYearlyReportRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIYearlyReportRowChangeEventHandler ESIYearlyReportRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIYearlyReportRowChangeEventHandler ESIYearlyReportRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event ESIYearlyReportRowChangeEventHandler ESIYearlyReportRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddESIYearlyReportRow(ESIYearlyReportRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ESIYearlyReportDataTable cln = ((ESIYearlyReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ESIYearlyReportDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnLocation = base.Columns["Location"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnESINumber = base.Columns["ESINumber"];
                this.columnAprESIGross = base.Columns["AprESIGross"];
                this.columnAprESIEEContri = base.Columns["AprESIEEContri"];
                this.columnAprESIERContri = base.Columns["AprESIERContri"];
                this.columnMayESIGross = base.Columns["MayESIGross"];
                this.columnMayESIEEContri = base.Columns["MayESIEEContri"];
                this.columnMayESIERContri = base.Columns["MayESIERContri"];
                this.columnJunESIGross = base.Columns["JunESIGross"];
                this.columnJunESIEEContri = base.Columns["JunESIEEContri"];
                this.columnJunESIERContri = base.Columns["JunESIERContri"];
                this.columnJulESIGross = base.Columns["JulESIGross"];
                this.columnJulESIEEContri = base.Columns["JulESIEEContri"];
                this.columnJulESIERContri = base.Columns["JulESIERContri"];
                this.columnAugESIGross = base.Columns["AugESIGross"];
                this.columnAugESIEEContri = base.Columns["AugESIEEContri"];
                this.columnAugESIERContri = base.Columns["AugESIERContri"];
                this.columnSepESIGross = base.Columns["SepESIGross"];
                this.columnSepESIEEContri = base.Columns["SepESIEEContri"];
                this.columnSepESIERContri = base.Columns["SepESIERContri"];
                this.columnOctESIGross = base.Columns["OctESIGross"];
                this.columnOctESIEEContri = base.Columns["OctESIEEContri"];
                this.columnOctESIERContri = base.Columns["OctESIERContri"];
                this.columnNovESIGross = base.Columns["NovESIGross"];
                this.columnNovESIEEContri = base.Columns["NovESIEEContri"];
                this.columnNovESIERContri = base.Columns["NovESIERContri"];
                this.columnDecESIGross = base.Columns["DecESIGross"];
                this.columnDecESIEEContri = base.Columns["DecESIEEContri"];
                this.columnDecESIERContri = base.Columns["DecESIERContri"];
                this.columnJanESIGross = base.Columns["JanESIGross"];
                this.columnJanESIEEContri = base.Columns["JanESIEEContri"];
                this.columnJanESIERContri = base.Columns["JanESIERContri"];
                this.columnFebESIGross = base.Columns["FebESIGross"];
                this.columnFebESIEEContri = base.Columns["FebESIEEContri"];
                this.columnFebESIERContri = base.Columns["FebESIERContri"];
                this.columnMarESIGross = base.Columns["MarESIGross"];
                this.columnMarESIEEContri = base.Columns["MarESIEEContri"];
                this.columnMarESIERContri = base.Columns["MarESIERContri"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnESINumber = new global::System.Data.DataColumn("ESINumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnESINumber);
                this.columnAprESIGross = new global::System.Data.DataColumn("AprESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprESIGross);
                this.columnAprESIEEContri = new global::System.Data.DataColumn("AprESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprESIEEContri);
                this.columnAprESIERContri = new global::System.Data.DataColumn("AprESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprESIERContri);
                this.columnMayESIGross = new global::System.Data.DataColumn("MayESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayESIGross);
                this.columnMayESIEEContri = new global::System.Data.DataColumn("MayESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayESIEEContri);
                this.columnMayESIERContri = new global::System.Data.DataColumn("MayESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayESIERContri);
                this.columnJunESIGross = new global::System.Data.DataColumn("JunESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunESIGross);
                this.columnJunESIEEContri = new global::System.Data.DataColumn("JunESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunESIEEContri);
                this.columnJunESIERContri = new global::System.Data.DataColumn("JunESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunESIERContri);
                this.columnJulESIGross = new global::System.Data.DataColumn("JulESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulESIGross);
                this.columnJulESIEEContri = new global::System.Data.DataColumn("JulESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulESIEEContri);
                this.columnJulESIERContri = new global::System.Data.DataColumn("JulESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulESIERContri);
                this.columnAugESIGross = new global::System.Data.DataColumn("AugESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugESIGross);
                this.columnAugESIEEContri = new global::System.Data.DataColumn("AugESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugESIEEContri);
                this.columnAugESIERContri = new global::System.Data.DataColumn("AugESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugESIERContri);
                this.columnSepESIGross = new global::System.Data.DataColumn("SepESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepESIGross);
                this.columnSepESIEEContri = new global::System.Data.DataColumn("SepESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepESIEEContri);
                this.columnSepESIERContri = new global::System.Data.DataColumn("SepESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepESIERContri);
                this.columnOctESIGross = new global::System.Data.DataColumn("OctESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctESIGross);
                this.columnOctESIEEContri = new global::System.Data.DataColumn("OctESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctESIEEContri);
                this.columnOctESIERContri = new global::System.Data.DataColumn("OctESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctESIERContri);
                this.columnNovESIGross = new global::System.Data.DataColumn("NovESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovESIGross);
                this.columnNovESIEEContri = new global::System.Data.DataColumn("NovESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovESIEEContri);
                this.columnNovESIERContri = new global::System.Data.DataColumn("NovESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovESIERContri);
                this.columnDecESIGross = new global::System.Data.DataColumn("DecESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecESIGross);
                this.columnDecESIEEContri = new global::System.Data.DataColumn("DecESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecESIEEContri);
                this.columnDecESIERContri = new global::System.Data.DataColumn("DecESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecESIERContri);
                this.columnJanESIGross = new global::System.Data.DataColumn("JanESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanESIGross);
                this.columnJanESIEEContri = new global::System.Data.DataColumn("JanESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanESIEEContri);
                this.columnJanESIERContri = new global::System.Data.DataColumn("JanESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanESIERContri);
                this.columnFebESIGross = new global::System.Data.DataColumn("FebESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebESIGross);
                this.columnFebESIEEContri = new global::System.Data.DataColumn("FebESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebESIEEContri);
                this.columnFebESIERContri = new global::System.Data.DataColumn("FebESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebESIERContri);
                this.columnMarESIGross = new global::System.Data.DataColumn("MarESIGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarESIGross);
                this.columnMarESIEEContri = new global::System.Data.DataColumn("MarESIEEContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarESIEEContri);
                this.columnMarESIERContri = new global::System.Data.DataColumn("MarESIERContri", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarESIERContri);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public ESIYearlyReportRow NewESIYearlyReportRow() {
                return ((ESIYearlyReportRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ESIYearlyReportRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ESIYearlyReportRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ESIYearlyReportRowChanged != null)) {
                    this.ESIYearlyReportRowChanged(this, new ESIYearlyReportRowChangeEvent(((ESIYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ESIYearlyReportRowChanging != null)) {
                    this.ESIYearlyReportRowChanging(this, new ESIYearlyReportRowChangeEvent(((ESIYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ESIYearlyReportRowDeleted != null)) {
                    this.ESIYearlyReportRowDeleted(this, new ESIYearlyReportRowChangeEvent(((ESIYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ESIYearlyReportRowDeleting != null)) {
                    this.ESIYearlyReportRowDeleting(this, new ESIYearlyReportRowChangeEvent(((ESIYearlyReportRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "ESIYearlyReportDataTable";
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
        public partial class ESIYearlyReportRow : global::System.Data.DataRow {
            
            private ESIYearlyReportDataTable tableESIYearlyReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal ESIYearlyReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableESIYearlyReport = ((ESIYearlyReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.DepartmentSNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.GradeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.TeamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.LocationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.CategorySNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.EmployementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ESINumber {
                get {
                    try {
                        return ((string)(this[this.tableESIYearlyReport.ESINumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ESINumber\' in table \'ESIYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableESIYearlyReport.ESINumberColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PTYearlyReportDataTable : global::System.Data.TypedTableBase<PTYearlyReportRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnDepartmentSName;
            
            private global::System.Data.DataColumn columnGrade;
            
            private global::System.Data.DataColumn columnTeam;
            
            private global::System.Data.DataColumn columnLocation;
            
            private global::System.Data.DataColumn columnCategorySName;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnAprPTGross;
            
            private global::System.Data.DataColumn columnAprPTDeducted;
            
            private global::System.Data.DataColumn columnMayPTGross;
            
            private global::System.Data.DataColumn columnMayPTDeducted;
            
            private global::System.Data.DataColumn columnJunPTGross;
            
            private global::System.Data.DataColumn columnJunPTDeducted;
            
            private global::System.Data.DataColumn columnJulPTGross;
            
            private global::System.Data.DataColumn columnJulPTDeducted;
            
            private global::System.Data.DataColumn columnAugPTGross;
            
            private global::System.Data.DataColumn columnAugPTDeducted;
            
            private global::System.Data.DataColumn columnSepPTGross;
            
            private global::System.Data.DataColumn columnSepPTDeducted;
            
            private global::System.Data.DataColumn columnOctPTGross;
            
            private global::System.Data.DataColumn columnOctPTDeducted;
            
            private global::System.Data.DataColumn columnNovPTGross;
            
            private global::System.Data.DataColumn columnNovPTDeducted;
            
            private global::System.Data.DataColumn columnDecPTGross;
            
            private global::System.Data.DataColumn columnDecPTDeducted;
            
            private global::System.Data.DataColumn columnJanPTGross;
            
            private global::System.Data.DataColumn columnJanPTDeducted;
            
            private global::System.Data.DataColumn columnFebPTGross;
            
            private global::System.Data.DataColumn columnFebPTDeducted;
            
            private global::System.Data.DataColumn columnMarPTGross;
            
            private global::System.Data.DataColumn columnMarPTDeducted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PTYearlyReportDataTable() {
                this.TableName = "PTYearlyReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PTYearlyReportDataTable(global::System.Data.DataTable table) {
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
            protected PTYearlyReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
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
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PTYearlyReportRowChangeEventHandler PTYearlyReportRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PTYearlyReportRowChangeEventHandler PTYearlyReportRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PTYearlyReportRowChangeEventHandler PTYearlyReportRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event PTYearlyReportRowChangeEventHandler PTYearlyReportRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddPTYearlyReportRow(PTYearlyReportRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PTYearlyReportDataTable cln = ((PTYearlyReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PTYearlyReportDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnLocation = base.Columns["Location"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnAprPTGross = base.Columns["AprPTGross"];
                this.columnAprPTDeducted = base.Columns["AprPTDeducted"];
                this.columnMayPTGross = base.Columns["MayPTGross"];
                this.columnMayPTDeducted = base.Columns["MayPTDeducted"];
                this.columnJunPTGross = base.Columns["JunPTGross"];
                this.columnJunPTDeducted = base.Columns["JunPTDeducted"];
                this.columnJulPTGross = base.Columns["JulPTGross"];
                this.columnJulPTDeducted = base.Columns["JulPTDeducted"];
                this.columnAugPTGross = base.Columns["AugPTGross"];
                this.columnAugPTDeducted = base.Columns["AugPTDeducted"];
                this.columnSepPTGross = base.Columns["SepPTGross"];
                this.columnSepPTDeducted = base.Columns["SepPTDeducted"];
                this.columnOctPTGross = base.Columns["OctPTGross"];
                this.columnOctPTDeducted = base.Columns["OctPTDeducted"];
                this.columnNovPTGross = base.Columns["NovPTGross"];
                this.columnNovPTDeducted = base.Columns["NovPTDeducted"];
                this.columnDecPTGross = base.Columns["DecPTGross"];
                this.columnDecPTDeducted = base.Columns["DecPTDeducted"];
                this.columnJanPTGross = base.Columns["JanPTGross"];
                this.columnJanPTDeducted = base.Columns["JanPTDeducted"];
                this.columnFebPTGross = base.Columns["FebPTGross"];
                this.columnFebPTDeducted = base.Columns["FebPTDeducted"];
                this.columnMarPTGross = base.Columns["MarPTGross"];
                this.columnMarPTDeducted = base.Columns["MarPTDeducted"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnAprPTGross = new global::System.Data.DataColumn("AprPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprPTGross);
                this.columnAprPTDeducted = new global::System.Data.DataColumn("AprPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAprPTDeducted);
                this.columnMayPTGross = new global::System.Data.DataColumn("MayPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayPTGross);
                this.columnMayPTDeducted = new global::System.Data.DataColumn("MayPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMayPTDeducted);
                this.columnJunPTGross = new global::System.Data.DataColumn("JunPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunPTGross);
                this.columnJunPTDeducted = new global::System.Data.DataColumn("JunPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJunPTDeducted);
                this.columnJulPTGross = new global::System.Data.DataColumn("JulPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulPTGross);
                this.columnJulPTDeducted = new global::System.Data.DataColumn("JulPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJulPTDeducted);
                this.columnAugPTGross = new global::System.Data.DataColumn("AugPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugPTGross);
                this.columnAugPTDeducted = new global::System.Data.DataColumn("AugPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAugPTDeducted);
                this.columnSepPTGross = new global::System.Data.DataColumn("SepPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepPTGross);
                this.columnSepPTDeducted = new global::System.Data.DataColumn("SepPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSepPTDeducted);
                this.columnOctPTGross = new global::System.Data.DataColumn("OctPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctPTGross);
                this.columnOctPTDeducted = new global::System.Data.DataColumn("OctPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOctPTDeducted);
                this.columnNovPTGross = new global::System.Data.DataColumn("NovPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovPTGross);
                this.columnNovPTDeducted = new global::System.Data.DataColumn("NovPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNovPTDeducted);
                this.columnDecPTGross = new global::System.Data.DataColumn("DecPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecPTGross);
                this.columnDecPTDeducted = new global::System.Data.DataColumn("DecPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDecPTDeducted);
                this.columnJanPTGross = new global::System.Data.DataColumn("JanPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanPTGross);
                this.columnJanPTDeducted = new global::System.Data.DataColumn("JanPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJanPTDeducted);
                this.columnFebPTGross = new global::System.Data.DataColumn("FebPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebPTGross);
                this.columnFebPTDeducted = new global::System.Data.DataColumn("FebPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFebPTDeducted);
                this.columnMarPTGross = new global::System.Data.DataColumn("MarPTGross", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarPTGross);
                this.columnMarPTDeducted = new global::System.Data.DataColumn("MarPTDeducted", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarPTDeducted);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public PTYearlyReportRow NewPTYearlyReportRow() {
                return ((PTYearlyReportRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PTYearlyReportRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PTYearlyReportRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PTYearlyReportRowChanged != null)) {
                    this.PTYearlyReportRowChanged(this, new PTYearlyReportRowChangeEvent(((PTYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PTYearlyReportRowChanging != null)) {
                    this.PTYearlyReportRowChanging(this, new PTYearlyReportRowChangeEvent(((PTYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PTYearlyReportRowDeleted != null)) {
                    this.PTYearlyReportRowDeleted(this, new PTYearlyReportRowChangeEvent(((PTYearlyReportRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PTYearlyReportRowDeleting != null)) {
                    this.PTYearlyReportRowDeleting(this, new PTYearlyReportRowChangeEvent(((PTYearlyReportRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "PTYearlyReportDataTable";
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
        public partial class PTYearlyReportRow : global::System.Data.DataRow {
            
            private PTYearlyReportDataTable tablePTYearlyReport;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal PTYearlyReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePTYearlyReport = ((PTYearlyReportDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.DepartmentSNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.GradeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.TeamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.LocationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.CategorySNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tablePTYearlyReport.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'PTYearlyReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePTYearlyReport.DesignationColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EmployeeLoanDataTable : global::System.Data.TypedTableBase<EmployeeLoanRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeLoanDataTable() {
                this.TableName = "EmployeeLoan";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeLoanDataTable(global::System.Data.DataTable table) {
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
            protected EmployeeLoanDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeLoanRowChangeEventHandler EmployeeLoanRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeLoanRowChangeEventHandler EmployeeLoanRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeLoanRowChangeEventHandler EmployeeLoanRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeLoanRowChangeEventHandler EmployeeLoanRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddEmployeeLoanRow(EmployeeLoanRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                EmployeeLoanDataTable cln = ((EmployeeLoanDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmployeeLoanDataTable();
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
            public EmployeeLoanRow NewEmployeeLoanRow() {
                return ((EmployeeLoanRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmployeeLoanRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(EmployeeLoanRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EmployeeLoanRowChanged != null)) {
                    this.EmployeeLoanRowChanged(this, new EmployeeLoanRowChangeEvent(((EmployeeLoanRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EmployeeLoanRowChanging != null)) {
                    this.EmployeeLoanRowChanging(this, new EmployeeLoanRowChangeEvent(((EmployeeLoanRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EmployeeLoanRowDeleted != null)) {
                    this.EmployeeLoanRowDeleted(this, new EmployeeLoanRowChangeEvent(((EmployeeLoanRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EmployeeLoanRowDeleting != null)) {
                    this.EmployeeLoanRowDeleting(this, new EmployeeLoanRowChangeEvent(((EmployeeLoanRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "EmployeeLoanDataTable";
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
        public partial class EmployeeLoanRow : global::System.Data.DataRow {
            
            private EmployeeLoanDataTable tableEmployeeLoan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeLoanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeLoan = ((EmployeeLoanDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EmployeeAdvanceDataTable : global::System.Data.TypedTableBase<EmployeeAdvanceRow> {
            
            private global::System.Data.DataColumn columnEmployeeCode;
            
            private global::System.Data.DataColumn columnEmployeeName;
            
            private global::System.Data.DataColumn columnDepartmentSName;
            
            private global::System.Data.DataColumn columnGrade;
            
            private global::System.Data.DataColumn columnTeam;
            
            private global::System.Data.DataColumn columnLocation;
            
            private global::System.Data.DataColumn columnCategorySName;
            
            private global::System.Data.DataColumn columnEmployementType;
            
            private global::System.Data.DataColumn columnDesignation;
            
            private global::System.Data.DataColumn columnAdvanceName;
            
            private global::System.Data.DataColumn columnIssueDate;
            
            private global::System.Data.DataColumn columnPrincipalAmount;
            
            private global::System.Data.DataColumn columnRateOfInterest;
            
            private global::System.Data.DataColumn columnRecoverFrom;
            
            private global::System.Data.DataColumn columnIsNoToRecover;
            
            private global::System.Data.DataColumn columnLumpSum;
            
            private global::System.Data.DataColumn columnNoOfInstallement;
            
            private global::System.Data.DataColumn columnRemarks;
            
            private global::System.Data.DataColumn columnPrePayAmount;
            
            private global::System.Data.DataColumn columnPrepayAmountUpdatedOn;
            
            private global::System.Data.DataColumn columnLastModifiedOn;
            
            private global::System.Data.DataColumn columnLastModifiedBy;
            
            private global::System.Data.DataColumn columnTotalAmountPaid;
            
            private global::System.Data.DataColumn columnTotalInstallmentPaid;
            
            private global::System.Data.DataColumn columnInstallmentAmount;
            
            private global::System.Data.DataColumn columnClosingBalance;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeAdvanceDataTable() {
                this.TableName = "EmployeeAdvance";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeAdvanceDataTable(global::System.Data.DataTable table) {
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
            protected EmployeeAdvanceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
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
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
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
            public global::System.Data.DataColumn AdvanceNameColumn {
                get {
                    return this.columnAdvanceName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IssueDateColumn {
                get {
                    return this.columnIssueDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PrincipalAmountColumn {
                get {
                    return this.columnPrincipalAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RateOfInterestColumn {
                get {
                    return this.columnRateOfInterest;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RecoverFromColumn {
                get {
                    return this.columnRecoverFrom;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IsNoToRecoverColumn {
                get {
                    return this.columnIsNoToRecover;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LumpSumColumn {
                get {
                    return this.columnLumpSum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NoOfInstallementColumn {
                get {
                    return this.columnNoOfInstallement;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RemarksColumn {
                get {
                    return this.columnRemarks;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PrePayAmountColumn {
                get {
                    return this.columnPrePayAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PrepayAmountUpdatedOnColumn {
                get {
                    return this.columnPrepayAmountUpdatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LastModifiedOnColumn {
                get {
                    return this.columnLastModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LastModifiedByColumn {
                get {
                    return this.columnLastModifiedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalAmountPaidColumn {
                get {
                    return this.columnTotalAmountPaid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalInstallmentPaidColumn {
                get {
                    return this.columnTotalInstallmentPaid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InstallmentAmountColumn {
                get {
                    return this.columnInstallmentAmount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ClosingBalanceColumn {
                get {
                    return this.columnClosingBalance;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeAdvanceRowChangeEventHandler EmployeeAdvanceRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeAdvanceRowChangeEventHandler EmployeeAdvanceRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeAdvanceRowChangeEventHandler EmployeeAdvanceRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeAdvanceRowChangeEventHandler EmployeeAdvanceRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddEmployeeAdvanceRow(EmployeeAdvanceRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                EmployeeAdvanceDataTable cln = ((EmployeeAdvanceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmployeeAdvanceDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnLocation = base.Columns["Location"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnAdvanceName = base.Columns["AdvanceName"];
                this.columnIssueDate = base.Columns["IssueDate"];
                this.columnPrincipalAmount = base.Columns["PrincipalAmount"];
                this.columnRateOfInterest = base.Columns["RateOfInterest"];
                this.columnRecoverFrom = base.Columns["RecoverFrom"];
                this.columnIsNoToRecover = base.Columns["IsNoToRecover"];
                this.columnLumpSum = base.Columns["LumpSum"];
                this.columnNoOfInstallement = base.Columns["NoOfInstallement"];
                this.columnRemarks = base.Columns["Remarks"];
                this.columnPrePayAmount = base.Columns["PrePayAmount"];
                this.columnPrepayAmountUpdatedOn = base.Columns["PrepayAmountUpdatedOn"];
                this.columnLastModifiedOn = base.Columns["LastModifiedOn"];
                this.columnLastModifiedBy = base.Columns["LastModifiedBy"];
                this.columnTotalAmountPaid = base.Columns["TotalAmountPaid"];
                this.columnTotalInstallmentPaid = base.Columns["TotalInstallmentPaid"];
                this.columnInstallmentAmount = base.Columns["InstallmentAmount"];
                this.columnClosingBalance = base.Columns["ClosingBalance"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnAdvanceName = new global::System.Data.DataColumn("AdvanceName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdvanceName);
                this.columnIssueDate = new global::System.Data.DataColumn("IssueDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIssueDate);
                this.columnPrincipalAmount = new global::System.Data.DataColumn("PrincipalAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrincipalAmount);
                this.columnRateOfInterest = new global::System.Data.DataColumn("RateOfInterest", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRateOfInterest);
                this.columnRecoverFrom = new global::System.Data.DataColumn("RecoverFrom", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecoverFrom);
                this.columnIsNoToRecover = new global::System.Data.DataColumn("IsNoToRecover", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsNoToRecover);
                this.columnLumpSum = new global::System.Data.DataColumn("LumpSum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLumpSum);
                this.columnNoOfInstallement = new global::System.Data.DataColumn("NoOfInstallement", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoOfInstallement);
                this.columnRemarks = new global::System.Data.DataColumn("Remarks", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemarks);
                this.columnPrePayAmount = new global::System.Data.DataColumn("PrePayAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrePayAmount);
                this.columnPrepayAmountUpdatedOn = new global::System.Data.DataColumn("PrepayAmountUpdatedOn", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrepayAmountUpdatedOn);
                this.columnLastModifiedOn = new global::System.Data.DataColumn("LastModifiedOn", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModifiedOn);
                this.columnLastModifiedBy = new global::System.Data.DataColumn("LastModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModifiedBy);
                this.columnTotalAmountPaid = new global::System.Data.DataColumn("TotalAmountPaid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAmountPaid);
                this.columnTotalInstallmentPaid = new global::System.Data.DataColumn("TotalInstallmentPaid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalInstallmentPaid);
                this.columnInstallmentAmount = new global::System.Data.DataColumn("InstallmentAmount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstallmentAmount);
                this.columnClosingBalance = new global::System.Data.DataColumn("ClosingBalance", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClosingBalance);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeAdvanceRow NewEmployeeAdvanceRow() {
                return ((EmployeeAdvanceRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmployeeAdvanceRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(EmployeeAdvanceRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EmployeeAdvanceRowChanged != null)) {
                    this.EmployeeAdvanceRowChanged(this, new EmployeeAdvanceRowChangeEvent(((EmployeeAdvanceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EmployeeAdvanceRowChanging != null)) {
                    this.EmployeeAdvanceRowChanging(this, new EmployeeAdvanceRowChangeEvent(((EmployeeAdvanceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EmployeeAdvanceRowDeleted != null)) {
                    this.EmployeeAdvanceRowDeleted(this, new EmployeeAdvanceRowChangeEvent(((EmployeeAdvanceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EmployeeAdvanceRowDeleting != null)) {
                    this.EmployeeAdvanceRowDeleting(this, new EmployeeAdvanceRowChangeEvent(((EmployeeAdvanceRow)(e.Row)), e.Action));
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
                attribute2.FixedValue = "EmployeeAdvanceDataTable";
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
        public partial class EmployeeAdvanceRow : global::System.Data.DataRow {
            
            private EmployeeAdvanceDataTable tableEmployeeAdvance;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeAdvanceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeAdvance = ((EmployeeAdvanceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.EmployeeCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.EmployeeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.DepartmentSNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.GradeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.TeamColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.LocationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.CategorySNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.EmployementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.DesignationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AdvanceName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.AdvanceNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdvanceName\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.AdvanceNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IssueDate {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.IssueDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IssueDate\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.IssueDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PrincipalAmount {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.PrincipalAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrincipalAmount\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.PrincipalAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RateOfInterest {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.RateOfInterestColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RateOfInterest\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.RateOfInterestColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RecoverFrom {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.RecoverFromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RecoverFrom\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.RecoverFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IsNoToRecover {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.IsNoToRecoverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsNoToRecover\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.IsNoToRecoverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LumpSum {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.LumpSumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LumpSum\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.LumpSumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NoOfInstallement {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.NoOfInstallementColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoOfInstallement\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.NoOfInstallementColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Remarks {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.RemarksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Remarks\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.RemarksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal PrePayAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableEmployeeAdvance.PrePayAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrePayAmount\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.PrePayAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PrepayAmountUpdatedOn {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.PrepayAmountUpdatedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrepayAmountUpdatedOn\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.PrepayAmountUpdatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LastModifiedOn {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.LastModifiedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedOn\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.LastModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LastModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.LastModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModifiedBy\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.LastModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalAmountPaid {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.TotalAmountPaidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalAmountPaid\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.TotalAmountPaidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalInstallmentPaid {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.TotalInstallmentPaidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalInstallmentPaid\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.TotalInstallmentPaidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string InstallmentAmount {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.InstallmentAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstallmentAmount\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.InstallmentAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ClosingBalance {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeAdvance.ClosingBalanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClosingBalance\' in table \'EmployeeAdvance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeAdvance.ClosingBalanceColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
