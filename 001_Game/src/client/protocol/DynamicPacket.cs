using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Game
{
    // Little-endian packet over a MemoryStream (BinaryReader/BinaryWriter layout): the data-table packs
    // and the older Game.Msg messages. Lists and arrays are an int count followed by the elements.
    public class DynamicPacket
    {
        protected MemoryStream memStream;
        private BinaryReader m_Reader;
        private BinaryWriter m_Writer;

        public DynamicPacket()
        {
            memStream = new MemoryStream();
            m_Reader = new BinaryReader(memStream);
            m_Writer = new BinaryWriter(memStream);
        }

        public DynamicPacket(byte[] data) : this()
        {
            memStream.Write(data, 0, data.Length);
            memStream.Seek(0, SeekOrigin.Begin);
        }

        public int ReadInt32() { return m_Reader.ReadInt32(); }
        public long ReadInt64() { return m_Reader.ReadInt64(); }
        public float ReadFloat() { return m_Reader.ReadSingle(); }
        public bool ReadBoolean() { return m_Reader.ReadBoolean(); }
        public string ReadString() { return m_Reader.ReadString(); }

        public byte[] ReadBytes(int count)
        {
            byte[] bytes = m_Reader.ReadBytes(count);
            if (bytes.Length != count)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }

        // A byte array as Write(byte[]) puts it: count, then the bytes.
        public byte[] ReadBytes() { return (byte[])ReadValue(typeof(byte[])); }

        // All the bytes held (a message of the App/Flags-era classes is read from them as its Catalog.ItemInfo stream).
        public byte[] ToArray() { return memStream.ToArray(); }

        public List<float> ReadListFloat() { return (List<float>)ReadValue(typeof(List<float>)); }
        public List<int> ReadListInt32() { return (List<int>)ReadValue(typeof(List<int>)); }
        public int[] ReadInts() { return (int[])ReadValue(typeof(int[])); }

        public void Write<T>(T value)
        {
            WriteValue(value, typeof(T));
        }

        public void Write<T>(List<T> list)
        {
            WriteValue(list, typeof(List<T>));
        }

        // Fixed-size array: exactly count elements, no count prefix.
        public void Write<T>(T[] array, int count)
        {
            for (int i = 0; i < count; ++i)
            {
                WriteValue(array != null && i < array.Length ? array[i] : default(T), typeof(T));
            }
        }

        public void Read<T>(out T[] array, int count)
        {
            array = new T[count];
            for (int i = 0; i < count; ++i)
            {
                array[i] = (T)ReadValue(typeof(T));
            }
        }

        public void Read<T>(out T value)
        {
            value = (T)ReadValue(typeof(T));
        }

        public void Read<T>(out List<T> list)
        {
            list = (List<T>)ReadValue(typeof(List<T>));
        }

        // Reads into an existing object.
        public void Read<T>(T data)
        {
            ((IDynamicData)data).Deserialize(this);
        }

        private void WriteValue(object v, Type t)
        {
            if (typeof(IDynamicData).IsAssignableFrom(t) || v is IDynamicData)
            {
                ((IDynamicData)v).Serialize(this);
            }
            else if (t == typeof(string)) m_Writer.Write((string)v ?? string.Empty);
            else if (t.IsEnum) WriteValue(Convert.ChangeType(v, Enum.GetUnderlyingType(t)), Enum.GetUnderlyingType(t));
            else if (t == typeof(bool)) m_Writer.Write((bool)v);
            else if (t == typeof(byte)) m_Writer.Write((byte)v);
            else if (t == typeof(sbyte)) m_Writer.Write((sbyte)v);
            else if (t == typeof(short)) m_Writer.Write((short)v);
            else if (t == typeof(ushort)) m_Writer.Write((ushort)v);
            else if (t == typeof(int)) m_Writer.Write((int)v);
            else if (t == typeof(uint)) m_Writer.Write((uint)v);
            else if (t == typeof(long)) m_Writer.Write((long)v);
            else if (t == typeof(ulong)) m_Writer.Write((ulong)v);
            else if (t == typeof(float)) m_Writer.Write((float)v);
            else if (t == typeof(double)) m_Writer.Write((double)v);
            else if (typeof(IList).IsAssignableFrom(t))
            {
                IList list = (IList)v;
                Type elem = ElementType(t);
                m_Writer.Write(list == null ? 0 : list.Count);
                if (list != null)
                {
                    foreach (object item in list)
                    {
                        WriteValue(item, elem);
                    }
                }
            }
            else
            {
                throw new NotSupportedException("DynamicPacket cannot write " + t.Name);
            }
        }

        private object ReadValue(Type t)
        {
            if (typeof(IDynamicData).IsAssignableFrom(t))
            {
                IDynamicData data = (IDynamicData)Activator.CreateInstance(t);
                data.Deserialize(this);
                return data;
            }
            if (t == typeof(string)) return m_Reader.ReadString();
            if (t.IsEnum) return Enum.ToObject(t, ReadValue(Enum.GetUnderlyingType(t)));
            if (t == typeof(bool)) return m_Reader.ReadBoolean();
            if (t == typeof(byte)) return m_Reader.ReadByte();
            if (t == typeof(sbyte)) return m_Reader.ReadSByte();
            if (t == typeof(short)) return m_Reader.ReadInt16();
            if (t == typeof(ushort)) return m_Reader.ReadUInt16();
            if (t == typeof(int)) return m_Reader.ReadInt32();
            if (t == typeof(uint)) return m_Reader.ReadUInt32();
            if (t == typeof(long)) return m_Reader.ReadInt64();
            if (t == typeof(ulong)) return m_Reader.ReadUInt64();
            if (t == typeof(float)) return m_Reader.ReadSingle();
            if (t == typeof(double)) return m_Reader.ReadDouble();
            if (typeof(IList).IsAssignableFrom(t))
            {
                int count = m_Reader.ReadInt32();
                Type elem = ElementType(t);
                IList list = t.IsArray ? Array.CreateInstance(elem, count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < count; ++i)
                {
                    object item = ReadValue(elem);
                    if (t.IsArray) list[i] = item; else list.Add(item);
                }
                return list;
            }
            throw new NotSupportedException("DynamicPacket cannot read " + t.Name);
        }

        private static Type ElementType(Type listType)
        {
            return listType.IsArray ? listType.GetElementType() : listType.GetGenericArguments()[0];
        }
    }
}
