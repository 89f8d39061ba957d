public partial class BiometricsDeviceCommands
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::Telerik.Web.UI.RadGrid Grid_DeviceCommand;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
