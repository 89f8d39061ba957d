// Control fields of the page (its markup is web/AssignEmployeeMultiShift.aspx).
public partial class AssignEmployeeMultiShift {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_Employee;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift2;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift3;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift4;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift5;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift6;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift7;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift8;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift9;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
}
