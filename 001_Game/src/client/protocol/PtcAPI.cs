/*
 * Defines network messages passed between the game client and a game server, plus three record
 * types that are nested inside such messages. Each message class hands a fixed numeric identifier
 * to its Protocol base. In marshal it writes each field as a tag (field number and wire type)
 * followed by the value. In unmarshal it reads tags in a loop until exactly uSize bytes have been
 * consumed. Known field numbers are decoded into members and any other field is skipped by its
 * wire type, so a body carrying extra fields still decodes. Request types leave Proccess empty,
 * while reply and notice types pass themselves to a game singleton; the Marshal subclasses use the
 * same tag format through encode and decode.
 */
using System;

namespace client.protocol
{
    // 查询另一玩家所处场景
	public class PtcC2GReq_ObserveFriend : Protocol
	{
		/// <summary>
		/// Sent as field 1 with wire type 2, the wire type this file uses for every uint field.
		/// </summary>
		public uint m_dwPlayerID;

		/// <summary>
		/// 6125 is the identifier handed to the Protocol base; every class in this file passes a
		/// different constant.
		/// </summary>
		public PtcC2GReq_ObserveFriend() : base(6125u)
		{
		}

		/// <summary>
		/// Returns a fresh instance with default field values, not a copy of this object's
		/// m_dwPlayerID.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcC2GReq_ObserveFriend();
		}

