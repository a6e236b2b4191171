// Stand-in for SQL Server: the TDS 7.4 wire format (packets, tokens, type infos and values) that
// System.Data.SqlClient speaks, enough for the suite's statements, results and bulk copies.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>TDS type codes used here (MS-TDS 2.2.5.4).</summary>
static class T
{
    public const byte Null = 0x1F, Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B,
        Money = 0x3C, DateTime = 0x3D, Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F,
        Guid = 0x24, IntN = 0x26, Date = 0x28, Time = 0x29, DateTime2 = 0x2A, DateTimeOffset = 0x2B,
        BitN = 0x68, Decimal = 0x37, Numeric = 0x3F, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E, DateTimN = 0x6F,
        Image = 0x22, Text = 0x23, NText = 0x63, BigVarBinary = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF,
        NVarChar = 0xE7, NChar = 0xEF, Xml = 0xF1, Udt = 0xF0, Variant = 0x62;

    /// <summary>Latin1_General CI_AS, the collation sent with every string column.</summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
}

/// <summary>A column's (or parameter's) type as TDS describes it.</summary>
sealed class ColType
{
    public byte Type; public int Len; public byte Prec, Scale;
    public string Name = "";
    public bool Plp => Len == 0xFFFF && (Type == T.NVarChar || Type == T.BigVarChar || Type == T.BigVarBinary || Type == T.NChar)
        || Type == T.Xml || Type == T.Udt;
    public bool Fixed => Type is T.Int1 or T.Bit or T.Int2 or T.Int4 or T.DateTim4 or T.Flt4 or T.Money or T.DateTime or T.Flt8 or T.Money4 or T.Int8 or T.Null;
    public bool UShortLen => Type is T.BigVarBinary or T.BigVarChar or T.BigBinary or T.BigChar or T.NVarChar or T.NChar;
    public bool LongLen => Type is T.Image or T.Text or T.NText;
    public bool IsString => Type is T.BigVarChar or T.BigChar or T.NVarChar or T.NChar or T.Text or T.NText or T.Xml;
}

