// T-SQL as the project sends it -> PostgreSQL (with the helpers of standin.sql).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum Kd { None, Int, Num, Float, Bit, DateTime, Date, Time, Str, Guid, Bin }

    sealed class ColInfo { public string Name; public string Type; public Kd K; public bool Identity, Generated; public int TypMod; }
    sealed class TableInfo { public string Name; public List<ColInfo> Cols = new List<ColInfo>(); public ColInfo Find(string c) => Cols.FirstOrDefault(x => x.Name == c); }

    /// <summary>What the translator needs from the session: the catalog and the session state.</summary>
    interface ICatalog
    {
        TableInfo Table(string lowerName);
        bool IdentityInsertOn(string lowerTable);
        string DefaultConstraintColumn(string lowerName, out string table);
        string ServerName { get; }
        string UserName { get; }
        long LastRowCount { get; }
        int Spid { get; }
    }

    sealed class SqlError : Exception
    {
        public int Number; public byte Class;
        public SqlError(int number, string msg, byte cls = 16) : base(msg) { Number = number; Class = cls; }
    }

    /// <summary>One T-SQL statement ready to run.</summary>
    sealed class Plan
    {
        public string Sql;                 // PostgreSQL text, null for a statement that only changes session state
        public int CurCmd;                 // DONE CurCmd: 0xC1 select, 0xC3 insert, 0xC4 delete, 0xC5 update
        public bool Query, Ddl, Count;     // returns rows / changes the schema / reports a row count
        public string Special;             // identity_insert, fmtonly, collations, insert_bulk, noop
        public string Arg; public bool On;
        public string Table;               // main table (lower case)
        public List<Tok> Orig;             // the statement as sent, for error texts
        public Dictionary<string, string> Names = new Dictionary<string, string>(); // result names as written
        public List<string> After = new List<string>();                              // PostgreSQL to run after success
        public List<(string tbl, string col, string name)> NewNames = new List<(string, string, string)>();
        public List<string> BulkCols;
    }

    static class Translator
    {
        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "nolock","readuncommitted","readcommitted","updlock","rowlock","holdlock","readpast","tablock","tablockx","paglock",
            "nowait","serializable","repeatableread","xlock","index","forceseek","noexpand","readcommittedlock" };

        static readonly HashSet<string> AliasStop = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "where","on","join","inner","left","right","full","cross","outer","group","order","set","values","select","union",
            "having","with","limit","natural","using","default","output","when","then","into","from","as","except","intersect",
            "option","for","and","or","apply" };

        // ---------- entry ----------

        public static Plan Translate(List<Tok> orig, ICatalog cat)
        {
            var v = orig.FirstOrDefault(x => x.K == TK.Var);
            // Any local variable such as @x makes the statement fail with error 137 here,
            // including the DECLARE that would create it. SQL Server declares and uses variables
            // within a batch.
            if (v != null) throw new SqlError(137, "Must declare the scalar variable \"" + v.V + "\".", 15);
            var t = orig.Select(x => new Tok(x.K, x.V)).ToList();
            var p = new Plan { Orig = orig };
            Normalize(t);
            var h = t[0];
            string w = h.K == TK.Word ? h.Low : h.V;
            string w2 = t.Count > 1 && t[1].K == TK.Word ? t[1].Low : "";
            switch (w)
            {
                case "select": case "with": case "(":
                    Dml(t, cat, p); p.Query = true; p.CurCmd = 0xC1; p.Count = true; return p;
                case "insert":
                    if (w2 == "bulk") return InsertBulk(t, p);
                    Dml(t, cat, p); p.CurCmd = 0xC3; p.Count = true; return p;
                case "update": Dml(t, cat, p); p.CurCmd = 0xC5; p.Count = true; return p;
                case "delete": Dml(t, cat, p); p.CurCmd = 0xC4; p.Count = true; return p;
                case "create":
                    if (w2 == "table") return CreateTable(t, cat, p);
                    if (t.Skip(1).TakeWhile(x => !x.Is("on")).Any(x => x.Is("index"))) return CreateIndex(t, cat, p);
                    // CREATE STATISTICS does nothing in this stub. SQL Server builds the
                    // statistics object.
                    if (w2 == "statistics") return Noop(p);
                    throw Unsupported("CREATE " + w2.ToUpperInvariant());
                case "alter":
                    if (w2 == "table") return AlterTable(t, cat, p);
                    // Every ALTER INDEX does nothing here, DISABLE and REBUILD included. In SQL
                    // Server a disabled index stops being used, and a disabled clustered index
                    // makes the table unreadable.
                    if (w2 == "index") return Noop(p);
                    throw Unsupported("ALTER " + w2.ToUpperInvariant());
                case "drop":
                    if (w2 == "table") { p.Sql = Lexer.Emit(t); p.Ddl = true; return p; }
                    if (w2 == "index") return DropIndex(t, p);
                    if (w2 == "statistics") return Noop(p);
                    throw Unsupported("DROP " + w2.ToUpperInvariant());
                case "truncate":
                    p.Sql = Lexer.Emit(t) + " RESTART IDENTITY"; return p;
                case "exec": case "execute": return Exec(t, cat, p);
                case "set": return SetStmt(t, p);
                // USE, PRINT, GO, RETURN and CHECKPOINT do nothing here. SQL Server switches the
                // current database on USE and sends the PRINT text to the client as an
                // informational message.
                case "use": case "print": case "go": case "return": case "checkpoint": return Noop(p);
                case "begin": case "commit": case "rollback": case "save":
                    // BEGIN, COMMIT, ROLLBACK and SAVE always fail here with error 3902. SQL
                    // Server runs explicit transactions and savepoints.
                    throw new SqlError(3902, "The SQL Server stand-in does not run explicit transactions (" + Lexer.Emit(orig) + ").");
                case "backup": case "restore":
                    // BACKUP and RESTORE always fail here with error 3013. SQL Server runs both.
                    throw new SqlError(3013, w.ToUpperInvariant() + " DATABASE is terminating abnormally. The SQL Server stand-in has no " + w.ToUpperInvariant() + ".");
                case "dbcc":
                    // Every DBCC command fails here with error 2526. SQL Server runs the
                    // documented DBCC commands.
                    throw new SqlError(2526, "Incorrect DBCC statement. The SQL Server stand-in does not run DBCC.");
                default:
                    throw Unsupported(w.ToUpperInvariant());
            }
        }

        static SqlError Unsupported(string what) =>
            new SqlError(40000, "The SQL Server stand-in does not run " + what + " statements (logins, users, databases, procedures and the like are not available).");

        static Plan Noop(Plan p) { p.Special = "noop"; return p; }

        // ---------- pass A/B: names and table hints ----------

        static void Normalize(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if ((x.K == TK.Word || x.K == TK.QId) && x.Low == "dbo" && i + 2 < t.Count && t[i + 1].IsOp(".") && (t[i + 2].K == TK.Word || t[i + 2].K == TK.QId))
                { t.RemoveRange(i, 2); i--; continue; }
                if (x.IsName && i + 3 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsOp(".") && (t[i + 3].K == TK.Word || t[i + 3].K == TK.QId))
                {
                    bool spt = t[i + 3].Low == "spt_values";
                    t.RemoveRange(i, 3);
                    if (spt) t[i] = Tok.R("standin.spt_values");
                    continue;
                }
                if (x.Is("information_schema") && i + 2 < t.Count && t[i + 1].IsOp("."))
                { t[i] = Tok.R("standin.isc_" + t[i + 2].Low); t.RemoveRange(i + 1, 2); continue; }
                // table hints: WITH (NOLOCK ...) and (NOLOCK)
                if (x.Is("with") && i + 2 < t.Count && t[i + 1].IsOp("(") && t[i + 2].K == TK.Word && Hints.Contains(t[i + 2].V))
                { int c = Lexer.Close(t, i + 1); t.RemoveRange(i, c - i + 1); i--; continue; }
                if (x.IsOp("(") && i > 0 && i + 2 < t.Count && t[i + 1].Is("nolock") && t[i + 2].IsOp(")") && t[i - 1].IsName)
                { t.RemoveRange(i, 3); i--; continue; }
            }
        }

        // ---------- DML / queries ----------

        static void Dml(List<Tok> t, ICatalog cat, Plan p)
        {
            if (t[0].Is("delete") && t.Count > 1 && !t[1].Is("from")) t.Insert(1, Tok.W("FROM"));
            if (t[0].Is("insert") && t.Count > 1 && !t[1].Is("into")) t.Insert(1, Tok.W("INTO"));
            Expressions(t, cat);
            ForXmlPath(t);
            Top(t);
            OrderByNulls(t);
            var scope = Tables(t);
            if (t[0].Is("insert")) Insert(t, cat, p, scope);
            else if (t[0].Is("update") || t[0].Is("delete") || t[0].Is("select")) p.Table = scope.Tables.FirstOrDefault();
            else p.Table = scope.Tables.Count == 1 ? scope.Tables[0] : null;
            FixLiterals(t, cat, scope);
            if (!t[0].Is("insert") && !t[0].Is("update") && !t[0].Is("delete")) SelectNames(t, p);
            p.Sql = Lexer.Emit(t);
        }

        /// <summary>Functions, system variables, CONVERT/CAST, LIKE.</summary>
        public static void Expressions(List<Tok> t, ICatalog cat)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.K == TK.SysVar)
                {
                    switch (x.Low)
                    {
                        case "@@identity": t[i] = Tok.R("standin.last_identity()"); break;
                        case "@@servername": case "@@servicename": t[i] = Tok.S(x.Low == "@@servername" ? cat.ServerName : "MSSQLSERVER"); break;
                        case "@@version": t[i] = Tok.S("Microsoft SQL Server 2022 - stand-in on PostgreSQL"); break;
                        case "@@rowcount": t[i] = Tok.N(cat.LastRowCount.ToString(CultureInfo.InvariantCulture)); break;
                        // @@TRANCOUNT, @@ERROR and @@NESTLEVEL are always 0 in this stub. SQL
                        // Server reports the open transaction count, the number of the last error
                        // and the current nesting depth.
                        case "@@trancount": case "@@error": case "@@nestlevel": t[i] = Tok.N("0"); break;
                        case "@@spid": t[i] = Tok.N(cat.Spid.ToString()); break;
                        // @@LANGUAGE and @@DATEFIRST are fixed at us_english and 7, because SET
                        // LANGUAGE and SET DATEFIRST do nothing here. In SQL Server both follow
                        // those session settings.
                        case "@@language": t[i] = Tok.S("us_english"); break;
                        case "@@datefirst": t[i] = Tok.N("7"); break;
                    }
                    continue;
                }
                if (x.K != TK.Word) continue;
                string w = x.Low;
                // LIKE always becomes ILIKE, so matching ignores case for every column. In SQL
                // Server, LIKE follows the collation and is case-sensitive under a case-sensitive
                // collation.
                if (w == "like") { t[i] = Tok.R("ILIKE"); continue; }
                if (w == "current_timestamp") { t[i] = Tok.R("standin.getdate()"); continue; }
                if (w == "system_user" || w == "current_user" || w == "session_user") { if (!(i + 1 < t.Count && t[i + 1].IsOp("("))) t[i] = Tok.S(cat.UserName); continue; }
                if (!(i + 1 < t.Count && t[i + 1].IsOp("("))) continue;
                if (i > 0 && t[i - 1].IsOp(".")) continue;   // schema.function()
                int open = i + 1, close = Lexer.Close(t, open);
                var args = Args(t, open, close);
                List<Tok> A(int k) => k < args.Count ? t.GetRange(args[k].s, args[k].e - args[k].s) : null;
                switch (w)
                {
                    case "isnull": t[i] = Tok.W("COALESCE"); break;
                    case "iif":
                        if (args.Count == 3)
                        {
                            var rep = new List<Tok> { Tok.W("CASE"), Tok.W("WHEN") };
                            rep.AddRange(A(0)); rep.Add(Tok.W("THEN")); rep.AddRange(A(1)); rep.Add(Tok.W("ELSE")); rep.AddRange(A(2)); rep.Add(Tok.W("END"));
                            Replace(t, i, close + 1, rep); i--;
                        }
                        break;
                    case "convert": case "try_convert":
                        if (args.Count >= 2) { Replace(t, i, close + 1, ConvertTo(A(0), A(1), A(2))); i--; }
                        break;
                    case "cast": case "try_cast":
                        {
                            int asAt = -1, d = 0;
                            for (int k = open + 1; k < close; k++)
                            {
                                if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--;
                                else if (d == 0 && t[k].Is("as")) asAt = k;
                            }
                            if (asAt > 0) { Replace(t, i, close + 1, ConvertTo(t.GetRange(asAt + 1, close - asAt - 1), t.GetRange(open + 1, asAt - open - 1), null)); i--; }
                        }
                        break;
                    case "dateadd": case "datediff": case "datediff_big": case "datepart": case "datename":
                        if (args.Count > 0 && args[0].e - args[0].s == 1 && (t[args[0].s].K == TK.Word || t[args[0].s].K == TK.Str))
                            t[args[0].s] = Tok.S(DatePart(t[args[0].s].V));
                        if (w == "datediff_big") t[i] = Tok.W("datediff");
                        break;
                    case "newid": t[i] = Tok.W("gen_random_uuid"); break;
                    // IDENT_CURRENT drops its table argument and gives the same value as
                    // SCOPE_IDENTITY. SQL Server's IDENT_CURRENT returns the last identity value
                    // generated for the named table, in any session and any scope.
                    case "scope_identity": case "ident_current": Replace(t, i, close + 1, new[] { Tok.R("standin.last_identity()") }); break;
                    case "db_name": if (args.Count == 0) Replace(t, i, close + 1, new[] { Tok.R("current_database()") }); break;
                    case "user_name": case "suser_sname": case "suser_name": case "original_login":
                        Replace(t, i, close + 1, new[] { Tok.S(cat.UserName) }); break;
                    // HOST_NAME gives the server name here. SQL Server gives the name of the
                    // client workstation.
                    case "host_name": Replace(t, i, close + 1, new[] { Tok.S(cat.ServerName) }); break;
                    // APP_NAME always gives an empty string here. SQL Server gives the application
                    // name the client set for the session.
                    case "app_name": Replace(t, i, close + 1, new[] { Tok.S("") }); break;
                    case "datalength": t[i] = Tok.W("octet_length"); break;
                    case "char": case "nchar": t[i] = Tok.W("chr"); break;
                    case "unicode": t[i] = Tok.W("ascii"); break;
                    case "rand": t[i] = Tok.W("random"); break;
                    case "log10": t[i] = Tok.W("log"); break;
                    case "log":
                        if (args.Count == 1) t[i] = Tok.W("ln");
                        else if (args.Count == 2) { var rep = new List<Tok> { Tok.W("log"), Tok.O("(") }; rep.AddRange(A(1)); rep.Add(Tok.O(",")); rep.AddRange(A(0)); rep.Add(Tok.O(")")); Replace(t, i, close + 1, rep); }
                        break;
                    case "datefromparts": t[i] = Tok.W("make_date"); break;
                    case "format":
                        if (args.Count >= 2 && args[1].e - args[1].s == 1 && t[args[1].s].K == TK.Str)
                        {
                            var rep = new List<Tok> { Tok.W("to_char"), Tok.O("("), Tok.O("(") };
                            rep.AddRange(A(0)); rep.Add(Tok.O(")")); rep.Add(Tok.R("::timestamp")); rep.Add(Tok.O(","));
                            rep.Add(Tok.S(DotNetToPgFormat(t[args[1].s].V))); rep.Add(Tok.O(")"));
                            Replace(t, i, close + 1, rep); i--;
                        }
                        break;
                    case "string_agg":
                        if (args.Count == 2)
                        {
                            var orderBy = new List<Tok>(); int end = close + 1;
                            if (close + 3 < t.Count && t[close + 1].Is("within") && t[close + 2].Is("group") && t[close + 3].IsOp("("))
                            {
                                int c2 = Lexer.Close(t, close + 3);
                                orderBy = t.GetRange(close + 4, c2 - close - 4); end = c2 + 1;
                            }
                            var rep = new List<Tok> { Tok.W("string_agg"), Tok.O("("), Tok.O("(") };
                            rep.AddRange(A(0)); rep.Add(Tok.O(")")); rep.Add(Tok.R("::text")); rep.Add(Tok.O(","));
                            rep.AddRange(A(1)); rep.AddRange(orderBy); rep.Add(Tok.O(")"));
                            Replace(t, i, end, rep);
                        }
                        break;
                }
            }
        }

        static string DatePart(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": case "w": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                case "microsecond": case "mcs": return "microsecond";
                case "iso_week": case "isowk": case "isoww": return "iso_week";
                default: return p.ToLowerInvariant();
            }
        }

        /// <summary>CONVERT(type, expr [, style]) and CAST(expr AS type) with SQL Server's conversions.</summary>
        static List<Tok> ConvertTo(List<Tok> type, List<Tok> expr, List<Tok> style)
        {
            string name = type[0].Low;
            string arg = type.Count > 2 && type[1].IsOp("(") ? string.Join("", type.Skip(2).Take(type.Count - 3).Select(x => x.V)) : null;
            var r = new List<Tok>();
            void Call(string fn, bool asText, bool withStyle)
            {
                r.Add(Tok.R(fn)); r.Add(Tok.O("(")); r.Add(Tok.O("(")); r.AddRange(expr); r.Add(Tok.O(")"));
                if (asText) r.Add(Tok.R("::text"));
                if (withStyle) { r.Add(Tok.O(",")); if (style != null) r.AddRange(style); else r.Add(Tok.N("0")); }
                r.Add(Tok.O(")"));
            }
            switch (name)
            {
                case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname": case "xml":
                    {
                        int len = 30;
                        if (arg != null && arg.Equals("max", StringComparison.OrdinalIgnoreCase) || name == "text" || name == "ntext" || name == "xml") len = -1;
                        else if (arg != null) int.TryParse(arg, out len);
                        else if (name == "sysname") len = 128;
                        if (len > 0) { r.Add(Tok.W("left")); r.Add(Tok.O("(")); }
                        Call("standin.tsql_str", false, true);
                        if (len > 0) { r.Add(Tok.O(",")); r.Add(Tok.N(len.ToString())); r.Add(Tok.O(")")); }
                        return r;
                    }
                case "int": case "integer": case "smallint": case "tinyint": Call("standin.tsql_int", true, false); return r;
                case "bigint": Call("standin.tsql_bigint", true, false); return r;
                case "bit": Call("standin.tsql_bit", true, false); return r;
                case "decimal": case "numeric": case "dec": case "money": case "smallmoney":
                    {
                        string ps = name.EndsWith("money") ? (name == "money" ? "19,4" : "10,4") : arg ?? "18,0";
                        r.Add(Tok.O("(")); Call("standin.tsql_num", true, false); r.Add(Tok.O(")")); r.Add(Tok.R("::numeric(" + ps + ")"));
                        return r;
                    }
                case "float": case "real": Call("standin.tsql_float", true, false); if (name == "real") r.Add(Tok.R("::real")); return r;
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": Call("standin.tsql_datetime", true, true); return r;
                case "date": Call("standin.tsql_date", true, true); return r;
                case "time": Call("standin.tsql_time", true, false); return r;
                case "uniqueidentifier": Call("", true, false); r.Add(Tok.R("::uuid")); return r;
                case "varbinary": case "binary": case "image": Call("", true, false); r.Add(Tok.R("::bytea")); return r;
                default:
                    r.Add(Tok.R("CAST")); r.Add(Tok.O("(")); r.AddRange(expr); r.Add(Tok.W("AS")); r.AddRange(type); r.Add(Tok.O(")"));
                    return r;
            }
        }

        /// <summary>A .NET date format ('dd-MMM-yyyy') as a to_char pattern.</summary>
        public static string DotNetToPgFormat(string f)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < f.Length;)
            {
                char c = f[i]; int n = 1;
                while (i + n < f.Length && f[i + n] == c) n++;
                switch (c)
                {
                    case 'y': sb.Append(n >= 3 ? "YYYY" : "YY"); break;
                    case 'M': sb.Append(n >= 4 ? "FMMonth" : n == 3 ? "Mon" : n == 2 ? "MM" : "FMMM"); break;
                    case 'd': sb.Append(n >= 4 ? "FMDay" : n == 3 ? "Dy" : n == 2 ? "DD" : "FMDD"); break;
                    case 'H': sb.Append(n >= 2 ? "HH24" : "FMHH24"); break;
                    case 'h': sb.Append(n >= 2 ? "HH12" : "FMHH12"); break;
                    case 'm': sb.Append(n >= 2 ? "MI" : "FMMI"); break;
                    case 's': sb.Append(n >= 2 ? "SS" : "FMSS"); break;
                    case 'f': case 'F': sb.Append(n <= 3 ? "MS" : "US"); break;
                    case 't': sb.Append("AM"); break;
                    case '\'': case '"':
                        {
                            int e = f.IndexOf(c, i + 1); if (e < 0) e = f.Length;
                            sb.Append('"').Append(f.Substring(i + 1, e - i - 1)).Append('"'); n = e - i + 1; break;
                        }
                    default:
                        for (int k = 0; k < n; k++) sb.Append(char.IsLetter(c) ? "\"" + c + "\"" : c.ToString());
                        break;
                }
                i += n;
            }
            return sb.ToString();
        }

        /// <summary>(SELECT ',' + x FROM ... FOR XML PATH(''))[.value(...)] -> (SELECT string_agg(...) FROM ...).</summary>
        static void ForXmlPath(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!(t[i].Is("for") && i + 3 < t.Count && t[i + 1].Is("xml") && t[i + 2].Is("path"))) continue;
                int open = -1, d = 0;
                for (int k = i - 1; k >= 0; k--)
                {
                    if (t[k].IsOp(")")) d++;
                    else if (t[k].IsOp("(")) { if (d == 0) { open = k; break; } d--; }
                }
                if (open < 0 || !t[open + 1].Is("select")) continue;
                int close = Lexer.Close(t, open);
                int pathClose = Lexer.Close(t, i + 3), forEnd = pathClose + 1;
                if (forEnd + 1 < t.Count && t[forEnd].IsOp(",") && t[forEnd + 1].Is("type")) forEnd += 2;
                // .value('.', 'NVARCHAR(MAX)') after the subquery
                int valEnd = -1;
                if (close + 3 < t.Count && t[close + 1].IsOp(".") && t[close + 2].Is("value") && t[close + 3].IsOp("("))
                    valEnd = Lexer.Close(t, close + 3);
                int from = -1, order = -1; d = 0;
                for (int k = open + 2; k < i; k++)
                {
                    if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--;
                    else if (d == 0 && from < 0 && t[k].Is("from")) from = k;
                    else if (d == 0 && t[k].Is("order") && k + 1 < i && t[k + 1].Is("by")) order = k;
                }
                int itemsStart = open + 2, itemsEnd = from > 0 ? from : (order > 0 ? order : i);
                bool distinct = t[itemsStart].Is("distinct");
                if (distinct) itemsStart++;
                var items = Args(t, itemsStart - 1, itemsEnd).Select(a => StripAlias(t.GetRange(a.s, a.e - a.s))).ToList();
                var rep = new List<Tok> { Tok.W("string_agg"), Tok.O("(") };
                if (distinct) { rep.Add(Tok.W("DISTINCT")); order = -1; }
                if (items.Count == 1) { rep.Add(Tok.O("(")); rep.AddRange(items[0]); rep.Add(Tok.O(")")); rep.Add(Tok.R("::text")); }
                else
                {
                    rep.Add(Tok.W("concat")); rep.Add(Tok.O("("));
                    for (int k = 0; k < items.Count; k++) { if (k > 0) rep.Add(Tok.O(",")); rep.AddRange(items[k]); }
                    rep.Add(Tok.O(")"));
                }
                rep.Add(Tok.O(",")); rep.Add(Tok.S(""));
                if (order > 0) rep.AddRange(t.GetRange(order, i - order));
                rep.Add(Tok.O(")"));
                // rebuild: ( SELECT string_agg(..) FROM ... )
                var body = new List<Tok> { Tok.O("("), Tok.W("SELECT") };
                body.AddRange(rep);
                if (from > 0) body.AddRange(t.GetRange(from, (order > 0 ? order : i) - from));
                body.AddRange(t.GetRange(forEnd, close - forEnd));
                body.Add(Tok.O(")"));
                Replace(t, open, (valEnd > 0 ? valEnd : close) + 1, body);
                i = open;
            }
        }

        static List<Tok> StripAlias(List<Tok> item)
        {
            if (item.Count > 2 && item[item.Count - 2].Is("as")) return item.Take(item.Count - 2).ToList();
            return item;
        }

        /// <summary>SELECT TOP n ... -> SELECT ... LIMIT n.</summary>
        static void Top(List<Tok> t)
        {
            for (int i = 1; i < t.Count; i++)
            {
                if (!t[i].Is("top")) continue;
                int sel = t[i - 1].Is("select") ? i - 1 : (i > 1 && t[i - 1].IsAny("distinct", "all") && t[i - 2].Is("select")) ? i - 2 : -1;
                if (sel < 0) continue;
                int j = i + 1; List<Tok> n;
                if (t[j].IsOp("(")) { int c = Lexer.Close(t, j); n = t.GetRange(j, c - j + 1); j = c + 1; }
                else { n = new List<Tok> { t[j] }; j++; }
                if (j < t.Count && t[j].Is("percent")) j++;
                if (j + 1 < t.Count && t[j].Is("with") && t[j + 1].Is("ties")) j += 2;
                t.RemoveRange(i, j - i);
                int k = i, d = 0; bool setOp = false;
                for (; k < t.Count; k++)
                {
                    if (t[k].IsOp("(")) d++;
                    else if (t[k].IsOp(")")) { if (d == 0) break; d--; }
                    else if (d == 0 && t[k].IsOp(";")) break;
                    else if (d == 0 && t[k].IsAny("union", "except", "intersect")) { setOp = true; break; }
                }
                var lim = new List<Tok> { Tok.R("LIMIT") }; lim.AddRange(n);
                bool afterSetOp = sel > 0 && (t[sel - 1].IsAny("union", "except", "intersect", "all"));
                if (setOp || afterSetOp) { lim.Add(Tok.O(")")); t.InsertRange(k, lim); t.Insert(sel, Tok.O("(")); }
                else t.InsertRange(k, lim);
            }
        }

        /// <summary>SQL Server sorts NULL first in ascending order; PostgreSQL last.</summary>
        static void OrderByNulls(List<Tok> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!(t[i].Is("order") && t[i + 1].Is("by"))) continue;
                int k = i + 2, d = 0, itemStart = k;
                var ends = new List<int>();
                for (; k < t.Count; k++)
                {
                    var x = t[k];
                    if (x.IsOp("(")) d++;
                    else if (x.IsOp(")")) { if (d == 0) break; d--; }
                    else if (d == 0 && (x.IsOp(";") || x.IsAny("union", "except", "intersect", "for", "option", "offset") || (x.K == TK.Raw && x.V == "LIMIT"))) break;
                    else if (d == 0 && x.IsOp(",")) ends.Add(k);
                }
                ends.Add(k);
                for (int e = ends.Count - 1; e >= 0; e--)
                {
                    int at = ends[e];
                    var last = t[at - 1];
                    if (last.K == TK.Raw && last.V.StartsWith("NULLS")) continue;
                    t.Insert(at, Tok.R(last.Is("desc") ? "NULLS LAST" : "NULLS FIRST"));
                }
                i = k;
            }
        }

        // ---------- literal typing (SQL Server's implicit conversions) ----------

        sealed class Scope { public List<string> Tables = new List<string>(); public Dictionary<string, string> Alias = new Dictionary<string, string>(); }

        static Scope Tables(List<Tok> t)
        {
            var s = new Scope();
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsAny("from", "join", "update", "into", "table")) continue;
                bool isFrom = t[i].Is("from");
                int j = i + 1;
                while (j < t.Count)
                {
                    if (t[j].IsOp("(")) { j = Lexer.Close(t, j) + 1; if (j < t.Count && t[j].Is("as")) j++; if (j < t.Count && t[j].IsName) j++; }
                    else if (t[j].IsName || (t[j].K == TK.Raw && t[j].V.StartsWith("standin.")))
                    {
                        while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
                        string tbl = t[j].K == TK.Raw ? t[j].V.Substring(8) : t[j].Low;
                        if (!s.Tables.Contains(tbl)) s.Tables.Add(tbl);
                        s.Alias[tbl] = tbl;
                        int k = j + 1;
                        if (k < t.Count && t[k].Is("as")) k++;
                        if (k < t.Count && t[k].IsName && !AliasStop.Contains(t[k].V)) { s.Alias[t[k].Low] = tbl; k++; }
                        j = k;
                    }
                    else break;
                    if (isFrom && j < t.Count && t[j].IsOp(",")) { j++; continue; }
                    break;
                }
            }
            return s;
        }

        public static Kd Kind(string typ)
        {
            switch (typ)
            {
                case "int2": case "tbit": return Kd.Bit;
                case "int4": case "int8": case "tinyint": return Kd.Int;
                case "numeric": return Kd.Num;
                case "float4": case "float8": return Kd.Float;
                case "timestamp": case "timestamptz": return Kd.DateTime;
                case "date": return Kd.Date;
                case "time": return Kd.Time;
                case "citext": case "text": case "varchar": case "bpchar": return Kd.Str;
                case "uuid": return Kd.Guid;
                case "bytea": return Kd.Bin;
                default: return Kd.None;
            }
        }

        /// <summary>The kind of the column reference that ends at index e (or None).</summary>
        static Kd ColKind(List<Tok> t, int e, Scope s, ICatalog cat)
        {
            if (e < 0 || e >= t.Count || !t[e].IsName) return Kd.None;
            if (e + 1 < t.Count && (t[e + 1].IsOp("(") || t[e + 1].IsOp("."))) return Kd.None;
            string col = t[e].Low;
            IEnumerable<string> tables = s.Tables;
            if (e >= 2 && t[e - 1].IsOp("."))
            {
                string q = t[e - 2].Low;
                tables = new[] { s.Alias.TryGetValue(q, out var tb) ? tb : q };
            }
            foreach (var tn in tables)
            {
                var ti = cat.Table(tn);
                var c = ti?.Find(col);
                if (c != null) return c.K;
            }
            return Kd.None;
        }

        static int ColStartEnd(List<Tok> t, int s)
        {
            if (s + 2 < t.Count && t[s].IsName && t[s + 1].IsOp(".") && t[s + 2].IsName) return s + 2;
            return s;
        }

        static bool Binds(Tok x) => x != null && (x.IsOp("+") || x.IsOp("-") || x.IsOp("*") || x.IsOp("/") || x.IsOp("%") || x.IsOp("|") || x.IsOp(".") || x.IsOp(":") || (x.K == TK.Raw && x.V.StartsWith("::")));

        /// <summary>A literal as SQL Server would convert it for a column of kind k.</summary>
        static Tok Fix(Tok lit, Kd k)
        {
            if (lit.K == TK.Num && k == Kd.Str) return Tok.S(lit.V);
            if (lit.K != TK.Str) return lit;
            string v = lit.V.Trim();
            switch (k)
            {
                case Kd.Int: case Kd.Num: case Kd.Float: case Kd.Bit:
                    if (v == "") return Tok.N("0");
                    if (v.Equals("true", StringComparison.OrdinalIgnoreCase)) return Tok.N("1");
                    if (v.Equals("false", StringComparison.OrdinalIgnoreCase)) return Tok.N("0");
                    if (decimal.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var dv))
                    {
                        if (k == Kd.Bit) return Tok.N(dv != 0 ? "1" : "0");
                        if (k == Kd.Int && v.Contains('.')) return lit;
                        return Tok.N(v.TrimStart('+'));
                    }
                    return lit;
                case Kd.DateTime: case Kd.Date:
                    if (v == "") return Tok.S("1900-01-01");
                    return lit;
                default: return lit;
            }
        }

        static void FixLiterals(List<Tok> t, ICatalog cat, Scope s)
        {
            for (int i = 1; i < t.Count; i++)
            {
                var x = t[i];
                if (x.K == TK.Op && (x.V == "=" || x.V == "<>" || x.V == "!=" || x.V == "<" || x.V == ">" || x.V == "<=" || x.V == ">="))
                {
                    if (i + 1 < t.Count && t[i + 1].IsLit && !Binds(i + 2 < t.Count ? t[i + 2] : null))
                    {
                        int ls = i >= 3 && t[i - 2].IsOp(".") ? i - 3 : i - 1;
                        if (!Binds(ls >= 1 ? t[ls - 1] : null))
                        {
                            var k = ColKind(t, i - 1, s, cat);
                            if (k != Kd.None) t[i + 1] = Fix(t[i + 1], k);
                        }
                    }
                    else if (t[i - 1].IsLit && i + 1 < t.Count && !Binds(i >= 2 ? t[i - 2] : null))
                    {
                        int e = ColStartEnd(t, i + 1);
                        if (!Binds(e + 1 < t.Count ? t[e + 1] : null))
                        {
                            var k = ColKind(t, e, s, cat);
                            if (k != Kd.None) t[i - 1] = Fix(t[i - 1], k);
                        }
                    }
                    continue;
                }
                if (x.Is("in") && i + 1 < t.Count && t[i + 1].IsOp("("))
                {
                    int c = i - 1; if (t[c].Is("not")) c--;
                    var k = ColKind(t, c, s, cat);
                    if (k == Kd.None || (i + 2 < t.Count && t[i + 2].Is("select"))) continue;
                    int close = Lexer.Close(t, i + 1);
                    foreach (var a in Args(t, i + 1, close)) if (a.e - a.s == 1 && t[a.s].IsLit) t[a.s] = Fix(t[a.s], k);
                    continue;
                }
                if (x.Is("between"))
                {
                    int c = i - 1; if (t[c].Is("not")) c--;
                    var k = ColKind(t, c, s, cat);
                    if (k == Kd.None) continue;
                    if (i + 1 < t.Count && t[i + 1].IsLit && i + 2 < t.Count && t[i + 2].Is("and")) t[i + 1] = Fix(t[i + 1], k);
                    if (i + 3 < t.Count && t[i + 2].Is("and") && t[i + 3].IsLit && !Binds(i + 4 < t.Count ? t[i + 4] : null)) t[i + 3] = Fix(t[i + 3], k);
                    continue;
                }
                if (x.Is("avg") && i + 1 < t.Count && t[i + 1].IsOp("(") && !(i > 0 && t[i - 1].K == TK.Raw && t[i - 1].V == "trunc("))
                {
                    // AVG of an int column is an int in SQL Server
                    int close = Lexer.Close(t, i + 1);
                    if (ColStartEnd(t, i + 2) == close - 1 && ColKind(t, close - 1, s, cat) == Kd.Int)
                    {
                        t.Insert(close + 1, Tok.R(")::int"));
                        t.Insert(i, Tok.R("trunc("));
                        i++;
                    }
                    continue;
                }
                if (x.Is("coalesce") && i + 1 < t.Count && t[i + 1].IsOp("("))
                {
                    int close = Lexer.Close(t, i + 1);
                    var args = Args(t, i + 1, close);
                    if (args.Count != 2 || args[1].e - args[1].s != 1 || !t[args[1].s].IsLit) continue;
                    int s0 = args[0].s, e0 = args[0].e - 1;
                    Kd k = Kd.None;
                    if (e0 == ColStartEnd(t, s0)) k = ColKind(t, e0, s, cat);
                    else if (t[s0].IsAny("max", "min", "sum", "avg") && t[s0 + 1].IsOp("(") && t[e0].IsOp(")") && ColStartEnd(t, s0 + 2) == e0 - 1)
                    { k = ColKind(t, e0 - 1, s, cat); if (t[s0].IsAny("sum", "avg") && k == Kd.Bit) k = Kd.Int; }
                    if (k != Kd.None) t[args[1].s] = Fix(t[args[1].s], k);
                }
            }
        }

        static void Insert(List<Tok> t, ICatalog cat, Plan p, Scope s)
        {
            int j = 2;
            if (j >= t.Count || !(t[j].IsName || t[j].K == TK.Raw)) return;
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
            string tbl = t[j].Low; p.Table = tbl;
            var ti = cat.Table(tbl);
            if (ti == null) return;
            int k = j + 1;
            List<ColInfo> cols;
            if (k < t.Count && t[k].IsOp("(") && !(t[k + 1].Is("select") || t[k + 1].Is("with")))
            {
                int c = Lexer.Close(t, k);
                cols = Args(t, k, c).Select(a => ti.Find(t[a.e - 1].Low)).ToList();
                k = c + 1;
            }
            else
            {
                bool idOn = cat.IdentityInsertOn(tbl);
                cols = ti.Cols.Where(c => !c.Generated && (!c.Identity || idOn)).ToList();
                var list = new List<Tok> { Tok.O("(") };
                for (int n = 0; n < cols.Count; n++) { if (n > 0) list.Add(Tok.O(",")); list.Add(Tok.Q(cols[n].Name)); }
                list.Add(Tok.O(")"));
                t.InsertRange(k, list); k += list.Count;
            }
            var idCol = cols.FirstOrDefault(c => c != null && c.Identity);
            if (idCol != null)
            {
                if (!cat.IdentityInsertOn(tbl))
                    throw new SqlError(544, "Cannot insert explicit value for identity column in table '" + OrigTableName(p.Orig, tbl) + "' when IDENTITY_INSERT is set to OFF.");
                p.After.Add("SELECT setval(pg_get_serial_sequence('" + Lexer.Quote(tbl).Replace("'", "''") + "', '" + idCol.Name.Replace("'", "''") +
                            "'), GREATEST((SELECT max(" + Lexer.Quote(idCol.Name) + ") FROM " + Lexer.Quote(tbl) + "), 1))");
            }
            if (k < t.Count && t[k].Is("values"))
            {
                int m = k + 1;
                while (m < t.Count && t[m].IsOp("("))
                {
                    int c = Lexer.Close(t, m);
                    var args = Args(t, m, c);
                    for (int n = 0; n < args.Count && n < cols.Count; n++)
                        if (cols[n] != null && args[n].e - args[n].s == 1 && t[args[n].s].IsLit) t[args[n].s] = Fix(t[args[n].s], cols[n].K);
                    m = c + 1;
                    if (m < t.Count && t[m].IsOp(",")) m++; else break;
                }
            }
            else
            {
                // INSERT ... SELECT: literals in the top-level select lists of every UNION branch
                int d = 0;
                for (int m = k; m < t.Count; m++)
                {
                    if (t[m].IsOp("(")) { d++; continue; }
                    if (t[m].IsOp(")")) { d--; continue; }
                    if (d != 0 || !t[m].Is("select")) continue;
                    int st = m + 1; if (st < t.Count && t[st].IsAny("distinct", "all")) st++;
                    int en = st, dd = 0;
                    for (; en < t.Count; en++)
                    {
                        if (t[en].IsOp("(")) dd++; else if (t[en].IsOp(")")) { if (dd == 0) break; dd--; }
                        else if (dd == 0 && t[en].IsAny("from", "where", "union", "group", "order", "having")) break;
                        else if (dd == 0 && t[en].K == TK.Raw && t[en].V == "LIMIT") break;
                    }
                    var items = Args(t, st - 1, en);
                    for (int n = 0; n < items.Count && n < cols.Count; n++)
                    {
                        var it = items[n];
                        int e = it.e - 1;
                        if (it.e - it.s >= 3 && t[it.e - 2].Is("as")) e = it.e - 3;
                        if (e == it.s && t[it.s].IsLit && cols[n] != null) t[it.s] = Fix(t[it.s], cols[n].K);
                    }
                    m = en - 1;
                }
            }
        }

        public static string OrigTableName(List<Tok> orig, string lower)
        {
            if (orig != null)
                for (int i = 0; i < orig.Count; i++)
                    if ((orig[i].K == TK.Word || orig[i].K == TK.QId) && orig[i].Low == lower)
                    {
                        var sb = new StringBuilder(orig[i].V);
                        int k = i - 1;
                        while (k >= 1 && orig[k].IsOp(".")) { sb.Insert(0, orig[k - 1].V + "."); k -= 2; }
                        return sb.ToString();
                    }
            return lower;
        }

        /// <summary>Result names as written in the top-level select list; expressions without alias get no name.</summary>
        static void SelectNames(List<Tok> t, Plan p)
        {
            int lead = 0;
            while (lead < t.Count && t[lead].IsOp("(")) lead++;
            int d = 0, sel = -1;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                else if ((d == 0 || (i == lead && d == lead)) && t[i].Is("select")) { sel = i; break; }
            }
            if (sel < 0) return;
            int st = sel + 1; if (st < t.Count && t[st].IsAny("distinct", "all")) st++;
            int en = st; d = 0;
            for (; en < t.Count; en++)
            {
                if (t[en].IsOp("(")) d++; else if (t[en].IsOp(")")) { if (d == 0) break; d--; }
                else if (d == 0 && (t[en].IsAny("from", "into", "where", "union", "group", "order", "having", "except", "intersect") || t[en].IsOp(";") || (t[en].K == TK.Raw && t[en].V == "LIMIT"))) break;
            }
            var items = Args(t, st - 1, en);
            for (int n = items.Count - 1; n >= 0; n--)
            {
                int s = items[n].s, e = items[n].e, len = e - s;
                if (len <= 0) continue;
                var last = t[e - 1];
                if (last.IsOp("*")) continue;
                if (len >= 2 && t[e - 2].Is("as") && (last.IsName || last.K == TK.Str || last.K == TK.Word)) { Name(p, last); if (last.K == TK.Str) t[e - 1] = Tok.Q(last.V); continue; }
                if (len == 1 && last.IsName) { Name(p, last); continue; }
                if (len == 3 && t[s].IsName && t[s + 1].IsOp(".") && last.IsName) { Name(p, last); continue; }
                if (len >= 2 && last.IsName && !t[e - 2].IsOp(".") && !(t[e - 2].K == TK.Op && t[e - 2].V != ")")) { Name(p, last); continue; }
                if (len >= 3 && last.K == TK.Str && t[e - 2].K != TK.Op) { Name(p, last); t[e - 1] = Tok.Q(last.V); continue; }
                t.Insert(e, Tok.R("AS \"?column?\""));
            }
        }

        static void Name(Plan p, Tok x)
        {
            string low = x.V.ToLowerInvariant();
            if (!p.Names.ContainsKey(low)) p.Names[low] = x.V;
        }

        // ---------- helpers ----------

        public static List<(int s, int e)> Args(List<Tok> t, int open, int close)
        {
            var r = new List<(int, int)>();
            int d = 0, st = open + 1;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].IsOp("(")) d++;
                else if (t[i].IsOp(")")) d--;
                else if (d == 0 && t[i].IsOp(",")) { r.Add((st, i)); st = i + 1; }
            }
            if (close > open + 1 || st < close) r.Add((st, close));
            return r.Where(a => a.Item2 > a.Item1).ToList();
        }

        static void Replace(List<Tok> t, int s, int e, IEnumerable<Tok> with)
        {
            var w = with.ToList();
            t.RemoveRange(s, e - s);
            t.InsertRange(s, w);
        }

        // ---------- DDL ----------

        static string MapType(List<Tok> type, out Kd kind)
        {
            string name = type[0].Low;
            var args = type.Count > 2 && type[1].IsOp("(") ? type.Skip(2).Take(type.Count - 3).Where(x => !x.IsOp(",")).Select(x => x.V).ToList() : new List<string>();
            kind = Kd.None;
            switch (name)
            {
                case "int": case "integer": case "smallint": case "tinyint": kind = Kd.Int; return "int";
                case "bigint": kind = Kd.Int; return "bigint";
                case "bit": kind = Kd.Bit; return "standin.tbit";
                case "decimal": case "numeric": case "dec":
                    kind = Kd.Num; return "numeric(" + (args.Count > 0 ? args[0] : "18") + "," + (args.Count > 1 ? args[1] : "0") + ")";
                case "money": kind = Kd.Num; return "numeric(19,4)";
                case "smallmoney": kind = Kd.Num; return "numeric(10,4)";
                case "float": kind = Kd.Float; return args.Count > 0 && int.TryParse(args[0], out var fl) && fl <= 24 ? "real" : "float8";
                case "real": kind = Kd.Float; return "real";
                // datetime and smalldatetime both become millisecond timestamps. SQL Server rounds
                // datetime to increments of .000, .003 or .007 seconds and smalldatetime to the
                // minute.
                case "datetime": case "smalldatetime": kind = Kd.DateTime; return "timestamp(3)";
                case "datetime2": kind = Kd.DateTime; return "timestamp";
                case "datetimeoffset": kind = Kd.DateTime; return "timestamptz";
                case "date": kind = Kd.Date; return "date";
                case "time": kind = Kd.Time; return "time";
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                    // Every character type maps to one case-insensitive text type with no length.
                    // As a result, a value longer than the declared length is stored whole, and
                    // char is not padded. SQL Server pads char to its length and raises a
                    // truncation error when an insert or update puts a longer value into the
                    // column.
                    kind = Kd.Str; return "standin.citext";
                case "uniqueidentifier": kind = Kd.Guid; return "uuid";
                // timestamp and rowversion become plain bytea columns that nothing fills. SQL
                // Server sets a rowversion column automatically on every insert and update, and
                // rejects explicit values for it.
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": kind = Kd.Bin; return "bytea";
                case "sql_variant": kind = Kd.Str; return "text";
                default: return Lexer.Emit(type);
            }
        }

        static int TypeEnd(List<Tok> item, int start)
        {
            int e = start + 1;
            if (e < item.Count && item[e].IsOp("(")) e = Lexer.Close(item, e) + 1;
            return e;
        }

        /// <summary>A column definition. Named DEFAULT constraints are remembered for DROP CONSTRAINT.</summary>
        static string ColumnDef(List<Tok> item, string tbl, Plan p, ICatalog cat)
        {
            var name = item[0];
            int te = TypeEnd(item, 1);
            var sb = new StringBuilder(Lexer.Quote(name.V) + " ");
            Kd kind = Kd.None;
            if (item.Count > 1 && item[1].Is("as"))
            {   // computed column
                var expr = item.Skip(2).ToList(); Expressions(expr, cat);
                return sb.Append("GENERATED ALWAYS AS (" + Lexer.Emit(expr) + ") STORED").ToString();
            }
            sb.Append(MapType(item.GetRange(1, te - 1), out kind));
            p.NewNames.Add((tbl, name.Low, name.V));
            for (int i = te; i < item.Count; i++)
            {
                var x = item[i];
                if (x.Is("identity"))
                {
                    string seed = "1", inc = "1";
                    if (i + 1 < item.Count && item[i + 1].IsOp("("))
                    {
                        int c = Lexer.Close(item, i + 1);
                        var a = Args(item, i + 1, c);
                        if (a.Count == 2) { seed = Lexer.Emit(item.GetRange(a[0].s, a[0].e - a[0].s)); inc = Lexer.Emit(item.GetRange(a[1].s, a[1].e - a[1].s)); }
                        i = c;
                    }
                    sb.Append(" GENERATED BY DEFAULT AS IDENTITY (START WITH " + seed + " INCREMENT BY " + inc + ")");
                }
                else if (x.Is("not") && i + 1 < item.Count && item[i + 1].Is("null")) { sb.Append(" NOT NULL"); i++; }
                else if (x.Is("null")) sb.Append(" NULL");
                else if (x.Is("constraint") && i + 2 < item.Count && item[i + 2].Is("default"))
                {
                    p.After.Add("INSERT INTO standin.defaults VALUES (" + Lit(item[i + 1].Low) + ", " + Lit(tbl) + ", " + Lit(name.Low) + ") ON CONFLICT (name) DO UPDATE SET tbl = EXCLUDED.tbl, col = EXCLUDED.col");
                    i++;
                }
                else if (x.Is("default"))
                {
                    int e = i + 1;
                    if (e < item.Count && item[e].IsOp("(")) e = Lexer.Close(item, e) + 1;
                    else if (e < item.Count && (item[e].IsOp("-") || item[e].IsOp("+"))) e += 2;
                    else { e++; if (e < item.Count && item[e].IsOp("(")) e = Lexer.Close(item, e) + 1; }
                    sb.Append(" DEFAULT " + DefaultExpr(item.GetRange(i + 1, e - i - 1), kind, cat));
                    i = e - 1;
                }
                else if (x.Is("primary")) { sb.Append(" PRIMARY KEY"); i++; }
                else if (x.Is("unique")) sb.Append(" UNIQUE");
                else if (x.Is("constraint") && i + 1 < item.Count) { sb.Append(" CONSTRAINT " + Lexer.Text(item[i + 1])); i++; }
                else if (x.Is("references"))
                {
                    int e = i + 2;
                    if (e < item.Count && item[e].IsOp("(")) e = Lexer.Close(item, e) + 1;
                    sb.Append(" " + Lexer.Emit(item.GetRange(i, e - i))); i = e - 1;
                }
                else if (x.Is("check") && i + 1 < item.Count && item[i + 1].IsOp("("))
                {
                    int c = Lexer.Close(item, i + 1);
                    var e = item.GetRange(i + 1, c - i); Expressions(e, cat);
                    sb.Append(" CHECK " + Lexer.Emit(e)); i = c;
                }
                else if (x.Is("collate")) i++;
                else if (x.Is("with") && i + 1 < item.Count && item[i + 1].IsOp("(")) i = Lexer.Close(item, i + 1);
                else if (x.Is("on") && i + 1 < item.Count) i++;
                // CLUSTERED, NONCLUSTERED, ROWGUIDCOL, SPARSE, ASC, DESC ... are dropped
            }
            return sb.ToString();
        }

        static string DefaultExpr(List<Tok> e, Kd kind, ICatalog cat)
        {
            // strip the parentheses SQL Server writes around defaults: ((0)), ('')
            while (e.Count >= 2 && e[0].IsOp("(") && Lexer.Close(e, 0) == e.Count - 1) e = e.GetRange(1, e.Count - 2);
            if (e.Count == 1 && e[0].IsLit) return Lexer.Text(Fix(e[0], kind));
            if (e.Count == 2 && e[0].IsOp("-") && e[1].K == TK.Num) return "-" + e[1].V;
            var x = e.ToList(); Expressions(x, cat);
            return "(" + Lexer.Emit(x) + ")";
        }

        static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        static string TableConstraint(List<Tok> item, ICatalog cat)
        {
            var sb = new StringBuilder();
            int i = 0;
            if (item[0].Is("constraint")) { sb.Append("CONSTRAINT " + Lexer.Text(item[1]) + " "); i = 2; }
            var x = item[i];
            if (x.Is("primary") || x.Is("unique"))
            {
                sb.Append(x.Is("primary") ? "PRIMARY KEY" : "UNIQUE");
                int open = item.FindIndex(i, y => y.IsOp("("));
                int c = Lexer.Close(item, open);
                var cols = Args(item, open, c).Select(a => Lexer.Text(item[a.s]));
                sb.Append(" (" + string.Join(", ", cols) + ")");
                return sb.ToString();
            }
            if (x.Is("check"))
            {
                var e = item.Skip(i + 1).ToList(); Expressions(e, cat);
                return sb.Append("CHECK " + Lexer.Emit(e)).ToString();
            }
            var rest = new List<Tok>();
            for (int k = i; k < item.Count; k++)
            {
                if (item[k].Is("not") && k + 2 < item.Count && item[k + 1].Is("for") && item[k + 2].Is("replication")) { k += 2; continue; }
                rest.Add(item[k]);
            }
            return sb.Append(Lexer.Emit(rest)).ToString();
        }

        static bool IsTableConstraint(List<Tok> item) => item[0].IsAny("constraint", "primary", "unique", "foreign", "check", "index", "default");

        static Plan CreateTable(List<Tok> t, ICatalog cat, Plan p)
        {
            int j = 2;
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
            var name = t[j];
            string tbl = name.Low;
            int open = j + 1;
            if (open >= t.Count || !t[open].IsOp("(")) throw new SqlError(102, "Incorrect syntax near '" + name.V + "'.");
            int close = Lexer.Close(t, open);
            var defs = new List<string>();
            foreach (var a in Args(t, open, close))
            {
                var item = t.GetRange(a.s, a.e - a.s);
                if (item[0].Is("index")) continue;
                // SQL Server also takes a table constraint written after a column without a comma: "c int CONSTRAINT pk PRIMARY KEY CLUSTERED (a)"
                int pk = item.FindIndex(1, y => y.IsAny("primary", "unique"));
                if (!IsTableConstraint(item) && pk > 0)
                {
                    int q = pk + (item[pk].Is("primary") ? 2 : 1);
                    while (q < item.Count && item[q].IsAny("clustered", "nonclustered")) q++;
                    if (q < item.Count && item[q].IsOp("("))
                    {
                        int cut = pk >= 2 && item[pk - 2].Is("constraint") ? pk - 2 : pk;
                        defs.Add(ColumnDef(item.GetRange(0, cut), tbl, p, cat));
                        item = item.GetRange(cut, item.Count - cut);
                    }
                }
                defs.Add(IsTableConstraint(item) ? TableConstraint(item, cat) : ColumnDef(item, tbl, p, cat));
            }
            p.Sql = "CREATE TABLE " + Lexer.Quote(tbl) + " (" + string.Join(", ", defs) + ")";
            p.NewNames.Add((tbl, "", name.V));
            p.Ddl = true;
            return p;
        }

        public static string IndexName(string table, string index)
        {
            string n = (table + "__" + index).ToLowerInvariant();
            if (Encoding.UTF8.GetByteCount(n) <= 63) return n;
            uint h = 2166136261;
            foreach (char c in n) h = (h ^ c) * 16777619;
            return n.Substring(0, 50) + "_" + h.ToString("x8");
        }

        static Plan CreateIndex(List<Tok> t, ICatalog cat, Plan p)
        {
            bool unique = t.TakeWhile(x => !x.Is("index")).Any(x => x.Is("unique"));
            int ix = t.FindIndex(x => x.Is("index"));
            var iname = t[ix + 1];
            int on = ix + 2;
            int j = on + 1;
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
            string tbl = t[j].Low;
            int open = j + 1, close = Lexer.Close(t, open);
            var sb = new StringBuilder("CREATE " + (unique ? "UNIQUE " : "") + "INDEX " + Lexer.Quote(IndexName(tbl, iname.V)) + " ON " + Lexer.Quote(tbl) + " " + Lexer.Emit(t.GetRange(open, close - open + 1)));
            int k = close + 1;
            if (k < t.Count && t[k].Is("include") && t[k + 1].IsOp("("))
            {
                int c2 = Lexer.Close(t, k + 1);
                // PostgreSQL counts INCLUDE columns in its 32-column index limit; the list only covers reads, so a longer one is left out
                if (t.GetRange(open, close - open + 1).Count(x => x.IsOp(",")) + t.GetRange(k + 1, c2 - k).Count(x => x.IsOp(",")) + 2 <= 32)
                    sb.Append(" INCLUDE " + Lexer.Emit(t.GetRange(k + 1, c2 - k)));
                k = c2 + 1;
            }
            if (k < t.Count && t[k].Is("where"))
            {
                int e = k + 1;
                while (e < t.Count && !t[e].Is("with") && !(t[e].Is("on") && e + 1 < t.Count)) e++;
                var w = t.GetRange(k, e - k);
                w.Insert(0, Tok.W("FROM")); w.Insert(1, Tok.Q(tbl));
                Expressions(w, cat); FixLiterals(w, cat, Tables(w));
                sb.Append(" " + Lexer.Emit(w.Skip(2).ToList()));
            }
            p.Sql = sb.ToString(); p.Ddl = true; p.Table = tbl;
            return p;
        }

        static Plan DropIndex(List<Tok> t, Plan p)
        {
            int j = 2; bool ifExists = false;
            if (t[j].Is("if") && t[j + 1].Is("exists")) { ifExists = true; j += 2; }
            string idx, tbl;
            if (j + 2 < t.Count && t[j + 1].IsOp(".")) { tbl = t[j].Low; idx = t[j + 2].V; }
            else { idx = t[j].V; int on = t.FindIndex(x => x.Is("on")); tbl = on > 0 ? t[t.Count - 1].Low : ""; }
            p.Sql = "DROP INDEX " + (ifExists ? "IF EXISTS " : "") + Lexer.Quote(IndexName(tbl, idx));
            p.Ddl = true; p.Table = tbl; p.Arg = idx;
            return p;
        }

        static Plan AlterTable(List<Tok> t, ICatalog cat, Plan p)
        {
            int j = 2;
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
            var name = t[j]; string tbl = name.Low; p.Table = tbl; p.Ddl = true;
            int k = j + 1;
            if (k + 1 < t.Count && t[k].Is("with") && t[k + 1].IsAny("check", "nocheck")) k += 2;
            if (k >= t.Count) throw new SqlError(102, "Incorrect syntax near '" + name.V + "'.");
            string head = "ALTER TABLE " + Lexer.Quote(tbl) + " ";
            var op = t[k];
            if (op.Is("add"))
            {
                var parts = new List<string>();
                foreach (var a in Args(t, k, t.Count))
                {
                    var item = t.GetRange(a.s, a.e - a.s);
                    if (item[0].Is("column")) item.RemoveAt(0);
                    int df = item.FindIndex(x => x.Is("default"));
                    if (IsTableConstraint(item) && df >= 0 && item.Any(x => x.Is("for")))
                    {
                        int f = item.FindLastIndex(x => x.Is("for"));
                        var col = item[f + 1];
                        parts.Add("ALTER COLUMN " + Lexer.Quote(col.V) + " SET DEFAULT " + DefaultExpr(item.GetRange(df + 1, f - df - 1), cat.Table(tbl)?.Find(col.Low)?.K ?? Kd.None, cat));
                        if (item[0].Is("constraint"))
                            p.After.Add("INSERT INTO standin.defaults VALUES (" + Lit(item[1].Low) + ", " + Lit(tbl) + ", " + Lit(col.Low) + ") ON CONFLICT (name) DO UPDATE SET tbl = EXCLUDED.tbl, col = EXCLUDED.col");
                    }
                    else if (IsTableConstraint(item)) parts.Add("ADD " + TableConstraint(item, cat));
                    else parts.Add("ADD COLUMN " + ColumnDef(item, tbl, p, cat));
                }
                p.Sql = head + string.Join(", ", parts);
                return p;
            }
            if (op.Is("alter") && k + 2 < t.Count && t[k + 1].Is("column"))
            {
                var col = t[k + 2];
                int te = TypeEnd(t, k + 3);
                var type = t.GetRange(k + 3, te - k - 3);
                string pg = MapType(type, out var kind);
                var conv = ConvertTo(type, new List<Tok> { Tok.Q(col.V) }, null);
                string sql = head + "ALTER COLUMN " + Lexer.Quote(col.V) + " TYPE " + pg + " USING " + Lexer.Emit(conv);
                var rest = t.Skip(te).ToList();
                if (rest.Count >= 2 && rest[0].Is("not") && rest[1].Is("null")) sql += ", ALTER COLUMN " + Lexer.Quote(col.V) + " SET NOT NULL";
                else if (rest.Count >= 1 && rest[0].Is("null")) sql += ", ALTER COLUMN " + Lexer.Quote(col.V) + " DROP NOT NULL";
                p.Sql = sql;
                return p;
            }
            if (op.Is("drop"))
            {
                var parts = new List<string>();
                bool column = false;
                foreach (var a in Args(t, k, t.Count))
                {
                    var item = t.GetRange(a.s, a.e - a.s);
                    bool ifExists = false;
                    if (item[0].Is("column")) { column = true; item.RemoveAt(0); }
                    else if (item[0].Is("constraint")) { column = false; item.RemoveAt(0); }
                    if (item.Count > 2 && item[0].Is("if") && item[1].Is("exists")) { ifExists = true; item.RemoveRange(0, 2); }
                    var nm = item[0];
                    if (column) parts.Add("DROP COLUMN " + (ifExists ? "IF EXISTS " : "") + Lexer.Quote(nm.V));
                    else
                    {
                        string dcol = cat.DefaultConstraintColumn(nm.Low, out var dtbl);
                        if (dcol != null && dtbl == tbl)
                        {
                            parts.Add("ALTER COLUMN " + Lexer.Quote(dcol) + " DROP DEFAULT");
                            p.After.Add("DELETE FROM standin.defaults WHERE name = " + Lit(nm.Low));
                        }
                        else parts.Add("DROP CONSTRAINT " + (ifExists ? "IF EXISTS " : "") + Lexer.Quote(nm.V));
                    }
                }
                p.Sql = head + string.Join(", ", parts);
                return p;
            }
            // NOCHECK/CHECK CONSTRAINT, ENABLE/DISABLE TRIGGER, SET (LOCK_ESCALATION = ...)
            return Noop(p);
        }

        // ---------- EXEC, SET, INSERT BULK ----------

        static Plan Exec(List<Tok> t, ICatalog cat, Plan p)
        {
            int j = 1;
            while (j < t.Count && t[j].IsOp(".")) j++;
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) { j += 2; while (j < t.Count && t[j].IsOp(".")) j++; }
            string proc = j < t.Count ? t[j].Low : "";
            var args = new List<List<Tok>>();
            {
                int st = j + 1;
                for (int i = j + 1; i <= t.Count; i++)
                    if (i == t.Count || t[i].IsOp(",")) { if (i > st) args.Add(t.GetRange(st, i - st)); st = i + 1; }
            }
            string Arg(int n) => n < args.Count && args[n].Count > 0 ? args[n][args[n].Count - 1].V : null;
            switch (proc)
            {
                case "sp_rename":
                    {
                        string obj = Arg(0), nn = Arg(1), kind = (Arg(2) ?? "").ToUpperInvariant();
                        if (obj == null || nn == null) throw new SqlError(201, "Procedure or function 'sp_rename' expects parameter '@newname', which was not supplied.");
                        var parts = obj.Replace("[", "").Replace("]", "").Split('.').Where(x => !x.Equals("dbo", StringComparison.OrdinalIgnoreCase)).ToArray();
                        p.Ddl = true;
                        if (kind == "COLUMN" && parts.Length >= 2)
                        {
                            string tb = parts[parts.Length - 2].ToLowerInvariant();
                            p.Sql = "ALTER TABLE " + Lexer.Quote(tb) + " RENAME COLUMN " + Lexer.Quote(parts[parts.Length - 1]) + " TO " + Lexer.Quote(nn);
                            p.NewNames.Add((tb, nn.ToLowerInvariant(), nn));
                            p.Table = tb;
                        }
                        else if (kind == "INDEX" && parts.Length >= 2)
                        {
                            string tb = parts[parts.Length - 2].ToLowerInvariant();
                            p.Sql = "ALTER INDEX " + Lexer.Quote(IndexName(tb, parts[parts.Length - 1])) + " RENAME TO " + Lexer.Quote(IndexName(tb, nn));
                        }
                        else
                        {
                            p.Sql = "ALTER TABLE " + Lexer.Quote(parts[parts.Length - 1]) + " RENAME TO " + Lexer.Quote(nn);
                            p.NewNames.Add((nn.ToLowerInvariant(), "", nn));
                        }
                        return p;
                    }
                case "sp_tablecollations_100": case "sp_tablecollations_90":
                    {
                        var parts = (Arg(0) ?? "").Split('.');
                        p.Special = "collations"; p.Arg = parts[parts.Length - 1].Replace("[", "").Replace("]", "").ToLowerInvariant();
                        return p;
                    }
                case "sp_executesql":
                    p.Special = "executesql"; p.Arg = Arg(0); return p;
                default:
                    // Any procedure other than sp_rename, the two collation procedures and
                    // sp_executesql fails with error 2812. This includes system procedures that
                    // exist in SQL Server.
                    throw new SqlError(2812, "Could not find stored procedure '" + (j < t.Count ? t[j].V : "") + "'.");
            }
        }

        static Plan SetStmt(List<Tok> t, Plan p)
        {
            if (t.Count >= 2 && t[1].Is("identity_insert"))
            {
                int j = 2;
                while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
                p.Special = "identity_insert"; p.Arg = t[j].Low; p.On = t[t.Count - 1].Is("on");
                return p;
            }
            if (t.Count >= 3 && t[1].Is("fmtonly")) { p.Special = "fmtonly"; p.On = t[2].Is("on"); return p; }
            // SET options other than IDENTITY_INSERT and FMTONLY are accepted and ignored. SQL
            // Server applies them; for example, SET NOCOUNT ON stops the row-count messages, and
            // SET DATEFORMAT changes how date strings are read.
            return Noop(p);  // NOCOUNT, ANSI_*, DATEFORMAT, LANGUAGE, TRANSACTION ISOLATION LEVEL ...
        }

        static Plan InsertBulk(List<Tok> t, Plan p)
        {
            int j = 2;
            while (j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
            p.Table = t[j].Low;
            p.Special = "insert_bulk";
            p.BulkCols = new List<string>();
            if (j + 1 < t.Count && t[j + 1].IsOp("("))
            {
                int c = Lexer.Close(t, j + 1);
                foreach (var a in Args(t, j + 1, c)) p.BulkCols.Add(t[a.s].Low);
            }
            return p;
        }
    }
}
