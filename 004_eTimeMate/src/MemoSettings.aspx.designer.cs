public partial class MemoSettings {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow MemoSettingsDialog;

    protected global::System.Web.UI.WebControls.TextBox txt_absentSubject;

    protected global::System.Web.UI.WebControls.TextBox txt_AbsentBody;

    protected global::System.Web.UI.WebControls.TextBox txt_LateEarlySubject;

    protected global::System.Web.UI.WebControls.TextBox txt_LateEarlyBody;

    protected global::System.Web.UI.WebControls.TextBox txt_MissedPunchSubject;

    protected global::System.Web.UI.WebControls.TextBox txt_MissedPunchBody;

    protected global::System.Web.UI.WebControls.TextBox txt_LateSubject;

    protected global::System.Web.UI.WebControls.TextBox txt_LateBody;

    protected global::System.Web.UI.WebControls.TextBox txt_EarlySubject;

    protected global::System.Web.UI.WebControls.TextBox txt_EarlyBody;

    protected global::System.Web.UI.WebControls.TextBox txt_MemoSignature;

    protected global::System.Web.UI.WebControls.TextBox txt_MemoAllEmpSubject;

    protected global::System.Web.UI.WebControls.TextBox txt_MemoAllEmpText;

    protected global::System.Web.UI.WebControls.TextBox txt_MemoAllEmpSignature;
}
