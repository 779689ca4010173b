/*
 * The wire form of one team entry as six tagged fields with keys 1 to 6: a ushort id, three byte
 * indexes, a name as Octets and a ushort level. encode writes key, flag and value in key order.
 * decode reads fields by key until exactly uSize bytes are consumed, skipping unknown keys by
 * flag.
 */
using System;
using client.protocol;
using Common;
namespace client.protocol
{
	//================================================================
	//
	//挑战详情
	//
	//================================================================
	public class TeamInfo : Marshal
	{
		public ushort m_wTeamID;
		public byte m_btChapterIndex;
		public byte m_btStageIndex;
		public byte m_btDiffIndex;
		public Octets m_strname = new Octets();
		public ushort m_wLeaderLvl;

		public override Marshal clone()
		{
			return new TeamInfo();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Flag 1 marks the ushorts, 0 the bytes and 7 the Octets name. decode reads each key
			// at the same width, so key 6 is read as a ushort.
			os.pushdatatype(1,1);
			os.marshal(m_wTeamID);
			os.pushdatatype(2,0);
			os.marshal(m_btChapterIndex);
			os.pushdatatype(3,0);
			os.marshal(m_btStageIndex);
			os.pushdatatype(4,0);
			os.marshal(m_btDiffIndex);
			os.pushdatatype(5,7);
			os.marshal(m_strname);
			os.pushdatatype(6,1);
			os.marshal(m_wLeaderLvl);
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			int oldpos = os.position();
			// The loop counts bytes, so fields can arrive in any order, and an empty block leaves
			// every member unchanged.
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				case 1:
					m_wTeamID = os.unmarshal_ushort();
					break;
				case 2:
					m_btChapterIndex = os.unmarshal_byte();
					break;
				case 3:
					m_btStageIndex = os.unmarshal_byte();
					break;
				case 4:
					m_btDiffIndex = os.unmarshal_byte();
					break;
				case 5:
					os.unmarshal(m_strname);
					break;
				case 6:
					m_wLeaderLvl = os.unmarshal_ushort();
					break;
				default:
					// Unknown keys are skipped: fixed flags skip 1, 2, 4 or 8 bytes, flags 4 to 6
					// read a compact integer, and any other flag reads a ushort length first.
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
			// Throws if the bytes read do not add up to exactly uSize.
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
