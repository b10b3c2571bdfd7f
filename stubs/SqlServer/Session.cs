// Stand-in for SQL Server: speaks TDS to the client and executes every statement on PostgreSQL.
// Session: one client session on one PostgreSQL connection: statements, parameters, stored procedures,
// transactions and result sets.
using System.Collections.Concurrent;
using System.Globalization;
using Npgsql;

namespace SqlServerStandIn;

sealed record Proc(string Name, List<(string Name, string Type)> Params, List<List<Tok>> Body);

sealed class Session : IDisposable
{
    /// <summary>Stored procedures, by lower-case name without schema; kept in memory.</summary>
    public static readonly ConcurrentDictionary<string, Proc> Procs = new();
    /// <summary>Identifiers of the schema's tables and views (lower case to original), for result column names.</summary>
    public static readonly ConcurrentDictionary<string, string> SchemaNames = new();
    public static bool Verbose;
    public const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    static long lastTxId;
    readonly NpgsqlConnection pg;
    long rowcount, txId;
    bool intx;
    sealed class Reported : Exception { }

    public Session(string conn) { pg = new NpgsqlConnection(conn); pg.Open(); }
    public void Dispose() => pg.Dispose();

    public void Pg(string sql)
    {
        using var c = new NpgsqlCommand(sql, pg);
        c.ExecuteNonQuery();
    }

    // ---------------------------------------------------------------- entry points
    public void Batch(string text, TdsOut o)
    {
        int before = o.Dones;
        // The batch stops at the first failing statement, while SQL Server goes on to the next
        // statement after most statement-level errors, such as a key violation, unless XACT_ABORT
        // is on.
        foreach (var st in Tsql.Split(Tsql.Lex(text)))
            if (!Exec(st, null, o, DONE)) break;
        if (o.Dones == before) o.Done(DONE, 0, 0, 0);
    }

    /// <summary>An RPC request: sp_executesql (statement, declarations, values) or a procedure by name.</summary>
    public void Rpc(string name, List<object> pos, List<(string Name, object Value)> named, TdsOut o)
    {
        bool ok = true;
        string n = ProcKey(name);
        var vars = named.ToDictionary(p => p.Name.TrimStart('@').ToLowerInvariant(), p => Lit(p.Value));
        try
        {
            if (n == "sp_executesql")
            {
                foreach (var st in Tsql.Split(Tsql.Lex(pos.Count > 0 ? pos[0] as string ?? "" : "")))
                    if (!(ok = Exec(st, vars, o, DONEINPROC))) break;
            }
            else
                ok = RunProc(n, pos.Select(Lit).ToList(), vars, o);
        }
        catch (SqlError e) { Fail(o, DONEINPROC, e.Message, e.Number, name); ok = false; }
        o.ReturnStatus(ok ? 0 : -6);
        o.Done(DONEPROC, ok ? 0 : 2, 0, 0);
    }

    // ---------------------------------------------------------------- transactions (SqlTransaction's requests)
    public void Begin(TdsOut o)
    {
        if (intx) return;
        intx = true;
        Pg("BEGIN");
        o.EnvTx(8, txId = Interlocked.Increment(ref lastTxId));
    }

    /// <summary>COMMIT or ROLLBACK of the open transaction, if any; 9 and 10 are their ENVCHANGE types.</summary>
    public void End(TdsOut o, bool commit)
    {
        if (!intx) return;
        intx = false;
        Pg(commit ? "COMMIT" : "ROLLBACK");
        o.EnvTx(commit ? 9 : 10, txId);
    }

    /// <summary>The RESETCONNECTION bit: a pooled connection starts clean.</summary>
    public void Reset()
    {
        if (!intx) return;
        intx = false;
        try { Pg("ROLLBACK"); } catch (NpgsqlException) { }
    }

