/*
 * Code-behind for a page that adds or edits one department. On the first load it reads
 * DepartmentId from the query string and, unless it is "0", fills the four text boxes from
 * DepartmentManagement.GetDepartmentDetails. The save button sends the trimmed box values and a
 * where clause to AddorEditDepartment. A reply containing "success" registers the client
 * CloseAndRebind() call, and any other reply is shown in an alert. Both DAL calls use the
 * SystemUser held in session under "objSystemUser".
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;

public partial class AddEditDepartmentDetails : System.Web.UI.Page
{
    private static MasterDetail objMasterSettingsDetail;
    private string PreviousEmployeeCodeInDevive = "";
    private static string oldFromDate, oldToDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The DepartmentId query value must be present, because Equals is called on it
            // directly; "0" means a new department, so the boxes stay empty.
            if (!Request.QueryString["DepartmentId"].Equals("0"))
            {
                LoadDepartmentDetails(Request.QueryString["DepartmentId"].ToString());
            }
        }
    }
    private void SaveDepartmentDetails(int DepartmentId)
    {
        Hashtable htParameters = new Hashtable();
        string WhereCon = "";

        // An id of 0 leaves WhereCon empty, which marks an insert; id 5 gives " DepartmentId=5",
        // which targets that row for update.
        htParameters.Add("DepartmentId", DepartmentId); if (DepartmentId != 0)
        {
            WhereCon = " DepartmentId=" + DepartmentId.ToString();
        }
        htParameters.Add("DepartmentFName", txt_Name.Text.Trim());
        htParameters.Add("DepartmentSName", txt_ShortName.Text.Trim());
        htParameters.Add("DepartmenteMail", txt_DepartmenteMail.Text.Trim());
        htParameters.Add("Description", txt_Description.Text.Trim());
        // Every saved department is written with RecordStatus "1".
        htParameters.Add("RecordStatus", "1");

        DepartmentManagement objAssignShift = new DepartmentManagement(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string str = objAssignShift.AddorEditDepartment(htParameters, WhereCon);

        // The reply is lower-cased first, so "Success" and "SUCCESS" both count as success here.
        if (str.ToLower().Contains("success"))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);

        }
        else
        {
            MessageBox(str, "Failure");
        }
    }

    private void LoadDepartmentDetails(string DepartmentId)
    {
        DepartmentManagement objDepartmentManagement = new DepartmentManagement(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        eTimeMate_Library.ClassObj.Department objDepartment = objDepartmentManagement.GetDepartmentDetails(Convert.ToInt32(DepartmentId));

        txt_Name.Text = objDepartment.DepartmentFName;
        txt_ShortName.Text = objDepartment.DepartmentSName;
        txt_Description.Text = objDepartment.Description;
        txt_DepartmenteMail.Text = objDepartment.DepartmenteMail;
    }

    /// <summary>
    /// An alert text containing "Success" (case-sensitive) switches to the success image whatever
    /// icon was passed; "Failure" shows a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Details", "", @"Images//success.png");
        }
    }


    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing query value into 0, so the save is then treated as an
        // insert.
        SaveDepartmentDetails(Convert.ToInt32(Request.QueryString["DepartmentId"]));
    }
}
