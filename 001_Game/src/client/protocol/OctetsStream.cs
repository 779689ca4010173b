using System;
using System.Collections.Generic;

namespace client.protocol
{
    // Octets with a read position and a transaction mark. Fields are key (compact_uint32((tag << 3) | code))
    // and value; fixed widths are big-endian, code-7 values carry a ushort length prefix.
    public class OctetsStream : Octets
    {
        public enum Datatype
        {
            BYTE = 0, JD_CHAR = 0,
            INT16 = 1, JD_USHORT = 1,
            INT32 = 2, JD_UINT = 2,
            INT64 = 3, JD_ULONG = 3,
            COMPACT_SINT32 = 4, JD_SINT32 = 4,
            COMPACT_UINT32 = 5, JD_UINT32 = 5,
            COMPACT_SINT64 = 6, JD_SINT64 = 6,
            CUSTOM = 7, JD_VECTOR = 7,
        }

        public const byte TYPE_BYTE = 0, TYPE_INT8 = 0, TYPE_VALUE_INT8 = 0, OS_OCT8 = 0, ARRAY_MARSHAL_TYPE_BYTE = 0;
        public const byte TYPE_SHORT = 1, TYPE_USHORT = 1, TYPE_INT16 = 1, TYPE_VALUE_SHORT = 1, OS_OCT16 = 1, ARRAY_MARSHAL_TYPE_INT16 = 1;
        public const byte TYPE_INT = 2, TYPE_UINT = 2, TYPE_INT32 = 2, TYPE_VALUE_INT32 = 2, OS_OCT32 = 2, ARRAY_MARSHAL_TYPE_INT32 = 2;
        public const byte TYPE_LONG = 3, TYPE_ULONG = 3, TYPE_INT64 = 3, TYPE_VALUE_INT64 = 3, OS_OCT64 = 3, ARRAY_MARSHAL_TYPE_INT64 = 3;
        public const byte TYPE_COMPACTINT = 4, TYPE_VALUE_COMPINT = 4, TYPE_VAR32 = 4, TYPE_VINT = 4, OS_INT = 4, ARRAY_MARSHAL_TYPE_COMPACT_SINT32 = 4;
        public const byte TYPE_COMPACTUINT = 5, TYPE_VALUE_COMPUINT = 5, TYPE_UNSIGNED_VAR32 = 5, TYPE_VUINT = 5, OS_UINT = 5, ARRAY_MARSHAL_TYPE_COMPACT_UINT32 = 5;
        public const byte TYPE_COMPACTLONG = 6, TYPE_VALUE_COMPINT64 = 6, TYPE_VAR64 = 6, TYPE_VLONG = 6, OS_INT64 = 6, ARRAY_MARSHAL_TYPE_COMPACT_SINT64 = 6;
        public const byte OS_OCTL = 7, TYPE_STRUCT = 7, ARRAY_MARSHAL_TYPE_STL = 7;

        private int m_Pos;
        private int m_TransPos;

        public OctetsStream() : base(1024)
        {
        }

        public OctetsStream(int capacity) : base(capacity)
        {
        }

        public int position()
        {
            return m_Pos;
        }

        public void position(int pos)
        {
            m_Pos = pos;
        }

        public int remain()
        {
            return m_Count - m_Pos;
        }

        public void Begin()
        {
            m_TransPos = m_Pos;
        }

        public void Rollback()
        {
            m_Pos = m_TransPos;
        }

        // Drops the bytes before the read position and moves the rest to the front.
        public void CommitNow()
        {
            Array.Copy(m_Buffer, m_Pos, m_Buffer, 0, m_Count - m_Pos);
            m_Count -= m_Pos;
            m_Pos = 0;
            m_TransPos = 0;
        }

        public OctetsStream insert(int at, Octets data)
        {
            insertBytes(at, data.array(), 0, data.size());
            return this;
        }

        // ---- keys ----
        public OctetsStream pushdatatype(uint tag, int code)
        {
            return compact_uint32((tag << 3) | ((uint)code & 7));
        }

        // Codes given as enum members (Marshal.DataType, PROTOCOL_ENUM_NAME); generic so a constant 0 stays an int.
        public OctetsStream pushdatatype<E>(uint tag, E code) where E : struct, Enum
        {
            return pushdatatype(tag, Convert.ToInt32(code));
        }

