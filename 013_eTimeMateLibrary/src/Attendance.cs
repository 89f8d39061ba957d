/*
 * Declares the row-change plumbing of a typed ADO.NET DataSet that holds attendance report tables.
 * There is one event-handler delegate per table, plus EventArgs classes that hand subscribers the
 * affected row together with the DataRowAction applied to it. Each args object is a read-only pair
 * fixed when the event is raised.
 */
namespace eTimeMate_Library {
    
    
    public partial class Attendance : global::System.Data.DataSet {
        /// <summary>
        /// Handler signature for row-change events on the DailyInOutPunchReport table; subscribers
        /// receive the typed row rather than a plain DataRow.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void DailyInOutPunchReportRowChangeEventHandler(object sender, DailyInOutPunchReportRowChangeEvent e);
        
        /// <summary>
        /// Same handler pattern for the DailyAttendance table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void DailyAttendanceRowChangeEventHandler(object sender, DailyAttendanceRowChangeEvent e);
        
        /// <summary>
        /// Same handler pattern for the WorkDuration table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void WorkDurationRowChangeEventHandler(object sender, WorkDurationRowChangeEvent e);
        
        /// <summary>
        /// Same handler pattern for the EmployeeInOutDuration table.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void EmployeeInOutDurationRowChangeEventHandler(object sender, EmployeeInOutDurationRowChangeEvent e);
        
        public partial class DailyInOutPunchReportRowChangeEvent : global::System.EventArgs {

            /// <summary>
            /// Returns the row the change applied to, exactly as it was stored when the event was
            /// raised.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DailyInOutPunchReportRow Row {
                get {
                    return this.eventRow;
                }
            }

            /// <summary>
            /// The DataRowAction (for example Add, Change or Delete) that triggered the event, so
            /// one handler can branch on the kind of change.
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
        /// Event arguments for EmployeeInOutDuration row changes; both fields are set once in the
        /// constructor and exposed only through getters, so a handler cannot swap the row or the
        /// action.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class EmployeeInOutDurationRowChangeEvent : global::System.EventArgs {
            
            private EmployeeInOutDurationRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeInOutDurationRowChangeEvent(EmployeeInOutDurationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public EmployeeInOutDurationRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
