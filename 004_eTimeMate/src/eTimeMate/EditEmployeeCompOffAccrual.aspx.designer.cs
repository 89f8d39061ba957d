namespace eTimeMate
{
    public partial class EditEmployeeCompOffAccrual
    {
        protected global::Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;

        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

        protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;

        protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;

        protected global::Telerik.Web.UI.RadDatePicker DTP_WOP_HPDate;

        protected global::System.Web.UI.WebControls.CheckBox chk_IsApproved;

        protected global::System.Web.UI.WebControls.TextBox txt_ApprovedBy;

        protected global::System.Web.UI.WebControls.TextBox txt_Remarks;

        protected global::Telerik.Web.UI.RadButton btn_Update;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
