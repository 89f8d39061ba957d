/*
 * Shows a form for adding or editing a multi-shift group: a full name, a code and a grid of shifts
 * the user selects. On first load with a positive MultiShiftGroupId in the query string, the grid
 * is bound and the group's saved shifts are preselected. On save, the chosen shift ids are joined
 * into a comma-wrapped string and passed with the two texts to MultiShiftGroupDAL. The message the
 * DAL returns is shown in a RadAlert.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public class AddEditMultiShiftGroup : System.Web.UI.Page
{
    /// <summary>
    /// Set from the query string on first load and again in btn_Save_OnClick. Its value is not kept
    /// between postbacks, so each handler that needs it reads the query string itself.
    /// </summary>
    public int MultiShiftGroupId;
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected System.Web.UI.WebControls.TextBox txt_MultiShiftGroupFullName;
    protected System.Web.UI.WebControls.TextBox txt_MultiShiftGroupCode;
    protected Telerik.Web.UI.RadGrid Grid_MultiShift;
    protected System.Web.UI.WebControls.Button btn_Save;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A missing parameter gives 0, which leaves the form empty; a non-numeric value makes
            // Convert.ToInt32 throw.
            MultiShiftGroupId = Request.QueryString["MultiShiftGroupId"] == null ? 0 : Convert.ToInt32(Request.QueryString["MultiShiftGroupId"]);
            if (MultiShiftGroupId > 0)
            {
                // The grid is bound before LoadDetails runs, because LoadDetails marks rows in
                // Grid_MultiShift.Items and those rows exist only after binding.
                Grid_MultiShift.Rebind();
                LoadDetails();
            }
        }
    }

    private void LoadDetails()
    {
        MultiShiftGroupDAL objMultiShiftGroupDAL = new MultiShiftGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        MultiShiftGroup objMultiShiftGroup = objMultiShiftGroupDAL.GetMultiShiftGroupDetails(MultiShiftGroupId);
        txt_MultiShiftGroupFullName.Text = objMultiShiftGroup.MultiShiftGroupFName;
        txt_MultiShiftGroupCode.Text = objMultiShiftGroup.MultiShiftGroupSName;

        string MultiShiftIds = objMultiShiftGroup.ShiftIds;
        foreach (Telerik.Web.UI.GridDataItem dataItem in Grid_MultiShift.Items)
        {
            // ShiftIds is stored comma-wrapped, the way btn_Save_OnClick builds it, e.g. ",3,7,".
            // Searching for ",3," rather than "3" keeps id 3 from matching inside 13 or 31.
            if (MultiShiftIds.Contains("," + dataItem["MultiShiftId"].Text + ","))
            {
                dataItem.Selected = true;
            }
        }
    }
    protected void Grid_MultiShift_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    #region Populate Data grid
    private void PopulateDataGrid()
    {
        DataGridDAL objdataGrid = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        DataTable dtDataSource = objdataGrid.getDataGridRecordsWithMaxRecords("MultiShift", "", 0, "", "", "", "");
        Grid_MultiShift.DataSource = dtDataSource;
    }
    #endregion

    #region Button Save and Cancel
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Stays empty when the query string gives no id or 0. For an existing group it names that
        // group's row, e.g. " MultiShiftGroupId=5".
        string condstr = string.Empty;
        Hashtable parameters = new Hashtable();
        MultiShiftGroupId = Request.QueryString["MultiShiftGroupId"] == null ? 0 : Convert.ToInt32(Request.QueryString["MultiShiftGroupId"]);

        parameters.Add("MultiShiftGroupId", MultiShiftGroupId);
        if (MultiShiftGroupId != 0)
        {
            condstr = " MultiShiftGroupId=" + MultiShiftGroupId.ToString();

        }
        parameters.Add("MultiShiftGroupFName", txt_MultiShiftGroupFullName.Text.Trim());
        parameters.Add("MultiShiftGroupSName", txt_MultiShiftGroupCode.Text.Trim());
        // Starts with a comma and adds "id," for each selected row, so selecting shifts 3 and 7
        // yields ",3,7,", and selecting none yields ",". LoadDetails depends on this format.
        string SelectedShiftIds = ",";
        foreach (Telerik.Web.UI.GridDataItem dataItem in Grid_MultiShift.SelectedItems)
        {
            string MultiShiftId = dataItem["MultiShiftId"].Text;
            SelectedShiftIds += MultiShiftId + ",";
        }
        parameters.Add("ShiftIds", SelectedShiftIds);
        MultiShiftGroupDAL objMultiShiftGroupDAL = new MultiShiftGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The DAL returns a message string, and that string is the only outcome the page checks.
        string result = objMultiShiftGroupDAL.AddorEditMultiShiftGroup(parameters, condstr);
        if (result == "MultiShiftGroup Saved Successfully.")
        {
            MessageBox(result, "Failure");
            return;
        }
        MessageBox(result, "Failure");
    }

    /// <summary>
    /// The icon follows the text as well as the argument: any message containing "Success" is shown
    /// with success.png, and everything else as a plain alert in a 500 by 40 window.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Add/Edit MultiShiftGroup", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Add/Edit MultiShiftGroup", "", "Images//success.png");
        }
    }
    #endregion
}
