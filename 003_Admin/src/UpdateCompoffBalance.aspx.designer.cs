public partial class UpdateCompoffBalance {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::System.Web.UI.WebControls.Button btn_Credit;

    protected global::System.Web.UI.WebControls.Button btn_Credit_AllYears;

    protected global::System.Web.UI.WebControls.Button btn_CreditNegetiveCoff;

    protected global::System.Web.UI.WebControls.Button btn_MigrateMasterValues;

    protected global::System.Web.UI.WebControls.Button btn_CreditEarnedLeave;

    protected global::System.Web.UI.WebControls.Label lbl_Message;
}
