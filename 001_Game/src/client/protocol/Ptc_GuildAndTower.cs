/*
 * Defines five guild, tower and award messages that convert their fields to and from an
 * OctetsStream as tagged fields. Each marshal writes one header per field with pushdatatype(tag,
 * type code) and then the value. Each unmarshal reads headers until uSize bytes have been
 * consumed. It fills the fields whose tags it knows and skips any other field by its type code, so
 * a message that carries fields this client does not know still parses. Proccess passes the filled
 * message to a game singleton. clone only makes an empty instance of the same type, which is then
 * filled by unmarshal.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Msg;
using Game.UI;
using UnityEngine;
using Game.Logic;

namespace client.protocol
{
	/// <summary>
	/// Reply to a guild shop purchase, carrying the item id in tag 1 and a day count in tag 2.
	/// </summary>
	public class PtcG2CRes_GuildShopBuy : Protocol
	{

		public uint m_dwItemID;

		public ushort m_wDayCount;

		/// <summary>
		/// Passes the whole message to the guild handler, so the handler reads the fields filled by
		/// unmarshal.
		/// </summary>
		public override void Proccess()
		{
			RoleGuild.Instance.OnMsgServerResGuildShopBuy(this);
		}

		/// <summary>
		/// The number passed to the base constructor is this message's protocol id.
		/// </summary>
		public PtcG2CRes_GuildShopBuy() : base(3205U)
		{
		}

		/// <summary>
		/// Returns a new instance with default fields; the field values of this instance are not
		/// copied.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcG2CRes_GuildShopBuy();
		}

		/// <summary>
		/// Type code 2 marks a 4-byte value and type code 1 a 2-byte value, which matches the
		/// lengths that the skip table in unmarshal uses for those codes.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1U, 2);
			os.marshal(this.m_dwItemID);
			os.pushdatatype(2U, 1);
			os.marshal(this.m_wDayCount);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// The start position is recorded so that the loop can measure how many bytes this
			// message has read, whatever came before it in the stream.
			int num = os.position();
			while (os.position() - num < (long)((ulong)uSize))
			{
				// These are default values for the header; popdatatype is expected to overwrite
				// them through ref.
				uint num2 = 4294967295U;
				byte b = byte.MaxValue;
				os.popdatatype(ref num2, ref b);
				uint num3 = num2;
				// A known tag is read by its field type and ignores the header's type code. Tag 2
				// falls through to the final else below, and every other tag goes to the skip
				// table.
				if (num3 == 1U)
				{
					this.m_dwItemID = os.unmarshal_uint();
				}
				else if (num3 != 2U)
				{
					// This skips an unknown field by its type code: codes 0 to 3 skip 1, 2, 4 or 8
					// bytes, and codes 4 to 6 read a compact integer and discard it.
					switch (b)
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
					// Any other type code, such as 7, is taken to have a ushort length prefix. For
					// example, a prefix of 5 skips the next 5 bytes.
					default:
					{
						ushort num4 = os.unmarshal_ushort();
						os.pop_data((uint)num4);
						break;
					}
					}
				}
				else
				{
					this.m_wDayCount = os.unmarshal_ushort();
				}
			}
			// The loop ends as soon as the byte count reaches uSize or goes past it. A field that
			// runs past the end therefore leaves the count above uSize, and that raises this
			// exception instead of returning a partial read.
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}

	/// <summary>
	/// Guild bonfire sign-in reply whose only field is a GuildBonfire object under tag 1.
	/// </summary>
	public class PtcG2CRes_GuildBonfireSignin : Protocol
	{

	  
		/// <summary>
		/// The field is created here so that os.unmarshal can fill it in place.
		/// </summary>
		public GuildBonfire m_oBonfire = new GuildBonfire();

		public override void Proccess()
		{
			RoleGuild.Instance.OnMsgServerGuildBonFire(this);
		}

		public PtcG2CRes_GuildBonfireSignin() : base(3207U)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_GuildBonfireSignin();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Type code 7 means that a reader without tag 1 skips the object as a length-prefixed
			// block.
			os.pushdatatype(1U, 7);
			os.marshal(this.m_oBonfire);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (long)((ulong)uSize))
			{
				uint num2 = 4294967295U;
				byte b = byte.MaxValue;
				os.popdatatype(ref num2, ref b);
				uint num3 = num2;
				if (num3 == 1U)
				{
					os.unmarshal(this.m_oBonfire);
				}
				else
				{
					switch (b)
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
						ushort num4 = os.unmarshal_ushort();
						os.pop_data((uint)num4);
						break;
					}
					}
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}

	/// <summary>
	/// Guild battle record reply with a result code, a group, a record list, a server season and a
	/// flag for being in battle.
	/// </summary>
	public class PtcG2CRes_GuildBattleRecord : Protocol
	{
	  
		public EMsgResult m_nResult;

		public EGuildBattleGroup m_nGroup;

		public uint m_dwServerSeason = 0U;

		/// <summary>
		/// os.unmarshal adds to this list in place, so the list must exist before tag 3 arrives.
		/// </summary>
		public List<GuildBattleRecord> m_oVecGuildBattleRecords = new List<GuildBattleRecord>();

		public bool m_bIsInBattle = false;

		public PtcG2CRes_GuildBattleRecord() : base(90203U)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_GuildBattleRecord();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1U, 4);
			// Enums are sent as compact signed 32-bit integers under type code 4 and are cast back
			// on read.
			int nResult = (int)this.m_nResult;
			os.compact_sint32(nResult);
			os.pushdatatype(2U, 4);
			int nGroup = (int)this.m_nGroup;
			os.compact_sint32(nGroup);
			os.pushdatatype(3U, 7);
			os.marshal(this.m_oVecGuildBattleRecords);
			os.pushdatatype(4U, 2);
			os.marshal(this.m_dwServerSeason);
			// Type code 0 puts the bool in the 1-byte class used by the skip table.
			os.pushdatatype(5U, 0);
			os.marshal(this.m_bIsInBattle);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (long)((ulong)uSize))
			{
				uint num2 = 4294967295U;
				byte b = byte.MaxValue;
				os.popdatatype(ref num2, ref b);
				uint num3 = num2;
				// Tags 1 to 5 match the order of marshal, but the switch also accepts them in any
				// order.
				switch (num3)
				{
				case 1U:
				{
					int nResult = os.uncompact_sint32();
					this.m_nResult = (EMsgResult)nResult;
					break;
				}
				case 2U:
				{
					int nGroup = os.uncompact_sint32();
					this.m_nGroup = (EGuildBattleGroup)nGroup;
					break;
				}
				case 3U:
					os.unmarshal(this.m_oVecGuildBattleRecords);
					break;
				case 4U:
					this.m_dwServerSeason = os.unmarshal_uint();
					break;
				case 5U:
					this.m_bIsInBattle = os.unmarshal_bool();
					break;
				default:
					switch (b)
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
						ushort num4 = os.unmarshal_ushort();
						os.pop_data((uint)num4);
						break;
					}
					}
					break;
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			GuildBattleManager.Instance.OnMsgServerGuildBattleRecord(this);
		}
	}

	/// <summary>
	/// Plunder query that holds a 64-bit unique id in tag 1 and a role id in tag 2.
	/// </summary>
	public class PtcC2GReq_QueryPlunder : Protocol
	{
	  
		public ulong m_qwUniqueID;

		public uint m_dwRoleID;

		/// <summary>
		/// Proccess has no body, so receiving this message causes no action on this side.
		/// </summary>
		public override void Proccess()
		{
		}

		public PtcC2GReq_QueryPlunder() : base(1239U)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_QueryPlunder();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1U, 3);
			os.marshal(this.m_qwUniqueID);
			os.pushdatatype(2U, 2);
			os.marshal(this.m_dwRoleID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (long)((ulong)uSize))
			{
				uint num2 = 4294967295U;
				byte b = byte.MaxValue;
				os.popdatatype(ref num2, ref b);
				uint num3 = num2;
				// Tag 1 reads 8 bytes, which matches type code 3 in marshal. Tag 2 is handled by
				// the final else.
				if (num3 == 1U)
				{
					this.m_qwUniqueID = os.unmarshal_ulong();
				}
				else if (num3 != 2U)
				{
					switch (b)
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
						ushort num4 = os.unmarshal_ushort();
						os.pop_data((uint)num4);
						break;
					}
					}
				}
				else
				{
					this.m_dwRoleID = os.unmarshal_uint();
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}

	/// <summary>
	/// Tower rush reply with a result, the current tower and a type byte.
	/// </summary>
	public class PtcG2CRes_RushTower : Protocol
	{
	  
		public ushort m_wResult;

		public uint m_dwCurrentTower;

		public byte m_btType;

		public PtcG2CRes_RushTower() : base(1183U)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_RushTower();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The field widths are 2, 4 and 1 bytes, matching type codes 1, 2 and 0.
			os.pushdatatype(1U, 1);
			os.marshal(this.m_wResult);
			os.pushdatatype(2U, 2);
			os.marshal(this.m_dwCurrentTower);
			os.pushdatatype(3U, 0);
			os.marshal(this.m_btType);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (long)((ulong)uSize))
			{
				uint num2 = 4294967295U;
				byte b = byte.MaxValue;
				os.popdatatype(ref num2, ref b);
				uint num3 = num2;
				switch (num3)
				{
				case 1U:
					this.m_wResult = os.unmarshal_ushort();
					break;
				case 2U:
					this.m_dwCurrentTower = os.unmarshal_uint();
					break;
				case 3U:
					this.m_btType = os.unmarshal_byte();
					break;
				default:
					switch (b)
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
						ushort num4 = os.unmarshal_ushort();
						os.pop_data((uint)num4);
						break;
					}
					}
					break;
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Passes the reply to the endless tower handler.
		/// </summary>
		public override void Proccess()
		{
			EndlessTower.Instance.OnMsgServerResForVipUse(this);
		}
	}

	/// <summary>
	/// Reply to an award claim, identified by an activity type and a table id, with its result.
	/// </summary>
	public class PtcG2CRes_GetServerAchieveReward : Protocol
	{

		public byte m_btActivityType;

		public ushort m_wActivityInTableID;

		public EMsgResult m_nResult;

		public override void Proccess()
		{
			Award.Instance.OnMsgServerResGetAward(this);
		}

		public PtcG2CRes_GetServerAchieveReward() : base(6773U)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_GetServerAchieveReward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The activity type is one byte under code 0, and the table id is two bytes under code
			// 1.
			os.pushdatatype(1U, 0);
			os.marshal(this.m_btActivityType);
			os.pushdatatype(2U, 1);
			os.marshal(this.m_wActivityInTableID);
			os.pushdatatype(3U, 4);
			int nResult = (int)this.m_nResult;
			os.compact_sint32(nResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (long)((ulong)uSize))
			{
				uint num2 = 4294967295U;
				byte b = byte.MaxValue;
				os.popdatatype(ref num2, ref b);
				uint num3 = num2;
				switch (num3)
				{
				case 1U:
					this.m_btActivityType = os.unmarshal_byte();
					break;
				case 2U:
					this.m_wActivityInTableID = os.unmarshal_ushort();
					break;
				case 3U:
				{
					// The result is read as a compact signed integer and cast to EMsgResult with
					// no range check, so an unknown number is kept as it is.
					int nResult = os.uncompact_sint32();
					this.m_nResult = (EMsgResult)nResult;
					break;
				}
				default:
					switch (b)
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
						ushort num4 = os.unmarshal_ushort();
						os.pop_data((uint)num4);
						break;
					}
					}
					break;
				}
			}
			if (os.position() - num != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
