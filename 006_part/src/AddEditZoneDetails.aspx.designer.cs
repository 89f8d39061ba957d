//------------------------------------------------------------------------------
// Control fields of AddEditZoneDetails.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class AddEditZoneDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_ZoneCode;

    protected global::System.Web.UI.WebControls.TextBox txt_ZoneName;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;
}
