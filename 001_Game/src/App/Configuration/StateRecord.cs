/*
 * Reads a six-byte record from a BinaryReader: a uint counter followed by two one-byte bools, each
 * with paired getter and setter methods.
 */
using System.IO;

namespace App.Configuration
{
	internal class StateRecord
	{
		public uint Counter()
		{
			return this.counter;
		}

		public void Counter(uint y)
		{
			this.counter = y;
		}

		public bool IsOpen()
		{
			return this.isOpen;
		}

		public void IsOpen(bool y)
		{
			this.isOpen = y;
		}

		public bool IsDirty()
		{
			return this.isDirty;
		}

		public void IsDirty(bool y)
		{
			this.isDirty = y;
		}

		/// <summary>
		/// Returns false only for a null reader. A stream with fewer than six bytes left throws.
		/// </summary>
		public bool Read(BinaryReader y)
		{
			if (y == null)
			{
				return false;
			}
			this.Counter(y.ReadUInt32());
			this.IsOpen(y.ReadBoolean());
			this.IsDirty(y.ReadBoolean());
			return true;
		}

		private uint counter;

		private bool isOpen;

		private bool isDirty;
	}
}
