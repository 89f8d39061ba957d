using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Starts PostgreSQL and the SQL Server stand-in once for all tests that need the database
// (stubs/SqlServerStandIn/start-db.sh, the same script the start command uses).
public class DatabaseFixture
{
    // STANDIN_DB (as start-db.sh reads it) lets a checkout's tests use a database of their own.
    public static readonly string DatabaseName = Environment.GetEnvironmentVariable("STANDIN_DB") ?? "SmartOffice";
    public static readonly string ConnectionString = "Data Source=127.0.0.1,1433;Initial Catalog=" + DatabaseName + ";User ID=smartoffice;Password=smartoffice;";

    public static string RepoRoot
    {
        get
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "SmartOffice.sln"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    public DatabaseFixture()
    {
        var p = Process.Start(new ProcessStartInfo("bash", Path.Combine(RepoRoot, "stubs/SqlServerStandIn/start-db.sh"))
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new Exception("start-db.sh failed:\n" + output);
        Upgrade.EnsureCurrent();
    }
}

[CollectionDefinition("database")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