        public void popdatatype(ref uint tag, ref byte code)
        {
            uint key = uncompact_uint32();
            tag = key >> 3;
            code = (byte)(key & 7);
        }

        // ---- fixed widths ----
        private OctetsStream push(ulong v, int n)
        {
            reserve(m_Count + n);
            for (int i = n - 1; i >= 0; --i)
            {
                m_Buffer[m_Count++] = (byte)(v >> (i * 8));
            }
            return this;
        }

        private ulong pop(int n)
        {
            need(n);
            ulong v = 0;
            for (int i = 0; i < n; ++i)
            {
                v = (v << 8) | m_Buffer[m_Pos++];
            }
            return v;
        }

        private void need(int n)
        {
            if (n < 0 || m_Pos + n > m_Count)
            {
                throw new Exception("OctetsStream: not enough data (" + n + " at " + m_Pos + " of " + m_Count + ")");
            }
        }

        public OctetsStream marshal(byte x) { return push(x, 1); }
        public OctetsStream marshal(sbyte x) { return push((byte)x, 1); }
        public OctetsStream marshal(bool x) { return push(x ? 1UL : 0UL, 1); }
        public OctetsStream marshal(short x) { return push((ushort)x, 2); }
        public OctetsStream marshal(ushort x) { return push(x, 2); }
        public OctetsStream marshal(int x) { return push((uint)x, 4); }
        public OctetsStream marshal(uint x) { return push(x, 4); }
        public OctetsStream marshal(long x) { return push((ulong)x, 8); }
        public OctetsStream marshal(ulong x) { return push(x, 8); }
        public OctetsStream marshal(float x) { return push((uint)BitConverter.SingleToInt32Bits(x), 4); }

        public OctetsStream marshal(Octets x)
        {
            marshal((ushort)x.size());
            insertBytes(m_Count, x.array(), 0, x.size());
            return this;
        }

        public OctetsStream marshal(Marshal x)
        {
            return x.marshal(this);
        }

        // ushort total length, compact_uint32(count), then the elements.
        public OctetsStream marshal<T>(List<T> list)
        {
            int begin = m_Count;
            marshal((ushort)0);
            compact_uint32((uint)list.Count);
            foreach (T item in list)
            {
                marshalItem(item);
            }
            ushort len = (ushort)(m_Count - begin - 2);
            setByte(begin, (byte)(len >> 8));
            setByte(begin + 1, (byte)len);
            return this;
        }

        private void marshalItem(object item)
        {
            switch (item)
            {
                case Marshal m: marshal(m); break;
                case Octets o: marshal(o); break;
                case byte b: marshal(b); break;
                case sbyte sb: marshal(sb); break;
                case bool bo: marshal(bo); break;
                case short s: marshal(s); break;
                case ushort us: marshal(us); break;
                case int i: marshal(i); break;
                case uint ui: marshal(ui); break;
                case long l: marshal(l); break;
                case ulong ul: marshal(ul); break;
                case float f: marshal(f); break;
                default: throw new Exception("OctetsStream: cannot marshal " + (item == null ? "null" : item.GetType().Name));
            }
        }

        public byte unmarshal_byte() { return (byte)pop(1); }
        public bool unmarshal_bool() { return pop(1) != 0; }
        public ushort unmarshal_ushort() { return (ushort)pop(2); }
        public uint unmarshal_uint() { return (uint)pop(4); }
        public ulong unmarshal_ulong() { return pop(8); }
        public float unmarshal_float() { return BitConverter.Int32BitsToSingle((int)(uint)pop(4)); }

        public OctetsStream unmarshal(Octets x)
        {
            int len = unmarshal_ushort();
            need(len);
            byte[] data = new byte[len];
            Buffer.BlockCopy(m_Buffer, m_Pos, data, 0, len);
            m_Pos += len;
            x.replace(data);
            return this;
        }

        public OctetsStream unmarshal(Marshal x)
        {
            return x.unmarshal(this);
        }

        public OctetsStream unmarshal<T>(List<T> list) where T : new()
        {
            unmarshal_ushort();
            uint count = uncompact_uint32();
            for (uint i = 0; i < count; ++i)
            {
                list.Add((T)unmarshalItem(typeof(T)));
            }
            return this;
        }

