//------------------------------------------------------------------------------
// Control fields of ImportEmployeeDetails.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class ImportEmployeeDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;

    protected global::System.Web.UI.WebControls.HyperLink lnk_FileFormat;
}
