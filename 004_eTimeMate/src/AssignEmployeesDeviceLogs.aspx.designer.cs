public partial class AssignEmployeesDeviceLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Device;

    protected global::System.Web.UI.WebControls.DropDownList drp_Direction;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Time;

    protected global::System.Web.UI.WebControls.TextBox mtxt_Workcode;

    protected global::System.Web.UI.WebControls.TextBox txt_Remarks;

    protected global::System.Web.UI.WebControls.Button btn_AssignEmployeeManualEntry;

    protected global::Telerik.Web.UI.RadGrid Grid_Employee;
}
