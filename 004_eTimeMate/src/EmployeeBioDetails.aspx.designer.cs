public partial class EmployeeBioDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TextBox txt_Name;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCodeInDevice;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeDeviceName;

    protected global::System.Web.UI.WebControls.TextBox txt_CardNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_Password;

    protected global::System.Web.UI.WebControls.TextBox txt_QRCode;

    protected global::System.Web.UI.WebControls.Label lbl_Error;
}
