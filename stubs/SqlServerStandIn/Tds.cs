// TDS 7.4 wire format as the corefx SqlClient in Mono 6.8 speaks it: packets, the tokens the
// stand-in sends (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE*, ERROR, RETURNSTATUS) and the
// typed values it reads (RPC parameters, BULKLOAD rows).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    static class TdsConst
    {
        public const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, BulkLoad = 0x07,
            Attention = 0x06, TransMgr = 0x0E, Reply = 0x04;
        // Column types the stand-in sends and reads.
        public const byte IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E,
            DateTimeN = 0x6F, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B, Guid = 0x24,
            NVarChar = 0xE7, NChar = 0xEF, BigVarChar = 0xA7, BigChar = 0xAF, BigVarBinary = 0xA5, BigBinary = 0xAD,
            Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1, Null = 0x1F,
            Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B, Money = 0x3C,
            DateTime = 0x3D, Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F;
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
    }

    /// <summary>Reads whole TDS messages (a run of packets up to EOM) and writes replies.</summary>
    sealed class TdsPipe
    {
        readonly NetworkStream _s;
        public int PacketSize = 4096;
        public TdsPipe(NetworkStream s) { _s = s; }

        void ReadExactly(byte[] b, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = _s.Read(b, got, n - got);
                if (r <= 0) throw new EndOfStreamException();
                got += r;
            }
        }

        /// <summary>Returns the message type, the status of its first packet and the payload.</summary>
        public (byte type, byte status, byte[] data) Read()
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            byte type = 0, first = 0; bool isFirst = true;
            while (true)
            {
                ReadExactly(h, 8);
                int len = (h[2] << 8) | h[3];
                if (isFirst) { type = h[0]; first = h[1]; isFirst = false; }
                var body = new byte[len - 8];
                ReadExactly(body, body.Length);
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) break;
            }
            return (type, first, ms.ToArray());
        }

        public void Write(byte type, byte[] data)
        {
            int max = PacketSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                // The SPID bytes of the header stay zero, whereas a real server puts the session's
                // id there.
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                _s.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            _s.Flush();
        }
    }

    /// <summary>A result column as it goes out in COLMETADATA.</summary>
    sealed class Col
    {
        public string Name;
        public byte Type;          // one of the nullable TdsConst types
        public int Size;           // IntN/FltN/BitN/DecimalN byte size; -1 = (max) for strings and binaries
        public byte Prec, Scale;
        public bool Identity;
    }

    /// <summary>Builds a reply: tokens are appended, then the whole message is sent.</summary>
    sealed class TokenWriter
    {
        public readonly MemoryStream Ms = new MemoryStream();
        int _lastDone = -1;

        public void U8(int v) => Ms.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void I32(int v) { U16(v); U16(v >> 16); }
        public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
        public void Bytes(byte[] b) => Ms.Write(b, 0, b.Length);
        public void BVarChar(string s) { s ??= ""; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => Ms.ToArray();

        public void EnvChange(byte type, string nv, string ov)
        {
            var b = new TokenWriter(); b.U8(type); b.BVarChar(nv); b.BVarChar(ov);
            var a = b.ToArray(); U8(0xE3); U16(a.Length); Bytes(a);
        }

        public void EnvCollation()
        {
            // The same fixed collation is always announced, where a real server sends the
            // collation of the current database.
            U8(0xE3); U16(1 + 1 + 5 + 1); U8(7); U8(5); Bytes(TdsConst.Collation); U8(0);
        }

        public void LoginAck()
        {
            var b = new TokenWriter();
            // A fixed TDS version, program name and server version are reported, where a real
            // server reports its actual build.
            b.U8(1); b.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            b.BVarChar("Microsoft SQL Server"); b.Bytes(new byte[] { 16, 0, 0x0F, 0xA0 });
            var a = b.ToArray(); U8(0xAD); U16(a.Length); Bytes(a);
        }

        public void Error(int number, byte state, byte cls, string msg, string server)
        {
            var b = new TokenWriter();
            // The procedure name is always empty and the line number always 1, where a real server
            // names the failing procedure and line.
            b.I32(number); b.U8(state); b.U8(cls); b.UsVarChar(msg); b.BVarChar(server); b.BVarChar(""); b.I32(1);
            var a = b.ToArray(); U8(0xAA); U16(a.Length); Bytes(a);
        }

        public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

        public void Done(byte token, int status, int curCmd, long count)
        {
            U8(token); _lastDone = (int)Ms.Position; U16(status); U16(curCmd); I64(count);
        }

        /// <summary>Clears DONE_MORE on the last DONE token written (the end of a batch).</summary>
        public bool FinishLastDone()
        {
            if (_lastDone < 0) return false;
            var buf = Ms.GetBuffer(); buf[_lastDone] &= unchecked((byte)~DoneMore);
            return true;
        }

        public void ReturnStatus(int v) { U8(0x79); I32(v); }

        public void ColMetadata(IList<Col> cols)
        {
            U8(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                // The user type is always 0 and every column is flagged nullable, where a real
                // server reports each column's actual nullability.
                I32(0);
                U16(0x01 | 0x08 | (c.Identity ? 0x10 : 0));   // nullable, updateable unknown, identity
                U8(c.Type);
                switch (c.Type)
                {
                    case TdsConst.IntN: case TdsConst.BitN: case TdsConst.FltN: case TdsConst.DateTimeN: case TdsConst.Guid:
                        U8(c.Size); break;
                    case TdsConst.DecimalN: U8(c.Size); U8(c.Prec); U8(c.Scale); break;
                    case TdsConst.DateN: break;
                    case TdsConst.TimeN: U8(c.Scale); break;
                    case TdsConst.NVarChar: U16(c.Size < 0 ? 0xFFFF : c.Size); Bytes(TdsConst.Collation); break;
                    case TdsConst.BigVarBinary: U16(c.Size < 0 ? 0xFFFF : c.Size); break;
                }
                BVarChar(c.Name);
            }
        }

        public void Row(IList<Col> cols, object[] vals)
        {
            U8(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], vals[i]);
        }

        void Plp(byte[] data)
        {
            if (data == null) { I64(-1); return; }
            I64(data.Length);
            if (data.Length > 0) { I32(data.Length); Bytes(data); }
            I32(0);
        }

        void Value(Col c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Type)
            {
                case TdsConst.IntN:
                    if (isNull) { U8(0); break; }
                    long l = Convert.ToInt64(v);
                    U8(c.Size);
                    if (c.Size == 1) U8((int)l); else if (c.Size == 2) U16((int)l); else if (c.Size == 4) I32((int)l); else I64(l);
                    break;
                case TdsConst.BitN:
                    if (isNull) { U8(0); break; }
                    U8(1); U8(v is bool bb ? (bb ? 1 : 0) : (Convert.ToInt64(v) != 0 ? 1 : 0)); break;
                case TdsConst.FltN:
                    if (isNull) { U8(0); break; }
                    if (c.Size == 4) { U8(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); }
                    else { U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
                    break;
                case TdsConst.DecimalN:
                    if (isNull) { U8(0); break; }
                    WriteDecimal(c, Convert.ToDecimal(v)); break;
                case TdsConst.DateTimeN:
                    if (isNull) { U8(0); break; }
                    {
                        var d = ToDateTime(v);
                        // Values earlier than the first day of the datetime range are silently
                        // moved to that day, whereas SQL Server raises an out-of-range error for
                        // them.
                        if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                        var span = d - TdsConst.SqlEpoch;
                        int days = (int)Math.Floor(span.TotalDays);
                        long ticksInDay = (d - TdsConst.SqlEpoch.AddDays(days)).Ticks;
                        long t300 = (long)Math.Round(ticksInDay * 300.0 / TimeSpan.TicksPerSecond);
                        if (t300 >= 300L * 86400) { days++; t300 = 0; }
                        U8(8); I32(days); I32((int)t300);
                    }
                    break;
                case TdsConst.DateN:
                    if (isNull) { U8(0); break; }
                    {
                        int days = (int)(ToDateTime(v).Date - DateTime.MinValue).TotalDays;
                        U8(3); U8(days); U8(days >> 8); U8(days >> 16);
                    }
                    break;
                case TdsConst.TimeN:
                    if (isNull) { U8(0); break; }
                    {
                        long t = v is TimeSpan ts ? ts.Ticks : ToDateTime(v).TimeOfDay.Ticks;
                        U8(5); for (int i = 0; i < 5; i++) U8((int)(t >> (8 * i)));
                    }
                    break;
                case TdsConst.Guid:
                    if (isNull) { U8(0); break; }
                    U8(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); break;
                case TdsConst.NVarChar:
                    {
                        byte[] b = isNull ? null : Encoding.Unicode.GetBytes(v is string s ? s : Session.TextOf(v));
                        if (c.Size < 0) Plp(b);
                        else if (b == null) U16(0xFFFF);
                        else { U16(b.Length); Bytes(b); }
                    }
                    break;
                case TdsConst.BigVarBinary:
                    {
                        byte[] b = isNull ? null : (byte[])v;
                        if (c.Size < 0) Plp(b);
                        else if (b == null) U16(0xFFFF);
                        else { U16(b.Length); Bytes(b); }
                    }
                    break;
            }
        }

        static DateTime ToDateTime(object v) => v is DateTime d ? d : v is DateTimeOffset o ? o.DateTime : Convert.ToDateTime(v);

        void WriteDecimal(Col c, decimal d)
        {
            d = Math.Round(d, c.Scale, MidpointRounding.AwayFromZero);
            var bits = decimal.GetBits(d);
            int curScale = (bits[3] >> 16) & 0xFF;
            var mag = new System.Numerics.BigInteger(new byte[] {
                (byte)bits[0], (byte)(bits[0] >> 8), (byte)(bits[0] >> 16), (byte)(bits[0] >> 24),
                (byte)bits[1], (byte)(bits[1] >> 8), (byte)(bits[1] >> 16), (byte)(bits[1] >> 24),
                (byte)bits[2], (byte)(bits[2] >> 8), (byte)(bits[2] >> 16), (byte)(bits[2] >> 24), 0 });
            for (int i = curScale; i < c.Scale; i++) mag *= 10;
            U8(c.Size);
            U8(d < 0 ? 0 : 1);
            var raw = mag.ToByteArray();
            for (int i = 0; i < c.Size - 1; i++) U8(i < raw.Length ? raw[i] : 0);
        }
    }

    /// <summary>Reads the typed values a client sends (RPC parameters, bulk-load rows).</summary>
    sealed class TdsReader
    {
        readonly byte[] _b; public int Pos;
        public TdsReader(byte[] b, int pos = 0) { _b = b; Pos = pos; }
        public bool End => Pos >= _b.Length;
        public byte U8() => _b[Pos++];
        public int U16() { int v = _b[Pos] | (_b[Pos + 1] << 8); Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(_b, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(_b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(_b, Pos, r, 0, n); Pos += n; return r; }
        public string Chars(int n) { var s = Encoding.Unicode.GetString(_b, Pos, n * 2); Pos += n * 2; return s; }
        public string BVarChar() => Chars(U8());
        public string UsVarChar() => Chars(U16());

        public sealed class TypeInfo { public byte Type; public int Len; public byte Prec, Scale; public bool Plp; }

        public TypeInfo ReadTypeInfo()
        {
            var t = new TypeInfo { Type = U8() };
            switch (t.Type)
            {
                case TdsConst.Int1: case TdsConst.Bit: t.Len = 1; break;
                case TdsConst.Int2: t.Len = 2; break;
                case TdsConst.Int4: case TdsConst.DateTim4: case TdsConst.Flt4: case TdsConst.Money4: t.Len = 4; break;
                case TdsConst.Int8: case TdsConst.DateTime: case TdsConst.Flt8: case TdsConst.Money: t.Len = 8; break;
                case TdsConst.Null: t.Len = 0; break;
                case TdsConst.IntN: case TdsConst.BitN: case TdsConst.FltN: case TdsConst.MoneyN: case TdsConst.DateTimeN:
                case TdsConst.Guid:
                    t.Len = U8(); break;
                case TdsConst.DecimalN: case TdsConst.NumericN: case 0x37: case 0x3F:
                    t.Len = U8(); t.Prec = U8(); t.Scale = U8(); break;
                case TdsConst.DateN: break;
                case TdsConst.TimeN: case TdsConst.DateTime2N: case TdsConst.DateTimeOffsetN: t.Scale = U8(); break;
                case TdsConst.NVarChar: case TdsConst.NChar: case TdsConst.BigVarChar: case TdsConst.BigChar:
                    t.Len = U16(); Pos += 5; t.Plp = t.Len == 0xFFFF; break;
                case TdsConst.BigVarBinary: case TdsConst.BigBinary:
                    t.Len = U16(); t.Plp = t.Len == 0xFFFF; break;
                case TdsConst.Text: case TdsConst.NText:
                    t.Len = I32(); Pos += 5; break;
                case TdsConst.Image:
                    t.Len = I32(); break;
                case TdsConst.Xml:
                    if (U8() != 0) { BVarChar(); BVarChar(); UsVarChar(); }
                    t.Plp = true; break;
                default: throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2") + " is not supported by the stand-in.");
            }
            return t;
        }

        byte[] ReadPlp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true) { int n = I32(); if (n == 0) break; ms.Write(_b, Pos, n); Pos += n; }
            return ms.ToArray();
        }

        /// <summary>
        /// Single-byte text is decoded as Latin-1 whatever collation the client sent, since
        /// ReadTypeInfo skips the five collation bytes, where a server would use the code page of
        /// that collation.
        /// </summary>
        static readonly Encoding Latin1 = Encoding.Latin1;

        /// <summary>A value as a CLR object (null for NULL).</summary>
        public object ReadValue(TypeInfo t, bool bulkText = false)
        {
            switch (t.Type)
            {
                case TdsConst.Null: return null;
                case TdsConst.Int1: return (int)U8();
                case TdsConst.Bit: return U8() != 0;
                case TdsConst.Int2: return (int)(short)U16();
                case TdsConst.Int4: return I32();
                case TdsConst.Int8: return I64();
                case TdsConst.Flt4: { var f = BitConverter.ToSingle(_b, Pos); Pos += 4; return (double)f; }
                case TdsConst.Flt8: { var f = BitConverter.ToDouble(_b, Pos); Pos += 8; return f; }
                case TdsConst.DateTime: return ReadDateTime(8);
                case TdsConst.DateTim4: return ReadDateTime(4);
                case TdsConst.Money: return ReadMoney(8);
                case TdsConst.Money4: return ReadMoney(4);
            }
            if (t.Plp)
            {
                var d = ReadPlp();
                if (d == null) return null;
                return t.Type == TdsConst.BigVarBinary ? d : t.Type == TdsConst.BigVarChar ? Latin1.GetString(d) : Encoding.Unicode.GetString(d);
            }
            switch (t.Type)
            {
                case TdsConst.NVarChar: case TdsConst.NChar: case TdsConst.BigVarChar: case TdsConst.BigChar:
                case TdsConst.BigVarBinary: case TdsConst.BigBinary:
                    {
                        int n = U16();
                        if (n == 0xFFFF) return null;
                        var d = Bytes(n);
                        if (t.Type == TdsConst.BigVarBinary || t.Type == TdsConst.BigBinary) return d;
                        return t.Type == TdsConst.NVarChar || t.Type == TdsConst.NChar ? Encoding.Unicode.GetString(d) : Latin1.GetString(d);
                    }
                case TdsConst.Text: case TdsConst.NText: case TdsConst.Image:
                    {
                        if (bulkText) { int tp = U8(); if (tp == 0) return null; Pos += tp + 8; }
                        int n = I32();
                        if (n == -1) return null;
                        var d = Bytes(n);
                        return t.Type == TdsConst.Image ? d : t.Type == TdsConst.NText ? Encoding.Unicode.GetString(d) : (object)Latin1.GetString(d);
                    }
            }
            int len = U8();
            if (len == 0) return null;
            switch (t.Type)
            {
                case TdsConst.IntN:
                    return len == 1 ? U8() : len == 2 ? (short)U16() : len == 4 ? I32() : (object)I64();
                case TdsConst.BitN: return U8() != 0;
                case TdsConst.FltN:
                    if (len == 4) { var f = BitConverter.ToSingle(_b, Pos); Pos += 4; return (double)f; }
                    { var f = BitConverter.ToDouble(_b, Pos); Pos += 8; return f; }
                case TdsConst.MoneyN: return ReadMoney(len);
                case TdsConst.DateTimeN: return ReadDateTime(len);
                case TdsConst.Guid: return new Guid(Bytes(16));
                case TdsConst.DecimalN: case TdsConst.NumericN: case 0x37: case 0x3F:
                    {
                        bool pos = U8() == 1;
                        var mag = new System.Numerics.BigInteger(Bytes(len - 1), isUnsigned: true);
                        var d = (decimal)mag;
                        for (int i = 0; i < t.Scale; i++) d /= 10;
                        return pos ? d : -d;
                    }
                case TdsConst.DateN: return ReadDate();
                case TdsConst.TimeN: return new TimeSpan(ReadScaledTime(len, t.Scale));
                case TdsConst.DateTime2N:
                    {
                        long tm = ReadScaledTime(len - 3, t.Scale);
                        return ReadDate().AddTicks(tm);
                    }
                case TdsConst.DateTimeOffsetN:
                    {
                        long tm = ReadScaledTime(len - 5, t.Scale);
                        var d = ReadDate().AddTicks(tm);
                        // The offset is added to the stored UTC time and the result is returned as
                        // a plain DateTime, so the offset itself is not kept, unlike SqlClient,
                        // which yields a DateTimeOffset.
                        int off = (short)U16();
                        return d.AddMinutes(off);
                    }
            }
            throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2"));
        }

        DateTime ReadDate()
        {
            int days = _b[Pos] | (_b[Pos + 1] << 8) | (_b[Pos + 2] << 16); Pos += 3;
            return DateTime.MinValue.AddDays(days);
        }

        long ReadScaledTime(int n, byte scale)
        {
            long v = 0;
            for (int i = 0; i < n; i++) v |= (long)_b[Pos + i] << (8 * i);
            Pos += n;
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }

        DateTime ReadDateTime(int len)
        {
            if (len == 4)
            {
                int days = U16(), mins = U16();
                return TdsConst.SqlEpoch.AddDays(days).AddMinutes(mins);
            }
            int d = I32(); uint t = (uint)I32();
            return TdsConst.SqlEpoch.AddDays(d).AddTicks((long)Math.Round(t * (double)TimeSpan.TicksPerSecond / 300));
        }

        decimal ReadMoney(int len)
        {
            long v = len == 4 ? I32() : ((long)I32() << 32) | (uint)I32();
            return v / 10000m;
        }
    }
}
