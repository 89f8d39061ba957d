/*
 * Lists training records in a Telerik grid and deletes one per click. Each NeedDataSource reloads
 * "EmployeeTraining" records. The delete handler reads the row's TrainingId cell, asks TrainingDAL
 * to delete that record, shows the returned message in an alert and rebinds, which triggers a
 * fresh load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using Telerik.Web.UI;

public partial class HRMS_ManageTrainingParticipant : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_EmployeeTraining_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string MaxRecords = "0";
        string ConditionWhereClause = "";

        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("EmployeeTraining", ConditionWhereClause, Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_EmployeeTraining.DataSource = dt;
    }

    #region "Delete Command Event"

    protected void Grid_EmployeeTraining_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling, because the record is removed through
        // TrainingDAL instead.
        e.Canceled = true;

        e.Item.Selected = true;

        GridDataItem di = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        // The id comes from the cell text, so Convert.ToInt32 below throws if that text is not a
        // whole number.
        string TrainingId = di["TrainingId"].Text;

        TrainingDAL dal = new TrainingDAL(null, Session["objSystemUser"] as SystemUser);

        string strResult = dal.DeleteTraining(Convert.ToInt32(TrainingId));

        MessageBox(strResult);

        // Rebind fires NeedDataSource again so the grid reloads without the deleted record.
        Grid_EmployeeTraining.Rebind();
    }
    #endregion
    #region "Standard Controls"
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Training", "");
    }
    #endregion
}
