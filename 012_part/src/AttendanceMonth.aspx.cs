/*
 * Lists attendance months in a Telerik grid and lets the user edit or delete them. The grid
 * requests its data through NeedDataSource, which loads the "PRoll_Month" rows and replaces
 * "AttMonth" in the headers of two columns with the configured AttMonthCustomText. Each row gets
 * an edit link that calls the client function ShowEditForm with the row's PayrollMonthId. A delete
 * goes through the data layer, shows the returned text and rebinds the grid, which reloads the
 * data.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using log4net;

public partial class AttendanceMonth : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
    protected void Grid_AttMonth_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridDAL objData = new DataGridDAL(null,Session["objSystemUser"] as SystemUser);
        string MaxDisplayRecordsOnPage = "0";
       
        DataTable dtLogDetailsList = objData.getDataGridRecordsWithMaxRecords("PRoll_Month", "", Convert.ToInt32(MaxDisplayRecordsOnPage), "", "", "", "");

     
        Grid_AttMonth.DataSource = dtLogDetailsList;

        string AttMonthCustomText = System.Configuration.ConfigurationManager.AppSettings["AttMonthCustomText"];

        // Only columns 1 and 2 get the placeholder swapped; if the AttMonthCustomText setting is
        // absent, Replace with a null value removes "AttMonth" from the header.
        Grid_AttMonth.Columns[1].HeaderText = Grid_AttMonth.Columns[1].HeaderText.Replace("AttMonth", AttMonthCustomText);
        Grid_AttMonth.Columns[2].HeaderText = Grid_AttMonth.Columns[2].HeaderText.Replace("AttMonth", AttMonthCustomText);

    }

    protected void Grid_AttMonth_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink cmdLink = (HyperLink)e.Item.FindControl("EditLink");
            // The href does nothing, so the click runs only the onclick handler, which receives
            // the data key and the row index.
            cmdLink.Attributes["href"] = "javascript:void(0);";
            cmdLink.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PayrollMonthId"], e.Item.ItemIndex);

        }
    }

    protected void Grid_AttMonth_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        // Cancelling the command stops the grid's own delete handling, because the delete is done
        // here through the data layer.
        e.Canceled = true;
        e.Item.Selected = true;
      
        // The row is found through the naming container of the clicked button, so the delete
        // command has to come from an ImageButton inside a data row.
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        String PayrollMonthId = dataItem["PayrollMonthId"].Text;
      
        AttMonthDAL  objDAL = new AttMonthDAL(null,Session["objSystemUser"] as SystemUser);
       
        String RetVal = objDAL.DeleteAttMonth(Convert.ToInt32(PayrollMonthId));
        MessageBox(RetVal);
       
        // Rebind raises NeedDataSource again, so the grid reloads and the deleted row drops out.
        Grid_AttMonth.Rebind();

    }
 
    

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        
        // The same custom text replaces "AttMonth" in both the message and the alert title.
        string AttMonthCustomText = System.Configuration.ConfigurationManager.AppSettings["AttMonthCustomText"];

        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
     
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("AttMonth", AttMonthCustomText), 400, 40, "AttMonth".Replace("AttMonth", AttMonthCustomText), "");
        }
        else 
        {
            RadWindowManager1.RadAlert(str.Replace("AttMonth", AttMonthCustomText), 400, 40, "AttMonth".Replace("AttMonth", AttMonthCustomText), "", "Images//success.png");
        }
  
    }
}
