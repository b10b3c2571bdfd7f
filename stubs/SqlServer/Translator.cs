// Stand-in for SQL Server: speaks TDS to the client and executes every statement on PostgreSQL.
// Translator: T-SQL text to PostgreSQL text. Token based: a tokenizer, a statement splitter and local
// rewrites (no full parser). Functions PostgreSQL lacks are defined in the database (Program.Prelude).
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public enum K { Word, Ident, Str, Num, Var, Op, Raw }

/// <summary>A token: Word (keyword or plain identifier), Ident ([bracketed] or "quoted"), Str (literal
/// content, unescaped), Num, Var (@x, @@x), Op, Raw (finished PostgreSQL text).</summary>
public readonly record struct Tok(K K, string S)
{
    public bool Is(string w) => K == K.Word && S.Equals(w, StringComparison.OrdinalIgnoreCase);
    public bool Is(params string[] ws) { var s = S; return K == K.Word && Array.Exists(ws, w => w.Equals(s, StringComparison.OrdinalIgnoreCase)); }
    public bool Op(string o) => K == K.Op && S == o;
    public bool IsName => K is K.Word or K.Ident;
    public string L => (S ?? "").ToLowerInvariant();
}

public sealed class SqlError(string message, int number = 50000) : Exception(message)
{
    public int Number { get; } = number;
}

public static class Tsql
{
    static readonly Tok End = new(K.Op, "");
    static Tok W(string s) => new(K.Word, s);
    static Tok O(string s) => new(K.Op, s);
    static Tok R(string s) => new(K.Raw, s);

