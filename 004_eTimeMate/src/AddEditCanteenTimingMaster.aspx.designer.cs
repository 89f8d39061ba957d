public partial class AddEditCanteenTimingMaster {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_CanteenMenu;

    protected global::Telerik.Web.UI.RadTimePicker dtp_BeginTime;

    protected global::Telerik.Web.UI.RadTimePicker Dtp_EndTime;
}
