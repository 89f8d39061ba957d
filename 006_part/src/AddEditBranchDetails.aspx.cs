/*
 * Form for adding or editing one branch, chosen by the BranchId query-string value, where "0"
 * means a new branch. On first load it fills the zone list and, for an existing branch, copies its
 * stored fields into the inputs. Save collects the trimmed inputs and the chosen zone into a
 * Hashtable and hands them to BranchDAL with a where clause that is empty for a new branch. A
 * reply containing "success" makes the browser run CloseAndRebind(); any other reply is shown in a
 * failure alert.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class AddEditBranchDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Zones are filled before the branch is loaded, so the ZoneId set on the list later
            // can match an item already in it.
            LoadZone();
            if (Request.QueryString["BranchId"] != "0")
            {
                    LoadBranchDetails(Request.QueryString["BranchId"].ToString());
            }
        }
    }

    private void LoadZone()
    {
        ListDAL objListDAL = new ListDAL(tenant: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        objListDAL.GetItems_ComboBox("Zone", drp_ZoneCode, "", false, "", isNonetoAdd: true);
    } 
    protected void btn_Save_Click(object sender, EventArgs e)
    {

        // The id is read again from the query string on each save, so a page opened with "0"
        // always saves with BranchId 0.
        SaveBranchDetails(Convert.ToInt32(Request.QueryString["BranchId"]));
    }



    private void SaveBranchDetails(int BranchId)
    {
        Hashtable ht = new Hashtable();
        string sWhere = "";
        // For example, BranchId 7 gives " BranchId=7", while 0 leaves the where clause empty.
        if (BranchId != 0)
        {
            sWhere = " BranchId=" + BranchId.ToString();
        }
        ht.Add("BranchId", BranchId);
        ht.Add("BranchCode", txt_BranchCode.Text.Trim());
        ht.Add("BranchName", txt_BranchName.Text.Trim());
        ht.Add("BranchAddress", txt_Address.Text.Trim());
        ht.Add("BranchDescription", txt_Description.Text.Trim());
        ht.Add("ZoneId", drp_ZoneCode.SelectedValue);
        BranchDAL objBranchDAL = new BranchDAL(tenant: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string sMessage = objBranchDAL.AddorEditBranch(ht, sWhere);
        // This check ignores case, so "Saved Successfully" passes; any other reply stops here and
        // the window stays open.
        if (!sMessage.ToLower().Contains("success"))
        {
            MessageBox(sMessage, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }
    private void LoadBranchDetails(string BranchId)
    {
        BranchDAL objBranchDAL = new BranchDAL(tenant: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        Branch objBranch = objBranchDAL.GetBranchDetails(Convert.ToInt32(BranchId));
        txt_BranchCode.Text = objBranch.BranchCode;
        txt_BranchName.Text = objBranch.BranchName;
        txt_Address.Text = objBranch.BranchAddress;
        txt_Description.Text = objBranch.BranchDescription;
        drp_ZoneCode.SelectedValue = Convert.ToString(objBranch.ZoneId);
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This match is case-sensitive: "Success" anywhere in the text switches to the success
        // icon whatever was passed in.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Branch Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Branch Details", "", "Images//success.png");
    }
}
