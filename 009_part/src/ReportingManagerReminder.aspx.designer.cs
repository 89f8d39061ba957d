public partial class ReportingManagerReminder
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_ReminderSubject;

    protected global::System.Web.UI.WebControls.TextBox txt_ReminderBody;

    protected global::System.Web.UI.WebControls.TextBox txt_ReminderSignature;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
