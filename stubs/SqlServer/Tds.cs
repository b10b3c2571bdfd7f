// Stand-in for SQL Server: speaks TDS to the client and executes every statement on PostgreSQL.
// Tds: the TDS 7.4 side (MS-TDS): packets, PRELOGIN, LOGIN7, SQL batch, RPC and transaction manager
// requests, and the tokens of the answers (COLMETADATA, ROW, DONE, ERROR, ENVCHANGE, ...).
using System.Numerics;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

enum CK { I4, I8, Bit, Dec, DT2, Str }

/// <summary>A result column: TDS type chosen from the PostgreSQL type.</summary>
sealed class Col
{
    public string Name; public CK Kind; public bool Max; public byte Scale;

    /// <summary>
    /// Any other PostgreSQL type, such as smallint, double precision, date or bytea, falls to
    /// CK.Str and reaches the client as nvarchar text, where SQL Server would send a matching
    /// native type.
    /// </summary>
    public static CK Of(string pgType) => System.Text.RegularExpressions.Regex.Replace(pgType, @"\(.*?\)", "").Trim() switch
    {
        "integer" => CK.I4, "bigint" => CK.I8, "boolean" => CK.Bit, "numeric" => CK.Dec,
        var n when n.StartsWith("timestamp") => CK.DT2, _ => CK.Str
    };
}

