/*
 * Defines message classes for a tagged binary protocol; each derives from Protocol and reads and
 * writes through OctetsStream. Each constructor passes a numeric message id to the base class, and
 * clone returns a new instance with default field values rather than a copy of the current one.
 * marshal writes each field as a tag (field id plus a data-type code) followed by its value.
 * unmarshal reads tags until exactly uSize bytes are used, storing known ids, skipping unknown
 * ones by type code, and throwing if the byte count does not match. Proccess then either does
 * nothing or passes the decoded object to a handler on a game singleton.
 */
using System;
using System.Collections.Generic;
using common;
using UnityEngine;

namespace client.protocol
{
	/// <summary>
	/// Carries one uint, m_dwBossID, as field 1 under type code 2, the code whose skip width below
	/// is 4 bytes. Proccess is empty, so decoding only fills the field.
	/// </summary>
	public class PtcC2GReq_CallWorldBoss : Protocol
	{
		public PtcC2GReq_CallWorldBoss() : base(3229u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_CallWorldBoss();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The tag has to come before the value, because unmarshal calls popdatatype first and
			// uses the field id it returns to choose how to read the bytes that follow.
			os.pushdatatype(1u, 2);
			os.marshal(this.m_dwBossID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Records where this message's body starts, so that progress can be measured against
			// uSize, the body length the caller supplies.
			int startPosition = os.position();
			// The loop ends once uSize bytes have been consumed. A uSize of 0 reads nothing and
			// leaves m_dwBossID at its default of 0.
			while (os.position() - startPosition < (int)uSize)
			{
				// The ref arguments must be definitely assigned before the call, so they are
				// seeded with MaxValue. popdatatype fills them with the tag it reads.
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				uint currentId = fieldId;
				// Any id other than 1 is skipped by its type code. Codes 0 to 3 are fixed widths
				// of 1, 2, 4 and 8 bytes. Codes 4 to 6 are compact integers whose readers consume
				// however many bytes they occupy. Each continue returns straight to the while
				// test.
				if (currentId != 1u)
				{
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					// Any other type code, such as the 7 used for lists and structures, is treated
					// as a ushort length followed by that many bytes. For example, a length of 12
					// drops the next 12 bytes.
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
				}
				else
				{
					// Field 1 is read as a uint whatever type code its tag carries, so the
					// sender's tag must match this width for the stream to stay aligned.
					this.m_dwBossID = os.unmarshal_uint();
				}
			}
			// The final position must land exactly on the end of the body. If a skip or read
			// carries it past uSize, for example to uSize + 3, the loop stops and this check
			// throws rather than returning a stream positioned wrongly for the next message.
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}

		public uint m_dwBossID;
	}

	/// <summary>
	/// Holds a list of ClientDamage entries as field 1 under type code 7. After decoding, Proccess
	/// passes the message to Game.RoleSkill.Instance.OnDamageReply.
	/// </summary>
	public class PtcG2CRes_SkillDamage : Protocol
	{
		public PtcG2CRes_SkillDamage() : base(2057u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_SkillDamage();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 7);
			// The whole list is written as one code-7 field, so a reader that does not know field
			// 1 sends it through the length-prefixed skip branch.
			os.marshal<ClientDamage>(this.m_oVecDamage);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				uint currentId = fieldId;
				if (currentId != 1u)
				{
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
				}
				else
				{
					// Decoding goes into the list object already held by m_oVecDamage. That list
					// is created with the instance, so it is never null here.
					os.unmarshal<ClientDamage>(this.m_oVecDamage);
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.RoleSkill.Instance.OnDamageReply(this);
		}

		/// <summary>
		/// Initialized at construction so marshal and unmarshal never see null. A body without
		/// field 1 leaves the list empty.
		/// </summary>
		public List<ClientDamage> m_oVecDamage = new List<ClientDamage>();
	}

	/// <summary>
	/// Has no fields: marshal writes nothing, and unmarshal treats every tag in the body as unknown
	/// and skips it. Only the arrival of the message matters, and Proccess acts on it.
	/// </summary>
	public class PtcG2CRes_LeaveEctype : Protocol
	{
		public PtcG2CRes_LeaveEctype() : base(1028u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_LeaveEctype();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				// With no known ids, the type code alone decides how many bytes to skip. Each
				// break leaves the switch and returns to the while test, which has the same effect
				// as the continue statements in the other classes.
				switch (dataType)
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
				{
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// The only work done for this message is handing it to
			// Game.Logic.Ectype.Instance.OnReturnMainCityAfterChangeMap.
			Game.Logic.Ectype.Instance.OnReturnMainCityAfterChangeMap(this);
		}
	}

