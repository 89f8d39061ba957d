using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Npgsql;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;

// The window that ParallelDatabaseExportDetails' "Show Data" opens: the rows of the parallel
// database's table, as the saved export settings name them.
public partial class DisplayParallelLogData : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Grid_ParallelLogData_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        ParallelDatabaseExport objParallelDatabaseExport = new SettingsDAL((TenantDbContext)null, Session["objSystemUser"] as SystemUser).GetParallelDatabaseExportDetails();
        DataTable dt = new DataTable();
        try
        {
            using (DbConnection con = ConnectToParallelDatabase(objParallelDatabaseExport))
            using (DbCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = "select * from " + objParallelDatabaseExport.TableNameMappedField.Trim();
                dt.Load(cmd.ExecuteReader());
            }
        }
        catch (Exception ex)
        {
            RadWindowManager1.RadAlert(ex.Message.Replace("'", ""), 400, 40, "Parallel Database Export", "");
        }
        Grid_ParallelLogData.DataSource = dt;
    }

    // The connection of ParallelDatabaseExportDetails' own test, from the saved settings.
    private DbConnection ConnectToParallelDatabase(ParallelDatabaseExport p)
    {
        DbConnection con;
        if (p.DatabaseType == "MY SQL")
            con = new MySqlConnection("datasource=" + p.DatabaseServer + ";port=" + p.PortNumber + ";username=" + p.UserName + ";password=" + p.DatabasePassword + ";database=" + p.DatabaseName + ";SslMode=none;");
        else if (p.DatabaseType == "PostgreSQL")
            con = new NpgsqlConnection("Host=" + p.DatabaseServer + ";Port=" + (string.IsNullOrWhiteSpace(p.PortNumber) ? "5432" : p.PortNumber) + ";Username=" + p.UserName + ";Password=" + p.DatabasePassword + ";Database=" + p.DatabaseName + ";SSL Mode=Disable");
        else if (p.DatabaseType == "SQL Server")
            con = new SqlConnection("Data Source=" + p.DatabaseServer + ";Initial Catalog=" + p.DatabaseName + (p.Authentication == "Windows Authentication" ? ";Integrated Security=SSPI;" : ";User ID=" + p.UserName + ";Password=" + p.DatabasePassword + ";"));
        else
            con = new OleDbConnection("Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + p.DatabaseServer + ")(PORT = " + p.PortNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + p.ServiceName + "))); User Id =" + p.UserName + "; Password = " + p.DatabasePassword + ";");
        con.Open();
        return con;
    }
}
