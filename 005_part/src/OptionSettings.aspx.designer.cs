public partial class OptionSettings {

    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    protected global::Telerik.Web.UI.RadGrid dg_CustomHeaderText;

    protected global::Telerik.Web.UI.RadButton btn_Save;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
