public partial class EmployeesEarnedCompOff {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_FromMonth;

    protected global::System.Web.UI.WebControls.DropDownList drp_FromYear;

    protected global::System.Web.UI.WebControls.DropDownList drp_Month;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeCompOffEarned;
}
