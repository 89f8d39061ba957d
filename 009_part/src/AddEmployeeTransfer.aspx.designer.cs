public partial class AddEmployeeTransfer
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadComboBox cmb_Employees;

    protected global::System.Web.UI.WebControls.DropDownList cmb_Company;

    protected global::System.Web.UI.WebControls.DropDownList cmb_Category;

    protected global::System.Web.UI.WebControls.DropDownList cmb_Department;

    protected global::System.Web.UI.WebControls.DropDownList cmb_Designation;

    protected global::System.Web.UI.WebControls.DropDownList cmb_Location;

    protected global::Telerik.Web.UI.RadDatePicker dtp_RadDatePicker;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
