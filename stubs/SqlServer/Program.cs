// Stand-in for Microsoft SQL Server: listens for TDS on 127.0.0.1:1433 and hands every request to MariaDB.
// Each client connection gets its own MariaDB session (MySqlConnector). The login (SQL or Windows/SSPI) is
// accepted as it is; SQL batches and sp_executesql run as they come; a stored procedure called by name runs as
// CALL with its declared parameters in order, and its OUT parameter ReturnValue becomes the return status.
// Usage: mono SqlServerStandIn.exe ["MariaDB connection string"]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

static class Program
{
    static int Main(string[] args)
    {
        var given = args.Length > 0 ? args[0] : "Server=127.0.0.1;Port=3306;User ID=root;Database=ObvoVio;";
        var cs = new MySqlConnectionStringBuilder(given)
        {
            AllowUserVariables = true,     // procedure OUT parameters come back through @variables
            Pooling = false,               // one MariaDB session per TDS connection, however many are open
            GuidFormat = MySqlGuidFormat.None,  // char(36) stays a string
            ConvertZeroDateTime = true,
        };
        if (!given.ToLowerInvariant().Contains("charset") && !given.ToLowerInvariant().Contains("character set")) cs.CharacterSet = "utf8mb4";

        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start(100);
        Log(0, "listening on 127.0.0.1:1433, MariaDB " + cs.Server + ":" + cs.Port + "/" + cs.Database);
        for (int id = 1; ; id++)
        {
            var client = listener.AcceptTcpClient();
            var session = new Session(client, cs.ConnectionString, id);
            new Thread(session.Run) { IsBackground = true, Name = "tds" + id }.Start();
        }
    }

    public static void Log(int id, string text)
    {
        text = Regex.Replace(text, @"\s+", " ").Trim();
        if (text.Length > 160) text = text.Substring(0, 157) + "...";
        Console.Out.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " #" + id + " " + text);
        Console.Out.Flush();
    }
}

sealed class Param { public string Name; public object Value; }
sealed class ProcParam { public string Name, Mode, Type; }

sealed class Session
{
    const string ServerName = "SQLSTANDIN";
    const string ReturnValueColumn = "__ReturnValue__";
    // declared parameters of procedures, by database and name; kept a few seconds because
    // the project's scripts may define the procedures anew while the stand-in runs
    static readonly ConcurrentDictionary<string, Tuple<DateTime, List<ProcParam>>> procedures =
        new ConcurrentDictionary<string, Tuple<DateTime, List<ProcParam>>>();

    readonly TcpClient client;
    readonly Stream net;
    readonly TdsWriter w;
    readonly string mariaConnectionString;
    readonly int id;
    MySqlConnection db;
    string dbConnectionString, database;
    DateTime lastUse = DateTime.UtcNow;

    public Session(TcpClient client, string mariaConnectionString, int id)
    {
        this.client = client; this.mariaConnectionString = mariaConnectionString; this.id = id;
        client.NoDelay = true;
        net = client.GetStream();
        w = new TdsWriter(net, (ushort)(50 + id % 30000));
    }

    public void Run()
    {
        try
        {
            byte type;
            for (byte[] message; (message = ReadMessage(out type)) != null; )
            {
                switch (type)
                {
                    case Tds.PreLogin: PreLogin(); break;
                    case Tds.Login7: if (!Login(new Payload(message))) return; break;
                    case Tds.SqlBatch: Batch(new Payload(message)); break;
                    case Tds.Rpc: Rpc(new Payload(message)); break;
                    case Tds.Attention:
                        Program.Log(id, "attention");
                        w.Done(Tds.TokDone, Tds.DoneAttn, 0, 0); w.EndMessage();
                        break;
                    default:
                        Program.Log(id, "unsupported TDS packet type " + type);
                        w.Error(40000, 1, 16, "The SQL Server stand-in does not support TDS packet type " + type + ".", ServerName, "");
                        w.Done(Tds.TokDone, Tds.DoneError, 0, 0); w.EndMessage();
                        break;
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (Exception e) { Program.Log(id, "session failed: " + e); }
        finally
        {
            if (db != null) db.Dispose();
            client.Close();
            Program.Log(id, "closed");
        }
    }

    // A whole request message: packets up to the one with the end-of-message bit. Null once the client is gone.
    byte[] ReadMessage(out byte type)
    {
        type = 0;
        var body = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header, 8)) return null;
            type = header[0];
            int length = header[2] << 8 | header[3];
            var data = new byte[Math.Max(0, length - 8)];
            if (!ReadExactly(data, data.Length)) return null;
            body.Write(data, 0, data.Length);
            if ((header[1] & 0x01) != 0) return body.ToArray();   // status bit 0x08 (reset connection) is ignored
        }
    }

