/*
 * Builds a two-column table that pairs each header-text setting key with the value currently set
 * for it in the application settings, and gives it to a Telerik grid whenever the grid asks for
 * data. The grid's NeedDataSource event is what triggers the fill, and nothing in the page writes
 * the settings back.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class CustomHeaderText : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void dg_CustomHeaderText_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    private void PopulateDataGrid()
    {
        // Values are added by position: the first is the setting key and the second is the text
        // read from appSettings. A key that is absent from the configuration gives null from
        // AppSettings.
        System.Data.DataTable dtCustomizeStatusCode = new System.Data.DataTable();
        dtCustomizeStatusCode.Columns.Add("MainStatusCode");
        dtCustomizeStatusCode.Columns.Add("CustomStatusCode");

        dtCustomizeStatusCode.Rows.Add("EmployeeCustomText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        dtCustomizeStatusCode.Rows.Add("EmployeeCodeCustomText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        dtCustomizeStatusCode.Rows.Add("EmployeeNameCustomText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        dtCustomizeStatusCode.Rows.Add("CompanyCustomText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        dtCustomizeStatusCode.Rows.Add("DepartmentCustomText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        dtCustomizeStatusCode.Rows.Add("CategoryCustomText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        dtCustomizeStatusCode.Rows.Add("DesignationCustomText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        dtCustomizeStatusCode.Rows.Add("EmploymentTypeCustomText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        dtCustomizeStatusCode.Rows.Add("GradeCustomText", ConfigurationManager.AppSettings["GradeCustomText"]);
        dtCustomizeStatusCode.Rows.Add("TeamCustomText", ConfigurationManager.AppSettings["TeamCustomText"]);
        dtCustomizeStatusCode.Rows.Add("UIDNoCustomText", ConfigurationManager.AppSettings["UIDNoCustomText"]);
        dtCustomizeStatusCode.Rows.Add("PANNoCustomText", ConfigurationManager.AppSettings["PANNoCustomText"]);
        dtCustomizeStatusCode.Rows.Add("VoterIdNoCustomText", ConfigurationManager.AppSettings["VoterIdNoCustomText"]);

        // Only DataSource is set here, because within NeedDataSource the Telerik grid performs the
        // binding itself after the handler returns.
        dg_CustomHeaderText.DataSource = dtCustomizeStatusCode;
    }

    private void MessageBox(string str)
    {
        // The text goes between the single quotes of a JavaScript alert. It is registered with the
        // page type under the key "Login", so a second registration with the same type and key in
        // the same request is ignored. The final true makes ASP.NET add the script tags.
        string message = "alert('" + str + "')";
        ScriptManager.RegisterClientScriptBlock(Page, GetType(), "Login", message, true);
    }
}