/// <summary>Reads little-endian values from a message body.</summary>
sealed class Reader(byte[] b, int pos = 0)
{
    public int Pos = pos;
    public readonly byte[] Buf = b;
    public bool End => Pos >= Buf.Length;
    public byte U8() => Buf[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(Buf.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(Buf.AsSpan(Pos)); Pos += 4; return v; }
    public uint U32() => (uint)I32();
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(Buf.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = Buf.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(Buf, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => Ucs2(U8());
    public string UsVarChar() => Ucs2(U16());

    /// <summary>Skips the ALL_HEADERS block that starts SQL batch, RPC and transaction requests.</summary>
    public void SkipAllHeaders() { int start = Pos; int total = I32(); Pos = start + total; }

    public ColType TypeInfo()
    {
        var c = new ColType { Type = U8() };
        if (c.Fixed) return c;
        switch (c.Type)
        {
            case T.Guid: case T.IntN: case T.BitN: case T.FltN: case T.MoneyN: case T.DateTimN:
                c.Len = U8(); break;
            case T.Decimal: case T.Numeric: case T.DecimalN: case T.NumericN:
                c.Len = U8(); c.Prec = U8(); c.Scale = U8(); break;
            case T.Date: break;
            case T.Time: case T.DateTime2: case T.DateTimeOffset: c.Scale = U8(); break;
            case T.BigVarBinary: case T.BigBinary: c.Len = U16(); break;
            case T.BigVarChar: case T.BigChar: case T.NVarChar: case T.NChar: c.Len = U16(); Pos += 5; break;
            case T.Text: case T.NText: c.Len = I32(); Pos += 5; break;
            case T.Image: c.Len = I32(); break;
            case T.Xml: if (U8() != 0) { BVarChar(); BVarChar(); UsVarChar(); } break;
            default: throw new NotSupportedException($"TDS type 0x{c.Type:X2} is not served by this stand-in");
        }
        return c;
    }

    /// <summary>Reads one value of type c; text/ntext/image carry a text pointer in rows but not in parameters.</summary>
    public object Value(ColType c, bool inRow)
    {
        byte[] data;
        if (c.Fixed) data = Bytes(c.Type switch { T.Null => 0, T.Int1 or T.Bit => 1, T.Int2 => 2, T.Int4 or T.DateTim4 or T.Flt4 or T.Money4 => 4, _ => 8 });
        else if (c.Plp)
        {
            long total = I64();
            if (total == -1) return DBNull.Value;
            var ms = new MemoryStream();
            for (int n = I32(); n != 0; n = I32()) ms.Write(Bytes(n));
            data = ms.ToArray();
        }
        else if (c.UShortLen) { int n = U16(); if (n == 0xFFFF) return DBNull.Value; data = Bytes(n); }
        else if (c.LongLen)
        {
            if (inRow) { int p = U8(); if (p == 0) return DBNull.Value; Pos += p + 8; }
            int n = I32(); if (n == -1) return DBNull.Value; data = Bytes(n);
        }
        else { int n = U8(); if (n == 0) return DBNull.Value; data = Bytes(n); }
        return Decode(c, data);
    }

    static object Decode(ColType c, byte[] d)
    {
        switch (c.Type)
        {
            case T.Int1: case T.Int2: case T.Int4: case T.Int8: case T.IntN:
                // A one-byte value comes back as short here, whereas SQL Server's tinyint is
                // unsigned and SqlClient reads it as Byte.
                return d.Length switch { 1 => (short)d[0], 2 => BitConverter.ToInt16(d), 4 => BitConverter.ToInt32(d), _ => (object)BitConverter.ToInt64(d) };
            case T.Bit: case T.BitN: return d[0] != 0;
            case T.Flt4: case T.Flt8: case T.FltN: return d.Length == 4 ? BitConverter.ToSingle(d) : BitConverter.ToDouble(d);
            case T.Money: case T.Money4: case T.MoneyN:
                return d.Length == 4 ? BitConverter.ToInt32(d) / 10000m : ((long)BitConverter.ToInt32(d) << 32 | BitConverter.ToUInt32(d, 4)) / 10000m;
            case T.Decimal: case T.Numeric: case T.DecimalN: case T.NumericN:
            {
                var mag = new BigInteger(d.AsSpan(1), isUnsigned: true);
                var v = (decimal)mag / Pow10(c.Scale);
                return d[0] == 1 ? v : -v;
            }
            case T.DateTime: case T.DateTim4: case T.DateTimN:
                if (d.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d)).AddMinutes(BitConverter.ToUInt16(d, 2));
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (10_000_000 / 300.0)));
            case T.Date: return DateTime.MinValue.AddDays(Int(d, 0, 3));
            case T.Time: return new TimeSpan(Int(d, 0, d.Length) * TicksPerUnit(c.Scale));
            case T.DateTime2: case T.DateTimeOffset:
            {
                int tl = d.Length - (c.Type == T.DateTime2 ? 3 : 5);
                var dt = DateTime.MinValue.AddDays(Int(d, tl, 3)).AddTicks(Int(d, 0, tl) * TicksPerUnit(c.Scale));
                return c.Type == T.DateTime2 ? dt : dt.AddMinutes(BitConverter.ToInt16(d, tl + 3));
            }
            case T.Guid: return new Guid(d);
            case T.NVarChar: case T.NChar: case T.NText: case T.Xml: return Encoding.Unicode.GetString(d);
            // Single-byte strings are decoded as Latin-1 whatever collation came with them, since
            // TypeInfo skips the collation bytes; SQL Server uses the code page of the value's
            // collation.
            case T.BigVarChar: case T.BigChar: case T.Text: return Encoding.Latin1.GetString(d);
            default: return d;
        }
    }

    static long Int(byte[] d, int at, int n) { long v = 0; for (int i = n - 1; i >= 0; i--) v = v << 8 | d[at + i]; return v; }
    static long TicksPerUnit(int scale) => (long)Math.Pow(10, 7 - scale);
    internal static decimal Pow10(int n) { decimal p = 1; for (int i = 0; i < n; i++) p *= 10; return p; }
}

