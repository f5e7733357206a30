// The TDS side of the SQL Server stand-in: reading request payloads, writing response tokens and packets,
// and mapping MariaDB result columns to TDS types. Token layouts follow the [MS-TDS] specification (TDS 7.4).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;
using MySqlConnector;

/// <summary>
/// Payload reads a request buffer through one forward cursor, Pos, and each read moves it past the
/// bytes it took; TypedValue uses it to turn one RPC parameter's TYPE_INFO and value into a .NET
/// object. Column.From maps a result column's .NET type and size to one of eleven Kinds, and
/// TdsWriter writes both the column metadata and the row values by that same Kind. TdsWriter builds
/// each token in a MemoryStream. Commit then copies the token into a packet buffer whose first 8
/// bytes are kept for the header, and sends any packet that fills up. EndMessage sends the last
/// packet marked as the end of the message.
/// </summary>
static class Tds
{
    // packet types
    public const byte SqlBatch = 0x01, Rpc = 0x03, Response = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
    // tokens
    public const byte TokColMetadata = 0x81, TokRow = 0xD1, TokError = 0xAA, TokLoginAck = 0xAD, TokEnvChange = 0xE3,
        TokReturnStatus = 0x79, TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
    // DONE status bits and the command codes SqlClient looks at (SELECT counts are not rows changed)
    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    public const ushort CmdSelect = 0xC1, CmdUpdate = 0xC5;
    // Latin1_General_CI_AS: LCID 0x0409, flags 0xD0, sort id 52
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    public static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1), MinDateTime = new DateTime(1753, 1, 1);
}

// Reads the payload of a request message (little-endian, as TDS sends it).
sealed class Payload
{
    readonly byte[] b;
    public int Pos;
    public Payload(byte[] bytes) { b = bytes; }

