// T-SQL tokens, the statement splitter (T-SQL needs no ';') and the IF / BEGIN..END structure.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Splits T-SQL text into tokens and writes tokens back as PostgreSQL text. Bracketed or
    /// double-quoted names come out double-quoted and lowered, and PostgreSQL-only reserved words
    /// and the words limit and offset are quoted. N'' strings lose their prefix, 0x literals become
    /// bytea, and !&lt; and !&gt; become &gt;= and &lt;=. Parse groups the tokens into statements
    /// and IF / BEGIN..END nodes without needing semicolons. StatementEnd scans at bracket depth
    /// zero, skipping CASE..END, for the next word that starts a statement. It has per-head
    /// exceptions, such as SELECT after INSERT or inside WITH, SET inside UPDATE, and IF after DROP
    /// TABLE.
    /// </summary>
    enum TK { Word, QId, Str, Num, Var, SysVar, Op, Raw }

    sealed class Tok
    {
        public TK K; public string V;
        public Tok(TK k, string v) { K = k; V = v; }
        public string Low => V.ToLowerInvariant();
        public bool Is(string w) => K == TK.Word && string.Equals(V, w, StringComparison.OrdinalIgnoreCase);
        public bool IsAny(params string[] w) => K == TK.Word && w.Any(x => string.Equals(V, x, StringComparison.OrdinalIgnoreCase));
        public bool IsOp(string o) => K == TK.Op && V == o;
        /// <summary>An identifier: a bracketed/quoted name or a word that is not a keyword.</summary>
        public bool IsName => K == TK.QId || (K == TK.Word && !Lexer.Keywords.Contains(Low));
        public bool IsLit => K == TK.Str || K == TK.Num;
        public override string ToString() => Lexer.Text(this);
        public static Tok W(string v) => new Tok(TK.Word, v);
        public static Tok O(string v) => new Tok(TK.Op, v);
        public static Tok R(string v) => new Tok(TK.Raw, v);
        public static Tok S(string v) => new Tok(TK.Str, v);
        public static Tok N(string v) => new Tok(TK.Num, v);
        public static Tok Q(string v) => new Tok(TK.QId, v);
    }

    abstract class Node { }
    sealed class StmtNode : Node { public List<Tok> T; }
    sealed class IfNode : Node { public List<Tok> Cond; public List<Node> Then = new List<Node>(), Else = new List<Node>(); }

    static class Lexer
    {
        // Words that never stand for a column or table in the SQL the code sends.
        public static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "select","from","where","and","or","not","null","is","in","like","ilike","between","exists","case","when","then",
            "else","end","as","on","join","inner","left","right","full","outer","cross","group","by","order","having","union",
            "all","distinct","top","into","values","insert","update","delete","set","create","alter","drop","table","index",
            "with","asc","desc","except","intersect","escape","over","partition","some","any","primary","key","foreign",
            "references","constraint","default","unique","check","collate","percent","go","begin","declare","exec","execute",
            "if","truncate","use","natural","using","limit","offset","fetch","for","apply","pivot","unpivot","within" };

        // PostgreSQL reserves these but T-SQL does not: as names they are quoted.
        static readonly HashSet<string> PgOnlyReserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "analyse","analyze","array","asymmetric","both","concurrently","current_catalog","current_role","deferrable","do",
            "freeze","initially","lateral","leading","localtime","localtimestamp","notnull","only","overlaps","placing",
            "returning","similar","symmetric","tablesample","trailing","variadic","verbose","window","collation","isnull" };

        public static string Text(Tok t)
        {
            switch (t.K)
            {
                case TK.Word:
                    if (PgOnlyReserved.Contains(t.V) || t.Is("limit") || t.Is("offset")) return Quote(t.V);
                    return t.V;
                case TK.QId: return Quote(t.V);
                case TK.Str: return "'" + t.V.Replace("'", "''") + "'";
                default: return t.V;
            }
        }

        public static string Quote(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

        public static string Emit(IList<Tok> t)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                string s = Text(t[i]);
                if (i > 0)
                {
                    var p = t[i - 1];
                    bool tight = p.IsOp(".") || p.IsOp("(") || t[i].IsOp(".") || t[i].IsOp(")") || t[i].IsOp(",")
                        || (t[i].K == TK.Raw && t[i].V.StartsWith("::"));
                    if (!tight) sb.Append(' ');
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    continue;
                }
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.Str, sb.ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.QId, sb.ToString()));
                    continue;
                }
                // SQL Server reads # at the start of a name as a temporary table (#name). Here, a
                // # followed by a digit, with a closing # on the same line within 40 characters,
                // becomes a date string. Any other # becomes a lone operator token, and the name
                // after it becomes a separate word.
                if (c == '#')
                {
                    // An Access-style date literal #2024-03-05# (the code's FilterCommand usually turns them into quotes).
                    int e = s.IndexOf('#', i + 1);
                    if (e > i + 1 && e - i < 40 && char.IsDigit(s[i + 1]) && s.IndexOf('\n', i, e - i) < 0)
                    { r.Add(new Tok(TK.Str, s.Substring(i + 1, e - i - 1))); i = e + 1; continue; }
                    r.Add(Tok.O("#")); i++; continue;
                }
                if (c == '@')
                {
                    int st = i; i++;
                    bool sys = i < n && s[i] == '@'; if (sys) i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok(sys ? TK.SysVar : TK.Var, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                        r.Add(Tok.R("'\\x" + s.Substring(st + 2, i - st - 2) + "'::bytea"));
                        continue;
                    }
                    while (i < n && char.IsDigit(s[i])) i++;
                    if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok(TK.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int st = i;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#' || s[i] == '@')) i++;
                    r.Add(new Tok(TK.Word, s.Substring(st, i - st)));
                    continue;
                }
                if (i + 1 < n)
                {
                    string two = s.Substring(i, 2);
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>")
                    {
                        r.Add(Tok.O(two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; continue;
                    }
                }
                r.Add(Tok.O(c.ToString())); i++;
            }
            return r;
        }

        // ---- statement structure ----

        static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "select","insert","update","delete","merge","create","alter","drop","truncate","exec","execute","set","declare",
            "use","if","begin","grant","revoke","deny","dbcc","backup","restore","print","with","go","while","return",
            "commit","rollback","save","checkpoint","kill","reconfigure","shutdown" };

        public static int Close(IList<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++;
                else if (t[i].IsOp(")")) { d--; if (d == 0) return i; }
            }
            return t.Count - 1;
        }

        static bool IsCte(IList<Tok> t, int j)
        {
            if (j + 2 >= t.Count || !t[j + 1].IsName) return false;
            if (t[j + 2].Is("as")) return j + 3 < t.Count && t[j + 3].IsOp("(");
            if (t[j + 2].IsOp("(")) { int c = Close(t, j + 2); return c + 2 < t.Count && t[c + 1].Is("as") && t[c + 2].IsOp("("); }
            return false;
        }

        /// <summary>Index where the statement that starts at s ends (the next statement's first token).</summary>
        public static int StatementEnd(IList<Tok> t, int s, bool condition)
        {
            string head = condition ? "if" : t[s].K == TK.Word ? t[s].Low : "";
            bool sawValues = false, sawSelect = false, cteMain = false;
            int depth = 0, caseDepth = 0;
            for (int j = condition ? s : s + 1; j < t.Count; j++)
            {
                var x = t[j];
                if (x.IsOp("(")) { depth++; continue; }
                if (x.IsOp(")")) { depth--; continue; }
                if (depth > 0) continue;
                if (x.IsOp(";")) return j;
                if (x.K != TK.Word) continue;
                string w = x.Low;
                if (w == "case") { caseDepth++; continue; }
                if (w == "end") { if (caseDepth > 0) { caseDepth--; continue; } return j; }
                if (w == "else") { if (caseDepth > 0) continue; return j; }
                if (w == "values") { sawValues = true; continue; }
                if (!StartWords.Contains(w)) continue;
                var p = j > s ? t[j - 1] : null;
                string pw = p == null ? "" : p.K == TK.Word ? p.Low : p.V;
                bool grant = head == "grant" || head == "revoke" || head == "deny";
                switch (w)
                {
                    case "select":
                        if (pw == "union" || pw == "all" || pw == "except" || pw == "intersect" || pw == "(") continue;
                        if (head == "insert" && !sawSelect && !sawValues) { sawSelect = true; continue; }
                        if (head == "with" && !cteMain) { cteMain = true; continue; }
                        return j;
                    case "insert": case "update": case "delete": case "merge":
                        if (pw == "on" || pw == "for" || grant) continue;
                        if (head == "with" && !cteMain) { cteMain = true; continue; }
                        return j;
                    case "set":
                        if (head == "update" || head == "alter" || head == "merge" || (head == "with" && cteMain) || pw == "delete" || pw == "update") continue;
                        return j;
                    case "alter": case "drop": case "create":
                        if (grant) continue;
                        if (head == "alter" && w != "create" && j + 1 < t.Count
                            && !t[j + 1].IsAny("table", "database", "index", "view", "procedure", "proc", "function", "trigger", "login", "user", "schema", "role", "statistics"))
                            continue;
                        return j;
                    case "exec": case "execute":
                        if (grant || pw == "as" || pw == "with") continue;
                        return j;
                    case "with":
                        if (IsCte(t, j)) return j;
                        continue;
                    case "if":
                        if (pw == "table" || pw == "index" || pw == "view" || pw == "procedure" || pw == "proc" || pw == "function" || pw == "column" || pw == "constraint" || pw == "database") continue;
                        return j;
                    case "rollback": case "commit": case "grant":
                        if (pw == "with") continue;
                        return j;
                    default:
                        return j;
                }
            }
            return t.Count;
        }

        public static List<Node> Parse(List<Tok> t)
        {
            var r = new List<Node>(); int i = 0;
            while (i < t.Count) { var n = ParseOne(t, ref i); if (n != null) r.Add(n); }
            return r;
        }

        static bool IsBlockBegin(List<Tok> t, int i) =>
            t[i].Is("begin") && !(i + 1 < t.Count && t[i + 1].IsAny("tran", "transaction", "distributed", "try", "catch"));

        static Node ParseOne(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return null;
            if (t[i].Is("if"))
            {
                int s = ++i, e = StatementEnd(t, s, true);
                var node = new IfNode { Cond = t.GetRange(s, e - s) };
                i = e;
                node.Then = ParseBranch(t, ref i);
                int k = i; while (k < t.Count && t[k].IsOp(";")) k++;
                if (k < t.Count && t[k].Is("else")) { i = k + 1; node.Else = ParseBranch(t, ref i); }
                return node;
            }
            if (IsBlockBegin(t, i))
            {
                var blk = ParseBranch(t, ref i);
                return blk.Count == 1 ? blk[0] : new IfNode { Cond = null, Then = blk };
            }
            if (t[i].Is("end") || t[i].Is("else")) { i++; return null; }
            int st = i, en = StatementEnd(t, st, false);
            if (en == st) en++;
            i = en;
            return new StmtNode { T = t.GetRange(st, en - st) };
        }

        static List<Node> ParseBranch(List<Tok> t, ref int i)
        {
            var r = new List<Node>();
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return r;
            if (IsBlockBegin(t, i))
            {
                i++;
                while (i < t.Count && !t[i].Is("end"))
                {
                    var n = ParseOne(t, ref i);
                    if (n != null) r.Add(n);
                    while (i < t.Count && t[i].IsOp(";")) i++;
                }
                if (i < t.Count) i++;
                return r;
            }
            var one = ParseOne(t, ref i);
            if (one != null) r.Add(one);
            return r;
        }
    }
}