		/// <summary>
		/// The tag must directly precede its value, because unmarshal reads the tag first to decide
		/// how to read the bytes that follow it.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(m_dwPlayerID);
			return os;
		}

		/// <summary>
		/// Reads fields until uSize bytes past the starting position have been consumed. With uSize
		/// 0 the loop never runs and m_dwPlayerID keeps its previous value, as does any field
		/// absent from the data.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Start offset; progress is measured relative to it, so the stream may already hold
			// earlier data before this body.
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				// If popdatatype leaves these untouched, uint.MaxValue matches no field case and
				// byte.MaxValue falls into the length-prefixed skip.
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				// Field 1 is read as a uint whatever wire type its tag carries.
				case 1u:
					m_dwPlayerID = os.unmarshal_uint();
					break;
				// Unknown fields are skipped by size. Wire types 0 to 3 are fixed widths of 1, 2,
				// 4 and 8 bytes, types 4 to 6 are compact integers read and discarded, and any
				// other type is a ushort length followed by that many bytes. For example, an
				// unknown field tagged with type 3 advances the stream by 8 bytes.
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						// Wire type 7 lands here, along with any type not listed above. This file
						// uses type 7 for lists, nested records and Octets.
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// The loop exits once the consumed count reaches or passes uSize, and passing it means
			// a field ran over the body boundary. With uSize 10, a last field ending at offset 12
			// exits the loop with 12 ≠ 10, and the method throws.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Empty: receiving this type triggers no handler.
		/// </summary>
		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	// 获取神坛布阵
	public class PtcC2GReq_NewPetFightList : Protocol
	{
		/// <summary>
		/// Field 1, a list of uint values. It starts empty, so a fresh instance from clone can be
		/// filled by unmarshal without allocating first.
		/// </summary>
		public System.Collections.Generic.List<uint> m_oVecFightPetList = new System.Collections.Generic.List<uint>();

		/// <summary>
		/// Identifier 90140.
		/// </summary>
		public PtcC2GReq_NewPetFightList() : base(90140u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_NewPetFightList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The list is written with wire type 7, the type that the skip logic treats as a
			// ushort length plus payload.
			os.pushdatatype(1u, 7);
			os.marshal(m_oVecFightPetList);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Decodes into the existing list object. The field reference itself cannot be
					// replaced by this call.
					os.unmarshal(m_oVecFightPetList);
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
					// Length-prefixed skip: a ushort length of 300 discards the next 300 bytes.
					default:
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Rejects a body whose last field overshot uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	/// <summary>
	/// Message with no fields and identifier 6359. Its encoded body is always empty, and every
	/// field received in it is discarded.
	/// </summary>
	public class PtcC2GReq_HitGold : Protocol
	{
		public PtcC2GReq_HitGold() : base(6359u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_HitGold();
		}

		/// <summary>
		/// Writes nothing, so the body has length zero.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		/// <summary>
		/// With no known fields, every tag goes straight to the wire-type skip.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				// uTypeID is read only to move past the tag and is never inspected.
				switch (btWireType)
				{
				case 0:
					os.pop_data(1u);
					break;
				case 1:
					os.pop_data(2u);
					break;
				case 2:
					os.pop_data(4u);
					break;
				case 3:
					os.pop_data(8u);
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
				// Any wire type from 7 upward is skipped as a ushort length plus that many bytes.
				default:
					ushort wLen = os.unmarshal_ushort();
					os.pop_data(wLen);
					break;
				}
			}
			// The same boundary check as the other messages; a skipped field that overruns uSize
			// makes this throw.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	// 请求公会详细信息
	public class PtcC2GReq_GuildInfo : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwGuildID;

		/// <summary>
		/// Identifier 3165.
		/// </summary>
		public PtcC2GReq_GuildInfo() : base(3165u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// A single tagged uint; a receiver skips or reads it as 4 bytes.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwGuildID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Overwritten each time field 1 appears, so with duplicate field-1 entries the
					// last one wins.
					m_dwGuildID = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Boundary check; an exact fit returns the stream positioned just after this body.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{

	// 转让会长请求
	public class PtcC2GReq_GuildChangeChairman : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwnewChairmanID;

		/// <summary>
		/// Identifier 3190.
		/// </summary>
		public PtcC2GReq_GuildChangeChairman() : base(3190u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildChangeChairman();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The same single-uint layout as the guild info request; only the identifier differs.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwnewChairmanID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// The last occurrence of field 1 wins if it is repeated.
					m_dwnewChairmanID = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws when the fields consumed more than uSize bytes.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	/// <summary>
	/// Reply type with one uint field and identifier 1301. Proccess forwards the decoded instance
	/// to the Vip singleton, so it should run after unmarshal; otherwise the handler sees
	/// m_dwMonthCharge as 0.
	/// </summary>
	public class PtcG2CRes_MonthCharge : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwMonthCharge;

		public override void Proccess()
		{
			// Passes this object itself, so the handler reads the decoded field from it directly.
			Game.Vip.Instance.OnMsgServerResMonthCharge(this);
		}

		public PtcG2CRes_MonthCharge() : base(1301u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_MonthCharge();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// One tagged uint, field 1.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwMonthCharge);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Read as a uint regardless of the tag's wire type.
					m_dwMonthCharge = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Boundary check shared by every type in this file.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}

	// 回复战斗资源操作请求
	public class PtcG2CRes_FightPlunder : Protocol
	{
		/// <summary>
		/// Field 2 with wire type 1, the 2-byte width, even though it is declared before the list.
		/// </summary>
		public ushort m_wResult;

		public override void Proccess()
		{
			// Forwards the decoded reply, with both the list and the result, to the Plunder
			// singleton.
			Game.Logic.Plunder.Instance.OnMsgServerResFightPlunder(this);
		}

		/// <summary>
		/// Field 1, a list of EchoChromeProperty records sent with wire type 7. It starts empty.
		/// </summary>
		public System.Collections.Generic.List<EchoChromeProperty> m_oVecDefendInfo = new System.Collections.Generic.List<EchoChromeProperty>();

		/// <summary>
		/// Identifier 1249.
		/// </summary>
		public PtcG2CRes_FightPlunder() : base(1249u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_FightPlunder();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// On the wire the list comes before the result. Unmarshal accepts either order because
			// it switches on the field number.
			os.pushdatatype(1u, 7);
			os.marshal(m_oVecDefendInfo);
			os.pushdatatype(2u, 1);
			os.marshal(m_wResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Fills the existing list object in place.
					os.unmarshal(m_oVecDefendInfo);
					break;
				case 2u:
					// A ushort, matching the wire type 1 written by marshal.
					m_wResult = os.unmarshal_ushort();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws if the decoded fields overran uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}

	// 被人踢出防守列表
	public class PtcG2CNtf_KickDefend : Protocol
	{
		/// <summary>
		/// A 64-bit value sent with wire type 3, the 8-byte fixed width.
		/// </summary>
		public ulong m_qwUniqueID;

		public override void Proccess()
		{
			// Forwards the notice to the Plunder singleton, the same handler object used by the
			// fight reply above.
			Game.Logic.Plunder.Instance.OnMsgServerNtfKickDefend(this);
		}

		/// <summary>
		/// Identifier 1271.
		/// </summary>
		public PtcG2CNtf_KickDefend() : base(1271u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNtf_KickDefend();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Field 1, an 8-byte wire type for the ulong.
			os.pushdatatype(1u, 3);
			os.marshal(m_qwUniqueID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Read back as a ulong, mirroring marshal.
					m_qwUniqueID = os.unmarshal_ulong();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Boundary check after the loop.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}

namespace client.protocol
{
	// 战斗结果请求
	public class PtcC2GReq_FightPlunderResult : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 1.
		/// </summary>
		public ushort m_wFightResult;

		/// <summary>
		/// Empty: receiving this type triggers no handler.
		/// </summary>
		public override void Proccess()
		{
		}

		/// <summary>
		/// Identifier 1250.
		/// </summary>
		public PtcC2GReq_FightPlunderResult() : base(1250u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_FightPlunderResult();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// One tagged ushort.
			os.pushdatatype(1u, 1);
			os.marshal(m_wFightResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// The last occurrence wins if field 1 is repeated.
					m_wFightResult = os.unmarshal_ushort();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws when consumption overshoots uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}

namespace client.protocol
{

	// 回复神器强化操作请求
	public class PtcG2CRes_BoostHolyEquip : Protocol
	{
		/// <summary>
		/// Enum sent as a compact signed 32-bit integer, wire type 4.
		/// </summary>
		public EMsgResult m_nResult;

		/// <summary>
		/// Bool sent with wire type 0, the one-byte width.
		/// </summary>
		public bool m_bInBag;

		/// <summary>
		/// Nested item record, field 3 with wire type 7. It is preallocated so unmarshal can fill
		/// it in place.
		/// </summary>
		public CItemData m_oHolyEquip = new CItemData();

		/// <summary>
		/// Identifier 90272.
		/// </summary>
		public PtcG2CRes_BoostHolyEquip() : base(90272u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_BoostHolyEquip();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 4);
			// The enum is cast to int for compact encoding. Unmarshal casts the decoded int back,
			// and C# permits values that match no named member.
			os.compact_sint32((int)m_nResult);
			os.pushdatatype(2u, 0);
			os.marshal(m_bInBag);
			os.pushdatatype(3u, 7);
			os.marshal(m_oHolyEquip);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Any decoded integer becomes an EmsgResult value, including ones the enum
					// does not name.
					m_nResult = (EMsgResult)os.uncompact_sint32();
					break;
				case 2u:
					// One byte, matching wire type 0.
					m_bInBag = os.unmarshal_bool();
					break;
				case 3u:
					// Decodes into the existing CItemData object.
					os.unmarshal(m_oHolyEquip);
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws if the three fields together overran uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// Hands the decoded reply to the RoleHolyEquip singleton.
			Game.Logic.RoleHolyEquip.Instance.OnMsgServerResBoostHolyEquip(this);
		}
	}
}

namespace client.protocol
{

	// 腾讯平台充值完成通知
	public class PtcG2CAck_ConfirmCharge : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 0.
		/// </summary>
		public byte m_btResult;

		/// <summary>
		/// Field 2 with wire type 3, the 8-byte width.
		/// </summary>
		public ulong m_qwOrderID;

		/// <summary>
		/// Identifier 3030.
		/// </summary>
		public PtcG2CAck_ConfirmCharge() : base(3030u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CAck_ConfirmCharge();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// A byte then a ulong, written with their fixed-width wire types 0 and 3.
			os.pushdatatype(1u, 0);
			os.marshal(m_btResult);
			os.pushdatatype(2u, 3);
			os.marshal(m_qwOrderID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					m_btResult = os.unmarshal_byte();
					break;
				case 2u:
					// Read as a ulong, mirroring marshal.
					m_qwOrderID = os.unmarshal_ulong();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Boundary check after the loop.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// Passes the decoded reply to the Payment singleton's completion callback.
			Game.Logic.Payment.Instance.OnTencentPayFinished(this);
		}
	}
}

namespace client.protocol
{

	// 领取时空怨灵的成就奖励请求
	public class PtcC2GReq_TakeTimeSpaceAchieveReward : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwAchieveIndex;

		/// <summary>
		/// Identifier 3138.
		/// </summary>
		public PtcC2GReq_TakeTimeSpaceAchieveReward() : base(3138u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_TakeTimeSpaceAchieveReward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// One tagged uint.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwAchieveIndex);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// The last occurrence wins if field 1 is repeated.
					m_dwAchieveIndex = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws on overshoot past uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	// 请求公会历练详细
	public class PtcC2GReq_GuildActivity : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwGuildID;

		/// <summary>
		/// Identifier 3173. The layout is the same as the guild info request, which uses 3165.
		/// </summary>
		public PtcC2GReq_GuildActivity() : base(3173u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildActivity();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// One tagged uint carrying the guild identifier.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwGuildID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Read as a uint regardless of the tag's wire type.
					m_dwGuildID = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Boundary check after the loop.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	// 兑换中秋大礼盒
	public class PtcC2GReq_ExchangeFestivalBox : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwRewardID;

		/// <summary>
		/// Identifier 90192.
		/// </summary>
		public PtcC2GReq_ExchangeFestivalBox() : base(90192u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_ExchangeFestivalBox();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// One tagged uint.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwRewardID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// The last occurrence wins if field 1 is repeated.
					m_dwRewardID = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws on overshoot past uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	// 请求纹章信息
	public class PtcC2GReq_EchoChromeInfo : Protocol
	{
		/// <summary>
		/// Identifier 90170. Like the 6359 message, this type carries no fields.
		/// </summary>
		public PtcC2GReq_EchoChromeInfo() : base(90170u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_EchoChromeInfo();
		}

		/// <summary>
		/// Writes nothing, so the body is empty.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				// No field numbers are recognised here, so every received field is skipped by its
				// wire type alone.
				switch (btWireType)
				{
				case 0:
					os.pop_data(1u);
					break;
				case 1:
					os.pop_data(2u);
					break;
				case 2:
					os.pop_data(4u);
					break;
				case 3:
					os.pop_data(8u);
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
					ushort wLen = os.unmarshal_ushort();
					os.pop_data(wLen);
					break;
				}
			}
			// Boundary check; it can still throw if a skipped field ran past uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	// 获得拍卖详情
	public class PtcC2GReq_AuctionItemDetail : Protocol
	{
		/// <summary>
		/// Field 1 with wire type 2.
		/// </summary>
		public uint m_dwAuctionID;

		/// <summary>
		/// Field 2 with wire type 0.
		/// </summary>
		public byte m_btMainType;

		/// <summary>
		/// Field 3 with wire type 0.
		/// </summary>
		public byte m_btSubType;

		/// <summary>
		/// Identifier 1102.
		/// </summary>
		public PtcC2GReq_AuctionItemDetail() : base(1102u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_AuctionItemDetail();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Three fields in number order: one uint, then two single bytes.
			os.pushdatatype(1u, 2);
			os.marshal(m_dwAuctionID);
			os.pushdatatype(2u, 0);
			os.marshal(m_btMainType);
			os.pushdatatype(3u, 0);
			os.marshal(m_btSubType);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					// Read as a uint; fields 2 and 3 below are single bytes.
					m_dwAuctionID = os.unmarshal_uint();
					break;
				case 2u:
					m_btMainType = os.unmarshal_byte();
					break;
				case 3u:
					m_btSubType = os.unmarshal_byte();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws if the three fields overran uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}

namespace client.protocol
{
	/// <summary>
	/// A record derived from Marshal rather than Protocol. It has no identifier and no Proccess,
	/// and is written and read through encode and decode with the same tag format as the messages.
	/// </summary>
	public class TimeSpaceAchAward : Marshal
	{
		/// <summary>
		/// Field 1 with wire type 1.
		/// </summary>
		public ushort m_wAwardIndex;

		/// <summary>
		/// Field 2 with wire type 0.
		/// </summary>
		public byte m_btAwardState;

		/// <summary>
		/// Returns a fresh record with zeroed fields.
		/// </summary>
		public override Marshal clone()
		{
			return new TimeSpaceAchAward();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// A ushort then a byte, tagged with the 2-byte and 1-byte wire types.
			os.pushdatatype(1u, 1);
			os.marshal(m_wAwardIndex);
			os.pushdatatype(2u, 0);
			os.marshal(m_btAwardState);
			return os;
		}

		/// <summary>
		/// Reads exactly uSize bytes, which is the size of this record's own body rather than the
		/// enclosing message's.
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					m_wAwardIndex = os.unmarshal_ushort();
					break;
				case 2u:
					m_btAwardState = os.unmarshal_byte();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws if the record's fields overran its uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}

namespace client.protocol
{
	/// <summary>
	/// Record with a byte field and two Octets fields.
	/// </summary>
	public class RouletteListNode : Marshal
	{
		/// <summary>
		/// Field 1 with wire type 0.
		/// </summary>
		public byte m_btID;

		/// <summary>
		/// Field 2, preallocated so decode can fill it in place.
		/// </summary>
		public Octets m_strBeginTime = new Octets();

		/// <summary>
		/// Field 3, preallocated so decode can fill it in place.
		/// </summary>
		public Octets m_strEndTime = new Octets();

		public override Marshal clone()
		{
			return new RouletteListNode();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1u, 0);
			os.marshal(m_btID);
			// Both Octets fields use wire type 7, so a reader that does not know them skips each
			// one as a ushort length plus payload.
			os.pushdatatype(2u, 7);
			os.marshal(m_strBeginTime);
			os.pushdatatype(3u, 7);
			os.marshal(m_strEndTime);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					m_btID = os.unmarshal_byte();
					break;
				case 2u:
					// Decodes into the existing Octets object.
					os.unmarshal(m_strBeginTime);
					break;
				case 3u:
					os.unmarshal(m_strEndTime);
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Throws if the record's fields overran its uSize.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}

namespace client.protocol
{
	/// <summary>
	/// Record with one ushort field and two uint fields.
	/// </summary>
	public class DressData : Marshal
	{
		/// <summary>
		/// Field 1 with wire type 1.
		/// </summary>
		public ushort m_wDressID;

		/// <summary>
		/// Field 2 with wire type 2.
		/// </summary>
		public uint m_dwUseTime;

		/// <summary>
		/// Field 3 with wire type 2.
		/// </summary>
		public uint m_dwServerTime;

		public override Marshal clone()
		{
			return new DressData();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Fields are written in number order, though decode accepts them in any order.
			os.pushdatatype(1u, 1);
			os.marshal(m_wDressID);
			os.pushdatatype(2u, 2);
			os.marshal(m_dwUseTime);
			os.pushdatatype(3u, 2);
			os.marshal(m_dwServerTime);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while (os.position() - pos < (int)uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btWireType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btWireType);
				switch (uTypeID)
				{
				case 1u:
					m_wDressID = os.unmarshal_ushort();
					break;
				case 2u:
					m_dwUseTime = os.unmarshal_uint();
					break;
				case 3u:
					// Field 3 is read the same way as field 2; only the field number tells them
					// apart.
					m_dwServerTime = os.unmarshal_uint();
					break;
				default:
					switch (btWireType)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						ushort wLen = os.unmarshal_ushort();
						os.pop_data(wLen);
						break;
					}
					break;
				}
			}
			// Final boundary check: the record's fields must end exactly at uSize bytes past pos.
			if (os.position() - pos != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
