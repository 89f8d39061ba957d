// Control fields of the page (its markup is web/ImportEmployeeLOPReversal.aspx).
public partial class ImportEmployeeLOPReversal {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;
}
