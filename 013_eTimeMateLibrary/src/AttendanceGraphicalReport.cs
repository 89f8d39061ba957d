namespace eTimeMate_Library {
    public partial class Attendance {
        /// <summary>
        /// The table of the attendance dashboard's chart (004 DashBoard); the page makes one and
        /// fills its chart from its own DataTable.
        /// </summary>
        public partial class EmployeeGraphicalReportDataTable : global::System.Data.DataTable {
        }
    }
}
