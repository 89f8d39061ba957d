public partial class AddEditLocationGroup {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_Name;

    protected global::System.Web.UI.WebControls.TextBox txt_ShortName;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;

    protected global::System.Web.UI.WebControls.ListBox lst_AvailableLocation;

    protected global::System.Web.UI.WebControls.ListBox lst_AllowedLocation;

    protected global::System.Web.UI.WebControls.HiddenField Hdn_ExportValueName;
}
