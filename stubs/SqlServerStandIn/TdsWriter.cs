// Stand-in for SQL Server, used because no SQL Server can be had here.
// Builds TDS 7.4 reply tokens (DONE, ERROR, ENVCHANGE, LOGINACK, COLMETADATA, ROW) and cuts them into packets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class Tds
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const ushort DoneMore = 0x1, DoneError = 0x2, DoneInXact = 0x4, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DecimalN = 0x6A, NumericN = 0x6C, MoneyN = 0x6E, DateTimeN = 0x6F,
            DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B, Guid = 0x24,
            NVarChar = 0xE7, NChar = 0xEF, BigVarChar = 0xA7, BigChar = 0xAF, BigVarBinary = 0xA5, BigBinary = 0xAD;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);

        /// <summary>Sends one message, cut into packets of at most packetSize bytes.</summary>
        public static void Send(Stream stream, byte type, byte[] payload, int packetSize)
        {
            int chunk = packetSize - 8, offset = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(chunk, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                var packet = new byte[n + 8];
                packet[0] = type; packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8);
                // The header's SPID bytes stay zero, where SQL Server puts the session id there.
                packet[6] = id++;
                Buffer.BlockCopy(payload, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < payload.Length);
            stream.Flush();
        }
    }

    /// <summary>How a result column goes on the wire.</summary>
    sealed class ColumnType
    {
        public byte Type, Size, Precision, Scale;
        public bool Plp;
    }

    sealed class TokenWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;
        public TokenWriter() { w = new BinaryWriter(ms, Encoding.Unicode); }
        public byte[] ToArray() => ms.ToArray();
        public void Append(TokenWriter other) { var b = other.ToArray(); w.Write(b); }

        public void Byte(byte b) => w.Write(b);
        public void UShort(int v) => w.Write((ushort)v);
        public void Int(int v) => w.Write(v);
        public void Long(long v) => w.Write(v);
        public void Bytes(byte[] b) => w.Write(b);
        public void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, ushort status, byte command, long count)
        {
            Byte(token); UShort(status); UShort(command); Long(count);
        }

        public void Error(int number, string message, string server)
        {
            var body = new TokenWriter();
            body.Int(number); body.Byte(1); body.Byte(16); body.UsVarChar(message); body.BVarChar(server); body.BVarChar(""); body.Int(1);
            Byte(0xAA); UShort(body.ToArray().Length); Append(body);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var body = new TokenWriter();
            body.Byte(type); body.BVarChar(newValue); body.BVarChar(oldValue);
            Byte(0xE3); UShort(body.ToArray().Length); Append(body);
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3); UShort(3 + newValue.Length + oldValue.Length); Byte(type);
            Byte((byte)newValue.Length); Bytes(newValue); Byte((byte)oldValue.Length); Bytes(oldValue);
        }

        public void LoginAck(string programName)
        {
            var body = new TokenWriter();
            body.Byte(1); body.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); body.BVarChar(programName); body.Bytes(new byte[] { 11, 0, 0x08, 0x34 });
            Byte(0xAD); UShort(body.ToArray().Length); Append(body);
        }

        /// <summary>COLMETADATA then one ROW per row; column types follow the declared SQLite types, else the values.</summary>
        public void ResultSet(StatementResult r)
        {
            var types = r.Names.Select((_, i) => TypeOf(r.DeclaredTypes[i], r.Rows.Select(row => row[i]).ToList())).ToList();
            Byte(0x81); UShort(types.Count);
            for (int i = 0; i < types.Count; i++)
            {
                // Every column is marked nullable and updatable, whatever the SQLite schema says,
                // where SQL Server reports each column's own flags.
                Int(0); UShort(0x0001 | 0x0008);
                TypeInfo(types[i]);
                BVarChar(r.Names[i]);
            }
            foreach (var row in r.Rows)
            {
                Byte(0xD1);
                for (int i = 0; i < types.Count; i++) Value(types[i], row[i]);
            }
        }

        static ColumnType TypeOf(string declared, List<object> values)
        {
            string d = declared.Trim().Trim('[', ']').ToLowerInvariant();
            string name = Regex.Match(d, @"^\w+").Value;
            var args = Regex.Matches(d, @"\d+").Cast<Match>().Select(m => int.Parse(m.Value)).ToList();
            var present = values.Where(v => v != null).ToList();
            if (name.Length == 0)
            {
                if (present.Count == 0) name = "nvarchar";
                else if (present.All(v => v is long || v is int)) name = "int";
                else if (present.All(v => v is long || v is int || v is double)) name = "float";
                else if (present.All(v => v is byte[])) name = "varbinary";
                else if (present.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$"))) name = "datetime";
                else name = "nvarchar";
            }
            switch (name)
            {
                case "int": case "integer": case "mediumint":
                    bool fits = present.All(v => { try { long l = Convert.ToInt64(v, CultureInfo.InvariantCulture); return l >= int.MinValue && l <= int.MaxValue; } catch { return true; } });
                    return new ColumnType { Type = Tds.IntN, Size = (byte)(fits ? 4 : 8) };
                case "bigint": return new ColumnType { Type = Tds.IntN, Size = 8 };
                case "smallint": return new ColumnType { Type = Tds.IntN, Size = 2 };
                case "tinyint": return new ColumnType { Type = Tds.IntN, Size = 1 };
                case "bit": case "boolean": return new ColumnType { Type = Tds.BitN, Size = 1 };
                case "real": return new ColumnType { Type = Tds.FltN, Size = 4 };
                case "float": case "double": return new ColumnType { Type = Tds.FltN, Size = 8 };
                // Money goes out as decimal(19,4) rather than as SQL Server's money type, so the
                // client sees a decimal column.
                case "money": case "smallmoney": return new ColumnType { Type = Tds.DecimalN, Size = 17, Precision = 19, Scale = 4 };
                case "decimal": case "numeric":
                    return new ColumnType { Type = Tds.DecimalN, Size = 17, Precision = (byte)(args.Count > 0 ? args[0] : 18), Scale = (byte)(args.Count > 1 ? args[1] : 0) };
                // date and smalldatetime are sent as datetime, and datetimeoffset as datetime2
                // without its offset; SQL Server sends each as its own type.
                case "datetime": case "smalldatetime": case "date": return new ColumnType { Type = Tds.DateTimeN, Size = 8 };
                case "datetime2": case "datetimeoffset": return new ColumnType { Type = Tds.DateTime2N, Scale = 7 };
                case "time": return new ColumnType { Type = Tds.TimeN, Scale = 7 };
                case "uniqueidentifier": return new ColumnType { Type = Tds.Guid, Size = 16 };
                // timestamp and rowversion become varbinary, where SQL Server sends binary(8).
                case "varbinary": case "binary": case "image": case "blob": case "timestamp": case "rowversion":
                    return new ColumnType { Type = Tds.BigVarBinary, Plp = (args.Count > 0 && args[0] > 8000) || present.Any(v => v is byte[] b && b.Length > 8000) };
                default:
                    // Every other declared type, char and varchar included, goes out as nvarchar,
                    // where SQL Server sends varchar for non-Unicode columns.
                    return new ColumnType { Type = Tds.NVarChar, Plp = (args.Count > 0 && args[0] > 4000) || present.Any(v => Text(v).Length > 4000) };
            }
        }

        void TypeInfo(ColumnType t)
        {
            Byte(t.Type);
            switch (t.Type)
            {
                case Tds.DecimalN: Byte(t.Size); Byte(t.Precision); Byte(t.Scale); break;
                case Tds.DateTime2N: case Tds.TimeN: Byte(t.Scale); break;
                case Tds.NVarChar: UShort(t.Plp ? 0xFFFF : 8000); Bytes(Tds.Collation); break;
                case Tds.BigVarBinary: UShort(t.Plp ? 0xFFFF : 8000); break;
                default: Byte(t.Size); break;
            }
        }

        void Value(ColumnType t, object v)
        {
            if (v == null || v is DBNull)
            {
                if (t.Plp) Long(-1);
                else if (t.Type == Tds.NVarChar || t.Type == Tds.BigVarBinary) UShort(0xFFFF);
                else Byte(0);
                return;
            }
            var inv = CultureInfo.InvariantCulture;
            switch (t.Type)
            {
                case Tds.IntN:
                    long l = v is string s ? (long)decimal.Parse(s, inv) : Convert.ToInt64(v, inv);
                    Byte(t.Size);
                    if (t.Size == 1) Byte((byte)l); else if (t.Size == 2) w.Write((short)l); else if (t.Size == 4) Int(checked((int)l)); else Long(l);
                    break;
                case Tds.BitN: Byte(1); Byte((byte)(Convert.ToDecimal(v, inv) != 0 ? 1 : 0)); break;
                case Tds.FltN:
                    Byte(t.Size);
                    if (t.Size == 4) w.Write(Convert.ToSingle(v, inv)); else w.Write(Convert.ToDouble(v, inv));
                    break;
                case Tds.DecimalN:
                    decimal m = Math.Round(Convert.ToDecimal(v, inv), t.Scale);
                    decimal whole = decimal.Truncate(Math.Abs(m) * (decimal)Math.Pow(10, t.Scale));
                    int[] bits = decimal.GetBits(whole);
                    Byte(17); Byte((byte)(m < 0 ? 0 : 1)); Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                    break;
                case Tds.DateTimeN:
                    DateTime dt = ToDateTime(v);
                    int days = (int)(dt.Date - Tds.Epoch1900).TotalDays;
                    long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    Byte(8); Int(days); Int((int)ticks);
                    break;
                case Tds.DateTime2N:
                    DateTime dt2 = ToDateTime(v);
                    long time = dt2.TimeOfDay.Ticks, date = dt2.Ticks / TimeSpan.TicksPerDay;
                    Byte(8);
                    for (int i = 0; i < 5; i++) Byte((byte)(time >> (8 * i)));
                    for (int i = 0; i < 3; i++) Byte((byte)(date >> (8 * i)));
                    break;
                case Tds.TimeN:
                    long timeTicks = (v is TimeSpan span ? span : TimeSpan.Parse(Text(v), inv)).Ticks;
                    Byte(5);
                    for (int i = 0; i < 5; i++) Byte((byte)(timeTicks >> (8 * i)));
                    break;
                case Tds.Guid:
                    Guid g = v is Guid gv ? gv : v is byte[] gb ? new Guid(gb) : Guid.Parse(Text(v));
                    Byte(16); Bytes(g.ToByteArray());
                    break;
                default:
                    byte[] data = t.Type == Tds.BigVarBinary ? (v as byte[] ?? Encoding.UTF8.GetBytes(Text(v))) : Encoding.Unicode.GetBytes(Text(v));
                    if (!t.Plp) { UShort(data.Length); Bytes(data); break; }
                    Long(data.Length);
                    if (data.Length > 0) { Int(data.Length); Bytes(data); }
                    Int(0);
                    break;
            }
        }

        static string Text(object v) =>
            v is string s ? s : v is byte[] b ? Encoding.UTF8.GetString(b) : v is DateTime d ? d.ToString(CatalogDb.DateFormat, CultureInfo.InvariantCulture)
            : v is bool flag ? (flag ? "1" : "0") : Convert.ToString(v, CultureInfo.InvariantCulture);

        static readonly string[] DateFormats = { CatalogDb.DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss.FFFFFFF" };

        public static DateTime ToDateTime(object v)
        {
            if (v is DateTime d) return d;
            string s = Text(v).Trim();
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
