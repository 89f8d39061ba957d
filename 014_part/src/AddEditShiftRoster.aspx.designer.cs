public partial class AddEditShiftRoster {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TextBox txt_RotationName;

    protected global::Telerik.Web.UI.RadDatePicker dtp_BeginDay;

    protected global::Telerik.Web.UI.RadDatePicker dtp_EndDay;

    protected global::System.Web.UI.WebControls.CheckBox chk_WeeklyOff1;

    protected global::System.Web.UI.WebControls.DropDownList drp_WeeklyOff1;

    protected global::System.Web.UI.WebControls.CheckBox chk_WeeklyOff2;

    protected global::System.Web.UI.WebControls.DropDownList drp_WeeklyOff2;

    protected global::System.Web.UI.WebControls.DropDownList drp_WeeklyOff2Occurence;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_Weekly;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_Monthly;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_RecursionShift;

    protected global::System.Web.UI.WebControls.DropDownList drp_Monday;

    protected global::System.Web.UI.WebControls.DropDownList drp_Tuesday;

    protected global::System.Web.UI.WebControls.DropDownList drp_Wednesday;

    protected global::System.Web.UI.WebControls.DropDownList drp_Thursday;

    protected global::System.Web.UI.WebControls.DropDownList drp_Friday;

    protected global::System.Web.UI.WebControls.DropDownList drp_Saturday;

    protected global::System.Web.UI.WebControls.DropDownList drp_Sunday;

    protected global::Telerik.Web.UI.RadContextMenu RadContextMenu_Shift;

    protected global::Telerik.Web.UI.RadGrid dg_Monthly;

    protected global::System.Web.UI.WebControls.TextBox txt_RecursionShiftInterval;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsMonthly;

    protected global::System.Web.UI.WebControls.DropDownList drp_RecursionShift1;

    protected global::System.Web.UI.WebControls.DropDownList drp_RecursionShift2;

    protected global::System.Web.UI.WebControls.DropDownList drp_RecursionShift3;

    protected global::System.Web.UI.WebControls.DropDownList drp_RecursionShift4;

    protected global::System.Web.UI.WebControls.DropDownList drp_RecursionShift5;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::System.Web.UI.WebControls.Label lbl_Error;
}
