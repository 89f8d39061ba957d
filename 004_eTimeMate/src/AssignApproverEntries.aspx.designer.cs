public partial class AssignApproverEntries {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_WorkFlowName;

    protected global::System.Web.UI.WebControls.DropDownList drp_EntityType;

    protected global::System.Web.UI.WebControls.Label lbl_Company;

    protected global::System.Web.UI.WebControls.DropDownList drp_Company;

    protected global::System.Web.UI.WebControls.Label lbl_Department;

    protected global::System.Web.UI.WebControls.DropDownList drp_Department;

    protected global::System.Web.UI.WebControls.DropDownList drp_Location;

    protected global::Telerik.Web.UI.RadGrid Grid_Employee;
}
