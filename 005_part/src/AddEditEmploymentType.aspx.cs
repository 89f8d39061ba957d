/*
 * Creates or edits one employment type in a pop-up form, where the EmploymentTypeId query value
 * picks the record and "0" means a new one. On first load a non-zero id fills the name and code
 * boxes from EmploymentTypeDAL. On save the trimmed values and an update condition go to
 * AddorEditEmploymentType. A result without "success" shows an alert; any other result registers a
 * client call to CloseAndRebind. The boxes are cleared after every save attempt, whether it failed
 * or not.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
public partial class AddEditEmploymentType : System.Web.UI.Page
{
    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query value must be present: if EmploymentTypeId is missing, Equals is called on
            // null and throws.
            if (!Request.QueryString["EmploymentTypeId"].Equals("0"))
            {
                LoadEmploymentTypeDetailsToFields(Convert.ToInt32(Request.QueryString["EmploymentTypeId"]));
            }
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // The id is read again from the query string on each save, because nothing keeps it
        // between postbacks.
        SaveEmploymentTypeDetails(Convert.ToInt32(Request.QueryString["EmploymentTypeId"]));
        // This runs even when the save failed and returned early, so the user's input is lost
        // after a failure alert.
        ClearFields();
    }
    #endregion

    #region Events
    private void SaveEmploymentTypeDetails(int EmploymentTypeId)
    {
        Hashtable htAdd = new Hashtable();
        string condition = "";
        // A new record gets an empty condition; id 12 gives " EmploymentTypeId=12", which the DAL
        // receives together with the values.
        if (EmploymentTypeId != 0)
        {
            condition = " EmploymentTypeId=" + EmploymentTypeId;
        }
        htAdd.Add("EmploymentTypeId", EmploymentTypeId);
        htAdd.Add("EmploymentTypeName", txt_EmploymentTypeName.Text.Trim());
        htAdd.Add("EmploymentTypeCode", txt_EmploymentTypeCode.Text.Trim());
        EmploymentTypeDAL objstrSQLEmploymentTypeDAL = new EmploymentTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strResult = objstrSQLEmploymentTypeDAL.AddorEditEmploymentType(htAdd, condition);
        // ToLower makes the check case-insensitive, so "Success" and "SUCCESS" both count as
        // success.
        if (!strResult.ToLower().Contains("success"))
        {
            MessageBox(strResult, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive and overrides the argument, so any text containing
        // "Success" shows the success image.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "EmploymentType Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "EmploymentType Details", "", "Images//success.png");
        }
    }

    private void ClearFields()
    {
        txt_EmploymentTypeName.Text = string.Empty;
        txt_EmploymentTypeCode.Text = string.Empty;
    }
    private void LoadEmploymentTypeDetailsToFields(int EmploymentTypeId)
    {
        EmploymentTypeDAL objstrSQLEmploymentTypeDAL = new EmploymentTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        EmploymentType objstrSQLEmploymentTypeDAL1 = objstrSQLEmploymentTypeDAL.GetstrSQLEmploymentTypeDetails(EmploymentTypeId);
        txt_EmploymentTypeName.Text = objstrSQLEmploymentTypeDAL1.EmploymentTypeName;
        txt_EmploymentTypeCode.Text = objstrSQLEmploymentTypeDAL1.EmploymentTypeCode;
    }
    #endregion
}
