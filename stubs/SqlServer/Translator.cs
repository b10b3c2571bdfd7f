// Stand-in for SQL Server: speaks TDS to the client and executes every statement on PostgreSQL.
// Translator: T-SQL text to PostgreSQL text. Token based: a tokenizer, a statement splitter and local
// rewrites (no full parser). Functions PostgreSQL lacks are defined in the database (Program.Prelude).
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

/// <summary>
/// Turns a T-SQL batch into PostgreSQL text in three passes: Lex makes Tok values, Split groups
/// them into statements, and Translate runs each statement through Prep for token rewrites,
/// Restructure for the INSERT, DELETE, UPDATE with FROM, WITH and CREATE TABLE forms, and Emit,
/// which writes the text and moves TOP to a trailing LIMIT. Names gathers the original spellings of
/// identifiers so result column names can get their case back, and SqlError carries an error number
/// with its message.
/// </summary>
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
    static readonly HashSet<string> Starters = new("select insert update delete with exec create".Split(' '), StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase) { ["count"] = "tcount", ["char"] = "chr" };

    // ---------------------------------------------------------------- tokenizer
    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && d == '-') { while (i < n && s[i] != '\n') i++; continue; }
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
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(d)))
            {
                int j = i; while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                r.Add(new Tok(K.Num, s[i..j])); i = j; continue;
            }
            if (c == '@' || c == '_' || char.IsLetter(c))
            {
                int j = i + 1; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@')) j++;
                r.Add(new Tok(c == '@' ? K.Var : K.Word, s[i..j])); i = j; continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            // Only >=, <= and <> are joined; != and the other two-character operators SQL Server
            // accepts come out as separate one-character tokens.
            if (two is ">=" or "<=" or "<>") { r.Add(O(two)); i += 2; continue; }
            r.Add(O(c.ToString())); i++;
        }
        return r;
    }

    // ---------------------------------------------------------------- statement splitter
    /// <summary>Splits a batch into statements: at ';', at a statement keyword on paren depth 0 that cannot
    /// continue the current statement, and around block BEGIN/END (dropped). CREATE VIEW/PROC takes the
    /// rest of the batch.</summary>
    public static List<List<Tok>> Split(List<Tok> t)
    {
        var res = new List<List<Tok>>(); var cur = new List<Tok>();
        int depth = 0, cases = 0; bool whole = false, cte = false, needBody = false;
        void Flush() { if (cur.Count > 0) res.Add(cur); cur = new(); cte = needBody = false; }
        bool Continues(Tok k, int i)
        {
            var prev = cur[^1];
            switch (k.L)
            {
                case "select":
                    if (prev.Is("union", "all", "except", "intersect")) return true;
                    if (needBody || cte) { needBody = cte = false; return true; }
                    return false;
                case "insert": case "update": case "delete":
                    if (cte) { cte = false; needBody = k.Is("insert"); return true; }
                    return false;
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
                if ((k.Is("end") && cases == 0) || k.Is("begin")) { Flush(); continue; }
                if (k.K == K.Word && Starters.Contains(k.S) && cur.Count > 0 && !Continues(k, i)) Flush();
                if (k.Is("values")) needBody = false;
            }
            if (k.Op("(")) depth++;
            else if (k.Op(")")) depth--;
            else if (k.Is("case")) cases++;
            else if (k.Is("end") && cases > 0) cases--;
            if (cur.Count == 0) { cte = k.Is("with"); needBody = k.Is("insert"); }
            else if (cur.Count == 1 && cur[0].Is("create") && k.Is("view", "proc", "procedure")) whole = true;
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

    /// <summary>
    /// NUL characters are dropped from string literals here, whereas SQL Server keeps them in the
    /// string.
    /// </summary>
    public static string Quote(string s) => "'" + s.Replace("\0", "").Replace("'", "''") + "'";

    public static string Ident(string s)
    {
        var l = s.ToLowerInvariant();
        return Regex.IsMatch(l, "^[a-z_][a-z0-9_$]*$") && !PgReserved.Contains(l) ? l : "\"" + l.Replace("\"", "\"\"") + "\"";
    }

    static string Text(Tok k) => k.K switch { K.Ident => Ident(k.S), K.Str => Quote(k.S), _ => k.S };

    /// <summary>Maps the T-SQL type at t[i] (with its "(args)") to a PostgreSQL type; leaves i on its last token.
    /// The types of the schema script's columns and of the casts in the project's SQL and EF6's.</summary>
    public static string MapType(List<Tok> t, ref int i)
    {
        string n = t[i].L, a = null;
        if (i + 1 < t.Count && t[i + 1].Op("("))
        {
            int c = CloseOf(t, i + 1);
            a = string.Join(",", t.Skip(i + 2).Take(c - i - 2).Where(x => !x.Op(",")).Select(x => x.L));
            i = c;
        }
        // A varchar or nvarchar with no length becomes unbounded varchar here, while SQL Server
        // gives it length 1 in a declaration and 30 in a CAST.
        return n switch
        {
            "int" => "integer", "bit" => "boolean",
            "decimal" or "numeric" => a == null ? "numeric(18,0)" : $"numeric({a})",
            "varchar" or "nvarchar" => a == null ? "varchar" : a == "max" ? "text" : $"varchar({a})",
            "datetime" or "datetime2" => "timestamp",
            _ => Text(t[i]) + (a == null ? "" : $"({a})")
        };
    }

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

    /// <summary>Local rewrites: dbo. prefixes, variables, function renames, LIKE, CONVERT.</summary>
    static List<Tok> Prep(List<Tok> s, int a, int b, Func<string, string> vars)
    {
        var o = new List<Tok>();
        for (int i = a; i < b; i++)
        {
            var k = s[i];
            Tok Nx(int d = 1) => i + d < b ? s[i + d] : End;
            if (k.IsName && k.L == "dbo" && Nx().Op(".")) { i++; continue; }
            if (k.K == K.Var) { o.Add(R(vars(k.S))); continue; }
            if (k.K != K.Word) { o.Add(k); continue; }
            string l = k.L; bool call = Nx().Op("(");
            // LIKE always becomes ILIKE, so matching ignores case whatever the column's collation,
            // while SQL Server's LIKE follows the collation and can be case-sensitive.
            if (l == "like") { o.Add(W("ILIKE")); continue; }
            if (!call) { o.Add(k); continue; }
            if (l == "convert")
            {   // EF6's convert(datetime2, '...', 121) of a date constant: the style is ISO, a plain cast reads it
                int close = CloseOf(s, i + 1, b); var args = Items(s, i + 2, close);
                o.AddRange([W("CAST"), O("("), .. Prep(s, args[1].a, args[1].b, vars), W("AS"), .. s.GetRange(args[0].a, args[0].b - args[0].a), O(")")]);
                i = close; continue;
            }
            if (Renames.TryGetValue(l, out var nn)) { o.Add(W(nn)); continue; }
            o.Add(k);
        }
        return o;
    }

    /// <summary>Statement level rewrites: INSERT INTO, DELETE FROM, UPDATE joined through FROM,
    /// WITH RECURSIVE, CREATE TABLE.</summary>
    static List<Tok> Restructure(List<Tok> t)
    {
        if (t.Count < 2) return t;
        string h = t[0].L;
        if (h == "insert" && !t[1].Is("into")) t.Insert(1, W("INTO"));
        else if (h == "with" && !t[1].Is("recursive")) t.Insert(1, W("RECURSIVE"));
        else if (h == "update") return Update(t);
        else if (h == "delete" && !t[1].Is("from")) t.Insert(1, W("FROM"));
        else if (h == "create" && t[1].Is("table")) return Ddl(t);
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
        var fr = from > 0 ? FromRef(t, from + 1, where > 0 ? where : t.Count, t[set - 1].L) : null;
        if (fr == null) return t;
        // UPDATE target AS tsql_u SET .. FROM list .. WHERE tsql_u.ctid = ref.ctid [AND (original where)]
        List<Tok> r = [W("UPDATE"), .. fr.Value.table, W("AS"), W("tsql_u"), .. t.GetRange(set, from - set + 1)];
        r.AddRange(t.GetRange(from + 1, (where > 0 ? where : t.Count) - from - 1));
        r.AddRange([W("WHERE"), R("tsql_u.ctid"), O("="), fr.Value.refTok, O("."), W("ctid")]);
        if (where > 0) r.AddRange([W("AND"), O("("), .. t.GetRange(where + 1, t.Count - where - 1), O(")")]);
        return r;
    }

    /// <summary>CREATE TABLE: column types and IDENTITY.</summary>
    static List<Tok> Ddl(List<Tok> t)
    {
        var o = new List<Tok>(); int depth = 0;
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.Op("(")) depth++; else if (k.Op(")")) depth--;
            if (k.Is("identity"))
            {
                // The IDENTITY seed and increment are skipped, so the column always starts at 1
                // and steps by 1; BY DEFAULT also accepts explicit values, which SQL Server
                // refuses unless IDENTITY_INSERT is on.
                o.AddRange([W("GENERATED"), W("BY"), W("DEFAULT"), W("AS"), W("IDENTITY")]);
                i = CloseOf(t, i + 1);
                continue;
            }
            o.Add(k);
            if (depth == 1 && k.IsName && (t[i - 1].Op("(") || t[i - 1].Op(",")))
            {
                i++;
                o.Add(R(MapType(t, ref i)));
            }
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
            if (f.Order && k.Op(",")) EndItem(f, true);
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
