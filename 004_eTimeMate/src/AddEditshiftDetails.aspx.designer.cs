public partial class AddEditshiftDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_ShiftName;

    protected global::System.Web.UI.WebControls.TextBox txt_ShiftCode;

    protected global::System.Web.UI.WebControls.DropDownList drp_Company;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_ShiftScheduleStatic;

    protected global::System.Web.UI.WebControls.RadioButton rbtn_ShiftScheduleFlexible;

    protected global::Telerik.Web.UI.RadTimePicker dtp_BeginTime;

    protected global::Telerik.Web.UI.RadTimePicker Dtp_EndTime;

    protected global::System.Web.UI.WebControls.TextBox txt_Shiftduration;

    protected global::System.Web.UI.WebControls.TextBox txt_BreakDuration;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsBreak1;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Break1BeginTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Break1EndTime;

    protected global::System.Web.UI.WebControls.TextBox txt_MinBreak1Duration;

    protected global::System.Web.UI.WebControls.TextBox txt_Break1PunchBeginBefore;

    protected global::System.Web.UI.WebControls.TextBox txt_Break1PunchEndAfter;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsBreak2;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Break2BeginTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_Break2EndTime;

    protected global::System.Web.UI.WebControls.CheckBox chk_PunchBeginBefore;

    protected global::System.Web.UI.WebControls.TextBox mtxt_PunchBeginBefore;

    protected global::System.Web.UI.WebControls.CheckBox chk_PunchEndAfter;

    protected global::System.Web.UI.WebControls.TextBox mtxt_PunchEndAfter;

    protected global::System.Web.UI.WebControls.CheckBox chk_GraceTime;

    protected global::System.Web.UI.WebControls.TextBox mtxt_GraceTime;

    protected global::System.Web.UI.WebControls.CheckBox chk_PartialDayOn;

    protected global::System.Web.UI.WebControls.DropDownList drp_PartialDayOn;

    protected global::Telerik.Web.UI.RadTimePicker dtp_PartialDayBeginTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_PartialDayEndTime;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay_1;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay_2;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay_3;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay_4;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay_5;

    protected global::System.Web.UI.WebControls.CheckBox chk_PartialDay2On;

    protected global::System.Web.UI.WebControls.DropDownList drp_PartialDay2On;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay2_1;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay2_2;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay2_3;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay2_4;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHalfDay2_5;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsMarkHalfDayTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_MarkHalfDayTime;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsMarkHalfEarlyBy;

    protected global::Telerik.Web.UI.RadTimePicker dtp_MarkHalfEarlyTime;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsThirdFourthEarlyBy;

    protected global::Telerik.Web.UI.RadTimePicker dtp_MarkhirdFourthEarlyByDayTime;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsFlexiShiftEndNextDay;

    protected global::Telerik.Web.UI.RadTimePicker dtp_FlexiShiftNextDayEndTime;

    protected global::Telerik.Web.UI.RadTimePicker dtp_HalfDayStartFrom;

    protected global::System.Web.UI.WebControls.TextBox txt_HalfDayGraceTime;
}
