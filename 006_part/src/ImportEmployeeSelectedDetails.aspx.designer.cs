//------------------------------------------------------------------------------
// Control fields of ImportEmployeeSelectedDetails.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class ImportEmployeeSelectedDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::System.Web.UI.WebControls.DropDownList drp_Status;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;

    protected global::System.Web.UI.WebControls.ListBox lst_Fields;
}