	/// <summary>
	/// Sends two bytes under type code 0, the one-byte skip width: m_btGroupID as field 1 and
	/// m_btGroupLv as field 2. Proccess is empty.
	/// </summary>
	public class PtcC2GReq_SkillLevel : Protocol
	{
		public override void Proccess()
		{
		}

		public PtcC2GReq_SkillLevel() : base(2060u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_SkillLevel();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Fields go on the wire as id 1 then id 2. unmarshal matches by id, so a body with
			// them in the other order decodes the same.
			os.pushdatatype(1u, 0);
			os.marshal(this.m_btGroupID);
			os.pushdatatype(2u, 0);
			os.marshal(this.m_btGroupLv);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				// Switching on fieldId reads a known id with its declared type and then breaks
				// back to the while test. The tag's type code is only consulted for unknown ids in
				// the default branch.
				switch (fieldId)
				{
				case 1u:
					this.m_btGroupID = os.unmarshal_byte();
					break;
				case 2u:
					this.m_btGroupLv = os.unmarshal_byte();
					break;
				// The inner continue statements target the enclosing while loop, so they bypass
				// the length-prefix read below. That read runs only for type codes outside 0 to 6.
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public byte m_btGroupID;

		public byte m_btGroupLv;
	}

	/// <summary>
	/// Encodes an item id as a uint under code 2 and a count as a ushort under code 1, matching the
	/// 4-byte and 2-byte skip widths. Proccess is empty.
	/// </summary>
	public class PtcC2GReq_GuildShopBuy : Protocol
	{
		public override void Proccess()
		{
		}

		public PtcC2GReq_GuildShopBuy() : base(3204u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildShopBuy();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(this.m_dwItemID);
			os.pushdatatype(2u, 1);
			os.marshal(this.m_wCount);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_dwItemID = os.unmarshal_uint();
					break;
				case 2u:
					// If field 2 is absent, m_wCount stays 0. If it appears twice, the later value
					// overwrites the earlier one, since ids are not checked for repeats.
					this.m_wCount = os.unmarshal_ushort();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public uint m_dwItemID;

		public ushort m_wCount;
	}

	/// <summary>
	/// Pairs a uint player id (field 1, code 2) with a bool (field 2, code 0). Proccess is empty.
	/// </summary>
	public class PtcC2GReq_GuildApplyOperator : Protocol
	{
		public override void Proccess()
		{
		}

		public PtcC2GReq_GuildApplyOperator() : base(3183u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildApplyOperator();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(this.m_dwPlayerID);
			os.pushdatatype(2u, 0);
			// The bool is tagged with code 0, so a reader that does not know field 2 skips exactly
			// one byte for it.
			os.marshal(this.m_bIsAgree);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_dwPlayerID = os.unmarshal_uint();
					break;
				case 2u:
					this.m_bIsAgree = os.unmarshal_bool();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Starts as true, so a decoded body that lacks field 2 leaves the flag set.
		/// </summary>
		public bool m_bIsAgree = true;

		public uint m_dwPlayerID;
	}

	/// <summary>
	/// Two one-byte selectors, m_btMainType and m_btSubType, under ids 1 and 2 with code 0.
	/// Proccess is empty.
	/// </summary>
	public class PtcC2GReq_AuctionRefMoneyPrice : Protocol
	{
		public override void Proccess()
		{
		}

		public PtcC2GReq_AuctionRefMoneyPrice() : base(1084u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_AuctionRefMoneyPrice();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 0);
			os.marshal(this.m_btMainType);
			os.pushdatatype(2u, 0);
			os.marshal(this.m_btSubType);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_btMainType = os.unmarshal_byte();
					break;
				case 2u:
					this.m_btSubType = os.unmarshal_byte();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public byte m_btMainType;

		public byte m_btSubType;
	}

	/// <summary>
	/// Decodes a single ushort m_wResult (field 1, code 1) and passes the message to
	/// Game.Logic.RoleMail.Instance.OnMsgServerSendMailResult.
	/// </summary>
	public class PtcG2CRes_SendMail : Protocol
	{
		public PtcG2CRes_SendMail() : base(1064u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_SendMail();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				uint currentId = fieldId;
				if (currentId != 1u)
				{
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
				}
				else
				{
					// A second field 1 in the same body replaces the first value, because each tag
					// is handled on its own.
					this.m_wResult = os.unmarshal_ushort();
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.RoleMail.Instance.OnMsgServerSendMailResult(this);
		}

		public ushort m_wResult;
	}

	/// <summary>
	/// Carries a ushort m_wSunNum (field 1) and a list of ClientGuildInfo entries (field 2, code
	/// 7). These are separate fields, and decoding does not compare the number against the list's
	/// length.
	/// </summary>
	public class PtcG2CRes_GuildList : Protocol
	{
		public PtcG2CRes_GuildList() : base(3163u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_GuildList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wSunNum);
			os.pushdatatype(2u, 7);
			os.marshal<ClientGuildInfo>(this.m_oVecGuildInfo);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_wSunNum = os.unmarshal_ushort();
					break;
				case 2u:
					// Decodes into the list object created with the instance, so no new list is
					// allocated here.
					os.unmarshal<ClientGuildInfo>(this.m_oVecGuildInfo);
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			// After decoding, the whole message goes to
			// Game.Logic.RoleGuild.Instance.OnMsgServerRecommendGuildList.
			Game.Logic.RoleGuild.Instance.OnMsgServerRecommendGuildList(this);
		}

		public ushort m_wSunNum;

		public List<ClientGuildInfo> m_oVecGuildInfo = new List<ClientGuildInfo>();
	}

	/// <summary>
	/// Two uints under code 2, an item id and a price value. Proccess passes the message to
	/// Game.Logic.Auction.Instance.OnMsgServerResItemRefPrice.
	/// </summary>
	public class PtcG2CRes_AuctionRefItemPrice : Protocol
	{
		public PtcG2CRes_AuctionRefItemPrice() : base(1087u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_AuctionRefItemPrice();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(this.m_dwItemID);
			os.pushdatatype(2u, 2);
			os.marshal(this.m_dwRefPrice);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_dwItemID = os.unmarshal_uint();
					break;
				case 2u:
					this.m_dwRefPrice = os.unmarshal_uint();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Auction.Instance.OnMsgServerResItemRefPrice(this);
		}

		public uint m_dwItemID;

		public uint m_dwRefPrice;
	}

	/// <summary>
	/// Three fields: a ushort result (code 1), a uint auction id (code 2), and a CItemData
	/// structure (code 7). Together they are passed to the auction handler.
	/// </summary>
	public class PtcG2CRes_AuctionItemDetail : Protocol
	{
		public PtcG2CRes_AuctionItemDetail() : base(1103u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_AuctionItemDetail();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wResult);
			os.pushdatatype(2u, 2);
			os.marshal(this.m_dwAuctionID);
			os.pushdatatype(3u, 7);
			os.marshal(this.m_oItem);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_wResult = os.unmarshal_ushort();
					break;
				case 2u:
					this.m_dwAuctionID = os.unmarshal_uint();
					break;
				case 3u:
					// Reads into the CItemData object allocated with the instance instead of
					// replacing it, so m_oItem is never null after decoding.
					os.unmarshal(this.m_oItem);
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Auction.Instance.OnMsgServerResItemDetail(this);
		}

		public ushort m_wResult;

		public uint m_dwAuctionID;

		public CItemData m_oItem = new CItemData();
	}

	/// <summary>
	/// Two ushorts under code 1, a result and a remaining count. Proccess passes them to
	/// Game.Logic.OnlineArena.Instance.OnMsgServerOnlineArenaBuyCount.
	/// </summary>
	public class PtcG2CRes_BuyOnlineArenaCount : Protocol
	{
		public PtcG2CRes_BuyOnlineArenaCount() : base(90049u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_BuyOnlineArenaCount();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wResult);
			os.pushdatatype(2u, 1);
			os.marshal(this.m_wCountLeft);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_wResult = os.unmarshal_ushort();
					break;
				case 2u:
					this.m_wCountLeft = os.unmarshal_ushort();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.OnlineArena.Instance.OnMsgServerOnlineArenaBuyCount(this);
		}

		public ushort m_wResult;

		public ushort m_wCountLeft;
	}

	/// <summary>
	/// Sends an EGuildBattleGroup value and a uint season number. Proccess is empty.
	/// </summary>
	public class PtcC2GReq_GuildBattleRecord : Protocol
	{
		public PtcC2GReq_GuildBattleRecord() : base(90202u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_GuildBattleRecord();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 4);
			// The enum is cast to int and written with compact_sint32 under code 4, so the number
			// of bytes depends on the value. unmarshal reverses this with uncompact_sint32.
			int nGroup = (int)this.m_nGroup;
			os.compact_sint32(nGroup);
			os.pushdatatype(2u, 2);
			os.marshal(this.m_dwServerSeason);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
				{
					int group = os.uncompact_sint32();
					// The cast accepts any int, so a value matching no EGuildBattleGroup member is
					// stored as is rather than rejected.
					this.m_nGroup = (EGuildBattleGroup)group;
					break;
				}
				case 2u:
					this.m_dwServerSeason = os.unmarshal_uint();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}

		public EGuildBattleGroup m_nGroup;

		public uint m_dwServerSeason;
	}

