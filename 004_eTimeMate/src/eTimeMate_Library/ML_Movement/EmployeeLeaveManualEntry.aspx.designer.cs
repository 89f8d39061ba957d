namespace eTimeMate_Library.ML_Movement
{
    public partial class EmployeeLeaveManualEntry
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

        protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

        protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

        protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;

        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;

        protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;

        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;

        protected global::Telerik.Web.UI.RadGrid Grid_EmployeeLeaveManualEntry;
    }
}
