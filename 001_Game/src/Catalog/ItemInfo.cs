/*
 * The byte stream of the App/Flags-era messages: Write(x) appends a field, Read(out x) reads the next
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
        public int GetLength()
        {
            return length;
        }

        // The bytes held.
        public byte[] GetBytes()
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

        public void Write(bool value) { Put(value ? 1UL : 0UL, 1); }
        public void Write(byte value) { Put(value, 1); }
        public void Write(sbyte value) { Put((byte)value, 1); }
        public void Write(short value) { Put((ushort)value, 2); }
        public void Write(ushort value) { Put(value, 2); }
        public void Write(int value) { Put((uint)value, 4); }
        public void Write(uint value) { Put(value, 4); }
        public void Write(long value) { Put((ulong)value, 8); }
        public void Write(ulong value) { Put(value, 8); }
        public void Write(float value) { Write(BitConverter.SingleToInt32Bits(value)); }
        public void Write(double value) { Write(BitConverter.DoubleToInt64Bits(value)); }

        public void Write(byte[] value)
        {
            int count = value == null ? 0 : value.Length;
            Write((ushort)count);
            Reserve(count);
            if (count > 0)
            {
                Buffer.BlockCopy(value, 0, data, length, count);
                length += count;
            }
        }

        // A fixed-size field: exactly count bytes, zero-padded or cut.
        public void Write(byte[] value, int count)
        {
            Reserve(count);
            for (int i = 0; i < count; i++)
            {
                data[length++] = value != null && i < value.Length ? value[i] : (byte)0;
            }
        }

        public void Read(out byte[] value, int count)
        {
            Need(count);
            value = new byte[count];
            Buffer.BlockCopy(data, position, value, 0, count);
            position += count;
        }

        public void Write(string value)
        {
            Write(value == null ? null : Encoding.UTF8.GetBytes(value));
        }

        public void Read(out bool value) { value = Take(1) != 0; }
        public void Read(out byte value) { value = (byte)Take(1); }
        public void Read(out sbyte value) { value = (sbyte)(byte)Take(1); }
        public void Read(out short value) { value = (short)(ushort)Take(2); }
        public void Read(out ushort value) { value = (ushort)Take(2); }
        public void Read(out int value) { value = (int)(uint)Take(4); }
        public void Read(out uint value) { value = (uint)Take(4); }
        public void Read(out long value) { value = (long)Take(8); }
        public void Read(out ulong value) { value = Take(8); }

        public void Read(out float value)
        {
            int bits;
            Read(out bits);
            value = BitConverter.Int32BitsToSingle(bits);
        }

        public void Read(out double value)
        {
            long bits;
            Read(out bits);
            value = BitConverter.Int64BitsToDouble(bits);
        }

        public void Read(out byte[] value)
        {
            ushort count;
            Read(out count);
            Need(count);
            value = new byte[count];
            Buffer.BlockCopy(data, position, value, 0, count);
            position += count;
        }

        public void Read(out string value)
        {
            byte[] bytes;
            Read(out bytes);
            value = Encoding.UTF8.GetString(bytes);
        }

        public void WriteInt(int value) { Write(value); }
        public void WriteFloat(float value) { Write(value); }
        public void WriteString(string value) { Write(value); }

        public int ReadInt()
        {
            int value;
            Read(out value);
            return value;
        }

        public float ReadFloat()
        {
            float value;
            Read(out value);
            return value;
        }

        public string ReadString()
        {
            string value;
            Read(out value);
            return value;
        }
    }
}
