/*
 * The byte stream of the App/Flags-era messages: A(x) appends a field, A(out x) reads the next
 * one, in the order each message lists its fields. Fixed widths are big-endian; strings are
 * UTF-8 and byte arrays carry a ushort length before their bytes.
 */
using System;
using System.IO;
using System.Text;

namespace Catalog
{
    public class ItemInfo
    {
        private byte[] data;
        private int length;
        private int position;

        public ItemInfo()
        {
            data = new byte[64];
        }

        public ItemInfo(byte[] bytes)
        {
            data = bytes ?? new byte[0];
            length = data.Length;
        }

        // The number of bytes held.
        public int B()
        {
            return length;
        }

        // The bytes held.
        public byte[] a()
        {
            byte[] result = new byte[length];
            Buffer.BlockCopy(data, 0, result, 0, length);
            return result;
        }

        private void Put(ulong value, int size)
        {
            Reserve(size);
            for (int i = size - 1; i >= 0; i--)
            {
                data[length++] = (byte)(value >> (i * 8));
            }
        }

        private ulong Take(int size)
        {
            Need(size);
            ulong value = 0;
            for (int i = 0; i < size; i++)
            {
                value = (value << 8) | data[position++];
            }
            return value;
        }

        private void Reserve(int size)
        {
            if (length + size > data.Length)
            {
                Array.Resize(ref data, Math.Max(data.Length * 2, length + size));
            }
        }

        private void Need(int size)
        {
            if (position + size > length)
            {
                throw new EndOfStreamException("ItemInfo: read past the end");
            }
        }

        public void A(bool value) { Put(value ? 1UL : 0UL, 1); }
        public void A(byte value) { Put(value, 1); }
        public void A(sbyte value) { Put((byte)value, 1); }
        public void A(short value) { Put((ushort)value, 2); }
        public void A(ushort value) { Put(value, 2); }
        public void A(int value) { Put((uint)value, 4); }
        public void A(uint value) { Put(value, 4); }
        public void A(long value) { Put((ulong)value, 8); }
        public void A(ulong value) { Put(value, 8); }
        public void A(float value) { A(BitConverter.SingleToInt32Bits(value)); }
        public void A(double value) { A(BitConverter.DoubleToInt64Bits(value)); }

        public void A(byte[] value)
        {
            int count = value == null ? 0 : value.Length;
            A((ushort)count);
            Reserve(count);
            if (count > 0)
            {
                Buffer.BlockCopy(value, 0, data, length, count);
                length += count;
            }
        }

        // A fixed-size field: exactly count bytes, zero-padded or cut.
        public void A(byte[] value, int count)
        {
            Reserve(count);
            for (int i = 0; i < count; i++)
            {
                data[length++] = value != null && i < value.Length ? value[i] : (byte)0;
            }
        }

        public void A(out byte[] value, int count)
        {
            Need(count);
            value = new byte[count];
            Buffer.BlockCopy(data, position, value, 0, count);
            position += count;
        }

        public void A(string value)
        {
            A(value == null ? null : Encoding.UTF8.GetBytes(value));
        }

        public void A(out bool value) { value = Take(1) != 0; }
        public void A(out byte value) { value = (byte)Take(1); }
        public void A(out sbyte value) { value = (sbyte)(byte)Take(1); }
        public void A(out short value) { value = (short)(ushort)Take(2); }
        public void A(out ushort value) { value = (ushort)Take(2); }
        public void A(out int value) { value = (int)(uint)Take(4); }
        public void A(out uint value) { value = (uint)Take(4); }
        public void A(out long value) { value = (long)Take(8); }
        public void A(out ulong value) { value = Take(8); }

        public void A(out float value)
        {
            int bits;
            A(out bits);
            value = BitConverter.Int32BitsToSingle(bits);
        }

        public void A(out double value)
        {
            long bits;
            A(out bits);
            value = BitConverter.Int64BitsToDouble(bits);
        }

        public void A(out byte[] value)
        {
            ushort count;
            A(out count);
            Need(count);
            value = new byte[count];
            Buffer.BlockCopy(data, position, value, 0, count);
            position += count;
        }

        public void A(out string value)
        {
            byte[] bytes;
            A(out bytes);
            value = Encoding.UTF8.GetString(bytes);
        }

        public void WriteInt(int value) { A(value); }
        public void WriteFloat(float value) { A(value); }
        public void WriteString(string value) { A(value); }

        public int ReadInt()
        {
            int value;
            A(out value);
            return value;
        }

        public float ReadFloat()
        {
            float value;
            A(out value);
            return value;
        }

        public string ReadString()
        {
            string value;
            A(out value);
            return value;
        }
    }
}
