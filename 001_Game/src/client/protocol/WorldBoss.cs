/*
 * Record for one world boss with its ID and two count bytes, encoded as tags 1 to 3 and decoded by
 * tag with a size check against uSize.
 */
using System;

namespace client.protocol
{
	public class WorldBoss : Marshal
	{
		public uint m_dwBossID;
		public byte m_btCallCount;
		public byte m_btCompleteCount;

		public override Marshal clone()
		{
			return new WorldBoss();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Type code 2 for the uint ID and 0 for each count byte let other readers skip them by
			// size.
			os.pushdatatype(1, 2);
			os.marshal(m_dwBossID);
			os.pushdatatype(2, 0);
			os.marshal(m_btCallCount);
			os.pushdatatype(3, 0);
			os.marshal(m_btCompleteCount);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int oldpos = os.position();
			while (os.position() - oldpos < uSize)
			{
				uint lastuint = 0xffffffff;
				byte lasttype = 0xff;
				os.popdatatype(ref lastuint, ref lasttype);
				uint tag = lastuint;
				switch(tag)
				{
				case 1: m_dwBossID = os.unmarshal_uint(); break;
				// Both counts are single bytes, so neither can carry a value above 255.
				case 2: m_btCallCount = os.unmarshal_byte(); break;
				case 3: m_btCompleteCount = os.unmarshal_byte(); break;
				default:
				switch(lasttype)
				{
					case 0: os.pop_data(1); break;
					case 1: os.pop_data(2); break;
					case 2: os.pop_data(4); break;
					case 3: os.pop_data(8); break;
					case 4: os.uncompact_sint32(); break;
					case 5: os.uncompact_uint32(); break;
					case 6: os.uncompact_sint64(); break;
					default: ushort size = os.unmarshal_ushort(); os.pop_data(size); break;
				}
				break;
			}
			}
			// Raises when decoding overruns uSize.
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

	}

}
