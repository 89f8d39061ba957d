using System;
using eTimeMate;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

// Rules of part 013 that the jobs rest on and that need no database.
public class CommonFunctionTests
{
    [Theory]
    [InlineData(DateInterval.Day, "2024-03-01 08:00", "2024-03-02 07:00", 0)]      // 23 hours: no whole day
    [InlineData(DateInterval.Day, "2024-03-01 08:00", "2024-03-04 09:00", 3)]
    [InlineData(DateInterval.Hour, "2024-03-01 08:00", "2024-03-01 17:59", 9)]
    [InlineData(DateInterval.Minute, "2024-03-01 17:00", "2024-03-01 08:30", -510)]  // earlier date: negative
    [InlineData(DateInterval.Month, "2024-01-31", "2024-02-01", 1)]                 // calendar boundary
    [InlineData(DateInterval.Year, "2023-12-31", "2024-01-01", 1)]
    public void DateDiff_counts_by_interval(DateInterval interval, string from, string to, double expected)
    {
        Assert.Equal(expected, CommonFunction.DateDiff(interval, from, to));
    }

    [Fact]
    public void Encrypt_is_deterministic_and_Decrypt_reverses_it()
    {
        string cipher = CommonFunction.Encrypt("Secret#123");
        Assert.NotEqual("Secret#123", cipher);
        Assert.Equal(cipher, CommonFunction.Encrypt("Secret#123"));   // the login compares stored ciphers
        Assert.Equal("Secret#123", CommonFunction.Decrypt(cipher));
    }
}

public class FilterCommandTests
{
    [Fact]
    public void Rewrites_access_syntax_for_SQL_Server_only()
    {
        var dal = new DataGridDAL();
        string saved = DatabaseGlobal.DatabaseType;
        try
        {
            DatabaseGlobal.DatabaseType = "SQL Server";
            Assert.Equal("Update Devices set LastPing='2024-01-05 10:00:00', IsActive=1 where IsMEDevice=0",
                dal.FilterCommand("Update Devices set LastPing=#2024-01-05 10:00:00#, IsActive=true where IsMEDevice=false"));
            Assert.Equal("Update ParallelDatabaseExportDetails set Sep='#' where IsActive=1",
                dal.FilterCommand("Update ParallelDatabaseExportDetails set Sep='#' where IsActive=true"));

            DatabaseGlobal.DatabaseType = "MS Access";
            Assert.Equal("select * from Devices  where IsActive=true",
                dal.FilterCommand("select * from Devices with(nolock) where IsActive=true"));
        }
        finally { DatabaseGlobal.DatabaseType = saved; }
    }
}

public class RequestInspectorTests
{
    [Fact]
    public void A_remarks_field_may_hold_an_ordinary_word_such_as_update()
    {
        Assert.False(RequestInspector.IsMalicious("txt_Remarks=please update my shift", "leaveentry.aspx"));
    }
}
