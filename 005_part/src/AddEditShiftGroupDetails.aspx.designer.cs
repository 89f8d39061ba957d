// Control fields of the page (its markup is web/AddEditShiftGroupDetails.aspx).
public partial class AddEditShiftGroupDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.HiddenField Hdn_ExportValueName;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.ListBox lst_AllowedShift;

    protected global::System.Web.UI.WebControls.ListBox lst_AvailableShift;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;

    protected global::System.Web.UI.WebControls.TextBox txt_Name;

    protected global::System.Web.UI.WebControls.TextBox txt_ShortName;
}