    public bool More { get { return Pos < b.Length; } }
    public int Length { get { return b.Length; } }
    public byte Peek() { return b[Pos]; }
    public byte U8() { return b[Pos++]; }
    public ushort U16() { ushort v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(b, Pos, r, 0, n); Pos += n; return r; }
    public string Unicode(int chars) { string s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() { return Unicode(U8()); }
    public string RestUnicode() { return Unicode((b.Length - Pos) / 2); }
    public ushort U16At(int at) { return BitConverter.ToUInt16(b, at); }
    public int I32At(int at) { return BitConverter.ToInt32(b, at); }
    // a LOGIN7 string given by its offset/length pair at 'at'
    public string StrAt(int at) { return Encoding.Unicode.GetString(b, U16At(at), U16At(at + 2) * 2); }
    // ALL_HEADERS: its first 4 bytes give its whole length
    public void SkipAllHeaders() { if (b.Length - Pos >= 4) Pos += I32At(Pos); }

    // TYPE_INFO followed by the value, as in RPC parameters; NULL comes back as DBNull
    public object TypedValue()
    {
        byte type = U8();
        switch (type)
        {
            case 0x1F: return DBNull.Value;                                  // NULL
            case 0x30: return U8();                                          // tinyint
            case 0x32: return U8() != 0;                                     // bit
            case 0x34: return (short)U16();                                  // smallint
            case 0x38: return I32();                                         // int
            case 0x7F: return I64();                                         // bigint
            case 0x3B: return BitConverter.ToSingle(Bytes(4), 0);            // real
            case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);            // float
            case 0x3D: return DateTime8();                                   // datetime
            case 0x3A: return DateTime4();                                   // smalldatetime
            case 0x3C: return Money8();                                      // money
            case 0x7A: return I32() / 10000m;                                // smallmoney
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
            {
                U8(); int len = U8();
                if (len == 0) return DBNull.Value;
                switch (type)
                {
                    case 0x26: return len == 1 ? (object)U8() : len == 2 ? (object)(short)U16() : len == 4 ? (object)I32() : I64();
                    case 0x68: return U8() != 0;
                    case 0x6D: return len == 4 ? (object)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                    case 0x6E: return len == 4 ? I32() / 10000m : Money8();
                    case 0x6F: return len == 4 ? DateTime4() : DateTime8();
                    default: return new Guid(Bytes(16));
                }
            }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:                      // DECIMALN NUMERICN
            {
                U8(); U8(); int scale = U8(); int len = U8();
                if (len == 0) return DBNull.Value;
                bool positive = U8() == 1;
                var mag = new BigInteger(Concat(Bytes(len - 1), new byte[] { 0 }));
                string digits = mag.ToString().PadLeft(scale + 1, '0');
                decimal d = decimal.Parse(scale == 0 ? digits : digits.Insert(digits.Length - scale, "."), CultureInfo.InvariantCulture);
                return positive ? d : -d;
            }
            case 0x28: { int len = U8(); return len == 0 ? (object)DBNull.Value : Date3(); }                // DATEN
            case 0x29: case 0x2A: case 0x2B:                                                           // TIMEN DATETIME2N DATETIMEOFFSETN
            {
                int scale = U8(); int len = U8();
                if (len == 0) return DBNull.Value;
                int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                var t = Bytes(timeLen); long units = 0;
                for (int i = timeLen - 1; i >= 0; i--) units = units * 256 + t[i];
                var time = new TimeSpan(units * (long)Math.Pow(10, 7 - scale));
                if (type == 0x29) return time;
                DateTime dt = Date3() + time;
                if (type == 0x2B) { short offsetMinutes = (short)U16(); return new DateTimeOffset(dt.AddMinutes(offsetMinutes), TimeSpan.FromMinutes(offsetMinutes)); }
                return dt;
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // NVARCHAR NCHAR VARCHAR CHAR VARBINARY BINARY
            {
                ushort max = U16();
                bool text = type != 0xA5 && type != 0xAD, unicode = type == 0xE7 || type == 0xEF;
                if (text) Bytes(5);                                          // collation
                byte[] data;
                if (max == 0xFFFF) data = Plp();
                else { ushort len = U16(); data = len == 0xFFFF ? null : Bytes(len); }
                if (data == null) return DBNull.Value;
                return !text ? (object)data : unicode ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
            }
            case 0x63: case 0x23: case 0x22:                                 // NTEXT TEXT IMAGE
            {
                I32();
                if (type != 0x22) Bytes(5);
                int len = I32();
                if (len == -1) return DBNull.Value;
                byte[] data = Bytes(len);
                return type == 0x22 ? (object)data : type == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
            }
            // Any other parameter type, such as xml or sql_variant, throws NotSupportedException
            // here, while SQL Server accepts these types as RPC parameters.
            default: throw new NotSupportedException("TDS parameter type 0x" + type.ToString("X2") + " is not supported by the stand-in");
        }
    }

    // PLP: total length (all ones = NULL), then chunks ending with a zero-length one
    byte[] Plp()
    {
        if ((ulong)I64() == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int len; (len = I32()) != 0; ) ms.Write(Bytes(len), 0, len);
        return ms.ToArray();
    }
    DateTime DateTime8() { int days = I32(); uint ticks = (uint)I32(); return Tds.Epoch1900.AddDays(days).AddTicks((long)Math.Round(ticks * 100000.0 / 3)); }
    DateTime DateTime4() { int days = U16(); int minutes = U16(); return Tds.Epoch1900.AddDays(days).AddMinutes(minutes); }
    DateTime Date3() { var d = Bytes(3); return new DateTime(1, 1, 1).AddDays(d[0] | d[1] << 8 | d[2] << 16); }
    decimal Money8() { long hi = I32(); long lo = (uint)I32(); return (hi << 32 | lo) / 10000m; }
    static byte[] Concat(byte[] a, byte[] c) { var r = new byte[a.Length + c.Length]; a.CopyTo(r, 0); c.CopyTo(r, a.Length); return r; }
}

// How one result column goes to the client.
enum Kind { Bit, TinyInt, SmallInt, Int, BigInt, Decimal, Float, DateTime, NVarChar, NVarCharMax, VarBinaryMax }

sealed class Column
{
    public string Name;
    public Kind Kind;
    public byte Precision, Scale;

    public static Column From(DbColumn c)
    {
        var col = new Column { Name = c.ColumnName ?? "" };
        Type t = c.DataType;
        var my = c as MySqlDbColumn;
        if (t == typeof(bool) || (my != null && my.ProviderType == MySqlDbType.Bit && c.ColumnSize == 1)) col.Kind = Kind.Bit;
        else if (t == typeof(byte)) col.Kind = Kind.TinyInt;
        else if (t == typeof(sbyte) || t == typeof(short)) col.Kind = Kind.SmallInt;
        else if (t == typeof(ushort) || t == typeof(int)) col.Kind = Kind.Int;
        else if (t == typeof(uint) || t == typeof(long)) col.Kind = Kind.BigInt;
        else if (t == typeof(ulong)) { col.Kind = Kind.Decimal; col.Precision = 20; }
        else if (t == typeof(decimal))
        {
            col.Kind = Kind.Decimal;
            col.Precision = (byte)Math.Max(1, Math.Min(38, c.NumericPrecision ?? 38));
            col.Scale = (byte)Math.Max(0, Math.Min(col.Precision, c.NumericScale ?? 0));
        }
        else if (t == typeof(double) || t == typeof(float)) col.Kind = Kind.Float;
        else if (t == typeof(DateTime) || t == typeof(MySqlDateTime)) col.Kind = Kind.DateTime;
        else if (t == typeof(byte[])) col.Kind = Kind.VarBinaryMax;
        else col.Kind = (c.ColumnSize ?? int.MaxValue) <= 4000 ? Kind.NVarChar : Kind.NVarCharMax;
        return col;
    }
}

// Writes response messages: tokens are built one at a time and only whole tokens go into packets,
// so a failure while building one (Discard) never leaves half a token on the wire.
sealed class TdsWriter
{
    readonly Stream net;
    readonly MemoryStream token = new MemoryStream();
    readonly BinaryWriter t;
    byte[] packet = new byte[4096];
    int used = 8;
    byte packetId = 1;
    public ushort Spid;

