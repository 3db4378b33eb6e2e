// Stand-in for SQL Server, used because no SQL Server can be had here.
// Reads an RPC request (sp_executesql) and its typed parameter values from the TDS stream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Walks one RPC request from a start offset with a single cursor: first the procedure name,
    /// then each parameter as name, status byte, type byte and value, until AtEnd. Unlike SQL
    /// Server, it skips the collation bytes of character parameters rather than using them.
    /// VARCHAR, CHAR and TEXT values are therefore decoded as code page 1252, or as UTF-8 when that
    /// code page is unavailable. Only procedure id 10 gets a name.
    /// </summary>
    sealed class RpcReader
    {
        readonly byte[] m;
        int pos;

        public RpcReader(byte[] message, int start) { m = message; pos = start; }
        public bool AtEnd => pos >= m.Length || m[pos] == 0x80 || m[pos] == 0xFF;   // end, or the next RPC of a batch

        public byte Byte() => m[pos++];
        public int UShort() { int v = BitConverter.ToUInt16(m, pos); pos += 2; return v; }
        int Int() { int v = BitConverter.ToInt32(m, pos); pos += 4; return v; }
        long Long() { long v = BitConverter.ToInt64(m, pos); pos += 8; return v; }
        byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(m, pos, b, 0, n); pos += n; return b; }
        string Unicode(int chars) { string s = Encoding.Unicode.GetString(m, pos, chars * 2); pos += chars * 2; return s; }

        public string ProcedureName()
        {
            int length = UShort();
            if (length != 0xFFFF) return Unicode(length).ToLowerInvariant();
            int id = UShort();
            return id == 10 ? "sp_executesql" : "procedure id " + id;
        }

        /// <summary>One parameter: its name (may be empty for the first two) and its value as a .NET object (null for NULL).</summary>
        public KeyValuePair<string, object> Parameter()
        {
            string name = Unicode(Byte());
            Byte(); // status flags (output parameters are not given back)
            byte type = Byte();
            return new KeyValuePair<string, object>(name, Value(type));
        }

        object Value(byte type)
        {
            switch (type)
            {
                case 0x30: return Byte();                                 // TINYINT
                case 0x32: return Byte() != 0;                            // BIT
                case 0x34: return (short)UShort();                        // SMALLINT
                case 0x38: return Int();                                  // INT
                case 0x7F: return Long();                                 // BIGINT
                case 0x3E: { double d = BitConverter.ToDouble(m, pos); pos += 8; return d; }
                case 0x1F: return null;                                   // NULL
                case Tds.IntN: case Tds.BitN: case Tds.FltN: case Tds.MoneyN: case Tds.DateTimeN: case Tds.Guid:
                    Byte();                                               // max length
                    return FixedN(type, Byte());
                case Tds.DecimalN: case Tds.NumericN:
                {
                    Byte(); Byte(); int scale = Byte();                   // max length, precision, scale
                    int len = Byte();
                    if (len == 0) return null;
                    bool positive = Byte() == 1;
                    var bits = new int[4];
                    // Only bits[0..2] reach the decimal. SQL Server may send up to 16 magnitude
                    // bytes for precision up to 38, and any bytes beyond the twelfth are read past
                    // and not used.
                    for (int i = 0; i < len - 1; i++) bits[i / 4] |= m[pos + i] << (8 * (i % 4));
                    pos += len - 1;
                    return new decimal(bits[0], bits[1], bits[2], !positive, (byte)scale);
                }
                case Tds.DateN: { int len = Byte(); return len == 0 ? (object)null : new DateTime(1, 1, 1).AddDays(Int24()); }
                case Tds.TimeN: case Tds.DateTime2N: case Tds.DateTimeOffsetN:
                {
                    int scale = Byte(), len = Byte();
                    if (len == 0) return null;
                    int timeBytes = type == Tds.TimeN ? len : type == Tds.DateTime2N ? len - 3 : len - 5;
                    long time = 0;
                    for (int i = 0; i < timeBytes; i++) time |= (long)m[pos + i] << (8 * i);
                    pos += timeBytes;
                    for (int i = scale; i < 7; i++) time *= 10;
                    if (type == Tds.TimeN) return new TimeSpan(time);
                    var value = new DateTime(1, 1, 1).AddDays(Int24()).AddTicks(time);
                    if (type == Tds.DateTime2N) return value;
                    int offsetMinutes = (short)UShort();
                    return new DateTimeOffset(value.AddMinutes(offsetMinutes), TimeSpan.FromMinutes(offsetMinutes));
                }
                case Tds.NVarChar: case Tds.NChar: case Tds.BigVarChar: case Tds.BigChar: case Tds.BigVarBinary: case Tds.BigBinary:
                {
                    int max = UShort();
                    bool text = type != Tds.BigVarBinary && type != Tds.BigBinary;
                    if (text) pos += 5;                                   // collation
                    byte[] data;
                    if (max == 0xFFFF) data = Plp();
                    else { int len = UShort(); data = len == 0xFFFF ? null : Take(len); }
                    if (data == null) return null;
                    if (!text) return data;
                    return type == Tds.NVarChar || type == Tds.NChar ? Encoding.Unicode.GetString(data) : Latin(data);
                }
                case 0x63: case 0x23:                                     // NTEXT, TEXT (a statement longer than 4000 characters)
                {
                    Int(); pos += 5;                                      // max length, collation
                    int len = Int();
                    if (len == -1) return null;
                    byte[] data = Take(len);
                    return type == 0x63 ? Encoding.Unicode.GetString(data) : Latin(data);
                }
                default: throw new NotSupportedException($"parameter type 0x{type:X2} is not handled by the stand-in");
            }
        }

        object FixedN(byte type, int len)
        {
            if (len == 0) return null;
            switch (type)
            {
                case Tds.IntN: return len == 1 ? Byte() : len == 2 ? (short)UShort() : len == 4 ? Int() : (object)Long();
                case Tds.BitN: return Byte() != 0;
                case Tds.FltN: { object v = len == 4 ? (object)BitConverter.ToSingle(m, pos) : BitConverter.ToDouble(m, pos); pos += len; return v; }
                case Tds.MoneyN: return len == 4 ? Int() / 10000m : (((long)Int() << 32) | (uint)Int()) / 10000m;
                case Tds.Guid: return new Guid(Take(16));
                default: // DATETIMN
                    if (len == 4) { int d = UShort(), minutes = UShort(); return Tds.Epoch1900.AddDays(d).AddMinutes(minutes); }
                    int days = Int(); uint ticks = (uint)Int();
                    return Tds.Epoch1900.AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
            }
        }

        int Int24() { int v = m[pos] | (m[pos + 1] << 8) | (m[pos + 2] << 16); pos += 3; return v; }

        byte[] Plp()
        {
            long total = Long();
            if (total == -1) return null;
            var data = new MemoryStream();
            for (int chunk = Int(); chunk != 0; chunk = Int()) data.Write(Take(chunk), 0, chunk);
            return data.ToArray();
        }

        static string Latin(byte[] data)
        {
            try { return Encoding.GetEncoding(1252).GetString(data); }
            catch (Exception) { return Encoding.UTF8.GetString(data); }
        }
    }
}
