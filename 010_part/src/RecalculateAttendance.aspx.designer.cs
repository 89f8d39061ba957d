// Control fields of Reports/RecalculateAttendance.aspx (no designer file came with the page; written from
// the controls the code uses, matching web/Reports/RecalculateAttendance.aspx).
public partial class Reports_RecalculateAttendance
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Telerik.Web.UI.RadComboBox lst_company;
    protected global::Telerik.Web.UI.RadComboBox lst_Department;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.Button btn_Calculate;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::Telerik.Web.UI.RadWindow ReCalculateAttendanceDialog;
}
