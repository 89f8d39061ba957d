// Control fields of Reports/AdminRecalculateAttendance.aspx (web/Reports/AdminRecalculateAttendance.aspx).
public partial class Reports_AdminRecalculateAttendance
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