    bool ReadExactly(byte[] buffer, int count)
    {
        for (int got = 0, n; got < count; got += n)
            if ((n = net.Read(buffer, got, count - got)) <= 0) return false;
        return true;
    }

    // PRELOGIN answer: version 14.0.1000, encryption not supported, no MARS
    void PreLogin()
    {
        w.Raw(new byte[] {
            0x00, 0, 26, 0, 6,    // VERSION at 26, 6 bytes
            0x01, 0, 32, 0, 1,    // ENCRYPTION at 32
            0x02, 0, 33, 0, 1,    // INSTOPT at 33
            0x03, 0, 34, 0, 0,    // THREADID: empty
            0x04, 0, 34, 0, 1,    // MARS at 34
            0xFF,
            14, 0, 0x03, 0xE8, 0, 0,
            0x02,                 // ENCRYPT_NOT_SUP
            0x00,
            0x00 });
        w.EndMessage();
    }

    // LOGIN7: any login is accepted (the real server trusts the Windows login); open the MariaDB session
    bool Login(Payload p)
    {
        int packetSize = Math.Max(512, Math.Min(32767, p.I32At(8)));
        string user = p.StrAt(40), app = p.StrAt(48), requested = p.StrAt(68);
        int sspi = p.U16At(80);
        Program.Log(id, "login " + (sspi > 0 ? "windows (SSPI " + sspi + " bytes)" : "user " + user) + " app '" + app + "' database '" + requested + "'");
        var cs = new MySqlConnectionStringBuilder(mariaConnectionString);
        if (requested != "") cs.Database = requested;
        try
        {
            dbConnectionString = cs.ConnectionString;
            db = new MySqlConnection(dbConnectionString);
            db.Open();
            database = db.Database;
        }
        catch (Exception e)
        {
            Program.Log(id, "login failed: " + e.Message);
            w.Error(4060, 1, 11, "Cannot open database \"" + requested + "\" requested by the login. The login failed. (MariaDB: " + e.Message + ")", ServerName, "");
            w.Done(Tds.TokDone, Tds.DoneError, 0, 0); w.EndMessage();
            return false;
        }
        w.EnvChange(1, database, "master");
        w.EnvChangeCollation();
        w.EnvChange(2, "us_english", "");
        w.LoginAck("Microsoft SQL Server");
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(Tds.TokDone, 0, 0, 0);
        w.EndMessage();
        w.PacketSize = packetSize;
        return true;
    }

    void Batch(Payload p)
    {
        p.SkipAllHeaders();
        string sql = p.RestUnicode();
        Program.Log(id, "batch: " + sql);
        try
        {
            EnsureConnected();
            Forward(new MySqlCommand(Statements(sql), db), Tds.TokDone, false);
            w.Done(Tds.TokDone, 0, 0, 0);
        }
        catch (Exception e) when (!(e is IOException))
        {
            SendError(e, "");
            w.Done(Tds.TokDone, Tds.DoneError, 0, 0);
        }
        w.EndMessage();
    }

