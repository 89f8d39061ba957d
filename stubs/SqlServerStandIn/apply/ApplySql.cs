// Applies a script in SQL Server's dialect (batches separated by GO lines) through the SQL Server
// stand-in, with Mono's System.Data.SqlClient as the application uses it. Built by start-db.sh.
//   mono ApplySql.exe "<connection string>" script.sql
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

static class ApplySql
{
    static int Main(string[] args)
    {
        if (args.Length != 2) { Console.Error.WriteLine("usage: ApplySql.exe <connection string> <script.sql>"); return 2; }
        string text = File.ReadAllText(args[1]);
        string[] batches = Regex.Split(text, @"^[ \t]*GO[ \t]*(?:--[^\n]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        int n = 0, line = 1;
        using (var c = new SqlConnection(args[0]))
        {
            c.Open();
            foreach (string b in batches)
            {
                int start = line;
                line += b.Split('\n').Length;
                if (b.Trim().Length == 0) continue;
                n++;
                try
                {
                    using (var cmd = new SqlCommand(b, c)) { cmd.CommandTimeout = 0; cmd.ExecuteNonQuery(); }
                }
                catch (SqlException e)
                {
                    Console.Error.WriteLine(args[1] + ": batch " + n + " (from line " + start + "): error " + e.Number + ": " + e.Message);
                    return 1;
                }
            }
        }
        Console.WriteLine(args[1] + ": " + n + " batch(es) applied");
        return 0;
    }
}
