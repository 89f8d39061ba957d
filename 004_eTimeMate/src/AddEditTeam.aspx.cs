using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Web;

// The add/edit popup that Team.aspx opens (AddEditTeam.aspx?TeamId=, 0 for a new team).
public partial class AddEditTeam : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["TeamId"] != "0")
        {
            LoadTeamDetailsToFields(Convert.ToInt32(Request.QueryString["TeamId"]));
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveTeamDetails(Convert.ToInt32(Request.QueryString["TeamId"]));
    }

    private void SaveTeamDetails(int TeamId)
    {
        Hashtable htable = new Hashtable();
        string strWhereCon = "";
        if (TeamId != 0)
        {
            strWhereCon = " TeamId=" + TeamId;
        }
        htable.Add("TeamId", TeamId);
        htable.Add("TeamName", txt_TeamName.Text.Trim());
        htable.Add("TeamCode", txt_TeamCode.Text.Trim());
        TeamDAL objTeamDAL = new TeamDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string result = objTeamDAL.AddorEditTeam(htable, strWhereCon);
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
            RadWindowManager1.RadAlert(str, 400, 40, "Team Details", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Team Details", "", "Images//success.png");
    }

    private void LoadTeamDetailsToFields(int TeamId)
    {
        TeamDAL objTeamDAL = new TeamDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        eTimeMate_Library.ClassObj.Team objTeam = objTeamDAL.GetstrSQLTeamDetails(TeamId);
        txt_TeamName.Text = objTeam.TeamName;
        txt_TeamCode.Text = objTeam.TeamCode;
    }
}
