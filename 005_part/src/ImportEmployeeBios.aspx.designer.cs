// Control fields of the page (its markup is web/ImportEmployeeBios.aspx).
public partial class ImportEmployeeBios {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.Button btn_Export;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;
}
