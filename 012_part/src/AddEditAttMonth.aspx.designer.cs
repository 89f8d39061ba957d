// Control fields of the page (its markup is web/AddEditAttMonth.aspx).
public partial class AddEditAttMonth {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadMonthYearPicker dtp_PayrollMonth;

    protected global::Telerik.Web.UI.RadDatePicker dtp_PayrollBeginDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_PayrollEndDate;

    protected global::Telerik.Web.UI.RadNumericTextBox txt_SalaryCalendayDays;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsAttendanceLocked;

    protected global::System.Web.UI.WebControls.ListBox lst_Company;
}