    // ---------------------------------------------------------------- statements
    /// <summary>Runs one statement; on error writes ERROR + DONE(error) and returns false.</summary>
    bool Exec(List<Tok> st, Dictionary<string, string> vars, TdsOut o, byte done)
    {
        try { Stmt(st, vars, o, done); return true; }
        catch (Reported) { }
        catch (PostgresException e) { Fail(o, done, e.MessageText + (e.Detail != null ? " (" + e.Detail + ")" : ""), Number(e.SqlState), st); }
        catch (SqlError e) { Fail(o, done, e.Message, e.Number, st); }
        catch (Exception e) when (e is not NpgsqlException || pg.FullState == System.Data.ConnectionState.Open)
        { Fail(o, done, "SQL Server stand-in: " + e.Message, 50000, st); }
        return false;
    }

    static void Fail(TdsOut o, byte done, string msg, int number, object where)
    {
        string text = where is List<Tok> st ? string.Join(" ", st.Select(t => t.K == K.Str ? Tsql.Quote(t.S) : t.K == K.Ident ? $"[{t.S}]" : t.S)) : where?.ToString();
        Console.WriteLine($"error {number}: {msg}\n  in: {(text.Length > 2000 ? text[..2000] + "..." : text)}");
        // Every error goes out with severity 16, while SQL Server's severity varies with the
        // error.
        o.Error(number, 16, msg);
        o.Done(done, 2, 0, 0);
    }

    /// <summary>
    /// Only these SQLSTATEs get a SQL Server error number; any other failure reports 50000, the
    /// number SQL Server gives RAISERROR messages without an id of their own.
    /// </summary>
    static int Number(string state) => state switch
    {
        "23505" => 2627, "23503" => 547, "23502" => 515, "22001" => 8152, "40P01" => 1205, "42P01" => 208,
        "42703" => 207, "22012" => 8134, "42883" => 195, "42601" => 102, _ => 50000
    };

    void Stmt(List<Tok> st, Dictionary<string, string> vars, TdsOut o, byte done)
    {
        string h = st[0].L;
        if (h is "exec") { ExecProc(st, vars, o); return; }
        if (h is "create" && st[1].Is("proc", "procedure")) { DefineProc(st, 2); o.Done(done, 0, 0, 0); return; }
        if (h is "create") Tsql.Names(st, SchemaNames, true);
        var names = new Dictionary<string, string>();
        string sql = Tsql.Translate(st, name => Var(name, vars), names);
        Run(sql, names, o, done, h);
    }

    string Var(string name, Dictionary<string, string> vars)
    {
        if (name.Equals("@@rowcount", StringComparison.OrdinalIgnoreCase)) return rowcount.ToString(CultureInfo.InvariantCulture);
        if (vars != null && vars.TryGetValue(name.TrimStart('@').ToLowerInvariant(), out var v)) return v;
        throw new SqlError($"Must declare the scalar variable \"{name}\".", 137);
    }

    void Run(string sql, Dictionary<string, string> names, TdsOut o, byte done, string head)
    {
        if (Verbose) Console.WriteLine("sql: " + sql);
        bool sp = intx;
        if (sp) Pg("SAVEPOINT tsql_stmt");
        try
        {
            using (var cmd = new NpgsqlCommand(sql, pg) { CommandTimeout = 0 })
            using (var r = cmd.ExecuteReader())
            {
                if (r.FieldCount > 0) { rowcount = Results(r, names, o); o.Done(done, 0x10, 0xC1, rowcount); }
                else
                {
                    int code = head switch { "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, "with" => 0xC5, _ => 0 };
                    rowcount = code != 0 && r.RecordsAffected >= 0 ? r.RecordsAffected : 0;
                    if (code != 0) o.Done(done, 0x10, code, rowcount); else o.Done(done, 0, 0, 0);
                }
            }
            if (sp) Pg("RELEASE SAVEPOINT tsql_stmt");
        }
        catch (PostgresException)
        {
            Console.WriteLine("  sql: " + (sql.Length > 2000 ? sql[..2000] + "..." : sql));
            if (sp) Pg("ROLLBACK TO SAVEPOINT tsql_stmt; RELEASE SAVEPOINT tsql_stmt");
            throw;
        }
    }

    /// <summary>Reads the whole result set, then writes COLMETADATA and ROWs. Returns the row count.</summary>
    static long Results(NpgsqlDataReader r, Dictionary<string, string> names, TdsOut o)
    {
        int n = r.FieldCount;
        var cols = new Col[n];
        for (int i = 0; i < n; i++)
        {
            string pgName = r.GetName(i);
            string name = names.TryGetValue(pgName, out var v) || SchemaNames.TryGetValue(pgName, out v) ? v : pgName == "?column?" ? "" : pgName;
            cols[i] = new Col { Name = name, Kind = Col.Of(r.GetDataTypeName(i)) };
        }
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
                row[i] = r.IsDBNull(i) ? null : cols[i].Kind switch
                {
                    CK.Dec => r.GetDecimal(i),
                    CK.DT2 => r.GetDateTime(i),
                    CK.Str => r.GetValue(i) is var x && x is string s ? s : Convert.ToString(x, CultureInfo.InvariantCulture),
                    _ => r.GetValue(i)
                };
            rows.Add(row);
        }
        o.Result(cols, rows);
        return rows.Count;
    }

