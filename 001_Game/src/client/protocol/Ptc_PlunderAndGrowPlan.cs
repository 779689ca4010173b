/*
 * Defines network messages exchanged between the client and the game server, plus two nested
 * records used inside other messages. Each message writes its fields as a (tag, type) header
 * followed by the value, and reads them back by walking tagged items within a byte span given by
 * the caller. Items whose tag the class does not know are skipped by a width taken from the type
 * code, so a peer can send extra fields without breaking the decoder. Response classes hand
 * themselves to a logic singleton in Proccess, request classes do nothing there, and classes
 * without fields write an empty payload and skip whatever they receive.
 */
namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request that carries a pet id under tag 1 and an equipment position under tag 2; it
	/// is only sent, so Proccess is empty.
	/// </summary>
	public class PtcC2GReq_NewPetPutOnEquip : Protocol
	{
		public uint m_dwPetID; // 宠物ID
		public byte m_btEquipPos; // 装备的位置
		/// <summary>
		/// The number given to the base constructor differs for every message class in this
		/// namespace.
		/// </summary>
		public PtcC2GReq_NewPetPutOnEquip() : base(90117) { }

		/// <summary>
		/// Returns a fresh instance whose fields hold their defaults; none of this object's field
		/// values are copied.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcC2GReq_NewPetPutOnEquip();
		}

		/// <summary>
		/// Every value is preceded by pushdatatype(tag, type). The tag is what unmarshal switches
		/// on and the type is what an unaware reader uses to skip, so both must stay matched with
		/// the peer's definition.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwPetID);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btEquipPos);
			return os;
		}

		/// <summary>
		/// Reads items until at least uSize bytes past the start position have been consumed. A
		/// field whose tag never appears keeps its current value, which on a fresh instance is 0.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Consumption is measured from this saved position, so the stream may already be
			// partway through a larger buffer.
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				// Both locals are assigned before the ref call because C# requires ref arguments
				// to be definitely assigned.
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Dispatch is on the tag alone. A known tag is read with the field's own reader
				// whatever type byte came with it.
				switch(nItemTag)
				{
				case 1: // m_dwPetID
					m_dwPetID = os.unmarshal_uint();
					break;
				case 2: // m_btEquipPos
					m_btEquipPos = os.unmarshal_byte();
					break;
				// Unknown tag: the type byte decides how many bytes to discard so the next header
				// is read at the right place. For example, tag 9 with DT_USHORT drops exactly 2
				// bytes.
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					// Compact encodings have no fixed width, so the value is decoded and thrown
					// away to advance past it.
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						// The length prefix is a ushort, so a skipped block can be at most 65535
						// bytes.
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			// The loop exits only once consumption reaches or passes uSize, so this check fires
			// when the last item ran past the declared span. With uSize 0 no item is read and the
			// check passes.
			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		/// <summary>
		/// Outgoing request; no client-side handling.
		/// </summary>
		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Request with no fields.
	/// </summary>
	public class PtcC2GReq_MyGrowPlanInfo : Protocol
	{
		public PtcC2GReq_MyGrowPlanInfo() : base(6780) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_MyGrowPlanInfo();
		}

		/// <summary>
		/// Writes nothing, so the payload is zero bytes long.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		/// <summary>
		/// No tag is known here, so every received item, if any, is skipped by its type.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Because there is no field to match, the switch goes straight to the type byte
				// rather than the tag.
				switch((PROTOCOL_ENUM_NAME)nItemType)
				{
				case PROTOCOL_ENUM_NAME.DT_BYTE:
					os.pop_data(1);
					break;
				case PROTOCOL_ENUM_NAME.DT_USHORT:
					os.pop_data(2);
					break;
				case PROTOCOL_ENUM_NAME.DT_UINT:
					os.pop_data(4);
					break;
				case PROTOCOL_ENUM_NAME.DT_ULONG:
					os.pop_data(8);
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
					os.uncompact_sint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
					os.uncompact_uint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
					os.uncompact_sint64();
					break;
				default://ARRAY或MAPNODE一律先pop出长度
					ushort length = os.unmarshal_ushort(); 
					os.pop_data(length);
					break;

				}//switch
			}

			// Same overrun check as the other decoders; an empty span passes.
			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request with three tagged fields: a ulong id, a byte position and a uint role id.
	/// </summary>
	public class PtcC2GReq_JoinPlunder : Protocol
	{
		public ulong m_qwUniqueID; // 抢夺活动的唯一ID
		/// <summary>
		/// Written as given; nothing in this class limits the byte to the range in the comment.
		/// </summary>
		public byte m_btPosIndex; // 选择的是那个位置(从0开始，范围[0,1])
		public uint m_dwRoleID; // 玩家ID
		public PtcC2GReq_JoinPlunder() : base(1241) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_JoinPlunder();
		}

		/// <summary>
		/// Tags 1 to 3 are written in order. The ulong under DT_ULONG is the 8-byte case an unaware
		/// reader would skip.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_ULONG);
			os.marshal(m_qwUniqueID);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btPosIndex);
			os.pushdatatype(3, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwRoleID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Tags 1, 2 and 3 map to the three fields; any other tag falls to the skip path.
				switch(nItemTag)
				{
				case 1: // m_qwUniqueID
					m_qwUniqueID = os.unmarshal_ulong();
					break;
				case 2: // m_btPosIndex
					m_btPosIndex = os.unmarshal_byte();
					break;
				case 3: // m_dwRoleID
					m_dwRoleID = os.unmarshal_uint();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			// Throws if the last item read crossed the end of the uSize span.
			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Request with no fields; marshal writes nothing and unmarshal only skips.
	/// </summary>
	public class PtcC2GReq_GuildSkill : Protocol
	{
		public PtcC2GReq_GuildSkill() : base(3198) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildSkill();
		}

		/// <summary>
		/// Empty payload.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Only type-based skipping, since the class has no tags to match.
				switch((PROTOCOL_ENUM_NAME)nItemType)
				{
				case PROTOCOL_ENUM_NAME.DT_BYTE:
					os.pop_data(1);
					break;
				case PROTOCOL_ENUM_NAME.DT_USHORT:
					os.pop_data(2);
					break;
				case PROTOCOL_ENUM_NAME.DT_UINT:
					os.pop_data(4);
					break;
				case PROTOCOL_ENUM_NAME.DT_ULONG:
					os.pop_data(8);
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
					os.uncompact_sint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
					os.uncompact_uint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
					os.uncompact_sint64();
					break;
				default://ARRAY或MAPNODE一律先pop出长度
					ushort length = os.unmarshal_ushort(); 
					os.pop_data(length);
					break;

				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Field-less request. Proccess is declared first here, but behaves as in the other request
	/// classes.
	/// </summary>
	public class PtcC2GReq_LevelGuide : Protocol
	{
		override public void Proccess()
		{
		}
		public PtcC2GReq_LevelGuide() : base(1284) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_LevelGuide();
		}

		/// <summary>
		/// Empty payload.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Any received items are discarded by type width.
				switch((PROTOCOL_ENUM_NAME)nItemType)
				{
				case PROTOCOL_ENUM_NAME.DT_BYTE:
					os.pop_data(1);
					break;
				case PROTOCOL_ENUM_NAME.DT_USHORT:
					os.pop_data(2);
					break;
				case PROTOCOL_ENUM_NAME.DT_UINT:
					os.pop_data(4);
					break;
				case PROTOCOL_ENUM_NAME.DT_ULONG:
					os.pop_data(8);
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
					os.uncompact_sint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
					os.uncompact_uint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
					os.uncompact_sint64();
					break;
				default://ARRAY或MAPNODE一律先pop出长度
					ushort length = os.unmarshal_ushort(); 
					os.pop_data(length);
					break;

				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Field-less request.
	/// </summary>
	public class PtcC2GReq_FightPlunder : Protocol
	{
		override public void Proccess()
		{
		}
		public PtcC2GReq_FightPlunder() : base(1248) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_FightPlunder();
		}

		/// <summary>
		/// Empty payload.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Type-based skip for every item.
				switch((PROTOCOL_ENUM_NAME)nItemType)
				{
				case PROTOCOL_ENUM_NAME.DT_BYTE:
					os.pop_data(1);
					break;
				case PROTOCOL_ENUM_NAME.DT_USHORT:
					os.pop_data(2);
					break;
				case PROTOCOL_ENUM_NAME.DT_UINT:
					os.pop_data(4);
					break;
				case PROTOCOL_ENUM_NAME.DT_ULONG:
					os.pop_data(8);
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
					os.uncompact_sint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
					os.uncompact_uint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
					os.uncompact_sint64();
					break;
				default://ARRAY或MAPNODE一律先pop出长度
					ushort length = os.unmarshal_ushort(); 
					os.pop_data(length);
					break;

				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Server response with a uint result under tag 1 and a uint award index under tag 2, delivered
	/// to game logic through Proccess.
	/// </summary>
	public class PtcG2CRes_TakeTimeSpaceAchieveReward : Protocol
	{
		public uint m_dwresult; // 结果
		public uint m_dwAwardIndex; // 奖励的索引
		public PtcG2CRes_TakeTimeSpaceAchieveReward() : base(3139) { }

		public override Protocol clone()
		{
			return new PtcG2CRes_TakeTimeSpaceAchieveReward();
		}

		/// <summary>
		/// Writes the same two tags that unmarshal reads, so the class can encode what it decodes.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwresult);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwAwardIndex);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Known tags fill the two fields; unknown ones are skipped.
				switch(nItemTag)
				{
				case 1: // m_dwresult
					m_dwresult = os.unmarshal_uint();
					break;
				case 2: // m_dwAwardIndex
					m_dwAwardIndex = os.unmarshal_uint();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
		/// <summary>
		/// Passes the whole decoded object to the singleton handler. A tag missing from the payload
		/// shows up there as 0.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.Cleft.Instance.OnMsgServerResCleftAchieveReward(this);
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Server response about an item recast. It carries an enum result, a bag flag, a ulong guid, a
	/// skill id and a list of uint attribute ids.
	/// </summary>
	public class PtcG2CRes_RecastHolyEquip : Protocol
	{
		public EMsgResult m_nResult; // 成功 失败 配置不开启
		public bool m_bInBag; // 是否在背包
		public ulong m_qwGuid; // 物品Guid，要把哪一个重铸
		public uint m_dwBornSkillID; // 臻品特技ID
		/// <summary>
		/// The list is created with the object, so decoding has a target to fill and marshal never
		/// receives null unless the field is reassigned.
		/// </summary>
		public List<uint> m_oVecRandomAttrs = new List<uint>(); // 随机到的属性ID(缓存)
		public PtcG2CRes_RecastHolyEquip() : base(90268) { }

		public override Protocol clone()
		{
			return new PtcG2CRes_RecastHolyEquip();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The enum is cast to int and written as a compact signed 32-bit value. For example,
			// an enum member with value 3 is written as the int 3 in compact form.
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32);
			int enum_m_nResult = (int)m_nResult;os.compact_sint32(enum_m_nResult);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_BYTE);
			// The bool is tagged DT_BYTE, so a reader that does not know tag 2 skips it as 1 byte.
			os.marshal(m_bInBag);
			os.pushdatatype(3, PROTOCOL_ENUM_NAME.DT_ULONG);
			os.marshal(m_qwGuid);
			os.pushdatatype(4, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwBornSkillID);
			// The list goes under DT_MARSHAL, which no skip case names. An unaware reader
			// therefore takes the default branch and drops a ushort length plus that many bytes.
			os.pushdatatype(5, PROTOCOL_ENUM_NAME.DT_MARSHAL);
			os.marshal(m_oVecRandomAttrs);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_nResult
				{
					// The int is cast back to EMsgResult. In C# this cast succeeds for any int,
					// including values with no named member.
					int enum_m_nResult = os.uncompact_sint32();//enum
					m_nResult = (EMsgResult)enum_m_nResult;
					break;
				}
				case 2: // m_bInBag
					m_bInBag = os.unmarshal_bool();
					break;
				case 3: // m_qwGuid
					m_qwGuid = os.unmarshal_ulong();
					break;
				case 4: // m_dwBornSkillID
					m_dwBornSkillID = os.unmarshal_uint();
					break;
				// Decodes into the existing list object rather than assigning a new one.
				case 5: // m_oVecRandomAttrs
					os.unmarshal(m_oVecRandomAttrs);
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
		/// <summary>
		/// Forwards the decoded response to the holy-equipment logic singleton.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.RoleHolyEquip.Instance.OnMsgServerResRecastHolyEquip(this);
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Server response with a single byte field.
	/// </summary>
	public class PtcG2CRes_NewPetTeamPosInfo : Protocol
	{
		public byte m_btPosInfo; // 第二个位置
		public PtcG2CRes_NewPetTeamPosInfo() : base(90108) { }

		public override Protocol clone()
		{
			return new PtcG2CRes_NewPetTeamPosInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Only tag 2 is written; no tag 1 exists in this message.
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btPosInfo);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				// Tag 2 is the only recognised tag. A tag 1 from the peer would go through the
				// skip path.
				case 2: // m_btPosInfo
					m_btPosInfo = os.unmarshal_byte();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
		/// <summary>
		/// Hands the decoded object to the pet logic singleton.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.RolePetNew.Instance.OnMsgServerResPetPosInfo(this);
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request carrying a ulong id under tag 1 and a ushort type under tag 2.
	/// </summary>
	public class PtcC2GReq_QueryPlunderAward : Protocol
	{
		public ulong m_qwUniqueID; // 抢夺活动的唯一ID
		public ushort m_wType; // 查询的类型,2三方混战，3阵营清除
		public PtcC2GReq_QueryPlunderAward() : base(1244) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_QueryPlunderAward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_ULONG);
			os.marshal(m_qwUniqueID);
			// The type is written as a plain 2-byte ushort; its value is sent as given.
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_USHORT);
			os.marshal(m_wType);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_qwUniqueID
					m_qwUniqueID = os.unmarshal_ulong();
					break;
				case 2: // m_wType
					// Matches the DT_USHORT written by marshal.
					m_wType = os.unmarshal_ushort();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request with one uint gem id under tag 1.
	/// </summary>
	public class PtcC2GReq_OneKeyGemCompose : Protocol
	{
		public uint m_dwGemID; // 宝石ID
		public PtcC2GReq_OneKeyGemCompose() : base(2145) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_OneKeyGemCompose();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Single tagged field; a reader that does not know it skips 4 bytes.
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwGemID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_dwGemID
					// The only known tag; everything else is skipped.
					m_dwGemID = os.unmarshal_uint();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Request with no fields.
	/// </summary>
	public class PtcC2GReq_MonthCharge : Protocol
	{
		public PtcC2GReq_MonthCharge() : base(1300) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_MonthCharge();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Empty payload.
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				// Skips every received item by its type.
				switch((PROTOCOL_ENUM_NAME)nItemType)
				{
				case PROTOCOL_ENUM_NAME.DT_BYTE:
					os.pop_data(1);
					break;
				case PROTOCOL_ENUM_NAME.DT_USHORT:
					os.pop_data(2);
					break;
				case PROTOCOL_ENUM_NAME.DT_UINT:
					os.pop_data(4);
					break;
				case PROTOCOL_ENUM_NAME.DT_ULONG:
					os.pop_data(8);
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
					os.uncompact_sint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
					os.uncompact_uint32();
					break;
				case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
					os.uncompact_sint64();
					break;
				default://ARRAY或MAPNODE一律先pop出长度
					ushort length = os.unmarshal_ushort(); 
					os.pop_data(length);
					break;

				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request carrying a bool, a uint player id and a byte post under tags 1 to 3.
	/// </summary>
	public class PtcC2GReq_GuildAppointPost : Protocol
	{
		/// <summary>
		/// Starts as true, so a decoded message without tag 1, and any clone, reads as true rather
		/// than false.
		/// </summary>
		public bool m_bIsAppoint = true; // 是否是任命
		public uint m_dwPlayerID; // 玩家id
		public byte m_btPost; // 职务
		public PtcC2GReq_GuildAppointPost() : base(3191) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildAppointPost();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The bool travels under DT_BYTE, matching the 1-byte skip width.
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_bIsAppoint);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwPlayerID);
			os.pushdatatype(3, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btPost);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_bIsAppoint
					// Read back as a bool from the byte written by marshal.
					m_bIsAppoint = os.unmarshal_bool();
					break;
				case 2: // m_dwPlayerID
					m_dwPlayerID = os.unmarshal_uint();
					break;
				case 3: // m_btPost
					m_btPost = os.unmarshal_byte();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request with one byte index under tag 1.
	/// </summary>
	public class PtcC2GReq_GetGrowPlanAward : Protocol
	{
		public byte m_btIndex; // 领取的格子索引
		public PtcC2GReq_GetGrowPlanAward() : base(6784) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_GetGrowPlanAward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// One byte field; the index is sent unchecked.
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btIndex);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_btIndex
					// Any tag other than 1 is discarded by its type.
					m_btIndex = os.unmarshal_byte();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Client request with two byte types and a uint price under tags 1 to 3.
	/// </summary>
	public class PtcC2GReq_AuctionSaleMoney : Protocol
	{
		public byte m_btMainType; // 物品主要类型
		public byte m_btSubType; // 物品次要类型
		public uint m_dwPrice; // 价钱
		public PtcC2GReq_AuctionSaleMoney() : base(1092) { }

		public override Protocol clone()
		{
			return new PtcC2GReq_AuctionSaleMoney();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btMainType);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btSubType);
			os.pushdatatype(3, PROTOCOL_ENUM_NAME.DT_UINT);
			// The price is a plain 4-byte uint, so it cannot be negative.
			os.marshal(m_dwPrice);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_btMainType
					m_btMainType = os.unmarshal_byte();
					break;
				case 2: // m_btSubType
					m_btSubType = os.unmarshal_byte();
					break;
				case 3: // m_dwPrice
					// Read with the same width that marshal used.
					m_dwPrice = os.unmarshal_uint();
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}

		public override void Proccess()
		{
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Nested record rather than a message. It derives from Marshal, uses encode/decode in place of
	/// marshal/unmarshal, and has no base-constructor number and no Proccess. It carries 18 tagged
	/// fields.
	/// </summary>
	public class SnapShotPlayerData : Marshal
	{
		public uint m_dwID; // 玩家ID
		/// <summary>
		/// The name is held as raw Octets, not as a string, and is created with the object so
		/// decode can fill it.
		/// </summary>
		public Octets m_strName = new Octets(); // 玩家名字
		public float m_fPosX; // x坐标
		public float m_fPosY; // y坐标
		public ushort m_wDressID; // 时装ID
		public byte m_btProf; // 职业
		public bool m_bIsDevil; // 是否恶魔猎手
		public byte m_btVIPLevel; // VIP等级
		public uint m_dwHP; // 当前血量
		public byte m_btCurTitle; // 当前称号
		public uint m_dwHPMax; // 最大血量
		/// <summary>
		/// Given an explicit 0 default; a snapshot whose payload lacks tag 12 keeps 0 here. The
		/// same applies to m_dwImpID with tag 15.
		/// </summary>
		public uint m_dwPetID = 0; // 宠物ID
		public uint m_dwPetCsvID; // 宠物CSVID
		public byte m_btMinBoostLevel; // 宠物最低突破等级
		public uint m_dwImpID = 0; // 特兰西瓜ID
		public byte m_btImpCsvID; // 特兰西瓜类型
		public byte m_btPetQuality; // 宠物品质
		public byte m_btImpLevel; // 特兰西瓜等级
		public override Marshal clone()
		{
			return new SnapShotPlayerData();
		}
		/// <summary>
		/// Writes tags 1 to 18 in sequence. Each field's type code must match what decode expects,
		/// because decode picks its reader by tag.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwID);
			// Octets are tagged DT_MARSHAL, so an unaware reader skips them through the
			// length-prefixed default branch.
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_MARSHAL);
			os.marshal(m_strName);
			// The floats are tagged DT_UINT rather than a float type. A reader that does not know
			// tags 3 or 4 therefore skips each as 4 bytes.
			os.pushdatatype(3, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_fPosX);
			os.pushdatatype(4, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_fPosY);
			os.pushdatatype(5, PROTOCOL_ENUM_NAME.DT_USHORT);
			os.marshal(m_wDressID);
			os.pushdatatype(6, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btProf);
			os.pushdatatype(7, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_bIsDevil);
			os.pushdatatype(8, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btVIPLevel);
			os.pushdatatype(9, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwHP);
			os.pushdatatype(10, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btCurTitle);
			os.pushdatatype(11, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwHPMax);
			os.pushdatatype(12, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwPetID);
			os.pushdatatype(13, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwPetCsvID);
			os.pushdatatype(14, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btMinBoostLevel);
			os.pushdatatype(15, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwImpID);
			os.pushdatatype(16, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btImpCsvID);
			os.pushdatatype(17, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btPetQuality);
			os.pushdatatype(18, PROTOCOL_ENUM_NAME.DT_BYTE);
			os.marshal(m_btImpLevel);
			return os;
		}

		/// <summary>
		/// Same tagged-walk decoding as the message classes, bounded by uSize bytes from the
		/// current position.
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_dwID
					m_dwID = os.unmarshal_uint();
					break;
				case 2: // m_strName
					os.unmarshal(m_strName);
					break;
				case 3: // m_fPosX
					// Read as a float even though the header type says DT_UINT; the tag alone
					// selects this reader.
					m_fPosX = os.unmarshal_float();
					break;
				case 4: // m_fPosY
					m_fPosY = os.unmarshal_float();
					break;
				case 5: // m_wDressID
					m_wDressID = os.unmarshal_ushort();
					break;
				case 6: // m_btProf
					m_btProf = os.unmarshal_byte();
					break;
				case 7: // m_bIsDevil
					// The flag was written under DT_BYTE and is read back as a bool.
					m_bIsDevil = os.unmarshal_bool();
					break;
				case 8: // m_btVIPLevel
					m_btVIPLevel = os.unmarshal_byte();
					break;
				case 9: // m_dwHP
					m_dwHP = os.unmarshal_uint();
					break;
				case 10: // m_btCurTitle
					m_btCurTitle = os.unmarshal_byte();
					break;
				case 11: // m_dwHPMax
					m_dwHPMax = os.unmarshal_uint();
					break;
				case 12: // m_dwPetID
					m_dwPetID = os.unmarshal_uint();
					break;
				case 13: // m_dwPetCsvID
					m_dwPetCsvID = os.unmarshal_uint();
					break;
				case 14: // m_btMinBoostLevel
					m_btMinBoostLevel = os.unmarshal_byte();
					break;
				case 15: // m_dwImpID
					m_dwImpID = os.unmarshal_uint();
					break;
				case 16: // m_btImpCsvID
					m_btImpCsvID = os.unmarshal_byte();
					break;
				case 17: // m_btPetQuality
					m_btPetQuality = os.unmarshal_byte();
					break;
				case 18: // m_btImpLevel
					m_btImpLevel = os.unmarshal_byte();
					break;
				// Tags outside 1 to 18 are skipped by type width.
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			// Throws if decoding ran past the span given for this record.
			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
	}
};

namespace client.protocol{
using System;
using System.Collections.Generic;
	/// <summary>
	/// Nested record pairing a uint id with a list of MonsterInfo records.
	/// </summary>
	public class RoomMonsterList : Marshal
	{
		public uint m_dwRoomID; // 副本ID
		/// <summary>
		/// The list exists from construction so decode can append into it.
		/// </summary>
		public List<MonsterInfo> m_oVecMonsterList = new List<MonsterInfo>(); // 刷出的BOSS 怪物列表
		public override Marshal clone()
		{
			return new RoomMonsterList();
		}
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, PROTOCOL_ENUM_NAME.DT_UINT);
			os.marshal(m_dwRoomID);
			os.pushdatatype(2, PROTOCOL_ENUM_NAME.DT_MARSHAL);
			// The list is written through the generic overload under DT_MARSHAL. An unaware reader
			// skips it as a ushort length followed by that many bytes.
			os.marshal<MonsterInfo>(m_oVecMonsterList);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int nOldPos = os.position();
			while (os.position() - nOldPos < (int)uSize)
			{
				uint nItemTag = 0xFFFFFFFF;
				byte nItemType = 0xFF;

				os.popdatatype(ref nItemTag, ref nItemType);

				switch(nItemTag)
				{
				case 1: // m_dwRoomID
					m_dwRoomID = os.unmarshal_uint();
					break;
				case 2: // m_oVecMonsterList
					// Decodes into the existing list instance through the generic overload that
					// matches the encode call.
					os.unmarshal<MonsterInfo>(m_oVecMonsterList);
					break;
				default:
					switch((PROTOCOL_ENUM_NAME)nItemType)
					{
					case PROTOCOL_ENUM_NAME.DT_BYTE:
						os.pop_data(1);
						break;
					case PROTOCOL_ENUM_NAME.DT_USHORT:
						os.pop_data(2);
						break;
					case PROTOCOL_ENUM_NAME.DT_UINT:
						os.pop_data(4);
						break;
					case PROTOCOL_ENUM_NAME.DT_ULONG:
						os.pop_data(8);
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT32:
						os.uncompact_sint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_UINT32:
						os.uncompact_uint32();
						break;
					case PROTOCOL_ENUM_NAME.DT_COMPACT_SINT64:
						os.uncompact_sint64();
						break;
					default://ARRAY或MAPNODE一律先pop出长度
						ushort length = os.unmarshal_ushort(); 
						os.pop_data(length);
						break;
					}
					break;
				}//switch
			}

			// An item running past the end of the uSize span raises the exception.
			if (os.position() - nOldPos != uSize)
				throw new Exception("Error Data OR Protocol!");

			return os;
		}
	}
};
