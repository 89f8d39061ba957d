public partial class DeviceLogsWithBlacklistedPhoto {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Month;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeBlackListedPhoto;
}