    public TdsWriter(Stream net, ushort spid) { this.net = net; Spid = spid; t = new BinaryWriter(token, Encoding.Unicode); }

    public int PacketSize
    {
        get { return packet.Length; }
        set { packet = new byte[value]; used = 8; }
    }

    // ---- packets
    public void Discard() { token.SetLength(0); }

    void Commit()
    {
        byte[] data = token.GetBuffer(); int n = (int)token.Length, off = 0;
        while (n > 0)
        {
            if (used == packet.Length) Send(false);
            int k = Math.Min(n, packet.Length - used);
            Buffer.BlockCopy(data, off, packet, used, k);
            used += k; off += k; n -= k;
        }
        token.SetLength(0);
    }

    void Send(bool last)
    {
        packet[0] = Tds.Response; packet[1] = (byte)(last ? 1 : 0);
        packet[2] = (byte)(used >> 8); packet[3] = (byte)used;
        packet[4] = (byte)(Spid >> 8); packet[5] = (byte)Spid;
        packet[6] = packetId++; packet[7] = 0;
        net.Write(packet, 0, used);
        used = 8;
    }

    public void EndMessage() { Commit(); Send(true); net.Flush(); }

    // ---- raw pieces
    public void Raw(byte[] bytes) { t.Write(bytes); Commit(); }
    void BVarChar(string s) { t.Write((byte)s.Length); t.Write(Encoding.Unicode.GetBytes(s)); }
    void USVarChar(string s) { t.Write((ushort)s.Length); t.Write(Encoding.Unicode.GetBytes(s)); }

