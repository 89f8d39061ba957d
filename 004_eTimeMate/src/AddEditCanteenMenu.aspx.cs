/*
 * Edits one canteen menu record chosen by the CanteenMenuId query-string value, where "0" means a
 * new record. On first load, a nonzero id fills the text boxes from CanteenDAL. On Save, both
 * contribution fields must first parse as numbers. The form values then go into a Hashtable, which
 * is passed to AddorEditCanteenMenu together with a primary-key condition. A result containing
 * "success" runs the client-side CloseAndRebind script, and any other result is shown in a
 * RadAlert.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

/// <summary>
/// Add/Edit CanteenMenu details
/// </summary>
public partial class AddEditCanteenMenu : System.Web.UI.Page
{
    /// <summary>
    /// When page loads
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fields are filled only on the first request, so a postback from Save keeps what the user
        // typed instead of reloading the stored values.
        if (!IsPostBack)
        {
            // The id "0" starts an empty form for a new menu, and any other id is converted to int
            // and loaded.
            if (!Request.QueryString["CanteenMenuId"].Equals("0"))
            {
                LoadCanteenMenuDetailsToFields(Convert.ToInt32(Request.QueryString["CanteenMenuId"]));
            }
        }
    }

    /// <summary>
    /// On Button Save Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveCanteenMenuDetails(Convert.ToInt32(Request.QueryString["CanteenMenuId"]));
        // ClearFields runs after every save attempt, whether the save succeeded, failed the number
        // check or was refused by the data layer.
        ClearFields();
    }

    /// <summary>
    /// save the canteen menu values
    /// </summary>
    private void SaveCanteenMenuDetails(int CanteenMenuId)
    {
        Hashtable htCanteenMenu = new Hashtable();

        string PKCondition = "";

        // A new record (id 0) sends an empty condition. An existing one sends a fragment such as "
        // CanteenMenuId=5" to AddorEditCanteenMenu.
        if (CanteenMenuId != 0)
        {
            PKCondition = " CanteenMenuId=" + CanteenMenuId;
        }

        double empContri;
        double emprContri;

        try
        {
            empContri = Convert.ToDouble(txt_EmpContri.Text.Trim());
            emprContri = Convert.ToDouble(txt_EmprContri.Text.Trim());
        }
        catch
        {
            MessageBox("Employee Contribution and Employer Contribution Should be a valid number", "Failure");
            return;
        }

        // The id is included in the Hashtable as well as in PKCondition, so a new record carries 0
        // here.
        htCanteenMenu.Add("CanteenMenuId", CanteenMenuId);
        htCanteenMenu.Add("CanteenMenuName", txt_Name.Text.Trim());
        htCanteenMenu.Add("CanteenMenuCode", txt_Code.Text.Trim());        
        htCanteenMenu.Add("EmpContri", empContri);
        htCanteenMenu.Add("EmprContri", emprContri);
        htCanteenMenu.Add("WorkCode", txt_WorkCode.Text.Trim());
        CanteenDAL objCanDAL = new CanteenDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string Result = objCanDAL.AddorEditCanteenMenu(htCanteenMenu, PKCondition);


        // This check lowercases the result, so "Success" and "SUCCESS" both count; on success the
        // popup closes through the client script instead of showing an alert.
        if (Result.ToLower().Contains("success"))
        {
            ClientScript.RegisterStartupScript(GetType(), "script", "CloseAndRebind();", true);
        }
        else
        {
            MessageBox(Result, "Failure");
        }
    }

    /// <summary>
    /// To display the message box
    /// </summary>
    /// <param name="str"></param>
    /// <param name="InformationIcon"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This Contains check is case-sensitive, and any text containing "Success" gets the
        // success icon whatever InformationIcon was passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenMenu Details", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenMenu Details", "", "Images//success.png");
    }

    /// <summary>
    /// to clear fields
    /// </summary>
    private void ClearFields()
    {
        txt_Name.Text = string.Empty;
        txt_Code.Text = string.Empty;
        txt_EmpContri.Text = string.Empty;
        txt_EmprContri.Text = string.Empty;
    }

    /// <summary>
    /// Loads the CanteenMenu details
    /// </summary>
    private void LoadCanteenMenuDetailsToFields(int CanteenMenuId)
    {
        CanteenDAL objCanDAL = new CanteenDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        CafeteriaMenu objCan = objCanDAL.GetCanteenMenuDetails(CanteenMenuId);

        // Numeric properties are shown with ToString, so the contribution text boxes use the
        // server culture's number format.
        txt_Name.Text = objCan.CafeteriaMenuName;
        txt_Code.Text = objCan.CafeteriaMenuCode;
        txt_EmpContri.Text = objCan.EmpContri.ToString();
        txt_EmprContri.Text = objCan.EmprContri.ToString();
        txt_WorkCode.Text = objCan.WorkCode.ToString();        
    }
}