        private object unmarshalItem(System.Type t)
        {
            if (typeof(Marshal).IsAssignableFrom(t))
            {
                Marshal m = (Marshal)Activator.CreateInstance(t);
                m.unmarshal(this);
                return m;
            }
            if (typeof(Octets).IsAssignableFrom(t))
            {
                Octets o = (Octets)Activator.CreateInstance(t);
                unmarshal(o);
                return o;
            }
            if (t == typeof(byte)) return unmarshal_byte();
            if (t == typeof(sbyte)) return (sbyte)unmarshal_byte();
            if (t == typeof(bool)) return unmarshal_bool();
            if (t == typeof(short)) return (short)unmarshal_ushort();
            if (t == typeof(ushort)) return unmarshal_ushort();
            if (t == typeof(int)) return (int)unmarshal_uint();
            if (t == typeof(uint)) return unmarshal_uint();
            if (t == typeof(long)) return (long)unmarshal_ulong();
            if (t == typeof(ulong)) return unmarshal_ulong();
            if (t == typeof(float)) return unmarshal_float();
            throw new Exception("OctetsStream: cannot unmarshal " + t.Name);
        }

        // ---- compact integers ----
        public OctetsStream compact_uint32(uint x)
        {
            if (x < 0x80) return push(x, 1);
            if (x < 0x4000) return push(x | 0x8000, 2);
            if (x < 0x20000000) return push(x | 0xC0000000, 4);
            push(0xE0, 1);
            return push(x, 4);
        }

        public uint uncompact_uint32()
        {
            need(1);
            switch (m_Buffer[m_Pos] & 0xE0)
            {
                case 0xE0:
                    need(5);
                    m_Pos++;
                    return (uint)pop(4);
                case 0xC0:
                    return (uint)pop(4) & 0x1FFFFFFF;
                case 0x80:
                case 0xA0:
                    return (uint)pop(2) & 0x3FFF;
                default:
                    return (uint)pop(1);
            }
        }

        // Magnitudes of 6/13/28 bits with a sign bit; larger values as 0xE0 (positive) or 0xF0 (negative) + 4 bytes.
        public OctetsStream compact_sint32(int x)
        {
            bool neg = x < 0;
            uint mag = neg ? (uint)(-(long)x) : (uint)x;
            if (mag < 0x40) return push(mag | (neg ? 0x40u : 0u), 1);
            if (mag < 0x2000) return push(mag | (neg ? 0xA000u : 0x8000u), 2);
            if (mag < 0x10000000) return push(mag | (neg ? 0xD0000000u : 0xC0000000u), 4);
            push(neg ? 0xF0u : 0xE0u, 1);
            return push(mag, 4);
        }

        public int uncompact_sint32()
        {
            need(1);
            byte b = m_Buffer[m_Pos];
            long mag;
            bool neg;
            if ((b & 0x80) == 0)
            {
                mag = (long)pop(1) & 0x3F;
                neg = (b & 0x40) != 0;
            }
            else if ((b & 0xC0) == 0x80)
            {
                mag = (long)pop(2) & 0x1FFF;
                neg = (b & 0x20) != 0;
            }
            else if ((b & 0xE0) == 0xC0)
            {
                mag = (long)pop(4) & 0x0FFFFFFF;
                neg = (b & 0x10) != 0;
            }
            else
            {
                need(5);
                m_Pos++;
                mag = (long)pop(4);
                neg = (b & 0xF0) == 0xF0;
            }
            return (int)(neg ? -mag : mag);
        }

        // Zigzag, then LEB128.
        public OctetsStream compact_sint64(long x)
        {
            ulong v = (ulong)((x << 1) ^ (x >> 63));
            while (v >= 0x80)
            {
                push((v & 0x7F) | 0x80, 1);
                v >>= 7;
            }
            return push(v, 1);
        }

        public long uncompact_sint64()
        {
            int start = m_Pos;
            ulong v = 0;
            for (int shift = 0; shift < 70; shift += 7)
            {
                if (m_Pos >= m_Count)
                {
                    m_Pos = start;
                    need(1);
                }
                byte b = m_Buffer[m_Pos++];
                v |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0)
                {
                    return (long)(v >> 1) ^ -(long)(v & 1);
                }
            }
            throw new Exception("OctetsStream: bad compact_sint64");
        }

        public void pop_data(uint n)
        {
            pop_data((int)n);
        }

        public void pop_data(int n)
        {
            need(n);
            m_Pos += n;
        }
    }
}
