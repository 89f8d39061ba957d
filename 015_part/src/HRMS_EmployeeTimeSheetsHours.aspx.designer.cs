public partial class HRMS_EmployeeTimeSheetsHours {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeTimeSheetHour;
}
