/*
 * Shows grades in a Telerik grid, with editing opened on the client through ShowEditForm and
 * deletion done server-side through GradeDAL. Each bind through NeedDataSource runs
 * PopulateDataGrid. That method sets the data source and then hides the command bar and edit and
 * delete columns when the session user is not an admin. The permission check therefore runs on
 * every rebind, including the one after a delete.
 */
using System;

using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class Grade : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
      
    }


    public void PopulateDataGrid()
    {
        DataGridDAL dgDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser); 
        string MaxRecords = "0";
        // The string "0" is converted and passed as the max-records argument.
        DataTable dt = dgDAL.getDataGridRecordsWithMaxRecords("Grade", "", Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_Grade.DataSource = dt;
        CheckLoginUserPermission();
    }
    /// <summary>
    /// This function is used to hide the Edit button and Delete button if user is not Admin.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Needs a SystemUser in the session; IsAdmin is passed through Convert.ToBoolean before
        // testing.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_Grade.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            Grid_Grade.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Grade.Columns.FindByUniqueName("DeleteColumn").Visible = false; 
        }
    }
    protected void Grid_Grade_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink EditLink =(HyperLink)e.Item.FindControl("EditLink");
            // The link does not navigate; only its onclick handler acts.
            EditLink.Attributes["href"] = "javascript:void(0);";
            // Passes the row's GradeId key and its index, e.g. "return ShowEditForm('12','0');"
            // for grade 12 in the first row.
            EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["GradeId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_Grade_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    protected void Grid_Grade_DeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem dataItem = (GridDataItem)(e.CommandSource as ImageButton).NamingContainer;
        // The GradeId cell text must parse as an int for the conversion below.
        string Gradeid = dataItem["GradeId"].Text;
        GradeDAL objGradeDAL = new GradeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser); 
        string ResultStatusAfterDelete = objGradeDAL.DeleteGrade(Convert.ToInt32(Gradeid));
        MessageBox(ResultStatusAfterDelete);
        // Rebinding reloads the data and runs the admin check again.
        Grid_Grade.Rebind();
    }
    #region Message Box
    /// <summary>
    /// Shows a Message
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        switch (InformationIcon)
        {
            case "Failure":
                RadWindowManager1.RadAlert(str, 400, 40, "Grade Details", "");
                break;
            default:
                RadWindowManager1.RadAlert(str, 400, 40, "Grade Details", "", "Images//success.png");
                break;
        }
       
    }
    #endregion 
}