	/// <summary>
	/// Sends a list of uints as field 1 under code 7, followed by three uint counters under code 2
	/// as fields 2 to 4. Proccess is empty.
	/// </summary>
	public class PtcC2GReq_LeaveSingleTower : Protocol
	{
		public PtcC2GReq_LeaveSingleTower() : base(1213u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_LeaveSingleTower();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 7);
			// The List<uint> goes out as a single code-7 field, the same shape the skip branch
			// expects for unknown structures.
			os.marshal(this.m_oVecMonsterDropList);
			os.pushdatatype(2u, 2);
			os.marshal(this.m_dwDeadCount);
			os.pushdatatype(3u, 2);
			os.marshal(this.m_dwGoldAddTimeCount);
			os.pushdatatype(4u, 2);
			os.marshal(this.m_dwMoneyAddTimeCount);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					// Decodes into the existing list object, which is created with the instance
					// and so is never null.
					os.unmarshal(this.m_oVecMonsterDropList);
					break;
				case 2u:
					this.m_dwDeadCount = os.unmarshal_uint();
					break;
				case 3u:
					this.m_dwGoldAddTimeCount = os.unmarshal_uint();
					break;
				case 4u:
					this.m_dwMoneyAddTimeCount = os.unmarshal_uint();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}

		public List<uint> m_oVecMonsterDropList = new List<uint>();

