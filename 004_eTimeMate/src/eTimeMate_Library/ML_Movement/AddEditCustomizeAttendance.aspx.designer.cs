namespace eTimeMate_Library.ML_Movement
{
    public partial class AddEditCustomizeAttendance
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

        protected global::System.Web.UI.WebControls.TextBox txt_FormateName;

        protected global::System.Web.UI.WebControls.CheckBox Chk_IsMothlyAttendance;

        protected global::System.Web.UI.WebControls.ListBox Lst_EmployeeDetails;

        protected global::System.Web.UI.WebControls.ListBox lst_TotalCount;

        protected global::System.Web.UI.WebControls.ListBox Lst_Days;

        protected global::System.Web.UI.WebControls.ListBox Lst_DayName;

        protected global::System.Web.UI.WebControls.ListBox Lst_InTime;

        protected global::System.Web.UI.WebControls.ListBox Lst_OutTime;

        protected global::System.Web.UI.WebControls.ListBox Lst_LateBy;

        protected global::System.Web.UI.WebControls.ListBox Lst_EarlyBy;

        protected global::System.Web.UI.WebControls.ListBox Lst_TotalDuration;

        protected global::System.Web.UI.WebControls.ListBox Lst_Duration;

        protected global::System.Web.UI.WebControls.ListBox Lst_BreakDuration;

        protected global::System.Web.UI.WebControls.ListBox Lst_OTHours;

        protected global::System.Web.UI.WebControls.ListBox Lst_Shift;

        protected global::System.Web.UI.WebControls.ListBox Lst_Status;

        protected global::System.Web.UI.WebControls.ListBox Lst_DailyAttendance;

        protected global::System.Web.UI.WebControls.ListBox Lst_ReportSelected;

        protected global::System.Web.UI.WebControls.TextBox txt_ReportSelectedField;

        protected global::System.Web.UI.WebControls.ListBox Lst_ReportHeader;

        protected global::System.Web.UI.WebControls.TextBox txt_ReportHeaderField;
    }
}
