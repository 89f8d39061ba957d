/*
 * Checks, through SqlClient and the tests' database, the SQL Server behaviour the rest of the code
 * depends on: empty strings converted into typed columns, case-insensitive comparison, @@IDENTITY
 * per connection, error numbers and texts, built-in functions, FOR XML PATH concatenation and
 * SqlBulkCopy. xUnit builds a new StandInTests instance for each test, so the constructor creates
 * the table and Dispose drops it around every test. The helpers open a fresh connection on each
 * call. SchemaTests reads MasterSettings after the fixture's schema and upgrade steps, and both
 * classes share the "database" collection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

// The SQL Server behaviour that the code relies on, through Mono's SqlClient and the stand-in.
[Collection("database")]
public class StandInTests : IDisposable
{
    /// <summary>
    /// Static, so every test of the class uses this one name; the drop and create before each test
    /// give it an empty table whose identity starts again at 1.
    /// </summary>
    static readonly string Table = "StandInTest_" + Guid.NewGuid().ToString("N").Substring(0, 8);

    public StandInTests()
    {
        // Removes a table left behind by a run that stopped before Dispose.
        Exec("DROP TABLE IF EXISTS " + Table);
        Exec("CREATE TABLE [dbo].[" + Table + "]([RowId] [int] IDENTITY(1,1) NOT NULL, [EmployeeName] [nvarchar](100) NULL, Amount decimal(18,2) NULL, IsActive bit NULL, JoinDate datetime NULL, Qty int NULL) ON [PRIMARY]");
    }

    public void Dispose() { Exec("DROP TABLE IF EXISTS " + Table); }

    static int Exec(string sql) { using (var c = Open()) return new SqlCommand(sql, c).ExecuteNonQuery(); }
    static object Scalar(string sql) { using (var c = Open()) return new SqlCommand(sql, c).ExecuteScalar(); }
    static SqlConnection Open() { var c = new SqlConnection(DatabaseFixture.ConnectionString); c.Open(); return c; }

    [Fact]
    public void Batch_and_parameterised_commands_round_trip()
    {
        // Two statements in one batch, and ExecuteNonQuery sums their rows affected: 1 + 1 = 2;
        // the second row puts '' into the decimal, bit, datetime and int columns.
        Assert.Equal(2, Exec("insert into " + Table + "(EmployeeName,Amount,IsActive,JoinDate,Qty) values(N'Alice','12.50','1','05-Mar-2024','3');" +
                             "insert into " + Table + "(EmployeeName,Amount,IsActive,JoinDate,Qty) values('Bob','','','','')"));
        using (var c = Open())
        {
            var cmd = new SqlCommand("select Amount, IsActive, JoinDate, Qty from " + Table + " with(nolock) where EmployeeName = @name", c);
            cmd.Parameters.AddWithValue("@name", "BOB");        // comparisons ignore case
            var dt = new DataTable(); new SqlDataAdapter(cmd).Fill(dt);
            Assert.Single(dt.Rows);
            Assert.Equal(0m, dt.Rows[0]["Amount"]);            // '' into number, bit and date as SQL Server does
            Assert.Equal(false, dt.Rows[0]["IsActive"]);
            // An empty string stored in a datetime reads back as 1 January 1900.
            Assert.Equal(new DateTime(1900, 1, 1), dt.Rows[0]["JoinDate"]);
            // Alice's '05-Mar-2024' matches the literal '2024-03-05', so both forms parse to the
            // same date; Scalar uses another connection and still sees the committed row.
            Assert.Equal(12.50m, Scalar("select Amount from " + Table + " where JoinDate = '2024-03-05'"));
        }
    }

    [Fact]
    public void Identity_is_kept_per_connection()
    {
        using (var first = Open())
        using (var second = Open())
        {
            new SqlCommand("insert into " + Table + "(EmployeeName) values('One')", first).ExecuteNonQuery();
            new SqlCommand("insert into " + Table + "(EmployeeName) values('Two')", second).ExecuteNonQuery();
            // Although the second connection inserted last, the first still reads its own id 1;
            // the value comes back as a decimal, hence 1m.
            Assert.Equal(1m, new SqlCommand("SELECT @@IDENTITY", first).ExecuteScalar());
            Assert.Equal(2m, new SqlCommand("SELECT @@IDENTITY", second).ExecuteScalar());
        }
    }

    [Fact]
    public void Errors_keep_SQL_Servers_numbers_and_texts()
    {
        // A query on a table that does not exist must fail with number 208 and SQL Server's
        // message word for word.
        var missing = Assert.Throws<SqlException>(() => Scalar("select count(*) from DeviceLogs_2_1999"));
        Assert.Equal(208, missing.Number);
        Assert.Equal("Invalid object name 'DeviceLogs_2_1999'.", missing.Errors[0].Message);

        // Amount already exists, so the statement fails with 2705, and the count below checks that
        // Remarks was not added either.
        var duplicate = Assert.Throws<SqlException>(() => Exec("alter table " + Table + " Add Amount decimal(18,2), Remarks varchar(50)"));
        Assert.Equal(2705, duplicate.Number);
        Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = '" + Table + "' and COLUMN_NAME = 'Remarks'")));

        // A BACKUP statement must be refused with a SqlException rather than run.
        Assert.Throws<SqlException>(() => Exec("BACKUP DATABASE SmartOffice TO DISK = '/tmp/x.bak'"));
    }

    [Fact]
    public void Functions_the_code_sends_are_translated()
    {
        // Ann has a time of day and a null Qty; Ben has a later date and Qty 2.
        Exec("insert into " + Table + "(EmployeeName, JoinDate, Qty) values('Ann', '2024-03-05 14:30:00', NULL), ('Ben', '2024-03-06', 2)");
        using (var c = Open())
        {
            var dt = new DataTable();
            // like 'a%' ignores case and picks only Ann. Worked values: DATEDIFF from 5 to 15
            // March is 10; LEN('Ann') 3 plus CHARINDEX of 'n' 2 gives 5; 'An' + '-' + 'n' gives
            // 'An-n'; ten months after March 2024 falls in 2025.
            new SqlDataAdapter("select top 1 ISNULL(Qty, 7) as Q, CONVERT(varchar(10), JoinDate, 103) as D103, CONVERT(varchar(11), JoinDate, 106) as D106, " +
                "CONVERT(varchar(19), JoinDate, 120) as D120, DATEDIFF(day, JoinDate, '2024-03-15') as Days, DATEPART(hour, JoinDate) as H, " +
                "LEN(EmployeeName) + CHARINDEX('n', EmployeeName) as L, LEFT(EmployeeName, 2) + '-' + RIGHT(EmployeeName, 1) as LR, " +
                "IIF(Qty is null, 'none', 'some') as I, YEAR(DATEADD(month, 10, JoinDate)) as Y " +
                "from " + Table + " where EmployeeName like 'a%' order by JoinDate", c).Fill(dt);
            var r = dt.Rows[0];
            Assert.Equal(7, Convert.ToInt32(r["Q"]));
            Assert.Equal("05/03/2024", r["D103"]);
            Assert.Equal("05 Mar 2024", r["D106"]);
            Assert.Equal("2024-03-05 14:30:00", r["D120"]);
            Assert.Equal(10, Convert.ToInt32(r["Days"]));
            Assert.Equal(14, Convert.ToInt32(r["H"]));
            Assert.Equal(5, Convert.ToInt32(r["L"]));
            Assert.Equal("An-n", r["LR"]);
            Assert.Equal("none", r["I"]);
            Assert.Equal(2025, Convert.ToInt32(r["Y"]));
        }
        // The inner query yields ",Ann,Ben" and STUFF removes its first character.
        Assert.Equal("Ann,Ben", Scalar("select STUFF((select ',' + EmployeeName from " + Table + " order by EmployeeName FOR XML PATH('')), 1, 1, '')"));
    }

    [Fact]
    public void SqlBulkCopy_fills_a_staging_table()
    {
        var rows = new DataTable();
        rows.Columns.Add("EmployeeName"); rows.Columns.Add("Amount", typeof(decimal));
        // Row i holds i * 1.25, so Bulk7 should read back 8.75.
        for (int i = 0; i < 300; i++) rows.Rows.Add("Bulk" + i, i * 1.25m);
        using (var c = Open())
        using (var bulk = new SqlBulkCopy(c) { DestinationTableName = Table })
        {
            // Columns are mapped by name; RowId is not mapped and the server fills it from the
            // identity.
            bulk.ColumnMappings.Add("EmployeeName", "EmployeeName");
            bulk.ColumnMappings.Add("Amount", "Amount");
            bulk.WriteToServer(rows);
        }
        Assert.Equal(300, Convert.ToInt32(Scalar("select count(*) from " + Table)));
        Assert.Equal(8.75m, Scalar("select Amount from " + Table + " where EmployeeName = 'Bulk7'"));
    }
}

[Collection("database")]
public class SchemaTests
{
    [Fact]
    public void Base_schema_takes_the_login_upgrade_steps_to_the_current_version()
    {
        // DatabaseFixture applied db/schema.sql and ran LoginDAL's upgrade steps (Upgrade.cs).
        Assert.Equal("Smart Office Suite 20.82", new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, null).GetSettingsScalerStr("MasterSettings", "Version", ""));
        // Both values are read through SettingsDAL from MasterSettings, as the application reads
        // them.
        Assert.Equal(string.Empty, new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, null).GetSettingsScalerStr("MasterSettings", "LiecenceKey", ""));
    }
}
