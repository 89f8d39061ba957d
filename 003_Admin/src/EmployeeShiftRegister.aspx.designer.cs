public partial class EmployeeShiftRegister {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow EditShifeDetailsDialog;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::System.Web.UI.WebControls.DropDownList drp_Month;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;

    protected global::System.Web.UI.WebControls.DropDownList drp_Company;

    protected global::System.Web.UI.WebControls.DropDownList drp_Department;

    protected global::System.Web.UI.WebControls.DropDownList drp_Location;

    protected global::System.Web.UI.WebControls.Button btn_Go;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeShiftRegister;

    protected global::Telerik.Web.UI.RadContextMenu RadContextMenu_AttendanceOverride;
}
