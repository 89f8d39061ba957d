/*
 * Builds an in-memory ADO.NET DataSet named Attendance that holds four report tables: daily
 * attendance, a daily in/out punch report, in/out durations and a per-employee work-duration
 * sheet. The Attendance constructor creates each typed table. Each table's constructor adds its
 * columns in a fixed order and caches them in fields, and typed rows read and write cells through
 * those cached columns. Clone on the set and on each table re-binds the cached fields by name
 * through InitVars. The punch-log, device and per-day columns are added in loops without fields,
 * so they are reached only by column name or ordinal.
 */
namespace eTimeMate_Library {
    
    
    /// <summary>
    /// Typed DataSet of the attendance reports: daily attendance, the daily in/out punch report,
    /// the in/out durations and the monthly work-duration sheet.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("Attendance")]
    public partial class Attendance {
        
        /// <summary>
        /// The daily-attendance table. InitClass creates it and adds it to Tables first, so it sits
        /// at index 0. InitVars later replaces the field with whatever table named DailyAttendance
        /// the set holds, which leaves it null if no table has that name.
        /// </summary>
        private DailyAttendanceDataTable tableDailyAttendance;
        
        /// <summary>
        /// The punch-report table, added second in InitClass and so at index 1 in Tables. The
        /// DailyInOutPunchReport property returns this field rather than searching Tables, so the
        /// field must be refreshed by InitVars whenever the set's tables are replaced, as Clone
        /// does.
        /// </summary>
        private DailyInOutPunchReportDataTable tableDailyInOutPunchReport;
        
        /// <summary>
        /// The in/out duration table, added third and so at index 2. Like the other table fields it
        /// is set in two places: by InitClass in a new set, and by InitVars from the table named
        /// EmployeeInOutDuration.
        /// </summary>
        private EmployeeInOutDurationDataTable tableEmployeeInOutDuration;
        
        /// <summary>
        /// The work-duration sheet, added last and so at index 3. It is by far the widest table:
        /// its InitClass adds 76 named columns and then 31 × 34 = 1054 per-day columns.
        /// </summary>
        private WorkDurationDataTable tableWorkDuration;
        
        /// <summary>
        /// Runs InitClass between BeginInit and EndInit, so the set is in its initializing state
        /// while the name, XML settings and the four tables are put in place. When the constructor
        /// returns, every typed table already has its full column set and no rows. Each table
        /// constructor runs inside InitClass, so building a set also builds all four schemas,
        /// including the 60 punch columns and the 1054 per-day columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public Attendance() {
            // BeginInit must come before InitClass and EndInit after it; the pair is the
            // ISupportInitialize protocol of DataSet, so the set leaves its initializing state
            // only once all four tables exist.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// Returns the cached DailyAttendance table without a lookup in Tables. Browsable(false)
        /// hides it from property grids. DesignerSerializationVisibility.Content tells the designer
        /// to serialize the table's contents instead of the reference. The result is null after
        /// InitVars if the set holds no table named DailyAttendance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DailyAttendanceDataTable DailyAttendance {
            get {
                return this.tableDailyAttendance;
            }
        }
        
