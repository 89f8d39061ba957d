// Control fields of the page (its markup is web/AddEditDeviceTimeGroups.aspx).
public partial class AddEditDeviceTimeGroups {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period1InTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period1OutTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period2InTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period2OutTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period3InTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period3OutTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period4InTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period4OutTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period5InTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period5OutTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period6InTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Period6OutTime;

    protected global::System.Web.UI.WebControls.TextBox txt_TimeGroupName;
}
