/*
 * Adds or edits one canteen menu, chosen by the CanteenMenuId query-string value, where "0" means
 * a new record. On the first request of an edit, the record's values are copied into the text
 * boxes. On save, both contribution boxes are parsed, then every field is packed into a Hashtable
 * for CanteenDAL.AddorEditCanteenMenu. If the returned text contains "success", the client-side
 * CloseAndRebind script is registered; otherwise the text is shown in a RadAlert.
 */
using System;
using System.Collections;
using eTimeMate_Library.ClassObj;

using eTimeMate_Library.Data_Access_Layler;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
public partial class AddEditCanteenMenu : System.Web.UI.Page
{
    #region events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Existing values are loaded only on the first GET; on postbacks they are skipped so that
        // the user's edits are not overwritten before saving.
        if (!IsPostBack && !Request.QueryString["CanteenMenuId"].Equals("0"))
        {
            LoadCanteenMenuDetailsToFields(Convert.ToInt32(Request.QueryString["CanteenMenuId"]));
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // ClearFields runs after a successful save only, and it leaves txt_WorkCode as it is.
        SaveCanteenMenuDetails(Convert.ToInt32(Request.QueryString["CanteenMenuId"]));
    }
    #endregion
    #region Methods
    /// <summary>
    /// An id of 0 leaves Criteria empty, which is how the DAL is handed an add; any other id
    /// becomes " CanteenMenuId=&lt;id&gt;" to pick the row to edit.
    /// </summary>
    private void SaveCanteenMenuDetails(int CanteenMenuId)
    {
        Hashtable ht = new Hashtable();
        string Criteria = "";
        if (CanteenMenuId != 0)
            Criteria = " CanteenMenuId=" + CanteenMenuId.ToString();
        double Empcontri, Emprcontri;
        try
        {
            Empcontri = Convert.ToDouble(txt_EmpContri.Text.Trim());
            Emprcontri = Convert.ToDouble(txt_EmprContri.Text.Trim());
        }
        catch
        {
            MessageBox("Employee Contribution and Employer Contribution Should be a valid number", "Failure");
            return;
        }
           ht.Add("CanteenMenuId", CanteenMenuId);
           ht.Add("CanteenMenuName", txt_Name.Text.Trim());
           ht.Add("CanteenMenuCode", txt_Code.Text.Trim());
           ht.Add("EmpContri", Empcontri);
           ht.Add("EmprContri", Emprcontri);
           ht.Add("WorkCode", txt_WorkCode.Text.Trim());
       
        CanteenDAL objcanteen = new CanteenDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string str = objcanteen.AddorEditCanteenMenu(ht, Criteria);
        // The DAL result is plain text; a lower-cased "success" anywhere in it counts as success,
        // and anything else is shown as an error.
        if (!str.ToLower().Contains("success"))
        {
            MessageBox(str, "Failure");
            return;
        }
        else
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
            ClearFields();
        }
    }
    /// <summary>
    /// A message containing "Success" with that exact case always gets the success icon, whatever
    /// InformationIcon was passed; otherwise only "Failure" gives the plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon.Equals("Failure"))
        {
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenMenu Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenMenu Details", "", "Images//success.png");
        }
    }
    private void ClearFields()
    {
        txt_Name.Text = string.Empty;
        txt_Code.Text = string.Empty;
        txt_EmpContri.Text = string.Empty;
        txt_EmprContri.Text = string.Empty;
    }
    /// <summary>
    /// Fills the form from the stored menu; the numeric contributions and work code are shown
    /// through ToString.
    /// </summary>
    private void LoadCanteenMenuDetailsToFields(int CanteenMenuId)
    {
        CanteenDAL objcanteen = new CanteenDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        eTimeMate_Library.ClassObj.CafeteriaMenu objCanteenMenu = objcanteen.GetCanteenMenuDetails(CanteenMenuId);
        
        txt_Name.Text = objCanteenMenu.CafeteriaMenuName;
        txt_Code.Text =objCanteenMenu.CafeteriaMenuCode;
        txt_EmpContri.Text = objCanteenMenu.EmpContri.ToString();
        txt_EmprContri.Text = objCanteenMenu.EmprContri.ToString();
        txt_WorkCode.Text = objCanteenMenu.WorkCode.ToString();
    }
    #endregion
}
