// Tables of the typed Attendance data set that the report pages of parts 007 and 010 fill and hand
// to the report viewer, written for this build from those pages (columns of the types the pages set).
namespace eTimeMate_Library {
    public partial class Attendance {

        [global::System.Serializable]
        public partial class ReportHeaderFooterDataTable : global::System.Data.TypedTableBase<ReportHeaderFooterRow> {
            /// <summary>
            /// Builds the schema in the constructor: four text columns, each allowing DBNull and
            /// with no default value, so a row from NewReportHeaderFooterRow holds DBNull in all
            /// four until they are set. The order of the Add calls is the order of ItemArray, so
            /// code that fills a row through ItemArray must pass values as name, from date, to
            /// date, login.
            /// </summary>
            public ReportHeaderFooterDataTable() {
                // TableName is the key under which a DataSet finds this table in its Tables
                // collection and the element name used when the table is written as XML. Adding a
                // second table with the same name to one DataSet throws DuplicateNameException,
                // and renaming it breaks every lookup by name.
                this.TableName = "ReportHeaderFooter";
                this.Columns.Add("ReportName", typeof(string));
                // The report period is kept as text, not DateTime, so whatever format the caller
                // writes is shown unchanged; the table itself does no date parsing, comparison or
                // checking that the from date precedes the to date.
                this.Columns.Add("ReportFromDate", typeof(string));
                this.Columns.Add("ReportToDate", typeof(string));
                this.Columns.Add("LoginName", typeof(string));
            }
            /// <summary>
            /// Deserialization constructor: the base class restores the schema and rows from the
            /// serialized stream. The column-adding constructor above does not run on this path, so
            /// the columns come from the stream, not from the Add calls.
            /// </summary>
            protected ReportHeaderFooterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed indexer over Rows. An index outside 0 to Rows.Count - 1 throws
            /// IndexOutOfRangeException from the row collection. The cast holds because
            /// NewRowFromBuilder makes every row of this table a ReportHeaderFooterRow.
            /// </summary>
            public ReportHeaderFooterRow this[int index] { get { return ((ReportHeaderFooterRow)(this.Rows[index])); } }
            /// <summary>
            /// Returns a new detached row with this table's columns. It is not part of Rows, and is
            /// not seen by anything reading the table, until it is passed to
            /// AddReportHeaderFooterRow. The order is therefore create, set properties, then add.
            /// </summary>
            public ReportHeaderFooterRow NewReportHeaderFooterRow() { return ((ReportHeaderFooterRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row to Rows. Rows.Add throws ArgumentException if the row already
            /// belongs to this or another table, so a row from NewReportHeaderFooterRow can be
            /// added once, and only to the table that created it. No constraints are defined, so a
            /// row left all DBNull is accepted.
            /// </summary>
            public void AddReportHeaderFooterRow(ReportHeaderFooterRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy take their new table from this override, so a copy is again a
            /// ReportHeaderFooterDataTable, with its typed indexer and Add method, rather than a
            /// plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new ReportHeaderFooterDataTable(); }
            /// <summary>
            /// DataTable calls this whenever it makes a row, through NewRow or when it loads rows.
            /// That is what makes the casts in the indexer and in NewReportHeaderFooterRow succeed.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ReportHeaderFooterRow(builder); }
            /// <summary>
            /// Tells DataTable which class its rows are, so row arrays it creates for this table
            /// are typed as ReportHeaderFooterRow.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(ReportHeaderFooterRow); }
        }

        public partial class ReportHeaderFooterRow : global::System.Data.DataRow {
            /// <summary>
            /// Internal, so rows are created only within this assembly, in practice by the table's
            /// NewRowFromBuilder. The builder ties the new row to its table and that table's
            /// columns.
            /// </summary>
            internal ReportHeaderFooterRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The string getters use as string, so a DBNull cell, whether never set or loaded as
            /// null, reads as null instead of throwing. Getter and setter both address the column
            /// by name; if a column is renamed, both throw ArgumentException at run time, not at
            /// compile time.
            /// </summary>
            public string ReportName { get { return this["ReportName"] as string; } set { this["ReportName"] = value; } }
            public string ReportFromDate { get { return this["ReportFromDate"] as string; } set { this["ReportFromDate"] = value; } }
            public string ReportToDate { get { return this["ReportToDate"] as string; } set { this["ReportToDate"] = value; } }
            public string LoginName { get { return this["LoginName"] as string; } set { this["LoginName"] = value; } }
        }

        [global::System.Serializable]
        public partial class EmployeeYearlySummaryDataTable : global::System.Data.TypedTableBase<EmployeeYearlySummaryRow> {
            /// <summary>
            /// Uses the same table, row, indexer and Add pattern as the header table, with 28 text
            /// columns. Every count is stored as text, so a total or a sort over these columns
            /// needs parsing first. For example, text ordering puts "10" before "9".
            /// </summary>
            public EmployeeYearlySummaryDataTable() {
                this.TableName = "EmployeeYearlySummary";
                // MonthName is text, so a sort on it would order months alphabetically, not by
                // calendar. Rows otherwise keep the order in which they are added.
                this.Columns.Add("MonthName", typeof(string));
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("CompanySName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // CompanyLogo and EmployeePhoto are string columns, so each holds whatever text
                // the caller puts there, not a byte array.
                this.Columns.Add("CompanyLogo", typeof(string));
                this.Columns.Add("EmployeePhoto", typeof(string));
                // The columns from PayDays to TotalLeaveCount are all text. The table does not
                // derive TotalLeaveCount from PLLeaveCount, CLLeaveCount, SLLeaveCount, RHOCount,
                // COFFCount or OtherLeaveCount; whatever value the caller sets is shown as it
                // stands.
                this.Columns.Add("PayDays", typeof(string));
                this.Columns.Add("PresentCount", typeof(string));
                this.Columns.Add("AbsentCount", typeof(string));
                this.Columns.Add("HolidayCount", typeof(string));
                this.Columns.Add("HolidayPresentCount", typeof(string));
                this.Columns.Add("WeeklyOffCount", typeof(string));
                this.Columns.Add("WeeklyOffPresentCount", typeof(string));
                this.Columns.Add("PLLeaveCount", typeof(string));
                this.Columns.Add("CLLeaveCount", typeof(string));
                this.Columns.Add("SLLeaveCount", typeof(string));
                this.Columns.Add("RHOCount", typeof(string));
                this.Columns.Add("COFFCount", typeof(string));
                this.Columns.Add("OtherLeaveCount", typeof(string));
                this.Columns.Add("TotalLeaveCount", typeof(string));
            }
            /// <summary>
            /// On deserialization these 28 columns are rebuilt from the stream, not from the
            /// constructor above.
            /// </summary>
            protected EmployeeYearlySummaryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// The cast is valid because NewRowFromBuilder below creates every row as an
            /// EmployeeYearlySummaryRow; an out-of-range index throws IndexOutOfRangeException.
            /// </summary>
            public EmployeeYearlySummaryRow this[int index] { get { return ((EmployeeYearlySummaryRow)(this.Rows[index])); } }
            public EmployeeYearlySummaryRow NewEmployeeYearlySummaryRow() { return ((EmployeeYearlySummaryRow)(this.NewRow())); }
            /// <summary>
            /// The row must come from NewEmployeeYearlySummaryRow on this same table and must not
            /// already have been added; otherwise Rows.Add throws ArgumentException.
            /// </summary>
            public void AddEmployeeYearlySummaryRow(EmployeeYearlySummaryRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new EmployeeYearlySummaryDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new EmployeeYearlySummaryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(EmployeeYearlySummaryRow); }
        }

        public partial class EmployeeYearlySummaryRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows can only be made inside this assembly, through the table's NewRowFromBuilder.
            /// </summary>
            internal EmployeeYearlySummaryRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Reading a column that was never set gives null, not an empty string, because the
            /// getter uses as string on DBNull.
            /// </summary>
            public string MonthName { get { return this["MonthName"] as string; } set { this["MonthName"] = value; } }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string CompanySName { get { return this["CompanySName"] as string; } set { this["CompanySName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            public string CompanyLogo { get { return this["CompanyLogo"] as string; } set { this["CompanyLogo"] = value; } }
            public string EmployeePhoto { get { return this["EmployeePhoto"] as string; } set { this["EmployeePhoto"] = value; } }
            public string PayDays { get { return this["PayDays"] as string; } set { this["PayDays"] = value; } }
            public string PresentCount { get { return this["PresentCount"] as string; } set { this["PresentCount"] = value; } }
            public string AbsentCount { get { return this["AbsentCount"] as string; } set { this["AbsentCount"] = value; } }
            public string HolidayCount { get { return this["HolidayCount"] as string; } set { this["HolidayCount"] = value; } }
            public string HolidayPresentCount { get { return this["HolidayPresentCount"] as string; } set { this["HolidayPresentCount"] = value; } }
            public string WeeklyOffCount { get { return this["WeeklyOffCount"] as string; } set { this["WeeklyOffCount"] = value; } }
            public string WeeklyOffPresentCount { get { return this["WeeklyOffPresentCount"] as string; } set { this["WeeklyOffPresentCount"] = value; } }
            public string PLLeaveCount { get { return this["PLLeaveCount"] as string; } set { this["PLLeaveCount"] = value; } }
            public string CLLeaveCount { get { return this["CLLeaveCount"] as string; } set { this["CLLeaveCount"] = value; } }
            public string SLLeaveCount { get { return this["SLLeaveCount"] as string; } set { this["SLLeaveCount"] = value; } }
            public string RHOCount { get { return this["RHOCount"] as string; } set { this["RHOCount"] = value; } }
            public string COFFCount { get { return this["COFFCount"] as string; } set { this["COFFCount"] = value; } }
            public string OtherLeaveCount { get { return this["OtherLeaveCount"] as string; } set { this["OtherLeaveCount"] = value; } }
            public string TotalLeaveCount { get { return this["TotalLeaveCount"] as string; } set { this["TotalLeaveCount"] = value; } }
        }

        [global::System.Serializable]
        public partial class MonthlySummaryReportDataTable : global::System.Data.TypedTableBase<MonthlySummaryReportRow> {
            /// <summary>
            /// Fifteen columns. NumericCode is the only column that is not text, so it is the only
            /// one that sorts or compares as a number.
            /// </summary>
            public MonthlySummaryReportDataTable() {
                this.TableName = "MonthlySummaryReport";
                this.Columns.Add("EmployeeCode", typeof(string));
                // StringCode and NumericCode are separate sort keys. Because NumericCode is a
                // long, rows with the same StringCode order numerically: code 9 comes before code
                // 10, where text comparison would put "10" first.
                this.Columns.Add("StringCode", typeof(string));
                this.Columns.Add("NumericCode", typeof(long)); // MonthlyAttendanceReport sorts the table by StringCode,NumericCode
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("CompanySName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // Each row carries one TypeName and TypeCount pair, both as text. Showing several
                // types for one employee takes one row per type, with the employee columns
                // repeated in each row.
                this.Columns.Add("TypeName", typeof(string));
                this.Columns.Add("TypeCount", typeof(string));
            }
            /// <summary>
            /// Deserialization restores the columns, including NumericCode's long type, from the
            /// stream.
            /// </summary>
            protected MonthlySummaryReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public MonthlySummaryReportRow this[int index] { get { return ((MonthlySummaryReportRow)(this.Rows[index])); } }
            public MonthlySummaryReportRow NewMonthlySummaryReportRow() { return ((MonthlySummaryReportRow)(this.NewRow())); }
            /// <summary>
            /// Rows.Add converts nothing further here; values have already been converted to column
            /// types when they were set.
            /// </summary>
            public void AddMonthlySummaryReportRow(MonthlySummaryReportRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new MonthlySummaryReportDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MonthlySummaryReportRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(MonthlySummaryReportRow); }
        }

        public partial class MonthlySummaryReportRow : global::System.Data.DataRow {
            /// <summary>
            /// Created only through NewRowFromBuilder, so every row already has all fifteen
            /// columns, set to DBNull.
            /// </summary>
            internal MonthlySummaryReportRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            /// <summary>
            /// NumericCode sits between StringCode and EmployeeName in the columns but has no typed
            /// property in this class. It is read and written through this["NumericCode"], which
            /// converts an assigned value to long: "42" is stored as 42, and a non-numeric string
            /// throws.
            /// </summary>
            public string StringCode { get { return this["StringCode"] as string; } set { this["StringCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string CompanySName { get { return this["CompanySName"] as string; } set { this["CompanySName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// TypeName and TypeCount return null when unset; TypeCount is text, so adding counts
            /// together needs parsing.
            /// </summary>
            public string TypeName { get { return this["TypeName"] as string; } set { this["TypeName"] = value; } }
            public string TypeCount { get { return this["TypeCount"] as string; } set { this["TypeCount"] = value; } }
        }

        [global::System.Serializable]
        public partial class EmployeeLeaveorOutDoorEntriesDataTable : global::System.Data.TypedTableBase<EmployeeLeaveorOutDoorEntriesRow> {
            /// <summary>
            /// Only the name is set; this table starts with no columns. Any column must be added
            /// before rows get values, and reading or writing a name that does not exist through
            /// the row indexer throws ArgumentException.
            /// </summary>
            public EmployeeLeaveorOutDoorEntriesDataTable() {
                this.TableName = "EmployeeLeaveorOutDoorEntries";
            }
            /// <summary>
            /// Deserialization restores whatever columns the table had when it was serialized,
            /// which may be none.
            /// </summary>
            protected EmployeeLeaveorOutDoorEntriesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public EmployeeLeaveorOutDoorEntriesRow this[int index] { get { return ((EmployeeLeaveorOutDoorEntriesRow)(this.Rows[index])); } }
            /// <summary>
            /// With no columns, the new row's ItemArray is empty until columns are added to the
            /// table.
            /// </summary>
            public EmployeeLeaveorOutDoorEntriesRow NewEmployeeLeaveorOutDoorEntriesRow() { return ((EmployeeLeaveorOutDoorEntriesRow)(this.NewRow())); }
            /// <summary>
            /// Rows can be added even when the table has no columns; each such row then carries no
            /// values.
            /// </summary>
            public void AddEmployeeLeaveorOutDoorEntriesRow(EmployeeLeaveorOutDoorEntriesRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new EmployeeLeaveorOutDoorEntriesDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new EmployeeLeaveorOutDoorEntriesRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(EmployeeLeaveorOutDoorEntriesRow); }
        }

        public partial class EmployeeLeaveorOutDoorEntriesRow : global::System.Data.DataRow {
            /// <summary>
            /// The row class adds no properties, so its values are reached only through the DataRow
            /// indexer, by column name or position.
            /// </summary>
            internal EmployeeLeaveorOutDoorEntriesRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
        }

        [global::System.Serializable]
        public partial class MemoDetailsDataTable : global::System.Data.TypedTableBase<MemoDetailsRow> {
            /// <summary>
            /// Four text columns. A memo row is one set of date, subject, body and signature.
            /// </summary>
            public MemoDetailsDataTable() {
                this.TableName = "MemoDetails";
                // MemoDate is text, so the date is shown exactly as the caller formatted it, with
                // no parsing or validation.
                this.Columns.Add("MemoDate", typeof(string));
                this.Columns.Add("MemoSubject", typeof(string));
                // MemoBody is an ordinary string column with no MaxLength set, so its length is
                // not limited by this table.
                this.Columns.Add("MemoBody", typeof(string));
                this.Columns.Add("MemoSignature", typeof(string));
            }
            protected MemoDetailsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public MemoDetailsRow this[int index] { get { return ((MemoDetailsRow)(this.Rows[index])); } }
            public MemoDetailsRow NewMemoDetailsRow() { return ((MemoDetailsRow)(this.NewRow())); }
            public void AddMemoDetailsRow(MemoDetailsRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new MemoDetailsDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MemoDetailsRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(MemoDetailsRow); }
        }

        public partial class MemoDetailsRow : global::System.Data.DataRow {
            /// <summary>
            /// Created through NewRowFromBuilder, with all four memo columns starting as DBNull,
            /// which the getters read as null.
            /// </summary>
            internal MemoDetailsRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string MemoDate { get { return this["MemoDate"] as string; } set { this["MemoDate"] = value; } }
            public string MemoSubject { get { return this["MemoSubject"] as string; } set { this["MemoSubject"] = value; } }
            public string MemoBody { get { return this["MemoBody"] as string; } set { this["MemoBody"] = value; } }
            public string MemoSignature { get { return this["MemoSignature"] as string; } set { this["MemoSignature"] = value; } }
        }

        [global::System.Serializable]
        public partial class ReportingManagerMemoDataTable : global::System.Data.TypedTableBase<ReportingManagerMemoRow> {
            /// <summary>
            /// Seven text columns, one row per employee and date, carrying lateness and
            /// early-leaving values for the memo.
            /// </summary>
            public ReportingManagerMemoDataTable() {
                this.TableName = "ReportingManagerMemo";
                // AttendanceDate is text, so ordering by it compares characters, not dates; the
                // result matches date order only when the text format sorts that way.
                this.Columns.Add("AttendanceDate", typeof(string));
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("CompanySName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // LateBy and EarlyBy are formatted text with no numeric partner in this table,
                // unlike LateByNumeric and EarlyByNumeric in DailyAttendance. Totals or thresholds
                // must parse them.
                this.Columns.Add("LateBy", typeof(string));
                this.Columns.Add("EarlyBy", typeof(string));
            }
            protected ReportingManagerMemoDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public ReportingManagerMemoRow this[int index] { get { return ((ReportingManagerMemoRow)(this.Rows[index])); } }
            public ReportingManagerMemoRow NewReportingManagerMemoRow() { return ((ReportingManagerMemoRow)(this.NewRow())); }
            public void AddReportingManagerMemoRow(ReportingManagerMemoRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new ReportingManagerMemoDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ReportingManagerMemoRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ReportingManagerMemoRow); }
        }

        public partial class ReportingManagerMemoRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from this table's NewRowFromBuilder, so every property maps to an
            /// existing column.
            /// </summary>
            internal ReportingManagerMemoRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string AttendanceDate { get { return this["AttendanceDate"] as string; } set { this["AttendanceDate"] = value; } }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string CompanySName { get { return this["CompanySName"] as string; } set { this["CompanySName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            public string LateBy { get { return this["LateBy"] as string; } set { this["LateBy"] = value; } }
            public string EarlyBy { get { return this["EarlyBy"] as string; } set { this["EarlyBy"] = value; } }
        }

        [global::System.Serializable]
        public partial class MulitWeek_DataTableDataTable : global::System.Data.TypedTableBase<MulitWeek_DataTableRow> {
            /// <summary>
            /// Nine text columns about the employee, then five numbered groups of five double
            /// columns, then five WODates text columns numbered 1 to 5. Row properties mirror the
            /// columns one for one.
            /// </summary>
            public MulitWeek_DataTableDataTable() {
                this.TableName = "MulitWeek_DataTable";
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("StringCode", typeof(string));
                // NumericCode is text here, so a sort on it orders "10" before "9", unlike the
                // long NumericCode of MonthlySummaryReport and DailyAttendance.
                this.Columns.Add("NumericCode", typeof(string));
                this.Columns.Add("CompanySName", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                // DOJ and DOR are text, so empty or absent dates are whatever the caller writes.
                // The table applies no date type or check.
                this.Columns.Add("DOJ", typeof(string));
                this.Columns.Add("DOR", typeof(string));
                // The count columns are double, so a count can hold a fraction such as 0.5, and
                // sums and sorts over them are numeric.
                this.Columns.Add("PresentCount1", typeof(double));
                this.Columns.Add("AbsentCount1", typeof(double));
                this.Columns.Add("LeaveCount1", typeof(double));
                this.Columns.Add("HolidayHOPCount1", typeof(double));
                this.Columns.Add("WeeklyOff_WOP_Count1", typeof(double));
                // Each group repeats the same five measures with the next number as suffix. Code
                // that fills a row must set all 25 of them, because the getters below throw on any
                // count left unset.
                this.Columns.Add("PresentCount2", typeof(double));
                this.Columns.Add("AbsentCount2", typeof(double));
                this.Columns.Add("LeaveCount2", typeof(double));
                this.Columns.Add("HolidayHOPCount2", typeof(double));
                this.Columns.Add("WeeklyOff_WOP_Count2", typeof(double));
                this.Columns.Add("PresentCount3", typeof(double));
                this.Columns.Add("AbsentCount3", typeof(double));
                this.Columns.Add("LeaveCount3", typeof(double));
                this.Columns.Add("HolidayHOPCount3", typeof(double));
                this.Columns.Add("WeeklyOff_WOP_Count3", typeof(double));
                this.Columns.Add("PresentCount4", typeof(double));
                this.Columns.Add("AbsentCount4", typeof(double));
                this.Columns.Add("LeaveCount4", typeof(double));
                this.Columns.Add("HolidayHOPCount4", typeof(double));
                this.Columns.Add("WeeklyOff_WOP_Count4", typeof(double));
                this.Columns.Add("PresentCount5", typeof(double));
                this.Columns.Add("AbsentCount5", typeof(double));
                this.Columns.Add("LeaveCount5", typeof(double));
                this.Columns.Add("HolidayHOPCount5", typeof(double));
                this.Columns.Add("WeeklyOff_WOP_Count5", typeof(double));
                // WODates1 to WODates5 are numbered to match the count groups and hold text in
                // whatever format the caller sets.
                this.Columns.Add("WODates1", typeof(string));
                this.Columns.Add("WODates2", typeof(string));
                this.Columns.Add("WODates3", typeof(string));
                this.Columns.Add("WODates4", typeof(string));
                this.Columns.Add("WODates5", typeof(string));
            }
            /// <summary>
            /// Deserialization rebuilds the 39 columns, with their double and string types, from
            /// the stream.
            /// </summary>
            protected MulitWeek_DataTableDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public MulitWeek_DataTableRow this[int index] { get { return ((MulitWeek_DataTableRow)(this.Rows[index])); } }
            public MulitWeek_DataTableRow NewMulitWeek_DataTableRow() { return ((MulitWeek_DataTableRow)(this.NewRow())); }
            /// <summary>
            /// The row must have been made by this table's NewMulitWeek_DataTableRow and not added
            /// before; otherwise Rows.Add throws ArgumentException.
            /// </summary>
            public void AddMulitWeek_DataTableRow(MulitWeek_DataTableRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new MulitWeek_DataTableDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MulitWeek_DataTableRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(MulitWeek_DataTableRow); }
        }

        public partial class MulitWeek_DataTableRow : global::System.Data.DataRow {
            /// <summary>
            /// Every new row starts with all 39 columns as DBNull.
            /// </summary>
            internal MulitWeek_DataTableRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string StringCode { get { return this["StringCode"] as string; } set { this["StringCode"] = value; } }
            public string NumericCode { get { return this["NumericCode"] as string; } set { this["NumericCode"] = value; } }
            public string CompanySName { get { return this["CompanySName"] as string; } set { this["CompanySName"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string DOJ { get { return this["DOJ"] as string; } set { this["DOJ"] = value; } }
            public string DOR { get { return this["DOR"] as string; } set { this["DOR"] = value; } }
            /// <summary>
            /// The double getters unbox directly. A cell still holding DBNull throws
            /// InvalidCastException: for example, a row where only PresentCount1 was set throws on
            /// reading AbsentCount1. Check IsNull first where a value may be missing.
            /// </summary>
            public double PresentCount1 { get { return (double)this["PresentCount1"]; } set { this["PresentCount1"] = value; } }
            public double AbsentCount1 { get { return (double)this["AbsentCount1"]; } set { this["AbsentCount1"] = value; } }
            public double LeaveCount1 { get { return (double)this["LeaveCount1"]; } set { this["LeaveCount1"] = value; } }
            public double HolidayHOPCount1 { get { return (double)this["HolidayHOPCount1"]; } set { this["HolidayHOPCount1"] = value; } }
            public double WeeklyOff_WOP_Count1 { get { return (double)this["WeeklyOff_WOP_Count1"]; } set { this["WeeklyOff_WOP_Count1"] = value; } }
            public double PresentCount2 { get { return (double)this["PresentCount2"]; } set { this["PresentCount2"] = value; } }
            public double AbsentCount2 { get { return (double)this["AbsentCount2"]; } set { this["AbsentCount2"] = value; } }
            public double LeaveCount2 { get { return (double)this["LeaveCount2"]; } set { this["LeaveCount2"] = value; } }
            public double HolidayHOPCount2 { get { return (double)this["HolidayHOPCount2"]; } set { this["HolidayHOPCount2"] = value; } }
            public double WeeklyOff_WOP_Count2 { get { return (double)this["WeeklyOff_WOP_Count2"]; } set { this["WeeklyOff_WOP_Count2"] = value; } }
            public double PresentCount3 { get { return (double)this["PresentCount3"]; } set { this["PresentCount3"] = value; } }
            public double AbsentCount3 { get { return (double)this["AbsentCount3"]; } set { this["AbsentCount3"] = value; } }
            public double LeaveCount3 { get { return (double)this["LeaveCount3"]; } set { this["LeaveCount3"] = value; } }
            public double HolidayHOPCount3 { get { return (double)this["HolidayHOPCount3"]; } set { this["HolidayHOPCount3"] = value; } }
            public double WeeklyOff_WOP_Count3 { get { return (double)this["WeeklyOff_WOP_Count3"]; } set { this["WeeklyOff_WOP_Count3"] = value; } }
            public double PresentCount4 { get { return (double)this["PresentCount4"]; } set { this["PresentCount4"] = value; } }
            public double AbsentCount4 { get { return (double)this["AbsentCount4"]; } set { this["AbsentCount4"] = value; } }
            public double LeaveCount4 { get { return (double)this["LeaveCount4"]; } set { this["LeaveCount4"] = value; } }
            public double HolidayHOPCount4 { get { return (double)this["HolidayHOPCount4"]; } set { this["HolidayHOPCount4"] = value; } }
            public double WeeklyOff_WOP_Count4 { get { return (double)this["WeeklyOff_WOP_Count4"]; } set { this["WeeklyOff_WOP_Count4"] = value; } }
            public double PresentCount5 { get { return (double)this["PresentCount5"]; } set { this["PresentCount5"] = value; } }
            public double AbsentCount5 { get { return (double)this["AbsentCount5"]; } set { this["AbsentCount5"] = value; } }
            public double LeaveCount5 { get { return (double)this["LeaveCount5"]; } set { this["LeaveCount5"] = value; } }
            public double HolidayHOPCount5 { get { return (double)this["HolidayHOPCount5"]; } set { this["HolidayHOPCount5"] = value; } }
            public double WeeklyOff_WOP_Count5 { get { return (double)this["WeeklyOff_WOP_Count5"]; } set { this["WeeklyOff_WOP_Count5"] = value; } }
            /// <summary>
            /// The string getters return null for unset dates rather than throwing, unlike the
            /// count getters above.
            /// </summary>
            public string WODates1 { get { return this["WODates1"] as string; } set { this["WODates1"] = value; } }
            public string WODates2 { get { return this["WODates2"] as string; } set { this["WODates2"] = value; } }
            public string WODates3 { get { return this["WODates3"] as string; } set { this["WODates3"] = value; } }
            public string WODates4 { get { return this["WODates4"] as string; } set { this["WODates4"] = value; } }
            public string WODates5 { get { return this["WODates5"] as string; } set { this["WODates5"] = value; } }
        }

        // AbnormalityReport (010): one row an employee with the runs of the chosen abnormality; the page
        // sorts the rows by StringCode,NumericCode, which it does not fill.
        [global::System.Serializable]
        public partial class ContinuousAbnormalityDataTable : global::System.Data.TypedTableBase<ContinuousAbnormalityRow> {
            /// <summary>
            /// Nine text columns. The page fills rows through the typed properties and the indexer
            /// before adding them.
            /// </summary>
            public ContinuousAbnormalityDataTable() {
                this.TableName = "ContinuousAbnormality";
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("CompanyLogo", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("AttendanceDate", typeof(string));
                // NoOfTimes is text, so comparing or sorting run lengths needs parsing: as text,
                // "12" sorts before "3".
                this.Columns.Add("NoOfTimes", typeof(string));
                // StringCode and NumericCode are both text, so a sort on StringCode,NumericCode
                // compares NumericCode as characters, for example "10" before "9".
                this.Columns.Add("StringCode", typeof(string));
                this.Columns.Add("NumericCode", typeof(string));
            }
            /// <summary>
            /// Deserialization restores all nine columns from the stream.
            /// </summary>
            protected ContinuousAbnormalityDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public ContinuousAbnormalityRow this[int index] { get { return ((ContinuousAbnormalityRow)(this.Rows[index])); } }
            public ContinuousAbnormalityRow NewContinuousAbnormalityRow() { return ((ContinuousAbnormalityRow)(this.NewRow())); }
            public void AddContinuousAbnormalityRow(ContinuousAbnormalityRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new ContinuousAbnormalityDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ContinuousAbnormalityRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ContinuousAbnormalityRow); }
        }

        public partial class ContinuousAbnormalityRow : global::System.Data.DataRow {
            /// <summary>
            /// The row class has properties for the first seven columns only; StringCode and
            /// NumericCode are reached through this["StringCode"] and this["NumericCode"].
            /// </summary>
            internal ContinuousAbnormalityRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string CompanyLogo { get { return this["CompanyLogo"] as string; } set { this["CompanyLogo"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            /// <summary>
            /// AttendanceDate is one string per row, so the caller decides how a run's dates are
            /// written into it.
            /// </summary>
            public string AttendanceDate { get { return this["AttendanceDate"] as string; } set { this["AttendanceDate"] = value; } }
            public string NoOfTimes { get { return this["NoOfTimes"] as string; } set { this["NoOfTimes"] = value; } }
        }
        // Columns of the DailyAttendance table that the daily report pages set (010's
        // ClientCustomiseDailyAttendanceReport) beyond the generated ones; ReportBuilderDAL's daily
        // query selects the same names. Added by the generated InitClass.
        public partial class DailyAttendanceDataTable {
            /// <summary>
            /// Appends 24 columns: twelve text columns in the loop, then twelve typed ones.
            /// Columns.Add throws DuplicateNameException if a name already exists, so this can run
            /// only once per table and none of these names may already be a generated column. It
            /// must run before rows are loaded; rows that already exist get DBNull in every new
            /// column.
            /// </summary>
            void AddReportColumns() {
                // The loop adds the text columns in array order, which fixes their positions in
                // ItemArray after the generated columns.
                foreach (string name in new[] { "StringCode", "VoterIdNo", "PANNo", "UIDNo", "InDeviceLocation", "OutDeviceLocation", "ReportPunchRecords", "TotalDuration", "Remarks", "DeductedBreakDuration", "EarlyComing", "LateGoing" })
                    this.Columns.Add(name, typeof(string));
                // NumericCode is a long, so a sort on StringCode,NumericCode puts code 9 before
                // code 10.
                this.Columns.Add("NumericCode", typeof(long));
                // Present and Absent are double and can hold fractional day values such as 0.5.
                // WeeklyOff and Holiday are int.
                this.Columns.Add("Present", typeof(double));
                this.Columns.Add("Absent", typeof(double));
                this.Columns.Add("WeeklyOff", typeof(int));
                this.Columns.Add("Holiday", typeof(int));
                // These int columns sit beside text columns with similar names, so sorting and
                // comparing can be done without parsing. For example, 5 sorts before 45, whereas
                // the text "45" would sort before "5". Values loaded into them are converted to
                // int, so a value that cannot be converted fails at that point.
                this.Columns.Add("LateByNumeric", typeof(int));
                this.Columns.Add("EarlyByNumeric", typeof(int));
                this.Columns.Add("DeductedBreakDurationNumeric", typeof(int));
                // The name is spelled TotalDiurationnumeric, and the property below uses that same
                // spelling; both must stay identical, or the property throws ArgumentException.
                this.Columns.Add("TotalDiurationnumeric", typeof(int));
                this.Columns.Add("DurationNumeric", typeof(int));
                this.Columns.Add("OverTimeNumeric", typeof(int));
                this.Columns.Add("ShiftDuration", typeof(int));
            }
        }

        public partial class DailyAttendanceRow {
            /// <summary>
            /// String properties for the added columns; each returns null when its cell is DBNull,
            /// for example when the query returned NULL for it.
            /// </summary>
            public string StringCode { get { return this["StringCode"] as string; } set { this["StringCode"] = value; } }
            public string VoterIdNo { get { return this["VoterIdNo"] as string; } set { this["VoterIdNo"] = value; } }
            public string PANNo { get { return this["PANNo"] as string; } set { this["PANNo"] = value; } }
            public string UIDNo { get { return this["UIDNo"] as string; } set { this["UIDNo"] = value; } }
            public string InDeviceLocation { get { return this["InDeviceLocation"] as string; } set { this["InDeviceLocation"] = value; } }
            public string OutDeviceLocation { get { return this["OutDeviceLocation"] as string; } set { this["OutDeviceLocation"] = value; } }
            public string ReportPunchRecords { get { return this["ReportPunchRecords"] as string; } set { this["ReportPunchRecords"] = value; } }
            public string TotalDuration { get { return this["TotalDuration"] as string; } set { this["TotalDuration"] = value; } }
            public string Remarks { get { return this["Remarks"] as string; } set { this["Remarks"] = value; } }
            public string DeductedBreakDuration { get { return this["DeductedBreakDuration"] as string; } set { this["DeductedBreakDuration"] = value; } }
            public string EarlyComing { get { return this["EarlyComing"] as string; } set { this["EarlyComing"] = value; } }
            public string LateGoing { get { return this["LateGoing"] as string; } set { this["LateGoing"] = value; } }
            /// <summary>
            /// The long, double and int getters unbox directly, so a NULL from the query throws
            /// InvalidCastException when read. Use IsNull("NumericCode") or a similar check before
            /// reading a value that may be missing.
            /// </summary>
            public long NumericCode { get { return (long)this["NumericCode"]; } set { this["NumericCode"] = value; } }
            public double Present { get { return (double)this["Present"]; } set { this["Present"] = value; } }
            public double Absent { get { return (double)this["Absent"]; } set { this["Absent"] = value; } }
            /// <summary>
            /// WeeklyOff and Holiday must be read as int. The column type ensures the stored value
            /// is boxed as int, which the cast requires.
            /// </summary>
            public int WeeklyOff { get { return (int)this["WeeklyOff"]; } set { this["WeeklyOff"] = value; } }
            public int Holiday { get { return (int)this["Holiday"]; } set { this["Holiday"] = value; } }
            public int LateByNumeric { get { return (int)this["LateByNumeric"]; } set { this["LateByNumeric"] = value; } }
            public int EarlyByNumeric { get { return (int)this["EarlyByNumeric"]; } set { this["EarlyByNumeric"] = value; } }
            public int DeductedBreakDurationNumeric { get { return (int)this["DeductedBreakDurationNumeric"]; } set { this["DeductedBreakDurationNumeric"] = value; } }
            /// <summary>
            /// This reads the column spelled TotalDiurationnumeric, matching the name added in
            /// AddReportColumns.
            /// </summary>
            public int TotalDiurationnumeric { get { return (int)this["TotalDiurationnumeric"]; } set { this["TotalDiurationnumeric"] = value; } }
            public int DurationNumeric { get { return (int)this["DurationNumeric"]; } set { this["DurationNumeric"] = value; } }
            public int OverTimeNumeric { get { return (int)this["OverTimeNumeric"]; } set { this["OverTimeNumeric"] = value; } }
            public int ShiftDuration { get { return (int)this["ShiftDuration"]; } set { this["ShiftDuration"] = value; } }
        }

        [global::System.Serializable]
        public partial class GeoDistanceDataTable : global::System.Data.TypedTableBase<GeoDistanceRow> {
            /// <summary>
            /// Eleven text columns, one row per employee and attendance record, pairing in and out
            /// punch positions with a distance.
            /// </summary>
            public GeoDistanceDataTable() {
                this.TableName = "GeoDistance";
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Company", typeof(string));
                this.Columns.Add("Department", typeof(string));
                // Coordinates are stored as text, so the table neither parses nor validates them.
                this.Columns.Add("InCordinate", typeof(string));
                this.Columns.Add("InLocation", typeof(string));
                this.Columns.Add("InPunch", typeof(string));
                this.Columns.Add("OutCordinate", typeof(string));
                this.Columns.Add("OutLocation", typeof(string));
                this.Columns.Add("OutPunch", typeof(string));
                // Distance is stored exactly as given. The table does not derive it from
                // InCordinate and OutCordinate, so the caller sets all three.
                this.Columns.Add("Distance", typeof(string));
            }
            /// <summary>
            /// Deserialization restores the eleven columns from the stream.
            /// </summary>
            protected GeoDistanceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public GeoDistanceRow this[int index] { get { return ((GeoDistanceRow)(this.Rows[index])); } }
            public GeoDistanceRow NewGeoDistanceRow() { return ((GeoDistanceRow)(this.NewRow())); }
            /// <summary>
            /// A row from another table or one already added makes Rows.Add throw
            /// ArgumentException.
            /// </summary>
            public void AddGeoDistanceRow(GeoDistanceRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new GeoDistanceDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new GeoDistanceRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(GeoDistanceRow); }
        }

        public partial class GeoDistanceRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from NewRowFromBuilder, with every column set to DBNull until it is
            /// assigned.
            /// </summary>
            internal GeoDistanceRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Company { get { return this["Company"] as string; } set { this["Company"] = value; } }
            public string Department { get { return this["Department"] as string; } set { this["Department"] = value; } }
            public string InCordinate { get { return this["InCordinate"] as string; } set { this["InCordinate"] = value; } }
            public string InLocation { get { return this["InLocation"] as string; } set { this["InLocation"] = value; } }
            public string InPunch { get { return this["InPunch"] as string; } set { this["InPunch"] = value; } }
            public string OutCordinate { get { return this["OutCordinate"] as string; } set { this["OutCordinate"] = value; } }
            public string OutLocation { get { return this["OutLocation"] as string; } set { this["OutLocation"] = value; } }
            public string OutPunch { get { return this["OutPunch"] as string; } set { this["OutPunch"] = value; } }
            /// <summary>
            /// Distance is returned as text, or as null when unset; any numeric use of it needs
            /// parsing by the caller.
            /// </summary>
            public string Distance { get { return this["Distance"] as string; } set { this["Distance"] = value; } }
        }
    }
}
