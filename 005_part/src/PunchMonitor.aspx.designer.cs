// Control fields of the page (its markup is web/PunchMonitor.aspx).
public partial class PunchMonitor {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadHtmlChart ColumnSeries1;

    protected global::Telerik.Web.UI.RadWindow EditRemarksDialog;

    protected global::Telerik.Web.UI.RadGrid Grid_PunchMonitor;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Company;

    protected global::System.Web.UI.WebControls.DropDownList drp_Department;

    protected global::System.Web.UI.WebControls.DropDownList drp_Status;

    protected global::Telerik.Web.UI.RadDatePicker dtp_LogDate;

    protected global::System.Web.UI.WebControls.TextBox txt_Remarks;
}