    static readonly HashSet<string> PgReserved = new("all analyse analyze and any array as asc asymmetric both case cast check collate column constraint create current_catalog current_date current_role current_time current_timestamp current_user default deferrable desc distinct do else end except false fetch for foreign from grant group having in initially intersect into lateral leading limit localtime localtimestamp not null offset on only or order placing primary references returning select session_user some symmetric table then to trailing true union unique user using variadic when where window with authorization binary collation concurrently cross current_schema freeze full ilike inner is isnull join left like natural notnull outer overlaps right similar tablesample verbose".Split(' '));
    static readonly HashSet<string> Starters = new("select insert update delete with exec execute set declare create alter drop truncate begin commit rollback if print return use grant deny merge save raiserror while".Split(' '), StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase)
    { ["isnull"] = "coalesce", ["count"] = "tcount", ["count_big"] = "count", ["sum"] = "tsum", ["char"] = "chr", ["nchar"] = "chr", ["sysdatetime"] = "getdate", ["try_cast"] = "cast", ["try_convert"] = "convert" };
    static readonly HashSet<string> ExprWords = new("select then else when and or not by distinct in on where set values return like ilike is between all exists case".Split(' '));
    static readonly HashSet<string> Hints = new("nolock readuncommitted readcommitted updlock rowlock holdlock tablock tablockx paglock serializable readpast xlock index forceseek noexpand".Split(' '));
    static readonly Dictionary<string, string> Styles = new() { ["101"] = "MM/DD/YYYY", ["102"] = "YYYY.MM.DD", ["103"] = "DD/MM/YYYY", ["104"] = "DD.MM.YYYY", ["105"] = "DD-MM-YYYY", ["108"] = "HH24:MI:SS", ["110"] = "MM-DD-YYYY", ["111"] = "YYYY/MM/DD", ["112"] = "YYYYMMDD", ["120"] = "YYYY-MM-DD HH24:MI:SS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS", ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS", ["23"] = "YYYY-MM-DD", ["3"] = "DD/MM/YY" };

    // ---------------------------------------------------------------- tokenizer
    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && d == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && d == '*')
            {
                int depth = 0;
                do
                {
                    if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                    else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; }
                    else i++;
                } while (depth > 0 && i < n);
                continue;
            }
            if ((c == 'N' || c == 'n') && d == '\'') { i++; c = '\''; }
            if (c is '\'' or '[' or '"')
            {
                char close = c == '[' ? ']' : c; var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                r.Add(new Tok(c == '\'' ? K.Str : K.Ident, sb.ToString())); continue;
            }
            if (c == '0' && d is 'x' or 'X')
            {
                int j = i + 2; while (j < n && Uri.IsHexDigit(s[j])) j++;
                r.Add(R("'\\x" + s[(i + 2)..j] + "'::bytea")); i = j; continue;
            }
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(d)))
            {
                int j = i; while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                if (j + 1 < n && s[j] is 'e' or 'E' && (char.IsDigit(s[j + 1]) || (s[j + 1] is '+' or '-' && j + 2 < n && char.IsDigit(s[j + 2]))))
                { j += 2; while (j < n && char.IsDigit(s[j])) j++; }
                r.Add(new Tok(K.Num, s[i..j])); i = j; continue;
            }
            if (c == '@' || c == '_' || c == '#' || char.IsLetter(c))
            {
                int j = i + 1; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '$' or '#' or '@')) j++;
                r.Add(new Tok(c == '@' ? K.Var : K.Word, s[i..j])); i = j; continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is ">=" or "<=" or "<>" or "!=" or "!<" or "!>" or "::" or "||") { r.Add(O(two)); i += 2; continue; }
            r.Add(O(c.ToString())); i++;
        }
        return r;
    }

    // ---------------------------------------------------------------- statement splitter
    /// <summary>Splits a batch into statements: at ';', at a statement keyword on paren depth 0 that cannot
    /// continue the current statement, and around block BEGIN/END (dropped). CREATE VIEW/PROC/FUNCTION
    /// takes the rest of the batch.</summary>
    public static List<List<Tok>> Split(List<Tok> t)
    {
        var res = new List<List<Tok>>(); var cur = new List<Tok>();
        int depth = 0, cases = 0; bool whole = false, cte = false, needBody = false, sawSet = false; string main = "";
        void Flush() { if (cur.Count > 0) res.Add(cur); cur = new(); cte = needBody = sawSet = false; }
        bool Continues(Tok k, int i)
        {
            var prev = cur[^1];
            switch (k.L)
            {
                case "select":
                    if (prev.Is("union", "all", "except", "intersect")) return true;
                    if (needBody || cte) { needBody = cte = false; return true; }
                    return false;
                case "insert": case "update": case "delete": case "merge":
                    if (prev.Is("on")) return true;
                    if (cte) { cte = false; main = k.L; needBody = main == "insert"; return true; }
                    return false;
                case "set":
                    if (main == "update" && !sawSet) { sawSet = true; return true; }
                    return prev.Is("delete", "update");
                case "with": return !(i + 2 < t.Count && t[i + 1].IsName && (t[i + 2].Is("as") || t[i + 2].Op("(")));
                case "drop": case "alter": return main == "alter" && i + 1 < t.Count && t[i + 1].Is("column", "constraint");
                default: return false;
            }
        }
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (whole) { cur.Add(k); continue; }
            if (depth == 0)
            {
                if (k.Op(";")) { Flush(); continue; }
                bool tran = i + 1 < t.Count && t[i + 1].Is("tran", "transaction");
                if ((k.Is("end") && cases == 0) || (k.Is("begin") && !tran))
                {
                    Flush(); if (i + 1 < t.Count && t[i + 1].Is("try", "catch")) i++;
                    continue;
                }
                if (k.K == K.Word && Starters.Contains(k.S) && cur.Count > 0 && !Continues(k, i)) Flush();
                if (k.Is("values")) needBody = false;
            }
            if (k.Op("(")) depth++;
            else if (k.Op(")")) depth--;
            else if (k.Is("case")) cases++;
            else if (k.Is("end") && cases > 0) cases--;
            if (cur.Count == 0) { main = k.L; cte = main == "with"; needBody = main == "insert"; }
            else if (cur.Count <= 3 && cur[0].Is("create", "alter") && k.Is("view", "proc", "procedure", "function", "trigger")) whole = true;
            cur.Add(k);
        }
        Flush();
        return res;
    }

    // ---------------------------------------------------------------- helpers
    /// <summary>Index of the ')' matching the '(' at open (or end).</summary>
    public static int CloseOf(List<Tok> t, int open, int end = -1)
    {
        if (end < 0) end = t.Count;
        for (int i = open, d = 0; i < end; i++)
        {
            if (t[i].Op("(")) d++;
            else if (t[i].Op(")") && --d == 0) return i;
        }
        return end - 1;
    }

    /// <summary>First word of words at paren depth 0 in [from, end).</summary>
    static int Find(List<Tok> t, int from, int end, params string[] words)
    {
        for (int i = from, d = 0; i < end; i++)
        {
            if (t[i].Op("(")) d++;
            else if (t[i].Op(")")) d--;
            else if (d == 0 && t[i].Is(words)) return i;
        }
        return -1;
    }

    /// <summary>Ranges [a, b) of comma separated items at depth 0.</summary>
    public static List<(int a, int b)> Items(List<Tok> t, int from, int end)
    {
        var r = new List<(int, int)>(); int start = from;
        for (int i = from, d = 0; i < end; i++)
        {
            if (t[i].Op("(")) d++;
            else if (t[i].Op(")")) d--;
            else if (d == 0 && t[i].Op(",")) { r.Add((start, i)); start = i + 1; }
        }
        if (end > start) r.Add((start, end));
        return r;
    }

    public static string Quote(string s) => "'" + s.Replace("\0", "").Replace("'", "''") + "'";

    public static string Ident(string s)
    {
        var l = s.ToLowerInvariant();
        return Regex.IsMatch(l, "^[a-z_][a-z0-9_$]*$") && !PgReserved.Contains(l) ? l : "\"" + l.Replace("\"", "\"\"") + "\"";
    }

    static string Text(Tok k) => k.K switch { K.Ident => Ident(k.S), K.Str => Quote(k.S), _ => k.S };

    /// <summary>Maps the T-SQL type at t[i] (with its "(args)") to a PostgreSQL type; leaves i on its last token.</summary>
    public static string MapType(List<Tok> t, ref int i)
    {
        string n = t[i].L, a = null;
        if (i + 1 < t.Count && t[i + 1].Op("("))
        {
            int c = CloseOf(t, i + 1);
            a = string.Join(",", t.Skip(i + 2).Take(c - i - 2).Where(x => !x.Op(",")).Select(x => x.L));
            i = c;
        }
        return n switch
        {
            "int" or "integer" => "integer", "bigint" => "bigint", "smallint" or "tinyint" => "smallint", "bit" => "boolean",
            "decimal" or "numeric" or "dec" => a == null ? "numeric(18,0)" : $"numeric({a})",
            "money" => "numeric(19,4)", "smallmoney" => "numeric(10,4)",
            "float" => a != null && int.TryParse(a, out var p) && p <= 24 ? "real" : "float8", "real" => "real",
            "varchar" or "nvarchar" => a == null ? "varchar" : a == "max" ? "text" : $"varchar({a})",
            "char" or "nchar" => a == null ? "char(1)" : $"char({a})",
            "text" or "ntext" or "xml" or "sql_variant" or "sysname" or "hierarchyid" => "text",
            "datetime" or "datetime2" or "smalldatetime" => "timestamp", "date" => "date", "time" => "time",
            "datetimeoffset" => "timestamptz", "uniqueidentifier" => "uuid",
            "binary" or "varbinary" or "image" or "rowversion" or "timestamp" => "bytea",
            _ => Text(t[i]) + (a == null ? "" : $"({a})")
        };
    }

    static bool IsTypePosition(List<Tok> o) => o.Count > 0 && (o[^1].Is("as") || (o[^1].IsName && !ExprWords.Contains(o[^1].L)));

    // ---------------------------------------------------------------- translation
    /// <summary>Translates one statement. vars renders @x / @@x as PostgreSQL text. names receives the
    /// statement's identifiers (lower case to original) to restore the case of result column names.</summary>
    public static string Translate(List<Tok> st, Func<string, string> vars, Dictionary<string, string> names)
    {
        if (names != null) Names(st, names, false);
        return Emit(Restructure(Prep(st, 0, st.Count, vars)));
    }

    public static string Expr(List<Tok> st, int a, int b, Func<string, string> vars) => Emit(Prep(st, a, b, vars));

    /// <summary>Collects identifiers (lower case to original spelling); aliases after AS win. Function names map to "".</summary>
    public static void Names(List<Tok> st, IDictionary<string, string> names, bool keepFirst)
    {
        for (int i = 0; i < st.Count; i++)
        {
            var k = st[i];
            if (!(k.IsName || (k.K == K.Str && i > 0 && st[i - 1].Is("as")))) continue;
            bool call = k.K == K.Word && i + 1 < st.Count && st[i + 1].Op("(");
            string l = k.L;
            if (call || k.Is("case")) { if (!keepFirst) { names.TryAdd(l, ""); if (Renames.TryGetValue(l, out var r)) names.TryAdd(r, ""); } }
            else if (!keepFirst && i > 0 && st[i - 1].Is("as")) names[l] = k.S;
            else if (!names.TryGetValue(l, out var old) || old == "") names[l] = k.S;
        }
    }

    /// <summary>Local rewrites: dbo. prefixes, variables, function renames, LIKE, date units, CONVERT, table hints.</summary>
    static List<Tok> Prep(List<Tok> s, int a, int b, Func<string, string> vars)
    {
        var o = new List<Tok>();
        for (int i = a; i < b; i++)
        {
            var k = s[i];
            Tok Nx(int d = 1) => i + d < b ? s[i + d] : End;
            if (k.IsName && Nx().Op(".") && (k.L == "dbo" || (Nx(2).IsName && Nx(2).L == "dbo" && Nx(3).Op(".")))) { i += k.L == "dbo" ? 1 : 3; continue; }
            if (k.K == K.Var) { o.Add(R(vars(k.S))); continue; }
            if (k.K == K.Str && o.Count > 0 && o[^1].Is("as")) { o.Add(new Tok(K.Ident, k.S)); continue; }
            if (k.Op("(") && Nx().K == K.Word && Hints.Contains(Nx().L) && o.Count > 0 && o[^1].IsName && !o[^1].Is("in", "exists"))
            { i = CloseOf(s, i, b); continue; }
            if (k.K != K.Word) { o.Add(k); continue; }
            string l = k.L; bool call = Nx().Op("(");
            if (l == "with" && call && Nx(2).K == K.Word && Hints.Contains(Nx(2).L)) { i = CloseOf(s, i + 1, b); continue; }
            if (l == "current_timestamp") { o.Add(R("getdate()")); continue; }
            if (l == "like") { o.Add(W("ILIKE")); continue; }
            if (!call) { o.Add(k); continue; }
            if (l is "convert" or "try_convert")
            {
                int close = CloseOf(s, i + 1, b); var args = Items(s, i + 2, close);
                var type = s.GetRange(args[0].a, args[0].b - args[0].a);
                var expr = Prep(s, args[1].a, args[1].b, vars);
                string tn = type[0].L, style = args.Count > 2 ? Emit(Prep(s, args[2].a, args[2].b, vars)).Trim() : null;
                if (style != null && Styles.TryGetValue(style, out var fmt) && tn is "varchar" or "nvarchar" or "char" or "nchar")
                    o.AddRange([W("to_char"), O("("), .. expr, O(","), new Tok(K.Str, fmt), O(")")]);
                else if (style is "101" or "102" or "103" or "104" or "105" or "110" or "111" or "3" && Styles.TryGetValue(style, out fmt) && tn.Contains("date"))
                    o.AddRange([W("CAST"), O("("), W("to_timestamp"), O("("), .. expr, O(","), new Tok(K.Str, fmt), O(")"), W("AS"), .. type, O(")")]);
                else o.AddRange([W("CAST"), O("("), .. expr, W("AS"), .. type, O(")")]);
                i = close; continue;
            }
            if (Renames.TryGetValue(l, out var nn) && !(l is "char" or "nchar" && IsTypePosition(o))) { o.Add(W(nn)); continue; }
            o.Add(k);
        }
        return o;
    }

    /// <summary>Statement level rewrites: INSERT INTO, DELETE FROM, UPDATE/DELETE joined through FROM,
    /// WITH RECURSIVE, CREATE/ALTER TABLE and VIEW, DROP IF EXISTS.</summary>
    static List<Tok> Restructure(List<Tok> t)
    {
        if (t.Count < 2) return t;
        string h = t[0].L;
        if (h == "insert" && !t[1].Is("into")) t.Insert(1, W("INTO"));
        else if (h == "with" && !t[1].Is("recursive")) t.Insert(1, W("RECURSIVE"));
        else if (h == "update") return Update(t);
        else if (h == "delete") return Delete(t);
        else if (h is "create" or "alter" && (t[1].Is("table", "index", "unique", "clustered", "nonclustered"))) return Ddl(t);
        else if (h is "create" or "alter" && (t[1].Is("view") || (t.Count > 3 && t[1].Is("or") && t[3].Is("view"))))
        {
            int v = t[1].Is("view") ? 1 : 3;
            t.RemoveRange(0, v);
            t.InsertRange(0, [W("CREATE"), W("OR"), W("REPLACE")]);
            int w = Find(t, 3, t.Count, "with", "as");
            if (w > 0 && t[w].Is("with")) t.RemoveRange(w, Find(t, w, t.Count, "as") - w);
        }
        else if (h == "drop" && t.Count > 2 && !t[2].Is("if")) t.InsertRange(2, [W("IF"), W("EXISTS")]);
        return t;
    }

    /// <summary>Finds the FROM item (table, alias) that names target: by alias, else by table name.</summary>
    static (List<Tok> table, Tok refTok)? FromRef(List<Tok> t, int a, int b, string target)
    {
        (List<Tok>, Tok)? byName = null;
        for (int i = a, d = 0; i < b; i++)
        {
            if (t[i].Op("(")) { d++; continue; }
            if (t[i].Op(")")) { d--; continue; }
            if (d > 0 || !(i == a || t[i - 1].Is("join") || t[i - 1].Op(",")) || !t[i].IsName) continue;
            int j = i; while (j + 2 < b && t[j + 1].Op(".") && t[j + 2].IsName) j += 2;
            var table = t.GetRange(i, j - i + 1); int k = j + 1;
            if (k < b && t[k].Is("as")) k++;
            Tok? alias = k < b && t[k].IsName && !t[k].Is("on", "inner", "left", "right", "full", "cross", "join", "where", "outer", "with", "group", "order") ? t[k] : null;
            if (alias?.L == target) return (table, alias.Value);
            if (t[j].L == target) byName ??= (table, alias ?? t[j]);
        }
        return byName;
    }

    static List<Tok> Update(List<Tok> t)
    {
        int set = Find(t, 1, t.Count, "set"); if (set < 0) return t;
        int from = Find(t, set + 1, t.Count, "from"), where = Find(t, from > 0 ? from + 1 : set + 1, t.Count, "where");
        int setEnd = from > 0 ? from : where > 0 ? where : t.Count;
        var list = new List<Tok>();
        foreach (var (a, b) in Items(t, set + 1, setEnd))
        {
            int s = a; while (s + 2 < b && t[s].IsName && t[s + 1].Op(".") && t[s + 2].IsName) s += 2;
            if (list.Count > 0) list.Add(O(","));
            list.AddRange(t.GetRange(s, b - s));
        }
        var target = t[set - 1];
        var fr = from > 0 ? FromRef(t, from + 1, where > 0 ? where : t.Count, target.L) : null;
        if (fr == null) return [.. t.GetRange(0, set + 1), .. list, .. t.GetRange(setEnd, t.Count - setEnd)];
        return [W("UPDATE"), .. fr.Value.table, W("AS"), W("tsql_u"), W("SET"), .. list, .. Joined(t, from, where, fr.Value.refTok)];
    }

    /// <summary>FROM list .. WHERE tsql_u.ctid = ref.ctid [AND (original where)].</summary>
    static List<Tok> Joined(List<Tok> t, int from, int where, Tok refTok, string fromWord = "FROM")
    {
        var r = new List<Tok> { W(fromWord) };
        r.AddRange(t.GetRange(from + 1, (where > 0 ? where : t.Count) - from - 1));
        r.AddRange([W("WHERE"), R("tsql_u.ctid"), O("="), refTok, O("."), W("ctid")]);
        if (where > 0) r.AddRange([W("AND"), O("("), .. t.GetRange(where + 1, t.Count - where - 1), O(")")]);
        return r;
    }

    static List<Tok> Delete(List<Tok> t)
    {
        int p = t[1].Is("from") ? 2 : 1;
        int where = Find(t, p, t.Count, "where"), from = Find(t, p, where > 0 ? where : t.Count, "from");
        if (from < 0) return [W("DELETE"), W("FROM"), .. t.GetRange(p, t.Count - p)];
        var fr = FromRef(t, from + 1, where > 0 ? where : t.Count, t[from - 1].L);
        if (fr == null) return [W("DELETE"), W("FROM"), .. t.GetRange(p, from - p), W("USING"), .. t.GetRange(from + 1, t.Count - from - 1)];
        return [W("DELETE"), W("FROM"), .. fr.Value.table, W("AS"), W("tsql_u"), .. Joined(t, from, where, fr.Value.refTok, "USING")];
    }

    /// <summary>CREATE/ALTER TABLE and CREATE INDEX: column types, IDENTITY, and SQL Server only options dropped.</summary>
    static List<Tok> Ddl(List<Tok> t)
    {
        var o = new List<Tok>(); bool table = t[1].Is("table"); int depth = 0;
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; Tok Nx(int d = 1) => i + d < t.Count ? t[i + d] : End;
            if (k.Op("(")) depth++; else if (k.Op(")")) depth--;
            if (k.Is("clustered", "nonclustered", "rowguidcol")) continue;
            if (k.Is("not") && Nx().Is("for") && Nx(2).Is("replication")) { i += 2; continue; }
            if (k.Is("with") && (Nx().Op("(") || Nx().Is("check", "nocheck"))) { i = Nx().Op("(") ? CloseOf(t, i + 1) : i + 1; continue; }
            if (k.Is("on") && Nx().IsName && Nx().L == "primary" && !Nx(2).Is("key")) { i++; continue; }
            if (k.Is("textimage_on", "collate")) { i++; continue; }
            if (table && k.Is("asc", "desc")) continue;
            if (k.Is("identity"))
            {
                o.AddRange([W("GENERATED"), W("BY"), W("DEFAULT"), W("AS"), W("IDENTITY")]);
                if (Nx().Op("(") && Nx(2).K == K.Num && Nx(3).Op(",") && Nx(4).K == K.Num)
                    o.Add(R($"(START WITH {Nx(2).S} INCREMENT BY {Nx(4).S})"));
                if (Nx().Op("(")) i = CloseOf(t, i + 1);
                continue;
            }
            bool colStart = table && k.IsName && Nx().IsName && !k.Is("constraint", "primary", "foreign", "unique", "check", "index", "key", "references", "default", "on", "not", "null")
                && ((depth == 1 && o.Count > 0 && (o[^1].Op("(") || o[^1].Op(","))) || (o.Count > 0 && o[^1].Is("add") && depth == 0));
            if (colStart)
            {
                o.Add(k); i++;
                o.Add(R(MapType(t, ref i)));
                continue;
            }
            if (table && k.Is("alter") && Nx().Is("column") && Nx(2).IsName)
            {
                int j = i + 3; o.AddRange([k, Nx(), Nx(2), W("TYPE"), R(MapType(t, ref j))]); i = j; continue;
            }
            if (table && k.Is("add") && Nx().Is("constraint") && Nx(3).Is("default"))
            {   // ADD CONSTRAINT df DEFAULT (x) FOR col -> ALTER COLUMN col SET DEFAULT (x)
                int f = Find(t, i + 4, t.Count, "for");
                if (f > 0)
                {
                    o.AddRange([W("ALTER"), W("COLUMN"), t[f + 1], W("SET"), W("DEFAULT"), .. t.GetRange(i + 4, f - i - 4)]);
                    i = f + 1; continue;
                }
            }
            o.Add(k);
        }
        return o;
    }

    sealed class Frame { public string Fn = "", Limit; public bool Order, Desc; }

    /// <summary>Writes the tokens as PostgreSQL text: CAST types, TOP to LIMIT, NULLS FIRST/LAST as in SQL Server.</summary>
    static string Emit(List<Tok> t)
    {
        var sb = new StringBuilder(); var st = new Stack<Frame>(); st.Push(new Frame());
        void EndItem(Frame f, bool more) { sb.Append(f.Desc ? " NULLS LAST" : " NULLS FIRST"); f.Desc = false; f.Order = more; }
        void CloseFrame(Frame f) { if (f.Order) EndItem(f, false); if (f.Limit != null) sb.Append(" LIMIT ").Append(f.Limit); f.Limit = null; }
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; var f = st.Peek();
            if (f.Order && (k.Op(",") || k.Is("offset", "limit", "for", "option", "union", "except", "intersect", "rows", "range"))) EndItem(f, k.Op(","));
            if (k.Is("option") && i + 1 < t.Count && t[i + 1].Op("(") && st.Count == 1) { i = CloseOf(t, i + 1); continue; }
            if (k.Op("("))
            {
                st.Push(new Frame { Fn = i > 0 && t[i - 1].K == K.Word ? t[i - 1].L : "" });
                sb.Append(" ("); continue;
            }
            if (k.Op(")")) { CloseFrame(f); if (st.Count > 1) st.Pop(); sb.Append(')'); continue; }
            if (k.Is("as") && f.Fn == "cast" && i + 1 < t.Count) { i++; sb.Append(" AS ").Append(MapType(t, ref i)); continue; }
            if (k.Is("top") && i > 0 && t[i - 1].Is("select", "distinct", "all") && i + 1 < t.Count)
            {
                i++;
                string lim;
                if (t[i].Op("(")) { int c = CloseOf(t, i); lim = Emit(t.GetRange(i, c - i + 1)); i = c; }
                else lim = Text(t[i]);
                if (i + 1 < t.Count && t[i + 1].Is("percent")) { i++; lim = null; }
                if (i + 2 < t.Count && t[i + 1].Is("with") && t[i + 2].Is("ties")) i += 2;
                f.Limit = lim; continue;
            }
            if (k.Is("order") && i + 1 < t.Count && t[i + 1].Is("by")) { sb.Append(" ORDER BY"); i++; f.Order = true; f.Desc = false; continue; }
            if (f.Order && k.Is("desc")) f.Desc = true;
            sb.Append(' ').Append(Text(k));
        }
        while (st.Count > 0) CloseFrame(st.Pop());
        return sb.ToString().Trim();
    }
}
