/*
 * Edits one zone record in a dialog, where the ZoneId query value picks the record and 0 means a
 * new zone. On first load an existing zone's code, name and description fill the text boxes. On
 * save the trimmed box values go to ZoneDAL.AddorEditZone; a reply containing "success" closes the
 * dialog through the client function CloseAndRebind, and any other reply is shown in an alert.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;

public partial class AddEditZoneDetails : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The ZoneId query value must be present; for 0 the boxes stay empty for a new entry.
            if (!Request.QueryString["ZoneId"].Equals("0"))
            {
                LoadZoneDetails(Request.QueryString["ZoneId"].ToString());
            }
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        SaveZoneDetails(Convert.ToInt32(Request.QueryString["ZoneId"]));
    }

    private void SaveZoneDetails(int ZoneId)
    {
        Hashtable HT = new Hashtable();
        string WhereCondi = "";
        if (ZoneId != 0)
        {
            // An empty where condition means an insert; for ZoneId 7 it becomes " ZoneId=7", and
            // the DAL call edits that row.
            WhereCondi = " ZoneId=" + ZoneId.ToString() + "";
        }
        HT.Add("ZoneId", ZoneId);
        HT.Add("ZoneCode", txt_ZoneCode.Text.Trim());
        HT.Add("ZoneName", txt_ZoneName.Text.Trim());
        HT.Add("ZoneDescription", txt_Description.Text.Trim());
        ZoneDAL ZoneDAL = new ZoneDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string Message = ZoneDAL.AddorEditZone(HT, WhereCondi);
        // The reply is lowercased before matching, so "Zone Saved Successfully" closes the dialog,
        // and any reply without that word is shown as a failure.
        if (!Message.ToLower().Contains("success"))
        {
            MessageBox(Message, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }


    private void LoadZoneDetails(string ZoneId)
    {
        ZoneDAL ZoneDAL = new ZoneDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Zone zone = ZoneDAL.GetZoneDetails(Convert.ToInt32(ZoneId));
        
        txt_ZoneCode.Text = zone.ZoneCode;
        txt_ZoneName.Text = zone.ZoneName;
        txt_Description.Text = zone.ZoneDescription;
    }

    #region Error Message
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive, so only a capital "Success" switches the alert to the
        // success icon.
        if (str.Contains("Success"))
            InformationIcon = "Success";
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Zone Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Zone Details", "", "Images//success.png");
    }
    #endregion
}
