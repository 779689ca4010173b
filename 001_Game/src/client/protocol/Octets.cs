using System;

namespace client.protocol
{
    // Growable byte buffer: a backing array of some capacity holding size() bytes of content.
    public class Octets
    {
        public const int TDR_INT8_LEN = 1;
        public const int TDR_INT16_LEN = 2;
        public const int TDR_INT32_LEN = 4;
        public const int TDR_INT64_LEN = 8;

        protected byte[] m_Buffer;
        protected int m_Count;

        public Octets()
        {
            m_Buffer = new byte[0];
        }

        protected Octets(int capacity)
        {
            m_Buffer = new byte[capacity];
        }

        public Octets(byte[] data)
        {
            replace(data);
        }

        public Octets replace(byte[] data)
        {
            m_Buffer = data == null ? new byte[0] : (byte[])data.Clone();
            m_Count = m_Buffer.Length;
            return this;
        }

        // The live backing buffer (full capacity); the content is its first size() bytes.
        public byte[] array()
        {
            return m_Buffer;
        }

        public int size()
        {
            return m_Count;
        }

        public int capacity()
        {
            return m_Buffer.Length;
        }

        public byte[] getBytes()
        {
            byte[] bytes = new byte[m_Count];
            Buffer.BlockCopy(m_Buffer, 0, bytes, 0, m_Count);
            return bytes;
        }

        public void clear()
        {
            m_Count = 0;
        }

        public void resize(int size)
        {
            reserve(size);
            m_Count = size;
        }

        protected void reserve(int size)
        {
            if (size <= m_Buffer.Length)
            {
                return;
            }
            byte[] buf = new byte[Math.Max(size, m_Buffer.Length * 2)];
            Buffer.BlockCopy(m_Buffer, 0, buf, 0, m_Count);
            m_Buffer = buf;
        }

        public void setByte(int index, byte b)
        {
            if (index < 0 || index >= m_Count)
            {
                throw new IndexOutOfRangeException("Octets.setByte " + index);
            }
            m_Buffer[index] = b;
        }

        protected void insertBytes(int at, byte[] data, int offset, int length)
        {
            reserve(m_Count + length);
            Array.Copy(m_Buffer, at, m_Buffer, at + length, m_Count - at);
            Buffer.BlockCopy(data, offset, m_Buffer, at, length);
            m_Count += length;
        }
    }
}