/// <summary>Builds one answer (a tabular result message) and sends it in packets.</summary>
sealed class TdsOut
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS
    readonly MemoryStream m = new();
    readonly List<int> dones = [];
    public int Dones => dones.Count;
    public int Errors { get; private set; }

    public void B(int v) => m.WriteByte((byte)v);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Raw(ReadOnlySpan<byte> b) => m.Write(b);
    public void BStr(string s) { B(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    static byte[] BS(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];

    public void Done(byte token, int status, int cmd, long count) { B(token); dones.Add((int)m.Position); U16(status); U16(cmd); I64(count); }
    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void Error(int number, int severity, string msg)
    {
        if (msg.Length > 4000) msg = msg[..4000];
        Errors++;
        B(0xAA); U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + 14 + 1 + 4);
        I32(number); B(1); B(severity);
        U16(msg.Length); Raw(Encoding.Unicode.GetBytes(msg));
        BStr("STANDIN"); BStr(""); I32(1);
    }

    void Env(int type, byte[] body) { B(0xE3); U16(body.Length + 1); B(type); Raw(body); }
    public void EnvStr(int type, string now, string old) => Env(type, [.. BS(now), .. BS(old)]);
    public void EnvCollation() => Env(7, [5, .. Collation, 0]);
    /// <summary>Transaction ENVCHANGE: 8 begin (new descriptor), 9 commit, 10 rollback (old descriptor).</summary>
    public void EnvTx(int type, long id) => Env(type, type == 8 ? [8, .. BitConverter.GetBytes(id), 0] : [0, 8, .. BitConverter.GetBytes(id)]);

    public void LoginAck()
    {
        const string prog = "Microsoft SQL Server";
        B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
        B(1); Raw([0x74, 0x00, 0x00, 0x04]); BStr(prog); Raw([13, 0, 0x0F, 0xA1]); // TDS 7.4, version 13.0.4001
    }

    public void Result(Col[] cols, List<object[]> rows)
    {
        for (int i = 0; i < cols.Length; i++)
        {
            var c = cols[i];
            if (c.Kind == CK.Str) c.Max = rows.Any(r => r[i] is string s && s.Length > 4000);
            if (c.Kind == CK.Dec)
            {
                int scale = 0, digits = 1;
                foreach (var r in rows)
                    if (r[i] is decimal d)
                    {
                        int sc = (decimal.GetBits(d)[3] >> 16) & 0xFF;
                        scale = Math.Max(scale, sc);
                        digits = Math.Max(digits, decimal.Truncate(Math.Abs(d)).ToString().Length);
                    }
                c.Scale = (byte)Math.Min(scale, 38 - digits);
            }
        }
        B(0x81); U16(cols.Length);
        foreach (var c in cols)
        {
            // Every column is flagged nullable, including NOT NULL ones, which SQL Server flags as
            // not nullable.
            I32(0); U16(0x0001); // user type, flags: nullable
            switch (c.Kind)
            {
                case CK.I4: B(0x26); B(4); break;
                case CK.I8: B(0x26); B(8); break;
                case CK.Bit: B(0x68); B(1); break;
                // Precision is always 38 and the scale comes from the rows (0 when there are
                // none), so a numeric(10,2) column may arrive with another scale, unlike SQL
                // Server, which reports the declared precision and scale.
                case CK.Dec: B(0x6A); B(17); B(38); B(c.Scale); break;
                case CK.DT2: B(0x2A); B(7); break;
                case CK.Str: B(0xE7); U16(c.Max ? 0xFFFF : 8000); Raw(Collation); break;
            }
            BStr(c.Name);
        }
        foreach (var r in rows)
        {
            B(0xD1);
            for (int i = 0; i < cols.Length; i++) Value(cols[i], r[i]);
        }
    }

    void Value(Col c, object v)
    {
        if (v == null)
        {
            if (c.Kind is CK.Str) { if (c.Max) I64(-1); else U16(0xFFFF); }
            else B(0);
            return;
        }
        switch (c.Kind)
        {
            case CK.I4: B(4); I32(Convert.ToInt32(v)); break;
            case CK.I8: B(8); I64(Convert.ToInt64(v)); break;
            case CK.Bit: B(1); B((bool)v ? 1 : 0); break;
            case CK.Dec:
                {
                    var d = Math.Round((decimal)v, c.Scale);
                    var bits = decimal.GetBits(d);
                    var mag = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                    mag *= BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                    var b = new byte[16]; mag.ToByteArray(true).CopyTo(b, 0);
                    B(17); B(d >= 0 ? 1 : 0); Raw(b);
                    break;
                }
            case CK.DT2: { var t = (DateTime)v; B(8); Time5(t.TimeOfDay.Ticks); Date3(t); break; }
            case CK.Str:
                {
                    var b = Encoding.Unicode.GetBytes((string)v);
                    if (!c.Max) { U16(b.Length); Raw(b); break; }
                    I64(b.Length);
                    if (b.Length > 0) { I32(b.Length); Raw(b); }
                    I32(0);
                    break;
                }
        }
    }

    void Time5(long ticks) { I32((int)ticks); B((int)(ticks >> 32)); }
    void Date3(DateTime t) { int d = (int)(t.Date.Ticks / TimeSpan.TicksPerDay); U16(d); B(d >> 16); }

    /// <summary>Sends the answer as TDS packets of at most packetSize bytes; all DONE tokens but the last get DONE_MORE.</summary>
    public void Send(Stream s, int packetSize, int spid)
    {
        var buf = m.GetBuffer();
        foreach (var d in dones.SkipLast(1)) buf[d] |= 1;
        int len = (int)m.Length, pos = 0, id = 1;
        do
        {
            int n = Math.Min(packetSize - 8, len - pos);
            var p = new byte[n + 8];
            p[0] = 4; p[1] = (byte)(pos + n >= len ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = (byte)id++;
            Array.Copy(buf, pos, p, 8, n);
            s.Write(p);
            pos += n;
        } while (pos < len);
        s.Flush();
    }
}

/// <summary>One client connection: reads requests, answers them through its Session.</summary>
sealed class TdsConn(TcpClient client, Settings cfg)
{
    static int lastSpid = 50;
    static readonly Encoding Ansi = Encoding.GetEncoding(1252);
    readonly int spid = Interlocked.Increment(ref lastSpid);
    Stream s;
    Session db;
    int packetSize = 4096;

    public void Run()
    {
        s = client.GetStream();
        try
        {
            while (ReadMessage(out byte type, out byte status, out byte[] d))
            {
                var o = new TdsOut();
                try { Handle(type, status, d, o); }
                catch (Exception e) when (e is not IOException)
                {
                    Console.WriteLine("error: " + e);
                    o = new TdsOut(); o.Error(50000, 16, "SQL Server stand-in: " + e.Message); o.Done(Session.DONE, 2, 0, 0);
                }
                o.Send(s, packetSize, spid);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.WriteLine("connection error: " + e); }
        finally { db?.Dispose(); client.Dispose(); }
    }

    bool ReadMessage(out byte type, out byte status, out byte[] data)
    {
        var ms = new MemoryStream(); var h = new byte[8];
        type = status = 0; data = null;
        for (bool first = true; ; first = false)
        {
            if (s.ReadAtLeast(h, 8, false) < 8) return false;
            if (first) { type = h[0]; status = h[1]; }
            var b = new byte[((h[2] << 8) | h[3]) - 8];
            if (s.ReadAtLeast(b, b.Length, false) < b.Length) return false;
            ms.Write(b);
            if ((h[1] & 1) != 0) break;
        }
        data = ms.ToArray();
        return true;
    }

    void Handle(byte type, byte status, byte[] d, TdsOut o)
    {
        if ((status & 0x18) != 0) db?.Reset();
        if (db == null && type is 0x01 or 0x03 or 0x0E) throw new InvalidOperationException("not logged in");
        switch (type)
        {
            case 0x12: PreLogin(o); break;
            case 0x10: Login(d, o); break;
            case 0x01: { int p = Headers(d); db.Batch(Encoding.Unicode.GetString(d, p, d.Length - p), o); break; }
            case 0x03: Rpc(d, o); break;
            case 0x0E: Tm(d, o); break;
            // An attention (cancel) message, type 6, also lands here and gets an error, while SQL
            // Server acknowledges it with a DONE carrying the attention bit.
            default: o.Error(50000, 16, $"TDS message type {type} is not supported by the SQL Server stand-in."); o.Done(Session.DONE, 2, 0, 0); break;
        }
    }

    /// <summary>Length of ALL_HEADERS at the start of batch, RPC and transaction manager requests.</summary>
    static int Headers(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) is var n && n >= 4 && n <= d.Length ? n : 0;

    /// <summary>
    /// Answering ENCRYPT_NOT_SUP sets up no TLS, so a client that requires encryption fails to
    /// connect, while SQL Server can encrypt the connection.
    /// </summary>
    static void PreLogin(TdsOut o)
    {
        (byte id, byte[] v)[] opts = [(0, [13, 0, 0x0F, 0xA1, 0, 0]), (1, [2]), (2, [0]), (4, [0])]; // version, ENCRYPT_NOT_SUP, instance, MARS off
        int off = opts.Length * 5 + 1;
        foreach (var (id, v) in opts) { o.B(id); o.B(off >> 8); o.B(off); o.B(0); o.B(v.Length); off += v.Length; }
        o.B(0xFF);
        foreach (var (_, v) in opts) o.Raw(v);
    }

    void Login(byte[] d, TdsOut o)
    {
        string F(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        int size = BitConverter.ToInt32(d, 8);
        string database = F(68);
        // LOGIN7's user and password are never checked, and the requested database is only echoed
        // in the ENVCHANGE; every login opens the configured database, whereas SQL Server
        // authenticates and switches to the database asked for.
        try { db = new Session(cfg.PgConnection(cfg.Database)); }
        catch (Exception e)
        {
            o.Error(18456, 14, "Login failed: the stand-in cannot reach PostgreSQL: " + e.Message); o.Done(Session.DONE, 2, 0, 0);
            return;
        }
        if (size >= 512 && size <= 32767) packetSize = size;
        o.EnvStr(1, database.Length > 0 ? database : cfg.Database, "master");
        o.EnvCollation();
        o.EnvStr(2, "us_english", "");
        o.LoginAck();
        o.EnvStr(4, packetSize.ToString(), "4096");
        o.Done(Session.DONE, 0, 0, 0);
    }

    void Rpc(byte[] d, TdsOut o)
    {
        int p = Headers(d);
        while (p < d.Length)
        {
            string name;
            int nl = BitConverter.ToUInt16(d, p); p += 2;
            // Every ProcID is taken as sp_executesql and the id is skipped, whereas SQL Server
            // maps each well-known id to its own system procedure, such as sp_prepare.
            if (nl == 0xFFFF) { name = "sp_executesql"; p += 2; } // by ProcID: SqlClient's parameterized commands
            else { name = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
            p += 2; // option flags
            var pos = new List<object>(); var named = new List<(string, object)>();
            while (p < d.Length && d[p] != 0xFF && d[p] != 0xFE && d[p] != 0x80)
            {
                int len = d[p++];
                string pn = Encoding.Unicode.GetString(d, p, len * 2); p += len * 2;
                p++; // status flags
                var v = Read(d, ref p);
                if (pn.Length == 0) pos.Add(v); else named.Add((pn, v));
            }
            if (p < d.Length) p++; // batch separator
            db.Rpc(name, pos, named, o);
        }
    }

    void Tm(byte[] d, TdsOut o)
    {
        int p = Headers(d), req = BitConverter.ToUInt16(d, p);
        switch (req)
        {
            case 5: db.Begin(o); break;
            case 7: db.End(o, true); break;
            case 8: db.End(o, false); break;
            default: o.Error(50000, 16, $"Transaction manager request {req} is not supported by the SQL Server stand-in."); o.Done(Session.DONE, 2, 0, 0); return;
        }
        o.Done(Session.DONE, 0, 0, 0);
    }

    /// <summary>Reads one RPC parameter: TYPE_INFO and value, as a .NET value (null for NULL). The types SqlClient
    /// sends for the project's int, bool, decimal, DateTime and string values.</summary>
    static object Read(byte[] d, ref int p)
    {
        byte t = d[p++];
        int U16(ref int q) { q += 2; return BitConverter.ToUInt16(d, q - 2); }
        switch (t)
        {
            case 0x26 or 0x68: // INTN, BITN
                {
                    p++; int n = d[p++]; int at = p; p += n;
                    return n == 0 ? null : t == 0x68 ? d[at] != 0 : BitConverter.ToInt32(d, at);
                }
            case 0x6C: // NUMERICN
                {
                    p += 2; byte scale = d[p++]; int n = d[p++];
                    if (n == 0) return null;
                    var mag = new BigInteger(d.AsSpan(p + 1, n - 1), isUnsigned: true);
                    bool neg = d[p] == 0; p += n;
                    for (; scale > 28; scale--) mag /= 10;
                    var w = new byte[16]; mag.ToByteArray(true).CopyTo(w, 0);
                    return new decimal(BitConverter.ToInt32(w, 0), BitConverter.ToInt32(w, 4), BitConverter.ToInt32(w, 8), neg, scale);
                }
            case 0x2A: // DATETIME2N
                {
                    byte scale = d[p++]; int n = d[p++];
                    if (n == 0) return null;
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0; for (int k = tl - 1; k >= 0; k--) units = (units << 8) | d[p + k];
                    var dt = new DateTime(1, 1, 1).AddDays(d[p + tl] | (d[p + tl + 1] << 8) | (d[p + tl + 2] << 16)).AddTicks(units * (long)Math.Pow(10, 7 - scale));
                    p += n;
                    return dt;
                }
            case 0xA7 or 0xE7: // BIGVARCHAR, NVARCHAR
                {
                    int max = U16(ref p);
                    p += 5; // collation
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(d, ref p);
                    else { int n = U16(ref p); if (n == 0xFFFF) return null; b = d[p..(p + n)]; p += n; }
                    return b == null ? null : t == 0xE7 ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
                }
            default: throw new SqlError($"Parameter type 0x{t:X2} is not supported by the SQL Server stand-in.");
        }
    }

    static byte[] Plp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(d, p)) != 0; p += n) { p += 4; ms.Write(d, p, n); }
        p += 4;
        return ms.ToArray();
    }
}