    // ---------------------------------------------------------------- procedures
    static string ProcKey(string name) => Tsql.Lex(name).LastOrDefault(t => t.IsName).L;

    /// <summary>CREATE PROC[EDURE] name @p type, ... AS body</summary>
    static void DefineProc(List<Tok> st, int i)
    {
        while (i + 1 < st.Count && st[i + 1].Op(".")) i += 2;
        var name = st[i++];
        var ps = new List<(string, string)>();
        while (i < st.Count && st[i].K == K.Var)
        {
            string pn = st[i++].S.TrimStart('@').ToLowerInvariant();
            ps.Add((pn, Tsql.MapType(st, ref i)));
            i++;
            if (i < st.Count && st[i].Op(",")) i++;
        }
        while (i < st.Count && !st[i].Is("as")) i++;
        // A procedure with an existing name is silently replaced, whereas SQL Server rejects
        // CREATE PROCEDURE for a name already in use with error 2714.
        Procs[name.L] = new Proc(name.S, ps, Tsql.Split(st.GetRange(i + 1, st.Count - i - 1)));
    }

    /// <summary>EXEC name arg, ... with positional arguments.</summary>
    void ExecProc(List<Tok> st, Dictionary<string, string> vars, TdsOut o)
    {
        int j = 2;
        while (j + 1 < st.Count && st[j].Op(".") && st[j + 1].IsName) j += 2;
        var pos = Tsql.Items(st, j, st.Count).Select(r => Tsql.Expr(st, r.a, r.b, x => Var(x, vars))).ToList();
        if (!RunProc(st[j - 1].L, pos, [], o)) throw new Reported();
    }

    /// <summary>Binds the arguments (PostgreSQL text), by name or else by position, to the procedure's
    /// parameters and runs its statements.</summary>
    bool RunProc(string key, List<string> pos, Dictionary<string, string> named, TdsOut o)
    {
        if (!Procs.TryGetValue(key, out var p)) throw new SqlError($"Could not find stored procedure '{key}'.", 2812);
        var vars = new Dictionary<string, string>();
        for (int k = 0; k < p.Params.Count; k++)
        {
            var (pn, type) = p.Params[k];
            // A parameter left out always raises error 201, even where SQL Server would use a
            // default declared for it.
            string val = named.TryGetValue(pn, out var x) ? x : k < pos.Count ? pos[k]
                : throw new SqlError($"Procedure or function '{p.Name}' expects parameter '@{pn}', which was not supplied.", 201);
            vars[pn] = $"CAST({val} AS {type})";
        }
        foreach (var st in p.Body)
            if (!Exec(st, vars, o, DONEINPROC)) return false;
        return true;
    }

    /// <summary>A parameter value as a PostgreSQL literal. Strings and NULL stay untyped so that PostgreSQL
    /// converts them by usage, as SQL Server converts implicitly.</summary>
    public static string Lit(object v)
    {
        var ci = CultureInfo.InvariantCulture;
        return v switch
        {
            null => "NULL",
            bool b => b ? "true" : "false",
            string s => Tsql.Quote(s),
            DateTime d => $"'{d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", ci)}'::timestamp",
            _ => ((IFormattable)v).ToString(null, ci) is var n && n.StartsWith('-') ? "(" + n + ")" : n
        };
    }
}
