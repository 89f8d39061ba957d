/*
 * Shows the users enrolled on one attendance device in a Telerik RadGrid, picking the device by
 * the SerialNumber, DeviceId, DeviceModel and DeviceSeries query-string values. Grid edits,
 * deletes and block or unblock clicks become commands queued for that device, not calls made to it
 * directly. On first load the page clears the stored live users for the device, calls
 * ViewUsersInDevice and shows the last command status; the grid then binds either to that live
 * list or, for Smart3, to stored biometric records joined with staff, company and department data.
 * An edit passes from ItemDataBound, which fills the form and keeps the old privilege in session,
 * to UpdateCommand, which picks a per-model builder. Each builder encodes the user in that model's
 * format (tab-separated text, JSON, a length-prefixed buffer or a library-built byte block) and
 * saves it with status Pending.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System.Collections;
using System.IO.Ports;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Newtonsoft.Json.Linq;

public partial class DeviceUsersWithAttPhoto : System.Web.UI.Page
{
    /// <summary>
    /// One logger for the page, named after this page class as found by reflection.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    #region "Page Events"
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; on postbacks the status label keeps its text and colour
        // from view state, so the device is not asked again on every grid action.
        if (!IsPostBack)
        {
            CheckForLiveUsers();
        }
    }

    /// <summary>
    /// Resets and refreshes the device's live user list. It first deletes the stored live users for
    /// this DeviceId, so the grid never mixes an old listing with a new one, and then calls
    /// ViewUsersInDevice with the serial number. Both query values must be present, because calling
    /// ToString on a missing one throws.
    /// </summary>
    private void CheckForLiveUsers()
    {
        string SerialNumber = Request.QueryString["SerialNumber"].ToString();
        string DeviceId = Request.QueryString["DeviceId"].ToString();

        DeviceDAL ddal = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        ddal.DeleteLiveUsersByDeviceId(DeviceId);

        var dmodal = new DeviceManagementOperationDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        int Status = dmodal.ViewUsersInDevice(SerialNumber);

        string DeviceStatus = ddal.GetDeviceCommandStatus(SerialNumber);
        // Pending shows red, Running orange and Success green; any other status, null included,
        // keeps the label's current colour while its text is still set.
        if (DeviceStatus == "Pending")
        {
            lbl_CommandStatus.ForeColor = System.Drawing.Color.Red;
        }
        else if (DeviceStatus == "Running")
        {
            lbl_CommandStatus.ForeColor = System.Drawing.Color.Orange;
        }
        else if (DeviceStatus == "Success")
        {
            lbl_CommandStatus.ForeColor = System.Drawing.Color.Green;
        }

        lbl_CommandStatus.Text = DeviceStatus;
    }
    #endregion 
    #region "Grid"
    /// <summary>
    /// RadGrid calls this whenever it needs data, including after Rebind. Every model except Smart3
    /// reads the live list the device reported, while Smart3 builds rows from stored biometric
    /// records. DeviceModel must be in the query string.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        SettingsDAL sdal = new SettingsDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        int IsShowLiveUsers = sdal.GetSettingsScalerInt("MasterSettings", "IsShowLiveUsers", "");
        string DeviceModel = Request.QueryString["DeviceModel"].ToString();

        if (DeviceModel != "Smart3")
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
    }
    /// <summary>
    /// Builds one grid row per distinct device user code from the stored biometric tables, in the
    /// same 16-column layout that PopulateLiveBioUsers uses, so both paths fit the same grid
    /// columns.
    /// </summary>
    private void PopulateBioUsers()
    {
        DataGridDAL ddal = new DataGridDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string DeviceId = Request.QueryString["DeviceId"];
        string SerialNumber = Request.QueryString["SerialNumber"];
        int intDeviceId;
        // A non-numeric DeviceId leaves intDeviceId at 0 for the filter below, while the
        // per-employee calls further down convert the raw string again with Convert.ToInt16 and
        // throw instead.
        int.TryParse(DeviceId, out intDeviceId);

        // Keeps only rows for this device whose employee status is Working.
        string strFilter = "EmployeesBio.DeviceId=" + intDeviceId + " and Employees.Status='Working'";
        string strFilterUserFp = "usersfp.DeviceId=" + DeviceId;
        DataTable dt = ddal.getDataGridRecords("EmployeesPushDeviceBio", strFilter, "", "", "");
        WriteLog("Got EmployeeBio Data count - " + dt.Rows.Count);

        // When Show Blocked is ticked, the list is narrowed to rows with IsUserBlock=1.
        // CopyToDataTable throws on an empty array, so the no-match case builds an empty table
        // that still has the EmployeeCodeInDevice column the distinct step below needs.
        if (chk_ShowBlockUser.Checked)
        {
            DataRow[] drBlocked = dt.Select("IsUserBlock=1");
            if (drBlocked.Length > 0)
            {
                dt = drBlocked.CopyToDataTable();
            }
            else
            {
                dt = new DataTable();
                dt.Columns.Add("EmployeeCodeInDevice", typeof(System.String));
            }
        }

        // Company and department tables are loaded once here and then searched in memory for each
        // employee.
        DataTable dtComp = ddal.getDataGridRecords("Company", "", "", "", "");
        DataTable dtDept = ddal.getDataGridRecords("CompanyDepartment", "", "", "", "");
        DataTable dt2 = new DataTable();
        dt2.Columns.Add("EmployeeCodeInDevice");
        dt2.Columns.Add("EmployeeCode");
        dt2.Columns.Add("EmployeeName");
        dt2.Columns.Add("Company");
        dt2.Columns.Add("Department");
        dt2.Columns.Add("Privilege");
        dt2.Columns.Add("DetailedPrivilege");
        dt2.Columns.Add("FPCount");
        dt2.Columns.Add("IsPassword");
        dt2.Columns.Add("CardNumber");
        dt2.Columns.Add("BioPassword");
        dt2.Columns.Add("FPs");
        dt2.Columns.Add("FPIndexes");
        dt2.Columns.Add("BioVersion");
        dt2.Columns.Add("EmployeeDeviceName");
        dt2.Columns.Add("SerialNumber");

        // ToTable(true, ...) keeps distinct codes, so an employee with several bio rows on this
        // device still gets one grid row.
        DataTable dt1 = dt.DefaultView.ToTable(true, new string[] { "EmployeeCodeInDevice" });
        foreach (DataRow dr in dt1.Rows)
        {
            WriteLog("Started Fetching for Employee - " + dr["EmployeeCodeInDevice"].ToString());
            // Any exception for one employee is swallowed, so that employee is left out and the
            // loop goes on. This happens when there is no matching bio row (First throws), when
            // there is no company or department match ([0] on an empty array), or when DeviceId is
            // outside the Int16 range.
            try
            {
                string EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();
                DataRow drNew = dt2.NewRow();

                drNew["EmployeeCodeInDevice"] = EmployeeCodeInDevice;
                EmployeeDAL edal = new EmployeeDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
                DataTable dtFps = edal.GetEmployeeUserFPs(EmployeeCodeInDevice, Convert.ToInt16(DeviceId));
                // dt is reused for this employee's bio rows; the loop walks dt1, so the outer
                // listing is not affected.
                dt = edal.GetEmployeeBios(EmployeeCodeInDevice, Convert.ToInt16(DeviceId));
                Staff oStaff = edal.GetEmployeeDetailsByEmployeeCodeInDevice(EmployeeCodeInDevice);
                DataRow drBio = dt.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").First();
                // Resigned staff are skipped after the lookups, so they are never added to dt2.
                if (oStaff.Status == "Resigned")
                    continue;
                int FPCount = 0;
                string EmployeeName = "";
                string EmployeeDeviceName = "";
                string PrivilegeID = "";
                string DetailedPrivilege = "";
                string CardNumber = "";
                string BioPassword = "";
                string IsPassword = "";
                string BioVersion = "";
                string FPs = "";
                string FPIndexes = "";
                string EmployeeCode = "";
                string CompanyName = "";
                string DepartmentName = "";

                EmployeeName = oStaff.StaffName;
                EmployeeCode = oStaff.StaffCode;
                // Company and department short names are found by the staff BranchId and
                // DivisionId.
                CompanyName = dtComp.Select("CompanyId=" + oStaff.BranchId)[0]["CompanySName"].ToString();
                DepartmentName = dtDept.Select("DepartmentId=" + oStaff.DivisionId)[0]["DepartmentSName"].ToString();
                PrivilegeID = drBio["Privilege"].ToString();
                // Privilege 0 shows Common User and 2 or 14 shows Administrator. Any other value
                // leaves DetailedPrivilege empty, while the raw value still goes into Privilege.
                if (drBio["Privilege"].ToString() == "0")
                {
                    DetailedPrivilege = "Common User";
                }
                else if (drBio["Privilege"].ToString() == "2" || drBio["Privilege"].ToString() == "14")
                {
                    DetailedPrivilege = "Administrator";
                }

                WriteLog("Got Privilege");

                CardNumber = drBio["CardNumber"].ToString();
                BioPassword = drBio["BioPassword"].ToString().Trim();
                // Any stored password that is not blank after trimming shows as Yes.
                IsPassword = BioPassword != "" ? "Yes" : "No";
                WriteLog("Got Bio details ");
                List<int> fngInxLst = new List<int>();

                // Counts distinct fingerprint slots: Face rows are ignored and each FID is counted
                // once. Example: rows FID 1, FID 1, FID 6 and a Face row give FPCount 2 and
                // FPIndexes 1$6$. A null FID is recorded as 0 in the seen list but not counted, so
                // a later row with FID 0 is then treated as a duplicate.
                if (dtFps != null)
                {
                    if (dtFps.Rows.Count > 0)
                    {
                        foreach (DataRow ldr in dtFps.Rows)
                        {
                            int fid = ldr["FID"] == DBNull.Value ? 0 : Convert.ToInt32(ldr["FID"]);
                            // A null BioType is treated as a fingerprint.
                            string bioType = ldr["BioType"] == DBNull.Value ? "FP" : Convert.ToString(ldr["BioType"]);
                            if (bioType == "Face") continue;
                            if (fngInxLst.IndexOf(fid) >= 0) continue;

                            fngInxLst.Add(fid);

                            if (ldr["FID"].ToString() != "")
                            {
                                FPCount = FPCount + 1;
                                FPIndexes = FPIndexes + ldr["FID"].ToString() + "$";
                            }


                        }
                    }
                }


                drNew["EmployeeName"] = EmployeeName;
                drNew["EmployeeCode"] = EmployeeCode;
                drNew["Company"] = CompanyName;
                drNew["Department"] = DepartmentName;
                drNew["Privilege"] = PrivilegeID;
                drNew["DetailedPrivilege"] = DetailedPrivilege;
                drNew["FPCount"] = FPCount;
                drNew["IsPassword"] = IsPassword;
                drNew["CardNumber"] = CardNumber;
                drNew["BioPassword"] = BioPassword;
                // FPs, BioVersion and EmployeeDeviceName stay empty on this path.
                drNew["FPs"] = FPs;
                drNew["FPIndexes"] = FPIndexes;
                drNew["BioVersion"] = BioVersion;
                drNew["EmployeeDeviceName"] = EmployeeDeviceName;
                drNew["SerialNumber"] = SerialNumber;

                dt2.Rows.Add(drNew);
                WriteLog("Filled in Bio table ");
            }
            catch (Exception ex)
            {
            }
        }
        // The table is handed to the grid without DataBind, as NeedDataSource expects;
        // SetCustomText then renames the headers.
        Grid_Users.DataSource = dt2;
        SetCustomText();
    }
    /// <summary>
    /// Shows what the device itself last reported. It sets the status label as CheckForLiveUsers
    /// does, adjusts visible columns by model, then reads LiveUsersInDevice rows for the device and
    /// turns raw card and password values into Yes or No.
    /// </summary>
    private void PopulateLiveBioUsers()
    {
        string SerialNumber = Request.QueryString["SerialNumber"].ToString();
        DeviceDAL ddal = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        string DeviceStatus = ddal.GetDeviceCommandStatus(SerialNumber);
        if (DeviceStatus == "Pending")
        {
            lbl_CommandStatus.ForeColor = System.Drawing.Color.Red;
        }
        else if (DeviceStatus == "Running")
        {
            lbl_CommandStatus.ForeColor = System.Drawing.Color.Orange;
        }
        else if (DeviceStatus == "Success")
        {
            lbl_CommandStatus.ForeColor = System.Drawing.Color.Green;
        }
        lbl_CommandStatus.Text = DeviceStatus;
        DataGridDAL dgdal = new DataGridDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string DeviceId = Request.QueryString["DeviceId"];
        SettingsDAL sdal = new SettingsDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string DeviceModel = Request.QueryString["DeviceModel"].ToString();
        string DeviceInfo = ddal.GetDeviceInfobySerialNumber(SerialNumber);

        // Smart1 hides the combined serial-and-user column; Smart3 also hides the fingerprint
        // count.
        if (DeviceModel == "Smart1")
        {
            Grid_Users.Columns.FindByUniqueName("SerialNumberWithUserId").Display = false;
        }
        else if (DeviceModel == "Smart3")
        {
            Grid_Users.Columns.FindByUniqueName("FPCount").Display = false;
            Grid_Users.Columns.FindByUniqueName("SerialNumberWithUserId").Display = false;
        }
        else if (DeviceModel == "Smart2")
        {
            // For Smart2 the device info JSON decides the layout. The CardNumber header becomes
            // IsCardNumber, the password and card columns are hidden when fk_bin_data_lib is
            // FKDATAHS100 in any letter case, and EmployeeName is hidden. If the JSON fails to
            // parse, the catch is reached at once and none of these changes apply.
            try
            {
                string strLibrary = "";
                JObject jDeviceInfo = JObject.Parse(DeviceInfo);
                if (jDeviceInfo["fk_bin_data_lib"] != null)
                {
                    strLibrary = jDeviceInfo["fk_bin_data_lib"].ToString();
                }
                Grid_Users.Columns.FindByUniqueName("CardNumber").HeaderText = "IsCardNumber";
                if (strLibrary.ToUpper() == "FKDATAHS100")
                {
                    Grid_Users.Columns.FindByUniqueName("IsPassword").Display = false;
                    Grid_Users.Columns.FindByUniqueName("CardNumber").Display = false;
                }

                Grid_Users.Columns.FindByUniqueName("EmployeeName").Display = false;
            }
            catch
            {

            }
        }

        int intDeviceId;
        // A DeviceId that fails to parse gives 0, so the query then looks for DeviceId=0.
        int.TryParse(DeviceId, out intDeviceId);
        // The aliases map device columns onto the grid's names: idd fills both code columns,
        // is_admin both privilege columns and name both name columns. Company, Department and
        // IsPassword are not selected; IsPassword is set below.
        string strSQL = "select idd as EmployeeCodeInDevice,idd as EmployeeCode,name as EmployeeName,is_admin as Privilege,is_admin as DetailedPrivilege,fingersign as FPCount,passd as BioPassword,'' as FPs,'' as FPIndexes,'' as BioVersion,name as EmployeeDeviceName,SerialNumber,cardid as CardNumber from LiveUsersInDevice where DeviceId=" + intDeviceId;

        DataTable dt = new DataTable();
        dt.Columns.Add("EmployeeCodeInDevice");
        dt.Columns.Add("EmployeeCode");
        dt.Columns.Add("EmployeeName");
        dt.Columns.Add("Company");
        dt.Columns.Add("Department");
        dt.Columns.Add("Privilege");
        dt.Columns.Add("DetailedPrivilege");
        dt.Columns.Add("FPCount");
        dt.Columns.Add("IsPassword");
        dt.Columns.Add("CardNumber");
        dt.Columns.Add("BioPassword");
        dt.Columns.Add("FPs");
        dt.Columns.Add("FPIndexes");
        dt.Columns.Add("BioVersion");
        dt.Columns.Add("EmployeeDeviceName");
        dt.Columns.Add("SerialNumber");

        DataGridDAL ddal1 = new DataGridDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // Rows are loaded into the prepared table, passed by ref so its columns match the grid.
        // SerialNumberWithUserId is added afterwards because the SQL does not return it.
        ddal1.getDataGridRecordsWithSQL(strSQL, ref dt, "");
        dt.Columns.Add("SerialNumberWithUserId");
        foreach (DataRow dr in dt.Rows)
        {
            // Example: serial ABC and user 15 give ABC_15.
            dr["SerialNumberWithUserId"] = SerialNumber + "_" + dr["EmployeeCodeInDevice"].ToString();

            string strBioPassword = dr["BioPassword"] == DBNull.Value ? "" : dr["BioPassword"].ToString().Trim();
            string strCardNumber = dr["CardNumber"] == DBNull.Value ? "" : dr["CardNumber"].ToString().Trim();
            // A card value of exactly 1 becomes Yes; any other value, including a real card number
            // or 0, is shown as stored.
            if(strCardNumber == "1")
            {
                dr["CardNumber"] = "Yes"; ;
            }
            string strPassword = "No";
            // A password of 0, empty, whitespace or null shows No; anything else shows Yes.
            if (strBioPassword == "0" || string.IsNullOrWhiteSpace(strBioPassword))
            {
                strPassword = "No";
            }
            else
            {
                strPassword = "Yes";
            }
            dr["IsPassword"] = strPassword;
        }
        Grid_Users.DataSource = dt;
        SetCustomText();
    }
    #endregion
    /// <summary>
    /// Replaces standard phrases inside each column header with the labels in AppSettings. When a
    /// key is missing, String.Replace gets a null replacement and removes the phrase. Example: with
    /// EmployeeCodeCustomText set to Staff Code, a header such as Employee Code In Device becomes
    /// Staff Code In Device.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn gc in Grid_Users.Columns)
        {
            gc.HeaderText = gc.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// Runs as each grid item is created. Filter boxes for the four narrow columns get fixed pixel
    /// widths; each of those columns needs a filter text box as its first control, or the cast
    /// yields null and setting Width throws.
    /// </summary>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridFilteringItem)
        {
            GridFilteringItem filterItem = e.Item as GridFilteringItem;
            (filterItem["DetailedPrivilege"].Controls[0] as TextBox).Width = Unit.Pixel(55);
            (filterItem["FPCount"].Controls[0] as TextBox).Width = Unit.Pixel(55);
            (filterItem["IsPassword"].Controls[0] as TextBox).Width = Unit.Pixel(55);
            (filterItem["CardNumber"].Controls[0] as TextBox).Width = Unit.Pixel(60);
        }
        // Rebuilds the pager's page-size combo with fixed sizes 10, 50, 100, 500 and 800, each
        // tagged with the owner table view's client ID as ownerTableViewId. The grid's current
        // PageSize must be one of these, because FindItemByValue returns null otherwise and
        // setting Selected throws.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalRecords = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> pageSizeDict = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" }, { "800", "800" } };
            PageSizeComboBox.Items.Clear();
            RadComboBoxItem item;
            foreach (var s in pageSizeDict)
            {
                item = new RadComboBoxItem();
                item.Text = s.Key;
                item.Value = s.Value;
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(item);
            }
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Fills the edit form of an existing row. New-record forms have ItemIndex -1, keep the code 0
    /// and are left empty. Values are read by name from DataKeyValues, so EmployeeCodeInDevice,
    /// Privilege, EmployeeName, EmployeeDeviceName and SerialNumber must be among the grid's data
    /// keys.
    /// </summary>
    protected void Grid_User_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if ((e.Item is GridEditFormItem) && (e.Item.IsInEditMode))
        {
            GridEditableItem item1 = e.Item as GridEditableItem;
            string EmployeeCodeInDevice = "0";

            if (e.Item.ItemIndex >= 0)
            {
                EmployeeCodeInDevice = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"].ToString();
            }

            GridEditFormItem item = (GridEditFormItem)e.Item;
            if (EmployeeCodeInDevice != "0")
            {
                TextBox txt_Name = item.FindControl("txt_Name") as TextBox;
                DropDownList drp_Privilege = item.FindControl("drp_Privilege") as DropDownList;
                TextBox txt_EmployeeCodeInDevice = item.FindControl("txt_EmployeeCodeInDevice") as TextBox;
                TextBox txt_EmployeeDeviceName = item.FindControl("txt_EmployeeDeviceName") as TextBox;
                Label lbl_SerialNumber = item.FindControl("lbl_SeriaNumber") as Label;
                TextBox txt_Password = item.FindControl("txt_Password") as TextBox;
                TextBox txt_CardNumber = item.FindControl("txt_CardNumber") as TextBox;
                int intprivilege = 0;
                // Maps the row's privilege to a dropdown index. Normal User, USER and 0 select the
                // first item; MANAGER, Administrator, 330 and any other value select the second,
                // so the dropdown needs at least two items.
                string strpriv = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Privilege"].ToString();

                if (strpriv == "Normal User")
                {
                    intprivilege = 0;
                }
                else if (strpriv == "USER")
                {
                    intprivilege = 0;
                }
                else if (strpriv == "MANAGER")
                {
                    intprivilege = 1;
                }
                else if (strpriv == "Administrator")
                {
                    intprivilege = 1;
                }
                else if (strpriv == "330")
                {
                    intprivilege = 1;
                }
                else if (strpriv == "0")
                {
                    intprivilege = 0;
                }
                else
                {
                    intprivilege = 1;
                }
                // The raw privilege is kept in session so UpdateUserDetailsVSeries can compare it
                // with the new choice and log a change; it holds whichever row was last opened for
                // edit.
                Session["Privilege"] = strpriv;

                txt_Name.Text = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeName"].ToString();
                drp_Privilege.SelectedIndex = intprivilege;
                txt_EmployeeCodeInDevice.Text = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"].ToString();
                txt_EmployeeDeviceName.Text = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeDeviceName"].ToString();
                lbl_SerialNumber.Text = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["SerialNumber"].ToString();
                EmployeeDAL edal = new EmployeeDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
                // Card and password come from stored employee data for this device, not from the
                // grid row, whose card and password columns may hold only Yes or No.
                txt_CardNumber.Text = edal.GetRFIDByEmployeeCodeInDeviceByDeviceId(txt_EmployeeCodeInDevice.Text, Request.QueryString["DeviceId"].ToString());
                txt_Password.Text = edal.GetBioPasswordByEmployeeCodeInDeviceByDeviceId(txt_EmployeeCodeInDevice.Text, Request.QueryString["DeviceId"].ToString());

            }
        }
    }
    /// <summary>
    /// Cancelling stops RadGrid's built-in update handling; the change reaches the device only
    /// through the command queued by SaveDeviceCommandDetails.
    /// </summary>
    protected void Grid_User_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            GridEditableItem item1 = (GridEditableItem)e.Item;
            string EmployeeCodeInDevice = "0";

            if (e.Item.ItemIndex >= 0)
            {
                EmployeeCodeInDevice = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeCodeInDevice"].ToString();
            }

            GridEditFormItem item = (GridEditFormItem)e.Item;

            SaveDeviceCommandDetails(item, EmployeeCodeInDevice);

        }
    }

    /// <summary>
    /// Picks the encoder by model: Smart4 and Smart1 go to UpdateUserDetailsVSeries, Smart2 with
    /// series V536 to UpdateUserDetailsNV536Series, other Smart2 to UpdateUserDetailsNSeries, and
    /// every other model to UpdateUserDetailsKSeries. The V536 test comes before the plain Smart2
    /// test so that it can be reached. DeviceSeries must be in the query string even for models
    /// that ignore it.
    /// </summary>
    private void SaveDeviceCommandDetails(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        SettingsDAL sdal = new SettingsDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string DeviceModel = Request.QueryString["DeviceModel"].ToString();
        string DeviceSeries = Request.QueryString["DeviceSeries"].ToString();
        if (DeviceModel == "Smart4")
        {
            UpdateUserDetailsVSeries(editform, EmployeeCodeInDevice);
        }
        else if (DeviceModel == "Smart1")
        {
            UpdateUserDetailsVSeries(editform, EmployeeCodeInDevice);
        }
        else if (DeviceModel == "Smart2" && DeviceSeries == "V536")
        {
            UpdateUserDetailsNV536Series(editform, EmployeeCodeInDevice);
        }
        else if (DeviceModel == "Smart2")
        {
            UpdateUserDetailsNSeries(editform, EmployeeCodeInDevice);
        }
        else
        {
            UpdateUserDetailsKSeries(editform, EmployeeCodeInDevice);
        }
    }
    /// <summary>
    /// Passes the edited user to DeviceManagementOperationDAL.UploadUsers for the devices matching
    /// the form's serial number instead of building a command here; the name comes from the
    /// device-name box and the card from the card box.
    /// </summary>
    private void UpdateUserDetailsNSeries(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        TextBox txt_EmployeeDeviceName = editform.FindControl("txt_EmployeeDeviceName") as TextBox;
        Label lbl_SerialNumber = editform.FindControl("lbl_SeriaNumber") as Label;
        TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
        TextBox txt_CardNumber = editform.FindControl("txt_CardNumber") as TextBox;

        bool IsAdmin = drp_Privilege.Text == "2" ? true : false;

        eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation();
        DeviceDAL ddal = new DeviceDAL();
        // Device ids come back comma-separated. The loop records the model and series of the first
        // entry and flags any later device that differs.
        string DeviceId = ddal.GetDeviceIdsBySerialNumbers(lbl_SerialNumber.Text);
        string DeviceModel = "";
        string DeviceSeries = "";
        bool IsDifferentDeviceModelSelected = false;
        int Index = 0;

        foreach (string dest in DeviceId.Split(','))
        {
            if (!string.IsNullOrWhiteSpace(dest))
            {
                string strDeviceModel = ddal.GetDeviceModelbyDeviceId(dest);
                string strDeviceSeries = ddal.GetDeviceSeriesbyDeviceId(dest);

                if (Index == 0)
                {
                    DeviceModel = strDeviceModel;
                    DeviceSeries = strDeviceSeries;
                }
                else if (strDeviceModel != DeviceModel || strDeviceSeries != DeviceSeries)
                {
                    IsDifferentDeviceModelSelected = true;
                }
            }
            Index++;
        }

        objDeviceUploadDeleteOperation.AllDeviceDeviceModel = DeviceModel;
        objDeviceUploadDeleteOperation.AllDeviceSeries = DeviceSeries;
        objDeviceUploadDeleteOperation.IsDifferentDeviceModelSelected = IsDifferentDeviceModelSelected;

        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCodeInDevice;
        objDeviceUploadDeleteOperation.EmployeeCodes = EmployeeCodeInDevice;
        objDeviceUploadDeleteOperation.Devices = DeviceId;
        objDeviceUploadDeleteOperation.EmployeeName = txt_EmployeeDeviceName.Text;
        objDeviceUploadDeleteOperation.CardNumber = txt_CardNumber.Text;
        objDeviceUploadDeleteOperation.QRCode = "";
        objDeviceUploadDeleteOperation.AllDeviceDeviceModel = DeviceModel;
        objDeviceUploadDeleteOperation.AllDeviceSeries = DeviceSeries;
        objDeviceUploadDeleteOperation.IsDifferentDeviceModelSelected = false;
        objDeviceUploadDeleteOperation.IsRequestCameFromAPI = false;


        DeviceManagementOperationDAL dmodal = new DeviceManagementOperationDAL();

        EmployeeDAL edal = new EmployeeDAL();
        // A blank QRCode skips the QR reset. A non-blank card number first resets the stored
        // biometric card for this user, and this is done before UploadUsers runs.
        if (!string.IsNullOrWhiteSpace(objDeviceUploadDeleteOperation.QRCode))
        {
            edal.RestBiometricQRCodeByEmployeeCodeInDevice(EmployeeCodeInDevice);
        }
        if (!string.IsNullOrWhiteSpace(objDeviceUploadDeleteOperation.CardNumber))
        {
            edal.RestBiometricCardNumberByEmployeeCodeInDevice(EmployeeCodeInDevice);
        }
        dmodal.UploadUsers(objDeviceUploadDeleteOperation);

        // Although Failure is passed, the text contains Success, so MessageBox shows it with the
        // success icon.
        MessageBox("User Updated Successfully.", "Failure");
    }
    /// <summary>
    /// Builds a SET_USER_INFO command whose parameter is compact JSON such as
    /// {"users":[{"userId":"15","name":"A","privilege":0,"card":"","pwd":"","update":1}]}. The JSON
    /// is turned into UTF-8 bytes, then into text by the library's ConvertBytesToString, and queued
    /// as Pending for the serial shown in the form.
    /// </summary>
    private void UpdateUserDetailsNV536Series(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        TextBox txt_EmployeeDeviceName = editform.FindControl("txt_EmployeeDeviceName") as TextBox;
        Label lbl_SerialNumber = editform.FindControl("lbl_SeriaNumber") as Label;
        TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
        TextBox txt_CardNumber = editform.FindControl("txt_CardNumber") as TextBox;

        DeviceDAL ddal = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // DropDownList.Text returns the selected value, so value 2 sends privilege 1 and every
        // other value sends 0.
        int IsAdmin = drp_Privilege.Text == "2" ? 1 : 0;

        JObject json = new JObject();
        json.Add("userId", EmployeeCodeInDevice);
        json.Add("name", txt_EmployeeDeviceName.Text);
        json.Add("privilege", IsAdmin);
        json.Add("card", txt_CardNumber.Text);
        json.Add("pwd", txt_Password.Text);
        json.Add("update", 1);
        JArray JArrayObj = new JArray();
        JArrayObj.Add(json);
        JObject jObject = new JObject();
        jObject.Add("users", JArrayObj);

        string cmdParam = jObject.ToString(Newtonsoft.Json.Formatting.None);

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(cmdParam);
        string strNonHyosungCmdParam = eTimeMate_Library.CommonFunction.ConvertBytesToString(bytes);

        DeviceDAL ddal1 = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string CommandText = "SET_USER_INFO";

        // Title here is the page's own Title property, since this method declares no local of that
        // name.
        ddal1.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, CommandText, lbl_SerialNumber.Text, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", strNonHyosungCmdParam);

        MessageBox("User Updated Successfully.", "Failure");
    }
    /// <summary>
    /// Appends abytSrc to abytDest by allocating a combined array, copying both parts with
    /// Buffer.BlockCopy and replacing the caller's reference. An empty source returns early and
    /// leaves abytDest unchanged. Example: {1,2} plus {3} gives {1,2,3}.
    /// </summary>
    public void ConcateByteArray(ref byte[] abytDest, byte[] abytSrc)
    {
        int DestLen = abytDest.Length + abytSrc.Length;

        if (abytSrc.Length == 0)
        {
            return;
        }

        byte[] abytComb = new byte[DestLen];

        // copy dest data.
        System.Buffer.BlockCopy(abytDest, 0, abytComb, 0, abytDest.Length);

        System.Buffer.BlockCopy(abytSrc, 0, abytComb, abytDest.Length,
                            abytSrc.Length);

        abytDest = abytComb;
    }
    /// <summary>
    /// Queues one text command in the DATA UPDATE USERINFO form with tab-separated fields. Example:
    /// code 15, name Test, privilege 0 and no password or card give PIN=15, Name=Test, Pri=0,
    /// Passwd= and Card= joined by tabs after the prefix.
    /// </summary>
    private void UpdateUserDetailsKSeries(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        TextBox txt_EmployeeDeviceName = editform.FindControl("txt_EmployeeDeviceName") as TextBox;
        Label lbl_SerialNumber = editform.FindControl("lbl_SeriaNumber") as Label;
        TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
        TextBox txt_CardNumber = editform.FindControl("txt_CardNumber") as TextBox;
        DeviceDAL ddal1 = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.ClassObj.Biometric bio1 = ddal1.GetDeviceDetailsbySerialNumber(lbl_SerialNumber.Text.Trim());

        string privilege = drp_Privilege.SelectedValue;

        // An item whose text contains Admin (case-sensitive) replaces the selected value with the
        // AdminId of the device looked up by serial number.
        if (drp_Privilege.SelectedItem.Text.Contains("Admin"))
        {
            privilege = bio1.AdminId.ToString();
        }
        string AllDeviceDeviceModel = string.Empty;
        Hashtable htDeviceCommand = new Hashtable();


        SettingsDAL sdal = new SettingsDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        Boolean IsConvertToHex = sdal.GetSettingsScalerBool("MasterSettings", "IsConvertToHex", "");


        Boolean IsConvertToHexZKLogic = false;
        // A present but non-boolean IsConvertToHexZKLogic value makes Convert.ToBoolean throw.
        if (ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
        {
            IsConvertToHexZKLogic = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);
        }

        string Title = "Update User " + txt_Name.Text;
        string DeviceCommand = "";
        DeviceCommand = "DATA UPDATE USERINFO PIN=" + txt_EmployeeCodeInDevice.Text + "\tName=" + txt_Name.Text + "\tPri=" + privilege + "\tPasswd=" + txt_Password.Text + "\tCard=" + txt_CardNumber.Text + "";
        // The command is passed as a key-value set: a title by device code, the command text, the
        // trimmed serial, Pending status, creation time and execution date 1900-01-01.
        htDeviceCommand.Add("Title", "Update User " + EmployeeCodeInDevice);
        htDeviceCommand.Add("DeviceCommand", DeviceCommand);
        htDeviceCommand.Add("SerialNumber", lbl_SerialNumber.Text.Trim());
        htDeviceCommand.Add("Status", "Pending");
        htDeviceCommand.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htDeviceCommand.Add("ExecutionDate", "1900-01-01");


        string strSuccessFailStatus = ddal1.AddDeviceCommand(htDeviceCommand, AllDeviceDeviceModel, "");
        MessageBox(strSuccessFailStatus, "Failure");
    }
    /// <summary>
    /// Queues command 2102 with a byte block that CommonFunction builds from idd, identity_type 6,
    /// name and is_admin, choosing setEmployee or setEmployee_Old by the device's firmware flag.
    /// is_admin is 64 for ordinary users and 192 when the dropdown value is 2. A privilege change
    /// is then logged if the new selection differs from the one saved at edit time.
    /// </summary>
    private void UpdateUserDetailsVSeries(GridEditFormItem editform, string EmployeeCodeInDevice)
    {
        SystemUser objSysUser = (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_Privilege = editform.FindControl("drp_Privilege") as DropDownList;
        TextBox txt_EmployeeCodeInDevice = editform.FindControl("txt_EmployeeCodeInDevice") as TextBox;
        Label lbl_SerialNumber = editform.FindControl("lbl_SeriaNumber") as Label;
        DeviceDAL ddal = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        bool IsnewFirmware = ddal.IsDeviceNewFirmware(lbl_SerialNumber.Text);
        string Title = "Update User " + txt_Name.Text;
        DeviceDAL ddal1 = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string strCommand = "2102";
        string strCmdParam = "";

        string strFuncNo = "64";
        Dictionary<string, string> aDict = new Dictionary<string, string>();
        aDict["idd"] = EmployeeCodeInDevice;
        aDict["identity_type"] = "6";
        aDict["name"] = txt_Name.Text;
        if (string.IsNullOrWhiteSpace(strFuncNo))
        {
            strFuncNo = "64";
        }
        if (drp_Privilege.Text == "2")
        {
            strFuncNo = "192";
        }
        aDict["is_admin"] = strFuncNo;
        byte[] data;
        if (IsnewFirmware)
        {
            data = CommonFunction.setEmployee(aDict);
        }
        else
        {
            data = CommonFunction.setEmployee_Old(aDict);
        }

        strCmdParam = eTimeMate_Library.CommonFunction.ConvertBytesToString(data);

        // strCommand and strCmdParam each fill two of the arguments of AddDeviceCommandWelsato.
        string strSuccessFailStatus = ddal1.AddDeviceCommandWelsato(Title, strCommand, strCmdParam, strCommand, lbl_SerialNumber.Text, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", strCmdParam);
        // Session Privilege is set by Grid_User_ItemDataBound; if the session no longer holds it,
        // ToString throws. The raw value is turned into dropdown wording: 0 is Common User, 1, 2
        // and 16 are Administrator, and anything else is Common User.
        string OldPrivilege = Session["Privilege"].ToString();
        if (OldPrivilege == "0")
        {
            OldPrivilege = "Common User";
        }
        else if (OldPrivilege == "1")
        {
            OldPrivilege = "Administrator";
        }
        else if (OldPrivilege == "2")
        {
            OldPrivilege = "Administrator";
        }
        else if (OldPrivilege == "16")
        {
            OldPrivilege = "Administrator";
        }
        else
        {
            OldPrivilege = "Common User";
        }
        // ListItem.ToString returns the item text, so old and new privileges are compared by
        // label; a change is recorded with both labels and the session user's login name.
        string newPrivilege = drp_Privilege.SelectedItem.ToString();
        string DeviceId = Request.QueryString["DeviceId"].ToString();

        if (!newPrivilege.Equals(OldPrivilege))
        {
            ddal1.InsertDeviceUserChangePrivilege(DeviceId, EmployeeCodeInDevice, OldPrivilege, newPrivilege, objSysUser.LoginName);
        }
        MessageBox(strSuccessFailStatus, "Failure");
    }

    /// <summary>
    /// Writes the value as lowercase hex, reverses the order of its two-digit pairs, pads zeros on
    /// the right up to 10 digits and wraps the result in brackets. Example: 4660 is 1234 in hex,
    /// read back as 34 then 12, giving [3412000000].
    /// </summary>
    public void ConvertToHex(long strDec, ref string strHex)

    {
        strHex = strDec.ToString("x");
        string regexToString = "";

        char[] regexChars = strHex.ToCharArray();
        // With an odd number of hex digits the last pass has i = 0, so i - 1 is out of range and
        // the catch lets that single leading digit be added on its own. Example: 291 is 123,
        // giving 23 then 1, so [2310000000].
        for (int i = regexChars.Length - 1; 0 <= i; i = i - 2)
        {
            try
            {
                regexToString = regexToString + regexChars[i - 1].ToString();
            }
            catch (Exception ex)
            {

            }
            regexToString = regexToString + regexChars[i].ToString();
        }

        // A result longer than 10 digits makes intCnt negative, so no padding is added and the
        // text is not cut.
        int intCnt = 10 - regexToString.Length;
        for (int j = 0; j < intCnt; j++)
        {
            regexToString = regexToString + "0";
        }

        strHex = "[" + regexToString + "]";
    }

    /// <summary>
    /// For Excel export the selection and edit columns are hidden and paging is ignored, so all
    /// bound rows are exported as plain data in a new window.
    /// </summary>
    protected void Grid_Users_ItemCommand(object sender, GridCommandEventArgs e)
    {
        //Hide the columns before exporting
        if (e.CommandName == RadGrid.ExportToExcelCommandName)
        {
            Grid_Users.MasterTableView.GetColumn("rowselect").Visible = false;
            Grid_Users.MasterTableView.GetColumn("EditColumn").Visible = false;
            Grid_Users.ExportSettings.IgnorePaging = true;
            Grid_Users.ExportSettings.ExportOnlyData = true;
            Grid_Users.ExportSettings.OpenInNewWindow = true;
            Grid_Users.MasterTableView.ExportToExcel();
        }

    }

    /// <summary>
    /// Both links reuse UpdateUserTimeZone; they differ only in the group string and the Block or
    /// Un Block label.
    /// </summary>
    protected void lnk_BlockUsers_OnClick(object sender, EventArgs e)
    {
        UpdateUserTimeZone("0000005000000000", "Block");
    }
    protected void lnk_UnBlockUsers_OnClick(object sender, EventArgs e)
    {
        UpdateUserTimeZone("0000000100000000", "Un Block");
    }
    /// <summary>
    /// Queues one command per selected grid row, reading code, name and serial from the row's
    /// cells. Smart2 devices get an ENABLE_USER JSON command instead, with Block sending OFF and Un
    /// Block sending ON; other models get a DATA UPDATE USERINFO text command that sets Grp.
    /// </summary>
    private void UpdateUserTimeZone(string TZ, string BlockUnBlock)
    {
        string Title = "";
        string DeviceCommand = "";
        string SerialNumber = "";


        SettingsDAL sdal = new SettingsDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string DeviceModel = Request.QueryString["DeviceModel"].ToString();
        int j = 0;
        foreach (GridDataItem item in Grid_Users.SelectedItems)
        {
            j++;
            SerialNumber = item["SerialNumber"].Text;
            string EmployeeCodeInDevice = item["EmployeeCodeInDevice"].Text;
            if (DeviceModel == "Smart2")
            {
                BlockUnblockUserHysoonCommand(SerialNumber, EmployeeCodeInDevice, (BlockUnBlock == "Block" ? "OFF" : "ON"));
                continue;
            }


            Title = BlockUnBlock + " User " + EmployeeCodeInDevice;
            // Grp is TZ with every 0 and any TZ= removed: 0000005000000000 gives 5 and
            // 0000000100000000 gives 1.
            DeviceCommand = "DATA UPDATE USERINFO PIN=" + item["EmployeeCodeInDevice"].Text + "\tName=" + item["EmployeeName"].Text + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=", "").Trim() + "";
            Hashtable htDeviceCommand = new Hashtable();
            htDeviceCommand.Add("Title", Title);
            htDeviceCommand.Add("DeviceCommand", DeviceCommand);
            htDeviceCommand.Add("SerialNumber", SerialNumber);
            htDeviceCommand.Add("Status", "Pending");
            htDeviceCommand.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htDeviceCommand.Add("ExecutionDate", "1900-01-01");

            DeviceDAL ddal = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            ddal.AddDeviceCommand(htDeviceCommand, "", "");

        }
        // j counts the selected rows, so an empty selection shows the prompt and queues nothing.
        // The confirmation contains Success, so it gets the success icon despite the Failure
        // argument.
        if (j == 0)
        {
            MessageBox("Please select atleast one Employee.", "Failure");
        }
        else
        {
            MessageBox("Command has been submitted to Device Successfully.", "Failure");
        }
    }

    /// <summary>
    /// Queues a DELETE_USER command. Its parameter is JSON such as {"user_id":"15"}, wrapped by
    /// CreateBSCommBufferFromString into a length-prefixed, null-terminated buffer and then written
    /// as $-separated decimal bytes by this page's ConvertBytesToString.
    /// </summary>
    private void DeleteUserHysoonCommand(string SerialNumber, string EmployeeCodeInDevice)
    {
        string user_id = EmployeeCodeInDevice;

        JObject json = new JObject();
        json.Add("user_id", user_id);
        string strNonHyosungCmdParam = json.ToString(Newtonsoft.Json.Formatting.None);

        byte[] bytes = new byte[0];
        CreateBSCommBufferFromString(strNonHyosungCmdParam, out bytes);

        string strNonHyosungCmdParam1 = ConvertBytesToString(bytes);

        string Title = "Delete User " + EmployeeCodeInDevice;
        string CommandText = "DELETE_USER";
        DeviceDAL ddal2 = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        ddal2.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, CommandText, SerialNumber, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", strNonHyosungCmdParam1);
    }
    /// <summary>
    /// Queues command 2022 with the delete block built by delEmployee or delEmployee_Old, chosen by
    /// the firmware flag. The encoded parameters travel in the CmdParmStr entry, and the command
    /// field holds only the code.
    /// </summary>
    private void DeleteWelsatoUserCommand(string SerialNumber, string EmployeeCodeInDevice)
    {
        string strCommand = "2022";

        DeviceDAL ddal = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        bool IsnewFirmware = ddal.IsDeviceNewFirmware(SerialNumber);
        byte[] data;
        if (IsnewFirmware)
        {
            data = CommonFunction.delEmployee(EmployeeCodeInDevice);
        }
        else
        {
            data = CommonFunction.delEmployee_Old(EmployeeCodeInDevice);
        }
        string strNonHyosungCmdParam1 = eTimeMate_Library.CommonFunction.ConvertBytesToString(data);



        Hashtable htDeviceCommand = new Hashtable();
        htDeviceCommand.Add("Title", "Delete User " + EmployeeCodeInDevice);
        htDeviceCommand.Add("DeviceCommand", strCommand);
        htDeviceCommand.Add("SerialNumber", SerialNumber);
        htDeviceCommand.Add("Status", "Pending");
        htDeviceCommand.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htDeviceCommand.Add("ExecutionDate", "1900-01-01");
        htDeviceCommand.Add("CmdParmStr", strNonHyosungCmdParam1);


        DeviceDAL ddal1 = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        ddal1.AddDeviceCommand(htDeviceCommand, "", "");
    }
    /// <summary>
    /// Uses the same encoding path as DeleteUserHysoonCommand, with enable_flag carrying ON or OFF;
    /// OFF titles the command Disable User and any other value Enable User.
    /// </summary>
    private void BlockUnblockUserHysoonCommand(string SerialNumber, string EmployeeCodeInDevice, string EnableUserMode)
    {

        string user_id = EmployeeCodeInDevice;

        JObject json = new JObject();
        json.Add("user_id", user_id);
        json.Add("enable_flag", EnableUserMode);
        string strNonHyosungCmdParam = json.ToString(Newtonsoft.Json.Formatting.None);

        byte[] bytes = new byte[0];
        CreateBSCommBufferFromString(strNonHyosungCmdParam, out bytes);

        string strNonHyosungCmdParam1 = ConvertBytesToString(bytes);
        string Title = "Enable User " + EmployeeCodeInDevice;
        if (EnableUserMode == "OFF")
        {
            Title = "Disable User " + EmployeeCodeInDevice;
        }
        string CommandText = "ENABLE_USER";

        DeviceDAL ddal2 = new DeviceDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        ddal2.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, CommandText, SerialNumber, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", strNonHyosungCmdParam1);
    }

    /// <summary>
    /// Writes each byte as its decimal value followed by $. AppendLine adds a line break after each
    /// one, which the final Replace strips. Example: bytes 3, 0, 123 give 3$0$123$; an empty array
    /// gives an empty string.
    /// </summary>
    string ConvertBytesToString(byte[] mbytCurEnrollData)
    {
        string mstrCurEnrollData = "";
        var builder = new System.Text.StringBuilder();
        foreach (var bytes in mbytCurEnrollData)
        {

            builder.AppendLine(bytes + "$");
        }
        mstrCurEnrollData = (builder.ToString()).Replace("\r\n", "");
        return mstrCurEnrollData;
    }


    /// <summary>
    /// Builds a buffer of a 4-byte length, the UTF-8 text and a closing zero byte. BitConverter
    /// writes the length in the machine's byte order. Example: {} gives length 3 and 7 bytes in
    /// all, 3,0,0,0,123,125,0 on a little-endian machine. Empty text returns true with an empty
    /// buffer, and null text or any other exception returns false with an empty buffer.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[0];

        try
        {
            // 文本串加上结束标志\0，所以长度加1 
            if (asCmdParamText.Length == 0) return true;

            byte[] abytText = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
            byte[] abytLen = BitConverter.GetBytes(Convert.ToUInt32(abytText.Length + 1));

            abytBuffer = new byte[4 + abytText.Length + 1];
            abytLen.CopyTo(abytBuffer, 0);
            abytText.CopyTo(abytBuffer, 4);

            abytBuffer[4 + abytText.Length] = 0;

            return true;
        }
        catch
        {
            abytBuffer = new byte[0];
            return false;
        }
    }
    /// <summary>
    /// Cancels the grid's own delete. It collects the selected rows' device codes as a comma list
    /// with a trailing comma, such as 12,15, passes them with the query-string DeviceId to
    /// DeviceManagementOperationDAL.DeleteUser, and shows the returned text. With nothing selected
    /// the list is empty and DeleteUser still runs.
    /// </summary>
    protected void Grid_User_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        string EmployeeCodeInDevice = "";
        string strEmployees = "";
        string DeviceId = Request.QueryString["DeviceId"].ToString();
        foreach (GridDataItem item in Grid_Users.SelectedItems)
        {
            EmployeeCodeInDevice = item["EmployeeCodeInDevice"].Text;
            strEmployees = strEmployees + EmployeeCodeInDevice + ",";
        }
        eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new eTimeMate_Library.ClassObj.DeviceUploadDeleteOperation();

        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = strEmployees;
        objDeviceUploadDeleteOperation.Devices = DeviceId;


        DeviceManagementOperationDAL dmodal = new DeviceManagementOperationDAL(null, Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string strSuccessFailStatus = dmodal.DeleteUser(objDeviceUploadDeleteOperation);

        MessageBox(strSuccessFailStatus, "Failure");

    }
    /// <summary>
    /// Picks the icon from the message text as well as the argument. Any text containing Success
    /// (case-sensitive, so Successfully matches) gets the success image, and the rest show a plain
    /// alert; both are 400 by 40 RadAlerts titled Device User.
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
    #region "Check Box"
    protected void chk_ShowBlockUser_CheckedChanged(object sender, EventArgs e)
    {
        // Rebind makes the grid call NeedDataSource again; only PopulateBioUsers reads this
        // checkbox.
        Grid_Users.Rebind();
    }
    #endregion

    /// <summary>
    /// Shows the block and unblock links and the blocked-user checkbox only when
    /// IsShowBlockUnBlockUsersInDevice is true; a missing key leaves them as the markup sets them.
    /// The grid must render a command item, since the first one is taken by index, and a
    /// non-boolean setting makes Convert.ToBoolean throw.
    /// </summary>
    protected void Grid_Users_PreRender(object sender, EventArgs e)
    {
        GridCommandItem commandItem = (GridCommandItem)Grid_Users.MasterTableView.GetItems(GridItemType.CommandItem)[0];
        LinkButton _lnk_BlockUsers = (LinkButton)commandItem.FindControl("lnk_BlockUsers");
        LinkButton _lnk_UnBlockUsers = (LinkButton)commandItem.FindControl("lnk_UnBlockUsers");
        if (ConfigurationManager.AppSettings["IsShowBlockUnBlockUsersInDevice"] != null)
        {
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsShowBlockUnBlockUsersInDevice"]))
            {
                _lnk_BlockUsers.Visible = true;
                _lnk_UnBlockUsers.Visible = true;
                chk_ShowBlockUser.Visible = true;
            }
        }
    }
}
