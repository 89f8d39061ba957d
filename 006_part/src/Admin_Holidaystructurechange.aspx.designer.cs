//------------------------------------------------------------------------------
// Control fields of Admin_Holidaystructurechange.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class AddEditHolidayGroupDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_Name;

    protected global::System.Web.UI.WebControls.TextBox txt_ShortName;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;
}
