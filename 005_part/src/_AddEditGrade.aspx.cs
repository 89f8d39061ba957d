/*
 * Adds or edits one grade, chosen by the GradeId query-string value, where 0 means a new grade. On
 * first load, an existing grade's name and code fill the text boxes. On save, the trimmed fields
 * go to GradeDAL in a Hashtable with a where clause, and the returned message decides between
 * showing an alert and running a client close script.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class AddEditGrade : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this reload so the user's edits in the text boxes are not overwritten.
        if (!IsPostBack && !(Request.QueryString["GradeId"].Equals("0")))
        {
            LoadGradeDetailsToFields(Convert.ToInt32(Request.QueryString["GradeId"]));
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveGradeDetails(Convert.ToInt32(Request.QueryString["GradeId"]));
    }
    private void SaveGradeDetails(int GradeId)
    {
        Hashtable htable = new Hashtable();
        string strWhereCon = "";
        // For GradeId 5 the condition is " GradeId=5"; for 0 it stays empty.
        if (GradeId != 0)
        {
            strWhereCon = " GradeId=" + GradeId;
        }
        htable.Add("GradeId", GradeId);
        htable.Add("GradeName", txt_GradeName.Text.Trim());
        htable.Add("GradeCode", txt_GradeCode.Text.Trim());
        GradeDAL objGradeDAL = new GradeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string result = objGradeDAL.AddorEditGrade(htable, strWhereCon);
        // Any message without "success" in any letter case counts as failure and is shown as the
        // alert text.
        if (!result.ToLower().Contains("success"))
        {
            MessageBox(result, "Failure");
            return;
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
            ClearFields();
        }
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive and overrides the icon argument passed in.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "EmploymentType Details", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "EmploymentType Details", "", "Images//success.png");
    }
    private void ClearFields()
    {
        txt_GradeName.Text = string.Empty;
        txt_GradeCode.Text = string.Empty;
    }
    private void LoadGradeDetailsToFields(int GradeId)
    {
        GradeDAL objGradeDAL = new GradeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Grade objGrade = objGradeDAL.GetstrSQLGradeDetails(GradeId);
        txt_GradeName.Text = objGrade.GradeName;
        txt_GradeCode.Text = objGrade.GradeCode;
    }
}
