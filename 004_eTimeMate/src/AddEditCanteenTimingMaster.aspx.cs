/*
 * Add/edit dialog for a single canteen timing. On first load it fills the canteen menu list, and
 * when the CanteenTimingId query value is not "0" it loads that record into the menu and the two
 * time pickers. Saving reads the same query value and sends the menu and the begin and end times
 * to CanteenDAL. On success it asks the client to close and rebind; on failure it shows the DAL's
 * message in a RadWindowManager alert.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;

public partial class AddEditCanteenTimingMaster : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The menu items have to exist before LoadCanteenTimingDetailsToFields sets
            // SelectedValue, or the stored menu could not be selected.
            LoadCanteenMenu();
            // A query value of "0" marks a new timing, so the fields are left empty.
            if (!Request.QueryString["CanteenTimingId"].Equals("0"))
            {
                LoadCanteenTimingDetailsToFields(Convert.ToInt32(Request.QueryString["CanteenTimingId"]));
            }
        }
    }
    private void LoadCanteenMenu()
    {
        ListDAL objData = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objData.GetItems_ComboBox("CanteenMenu", drp_CanteenMenu, "", false, "", false, false);

    }

    private void SaveCanteenTimingDetails(int CanteenTimingId)
    {

        Hashtable rowItems = new Hashtable();
        string strWhere = "";
        // Id 0 leaves the where clause empty. Any other id, for example 7, becomes "
        // CanteenTimingId=7".
        if (CanteenTimingId != 0)
            strWhere = " CanteenTimingId=" + CanteenTimingId;
        rowItems.Add("CanteenTimingId", CanteenTimingId);
        rowItems.Add("CanteenMenuId", drp_CanteenMenu.SelectedValue.ToString());
        rowItems.Add("BeginTime", dtp_BeginTime.SelectedTime.ToString());
        rowItems.Add("EndTime", Dtp_EndTime.SelectedTime.ToString());
        CanteenDAL Cant = new CanteenDAL(null, Session["objSystemUser"] as SystemUser);
        string result = Cant.AddorEditCanteenTiming(rowItems, strWhere);
        // Success is judged by a case-insensitive search for "success" in the DAL's reply. Any
        // other reply is shown, and the dialog stays open.
        if (!result.ToLower().Contains("success"))
        {
            MessageBox(result, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(GetType(), "script", "CloseAndRebind();", true);




    }


    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Text containing "Success" (case-sensitive) forces the success icon, whatever the caller
        // passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenTiming Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenTiming Details", "", "Images//success.png");
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveCanteenTimingDetails(Convert.ToInt32(Request.QueryString["CanteenTimingId"]));
    }

    private void LoadCanteenTimingDetailsToFields(int CanteenTimingId)
    {

        CanteenDAL objData = new CanteenDAL(null, Session["objSystemUser"] as SystemUser);
        CafeteriaTiming CanteenTiming = objData.GetCanteenTimingDetails(CanteenTimingId);

        drp_CanteenMenu.SelectedValue = CanteenTiming.CanteenMenuId.ToString();
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(CanteenTiming.BeginTime);
        Dtp_EndTime.SelectedDate = Convert.ToDateTime(CanteenTiming.EndTime);

    }
}
