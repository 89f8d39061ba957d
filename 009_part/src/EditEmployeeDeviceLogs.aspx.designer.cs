public partial class EditEmployeeDeviceLogs
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.HiddenField hdn_DeviceId;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;

    protected global::Telerik.Web.UI.RadDatePicker dtp_LogDate;

    protected global::System.Web.UI.WebControls.DropDownList drp_LogDirection;

    protected global::System.Web.UI.WebControls.TextBox mtxt_Workcode;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsApproved;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
