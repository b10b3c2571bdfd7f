// Stand-in for SQL Server: speaks TDS to the client and executes every statement on PostgreSQL.
// Program: settings, a fresh PostgreSQL database with the helper functions T-SQL needs, the project's
// schema script (batches split by GO lines) run through the translator, then the TCP listener.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Npgsql;

namespace SqlServerStandIn;

/// <summary>Settings from appsettings.json beside the program, overridden by "--Name value" arguments.</summary>
sealed class Settings
{
    public int Port = 14330, PgPort = 54329;
    public string PgHost = "127.0.0.1", PgUser = "postgres", PgPassword = "", Database = "weldara", SchemaFile = "";
    public bool Verbose = false;

    public string PgConnection(string db) =>
        $"Host={PgHost};Port={PgPort};Username={PgUser};Password={PgPassword};Database={db};Include Error Detail=true;Maximum Pool Size=200"
        + (TimeZoneInfo.Local.Id.Contains('/') || TimeZoneInfo.Local.Id == "UTC" ? $";Timezone={TimeZoneInfo.Local.Id}" : "");

    public static Settings Load(string[] args)
    {
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string file = Path.Combine(AppContext.BaseDirectory, "appsettings.json");
        if (File.Exists(file))
            foreach (var p in JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement.EnumerateObject())
                values[p.Name] = p.Value.ToString();
        for (int i = 0; i < args.Length; i++)
        {
            var a = args[i].TrimStart('-'); int eq = a.IndexOf('=');
            if (eq > 0) values[a[..eq]] = a[(eq + 1)..];
            else if (i + 1 < args.Length) values[a] = args[++i];
        }
        var s = new Settings();
        foreach (var f in typeof(Settings).GetFields())
            if (values.TryGetValue(f.Name, out var v)) f.SetValue(s, Convert.ChangeType(v, f.FieldType));
        return s;
    }
}

static class Program
{
    /// <summary>What T-SQL has and PostgreSQL lacks: text '+', bit compared with 1, int COUNT, and the
    /// T-SQL functions the translator leaves by name.</summary>
    const string Prelude = """
        CREATE FUNCTION tsql_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
        CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_concat);
        CREATE FUNCTION tsql_beq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
        CREATE FUNCTION tsql_ieq(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
        CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_beq);
        CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_ieq);
        UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
        CREATE AGGREGATE tcount(*) (SFUNC = int8inc, STYPE = int8, FINALFUNC = int4, INITCOND = '0');
        CREATE AGGREGATE tcount("any") (SFUNC = int8inc_any, STYPE = int8, FINALFUNC = int4, INITCOND = '0');
        CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp';
        CREATE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT length(rtrim($1, ' '))$$;
        CREATE FUNCTION datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT octet_length($1)';
        CREATE FUNCTION charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos($2, $1)';
        CREATE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';
        CREATE FUNCTION scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS
          'BEGIN RETURN lastval(); EXCEPTION WHEN OTHERS THEN RETURN NULL; END';
        CREATE FUNCTION serverproperty(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT CASE lower($1) WHEN 'engineedition' THEN '3' END$$;
        """;

    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var cfg = Settings.Load(args);
        Session.Verbose = cfg.Verbose;
        try { Setup(cfg); }
        catch (Exception e) { Console.Error.WriteLine("SQL Server stand-in: setup failed: " + e.Message); return 1; }
        // Only the loopback address is bound, so other machines cannot connect, unlike SQL Server,
        // which can accept remote TCP connections.
        var listener = new TcpListener(IPAddress.Loopback, cfg.Port);
        try { listener.Start(); }
        catch (SocketException e) { Console.Error.WriteLine($"SQL Server stand-in: cannot listen on 127.0.0.1:{cfg.Port}: {e.Message}"); return 1; }
        Console.WriteLine($"ready: SQL Server stand-in listening on 127.0.0.1:{cfg.Port} (PostgreSQL {cfg.PgHost}:{cfg.PgPort}, database {cfg.Database})");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(new TdsConn(client, cfg).Run) { IsBackground = true }.Start();
        }
    }

    /// <summary>Drops and creates the database, defines the helpers, runs the schema script through the translator.</summary>
    static void Setup(Settings cfg)
    {
        using (var admin = new NpgsqlConnection(cfg.PgConnection("postgres")))
        {
            admin.Open();
            void Admin(string sql) { using var c = new NpgsqlCommand(sql, admin); c.ExecuteNonQuery(); }
            // Every start drops the database with its data and builds it again from the schema
            // script, while a SQL Server database keeps its contents across restarts.
            Admin($"DROP DATABASE IF EXISTS {cfg.Database} WITH (FORCE)");
            try { Admin($"CREATE DATABASE {cfg.Database} TEMPLATE template0 ENCODING 'UTF8' LOCALE_PROVIDER icu ICU_LOCALE 'und' LOCALE 'C.UTF-8'"); }
            catch (PostgresException) { Admin($"CREATE DATABASE {cfg.Database}"); }
        }
        using var s = new Session(cfg.PgConnection(cfg.Database));
        s.Pg(Prelude);
        if (!File.Exists(cfg.SchemaFile)) { Console.WriteLine($"warning: schema script '{cfg.SchemaFile}' not found; the database starts empty"); return; }
        int batches = 0, errors = 0;
        var batch = new StringBuilder();
        void Flush()
        {
            if (batch.ToString().Trim().Length == 0) return;
            var o = new TdsOut();
            s.Batch(batch.ToString(), o);
            batches++; errors += o.Errors;
            batch.Clear();
        }
        // A count after GO is accepted by the pattern, but the batch still runs once, whereas
        // sqlcmd and SSMS repeat it that many times.
        foreach (var line in File.ReadLines(cfg.SchemaFile))
            if (System.Text.RegularExpressions.Regex.IsMatch(line, @"^\s*GO\s*(\d+\s*)?;?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) Flush();
            else batch.AppendLine(line);
        Flush();
        Console.WriteLine($"schema {cfg.SchemaFile}: {batches} batches, {errors} errors, {Session.Procs.Count} procedures");
    }
}
