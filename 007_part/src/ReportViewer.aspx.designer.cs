// Control fields of Reports/ReportViewer.aspx (web/Reports/ReportViewer.aspx).
public partial class Reports_ReportViewer
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
}
