/*
 * The wire form of a player's guild data as nine tagged fields with keys 1 to 9. encode writes
 * each field as a key and type flag, then the value. decode reads fields back by key in any order
 * until exactly uSize bytes are used, and skips unknown keys by their flag. A key missing from the
 * data leaves its member at its previous value.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Common;
namespace client.protocol
{
	//================================================================
	//
	//玩家公会信息
	//
	//================================================================
	public class PlayerGuildInfo : Marshal
	{
		public uint m_dwGuildID;
		public uint m_dwLeaveGuildTime;
		public List<uint> m_oVecGuildApply = new List<uint>();
		public byte m_btGuildFlag;
		public uint m_dwMedal;
		public byte m_btCostMoneyNum;
		public byte m_btCostGoldNum;
		public byte m_btPost;
		public uint m_dwContribution;

		public override Marshal clone()
		{
			return new PlayerGuildInfo();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Each flag matches the member's width: 0 for byte, 2 for uint, 7 for the uint list.
			// decode must read each key at the same width, so key 4 is read as one byte.
			os.pushdatatype(1,2);
			os.marshal(m_dwGuildID);
			os.pushdatatype(2,2);
			os.marshal(m_dwLeaveGuildTime);
			os.pushdatatype(3,7);
			os.marshal(m_oVecGuildApply);
			os.pushdatatype(4,0);
			os.marshal(m_btGuildFlag);
			os.pushdatatype(5,2);
			os.marshal(m_dwMedal);
			os.pushdatatype(6,0);
			os.marshal(m_btCostMoneyNum);
			os.pushdatatype(7,0);
			os.marshal(m_btCostGoldNum);
			os.pushdatatype(8,0);
			os.marshal(m_btPost);
			os.pushdatatype(9,2);
			os.marshal(m_dwContribution);
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			int oldpos = os.position();
			// The loop counts bytes consumed rather than fields, so an empty block (uSize 0) reads
			// nothing and leaves every member unchanged.
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				case 1:
					m_dwGuildID = os.unmarshal_uint();
					break;
				case 2:
					m_dwLeaveGuildTime = os.unmarshal_uint();
					break;
				case 3:
					os.unmarshal(m_oVecGuildApply);
					break;
				case 4:
					m_btGuildFlag = os.unmarshal_byte();
					break;
				case 5:
					m_dwMedal = os.unmarshal_uint();
					break;
				case 6:
					m_btCostMoneyNum = os.unmarshal_byte();
					break;
				case 7:
					m_btCostGoldNum = os.unmarshal_byte();
					break;
				case 8:
					m_btPost = os.unmarshal_byte();
					break;
				case 9:
					m_dwContribution = os.unmarshal_uint();
					break;
				default:
					// Unknown keys are skipped by flag alone and their values are dropped. A flag
					// above 6 reads a ushort length and skips that many bytes.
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
			// Thrown whenever the fields read do not add up to exactly uSize bytes.
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
