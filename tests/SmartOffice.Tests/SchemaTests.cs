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
}
