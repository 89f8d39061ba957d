// Tables of the typed Attendance data set that the multi-shift report pages of parts 007 and 010
// fill and hand to the report viewer, written for this build from those pages: the columns they
// set or read (all text, as the pages set them); columns named by number are added in a loop.
namespace eTimeMate_Library {
    public partial class Attendance {

        [global::System.Serializable]
        public partial class MultiShiftDailyAttendance_PresentCountDataTable : global::System.Data.TypedTableBase<MultiShiftDailyAttendance_PresentCountRow> {
            /// <summary>
            /// Builds the schema of a daily present-count row as thirteen string columns in this
            /// exact order, so ordinals run from 0 for AttendanceDate to 12 for PresentCount.
            /// ItemArray, reads by index and any code that copies rows by position all follow this
            /// order, and inserting a column here shifts every later ordinal by one. No default
            /// values are set, so every cell of a new row holds DBNull until a caller assigns it.
            /// </summary>
            public MultiShiftDailyAttendance_PresentCountDataTable() {
                // TableName is the key a DataSet's Tables collection finds this table by, and the
                // element name used when the table is written as XML. Each table in this file has
                // its own name, so all of them can sit in one DataSet; a DataSet refuses two
                // tables with the same name and namespace with a DuplicateNameException.
                this.TableName = "MultiShiftDailyAttendance_PresentCount";
                // The date is kept as text rather than DateTime, so the format the filling code
                // writes is exactly what is stored and shown. A sort on this column through a
                // DataView or Select compares strings, not dates.
                this.Columns.Add("AttendanceDate", typeof(string));
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                // CategorySName sits at ordinal 8, between Team and CompanyFName; the same
                // position holds for the other tables here that include it.
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // Both counts are text too, at ordinals 11 and 12 with the total first. Sorting on
                // them is a string sort, so "10" comes before "9", and code that sums, compares or
                // charts the counts must parse them first.
                this.Columns.Add("TotalCount", typeof(string));
                this.Columns.Add("PresentCount", typeof(string));
            }
            /// <summary>
            /// Deserialization path: the base constructor rebuilds the columns and rows from the
            /// serialized data and the parameterless constructor is not run, so its Columns.Add
            /// calls cannot add a second copy of any column. The restored schema is whatever was
            /// serialized.
            /// </summary>
            protected MultiShiftDailyAttendance_PresentCountDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed indexer over Rows, where position 0 is the first row added. The cast cannot
            /// fail for rows made by this table, because NewRowFromBuilder below creates each of
            /// them; an index outside 0 to Rows.Count − 1 throws IndexOutOfRangeException from the
            /// row collection.
            /// </summary>
            public MultiShiftDailyAttendance_PresentCountRow this[int index] { get { return ((MultiShiftDailyAttendance_PresentCountRow)(this.Rows[index])); } }
            /// <summary>
            /// Returns a detached row carrying all thirteen columns, each DBNull. The row is not in
            /// Rows and is not counted or enumerated until it is passed to the Add method below, so
            /// a row that is built but never added is simply dropped.
            /// </summary>
            public MultiShiftDailyAttendance_PresentCountRow NewMultiShiftDailyAttendance_PresentCountRow() { return ((MultiShiftDailyAttendance_PresentCountRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row at the end of Rows, which keeps insertion order for whoever reads
            /// the table later. The row collection rejects, with an ArgumentException, a row
            /// already in this table or one belonging to another table. This constructor defines no
            /// primary key or unique constraint, so two rows with identical values are both kept.
            /// </summary>
            public void AddMultiShiftDailyAttendance_PresentCountRow(MultiShiftDailyAttendance_PresentCountRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy call this to get an empty table of the same type, so a clone comes
            /// back as this typed class, with the columns from the parameterless constructor,
            /// rather than as a plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new MultiShiftDailyAttendance_PresentCountDataTable(); }
            /// <summary>
            /// DataTable.NewRow and the table's row-loading paths call this override to create each
            /// row, which is why every row in Rows is of the typed row class and why the casts in
            /// the indexer and in the New method hold.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MultiShiftDailyAttendance_PresentCountRow(builder); }
            /// <summary>
            /// Tells the base table which DataRow subclass its rows are; TypedTableBase enumerates
            /// Rows by casting each row to this type, so a foreach over the table yields typed rows
            /// directly.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(MultiShiftDailyAttendance_PresentCountRow); }
        }

        public partial class MultiShiftDailyAttendance_PresentCountRow : global::System.Data.DataRow {
            /// <summary>
            /// The constructor is internal and needs a DataRowBuilder, which only the table
            /// supplies, so a row of this type is always made by the table and always carries its
            /// thirteen columns.
            /// </summary>
            internal MultiShiftDailyAttendance_PresentCountRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each property reads its cell by column name and casts it with as string: a cell that
            /// was never set still holds DBNull and reads back as null instead of throwing. A
            /// column name missing from the table would throw ArgumentException. The setter writes
            /// straight to the cell with no checks.
            /// </summary>
            public string AttendanceDate { get { return this["AttendanceDate"] as string; } set { this["AttendanceDate"] = value; } }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            /// <summary>
            /// The property name and the column name are spelled identically; the lookup is by that
            /// string, so renaming one without the other only fails at run time.
            /// </summary>
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// The count comes back as a string, or as null for an unset cell; int.Parse on that
            /// null throws ArgumentNullException, so code that turns TotalCount or PresentCount
            /// into numbers has to handle the unset case first.
            /// </summary>
            public string TotalCount { get { return this["TotalCount"] as string; } set { this["TotalCount"] = value; } }
            /// <summary>
            /// Nothing in the row ties PresentCount to TotalCount; any relation between the two,
            /// such as one not exceeding the other, is up to the code that fills them.
            /// </summary>
            public string PresentCount { get { return this["PresentCount"] as string; } set { this["PresentCount"] = value; } }
        }

        [global::System.Serializable]
        public partial class MultiShiftWeeklyAttendance_PresentCountDataTable : global::System.Data.TypedTableBase<MultiShiftWeeklyAttendance_PresentCountRow> {
            /// <summary>
            /// Builds thirty-three string columns: twelve fixed ones at ordinals 0 to 11, then the
            /// loop's twenty-one, three per day for seven days. Day i takes ordinals 12 + 3 × (i −
            /// 1) to 14 + 3 × (i − 1), so day 1 is 12 to 14 and day 7 is 30 to 32. No defaults are
            /// set, so unfilled cells stay DBNull.
            /// </summary>
            public MultiShiftWeeklyAttendance_PresentCountDataTable() {
                // A name distinct from the daily and monthly tables, so all three can live in one
                // DataSet.
                this.TableName = "MultiShiftWeeklyAttendance_PresentCount";
                // Unlike the daily table there is no AttendanceDate column; the per-day
                // information lives only in the Day columns the loop adds, and
                // row["AttendanceDate"] on this table throws ArgumentException.
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // The week totals sit at ordinals 10 and 11 with the present count first, the
                // reverse of the daily table's TotalCount then PresentCount order, which matters
                // to code that reads or copies by position.
                this.Columns.Add("TotalWeekPresentCount", typeof(string));
                this.Columns.Add("TotalWeekCount", typeof(string));
                // Day1..Day7 (weekday name), DayNPresentCount, DayNTotalCount
                for (int i = 1; i <= 7; i++) {
                    // Names are built by plain concatenation, so the day number has no zero
                    // padding: i = 3 yields "Day3", "Day3PresentCount" and "Day3TotalCount" at
                    // ordinals 18, 19 and 20. The three columns of one day are adjacent, and the
                    // days follow one another, rather than all names first and all counts after.
                    this.Columns.Add("Day" + i, typeof(string));
                    this.Columns.Add("Day" + i + "PresentCount", typeof(string));
                    this.Columns.Add("Day" + i + "TotalCount", typeof(string));
                }
            }
            /// <summary>
            /// Same deserialization path as the daily table: the columns come from the stream and
            /// the constructor's loop is not rerun.
            /// </summary>
            protected MultiShiftWeeklyAttendance_PresentCountDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed positional access; rows keep the order in which the Add method below appended
            /// them.
            /// </summary>
            public MultiShiftWeeklyAttendance_PresentCountRow this[int index] { get { return ((MultiShiftWeeklyAttendance_PresentCountRow)(this.Rows[index])); } }
            /// <summary>
            /// The new row has all thirty-three cells DBNull, the twenty-one day columns included,
            /// until the caller sets them by name.
            /// </summary>
            public MultiShiftWeeklyAttendance_PresentCountRow NewMultiShiftWeeklyAttendance_PresentCountRow() { return ((MultiShiftWeeklyAttendance_PresentCountRow)(this.NewRow())); }
            /// <summary>
            /// Adds the detached row to Rows; until then the table does not contain it, and a
            /// second Add of the same row throws ArgumentException.
            /// </summary>
            public void AddMultiShiftWeeklyAttendance_PresentCountRow(MultiShiftWeeklyAttendance_PresentCountRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Lets Clone and Copy return this typed table; the new instance runs the parameterless
            /// constructor and so has the same thirty-three columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new MultiShiftWeeklyAttendance_PresentCountDataTable(); }
            /// <summary>
            /// Every row this table makes is created here, which keeps the indexer's cast and the
            /// typed enumeration valid.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MultiShiftWeeklyAttendance_PresentCountRow(builder); }
            /// <summary>
            /// The base table enumerates rows as this type through TypedTableBase.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(MultiShiftWeeklyAttendance_PresentCountRow); }
        }

        public partial class MultiShiftWeeklyAttendance_PresentCountRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from the table's builder. The class has properties for the twelve
            /// fixed columns only; the looped Day columns have none and are read and written by
            /// name, for example row["Day5TotalCount"], which holds a string or DBNull like any
            /// other cell here.
            /// </summary>
            internal MultiShiftWeeklyAttendance_PresentCountRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// Week totals are text and independent cells; nothing in this class keeps
            /// TotalWeekPresentCount in step with the seven DayNPresentCount columns, so any such
            /// agreement depends on the filling code.
            /// </summary>
            public string TotalWeekPresentCount { get { return this["TotalWeekPresentCount"] as string; } set { this["TotalWeekPresentCount"] = value; } }
            public string TotalWeekCount { get { return this["TotalWeekCount"] as string; } set { this["TotalWeekCount"] = value; } }
        }

        [global::System.Serializable]
        public partial class MultiShiftMonthlyAttendance_PresentCountDataTable : global::System.Data.TypedTableBase<MultiShiftMonthlyAttendance_PresentCountRow> {
            /// <summary>
            /// Builds 108 string columns: twelve fixed ones at ordinals 0 to 11, then 32 day slots
            /// of three columns each. Day i starts at ordinal 12 + 3 × (i − 1), so day 1 is 12 to
            /// 14, day 15 is 54 to 56 and day 32 is 105 to 107. Slots the filling code never
            /// assigns keep DBNull in all three columns.
            /// </summary>
            public MultiShiftMonthlyAttendance_PresentCountDataTable() {
                // Its own table name, distinct from the weekly table, whose fixed columns it
                // otherwise shares.
                this.TableName = "MultiShiftMonthlyAttendance_PresentCount";
                // The first ten columns have the same names in the same order as the weekly
                // table's, so code that copies the employee fields can use one list of names for
                // both; only the two total columns differ.
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // Month totals at ordinals 10 and 11, present count first; like the week totals
                // they are text and separate from the per-day counts.
                this.Columns.Add("TotalMonthPresentCount", typeof(string));
                this.Columns.Add("TotalMonthCount", typeof(string));
                // Day1..Day32 (dd-MMM), DayNPresentCount, DayNTotal
                for (int i = 1; i <= 32; i++) {
                    // The third column of each day ends in "Total", not "TotalCount" as in the
                    // weekly table: i = 4 gives "Day4", "Day4PresentCount" and "Day4Total". Code
                    // that builds names for both tables from one helper has to switch the suffix,
                    // since row["Day4TotalCount"] on this table throws ArgumentException.
                    this.Columns.Add("Day" + i, typeof(string));
                    this.Columns.Add("Day" + i + "PresentCount", typeof(string));
                    this.Columns.Add("Day" + i + "Total", typeof(string));
                }
            }
            /// <summary>
            /// Deserialization restores the 108 columns from the stream without running the loop
            /// again.
            /// </summary>
            protected MultiShiftMonthlyAttendance_PresentCountDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Indexes Rows by position, one entry per row appended.
            /// </summary>
            public MultiShiftMonthlyAttendance_PresentCountRow this[int index] { get { return ((MultiShiftMonthlyAttendance_PresentCountRow)(this.Rows[index])); } }
            /// <summary>
            /// Creates a detached row whose 108 cells are all DBNull.
            /// </summary>
            public MultiShiftMonthlyAttendance_PresentCountRow NewMultiShiftMonthlyAttendance_PresentCountRow() { return ((MultiShiftMonthlyAttendance_PresentCountRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row; only added rows are counted, indexed or enumerated.
            /// </summary>
            public void AddMultiShiftMonthlyAttendance_PresentCountRow(MultiShiftMonthlyAttendance_PresentCountRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy get a fresh instance of this class with the same 108 columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new MultiShiftMonthlyAttendance_PresentCountDataTable(); }
            /// <summary>
            /// Keeps every row of this table an instance of the typed monthly row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MultiShiftMonthlyAttendance_PresentCountRow(builder); }
            /// <summary>
            /// Declares the typed row class to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(MultiShiftMonthlyAttendance_PresentCountRow); }
        }

        public partial class MultiShiftMonthlyAttendance_PresentCountRow : global::System.Data.DataRow {
            /// <summary>
            /// Only the twelve fixed columns have properties; each DayN, DayNPresentCount and
            /// DayNTotal cell is reached by name through the DataRow indexer, as in
            /// row["Day31Total"].
            /// </summary>
            internal MultiShiftMonthlyAttendance_PresentCountRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// Month totals read back as strings, or null when unset, so they must be parsed, with
            /// the null case handled, before any arithmetic.
            /// </summary>
            public string TotalMonthPresentCount { get { return this["TotalMonthPresentCount"] as string; } set { this["TotalMonthPresentCount"] = value; } }
            public string TotalMonthCount { get { return this["TotalMonthCount"] as string; } set { this["TotalMonthCount"] = value; } }
        }

        [global::System.Serializable]
        public partial class ShiftGroupWise_DailyAttendanceReportDataTable : global::System.Data.TypedTableBase<ShiftGroupWise_DailyAttendanceReportRow> {
            /// <summary>
            /// Builds thirty-eight string columns: nineteen fixed ones (nine employee fields,
            /// ShiftGroupName and MultiShift1 to MultiShift9), eighteen from the loop, and
            /// Multishift1Total at the end. Unlike the present-count tables there is no
            /// CategorySName column, so row["CategorySName"] throws ArgumentException here.
            /// </summary>
            public ShiftGroupWise_DailyAttendanceReportDataTable() {
                // A name of its own so this table can share a DataSet with the others.
                this.TableName = "ShiftGroupWise_DailyAttendanceReport";
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // ShiftGroupName sits at ordinal 9, between the employee fields and the nine shift
                // columns.
                this.Columns.Add("ShiftGroupName", typeof(string));
                // The nine shift columns occupy ordinals 10 to 18 and are written out one by one;
                // the Nth of them lines up with the loop's Nth Attended and PresentPercent columns
                // only through the shared number.
                this.Columns.Add("MultiShift1", typeof(string));
                this.Columns.Add("MultiShift2", typeof(string));
                this.Columns.Add("MultiShift3", typeof(string));
                this.Columns.Add("MultiShift4", typeof(string));
                this.Columns.Add("MultiShift5", typeof(string));
                this.Columns.Add("MultiShift6", typeof(string));
                this.Columns.Add("MultiShift7", typeof(string));
                this.Columns.Add("MultiShift8", typeof(string));
                this.Columns.Add("MultiShift9", typeof(string));
                // MultishiftNAttended, MultiShiftPresentPercentN and Multishift1Total (N = the group's shift 1..9)
                for (int i = 1; i <= 9; i++) {
                    // Names again come from concatenation, with "Multishift" spelled with a
                    // lowercase s here: i = 4 yields "Multishift4Attended" at ordinal 25 and
                    // "MultiShiftPresentPercent4" at 26, from 19 + 2 × (i − 1). The two columns of
                    // each shift are adjacent.
                    this.Columns.Add("Multishift" + i + "Attended", typeof(string));
                    // The percentage is stored as text in whatever form the filling code writes;
                    // the table enforces no rounding, sign or range.
                    this.Columns.Add("MultiShiftPresentPercent" + i, typeof(string));
                }
                // Added once, outside the loop, so it is the last column, at ordinal 37; moving it
                // into the loop would shift its position and add eight more columns.
                this.Columns.Add("Multishift1Total", typeof(string));
            }
            /// <summary>
            /// Restores the thirty-eight columns from serialized data; neither the loop nor the
            /// trailing Add runs again, so no name is added twice.
            /// </summary>
            protected ShiftGroupWise_DailyAttendanceReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Positional, typed access to the group rows in insertion order.
            /// </summary>
            public ShiftGroupWise_DailyAttendanceReportRow this[int index] { get { return ((ShiftGroupWise_DailyAttendanceReportRow)(this.Rows[index])); } }
            /// <summary>
            /// New detached row with every cell DBNull; shift slots that are never assigned keep
            /// reading back as null.
            /// </summary>
            public ShiftGroupWise_DailyAttendanceReportRow NewShiftGroupWise_DailyAttendanceReportRow() { return ((ShiftGroupWise_DailyAttendanceReportRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row; the collection rejects a row that is already in it.
            /// </summary>
            public void AddShiftGroupWise_DailyAttendanceReportRow(ShiftGroupWise_DailyAttendanceReportRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy produce this type with the same thirty-eight columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new ShiftGroupWise_DailyAttendanceReportDataTable(); }
            /// <summary>
            /// Creates each row of this table as the typed shift-group row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ShiftGroupWise_DailyAttendanceReportRow(builder); }
            /// <summary>
            /// Row type reported to the base table for typed enumeration.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(ShiftGroupWise_DailyAttendanceReportRow); }
        }

        public partial class ShiftGroupWise_DailyAttendanceReportRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from the table. The class has properties for ShiftGroupName and the
            /// nine shift columns but none for the eighteen Attended and PresentPercent columns or
            /// Multishift1Total; those are reached by name, as in row["MultiShiftPresentPercent2"].
            /// </summary>
            internal ShiftGroupWise_DailyAttendanceReportRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// ShiftGroupName and the MultiShiftN properties below return null for cells that were
            /// never set, the same as every other property in this file.
            /// </summary>
            public string ShiftGroupName { get { return this["ShiftGroupName"] as string; } set { this["ShiftGroupName"] = value; } }
            public string MultiShift1 { get { return this["MultiShift1"] as string; } set { this["MultiShift1"] = value; } }
            public string MultiShift2 { get { return this["MultiShift2"] as string; } set { this["MultiShift2"] = value; } }
            public string MultiShift3 { get { return this["MultiShift3"] as string; } set { this["MultiShift3"] = value; } }
            public string MultiShift4 { get { return this["MultiShift4"] as string; } set { this["MultiShift4"] = value; } }
            public string MultiShift5 { get { return this["MultiShift5"] as string; } set { this["MultiShift5"] = value; } }
            public string MultiShift6 { get { return this["MultiShift6"] as string; } set { this["MultiShift6"] = value; } }
            public string MultiShift7 { get { return this["MultiShift7"] as string; } set { this["MultiShift7"] = value; } }
            public string MultiShift8 { get { return this["MultiShift8"] as string; } set { this["MultiShift8"] = value; } }
            public string MultiShift9 { get { return this["MultiShift9"] as string; } set { this["MultiShift9"] = value; } }
        }

        [global::System.Serializable]
        public partial class DailyAttendanceMultiShiftDataTable : global::System.Data.TypedTableBase<DailyAttendanceMultiShiftRow> {
            /// <summary>
            /// Builds 190 string columns: ten fixed ones at ordinals 0 to 9, with no CategorySName,
            /// then nine blocks of twenty per-shift columns written out in full. Shift n's block
            /// starts at ordinal 10 + 20 × (n − 1), so shift 1 fills 10 to 29 and shift 9 fills 170
            /// to 189. Every block has the same twenty fields in the same order, differing only in
            /// the number.
            /// </summary>
            public DailyAttendanceMultiShiftDataTable() {
                this.TableName = "DailyAttendanceMultiShift";
                // As in the other daily tables the date is text, so its format is whatever the
                // filling code writes.
                this.Columns.Add("AttendanceDate", typeof(string));
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // Shift 1's block begins. Id, Name and Code put the number at the end; the in,
                // out, duration, late and early columns use the prefix "MultiShiftId" plus the
                // number; begin, end, punch records, remarks and the four status columns use
                // "MultiShift" plus the number. Names of one block therefore cannot all be built
                // from a single prefix.
                this.Columns.Add("MultiShiftId1", typeof(string));
                this.Columns.Add("MultiShiftName1", typeof(string));
                this.Columns.Add("MultiShiftCode1", typeof(string));
                // Begin and end times are text, so comparing them with each other or with the in
                // and out times needs parsing by the caller.
                this.Columns.Add("MultiShift1BeginTime", typeof(string));
                this.Columns.Add("MultiShift1EndTime", typeof(string));
                // PunchRecords is a single string per shift; the table puts no structure on it,
                // and whatever list or separator the filling code uses is stored unchanged.
                this.Columns.Add("MultiShift1PunchRecords", typeof(string));
                // In and out each carry a time, a device id and a device name, six columns at
                // ordinals 16 to 21 for shift 1; the device id is text like everything else, not a
                // number.
                this.Columns.Add("MultiShiftId1InTime", typeof(string));
                this.Columns.Add("MultiShiftId1InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId1InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId1OutTime", typeof(string));
                this.Columns.Add("MultiShiftId1OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId1OutDeviceName", typeof(string));
                // Duration, LateBy and EarlyBy are text at ordinals 22 to 24 for shift 1; nothing
                // here derives them from the in and out times, so they hold whatever the filling
                // code computed.
                this.Columns.Add("MultiShiftId1Duration", typeof(string));
                this.Columns.Add("MultiShiftId1LateBy", typeof(string));
                this.Columns.Add("MultiShiftId1EarlyBy", typeof(string));
                // Remarks and the four status columns close the block at ordinals 25 to 29. The
                // code and text columns of each status are stored independently, so nothing in the
                // table keeps a code in step with its text.
                this.Columns.Add("MultiShift1Remarks", typeof(string));
                this.Columns.Add("MultiShift1StatusCode", typeof(string));
                this.Columns.Add("MultiShift1DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift1Status", typeof(string));
                this.Columns.Add("MultiShift1DetailedStatus", typeof(string));
                // Shift 2's block, ordinals 30 to 49: the same twenty names with 2 in place of 1.
                // A field added to one block would shift the ordinals of every later block by one,
                // and would also need a matching property in the row class.
                this.Columns.Add("MultiShiftId2", typeof(string));
                this.Columns.Add("MultiShiftName2", typeof(string));
                this.Columns.Add("MultiShiftCode2", typeof(string));
                this.Columns.Add("MultiShift2BeginTime", typeof(string));
                this.Columns.Add("MultiShift2EndTime", typeof(string));
                this.Columns.Add("MultiShift2PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId2InTime", typeof(string));
                this.Columns.Add("MultiShiftId2InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId2InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId2OutTime", typeof(string));
                this.Columns.Add("MultiShiftId2OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId2OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId2Duration", typeof(string));
                this.Columns.Add("MultiShiftId2LateBy", typeof(string));
                this.Columns.Add("MultiShiftId2EarlyBy", typeof(string));
                this.Columns.Add("MultiShift2Remarks", typeof(string));
                this.Columns.Add("MultiShift2StatusCode", typeof(string));
                this.Columns.Add("MultiShift2DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift2Status", typeof(string));
                this.Columns.Add("MultiShift2DetailedStatus", typeof(string));
                // Shift 3's block, ordinals 50 to 69, same layout as shift 1.
                this.Columns.Add("MultiShiftId3", typeof(string));
                this.Columns.Add("MultiShiftName3", typeof(string));
                this.Columns.Add("MultiShiftCode3", typeof(string));
                this.Columns.Add("MultiShift3BeginTime", typeof(string));
                this.Columns.Add("MultiShift3EndTime", typeof(string));
                this.Columns.Add("MultiShift3PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId3InTime", typeof(string));
                this.Columns.Add("MultiShiftId3InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId3InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId3OutTime", typeof(string));
                this.Columns.Add("MultiShiftId3OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId3OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId3Duration", typeof(string));
                this.Columns.Add("MultiShiftId3LateBy", typeof(string));
                this.Columns.Add("MultiShiftId3EarlyBy", typeof(string));
                this.Columns.Add("MultiShift3Remarks", typeof(string));
                this.Columns.Add("MultiShift3StatusCode", typeof(string));
                this.Columns.Add("MultiShift3DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift3Status", typeof(string));
                this.Columns.Add("MultiShift3DetailedStatus", typeof(string));
                // Shift 4's block, ordinals 70 to 89.
                this.Columns.Add("MultiShiftId4", typeof(string));
                this.Columns.Add("MultiShiftName4", typeof(string));
                this.Columns.Add("MultiShiftCode4", typeof(string));
                this.Columns.Add("MultiShift4BeginTime", typeof(string));
                this.Columns.Add("MultiShift4EndTime", typeof(string));
                this.Columns.Add("MultiShift4PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId4InTime", typeof(string));
                this.Columns.Add("MultiShiftId4InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId4InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId4OutTime", typeof(string));
                this.Columns.Add("MultiShiftId4OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId4OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId4Duration", typeof(string));
                this.Columns.Add("MultiShiftId4LateBy", typeof(string));
                this.Columns.Add("MultiShiftId4EarlyBy", typeof(string));
                this.Columns.Add("MultiShift4Remarks", typeof(string));
                this.Columns.Add("MultiShift4StatusCode", typeof(string));
                this.Columns.Add("MultiShift4DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift4Status", typeof(string));
                this.Columns.Add("MultiShift4DetailedStatus", typeof(string));
                // Shift 5's block, ordinals 90 to 109.
                this.Columns.Add("MultiShiftId5", typeof(string));
                this.Columns.Add("MultiShiftName5", typeof(string));
                this.Columns.Add("MultiShiftCode5", typeof(string));
                this.Columns.Add("MultiShift5BeginTime", typeof(string));
                this.Columns.Add("MultiShift5EndTime", typeof(string));
                this.Columns.Add("MultiShift5PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId5InTime", typeof(string));
                this.Columns.Add("MultiShiftId5InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId5InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId5OutTime", typeof(string));
                this.Columns.Add("MultiShiftId5OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId5OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId5Duration", typeof(string));
                this.Columns.Add("MultiShiftId5LateBy", typeof(string));
                this.Columns.Add("MultiShiftId5EarlyBy", typeof(string));
                this.Columns.Add("MultiShift5Remarks", typeof(string));
                this.Columns.Add("MultiShift5StatusCode", typeof(string));
                this.Columns.Add("MultiShift5DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift5Status", typeof(string));
                this.Columns.Add("MultiShift5DetailedStatus", typeof(string));
                // Shift 6's block, ordinals 110 to 129.
                this.Columns.Add("MultiShiftId6", typeof(string));
                this.Columns.Add("MultiShiftName6", typeof(string));
                this.Columns.Add("MultiShiftCode6", typeof(string));
                this.Columns.Add("MultiShift6BeginTime", typeof(string));
                this.Columns.Add("MultiShift6EndTime", typeof(string));
                this.Columns.Add("MultiShift6PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId6InTime", typeof(string));
                this.Columns.Add("MultiShiftId6InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId6InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId6OutTime", typeof(string));
                this.Columns.Add("MultiShiftId6OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId6OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId6Duration", typeof(string));
                this.Columns.Add("MultiShiftId6LateBy", typeof(string));
                this.Columns.Add("MultiShiftId6EarlyBy", typeof(string));
                this.Columns.Add("MultiShift6Remarks", typeof(string));
                this.Columns.Add("MultiShift6StatusCode", typeof(string));
                this.Columns.Add("MultiShift6DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift6Status", typeof(string));
                this.Columns.Add("MultiShift6DetailedStatus", typeof(string));
                // Shift 7's block, ordinals 130 to 149.
                this.Columns.Add("MultiShiftId7", typeof(string));
                this.Columns.Add("MultiShiftName7", typeof(string));
                this.Columns.Add("MultiShiftCode7", typeof(string));
                this.Columns.Add("MultiShift7BeginTime", typeof(string));
                this.Columns.Add("MultiShift7EndTime", typeof(string));
                this.Columns.Add("MultiShift7PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId7InTime", typeof(string));
                this.Columns.Add("MultiShiftId7InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId7InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId7OutTime", typeof(string));
                this.Columns.Add("MultiShiftId7OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId7OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId7Duration", typeof(string));
                this.Columns.Add("MultiShiftId7LateBy", typeof(string));
                this.Columns.Add("MultiShiftId7EarlyBy", typeof(string));
                this.Columns.Add("MultiShift7Remarks", typeof(string));
                this.Columns.Add("MultiShift7StatusCode", typeof(string));
                this.Columns.Add("MultiShift7DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift7Status", typeof(string));
                this.Columns.Add("MultiShift7DetailedStatus", typeof(string));
                // Shift 8's block, ordinals 150 to 169.
                this.Columns.Add("MultiShiftId8", typeof(string));
                this.Columns.Add("MultiShiftName8", typeof(string));
                this.Columns.Add("MultiShiftCode8", typeof(string));
                this.Columns.Add("MultiShift8BeginTime", typeof(string));
                this.Columns.Add("MultiShift8EndTime", typeof(string));
                this.Columns.Add("MultiShift8PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId8InTime", typeof(string));
                this.Columns.Add("MultiShiftId8InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId8InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId8OutTime", typeof(string));
                this.Columns.Add("MultiShiftId8OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId8OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId8Duration", typeof(string));
                this.Columns.Add("MultiShiftId8LateBy", typeof(string));
                this.Columns.Add("MultiShiftId8EarlyBy", typeof(string));
                this.Columns.Add("MultiShift8Remarks", typeof(string));
                this.Columns.Add("MultiShift8StatusCode", typeof(string));
                this.Columns.Add("MultiShift8DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift8Status", typeof(string));
                this.Columns.Add("MultiShift8DetailedStatus", typeof(string));
                // Shift 9's block, ordinals 170 to 189; it is the last, so a row's ItemArray has
                // length 190.
                this.Columns.Add("MultiShiftId9", typeof(string));
                this.Columns.Add("MultiShiftName9", typeof(string));
                this.Columns.Add("MultiShiftCode9", typeof(string));
                this.Columns.Add("MultiShift9BeginTime", typeof(string));
                this.Columns.Add("MultiShift9EndTime", typeof(string));
                this.Columns.Add("MultiShift9PunchRecords", typeof(string));
                this.Columns.Add("MultiShiftId9InTime", typeof(string));
                this.Columns.Add("MultiShiftId9InDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId9InDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId9OutTime", typeof(string));
                this.Columns.Add("MultiShiftId9OutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftId9OutDeviceName", typeof(string));
                this.Columns.Add("MultiShiftId9Duration", typeof(string));
                this.Columns.Add("MultiShiftId9LateBy", typeof(string));
                this.Columns.Add("MultiShiftId9EarlyBy", typeof(string));
                this.Columns.Add("MultiShift9Remarks", typeof(string));
                this.Columns.Add("MultiShift9StatusCode", typeof(string));
                this.Columns.Add("MultiShift9DetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShift9Status", typeof(string));
                this.Columns.Add("MultiShift9DetailedStatus", typeof(string));
            }
            /// <summary>
            /// Restores all 190 columns from serialized data without rerunning the constructor's
            /// Adds.
            /// </summary>
            protected DailyAttendanceMultiShiftDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed positional access to the rows in the order they were added.
            /// </summary>
            public DailyAttendanceMultiShiftRow this[int index] { get { return ((DailyAttendanceMultiShiftRow)(this.Rows[index])); } }
            /// <summary>
            /// Returns a detached row with all 190 cells DBNull; shift blocks left unassigned read
            /// back as null through the properties.
            /// </summary>
            public DailyAttendanceMultiShiftRow NewDailyAttendanceMultiShiftRow() { return ((DailyAttendanceMultiShiftRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row to Rows; adding the same row twice throws ArgumentException.
            /// </summary>
            public void AddDailyAttendanceMultiShiftRow(DailyAttendanceMultiShiftRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy get this typed class with the full 190-column schema.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new DailyAttendanceMultiShiftDataTable(); }
            /// <summary>
            /// Every row of this table is built here as the typed multi-shift row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new DailyAttendanceMultiShiftRow(builder); }
            /// <summary>
            /// Row type for the base table's typed enumeration.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(DailyAttendanceMultiShiftRow); }
        }

        public partial class DailyAttendanceMultiShiftRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from the table's builder. Unlike the looped tables, this class has
            /// one property for each of the 190 columns, in the same order as the constructor adds
            /// them.
            /// </summary>
            internal DailyAttendanceMultiShiftRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string AttendanceDate { get { return this["AttendanceDate"] as string; } set { this["AttendanceDate"] = value; } }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// Shift 1's twenty properties start here. Each lookup string matches its column
            /// exactly, including the differing MultiShiftId1 and MultiShift1 prefixes; a mismatch
            /// between a property's string and a column name would only show up at run time as an
            /// ArgumentException.
            /// </summary>
            public string MultiShiftId1 { get { return this["MultiShiftId1"] as string; } set { this["MultiShiftId1"] = value; } }
            public string MultiShiftName1 { get { return this["MultiShiftName1"] as string; } set { this["MultiShiftName1"] = value; } }
            public string MultiShiftCode1 { get { return this["MultiShiftCode1"] as string; } set { this["MultiShiftCode1"] = value; } }
            public string MultiShift1BeginTime { get { return this["MultiShift1BeginTime"] as string; } set { this["MultiShift1BeginTime"] = value; } }
            public string MultiShift1EndTime { get { return this["MultiShift1EndTime"] as string; } set { this["MultiShift1EndTime"] = value; } }
            public string MultiShift1PunchRecords { get { return this["MultiShift1PunchRecords"] as string; } set { this["MultiShift1PunchRecords"] = value; } }
            /// <summary>
            /// In and out times come back as the stored text, not parsed; an unset time is null.
            /// </summary>
            public string MultiShiftId1InTime { get { return this["MultiShiftId1InTime"] as string; } set { this["MultiShiftId1InTime"] = value; } }
            public string MultiShiftId1InDeviceId { get { return this["MultiShiftId1InDeviceId"] as string; } set { this["MultiShiftId1InDeviceId"] = value; } }
            public string MultiShiftId1InDeviceName { get { return this["MultiShiftId1InDeviceName"] as string; } set { this["MultiShiftId1InDeviceName"] = value; } }
            public string MultiShiftId1OutTime { get { return this["MultiShiftId1OutTime"] as string; } set { this["MultiShiftId1OutTime"] = value; } }
            public string MultiShiftId1OutDeviceId { get { return this["MultiShiftId1OutDeviceId"] as string; } set { this["MultiShiftId1OutDeviceId"] = value; } }
            public string MultiShiftId1OutDeviceName { get { return this["MultiShiftId1OutDeviceName"] as string; } set { this["MultiShiftId1OutDeviceName"] = value; } }
            public string MultiShiftId1Duration { get { return this["MultiShiftId1Duration"] as string; } set { this["MultiShiftId1Duration"] = value; } }
            public string MultiShiftId1LateBy { get { return this["MultiShiftId1LateBy"] as string; } set { this["MultiShiftId1LateBy"] = value; } }
            public string MultiShiftId1EarlyBy { get { return this["MultiShiftId1EarlyBy"] as string; } set { this["MultiShiftId1EarlyBy"] = value; } }
            public string MultiShift1Remarks { get { return this["MultiShift1Remarks"] as string; } set { this["MultiShift1Remarks"] = value; } }
            /// <summary>
            /// Both status codes are strings as well, so comparing them with numeric codes needs a
            /// parse or a string comparison.
            /// </summary>
            public string MultiShift1StatusCode { get { return this["MultiShift1StatusCode"] as string; } set { this["MultiShift1StatusCode"] = value; } }
            public string MultiShift1DetailedStatusCode { get { return this["MultiShift1DetailedStatusCode"] as string; } set { this["MultiShift1DetailedStatusCode"] = value; } }
            public string MultiShift1Status { get { return this["MultiShift1Status"] as string; } set { this["MultiShift1Status"] = value; } }
            public string MultiShift1DetailedStatus { get { return this["MultiShift1DetailedStatus"] as string; } set { this["MultiShift1DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 2's properties, over the columns at ordinals 30 to 49.
            /// </summary>
            public string MultiShiftId2 { get { return this["MultiShiftId2"] as string; } set { this["MultiShiftId2"] = value; } }
            public string MultiShiftName2 { get { return this["MultiShiftName2"] as string; } set { this["MultiShiftName2"] = value; } }
            public string MultiShiftCode2 { get { return this["MultiShiftCode2"] as string; } set { this["MultiShiftCode2"] = value; } }
            public string MultiShift2BeginTime { get { return this["MultiShift2BeginTime"] as string; } set { this["MultiShift2BeginTime"] = value; } }
            public string MultiShift2EndTime { get { return this["MultiShift2EndTime"] as string; } set { this["MultiShift2EndTime"] = value; } }
            public string MultiShift2PunchRecords { get { return this["MultiShift2PunchRecords"] as string; } set { this["MultiShift2PunchRecords"] = value; } }
            public string MultiShiftId2InTime { get { return this["MultiShiftId2InTime"] as string; } set { this["MultiShiftId2InTime"] = value; } }
            public string MultiShiftId2InDeviceId { get { return this["MultiShiftId2InDeviceId"] as string; } set { this["MultiShiftId2InDeviceId"] = value; } }
            public string MultiShiftId2InDeviceName { get { return this["MultiShiftId2InDeviceName"] as string; } set { this["MultiShiftId2InDeviceName"] = value; } }
            public string MultiShiftId2OutTime { get { return this["MultiShiftId2OutTime"] as string; } set { this["MultiShiftId2OutTime"] = value; } }
            public string MultiShiftId2OutDeviceId { get { return this["MultiShiftId2OutDeviceId"] as string; } set { this["MultiShiftId2OutDeviceId"] = value; } }
            public string MultiShiftId2OutDeviceName { get { return this["MultiShiftId2OutDeviceName"] as string; } set { this["MultiShiftId2OutDeviceName"] = value; } }
            public string MultiShiftId2Duration { get { return this["MultiShiftId2Duration"] as string; } set { this["MultiShiftId2Duration"] = value; } }
            public string MultiShiftId2LateBy { get { return this["MultiShiftId2LateBy"] as string; } set { this["MultiShiftId2LateBy"] = value; } }
            public string MultiShiftId2EarlyBy { get { return this["MultiShiftId2EarlyBy"] as string; } set { this["MultiShiftId2EarlyBy"] = value; } }
            public string MultiShift2Remarks { get { return this["MultiShift2Remarks"] as string; } set { this["MultiShift2Remarks"] = value; } }
            public string MultiShift2StatusCode { get { return this["MultiShift2StatusCode"] as string; } set { this["MultiShift2StatusCode"] = value; } }
            public string MultiShift2DetailedStatusCode { get { return this["MultiShift2DetailedStatusCode"] as string; } set { this["MultiShift2DetailedStatusCode"] = value; } }
            public string MultiShift2Status { get { return this["MultiShift2Status"] as string; } set { this["MultiShift2Status"] = value; } }
            public string MultiShift2DetailedStatus { get { return this["MultiShift2DetailedStatus"] as string; } set { this["MultiShift2DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 3's properties, ordinals 50 to 69.
            /// </summary>
            public string MultiShiftId3 { get { return this["MultiShiftId3"] as string; } set { this["MultiShiftId3"] = value; } }
            public string MultiShiftName3 { get { return this["MultiShiftName3"] as string; } set { this["MultiShiftName3"] = value; } }
            public string MultiShiftCode3 { get { return this["MultiShiftCode3"] as string; } set { this["MultiShiftCode3"] = value; } }
            public string MultiShift3BeginTime { get { return this["MultiShift3BeginTime"] as string; } set { this["MultiShift3BeginTime"] = value; } }
            public string MultiShift3EndTime { get { return this["MultiShift3EndTime"] as string; } set { this["MultiShift3EndTime"] = value; } }
            public string MultiShift3PunchRecords { get { return this["MultiShift3PunchRecords"] as string; } set { this["MultiShift3PunchRecords"] = value; } }
            public string MultiShiftId3InTime { get { return this["MultiShiftId3InTime"] as string; } set { this["MultiShiftId3InTime"] = value; } }
            public string MultiShiftId3InDeviceId { get { return this["MultiShiftId3InDeviceId"] as string; } set { this["MultiShiftId3InDeviceId"] = value; } }
            public string MultiShiftId3InDeviceName { get { return this["MultiShiftId3InDeviceName"] as string; } set { this["MultiShiftId3InDeviceName"] = value; } }
            public string MultiShiftId3OutTime { get { return this["MultiShiftId3OutTime"] as string; } set { this["MultiShiftId3OutTime"] = value; } }
            public string MultiShiftId3OutDeviceId { get { return this["MultiShiftId3OutDeviceId"] as string; } set { this["MultiShiftId3OutDeviceId"] = value; } }
            public string MultiShiftId3OutDeviceName { get { return this["MultiShiftId3OutDeviceName"] as string; } set { this["MultiShiftId3OutDeviceName"] = value; } }
            public string MultiShiftId3Duration { get { return this["MultiShiftId3Duration"] as string; } set { this["MultiShiftId3Duration"] = value; } }
            public string MultiShiftId3LateBy { get { return this["MultiShiftId3LateBy"] as string; } set { this["MultiShiftId3LateBy"] = value; } }
            public string MultiShiftId3EarlyBy { get { return this["MultiShiftId3EarlyBy"] as string; } set { this["MultiShiftId3EarlyBy"] = value; } }
            public string MultiShift3Remarks { get { return this["MultiShift3Remarks"] as string; } set { this["MultiShift3Remarks"] = value; } }
            public string MultiShift3StatusCode { get { return this["MultiShift3StatusCode"] as string; } set { this["MultiShift3StatusCode"] = value; } }
            public string MultiShift3DetailedStatusCode { get { return this["MultiShift3DetailedStatusCode"] as string; } set { this["MultiShift3DetailedStatusCode"] = value; } }
            public string MultiShift3Status { get { return this["MultiShift3Status"] as string; } set { this["MultiShift3Status"] = value; } }
            public string MultiShift3DetailedStatus { get { return this["MultiShift3DetailedStatus"] as string; } set { this["MultiShift3DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 4's properties, ordinals 70 to 89.
            /// </summary>
            public string MultiShiftId4 { get { return this["MultiShiftId4"] as string; } set { this["MultiShiftId4"] = value; } }
            public string MultiShiftName4 { get { return this["MultiShiftName4"] as string; } set { this["MultiShiftName4"] = value; } }
            public string MultiShiftCode4 { get { return this["MultiShiftCode4"] as string; } set { this["MultiShiftCode4"] = value; } }
            public string MultiShift4BeginTime { get { return this["MultiShift4BeginTime"] as string; } set { this["MultiShift4BeginTime"] = value; } }
            public string MultiShift4EndTime { get { return this["MultiShift4EndTime"] as string; } set { this["MultiShift4EndTime"] = value; } }
            public string MultiShift4PunchRecords { get { return this["MultiShift4PunchRecords"] as string; } set { this["MultiShift4PunchRecords"] = value; } }
            public string MultiShiftId4InTime { get { return this["MultiShiftId4InTime"] as string; } set { this["MultiShiftId4InTime"] = value; } }
            public string MultiShiftId4InDeviceId { get { return this["MultiShiftId4InDeviceId"] as string; } set { this["MultiShiftId4InDeviceId"] = value; } }
            public string MultiShiftId4InDeviceName { get { return this["MultiShiftId4InDeviceName"] as string; } set { this["MultiShiftId4InDeviceName"] = value; } }
            public string MultiShiftId4OutTime { get { return this["MultiShiftId4OutTime"] as string; } set { this["MultiShiftId4OutTime"] = value; } }
            public string MultiShiftId4OutDeviceId { get { return this["MultiShiftId4OutDeviceId"] as string; } set { this["MultiShiftId4OutDeviceId"] = value; } }
            public string MultiShiftId4OutDeviceName { get { return this["MultiShiftId4OutDeviceName"] as string; } set { this["MultiShiftId4OutDeviceName"] = value; } }
            public string MultiShiftId4Duration { get { return this["MultiShiftId4Duration"] as string; } set { this["MultiShiftId4Duration"] = value; } }
            public string MultiShiftId4LateBy { get { return this["MultiShiftId4LateBy"] as string; } set { this["MultiShiftId4LateBy"] = value; } }
            public string MultiShiftId4EarlyBy { get { return this["MultiShiftId4EarlyBy"] as string; } set { this["MultiShiftId4EarlyBy"] = value; } }
            public string MultiShift4Remarks { get { return this["MultiShift4Remarks"] as string; } set { this["MultiShift4Remarks"] = value; } }
            public string MultiShift4StatusCode { get { return this["MultiShift4StatusCode"] as string; } set { this["MultiShift4StatusCode"] = value; } }
            public string MultiShift4DetailedStatusCode { get { return this["MultiShift4DetailedStatusCode"] as string; } set { this["MultiShift4DetailedStatusCode"] = value; } }
            public string MultiShift4Status { get { return this["MultiShift4Status"] as string; } set { this["MultiShift4Status"] = value; } }
            public string MultiShift4DetailedStatus { get { return this["MultiShift4DetailedStatus"] as string; } set { this["MultiShift4DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 5's properties, ordinals 90 to 109.
            /// </summary>
            public string MultiShiftId5 { get { return this["MultiShiftId5"] as string; } set { this["MultiShiftId5"] = value; } }
            public string MultiShiftName5 { get { return this["MultiShiftName5"] as string; } set { this["MultiShiftName5"] = value; } }
            public string MultiShiftCode5 { get { return this["MultiShiftCode5"] as string; } set { this["MultiShiftCode5"] = value; } }
            public string MultiShift5BeginTime { get { return this["MultiShift5BeginTime"] as string; } set { this["MultiShift5BeginTime"] = value; } }
            public string MultiShift5EndTime { get { return this["MultiShift5EndTime"] as string; } set { this["MultiShift5EndTime"] = value; } }
            public string MultiShift5PunchRecords { get { return this["MultiShift5PunchRecords"] as string; } set { this["MultiShift5PunchRecords"] = value; } }
            public string MultiShiftId5InTime { get { return this["MultiShiftId5InTime"] as string; } set { this["MultiShiftId5InTime"] = value; } }
            public string MultiShiftId5InDeviceId { get { return this["MultiShiftId5InDeviceId"] as string; } set { this["MultiShiftId5InDeviceId"] = value; } }
            public string MultiShiftId5InDeviceName { get { return this["MultiShiftId5InDeviceName"] as string; } set { this["MultiShiftId5InDeviceName"] = value; } }
            public string MultiShiftId5OutTime { get { return this["MultiShiftId5OutTime"] as string; } set { this["MultiShiftId5OutTime"] = value; } }
            public string MultiShiftId5OutDeviceId { get { return this["MultiShiftId5OutDeviceId"] as string; } set { this["MultiShiftId5OutDeviceId"] = value; } }
            public string MultiShiftId5OutDeviceName { get { return this["MultiShiftId5OutDeviceName"] as string; } set { this["MultiShiftId5OutDeviceName"] = value; } }
            public string MultiShiftId5Duration { get { return this["MultiShiftId5Duration"] as string; } set { this["MultiShiftId5Duration"] = value; } }
            public string MultiShiftId5LateBy { get { return this["MultiShiftId5LateBy"] as string; } set { this["MultiShiftId5LateBy"] = value; } }
            public string MultiShiftId5EarlyBy { get { return this["MultiShiftId5EarlyBy"] as string; } set { this["MultiShiftId5EarlyBy"] = value; } }
            public string MultiShift5Remarks { get { return this["MultiShift5Remarks"] as string; } set { this["MultiShift5Remarks"] = value; } }
            public string MultiShift5StatusCode { get { return this["MultiShift5StatusCode"] as string; } set { this["MultiShift5StatusCode"] = value; } }
            public string MultiShift5DetailedStatusCode { get { return this["MultiShift5DetailedStatusCode"] as string; } set { this["MultiShift5DetailedStatusCode"] = value; } }
            public string MultiShift5Status { get { return this["MultiShift5Status"] as string; } set { this["MultiShift5Status"] = value; } }
            public string MultiShift5DetailedStatus { get { return this["MultiShift5DetailedStatus"] as string; } set { this["MultiShift5DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 6's properties, ordinals 110 to 129.
            /// </summary>
            public string MultiShiftId6 { get { return this["MultiShiftId6"] as string; } set { this["MultiShiftId6"] = value; } }
            public string MultiShiftName6 { get { return this["MultiShiftName6"] as string; } set { this["MultiShiftName6"] = value; } }
            public string MultiShiftCode6 { get { return this["MultiShiftCode6"] as string; } set { this["MultiShiftCode6"] = value; } }
            public string MultiShift6BeginTime { get { return this["MultiShift6BeginTime"] as string; } set { this["MultiShift6BeginTime"] = value; } }
            public string MultiShift6EndTime { get { return this["MultiShift6EndTime"] as string; } set { this["MultiShift6EndTime"] = value; } }
            public string MultiShift6PunchRecords { get { return this["MultiShift6PunchRecords"] as string; } set { this["MultiShift6PunchRecords"] = value; } }
            public string MultiShiftId6InTime { get { return this["MultiShiftId6InTime"] as string; } set { this["MultiShiftId6InTime"] = value; } }
            public string MultiShiftId6InDeviceId { get { return this["MultiShiftId6InDeviceId"] as string; } set { this["MultiShiftId6InDeviceId"] = value; } }
            public string MultiShiftId6InDeviceName { get { return this["MultiShiftId6InDeviceName"] as string; } set { this["MultiShiftId6InDeviceName"] = value; } }
            public string MultiShiftId6OutTime { get { return this["MultiShiftId6OutTime"] as string; } set { this["MultiShiftId6OutTime"] = value; } }
            public string MultiShiftId6OutDeviceId { get { return this["MultiShiftId6OutDeviceId"] as string; } set { this["MultiShiftId6OutDeviceId"] = value; } }
            public string MultiShiftId6OutDeviceName { get { return this["MultiShiftId6OutDeviceName"] as string; } set { this["MultiShiftId6OutDeviceName"] = value; } }
            public string MultiShiftId6Duration { get { return this["MultiShiftId6Duration"] as string; } set { this["MultiShiftId6Duration"] = value; } }
            public string MultiShiftId6LateBy { get { return this["MultiShiftId6LateBy"] as string; } set { this["MultiShiftId6LateBy"] = value; } }
            public string MultiShiftId6EarlyBy { get { return this["MultiShiftId6EarlyBy"] as string; } set { this["MultiShiftId6EarlyBy"] = value; } }
            public string MultiShift6Remarks { get { return this["MultiShift6Remarks"] as string; } set { this["MultiShift6Remarks"] = value; } }
            public string MultiShift6StatusCode { get { return this["MultiShift6StatusCode"] as string; } set { this["MultiShift6StatusCode"] = value; } }
            public string MultiShift6DetailedStatusCode { get { return this["MultiShift6DetailedStatusCode"] as string; } set { this["MultiShift6DetailedStatusCode"] = value; } }
            public string MultiShift6Status { get { return this["MultiShift6Status"] as string; } set { this["MultiShift6Status"] = value; } }
            public string MultiShift6DetailedStatus { get { return this["MultiShift6DetailedStatus"] as string; } set { this["MultiShift6DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 7's properties, ordinals 130 to 149.
            /// </summary>
            public string MultiShiftId7 { get { return this["MultiShiftId7"] as string; } set { this["MultiShiftId7"] = value; } }
            public string MultiShiftName7 { get { return this["MultiShiftName7"] as string; } set { this["MultiShiftName7"] = value; } }
            public string MultiShiftCode7 { get { return this["MultiShiftCode7"] as string; } set { this["MultiShiftCode7"] = value; } }
            public string MultiShift7BeginTime { get { return this["MultiShift7BeginTime"] as string; } set { this["MultiShift7BeginTime"] = value; } }
            public string MultiShift7EndTime { get { return this["MultiShift7EndTime"] as string; } set { this["MultiShift7EndTime"] = value; } }
            public string MultiShift7PunchRecords { get { return this["MultiShift7PunchRecords"] as string; } set { this["MultiShift7PunchRecords"] = value; } }
            public string MultiShiftId7InTime { get { return this["MultiShiftId7InTime"] as string; } set { this["MultiShiftId7InTime"] = value; } }
            public string MultiShiftId7InDeviceId { get { return this["MultiShiftId7InDeviceId"] as string; } set { this["MultiShiftId7InDeviceId"] = value; } }
            public string MultiShiftId7InDeviceName { get { return this["MultiShiftId7InDeviceName"] as string; } set { this["MultiShiftId7InDeviceName"] = value; } }
            public string MultiShiftId7OutTime { get { return this["MultiShiftId7OutTime"] as string; } set { this["MultiShiftId7OutTime"] = value; } }
            public string MultiShiftId7OutDeviceId { get { return this["MultiShiftId7OutDeviceId"] as string; } set { this["MultiShiftId7OutDeviceId"] = value; } }
            public string MultiShiftId7OutDeviceName { get { return this["MultiShiftId7OutDeviceName"] as string; } set { this["MultiShiftId7OutDeviceName"] = value; } }
            public string MultiShiftId7Duration { get { return this["MultiShiftId7Duration"] as string; } set { this["MultiShiftId7Duration"] = value; } }
            public string MultiShiftId7LateBy { get { return this["MultiShiftId7LateBy"] as string; } set { this["MultiShiftId7LateBy"] = value; } }
            public string MultiShiftId7EarlyBy { get { return this["MultiShiftId7EarlyBy"] as string; } set { this["MultiShiftId7EarlyBy"] = value; } }
            public string MultiShift7Remarks { get { return this["MultiShift7Remarks"] as string; } set { this["MultiShift7Remarks"] = value; } }
            public string MultiShift7StatusCode { get { return this["MultiShift7StatusCode"] as string; } set { this["MultiShift7StatusCode"] = value; } }
            public string MultiShift7DetailedStatusCode { get { return this["MultiShift7DetailedStatusCode"] as string; } set { this["MultiShift7DetailedStatusCode"] = value; } }
            public string MultiShift7Status { get { return this["MultiShift7Status"] as string; } set { this["MultiShift7Status"] = value; } }
            public string MultiShift7DetailedStatus { get { return this["MultiShift7DetailedStatus"] as string; } set { this["MultiShift7DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 8's properties, ordinals 150 to 169.
            /// </summary>
            public string MultiShiftId8 { get { return this["MultiShiftId8"] as string; } set { this["MultiShiftId8"] = value; } }
            public string MultiShiftName8 { get { return this["MultiShiftName8"] as string; } set { this["MultiShiftName8"] = value; } }
            public string MultiShiftCode8 { get { return this["MultiShiftCode8"] as string; } set { this["MultiShiftCode8"] = value; } }
            public string MultiShift8BeginTime { get { return this["MultiShift8BeginTime"] as string; } set { this["MultiShift8BeginTime"] = value; } }
            public string MultiShift8EndTime { get { return this["MultiShift8EndTime"] as string; } set { this["MultiShift8EndTime"] = value; } }
            public string MultiShift8PunchRecords { get { return this["MultiShift8PunchRecords"] as string; } set { this["MultiShift8PunchRecords"] = value; } }
            public string MultiShiftId8InTime { get { return this["MultiShiftId8InTime"] as string; } set { this["MultiShiftId8InTime"] = value; } }
            public string MultiShiftId8InDeviceId { get { return this["MultiShiftId8InDeviceId"] as string; } set { this["MultiShiftId8InDeviceId"] = value; } }
            public string MultiShiftId8InDeviceName { get { return this["MultiShiftId8InDeviceName"] as string; } set { this["MultiShiftId8InDeviceName"] = value; } }
            public string MultiShiftId8OutTime { get { return this["MultiShiftId8OutTime"] as string; } set { this["MultiShiftId8OutTime"] = value; } }
            public string MultiShiftId8OutDeviceId { get { return this["MultiShiftId8OutDeviceId"] as string; } set { this["MultiShiftId8OutDeviceId"] = value; } }
            public string MultiShiftId8OutDeviceName { get { return this["MultiShiftId8OutDeviceName"] as string; } set { this["MultiShiftId8OutDeviceName"] = value; } }
            public string MultiShiftId8Duration { get { return this["MultiShiftId8Duration"] as string; } set { this["MultiShiftId8Duration"] = value; } }
            public string MultiShiftId8LateBy { get { return this["MultiShiftId8LateBy"] as string; } set { this["MultiShiftId8LateBy"] = value; } }
            public string MultiShiftId8EarlyBy { get { return this["MultiShiftId8EarlyBy"] as string; } set { this["MultiShiftId8EarlyBy"] = value; } }
            public string MultiShift8Remarks { get { return this["MultiShift8Remarks"] as string; } set { this["MultiShift8Remarks"] = value; } }
            public string MultiShift8StatusCode { get { return this["MultiShift8StatusCode"] as string; } set { this["MultiShift8StatusCode"] = value; } }
            public string MultiShift8DetailedStatusCode { get { return this["MultiShift8DetailedStatusCode"] as string; } set { this["MultiShift8DetailedStatusCode"] = value; } }
            public string MultiShift8Status { get { return this["MultiShift8Status"] as string; } set { this["MultiShift8Status"] = value; } }
            public string MultiShift8DetailedStatus { get { return this["MultiShift8DetailedStatus"] as string; } set { this["MultiShift8DetailedStatus"] = value; } }
            /// <summary>
            /// Shift 9's properties, the last block; a tenth shift would need twenty more columns
            /// in the constructor and twenty more properties here.
            /// </summary>
            public string MultiShiftId9 { get { return this["MultiShiftId9"] as string; } set { this["MultiShiftId9"] = value; } }
            public string MultiShiftName9 { get { return this["MultiShiftName9"] as string; } set { this["MultiShiftName9"] = value; } }
            public string MultiShiftCode9 { get { return this["MultiShiftCode9"] as string; } set { this["MultiShiftCode9"] = value; } }
            public string MultiShift9BeginTime { get { return this["MultiShift9BeginTime"] as string; } set { this["MultiShift9BeginTime"] = value; } }
            public string MultiShift9EndTime { get { return this["MultiShift9EndTime"] as string; } set { this["MultiShift9EndTime"] = value; } }
            public string MultiShift9PunchRecords { get { return this["MultiShift9PunchRecords"] as string; } set { this["MultiShift9PunchRecords"] = value; } }
            public string MultiShiftId9InTime { get { return this["MultiShiftId9InTime"] as string; } set { this["MultiShiftId9InTime"] = value; } }
            public string MultiShiftId9InDeviceId { get { return this["MultiShiftId9InDeviceId"] as string; } set { this["MultiShiftId9InDeviceId"] = value; } }
            public string MultiShiftId9InDeviceName { get { return this["MultiShiftId9InDeviceName"] as string; } set { this["MultiShiftId9InDeviceName"] = value; } }
            public string MultiShiftId9OutTime { get { return this["MultiShiftId9OutTime"] as string; } set { this["MultiShiftId9OutTime"] = value; } }
            public string MultiShiftId9OutDeviceId { get { return this["MultiShiftId9OutDeviceId"] as string; } set { this["MultiShiftId9OutDeviceId"] = value; } }
            public string MultiShiftId9OutDeviceName { get { return this["MultiShiftId9OutDeviceName"] as string; } set { this["MultiShiftId9OutDeviceName"] = value; } }
            public string MultiShiftId9Duration { get { return this["MultiShiftId9Duration"] as string; } set { this["MultiShiftId9Duration"] = value; } }
            public string MultiShiftId9LateBy { get { return this["MultiShiftId9LateBy"] as string; } set { this["MultiShiftId9LateBy"] = value; } }
            public string MultiShiftId9EarlyBy { get { return this["MultiShiftId9EarlyBy"] as string; } set { this["MultiShiftId9EarlyBy"] = value; } }
            public string MultiShift9Remarks { get { return this["MultiShift9Remarks"] as string; } set { this["MultiShift9Remarks"] = value; } }
            public string MultiShift9StatusCode { get { return this["MultiShift9StatusCode"] as string; } set { this["MultiShift9StatusCode"] = value; } }
            public string MultiShift9DetailedStatusCode { get { return this["MultiShift9DetailedStatusCode"] as string; } set { this["MultiShift9DetailedStatusCode"] = value; } }
            public string MultiShift9Status { get { return this["MultiShift9Status"] as string; } set { this["MultiShift9Status"] = value; } }
            public string MultiShift9DetailedStatus { get { return this["MultiShift9DetailedStatus"] as string; } set { this["MultiShift9DetailedStatus"] = value; } }
        }

        [global::System.Serializable]
        public partial class DailyAttendanceMultiShiftBasicDataTable : global::System.Data.TypedTableBase<DailyAttendanceMultiShiftBasicRow> {
            /// <summary>
            /// Builds twenty string columns: eleven fixed ones, which unlike the 190-column table
            /// include CategorySName at ordinal 8, followed by one description column per shift at
            /// ordinals 11 to 19. Each shift has a single text cell here in place of the twenty
            /// separate fields of the detailed table.
            /// </summary>
            public DailyAttendanceMultiShiftBasicDataTable() {
                this.TableName = "DailyAttendanceMultiShiftBasic";
                // The date is text here too.
                this.Columns.Add("AttendanceDate", typeof(string));
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // MultiShiftIdNDescription for N from 1 to 9 sits at ordinal 10 + N, so shift 4's
                // description is column 14; the names use the "MultiShiftId" prefix with the
                // number before "Description".
                this.Columns.Add("MultiShiftId1Description", typeof(string));
                this.Columns.Add("MultiShiftId2Description", typeof(string));
                this.Columns.Add("MultiShiftId3Description", typeof(string));
                this.Columns.Add("MultiShiftId4Description", typeof(string));
                this.Columns.Add("MultiShiftId5Description", typeof(string));
                this.Columns.Add("MultiShiftId6Description", typeof(string));
                this.Columns.Add("MultiShiftId7Description", typeof(string));
                this.Columns.Add("MultiShiftId8Description", typeof(string));
                this.Columns.Add("MultiShiftId9Description", typeof(string));
            }
            /// <summary>
            /// Restores the twenty columns from the stream without running the constructor.
            /// </summary>
            protected DailyAttendanceMultiShiftBasicDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed positional access in insertion order.
            /// </summary>
            public DailyAttendanceMultiShiftBasicRow this[int index] { get { return ((DailyAttendanceMultiShiftBasicRow)(this.Rows[index])); } }
            /// <summary>
            /// Detached row with twenty DBNull cells.
            /// </summary>
            public DailyAttendanceMultiShiftBasicRow NewDailyAttendanceMultiShiftBasicRow() { return ((DailyAttendanceMultiShiftBasicRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row; the collection rejects one already added.
            /// </summary>
            public void AddDailyAttendanceMultiShiftBasicRow(DailyAttendanceMultiShiftBasicRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy return this typed class with the same twenty columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new DailyAttendanceMultiShiftBasicDataTable(); }
            /// <summary>
            /// Creates each row as the typed basic row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new DailyAttendanceMultiShiftBasicRow(builder); }
            /// <summary>
            /// Row type for typed enumeration.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(DailyAttendanceMultiShiftBasicRow); }
        }

        public partial class DailyAttendanceMultiShiftBasicRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from the table; every one of the twenty columns has a property.
            /// </summary>
            internal DailyAttendanceMultiShiftBasicRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string AttendanceDate { get { return this["AttendanceDate"] as string; } set { this["AttendanceDate"] = value; } }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// An unset description reads as null, which lets a caller tell a shift that was never
            /// filled from one set to an empty string.
            /// </summary>
            public string MultiShiftId1Description { get { return this["MultiShiftId1Description"] as string; } set { this["MultiShiftId1Description"] = value; } }
            public string MultiShiftId2Description { get { return this["MultiShiftId2Description"] as string; } set { this["MultiShiftId2Description"] = value; } }
            public string MultiShiftId3Description { get { return this["MultiShiftId3Description"] as string; } set { this["MultiShiftId3Description"] = value; } }
            public string MultiShiftId4Description { get { return this["MultiShiftId4Description"] as string; } set { this["MultiShiftId4Description"] = value; } }
            public string MultiShiftId5Description { get { return this["MultiShiftId5Description"] as string; } set { this["MultiShiftId5Description"] = value; } }
            public string MultiShiftId6Description { get { return this["MultiShiftId6Description"] as string; } set { this["MultiShiftId6Description"] = value; } }
            public string MultiShiftId7Description { get { return this["MultiShiftId7Description"] as string; } set { this["MultiShiftId7Description"] = value; } }
            public string MultiShiftId8Description { get { return this["MultiShiftId8Description"] as string; } set { this["MultiShiftId8Description"] = value; } }
            public string MultiShiftId9Description { get { return this["MultiShiftId9Description"] as string; } set { this["MultiShiftId9Description"] = value; } }
        }

        [global::System.Serializable]
        public partial class DailyAttendanceMultiShift_MainDataTable : global::System.Data.TypedTableBase<DailyAttendanceMultiShift_MainRow> {
            /// <summary>
            /// Builds thirty-one string columns: the eleven fixed columns of the basic table at
            /// ordinals 0 to 10, then one unnumbered copy of the twenty per-shift fields at 11 to
            /// 30. Each row holds a single shift, so several shifts of one employee and date take
            /// one row each; no key is defined over them.
            /// </summary>
            public DailyAttendanceMultiShift_MainDataTable() {
                this.TableName = "DailyAttendanceMultiShift_Main";
                // The fixed columns match the basic table's eleven in name and order,
                // CategorySName included.
                this.Columns.Add("AttendanceDate", typeof(string));
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                this.Columns.Add("Designation", typeof(string));
                this.Columns.Add("EmployementType", typeof(string));
                this.Columns.Add("Location", typeof(string));
                this.Columns.Add("Grade", typeof(string));
                this.Columns.Add("Team", typeof(string));
                this.Columns.Add("CategorySName", typeof(string));
                this.Columns.Add("CompanyFName", typeof(string));
                this.Columns.Add("DepartmentSName", typeof(string));
                // MultiShiftId, MultiShiftName and MultiShiftCode at ordinals 11 to 13 are the
                // numbered table's names with the digit removed.
                this.Columns.Add("MultiShiftId", typeof(string));
                this.Columns.Add("MultiShiftName", typeof(string));
                this.Columns.Add("MultiShiftCode", typeof(string));
                this.Columns.Add("MultiShiftBeginTime", typeof(string));
                this.Columns.Add("MultiShiftEndTime", typeof(string));
                this.Columns.Add("MultiShiftPunchRecords", typeof(string));
                // The in and out columns keep the "MultiShiftId" prefix, so "MultiShiftId1InTime"
                // in the numbered table matches "MultiShiftIdInTime" here, while
                // "MultiShift1BeginTime" matches "MultiShiftBeginTime"; code copying a shift from
                // that table to this one must drop the digit from either form.
                this.Columns.Add("MultiShiftIdInTime", typeof(string));
                this.Columns.Add("MultiShiftIdInDeviceId", typeof(string));
                this.Columns.Add("MultiShiftIdInDeviceName", typeof(string));
                this.Columns.Add("MultiShiftIdOutTime", typeof(string));
                this.Columns.Add("MultiShiftIdOutDeviceId", typeof(string));
                this.Columns.Add("MultiShiftIdOutDeviceName", typeof(string));
                // Duration, LateBy and EarlyBy sit at ordinals 23 to 25, as text.
                this.Columns.Add("MultiShiftIdDuration", typeof(string));
                this.Columns.Add("MultiShiftIdLateBy", typeof(string));
                this.Columns.Add("MultiShiftIdEarlyBy", typeof(string));
                // Remarks and the four status columns end the row at ordinals 26 to 30.
                this.Columns.Add("MultiShiftRemarks", typeof(string));
                this.Columns.Add("MultiShiftStatusCode", typeof(string));
                this.Columns.Add("MultiShiftDetailedStatusCode", typeof(string));
                this.Columns.Add("MultiShiftStatus", typeof(string));
                this.Columns.Add("MultiShiftDetailedStatus", typeof(string));
            }
            /// <summary>
            /// Restores the thirty-one columns from serialized data.
            /// </summary>
            protected DailyAttendanceMultiShift_MainDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed positional access; one entry per shift row added.
            /// </summary>
            public DailyAttendanceMultiShift_MainRow this[int index] { get { return ((DailyAttendanceMultiShift_MainRow)(this.Rows[index])); } }
            /// <summary>
            /// Detached row, every cell DBNull.
            /// </summary>
            public DailyAttendanceMultiShift_MainRow NewDailyAttendanceMultiShift_MainRow() { return ((DailyAttendanceMultiShift_MainRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row in insertion order.
            /// </summary>
            public void AddDailyAttendanceMultiShift_MainRow(DailyAttendanceMultiShift_MainRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy return this typed class with the same columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new DailyAttendanceMultiShift_MainDataTable(); }
            /// <summary>
            /// Creates each row as the typed main row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new DailyAttendanceMultiShift_MainRow(builder); }
            /// <summary>
            /// Row type for typed enumeration.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(DailyAttendanceMultiShift_MainRow); }
        }

        public partial class DailyAttendanceMultiShift_MainRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from the table; all thirty-one columns have properties.
            /// </summary>
            internal DailyAttendanceMultiShift_MainRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string AttendanceDate { get { return this["AttendanceDate"] as string; } set { this["AttendanceDate"] = value; } }
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
            public string Designation { get { return this["Designation"] as string; } set { this["Designation"] = value; } }
            public string EmployementType { get { return this["EmployementType"] as string; } set { this["EmployementType"] = value; } }
            public string Location { get { return this["Location"] as string; } set { this["Location"] = value; } }
            public string Grade { get { return this["Grade"] as string; } set { this["Grade"] = value; } }
            public string Team { get { return this["Team"] as string; } set { this["Team"] = value; } }
            public string CategorySName { get { return this["CategorySName"] as string; } set { this["CategorySName"] = value; } }
            public string CompanyFName { get { return this["CompanyFName"] as string; } set { this["CompanyFName"] = value; } }
            public string DepartmentSName { get { return this["DepartmentSName"] as string; } set { this["DepartmentSName"] = value; } }
            /// <summary>
            /// The shift id is a string; matching it against ids from other tables is a string
            /// comparison.
            /// </summary>
            public string MultiShiftId { get { return this["MultiShiftId"] as string; } set { this["MultiShiftId"] = value; } }
            public string MultiShiftName { get { return this["MultiShiftName"] as string; } set { this["MultiShiftName"] = value; } }
            public string MultiShiftCode { get { return this["MultiShiftCode"] as string; } set { this["MultiShiftCode"] = value; } }
            public string MultiShiftBeginTime { get { return this["MultiShiftBeginTime"] as string; } set { this["MultiShiftBeginTime"] = value; } }
            public string MultiShiftEndTime { get { return this["MultiShiftEndTime"] as string; } set { this["MultiShiftEndTime"] = value; } }
            public string MultiShiftPunchRecords { get { return this["MultiShiftPunchRecords"] as string; } set { this["MultiShiftPunchRecords"] = value; } }
            /// <summary>
            /// The unnumbered in and out properties follow the same prefix pattern as their
            /// columns.
            /// </summary>
            public string MultiShiftIdInTime { get { return this["MultiShiftIdInTime"] as string; } set { this["MultiShiftIdInTime"] = value; } }
            public string MultiShiftIdInDeviceId { get { return this["MultiShiftIdInDeviceId"] as string; } set { this["MultiShiftIdInDeviceId"] = value; } }
            public string MultiShiftIdInDeviceName { get { return this["MultiShiftIdInDeviceName"] as string; } set { this["MultiShiftIdInDeviceName"] = value; } }
            public string MultiShiftIdOutTime { get { return this["MultiShiftIdOutTime"] as string; } set { this["MultiShiftIdOutTime"] = value; } }
            public string MultiShiftIdOutDeviceId { get { return this["MultiShiftIdOutDeviceId"] as string; } set { this["MultiShiftIdOutDeviceId"] = value; } }
            public string MultiShiftIdOutDeviceName { get { return this["MultiShiftIdOutDeviceName"] as string; } set { this["MultiShiftIdOutDeviceName"] = value; } }
            public string MultiShiftIdDuration { get { return this["MultiShiftIdDuration"] as string; } set { this["MultiShiftIdDuration"] = value; } }
            public string MultiShiftIdLateBy { get { return this["MultiShiftIdLateBy"] as string; } set { this["MultiShiftIdLateBy"] = value; } }
            public string MultiShiftIdEarlyBy { get { return this["MultiShiftIdEarlyBy"] as string; } set { this["MultiShiftIdEarlyBy"] = value; } }
            public string MultiShiftRemarks { get { return this["MultiShiftRemarks"] as string; } set { this["MultiShiftRemarks"] = value; } }
            public string MultiShiftStatusCode { get { return this["MultiShiftStatusCode"] as string; } set { this["MultiShiftStatusCode"] = value; } }
            public string MultiShiftDetailedStatusCode { get { return this["MultiShiftDetailedStatusCode"] as string; } set { this["MultiShiftDetailedStatusCode"] = value; } }
            public string MultiShiftStatus { get { return this["MultiShiftStatus"] as string; } set { this["MultiShiftStatus"] = value; } }
            public string MultiShiftDetailedStatus { get { return this["MultiShiftDetailedStatus"] as string; } set { this["MultiShiftDetailedStatus"] = value; } }
        }

        [global::System.Serializable]
        public partial class MonthlyMultiShiftBasicReportDataTable : global::System.Data.TypedTableBase<MonthlyMultiShiftBasicReportRow> {
            /// <summary>
            /// Builds 162 string columns: EmployeeCode and EmployeeName at ordinals 0 and 1, then
            /// 32 day slots of five columns each. It has none of the designation, location or
            /// department columns the other tables carry, so these two are the only employee fields
            /// a consumer of this table can read.
            /// </summary>
            public MonthlyMultiShiftBasicReportDataTable() {
                // A name distinct from the monthly present-count table, so both fit in one
                // DataSet.
                this.TableName = "MonthlyMultiShiftBasicReport";
                this.Columns.Add("EmployeeCode", typeof(string));
                this.Columns.Add("EmployeeName", typeof(string));
                // Day1..Day32 (dd-MMM) and DayNShiftCode, DayNStatus, DayNInTime, DayNOutTime
                for (int i = 1; i <= 32; i++) {
                    // For day i the five columns start at ordinal 2 + 5 × (i − 1): i = 1 gives
                    // Day1 at 2 through Day1OutTime at 6, and i = 32 gives Day32 at 157 through
                    // Day32OutTime at 161. Names have no zero padding, so day 9 is "Day9" and day
                    // 10 is "Day10".
                    this.Columns.Add("Day" + i, typeof(string));
                    // One shift code per day is stored, in a single text cell.
                    this.Columns.Add("Day" + i + "ShiftCode", typeof(string));
                    // The day's status is text; no code-to-text pairing exists here, unlike the
                    // detailed daily table.
                    this.Columns.Add("Day" + i + "Status", typeof(string));
                    // In and out times are text, one pair per day, so a day holds one in and one
                    // out value.
                    this.Columns.Add("Day" + i + "InTime", typeof(string));
                    this.Columns.Add("Day" + i + "OutTime", typeof(string));
                }
            }
            /// <summary>
            /// Restores the 162 columns from the stream without rerunning the loop.
            /// </summary>
            protected MonthlyMultiShiftBasicReportDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            /// <summary>
            /// Typed positional access, one row per employee added.
            /// </summary>
            public MonthlyMultiShiftBasicReportRow this[int index] { get { return ((MonthlyMultiShiftBasicReportRow)(this.Rows[index])); } }
            /// <summary>
            /// Detached row with all 162 cells DBNull.
            /// </summary>
            public MonthlyMultiShiftBasicReportRow NewMonthlyMultiShiftBasicReportRow() { return ((MonthlyMultiShiftBasicReportRow)(this.NewRow())); }
            /// <summary>
            /// Appends the row; only added rows are enumerated.
            /// </summary>
            public void AddMonthlyMultiShiftBasicReportRow(MonthlyMultiShiftBasicReportRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Clone and Copy get this typed class with the same 162 columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() { return new MonthlyMultiShiftBasicReportDataTable(); }
            /// <summary>
            /// Creates each row as the typed monthly basic row.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MonthlyMultiShiftBasicReportRow(builder); }
            /// <summary>
            /// Row type for typed enumeration.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(MonthlyMultiShiftBasicReportRow); }
        }

        public partial class MonthlyMultiShiftBasicReportRow : global::System.Data.DataRow {
            /// <summary>
            /// Rows come only from the table. The class exposes just the two employee properties;
            /// the 160 looped columns are read and written by name, as in row["Day12Status"], and
            /// read as null when unset only if the caller applies the same as-string cast.
            /// </summary>
            internal MonthlyMultiShiftBasicReportRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Returns null for an unset code, as with every property here.
            /// </summary>
            public string EmployeeCode { get { return this["EmployeeCode"] as string; } set { this["EmployeeCode"] = value; } }
            public string EmployeeName { get { return this["EmployeeName"] as string; } set { this["EmployeeName"] = value; } }
        }
    }
}
