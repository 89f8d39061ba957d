public partial class ShiftRegularizeCutOff {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid dg_AttRegularizeCutOff;
}
