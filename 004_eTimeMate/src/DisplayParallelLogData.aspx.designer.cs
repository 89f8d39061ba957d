// Control fields of the page (its markup is web/DisplayParallelLogData.aspx).
public partial class DisplayParallelLogData {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_ParallelLogData;
}