/// <summary>Builds a token stream (the body of a tabular result message).</summary>
sealed class Writer
{
    readonly MemoryStream ms = new();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Clear() => ms.SetLength(0);
    public Writer U8(int v) { ms.WriteByte((byte)v); return this; }
    public Writer U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); ms.Write(s); return this; }
    public Writer I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); ms.Write(s); return this; }
    public Writer I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); ms.Write(s); return this; }
    public Writer Bytes(ReadOnlySpan<byte> b) { ms.Write(b); return this; }
    public Writer Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s));
    public Writer BVarChar(string s) => U8(s.Length).Ucs2(s);
    public Writer UsVarChar(string s) => U16(s.Length).Ucs2(s);

    /// <summary>A token whose USHORT length is patched in after its body is written.</summary>
    public Writer Sized(byte token, Action<Writer> body)
    {
        var inner = new Writer(); body(inner);
        return U8(token).U16(inner.Length).Bytes(inner.ToArray());
    }

    public void EnvChange(int type, string newValue, string oldValue) =>
        Sized(0xE3, w => w.U8(type).BVarChar(newValue).BVarChar(oldValue));
    public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue) =>
        Sized(0xE3, w => w.U8(type).U8(newValue.Length).Bytes(newValue).U8(oldValue.Length).Bytes(oldValue));

    public const int DoneMore = 0x1, DoneError = 0x2, DoneInXact = 0x4, DoneCount = 0x10, DoneAttn = 0x20;
    public void Done(byte token, int status, int curCmd, long count) => U8(token).U16(status).U16(curCmd).I64(count);

    /// <summary>
    /// State and line number are fixed at 1 and the procedure name is left empty, where SQL Server
    /// reports the real ones.
    /// </summary>
    public void Error(int number, int cls, string message, string server) =>
        Sized(0xAA, w => w.I32(number).U8(1).U8(cls).UsVarChar(message).BVarChar(server).BVarChar("").I32(1));

    public void TypeInfo(ColType c)
    {
        U8(c.Type);
        // Only the listed types get a length, precision, scale or collation after the type byte;
        // others, such as DateTimeOffset or BigVarChar, go out as the bare type byte, while TDS
        // expects their scale, or their length and collation.
        switch (c.Type)
        {
            case T.IntN: case T.BitN: case T.FltN: case T.DateTimN: case T.Guid: U8(c.Len); break;
            case T.DecimalN: case T.NumericN: U8(c.Len).U8(c.Prec).U8(c.Scale); break;
            case T.Time: case T.DateTime2: U8(c.Scale); break;
            case T.NVarChar: U16(c.Len).Bytes(T.Collation); break;
            case T.BigVarBinary: U16(c.Len); break;
        }
    }

    public void ColMetadata(IList<ColType> cols)
    {
        U8(0x81).U16(cols.Count);
        // Every column gets user type 0 and the same flags, where SQL Server sets the flags per
        // column, for example for nullability or identity.
        foreach (var c in cols) { I32(0).U16(0x0009); TypeInfo(c); BVarChar(c.Name); }
    }

    /// <summary>Writes one value of a type this stand-in sends (see Results.TdsTypeOf).</summary>
    public void Value(ColType c, object v)
    {
        bool nul = v == null || v is DBNull;
        if (c.Plp)
        {
            if (nul) { I64(-1); return; }
            byte[] d = v is byte[] b ? b : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            I64(d.Length); if (d.Length > 0) I32(d.Length).Bytes(d); I32(0);
            return;
        }
        if (nul) { U8(0); return; }
        switch (c.Type)
        {
            case T.IntN:
                long l = Convert.ToInt64(v);
                U8(c.Len); if (c.Len == 2) U16((int)l); else if (c.Len == 4) I32((int)l); else I64(l); break;
            case T.BitN: U8(1).U8(Convert.ToBoolean(v) ? 1 : 0); break;
            case T.FltN:
                if (c.Len == 4) U8(4).Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); else U8(8).Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                break;
            case T.DecimalN:
            {
                decimal d = Math.Round(Convert.ToDecimal(v), c.Scale, MidpointRounding.AwayFromZero);
                var bits = decimal.GetBits(d);
                var mag = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                mag *= BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                var m = new byte[16]; mag.TryWriteBytes(m, out _, isUnsigned: true);
                U8(17).U8(d >= 0 ? 1 : 0).Bytes(m); break;
            }
            case T.DateTimN:
            {
                // Always sent as an eight-byte datetime whatever c.Len says, while SQL Server
                // sends four bytes for smalldatetime.
                var dt = (DateTime)v;
                long t = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / 10_000_000);
                int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                if (t >= 25_920_000) { days++; t = 0; }
                U8(8).I32(days).I32((int)t); break;
            }
            case T.Date: U8(3).Bytes(BitConverter.GetBytes(((DateTime)v - DateTime.MinValue).Days).AsSpan(0, 3)); break;
            // Five bytes of 100-nanosecond ticks are sent whatever c.Scale is, while SQL Server
            // sizes and scales time values by their declared scale.
            case T.Time: U8(5).Bytes(BitConverter.GetBytes(((TimeSpan)v).Ticks).AsSpan(0, 5)); break;
            case T.Guid: U8(16).Bytes(((Guid)v).ToByteArray()); break;
            default: throw new NotSupportedException($"cannot send TDS type 0x{c.Type:X2}");
        }
    }
}
