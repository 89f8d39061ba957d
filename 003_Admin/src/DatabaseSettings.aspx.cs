/*
 * Lets an admin view, test and save the application's database connection settings, which are kept
 * as a line-per-value text file, DatabaseSettings.txt, beside the page. On first load the page
 * redirects away if the HideDatabaseSettings app setting is true; otherwise it fills the controls
 * from that file. The Save and Test Connection buttons first validate the anti-forgery token that
 * Page_Init writes into the page. Saving writes the file in a fixed order that GetDatabaseSettings
 * reads back by index, then calls DatabaseSettingsDAL and requests an app-domain shutdown. Testing
 * builds a connection string from the controls and opens a connection, and MessageBox shows the
 * result in a label.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Web.Compilation;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

public partial class DatabaseSettings : System.Web.UI.Page
{
    protected void Page_Init(object sender, EventArgs e)
    {
        try
        {
            // The token markup goes into AntiForgeryDiv so the button handlers can validate it on
            // postback; if generating it throws, the page renders without a token.
            AntiForgeryDiv.InnerHtml = System.Web.Helpers.AntiForgery.GetHtml().ToString();
        }
        catch (Exception Ex)
        {

        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            try
            {
                // A missing key makes ToString throw, which lands in the catch below and is shown
                // as an error.
                string HideDatabaseSetting =System.Web.Configuration.WebConfigurationManager.AppSettings["HideDatabaseSettings"].ToString();
                if (Convert.ToBoolean(HideDatabaseSetting))
                {
                    Response.Redirect("301.aspx");
                }

                // Runs only on the first request, so a postback keeps the values the user has
                // typed.
                GetDatabaseSettings();
            }
            catch (Exception Ex)
            {
                this.MessageBox(Ex.Message, "Failure");
            }
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        try
        {
            System.Web.Helpers.AntiForgery.Validate();
        }
        catch (Exception Ex)
        {
            this.MessageBox(Ex.Message, "Failure");
            return;
        }
        SaveSettings();
    }
    protected void btn_TestConnection_OnClick(object sender, EventArgs e)
    {
        try
        {
            System.Web.Helpers.AntiForgery.Validate();
        }
        catch (Exception Ex)
        {
            this.MessageBox(Ex.Message, "Failure");
            return;
        }
        try
        {
            ConnectToDB();
            // The text contains "success", so MessageBox overrides the "Failure" argument and
            // shows it in green.
            this.MessageBox("Connection established successfully.", "Failure");
        }
        catch (Exception Ex)
        {
            this.MessageBox(Ex.Message, "Failure");
        }
    }
    private void SaveSettings()
    {
        SaveDatabaseSettings();
    }
    public void SaveDatabaseSettings()
    {
        string DatabaseType = "SQL Server";
        if (chk_Oracle.Checked)
        {
            DatabaseType = "Oracle";
        }
        // This is always the SmartOffice.mdb path under the application base directory, whatever
        // database type is selected.
        string DatabaseServer = AppDomain.CurrentDomain.BaseDirectory + "SmartOffice.mdb";
        // The + binds tighter than ?:, so only the Oracle branch is concatenated: host "dbhost"
        // and port "1521" give "dbhost:1521". GetDatabaseSettings later splits this on ':'.
        string ConnectionPath = chk_SQLServer.Checked ? txt_DatabaseServer.Text : txt_OracleDatabaseServer.Text + ":" + txt_Port.Text;
        string  DatabaseName= txt_DatabaseName.Text;
        string DatabaseUserName = chk_SQLServer.Checked ? txt_SQLUser.Text : txt_OracleUserName.Text;
        string DatabasePassword = chk_SQLServer.Checked ? txt_SQLPass.Text : txt_OraclePassword.Text;
        string AThentication = drp_AuthenTication.Text;
        string OracleServiceName = txt_ServiceName.Text;
        string IsPasswordProtected = "false";
        string DatabasePasswordt = "";
        // Stored as lowercase "true" or "false" so Convert.ToBoolean can read it back.
        string ConnectionBySID = chk_IsSQLClientApp.Checked.ToString().ToLower();
        string filepath = Server.MapPath("DatabaseSettings.txt");
        // This order is the file format. GetDatabaseSettings reads each value by its index, so
        // reordering or inserting entries breaks reloading.
        string[] lines = { DatabaseType, DatabaseServer, ConnectionPath, DatabaseName, AThentication, DatabaseUserName, DatabasePassword, OracleServiceName, IsPasswordProtected, DatabasePasswordt, ConnectionBySID };
        // The file is written before the DAL call, so it keeps the new values even if that call
        // fails.
        System.IO.File.WriteAllLines(filepath, lines);
        try
        {
            DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            objDatabaseSettingsDAL.SaveDatabaseSettings();
            // Asks ASP.NET to shut down the app domain, so the next request starts a fresh one.
            // The redirect below runs only when no exception occurred.
            System.Web.Hosting.HostingEnvironment.InitiateShutdown();
        }
        catch (Exception Ex)
        {
            this.MessageBox(Ex.Message, "Failure");
            return;

        }
        Response.Redirect("Default.aspx");
    }
    public void GetDatabaseSettings()
    {
        string filepath = Server.MapPath("DatabaseSettings.txt");
        // The file needs at least ten lines; fewer throws IndexOutOfRangeException, which
        // Page_Load catches and shows.
        string[] lines = System.IO.File.ReadAllLines(filepath);
        string DatabaseType = lines[0];
        string DatabaseServer = lines[1];
        string ConnectionPath = lines[2];
        string DatabaseName = lines[3];
        string AThentication = lines[4];
        string DatabaseUserName = lines[5];
        string DatabasePassword = lines[6];
        string OracleServiceName = lines[7];
        string IsPasswordProtected = lines[8];
        string DatabasePasswordt = lines[9];
        string ConnectionBySID = "false";
        try 
        { 
        // The eleventh line is optional: a ten-line file leaves ConnectionBySID as "false".
        ConnectionBySID = lines[10];
        }
        catch (Exception Ex) {  }

        if (DatabaseType == "SQL Server")
        {
            chk_SQLServer.Checked = true;
        }
        else if (DatabaseType == "Oracle")
        {
            chk_Oracle.Checked = true;
        }
        // For Oracle this box receives the combined "host:port" value too; the Oracle-specific
        // boxes are filled below.
        txt_DatabaseServer.Text = ConnectionPath;
        txt_DatabaseName.Text = DatabaseName;
        drp_AuthenTication.Text = AThentication;
        txt_SQLUser.Text = DatabaseUserName;
        txt_SQLPass.Text = DatabasePassword;
        txt_ServiceName.Text = OracleServiceName;
        chk_IsSQLClientApp.Checked = Convert.ToBoolean( ConnectionBySID);
        if (chk_Oracle.Checked)
        {
            // Splits "dbhost:1521" into "dbhost" and "1521". A value with no colon makes index 1
            // throw.
            txt_OracleDatabaseServer.Text = ConnectionPath.Split(':')[0].ToString();
            txt_Port.Text = ConnectionPath.Split(':')[1].ToString();
            txt_OracleUserName.Text = DatabaseUserName;
            txt_OraclePassword.Text = DatabasePassword;
        }
    }
    /// <summary>
    /// Builds the connection string from the current control values, not from the file, so unsaved
    /// edits can be tested.
    /// </summary>
    public void ConnectToDB()
    {
        string ConString = string.Empty;
        string DatabaseType = "SQL Server";
        if (chk_Oracle.Checked)
        {
            DatabaseType = "Oracle";
        }
        string DatabaseServer = "";
        string ConnectionPath = txt_DatabaseServer.Text;
        string DatabaseName = txt_DatabaseName.Text;
        string DatabaseUserName = txt_SQLUser.Text;
        string DatabasePassword = txt_SQLPass.Text;
        string AThentication = drp_AuthenTication.Text;
        bool IsPasswordProtected = false;
        string DatabasePasswordt = "" ;
        bool IsConnectionBySID = false;
        // The choice between SID and service name comes from the IsConnectionBySID app setting,
        // not from any control on this page.
        if (System.Configuration.ConfigurationManager.AppSettings["IsConnectionBySID"] != null)
        {
            IsConnectionBySID = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsConnectionBySID"]);
        }
        if (DatabaseType == "MS Access")
        {
            if (!IsPasswordProtected)
            {
                ConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatabaseServer;
            }
            else
            {
                ConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatabaseServer + ";Jet OLEDB:Database Password=" + DatabasePasswordt;
            }
        }
        else if (DatabaseType == "SQL Server")
        {

            // Any other authentication text leaves ConString empty, so opening the connection
            // below fails.
            switch (AThentication)
            {
                case "Windows Authentication":
                    ConString = "Provider=SQLOLEDB;Data Source=" + ConnectionPath + ";Initial Catalog=" + DatabaseName + ";Integrated Security=SSPI;";
                    break;

                case "SQL Server Authentication":
                    ConString = "Provider=SQLOLEDB;Data Source=" + ConnectionPath + ";Initial Catalog=" + DatabaseName + ";User ID=" + DatabaseUserName + ";Password=" + DatabasePassword + ";";
                    break;
            }
        }
        else
        {
            if (!IsConnectionBySID)
            {
                // Uses SERVICE_NAME in CONNECT_DATA; the else branch is identical except that it
                // uses SID.
                ConString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + this.txt_OracleDatabaseServer.Text.ToString() + ")(PORT = " + txt_Port.Text + ")))(CONNECT_DATA = (SERVICE_NAME = " + this.txt_ServiceName.Text.ToString() + "))); User Id =" + this.txt_OracleUserName.Text.ToString() + "; Password = " + this.txt_OraclePassword.Text.ToString() + ";";
            }
            else
            {
                ConString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + this.txt_OracleDatabaseServer.Text.ToString() + ")(PORT = " + txt_Port.Text + ")))(CONNECT_DATA = (SID = " + this.txt_ServiceName.Text.ToString() + "))); User Id =" + this.txt_OracleUserName.Text.ToString() + "; Password = " + this.txt_OraclePassword.Text.ToString() + ";";
            }
        }


        // When the client-app box is checked with SQL Server, the OLE DB provider prefix is
        // removed so SqlClient can parse the string; every other case goes through OleDb.
        if (chk_IsSQLClientApp.Checked == true  && DatabaseType== "SQL Server")
        {
            ConString = ConString.Replace("Provider=SQLOLEDB;", "");
            // The connection is opened and disposed at once. A failure surfaces as the exception
            // the test button reports.
            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConString))
            {
                connection.Open();
            }
        }
        else
        {
            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(ConString))
            {
                connection.Open();
            }
        }
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // A failed validation is ignored here, and the redirect happens either way.
        try
        {
            System.Web.Helpers.AntiForgery.Validate();
        }
        catch (Exception Ex)
        {

        }
        Response.Redirect("Default.aspx");
    }
    void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The check is case-sensitive, so only lowercase "success" switches the label to green;
        // other text with the default icon shows in red.
        if (str.Contains("success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            this.lbl_Error.ForeColor = System.Drawing.Color.Red;
            this.lbl_Error.Text = str;
            return;
        }

        this.lbl_Error.ForeColor = System.Drawing.Color.Green;
        this.lbl_Error.Text = str;
        return;

    }
}
