// Control fields of the page (its markup is web/AddEditDefineWorkFlow.aspx).
namespace eTimeMate
{
    public partial class AddEditDefineWorkFlow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

        protected global::System.Web.UI.WebControls.TextBox txt_WorkFlowName;

        protected global::System.Web.UI.WebControls.TextBox txt_WorkFlowDescription;

        protected global::System.Web.UI.WebControls.DropDownList drp_RoleGroup1;

        protected global::System.Web.UI.WebControls.DropDownList drp_RoleGroup2;

        protected global::System.Web.UI.WebControls.DropDownList drp_RoleGroup3;

        protected global::System.Web.UI.WebControls.DropDownList drp_EntityType;
    }
}