    // T-SQL runs "update ... update ..." as two statements; MariaDB needs a ";" between them.
    static string Statements(string sql)
    {
        var text = new StringBuilder();
        char quote = '\0';
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (quote != '\0') { if (c == quote) quote = '\0'; }
            else if (c == '\'' || c == '"') quote = c;
            else if (char.IsLetter(c) && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]) && sql[i - 1] != '_' && sql[i - 1] != '@')
                && Regex.IsMatch(sql.Substring(i), @"^(insert|update|delete)\b", RegexOptions.IgnoreCase))
            {
                string before = text.ToString().TrimEnd();
                if (before.Length > 0 && before[before.Length - 1] != ';' && before[before.Length - 1] != '(') text.Append(';');
            }
            text.Append(c);
        }
        return text.ToString();
    }

    void Rpc(Payload p)
    {
        List<Tuple<string, List<Param>>> calls;
        try { calls = ParseRpc(p); }
        catch (Exception e)
        {
            SendError(e, "");
            w.Done(Tds.TokDoneProc, Tds.DoneError, 0, 0); w.EndMessage();
            return;
        }
        RunRpcs(calls);
    }

    // RPC requests: procedure name (or id), option flags, parameters; several may follow one another
    static List<Tuple<string, List<Param>>> ParseRpc(Payload p)
    {
        p.SkipAllHeaders();
        var calls = new List<Tuple<string, List<Param>>>();
        while (p.More)
        {
            ushort nameLength = p.U16();
            string name = nameLength == 0xFFFF ? "#" + p.U16() : p.Unicode(nameLength);
            p.U16();                                                      // option flags
            var ps = new List<Param>();
            while (p.More && p.Peek() != 0xFF && p.Peek() != 0xFE && p.Peek() != 0x80)
            {
                var prm = new Param { Name = p.BVarChar() };
                p.U8();                                                   // status flags (output parameters are not sent back)
                prm.Value = p.TypedValue();
                ps.Add(prm);
            }
            if (p.More) p.U8();                                           // batch separator
            calls.Add(Tuple.Create(name, ps));
        }
        return calls;
    }

    void RunRpcs(List<Tuple<string, List<Param>>> calls)
    {
        for (int i = 0; i < calls.Count; i++)
        {
            string name = calls[i].Item1; var ps = calls[i].Item2;
            ushort more = i < calls.Count - 1 ? Tds.DoneMore : (ushort)0;
            int status = 0;
            try
            {
                EnsureConnected();
                if (name == "#10" || name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    string sql = Convert.ToString(ps.Count > 0 ? ps[0].Value : "");
                    Program.Log(id, "sp_executesql: " + sql + " " + string.Join(", ", ps.Skip(2).Select(Show)));
                    var cmd = new MySqlCommand(Statements(sql), db);
                    foreach (var prm in ps.Skip(2)) cmd.Parameters.AddWithValue("@" + prm.Name.TrimStart('@'), prm.Value);
                    Forward(cmd, Tds.TokDoneInProc, false);
                }
                else if (name.StartsWith("#"))
                    throw new NotSupportedException("The SQL Server stand-in does not support RPC procedure id " + name.Substring(1) + ".");
                else
                {
                    Program.Log(id, "procedure " + name + " " + string.Join(", ", ps.Select(Show)));
                    status = CallProcedure(ProcedureName(name), ps);
                }
                w.ReturnStatus(status);
                w.Done(Tds.TokDoneProc, more, 0, 0);
            }
            catch (Exception e) when (!(e is IOException))
            {
                SendError(e, name);
                w.Done(Tds.TokDoneProc, (ushort)(Tds.DoneError | more), 0, 0);
            }
        }
        w.EndMessage();
    }

    // CALL the procedure with its declared parameters in order, matched by name to what the client sent
    // ("@UserID" or "UserID", any case); NULL for ones not sent. OUT/INOUT parameters go through @variables;
    // the OUT parameter ReturnValue, if declared, is read back and returned as the return status.
    int CallProcedure(string name, List<Param> sent)
    {
        for (int attempt = 0; ; attempt++)
        {
            var declared = Declared(name, attempt > 0);
            var cmd = new MySqlCommand { Connection = db };
            var sql = new StringBuilder();
            var args = new List<string>();
            string returnValue = null;
            for (int i = 0; i < declared.Count; i++)
            {
                string pname = declared[i].Name, mode = declared[i].Mode;
                var given = sent.FirstOrDefault(s => s.Name.TrimStart('@').Equals(pname, StringComparison.OrdinalIgnoreCase));
                object value = given != null ? ForParameter(declared[i], given.Value) : DBNull.Value;
                if (mode == "IN") { args.Add("@__a" + i); cmd.Parameters.AddWithValue("@__a" + i, value); continue; }
                args.Add("@__o" + i);
                if (mode == "INOUT") { sql.Append("SET @__o" + i + " = @__a" + i + "; "); cmd.Parameters.AddWithValue("@__a" + i, value); }
                if (pname.Equals("ReturnValue", StringComparison.OrdinalIgnoreCase)) returnValue = "@__o" + i;
            }
            sql.Append("CALL `" + name.Replace("`", "``") + "`(" + string.Join(", ", args) + ")");
            if (returnValue != null) sql.Append("; SELECT " + returnValue + " AS `" + ReturnValueColumn + "`");
            cmd.CommandText = sql.ToString();
            try
            {
                object status = Forward(cmd, Tds.TokDoneInProc, returnValue != null);
                return status == null || status is DBNull ? 0 : Convert.ToInt32(status);
            }
            catch (MySqlException e) when (attempt == 0 && (e.Number == 1318 || e.Number == 1305))
            {
                // wrong number of arguments or no such procedure: the procedure may have been defined anew; look again
                Tuple<DateTime, List<ProcParam>> dropped;
                procedures.TryRemove(database + "." + name.ToLowerInvariant(), out dropped);
                w.Discard();
            }
        }
    }

    List<ProcParam> Declared(string name, bool fresh)
    {
        string key = database + "." + name.ToLowerInvariant();
        Tuple<DateTime, List<ProcParam>> cached;
        if (!fresh && procedures.TryGetValue(key, out cached) && cached.Item1 > DateTime.UtcNow) return cached.Item2;
        var list = new List<ProcParam>();
        using (var cmd = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE, DATA_TYPE FROM information_schema.PARAMETERS " +
            "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 " +
            "ORDER BY ORDINAL_POSITION", db))
        {
            cmd.Parameters.AddWithValue("@name", name);
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    list.Add(new ProcParam { Name = r.GetString(0), Mode = r.GetString(1).ToUpperInvariant(), Type = r.GetString(2).ToLowerInvariant() });
        }
        procedures[key] = Tuple.Create(DateTime.UtcNow.AddSeconds(5), list);
        return list;
    }

    // A string sent for a date parameter is read as SQL Server reads it (us_english: month/day/year), since
    // MariaDB only takes year-month-day.
    static object ForParameter(ProcParam declared, object value)
    {
        string text = value as string;
        DateTime date;
        if (text != null && (declared.Type == "datetime" || declared.Type == "date" || declared.Type == "timestamp") &&
            DateTime.TryParse(text, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AllowWhiteSpaces, out date))
            return date;
        return value;
    }

    // "[dbo].[SPName]" or "dbo.SPName" -> "SPName"
    static string ProcedureName(string name)
    {
        string last = name.Split('.').Last().Trim();
        return last.TrimStart('[').TrimEnd(']');
    }

    // Runs the command on MariaDB and sends its result sets (COLMETADATA, ROWs, DONE with the row count as a SELECT)
    // and the rows changed by the statements without result sets (DONE with the count as an UPDATE, which SqlClient
    // adds up for ExecuteNonQuery). With readReturnValue, the result set of the single column __ReturnValue__ is
    // kept back and its value returned.
    object Forward(MySqlCommand cmd, byte doneToken, bool readReturnValue)
    {
        object returnValue = null;
        long reported = 0; bool counted = false;
        using (cmd)
        using (var r = cmd.ExecuteReader())
        {
            do
            {
                ReportChanges(r, doneToken, ref reported, ref counted);
                if (r.FieldCount == 0) continue;
                var schema = r.GetColumnSchema();
                if (readReturnValue && schema.Count == 1 && schema[0].ColumnName == ReturnValueColumn)
                {
                    if (r.Read()) returnValue = r.GetValue(0);
                    continue;
                }
                var cols = schema.Select(Column.From).ToArray();
                w.ColMetadata(cols);
                var values = new object[cols.Length];
                long rows = 0;
                while (r.Read())
                {
                    r.GetValues(values);
                    try { w.Row(cols, values); }
                    catch { w.Discard(); throw; }
                    rows++;
                }
                w.Done(doneToken, Tds.DoneMore | Tds.DoneCount, Tds.CmdSelect, rows);
            } while (r.NextResult());
            ReportChanges(r, doneToken, ref reported, ref counted);
        }
        return returnValue;
    }

    // MySqlConnector adds up the rows changed so far (RecordsAffected, -1 while no statement changed any);
    // what is new since the last report goes out as one DONE.
    void ReportChanges(MySqlDataReader r, byte doneToken, ref long reported, ref bool counted)
    {
        long changed = r.RecordsAffected;
        if (changed < 0 || (counted && changed == reported)) return;
        w.Done(doneToken, Tds.DoneMore | Tds.DoneCount, Tds.CmdUpdate, changed - reported);
        reported = changed; counted = true;
    }

    void SendError(Exception e, string proc)
    {
        w.Discard();
        int number = 50000; string message = e.Message;
        var me = e as MySqlException;
        if (me != null && me.Number > 0)
        {
            number = me.Number;
            if (number == 1062)
            {
                var key = Regex.Match(message, @"for key '([^']*)'").Groups[1].Value;
                number = 2627;
                message = "Violation of " + (key == "PRIMARY" ? "PRIMARY KEY" : "UNIQUE KEY") + " constraint '" + key +
                    "'. Cannot insert duplicate key. (MariaDB: " + e.Message + ")";
            }
        }
        Program.Log(id, "error " + number + ": " + message);
        w.Error(number, 1, 16, message, ServerName, proc);
    }

    // A MariaDB session that died (killed, or idle past wait_timeout) is opened anew before the next request.
    void EnsureConnected()
    {
        bool idle = DateTime.UtcNow - lastUse > TimeSpan.FromMinutes(1);
        lastUse = DateTime.UtcNow;
        if (db.State == ConnectionState.Open && (!idle || db.Ping())) return;
        Program.Log(id, "reconnecting to MariaDB");
        db.Dispose();
        db = new MySqlConnection(dbConnectionString);
        db.Open();
        if (database != null && db.Database != database) db.ChangeDatabase(database);
    }

    static string Show(Param p)
    {
        string v = p.Value is DBNull ? "NULL" : Convert.ToString(p.Value);
        if (v.Length > 40) v = v.Substring(0, 37) + "...(" + v.Length + ")";
        return p.Name + "=" + v;
    }
}
