/*
 * Adds or edits one employment-type record. The EmploymentTypeId query value drives both paths. On
 * first load, a non-zero id fills the name and code boxes from EmploymentTypeDAL. On save, the
 * same id decides whether a where condition is sent to AddorEditEmploymentType. A result
 * containing "success" registers the client CloseAndRebind script, and any other result is shown
 * in a RadAlert.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
using System.Collections;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.Database_Functions;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;

public partial class AddEditEmploymentType : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			// The value "0" marks a new record, so the boxes are left empty.
			if (!Request.QueryString["EmploymentTypeId"].Equals("0"))
			{
				LoadEmploymentTypeDetailsToFields(Convert.ToInt32(Request.QueryString["EmploymentTypeId"]));
			}
		}
	}

	protected void btn_Save_OnClick(object sender, EventArgs e)
	{
        SaveEmploymentTypeDetails(Convert.ToInt32(Request.QueryString["EmploymentTypeId"]));
        // Runs after SaveEmploymentTypeDetails returns, on both its success and failure paths.
        ClearFields();
	}

	private void SaveEmploymentTypeDetails(int EmploymentTypeId)
	{
		Hashtable htRecord = new Hashtable();
		string strWhereCondition = "";
		// Id 0 leaves the condition empty; otherwise the write is limited to that row, e.g. id 7
		// gives " EmploymentTypeId=7".
		if (EmploymentTypeId != 0)
		{
			strWhereCondition = " EmploymentTypeId=" + EmploymentTypeId;
		}
		htRecord.Add("EmploymentTypeId", EmploymentTypeId);
		htRecord.Add("EmploymentTypeName", txt_EmploymentTypeName.Text.Trim());
		htRecord.Add("EmploymentTypeCode", txt_EmploymentTypeCode.Text.Trim());
		EmploymentTypeDAL objDAL = new EmploymentTypeDAL(null, Session["objSystemUser"] as SystemUser);
		string CheckFlag = objDAL.AddorEditEmploymentType(htRecord, strWhereCondition);
		// The test is case-insensitive, so result text containing success in any casing counts as
		// success.
		if (!CheckFlag.ToLower().Contains("success"))
		{
			MessageBox(CheckFlag);
			return;
		}
		ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
		return;
	}

	/// <summary>
	/// SaveEmploymentTypeDetails only passes results lacking "success", so from there this takes
	/// the failure branch; the "Success" test here is case-sensitive.
	/// </summary>
	private void MessageBox(string str, string InformationIcon = "Failure")
	{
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
			RadWindowManager1.RadAlert(str, 400, 40, "EmploymentType Details", "", ("Images//success.png"));
		}
	}

	private void ClearFields()
	{
		txt_EmploymentTypeName.Text = string.Empty;
        txt_EmploymentTypeCode.Text = string.Empty;
	}

	private void LoadEmploymentTypeDetailsToFields(int EmploymentTypeId)
	{

		EmploymentTypeDAL objDAL = new EmploymentTypeDAL(null, Session["objSystemUser"] as SystemUser);
		EmploymentType objEmploymentType = objDAL.GetstrSQLEmploymentTypeDetails(EmploymentTypeId);
		txt_EmploymentTypeName.Text = objEmploymentType.EmploymentTypeName;
        txt_EmploymentTypeCode.Text = objEmploymentType.EmploymentTypeCode;
	}
}
