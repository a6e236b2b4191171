// Stand-in for SQL Server: one client connection (TDS session) backed by one PostgreSQL connection.
// Handles PRELOGIN, LOGIN7, SQL batches, RPC (sp_executesql and procedures by name), transaction manager
// requests, bulk load (SqlBulkCopy) and attention; every answer is computed by PostgreSQL.
using System.Buffers.Binary;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

sealed partial class Session(TcpClient client)
{
    readonly NetworkStream net = client.GetStream();
    NpgsqlConnection pg;
    int packetSize = 4096;
    string loginDb = "master", db = "master";
    bool nocount, fmtonly, inTx;
    long tranId, lastCount;
    string bulkTable;
    Writer w = new();
    byte doneToken = 0xFD;

    const byte SqlBatch = 1, Rpc = 3, Attention = 6, BulkLoad = 7, TransactionManager = 14, Login7 = 16, PreLogin = 18;
    const int CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

    public void Run()
    {
        try
        {
            while (ReadMessage() is var (type, status, body))
            {
                // Status 0x08 resets the session and 0x10 resets it but keeps an open transaction,
                // as in TDS; the reset here restores only the database, NOCOUNT, FMTONLY, the
                // search path, the date style and the time zone, not the other session settings
                // SQL Server restores.
                if ((status & 0x08) != 0 || (status & 0x10) != 0) Reset((status & 0x10) != 0);
                w = new Writer();
                switch (type)
                {
                    case PreLogin: PreLoginReply(); break;
                    case Login7: if (!Login(body)) { Send(); return; } break;
                    case SqlBatch: Guarded(() => { var r = new Reader(body); r.SkipAllHeaders(); Batch(r.Ucs2((body.Length - r.Pos) / 2), new()); }); break;
                    case Rpc: Guarded(() => RpcRequest(new Reader(body))); break;
                    case TransactionManager: Guarded(() => TransactionRequest(new Reader(body))); break;
                    case BulkLoad: Guarded(() => Bulk(new Reader(body))); break;
                    case Attention: w.Done(0xFD, Writer.DoneAttn, 0, 0); break;
                    default: throw new NotSupportedException($"TDS message type {type}");
                }
                Send();
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"session ended: {e}"); }
        finally { pg?.Dispose(); client.Dispose(); }
    }

    // ---------------------------------------------------------------- packets

