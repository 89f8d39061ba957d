/*
 * Code-behind for a device management page. It lists devices in a Telerik grid, optionally
 * filtered by serial numbers typed into a text box, adds a display label for each row derived from
 * the model and series, and hides grid controls the signed-in user lacks permission for.
 * Context-menu clicks go through TriggerCommand, which maps the menu text to a device-operation
 * DAL call. Some menu items instead open a dialog and record the chosen action in hdn_ActionName,
 * so that the dialog's button on a later postback knows which SET OPTION command to queue for each
 * selected row. Public helpers turn a last-check time and a timeout into a status word or a
 * colour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using log4net;
using eTimeMate_Library.Data_Access_Layler;
using System.Data;
using System.Reflection;
using eTimeMate_Library.ClassObj;

public partial class Devices : System.Web.UI.Page
{
    /// <summary>
    /// Logger keyed by this page's type.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    String OldDeviceDirection = "";
    #region Page_Event
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first GET, so a query-string triggered command is not resent on every
        // postback.
        if(!IsPostBack)
        {
            // Entry by query string: a comma-separated list such as "A1,,B2" becomes ["A1","B2"],
            // skipping blank parts, and a log-record fetch is queued for those devices. In this
            // branch the hidden serial-number field is not filled.
            if (Request.QueryString["SerialNumber"] != null)
            {
                string SerialNumber = Request.QueryString["SerialNumber"].ToString();
                List<string> SerialNumbers = new List<string>();

                // A present but blank SerialNumber parameter queues nothing.
                if (!string.IsNullOrWhiteSpace(SerialNumber))
                {
                    foreach (string temp in SerialNumber.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(temp))
                        {
                            SerialNumbers.Add(temp);
                        }
                    }
                    TriggerCommand(SerialNumbers, "Get All LogRecords");
                }
            }
            else
            {
                SetAllDevicesSerialNunber();
            }
        }
    }

    /// <summary>
    /// Fills hdn_AllDevicesSerialNumber with the DAL's serial-number string. Every single quote is
    /// replaced with "$", so the stored value holds no single quotes.
    /// </summary>
    private void SetAllDevicesSerialNunber()
    {
        DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        hdn_AllDevicesSerialNumber.Value = objDeviceDAL.GetAllSerialNumberToCheckBlackListed();
        hdn_AllDevicesSerialNumber.Value = hdn_AllDevicesSerialNumber.Value.Replace("'", "$");
    }
    #endregion
    #region Device_DataGrid
    /// <summary>
    /// The grid raises this whenever it needs data, including after every Rebind call in this
    /// class, so filtering and permission checks run again each time.
    /// </summary>
    protected void Grid_Device_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    /// <summary>
    /// To Populate DataGrid
    /// </summary>
    public void PopulateDataGrid()  
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);

        string strMaxRecords = "0";
        string Filter = "";
        string Serials = "";
        if (!string.IsNullOrWhiteSpace(txt_SelectDevices.Text))
        {
            foreach (string temp in txt_SelectDevices.Text.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(temp.Trim()))
                {
                    Serials = Serials + "'" + temp.Trim().Replace("'", "''") + "',";
                }
            }
            // Drops the trailing comma that the loop appends after the last quoted serial.
            Serials = Serials.Remove(Serials.LastIndexOf(","));
            Filter = "SerialNumber in (" + Serials + ")";

        } 

            DataTable GridDataTable = 
            objDataGridDAL.getDataGridRecordsWithMaxRecords("Device", Filter, 
            Convert.ToInt32(strMaxRecords), "", "", "", "");

            // Computed column filled only for the model/series pairs below. Rows that match none
            // of them, such as Smart2 with a series other than blank or V536, keep DBNull here.
            GridDataTable.Columns.Add("DeviceManufacturer", typeof(string));
        
            foreach(DataRow dr in GridDataTable.Rows)
            {
                string strDeviceSeries = dr["DeviceSeries"] == DBNull.Value ? "" : dr["DeviceSeries"].ToString();
                string strDeviceModel = dr["DeviceModel"] == DBNull.Value ? "" : dr["DeviceModel"].ToString();
                // Model "Smart2" maps to two labels depending on DeviceSeries: blank gives "N
                // Series" and "V536" gives "Indigo Face". The series is read with DBNull folded to
                // "" so the blank test covers both cases.
                if (strDeviceModel == "Smart1")
                {
                    dr["DeviceManufacturer"] = "V Series";
                }
                else if (strDeviceModel == "Smart2" && string.IsNullOrWhiteSpace(strDeviceSeries))
                {
                    dr["DeviceManufacturer"] = "N Series";
                }
                else if (strDeviceModel == "Smart2" && strDeviceSeries=="V536")
                {
                    dr["DeviceManufacturer"] = "Indigo Face";
                }
                else if (strDeviceModel == "Smart3" )
                {
                    dr["DeviceManufacturer"] = "K Series";
                }
                else if (strDeviceModel == "U Series")
                {
                    dr["DeviceManufacturer"] = "Speed Face";
                }
            }

            // Source is assigned but not bound here; the grid binds it itself after NeedDataSource
            // returns.
            Grid_Device.DataSource = GridDataTable;

            //To Disable Rights which is not for Login User
            CheckLoginUserPermission();
            // Header relabelling runs on every data-source pass, after the permission check.
            SetCustomText();
    }
    /// <summary>
    /// Replaces stock words in every column header with text from appSettings. String.Replace with
    /// a null replacement removes the word, so a missing setting blanks that part of the header.
    /// Replacements are applied in order, so a replacement text that contains a later key word is
    /// replaced again.
    /// </summary>
    private void SetCustomText()
    {
        string strEmployeeTextCustomization = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Device.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// Runs for each created data row, on postbacks as well as on binding. It reads the row's data
    /// keys and points the "ViewUsersInDevice" hyperlink at the device-users page with the device
    /// id, serial number, model and series as query parameters.
    /// </summary>
    protected void Grid_Device_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem dataBoundItem = (GridDataItem)e.Item;
            HyperLink lnkViewUsers = ((HyperLink)(dataBoundItem["ViewUsersInDevice"].Controls[0]));
            // GetDataKeyValue only returns values for fields listed among the grid's data keys. A
            // null key value would make ToString throw.
            string DeviceId = dataBoundItem.GetDataKeyValue("DeviceId").ToString();
            string SerialNumber = dataBoundItem.GetDataKeyValue("SerialNumber").ToString();
            string DeviceModel = dataBoundItem.GetDataKeyValue("DeviceModel").ToString();
            string DeviceSeries = dataBoundItem.GetDataKeyValue("DeviceSeries").ToString();
            lnkViewUsers.NavigateUrl = "DeviceUsersWithAttPhoto.aspx?DeviceId=" + DeviceId + "&SerialNumber=" + SerialNumber 
                + "&DeviceModel=" + DeviceModel + "&DeviceSeries=" + DeviceSeries;

                // The edit link does not navigate itself. The href is a no-op, and onclick returns
                // the result of the client-side ShowEditForm, called with the DeviceId key and the
                // row's item index.
                HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
                editLink.Attributes["href"] = "javascript:void(0);";
                editLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DeviceId"], e.Item.ItemIndex);
        }
    }
    /// <summary>
    /// To Disable Rights and Hide from Grid which is not for Login User
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Dereferences the session user, so a missing Session["objSystemUser"] throws here.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_Device.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Device.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Device.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            // ViewUsersInDevice and RadMenu1 are changed only by the permissions below. With none
            // of them present, these two keep whatever visibility they already had.
            foreach (int intPermissionId in objSystemUser.PermissionIds)
            {
                Int16 PermissionId = Convert.ToInt16(intPermissionId);
                if (PermissionId == (Int16)EnumObject.enumPermission.DeviceView)
                {
                    Grid_Device.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Device.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Device.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    Grid_Device.Columns.FindByUniqueName("ViewUsersInDevice").Visible = false;
                    RadMenu1.Visible = false;
                }
                if (PermissionId == (Int16)EnumObject.enumPermission.DeviceEdit)
                {
                    Grid_Device.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                    Grid_Device.Columns.FindByUniqueName("EditColumn").Visible = true;
                    Grid_Device.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                    Grid_Device.Columns.FindByUniqueName("ViewUsersInDevice").Visible = false;
                    RadMenu1.Visible = true;
                }
                if (PermissionId == (Int16)EnumObject.enumPermission.View_Device_Users)
                {
                    Grid_Device.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                    Grid_Device.Columns.FindByUniqueName("ViewUsersInDevice").Visible = true;
                    RadMenu1.Visible = true;
                }
            }
        }
    }

    #region RowDelete

    /// <summary>
    /// Cancelling stops the grid's own delete handling; the row is deleted through DeviceDAL using
    /// the DeviceId cell text. The grid is then rebound so the deleted row disappears, and the
    /// DAL's returned text is shown.
    /// </summary>
    protected void Grid_Device_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;

        // Assumes the delete command comes from an ImageButton. Any other source makes the "as"
        // cast null and the next line throws.
        GridDataItem gridDataItem =
        (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        string strDeviceId = gridDataItem["DeviceId"].Text;
        DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        string sucess = objDeviceDAL.DeleteDevice(Convert.ToInt32(strDeviceId));
        Grid_Device.Rebind();
        MessageBox(sucess);

    }


    #endregion

    /// <summary>
    /// Collects target serial numbers: one per line from txt_SelectDevices if it has text,
    /// otherwise the SerialNumber cell of each selected grid row. The clicked item's text is then
    /// sent to TriggerCommand. Menu texts that TriggerCommand does not know cause no DAL call
    /// there.
    /// </summary>
    protected void RadMenu1_ItemClick(object sender, RadMenuEventArgs e)
    {
        List<string> objDeviceSerialNumberList = new List<string>();
      
        if (!string.IsNullOrWhiteSpace(txt_SelectDevices.Text))
        {
            // Splits on newlines, unlike PopulateDataGrid, which splits the same box on commas.
            // Entries are not trimmed, so a "\r" left by a CRLF line break stays on the serial.
            foreach (string temp in txt_SelectDevices.Text.Split('\n'))
            {
                if (!string.IsNullOrWhiteSpace(temp))
                {
                    objDeviceSerialNumberList.Add(temp);
                }
            }
        }
        else
        {

            foreach (GridDataItem gridItem in Grid_Device.SelectedItems)
            {
                string strDeviceSerialNumber = gridItem["SerialNumber"].Text;
                if (!string.IsNullOrWhiteSpace(strDeviceSerialNumber))
                {
                    objDeviceSerialNumberList.Add(strDeviceSerialNumber);
                }
            }
        }       
        TriggerCommand(objDeviceSerialNumberList,e.Item.Text);
        // The "Change ..." items only open Wnd_DeviceSetOption and store the action name. The
        // actual command is queued later by btn_ChangeValue_OnClick, which reads hdn_ActionName on
        // that postback.
        switch (e.Item.Text)
        {
            case "Change GateWay":
                hdn_ActionName.Value = "Change GateWay";
                Wnd_DeviceSetOption.Title = "Change GateWay";
                // Startup script that shows the RadWindow once after the client application has
                // loaded, then removes its own load handler so later partial loads do not reopen
                // it.
                string script1 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script1, true);
                break;
            case "Change IpAddress":
                hdn_ActionName.Value = "Change IpAddress";
                Wnd_DeviceSetOption.Title = "Change IpAddress";
                string script2 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script2, true);
                break;
            case "Change SubNetMask":
                hdn_ActionName.Value = "Change SubNetMask";
                Wnd_DeviceSetOption.Title = "Change SubNetMask";
                string script3 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script3, true);
                break;
            case "Change WebServerURLModel":
                hdn_ActionName.Value = "Change WebServerURLModel";
                Wnd_DeviceSetOption.Title = "Change WebServerURLModel";
                string script4 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script4, true);
                break;
            case "Change WebServerURL":
                hdn_ActionName.Value = "Change WebServerURL";
                Wnd_DeviceSetOption.Title = "Change WebServerURL";
                string script5 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script5, true);
                break;
            case "Change WebServerURLAllDetails":
                hdn_ActionName.Value = "Change WebServerURLAllDetails";
                Wnd_DeviceSetOption.Title = "Change WebServerURLAllDetails";
                string script6 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script6, true);
                break;
            case "Change WebServerIP":
                hdn_ActionName.Value = "Change WebServerIP";
                Wnd_DeviceSetOption.Title = "Change WebServerIP";
                string script7 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script7, true);
                break;
            case "Change WebServerPort":
                hdn_ActionName.Value = "Change WebServerPort";
                Wnd_DeviceSetOption.Title = "Change WebServerPort";
                string script8 = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script8, true);
                break;
            // Fills the device-group dropdown before opening the upload dialog, so the dialog's
            // list matches the current selection.
            case "Upload DeviceGroup Users":
                LoadDeviceGroupDevices();
                hdn_ActionName.Value = "Upload DeviceGroup Users";
                Wnd_DeviceSetOption.Title = "Upload DeviceGroup Users";
                string script9 = "function f(){$find(\"" + RadWindow_UploadDeviceGroup.ClientID 
                    + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script9, true);
                break;
            case "Change Password SpeedFace":
                // Uses the same dropdown loader as the upload dialog, but opens the SpeedFace
                // password window. hdn_ActionName and the Wnd_DeviceSetOption title are still set.
                LoadDeviceGroupDevices();
                hdn_ActionName.Value = "Change Password SpeedFace";
                Wnd_DeviceSetOption.Title = "Change Password SpeedFace";
                string script10 = "function f(){$find(\"" + RadWindow_ChangePasswordSpeedFace.ClientID 
                    + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script10, true);
                break;
            // Every other item, including those handled by TriggerCommand, ends here with the
            // success alert. The alert shows even when TriggerCommand made no call.
            default:
                MessageBox("Command Submitted for Execution Successfully.");
                int selectedRowIndex = Convert.ToInt32(Request.Form["radGridClickedRowIndex"]);
                break;
        }
    }

    /// <summary>
    /// Loads the dropdown from the DAL's device-group query for one device: column 0 supplies
    /// values and column 1 supplies text. With several rows selected, the last selected row's
    /// DeviceId wins; with none selected, 0 is passed.
    /// </summary>
    private void LoadDeviceGroupDevices()
    {
        drp_DeviceGroup.Items.Clear();
        DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        int DeviceId = 0;
        foreach (GridDataItem gridItem in Grid_Device.SelectedItems)
        {
             DeviceId = Convert.ToInt32(gridItem["DeviceId"].Text);
        }      
        DataTable dtDeviceGroupDevices= objDeviceDAL.GetDeviceGroupDevices(DeviceId);
        drp_DeviceGroup.DataValueField = dtDeviceGroupDevices.Columns[0].ColumnName;
        drp_DeviceGroup.DataTextField = dtDeviceGroupDevices.Columns[1].ColumnName;
        drp_DeviceGroup.DataSource = dtDeviceGroupDevices;
        drp_DeviceGroup.DataBind();
    }

    /// <summary>
    /// Joins the serials with commas, so ["A1","B2"] becomes "A1,B2" and an empty list becomes "".
    /// It then calls the DAL operation whose case label equals MenuText exactly, including spacing
    /// and case.
    /// </summary>
    private void TriggerCommand(List<string> objDeviceSerialNumberList, string MenuText)
    {
        string strDeviceSerialNumbers = string.Join(",", objDeviceSerialNumberList);
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, Session["objSystemUser"] as SystemUser);
        SettingsDAL objSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        int intDefaultTimeZoneId = objSettingsDAL. GetSettingsScalerInt("MasterSettings", "ClutureTimeZoneId", "");
        switch (MenuText)
        {
            case "Get Device Setting":
                objDeviceManagementOperationDAL.GetDeviceSettings(strDeviceSerialNumbers);
                break;
            // for trigger update name
            case "Set DeviceName":
                objDeviceManagementOperationDAL.SetDeviceName(strDeviceSerialNumbers, true);
                break;  
            // for trigger reboot
            case "Reboot  Device":
                objDeviceManagementOperationDAL.RebootMachine(strDeviceSerialNumbers);
                break;
            //Trigger EncriptionKey
            case "Set EncryptionKey":
                objDeviceManagementOperationDAL.SetConfigParameterinSpeedFace(strDeviceSerialNumbers);
                break;
            //trigger Offline data to be Enable
            case "Set Offline Enable":
                objDeviceManagementOperationDAL.SetOfflineDataSpeedFace(strDeviceSerialNumbers);
                break;
            case "Get All Users":
                objDeviceManagementOperationDAL.GetAllUsers(strDeviceSerialNumbers);
                break;
            case "Get Users":
                objDeviceManagementOperationDAL.GetUsers(strDeviceSerialNumbers);
                break;
            // for trigger Get All LogRecords
            case "Get All LogRecords":
                objDeviceManagementOperationDAL.GetAllLogRecords(strDeviceSerialNumbers,"");
                break;
            //Update Machine Time
            case "Sync Time with Server":
                objDeviceManagementOperationDAL.SyncTimeWithServer(strDeviceSerialNumbers);
                break;
            case "Unlock Door":
                objDeviceManagementOperationDAL.UnlockDoor(strDeviceSerialNumbers,"open");
                break;
            case "GET All Operation Log":
                objDeviceManagementOperationDAL.GetAllOperationLog(strDeviceSerialNumbers);
                break;
            case "Clear Admin Privilege":
                objDeviceManagementOperationDAL.ClearAdminPrivilege(strDeviceSerialNumbers);
                break;   
            case "CLEAR Att LOG":
                objDeviceManagementOperationDAL.CLEARAttLOG(strDeviceSerialNumbers);
                break;
             case "Get UserId List":
                objDeviceManagementOperationDAL.ViewUsersInDevice(strDeviceSerialNumbers);
                break;
            // Unknown menu texts fall through silently.
            default:
                break;
        }
    }

    /// <summary>
    /// Sends the dropdown's selected device id as the source, plus the selected rows' DeviceIds as
    /// a comma-terminated list. For example rows 3 and 7 give "3,7,". Convert.ToInt32 throws if the
    /// dropdown has no numeric selection.
    /// </summary>
    protected void btn_UploadDeviceGroupUsers_OnClick(object sender, EventArgs e)
    {
        int intDeviceGroupDeviceId = Convert.ToInt32(drp_DeviceGroup.SelectedValue);
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, Session["objSystemUser"] as SystemUser);
        string strDeviceIds = "";
        foreach (GridDataItem gridItem in Grid_Device.SelectedItems)
        {
            strDeviceIds = strDeviceIds + gridItem["DeviceId"].Text + ",";

        }

        objDeviceManagementOperationDAL.UploadUsersFromOneDeviceToAnother(intDeviceGroupDeviceId,strDeviceIds);
        MessageBox("Command Submitted." );
    }

    /// <summary>
    /// Resolves the serial number of one device (the last selected row, or id 0 with no selection)
    /// and queues a password change with the old and new passwords as typed.
    /// </summary>
    protected void btn_ChangePasswordSpeedFace_OnClick(object sender, EventArgs e)
    {
        int DeviceId = 0;
        foreach (GridDataItem gridItem in Grid_Device.SelectedItems)
        {
            DeviceId = Convert.ToInt32(gridItem["DeviceId"].Text);
        }
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, Session["objSystemUser"] as SystemUser);
        DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        string strDeviceSerialNumber = objDeviceDAL.GetDeviceSerialNumbersByIds(DeviceId.ToString());
        objDeviceManagementOperationDAL.ChangePasswordSpeedFace(strDeviceSerialNumber, txtOldPassword.Text, txtNewPassword.Text);
        MessageBox("Command Submitted.");
    }

    protected void btn_ChangeValue_OnClick(object sender, EventArgs e)
    {
        string strValue = txt_Value.Text.Trim();
        if (strValue == "")
        {
            MessageBox("Value cannot be blank.");
            return;
        }
        foreach (GridDataItem gridItem in Grid_Device.SelectedItems)
        {
            string strDeviceId = gridItem["DeviceId"].Text;
            string strDeviceSName = gridItem["DeviceSName"].Text;
            string strDeviceSerialNumbers = gridItem["SerialNumber"].Text;

            string strAction = hdn_ActionName.Value;
            string Title = "";
            string DeviceCommand = "";
            if (strAction == "Change GateWay")
            {
                Title = "Change GateWay for Device-" + strDeviceSName;
                DeviceCommand = "SET OPTION GATEIPAddress=" + strValue;
            }
            else if (strAction == "Change IpAddress")
            {
                Title = "Change IpAddress for Device-" + strDeviceSName;
                DeviceCommand = "SET OPTION IPAddress=" + strValue;
                
            }
            else if (strAction == "Change SubNetMask")
            {
                Title = "Change SubNetMask for Device-" + strDeviceSName;
                DeviceCommand = "SET OPTION NetMask=" + strValue;

            }
            else if (strAction == "Change WebServerIP")
            {
                Title = "Change WebServerIP for Device-" + strDeviceSName;
                DeviceCommand = "SET OPTION WebServerIP=" + strValue;
            }
            else if (strAction == "Change WebServerURLModel")
            {
                Title = "Change WebServerURLModel for Device-" + strDeviceSName;
                DeviceCommand = "SET OPTION WebServerURLModel=" + strValue;
            }
            else if (strAction == "Change WebServerURL")
            {
                Title = "Change WebServerURL for Device-" + strDeviceSName;
                // The URL action writes the ICLOCKSVRURL option, not an option named after the
                // menu text.
                DeviceCommand = "SET OPTION ICLOCKSVRURL=" + strValue;
            }
            else if (strAction == "Change WebServerPort")
            {
                Title = "Change WebServerPort for Device-" + strDeviceSName;
                DeviceCommand = "SET OPTION WebServerPort=" + strValue;
            }
            else if (strAction == "Change WebServerURLAllDetails")
            {
                WebServerURLAllDetails(strDeviceSerialNumbers, strDeviceSName, strValue);
                continue;
            }
            // Row for the device command queue: status "Pending", creation time formatted
            // "yyyy-MM-dd HH:mm:ss" from the server clock, and a fixed execution date of
            // 1900-01-01.
            Hashtable htTblDataDestination = new Hashtable();
            htTblDataDestination.Add("Title", Title);
            htTblDataDestination.Add("DeviceCommand", DeviceCommand);
            htTblDataDestination.Add("SerialNumber", strDeviceSerialNumbers);
            htTblDataDestination.Add("Status", "Pending");
            htTblDataDestination.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htTblDataDestination.Add("ExecutionDate", "1900-01-01");
            DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
            objDeviceDAL.AddDeviceCommand(htTblDataDestination, "", "");
        }
        MessageBox("Command Submitted for Execution Successfully.");
    }

    /// <summary>
    /// Passes the serial number, the entered URL and the fixed arguments "1" and "80" to the DAL.
    /// DeviceSName is accepted but not passed on.
    /// </summary>
    private void WebServerURLAllDetails(string SerialNumber, string DeviceSName,string  ICLOCKSVRURL)
    {
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, Session["objSystemUser"] as SystemUser);
        objDeviceManagementOperationDAL.SetAllDetailsForWebURL(SerialNumber, "1", ICLOCKSVRURL, "80");
    }

    /// <summary>
    /// Excel export: edit and delete columns are hidden first. IgnorePaging exports all rows rather
    /// than the current page, and only data is written, opening in a new window.
    /// </summary>
    protected void Grid_Device_OnItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            HideColumnwhileExport();
            Grid_Device.ExportSettings.IgnorePaging = true;
            Grid_Device.ExportSettings.ExportOnlyData = true;
            Grid_Device.ExportSettings.OpenInNewWindow = true;
            Grid_Device.MasterTableView.ExportToExcel();
        }
    }

    private void HideColumnwhileExport()
    {
        if (Grid_Device.MasterTableView.GetColumn("EditColumn") != null)
        {
            Grid_Device.MasterTableView.GetColumn("EditColumn").Visible = false;
        }
        if (Grid_Device.MasterTableView.GetColumn("DeleteColumn") != null)
        {
            Grid_Device.MasterTableView.GetColumn("DeleteColumn").Visible = false;
        }
    }
    #endregion

    /// <summary>
    /// Returns "" for an empty string or any date before 1910-01-01, which covers the 1900-01-01
    /// placeholder used elsewhere in this class. Other values are reformatted as "dd-MMM-yyyy
    /// HH:mm". A non-date string makes Convert.ToDateTime throw.
    /// </summary>
    public string ParseLastPing(string LastCheckDate)
    {
        if (LastCheckDate != "")
        {
            if (Convert.ToDateTime(LastCheckDate) < Convert.ToDateTime("1910-01-01"))
            {
                return "";
            }
            else
            {

                return Convert.ToDateTime(LastCheckDate).ToString("dd-MMM-yyyy HH:mm");
            }
        }
        else
        {
            return "";
        }
    }
    /// <summary>
    /// Status text from seconds since the last check. An empty date becomes 1900-01-01, which
    /// always exceeds the timeout, and an empty timeout defaults to 600 seconds. The offline test
    /// comes first, so a blacklisted device that is also overdue reports "offline". For example,
    /// with timeout 600, a device last seen 700 s ago is offline, and one seen 100 s ago with
    /// IsBListed "1" is "Suspended".
    /// </summary>
    public string DeviceStatus(string LastCheckDate, string TimeOut, string IsBListed)
    {
        WriteLog("LastCheckDate - " + LastCheckDate);
        WriteLog("TimeOut - " + TimeOut);
        if (LastCheckDate == "")
        {
            LastCheckDate = "1900-01-01";
        }
        if (TimeOut == "")
        {
            TimeOut = "600";
        }
        if (eTimeMate_Library.CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Second, LastCheckDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) > Convert.ToInt32(TimeOut))
        {
            return "offline";
        }
        else if (IsBListed == "1")
        {
            return "Suspended";
        }
        else
        {
            return "online";
        }
    }
  

    /// <summary>
    /// Colour version of the same check: Red for overdue, DarkGray for blacklisted, Green
    /// otherwise. Here an empty timeout defaults to 300 seconds rather than 600. Any parse or
    /// conversion error is caught and yields Red.
    /// </summary>
    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut, string IsBListed)
    {
        System.Drawing.Color returnColor = new System.Drawing.Color();     
        try
        {           
            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "300";
            }
            if (string.IsNullOrEmpty(LastCheckDate))
            {
                LastCheckDate = "1900-01-01";
            }
            if (eTimeMate_Library.CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                returnColor =  System.Drawing.Color.Red;
            }
            else if (IsBListed == "1")
            {
                returnColor =  System.Drawing.Color.DarkGray;
            }
            else
            {
                returnColor =  System.Drawing.Color.Green;
            }

        }
        catch(Exception ex)
        {
            WriteLog("Error - " + ex.Message);
            returnColor =  System.Drawing.Color.Red;
        }
        return returnColor;
    }
    private void WriteLog(string strMessage)
    {
    }

    #region "Dialog Box"
    /// <summary>
    /// To Show alert Message
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str,string InformationIcon="Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure") { 
            RadWindowManager1.RadAlert(str, 400, 40, "Device", "");
        }
        else
        {   
            RadWindowManager1.RadAlert(str, 400, 40, "Device", "","Images//success.png");
        }
    }
    /// <summary>
    /// Deletes the device, with its logs, whose id is held in Session["DeviceId"]. It then clears
    /// that key, so a repeated click does nothing, rebinds the grid and shows the DAL's message.
    /// </summary>
    protected void HiddenButton_Click(object sender, System.EventArgs e)
    {
        string strde = "";
        if (Session["DeviceId"] != null)
        {
            string strDeviceId = Convert.ToString(Session["DeviceId"]);

            DeviceDAL objDeviceDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
            strde = objDeviceDAL.DeleteDeviceWithLogs(Convert.ToInt32(strDeviceId));
            Session["DeviceId"] = null;
            Grid_Device.Rebind();
            MessageBox(strde);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
    }


    #endregion

    /// <summary>
    /// Rebinding raises NeedDataSource, which rereads txt_SelectDevices and applies the serial
    /// filter.
    /// </summary>
    protected void btn_FilterWtiDevice_Click(object sender, EventArgs e)
    {
        Grid_Device.Rebind();
    }
}
