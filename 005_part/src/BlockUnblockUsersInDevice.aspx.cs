/*
 * Lets a user queue commands that block or unblock people on attendance devices. On first load the
 * page hides the free-text code box from non-admins who lack permission 331. The device grid and
 * the user grid bind through their NeedDataSource handlers. The user grid merges device user
 * records, stored biometric rows and the employee list into one table. The Block and Unblock
 * buttons walk every selected device against every selected user, and against every code typed
 * into the text box. They queue one pending command per pair through DeviceDAL, and the command
 * format depends on the device model looked up for each serial number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using Telerik.Web.UI.Grid;
using eTimeMate_Library;
using System.Text;
using eTimeMate_Library.Data_Access_Layler;
using System.Net.Sockets;
using System.Configuration;
using Telerik.Web.UI.Charting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class BlockUnblockUsersInDevice : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel ralp;
    protected System.Web.UI.WebControls.Label lbl_EmployeeDeviceCodes;
    /// <summary>
    /// One device code per line; UpdateUserTimeZone reads it for codes that are not picked in the
    /// user grid.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_EmployeeDeviceCodes;
    /// <summary>
    /// Multi-select grid of devices; its SerialNumber column is read for each selected row when
    /// commands are queued.
    /// </summary>
    protected Telerik.Web.UI.RadGrid Grid_Device;
    protected Telerik.Web.UI.RadPane LeftPane;
    protected Telerik.Web.UI.RadSplitBar RadSplitBar1;
    /// <summary>
    /// Multi-select grid built by PopulateBioUsers; its EmployeeName and EmployeeCodeInDevice cells
    /// feed the queued commands.
    /// </summary>
    protected Telerik.Web.UI.RadGrid Grid_Users;
    protected Telerik.Web.UI.RadPane MiddlePane;
    protected Telerik.Web.UI.RadSplitter RadSplitter1;
    /// <summary>
    /// When checked, PopulateBioUsers keeps only device users flagged IsUserBlock=1.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox chk_ShowBlockUser;
    protected Telerik.Web.UI.RadButton btn_Block;
    protected Telerik.Web.UI.RadButton btn_UnBlock;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region "Public Methods"

    /// <summary>
    /// The permission work runs only on the first GET, so visibility set here persists through
    /// postbacks via view state. Admins skip the block entirely, so the code box stays visible for
    /// them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {


            // The session object is read without a null check here.
            eTimeMate_Library.ClassObj.SystemUser ObjSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
            if (Convert.ToBoolean(ObjSystemUser.IsAdmin) == false)
            {
                // Visibility is reset once before the loop, so permission 331 anywhere in the
                // list shows the box.
                lbl_EmployeeDeviceCodes.Visible = false;
                txt_EmployeeDeviceCodes.Visible = false;

                foreach (int i in ObjSystemUser.PermissionIds)
                {
                    // Each permission id is narrowed to short before the switch; only 331 has a
                    // case, and any other id leaves visibility as reset above.
                    short permissionId = (short)i;


                    switch (permissionId)
                    {

                        case 331:
                            txt_EmployeeDeviceCodes.Visible = true;
                            lbl_EmployeeDeviceCodes.Visible = true;
                            break;
                    }
                }

            }

        }



    }

    /// <summary>
    /// Binds the device grid from the DAL's "Device" source, passing zero as the record limit. It
    /// then calls SetCustomText, which relabels the user grid's headers, so the relabelling happens
    /// whenever the device grid needs data.
    /// </summary>
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {

        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string maxRecords = "0";
        DataTable DevicesDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(maxRecords), "", "", "", "");
        Grid_Device.DataSource = DevicesDataTable;
        SetCustomText();


    }

    /// <summary>
    /// Swaps each default header word in the user grid for its appSettings value. A missing setting
    /// passes null to String.Replace, which deletes the word from the header rather than leaving
    /// it.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];


        // Each column runs through all nine replacements in this order, so a header holding
        // several default words has each one swapped.
        foreach (GridColumn col in Grid_Users.Columns)
        {
            col.HeaderText = col.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);


        }

    }
    /// <summary>
    /// Telerik raises this on first bind, paging, sorting, filtering and Rebind, so the merged
    /// table is rebuilt from the database each time.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateBioUsers();

    }

    /// <summary>
    /// Builds the user grid's table from three DAL sources: device user records, stored biometric
    /// rows and employees. One output row is emitted per distinct device code, and only when that
    /// code also appears in the employee rows that pass the grid's current filter.
    /// </summary>
    private void PopulateBioUsers()
    {


        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable DevicesUsersTable = new DataTable();
        DataTable DeviceFingerPrintsTable = new DataTable();
        DataTable HysoonBioDataTable = new DataTable();


        DevicesUsersTable = objDataGridDAL.getDataGridRecords("EmployeesPushDeviceBio", "", "", "", "");
        if (chk_ShowBlockUser.Checked == true)
        {

            DataRow[] rows;
            // DataTable.Select returns only rows whose IsUserBlock equals 1.
            rows = DevicesUsersTable.Select("IsUserBlock=1");
            if (rows.Length > 0)
            {
                DevicesUsersTable = rows.CopyToDataTable();
            }
            else {
                // With no blocked users, an empty table with just the EmployeeCodeInDevice column
                // still supports the distinct projection below, which then yields no rows.
                DevicesUsersTable = new DataTable();
                DevicesUsersTable.Columns.Add("EmployeeCodeInDevice", typeof(string));


            }

        }

        DeviceFingerPrintsTable = objDataGridDAL.getDataGridRecords("EmployeesPushUsersFP", "", "", "", "");
        HysoonBioDataTable = objDataGridDAL.getDataGridRecords("Employee", "", "", "", "");

        // The grid's filter names its columns Company and Department, but the employee table uses
        // CompanySName and DepartmentSName. For example, "[Company] = 'X'" becomes "[CompanySName]
        // = 'X'". An empty filter makes Select return every row.
        string strFilter = Grid_Users.MasterTableView.FilterExpression.Replace("[Company]", "[CompanySName]").Replace("Department", "DepartmentSName"); ;


        DataRow[] filteredEmployeeRows = HysoonBioDataTable.Select(strFilter);
        // Clone gives an empty table with the same schema when nothing matches, because
        // CopyToDataTable on an empty set throws.
        DataTable BiosDataTableFilter = filteredEmployeeRows.Length > 0 ? filteredEmployeeRows.CopyToDataTable() : HysoonBioDataTable.Clone();

        // All columns are untyped strings; FPCount is stored as the string form of the counter.
        DataTable BiosDataTable = new DataTable();

        BiosDataTable.Columns.Add("EmployeeCodeInDevice");
        BiosDataTable.Columns.Add("EmployeeCode");
        BiosDataTable.Columns.Add("EmployeeName");
        BiosDataTable.Columns.Add("Privilege");
        BiosDataTable.Columns.Add("DetailedPrivilege");
        BiosDataTable.Columns.Add("FPCount");
        BiosDataTable.Columns.Add("IsPassword");
        BiosDataTable.Columns.Add("CardNumber");
        BiosDataTable.Columns.Add("BioPassword");
        BiosDataTable.Columns.Add("FPs");
        BiosDataTable.Columns.Add("FPIndexes");
        BiosDataTable.Columns.Add("BioVersion");
        BiosDataTable.Columns.Add("IsFaceTmp");
        BiosDataTable.Columns.Add("FaceTmp");

        // The distinct view removes repeated device codes, so a user listed under several records
        // yields at most one grid row.
        DataTable employees = DevicesUsersTable.DefaultView.ToTable(true, "EmployeeCodeInDevice");

        foreach (var employeeRow in employees.Rows)
        {

            string fps = "";
            int dwFPCount = 0;
            string empName = "";
            string EmployeeCode = "";
            string privilage = "";
            string detPrivilage = "";
            string IsPassword = "";
            string BioPassword = "";
            string CardNumber = "";
            string BioVersion = "";
            string IsFaceTmp = "No";
            string FPIndexes = "";

            string DeviceUserId = ((DataRow)employeeRow)["EmployeeCodeInDevice"].ToString();

            // The filtered employee table gates inclusion: a device code with no matching employee
            // after filtering is skipped.
            DataRow filteredUser = BiosDataTableFilter.Select("EmployeeCodeInDevice='" + DeviceUserId + "'").FirstOrDefault();
            if (filteredUser != null)
            {

                DataRow dr1 = BiosDataTable.NewRow();

                empName = filteredUser["EmployeeName"].ToString();
                EmployeeCode = filteredUser["EmployeeCode"].ToString();

                dr1["EmployeeCodeInDevice"] = DeviceUserId;

                // Only the first device user record for this code is used for privilege, card and
                // password.
                DataRow userRecord = DevicesUsersTable.Select("EmployeeCodeInDevice='" + DeviceUserId + "'").FirstOrDefault();
                // Rows with FID 50 are kept out of the fingerprint loop and handled below as the
                // face record.
                DataRow[] allFingerPrints = DeviceFingerPrintsTable.Select("EmployeeCodeInDevice='" + DeviceUserId + "' and FID<>50");
                DataRow FacePassword = DeviceFingerPrintsTable.Select("EmployeeCodeInDevice='" + DeviceUserId + "' and FID=50").FirstOrDefault();

                if (userRecord != null)
                {


                    // Privilege is kept raw, and DetailedPrivilege gets a label for 0, 1, 2, 3 and
                    // 14. Any other value leaves the label empty.
                    privilage = userRecord["Privilege"].ToString();


                    if (userRecord["Privilege"].ToString() == "0")
                    {
                        detPrivilage = "Common User";
                    }
                    else if (userRecord["Privilege"].ToString() == "1")
                    {
                        detPrivilage = "Administrator";
                    }
                    else if (userRecord["Privilege"].ToString() == "2")
                    {
                        detPrivilage = "Enroller";
                    }
                    else if (userRecord["Privilege"].ToString() == "3")
                    {
                        detPrivilage = "Super Administrator";
                    }
                    else if (userRecord["Privilege"].ToString() == "14")
                    {
                        detPrivilage = "Super Administrator";
                    }

                    CardNumber = userRecord["CardNumber"].ToString();
                    BioPassword = userRecord["BioPassword"].ToString();
                }
                // IsPassword depends only on BioPassword being non-empty. It stays "No" when no
                // user record was found.
                IsPassword = BioPassword != "" ? "Yes" : "No";




                string SFaceTmp = "";
                // Tracks FIDs already seen so a finger stored in several rows is counted once.
                List<int> iFPIndex = new List<int>();
                foreach (DataRow rFP in allFingerPrints)
                {

                    // BioVersion is overwritten on every row, so it ends as the value from the
                    // last fingerprint row returned.
                    BioVersion = rFP["BioVersion"].ToString();
                    // A null FID maps to 0 for the duplicate check, but the count and index list
                    // skip it below because its string form is empty.
                    int FID = rFP["FID"] == DBNull.Value ? 0 : Convert.ToInt32(rFP["FID"]);
                    string BioType = rFP["BioType"] == DBNull.Value ? "FP" : Convert.ToString(rFP["BioType"]);
                    // Rows typed Face only flag IsFaceTmp and are neither counted nor indexed. A
                    // null BioType is treated as a fingerprint.
                    if (BioType == "Face")
                    {
                        IsFaceTmp = "Yes";
                    }
                    else
                    {
                        if (iFPIndex.IndexOf(FID) < 0)
                        {
                            iFPIndex.Add(FID);
                            if (rFP["FID"].ToString() != "")
                            {
                                dwFPCount++;
                                // FIDs are joined with a trailing '$'. For example, rows with FIDs
                                // 1, 1 and 3 give FPCount 2 and FPIndexes "1$3$".
                                FPIndexes = FPIndexes + rFP["FID"].ToString() + "$";
                            }
                        }
                    }

                }

                // The FID 50 row sets the face flag and supplies FaceTmp from its FingerPrint
                // column.
                if (FacePassword != null)
                {
                    IsFaceTmp = "Yes";
                    SFaceTmp = FacePassword["FingerPrint"].ToString();

                }



                dr1["EmployeeName"] = empName;
                dr1["EmployeeCode"] = EmployeeCode;
                dr1["Privilege"] = privilage;
                dr1["DetailedPrivilege"] = detPrivilage;
                dr1["FPCount"] = dwFPCount;
                dr1["IsPassword"] = IsPassword;
                dr1["CardNumber"] = CardNumber;
                dr1["BioPassword"] = BioPassword;
                // fps is never assigned after its declaration, so FPs is always empty.
                dr1["FPs"] = fps;
                dr1["FPIndexes"] = FPIndexes;
                dr1["BioVersion"] = BioVersion;
                dr1["IsFaceTmp"] = IsFaceTmp;
                dr1["FaceTmp"] = SFaceTmp;

                BiosDataTable.Rows.Add(dr1);
            }
        }


        Grid_Users.DataSource = BiosDataTable;

    }

    /// <summary>
    /// Rebuilds the pager's page-size list for the user grid with 10, 50, 100, 500 and 800. It then
    /// marks the entry matching the table view's current PageSize as selected.
    /// </summary>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox
                = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("10", "10"); dic.Add("50", "50"); dic.Add("100", "100"); dic.Add("500", "500"); dic.Add("800", "800");
            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> item in dic)
            {
                RadComboBoxItem comboItem;
                comboItem = new RadComboBoxItem();
                comboItem.Text = item.Key;
                comboItem.Value = item.Value;
                // The attribute carries the table view's client id so client-side pager script can
                // find which table to resize.
                comboItem.Attributes.Add("ownerTableViewId",
                    e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(comboItem);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;


        }

    }

    protected void btn_Block_OnClick(object sender, EventArgs e)
    {

        // Both buttons share UpdateUserTimeZone. The TZ string feeds the Smart3 group value, and
        // the label "Block" or "Un Block" drives the date logic in BlockUnBlockNAndVSeriesMachine.
        UpdateUserTimeZone("TZ=0000005000000000", "Block");
    }

    protected void btn_UnBlock_OnClick(object sender, EventArgs e)
    {

        UpdateUserTimeZone("TZ=0000000100000000", "Un Block");
    }

    /// <summary>
    /// Queues one pending device command row through DeviceDAL.AddDeviceCommand. The creation time
    /// is now, formatted as "yyyy-MM-dd HH:mm:ss", and the execution date is a fixed placeholder
    /// until the command runs.
    /// </summary>
    private void InsertCommandInDB(string Title, string DeviceCommand, string HDeviceCommand, string SerialNumber, string CmdParmStr)
    {
        Hashtable htCmd = new Hashtable();
        htCmd.Add("Title", Title);
        htCmd.Add("DeviceCommand", DeviceCommand);
        htCmd.Add("HDeviceCommand", HDeviceCommand);
        htCmd.Add("SerialNumber", SerialNumber);
        htCmd.Add("Status", "Pending");
        htCmd.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        htCmd.Add("ExecutionDate", "1900-01-01");
        htCmd.Add("CmdParmStr", CmdParmStr);

        DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objDeviceDAL.AddDeviceCommand(htCmd, "", "");

    }

    /// <summary>
    /// Builds the expiry-based command for non-Smart3 models. Block sets the end of validity one
    /// year before now, and anything else sets it ten years ahead. Models other than Smart1 and
    /// Smart2 fall through both branches, and nothing is queued for them.
    /// </summary>
    private void BlockUnBlockNAndVSeriesMachine(string EmployeeCodeInDevice, string SerialNumber, string DeviceModel, bool IsDeviceNewFirmware, string BlockUnBlock)
    {
        string Title = "";
        string Command = "";
        string CmdParmStr = "";

        // A blank code is ignored, so empty grid cells or blank text lines never produce a
        // command.
        if (string.IsNullOrWhiteSpace(EmployeeCodeInDevice))
            return;

        Title = "Set User Expiration " + EmployeeCodeInDevice;


        // Smart1 gets command "2102" with a dictionary payload. The firmware flag picks
        // setEmployee or setEmployee_Old to serialize it, and the bytes are turned into a string
        // for CmdParmStr.
        if (DeviceModel == "Smart1")
        {
            Command = "2102";

            Dictionary<string, string> dicUserExpiration = new Dictionary<string, string>();
            dicUserExpiration["idd"] = EmployeeCodeInDevice;
            // The start time is fixed, so only the end time changes between blocking and
            // unblocking.
            dicUserExpiration["starttime"] = "2010-01-01 23:59:59";

            if (BlockUnBlock == "Block")
            {
                dicUserExpiration["endtime"] = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                dicUserExpiration["endtime"] = DateTime.Now.AddYears(10).ToString("yyyy-MM-dd HH:mm:ss");
            }
            byte[] dataByte;
            if (IsDeviceNewFirmware)
            {
                dataByte = CommonFunction.setEmployee(dicUserExpiration);
            }
            else
            {
                dataByte = CommonFunction.setEmployee_Old(dicUserExpiration);
            }
            CmdParmStr = CommonFunction.ConvertBytesToString(dataByte);

            InsertCommandInDB(Title, Command, "", SerialNumber, CmdParmStr);
        }
        else if (DeviceModel == "Smart2")
        {
            //'SET USER TIME ZONE ON DEVICE

            Command = "SET_USER_PASSTIME";



            string TimeZone = "";

            JObject jsonObj = new JObject();
            JArray arrayobj = new JArray();
            string sDwEnrollNumber1 = EmployeeCodeInDevice;

            string startDate = "20100101";
            string endDate = "";
            // The label is compared with "Block" exactly, so the "Un Block" label from the Unblock
            // button takes the ten-year branch.
            if (BlockUnBlock == "Block")
            {
                endDate = DateTime.Now.AddYears(-1).ToString("yyyyMMdd");
            }
            else
            {
                endDate = DateTime.Now.AddYears(10).ToString("yyyyMMdd");
            }

            jsonObj.Add("user_id", sDwEnrollNumber1);
            jsonObj.Add("Valide_Date_start", startDate);
            jsonObj.Add("Valide_Date_end", endDate);

            // Seven entries fill Week_TimeZone_No with "1", one per weekday.
            arrayobj.Add("1");
            arrayobj.Add("1");
            arrayobj.Add("1");
            arrayobj.Add("1");
            arrayobj.Add("1");
            arrayobj.Add("1");
            arrayobj.Add("1");

            jsonObj.Add("Week_TimeZone_No", arrayobj);

            // Compact JSON is used, so no indentation or newlines are written into the device
            // buffer.
            TimeZone = jsonObj.ToString(Formatting.None);

            byte[] dataByte = new byte[0];

            // The JSON is wrapped in a length-prefixed, zero-terminated buffer. The return value
            // is ignored, so a failure would queue the four-byte zero buffer.
            CreateBSCommBufferFromString(TimeZone, out dataByte);
            CmdParmStr = eTimeMate_Library.CommonFunction.ConvertBytesToString(dataByte);


            DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

            // Smart2 commands are stored through AddDeviceCommandHysoon, which also takes the
            // device code as its own argument.
            objDeviceDAL.AddDeviceCommandHysoon(Title, EmployeeCodeInDevice, Command, SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", CmdParmStr,"");

        }
    }

    /// <summary>
    /// Packs text as a 4-byte unsigned length, then UTF-8 bytes, then one zero byte. The length
    /// counts the text plus the terminator and is written in the machine's byte order by
    /// BitConverter. For "{}" that gives length 3 and a 7-byte buffer. Empty text returns true with
    /// four zero bytes. Null text throws on Length inside the try and returns false with four zero
    /// bytes.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[4];
        Array.Clear(abytBuffer, 0, 4);

        try
        {
            if (asCmdParamText.Length == 0)
            {
                return true; // Buffer stays four zero bytes. We do not need to do any manipulation in this case.
            }

            // Get the bytes from the text buffer using UTF8 encoding.
            byte[] data = Encoding.UTF8.GetBytes(asCmdParamText);

            // Get the byte buffer of the length of the text buffer + 1 (for zero termination)
            byte[] dataSizeBytes = BitConverter.GetBytes(Convert.ToUInt32(data.Length + 1));

            // We are going to create the complete buffer which will incllude the buffer size (U4), text and the zero terminating byte
            abytBuffer = new byte[4 + data.Length + 1];

            // Copy the buffer size bytes at the start of the buffer
            dataSizeBytes.CopyTo(abytBuffer, 0);

            // Copy the text buffer after the data size bytes
            data.CopyTo(abytBuffer, 4);

            // Set the zero byte
            abytBuffer[4 + data.Length] = 0;

            return true;
        }
        catch
        {
            // On any failure the out buffer is reset to four zero bytes, so callers always receive
            // a non-null array.
            abytBuffer = new byte[4];
            Array.Clear(abytBuffer, 0, 4);
        }
        return false;
    }

    /// <summary>
    /// Pairs every selected device with every selected grid user, and then with every typed code.
    /// Each device's model and firmware are looked up once per device, before its user loops.
    /// Smart3 devices get a direct USERINFO text command, and other models are handed to
    /// BlockUnBlockNAndVSeriesMachine.
    /// </summary>
    private void UpdateUserTimeZone(string TZ, string BlockUnBlock)
    {




        string Title = "";
        string Command = "";
        string SerialNumber = "";
        string[] arrEmployeesCodeInDevice = null;

        if (!string.IsNullOrWhiteSpace(txt_EmployeeDeviceCodes.Text))
        {
            // Lines are split on '\n' and any '\r' from Windows line endings is trimmed from
            // each code before it is passed into the device command.
            arrEmployeesCodeInDevice = txt_EmployeeDeviceCodes.Text.Split('\n').Select(c => c.Trim('\r')).ToArray();
        }


        // Both counters run across all devices, so SelectedEmployeesCount grows once per user per
        // device. It is checked only for zero at the end.
        int SelectedDevicesCount = 0;
        int SelectedEmployeesCount = 0;
        foreach (GridDataItem itemDevice in Grid_Device.SelectedItems)
        {
            SelectedDevicesCount++;

            SerialNumber = ((GridEditableItem)itemDevice)["SerialNumber"].Text;
            DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            // The model and firmware lookups happen inside the device loop, so different selected
            // devices can receive differently shaped commands for the same users.
            string DeviceModel = objDeviceDAL.GetDeviceModelbySerialNumber(SerialNumber);
            bool IsDeviceNewFirmware = objDeviceDAL.IsDeviceNewFirmware(SerialNumber, "");

            foreach (GridDataItem item in Grid_Users.SelectedItems)
            {
                SelectedEmployeesCount++;

                string EmployeeName = ((GridEditableItem)item)["EmployeeName"].Text;
                string EmployeeCodeInDevice = ((GridEditableItem)item)["EmployeeCodeInDevice"].Text;

                Title = BlockUnBlock + " User " + EmployeeName;

                if (DeviceModel == "Smart3")
                {

                    // The group value comes from stripping every '0' and the "TZ=" prefix from TZ.
                    // "TZ=0000005000000000" gives "5", and "TZ=0000000100000000" gives "1". Fields
                    // are tab-separated.
                    Command = "DATA UPDATE USERINFO PIN=" + ((GridEditableItem)item)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridEditableItem)item)["EmployeeName"].Text
                        + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=", "").Trim();

                    Hashtable htCmd = new Hashtable();
                    htCmd.Add("Title", Title);
                    htCmd.Add("DeviceCommand", Command);
                    htCmd.Add("SerialNumber", SerialNumber);
                    htCmd.Add("Status", "Pending");
                    htCmd.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    htCmd.Add("ExecutionDate", "1900-01-01");

                    DeviceDAL objDeviceDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
                    objDeviceDAL1.AddDeviceCommand(htCmd, "", "");

                }
                else
                {
                    BlockUnBlockNAndVSeriesMachine(EmployeeCodeInDevice, SerialNumber, DeviceModel, IsDeviceNewFirmware, BlockUnBlock);

                }

            }


            // Typed codes are sent to the same device as well as any grid selections, so a code
            // both selected and typed gets two commands.
            if (arrEmployeesCodeInDevice != null && arrEmployeesCodeInDevice.Length > 0)
            {

                foreach (var iarrEmployeesCodeInDevice in arrEmployeesCodeInDevice)
                {

                    // Blank lines are skipped and do not count toward SelectedEmployeesCount.
                    if (!string.IsNullOrWhiteSpace(iarrEmployeesCodeInDevice))
                    {
                        SelectedEmployeesCount++;

                        string dEmployeeCodeInDevice = iarrEmployeesCodeInDevice;

                        Title = BlockUnBlock + " User " + dEmployeeCodeInDevice;

                        if (DeviceModel == "Smart3")
                        {

                            // Typed codes have no name, so this Smart3 command carries only PIN
                            // and Grp.
                            Command = "DATA UPDATE USERINFO PIN=" + iarrEmployeesCodeInDevice + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=", "").Trim();

                            Hashtable htCmd = new Hashtable();
                            htCmd.Add("Title", Title);
                            htCmd.Add("DeviceCommand", Command);
                            htCmd.Add("SerialNumber", SerialNumber);
                            htCmd.Add("Status", "Pending");
                            htCmd.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            htCmd.Add("ExecutionDate", "1900-01-01");

                            DeviceDAL objDeviceDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

                            objDeviceDAL1.AddDeviceCommand(htCmd, "", "");
                        }
                        else
                        {
                            BlockUnBlockNAndVSeriesMachine(iarrEmployeesCodeInDevice, SerialNumber, DeviceModel, IsDeviceNewFirmware, BlockUnBlock);

                        }

                    }
                }
            }
        }

        // With no device selected both loops are skipped, so nothing is queued, and the device
        // warning takes priority over the employee one.
        if (SelectedDevicesCount == 0)
        {



            MessageBox("Please select atleast one Device.", "Failure");
        }
        else if (SelectedEmployeesCount == 0)
        {



            MessageBox("Please select atleast one Employee.", "Failure");
        }

        else
        {
            // The "Failure" argument is overridden inside MessageBox because the text contains
            // "Success", so the success icon is shown.
            MessageBox("Command has been submitted to Device Successfully.", "Failure");
        }




    }

    /// <summary>
    /// Marks a device red when its last check is older than TimeOut seconds, and green-yellow
    /// otherwise. An empty TimeOut defaults to 300. If the date cannot be parsed or the difference
    /// cannot be computed, the catch falls through to red.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {


        try
        {
            if (string.IsNullOrEmpty(TimeOut))
                TimeOut = "300";
            // The seconds difference comes from CommonFunction.DateDiff, given the last check and
            // now as formatted strings.
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                return Color.Red;
            }
            else
            {
                return Color.GreenYellow;
            }

        }
        catch (Exception)
        {

        }
        return Color.Red;
    }

    /// <summary>
    /// Same page-size list as the user grid's handler, but without the 800 option.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox
                = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("10", "10"); dic.Add("50", "50"); dic.Add("100", "100"); dic.Add("500", "500");
            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> item in dic)
            {
                RadComboBoxItem comboItem;
                comboItem = new RadComboBoxItem();
                comboItem.Text = item.Key;
                comboItem.Value = item.Value;
                comboItem.Attributes.Add("ownerTableViewId",
                    e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(comboItem);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }

    }

    /// <summary>
    /// Any message containing "Success" switches to the success icon whatever icon was passed.
    /// Every "Employee" in the text is replaced by the EmployeeCustomText setting before the 400×40
    /// alert is shown.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {


            RadWindowManager1.RadAlert((str.Replace("Employee", EmployeeCustomText)), 400, 40, "Block_UnBlock Users to Device", "");
        }
        else
        {

            RadWindowManager1.RadAlert((str.Replace("Employee", EmployeeCustomText)), 400, 40, "Block_UnBlock Users to Device", "", "Images//success.png");
        }

    }

    #endregion

    /// <summary>
    /// Rebind raises Grid_Users_NeedDataSource, which reads the checkbox again in PopulateBioUsers
    /// and rebuilds the rows.
    /// </summary>
    protected void chk_ShowBlockUser_CheckedChanged(object sender, EventArgs e)
    {
        Grid_Users.Rebind();
    }
}
