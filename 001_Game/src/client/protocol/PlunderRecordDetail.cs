/*
 * The wire form of one plunder record as ten tagged fields with keys 1 to 10: ids, the enemy and
 * plunder names as Octets, lists of attack times and results, and award values. encode writes key,
 * flag and value for each field in key order. decode reads fields by key until exactly uSize bytes
 * are consumed, and skips unknown keys by flag.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Common;
namespace client.protocol
{
	public class PlunderRecordDetail : Marshal
	{
		public ulong m_qwUniqueID;
		public uint m_dwEnemyID;
		public Octets m_strEnemyName = new Octets();
		public uint m_dwEnemyServerID;
		public List<uint> m_oVecAttackTime = new List<uint>();
		public List<byte> m_oVecResult = new List<byte>();
		public uint m_dwEnemyAward;
		public uint m_dwCanGetAward;
		public Octets m_strPlunderName = new Octets();
		public uint m_dwIsGetAward;

		public override Marshal clone()
		{
			return new PlunderRecordDetail();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Key 1 uses flag 3 for its 8-byte ulong. The Octets names and the two lists use flag
			// 7, and the uints use flag 2. Keys 5 and 6 are written as separate lists, and nothing
			// in this class ties their lengths together.
			os.pushdatatype(1,3);
			os.marshal(m_qwUniqueID);
			os.pushdatatype(2,2);
			os.marshal(m_dwEnemyID);
			os.pushdatatype(3,7);
			os.marshal(m_strEnemyName);
			os.pushdatatype(4,2);
			os.marshal(m_dwEnemyServerID);
			os.pushdatatype(5,7);
			os.marshal(m_oVecAttackTime);
			os.pushdatatype(6,7);
			os.marshal(m_oVecResult);
			os.pushdatatype(7,2);
			os.marshal(m_dwEnemyAward);
			os.pushdatatype(8,2);
			os.marshal(m_dwCanGetAward);
			os.pushdatatype(9,7);
			os.marshal(m_strPlunderName);
			os.pushdatatype(10,2);
			os.marshal(m_dwIsGetAward);
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			int oldpos = os.position();
			// If a key appears twice in the block, a scalar member keeps the later value.
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				case 1:
					m_qwUniqueID = os.unmarshal_ulong();
					break;
				case 2:
					m_dwEnemyID = os.unmarshal_uint();
					break;
				case 3:
					os.unmarshal(m_strEnemyName);
					break;
				case 4:
					m_dwEnemyServerID = os.unmarshal_uint();
					break;
				case 5:
					os.unmarshal(m_oVecAttackTime);
					break;
				case 6:
					os.unmarshal(m_oVecResult);
					break;
				case 7:
					m_dwEnemyAward = os.unmarshal_uint();
					break;
				case 8:
					m_dwCanGetAward = os.unmarshal_uint();
					break;
				case 9:
					os.unmarshal(m_strPlunderName);
					break;
				case 10:
					m_dwIsGetAward = os.unmarshal_uint();
					break;
				default:
					// Fields with an unknown key are consumed so that the position keeps matching
					// the block. Fixed flags skip 1, 2, 4 or 8 bytes, compact flags read a
					// varying-length integer, and any other flag reads a ushort length first.
					switch( uFlag )
					{
					case 0:
						os.pop_data(1);
						break;
					case 1:
						os.pop_data(2);
						break;
					case 2:
						os.pop_data(4);
						break;
					case 3:
						os.pop_data(8);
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
						ushort size =os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
				}
			}
			// Throws when the bytes read overshoot or fall short of uSize.
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