    // ---- tokens
    public void EnvChange(byte type, string newValue, string oldValue)
    {
        t.Write(Tds.TokEnvChange); t.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length))); t.Write(type);
        BVarChar(newValue); BVarChar(oldValue); Commit();
    }

    public void EnvChangeCollation()
    {
        t.Write(Tds.TokEnvChange); t.Write((ushort)(3 + Tds.Collation.Length)); t.Write((byte)7);
        t.Write((byte)Tds.Collation.Length); t.Write(Tds.Collation); t.Write((byte)0); Commit();
    }

    public void LoginAck(string progName)
    {
        t.Write(Tds.TokLoginAck); t.Write((ushort)(1 + 4 + 1 + 2 * progName.Length + 4));
        t.Write((byte)1);                                        // interface: T-SQL
        t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });          // TDS 7.4
        BVarChar(progName);
        // Every login is answered with this same fixed version, whereas SQL Server reports its own
        // version.
        t.Write(new byte[] { 14, 0, 0x03, 0xE8 });               // server version 14.0.1000
        Commit();
    }

    public void Error(int number, byte state, byte cls, string message, string server, string proc)
    {
        if (message.Length > 4000) message = message.Substring(0, 4000);
        if (proc.Length > 128) proc = proc.Substring(0, 128);
        t.Write(Tds.TokError);
        t.Write((ushort)(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * server.Length + 1 + 2 * proc.Length + 4));
        t.Write(number); t.Write(state); t.Write(cls);
        USVarChar(message); BVarChar(server); BVarChar(proc);
        // The line number is always 1 here, whereas SQL Server reports the batch line that raised
        // the error.
        t.Write(1);                                              // line number
        Commit();
    }

    public void ReturnStatus(int value) { t.Write(Tds.TokReturnStatus); t.Write(value); Commit(); }

    public void Done(byte token, ushort status, ushort curCmd, long count)
    {
        t.Write(token); t.Write(status); t.Write(curCmd); t.Write(count); Commit();
    }

    public void ColMetadata(Column[] cols)
    {
        t.Write(Tds.TokColMetadata); t.Write((ushort)cols.Length);
        foreach (var c in cols)
        {
            t.Write(0);                                          // user type
            // always nullable: SqlClient reads a NOT NULL column as the fixed-length type (no length byte),
            // and MariaDB's NULL zero dates would not fit there
            t.Write((ushort)0x09);
            switch (c.Kind)
            {
                case Kind.Bit: t.Write((byte)0x68); t.Write((byte)1); break;
                case Kind.TinyInt: t.Write((byte)0x26); t.Write((byte)1); break;
                case Kind.SmallInt: t.Write((byte)0x26); t.Write((byte)2); break;
                case Kind.Int: t.Write((byte)0x26); t.Write((byte)4); break;
                case Kind.BigInt: t.Write((byte)0x26); t.Write((byte)8); break;
                case Kind.Decimal: t.Write((byte)0x6A); t.Write((byte)17); t.Write(c.Precision); t.Write(c.Scale); break;
                case Kind.Float: t.Write((byte)0x6D); t.Write((byte)8); break;
                case Kind.DateTime: t.Write((byte)0x6F); t.Write((byte)8); break;
                case Kind.NVarChar: t.Write((byte)0xE7); t.Write((ushort)8000); t.Write(Tds.Collation); break;
                case Kind.NVarCharMax: t.Write((byte)0xE7); t.Write((ushort)0xFFFF); t.Write(Tds.Collation); break;
                case Kind.VarBinaryMax: t.Write((byte)0xA5); t.Write((ushort)0xFFFF); break;
            }
            BVarChar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
        }
        Commit();
    }

    public void Row(Column[] cols, object[] values)
    {
        t.Write(Tds.TokRow);
        for (int i = 0; i < cols.Length; i++) Value(cols[i], values[i]);
        Commit();
    }

    void Value(Column c, object v)
    {
        var inv = CultureInfo.InvariantCulture;
        if (v is MySqlDateTime) v = ((MySqlDateTime)v).IsValidDateTime ? (object)((MySqlDateTime)v).GetDateTime() : DBNull.Value;
        if (v is DateTime && (DateTime)v < Tds.MinDateTime) v = DBNull.Value;   // zero dates: out of datetime's range
        bool isNull = v == null || v is DBNull;
        switch (c.Kind)
        {
            case Kind.Bit: if (isNull) t.Write((byte)0); else { t.Write((byte)1); t.Write((byte)(Convert.ToBoolean(v, inv) ? 1 : 0)); } break;
            case Kind.TinyInt: if (isNull) t.Write((byte)0); else { t.Write((byte)1); t.Write(Convert.ToByte(v, inv)); } break;
            case Kind.SmallInt: if (isNull) t.Write((byte)0); else { t.Write((byte)2); t.Write(Convert.ToInt16(v, inv)); } break;
            case Kind.Int: if (isNull) t.Write((byte)0); else { t.Write((byte)4); t.Write(Convert.ToInt32(v, inv)); } break;
            case Kind.BigInt: if (isNull) t.Write((byte)0); else { t.Write((byte)8); t.Write(Convert.ToInt64(v, inv)); } break;
            case Kind.Float: if (isNull) t.Write((byte)0); else { t.Write((byte)8); t.Write(Convert.ToDouble(v, inv)); } break;
            case Kind.Decimal:
                if (isNull) { t.Write((byte)0); break; }
                t.Write((byte)17);
                decimal d = Convert.ToDecimal(v, inv);
                int[] bits = decimal.GetBits(Math.Round(d, Math.Min((int)c.Scale, 28)));
                var mag = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | new BigInteger((uint)bits[0]);
                mag *= BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                t.Write((byte)(bits[3] < 0 ? 0 : 1));
                var le = new byte[16]; var mb = mag.ToByteArray();
                Buffer.BlockCopy(mb, 0, le, 0, Math.Min(16, mb.Length));
                t.Write(le);
                break;
            case Kind.DateTime:
                if (isNull) { t.Write((byte)0); break; }
                DateTime dt = Convert.ToDateTime(v, inv);
                int days = (dt.Date - Tds.Epoch1900).Days;
                long ticks = (long)Math.Round((dt - dt.Date).Ticks * 3 / 100000.0);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                t.Write((byte)8); t.Write(days); t.Write((uint)ticks);
                break;
            case Kind.NVarChar:
                if (isNull) { t.Write((ushort)0xFFFF); break; }
                byte[] s = Encoding.Unicode.GetBytes(Text(v));
                if (s.Length > 0xFFFE) Array.Resize(ref s, 0xFFFE);
                t.Write((ushort)s.Length); t.Write(s);
                break;
            case Kind.NVarCharMax:
            case Kind.VarBinaryMax:
                if (isNull) { t.Write(ulong.MaxValue); break; }
                byte[] data = v as byte[] ?? Encoding.Unicode.GetBytes(Text(v));
                t.Write((ulong)data.Length);
                if (data.Length > 0) { t.Write(data.Length); t.Write(data); }
                t.Write(0);                                      // PLP terminator
                break;
        }
    }

    static string Text(object v)
    {
        if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
        if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        return Convert.ToString(v, CultureInfo.InvariantCulture);
    }
}
