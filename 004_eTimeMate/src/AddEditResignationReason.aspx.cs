using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Web;

// The add/edit popup that ResignationReasons.aspx opens (AddEditResignationReason.aspx?ResignationReasonId=, 0 for a new reason).
public partial class AddEditResignationReason : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["ResignationReasonId"] != "0")
        {
            LoadResignationReasonDetails(Convert.ToInt32(Request.QueryString["ResignationReasonId"]));
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveResignationReasonDetails(Convert.ToInt32(Request.QueryString["ResignationReasonId"]));
    }

    private void SaveResignationReasonDetails(int ResignationReasonId)
    {
        Hashtable htable = new Hashtable();
        string strWhereCon = "";
        if (ResignationReasonId != 0)
        {
            strWhereCon = " ResignationReasonId=" + ResignationReasonId;
        }
        htable.Add("ResignationReasonId", ResignationReasonId);
        htable.Add("Reason", txt_Reason.Text.Trim());
        htable.Add("Description", txt_Description.Text.Trim());
        ResignationReasonDAL objResignationReasonDAL = new ResignationReasonDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string result = objResignationReasonDAL.AddorEditResignationReason(htable, strWhereCon);
        if (!result.ToLower().Contains("success"))
        {
            MessageBox(result, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Resignation Reason Details", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Resignation Reason Details", "", "Images//success.png");
    }

    private void LoadResignationReasonDetails(int ResignationReasonId)
    {
        ResignationReasonDAL objResignationReasonDAL = new ResignationReasonDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ResignationReason objResignationReason = objResignationReasonDAL.GetResignationReasonDetails(ResignationReasonId);
        txt_Reason.Text = objResignationReason.Reason;
        txt_Description.Text = objResignationReason.Description;
    }
}
