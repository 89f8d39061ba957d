public partial class EmployeesDeviceLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow AssignEmployeesDeviceLogs;

    protected global::System.Web.UI.WebControls.DropDownList drp_Month;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::System.Web.UI.WebControls.DropDownList drp_VerifyMode;

    protected global::System.Web.UI.WebControls.HiddenField hdn_IsAllowUpdateDeviceLogs;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeDeviceLogs;
}
