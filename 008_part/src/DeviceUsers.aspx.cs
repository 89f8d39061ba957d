/*
 * Lists the users enrolled on one biometric device and queues commands that change them on the
 * device. On first load the page may clear the device's cached live user list and queue a command
 * asking the device for its user list. The grid's data callback then shows either that live list
 * or rows built from stored bio and fingerprint records, depending on the IsShowLiveUsers setting
 * and the device model. Edit, delete and block/unblock actions build a command in the format the
 * configured device type uses: a tab-separated text line, a length-framed JSON buffer, or a
 * CommonFunction byte buffer. Each command is handed to DeviceDAL with status Pending. Every data
 * access uses the session's SystemUser, and most paths read DeviceId, SerialNumber and DeviceModel
 * from the query string.
 */
using System;
using FKDataHS200;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

using System.Web;
using System.Web.UI.WebControls;
using System.Drawing;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using log4net;
using eTimeMate_Library;
using Telerik.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class DeviceUsers : System.Web.UI.Page
{
    /// <summary>
    /// Class-level logger named after the declaring type.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    protected void Page_Load(object sender, EventArgs e)
    {           

        // The command is queued only on the first request, so paging, editing and other postbacks
        // do not clear the live user list and re-queue the request each time.
        if (!IsPostBack)
        {
          
            CheckForLiveUsers();

        }
    }

    /// <summary>
    /// Expects DeviceModel, SerialNumber and DeviceId in the query string; calling ToString on a
    /// missing one throws a NullReferenceException. Nothing is queued unless the IsShowLiveUsers
    /// setting equals 1.
    /// </summary>
    private void CheckForLiveUsers()
    {
        SettingsDAL objDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        int IsShowLiveUsers = objDAL.GetSettingsScalerInt("MasterSettings", "IsShowLiveUsers", "");
        string DeviceModel = Request.QueryString["DeviceModel"].ToString();           

        string HDeviceCommand = "";
        string DeviceCommand = "";
        string SerialNumber = Request.QueryString["SerialNumber"].ToString();
        string DeviceId = Request.QueryString["DeviceId"].ToString();

        string Title = "Get All Users for Device-" + SerialNumber;
        if (IsShowLiveUsers == 1)
        {
            // Smart2 and Smart1 each get their own list-users command text. Smart3 leaves without
            // queuing anything or touching the status label. Any other model keeps both command
            // strings empty.
            if (DeviceModel == "Smart2")
            {
                DeviceCommand = "GET_USER_ID_LIST";
                HDeviceCommand = "ViewUsersInDevice";
            }
            else if (DeviceModel == "Smart1")
            {
                DeviceCommand = "2003";
                HDeviceCommand = "ViewUsersInDevice";
            }
            else if (DeviceModel == "Smart3")
            {
                return;
            }
          
           
           


            Hashtable DeviceCommandFields = new Hashtable();
            DeviceCommandFields.Add("Title", Title);
            DeviceCommandFields.Add("DeviceCommand", DeviceCommand);
            DeviceCommandFields.Add("HDeviceCommand", HDeviceCommand);
            DeviceCommandFields.Add("SerialNumber", SerialNumber);
            DeviceCommandFields.Add("Status", "Pending");
            DeviceCommandFields.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            DeviceCommandFields.Add("ExecutionDate", "1900-01-01");
            DeviceCommandFields.Add("CmdParmStr", "");
            DeviceDAL objDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The old live rows for this device are deleted before the request is queued, so the
            // grid shows only what the device sends back for this request.
            objDAL1.DeleteLiveUsersByDeviceId(DeviceId);
            objDAL1.AddDeviceCommand(DeviceCommandFields, "","");

            DeviceDAL objDAL2 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Shows the latest command status for the serial number in traffic-light colours:
            // Pending red, Running orange, Success green. Any other status text keeps the label's
            // existing colour.
            string Status = objDAL2.GetDeviceCommandStatus(SerialNumber);
            if (Status == "Pending")
            {
                lbl_CommandStatus.ForeColor = Color.Red;
            }
            else if (Status == "Running")
            {
                lbl_CommandStatus.ForeColor = Color.Orange;
            }
            else if (Status == "Success")
            {
                lbl_CommandStatus.ForeColor = Color.Green;
            }
            lbl_CommandStatus.Text = Status;
        }       
    }

    /// <summary>
    /// Runs on every grid bind, including the Rebind from the blocked-user checkbox. It uses the
    /// same test as CheckForLiveUsers, so Smart3 devices always fall back to the stored records.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        SettingsDAL objDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        int IsShowLiveUsers = objDAL.GetSettingsScalerInt("MasterSettings", "IsShowLiveUsers", "");
        string DeviceModel = Request.QueryString["DeviceModel"].ToString();

        if (IsShowLiveUsers == 1 && DeviceModel != "Smart3")
        {
            PopulateLiveBioUsers();
        }
        else
        {
            PopulateBioUsers();
        }
    }

    private void WriteLog(string strError)
    {
        return;
    }

    /// <summary>
    /// Builds the grid rows from stored records rather than from the device. It produces one row
    /// per distinct device user code, with company and department names resolved and fingerprints
    /// counted.
    /// </summary>
    private void PopulateBioUsers()
    {
        DataGridDAL objDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string DeviceId = Request.QueryString["DeviceId"];
        long DeviceIdValue;
        // Parsing into a long and writing the number back means only digits reach the filter
        // strings below. An empty or non-numeric DeviceId becomes "0".
        long.TryParse(DeviceId, out DeviceIdValue);
        DeviceId = DeviceIdValue.ToString();
        string SerialNumber = Request.QueryString["SerialNumber"];
        string WhereClause = "EmployeesBio.DeviceId=" + DeviceId + " and Employees.Status='Working'";
        string UsersFPWhereClause = "usersfp.DeviceId=" + DeviceId;

        DataTable dtBio = objDAL.getDataGridRecords("EmployeesPushDeviceBio", WhereClause, "", "", "");

        WriteLog("Got EmployeeBio Data count - " + dtBio.Rows.Count);


        DataRow[] drwBio;

        // With the blocked-user box ticked, only rows with IsUserBlock=1 are kept. When none
        // match, an empty table with just the EmployeeCodeInDevice column replaces the data, so
        // the distinct step below still finds its column and yields no rows.
        if (chk_ShowBlockUser.Checked == true)
        {

            drwBio = dtBio.Select("IsUserBlock=1");
            if (drwBio.Length > 0)
            {
                dtBio = drwBio.CopyToDataTable();
            }
            else
            {
                dtBio = new DataTable();
                dtBio.Columns.Add("EmployeeCodeInDevice", typeof(string));
            }
        }


        string WhereClause1 = " Status='Working' ";
        // Loads all working employees once, along with every company and department row. Each
        // device user is then matched against these in memory instead of querying per user.
        DataTable dtEmployeeUsers = objDAL.getDataGridRecordsWithMaxRecords("Employee", WhereClause1, 0, "", "", "", "");
        WriteLog("Got Employees  Data count - " + dtEmployeeUsers.Rows.Count);

        DataTable dtCompany = objDAL.getDataGridRecords("Company", "", "", "", "");
        DataTable dtDepartment = objDAL.getDataGridRecords("CompanyDepartment", "", "", "", "");


        // This column set matches the aliases in PopulateLiveBioUsers' query, so the grid binds to
        // the same column names whichever source fills it.
        DataTable dtEmployeesPushDevice = new DataTable();
        dtEmployeesPushDevice.Columns.Add("EmployeeCodeInDevice");
        dtEmployeesPushDevice.Columns.Add("EmployeeCode");
        dtEmployeesPushDevice.Columns.Add("EmployeeName");
        dtEmployeesPushDevice.Columns.Add("Company");
        dtEmployeesPushDevice.Columns.Add("Department");
        dtEmployeesPushDevice.Columns.Add("Privilege");
        dtEmployeesPushDevice.Columns.Add("DetailedPrivilege");
        dtEmployeesPushDevice.Columns.Add("FPCount");
        dtEmployeesPushDevice.Columns.Add("IsPassword");
        dtEmployeesPushDevice.Columns.Add("CardNumber");
        dtEmployeesPushDevice.Columns.Add("BioPassword");
        dtEmployeesPushDevice.Columns.Add("FPs");
        dtEmployeesPushDevice.Columns.Add("FPIndexes");
        dtEmployeesPushDevice.Columns.Add("BioVersion");
        dtEmployeesPushDevice.Columns.Add("EmployeeDeviceName");
        dtEmployeesPushDevice.Columns.Add("SerialNumber");

        //Get Unique EmployeeCodeInDevice
        DataTable dtUsers = dtBio.DefaultView.ToTable(true, "EmployeeCodeInDevice");
        
        
        //Enumerate Employee
        foreach (DataRow dtREmployee in dtUsers.Rows)
        {
            // Each device user code is handled in its own try block. An exception while building
            // one row, such as First finding no bio row or a missing company, leaves that user out
            // and moves on to the next code.
            WriteLog("Started Fetching for Employee - " + dtREmployee["EmployeeCodeInDevice"].ToString());

            try
            {
                string EmployeeCodeInDevice = dtREmployee["EmployeeCodeInDevice"].ToString();
                DataRow dtREmployeesPushDevice = dtEmployeesPushDevice.NewRow();

                dtREmployeesPushDevice["EmployeeCodeInDevice"] = EmployeeCodeInDevice;
                EmployeeDAL objDAL1 = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                // The per-user fingerprint and bio records are fetched by code and device. dtBio
                // is reassigned here, which is harmless because dtUsers was already taken from the
                // earlier filtered table.
                DataTable dtUsersfp = objDAL1.GetEmployeeUserFPs(EmployeeCodeInDevice, Convert.ToInt16(DeviceId));

                dtBio = objDAL1.GetEmployeeBios(EmployeeCodeInDevice,Convert.ToInt16(DeviceId));
                DataRow drUserBio = dtBio.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").First();
                DataRow[] drwUsersfp = dtUsersfp.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'");
                DataRow drwEmployeeUsers = dtEmployeeUsers.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").FirstOrDefault();
                // Only working employees were loaded into dtEmployeeUsers.
                if (drwEmployeeUsers["Status"].ToString() == "Resigned") continue;
                int FPCount = 0;

                string EmployeeName = "";
                string DeviceUserName = "";
                string Privilege = "";
                string DetailedPrivilege = "";
                string CardNumber = "";
                string BioPassword = "";
                string IsPassword = "";
                string FPs = "";
                string FPIndexes = "";                
                string BioVersion = "";

                string EmployeeCode = "";
                string Company = "";
                string Department = "";

                if (drwEmployeeUsers != null)
                {
                    EmployeeName = drwEmployeeUsers["EmployeeName"].ToString();
                    EmployeeCode = drwEmployeeUsers["EmployeeCode"].ToString();
                    // The company and department short names come from the first row matching the
                    // employee's IDs. An employee whose ID has no matching row throws here and is
                    // skipped by the catch.
                    Company = dtCompany.Select("CompanyId=" + drwEmployeeUsers["CompanyId"].ToString())[0]["CompanySName"].ToString();
                    Department = dtDepartment.Select("DepartmentId=" + drwEmployeeUsers["DepartmentId"].ToString())[0]["DepartmentSName"].ToString();
                    WriteLog("Got Company,Department");
                }


                Privilege = drUserBio["Privilege"].ToString();
                // Privilege "0" is shown as Common User, and "2" or "14" as Administrator. Any
                // other value leaves DetailedPrivilege empty while the raw value stays in
                // Privilege.
                if (drUserBio["Privilege"].ToString() == "0") DetailedPrivilege = "Common User";
                else if (drUserBio["Privilege"].ToString() == "2" || drUserBio["Privilege"].ToString() == "14") DetailedPrivilege = "Administrator";
                WriteLog("Got Privilege");
                CardNumber = drUserBio["CardNumber"].ToString();
                BioPassword = drUserBio["BioPassword"].ToString().Trim();
                // A password made only of spaces is trimmed to empty and counts as "No".
                IsPassword = BioPassword != "" ? "Yes" : "No";
                WriteLog("Got Bio details ");



                List<int> fids = new List<int>();
                // Counts distinct non-face biometric indexes. A null BioType is treated as a
                // fingerprint, and a null FID is held as 0 for de-duplication but never counted.
                // Example: rows with FID 1, 1, 3 (BioType null) and 5 (Face) give FPCount 2 and
                // FPIndexes "1$3$".
                foreach (DataRow row in drwUsersfp)
                {
                    int tmpFid = (row["FID"] == DBNull.Value) ? 0 : Convert.ToInt32(row["FID"]);

                    string BioType = (row["BioType"] == DBNull.Value) ? "FP" : Convert.ToString(row["BioType"]);

                    if (BioType == "Face") continue;

                    if (fids.IndexOf(tmpFid) < 0)
                    {
                        fids.Add(tmpFid);
                        if (row["FID"].ToString() != "")
                        {
                            FPCount = FPCount + 1;
                            FPIndexes = FPIndexes + row["FID"].ToString() + "$";
                        }
                    }

                }

                dtREmployeesPushDevice["EmployeeName"] = EmployeeName;
                dtREmployeesPushDevice["EmployeeCode"] = EmployeeCode;
                dtREmployeesPushDevice["Company"] = Company;
                dtREmployeesPushDevice["Department"] = Department;
                dtREmployeesPushDevice["Privilege"] = Privilege;
                dtREmployeesPushDevice["DetailedPrivilege"] = DetailedPrivilege;
                dtREmployeesPushDevice["FPCount"] = FPCount;
                dtREmployeesPushDevice["IsPassword"] = IsPassword;
                dtREmployeesPushDevice["CardNumber"] = CardNumber;
                dtREmployeesPushDevice["BioPassword"] = BioPassword;
                // FPs, BioVersion and the device name are always empty in this path.
                dtREmployeesPushDevice["FPs"] = FPs;
                dtREmployeesPushDevice["FPIndexes"] = FPIndexes;
                dtREmployeesPushDevice["BioVersion"] = BioVersion;
                dtREmployeesPushDevice["EmployeeDeviceName"] = DeviceUserName;
                dtREmployeesPushDevice["SerialNumber"] = SerialNumber;



                dtEmployeesPushDevice.Rows.Add(dtREmployeesPushDevice);
                WriteLog("Filled in Bio table ");
            }
            catch (Exception)
            {
            }
        }


       
        Grid_Users.DataSource = dtEmployeesPushDevice;

        SetCustomText();


    }

    /// <summary>
    /// Binds the grid to the user list the device reported, stored in LiveUsersInDevice, after
    /// refreshing the command status label the same way CheckForLiveUsers does.
    /// </summary>
    private void PopulateLiveBioUsers()
    {
        string SerialNumber = Request.QueryString["SerialNumber"].ToString();
        DeviceDAL objDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string Status = objDAL1.GetDeviceCommandStatus(SerialNumber);
        if (Status == "Pending")
        {
            lbl_CommandStatus.ForeColor = Color.Red;
        }
        else if (Status == "Running")
        {
            lbl_CommandStatus.ForeColor = Color.Orange;
        }
        else if (Status == "Success")
        {
            lbl_CommandStatus.ForeColor = Color.Green;
        }
        lbl_CommandStatus.Text = Status;
        DataGridDAL objDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string DeviceId = Request.QueryString["DeviceId"];
        long DeviceIdValue;
        long.TryParse(DeviceId, out DeviceIdValue);
        // Reduced to digits in the same way as in PopulateBioUsers, because DeviceId is
        // concatenated into the SQL text below. A non-numeric value queries device 0.
        DeviceId = DeviceIdValue.ToString();
        SettingsDAL objDALs = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Column hiding below follows the device type from settings, not the DeviceModel query
        // parameter that chose this path.
        string DeviceType = objDALs.GetDeviceType("");

        string DeviceInfo = objDAL1.GetDeviceInfobySerialNumber(SerialNumber);

        string fk_bin_data_lib = "";
        // The device info must be JSON text, or Parse throws. fk_bin_data_lib is optional and
        // stays empty when the key is absent.
        JObject DeviceDetail = JObject.Parse(DeviceInfo);
        if(DeviceDetail["fk_bin_data_lib"] != null)
        {
            fk_bin_data_lib = DeviceDetail["fk_bin_data_lib"].ToString();
        }

        if (DeviceType == "Smart3")
        {
            Grid_Users.Columns.FindByUniqueName("FPCount").Display = false;
        }
        else if(DeviceType == "Smart2")
        {
            Grid_Users.Columns.FindByUniqueName("EmployeeName").Display = false;

            // Compared case-insensitively through ToUpper. For this library value the password and
            // card columns are hidden as well.
            if (fk_bin_data_lib.ToUpper() == "FKDATAHS100")
            {
                Grid_Users.Columns.FindByUniqueName("IsPassword").Display = false;
                Grid_Users.Columns.FindByUniqueName("CardNumber").Display = false;
            }
        }
 

        // Aliases the live table onto the same column names as the stored-record table. idd fills
        // both code columns, and is_admin fills both privilege columns, so the edit form's
        // privilege mapping sees the raw device value.
        string strQuery = "select idd as EmployeeCodeInDevice,idd as EmployeeCode,name as EmployeeName,is_admin as Privilege,is_admin as DetailedPrivilege,fingersign as FPCount,passd as BioPassword,'' as FPs,'' as FPIndexes,'' as BioVersion,name as EmployeeDeviceName,SerialNumber,cardid as CardNumber from LiveUsersInDevice where DeviceId=" + DeviceId;
            DataTable dtEmployeesPushDevice = new DataTable();
                    dtEmployeesPushDevice.Columns.Add("EmployeeCodeInDevice");
                    dtEmployeesPushDevice.Columns.Add("EmployeeCode");
                    dtEmployeesPushDevice.Columns.Add("EmployeeName");
                    dtEmployeesPushDevice.Columns.Add("Company");
                    dtEmployeesPushDevice.Columns.Add("Department");
                    dtEmployeesPushDevice.Columns.Add("Privilege");
                    dtEmployeesPushDevice.Columns.Add("DetailedPrivilege");
                    dtEmployeesPushDevice.Columns.Add("FPCount");
                    dtEmployeesPushDevice.Columns.Add("IsPassword");
                    dtEmployeesPushDevice.Columns.Add("CardNumber");
                    dtEmployeesPushDevice.Columns.Add("BioPassword");
                    dtEmployeesPushDevice.Columns.Add("FPs");
                    dtEmployeesPushDevice.Columns.Add("FPIndexes");
                    dtEmployeesPushDevice.Columns.Add("BioVersion");
                    dtEmployeesPushDevice.Columns.Add("EmployeeDeviceName");
                    dtEmployeesPushDevice.Columns.Add("SerialNumber");


        DataGridDAL objDALEmployees = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The pre-shaped table is passed by ref with the query, and the grid is bound to it
        // afterwards.
        objDALEmployees.getDataGridRecordsWithSQL(strQuery, ref dtEmployeesPushDevice, "");

        
        Grid_Users.DataSource = dtEmployeesPushDevice;
        SetCustomText();
    }

    /// <summary>
    /// Rewrites grid column headers with labels from app settings. Once a header is replaced its
    /// original word no longer matches, so repeated calls after each bind do not stack. When a
    /// setting is missing, String.Replace receives null and removes the matched words from the
    /// header.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

        foreach (GridColumn item in Grid_Users.Columns)
        {
            item.HeaderText = item.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// Narrows the filter boxes of four columns, which must exist in the grid. It also replaces the
    /// pager's page-size choices with a fixed list.
    /// </summary>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridFilteringItem)
        {
            GridFilteringItem filteringItem = e.Item as GridFilteringItem;
            TextBox txtDate = filteringItem["DetailedPrivilege"].Controls[0] as TextBox;
            txtDate.Width = Unit.Pixel(55);

            TextBox txtDateFPCount = filteringItem["FPCount"].Controls[0] as TextBox;
            txtDateFPCount.Width = Unit.Pixel(55);

            TextBox txtDateIsPassword = filteringItem["IsPassword"].Controls[0] as TextBox;
            txtDateIsPassword.Width = Unit.Pixel(55);


            TextBox txtCardNumber = filteringItem["CardNumber"].Controls[0] as TextBox;
            txtCardNumber.Width = Unit.Pixel(60);

        }

        if (e.Item is GridPagerItem)
        {
           
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            //We want to add items for 10, 50, 100, 500 and 800

            Dictionary<string, string> items = new Dictionary<string, string>();
            items.Add("10", "10");
            items.Add("50", "50");
            items.Add("100", "100");
            items.Add("500", "500");
            items.Add("800", "800");


            //First clear the existing items
            PageSizeComboBox.Items.Clear();
            //Now add the items one by one
            foreach (KeyValuePair<string, string> entry in items)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = entry.Key;
                item.Value = entry.Value;
                RadComboBoxItem radItem = item;
                // Ties each item to its owning table view through the ownerTableViewId attribute,
                // the same attribute the grid's built-in page-size items carry.
                radItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(radItem);
            }

            //Set the current PageSize as selected in the items combo
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

         
        }
    }
    /// <summary>
    /// Pre-fills the edit form from the row's data key values. A negative item index, meaning no
    /// bound row, leaves the code at "0" and nothing is filled.
    /// </summary>
    protected void Grid_User_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem edit = e.Item as GridEditableItem;
            string EmployeeCodeInDevice = "0";
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeCodeInDevice = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeCodeInDevice"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;


            if (EmployeeCodeInDevice != "0")
            {
                TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
                DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
                TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
                TextBox txt_EmployeeDeviceName = editform.FindControl("txt_EmployeeDeviceName") as TextBox;

                Label lbl_SeriaNumber = editform.FindControl("lbl_SeriaNumber") as Label;
                TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
                TextBox txt_CardNumber = editform.FindControl("txt_CardNumber") as TextBox;

                int index = 0;

                // Maps the row's raw or named privilege to the dropdown. "Normal User", "USER" and
                // unlisted values select index 0, while "MANAGER", "Administrator", "2", "14" and
                // "192" select index 1.
                string DetailedPrivilege = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["Privilege"].ToString();
                if (DetailedPrivilege == "Normal User")
                {
                    index = 0;
                }
                else if (DetailedPrivilege == "USER")
                {
                    index = 0;
                }
                else if (DetailedPrivilege == "MANAGER")
                {
                    index = 1;
                }
                else if (DetailedPrivilege == "Administrator" || DetailedPrivilege == "2" || DetailedPrivilege == "14" || DetailedPrivilege == "192")
                {
                    index = 1;
                }
                txt_Name.Text = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeName"].ToString();
                drp_Privilege.SelectedIndex = index;
                txt_EmployeeCodeInDevice.Text = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeCodeInDevice"].ToString();
                txt_EmployeeDeviceName.Text = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeDeviceName"].ToString();

                txt_Password.Text = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["BioPassword"].ToString();
                txt_CardNumber.Text = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CardNumber"].ToString();

                lbl_SeriaNumber.Text = ((Hashtable)edit.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SerialNumber"].ToString();
            }
        }
    }
    protected void Grid_User_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancels the grid's own update handling. Saving here means queuing a device command,
            // not writing the grid's data source.
            e.Canceled = true;
            GridEditableItem destItem = e.Item as GridEditableItem;
            string EmployeeCodeInDevice = "0";
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeCodeInDevice = ((Hashtable)destItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeCodeInDevice"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;




            SaveDeviceCommandDetails(editform, EmployeeCodeInDevice);
        }

    }

    /// <summary>
    /// Chooses the command format from the configured device type. Smart4 and Smart1 use the binary
    /// 2102 command, Smart2 uses the JSON SET_USER_INFO command, and every other type uses the
    /// tab-separated text command.
    /// </summary>
    private void SaveDeviceCommandDetails(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        SettingsDAL objDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string DeviceType = objDAL.GetDeviceType("");
        if (DeviceType == "Smart4" || DeviceType == "Smart1")
        {
            UpdateUserDetailsVSeries(editform, EmployeeCodeInDevice);
        }
        else if (DeviceType == "Smart2")
        {
            UpdateUserDetailsNSeries(editform, EmployeeCodeInDevice);
        }
        else
        {
            UpdateUserDetailsKSeries(editform, EmployeeCodeInDevice);
        }
    }

    /// <summary>
    /// Builds a SET_USER_INFO command whose parameter string is a framed JSON header followed by
    /// framed password and card values.
    /// </summary>
    private void UpdateUserDetailsNSeries(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        TextBox txt_EmployeeDeviceName = editform.FindControl("txt_EmployeeDeviceName") as TextBox;

        Label lbl_SeriaNumber = editform.FindControl("lbl_SeriaNumber") as Label;
        TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
        TextBox txt_CardNumber = editform.FindControl("txt_CardNumber") as TextBox;
        DeviceDAL objDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Biometric objBio = objDAL1.GetDeviceDetailsbySerialNumber(lbl_SeriaNumber.Text.Trim(), "");

        CommonFunction.ConvertStringToBytes("");

        string DeviceCommand = "SET_USER_INFO";
        string serial_numberHysoon = lbl_SeriaNumber.Text;
        string TitleHysoon = "Update User " + EmployeeCodeInDevice;        

        string User = "";
        // DropDownList.Text returns the selected value, so only the value "2" maps to MANAGER.
        // Every other choice is sent as USER.
        if(drp_Privilege.Text == "2")
        {
            User = "MANAGER";
        }
        else
        {
            User = "USER";
        }
        JObject jObject = new JObject();
        jObject.Add("user_id", EmployeeCodeInDevice);
        jObject.Add("user_name", txt_EmployeeDeviceName.Text);
        jObject.Add("user_privilege", User);

        List<EnrollData> objEnrollData = new List<EnrollData>();
            EnrollData obj;
       
        
        // Backup number 10 marks a password entry and 11 a card entry. Only fields with non-blank
        // text get an entry.
        if (!string.IsNullOrWhiteSpace(txt_Password.Text))
        {
            obj = new EnrollData();
            obj.BackupNumber = 10;

            objEnrollData.Add(obj);
        }

        if (!string.IsNullOrWhiteSpace(txt_CardNumber.Text))
        {
            obj = new EnrollData();
            obj.BackupNumber = 11;

            objEnrollData.Add(obj);
        }

        int i = 1;
       

        // Each entry names its payload with a placeholder BIN_1, BIN_2 in list order. The payloads
        // are appended after the JSON in that same order below. Only 10 and 11 are ever added
        // here, so no entry is skipped by the 15 test.
        JArray enroll_data_array = new JArray();

        for (int j = 0; j < objEnrollData.Count; j++)
            {
                JObject FPEnrollTempData = new JObject();
                obj = objEnrollData[j];
                if (obj.BackupNumber != 15)////15 finger print
                {
                    FPEnrollTempData.Add("backup_number", obj.BackupNumber);
                
                    string BinData = "BIN_" + Convert.ToString(i);

                    FPEnrollTempData.Add("enroll_data", BinData);

                    enroll_data_array.Add(FPEnrollTempData);
                    i++;
                }
            }

        // The array is left out of the JSON when neither password nor card was given.
        if (objEnrollData.Count > 0)
            {
                jObject.Add("enroll_data_array", enroll_data_array);
            }

            byte[] json1 = new byte[0];
            byte[] jsonData = new byte[0];

            byte[] mbytCurEnrollData1;

            if (!string.IsNullOrWhiteSpace(txt_Password.Text))
            {
                mbytCurEnrollData1 = new byte[0];
                CreateBSCommBufferFromString(txt_Password.Text, out mbytCurEnrollData1);
                ConcateByteArray(ref json1, mbytCurEnrollData1);
            }

            if (!string.IsNullOrWhiteSpace(txt_CardNumber.Text))
            {
                mbytCurEnrollData1 = new byte[0];
                CreateBSCommBufferFromString(txt_CardNumber.Text, out mbytCurEnrollData1);
                ConcateByteArray(ref json1, mbytCurEnrollData1);
            }


            // Example with both password and card set: the final bytes are [JSON frame][password
            // frame][card frame], matching BIN_1 and BIN_2. CommonFunction then turns the bytes
            // into the stored text form.
            string tempData = jObject.ToString(Formatting.None);

            CreateBSCommBufferFromString(tempData, out jsonData);

            ConcateByteArray(ref jsonData, json1);

            string DeviceCommandString = CommonFunction.ConvertBytesToString(jsonData);



        DeviceDAL objDAL3 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDAL3.AddDeviceCommandHysoon(TitleHysoon, EmployeeCodeInDevice, DeviceCommand, serial_numberHysoon, "Pending",
            System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", DeviceCommandString, "");
        // The message contains "Success", so MessageBox shows the success icon despite the
        // "Failure" argument.
        MessageBox("User Updated Successfully.", "Failure");

    }

    /// <summary>
    /// Replaces abytDest with a new array holding dest followed by src. For example, 3 bytes plus 2
    /// bytes gives 5. An empty src returns early and leaves abytDest as the same array.
    /// </summary>
    public void ConcateByteArray(ref byte[] abytDest, byte[] abytSrc)
    {
        // get total length 
        int newIndex = abytDest.Length + abytSrc.Length;
        if (abytSrc.Length == 0) return;
        byte[] result = new byte[newIndex];
        System.Buffer.BlockCopy(abytDest, 0, result, 0, abytDest.Length);
        System.Buffer.BlockCopy(abytSrc, 0, result, abytDest.Length, abytSrc.Length);

        abytDest = result;
    }

    private void UpdateUserDetailsKSeries(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        TextBox txt_EmployeeDeviceName = editform.FindControl("txt_EmployeeDeviceName") as TextBox;

        Label lbl_SeriaNumber = editform.FindControl("lbl_SeriaNumber") as Label;
        TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
        TextBox txt_CardNumber = editform.FindControl("txt_CardNumber") as TextBox;
        DeviceDAL objDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Biometric objBio = objDAL1.GetDeviceDetailsbySerialNumber(lbl_SeriaNumber.Text.Trim(), "");

        // The dropdown value is sent as the privilege, except that any item whose text contains
        // "Admin" sends the device's AdminId from its stored details instead.
        string Privilege = drp_Privilege.SelectedValue;

        if(drp_Privilege.SelectedItem.Text.Contains("Admin"))
        {
             Privilege = objBio.AdminId.ToString();
        }

        string strResultMessage = string.Empty;

        Hashtable DeviceCommandFields = new Hashtable();

        bool IsConvert = false;
        SettingsDAL objDALSettings = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        bool IsConvertToHex = objDALSettings.GetSettingsScalerBool("MasterSettings", "IsConvertToHex", "");

        if (ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
        {
            IsConvert = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);
        }

        string Title = "Update User " + txt_Name.Text;
        string DeviceCommand = "";
        // Fields are tab-separated key=value pairs in one line. ToCommandFieldValue strips tabs
        // and line breaks from each value so user input cannot split into extra fields or lines.
        DeviceCommand = "DATA UPDATE USERINFO PIN=" + ToCommandFieldValue(txt_EmployeeCodeInDevice.Text) + "\tName=" + ToCommandFieldValue(txt_Name.Text) + "\tPri=" + ToCommandFieldValue(Privilege) + "\tPasswd=" + ToCommandFieldValue(txt_Password.Text) + "\tCard=" + ToCommandFieldValue(txt_CardNumber.Text);


        DeviceCommandFields.Add("Title", "Update User " + EmployeeCodeInDevice);
        DeviceCommandFields.Add("DeviceCommand", DeviceCommand);
        DeviceCommandFields.Add("SerialNumber", lbl_SeriaNumber.Text.Trim());
        DeviceCommandFields.Add("Status", "Pending");
        DeviceCommandFields.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        DeviceCommandFields.Add("ExecutionDate", "1900-01-01");



        string strInstruction = string.Empty;


        // The string returned by AddDeviceCommand is shown as the message. It gets the success
        // icon only if it contains "Success".
        string strCmdID = objDAL1.AddDeviceCommand(DeviceCommandFields, strInstruction, "");

        MessageBox(strCmdID, "Failure");
    }


    /// <summary>
    /// Queues the binary command 2102 that sets a user's id, name and admin level. The encoder is
    /// chosen by whether the device reports new firmware.
    /// </summary>
    private void UpdateUserDetailsVSeries(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;

        Label lbl_SeriaNumber = editform.FindControl("lbl_SeriaNumber") as Label;


        DeviceDAL objD = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        bool isNewFirmware = objD.IsDeviceNewFirmware(lbl_SeriaNumber.Text, "");
        string Title = "Update User " + txt_Name.Text;
        DeviceDAL objDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string DeviceCommand = "2102";
        string CmDstring = "";

        // Privilege 64 is the default, and a dropdown value of "2" raises it to 192. 192 is one of
        // the values the edit form maps back to index 1.
        string Privilege = "64";
        if (string.IsNullOrWhiteSpace(Privilege))
        {
            Privilege = "64";
        }

        if (drp_Privilege.Text == "2")
        {
            Privilege = "192";
        }


        Dictionary<string, string> OrderedList = new Dictionary<string, string>();
        OrderedList["idd"] = EmployeeCodeInDevice;
        // Dictionary keys set through the indexer in this order are handed to the CommonFunction
        // encoder.
        OrderedList["identity_type"] = "6";
        OrderedList["name"] = txt_Name.Text;
        OrderedList["is_admin"] = Privilege;

        byte[] mbytEmpUpdate;
        if (isNewFirmware)
        {
            mbytEmpUpdate = CommonFunction.setEmployee(OrderedList);
        }
        else
        {
            mbytEmpUpdate = CommonFunction.setEmployee_Old(OrderedList);
        }


        CmDstring = CommonFunction.ConvertBytesToString(mbytEmpUpdate);

        string UpdateDeviceCommand = objDAL1.AddDeviceCommandWelsato("Update User " + txt_Name.Text, DeviceCommand, CmDstring,
            DeviceCommand, lbl_SeriaNumber.Text, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", CmDstring, "");



        DeviceCommand = "2002";
        Title = " Get User Info " + EmployeeCodeInDevice;

        byte[] mbytEmpUpdate1;
        if (isNewFirmware)
        {
            mbytEmpUpdate1 = CommonFunction.getEmployee(EmployeeCodeInDevice);
        }
        else
        {
            mbytEmpUpdate1 = CommonFunction.getEmployee_Old(EmployeeCodeInDevice);
        }

            CmDstring = CommonFunction.ConvertBytesToString(mbytEmpUpdate1);

        MessageBox(UpdateDeviceCommand, "Failure");
    }

    /// <summary>
    /// Formats a number as lowercase hex, swaps character pairs taken from the right, pads with '0'
    /// to 10 characters and wraps the result in brackets. Example: 4660 gives "1234", which becomes
    /// "3412", then "[3412000000]". With an odd digit count, the first pass hits index -1, which
    /// throws, is caught, and the last digit is kept alone.
    /// </summary>
    public void ConvertToHex(Int64 strDec, ref string strHex)
    {
        strHex = strDec.ToString("x");
        string res = "";
        var temp = strHex.ToCharArray();
        for (int i = temp.Length - 1; i >= 0 && i <= temp.Length - 1; i = i - 2)
        {

            try
            {
                res += temp[i - 1].ToString();
            }
            catch (Exception)
            {

            }

            res += temp[i];

        }
        int Length = 10 - res.Length;

        for (int i = 0; i < Length; i++)
        {
            res = res + "0";
        }
        strHex = "[" + res + "]";
    }
    protected void Grid_Users_ItemCommand(object sender, GridCommandEventArgs e)
    {

        // Hides the selection and edit columns and exports every row, ignoring paging and cell
        // formatting, to Excel in a new window.
        if (e.CommandName == "ExportToExcel")
        {
            Grid_Users.MasterTableView.GetColumn("rowselect").Visible = false;
            Grid_Users.MasterTableView.GetColumn("EditColumn").Visible = false;

            Grid_Users.ExportSettings.IgnorePaging = true;
            Grid_Users.ExportSettings.ExportOnlyData = true;
            Grid_Users.ExportSettings.OpenInNewWindow = true;
            Grid_Users.MasterTableView.ExportToExcel();
        }
    }

   
        protected void lnk_BlockUsers_OnClick(object sender, EventArgs e)
    {
        // Both handlers pass a 16-character TZ string, and UpdateUserTimeZone reduces it to a
        // group number for text devices.
        UpdateUserTimeZone("0000005000000000", "Block");
    }

    protected void lnk_UnBlockUsers_OnClick(object sender, EventArgs e)
    {

        UpdateUserTimeZone("0000000100000000", "Un Block");
    }

    /// <summary>
    /// Queues one command per selected row. Smart2 devices get an ENABLE_USER command, with "OFF"
    /// for Block and "ON" otherwise. Other types get a text USERINFO update that sets Grp.
    /// </summary>
    private void UpdateUserTimeZone(string TZ, string BlockUnBlock)
    {
        string Title = "";
        string DeviceCommand = "";
        string SerialNumber = "";
        SettingsDAL objDAL4 = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string DeviceType = objDAL4.GetDeviceType("");
        int i = 0;
        foreach (GridDataItem item in Grid_Users.SelectedItems)
        {
            i++;
            SerialNumber = ((GridEditableItem)(item))["SerialNumber"].Text;
            string EmployeeCodeInDevice = ((GridEditableItem)(item))["EmployeeCodeInDevice"].Text;
            if (DeviceType == "Smart2")
            {
                BlockUnblockUserHysoonCommand(SerialNumber, EmployeeCodeInDevice, BlockUnBlock == "Block"?"OFF":"ON");
            }
            else
            {
                Title = BlockUnBlock + " User " + EmployeeCodeInDevice;
                // Grp is the TZ string with every '0' removed. For example, "0000005000000000"
                // gives "5" and "0000000100000000" gives "1", so a TZ with other non-zero digits
                // would yield a multi-digit group.
                DeviceCommand = "DATA UPDATE USERINFO PIN=" + ToCommandFieldValue(((GridEditableItem)(item))["EmployeeCodeInDevice"].Text) + "\tName=" + ToCommandFieldValue(((GridEditableItem)(item))["EmployeeName"].Text) + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=", "").Trim();
                Hashtable DeviceCommandFields = new Hashtable();
                DeviceCommandFields.Add("Title", Title);
                DeviceCommandFields.Add("DeviceCommand", DeviceCommand);
                DeviceCommandFields.Add("SerialNumber", SerialNumber);
                DeviceCommandFields.Add("Status", "Pending");
                DeviceCommandFields.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                DeviceCommandFields.Add("ExecutionDate", "1900-01-01");
                DeviceDAL objDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                objDAL.AddDeviceCommand(DeviceCommandFields, "", "");
            }

        }

        // i counts the selected rows. With none selected, nothing has been queued and a failure
        // alert is shown instead.
        if (i == 0)
        {
            MessageBox("Please select atleast one Employee.", "Failure");
            return;
        }
        MessageBox("Command has been submitted to Device Successfully.", "Failure");
    }

    /// <summary>
    /// Queues a DELETE_USER command whose parameter is the framed JSON {"user_id":...} written as
    /// "$"-separated decimal bytes.
    /// </summary>
    private void DeleteUserHysoonCommand(string SerialNumber, string EmployeeCodeInDevice)
    {
        string user_id = EmployeeCodeInDevice;
        JObject jObject = new JObject();
        jObject.Add("user_id", user_id);

        string jsonData = jObject.ToString(Formatting.None);

        byte[] jsonData1 = new byte[0];
        CreateBSCommBufferFromString(jsonData, out jsonData1);

        string DeviceCommandString = ConvertBytesToString(jsonData1);

        string Title = "Delete User " + EmployeeCodeInDevice;
        string DeviceCommand = "DELETE_USER";

        DeviceDAL objDAL3 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDAL3.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, DeviceCommand, SerialNumber, "Pending",
            System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", DeviceCommandString, "");
    }

    /// <summary>
    /// Queues the binary 2022 delete command. The encoder is chosen by firmware in the same way as
    /// the 2102 update, and the encoded text goes in CmdParmStr.
    /// </summary>
    private void DeleteWelsatoUserCommand(string SerialNumber, string EmployeeCodeInDevice)
    {
        string DeviceCommand = "2022"; //for deleting User


        DeviceDAL objD = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        bool isNewFirmware = objD.IsDeviceNewFirmware(SerialNumber, "");
        byte[] mbytEmpUpdate;
        if (isNewFirmware)
        {
            mbytEmpUpdate = CommonFunction.delEmployee(EmployeeCodeInDevice);
        }
        else
        {
            mbytEmpUpdate = CommonFunction.delEmployee_Old(EmployeeCodeInDevice);
        }

        string Command = CommonFunction.ConvertBytesToString(mbytEmpUpdate);
        Hashtable DeviceCommandFields = new Hashtable();
        DeviceCommandFields.Add("Title", "Delete User " + EmployeeCodeInDevice);
        DeviceCommandFields.Add("DeviceCommand", DeviceCommand);
        DeviceCommandFields.Add("SerialNumber", SerialNumber);
        DeviceCommandFields.Add("Status", "Pending");
        DeviceCommandFields.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        DeviceCommandFields.Add("ExecutionDate", "1900-01-01");
        DeviceCommandFields.Add("CmdParmStr", Command);
        DeviceDAL objDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDAL.AddDeviceCommand(DeviceCommandFields, "", "");
    }

    /// <summary>
    /// The title says Disable only for "OFF". Any other mode value is titled Enable.
    /// </summary>
    private void BlockUnblockUserHysoonCommand(string SerialNumber, string EmployeeCodeInDevice, string EnableUserMode)
    {
        string user_id = EmployeeCodeInDevice;
        JObject jObject = new JObject();
        jObject.Add("user_id", user_id);
        jObject.Add("enable_flag", EnableUserMode);

        string jsonData = jObject.ToString(Formatting.None);

        byte[] jsonData1 = new byte[0];
        CreateBSCommBufferFromString(jsonData, out jsonData1);

        string DeviceCommandString = ConvertBytesToString(jsonData1);

        string Title = "Enable User " + EmployeeCodeInDevice;
        if (EnableUserMode == "OFF")
        {
            Title = "Disable User " + EmployeeCodeInDevice;
        }
        string DeviceCommand = "ENABLE_USER";

        DeviceDAL objDAL3 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDAL3.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, DeviceCommand, SerialNumber, "Pending",
            System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", DeviceCommandString, "");
    }
    /// <summary>
    /// Null or empty input is returned unchanged. Otherwise tab, CR and LF characters are removed,
    /// so "A\tB" becomes "AB".
    /// </summary>
    private static string ToCommandFieldValue(string value)
    {
        if (string.IsNullOrEmpty(value)) return value;
        return value.Replace("\t", "").Replace("\r", "").Replace("\n", "");
    }

    /// <summary>
    /// Writes each byte in decimal followed by "$". The \r\n line breaks AppendLine adds are then
    /// removed, so {4, 0, 97} becomes "4$0$97$".
    /// </summary>
    private string ConvertBytesToString(byte[] mbytCurEnrollData)
    {
        string DataArray = "";
        StringBuilder rtnStr = new StringBuilder();
        foreach (byte temp in mbytCurEnrollData)
        {
            rtnStr.AppendLine(temp + "$");
        }
        DataArray = rtnStr.ToString().Replace("\r\n", "");
        return DataArray;
    }
    /// <summary>
    /// Frames text as a 4-byte length, the UTF-8 bytes and a trailing zero byte. The length counts
    /// the text bytes plus the terminator and uses BitConverter's machine byte order. Example:
    /// "abc" gives length 4 and an 8-byte buffer 04 00 00 00 61 62 63 00 on a little-endian
    /// machine. Empty text returns true with an empty buffer, and a null string returns false
    /// through the catch.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[0];
        try
        {
            if (asCmdParamText.Length == 0)
                return true;
            // append the leading four bytes and the trailing 1 byte
            byte[] lbytMsgText = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
            byte[] lbytLenBuffer = BitConverter.GetBytes(Convert.ToUInt32(lbytMsgText.Length + 1));

            abytBuffer = new byte[4 + lbytMsgText.Length + 1];

            lbytLenBuffer.CopyTo(abytBuffer, 0);
            lbytMsgText.CopyTo(abytBuffer, 4);

            abytBuffer[4 + lbytMsgText.Length] = 0;

            return true;
        }
        catch
        {
            abytBuffer = new byte[0];
            return false;
        }
    }


    /// <summary>
    /// Cancels the grid's own delete handling and queues a delete command for each selected row, in
    /// the format of the configured device type. The success message is shown whether or not any
    /// rows were selected.
    /// </summary>
    protected void Grid_User_OnDeleteCommand(object source, GridCommandEventArgs e)
    {

        e.Canceled = true;
        SettingsDAL objDAL0 = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string DeviceType = objDAL0.GetDeviceType("");

        foreach (GridDataItem item in Grid_Users.SelectedItems)
        {
            string EmployeeCodeInDevice = ((GridEditableItem)(item))["EmployeeCodeInDevice"].Text;
            string SerialNumber = ((GridEditableItem)(item))["SerialNumber"].Text;
            if (DeviceType == "Smart1")
            {
                DeleteWelsatoUserCommand(SerialNumber, EmployeeCodeInDevice);
            }
            else if (DeviceType == "Smart2")
            {
                DeleteUserHysoonCommand(SerialNumber, EmployeeCodeInDevice);
            }
            else
            {
                string strInstruction = string.Empty;
                Hashtable DeviceCommandFields = new Hashtable();
                // The text delete command carries only the PIN. That value is stripped of tabs and
                // line breaks like other text command fields, while the title uses the raw code.
                string DeviceCommand = "Data DELETE USERINFO PIN=" + ToCommandFieldValue(EmployeeCodeInDevice);
                DeviceCommandFields.Add("Title", "DELETE USER PIN=" + EmployeeCodeInDevice);
                DeviceCommandFields.Add("DeviceCommand", DeviceCommand);
                DeviceCommandFields.Add("SerialNumber", SerialNumber);
                DeviceCommandFields.Add("Status", "Pending");
                DeviceCommandFields.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                DeviceCommandFields.Add("ExecutionDate", "1900-01-01");


                DeviceDAL objDAL2 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                objDAL2.AddDeviceCommand(DeviceCommandFields, strInstruction, "");
            }
        }

        MessageBox("Command has been submitted to Device Successfully.", "Failure");


    }

    /// <summary>
    /// Any message containing "Success" (case-sensitive) forces the success icon, whatever icon was
    /// asked for. Everything else shows the plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device User", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device User", "", "Images//success.png");
        }
    }


    /// <summary>
    /// Rebind fires NeedDataSource again, which reapplies the blocked-user filter in
    /// PopulateBioUsers.
    /// </summary>
    protected void chk_ShowBlockUser_CheckedChanged(object sender, EventArgs e)
    {

        Grid_Users.Rebind();        
    }

    protected void Grid_Users_PreRender(object sender, EventArgs e)
    {
        // Takes the first command item of the master table, so the grid must render a command item
        // or the index throws.
        GridCommandItem commandItem = (GridCommandItem)Grid_Users.MasterTableView.GetItems(GridItemType.CommandItem)[0];
        LinkButton lnk_BlockUsers = (LinkButton)commandItem.FindControl("lnk_BlockUsers");
        LinkButton lnk_UnBlockUsers = (LinkButton)commandItem.FindControl("lnk_UnBlockUsers");



        // The block/unblock links and the blocked-user checkbox are shown only when this app
        // setting is present and parses as true. Otherwise their visibility is left as it was.
        if (ConfigurationManager.AppSettings["IsShowBlockUnBlockUsersInDevice"] != null 
            && Convert.ToBoolean(ConfigurationManager.AppSettings["IsShowBlockUnBlockUsersInDevice"]))
        {
            lnk_BlockUsers.Visible = true;
            lnk_UnBlockUsers.Visible = true;

            chk_ShowBlockUser.Visible = true;
        }
    }
}
