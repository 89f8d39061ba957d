/*
 * Lets an administrator edit, save and test the connection settings for an external database that
 * holds controller access logs, and pull those logs into device attendance records. Settings go
 * through SettingsDAL under the session's SystemUser. ConnectToDB builds a connection from the
 * form's current values for testing only. InsertControllerLogs reloads the stored settings,
 * including the configured table and column names kept in the page fields, and queries the chosen
 * date range. It then maps each row to a device and direction and adds it through DeviceDAL. All
 * results are reported through a label.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class FetchControllerLogsPage : System.Web.UI.Page
{
    /// <summary>
    /// Writes the per-row exclusion traces produced while importing logs.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    protected void Page_Load(object sender, EventArgs e)
    {
        // Settings are loaded only on the first request, so edits in the form survive the postback
        // that saves or tests them.
        if (!IsPostBack)
        {
            LoadParallelDatabaseSettings();
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveParallelDatabaseSettings();
    }
    protected void btn_TestConnection_OnClick(object sender, EventArgs e)
    {
        try
        {

            // Open is the whole test: the connection is disposed at once and no query is run.
            ConnectToDB().Dispose();
            MessageBox("Connection established successfully.", "Failure");
        }
        catch (Exception exc)
        {
            MessageBox(exc.Message, "Failure");
        }
    }

    /// <summary>
    /// Builds an OleDB connection string from the form fields and returns it already opened; the
    /// caller owns and must dispose it. An open failure propagates as an exception.
    /// </summary>
    public OleDbConnection ConnectToDB()
    {
        string strCon = string.Empty;

        string DatabaseType = "SQL Server";
        string DatabaseServer = "Localhost";
        string DatabaseName = "";
        string userName = "";
        string password = "";
        string AuthenticationType = "Windows Authentication";
        string ServiceName = "XE";
        string PortNumber = "";

        // Both branches copy the same fields. If the dropdown matches neither type, the defaults
        // apply: SQL Server on Localhost with Windows Authentication.
        if (drp_DatabaseType.Text.Equals("SQL Server"))
        {
            DatabaseType = "SQL Server";
            DatabaseServer = txt_DatabaseServer.Text;
            DatabaseName = txt_DatabaseName.Text;
            userName = txt_UserName.Text;
            password = txt_Password.Text;
            AuthenticationType = drp_AuthenticationType.Text;
            ServiceName = txt_ServiceName.Text;
            PortNumber = txt_PortNumber.Text;
        }
        else if (drp_DatabaseType.Text.Equals("Oracle"))
        {
            DatabaseType = "Oracle";
            DatabaseServer = txt_DatabaseServer.Text;
            DatabaseName = txt_DatabaseName.Text;
            userName = txt_UserName.Text;
            password = txt_Password.Text;
            AuthenticationType = drp_AuthenticationType.Text;
            ServiceName = txt_ServiceName.Text;
            PortNumber = txt_PortNumber.Text;
        }

        if (DatabaseType == "SQL Server")
        {
            // Any other authentication value leaves strCon empty, so Open below throws and the
            // test handler reports that message.
            switch (AuthenticationType)
            {
                case "Windows Authentication":
                    strCon = "Provider=SQLOLEDB;Data Source=" + DatabaseServer + ";Initial Catalog=" + DatabaseName + ";Integrated Security=SSPI;";

                    break;
                case "SQL Server Authentication":
                    strCon = "Provider=SQLOLEDB;Data Source=" + DatabaseServer + ";Initial Catalog=" + DatabaseName + ";User ID=" + userName + ";Password=" + password + ";";
                    break;
            }
        }
        else
        {
            // Any non-SQL Server type takes the Oracle path. Host, port and service name are
            // embedded in a TNS descriptor, so no tnsnames entry is needed.
            string Host = DatabaseServer;
            string Port = txt_PortNumber.Text;
            strCon = "Provider=MSDAORA.1;Data Source=" + "(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + Host + ")(PORT = " + Port + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + ServiceName + "))); User Id =" + userName + "; Password = " + password + ";";
        }

        OleDbConnection objConnection = new OleDbConnection(strCon);
        objConnection.Open();
        return objConnection;
    }

    /// <summary>
    /// Stores the form values under the "FetchControllerLogs" settings group. The check box is
    /// saved as 1 or 0.
    /// </summary>
    private void SaveParallelDatabaseSettings()
    {
        Hashtable htSettings = new Hashtable();

        htSettings.Add("DatabaseType", drp_DatabaseType.Text);
        htSettings.Add("Authentication", drp_AuthenticationType.Text);
        htSettings.Add("DatabaseServer", txt_DatabaseServer.Text);
        htSettings.Add("DatabaseName", txt_DatabaseName.Text);
        htSettings.Add("UserName", txt_UserName.Text);
        htSettings.Add("DatabasePassword", txt_Password.Text);
        htSettings.Add("IsFetchContLogs", (chk_IsAutoFetchLogs.Checked ? 1 : 0));

        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objSettingsDAL.UpdateSettings(htSettings, "FetchControllerLogs");
        MessageBox("Parallel Database Export Settings Saved Successfully.", "Failure");

    }

    /// <summary>
    /// Table and column names of the source log table. These defaults stand until
    /// LoadParallelDatabaseSettings overwrites them with the stored names, which
    /// InsertControllerLogs always does first.
    /// </summary>
    string acc_monitor_log = "acc_monitor_log";
    string time = "time";
    string state = "state";
    string event_point_name = "event_point_name";
    string pin = "pin";
    string event_name = "event_name";
    /// <summary>
    /// Text of event names to skip; when it is empty, nothing is excluded.
    /// </summary>
    string event_nameExcluded = "";
    /// <summary>
    /// Fills the form controls and the column-name fields from the stored settings. Port number and
    /// service name are not set here.
    /// </summary>
    private void LoadParallelDatabaseSettings()
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);


        FetchControllerLogs objFetchControllerLogs = objSettingsDAL.GetFetchControllerLogs();
        drp_DatabaseType.Text = objFetchControllerLogs.DatabaseType;
        drp_AuthenticationType.Text = objFetchControllerLogs.Authentication;
        txt_DatabaseServer.Text = objFetchControllerLogs.DatabaseServer;
        txt_DatabaseName.Text = objFetchControllerLogs.DatabaseName;
        txt_UserName.Text = objFetchControllerLogs.UserName;
        txt_Password.Text = objFetchControllerLogs.DatabasePassword;

        chk_IsAutoFetchLogs.Checked = objFetchControllerLogs.IsFetchContLogs;

        acc_monitor_log = objFetchControllerLogs.acc_monitor_log;
        time = objFetchControllerLogs.time;
        state = objFetchControllerLogs.state;
        event_point_name = objFetchControllerLogs.event_point_name;
        event_nameExcluded = objFetchControllerLogs.event_nameExcluded;

        event_name = objFetchControllerLogs.event_name;

        pin = objFetchControllerLogs.pin;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script finds the dialog component by its client ID on the next client load and
        // closes it. It then removes its own handler, so it runs once.
        string closeScript = "function f(){$find(\"" + ParallelDatabaseExportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                       "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", closeScript, true);
    }

    /// <summary>
    /// Imports source log rows between the two picked dates into device logs. The database and
    /// authentication types are taken from the dropdowns just reset to the stored values. For
    /// Oracle, port and service name come from the posted text boxes.
    /// </summary>
    private void InsertControllerLogs()
    {
        LoadParallelDatabaseSettings();

        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        FetchControllerLogs objFetchControllerLogs = objSettingsDAL.GetFetchControllerLogs();

        string strCon = string.Empty;

        if (drp_DatabaseType.Text == "SQL Server")
        {
            if (drp_AuthenticationType.Text == "Windows Authentication")
            {
                strCon = "Provider=SQLOLEDB;Data Source=" + objFetchControllerLogs.DatabaseServer + ";Initial Catalog=" + objFetchControllerLogs.DatabaseName + ";Integrated Security=SSPI;";

            }
            else
            {
                strCon = "Provider=SQLOLEDB;Data Source=" + objFetchControllerLogs.DatabaseServer + ";Initial Catalog=" + objFetchControllerLogs.DatabaseName + ";User ID=" + objFetchControllerLogs.UserName + ";Password=" + objFetchControllerLogs.DatabasePassword + ";";
            }
        }
        else if (drp_DatabaseType.Text == "Oracle")
        {
            strCon = "Provider=MSDAORA.1;Data Source=" + "(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objFetchControllerLogs.DatabaseServer + ")(PORT = " + txt_PortNumber.Text + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + txt_ServiceName.Text + "))); User Id =" + objFetchControllerLogs.UserName + "; Password = " + objFetchControllerLogs.DatabasePassword + ";";
        }

        OleDbConnection objConnection = new OleDbConnection(strCon);
        objConnection.Open();


        // Dates are compared as text bounds from 00:00:00 on the from date to 23:59:59 on the to
        // date. For example, a row stamped 23:59:59.5 on the last day falls outside.
        // SelectedDate.Value throws if either picker has no date.
        OleDbDataAdapter objdbadapter2 = new OleDbDataAdapter("Select * from " + acc_monitor_log + " where " + time + " between '" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00:00' and '" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59:59'", objConnection);
        DataTable dtgetdata = new DataTable();
        objdbadapter2.Fill(dtgetdata);

        foreach (DataRow dr in dtgetdata.Rows)
        {
            string myPIN = "";
            string LogDate = "";
            int iftype = 0;
            string inddtDevice = "";
            string event_name1 = "";

            if (dr[state] != DBNull.Value)
            {
                // Convert.ToInt16 throws on a value outside the Int16 range, which stops the whole
                // import.
                iftype = Convert.ToInt16(dr[state]);
            }
            if (dr[event_point_name] != DBNull.Value)
            {
                inddtDevice = dr[event_point_name].ToString();
            }
            if (dr[event_name] != DBNull.Value)
            {
                event_name1 = dr[event_name].ToString();
            }
            if (dr[time] != DBNull.Value)
            {
                DateTime dt3L = Convert.ToDateTime(dr[time]);
                LogDate = dt3L.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Only a non-blank PIN without a hyphen becomes the UserId. A hyphenated PIN still
            // passes the next check, so its row is stored with an empty UserId.
            if (!string.IsNullOrWhiteSpace(dr[pin].ToString()) && !dr[pin].ToString().Contains("-"))
            {
                myPIN = Convert.ToString(dr[pin]);
            }

            if (!string.IsNullOrWhiteSpace(dr[pin].ToString()))
            {
                log.Info("{" + DateTime.Now + "}FetchConbtroller Service - event_nameExcluded--->" + event_nameExcluded + "<--- and event_nameval-->" + event_name1 + "<---");
                // Matching is a substring test on the whole exclusion text. For example, the text
                // "Door opened,Alarm" excludes an event "Alarm" and also "Door". An empty event
                // name is excluded whenever the list is non-blank.
                if (event_nameExcluded.Trim() != "" && event_nameExcluded.Trim().Contains(event_name1))
                {
                    log.Info("{" + DateTime.Now + "}FetchConbtroller Service - event_nameExcluded--->" + event_nameExcluded + "<--- and event_nameval-->" + event_name1 + "<---");
                }
                else
                {

                    DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    // The event point name is looked up as a device short name. Rows whose device
                    // is not found (BiometricId not above zero) are dropped silently.
                    Biometric objBiometric = objDeviceDAL.GetDeviceDetailsByDeviceSName(inddtDevice);
                    if (objBiometric.BiometricId > 0)
                    {
                        string Direction = "";
                        // State 0, 3 and 4 map to "in"; 1, 2 and 5 map to "out". Any other state
                        // leaves Direction empty.
                        if (iftype.Equals(0))
                        {
                            Direction = "in";
                        }
                        else if (iftype.Equals(1))
                        {
                            Direction = "out";
                        }
                        else if (iftype.Equals(2))
                        {
                            Direction = "out";
                        }
                        else if (iftype.Equals(3))
                        {
                            Direction = "in";
                        }
                        else if (iftype.Equals(4))
                        {
                            Direction = "in";
                        }
                        else if (iftype.Equals(5))
                        {
                            Direction = "out";
                        }
                        Hashtable htAttendanceLog = new Hashtable();

                        string attDirection = Direction;

                        // A device's configured direction overrides the state-derived one for
                        // AttDirection. Fixed in or out devices force it, the alternate mode
                        // blanks it, and the system mode or any unlisted value keeps Direction.
                        // The raw Direction is still stored separately.
                        if (objBiometric.BiometricDirection == "In Device") { attDirection = "in"; }
                        else if (objBiometric.BiometricDirection == "Out Device") { attDirection = "out"; }
                        else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)") { attDirection = Direction; }
                        else if (objBiometric.BiometricDirection == "Alternate In\\Out Device") { attDirection = ""; }

                        htAttendanceLog.Add("DeviceId", objBiometric.BiometricId);
                        // Download time is recorded to the minute, while LogDate keeps seconds.
                        htAttendanceLog.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                        htAttendanceLog.Add("UserId", myPIN);
                        htAttendanceLog.Add("LogDate", LogDate);
                        htAttendanceLog.Add("Direction", Direction);
                        htAttendanceLog.Add("AttDirection", attDirection);
                        // Work code, status and verification mode are fixed at "0" and every row
                        // is marked approved.
                        htAttendanceLog.Add("WorkCode", "0");
                        htAttendanceLog.Add("StatusCode", "0");
                        htAttendanceLog.Add("VerificationMode", "0");
                        htAttendanceLog.Add("IsApproved", "1");
                        objDeviceDAL.AddDeviceLogs(htAttendanceLog, true, "");

                    }
                }
            }

        }
        // Reached only if no row threw. The adapter and connection are released only on this path.
        MessageBox("Data uploaded successfully.", "Failure");
        objdbadapter2.Dispose();
        objConnection.Close();
    }
    protected void btn_Fetch_Click(object sender, EventArgs e)
    {
        InsertControllerLogs();
    }

    /// <summary>
    /// Every status and error message of the page is shown by setting this label's text.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        lbl_Message.Text = str;
    }


}
