/*
 * Shows the shift regularization cut-off settings per company in a Telerik grid. NeedDataSource
 * runs a fixed SQL query that joins each cut-off row to its company. It keeps companies with
 * RecordStatus 1 and CompanyId above 1 and orders them by short name.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;

public partial class ShiftRegularizeCutOff : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{

	}


    protected void dg_AttRegularizeCutOff_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    private void PopulateDataGrid()
    {
        DataTable myDataTable = new DataTable();
        string strsql = "select ShiftRegularizeCutOffId,FromDay,ToDay,CutOffDay,IsValid,ShiftRegularizeCutOff.CompanyId,companies.CompanySName from ShiftRegularizeCutOff "
            + "inner join companies on ShiftRegularizeCutOff.CompanyId=companies.CompanyId where companies.RecordStatus=1 and companies.CompanyId>1 order by CompanySName ";
        DataGridDAL objDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        myDataTable = objDAL.getDataGridRecordsWithSQL(strsql, "");
        dg_AttRegularizeCutOff.DataSource = myDataTable;
    }

    private void MessageBox(string str)
    {
        // The text is placed inside single quotes in a JavaScript alert and registered as a script
        // block under the key "Login".
        string alert = "alert('" + str + "')";
        ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Login", alert, true);
    }

}
