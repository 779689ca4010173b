/*
 * Reads a larger fixed-layout header from a BinaryReader into fields that have paired getter and
 * setter methods. Read consumes 91 bytes in little-endian order, taking each bool as one byte.
 * These are 30 bytes of scalars, four interleaved uint-and-byte pairs, 21 bytes of single fields
 * and five closing uints. The constructor sizes the arrays that Read fills in place, so it must
 * run before Read, and the two must agree on lengths. Apart from Read, the type only stores and
 * returns values.
 */
using System;
using System.IO;

namespace App.Configuration
{
	internal class ExtendedHeader
	{
		public int Level()
		{
			return this.level;
		}

		public void Level(int y)
		{
			this.level = y;
		}

		public uint Seed()
		{
			return this.seed;
		}

		public void Seed(uint y)
		{
			this.seed = y;
		}

		public uint Offset()
		{
			return this.offset;
		}

		public void Offset(uint y)
		{
			this.offset = y;
		}

		public bool IsReady()
		{
			return this.isReady;
		}

		public void IsReady(bool y)
		{
			this.isReady = y;
		}

		public uint Size()
		{
			return this.size;
		}

		public void Size(uint y)
		{
			this.size = y;
		}

		public uint Capacity()
		{
			return this.capacity;
		}

		public void Capacity(uint y)
		{
			this.capacity = y;
		}

		public byte Tag()
		{
			return this.tag;
		}

		public void Tag(byte y)
		{
			this.tag = y;
		}

		public uint Timestamp()
		{
			return this.timestamp;
		}

		public void Timestamp(uint y)
		{
			this.timestamp = y;
		}

		public uint Duration()
		{
			return this.duration;
		}

		public void Duration(uint y)
		{
			this.duration = y;
		}

		public uint[] Values()
		{
			return this.values;
		}

		public void Values(uint[] y)
		{
			this.values = y;
		}

		public byte[] Payload()
		{
			return this.payload;
		}

		public void Payload(byte[] y)
		{
			this.payload = y;
		}

		public uint Crc()
		{
			return this.crc;
		}

		public void Crc(uint y)
		{
			this.crc = y;
		}

		public byte Mode()
		{
			return this.mode;
		}

		public void Mode(byte y)
		{
			this.mode = y;
		}

		public uint Serial()
		{
			return this.serial;
		}

		public void Serial(uint y)
		{
			this.serial = y;
		}

		public byte Category()
		{
			return this.category;
		}

		public void Category(byte y)
		{
			this.category = y;
		}

		public byte Priority()
		{
			return this.priority;
		}

		public void Priority(byte y)
		{
			this.priority = y;
		}

		public uint Flags()
		{
			return this.flags;
		}

		public void Flags(uint y)
		{
			this.flags = y;
		}

		public byte Channel()
		{
			return this.channel;
		}

		public void Channel(byte y)
		{
			this.channel = y;
		}

		public byte Slot()
		{
			return this.slot;
		}

		public void Slot(byte y)
		{
			this.slot = y;
		}

		public uint Token()
		{
			return this.token;
		}

		public void Token(uint y)
		{
			this.token = y;
		}

		public uint[] Table()
		{
			return this.table;
		}

		public void Table(uint[] y)
		{
			this.table = y;
		}

		/// <summary>
		/// Read writes into these arrays by index, so Values and Payload need four elements and
		/// Table needs five. Replacing one with a shorter array makes Read throw
		/// IndexOutOfRangeException.
		/// </summary>
		public ExtendedHeader()
		{
			this.Values(new uint[4]);
			this.Payload(new byte[4]);
			this.Table(new uint[5]);
		}

		/// <summary>
		/// Returns false only when the reader is null. A short stream throws EndOfStreamException
		/// after the earlier fields are set, which leaves a mix of old and new values.
		/// </summary>
		public bool Read(BinaryReader y)
		{
			if (y == null)
			{
				return false;
			}
			// The first 30 bytes are an int level, a uint seed and offset, a one-byte bool, a uint
			// size and capacity, a byte tag, then a uint timestamp and duration.
			this.Level(y.ReadInt32());
			this.Seed(y.ReadUInt32());
			this.Offset(y.ReadUInt32());
			this.IsReady(y.ReadBoolean());
			this.Size(y.ReadUInt32());
			this.Capacity(y.ReadUInt32());
			this.Tag(y.ReadByte());
			this.Timestamp(y.ReadUInt32());
			this.Duration(y.ReadUInt32());
			// The pairs alternate a uint and its byte, filling offsets 30 to 49.
			for (int i = 0; i < 4; i++)
			{
				this.Values()[i] = y.ReadUInt32();
				this.Payload()[i] = y.ReadByte();
			}
			// Offsets 50 to 70 hold single fields. Reading a byte where a uint belongs would shift
			// every later field.
			this.Crc(y.ReadUInt32());
			this.Mode(y.ReadByte());
			this.Serial(y.ReadUInt32());
			this.Category(y.ReadByte());
			this.Priority(y.ReadByte());
			this.Flags(y.ReadUInt32());
			this.Channel(y.ReadByte());
			this.Slot(y.ReadByte());
			this.Token(y.ReadUInt32());
			// The five uints fill offsets 71 to 90 and end the header at 91 bytes.
			for (int j = 0; j < 5; j++)
			{
				this.Table()[j] = y.ReadUInt32();
			}
			return true;
		}

		/// <summary>
		/// KeyCount and SlotCount equal the loop bounds that Read writes as literals.
		/// </summary>
		public const int KeyCount = 4;

		public const int SlotCount = 5;

		private int level;

		private uint seed;

		private uint offset;

		private bool isReady;

		private uint size;

		private uint capacity;

		private byte tag;

		private uint timestamp;

		private uint duration;

		private uint[] values;

		private byte[] payload;

		private uint crc;

		private byte mode;

		private uint serial;

		private byte category;

		private byte priority;

		private uint flags;

		private byte channel;

		private byte slot;

		private uint token;

		private uint[] table;
	}
}
