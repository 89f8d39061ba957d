using Xunit;

// The base schema (db/schema.sql) with the login's own upgrade steps.
[Collection("database")]
public class SchemaTests
{
    [Fact]
    public void Base_schema_takes_the_login_upgrade_steps_to_the_current_version()
    {
        // DatabaseFixture applied db/schema.sql and ran LoginDAL's upgrade steps (Upgrade.cs).
        Assert.Equal("Smart Office Suite 20.82", new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, null).GetSettingsScalerStr("MasterSettings", "Version", ""));
        Assert.Equal(string.Empty, new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, null).GetSettingsScalerStr("MasterSettings", "LiecenceKey", ""));
    }

    [Fact]
    public void The_upgrade_seeds_each_mobile_menu_row_once()
    {
        // The 20.13 to 20.14 step makes MobileMenu with its rows; the 20.74 to 20.75 step seeds
        // them only where the table is new.
        using (var c = new System.Data.SqlClient.SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            var cmd = new System.Data.SqlClient.SqlCommand("select count(*) - count(distinct MobileMenuId) from MobileMenu", c);
            Assert.Equal(0, System.Convert.ToInt32(cmd.ExecuteScalar()));
        }
    }

    [Fact]
    public void The_upgrade_seeds_the_default_document_category()
    {
        // The 20.51 to 20.52 step makes DocumentCategory with its Default row.
        using (var c = new System.Data.SqlClient.SqlConnection(DatabaseFixture.ConnectionString))
        {
            c.Open();
            var cmd = new System.Data.SqlClient.SqlCommand("select count(*) from DocumentCategory where DocumentCategoryName='Default'", c);
            Assert.Equal(1, System.Convert.ToInt32(cmd.ExecuteScalar()));
        }
    }
}