		public uint m_dwDeadCount;

		public uint m_dwGoldAddTimeCount;

		public uint m_dwMoneyAddTimeCount;
	}

	/// <summary>
	/// One ushort, m_wresult, as field 1 under code 1. Proccess passes the message to
	/// Game.Logic.Devil.Instance.OnMsgPlayerDevilResult.
	/// </summary>
	public class PtcG2CRes_DevilResult : Protocol
	{
		public PtcG2CRes_DevilResult() : base(2086u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_DevilResult();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wresult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				uint currentId = fieldId;
				if (currentId != 1u)
				{
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
				}
				else
				{
					this.m_wresult = os.unmarshal_ushort();
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Devil.Instance.OnMsgPlayerDevilResult(this);
		}

		public ushort m_wresult;
	}

	/// <summary>
	/// One DevilData structure as field 1 under code 7. Proccess passes the message to
	/// Game.Logic.Devil.Instance.OnMsgSyncOneDevilInfo.
	/// </summary>
	public class PtcG2CRes_DevilInfo : Protocol
	{
		public PtcG2CRes_DevilInfo() : base(2085u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_DevilInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 7);
			os.marshal(this.m_oDevil);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				uint currentId = fieldId;
				if (currentId != 1u)
				{
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
				}
				else
				{
					// Fills the DevilData object created with the instance; a body without field 1
					// leaves it in its constructed state.
					os.unmarshal(this.m_oDevil);
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Devil.Instance.OnMsgSyncOneDevilInfo(this);
		}

		public DevilData m_oDevil = new DevilData();
	}

	/// <summary>
	/// Carries a ushort result (code 1), a ulong order id (code 3) and a byte index (code 0).
	/// Proccess passes the message to Game.Logic.Payment.Instance.OnMsgServerChargeOrder.
	/// </summary>
	public class PtcG2CRes_Charge : Protocol
	{
		public PtcG2CRes_Charge() : base(1188u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_Charge();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wResult);
			os.pushdatatype(2u, 3);
			// Code 3 is the 8-byte width in the skip table, matching the ulong written here.
			os.marshal(this.m_qwOrderID);
			os.pushdatatype(3u, 0);
			os.marshal(this.m_btIndex);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int startPosition = os.position();
			while (os.position() - startPosition < (int)uSize)
			{
				uint fieldId = uint.MaxValue;
				byte dataType = byte.MaxValue;
				os.popdatatype(ref fieldId, ref dataType);
				switch (fieldId)
				{
				case 1u:
					this.m_wResult = os.unmarshal_ushort();
					break;
				case 2u:
					// Read as a ulong to match the 8 bytes written under code 3. A narrower read
					// would leave the remaining bytes to be taken as the next tag.
					this.m_qwOrderID = os.unmarshal_ulong();
					break;
				case 3u:
					this.m_btIndex = os.unmarshal_byte();
					break;
				default:
					switch (dataType)
					{
					case 0:
						os.pop_data(1u);
						continue;
					case 1:
						os.pop_data(2u);
						continue;
					case 2:
						os.pop_data(4u);
						continue;
					case 3:
						os.pop_data(8u);
						continue;
					case 4:
						os.uncompact_sint32();
						continue;
					case 5:
						os.uncompact_uint32();
						continue;
					case 6:
						os.uncompact_sint64();
						continue;
					}
					ushort size = os.unmarshal_ushort();
					os.pop_data((uint)size);
					break;
				}
			}
			if (os.position() - startPosition != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Payment.Instance.OnMsgServerChargeOrder(this);
		}

		public ushort m_wResult;

		public ulong m_qwOrderID;

		public byte m_btIndex;
	}
}
