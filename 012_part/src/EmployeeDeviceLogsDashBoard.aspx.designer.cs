public partial class EmployeeDeviceLogsDashBoard {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::System.Web.UI.Timer Timer1;

    protected global::System.Web.UI.WebControls.Label spn_TotalTodayPunch;

    protected global::System.Web.UI.WebControls.Label spn_TotalTodayHighTempPunch;

    protected global::System.Web.UI.WebControls.CheckBox chk_ShowOnlyHighTemperature;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeDeviceLogs;
}
