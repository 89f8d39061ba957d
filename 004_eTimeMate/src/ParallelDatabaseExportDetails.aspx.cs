/*
 * Edits and saves the settings that map log fields onto the columns of a table in an external
 * database of a chosen type. MY SQL, PostgreSQL and SQL Server use their own client libraries, and
 * any other type goes through OLE DB. On the first request the stored settings are copied into the
 * form controls, which then hold all state; every connect method reads server, database,
 * credentials and port from them afresh. Saving runs in a fixed order: field and prefix checks, a
 * test connection, a composite index over the columns marked unique, and only then the settings
 * write. TestConnection and CreateIndex report back as plain message strings, and the save path
 * matches on parts of that text, so their wording acts as a status code.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Web.UI;
using System.Data.SqlClient;
using Npgsql;
using MySql.Data.MySqlClient;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Web.UI.WebControls;

public partial class ParallelDatabaseExportDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only when IsPostBack is false keeps values the user has typed from being
        // overwritten by the stored settings on every button postback.
        if (!IsPostBack)
        {
            LoadParallelDatabaseSettings();
        }
    }

    /// <summary>
    /// Collects the column names typed for each field whose unique checkbox is ticked, in a fixed
    /// order: employee device code, employee code, log date, log time, log date-time, RFID. That
    /// order sets both the column order of the index and its generated name. Text is taken as
    /// typed, so a ticked checkbox beside an empty box still adds an empty entry.
    /// </summary>
    private List<string> GetUniqueFields()
    {
        List<string> fields = new List<string>();
        if (chk_IsEmpDeviceCodeUnique.Checked)
        {
            fields.Add(txt_EmployeeCodeInDevice.Text);
        }
        if (chk_IsEmpCodeUnique.Checked)
        {
            fields.Add(txt_EmployeeCode.Text);
        }
        if (chk_IsLogDateUnique.Checked)
        {
            fields.Add(txt_LogDate.Text);
        }
        if (chk_IsLogTimeUnique.Checked)
        {
            fields.Add(txt_LogTime.Text);
        }
        if (chk_IsLogDateTimeUnique.Checked)
        {
            fields.Add(txt_LogDateTime.Text);
        }
        if (chk_IsRFIDUnique.Checked)
        {
            fields.Add(txt_RFID.Text);
        }
        return fields;
    }

    /// <summary>
    /// Builds a composite index on the configured table over the columns from GetUniqueFields,
    /// after checking whether an index of the same name is already there. Every outcome is returned
    /// as text, never thrown: the success text, an "already exists" text, the minimum-field text,
    /// or the message of any exception from connecting, checking or creating.
    /// SaveParallelDatabaseSettings tests for "Index Created Successfully" and "already exists", so
    /// rewording these strings changes what it accepts.
    /// </summary>
    private string CreateIndex()
    {
        try
        {
            List<string> fields = GetUniqueFields();
            // At least two columns are required, and with zero or one the method returns before
            // any connection is opened. With two ticked fields whose boxes hold EmpCode and
            // LogDate, the index name becomes IX_EmpCode_LogDate.
            if (fields.Count <= 1)
            {
                return "Select proper Unique fields. apply Is Unique for more than 1 field.";
            }

            // Construct index name based on the selected fields
            string indexName = "IX_" + String.Join("_", fields);

            // The database type is matched by exact, case-sensitive comparison with the dropdown
            // text. Any text that matches none of the three names falls to the OLE DB branch.
            if (drp_DatabaseType.Text.Equals("MY SQL"))
            {
                using (MySqlConnection myConnection = ConnectToDBMySQL())
                {
                // MySQL keeps index metadata in INFORMATION_SCHEMA.STATISTICS, keyed by schema,
                // and the schema here is the database name from the form.
                string qry = "SELECT 1 FROM INFORMATION_SCHEMA.STATISTICS WHERE TABLE_SCHEMA = @schema " +
                             " AND TABLE_NAME = @table " +
                             "  AND INDEX_NAME = @index";

                using (MySqlCommand chkcmd = new MySqlCommand(qry, myConnection))
                {
                    chkcmd.Parameters.AddWithValue("@schema", txt_DatabaseName.Text);
                    chkcmd.Parameters.AddWithValue("@table", txt_TableName.Text);
                    chkcmd.Parameters.AddWithValue("@index", indexName);
                    // ExecuteScalar returns the first column of the first row, or null when no row
                    // matches. A non-null result therefore means the name is taken.
                    object exists = chkcmd.ExecuteScalar();
                    if (exists != null)
                    {
                        return "Index with name '" + indexName + "' already exists.";
                    }
                    else
                    {
                        // The create reuses the connection that is still open inside the using
                        // block. Each name is wrapped in backticks by QuoteIdentifier.
                        qry = "CREATE INDEX " + QuoteIdentifier(indexName, "`", "`") + " ON " + QuoteIdentifier(txt_TableName.Text, "`", "`") + " (" + QuoteColumnList(fields, "`", "`") + ")";
                        using (MySqlCommand cmd = new MySqlCommand(qry, myConnection))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                }
            }
            else if (drp_DatabaseType.Text.Equals("PostgreSQL"))
            {
                using (NpgsqlConnection pgConnection = ConnectToDBPostgreSQL())
                {
                    // The check is limited to the public schema. Table and index names are
                    // lowercased for both the lookup and the create, so the quoted name written by
                    // the create matches what pg_indexes holds. Quoted names keep their case in
                    // PostgreSQL, so an unlowered IX_EmpCode_LogDate would be stored with capitals
                    // and missed by a lowered lookup.
                    string qry = "SELECT 1 FROM pg_indexes WHERE schemaname = 'public' AND tablename = @table AND indexname = @index";
                    using (NpgsqlCommand chkcmd = new NpgsqlCommand(qry, pgConnection))
                    {
                        chkcmd.Parameters.AddWithValue("@table", txt_TableName.Text.ToLower());
                        chkcmd.Parameters.AddWithValue("@index", indexName.ToLower());
                        object exists = chkcmd.ExecuteScalar();
                        if (exists != null)
                        {
                            return "Index with name '" + indexName + "' already exists.";
                        }
                    }
                    // Column names are lowercased too. Quoted, they only resolve against
                    // lower-case column names, which is what unquoted PostgreSQL names fold to.
                    qry = "CREATE INDEX " + QuoteIdentifier(indexName.ToLower(), "\"", "\"") + " ON " + QuoteIdentifier(txt_TableName.Text.ToLower(), "\"", "\"") + " (" + QuoteColumnList(fields.ConvertAll(f => f.ToLower()), "\"", "\"") + ")";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(qry, pgConnection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            else if (drp_DatabaseType.Text.Equals("SQL Server"))
            {
                using (SqlConnection mySQlconn = ConnectToDB_SqLClient())
                {
                // Existence is checked by index name and table name through sys.objects, with no
                // schema in the condition. An index of that name on a same-named table in any
                // schema therefore counts as existing.
                string qry = "SELECT 1 FROM sys.indexes i " +
                             "JOIN sys.objects o ON i.object_id = o.object_id " +
                             "WHERE i.name = @index " +
                             "AND o.name = @table";

                using (SqlCommand checkCmd = new SqlCommand(qry, mySQlconn))
                {
                    checkCmd.Parameters.AddWithValue("@index", indexName);
                    checkCmd.Parameters.AddWithValue("@table", txt_TableName.Text);
                    object exists = checkCmd.ExecuteScalar();
                    if (exists != null)
                    {
                        return "Index with name '" + indexName + "' already exists.";
                    }
                }

                // QuoteQualifiedName turns a table given as dbo.Logs into [dbo].[Logs], while a
                // bare Logs becomes [Logs].
                qry = "CREATE INDEX " + QuoteIdentifier(indexName, "[", "]") + " ON " + QuoteQualifiedName(txt_TableName.Text, "[", "]") + " (" + QuoteColumnList(fields, "[", "]") + ")";

                using (SqlCommand cmd = new SqlCommand(qry, mySQlconn))
                {
                    cmd.ExecuteNonQuery();
                }
                }
            }
            else
            {
                using (OleDbConnection myConnection = ConnectToDB())
                {
                // USER_INDEXES lists the indexes owned by the connected user, with unquoted names
                // stored in upper case. The lookup upper-cases the name, and the create below
                // quotes the same upper-cased name, so both agree.
                string qryCheckIndexOracle = "SELECT 1 FROM USER_INDEXES WHERE INDEX_NAME = ?";
                using (OleDbCommand checkCmd = new OleDbCommand(qryCheckIndexOracle, myConnection))
                {
                    // OLE DB parameters bind by position, so the "?" name only has to be present,
                    // and the single value fills the single marker.
                    checkCmd.Parameters.AddWithValue("?", indexName.ToUpperInvariant());
                    object exists = checkCmd.ExecuteScalar();
                    if (exists != null)
                    {
                        return "Index with name '" + indexName + "' already exists.";
                    }
                }

                // Owner, table and column names are all upper-cased before quoting. They must
                // therefore refer to objects whose stored names are upper case.
                string cmdText = "CREATE INDEX " + QuoteIdentifier(indexName.ToUpperInvariant(), "\"", "\"") + " ON " + QuoteQualifiedName(txt_TableName.Text.ToUpperInvariant(), "\"", "\"") + " (" + QuoteColumnList(fields.ConvertAll(f => f.ToUpperInvariant()), "\"", "\"") + ")";
                using (OleDbCommand cmd = new OleDbCommand(cmdText, myConnection))
                {
                    cmd.ExecuteNonQuery();
                }
                }
            }
        }
        catch (Exception ex)
        {
            // The exception message becomes the return value, and callers show it to the user as
            // it is.
            return ex.Message;
        }
        // Reached only after a create statement ran, because every "already exists" path returns
        // earlier.
        return "Index Created Successfully";
    }

    /// <summary>
    /// Wraps a trimmed name in the given delimiters and doubles any closing delimiter inside it, so
    /// that character stays part of the name. For example, ("a]b", "[", "]") gives [a]]b], and ("
    /// LogDate ", "`", "`") gives `LogDate`.
    /// </summary>
    private static string QuoteIdentifier(string name, string open, string close)
    {
        return open + name.Trim().Replace(close, close + close) + close;
    }

    /// <summary>
    /// Splits on every dot, quotes each part on its own and rejoins the parts with dots. A name
    /// with no dot yields a single quoted part.
    /// </summary>
    private static string QuoteQualifiedName(string name, string open, string close)
    {
        return string.Join(".", Array.ConvertAll(name.Split('.'), part => QuoteIdentifier(part, open, close)));
    }

    /// <summary>
    /// Quotes each column and joins them with commas and no spaces, keeping list order. With
    /// brackets, EmpCode and LogDate give [EmpCode],[LogDate].
    /// </summary>
    private static string QuoteColumnList(List<string> columns, string open, string close)
    {
        return string.Join(",", columns.ConvertAll(column => QuoteIdentifier(column, open, close)));
    }


    protected void btn_CreateIndex_OnClick(object sender, EventArgs e)
    {
        string strMsg = CreateIndex();
        // The Failure icon passed here is replaced inside MessageBox whenever the text contains
        // "success", so a successful create still shows the success image.
        MessageBox(strMsg, "Failure");
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveParallelDatabaseSettings();
    }

    /// <summary>
    /// Opens a connection of the selected type only to prove it can be opened, then disposes it at
    /// once. SaveParallelDatabaseSettings matches the returned success text with Contains. Any
    /// exception from building or opening the connection comes back as its message.
    /// </summary>
    private string TestConnection()
    {
        try
        {
            // Each branch uses the same connect method and type order as CreateIndex, so a pass
            // here means CreateIndex can connect with the same settings.
            if (drp_DatabaseType.Text.Equals("MY SQL"))
            {
                ConnectToDBMySQL().Dispose();
            }
            else if (drp_DatabaseType.Text.Equals("PostgreSQL"))
            {
                ConnectToDBPostgreSQL().Dispose();
            }
            else if (drp_DatabaseType.Text.Equals("SQL Server"))
            {
                ConnectToDB_SqLClient().Dispose();
            }
            else
            {
                ConnectToDB().Dispose();
            }

            return "Connection established successfully.";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    protected void btn_TestConnection_OnClick(object sender, EventArgs e)
    {
        string strMsg = TestConnection();
        MessageBox(strMsg, "Failure");
    }

    /// <summary>
    /// Builds and opens an OLE DB connection, using SQLOLEDB for SQL Server and OraOLEDB for
    /// Oracle, from the form values. The caller owns the open connection and must dispose it, as
    /// the using blocks and TestConnection do.
    /// </summary>
    public OleDbConnection ConnectToDB()
    {

        string strConnectionString = string.Empty;

        // These defaults remain only when the dropdown is neither SQL Server nor Oracle. In that
        // case DBType stays SQL Server and Authentication stays Windows Authentication, so a
        // SQLOLEDB string for Localhost with an empty catalog is built.
        string DBType = "SQL Server";
        string Server = "Localhost";
        string DataBase = "";
        string Username = "";
        string Password = "";
        string Authentication = "Windows Authentication";
        string ServiceName = "XE";

        #region DatabaseConnection


        if (drp_DatabaseType.Text.Equals("SQL Server"))
        {
            DBType = "SQL Server";
            Server = txt_DatabaseServer.Text;
            DataBase = txt_DatabaseName.Text;
            Username = txt_UserName.Text;
            Password = txt_Password.Text;
            Authentication = drp_AuthenticationType.Text;
            ServiceName = txt_ServiceName.Text;
            string portnumber = txt_PortNumber.Text;
        }
        else if (drp_DatabaseType.Text.Equals("Oracle"))
        {
            DBType = "Oracle";
            Server = txt_DatabaseServer.Text;
            DataBase = txt_DatabaseName.Text;
            Username = txt_UserName.Text;
            Password = txt_Password.Text;
            Authentication = drp_AuthenticationType.Text;
            ServiceName = txt_ServiceName.Text;
            string portnumber = txt_PortNumber.Text;
        }



        if (DBType == "SQL Server")
        {
            // Only the two listed authentication texts produce a string. Any other value leaves
            // the connection string empty.
            switch (Authentication)
            {
                case "Windows Authentication":
                    strConnectionString = "Provider=SQLOLEDB;Data Source=" + Server + ";Initial Catalog=" + DataBase + ";Integrated Security=SSPI;";
                    break;

                case "SQL Server Authentication":
                    strConnectionString = "Provider=SQLOLEDB;Data Source=" + Server + ";Initial Catalog=" + DataBase + ";User ID=" + Username + ";Password=" + Password + ";";
                    break;

            }
        }
        else
        {
            var hostName = Server;
            var portNumber = txt_PortNumber.Text;
            var uris = hostName;
            var serviceName = ServiceName;
            var username = Username;
            var password = Password;
            // The Oracle path ignores the database name and authentication type. It reaches the
            // listener by host, port and service name in a TNS descriptor and always passes user
            // and password.
            strConnectionString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = "+ uris + ")(PORT = " + portNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + serviceName + "))); User Id ="+ username + "; Password = "+ password +";";
        }



        #endregion


        OleDbConnection myConnection;
        myConnection = new OleDbConnection(strConnectionString);
        // Open runs before the method returns, so a connection failure surfaces here as an
        // exception in the caller.
        myConnection.Open();
        return myConnection;
    }

    /// <summary>
    /// Offers the same two authentication modes as ConnectToDB, but through SqlClient, which takes
    /// the string without a Provider key. Port and service name are not used, and any other
    /// authentication text leaves the string empty.
    /// </summary>
    public SqlConnection ConnectToDB_SqLClient()
    {

        string strConnectionString = string.Empty;

        string Server = "Localhost";
        string DataBase = "";
        string Username = "";
        string Password = "";
        string Authentication = "Windows Authentication";

        #region DatabaseConnection


        Server = txt_DatabaseServer.Text;
        DataBase = txt_DatabaseName.Text;
        Username = txt_UserName.Text;
        Password = txt_Password.Text;
        Authentication = drp_AuthenticationType.Text;



        switch (Authentication)
        {
            case "Windows Authentication":
                strConnectionString = "Data Source=" + Server + ";Initial Catalog=" + DataBase + ";Integrated Security=SSPI;";
                break;

            case "SQL Server Authentication":
                strConnectionString = "Data Source=" + Server + ";Initial Catalog=" + DataBase + ";User ID=" + Username + ";Password=" + Password + ";";
                break;

        }


        #endregion


        SqlConnection myConnection;
        myConnection = new SqlConnection(strConnectionString);
        myConnection.Open();
        return myConnection;
    }

    /// <summary>
    /// Builds an Npgsql connection string from the form with SSL disabled and opens it. The caller
    /// disposes the connection.
    /// </summary>
    public NpgsqlConnection ConnectToDBPostgreSQL()
    {
        string server = txt_DatabaseServer.Text;
        string database = txt_DatabaseName.Text;
        string username = txt_UserName.Text;
        string password = txt_Password.Text;
        string port = txt_PortNumber.Text;

        // A blank or whitespace-only port falls back to 5432, the PostgreSQL default.
        if (string.IsNullOrWhiteSpace(port))
        {
            port = "5432";
        }
        string connectionString = $"Host={server};Port={port};Username={username};Password={password};Database={database};SSL Mode=Disable";
        var pgCon = new NpgsqlConnection(connectionString);
        pgCon.Open();
        return pgCon;
    }

    /// <summary>
    /// Opens a MySQL connection with SSL turned off. The authentication and service name values
    /// read here never enter the string.
    /// </summary>
    public MySqlConnection ConnectToDBMySQL()
    {

        string Server = txt_DatabaseServer.Text;
        string DataBase = txt_DatabaseName.Text;
        string Username = txt_UserName.Text;
        string Password = txt_Password.Text;
        string Authentication = drp_AuthenticationType.Text;
        string ServiceName = txt_ServiceName.Text;
        string PortNumber = txt_PortNumber.Text;
        string constraint = "Server=" + Server + "; database=" + DataBase + "; UID=" + Username + "; password=" + Password + ";SslMode=none;";
        if (Server.ToLower() != "localhost")
        {
            constraint = "datasource=" + Server + ";port=" + PortNumber + ";username=" + Username + ";password=" + Password + ";database=" + DataBase + ";SslMode=none;";
        }

        MySqlConnection myConnection;
        myConnection = new MySqlConnection(constraint);
        myConnection.Open();
        return myConnection;
    }


    /// <summary>
    /// Validates the form, proves the target database is reachable and has its index, and only then
    /// stores the settings. Each failed step shows its message and returns, leaving the stored
    /// settings as they were.
    /// </summary>
    private void SaveParallelDatabaseSettings()
    {
        List<string> fields = GetUniqueFields();
        if (fields.Count <= 1)
        {
            MessageBox("Select proper Unique fields. apply Is Unique for more than 1 field.", "Failure");
            return;
        }
        // Each employee-code prefix may be at most one character, checked only while its prefix
        // checkbox is ticked. The device id prefix has no checkbox and is checked every time.
        if (chk_EmployeeCodePrefixText.Checked)
        {
            if (txt_EmployeeCodePrefixText.Text.Length > 1)
            {
                MessageBox("Prefix Text cannot be more than 1 character long for EmployeeCode.", "Failure");
                return;
            }
        }

        if (chk_EmployeeCodeInDevicePrefixText.Checked)
        {
            if (txt_EmployeeCodeInDevicePrefixText.Text.Length > 1)
            {
                MessageBox("Prefix Text cannot be more than 1 character long for Employee Device Code.", "Failure");
                return;
            }
        }

        if (txt_DeviceIdPrefixText.Text.Length > 1)
        {
            MessageBox("DeviceId Prefix Text cannot be more than 1 character long.", "Failure");
            return;
        }
        // The connection test runs before CreateIndex, so a connection problem is reported before
        // any index work is tried.
        string strMsg = TestConnection();
        if (!strMsg.Contains("Connection established successfully"))
        {
            MessageBox(strMsg, "Failure");
            return;
        }
        string strMsg1 = CreateIndex();
        // An index that already exists counts as success here, so saving again with the same
        // unique fields does not fail.
        if (!strMsg1.Contains("Index Created Successfully") && !strMsg1.Contains("already exists"))
        {
            MessageBox(strMsg1, "Failure");
            return;
        }

        // Keys are added with Hashtable.Add, which throws on a repeated key, so each setting name
        // must appear once. Checkbox states are stored as 1 or 0 through Convert.ToInt32.
        Hashtable hshSettings = new Hashtable();
        hshSettings.Add("IsParallelDatabaseExport", Convert.ToInt32(chk_IsParallelDatabaseExport.Checked));
        hshSettings.Add("DatabaseType", drp_DatabaseType.Text);
        hshSettings.Add("Authentication", drp_AuthenticationType.Text);
        hshSettings.Add("DatabaseServer", txt_DatabaseServer.Text);
        hshSettings.Add("DatabaseName", txt_DatabaseName.Text);
        hshSettings.Add("UserName", txt_UserName.Text);
        hshSettings.Add("DatabasePassword", txt_Password.Text);
        hshSettings.Add("ServiceName", txt_ServiceName.Text);
        hshSettings.Add("PortNumber", txt_PortNumber.Text);
        hshSettings.Add("TableNameMappedField", txt_TableName.Text);
        // The device employee code boxes are stored under the EmployeeCode keys and the plain
        // employee code boxes under the EmpCode keys. LoadParallelDatabaseSettings reads them back
        // in the same pairing, so both sides must change together.
        hshSettings.Add("EmployeeCodeMappedField", txt_EmployeeCodeInDevice.Text);
        hshSettings.Add("EmployeeCodeLength", txt_EmployeeCodeInDeviceLength.Text);
        hshSettings.Add("IsEmployeeCodePrefix", Convert.ToInt32(chk_EmployeeCodeInDevicePrefixText.Checked));
        hshSettings.Add("EmployeeCodePrefixText", txt_EmployeeCodeInDevicePrefixText.Text);
        hshSettings.Add("EmpCodeFieldName", txt_EmployeeCode.Text);
        hshSettings.Add("EmpCodePrefixLength", txt_EmployeeCodePrefixLength.Text);
        hshSettings.Add("IsEmpCodePrefixText", Convert.ToInt32(chk_EmployeeCodePrefixText.Checked));
        hshSettings.Add("EmpCodePrefixText", txt_EmployeeCodePrefixText.Text);
        hshSettings.Add("LogDateMappedField", txt_LogDate.Text);
        hshSettings.Add("LogDateFormat", txt_LogDateFormat.Text);
        hshSettings.Add("LogTimeMappedField", txt_LogTime.Text);
        hshSettings.Add("LogTimeFormat", txt_LogTimeFormat.Text);
        hshSettings.Add("RFIDMappedField", txt_RFID.Text);
        hshSettings.Add("LogDateTimeMappedField", txt_LogDateTime.Text);
        hshSettings.Add("LogDateTimeFormat", txt_LogDateTimeFormat.Text);
        hshSettings.Add("DeviceNameMappedField", txt_DeviceName.Text);
        hshSettings.Add("DeviceIdMappedField", txt_DeviceId.Text);
        hshSettings.Add("RFIDNoWithIssueNoMappedField", txt_RFIDNoWithIssueNoMappedField.Text);
        hshSettings.Add("RFIDIssueNoMappedField", txt_RFIDIssueNoMappedField.Text);
        hshSettings.Add("PunchDirectionMappedField", txt_PunchDirection.Text);
        hshSettings.Add("PunchDirectionInName", txt_In.Text);
        hshSettings.Add("PunchDirectionOutName", txt_Out.Text);
        hshSettings.Add("WorkCodeMappedField", txt_WorkCode.Text);
        hshSettings.Add("DownloadDateMappedField", txt_DownloadDate.Text);
        hshSettings.Add("DownloadDateFormat", txt_DownloadDateFormat.Text);
        hshSettings.Add("ReservedField1MappedField", txt_ReservedField1.Text);
        hshSettings.Add("ReservedField1MappedFieldValue", txt_ReservedField1Value.Text);
        hshSettings.Add("ReservedField2MappedField", txt_ReservedField2.Text);
        hshSettings.Add("ReservedField2MappedFieldValue", txt_ReservedField2Value.Text);
        hshSettings.Add("ReservedField3MappedField", txt_ReservedField3.Text);
        hshSettings.Add("ReservedField3MappedFieldValue", txt_ReservedField3Value.Text);
        hshSettings.Add("DeviceIdPrefixLength", txt_DeviceIdPrefixLength.Text);
        hshSettings.Add("DeviceIdPrefixText", txt_DeviceIdPrefixText.Text);
        hshSettings.Add("IsEmpDeviceCodeUnique", Convert.ToInt32(chk_IsEmpDeviceCodeUnique.Checked));
        hshSettings.Add("IsEmpCodeUnique", Convert.ToInt32(chk_IsEmpCodeUnique.Checked));
        hshSettings.Add("IsLogDateUnique", Convert.ToInt32(chk_IsLogDateUnique.Checked));
        hshSettings.Add("IsLogTimeUnique", Convert.ToInt32(chk_IsLogTimeUnique.Checked));
        hshSettings.Add("IsLogDateTimeUnique", Convert.ToInt32(chk_IsLogDateTimeUnique.Checked));
        hshSettings.Add("IsRFIDUnique", Convert.ToInt32(chk_IsRFIDUnique.Checked));
        hshSettings.Add("IsRFIDNoWithIssueNoUnique", Convert.ToInt32(chk_IsRFIDNoWithIssueNoUnique.Checked));
        hshSettings.Add("SerialNumber", txt_SerialNumber.Text);
        hshSettings.Add("DeviceFName", txt_DeviceFName.Text);
        hshSettings.Add("MachineId", txt_MachineId.Text);
        hshSettings.Add("VerifyMode", txt_VerifyMode.Text);
        hshSettings.Add("EmployeeNameMappedField", txt_EmployeeNameMappedField.Text);
        hshSettings.Add("TemperatureMappedFiled", txt_TemperatureMappedFiled.Text);
        hshSettings.Add("BranchNameMappedField", txt_BranchNameMappedField.Text);






        // The data layer is built with a null context and the user kept in session. The as cast
        // yields null when no SystemUser is stored there.
        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        objSettingsDAL.UpdateSettings(hshSettings, "ParallelDatabaseExportDetails");

        // Passed as Failure, but the text contains "Successfully", so MessageBox shows the success
        // image.
        MessageBox("Parallel Database Export Settings Saved Successfully.", "Failure");
    }

    /// <summary>
    /// Copies each stored export setting into its control, the reverse of the mapping in
    /// SaveParallelDatabaseSettings.
    /// </summary>
    public void LoadParallelDatabaseSettings()
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser);
        ParallelDatabaseExport parallelDatabaseExport = objSettingsDAL.GetParallelDatabaseExportDetails();

        // Flags saved as 1 or 0 are turned back into checkbox states with Convert.ToBoolean.
        chk_IsParallelDatabaseExport.Checked = Convert.ToBoolean(parallelDatabaseExport.IsParallelDatabaseExport);
        drp_DatabaseType.Text = parallelDatabaseExport.DatabaseType;
        drp_AuthenticationType.Text = parallelDatabaseExport.Authentication;
        txt_DatabaseServer.Text = parallelDatabaseExport.DatabaseServer;
        txt_DatabaseName.Text = parallelDatabaseExport.DatabaseName;
        txt_UserName.Text = parallelDatabaseExport.UserName;
        txt_Password.Text = parallelDatabaseExport.DatabasePassword;
        txt_ServiceName.Text = parallelDatabaseExport.ServiceName;
        txt_PortNumber.Text = parallelDatabaseExport.PortNumber;
        txt_TableName.Text = parallelDatabaseExport.TableNameMappedField;
        txt_EmployeeCodeInDevice.Text = parallelDatabaseExport.EmployeeCodeMappedField;
        txt_EmployeeCodeInDeviceLength.Text = parallelDatabaseExport.EmployeeCodeLength;
        chk_EmployeeCodeInDevicePrefixText.Checked = Convert.ToBoolean(parallelDatabaseExport.IsEmployeeCodePrefix);
        txt_EmployeeCodeInDevicePrefixText.Text = parallelDatabaseExport.EmployeeCodePrefixText;
        txt_EmployeeCode.Text = parallelDatabaseExport.EmpCodeFieldName;
        txt_EmployeeCodePrefixLength.Text = parallelDatabaseExport.EmpCodePrefixLength;
        chk_EmployeeCodePrefixText.Checked = Convert.ToBoolean(parallelDatabaseExport.IsEmpCodePrefixText);
        txt_EmployeeCodePrefixText.Text = parallelDatabaseExport.EmpCodePrefixText;
        txt_LogDate.Text = parallelDatabaseExport.LogDateMappedField;
        txt_LogDateFormat.Text = parallelDatabaseExport.LogDateFormat;
        txt_LogDateTime.Text = parallelDatabaseExport.LogDateTimeMappedField;
        txt_LogDateTimeFormat.Text = parallelDatabaseExport.LogDateTimeFormat;
        txt_LogTime.Text = parallelDatabaseExport.LogTimeMappedField;
        txt_LogTimeFormat.Text = parallelDatabaseExport.LogTimeFormat;
        txt_PunchDirection.Text = parallelDatabaseExport.PunchDirectionMappedField;
        txt_RFID.Text = parallelDatabaseExport.RFIDMappedField;
        txt_RFIDNoWithIssueNoMappedField.Text = parallelDatabaseExport.RFIDNoWithIssueNoMappedField;
        txt_RFIDIssueNoMappedField.Text = parallelDatabaseExport.RFIDIssueNoMappedField;
        txt_In.Text = parallelDatabaseExport.PunchDirectionInName;
        txt_Out.Text = parallelDatabaseExport.PunchDirectionOutName;
        txt_WorkCode.Text = parallelDatabaseExport.WorkCodeMappedField;
        txt_DownloadDate.Text = parallelDatabaseExport.DownloadDateMappedField;
        txt_DownloadDateFormat.Text = parallelDatabaseExport.DownloadDateFormat;
        txt_ReservedField1.Text = parallelDatabaseExport.ReservedField1MappedField;
        txt_ReservedField1Value.Text = parallelDatabaseExport.ReservedField1MappedFieldValue;
        txt_ReservedField2.Text = parallelDatabaseExport.ReservedField2MappedField;
        txt_ReservedField2Value.Text = parallelDatabaseExport.ReservedField2MappedFieldValue;
        txt_ReservedField3.Text = parallelDatabaseExport.ReservedField3MappedField;
        txt_ReservedField3Value.Text = parallelDatabaseExport.ReservedField3MappedFieldValue;
        txt_DeviceName.Text = parallelDatabaseExport.DeviceNameMappedField;
        txt_DeviceId.Text = parallelDatabaseExport.DeviceIdMappedField;
        // DeviceIdPrefixLength is the one value converted with ToString before it is assigned to
        // its box.
        txt_DeviceIdPrefixLength.Text = parallelDatabaseExport.DeviceIdPrefixLength.ToString();
        txt_DeviceIdPrefixText.Text = parallelDatabaseExport.DeviceIdPrefixText;
        chk_IsEmpDeviceCodeUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsEmpDeviceCodeUnique);
        chk_IsEmpCodeUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsEmpCodeUnique);
        chk_IsLogDateUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsLogDateUnique);
        chk_IsLogTimeUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsLogTimeUnique);
        chk_IsLogDateTimeUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsLogDateTimeUnique);
        chk_IsRFIDUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsRFIDUnique);
        chk_IsRFIDNoWithIssueNoUnique.Checked = Convert.ToBoolean(parallelDatabaseExport.IsRFIDNoWithIssueNoUnique);
        txt_SerialNumber.Text = parallelDatabaseExport.SerialNumber;
        txt_DeviceFName.Text = parallelDatabaseExport.DeviceFName;
        txt_MachineId.Text = parallelDatabaseExport.MachineId;
        txt_VerifyMode.Text = parallelDatabaseExport.VerifyMode;
        txt_EmployeeNameMappedField.Text = parallelDatabaseExport.EmployeeNameMappedField;
        txt_TemperatureMappedFiled.Text = parallelDatabaseExport.TemperatureMappedFiled;
        txt_BranchNameMappedField.Text = parallelDatabaseExport.BranchNameMappedField;

    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script waits for the client-side Sys.Application load event, finds the dialog by its
        // rendered ClientID and closes it. It then removes its own handler, so it runs only once.
        string script = "function f(){$find(\"" + ParallelDatabaseExportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
    /// <summary>
    /// Shows the text in a RadAlert titled Parallel Database Export, after removing commas, colons,
    /// apostrophes and semicolons. For example, "Index with name 'IX_A_B' already exists." is shown
    /// as Index with name IX_A_B already exists.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        str = str.Replace(",", "");
        str = str.Replace(":", "");
        str = str.Replace("'", "");
        str = str.Replace(";", "");
        str = str.Replace(",", "");

        // Lower-casing makes the test case-insensitive, so both "Connection established
        // successfully." and "Index Created Successfully" pick the success image. Every other text
        // keeps the icon passed in, which every caller here gives as Failure.
        if (str.ToLower().Contains("success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Parallel Database Export", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Parallel Database Export", "", "Images//success.png");
        }
    }


    protected void btn_ShowData_Click(object sender, EventArgs e)
    {
        // Opens the log data page in a browser window named popup_window. Reusing that name makes
        // later clicks load into the same window instead of opening new ones.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Script", "window.open('DisplayParallelLogData.aspx', 'popup_window');", true);
    }

}
