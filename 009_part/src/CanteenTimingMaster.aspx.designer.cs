public partial class CanteenTimingMaster
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_Canteen;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
