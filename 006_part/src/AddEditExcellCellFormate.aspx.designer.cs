//------------------------------------------------------------------------------
// Control fields of AddEditExcellCellFormate.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class AddEditExcellCellFormate {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_CustomizeAttendanceReportName;

    protected global::System.Web.UI.WebControls.TextBox txt_RowNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_CellNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_CellValue;

    protected global::System.Web.UI.WebControls.TextBox txt_CellFontSize;

    protected global::System.Web.UI.WebControls.TextBox txt_CellMergeStartColumns;

    protected global::System.Web.UI.WebControls.TextBox txt_CellMergeEndColumns;

    protected global::System.Web.UI.WebControls.TextBox txt_CellHeight;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsHeader;

    protected global::System.Web.UI.WebControls.CheckBox Chk_bold;

    protected global::System.Web.UI.WebControls.CheckBox Chk_italic;

    protected global::System.Web.UI.WebControls.CheckBox Chk_IsShowBorder;

    protected global::System.Web.UI.WebControls.DropDownList drp_color;

    protected global::System.Web.UI.WebControls.DropDownList drp_background;

    protected global::System.Web.UI.WebControls.DropDownList drp_hAlign;

    protected global::System.Web.UI.WebControls.DropDownList drp_vAlign;

    protected global::System.Web.UI.WebControls.DropDownList drp_fontName;
}
