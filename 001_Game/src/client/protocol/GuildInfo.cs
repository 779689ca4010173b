/*
 * Serializes a guild info record as tagged fields. Encode writes each field after a field id and a
 * wire type. Decode reads entries until the declared size is used up and picks the target field by
 * id. Unknown ids are skipped by their wire type, so data with extra fields still decodes. Decode
 * throws if the bytes read do not match uSize exactly.
 */
using System;
using System.Collections.Generic;
namespace client.protocol
{
	public class GuildInfo : Marshal
	{
		public uint m_dwGuildID;
		public List<uint> m_oVecGuildApply = new List<uint>();
		public uint m_dwLeaveGuildTime;
		public byte m_btGuildFlag;
		public uint m_dwMedal;
		public byte m_btCostMoneyNum;
		public byte m_btCostGoldNum;
		public byte m_btPost;
		public List<GuildSkill> m_oVecSkill = new List<GuildSkill>();
		public List<DBShopLimitData> m_oVecLimitInfo = new List<DBShopLimitData>();
		public override Marshal clone()
		{
			// Returns a new empty instance; no field values are copied.
			return new GuildInfo();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Wire type 2 marks the uint fields, 0 the byte fields and 7 the lists; decode matches
			// on the id, so this write order is not required when reading.
			os.pushdatatype(1U, 2);
			os.marshal(this.m_dwGuildID);
			os.pushdatatype(2U, 2);
			os.marshal(this.m_dwLeaveGuildTime);
			os.pushdatatype(3U, 7);
			os.marshal(this.m_oVecGuildApply);
			os.pushdatatype(4U, 0);
			os.marshal(this.m_btGuildFlag);
			os.pushdatatype(5U, 2);
			os.marshal(this.m_dwMedal);
			os.pushdatatype(6U, 0);
			os.marshal(this.m_btCostMoneyNum);
			os.pushdatatype(7U, 0);
			os.marshal(this.m_btCostGoldNum);
			os.pushdatatype(8U, 0);
			os.marshal(this.m_btPost);
			os.pushdatatype(9U, 7);
			os.marshal<GuildSkill>(this.m_oVecSkill);
			os.pushdatatype(10U, 7);
			os.marshal<DBShopLimitData>(this.m_oVecLimitInfo);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)((ulong)uSize))
			{
				// Both start at their maximum values, so if popdatatype leaves them unchanged, no
				// field case matches and the length-prefixed skip is taken.
				uint num2 = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				switch (num2)
				{
				case 1U:
					this.m_dwGuildID = os.unmarshal_uint();
					break;
				case 2U:
					this.m_dwLeaveGuildTime = os.unmarshal_uint();
					break;
				case 3U:
					os.unmarshal(this.m_oVecGuildApply);
					break;
				case 4U:
					this.m_btGuildFlag = os.unmarshal_byte();
					break;
				case 5U:
					this.m_dwMedal = os.unmarshal_uint();
					break;
				case 6U:
					this.m_btCostMoneyNum = os.unmarshal_byte();
					break;
				case 7U:
					this.m_btCostGoldNum = os.unmarshal_byte();
					break;
				case 8U:
					this.m_btPost = os.unmarshal_byte();
					break;
				case 9U:
					os.unmarshal<GuildSkill>(this.m_oVecSkill);
					break;
				case 10U:
					os.unmarshal<DBShopLimitData>(this.m_oVecLimitInfo);
					break;
				default:
				{
					// Unknown field: types 0 to 3 skip 1, 2, 4 or 8 bytes, types 4 to 6 read and
					// discard a compact integer, and any other type reads a ushort length and
					// skips that many bytes.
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
						ushort num3 = os.unmarshal_ushort();
						os.pop_data((uint)num3);
						break;
					}
					break;
				}
				}
			}
			if (os.position() - num != (int)((ulong)uSize))
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