    (byte type, byte status, byte[] body)? ReadMessage()
    {
        var body = new MemoryStream();
        var head = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!ReadExact(head)) return null;
            if (first) { type = head[0]; status = head[1]; }
            var part = new byte[BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2)) - 8];
            if (!ReadExact(part)) return null;
            body.Write(part);
            if ((head[1] & 0x01) != 0) return (type, status, body.ToArray());
        }
    }

    bool ReadExact(byte[] buf)
    {
        for (int got = 0, n; got < buf.Length; got += n)
            if ((n = net.Read(buf, got, buf.Length - got)) == 0) return false;
        return true;
    }

    /// <summary>Sends the token stream built in w as a tabular result, split into packets of the agreed size.</summary>
    void Send(byte type = 0x04)
    {
        var data = w.ToArray();
        int max = packetSize - 8, id = 1, at = 0;
        do
        {
            int n = Math.Min(max, data.Length - at);
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(at + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
            p[6] = (byte)id++;
            Array.Copy(data, at, p, 8, n);
            net.Write(p);
            at += n;
        } while (at < data.Length);
        w = new Writer();
    }

    // ---------------------------------------------------------------- login

    void PreLoginReply()
    {
        // VERSION, ENCRYPTION (2 = not supported: no TLS at all), INSTOPT, THREADID, MARS; then the terminator.
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.U8(i).U8(offset >> 8).U8(offset & 0xFF).U8(0).U8(data[i].Length);
            offset += data[i].Length;
        }
        w.U8(0xFF);
        foreach (var d in data) w.Bytes(d);
    }

    bool Login(byte[] body)
    {
        var r = new Reader(body);
        packetSize = Math.Clamp(BinaryPrimitives.ReadInt32LittleEndian(body.AsSpan(8)), 512, 32767);
        bool extension = (body[27] & 0x10) != 0;
        string Field(int at) { r.Pos = BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(at)); return r.Ucs2(BinaryPrimitives.ReadUInt16LittleEndian(body.AsSpan(at + 2))); }
        string requested = Field(68);
        loginDb = requested.Length > 0 ? requested : "master";

        pg = new NpgsqlConnection(Program.PgConnectionString);
        pg.Open();
        if (Scalar("SELECT NOT EXISTS (SELECT 1 FROM pg_proc WHERE proname = 'tsql_date' AND pronamespace = 'public'::regnamespace)") is true) Program.CreateCompatFunctions(pg);
        if (!SchemaExists(loginDb) && !loginDb.Equals("master", StringComparison.OrdinalIgnoreCase))
        {
            w.Error(4060, 11, $"Cannot open database \"{loginDb}\" requested by the login. The login failed.", Program.ServerName);
            w.Done(0xFD, Writer.DoneError, 0, 0);
            return false;
        }
        Reset(false);
        w.EnvChange(1, loginDb, "master");
        w.EnvChangeBytes(7, T.Collation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        w.Sized(0xAD, a => a.U8(1).Bytes(new byte[] { 0x74, 0, 0, 0x04 }).BVarChar("Microsoft SQL Server").Bytes(new byte[] { 15, 0, 0x07, 0xD0 }));
        if (extension) w.U8(0xAE).U8(0xFF);
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        return true;
    }

    bool SchemaExists(string name) =>
        Scalar("SELECT count(*) FROM pg_namespace WHERE nspname = lower($1)", name) is long n && n > 0;

    /// <summary>The session's start state (also what a pooled connection's reset gives back).</summary>
    void Reset(bool keepTransaction)
    {
        if (inTx && !keepTransaction) { Execute("ROLLBACK"); inTx = false; }
        db = loginDb;
        nocount = fmtonly = false;
        string zone = TimeZoneInfo.Local.Id;
        Execute($"SET search_path = {Ident(SchemaExists(db) ? db : "public")}, public; SET DateStyle = 'ISO, MDY'");
        try { Execute($"SET TimeZone = '{zone.Replace("'", "")}'"); } catch (PostgresException) { }
    }

    static string Ident(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "") + "\"";

    // ---------------------------------------------------------------- requests

    /// <summary>Runs a request; a failure becomes an ERROR token (the client's SqlException) and a final DONE.</summary>
    void Guarded(Action request)
    {
        doneToken = 0xFD;
        try { request(); }
        catch (Exception e)
        {
            if (Program.Trace || e is not PostgresException) Console.Error.WriteLine($"error: {e.Message}");
            string msg = e is PostgresException p ? p.MessageText : e.Message;
            // Every PostgreSQL error is reported as number 50000 and every other failure as 2812,
            // unlike SQL Server, which gives each kind of error its own number.
            int number = e is PostgresException ? 50000 : 2812;
            if (e is NpgsqlException && pg.FullState.HasFlag(System.Data.ConnectionState.Broken)) throw;
            // The severity is always 16, where SQL Server's severity depends on the error.
            w.Error(number, 16, msg, Program.ServerName);
            w.Done(doneToken == 0xFF ? (byte)0xFE : (byte)0xFD, Writer.DoneError, 0, 0);
        }
    }

    /// <summary>A SQL batch (or sp_executesql's statement): each statement in turn, then a final DONE.</summary>
    void Batch(string sql, List<object> values, Dictionary<string, int> names = null)
    {
        if (Program.Trace) Console.Error.WriteLine($"[{db}] {sql}");
        foreach (var stmt in Rewrite.Split(Rewrite.Tokenize(sql))) Statement(stmt, values, names ?? new());
        if (doneToken == 0xFD) w.Done(0xFD, 0, 0, 0);
    }

    void RpcRequest(Reader r)
    {
        r.SkipAllHeaders();
        while (!r.End)
        {
            int nameLen = r.U16();
            // Of the numbered system procedures, only 10 (sp_executesql) is run. Any other id
            // becomes a name like "#proc12", which no procedure has, so the request fails.
            string proc = nameLen == 0xFFFF ? r.U16() switch { 10 => "sp_executesql", var id => $"#proc{id}" } : r.Ucs2(nameLen);
            r.U16();
            var args = new List<(string Name, object Value)>();
            while (!r.End && r.Buf[r.Pos] != 0xFF && r.Buf[r.Pos] != 0x80 && r.Buf[r.Pos] != 0xFE)
            {
                string name = r.BVarChar(); r.U8();
                args.Add((name, r.Value(r.TypeInfo(), false)));
            }
            if (!r.End) r.U8();
            doneToken = 0xFF;
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var names = new Dictionary<string, int>();
                for (int i = 2; i < args.Count; i++) names[args[i].Name.TrimStart('@').ToLowerInvariant()] = i - 1;
                Batch((string)args[0].Value, args.Skip(2).Select(a => a.Value).ToList(), names);
            }
            else
                Procedure(proc, args.Select((a, i) => (a.Name.Length > 0 ? a.Name.TrimStart('@') : null, "$" + (i + 1))).ToList(),
                          args.Select(a => a.Value).ToList());
            // The RETURNSTATUS token always carries 0, unlike SQL Server, which sends the
            // procedure's RETURN value.
            w.U8(0x79).I32(0);
            w.Done(0xFE, 0, 0, 0);
        }
    }

    void TransactionRequest(Reader r)
    {
        r.SkipAllHeaders();
        int request = r.U16();
        var id = BitConverter.GetBytes(tranId);
        switch (request)
        {
            case 5: // begin
                Execute("BEGIN"); inTx = true;
                w.EnvChangeBytes(8, BitConverter.GetBytes(++tranId), Array.Empty<byte>());
                break;
            case 7: // commit
                Execute("COMMIT"); inTx = false;
                w.EnvChangeBytes(9, Array.Empty<byte>(), id);
                break;
            case 8: // rollback, whole or to a savepoint
            {
                string name = r.BVarChar();
                if (name.Length > 0) { Execute($"ROLLBACK TO SAVEPOINT {Ident(name)}"); break; }
                Execute("ROLLBACK"); inTx = false;
                w.EnvChangeBytes(10, Array.Empty<byte>(), id);
                break;
            }
            case 9: // save
                Execute($"SAVEPOINT {Ident(r.BVarChar())}");
                break;
            default: throw new NotSupportedException($"transaction manager request {request}");
        }
        w.Done(0xFD, 0, 0, 0);
    }

    // ---------------------------------------------------------------- statements

    void Statement(List<Tok> t, List<object> values, Dictionary<string, int> names)
    {
        var sig = t.Where(Rewrite.Sig).ToList();
        string first = sig[0].Upper, second = sig.Count > 1 ? sig[1].Upper : "";
        switch (first)
        {
            case "SET": Set(sig); return;
            case "USE": Use(sig[1].Text.Trim('"')); return;
            case "IF": If(t, values, names); return;
            case "EXEC" or "EXECUTE": Exec(t); return;
            case "BACKUP": BackupDatabase.Run(this, sig, values, names); Done(0, -1); return;
            // BEGIN TRAN does not nest here: a second BEGIN inside an open transaction leaves the
            // same single PostgreSQL transaction, and one COMMIT or ROLLBACK ends it, where SQL
            // Server counts nested BEGIN TRAN.
            case "BEGIN" when second is "TRAN" or "TRANSACTION" || sig.Count == 1: Execute("BEGIN"); inTx = true; Done(0, -1); return;
            case "BEGIN":
            {
                int from = t.IndexOf(sig[0]) + 1, to = t.LastIndexOf(sig[^1]);
                foreach (var s in Rewrite.Split(t.GetRange(from, to - from))) Statement(s, values, names);
                return;
            }
            case "COMMIT": Execute("COMMIT"); inTx = false; Done(0, -1); return;
            case "ROLLBACK": Execute("ROLLBACK"); inTx = false; Done(0, -1); return;
            case "INSERT" when second == "BULK":
                bulkTable = Rewrite.ToPg(t.GetRange(t.IndexOf(sig[2]), t.IndexOf(sig.First(x => x.IsOp("("))) - t.IndexOf(sig[2])), new()).Trim();
                Done(0, -1);
                return;
        }
        if (first == "INSERT") t = SkipIdentityColumns(t);
        Rewrite.SysVar = SysVar;
        Run(Rewrite.ToPg(t, names), values, first switch { "SELECT" => CmdSelect, "INSERT" => CmdInsert, "UPDATE" => CmdUpdate, "DELETE" => CmdDelete, _ => 0 });
    }

    /// <summary>INSERT [INTO] T VALUES/SELECT without a column list: as in SQL Server, the values go to the
    /// columns other than T's identity column.</summary>
    List<Tok> SkipIdentityColumns(List<Tok> t)
    {
        int i = Rewrite.Next(t, t.FindIndex(Rewrite.Sig));
        if (i < t.Count && t[i].Is("INTO")) i = Rewrite.Next(t, i);
        int from = i;
        while (i < t.Count && (t[i].IsOp(".") || t[i].Kind is K.Ident or K.QIdent) && !t[i].Is("VALUES") && !t[i].Is("SELECT")) i = Rewrite.Next(t, i);
        if (i >= t.Count || !(t[i].Is("VALUES") || t[i].Is("SELECT")) || from == i) return t;
        string table = Rewrite.ToPg(t.GetRange(from, i - from), new()).Trim();
        var cols = Scalar("SELECT string_agg(quote_ident(attname::text), ', ' ORDER BY attnum) FILTER (WHERE attidentity = '') " +
                          "FROM pg_attribute WHERE attrelid = to_regclass($1) AND attnum > 0 AND NOT attisdropped HAVING bool_or(attidentity <> '')", table);
        if (cols is not string list) return t;
        var copy = new List<Tok>(t);
        copy.Insert(i, new Tok(K.Ws, $" ({list}) "));
        return copy;
    }

    string SysVar(string name) => name switch
    {
        "@@TRANCOUNT" => inTx ? "1" : "0",
        "@@ROWCOUNT" => lastCount.ToString(),
        "@@IDENTITY" => "lastval()",
        "@@VERSION" => "version()",
        "@@SPID" => "pg_backend_pid()",
        "@@SERVERNAME" => "'" + Program.ServerName + "'",
        "@@ERROR" => "0",
        _ => throw new NotSupportedException($"{name} is not served by this stand-in"),
    };

    void Set(List<Tok> s)
    {
        string what = s[1].Upper, value = s.Count > 2 ? s[2].Upper : "";
        if (s[1].Kind == K.Var) throw new NotSupportedException("T-SQL variables are not served by this stand-in");
        // SET options other than NOCOUNT, FMTONLY and DATEFORMAT get a DONE and are otherwise
        // ignored, where SQL Server applies them. For DATEFORMAT, only the first letter of the
        // value picks the PostgreSQL DateStyle order.
        if (what == "NOCOUNT") nocount = value == "ON";
        else if (what == "FMTONLY") fmtonly = value == "ON";
        else if (what == "DATEFORMAT") Execute($"SET DateStyle = 'ISO, {(value.StartsWith("D") ? "DMY" : value.StartsWith("Y") ? "YMD" : "MDY")}'");
        Done(0, -1);
    }

    void Use(string name)
    {
        // A database that does not exist reaches the client as error 2812 (through Guarded),
        // unlike SQL Server, which reports it as error 911.
        if (!SchemaExists(name)) throw new NotSupportedException($"Database '{name}' does not exist.");
        Execute($"SET search_path = {Ident(name)}, public");
        w.EnvChange(1, name, db);
        db = name;
        Done(0, -1);
    }

    /// <summary>IF [NOT] EXISTS (...) / IF condition: the condition is asked of PostgreSQL, then one branch runs.</summary>
    void If(List<Tok> t, List<object> values, Dictionary<string, int> names)
    {
        int i = t.FindIndex(Rewrite.Sig), body = Rewrite.Next(t, i);
        while (body < t.Count && !(t[body].Kind == K.Ident && IsStatementStart(t[body])))
            body = t[body].IsOp("(") ? Rewrite.Next(t, Rewrite.Close(t, body)) : Rewrite.Next(t, body);
        var cond = t.GetRange(i + 1, body - i - 1);
        int bodyEnd = Rewrite.Statement(t, body), elseAt = Rewrite.Next(t, bodyEnd - 1);
        Rewrite.SysVar = SysVar;
        string test = "SELECT CASE WHEN " + Rewrite.ToPg(cond, names) + " THEN 1 ELSE 0 END";
        bool yes = Convert.ToInt32(Scalar(test, values.ToArray())) == 1;
        if (yes) Statement(t.GetRange(body, bodyEnd - body), values, names);
        else if (elseAt < t.Count && t[elseAt].Is("ELSE"))
        {
            int from = Rewrite.Next(t, elseAt);
            Statement(t.GetRange(from, Rewrite.Statement(t, from) - from), values, names);
        }
    }

    static bool IsStatementStart(Tok k) => k.Upper is "INSERT" or "UPDATE" or "DELETE" or "SELECT" or "SET" or "EXEC" or "EXECUTE"
        or "BEGIN" or "RETURN" or "PRINT" or "RAISERROR" or "TRUNCATE" or "DECLARE";

    /// <summary>EXEC proc args in a batch; the bulk-copy metadata procedure is answered from pg_attribute.</summary>
    void Exec(List<Tok> t)
    {
        var sig = t.Where(Rewrite.Sig).ToList();
        int nameEnd = 1;
        while (nameEnd < sig.Count && (sig[nameEnd].IsOp(".") || sig[nameEnd].Kind is K.Ident or K.QIdent && (nameEnd == 1 || sig[nameEnd - 1].IsOp("."))))
            nameEnd++;
        var nameToks = sig.GetRange(1, nameEnd - 1);
        string proc = nameToks.Last().Text;
        string catalog = nameToks.Count > 1 && nameToks[0].Kind != K.Op ? nameToks[0].Text : null;
        if (proc.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase))
        {
            string table = sig[nameEnd].Text[1..^1].Replace("''", "'").Split('.').Last().Trim('[', ']');
            Run("SELECT a.attnum::int AS colid, a.attname::text AS name, NULL::bytea AS tds_collation_100, NULL::text AS collation_100 " +
                "FROM pg_attribute a WHERE a.attrelid = to_regclass($1) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum",
                new List<object> { (catalog != null ? catalog + "." : "") + table }, CmdSelect);
            return;
        }
        var args = new List<(string, string)>();
        var rest = t.Skip(t.IndexOf(sig[nameEnd - 1]) + 1).ToList();
        foreach (var a in SplitArgs(rest))
        {
            var s = a.Where(Rewrite.Sig).ToList();
            if (s.Count > 2 && s[0].Kind == K.Var && s[1].IsOp("=")) args.Add((s[0].Text[1..], Rewrite.ToPg(a.Skip(a.IndexOf(s[1]) + 1).ToList(), new())));
            else if (s.Count > 0) args.Add((null, Rewrite.ToPg(a, new())));
        }
        Procedure(Rewrite.Text(nameToks).Replace("..", "."), args, new());
    }

    static List<List<Tok>> SplitArgs(List<Tok> t)
    {
        var list = new List<List<Tok>> { new() };
        int depth = 0;
        foreach (var k in t)
        {
            if (k.IsOp("(")) depth++; else if (k.IsOp(")")) depth--;
            if (depth == 0 && k.IsOp(",")) list.Add(new()); else list[^1].Add(k);
        }
        return list;
    }

    /// <summary>A stored procedure by name: a PostgreSQL procedure (CALL) or function (its rows, if any).</summary>
    void Procedure(string name, List<(string Name, string Expr)> args, List<object> values)
    {
        string pgName = Rewrite.ToPg(Rewrite.Tokenize(name), new()).Trim();
        string simple = pgName.Split('.').Last().Trim('"').ToLowerInvariant();
        using var cmd = new NpgsqlCommand("SELECT p.prokind::text, p.prorettype = 'void'::regtype FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace " +
                                          "WHERE p.proname = $1 AND n.nspname = ANY(current_schemas(true)) LIMIT 1", pg);
        cmd.Parameters.Add(new NpgsqlParameter { Value = simple });
        string kind = null; bool isVoid = false;
        using (var rd = cmd.ExecuteReader()) if (rd.Read()) { kind = rd.GetString(0); isVoid = rd.GetBoolean(1); }
        if (kind == null) throw new NotSupportedException($"Could not find stored procedure '{name}'.");
        string list = string.Join(", ", args.Select(a => a.Name != null ? $"{a.Name.ToLowerInvariant()} => {a.Expr}" : a.Expr));
        if (kind == "p") Run($"CALL {pgName}({list})", values, 0, rows: false);
        else Run(isVoid ? $"SELECT {pgName}({list})" : $"SELECT * FROM {pgName}({list})", values, CmdSelect, rows: !isVoid);
    }

    // ---------------------------------------------------------------- running on PostgreSQL

    void Done(int curCmd, long count)
    {
        int status = Writer.DoneMore | (count >= 0 && !nocount ? Writer.DoneCount : 0) | (inTx ? Writer.DoneInXact : 0);
        w.Done(doneToken, status, curCmd, Math.Max(count, 0));
    }

    /// <summary>One statement on PostgreSQL: its rows (if it returns any) and its DONE with the row count.
    /// Inside a transaction a savepoint keeps a failing statement from aborting the whole transaction, as in SQL Server.</summary>
    void Run(string sql, List<object> values, int curCmd, bool rows = true)
    {
        if (fmtonly)
        {
            if (curCmd != CmdSelect) { Done(0, -1); return; }
            sql = $"SELECT * FROM ({sql}) AS fmtonly LIMIT 0";
        }
        if (Program.Trace) Console.Error.WriteLine($"  pg: {sql}");
        if (inTx) Execute("SAVEPOINT tds_statement");
        try
        {
            using var cmd = new NpgsqlCommand(sql, pg);
            foreach (var v in values) cmd.Parameters.Add(Parameter(v));
            using var rd = cmd.ExecuteReader();
            long count = -1;
            bool returnsRows = rd.FieldCount > 0 && rows;
            if (returnsRows) count = Results.Write(w, rd);
            else while (rd.Read()) { }
            rd.Close();
            if (count < 0) count = rd.RecordsAffected;
            lastCount = Math.Max(count, 0);
            if (inTx) Execute("RELEASE SAVEPOINT tds_statement");
            Done(returnsRows ? CmdSelect : curCmd, count);
        }
        catch (PostgresException) when (inTx)
        {
            Execute("ROLLBACK TO SAVEPOINT tds_statement");
            throw;
        }
    }

    /// <summary>Parameter values go as untyped text so PostgreSQL reads them as the column or operator needs
    /// (as SQL Server converts implicitly); binary values go as bytea.</summary>
    public static NpgsqlParameter Parameter(object v) => v switch
    {
        null or DBNull => new NpgsqlParameter { Value = DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown },
        byte[] b => new NpgsqlParameter { Value = b, NpgsqlDbType = NpgsqlDbType.Bytea },
        DateTime d => Untyped(d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture)),
        bool b => Untyped(b ? "1" : "0"),
        TimeSpan ts => Untyped(ts.ToString("c", CultureInfo.InvariantCulture)),
        decimal m => Untyped((m / 1.000000000000000000000000000000000m).ToString(CultureInfo.InvariantCulture)),
        double d => Untyped(d.ToString("R", CultureInfo.InvariantCulture)),
        float f => Untyped(f.ToString("R", CultureInfo.InvariantCulture)),
        _ => Untyped(Convert.ToString(v, CultureInfo.InvariantCulture)),
    };

    static NpgsqlParameter Untyped(string s) => new() { Value = s, NpgsqlDbType = NpgsqlDbType.Unknown };

    public void Execute(string sql)
    {
        using var cmd = new NpgsqlCommand(sql, pg);
        cmd.ExecuteNonQuery();
    }

    public object Scalar(string sql, params object[] values)
    {
        using var cmd = new NpgsqlCommand(sql, pg);
        foreach (var v in values) cmd.Parameters.Add(Parameter(v));
        return cmd.ExecuteScalar();
    }

    // ---------------------------------------------------------------- bulk load

    /// <summary>The rows SqlBulkCopy sends after "insert bulk T (...)": COLMETADATA, then ROW tokens, inserted into T.</summary>
    void Bulk(Reader r)
    {
        if (bulkTable == null) throw new NotSupportedException("bulk load without insert bulk");
        if (r.U8() != 0x81) throw new NotSupportedException("bulk load without COLMETADATA");
        var cols = new List<ColType>();
        for (int n = r.U16(), i = 0; i < n; i++)
        {
            r.U32(); r.U16();
            var c = r.TypeInfo();
            if (c.LongLen) for (int parts = r.U8(), p = 0; p < parts; p++) r.UsVarChar();
            c.Name = r.BVarChar();
            cols.Add(c);
        }
        string sql = $"INSERT INTO {bulkTable} ({string.Join(", ", cols.Select(c => "\"" + c.Name + "\""))}) " +
                     $"VALUES ({string.Join(", ", cols.Select((_, i) => "$" + (i + 1)))})";
        bool own = !inTx;
        if (own) Execute("BEGIN");
        long count = 0;
        try
        {
            while (!r.End && r.U8() == 0xD1)
            {
                using var cmd = new NpgsqlCommand(sql, pg);
                foreach (var c in cols) cmd.Parameters.Add(Parameter(r.Value(c, true)));
                cmd.ExecuteNonQuery();
                count++;
            }
            if (own) Execute("COMMIT");
        }
        catch { if (own) Execute("ROLLBACK"); throw; }
        finally { bulkTable = null; }
        w.Done(0xFD, Writer.DoneCount, 0, count);
    }
}
