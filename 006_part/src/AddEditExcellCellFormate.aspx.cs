/*
 * Creates or edits one formatted Excel cell definition belonging to a customized attendance
 * report. On the first request, Page_Load binds every dropdown: report names, text and background
 * colors, vertical and horizontal alignment, and font names. When the query string
 * AttendanceCustomizeReportId is not "0", it then fills all fields from the stored record; the
 * binding must come first because that step selects existing items by value. Saving reads the same
 * id, applies defaults and minimums to the text fields, and sends every value to the data layer in
 * a Hashtable. A reply without "success" shows an alert; otherwise the client script
 * CloseAndRebind runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Web.UI.WebControls.Expressions;

using System.Drawing;
using System.Data.SqlClient;



using System.Web.Services;
using Telerik.Web;
using Telerik.Web.UI.GridExcelBuilder;


using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data.SqlTypes;

using eTimeMate_Library;










public partial class AddEditExcellCellFormate : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps what the user picked across postbacks; rebinding
        // on every request would reset the selections before the save reads them.
        if (!IsPostBack)
        {
            LoadCustomizeAttendanceReportName();
            LoadColor();
            BackGround();
            VAlign();
            HAlign();
            LoadFontName();


            // An id of "0" means a new record, so the fields stay at their defaults; any other id
            // loads the existing record.
            if (!Request["AttendanceCustomizeReportId"].Equals("0"))
            {
                LoadCustomizeAttendanceReport_HeaderFooter(Request.QueryString["AttendanceCustomizeReportId"].ToString());
            }

        }
    }
    /// <summary>
    /// Fills the text color list; BackGround binds the same color list to the background dropdown.
    /// </summary>
    private void LoadColor()

    {
        List<ListItem> ColorList = CommonFunction.LoadExcelCellColorList_SelectList();
        drp_color.DataSource = ColorList;
        drp_color.DataBind();


    }

    private void BackGround()

    {
        List<ListItem> colorlist = CommonFunction.LoadExcelCellColorList_SelectList();
        drp_background.DataSource = colorlist;
        drp_background.DataBind();

    }

    private void VAlign()

    {
        List<ListItem> vAlignlist = CommonFunction.LoadExcelCellVAlign_SelectList();
        drp_vAlign.DataSource = vAlignlist;
        drp_vAlign.DataBind();



    }

    private void HAlign()

    {
        List<ListItem> hAlignlist = CommonFunction.LoadExcelCellHAlign_SelectList();
        drp_hAlign.DataSource = hAlignlist;
        drp_hAlign.DataBind();



    }

    private void LoadCustomizeAttendanceReportName()
    {
        // The list helper needs the session user, and fills the combo from the list key
        // "CustomizeAttendanceReportName".
        ListDAL objListDAL = new ListDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        objListDAL.GetItems_ComboBox("CustomizeAttendanceReportName", drp_CustomizeAttendanceReportName, "", false, "", false, false);
    }

    private void LoadFontName()
    {
        List<ListItem> listFontItems = CommonFunction.LoadFontName();
        drp_fontName.DataSource = listFontItems;
        drp_fontName.DataBind();

    }



    /// <summary>
    /// Copies each stored property of the record into its control, converting flags to booleans for
    /// the checkboxes. This only works after the dropdowns are bound, because the values it assigns
    /// must match existing items.
    /// </summary>
    private void LoadCustomizeAttendanceReport_HeaderFooter(String AttendanceCustomizeReportId)
    {

        CustomizeAttendanceReportDAL AttendanceCustomizeReportDAL = new CustomizeAttendanceReportDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);

        CustomizeAttendanceReport_HeaderFooter objHFCCustomizeAttendanceReport = AttendanceCustomizeReportDAL.GetCustomizeAttendanceExcellCellFormate(Convert.ToInt32(AttendanceCustomizeReportId.ToString()));

        drp_CustomizeAttendanceReportName.SelectedValue = objHFCCustomizeAttendanceReport.CustomizeAttendanceReportId.ToString();
        txt_RowNumber.Text = objHFCCustomizeAttendanceReport.RowNumber.ToString();
        txt_CellNumber.Text = Convert.ToInt32(objHFCCustomizeAttendanceReport.CellNumber).ToString();
        txt_CellValue.Text = objHFCCustomizeAttendanceReport.CellValue.ToString();
        txt_CellFontSize.Text = Convert.ToInt32(objHFCCustomizeAttendanceReport.CellFontSize).ToString();
        txt_CellMergeStartColumns.Text = Convert.ToInt32(objHFCCustomizeAttendanceReport.CellMergeStartColumns).ToString();
        txt_CellMergeEndColumns.Text = Convert.ToInt32(objHFCCustomizeAttendanceReport.CellMergeEndColumns).ToString();
        txt_CellHeight.Text = Convert.ToInt32(objHFCCustomizeAttendanceReport.CellHeight).ToString();
        chk_IsHeader.Checked = Convert.ToBoolean(objHFCCustomizeAttendanceReport.IsHeader);
        Chk_bold.Checked = Convert.ToBoolean(objHFCCustomizeAttendanceReport.Bold);
        Chk_italic.Checked = Convert.ToBoolean(objHFCCustomizeAttendanceReport.Italic);
        Chk_IsShowBorder.Checked = Convert.ToBoolean(objHFCCustomizeAttendanceReport.IsShowBorder);
        drp_color.Text = objHFCCustomizeAttendanceReport.Color.ToString();
        drp_background.Text = objHFCCustomizeAttendanceReport.Background.ToString();
        drp_hAlign.Text = objHFCCustomizeAttendanceReport.HAlign.ToString();
        drp_vAlign.Text = objHFCCustomizeAttendanceReport.VAlign.ToString();
        drp_fontName.Text = objHFCCustomizeAttendanceReport.FontName.ToString();

    }


    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a null query value into 0, so a request without the id is saved as
        // a new record.
        SaveExcellCellFormateDetails(Convert.ToInt32(Request.QueryString["AttendanceCustomizeReportId"]));
    }
    /// <summary>
    /// Any message containing "Success" (case-sensitive) gets the success image, whatever icon
    /// argument is passed; otherwise "Failure" shows a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Category Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Category Details", "", "Images//success.png");
    }
    private void SaveExcellCellFormateDetails(int AttendanceCustomizeReportId)
    {

        Hashtable htUserDetails = new Hashtable();


        String SPName = "";

        // SPName stays empty for a new record; for an edit it holds a condition fragment, for
        // example id 7 gives " AttendanceCustomizeReportId=7".
        if (AttendanceCustomizeReportId != 0)
        {
            SPName = " AttendanceCustomizeReportId=" + AttendanceCustomizeReportId.ToString();
        }

        // A blank row or cell number is saved as 1.
        if (string.IsNullOrWhiteSpace(txt_RowNumber.Text))
        {
            txt_RowNumber.Text = "1";
        }

        if (string.IsNullOrWhiteSpace(txt_CellNumber.Text))
        {
            txt_CellNumber.Text = "1";
        }

        // The font size and cell height are raised to a minimum of 8, so "5" becomes "8"; blank
        // values are sent blank. Convert.ToInt16 throws on text that is not a number or is above
        // 32767.
        if (!string.IsNullOrWhiteSpace(txt_CellFontSize.Text))
        {
            if (Convert.ToInt16(txt_CellFontSize.Text) < 8)
            {
                txt_CellFontSize.Text = "8";
            }
        }

        if (!string.IsNullOrWhiteSpace(txt_CellHeight.Text))
        {
            if (Convert.ToInt16(txt_CellHeight.Text) < 8)
            {
                txt_CellHeight.Text = "8";
            }
        }


        //add parameters and values
        htUserDetails.Add("AttendanceCustomizeReportId", AttendanceCustomizeReportId);
        htUserDetails.Add("CustomizeAttendanceReportId", drp_CustomizeAttendanceReportName.Text.Trim());
        htUserDetails.Add("RowNumber", txt_RowNumber.Text.Trim());
        htUserDetails.Add("CellNumber", txt_CellNumber.Text.Trim());
        htUserDetails.Add("CellValue", txt_CellValue.Text.Trim());
        htUserDetails.Add("CellFontSize", txt_CellFontSize.Text.Trim());
        htUserDetails.Add("CellMergeStartColumns", txt_CellMergeStartColumns.Text.Trim());
        htUserDetails.Add("CellMergeEndColumns", txt_CellMergeEndColumns.Text.Trim());
        htUserDetails.Add("CellHeight", txt_CellHeight.Text.Trim());
        // Checkbox states are sent as 1 or 0.
        htUserDetails.Add("bold", Convert.ToInt32(Chk_bold.Checked));
        htUserDetails.Add("italic", Convert.ToInt32(Chk_italic.Checked));
        htUserDetails.Add("IsHeader", Convert.ToInt32(chk_IsHeader.Checked));
        htUserDetails.Add("IsShowBorder", Convert.ToInt32(Chk_IsShowBorder.Checked));
        htUserDetails.Add("fontName", drp_fontName.Text.Trim());
        htUserDetails.Add("color", drp_color.Text.Trim());
        htUserDetails.Add("background", drp_background.Text.Trim());
        htUserDetails.Add("hAlign", drp_hAlign.Text.Trim());
        htUserDetails.Add("vAlign", drp_vAlign.Text.Trim());



        //execute
        CustomizeAttendanceReportDAL objCustomizeAttendanceReport = new CustomizeAttendanceReportDAL(null,  (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        // The data layer returns a message string, and that string alone decides success or
        // failure.
        String outPut = objCustomizeAttendanceReport.AddorEditExcellCellFormateDetails(htUserDetails, SPName);


        // This check ignores case, while MessageBox checks case, so a failure text like "failed"
        // still gets the plain alert.
        if (!outPut.ToLower().Contains("success"))
        {
            MessageBox(outPut, "Failure");	
            return;
        }


        // After a successful save, the script runs when the browser loads the response.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);


    }
}
