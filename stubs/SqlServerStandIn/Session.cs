// One client connection: login, SQL batches, RPC sp_executesql, bulk load; each statement runs on
// PostgreSQL through Npgsql and its results, row counts and errors go back as TDS tokens.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    sealed class Session : ICatalog
    {
        static int _spids = 50;
        readonly TcpClient _client;
        readonly TdsPipe _pipe;
        NpgsqlConnection _pg;
        string _db, _user;
        readonly int _spid = System.Threading.Interlocked.Increment(ref _spids);
        string _identityInsert;          // table with IDENTITY_INSERT ON
        bool _fmtOnly;
        long _lastRowCount;
        Plan _pendingBulk;

        public Session(TcpClient c) { _client = c; _pipe = new TdsPipe(c.GetStream()); }

        public string ServerName => Program.ServerName;
        public string UserName => _user;
        public long LastRowCount => _lastRowCount;
        public int Spid => _spid;

        static void Log(string s) => Program.Log(s);

        public void Run()
        {
            try
            {
                var (type, _, data) = _pipe.Read();
                if (type == TdsConst.PreLogin) { PreLogin(); (type, _, data) = _pipe.Read(); }
                if (type != TdsConst.Login7) return;
                if (!Login(data)) return;
                while (true)
                {
                    byte status;
                    (type, status, data) = _pipe.Read();
                    // When a request has a reset flag set, only the IDENTITY_INSERT table, FMTONLY
                    // and a pending bulk load are cleared. SQL Server's connection reset also
                    // restores other session state, such as SET options and temporary tables. None
                    // of that is reset here.
                    if ((status & 0x18) != 0) { _identityInsert = null; _fmtOnly = false; _pendingBulk = null; }  // pooled connection reused (sp_reset_connection)
                    switch (type)
                    {
                        case TdsConst.SqlBatch: Batch(data); break;
                        case TdsConst.Rpc: Rpc(data); break;
                        case TdsConst.BulkLoad: BulkLoad(data); break;
                        // An attention only gets a DONE with the attention flag. Each request has
                        // already run to its end before the next packet is read, so nothing is
                        // cancelled. SQL Server instead stops the request that is running.
                        case TdsConst.Attention:
                            { var w = new TokenWriter(); w.Done(TokenWriter.TokDone, TokenWriter.DoneAttn, 0, 0); _pipe.Write(TdsConst.Reply, w.ToArray()); }
                            break;
                        // Every other message type gets error 40000, including transaction manager
                        // requests, which SQL Server would serve.
                        default:
                            {
                                var w = new TokenWriter();
                                w.Error(40000, 1, 16, "The SQL Server stand-in does not handle TDS message type 0x" + type.ToString("X2") + " (transactions are not supported).", ServerName);
                                w.Done(TokenWriter.TokDone, TokenWriter.DoneError, 0, 0);
                                _pipe.Write(TdsConst.Reply, w.ToArray());
                            }
                            break;
                    }
                }
            }
            catch (System.IO.EndOfStreamException) { }
            catch (System.IO.IOException) { }
            catch (Exception e) { Log("session " + _spid + ": " + e); }
            finally
            {
                try { _pg?.Dispose(); } catch { }
                try { _client.Dispose(); } catch { }
            }
        }

        // ---------- PRELOGIN / LOGIN7 ----------

        void PreLogin()
        {
            // VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, THREADID, MARS = off, terminator
            var opts = new (byte tok, byte[] val)[] {
                (0, new byte[] { 16, 0, 0x0F, 0xA0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            // Encryption is answered as not supported and MARS as off, so no TLS handshake
            // follows. SQL Server can negotiate TLS at this step and can support MARS.
            var w = new TokenWriter();
            int off = opts.Length * 5 + 1;
            foreach (var o in opts) { w.U8(o.tok); w.U8(off >> 8); w.U8(off); w.U8(o.val.Length >> 8); w.U8(o.val.Length); off += o.val.Length; }
            w.U8(0xFF);
            foreach (var o in opts) w.Bytes(o.val);
            _pipe.Write(TdsConst.Reply, w.ToArray());
        }

        bool Login(byte[] d)
        {
            var r = new TdsReader(d);
            string Field(int at)
            {
                int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2);
                return Encoding.Unicode.GetString(d, off, len * 2);
            }
            int packetSize = BitConverter.ToInt32(d, 8);
            _user = Field(40);
            int poff = BitConverter.ToUInt16(d, 44), plen = BitConverter.ToUInt16(d, 46);
            var pw = new byte[plen * 2];
            for (int i = 0; i < pw.Length; i++) { byte b = (byte)(d[poff + i] ^ 0xA5); pw[i] = (byte)((b << 4) | (b >> 4)); }
            string password = Encoding.Unicode.GetString(pw);
            string db = Field(68);
            if (string.IsNullOrEmpty(db)) db = Program.DefaultDatabase ?? _user;
            var w = new TokenWriter();
            string pgDb = db;
            // PostgreSQL checks the login against its own users and passwords, not SQL Server
            // logins. The names master, tempdb and msdb all open the postgres database, so here
            // they share one catalog instead of being three separate databases.
            if (db.Equals("master", StringComparison.OrdinalIgnoreCase) || db.Equals("tempdb", StringComparison.OrdinalIgnoreCase) || db.Equals("msdb", StringComparison.OrdinalIgnoreCase))
                pgDb = "postgres";
            try
            {
                _pg = Open(pgDb, password);
            }
            catch (PostgresException e) when (e.SqlState == "3D000" && pgDb != pgDb.ToLowerInvariant())
            {
                // A database that is not found under its given spelling is tried again in lower
                // case. PostgreSQL database names are case-sensitive, while SQL Server under its
                // usual case-insensitive collations matches them in any case.
                try { _pg = Open(pgDb.ToLowerInvariant(), password); }
                catch (PostgresException e2) { return LoginFailed(w, db, e2); }
            }
            catch (PostgresException e) { return LoginFailed(w, db, e); }
            catch (Exception e) { Log("login: " + e.Message); return LoginFailed(w, db, null); }
            _db = db;
            FreshCaches();
            NamesOf(_db);
            if (packetSize >= 512 && packetSize <= 32767) _pipe.PacketSize = packetSize;
            w.EnvChange(1, db, "master");
            w.EnvCollation();
            w.EnvChange(2, "us_english", "");
            w.LoginAck();
            w.EnvChange(4, _pipe.PacketSize.ToString(), "4096");
            w.Done(TokenWriter.TokDone, 0, 0, 0);
            _pipe.Write(TdsConst.Reply, w.ToArray());
            return true;
        }

        NpgsqlConnection Open(string db, string password)
        {
            var cs = new NpgsqlConnectionStringBuilder
            {
                Host = Program.PgHost, Port = Program.PgPort, Database = db, Username = _user, Password = password,
                Pooling = false, SearchPath = "public,standin", Timezone = Program.TimeZone, CommandTimeout = 0,
                ApplicationName = "sqlserver-standin", IncludeErrorDetail = true
            };
            var c = new NpgsqlConnection(cs.ConnectionString);
            c.Open();
            return c;
        }

        bool LoginFailed(TokenWriter w, string db, PostgresException e)
        {
            if (e != null && e.SqlState == "3D000")
                w.Error(4060, 1, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.", ServerName);
            w.Error(18456, 1, 14, "Login failed for user '" + _user + "'.", ServerName);
            w.Done(TokenWriter.TokDone, TokenWriter.DoneError, 0, 0);
            _pipe.Write(TdsConst.Reply, w.ToArray());
            Log("login failed for " + _user + " on " + db + (e != null ? ": " + e.MessageText : ""));
            return false;
        }

        // ---------- requests ----------

        static int SkipAllHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

        void Batch(byte[] d)
        {
            int off = SkipAllHeaders(d);
            string text = Encoding.Unicode.GetString(d, off, d.Length - off);
            var w = new TokenWriter();
            ExecText(text, null, w, false);
            if (!w.FinishLastDone()) w.Done(TokenWriter.TokDone, 0, 0, 0);
            _pipe.Write(TdsConst.Reply, w.ToArray());
        }

        void Rpc(byte[] d)
        {
            var r = new TdsReader(d, SkipAllHeaders(d));
            var w = new TokenWriter();
            while (!r.End)
            {
                int nameLen = r.U16();
                string proc; int procId = 0;
                if (nameLen == 0xFFFF) { procId = r.U16(); proc = procId == 10 ? "sp_executesql" : "#" + procId; }
                else proc = r.Chars(nameLen);
                r.U16(); // option flags
                var pars = new List<(string name, object val, byte type)>();
                while (!r.End && r.Pos < d.Length && d[r.Pos] != 0x80 && d[r.Pos] != 0xFF && d[r.Pos] != 0xFE)
                {
                    string name = r.BVarChar();
                    r.U8(); // status flags
                    var ti = r.ReadTypeInfo();
                    pars.Add((name, r.ReadValue(ti), ti.Type));
                }
                bool error = false;
                // Only procedure id 10, or the name sp_executesql, is run. Every other id or named
                // procedure gets error 2812, whereas SQL Server runs its system and user
                // procedures.
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && pars.Count > 0)
                {
                    var values = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
                    // Parameters from the third on are pasted into the statement text as literals
                    // rather than bound. The declaration list in the second parameter is not used,
                    // and no output parameter values are sent back, unlike SQL Server's
                    // RETURNVALUE tokens.
                    for (int i = 2; i < pars.Count; i++) values[pars[i].name] = Literal(pars[i].val);
                    error = !ExecText(Convert.ToString(pars[0].val), values, w, true);
                }
                else
                {
                    w.Error(2812, 1, 16, "Could not find stored procedure '" + proc + "'.", ServerName);
                    w.Done(TokenWriter.TokDoneInProc, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0);
                    error = true;
                }
                w.ReturnStatus(error ? -6 : 0);
                if (!r.End && (d[r.Pos] == 0x80 || d[r.Pos] == 0xFF || d[r.Pos] == 0xFE)) { r.U8(); w.Done(TokenWriter.TokDoneProc, TokenWriter.DoneMore | (error ? TokenWriter.DoneError : 0), 0xE0, 0); }
                else w.Done(TokenWriter.TokDoneProc, error ? TokenWriter.DoneError : 0, 0xE0, 0);
            }
            _pipe.Write(TdsConst.Reply, w.ToArray());
        }

        /// <summary>A parameter value as a literal of the statement (SQL Server converts it where it is used).</summary>
        static List<Tok> Literal(object v)
        {
            switch (v)
            {
                case null: return new List<Tok> { Tok.W("NULL") };
                case string s: return new List<Tok> { Tok.S(s) };
                case bool b: return new List<Tok> { Tok.N(b ? "1" : "0") };
                case DateTime dt: return new List<Tok> { Tok.S(dt.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture)), Tok.R("::timestamp") };
                case TimeSpan ts: return new List<Tok> { Tok.S(ts.ToString("c", CultureInfo.InvariantCulture)), Tok.R("::time") };
                case Guid g: return new List<Tok> { Tok.S(g.ToString()), Tok.R("::uuid") };
                case byte[] bytes: return new List<Tok> { Tok.R("'\\x" + Convert.ToHexString(bytes) + "'::bytea") };
                case double dbl: return new List<Tok> { double.IsFinite(dbl) ? Tok.N(dbl.ToString("R", CultureInfo.InvariantCulture)) : Tok.W("NULL") };
                case IFormattable f:
                    {
                        string s = f.ToString(null, CultureInfo.InvariantCulture);
                        return s.StartsWith("-") ? new List<Tok> { Tok.O("("), Tok.O("-"), Tok.N(s.Substring(1)), Tok.O(")") } : new List<Tok> { Tok.N(s) };
                    }
                default: return new List<Tok> { Tok.S(Convert.ToString(v, CultureInfo.InvariantCulture)) };
            }
        }

        /// <summary>Runs a T-SQL text. Returns false when an error was sent.</summary>
        bool ExecText(string text, Dictionary<string, List<Tok>> values, TokenWriter w, bool rpc)
        {
            List<Tok> toks;
            try { toks = Lexer.Lex(text); }
            catch (Exception e) { WriteError(w, rpc, new SqlError(102, "Incorrect syntax: " + e.Message)); return false; }
            if (values != null)
                for (int i = toks.Count - 1; i >= 0; i--)
                    if (toks[i].K == TK.Var && values.TryGetValue(toks[i].V, out var lit)) { toks.RemoveAt(i); toks.InsertRange(i, lit); }
            if (Program.LogSql) Log("[" + _spid + "] T-SQL: " + Flat(text));
            List<Node> nodes;
            try { nodes = Lexer.Parse(toks); }
            catch (Exception e) { WriteError(w, rpc, new SqlError(102, "Incorrect syntax near the end of the statement. " + e.Message)); return false; }
            bool ok = true;
            ExecNodes(nodes, w, rpc, ref ok);
            return ok;
        }

        static string Flat(string s) => Regex.Replace(s, @"\s+", " ").Trim();

        /// <summary>Returns false when the batch is to stop (SQL Server aborts the batch on these errors).</summary>
        bool ExecNodes(List<Node> nodes, TokenWriter w, bool rpc, ref bool ok)
        {
            foreach (var n in nodes)
            {
                if (n is StmtNode s)
                {
                    int err = ExecStmt(s.T, w, rpc);
                    if (err != 0) ok = false;
                    if (err == 208 || err == 207 || err == 102 || err == 195 || err == 2812 || err == 1205) return false;
                }
                else if (n is IfNode f)
                {
                    bool cond = true;
                    if (f.Cond != null)
                    {
                        var q = new List<Tok> { Tok.W("SELECT"), Tok.W("CASE"), Tok.W("WHEN") };
                        q.AddRange(f.Cond); q.AddRange(new[] { Tok.W("THEN"), Tok.N("1"), Tok.W("ELSE"), Tok.N("0"), Tok.W("END") });
                        try
                        {
                            var p = Translator.Translate(q, this);
                            if (Program.LogSql) Log("[" + _spid + "] PG (IF): " + p.Sql);
                            using var cmd = new NpgsqlCommand(p.Sql, _pg);
                            cond = Convert.ToInt32(cmd.ExecuteScalar()) == 1;
                        }
                        catch (Exception e)
                        {
                            var se = e as SqlError ?? MapError(e, q);
                            WriteError(w, rpc, se); ok = false; return false;
                        }
                    }
                    if (!ExecNodes(cond ? f.Then : f.Else, w, rpc, ref ok)) return false;
                }
            }
            return true;
        }

        void WriteError(TokenWriter w, bool rpc, SqlError e)
        {
            w.Error(e.Number, 1, e.Class, e.Message, ServerName);
            w.Done(rpc ? TokenWriter.TokDoneInProc : TokenWriter.TokDone, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0);
            if (Program.LogSql || Program.LogErrors) Log("[" + _spid + "] error " + e.Number + ": " + e.Message);
        }

        void Done(TokenWriter w, bool rpc, Plan p, long count)
        {
            w.Done(rpc ? TokenWriter.TokDoneInProc : TokenWriter.TokDone, TokenWriter.DoneMore | (p.Count ? TokenWriter.DoneCount : 0), p.CurCmd, p.Count ? count : 0);
        }

        /// <summary>Runs one statement; returns 0 or the SQL Server error number sent.</summary>
        int ExecStmt(List<Tok> toks, TokenWriter w, bool rpc)
        {
            Plan p;
            try { p = Translator.Translate(toks, this); }
            catch (SqlError e) { WriteError(w, rpc, e); return e.Number; }
            catch (Exception e)
            {
                Log("[" + _spid + "] translation failed: " + e.Message + " in: " + Lexer.Emit(toks));
                var se = new SqlError(102, "Incorrect syntax near '" + (toks.Count > 0 ? toks[0].V : "") + "'.");
                WriteError(w, rpc, se); return se.Number;
            }
            switch (p.Special)
            {
                case "noop": Done(w, rpc, p, 0); return 0;
                case "identity_insert":
                    if (p.On) _identityInsert = p.Arg; else if (_identityInsert == p.Arg) _identityInsert = null;
                    Done(w, rpc, p, 0); return 0;
                case "fmtonly": _fmtOnly = p.On; Done(w, rpc, p, 0); return 0;
                case "collations": return Collations(p, w, rpc);
                case "insert_bulk":
                    if (Table(p.Table) == null) { var e = new SqlError(208, "Invalid object name '" + Translator.OrigTableName(toks, p.Table) + "'."); WriteError(w, rpc, e); return 208; }
                    _pendingBulk = p; Done(w, rpc, p, 0); return 0;
                case "executesql":
                    { bool ok = true; ExecNodes(Lexer.Parse(Lexer.Lex(p.Arg ?? "")), w, rpc, ref ok); return ok ? 0 : 50000; }
            }
            if (_fmtOnly && !p.Query) { Done(w, rpc, p, 0); return 0; }
            if (Program.LogSql) Log("[" + _spid + "] PG: " + p.Sql);
            try
            {
                long affected = 0;
                if (_fmtOnly && p.Table != null) Table(p.Table);   // catalog read before the reader opens
                using (var cmd = new NpgsqlCommand(p.Sql, _pg))
                using (var rd = cmd.ExecuteReader(_fmtOnly ? CommandBehavior.SchemaOnly : CommandBehavior.Default))
                {
                    bool any = false;
                    do
                    {
                        if (rd.FieldCount == 0) continue;
                        any = true;
                        var rows = new List<object[]>();
                        if (!_fmtOnly)
                            while (rd.Read())
                            {
                                var row = new object[rd.FieldCount];
                                for (int i = 0; i < row.Length; i++) row[i] = Get(rd, i);
                                rows.Add(row);
                            }
                        var cols = Columns(rd, rows, p, _fmtOnly);
                        w.ColMetadata(cols);
                        foreach (var row in rows) w.Row(cols, row);
                        _lastRowCount = rows.Count;
                        w.Done(rpc ? TokenWriter.TokDoneInProc : TokenWriter.TokDone, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, rows.Count);
                    } while (rd.NextResult());
                    affected = Math.Max(0, rd.RecordsAffected);
                    if (!any) { _lastRowCount = affected; Done(w, rpc, p, affected); }
                }
                foreach (var sql in p.After) Run(sql);
                if (p.NewNames.Count > 0) RecordNames(p.NewNames);
                if (p.Ddl) Invalidate();
                return 0;
            }
            catch (Exception e) when (e is PostgresException || e is NpgsqlException || e is InvalidCastException || e is OverflowException || e is FormatException)
            {
                if (e is NpgsqlException ne && ne.InnerException is System.IO.IOException) throw;
                if (p.Ddl) Invalidate();
                var se = MapError(e, toks, p);
                WriteError(w, rpc, se);
                return se.Number;
            }
        }

        void Run(string sql)
        {
            if (Program.LogSql) Log("[" + _spid + "] PG: " + sql);
            using var cmd = new NpgsqlCommand(sql, _pg);
            cmd.ExecuteNonQuery();
        }

        static object Get(NpgsqlDataReader rd, int i)
        {
            if (rd.IsDBNull(i)) return null;
            try
            {
                var v = rd.GetValue(i);
                return v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : v is TimeOnly t ? t.ToTimeSpan() : v;
            }
            catch (Exception e) when (e is OverflowException || e is InvalidCastException || e is NotSupportedException)
            {
                try { return rd.GetDouble(i); } catch { }
                try { return rd.GetFieldValue<string>(i); } catch { return null; }
            }
        }

        public static string TextOf(object v)
        {
            switch (v)
            {
                case DateTime d: return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case bool b: return b ? "1" : "0";
                case byte[] bytes: return "0x" + Convert.ToHexString(bytes);
                case Array a: return string.Join(",", a.Cast<object>().Select(TextOf));
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        // ---------- result metadata ----------

        List<Col> Columns(NpgsqlDataReader rd, List<object[]> rows, Plan p, bool schemaOnly)
        {
            var cols = new List<Col>();
            TableInfo main = schemaOnly && p.Table != null && Cache.TryGetValue(p.Table, out var mt) ? mt : null;
            for (int i = 0; i < rd.FieldCount; i++)
            {
                string pgName = rd.GetName(i);
                var c = new Col { Name = ResultName(pgName, p) };
                string typ = rd.GetPostgresType(i).InternalName;
                switch (typ)
                {
                    case "int2": case "bool": c.Type = TdsConst.BitN; c.Size = 1; break;
                    case "int4": case "oid": c.Type = TdsConst.IntN; c.Size = 4; break;
                    case "int8":
                        c.Type = TdsConst.IntN;
                        // A bigint result column is described as int when every fetched value fits
                        // in 32 bits, so its metadata depends on the rows. For example, values 5
                        // and 7 give size 4, while 3000000000 gives size 8. SQL Server describes a
                        // column by its type alone.
                        c.Size = !schemaOnly && rows.All(r => r[i] == null || (long)r[i] >= int.MinValue && (long)r[i] <= int.MaxValue) ? 4 : 8;
                        break;
                    case "numeric": case "money":
                        {
                            c.Type = TdsConst.DecimalN;
                            var m = Regex.Match(rd.GetDataTypeName(i), @"\((\d+),\s*(\d+)\)");
                            int prec, scale;
                            if (m.Success) { prec = int.Parse(m.Groups[1].Value); scale = int.Parse(m.Groups[2].Value); }
                            else
                            {
                                scale = 0; int intDigits = 1;
                                foreach (var r in rows)
                                {
                                    if (!(r[i] is decimal dv)) continue;
                                    scale = Math.Max(scale, (decimal.GetBits(dv)[3] >> 16) & 0xFF);
                                    intDigits = Math.Max(intDigits, Math.Truncate(Math.Abs(dv)).ToString(CultureInfo.InvariantCulture).Length);
                                }
                                scale = Math.Min(scale, 20);
                                // Without a declared precision, the scale is the largest scale
                                // among the values, capped at 20, and the precision is at least
                                // 18. For example, 123.45 and 7.5 give scale 2 and precision
                                // max(18, 3+2) = 18. SQL Server would report the expression's own
                                // type instead.
                                prec = Math.Min(38, Math.Max(18, intDigits + scale));
                                if (schemaOnly) { prec = 38; scale = 10; }
                            }
                            c.Prec = (byte)prec; c.Scale = (byte)scale;
                            c.Size = 17;   // SQL Server always describes DECIMALN with 17 bytes; SqlBulkCopy relies on it
                            for (int r = 0; r < rows.Count; r++) if (rows[r][i] is double dd) rows[r][i] = (decimal)dd;
                        }
                        break;
                    case "float4": c.Type = TdsConst.FltN; c.Size = 4; break;
                    case "float8": c.Type = TdsConst.FltN; c.Size = 8; break;
                    case "timestamp": case "timestamptz": c.Type = TdsConst.DateTimeN; c.Size = 8; break;
                    case "date": c.Type = TdsConst.DateN; break;
                    case "time": c.Type = TdsConst.TimeN; c.Scale = 7; break;
                    case "uuid": c.Type = TdsConst.Guid; c.Size = 16; break;
                    case "bytea":
                        c.Type = TdsConst.BigVarBinary;
                        c.Size = !schemaOnly && rows.All(r => r[i] == null || ((byte[])r[i]).Length <= 8000) ? 8000 : -1;
                        break;
                    // Every other PostgreSQL type, varchar included, goes out as nvarchar. It
                    // becomes nvarchar(max) when any value exceeds 4000 characters, or always
                    // under FMTONLY; bytea likewise becomes varbinary(max) past 8000 bytes. SQL
                    // Server keeps the declared type and length.
                    default:
                        c.Type = TdsConst.NVarChar;
                        for (int r = 0; r < rows.Count; r++) if (rows[r][i] != null && !(rows[r][i] is string)) rows[r][i] = TextOf(rows[r][i]);
                        c.Size = !schemaOnly && rows.All(r => r[i] == null || ((string)r[i]).Length <= 4000) ? 8000 : -1;
                        break;
                }
                if (main != null) c.Identity = main.Find(pgName)?.Identity == true;
                cols.Add(c);
            }
            return cols;
        }

        string ResultName(string pg, Plan p)
        {
            if (pg == "?column?") return "";
            if (p.Names.TryGetValue(pg, out var n)) return n;
            var names = NamesOf(_db);
            lock (names)
            {
                if (p.Table != null && names.TryGetValue(p.Table + "." + pg, out n)) return n;
                if (names.TryGetValue("*." + pg, out n)) return n;
            }
            return pg;
        }

        // ---------- SqlBulkCopy ----------

        int Collations(Plan p, TokenWriter w, bool rpc)
        {
            var ti = Table(p.Arg);
            if (ti == null) { WriteError(w, rpc, new SqlError(208, "Invalid object name '" + p.Arg + "'.")); return 208; }
            var cols = new List<Col> {
                new Col { Name = "colid", Type = TdsConst.IntN, Size = 4 }, new Col { Name = "name", Type = TdsConst.NVarChar, Size = 256 },
                new Col { Name = "tds_collation_100", Type = TdsConst.BigVarBinary, Size = 5 }, new Col { Name = "collation_name", Type = TdsConst.NVarChar, Size = 256 } };
            w.ColMetadata(cols);
            int id = 1;
            foreach (var c in ti.Cols)
            {
                bool str = c.K == Kd.Str;
                // Every string column reports the same fixed collation. SQL Server reports each
                // column's own collation.
                w.Row(cols, new object[] { id++, c.Name, str ? TdsConst.Collation : null, str ? "SQL_Latin1_General_CP1_CI_AS" : null });
            }
            w.Done(rpc ? TokenWriter.TokDoneInProc : TokenWriter.TokDone, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, ti.Cols.Count);
            return 0;
        }

        void BulkLoad(byte[] d)
        {
            var w = new TokenWriter();
            var p = _pendingBulk; _pendingBulk = null;
            try
            {
                if (p == null) throw new SqlError(4022, "Bulk load data was expected but not sent. The batch will be terminated.");
                var r = new TdsReader(d);
                if (r.U8() != 0x81) throw new SqlError(4804, "While reading current row from host, a premature end-of-message was encountered.");
                int n = r.U16();
                var types = new List<TdsReader.TypeInfo>();
                for (int i = 0; i < n; i++)
                {
                    r.I32(); r.U16();
                    var ti = r.ReadTypeInfo();
                    if (ti.Type == TdsConst.Text || ti.Type == TdsConst.NText || ti.Type == TdsConst.Image) { int parts = r.U8(); for (int k = 0; k < parts; k++) r.UsVarChar(); }
                    r.BVarChar();
                    types.Add(ti);
                }
                var rows = new List<object[]>();
                while (!r.End)
                {
                    byte tok = r.U8();
                    if (tok != 0xD1) break;
                    var row = new object[n];
                    for (int i = 0; i < n; i++) row[i] = r.ReadValue(types[i], bulkText: true);
                    rows.Add(row);
                }
                // Rows go into the table through ordinary INSERT statements of up to 500 rows
                // each, so PostgreSQL checks constraints and fires triggers on them. SqlBulkCopy
                // against SQL Server skips both unless its CheckConstraints or FireTriggers option
                // is set. For example, 1200 rows make three statements of 500, 500 and 200.
                string head = "INSERT INTO " + Lexer.Quote(p.Table) + " (" + string.Join(", ", p.BulkCols.Select(Lexer.Quote)) + ") VALUES ";
                for (int s = 0; s < rows.Count; s += 500)
                {
                    var sb = new StringBuilder(head);
                    for (int k = s; k < Math.Min(rows.Count, s + 500); k++)
                    {
                        if (k > s) sb.Append(", ");
                        sb.Append('(');
                        for (int i = 0; i < n; i++)
                        {
                            if (i > 0) sb.Append(", ");
                            sb.Append(Lexer.Emit(Literal(rows[k][i])));
                        }
                        sb.Append(')');
                    }
                    Run(sb.ToString());
                }
                w.Done(TokenWriter.TokDone, TokenWriter.DoneCount, 0, rows.Count);
            }
            catch (Exception e)
            {
                var se = e as SqlError ?? MapError(e, p?.Orig ?? new List<Tok>(), p);
                w.Error(se.Number, 1, se.Class, se.Message, ServerName);
                w.Done(TokenWriter.TokDone, TokenWriter.DoneError, 0, 0);
                if (Program.LogErrors) Log("[" + _spid + "] bulk error: " + se.Message);
            }
            _pipe.Write(TdsConst.Reply, w.ToArray());
        }

        // ---------- catalog (cached per database) ----------

        static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, TableInfo>> _tables = new ConcurrentDictionary<string, ConcurrentDictionary<string, TableInfo>>();
        static readonly ConcurrentDictionary<string, Dictionary<string, string>> _names = new ConcurrentDictionary<string, Dictionary<string, string>>();

        ConcurrentDictionary<string, TableInfo> Cache => _tables.GetOrAdd(_pg.Database, _ => new ConcurrentDictionary<string, TableInfo>());

        void Invalidate() => Cache.Clear();

        static readonly ConcurrentDictionary<string, uint> _dbOids = new ConcurrentDictionary<string, uint>();

        /// <summary>A database dropped and created again under the same name has new type OIDs: reload them.</summary>
        void FreshCaches()
        {
            using var cmd = new NpgsqlCommand("SELECT oid FROM pg_database WHERE datname = current_database()", _pg);
            uint oid = Convert.ToUInt32(cmd.ExecuteScalar());
            if (_dbOids.TryGetValue(_pg.Database, out var seen) && seen != oid)
            {
                _pg.ReloadTypes();
                Cache.Clear();
                _names.TryRemove(_pg.Database, out _);
            }
            _dbOids[_pg.Database] = oid;
        }

        public TableInfo Table(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (Cache.TryGetValue(name, out var t)) return t;
            TableInfo ti = new TableInfo { Name = name };
            using (var cmd = new NpgsqlCommand(
                "SELECT a.attname, CASE WHEN t.typtype = 'd' AND t.typname NOT IN ('tbit','tinyint') THEN bt.typname ELSE t.typname END, " +
                "a.attidentity <> '', a.attgenerated <> '', a.atttypmod FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid " +
                "JOIN pg_type t ON t.oid = a.atttypid LEFT JOIN pg_type bt ON bt.oid = t.typbasetype " +
                "WHERE c.relname = @n AND c.relnamespace = 'public'::regnamespace AND c.relkind IN ('r','p','v') AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", _pg))
            {
                cmd.Parameters.AddWithValue("n", name);
                using var rd = cmd.ExecuteReader();
                while (rd.Read())
                    ti.Cols.Add(new ColInfo { Name = rd.GetString(0), Type = rd.GetString(1), K = Translator.Kind(rd.GetString(1)), Identity = rd.GetBoolean(2), Generated = rd.GetBoolean(3), TypMod = rd.GetInt32(4) });
            }
            if (ti.Cols.Count == 0) ti = null;
            Cache[name] = ti;
            return ti;
        }

        public bool IdentityInsertOn(string table) => _identityInsert == table;

        public string DefaultConstraintColumn(string name, out string table)
        {
            table = null;
            using var cmd = new NpgsqlCommand("SELECT tbl, col FROM standin.defaults WHERE name = @n", _pg);
            cmd.Parameters.AddWithValue("n", name);
            using var rd = cmd.ExecuteReader();
            if (!rd.Read()) return null;
            table = rd.GetString(0);
            return rd.GetString(1);
        }

        Dictionary<string, string> NamesOf(string db)
        {
            return _names.GetOrAdd(_pg.Database, _ =>
            {
                var m = new Dictionary<string, string>();
                try
                {
                    using var cmd = new NpgsqlCommand("SELECT tbl, col, name FROM standin.names", _pg);
                    using var rd = cmd.ExecuteReader();
                    while (rd.Read()) AddName(m, rd.GetString(0), rd.GetString(1), rd.GetString(2));
                }
                catch (PostgresException) { }
                return m;
            });
        }

        static void AddName(Dictionary<string, string> m, string tbl, string col, string name)
        {
            if (col == "") { m[tbl] = name; return; }
            m[tbl + "." + col] = name;
            m["*." + col] = name;
        }

        void RecordNames(List<(string tbl, string col, string name)> names)
        {
            var m = NamesOf(_db);
            var sb = new StringBuilder("INSERT INTO standin.names (tbl, col, name) VALUES ");
            for (int i = 0; i < names.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append("(" + Lexer.Emit(new[] { Tok.S(names[i].tbl) }) + ", " + Lexer.Emit(new[] { Tok.S(names[i].col) }) + ", " + Lexer.Emit(new[] { Tok.S(names[i].name) }) + ")");
            }
            sb.Append(" ON CONFLICT (tbl, col) DO UPDATE SET name = EXCLUDED.name");
            try { Run(sb.ToString()); } catch (PostgresException e) { Log("names: " + e.MessageText); }
            lock (m) foreach (var n in names) AddName(m, n.tbl, n.col, n.name);
        }

        // ---------- errors as SQL Server words them ----------

        SqlError MapError(Exception ex, List<Tok> orig, Plan p = null)
        {
            if (!(ex is PostgresException e))
                return new SqlError(50000, ex.Message);
            string msg = e.MessageText;
            string Quoted(int k = 0)
            {
                var ms = Regex.Matches(msg, "\"([^\"]*)\"");
                return k < ms.Count ? ms[k].Groups[1].Value : "";
            }
            string Orig(string lower) => Translator.OrigTableName(orig, lower);
            bool drop = orig.Count > 0 && orig[0].Is("drop");
            switch (e.SqlState)
            {
                case "42P01":
                    {
                        var m = Regex.Match(msg, "relation \"([^\"]+)\"");
                        string name = m.Success ? m.Groups[1].Value : Quoted();
                        if (drop) return new SqlError(3701, "Cannot drop the table '" + Orig(name) + "', because it does not exist or you do not have permission.");
                        if (orig.Count > 0 && (orig[0].IsAny("alter", "truncate") || (orig[0].Is("create") && orig.Any(x => x.Is("index")))))
                            return new SqlError(orig[0].Is("alter") ? 4902 : orig[0].Is("truncate") ? 4701 : 1088,
                                "Cannot find the object \"" + Orig(name) + "\" because it does not exist or you do not have permissions.");
                        return new SqlError(208, "Invalid object name '" + Orig(name) + "'.");
                    }
                case "42703":
                    {
                        var m = Regex.Match(msg, "column \"?([^\" ]+?)\"? (of relation|does not exist)");
                        string col = m.Success ? m.Groups[1].Value : Quoted();
                        if (col.Contains('.')) col = col.Substring(col.LastIndexOf('.') + 1);
                        if (orig.Count > 0 && orig[0].Is("alter") && (orig.Any(x => x.Is("drop")) || orig.Count(x => x.Is("alter")) > 1))
                            return new SqlError(4924, "ALTER TABLE " + (orig.Any(x => x.Is("drop")) ? "DROP" : "ALTER") + " COLUMN failed because column '" + OrigWord(orig, col) + "' does not exist in table '" + Orig(p?.Table ?? "") + "'.");
                        return new SqlError(207, "Invalid column name '" + OrigWord(orig, col) + "'.");
                    }
                case "42701":
                    return new SqlError(2705, "Column names in each table must be unique. Column name '" + OrigWord(orig, Quoted(0)) + "' in table '" + Orig(Quoted(1)) + "' is specified more than once.");
                case "42P07": case "42710":
                    if (orig.Count > 1 && (orig.Skip(1).TakeWhile(x => !x.Is("on")).Any(x => x.Is("index"))) && orig[0].Is("create"))
                        return new SqlError(1913, "The operation failed because an index or statistics with name '" + OrigWord(orig, Quoted().Split("__").Last()) + "' already exists on table '" + Orig(p?.Table ?? "") + "'.");
                    return new SqlError(2714, "There is already an object named '" + OrigWord(orig, Quoted()) + "' in the database.");
                case "42704":
                    if (msg.StartsWith("index"))
                        return new SqlError(3701, "Cannot drop the index '" + Orig(p?.Table ?? "") + "." + (p?.Arg ?? Quoted()) + "', because it does not exist or you do not have permission.");
                    if (msg.StartsWith("constraint"))
                        return new SqlError(3728, "'" + OrigWord(orig, Quoted()) + "' is not a constraint.\nCould not drop constraint. See previous errors.");
                    return new SqlError(15151, msg);
                case "23505":
                    {
                        string cons = e.ConstraintName ?? Quoted();
                        var m = Regex.Match(e.Detail ?? "", @"\)=\((.*)\) already exists");
                        string val = m.Success ? m.Groups[1].Value : "";
                        string tbl = "dbo." + Orig(e.TableName ?? p?.Table ?? "");
                        if (cons.StartsWith("pk", StringComparison.OrdinalIgnoreCase) || cons.EndsWith("_pkey"))
                            return new SqlError(2627, "Violation of PRIMARY KEY constraint '" + OrigWord(orig, cons) + "'. Cannot insert duplicate key in object '" + tbl + "'. The duplicate key value is (" + val + ").", 14);
                        return new SqlError(2601, "Cannot insert duplicate key row in object '" + tbl + "' with unique index '" + cons + "'. The duplicate key value is (" + val + ").", 14);
                    }
                case "23502":
                    return new SqlError(515, "Cannot insert the value NULL into column '" + OrigWord(orig, e.ColumnName ?? Quoted()) + "', table '" + _db + ".dbo." + Orig(e.TableName ?? p?.Table ?? "") + "'; column does not allow nulls. " + (orig.Count > 0 && orig[0].Is("update") ? "UPDATE" : "INSERT") + " fails.");
                case "23503":
                    return new SqlError(547, "The " + (orig.Count > 0 ? orig[0].V.ToUpperInvariant() : "") + " statement conflicted with the FOREIGN KEY constraint \"" + e.ConstraintName + "\". The conflict occurred in database \"" + _db + "\", table \"dbo." + Orig(e.TableName ?? "") + "\".");
                case "23514":
                    return new SqlError(547, "The " + (orig.Count > 0 ? orig[0].V.ToUpperInvariant() : "") + " statement conflicted with the CHECK constraint \"" + e.ConstraintName + "\". The conflict occurred in database \"" + _db + "\", table \"dbo." + Orig(e.TableName ?? "") + "\".");
                case "40P01":
                    return new SqlError(1205, "Transaction (Process ID " + _spid + ") was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.", 13);
                case "22P02": case "22007": case "22008":
                    {
                        var m = Regex.Match(msg, "for type ([a-z ]+): \"(.*)\"");
                        string typ = m.Success ? m.Groups[1].Value : "";
                        string val = m.Success ? m.Groups[2].Value : "";
                        if (typ.StartsWith("timestamp") || typ == "date" || typ.StartsWith("time") || e.SqlState != "22P02")
                            return new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                        if (typ == "numeric" || typ == "double precision" || typ == "real")
                            return new SqlError(8114, "Error converting data type varchar to " + (typ == "numeric" ? "numeric" : "float") + ".");
                        if (typ == "uuid") return new SqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                        return new SqlError(245, "Conversion failed when converting the varchar value '" + val + "' to data type " + (typ == "bigint" ? "bigint" : typ == "smallint" ? "bit" : "int") + ".");
                    }
                case "22003":
                    return new SqlError(8115, "Arithmetic overflow error converting expression to data type " + (msg.Contains("integer") ? "int" : "numeric") + ".");
                case "22012": return new SqlError(8134, "Divide by zero error encountered.");
                case "22001": return new SqlError(8152, "String or binary data would be truncated.");
                case "42601":
                    return new SqlError(102, "Incorrect syntax near '" + (Quoted() == "" ? "end of statement" : Quoted()) + "'.");
                case "42883":
                    {
                        var m = Regex.Match(msg, @"function ([a-z_0-9.]+)\(");
                        if (m.Success) return new SqlError(195, "'" + OrigWord(orig, m.Groups[1].Value.Replace("standin.", "")) + "' is not a recognized built-in function name. (" + msg + ")");
                        var o = Regex.Match(msg, @"operator does not exist: (.+) (\S+) (.+)$");
                        if (o.Success) return new SqlError(402, "The data types " + o.Groups[1].Value + " and " + o.Groups[3].Value + " are incompatible in the " + o.Groups[2].Value + " operator.");
                        return new SqlError(402, msg);
                    }
                case "42804": case "42846":
                    return new SqlError(257, "Implicit conversion is not allowed: " + msg + ". Use the CONVERT function to run this query.");
                case "42702":
                    return new SqlError(209, "Ambiguous column name '" + OrigWord(orig, Quoted()) + "'.");
                case "42803":
                    return new SqlError(8120, "Column is invalid in the select list because it is not contained in either an aggregate function or the GROUP BY clause. (" + msg + ")");
                case "57014": return new SqlError(0, "Operation cancelled by user.", 11);
                default:
                    // A PostgreSQL error with no mapping above goes out as number 50000 with
                    // PostgreSQL's own text. A client testing SqlException.Number therefore sees
                    // neither the number nor the wording SQL Server would give.
                    return new SqlError(50000, msg + (e.Detail != null ? " (" + e.Detail + ")" : ""));
            }
        }

        static string OrigWord(List<Tok> orig, string lower)
        {
            foreach (var x in orig) if ((x.K == TK.Word || x.K == TK.QId) && x.Low == lower.ToLowerInvariant()) return x.V;
            return lower;
        }
    }
}