        /// <summary>
        /// Returns the cached punch-report table whose rows carry Log1..Log30 and Device1..Device30
        /// beside the fixed columns. Callers that need those slots must index rows by name, for
        /// example row["Log3"], because the typed row has no properties for them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DailyInOutPunchReportDataTable DailyInOutPunchReport {
            get {
                return this.tableDailyInOutPunchReport;
            }
        }
        
        /// <summary>
        /// Returns the cached in/out duration table. As with the other table properties, the value
        /// is only as current as the last InitClass or InitVars call, so code that swaps tables in
        /// Tables directly must call InitVars before relying on this property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EmployeeInOutDurationDataTable EmployeeInOutDuration {
            get {
                return this.tableEmployeeInOutDuration;
            }
        }
        
        /// <summary>
        /// Returns the cached work-duration sheet. Most of its cells are strings, including counts
        /// and totals, and its per-day cells are reached by names such as "Day5Status". The
        /// property never builds or refreshes the table; it only hands back the field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WorkDurationDataTable WorkDuration {
            get {
                return this.tableWorkDuration;
            }
        }
        
        /// <summary>
        /// Copies the set's structure through DataSet.Clone, casts the copy back to Attendance and
        /// calls InitVars on it, then returns it. InitVars re-reads every table field from the
        /// copy's own Tables, so the typed properties of the copy point at the copy's tables and
        /// not at tables of the original. The return type is DataSet, so callers must cast to reach
        /// the typed tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            // The cast depends on DataSet.Clone creating an object of the same runtime type as
            // this set; a plain DataSet would make it throw InvalidCastException.
            Attendance cln = ((Attendance)(base.Clone()));
            // Must run before the copy is used: InitVars is what binds the copy's four table
            // fields, and each table's column fields, to the copy's own tables by name.
            cln.InitVars();
            return cln;
        }
        
        /// <summary>
        /// Reads the four table fields from Tables by name and, for each table found, lets that
        /// table re-read its own column fields. A missing table leaves its field null and is
        /// skipped, so the matching property then returns null. A table under one of these names
        /// that is not of the typed class makes the cast throw InvalidCastException. The order of
        /// the four blocks does not matter, since each block touches only its own table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            // Looks the table up by the name set in its constructor; Tables returns null for an
            // unknown name, which the next check handles.
            this.tableDailyAttendance = ((DailyAttendanceDataTable)(base.Tables["DailyAttendance"]));
            // Only an existing table has its column fields refreshed; without this check a set
            // lacking the table would throw NullReferenceException here.
            if ((this.tableDailyAttendance != null)) {
                this.tableDailyAttendance.InitVars();
            }
            // Same pattern for the punch-report table. Its Log and Device columns have no fields,
            // so InitVars on that table refreshes only the 15 named columns.
            this.tableDailyInOutPunchReport = ((DailyInOutPunchReportDataTable)(base.Tables["DailyInOutPunchReport"]));
            if ((this.tableDailyInOutPunchReport != null)) {
                this.tableDailyInOutPunchReport.InitVars();
            }
            // Same pattern for the in/out duration table, whose InitVars refreshes its 16 column
            // fields.
            this.tableEmployeeInOutDuration = ((EmployeeInOutDurationDataTable)(base.Tables["EmployeeInOutDuration"]));
            if ((this.tableEmployeeInOutDuration != null)) {
                this.tableEmployeeInOutDuration.InitVars();
            }
            // Same pattern for the work-duration sheet. Its InitVars refreshes the 76 named column
            // fields and leaves the Day columns, which are reached by name, untouched.
            this.tableWorkDuration = ((WorkDurationDataTable)(base.Tables["WorkDuration"]));
            if ((this.tableWorkDuration != null)) {
                this.tableWorkDuration.InitVars();
            }
        }
        
        /// <summary>
        /// Sets the set-level XML and validation options, then creates the four tables and
        /// registers them in a fixed order. That order becomes their index order in Tables:
        /// DailyAttendance 0, DailyInOutPunchReport 1, EmployeeInOutDuration 2, WorkDuration 3. It
        /// runs once per set from the constructor. A second call would try to add tables with the
        /// same names and Tables.Add would throw DuplicateNameException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            // The set name is used as the root element name when the set is written as XML,
            // matching the XmlRoot attribute on the class.
            this.DataSetName = "Attendance";
            // An empty prefix means elements are written without a namespace prefix.
            this.Prefix = "";
            // The namespace written into the XML and schema for this set; data read back must use
            // the same namespace to map onto these tables.
            this.Namespace = "http://tempuri.org/Attendance.xsd";
            // With constraints enforced, any unique or foreign-key constraint present on the
            // tables is checked as rows are added or changed, and a violation throws
            // ConstraintException instead of being deferred.
            this.EnforceConstraints = true;
            // IncludeSchema makes binary or XML serialization carry the full schema with the data,
            // so a deserialized copy gets every column, including the loop-added Log, Device and
            // Day columns.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each table is constructed before it is added, so its columns already exist by the
            // time it joins the set.
            this.tableDailyAttendance = new DailyAttendanceDataTable();
            // Adding the table to Tables makes it reachable by name, which is what InitVars and
            // Clone rely on later.
            base.Tables.Add(this.tableDailyAttendance);
            this.tableDailyInOutPunchReport = new DailyInOutPunchReportDataTable();
            // Added second, so this table is Tables[1].
            base.Tables.Add(this.tableDailyInOutPunchReport);
            this.tableEmployeeInOutDuration = new EmployeeInOutDurationDataTable();
            // Added third, so this table is Tables[2].
            base.Tables.Add(this.tableEmployeeInOutDuration);
            this.tableWorkDuration = new WorkDurationDataTable();
            // Added last, so this table is Tables[3].
            base.Tables.Add(this.tableWorkDuration);
        }
        
        /// <summary>
        /// Row and action of a change on the DailyAttendance table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class DailyAttendanceRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The typed row the event is about. It is the same row object the table holds, not a
            /// copy, so a handler that changes it changes the table.
            /// </summary>
            private DailyAttendanceRow eventRow;
            
            /// <summary>
            /// The DataRowAction passed by the table's event override, for example Add when a row
            /// joins Rows, Change on an edit, or Delete during deletion.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Only the DailyAttendance table's OnRowChanging, OnRowChanged, OnRowDeleting and
            /// OnRowDeleted overrides build this object, passing e.Row cast to DailyAttendanceRow
            /// and e.Action unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyAttendanceRowChangeEvent(DailyAttendanceRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Returns the row given at construction. In a Deleted handler the row is already
            /// marked deleted, and reading its current values then throws
            /// DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyAttendanceRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Returns the action given at construction, letting one handler tell, for example, an
            /// Add from a Change when it is attached to the same event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Row and action of a change on the WorkDuration table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class WorkDurationRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The typed work-duration row the event is about; it is the live row in the table, not
            /// a snapshot.
            /// </summary>
            private WorkDurationRow eventRow;
            
            /// <summary>
            /// The DataRowAction copied from the base event arguments, such as Add, Change or
            /// Delete.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Only the WorkDuration table's row-event overrides construct this object, after the
            /// base handlers have run.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WorkDurationRowChangeEvent(WorkDurationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Returns the row given at construction, already cast to WorkDurationRow so a handler
            /// can use its typed properties directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WorkDurationRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Returns the action given at construction; it is the same value as
            /// DataRowChangeEventArgs.Action for the underlying change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public partial class DailyInOutPunchReportRowChangeEvent {
            
            /// <summary>
            /// The punch-report row passed by the DailyInOutPunchReport table's row-event
            /// overrides.
            /// </summary>
            private DailyInOutPunchReportRow eventRow;
            
            /// <summary>
            /// The action copied from the base event, such as Add, Change or Delete.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Stores the typed row and action given by the DailyInOutPunchReport table's
            /// OnRowChanging, OnRowChanged, OnRowDeleting and OnRowDeleted overrides.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyInOutPunchReportRowChangeEvent(DailyInOutPunchReportRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
        }
        
        /// <summary>
        /// One employee-day of the daily attendance report.
        /// </summary>
        public partial class DailyAttendanceDataTable : global::System.Data.TypedTableBase<DailyAttendanceRow> {
            
            /// <summary>
            /// Ordinal 0 of DailyAttendance. The date is stored as a string column, so any sorting
            /// or comparing on it is text-based: "10/01" sorts before "9/30" in an ordinal
            /// comparison.
            /// </summary>
            private global::System.Data.DataColumn columnAttendanceDate;
            
            /// <summary>
            /// Ordinal 1, a string column. The same column name also appears in the other three
            /// tables, which lets rows be matched across them by value.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeCode;
            
            /// <summary>
            /// Ordinal 2, a string column read and written by the EmployeeName property of
            /// DailyAttendanceRow.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeName;
            
            /// <summary>
            /// Ordinal 3, a string column. Every column in this table is a string except
            /// CompanyLogo, which holds bytes.
            /// </summary>
            private global::System.Data.DataColumn columnDesignation;
            
            /// <summary>
            /// Ordinal 4, a string column. The column name is spelt EmployementType in all four
            /// tables, and lookups by name must use that exact spelling.
            /// </summary>
            private global::System.Data.DataColumn columnEmployementType;
            
            /// <summary>
            /// Ordinal 5, a string column backing the Location row property.
            /// </summary>
            private global::System.Data.DataColumn columnLocation;
            
            /// <summary>
            /// Ordinal 6, a string column backing the Grade row property.
            /// </summary>
            private global::System.Data.DataColumn columnGrade;
            
            /// <summary>
            /// Ordinal 7, a string column backing the Team row property.
            /// </summary>
            private global::System.Data.DataColumn columnTeam;
            
            /// <summary>
            /// Ordinal 8, a string column backing the CategorySName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCategorySName;
            
            /// <summary>
            /// Ordinal 9, a string column backing the CompanyFName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyFName;
            
            /// <summary>
            /// Ordinal 10, a string column. CompanySName appears here and in WorkDuration but not
            /// in the punch-report or in/out duration tables.
            /// </summary>
            private global::System.Data.DataColumn columnCompanySName;
            
            /// <summary>
            /// Ordinal 11, a string column backing the DepartmentSName row property.
            /// </summary>
            private global::System.Data.DataColumn columnDepartmentSName;
            
            /// <summary>
            /// Ordinal 12, a string column backing the ShiftCode row property.
            /// </summary>
            private global::System.Data.DataColumn columnShiftCode;
            
            /// <summary>
            /// Ordinal 13, a string column; the begin time is kept as text, so any arithmetic on it
            /// requires parsing.
            /// </summary>
            private global::System.Data.DataColumn columnBeginTime;
            
            /// <summary>
            /// Ordinal 14, a string column paired with BeginTime; both hold text rather than time
            /// values.
            /// </summary>
            private global::System.Data.DataColumn columnEndTime;
            
            /// <summary>
            /// Ordinal 15, a string column; InTime and OutTime hold text, not DateTime values.
            /// </summary>
            private global::System.Data.DataColumn columnInTime;
            
            /// <summary>
            /// Ordinal 16, a string column paired with InTime.
            /// </summary>
            private global::System.Data.DataColumn columnOutTime;
            
            /// <summary>
            /// Ordinal 17, a string column backing the InDevice row property.
            /// </summary>
            private global::System.Data.DataColumn columnInDevice;
            
            /// <summary>
            /// Ordinal 18, a string column backing the OutDevice row property.
            /// </summary>
            private global::System.Data.DataColumn columnOutDevice;
            
            /// <summary>
            /// Ordinal 19, a string column; the duration is stored as preformatted text.
            /// </summary>
            private global::System.Data.DataColumn columnDuration;
            
            /// <summary>
            /// Ordinal 20, a string column backing the LateBy row property.
            /// </summary>
            private global::System.Data.DataColumn columnLateBy;
            
            /// <summary>
            /// Ordinal 21, a string column backing the EarlyBy row property.
            /// </summary>
            private global::System.Data.DataColumn columnEarlyBy;
            
            /// <summary>
            /// Ordinal 22, a string column backing the OverTime row property.
            /// </summary>
            private global::System.Data.DataColumn columnOverTime;
            
            /// <summary>
            /// Ordinal 23, a string column created directly after OverTime; its accessor and row
            /// property have none of the generator attributes the other members carry.
            /// </summary>
            private global::System.Data.DataColumn columnOverTimeE;
            
            /// <summary>
            /// Ordinal 24, a string column backing the Status row property.
            /// </summary>
            private global::System.Data.DataColumn columnStatus;
            
            /// <summary>
            /// Ordinal 25, a string column kept separately from Status.
            /// </summary>
            private global::System.Data.DataColumn columnStatusCode;
            
            /// <summary>
            /// Ordinal 26, a string column backing the DetailedStatus row property.
            /// </summary>
            private global::System.Data.DataColumn columnDetailedStatus;
            
            /// <summary>
            /// Ordinal 27, a string column kept separately from DetailedStatus.
            /// </summary>
            private global::System.Data.DataColumn columnDetailedStatusCode;
            
            /// <summary>
            /// Ordinal 28, the first of three consecutive status strings, P1Status to P3Status at
            /// ordinals 28 to 30.
            /// </summary>
            private global::System.Data.DataColumn columnP1Status;
            
            /// <summary>
            /// Ordinal 29, the second of the three consecutive status strings.
            /// </summary>
            private global::System.Data.DataColumn columnP2Status;
            
            /// <summary>
            /// Ordinal 30, the last of the three consecutive status strings.
            /// </summary>
            private global::System.Data.DataColumn columnP3Status;
            
            /// <summary>
            /// Ordinal 31, a string column backing the PunchRecords row property.
            /// </summary>
            private global::System.Data.DataColumn columnPunchRecords;
            
            /// <summary>
            /// Ordinal 32, the only byte-array column in this table. In the other three tables a
            /// column with the same name is typed string, so values cannot be copied across tables
            /// without conversion.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyLogo;
            
            /// <summary>
            /// Names the table before building it, because Attendance.InitVars and XML reading find
            /// the table by this name. It then runs InitClass between BeginInit and EndInit so all
            /// columns exist before the table leaves its initializing state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyAttendanceDataTable() {
                // The name must stay in line with the string used in Attendance.InitVars, or that
                // lookup returns null and the DailyAttendance property ends up null after a Clone.
                this.TableName = "DailyAttendance";
                this.BeginInit();
                // Creates the 33 named columns and then calls AddReportColumns, so any column that
                // method adds comes after ordinal 32.
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Returns the cached AttendanceDate column. Row properties index rows with this object
            /// rather than with the name, so the field must refer to a column that belongs to this
            /// table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AttendanceDateColumn {
                get {
                    return this.columnAttendanceDate;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeCode column used by the EmployeeCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeName column used by the EmployeeName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            /// <summary>
            /// Returns the cached Designation column used by the Designation row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployementType column, keeping the column name's spelling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployementTypeColumn {
                get {
                    return this.columnEmployementType;
                }
            }
            
            /// <summary>
            /// Returns the cached Location column used by the Location row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            
            /// <summary>
            /// Returns the cached Grade column used by the Grade row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GradeColumn {
                get {
                    return this.columnGrade;
                }
            }
            
            /// <summary>
            /// Returns the cached Team column used by the Team row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TeamColumn {
                get {
                    return this.columnTeam;
                }
            }
            
            /// <summary>
            /// Returns the cached CategorySName column used by the CategorySName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyFName column used by the CompanyFName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyFNameColumn {
                get {
                    return this.columnCompanyFName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanySName column used by the CompanySName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanySNameColumn {
                get {
                    return this.columnCompanySName;
                }
            }
            
            /// <summary>
            /// Returns the cached DepartmentSName column used by the DepartmentSName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
                }
            }
            
            /// <summary>
            /// Returns the cached ShiftCode column used by the ShiftCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ShiftCodeColumn {
                get {
                    return this.columnShiftCode;
                }
            }
            
            /// <summary>
            /// Returns the cached BeginTime column used by the BeginTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BeginTimeColumn {
                get {
                    return this.columnBeginTime;
                }
            }
            
            /// <summary>
            /// Returns the cached EndTime column used by the EndTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EndTimeColumn {
                get {
                    return this.columnEndTime;
                }
            }
            
            /// <summary>
            /// Returns the cached InTime column used by the InTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InTimeColumn {
                get {
                    return this.columnInTime;
                }
            }
            
            /// <summary>
            /// Returns the cached OutTime column used by the OutTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutTimeColumn {
                get {
                    return this.columnOutTime;
                }
            }
            
            /// <summary>
            /// Returns the cached InDevice column used by the InDevice row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InDeviceColumn {
                get {
                    return this.columnInDevice;
                }
            }
            
            /// <summary>
            /// Returns the cached OutDevice column used by the OutDevice row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutDeviceColumn {
                get {
                    return this.columnOutDevice;
                }
            }
            
            /// <summary>
            /// Returns the cached Duration column used by the Duration row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DurationColumn {
                get {
                    return this.columnDuration;
                }
            }
            
            /// <summary>
            /// Returns the cached LateBy column used by the LateBy row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LateByColumn {
                get {
                    return this.columnLateBy;
                }
            }
            
            /// <summary>
            /// Returns the cached EarlyBy column used by the EarlyBy row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EarlyByColumn {
                get {
                    return this.columnEarlyBy;
                }
            }
            
            /// <summary>
            /// Returns the cached OverTime column used by the OverTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OverTimeColumn {
                get {
                    return this.columnOverTime;
                }
            }
            
            /// <summary>
            /// Returns the cached OverTimeE column. It works like the other accessors but carries
            /// no DebuggerNonUserCode attribute, so the debugger can step into it.
            /// </summary>
            public global::System.Data.DataColumn OverTimeEColumn {
                get { return this.columnOverTimeE; }
            }
            
            /// <summary>
            /// Returns the cached Status column used by the Status row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StatusColumn {
                get {
                    return this.columnStatus;
                }
            }
            
            /// <summary>
            /// Returns the cached StatusCode column used by the StatusCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StatusCodeColumn {
                get {
                    return this.columnStatusCode;
                }
            }
            
            /// <summary>
            /// Returns the cached DetailedStatus column used by the DetailedStatus row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DetailedStatusColumn {
                get {
                    return this.columnDetailedStatus;
                }
            }
            
            /// <summary>
            /// Returns the cached DetailedStatusCode column used by the DetailedStatusCode row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DetailedStatusCodeColumn {
                get {
                    return this.columnDetailedStatusCode;
                }
            }
            
            /// <summary>
            /// Returns the cached P1Status column used by the P1Status row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn P1StatusColumn {
                get {
                    return this.columnP1Status;
                }
            }
            
            /// <summary>
            /// Returns the cached P2Status column used by the P2Status row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn P2StatusColumn {
                get {
                    return this.columnP2Status;
                }
            }
            
            /// <summary>
            /// Returns the cached P3Status column used by the P3Status row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn P3StatusColumn {
                get {
                    return this.columnP3Status;
                }
            }
            
            /// <summary>
            /// Returns the cached PunchRecords column used by the PunchRecords row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PunchRecordsColumn {
                get {
                    return this.columnPunchRecords;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyLogo column, the byte-array column of this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyLogoColumn {
                get {
                    return this.columnCompanyLogo;
                }
            }
            
            /// <summary>
            /// Raised from OnRowChanging after the base event, before a change is applied. A
            /// handler that throws lets the exception propagate out of the operation that made the
            /// change.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyAttendanceRowChangeEventHandler DailyAttendanceRowChanging;
            
            /// <summary>
            /// Raised from OnRowChanged after the base RowChanged event, once the change has been
            /// applied to the row.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyAttendanceRowChangeEventHandler DailyAttendanceRowChanged;
            
            /// <summary>
            /// Raised from OnRowDeleting after the base RowDeleting event, while the row's values
            /// can still be read.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyAttendanceRowChangeEventHandler DailyAttendanceRowDeleting;
            
            /// <summary>
            /// Raised from OnRowDeleted after the base RowDeleted event. The row is already marked
            /// deleted, so handlers can use only its original values.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyAttendanceRowChangeEventHandler DailyAttendanceRowDeleted;
            
            /// <summary>
            /// Appends a row made by NewDailyAttendanceRow and raises the Changing and Changed
            /// events with action Add. Rows.Add throws ArgumentNullException for null and
            /// ArgumentException for a row that belongs to another table or is already in this one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddDailyAttendanceRow(DailyAttendanceRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Copies the table's structure through DataTable.Clone, which builds the new table
            /// through CreateInstance. InitVars then re-reads every column field by name so the
            /// copy's typed properties index the copy's own columns. The copy has no rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                DailyAttendanceDataTable cln = ((DailyAttendanceDataTable)(base.Clone()));
                // Re-binds the 33 cached column fields of the copy; a name missing from the copy
                // leaves its field null.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets DataTable build copies (Clone, Copy) as DailyAttendanceDataTable instead of a
            /// plain DataTable, which is what makes the cast in Clone valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DailyAttendanceDataTable();
            }
            
            /// <summary>
            /// Sets each column field from Columns by name. The DataColumnCollection indexer
            /// returns null for an unknown name, so a missing column gives a null field and a
            /// NullReferenceException only when a row property uses it. Columns added by
            /// AddReportColumns get no field here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnAttendanceDate = base.Columns["AttendanceDate"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnLocation = base.Columns["Location"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnCompanyFName = base.Columns["CompanyFName"];
                this.columnCompanySName = base.Columns["CompanySName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnShiftCode = base.Columns["ShiftCode"];
                this.columnBeginTime = base.Columns["BeginTime"];
                this.columnEndTime = base.Columns["EndTime"];
                this.columnInTime = base.Columns["InTime"];
                this.columnOutTime = base.Columns["OutTime"];
                this.columnInDevice = base.Columns["InDevice"];
                this.columnOutDevice = base.Columns["OutDevice"];
                this.columnDuration = base.Columns["Duration"];
                this.columnLateBy = base.Columns["LateBy"];
                this.columnEarlyBy = base.Columns["EarlyBy"];
                this.columnOverTime = base.Columns["OverTime"];
                // OverTimeE is looked up like the others, so a cloned table keeps a working
                // OverTimeE accessor as long as the column exists.
                this.columnOverTimeE = base.Columns["OverTimeE"];
                this.columnStatus = base.Columns["Status"];
                this.columnStatusCode = base.Columns["StatusCode"];
                this.columnDetailedStatus = base.Columns["DetailedStatus"];
                this.columnDetailedStatusCode = base.Columns["DetailedStatusCode"];
                this.columnP1Status = base.Columns["P1Status"];
                this.columnP2Status = base.Columns["P2Status"];
                this.columnP3Status = base.Columns["P3Status"];
                this.columnPunchRecords = base.Columns["PunchRecords"];
                // CompanyLogo is looked up last, matching its ordinal 32 position.
                this.columnCompanyLogo = base.Columns["CompanyLogo"];
            }
            
            /// <summary>
            /// Creates the 33 named columns in ordinal order, adding each to Columns right after
            /// constructing it, and then calls AddReportColumns. Each column gets a null expression
            /// and Element mapping, so it holds stored values and is written as an XML child
            /// element. Column names must be unique ignoring case, or Columns.Add throws
            /// DuplicateNameException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                // Each column is stored in its field before being added, so the field and the
                // collection refer to the same DataColumn object from the start.
                this.columnAttendanceDate = new global::System.Data.DataColumn("AttendanceDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAttendanceDate);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnCompanyFName = new global::System.Data.DataColumn("CompanyFName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyFName);
                this.columnCompanySName = new global::System.Data.DataColumn("CompanySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanySName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnShiftCode = new global::System.Data.DataColumn("ShiftCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShiftCode);
                this.columnBeginTime = new global::System.Data.DataColumn("BeginTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBeginTime);
                this.columnEndTime = new global::System.Data.DataColumn("EndTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEndTime);
                this.columnInTime = new global::System.Data.DataColumn("InTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInTime);
                this.columnOutTime = new global::System.Data.DataColumn("OutTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutTime);
                this.columnInDevice = new global::System.Data.DataColumn("InDevice", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInDevice);
                this.columnOutDevice = new global::System.Data.DataColumn("OutDevice", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutDevice);
                this.columnDuration = new global::System.Data.DataColumn("Duration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDuration);
                this.columnLateBy = new global::System.Data.DataColumn("LateBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLateBy);
                this.columnEarlyBy = new global::System.Data.DataColumn("EarlyBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEarlyBy);
                this.columnOverTime = new global::System.Data.DataColumn("OverTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverTime);
                // OverTimeE is added right after OverTime, which fixes it at ordinal 23 and shifts
                // Status and every later column by one.
                this.columnOverTimeE = new global::System.Data.DataColumn("OverTimeE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverTimeE);
                this.columnStatus = new global::System.Data.DataColumn("Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnStatusCode = new global::System.Data.DataColumn("StatusCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatusCode);
                this.columnDetailedStatus = new global::System.Data.DataColumn("DetailedStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetailedStatus);
                this.columnDetailedStatusCode = new global::System.Data.DataColumn("DetailedStatusCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDetailedStatusCode);
                this.columnP1Status = new global::System.Data.DataColumn("P1Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnP1Status);
                this.columnP2Status = new global::System.Data.DataColumn("P2Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnP2Status);
                this.columnP3Status = new global::System.Data.DataColumn("P3Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnP3Status);
                this.columnPunchRecords = new global::System.Data.DataColumn("PunchRecords", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPunchRecords);
                // The logo column is typed byte[], so a row stores the image bytes directly;
                // assigning a string to it fails when the row tries to convert the value.
                this.columnCompanyLogo = new global::System.Data.DataColumn("CompanyLogo", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogo);
                // Runs after all 33 fixed columns exist, so anything it adds starts at ordinal 33
                // and cannot change the positions of the named columns.
                this.AddReportColumns();
            }
            
            /// <summary>
            /// Returns a detached row with this table's schema and every cell at its default. The
            /// row is not in Rows until AddDailyAttendanceRow or Rows.Add is called. The cast holds
            /// because NewRowFromBuilder always creates a DailyAttendanceRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyAttendanceRow NewDailyAttendanceRow() {
                return ((DailyAttendanceRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this when it needs a new row object, so every row this table creates
            /// is a DailyAttendanceRow. The row constructor caches the table, which must therefore
            /// already be typed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DailyAttendanceRow(builder);
            }
            
            /// <summary>
            /// Tells the DataTable machinery and TypedTableBase which row class to expect, keeping
            /// the typed enumeration of this table consistent with NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DailyAttendanceRow);
            }
            
            /// <summary>
            /// Lets the base raise RowChanged first, then raises the typed
            /// DailyAttendanceRowChanged event with the row cast to DailyAttendanceRow. The null
            /// check skips the typed event when no handler is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DailyAttendanceRowChanged != null)) {
                    this.DailyAttendanceRowChanged(this, new DailyAttendanceRowChangeEvent(((DailyAttendanceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Base RowChanging goes first, then the typed DailyAttendanceRowChanging event. Both
            /// run before the proposed change is committed to the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DailyAttendanceRowChanging != null)) {
                    this.DailyAttendanceRowChanging(this, new DailyAttendanceRowChangeEvent(((DailyAttendanceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleted, raises DailyAttendanceRowDeleted. The row object passed along
            /// is marked deleted by then.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DailyAttendanceRowDeleted != null)) {
                    this.DailyAttendanceRowDeleted(this, new DailyAttendanceRowChangeEvent(((DailyAttendanceRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleting, raises DailyAttendanceRowDeleting while the row's current
            /// values are still readable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DailyAttendanceRowDeleting != null)) {
                    this.DailyAttendanceRowDeleting(this, new DailyAttendanceRowChangeEvent(((DailyAttendanceRow)(e.Row)), e.Action));
                }
            }
            
        }
        
        /// <summary>
        /// One employee-day with its punches spread over Log1..Log30 (times) and Device1..Device30 (devices) as in/out pairs.
        /// </summary>
        public partial class DailyInOutPunchReportDataTable : global::System.Data.TypedTableBase<DailyInOutPunchReportRow> {
            
            /// <summary>
            /// Ordinal 0 of DailyInOutPunchReport, a string column, which matches the first column
            /// of DailyAttendance.
            /// </summary>
            private global::System.Data.DataColumn columnAttendanceDate;
            
            /// <summary>
            /// Ordinal 1, a string column backing the EmployeeCode row property.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeCode;
            
            /// <summary>
            /// Ordinal 2, a string column; StringCode and NumericCode appear here, in
            /// EmployeeInOutDuration and in WorkDuration, but not in DailyAttendance.
            /// </summary>
            private global::System.Data.DataColumn columnStringCode;
            
            /// <summary>
            /// Ordinal 3, typed long, so it sorts numerically (2 before 10) unlike the string code
            /// beside it; reading a DBNull value throws StrongTypingException.
            /// </summary>
            private global::System.Data.DataColumn columnNumericCode;
            
            /// <summary>
            /// Ordinal 4, a string column backing the EmployeeName row property.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeName;
            
            /// <summary>
            /// Ordinal 5, a string column. Designation is present here but not in
            /// EmployeeInOutDuration.
            /// </summary>
            private global::System.Data.DataColumn columnDesignation;
            
            /// <summary>
            /// Ordinal 6, a string column keeping the EmployementType spelling.
            /// </summary>
            private global::System.Data.DataColumn columnEmployementType;
            
            /// <summary>
            /// Ordinal 7, a string column backing the Location row property.
            /// </summary>
            private global::System.Data.DataColumn columnLocation;
            
            /// <summary>
            /// Ordinal 8, a string column backing the Grade row property.
            /// </summary>
            private global::System.Data.DataColumn columnGrade;
            
            /// <summary>
            /// Ordinal 9, a string column backing the Team row property.
            /// </summary>
            private global::System.Data.DataColumn columnTeam;
            
            /// <summary>
            /// Ordinal 10, a string column backing the CategorySName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCategorySName;
            
            /// <summary>
            /// Ordinal 11, a string column. This table has no CompanySName column, unlike
            /// DailyAttendance.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyFName;
            
            /// <summary>
            /// Ordinal 12, a string column backing the DepartmentSName row property.
            /// </summary>
            private global::System.Data.DataColumn columnDepartmentSName;
            
            /// <summary>
            /// Ordinal 13, typed string here even though DailyAttendance types its CompanyLogo
            /// column as byte[].
            /// </summary>
            private global::System.Data.DataColumn columnCompanyLogo;
            
            /// <summary>
            /// Ordinal 14, the last named column. Log1 follows at ordinal 15.
            /// </summary>
            private global::System.Data.DataColumn columnTotalDuration;
            
            /// <summary>
            /// Names the table DailyInOutPunchReport, then builds its 15 named columns and 60 punch
            /// columns inside BeginInit/EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyInOutPunchReportDataTable() {
                // This name is the key Attendance.InitVars uses to find the table again after
                // Clone.
                this.TableName = "DailyInOutPunchReport";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Returns the cached AttendanceDate column used by the AttendanceDate row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AttendanceDateColumn {
                get {
                    return this.columnAttendanceDate;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeCode column used by the EmployeeCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            /// <summary>
            /// Returns the cached StringCode column used by the StringCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StringCodeColumn {
                get {
                    return this.columnStringCode;
                }
            }
            
            /// <summary>
            /// Returns the cached NumericCode column, the only long-typed column in this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NumericCodeColumn {
                get {
                    return this.columnNumericCode;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeName column used by the EmployeeName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            /// <summary>
            /// Returns the cached Designation column used by the Designation row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployementType column used by the EmployementType row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployementTypeColumn {
                get {
                    return this.columnEmployementType;
                }
            }
            
            /// <summary>
            /// Returns the cached Location column used by the Location row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            
            /// <summary>
            /// Returns the cached Grade column used by the Grade row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GradeColumn {
                get {
                    return this.columnGrade;
                }
            }
            
            /// <summary>
            /// Returns the cached Team column used by the Team row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TeamColumn {
                get {
                    return this.columnTeam;
                }
            }
            
            /// <summary>
            /// Returns the cached CategorySName column used by the CategorySName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyFName column used by the CompanyFName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyFNameColumn {
                get {
                    return this.columnCompanyFName;
                }
            }
            
            /// <summary>
            /// Returns the cached DepartmentSName column used by the DepartmentSName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyLogo column, a string column in this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyLogoColumn {
                get {
                    return this.columnCompanyLogo;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalDuration column used by the TotalDuration row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalDurationColumn {
                get {
                    return this.columnTotalDuration;
                }
            }
            
            /// <summary>
            /// Raised from OnRowChanging after the base event, with the row cast to
            /// DailyInOutPunchReportRow.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyInOutPunchReportRowChangeEventHandler DailyInOutPunchReportRowChanging;
            
            /// <summary>
            /// Raised from OnRowChanged after the base event, once a change, including one to a Log
            /// or Device cell, has been applied.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyInOutPunchReportRowChangeEventHandler DailyInOutPunchReportRowChanged;
            
            /// <summary>
            /// Raised from OnRowDeleting after the base event, while the row can still be read.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyInOutPunchReportRowChangeEventHandler DailyInOutPunchReportRowDeleting;
            
            /// <summary>
            /// Raised from OnRowDeleted after the base event, when the row is already marked
            /// deleted.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event DailyInOutPunchReportRowChangeEventHandler DailyInOutPunchReportRowDeleted;
            
            /// <summary>
            /// Appends a row to Rows, raising the Changing and Changed events with action Add. A
            /// null row, or a row already in a table, is rejected by Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddDailyInOutPunchReportRow(DailyInOutPunchReportRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Clones the structure and then rebinds the 15 column fields by name. The Log and
            /// Device columns are carried by the structural copy itself, because they have no
            /// fields to rebind.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                // The cast holds because CreateInstance makes DataTable.Clone build a
                // DailyInOutPunchReportDataTable.
                DailyInOutPunchReportDataTable cln = ((DailyInOutPunchReportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Returns a new typed table for DataTable's copy operations. Its constructor already
            /// builds all 75 columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DailyInOutPunchReportDataTable();
            }
            
            /// <summary>
            /// Refreshes the 15 named column fields from Columns by name. No field exists for
            /// Log1..Log30 or Device1..Device30, so those are never looked up here, and a missing
            /// named column leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnAttendanceDate = base.Columns["AttendanceDate"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnStringCode = base.Columns["StringCode"];
                this.columnNumericCode = base.Columns["NumericCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnLocation = base.Columns["Location"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnCompanyFName = base.Columns["CompanyFName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnCompanyLogo = base.Columns["CompanyLogo"];
                this.columnTotalDuration = base.Columns["TotalDuration"];
            }
            
            /// <summary>
            /// Adds the 15 named columns in ordinal order, then 30 Log/Device pairs, for 75 columns
            /// in total. All columns are strings except NumericCode, which is long.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnAttendanceDate = new global::System.Data.DataColumn("AttendanceDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAttendanceDate);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnStringCode = new global::System.Data.DataColumn("StringCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStringCode);
                // NumericCode is the only non-string column created here; rows must be given a
                // long or a value convertible to it.
                this.columnNumericCode = new global::System.Data.DataColumn("NumericCode", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumericCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnCompanyFName = new global::System.Data.DataColumn("CompanyFName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyFName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                // CompanyLogo is string-typed in this table, unlike the byte[] column of the same
                // name in DailyAttendance.
                this.columnCompanyLogo = new global::System.Data.DataColumn("CompanyLogo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogo);
                // TotalDuration is the last named column, so the loop below starts adding at
                // ordinal 15.
                this.columnTotalDuration = new global::System.Data.DataColumn("TotalDuration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDuration);
                // Log1..Log30 hold the punch times and Device1..Device30 the devices, in in/out
                // pairs; they are filled by column name.
                for (int i = 1; i <= 30; i++) {
                    // Adds Log i just before Device i, so the columns alternate: Log1 at ordinal
                    // 15, Device1 at 16, and in general Log i at 13 + 2i and Device i at 14 + 2i,
                    // ending with Device30 at 74. Names such as "Log" + 12 give "Log12".
                    base.Columns.Add(new global::System.Data.DataColumn("Log" + i.ToString(), typeof(string), null, global::System.Data.MappingType.Element));
                    // Each Device column directly follows its Log column, so a loop over ordinals
                    // in steps of two walks the time and device of each punch together.
                    base.Columns.Add(new global::System.Data.DataColumn("Device" + i.ToString(), typeof(string), null, global::System.Data.MappingType.Element));
                }
            }
            
            /// <summary>
            /// Returns a detached DailyInOutPunchReportRow with all 75 columns, ready to fill by
            /// typed property or by name before it is added to Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyInOutPunchReportRow NewDailyInOutPunchReportRow() {
                return ((DailyInOutPunchReportRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Every row this table creates is a DailyInOutPunchReportRow, which the cast in
            /// NewDailyInOutPunchReportRow relies on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DailyInOutPunchReportRow(builder);
            }
            
            /// <summary>
            /// Reports DailyInOutPunchReportRow as the row type, consistent with NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DailyInOutPunchReportRow);
            }
            
            /// <summary>
            /// After base RowChanged, raises the typed DailyInOutPunchReportRowChanged event if any
            /// handler is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DailyInOutPunchReportRowChanged != null)) {
                    this.DailyInOutPunchReportRowChanged(this, new DailyInOutPunchReportRowChangeEvent(((DailyInOutPunchReportRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowChanging, raises DailyInOutPunchReportRowChanging before the change is
            /// committed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DailyInOutPunchReportRowChanging != null)) {
                    this.DailyInOutPunchReportRowChanging(this, new DailyInOutPunchReportRowChangeEvent(((DailyInOutPunchReportRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleted, raises DailyInOutPunchReportRowDeleted; the row's current
            /// values are no longer readable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DailyInOutPunchReportRowDeleted != null)) {
                    this.DailyInOutPunchReportRowDeleted(this, new DailyInOutPunchReportRowChangeEvent(((DailyInOutPunchReportRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleting, raises DailyInOutPunchReportRowDeleting while the row can
            /// still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DailyInOutPunchReportRowDeleting != null)) {
                    this.DailyInOutPunchReportRowDeleting(this, new DailyInOutPunchReportRowChangeEvent(((DailyInOutPunchReportRow)(e.Row)), e.Action));
                }
            }
            
        }
        
        /// <summary>
        /// One employee-day with the time spent in (between in and out punches) and out (between pairs).
        /// </summary>
        public partial class EmployeeInOutDurationDataTable : global::System.Data.TypedTableBase<EmployeeInOutDurationRow> {
            
            /// <summary>
            /// Ordinal 0 of EmployeeInOutDuration, a string column, the same first column as in the
            /// other daily tables.
            /// </summary>
            private global::System.Data.DataColumn columnAttendanceDate;
            
            /// <summary>
            /// Ordinal 1, a string column backing the EmployeeCode row property.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeCode;
            
            /// <summary>
            /// Ordinal 2, a string column backing the StringCode row property.
            /// </summary>
            private global::System.Data.DataColumn columnStringCode;
            
            /// <summary>
            /// Ordinal 3, a long column, so its row property returns long and throws
            /// StrongTypingException when the cell is DBNull.
            /// </summary>
            private global::System.Data.DataColumn columnNumericCode;
            
            /// <summary>
            /// Ordinal 4, a string column. This table has no Designation column, so EmployementType
            /// follows directly at ordinal 5.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeName;
            
            /// <summary>
            /// Ordinal 5, a string column keeping the EmployementType spelling.
            /// </summary>
            private global::System.Data.DataColumn columnEmployementType;
            
            /// <summary>
            /// Ordinal 6, a string column backing the Location row property.
            /// </summary>
            private global::System.Data.DataColumn columnLocation;
            
            /// <summary>
            /// Ordinal 7, a string column backing the Grade row property.
            /// </summary>
            private global::System.Data.DataColumn columnGrade;
            
            /// <summary>
            /// Ordinal 8, a string column backing the Team row property.
            /// </summary>
            private global::System.Data.DataColumn columnTeam;
            
            /// <summary>
            /// Ordinal 9, a string column backing the CategorySName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCategorySName;
            
            /// <summary>
            /// Ordinal 10, a string column backing the CompanyFName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyFName;
            
            /// <summary>
            /// Ordinal 11, a string column backing the DepartmentSName row property.
            /// </summary>
            private global::System.Data.DataColumn columnDepartmentSName;
            
            /// <summary>
            /// Ordinal 12, a string column, typed like the CompanyLogo of the punch report and not
            /// like that of DailyAttendance.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyLogo;
            
            /// <summary>
            /// Ordinal 13, a string column backing the PunchRecords row property.
            /// </summary>
            private global::System.Data.DataColumn columnPunchRecords;
            
            /// <summary>
            /// Ordinal 14, a string column; in-time totals are kept as text.
            /// </summary>
            private global::System.Data.DataColumn columnInDuration;
            
            /// <summary>
            /// Ordinal 15, the last column of the table, a string column paired with InDuration.
            /// </summary>
            private global::System.Data.DataColumn columnOutDuration;
            
            /// <summary>
            /// Names the table EmployeeInOutDuration and builds its 16 columns inside
            /// BeginInit/EndInit. Unlike the other tables, it adds no loop-generated columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeInOutDurationDataTable() {
                // The name Attendance.InitVars uses to find this table after a Clone.
                this.TableName = "EmployeeInOutDuration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Returns the cached AttendanceDate column used by the AttendanceDate row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AttendanceDateColumn {
                get {
                    return this.columnAttendanceDate;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeCode column used by the EmployeeCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            /// <summary>
            /// Returns the cached StringCode column used by the StringCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StringCodeColumn {
                get {
                    return this.columnStringCode;
                }
            }
            
            /// <summary>
            /// Returns the cached NumericCode column, the only long column in this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NumericCodeColumn {
                get {
                    return this.columnNumericCode;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeName column used by the EmployeeName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployementType column used by the EmployementType row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployementTypeColumn {
                get {
                    return this.columnEmployementType;
                }
            }
            
            /// <summary>
            /// Returns the cached Location column used by the Location row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            
            /// <summary>
            /// Returns the cached Grade column used by the Grade row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GradeColumn {
                get {
                    return this.columnGrade;
                }
            }
            
            /// <summary>
            /// Returns the cached Team column used by the Team row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TeamColumn {
                get {
                    return this.columnTeam;
                }
            }
            
            /// <summary>
            /// Returns the cached CategorySName column used by the CategorySName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyFName column used by the CompanyFName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyFNameColumn {
                get {
                    return this.columnCompanyFName;
                }
            }
            
            /// <summary>
            /// Returns the cached DepartmentSName column used by the DepartmentSName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyLogo column, a string column in this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyLogoColumn {
                get {
                    return this.columnCompanyLogo;
                }
            }
            
            /// <summary>
            /// Returns the cached PunchRecords column used by the PunchRecords row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PunchRecordsColumn {
                get {
                    return this.columnPunchRecords;
                }
            }
            
            /// <summary>
            /// Returns the cached InDuration column used by the InDuration row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn InDurationColumn {
                get {
                    return this.columnInDuration;
                }
            }
            
            /// <summary>
            /// Returns the cached OutDuration column used by the OutDuration row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OutDurationColumn {
                get {
                    return this.columnOutDuration;
                }
            }
            
            /// <summary>
            /// Raised from OnRowChanging after the base event, with an
            /// EmployeeInOutDurationRowChangeEvent wrapping the row and action.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeInOutDurationRowChangeEventHandler EmployeeInOutDurationRowChanging;
            
            /// <summary>
            /// Raised from OnRowChanged after the base event, once the change has been applied.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeInOutDurationRowChangeEventHandler EmployeeInOutDurationRowChanged;
            
            /// <summary>
            /// Raised from OnRowDeleting after the base event, while the row's values can still be
            /// read.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeInOutDurationRowChangeEventHandler EmployeeInOutDurationRowDeleting;
            
            /// <summary>
            /// Raised from OnRowDeleted after the base event, when the row is already marked
            /// deleted.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event EmployeeInOutDurationRowChangeEventHandler EmployeeInOutDurationRowDeleted;
            
            /// <summary>
            /// Appends the row to Rows, raising the Changing and Changed events with action Add. A
            /// row belonging to another table is rejected with ArgumentException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddEmployeeInOutDurationRow(EmployeeInOutDurationRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Clones the structure, casts the copy to the typed table and rebinds its 16 column
            /// fields by name; the copy has no rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                EmployeeInOutDurationDataTable cln = ((EmployeeInOutDurationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Makes DataTable's copy operations create an EmployeeInOutDurationDataTable, which
            /// the cast in Clone relies on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EmployeeInOutDurationDataTable();
            }
            
            /// <summary>
            /// Refreshes all 16 column fields from Columns by name. A missing name leaves a null
            /// field, which fails only when a row property uses that column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnAttendanceDate = base.Columns["AttendanceDate"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnStringCode = base.Columns["StringCode"];
                this.columnNumericCode = base.Columns["NumericCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnLocation = base.Columns["Location"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnCompanyFName = base.Columns["CompanyFName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnCompanyLogo = base.Columns["CompanyLogo"];
                this.columnPunchRecords = base.Columns["PunchRecords"];
                this.columnInDuration = base.Columns["InDuration"];
                this.columnOutDuration = base.Columns["OutDuration"];
            }
            
            /// <summary>
            /// Creates the 16 columns in ordinal order, adding each right after it is built. All
            /// columns are strings except NumericCode, which is long. Each uses Element mapping and
            /// no expression.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnAttendanceDate = new global::System.Data.DataColumn("AttendanceDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAttendanceDate);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnStringCode = new global::System.Data.DataColumn("StringCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStringCode);
                // The long-typed code column, placed at ordinal 3 as in the punch report.
                this.columnNumericCode = new global::System.Data.DataColumn("NumericCode", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumericCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnCompanyFName = new global::System.Data.DataColumn("CompanyFName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyFName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                // CompanyLogo is string-typed here, the same as in the punch report.
                this.columnCompanyLogo = new global::System.Data.DataColumn("CompanyLogo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogo);
                this.columnPunchRecords = new global::System.Data.DataColumn("PunchRecords", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPunchRecords);
                this.columnInDuration = new global::System.Data.DataColumn("InDuration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInDuration);
                // OutDuration is added last, completing the 16 columns; no columns are added after
                // it.
                this.columnOutDuration = new global::System.Data.DataColumn("OutDuration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutDuration);
            }
            
            /// <summary>
            /// Returns a detached EmployeeInOutDurationRow that must be added with
            /// AddEmployeeInOutDurationRow or Rows.Add before it belongs to the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeInOutDurationRow NewEmployeeInOutDurationRow() {
                return ((EmployeeInOutDurationRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Every row created by this table is an EmployeeInOutDurationRow, so the cast in
            /// NewEmployeeInOutDurationRow always holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EmployeeInOutDurationRow(builder);
            }
            
            /// <summary>
            /// Reports EmployeeInOutDurationRow as the row type, matching NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(EmployeeInOutDurationRow);
            }
            
            /// <summary>
            /// After base RowChanged, raises the typed EmployeeInOutDurationRowChanged event if a
            /// handler is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EmployeeInOutDurationRowChanged != null)) {
                    this.EmployeeInOutDurationRowChanged(this, new EmployeeInOutDurationRowChangeEvent(((EmployeeInOutDurationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowChanging, raises EmployeeInOutDurationRowChanging before the change is
            /// committed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EmployeeInOutDurationRowChanging != null)) {
                    this.EmployeeInOutDurationRowChanging(this, new EmployeeInOutDurationRowChangeEvent(((EmployeeInOutDurationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleted, raises EmployeeInOutDurationRowDeleted with the already
            /// deleted row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EmployeeInOutDurationRowDeleted != null)) {
                    this.EmployeeInOutDurationRowDeleted(this, new EmployeeInOutDurationRowChangeEvent(((EmployeeInOutDurationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleting, raises EmployeeInOutDurationRowDeleting while the row can
            /// still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EmployeeInOutDurationRowDeleting != null)) {
                    this.EmployeeInOutDurationRowDeleting(this, new EmployeeInOutDurationRowChangeEvent(((EmployeeInOutDurationRow)(e.Row)), e.Action));
                }
            }
            
        }
        
        /// <summary>
        /// One employee over a report period: employee details, period totals, and per day (Day1..Day31) the date, day name, status, times, durations and overtime.
        /// </summary>
        public partial class WorkDurationDataTable : global::System.Data.TypedTableBase<WorkDurationRow> {
            
            /// <summary>
            /// Ordinal 0 of WorkDuration, a string column. This table opens with EmployeeId where
            /// the daily tables open with AttendanceDate, since each row covers a whole report
            /// period.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeId;
            
            /// <summary>
            /// Ordinal 1, a string column backing the EmployeeCode row property.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeCode;
            
            /// <summary>
            /// Ordinal 2, a string column backing the StringCode row property.
            /// </summary>
            private global::System.Data.DataColumn columnStringCode;
            
            /// <summary>
            /// Ordinal 3, a long column, one of only two non-string columns in this table; the
            /// other is TotalODCount.
            /// </summary>
            private global::System.Data.DataColumn columnNumericCode;
            
            /// <summary>
            /// Ordinal 4, a string column backing the EmployeeName row property.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeeName;
            
            /// <summary>
            /// Ordinal 5, a string column backing the FatherName row property.
            /// </summary>
            private global::System.Data.DataColumn columnFatherName;
            
            /// <summary>
            /// Ordinal 6, a string column backing the Gender row property.
            /// </summary>
            private global::System.Data.DataColumn columnGender;
            
            /// <summary>
            /// Ordinal 7, typed string, so an age is stored as text such as "34" and has to be
            /// parsed before any comparison by number.
            /// </summary>
            private global::System.Data.DataColumn columnAge;
            
            /// <summary>
            /// Ordinal 8, a string column backing the DOB row property.
            /// </summary>
            private global::System.Data.DataColumn columnDOB;
            
            /// <summary>
            /// Ordinal 9, a string column backing the DOJ row property.
            /// </summary>
            private global::System.Data.DataColumn columnDOJ;
            
            /// <summary>
            /// Ordinal 10, a string column backing the DOR row property.
            /// </summary>
            private global::System.Data.DataColumn columnDOR;
            
            /// <summary>
            /// Ordinal 11, a string column backing the Designation row property.
            /// </summary>
            private global::System.Data.DataColumn columnDesignation;
            
            /// <summary>
            /// Ordinal 12, a string column keeping the EmployementType spelling.
            /// </summary>
            private global::System.Data.DataColumn columnEmployementType;
            
            /// <summary>
            /// Ordinal 13, a string column backing the Location row property.
            /// </summary>
            private global::System.Data.DataColumn columnLocation;
            
            /// <summary>
            /// Ordinal 14, a string column that exists only in this table.
            /// </summary>
            private global::System.Data.DataColumn columnZoneCode;
            
            /// <summary>
            /// Ordinal 15, a string column backing the Grade row property.
            /// </summary>
            private global::System.Data.DataColumn columnGrade;
            
            /// <summary>
            /// Ordinal 16, a string column backing the Team row property.
            /// </summary>
            private global::System.Data.DataColumn columnTeam;
            
            /// <summary>
            /// Ordinal 17, a string column backing the CategorySName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCategorySName;
            
            /// <summary>
            /// Ordinal 18, a string column. CategoryFName exists only in this table.
            /// </summary>
            private global::System.Data.DataColumn columnCategoryFName;
            
            /// <summary>
            /// Ordinal 19, a string column backing the CompanyFName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyFName;
            
            /// <summary>
            /// Ordinal 20, a string column backing the CompanySName row property.
            /// </summary>
            private global::System.Data.DataColumn columnCompanySName;
            
            /// <summary>
            /// Ordinal 21, a string column backing the DepartmentSName row property.
            /// </summary>
            private global::System.Data.DataColumn columnDepartmentSName;
            
            /// <summary>
            /// Ordinal 22, a string column backing the VoterIdNo row property.
            /// </summary>
            private global::System.Data.DataColumn columnVoterIdNo;
            
            /// <summary>
            /// Ordinal 23, a string column backing the PANNo row property.
            /// </summary>
            private global::System.Data.DataColumn columnPANNo;
            
            /// <summary>
            /// Ordinal 24, a string column backing the UIDNo row property.
            /// </summary>
            private global::System.Data.DataColumn columnUIDNo;
            
            /// <summary>
            /// Ordinal 25, a string column backing the PermanentAddress row property.
            /// </summary>
            private global::System.Data.DataColumn columnPermanentAddress;
            
            /// <summary>
            /// Ordinal 26, a string column backing the ResidentialAddress row property.
            /// </summary>
            private global::System.Data.DataColumn columnResidentialAddress;
            
            /// <summary>
            /// Ordinal 27, a string column, typed like the CompanyLogo of the punch report rather
            /// than the byte[] one in DailyAttendance.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyLogo;
            
            /// <summary>
            /// Ordinal 28, a string column; the photo is held as text, not as bytes.
            /// </summary>
            private global::System.Data.DataColumn columnEmployeePhoto;
            
            /// <summary>
            /// Ordinal 29, a string column holding the shift start as text.
            /// </summary>
            private global::System.Data.DataColumn columnShiftBeginTime;
            
            /// <summary>
            /// Ordinal 30, a string column paired with ShiftBeginTime.
            /// </summary>
            private global::System.Data.DataColumn columnShiftEndTime;
            
            /// <summary>
            /// Ordinal 31, a string column backing the BreakBeginTime row property.
            /// </summary>
            private global::System.Data.DataColumn columnBreakBeginTime;
            
            /// <summary>
            /// Ordinal 32, a string column paired with BreakBeginTime.
            /// </summary>
            private global::System.Data.DataColumn columnBreakEndTime;
            
            /// <summary>
            /// Ordinal 33, the first of the period counts; like the other counts it is typed
            /// string, so 22 days is stored as "22".
            /// </summary>
            private global::System.Data.DataColumn columnPresentCount;
            
            /// <summary>
            /// Ordinal 34, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnAbsentCount;
            
            /// <summary>
            /// Ordinal 35, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnHolidayCount;
            
            /// <summary>
            /// Ordinal 36, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnHolidayPresentCount;
            
            /// <summary>
            /// Ordinal 37, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnWeeklyOffCount;
            
            /// <summary>
            /// Ordinal 38, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnWeeklyOffPresentCount;
            
            /// <summary>
            /// Ordinal 39, a string column holding a leave count as text.
            /// </summary>
            private global::System.Data.DataColumn columnPLLeaveCount;
            
            /// <summary>
            /// Ordinal 40, a string column holding a leave count as text.
            /// </summary>
            private global::System.Data.DataColumn columnCLLeaveCount;
            
            /// <summary>
            /// Ordinal 41, a string column holding a leave count as text.
            /// </summary>
            private global::System.Data.DataColumn columnSLLeaveCount;
            
            /// <summary>
            /// Ordinal 42, a string column holding a leave count as text.
            /// </summary>
            private global::System.Data.DataColumn columnOtherLeaveCount;
            
            /// <summary>
            /// Ordinal 43, a string column backing the CoffCount row property.
            /// </summary>
            private global::System.Data.DataColumn columnCoffCount;
            
            /// <summary>
            /// Ordinal 44, a string column backing the RHOCount row property.
            /// </summary>
            private global::System.Data.DataColumn columnRHOCount;
            
            /// <summary>
            /// Ordinal 45, a string column backing the LeaveTaken row property.
            /// </summary>
            private global::System.Data.DataColumn columnLeaveTaken;
            
            /// <summary>
            /// Ordinal 46, a string column backing the LeaveEncashCount row property.
            /// </summary>
            private global::System.Data.DataColumn columnLeaveEncashCount;
            
            /// <summary>
            /// Ordinal 47, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnLateComingCount;
            
            /// <summary>
            /// Ordinal 48, a string column holding a count as text.
            /// </summary>
            private global::System.Data.DataColumn columnEarlyGoingCount;
            
            /// <summary>
            /// Ordinal 49, a string column; OT totals in hours and minutes sit in separate text
            /// columns.
            /// </summary>
            private global::System.Data.DataColumn columnTotalOTHours;
            
            /// <summary>
            /// Ordinal 50, a string column paired with TotalOTHours.
            /// </summary>
            private global::System.Data.DataColumn columnTotalOTMins;
            
            /// <summary>
            /// Ordinal 51, a string column backing the TotalLateByMins row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalLateByMins;
            
            /// <summary>
            /// Ordinal 52, a string column backing the TotalEarlyByMins row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalEarlyByMins;
            
            /// <summary>
            /// Ordinal 53, a string column backing the TotalLateByHours row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalLateByHours;
            
            /// <summary>
            /// Ordinal 54, a string column backing the TotalEarlyByHours row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalEarlyByHours;
            
            /// <summary>
            /// Ordinal 55, a string column backing the DurationInMins row property.
            /// </summary>
            private global::System.Data.DataColumn columnDurationInMins;
            
            /// <summary>
            /// Ordinal 56, a string column backing the TotalWorkDuration row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalWorkDuration;
            
            /// <summary>
            /// Ordinal 57, a string column backing the TotalDurationWithOTInMins row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalDurationWithOTInMins;
            
            /// <summary>
            /// Ordinal 58, a string column backing the TotalDurationWithOT row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalDurationWithOT;
            
            /// <summary>
            /// Ordinal 59, the first of three consecutive OT totals, TotalOT1Hours to TotalOT3Hours
            /// at ordinals 59 to 61.
            /// </summary>
            private global::System.Data.DataColumn columnTotalOT1Hours;
            
            /// <summary>
            /// Ordinal 60, the second of the three OT totals.
            /// </summary>
            private global::System.Data.DataColumn columnTotalOT2Hours;
            
            /// <summary>
            /// Ordinal 61, the third of the three OT totals.
            /// </summary>
            private global::System.Data.DataColumn columnTotalOT3Hours;
            
            /// <summary>
            /// Ordinal 62, a string column named AvrageHours; the name must be used as spelt.
            /// </summary>
            private global::System.Data.DataColumn columnAvrageHours;
            
            /// <summary>
            /// Ordinal 63, a string column backing the TotalLOPDays row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalLOPDays;
            
            /// <summary>
            /// Ordinal 64, a string column backing the LoseOfPayCount row property.
            /// </summary>
            private global::System.Data.DataColumn columnLoseOfPayCount;
            
            /// <summary>
            /// Ordinal 65, a string column backing the PresentCountME row property.
            /// </summary>
            private global::System.Data.DataColumn columnPresentCountME;
            
            /// <summary>
            /// Ordinal 66, a string column backing the HolidayCountME row property.
            /// </summary>
            private global::System.Data.DataColumn columnHolidayCountME;
            
            /// <summary>
            /// Ordinal 67, a string column backing the WeeklyOffCountME row property.
            /// </summary>
            private global::System.Data.DataColumn columnWeeklyOffCountME;
            
            /// <summary>
            /// Ordinal 68, a string column backing the PayDays row property.
            /// </summary>
            private global::System.Data.DataColumn columnPayDays;
            
            /// <summary>
            /// Ordinal 69, a string column backing the TotalLeaveCount row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalLeaveCount;
            
            /// <summary>
            /// Ordinal 70, a string column backing the TotalShortLeaveCount row property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalShortLeaveCount;
            
            /// <summary>
            /// Ordinal 71, a string column backing the TotalLeaveCountWithOutShortLeave row
            /// property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalLeaveCountWithOutShortLeave;
            
            /// <summary>
            /// Ordinal 72, a string column backing the TotalAbsentLessWorkDurationCount row
            /// property.
            /// </summary>
            private global::System.Data.DataColumn columnTotalAbsentLessWorkDurationCount;
            
            /// <summary>
            /// Ordinal 73, a string column backing the RegularOT row property.
            /// </summary>
            private global::System.Data.DataColumn columnRegularOT;
            
            /// <summary>
            /// Ordinal 74, typed int: the only count in this table stored as a number, so its row
            /// property returns int.
            /// </summary>
            private global::System.Data.DataColumn columnTotalODCount;
            
            /// <summary>
            /// Ordinal 75, the last named column. Day1 follows at ordinal 76.
            /// </summary>
            private global::System.Data.DataColumn columnDescriptions;
            
            /// <summary>
            /// Names the table WorkDuration and builds its 76 named columns and 1054 per-day
            /// columns inside BeginInit/EndInit, for 1130 columns per row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WorkDurationDataTable() {
                // The name Attendance.InitVars uses to find this table again.
                this.TableName = "WorkDuration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Returns the cached EmployeeId column used by the EmployeeId row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeIdColumn {
                get {
                    return this.columnEmployeeId;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeCode column used by the EmployeeCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeCodeColumn {
                get {
                    return this.columnEmployeeCode;
                }
            }
            
            /// <summary>
            /// Returns the cached StringCode column used by the StringCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn StringCodeColumn {
                get {
                    return this.columnStringCode;
                }
            }
            
            /// <summary>
            /// Returns the cached NumericCode column, typed long.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NumericCodeColumn {
                get {
                    return this.columnNumericCode;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeeName column used by the EmployeeName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeeNameColumn {
                get {
                    return this.columnEmployeeName;
                }
            }
            
            /// <summary>
            /// Returns the cached FatherName column used by the FatherName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FatherNameColumn {
                get {
                    return this.columnFatherName;
                }
            }
            
            /// <summary>
            /// Returns the cached Gender column used by the Gender row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GenderColumn {
                get {
                    return this.columnGender;
                }
            }
            
            /// <summary>
            /// Returns the cached Age column, a string column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AgeColumn {
                get {
                    return this.columnAge;
                }
            }
            
            /// <summary>
            /// Returns the cached DOB column used by the DOB row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DOBColumn {
                get {
                    return this.columnDOB;
                }
            }
            
            /// <summary>
            /// Returns the cached DOJ column used by the DOJ row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DOJColumn {
                get {
                    return this.columnDOJ;
                }
            }
            
            /// <summary>
            /// Returns the cached DOR column used by the DOR row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DORColumn {
                get {
                    return this.columnDOR;
                }
            }
            
            /// <summary>
            /// Returns the cached Designation column used by the Designation row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DesignationColumn {
                get {
                    return this.columnDesignation;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployementType column used by the EmployementType row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployementTypeColumn {
                get {
                    return this.columnEmployementType;
                }
            }
            
            /// <summary>
            /// Returns the cached Location column used by the Location row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            
            /// <summary>
            /// Returns the cached ZoneCode column used by the ZoneCode row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ZoneCodeColumn {
                get {
                    return this.columnZoneCode;
                }
            }
            
            /// <summary>
            /// Returns the cached Grade column used by the Grade row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GradeColumn {
                get {
                    return this.columnGrade;
                }
            }
            
            /// <summary>
            /// Returns the cached Team column used by the Team row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TeamColumn {
                get {
                    return this.columnTeam;
                }
            }
            
            /// <summary>
            /// Returns the cached CategorySName column used by the CategorySName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CategorySNameColumn {
                get {
                    return this.columnCategorySName;
                }
            }
            
            /// <summary>
            /// Returns the cached CategoryFName column used by the CategoryFName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CategoryFNameColumn {
                get {
                    return this.columnCategoryFName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyFName column used by the CompanyFName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyFNameColumn {
                get {
                    return this.columnCompanyFName;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanySName column used by the CompanySName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanySNameColumn {
                get {
                    return this.columnCompanySName;
                }
            }
            
            /// <summary>
            /// Returns the cached DepartmentSName column used by the DepartmentSName row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DepartmentSNameColumn {
                get {
                    return this.columnDepartmentSName;
                }
            }
            
            /// <summary>
            /// Returns the cached VoterIdNo column used by the VoterIdNo row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn VoterIdNoColumn {
                get {
                    return this.columnVoterIdNo;
                }
            }
            
            /// <summary>
            /// Returns the cached PANNo column used by the PANNo row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PANNoColumn {
                get {
                    return this.columnPANNo;
                }
            }
            
            /// <summary>
            /// Returns the cached UIDNo column used by the UIDNo row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn UIDNoColumn {
                get {
                    return this.columnUIDNo;
                }
            }
            
            /// <summary>
            /// Returns the cached PermanentAddress column used by the PermanentAddress row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PermanentAddressColumn {
                get {
                    return this.columnPermanentAddress;
                }
            }
            
            /// <summary>
            /// Returns the cached ResidentialAddress column used by the ResidentialAddress row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ResidentialAddressColumn {
                get {
                    return this.columnResidentialAddress;
                }
            }
            
            /// <summary>
            /// Returns the cached CompanyLogo column, string-typed in this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompanyLogoColumn {
                get {
                    return this.columnCompanyLogo;
                }
            }
            
            /// <summary>
            /// Returns the cached EmployeePhoto column, string-typed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EmployeePhotoColumn {
                get {
                    return this.columnEmployeePhoto;
                }
            }
            
            /// <summary>
            /// Returns the cached ShiftBeginTime column used by the ShiftBeginTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ShiftBeginTimeColumn {
                get {
                    return this.columnShiftBeginTime;
                }
            }
            
            /// <summary>
            /// Returns the cached ShiftEndTime column used by the ShiftEndTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ShiftEndTimeColumn {
                get {
                    return this.columnShiftEndTime;
                }
            }
            
            /// <summary>
            /// Returns the cached BreakBeginTime column used by the BreakBeginTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BreakBeginTimeColumn {
                get {
                    return this.columnBreakBeginTime;
                }
            }
            
            /// <summary>
            /// Returns the cached BreakEndTime column used by the BreakEndTime row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BreakEndTimeColumn {
                get {
                    return this.columnBreakEndTime;
                }
            }
            
            /// <summary>
            /// Returns the cached PresentCount column used by the PresentCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PresentCountColumn {
                get {
                    return this.columnPresentCount;
                }
            }
            
            /// <summary>
            /// Returns the cached AbsentCount column used by the AbsentCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AbsentCountColumn {
                get {
                    return this.columnAbsentCount;
                }
            }
            
            /// <summary>
            /// Returns the cached HolidayCount column used by the HolidayCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn HolidayCountColumn {
                get {
                    return this.columnHolidayCount;
                }
            }
            
            /// <summary>
            /// Returns the cached HolidayPresentCount column used by the HolidayPresentCount row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn HolidayPresentCountColumn {
                get {
                    return this.columnHolidayPresentCount;
                }
            }
            
            /// <summary>
            /// Returns the cached WeeklyOffCount column used by the WeeklyOffCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WeeklyOffCountColumn {
                get {
                    return this.columnWeeklyOffCount;
                }
            }
            
            /// <summary>
            /// Returns the cached WeeklyOffPresentCount column used by the WeeklyOffPresentCount
            /// row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WeeklyOffPresentCountColumn {
                get {
                    return this.columnWeeklyOffPresentCount;
                }
            }
            
            /// <summary>
            /// Returns the cached PLLeaveCount column used by the PLLeaveCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PLLeaveCountColumn {
                get {
                    return this.columnPLLeaveCount;
                }
            }
            
            /// <summary>
            /// Returns the cached CLLeaveCount column used by the CLLeaveCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CLLeaveCountColumn {
                get {
                    return this.columnCLLeaveCount;
                }
            }
            
            /// <summary>
            /// Returns the cached SLLeaveCount column used by the SLLeaveCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SLLeaveCountColumn {
                get {
                    return this.columnSLLeaveCount;
                }
            }
            
            /// <summary>
            /// Returns the cached OtherLeaveCount column used by the OtherLeaveCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OtherLeaveCountColumn {
                get {
                    return this.columnOtherLeaveCount;
                }
            }
            
            /// <summary>
            /// Returns the cached CoffCount column used by the CoffCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CoffCountColumn {
                get {
                    return this.columnCoffCount;
                }
            }
            
            /// <summary>
            /// Returns the cached RHOCount column used by the RHOCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RHOCountColumn {
                get {
                    return this.columnRHOCount;
                }
            }
            
            /// <summary>
            /// Returns the cached LeaveTaken column used by the LeaveTaken row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LeaveTakenColumn {
                get {
                    return this.columnLeaveTaken;
                }
            }
            
            /// <summary>
            /// Returns the cached LeaveEncashCount column used by the LeaveEncashCount row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LeaveEncashCountColumn {
                get {
                    return this.columnLeaveEncashCount;
                }
            }
            
            /// <summary>
            /// Returns the cached LateComingCount column used by the LateComingCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LateComingCountColumn {
                get {
                    return this.columnLateComingCount;
                }
            }
            
            /// <summary>
            /// Returns the cached EarlyGoingCount column used by the EarlyGoingCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EarlyGoingCountColumn {
                get {
                    return this.columnEarlyGoingCount;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalOTHours column used by the TotalOTHours row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalOTHoursColumn {
                get {
                    return this.columnTotalOTHours;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalOTMins column used by the TotalOTMins row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalOTMinsColumn {
                get {
                    return this.columnTotalOTMins;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalLateByMins column used by the TotalLateByMins row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalLateByMinsColumn {
                get {
                    return this.columnTotalLateByMins;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalEarlyByMins column used by the TotalEarlyByMins row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalEarlyByMinsColumn {
                get {
                    return this.columnTotalEarlyByMins;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalLateByHours column used by the TotalLateByHours row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalLateByHoursColumn {
                get {
                    return this.columnTotalLateByHours;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalEarlyByHours column used by the TotalEarlyByHours row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalEarlyByHoursColumn {
                get {
                    return this.columnTotalEarlyByHours;
                }
            }
            
            /// <summary>
            /// Returns the cached DurationInMins column used by the DurationInMins row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DurationInMinsColumn {
                get {
                    return this.columnDurationInMins;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalWorkDuration column used by the TotalWorkDuration row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalWorkDurationColumn {
                get {
                    return this.columnTotalWorkDuration;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalDurationWithOTInMins column used by the
            /// TotalDurationWithOTInMins row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalDurationWithOTInMinsColumn {
                get {
                    return this.columnTotalDurationWithOTInMins;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalDurationWithOT column used by the TotalDurationWithOT row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalDurationWithOTColumn {
                get {
                    return this.columnTotalDurationWithOT;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalOT1Hours column used by the TotalOT1Hours row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalOT1HoursColumn {
                get {
                    return this.columnTotalOT1Hours;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalOT2Hours column used by the TotalOT2Hours row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalOT2HoursColumn {
                get {
                    return this.columnTotalOT2Hours;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalOT3Hours column used by the TotalOT3Hours row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalOT3HoursColumn {
                get {
                    return this.columnTotalOT3Hours;
                }
            }
            
            /// <summary>
            /// Returns the cached AvrageHours column used by the AvrageHours row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AvrageHoursColumn {
                get {
                    return this.columnAvrageHours;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalLOPDays column used by the TotalLOPDays row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalLOPDaysColumn {
                get {
                    return this.columnTotalLOPDays;
                }
            }
            
            /// <summary>
            /// Returns the cached LoseOfPayCount column used by the LoseOfPayCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LoseOfPayCountColumn {
                get {
                    return this.columnLoseOfPayCount;
                }
            }
            
            /// <summary>
            /// Returns the cached PresentCountME column used by the PresentCountME row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PresentCountMEColumn {
                get {
                    return this.columnPresentCountME;
                }
            }
            
            /// <summary>
            /// Returns the cached HolidayCountME column used by the HolidayCountME row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn HolidayCountMEColumn {
                get {
                    return this.columnHolidayCountME;
                }
            }
            
            /// <summary>
            /// Returns the cached WeeklyOffCountME column used by the WeeklyOffCountME row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn WeeklyOffCountMEColumn {
                get {
                    return this.columnWeeklyOffCountME;
                }
            }
            
            /// <summary>
            /// Returns the cached PayDays column used by the PayDays row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PayDaysColumn {
                get {
                    return this.columnPayDays;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalLeaveCount column used by the TotalLeaveCount row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalLeaveCountColumn {
                get {
                    return this.columnTotalLeaveCount;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalShortLeaveCount column used by the TotalShortLeaveCount row
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalShortLeaveCountColumn {
                get {
                    return this.columnTotalShortLeaveCount;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalLeaveCountWithOutShortLeave column used by the row property
            /// of the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalLeaveCountWithOutShortLeaveColumn {
                get {
                    return this.columnTotalLeaveCountWithOutShortLeave;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalAbsentLessWorkDurationCount column used by the row property
            /// of the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalAbsentLessWorkDurationCountColumn {
                get {
                    return this.columnTotalAbsentLessWorkDurationCount;
                }
            }
            
            /// <summary>
            /// Returns the cached RegularOT column used by the RegularOT row property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RegularOTColumn {
                get {
                    return this.columnRegularOT;
                }
            }
            
            /// <summary>
            /// Returns the cached TotalODCount column, the int-typed column of this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TotalODCountColumn {
                get {
                    return this.columnTotalODCount;
                }
            }
            
            /// <summary>
            /// Returns the cached Descriptions column, the last named column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DescriptionsColumn {
                get {
                    return this.columnDescriptions;
                }
            }
            
            /// <summary>
            /// Raised from OnRowChanging after the base event, with a WorkDurationRowChangeEvent
            /// carrying the typed row and action.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event WorkDurationRowChangeEventHandler WorkDurationRowChanging;
            
            /// <summary>
            /// Raised from OnRowChanged after the base event, once the change has been applied.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event WorkDurationRowChangeEventHandler WorkDurationRowChanged;
            
            /// <summary>
            /// Raised from OnRowDeleting after the base event, while the row can still be read.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event WorkDurationRowChangeEventHandler WorkDurationRowDeleting;
            
            /// <summary>
            /// Raised from OnRowDeleted after the base event, when the row is already marked
            /// deleted.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event WorkDurationRowChangeEventHandler WorkDurationRowDeleted;
            
            /// <summary>
            /// Appends a WorkDurationRow to Rows, raising the Changing and Changed events with
            /// action Add. Rows.Add rejects null and rows owned by any table, this one included.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddWorkDurationRow(WorkDurationRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Clones the 1130-column structure and rebinds the 76 named column fields of the copy
            /// by name. The Day columns have no fields, so the copy carries them only through the
            /// structural copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                // The cast holds because CreateInstance makes DataTable.Clone return a
                // WorkDurationDataTable.
                WorkDurationDataTable cln = ((WorkDurationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Supplies a new typed table for DataTable's copy operations; its constructor builds
            /// the full column set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WorkDurationDataTable();
            }
            
            /// <summary>
            /// Refreshes the 76 named column fields from Columns by name. It does not touch the
            /// 1054 Day columns, which have no fields. Any name missing from Columns leaves its
            /// field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnEmployeeId = base.Columns["EmployeeId"];
                this.columnEmployeeCode = base.Columns["EmployeeCode"];
                this.columnStringCode = base.Columns["StringCode"];
                this.columnNumericCode = base.Columns["NumericCode"];
                this.columnEmployeeName = base.Columns["EmployeeName"];
                this.columnFatherName = base.Columns["FatherName"];
                this.columnGender = base.Columns["Gender"];
                this.columnAge = base.Columns["Age"];
                this.columnDOB = base.Columns["DOB"];
                this.columnDOJ = base.Columns["DOJ"];
                this.columnDOR = base.Columns["DOR"];
                this.columnDesignation = base.Columns["Designation"];
                this.columnEmployementType = base.Columns["EmployementType"];
                this.columnLocation = base.Columns["Location"];
                this.columnZoneCode = base.Columns["ZoneCode"];
                this.columnGrade = base.Columns["Grade"];
                this.columnTeam = base.Columns["Team"];
                this.columnCategorySName = base.Columns["CategorySName"];
                this.columnCategoryFName = base.Columns["CategoryFName"];
                this.columnCompanyFName = base.Columns["CompanyFName"];
                this.columnCompanySName = base.Columns["CompanySName"];
                this.columnDepartmentSName = base.Columns["DepartmentSName"];
                this.columnVoterIdNo = base.Columns["VoterIdNo"];
                this.columnPANNo = base.Columns["PANNo"];
                this.columnUIDNo = base.Columns["UIDNo"];
                this.columnPermanentAddress = base.Columns["PermanentAddress"];
                this.columnResidentialAddress = base.Columns["ResidentialAddress"];
                this.columnCompanyLogo = base.Columns["CompanyLogo"];
                this.columnEmployeePhoto = base.Columns["EmployeePhoto"];
                this.columnShiftBeginTime = base.Columns["ShiftBeginTime"];
                this.columnShiftEndTime = base.Columns["ShiftEndTime"];
                this.columnBreakBeginTime = base.Columns["BreakBeginTime"];
                this.columnBreakEndTime = base.Columns["BreakEndTime"];
                this.columnPresentCount = base.Columns["PresentCount"];
                this.columnAbsentCount = base.Columns["AbsentCount"];
                this.columnHolidayCount = base.Columns["HolidayCount"];
                this.columnHolidayPresentCount = base.Columns["HolidayPresentCount"];
                this.columnWeeklyOffCount = base.Columns["WeeklyOffCount"];
                this.columnWeeklyOffPresentCount = base.Columns["WeeklyOffPresentCount"];
                this.columnPLLeaveCount = base.Columns["PLLeaveCount"];
                this.columnCLLeaveCount = base.Columns["CLLeaveCount"];
                this.columnSLLeaveCount = base.Columns["SLLeaveCount"];
                this.columnOtherLeaveCount = base.Columns["OtherLeaveCount"];
                this.columnCoffCount = base.Columns["CoffCount"];
                this.columnRHOCount = base.Columns["RHOCount"];
                this.columnLeaveTaken = base.Columns["LeaveTaken"];
                this.columnLeaveEncashCount = base.Columns["LeaveEncashCount"];
                this.columnLateComingCount = base.Columns["LateComingCount"];
                this.columnEarlyGoingCount = base.Columns["EarlyGoingCount"];
                this.columnTotalOTHours = base.Columns["TotalOTHours"];
                this.columnTotalOTMins = base.Columns["TotalOTMins"];
                this.columnTotalLateByMins = base.Columns["TotalLateByMins"];
                this.columnTotalEarlyByMins = base.Columns["TotalEarlyByMins"];
                this.columnTotalLateByHours = base.Columns["TotalLateByHours"];
                this.columnTotalEarlyByHours = base.Columns["TotalEarlyByHours"];
                this.columnDurationInMins = base.Columns["DurationInMins"];
                this.columnTotalWorkDuration = base.Columns["TotalWorkDuration"];
                this.columnTotalDurationWithOTInMins = base.Columns["TotalDurationWithOTInMins"];
                this.columnTotalDurationWithOT = base.Columns["TotalDurationWithOT"];
                this.columnTotalOT1Hours = base.Columns["TotalOT1Hours"];
                this.columnTotalOT2Hours = base.Columns["TotalOT2Hours"];
                this.columnTotalOT3Hours = base.Columns["TotalOT3Hours"];
                this.columnAvrageHours = base.Columns["AvrageHours"];
                this.columnTotalLOPDays = base.Columns["TotalLOPDays"];
                this.columnLoseOfPayCount = base.Columns["LoseOfPayCount"];
                this.columnPresentCountME = base.Columns["PresentCountME"];
                this.columnHolidayCountME = base.Columns["HolidayCountME"];
                this.columnWeeklyOffCountME = base.Columns["WeeklyOffCountME"];
                this.columnPayDays = base.Columns["PayDays"];
                this.columnTotalLeaveCount = base.Columns["TotalLeaveCount"];
                this.columnTotalShortLeaveCount = base.Columns["TotalShortLeaveCount"];
                this.columnTotalLeaveCountWithOutShortLeave = base.Columns["TotalLeaveCountWithOutShortLeave"];
                this.columnTotalAbsentLessWorkDurationCount = base.Columns["TotalAbsentLessWorkDurationCount"];
                this.columnRegularOT = base.Columns["RegularOT"];
                this.columnTotalODCount = base.Columns["TotalODCount"];
                this.columnDescriptions = base.Columns["Descriptions"];
            }
            
            /// <summary>
            /// Adds the 76 named columns in ordinal order, then the per-day block. All named
            /// columns are strings except NumericCode (long) and TotalODCount (int). Each column
            /// has Element mapping and no expression, and names must be unique ignoring case or
            /// Columns.Add throws DuplicateNameException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnEmployeeId = new global::System.Data.DataColumn("EmployeeId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeId);
                this.columnEmployeeCode = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeCode);
                this.columnStringCode = new global::System.Data.DataColumn("StringCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStringCode);
                // NumericCode is created as long, so the row property returns long and assigning
                // text to the cell fails when the row converts the value.
                this.columnNumericCode = new global::System.Data.DataColumn("NumericCode", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumericCode);
                this.columnEmployeeName = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeeName);
                this.columnFatherName = new global::System.Data.DataColumn("FatherName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatherName);
                this.columnGender = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGender);
                this.columnAge = new global::System.Data.DataColumn("Age", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAge);
                this.columnDOB = new global::System.Data.DataColumn("DOB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOB);
                this.columnDOJ = new global::System.Data.DataColumn("DOJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOJ);
                this.columnDOR = new global::System.Data.DataColumn("DOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOR);
                this.columnDesignation = new global::System.Data.DataColumn("Designation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignation);
                this.columnEmployementType = new global::System.Data.DataColumn("EmployementType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployementType);
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocation);
                this.columnZoneCode = new global::System.Data.DataColumn("ZoneCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZoneCode);
                this.columnGrade = new global::System.Data.DataColumn("Grade", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrade);
                this.columnTeam = new global::System.Data.DataColumn("Team", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTeam);
                this.columnCategorySName = new global::System.Data.DataColumn("CategorySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategorySName);
                this.columnCategoryFName = new global::System.Data.DataColumn("CategoryFName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategoryFName);
                this.columnCompanyFName = new global::System.Data.DataColumn("CompanyFName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyFName);
                this.columnCompanySName = new global::System.Data.DataColumn("CompanySName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanySName);
                this.columnDepartmentSName = new global::System.Data.DataColumn("DepartmentSName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartmentSName);
                this.columnVoterIdNo = new global::System.Data.DataColumn("VoterIdNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoterIdNo);
                this.columnPANNo = new global::System.Data.DataColumn("PANNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPANNo);
                this.columnUIDNo = new global::System.Data.DataColumn("UIDNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUIDNo);
                this.columnPermanentAddress = new global::System.Data.DataColumn("PermanentAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPermanentAddress);
                this.columnResidentialAddress = new global::System.Data.DataColumn("ResidentialAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResidentialAddress);
                this.columnCompanyLogo = new global::System.Data.DataColumn("CompanyLogo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompanyLogo);
                this.columnEmployeePhoto = new global::System.Data.DataColumn("EmployeePhoto", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmployeePhoto);
                this.columnShiftBeginTime = new global::System.Data.DataColumn("ShiftBeginTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShiftBeginTime);
                this.columnShiftEndTime = new global::System.Data.DataColumn("ShiftEndTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnShiftEndTime);
                this.columnBreakBeginTime = new global::System.Data.DataColumn("BreakBeginTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBreakBeginTime);
                this.columnBreakEndTime = new global::System.Data.DataColumn("BreakEndTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBreakEndTime);
                this.columnPresentCount = new global::System.Data.DataColumn("PresentCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresentCount);
                this.columnAbsentCount = new global::System.Data.DataColumn("AbsentCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbsentCount);
                this.columnHolidayCount = new global::System.Data.DataColumn("HolidayCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHolidayCount);
                this.columnHolidayPresentCount = new global::System.Data.DataColumn("HolidayPresentCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHolidayPresentCount);
                this.columnWeeklyOffCount = new global::System.Data.DataColumn("WeeklyOffCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWeeklyOffCount);
                this.columnWeeklyOffPresentCount = new global::System.Data.DataColumn("WeeklyOffPresentCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWeeklyOffPresentCount);
                this.columnPLLeaveCount = new global::System.Data.DataColumn("PLLeaveCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLLeaveCount);
                this.columnCLLeaveCount = new global::System.Data.DataColumn("CLLeaveCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCLLeaveCount);
                this.columnSLLeaveCount = new global::System.Data.DataColumn("SLLeaveCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSLLeaveCount);
                this.columnOtherLeaveCount = new global::System.Data.DataColumn("OtherLeaveCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOtherLeaveCount);
                this.columnCoffCount = new global::System.Data.DataColumn("CoffCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCoffCount);
                this.columnRHOCount = new global::System.Data.DataColumn("RHOCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRHOCount);
                this.columnLeaveTaken = new global::System.Data.DataColumn("LeaveTaken", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLeaveTaken);
                this.columnLeaveEncashCount = new global::System.Data.DataColumn("LeaveEncashCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLeaveEncashCount);
                this.columnLateComingCount = new global::System.Data.DataColumn("LateComingCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLateComingCount);
                this.columnEarlyGoingCount = new global::System.Data.DataColumn("EarlyGoingCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEarlyGoingCount);
                this.columnTotalOTHours = new global::System.Data.DataColumn("TotalOTHours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOTHours);
                this.columnTotalOTMins = new global::System.Data.DataColumn("TotalOTMins", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOTMins);
                this.columnTotalLateByMins = new global::System.Data.DataColumn("TotalLateByMins", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLateByMins);
                this.columnTotalEarlyByMins = new global::System.Data.DataColumn("TotalEarlyByMins", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalEarlyByMins);
                this.columnTotalLateByHours = new global::System.Data.DataColumn("TotalLateByHours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLateByHours);
                this.columnTotalEarlyByHours = new global::System.Data.DataColumn("TotalEarlyByHours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalEarlyByHours);
                this.columnDurationInMins = new global::System.Data.DataColumn("DurationInMins", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDurationInMins);
                this.columnTotalWorkDuration = new global::System.Data.DataColumn("TotalWorkDuration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalWorkDuration);
                this.columnTotalDurationWithOTInMins = new global::System.Data.DataColumn("TotalDurationWithOTInMins", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDurationWithOTInMins);
                this.columnTotalDurationWithOT = new global::System.Data.DataColumn("TotalDurationWithOT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDurationWithOT);
                this.columnTotalOT1Hours = new global::System.Data.DataColumn("TotalOT1Hours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOT1Hours);
                this.columnTotalOT2Hours = new global::System.Data.DataColumn("TotalOT2Hours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOT2Hours);
                this.columnTotalOT3Hours = new global::System.Data.DataColumn("TotalOT3Hours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalOT3Hours);
                this.columnAvrageHours = new global::System.Data.DataColumn("AvrageHours", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvrageHours);
                this.columnTotalLOPDays = new global::System.Data.DataColumn("TotalLOPDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLOPDays);
                this.columnLoseOfPayCount = new global::System.Data.DataColumn("LoseOfPayCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoseOfPayCount);
                this.columnPresentCountME = new global::System.Data.DataColumn("PresentCountME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPresentCountME);
                this.columnHolidayCountME = new global::System.Data.DataColumn("HolidayCountME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHolidayCountME);
                this.columnWeeklyOffCountME = new global::System.Data.DataColumn("WeeklyOffCountME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWeeklyOffCountME);
                this.columnPayDays = new global::System.Data.DataColumn("PayDays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayDays);
                this.columnTotalLeaveCount = new global::System.Data.DataColumn("TotalLeaveCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLeaveCount);
                this.columnTotalShortLeaveCount = new global::System.Data.DataColumn("TotalShortLeaveCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalShortLeaveCount);
                this.columnTotalLeaveCountWithOutShortLeave = new global::System.Data.DataColumn("TotalLeaveCountWithOutShortLeave", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLeaveCountWithOutShortLeave);
                this.columnTotalAbsentLessWorkDurationCount = new global::System.Data.DataColumn("TotalAbsentLessWorkDurationCount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAbsentLessWorkDurationCount);
                this.columnRegularOT = new global::System.Data.DataColumn("RegularOT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegularOT);
                // TotalODCount is created as int, so its row property returns int rather than the
                // text returned for the other counts.
                this.columnTotalODCount = new global::System.Data.DataColumn("TotalODCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalODCount);
                // Descriptions is the last named column, so the per-day loop starts adding at
                // ordinal 76.
                this.columnDescriptions = new global::System.Data.DataColumn("Descriptions", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescriptions);
                // The per-day columns, Day1..Day31 each followed by its details, are filled by
                // column name ("Day" + day number + detail).
                string[] dayColumns = new string[] {
                    "", "Name", "Status", "Shift", "InTime", "OutTime", "P1InTime", "P1OutTime", "P2InTime",
                    "P2OutTime", "Duration", "TotalDuration", "TotalDiurationnumeric", "FlexiShiftDuration",
                    "BreakDuration", "P1Duration", "P2Duration", "LateBy", "LateByMins", "EarlyBy", "EarlyByMins",
                    "EarlyComingBy", "LateGoingBy", "OT", "OTHrs", "OT1", "OT2", "OT3", "Present", "Absent",
                    "P1Status", "P2Status", "P3Status", "PunchRecords"
                };
                // Adds, for each day d from 1 to 31, the 34 names "Day" + d + suffix in the order
                // of dayColumns. The empty first suffix gives the bare "Day" + d column. Ordinal =
                // 76 + (d − 1) × 34 + suffix index, so Day2Status is 76 + 34 + 2 = 112 and
                // Day31PunchRecords is 1129. Every suffix starts with a letter, so Day1 names
                // never collide with Day11 names.
                for (int i = 1; i <= 31; i++) {
                    // The suffix order in dayColumns fixes each day's column order; reordering it
                    // changes every ordinal after 76.
                    foreach (string dayColumn in dayColumns) {
                        // Every per-day column is a string, including minute counts such as
                        // LateByMins, so numeric use requires parsing.
                        base.Columns.Add(new global::System.Data.DataColumn("Day" + i.ToString() + dayColumn, typeof(string), null, global::System.Data.MappingType.Element));
                    }
                }
            }
            
            /// <summary>
            /// Returns a detached WorkDurationRow with all 1130 columns; per-day cells are set by
            /// name, for example row["Day3InTime"], before the row is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public WorkDurationRow NewWorkDurationRow() {
                return ((WorkDurationRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Every row created by this table is a WorkDurationRow, so the cast in
            /// NewWorkDurationRow always holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WorkDurationRow(builder);
            }
            
            /// <summary>
            /// Reports WorkDurationRow as the row type, matching NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(WorkDurationRow);
            }
            
            /// <summary>
            /// After base RowChanged, raises the typed WorkDurationRowChanged event if any handler
            /// is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WorkDurationRowChanged != null)) {
                    this.WorkDurationRowChanged(this, new WorkDurationRowChangeEvent(((WorkDurationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowChanging, raises WorkDurationRowChanging before the change is
            /// committed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WorkDurationRowChanging != null)) {
                    this.WorkDurationRowChanging(this, new WorkDurationRowChangeEvent(((WorkDurationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleted, raises WorkDurationRowDeleted with the already deleted row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WorkDurationRowDeleted != null)) {
                    this.WorkDurationRowDeleted(this, new WorkDurationRowChangeEvent(((WorkDurationRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After base RowDeleting, raises WorkDurationRowDeleting while the row can still be
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WorkDurationRowDeleting != null)) {
                    this.WorkDurationRowDeleting(this, new WorkDurationRowChangeEvent(((WorkDurationRow)(e.Row)), e.Action));
                }
            }
            
        }
        
        /// <summary>
        /// Typed row of the DailyAttendance table.
        /// </summary>
        public partial class DailyAttendanceRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, cached once in the constructor, so each property reaches its
            /// column object through the table's cached fields instead of a name lookup.
            /// </summary>
            private DailyAttendanceDataTable tableDailyAttendance;
            
            /// <summary>
            /// Only the table creates this row, through NewRowFromBuilder. The cast of Table
            /// therefore holds, and the row is bound to its DailyAttendanceDataTable for life.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal DailyAttendanceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDailyAttendance = ((DailyAttendanceDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reads the cell as a string. A DBNull cell makes the cast throw InvalidCastException,
            /// which the getter rethrows as StrongTypingException naming the column and table, with
            /// the original as inner exception. The setter writes through the row indexer, so it
            /// raises the table's Changing and Changed events once the row is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AttendanceDate {
                get {
                    // Only InvalidCastException is caught. A null column field, for example after
                    // InitVars finds no column of this name, surfaces as an exception from the
                    // indexer instead.
                    try {
                        return ((string)(this[this.tableDailyAttendance.AttendanceDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AttendanceDate\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.AttendanceDateColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeCode. Reading DBNull throws StrongTypingException;
            /// setting stores the value in the cell at ordinal 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.EmployeeCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.EmployeeNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Designation. A DBNull cell throws StrongTypingException on
            /// read; the setter writes through the cached column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.DesignationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployementType, keeping the column's spelling. A DBNull cell
            /// throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.EmployementTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Location. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.LocationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Grade. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.GradeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Team. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.TeamColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CategorySName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.CategorySNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyFName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyFName {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.CompanyFNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyFName\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.CompanyFNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanySName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanySName {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.CompanySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanySName\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.CompanySNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DepartmentSName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.DepartmentSNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over ShiftCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShiftCode {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.ShiftCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShiftCode\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.ShiftCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over BeginTime, returned exactly as stored text. A DBNull cell
            /// throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BeginTime {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.BeginTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BeginTime\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.BeginTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EndTime, returned as stored text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EndTime {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.EndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EndTime\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.EndTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over InTime. A row with no value in this cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string InTime {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.InTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InTime\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.InTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over OutTime. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutTime {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.OutTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutTime\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.OutTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over InDevice. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string InDevice {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.InDeviceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InDevice\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.InDeviceColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over OutDevice. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutDevice {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.OutDeviceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutDevice\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.OutDeviceColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Duration, stored and returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Duration {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.DurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Duration\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.DurationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over LateBy. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LateBy {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.LateByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LateBy\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.LateByColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EarlyBy. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EarlyBy {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.EarlyByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EarlyBy\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.EarlyByColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over OverTime. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OverTime {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.OverTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OverTime\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.OverTimeColumn] = value;
                }
            }
            
            
            /// <summary>
            /// String property over OverTimeE, read and written through the cached column like the
            /// others but without generator attributes.
            /// </summary>
            public string OverTimeE {
                // The getter has no try/catch, so a DBNull cell makes the cast throw
                // InvalidCastException directly rather than StrongTypingException; callers
                // catching only StrongTypingException will not catch it.
                get { return ((string)(this[this.tableDailyAttendance.OverTimeEColumn])); }
                set { this[this.tableDailyAttendance.OverTimeEColumn] = value; }
            }
            /// <summary>
            /// String property over Status. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Status {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.StatusColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over StatusCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string StatusCode {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.StatusCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StatusCode\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.StatusCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DetailedStatus. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DetailedStatus {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.DetailedStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetailedStatus\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.DetailedStatusColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DetailedStatusCode. A DBNull cell throws StrongTypingException
            /// on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DetailedStatusCode {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.DetailedStatusCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetailedStatusCode\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.DetailedStatusCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over P1Status. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string P1Status {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.P1StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'P1Status\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.P1StatusColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over P2Status. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string P2Status {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.P2StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'P2Status\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.P2StatusColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over P3Status. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string P3Status {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.P3StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'P3Status\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.P3StatusColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PunchRecords. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PunchRecords {
                get {
                    try {
                        return ((string)(this[this.tableDailyAttendance.PunchRecordsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PunchRecords\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.PunchRecordsColumn] = value;
                }
            }
            
            /// <summary>
            /// Byte-array property over CompanyLogo. The getter returns the stored array and the
            /// setter stores the given array, both through the row indexer. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public byte[] CompanyLogo {
                get {
                    try {
                        return ((byte[])(this[this.tableDailyAttendance.CompanyLogoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyLogo\' in table \'DailyAttendance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyAttendance.CompanyLogoColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        /// Typed row of the DailyInOutPunchReport table.
        /// </summary>
        public partial class DailyInOutPunchReportRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning punch-report table, cached once so property accessors can use its column
            /// fields.
            /// </summary>
            private DailyInOutPunchReportDataTable tableDailyInOutPunchReport;
            
            /// <summary>
            /// Only the table creates this row, through NewRowFromBuilder. The cast binds the row
            /// to its DailyInOutPunchReportDataTable; the Log and Device cells are reached through
            /// the indexer by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal DailyInOutPunchReportRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDailyInOutPunchReport = ((DailyInOutPunchReportDataTable)(this.Table));
            }
            
            /// <summary>
            /// String property over AttendanceDate. A DBNull cell makes the cast fail, and the
            /// getter rethrows it as StrongTypingException naming the column and table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AttendanceDate {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.AttendanceDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AttendanceDate\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.AttendanceDateColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeCode. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.EmployeeCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over StringCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string StringCode {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.StringCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StringCode\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.StringCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Long property over NumericCode. A DBNull cell fails the unboxing cast and surfaces
            /// as StrongTypingException. Setting stores a boxed long.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long NumericCode {
                get {
                    try {
                        return ((long)(this[this.tableDailyInOutPunchReport.NumericCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumericCode\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.NumericCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.EmployeeNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Designation. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.DesignationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployementType. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.EmployementTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Location. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.LocationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Grade. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.GradeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Team. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.TeamColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CategorySName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.CategorySNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyFName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyFName {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.CompanyFNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyFName\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.CompanyFNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DepartmentSName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.DepartmentSNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyLogo, matching this table's string-typed column. A
            /// DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyLogo {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.CompanyLogoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyLogo\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.CompanyLogoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalDuration. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalDuration {
                get {
                    try {
                        return ((string)(this[this.tableDailyInOutPunchReport.TotalDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDuration\' in table \'DailyInOutPunchReport\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDailyInOutPunchReport.TotalDurationColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        /// Typed row of the EmployeeInOutDuration table.
        /// </summary>
        public partial class EmployeeInOutDurationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning in/out duration table, cached once in the constructor.
            /// </summary>
            private EmployeeInOutDurationDataTable tableEmployeeInOutDuration;
            
            /// <summary>
            /// Only the table creates this row, through NewRowFromBuilder, so the cast to
            /// EmployeeInOutDurationDataTable holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal EmployeeInOutDurationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEmployeeInOutDuration = ((EmployeeInOutDurationDataTable)(this.Table));
            }
            
            /// <summary>
            /// String property over AttendanceDate. A DBNull cell throws StrongTypingException
            /// naming the column and table, wrapping the InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AttendanceDate {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.AttendanceDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AttendanceDate\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.AttendanceDateColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeCode. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.EmployeeCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over StringCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string StringCode {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.StringCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StringCode\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.StringCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Long property over NumericCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long NumericCode {
                get {
                    try {
                        return ((long)(this[this.tableEmployeeInOutDuration.NumericCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumericCode\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.NumericCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.EmployeeNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployementType. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.EmployementTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Location. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.LocationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Grade. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.GradeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Team. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.TeamColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CategorySName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.CategorySNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyFName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyFName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.CompanyFNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyFName\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.CompanyFNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DepartmentSName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.DepartmentSNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyLogo. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyLogo {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.CompanyLogoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyLogo\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.CompanyLogoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PunchRecords. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PunchRecords {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.PunchRecordsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PunchRecords\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.PunchRecordsColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over InDuration, stored as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string InDuration {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.InDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InDuration\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.InDurationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over OutDuration, stored as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OutDuration {
                get {
                    try {
                        return ((string)(this[this.tableEmployeeInOutDuration.OutDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutDuration\' in table \'EmployeeInOutDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEmployeeInOutDuration.OutDurationColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        /// Typed row of the WorkDuration table.
        /// </summary>
        public partial class WorkDurationRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning work-duration table, cached once in the constructor. The 1054 Day cells
            /// have no properties and are read through the indexer by name or ordinal.
            /// </summary>
            private WorkDurationDataTable tableWorkDuration;
            
            /// <summary>
            /// Only the table creates this row, through NewRowFromBuilder, so the cast to
            /// WorkDurationDataTable holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal WorkDurationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWorkDuration = ((WorkDurationDataTable)(this.Table));
            }
            
            /// <summary>
            /// String property over EmployeeId. A DBNull cell throws StrongTypingException naming
            /// the column and the WorkDuration table; the setter writes through the cached column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeId {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.EmployeeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeId\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.EmployeeIdColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeCode. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeCode {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.EmployeeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeCode\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.EmployeeCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over StringCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string StringCode {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.StringCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StringCode\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.StringCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Long property over NumericCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public long NumericCode {
                get {
                    try {
                        return ((long)(this[this.tableWorkDuration.NumericCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumericCode\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.NumericCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeeName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeeName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.EmployeeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeeName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.EmployeeNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over FatherName. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FatherName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.FatherNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FatherName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.FatherNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Gender. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Gender {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.GenderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Gender\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.GenderColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Age; the value comes back as text, for example "34". A DBNull
            /// cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Age {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.AgeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Age\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.AgeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DOB. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOB {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DOBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOB\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DOBColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DOJ. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOJ {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DOJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOJ\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DOJColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DOR. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DOR {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOR\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DORColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Designation. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Designation {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DesignationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Designation\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DesignationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployementType. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployementType {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.EmployementTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployementType\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.EmployementTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Location. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Location {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.LocationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Location\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.LocationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over ZoneCode. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ZoneCode {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.ZoneCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZoneCode\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.ZoneCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Grade. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Grade {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.GradeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grade\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.GradeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Team. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Team {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Team\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TeamColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CategorySName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategorySName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CategorySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategorySName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CategorySNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CategoryFName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CategoryFName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CategoryFNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CategoryFName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CategoryFNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyFName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyFName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CompanyFNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyFName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CompanyFNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanySName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanySName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CompanySNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanySName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CompanySNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DepartmentSName. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DepartmentSName {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DepartmentSNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepartmentSName\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DepartmentSNameColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over VoterIdNo. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string VoterIdNo {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.VoterIdNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VoterIdNo\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.VoterIdNoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PANNo. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PANNo {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.PANNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PANNo\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.PANNoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over UIDNo. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UIDNo {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.UIDNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UIDNo\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.UIDNoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PermanentAddress. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PermanentAddress {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.PermanentAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PermanentAddress\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.PermanentAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over ResidentialAddress. A DBNull cell throws StrongTypingException
            /// on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ResidentialAddress {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.ResidentialAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResidentialAddress\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.ResidentialAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CompanyLogo. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CompanyLogo {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CompanyLogoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompanyLogo\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CompanyLogoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EmployeePhoto. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EmployeePhoto {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.EmployeePhotoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeePhoto\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.EmployeePhotoColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over ShiftBeginTime. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShiftBeginTime {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.ShiftBeginTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShiftBeginTime\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.ShiftBeginTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over ShiftEndTime. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ShiftEndTime {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.ShiftEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShiftEndTime\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.ShiftEndTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over BreakBeginTime. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BreakBeginTime {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.BreakBeginTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BreakBeginTime\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.BreakBeginTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over BreakEndTime. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BreakEndTime {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.BreakEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BreakEndTime\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.BreakEndTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PresentCount; a count of 22 comes back as "22", so int.Parse or
            /// similar is needed for arithmetic. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PresentCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.PresentCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PresentCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.PresentCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over AbsentCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AbsentCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.AbsentCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AbsentCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.AbsentCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over HolidayCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string HolidayCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.HolidayCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HolidayCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.HolidayCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over HolidayPresentCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string HolidayPresentCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.HolidayPresentCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HolidayPresentCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.HolidayPresentCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over WeeklyOffCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WeeklyOffCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.WeeklyOffCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WeeklyOffCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.WeeklyOffCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over WeeklyOffPresentCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WeeklyOffPresentCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.WeeklyOffPresentCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WeeklyOffPresentCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.WeeklyOffPresentCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PLLeaveCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PLLeaveCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.PLLeaveCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLLeaveCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.PLLeaveCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CLLeaveCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CLLeaveCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CLLeaveCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CLLeaveCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CLLeaveCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over SLLeaveCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SLLeaveCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.SLLeaveCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SLLeaveCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.SLLeaveCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over OtherLeaveCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OtherLeaveCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.OtherLeaveCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OtherLeaveCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.OtherLeaveCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over CoffCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CoffCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.CoffCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CoffCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.CoffCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over RHOCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RHOCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.RHOCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RHOCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.RHOCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over LeaveTaken. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LeaveTaken {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.LeaveTakenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LeaveTaken\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.LeaveTakenColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over LeaveEncashCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LeaveEncashCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.LeaveEncashCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LeaveEncashCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.LeaveEncashCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over LateComingCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LateComingCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.LateComingCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LateComingCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.LateComingCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over EarlyGoingCount, returned as text. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EarlyGoingCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.EarlyGoingCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EarlyGoingCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.EarlyGoingCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalOTHours. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalOTHours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalOTHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOTHours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalOTHoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalOTMins. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalOTMins {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalOTMinsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOTMins\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalOTMinsColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalLateByMins. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalLateByMins {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalLateByMinsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalLateByMins\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalLateByMinsColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalEarlyByMins. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalEarlyByMins {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalEarlyByMinsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalEarlyByMins\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalEarlyByMinsColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalLateByHours. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalLateByHours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalLateByHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalLateByHours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalLateByHoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalEarlyByHours. A DBNull cell throws StrongTypingException
            /// on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalEarlyByHours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalEarlyByHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalEarlyByHours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalEarlyByHoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over DurationInMins; despite the unit in its name it holds text. A
            /// DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DurationInMins {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DurationInMinsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DurationInMins\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DurationInMinsColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalWorkDuration. A DBNull cell throws StrongTypingException
            /// on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalWorkDuration {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalWorkDurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalWorkDuration\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalWorkDurationColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalDurationWithOTInMins. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalDurationWithOTInMins {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalDurationWithOTInMinsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDurationWithOTInMins\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalDurationWithOTInMinsColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalDurationWithOT. A DBNull cell throws StrongTypingException
            /// on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalDurationWithOT {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalDurationWithOTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDurationWithOT\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalDurationWithOTColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalOT1Hours. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalOT1Hours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalOT1HoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOT1Hours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalOT1HoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalOT2Hours. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalOT2Hours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalOT2HoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOT2Hours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalOT2HoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalOT3Hours. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalOT3Hours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalOT3HoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalOT3Hours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalOT3HoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over AvrageHours. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AvrageHours {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.AvrageHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvrageHours\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.AvrageHoursColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalLOPDays. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalLOPDays {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalLOPDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalLOPDays\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalLOPDaysColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over LoseOfPayCount. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LoseOfPayCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.LoseOfPayCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoseOfPayCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.LoseOfPayCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PresentCountME. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PresentCountME {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.PresentCountMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PresentCountME\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.PresentCountMEColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over HolidayCountME. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string HolidayCountME {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.HolidayCountMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HolidayCountME\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.HolidayCountMEColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over WeeklyOffCountME. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string WeeklyOffCountME {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.WeeklyOffCountMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WeeklyOffCountME\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.WeeklyOffCountMEColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over PayDays. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PayDays {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.PayDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayDays\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.PayDaysColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalLeaveCount. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalLeaveCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalLeaveCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalLeaveCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalLeaveCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalShortLeaveCount. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalShortLeaveCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalShortLeaveCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalShortLeaveCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalShortLeaveCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalLeaveCountWithOutShortLeave. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalLeaveCountWithOutShortLeave {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalLeaveCountWithOutShortLeaveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalLeaveCountWithOutShortLeave\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalLeaveCountWithOutShortLeaveColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over TotalAbsentLessWorkDurationCount. A DBNull cell throws
            /// StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TotalAbsentLessWorkDurationCount {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.TotalAbsentLessWorkDurationCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalAbsentLessWorkDurationCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalAbsentLessWorkDurationCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over RegularOT. A DBNull cell throws StrongTypingException on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string RegularOT {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.RegularOTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegularOT\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.RegularOTColumn] = value;
                }
            }
            
            /// <summary>
            /// Int property over TotalODCount, the only int column. A DBNull cell fails the
            /// unboxing cast and surfaces as StrongTypingException, so a row whose cell was never
            /// set cannot be read through this property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int TotalODCount {
                get {
                    try {
                        return ((int)(this[this.tableWorkDuration.TotalODCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalODCount\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.TotalODCountColumn] = value;
                }
            }
            
            /// <summary>
            /// String property over Descriptions. A DBNull cell throws StrongTypingException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Descriptions {
                get {
                    try {
                        return ((string)(this[this.tableWorkDuration.DescriptionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Descriptions\' in table \'WorkDuration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWorkDuration.DescriptionsColumn] = value;
                }
            }
            
        }
        
    }
}
