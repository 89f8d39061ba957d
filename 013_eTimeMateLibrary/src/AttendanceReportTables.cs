// Tables of the typed Attendance data set that the report pages of parts 007 and 010 fill and hand
// to the report viewer (written for this build from those pages: each column a string, as they set it).
namespace eTimeMate_Library {
    public partial class Attendance {

        [global::System.Serializable]
        public partial class ReportHeaderFooterDataTable : global::System.Data.TypedTableBase<ReportHeaderFooterRow> {
            public ReportHeaderFooterDataTable() {
                this.TableName = "ReportHeaderFooter";
                foreach (string c in new string[] { "ReportName", "ReportFromDate", "ReportToDate", "LoginName" })
                    this.Columns.Add(c, typeof(string));
            }
            protected ReportHeaderFooterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public ReportHeaderFooterRow this[int index] { get { return ((ReportHeaderFooterRow)(this.Rows[index])); } }
            public ReportHeaderFooterRow NewReportHeaderFooterRow() { return ((ReportHeaderFooterRow)(this.NewRow())); }
            public void AddReportHeaderFooterRow(ReportHeaderFooterRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new ReportHeaderFooterDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ReportHeaderFooterRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ReportHeaderFooterRow); }
        }

        public partial class ReportHeaderFooterRow : global::System.Data.DataRow {
            internal ReportHeaderFooterRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            public string ReportName { get { return this["ReportName"] as string; } set { this["ReportName"] = value; } }
            public string ReportFromDate { get { return this["ReportFromDate"] as string; } set { this["ReportFromDate"] = value; } }
            public string ReportToDate { get { return this["ReportToDate"] as string; } set { this["ReportToDate"] = value; } }
            public string LoginName { get { return this["LoginName"] as string; } set { this["LoginName"] = value; } }
        }

        [global::System.Serializable]
        public partial class EmployeeYearlySummaryDataTable : global::System.Data.TypedTableBase<EmployeeYearlySummaryRow> {
            public EmployeeYearlySummaryDataTable() {
                this.TableName = "EmployeeYearlySummary";
                foreach (string c in new string[] { "MonthName", "EmployeeCode", "EmployeeName", "Designation", "EmployementType", "Location", "Grade", "Team", "CategorySName", "CompanyFName", "CompanySName", "DepartmentSName", "CompanyLogo", "EmployeePhoto", "PayDays", "PresentCount", "AbsentCount", "HolidayCount", "HolidayPresentCount", "WeeklyOffCount", "WeeklyOffPresentCount", "PLLeaveCount", "CLLeaveCount", "SLLeaveCount", "RHOCount", "COFFCount", "OtherLeaveCount", "TotalLeaveCount" })
                    this.Columns.Add(c, typeof(string));
            }
            protected EmployeeYearlySummaryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public EmployeeYearlySummaryRow this[int index] { get { return ((EmployeeYearlySummaryRow)(this.Rows[index])); } }
            public EmployeeYearlySummaryRow NewEmployeeYearlySummaryRow() { return ((EmployeeYearlySummaryRow)(this.NewRow())); }
            public void AddEmployeeYearlySummaryRow(EmployeeYearlySummaryRow row) { this.Rows.Add(row); }
            protected override global::System.Data.DataTable CreateInstance() { return new EmployeeYearlySummaryDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new EmployeeYearlySummaryRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(EmployeeYearlySummaryRow); }
        }

        public partial class EmployeeYearlySummaryRow : global::System.Data.DataRow {
            internal EmployeeYearlySummaryRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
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
    }
}
