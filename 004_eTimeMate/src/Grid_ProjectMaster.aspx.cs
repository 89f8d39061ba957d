/*
 * Shows the project list in a Telerik RadGrid and lets administrators delete projects. The grid
 * asks for data through NeedDataSource, which loads the AttProjects rows for the signed-in user in
 * Session["objSystemUser"]. It then hides the insert, edit and delete controls for non-admins, so
 * that session object must be present in every handler here. ItemCreated wires each row's edit
 * link to a client-side script and rebuilds the pager's page-size list. DeleteCommand deletes
 * through the data layer, reports the result in a RadAlert and rebinds, which runs NeedDataSource
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using System.Web.SessionState;

public partial class ProjectMaster : System.Web.UI.Page, IRequiresSessionState
{


    protected void Page_Load(object sender, System.EventArgs e)
    {

    }
    protected void Grid_ProjectMaster_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }


    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);



        string strCount = "0";



        // A count of 0 is passed as the maximum-records argument, along with empty filter strings,
        // so only the table name "AttProjects" selects what is loaded.
        DataTable objDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttProjects", "", Convert.ToInt32(strCount), "", "", "", "");
        // Only DataSource is set, because the grid binds the table itself once NeedDataSource
        // returns.
        Grid_ProjectMaster.DataSource = objDataTable;


        // The permission check runs on every data request, so the hidden controls stay hidden
        // after each rebind.
        CheckLoginUserPermission();

    }
    private void CheckLoginUserPermission()
    {
        SystemUser objSysUser = (Session["objSystemUser"] as SystemUser);
        if (!Convert.ToBoolean(objSysUser.IsAdmin))
        {
            // Non-admins lose the command bar and the EditColumn and DeleteColumn, while admins
            // keep the grid's markup settings unchanged.
            Grid_ProjectMaster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_ProjectMaster.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_ProjectMaster.Columns.FindByUniqueName("DeleteColumn").Visible = false;


        }
    }
    protected void Grid_ProjectMaster_PreRender(object sender, EventArgs e)
    {
        try
        {
            Grid_ProjectMaster.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert");
        }
        catch (Exception)
        {

        }
    }
    protected void Grid_ProjectMaster_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink lButton = (HyperLink)e.Item.FindControl("EditLink");
            // The link does not navigate. Clicking calls the client function ShowEditForm with the
            // row's ProjectId data key and its item index, and the function's return value decides
            // whether the click proceeds.
            lButton.Attributes["href"] = "javascript:void(0);";
            lButton.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ProjectId"], e.Item.ItemIndex);

        }

        if ((e.Item is GridPagerItem))
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");


            GridPagerItem pager = (GridPagerItem)e.Item;
            int ItemCount = pager.Paging.DataSourceCount;

            Dictionary<string, string> lstFileEmpties = new Dictionary<string, string>();
            lstFileEmpties.Add("10", "10");
            lstFileEmpties.Add("50", "50");
            lstFileEmpties.Add("100", "100");
            lstFileEmpties.Add("500", "500");
            // The combo box is cleared first so the four fixed sizes replace whatever it held.
            // Each item carries the table's client ID in ownerTableViewId for client-side scripts.
            PageSizeComboBox.Items.Clear();

            // now we create each item and add it to our corrected ItemCollection.
            RadComboBoxItem li;
            foreach (KeyValuePair<string, string> pair in lstFileEmpties)
            {
                li = new RadComboBoxItem();
                li.Text = pair.Key;
                li.Value = pair.Value;
                li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(li);
            }
            // The current PageSize is matched by its string value, so a page size of 50 selects
            // the "50" item, and a size outside the four values finds no item.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }



    }
    protected void Grid_ProjectMaster_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        // The grid's own delete handling is cancelled, because the row is deleted through
        // AttProjectDAL and the grid is refreshed by Rebind.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        AttProjectDAL objAttProjectDAL = new AttProjectDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // ProjectId is read from the row cell's text and must be numeric for Convert.ToInt32.
        string strMessage = objAttProjectDAL.DeleteProject(Convert.ToInt32(item["ProjectId"].Text));
        // Although "Failure" is passed, MessageBox switches to the success icon when the returned
        // text contains "Success".
        MessageBox(strMessage, "Failure");
        Grid_ProjectMaster.Rebind();
    }


    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string strCustomCompanyText = System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];


        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {

            // Every "Company" in the message is replaced by the CompanyCustomText app setting, and
            // the alert title is that setting alone. For example, with the setting "X", "Company
            // project removed" is shown as "X project removed" under the title "X".
            RadWindowManager1.RadAlert(str.Replace("Company", strCustomCompanyText), 400, 40, "Company".Replace("Company", strCustomCompanyText), "");
        }

        else
            RadWindowManager1.RadAlert(str.Replace("Company", strCustomCompanyText), 400, 40, "Company".Replace("Company", strCustomCompanyText), "", "Images//success.png");
    }

}
