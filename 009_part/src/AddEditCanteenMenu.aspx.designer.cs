public partial class AddEditCanteenMenu
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_Code;

    protected global::System.Web.UI.WebControls.TextBox txt_Name;

    protected global::System.Web.UI.WebControls.TextBox txt_WorkCode;

    protected global::System.Web.UI.WebControls.TextBox txt_EmpContri;

    protected global::System.Web.UI.WebControls.TextBox txt_EmprContri;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
