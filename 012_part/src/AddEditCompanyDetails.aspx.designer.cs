public partial class AddEditCompanyDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_CompanyName;

    protected global::System.Web.UI.WebControls.TextBox txt_ShortName;

    protected global::System.Web.UI.WebControls.TextBox txt_Address;

    protected global::System.Web.UI.WebControls.TextBox txt_eMail;

    protected global::System.Web.UI.WebControls.TextBox txt_WebSite;

    protected global::System.Web.UI.WebControls.DropDownList drp_Zone;

    protected global::System.Web.UI.WebControls.CheckBox chk_CompanyIsVisible;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow tr_AutoGenerateEmployeecode;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsAutoGenerateEmpCode;

    protected global::System.Web.UI.WebControls.TextBox txt_EmpCodePrefix;

    protected global::System.Web.UI.WebControls.TextBox txt_Prefix;

    protected global::System.Web.UI.WebControls.TextBox txt_Length;

    protected global::Telerik.Web.UI.RadAsyncUpload dlFileName;

    protected global::System.Web.UI.WebControls.Image Img_Company;

    protected global::System.Web.UI.WebControls.HiddenField hdn_oldCompanySNme;

    protected global::System.Web.UI.WebControls.Button btn_Save;
}
