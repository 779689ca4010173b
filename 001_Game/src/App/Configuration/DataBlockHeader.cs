/*
 * Reads one fixed-layout header from a BinaryReader into fields that have paired getter and setter
 * methods. Read takes 35 bytes in order: a uint, an int, a byte, a one-byte bool, four interleaved
 * uint-and-byte pairs, three bools, a byte and a bool.
 */
using System;
using System.IO;

namespace App.Configuration
{
	internal class DataBlockHeader
	{
		public uint Checksum()
		{
			return this.checksum;
		}

		public void Checksum(uint y)
		{
			this.checksum = y;
		}

		public int Length()
		{
			return this.length;
		}

		public void Length(int y)
		{
			this.length = y;
		}

		public byte Kind()
		{
			return this.kind;
		}

		public void Kind(byte y)
		{
			this.kind = y;
		}

		public bool IsEncrypted()
		{
			return this.isEncrypted;
		}

		public void IsEncrypted(bool y)
		{
			this.isEncrypted = y;
		}

		public uint[] Keys()
		{
			return this.keys;
		}

		public void Keys(uint[] y)
		{
			this.keys = y;
		}

		public byte[] Salt()
		{
			return this.salt;
		}

		public void Salt(byte[] y)
		{
			this.salt = y;
		}

		public bool IsValid()
		{
			return this.isValid;
		}

		public void IsValid(bool y)
		{
			this.isValid = y;
		}

		public bool IsLocked()
		{
			return this.isLocked;
		}

		public void IsLocked(bool y)
		{
			this.isLocked = y;
		}

		public bool IsSigned()
		{
			return this.isSigned;
		}

		public void IsSigned(bool y)
		{
			this.isSigned = y;
		}

		public byte Version()
		{
			return this.version;
		}

		public void Version(byte y)
		{
			this.version = y;
		}

		public bool IsFinal()
		{
			return this.isFinal;
		}

		public void IsFinal(bool y)
		{
			this.isFinal = y;
		}

		/// <summary>
		/// Read fills these arrays in place, so they must keep four elements. A shorter array set
		/// through Keys or Salt makes Read throw.
		/// </summary>
		public DataBlockHeader()
		{
			this.Keys(new uint[4]);
			this.Salt(new byte[4]);
		}

		/// <summary>
		/// Returns false only for a null reader. A stream that ends early throws
		/// EndOfStreamException, and the fields read before that point stay overwritten.
		/// </summary>
		public bool Read(BinaryReader y)
		{
			if (y == null)
			{
				return false;
			}
			this.Checksum(y.ReadUInt32());
			this.Length(y.ReadInt32());
			this.Kind(y.ReadByte());
			this.IsEncrypted(y.ReadBoolean());
			// Each pass reads a key and then its salt byte, so the bytes alternate 4 and 1 instead
			// of forming two blocks.
			for (int i = 0; i < 4; i++)
			{
				this.Keys()[i] = y.ReadUInt32();
				this.Salt()[i] = y.ReadByte();
			}
			this.IsValid(y.ReadBoolean());
			this.IsLocked(y.ReadBoolean());
			this.IsSigned(y.ReadBoolean());
			this.Version(y.ReadByte());
			this.IsFinal(y.ReadBoolean());
			return true;
		}

		public const int KeyCount = 4;

		private uint checksum;

		private int length;

		private byte kind;

		private bool isEncrypted;

		private uint[] keys;

		private byte[] salt;

		private bool isValid;

		private bool isLocked;

		private bool isSigned;

		private byte version;

		private bool isFinal;
	}
}
