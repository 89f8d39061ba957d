//------------------------------------------------------------------------------
// Control fields of AddEditBranchDetails.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class AddEditBranchDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_BranchCode;

    protected global::System.Web.UI.WebControls.TextBox txt_BranchName;

    protected global::System.Web.UI.WebControls.TextBox txt_Address;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;

    protected global::System.Web.UI.WebControls.DropDownList drp_ZoneCode;
}
