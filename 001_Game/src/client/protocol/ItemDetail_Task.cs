/*
 * Describes a message part with no fields. Encode writes nothing, and decode skips every entry it
 * finds until uSize bytes are used.
 */
using System;
namespace client.protocol
{
	public class ItemDetail_Task : Marshal
	{
		public override Marshal clone()
		{
			return new ItemDetail_Task();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)((ulong)uSize))
			{
				uint num2 = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				// Every entry is skipped by wire type alone, since there is no field id to match.
				byte b2 = b;
				switch (b2)
				{
				case 0:
					os.pop_data(1U);
					break;
				case 1:
					os.pop_data(2U);
					break;
				case 2:
					os.pop_data(4U);
					break;
				case 3:
					os.pop_data(8U);
					break;
				case 4:
					os.uncompact_sint32();
					break;
				case 5:
					os.uncompact_uint32();
					break;
				case 6:
					os.uncompact_sint64();
					break;
				default:
				{
					ushort num3 = os.unmarshal_ushort();
					os.pop_data((uint)num3);
					break;
				}
				}
			}
			// Throws if skipping ran past the size, for example a 4-byte skip that starts 2 bytes
			// before the end.
			if (os.position() - num != (int)((ulong)uSize))
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
