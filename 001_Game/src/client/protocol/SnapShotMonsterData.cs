/*
 * Snapshot of one monster's state, including its position as two floats, carried as eight tagged
 * fields. encode writes them in tag order; decode reads by tag, skips tags it does not handle by
 * type code and checks the consumed total against uSize.
 */
using System;

namespace client.protocol
{
	public class SnapShotMonsterData : Marshal
	{
		public uint m_dwID;
		public uint m_dwCsvID;
		public float m_fPosX;
		public float m_fPosY;
		public uint m_dwHP;
		public uint m_dwHPMax;
		public ushort m_wLevel;
		public uint m_dwRandomSeed;

		public override Marshal clone()
		{
			return new SnapShotMonsterData();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, 2);
			os.marshal(m_dwID);
			os.pushdatatype(2, 2);
			os.marshal(m_dwCsvID);
			// Floats are tagged with type code 2 like the uints, so a reader that skips them drops
			// 4 bytes, the size of a float.
			os.pushdatatype(3, 2);
			os.marshal(m_fPosX);
			os.pushdatatype(4, 2);
			os.marshal(m_fPosY);
			os.pushdatatype(5, 2);
			os.marshal(m_dwHP);
			os.pushdatatype(6, 2);
			os.marshal(m_dwHPMax);
			// The level is the only 2-byte field, hence type code 1.
			os.pushdatatype(7, 1);
			os.marshal(m_wLevel);
			os.pushdatatype(8, 2);
			os.marshal(m_dwRandomSeed);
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
				case 1: m_dwID = os.unmarshal_uint(); break;
				case 2: m_dwCsvID = os.unmarshal_uint(); break;
				case 3: m_fPosX = os.unmarshal_float(); break;
				case 4: m_fPosY = os.unmarshal_float(); break;
				case 5: m_dwHP = os.unmarshal_uint(); break;
				case 6: m_dwHPMax = os.unmarshal_uint(); break;
				case 7: m_wLevel = os.unmarshal_ushort(); break;
				case 8: m_dwRandomSeed = os.unmarshal_uint(); break;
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
			// Raises when the last field read crosses the uSize boundary.
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

	}

}
