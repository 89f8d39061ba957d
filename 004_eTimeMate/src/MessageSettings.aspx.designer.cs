public partial class MessageSettings {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow SMSSettingsDialog;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsSMSRequired;

    protected global::System.Web.UI.WebControls.TextBox txt_SMSURL;

    protected global::System.Web.UI.WebControls.TextBox txt_FirstInText;

    protected global::System.Web.UI.WebControls.TextBox txt_LastOutText;

    protected global::System.Web.UI.WebControls.TextBox txt_AllInOutText;

    protected global::System.Web.UI.WebControls.TextBox txt_NoPunchesText;

    protected global::System.Web.UI.WebControls.TextBox txt_PresentText;

    protected global::System.Web.UI.WebControls.TextBox txt_AbsentText;

    protected global::System.Web.UI.WebControls.TextBox txt_LateByText;

    protected global::System.Web.UI.WebControls.TextBox txt_EarlyByText;

    protected global::System.Web.UI.WebControls.TextBox txt_SuccessStatus;

    protected global::System.Web.UI.WebControls.Label lbl_Status;

    protected global::Telerik.Web.UI.RadWindow TestMailDialog;

    protected global::System.Web.UI.WebControls.TextBox txt_Number;
}
