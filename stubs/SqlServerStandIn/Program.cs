// SqlServerStandIn: a stand-in for Microsoft SQL Server, for this project's development and tests only.
//
// It listens where the application expects SQL Server (127.0.0.1,1433), speaks the part of TDS 7.4
// that System.Data.SqlClient (Mono 6.8, corefx managed SNI) uses - PRELOGIN without TLS, LOGIN7 with
// SQL authentication, SQL batches, RPC sp_executesql, several result sets, row counts, errors and the
// SqlBulkCopy sequence - and runs every statement on PostgreSQL 15 through Npgsql, after translating
// the T-SQL the application sends (Translator.cs) with the helper functions of standin.sql.
// The login's user, password and database are PostgreSQL's (start-db.sh creates them).
//
//   dotnet SqlServerStandIn.dll [--listen 127.0.0.1] [--port 1433] [--pg-host 127.0.0.1] [--pg-port 5432]
//   Environment: STANDIN_LOG_SQL=1 logs every statement and its translation, STANDIN_LOG_ERRORS=0 silences
//   the log of statements that failed, STANDIN_DEFAULT_DB is the database of logins that name none.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string PgHost = "127.0.0.1";
        public static int PgPort = 5432;
        public static string ServerName = Environment.MachineName;
        public static string DefaultDatabase = Environment.GetEnvironmentVariable("STANDIN_DEFAULT_DB");
        public static bool LogSql = Environment.GetEnvironmentVariable("STANDIN_LOG_SQL") == "1";
        public static bool LogErrors = Environment.GetEnvironmentVariable("STANDIN_LOG_ERRORS") != "0";
        public static string TimeZone = LocalZone();
        static readonly object _logLock = new object();

        public static void Log(string s)
        {
            lock (_logLock) Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + s);
        }

        static string LocalZone()
        {
            try
            {
                var tz = TimeZoneInfo.Local;
                return tz.HasIanaId ? tz.Id : (TimeZoneInfo.TryConvertWindowsIdToIanaId(tz.Id, out var iana) ? iana : "UTC");
            }
            catch { return "UTC"; }
        }

        static int Main(string[] args)
        {
            string listen = "127.0.0.1"; int port = 1433;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--listen": listen = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--pg-host": PgHost = args[i + 1]; break;
                    case "--pg-port": PgPort = int.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            var l = new TcpListener(IPAddress.Parse(listen), port);
            l.Start();
            Log("SQL Server stand-in listening on " + listen + "," + port + " (PostgreSQL at " + PgHost + ":" + PgPort + ", time zone " + TimeZone + ")");
            while (true)
            {
                var c = l.AcceptTcpClient();
                c.NoDelay = true;
                var t = new Thread(() => new Session(c).Run()) { IsBackground = true };
                t.Start();
            }
        }
    }
}
