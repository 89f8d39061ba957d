// Control fields of the page (its markup is web/ImportEmployeeLoginDetails.aspx).
public partial class ImportEmployeeLoginDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;
}
