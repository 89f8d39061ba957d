public partial class DashBoard {

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadFormDecorator FormDecorator1;

    protected global::System.Web.UI.WebControls.Label Label1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Company;

    protected global::System.Web.UI.WebControls.DropDownList drp_Status;

    protected global::System.Web.UI.WebControls.Button btn_Filter;

    protected global::Telerik.Web.UI.RadHtmlChart RadHtmlChart1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
