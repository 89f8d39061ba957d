public partial class EmployeesCompOffAccural {

    protected global::Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager2;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;

    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeCompOffAccrual;

    protected global::Telerik.Web.UI.RadWindow AssignEmployeeCompOffAccrual;

    protected global::Telerik.Web.UI.RadWindow EditLeaveEntryDetailDialog;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
