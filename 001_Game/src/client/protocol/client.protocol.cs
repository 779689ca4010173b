/*
 * Defines network messages, each a Protocol subclass that passes a numeric message id to the base
 * constructor and has a clone method that returns a blank instance. Marshal writes each field as a
 * tag plus type code followed by the value, and unmarshal reads tagged fields until exactly uSize
 * bytes of the stream are used. Unknown tags are skipped by their type code, and a byte-count
 * mismatch throws. Proccess hands a decoded message to a game-logic singleton, or does nothing for
 * the request classes whose Proccess body is empty.
 */
namespace client.protocol
{

	public class PtcG2CNtf_RoomEnd : Protocol
	{
		/// <summary>
		/// Asks Ectype for the current room and tells it that all monsters are dead; when there is
		/// no current room the message is dropped, and m_btResult is not consulted here.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.Room room = Game.Logic.Ectype.Instance.GetCurrentRoom();
			if (room != null)
			{
				room.OnMsgServerAllMonstersDead();
			}
		}

		/// <summary>
		/// Starts at 255, so if the payload carries no tag 1 the field keeps that value after
		/// unmarshal.
		/// </summary>
		public byte m_btResult = 255;

		public PtcG2CNtf_RoomEnd() : base(1031u)
		{
		}

		/// <summary>
		/// Builds a fresh instance rather than copying fields, so the returned object has
		/// m_btResult back at 255.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcG2CNtf_RoomEnd();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Type code 0 matches the one-byte width in the skip table below, so a reader that
			// does not know tag 1 still skips exactly one byte.
			os.pushdatatype(1u, 0);
			os.marshal(m_btResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Remembers where this message's payload begins so the loop can compare bytes consumed
			// against uSize.
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				// Sentinel values that popdatatype is expected to overwrite with the next field's
				// tag and type code.
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				// Known tags decode into fields; any other tag falls to default and is skipped, so
				// a newer peer can add fields without breaking this reader.
				switch (tag)
				{
				case 1u:
					m_btResult = os.unmarshal_byte();
					break;
				default:
				{
					byte b = type;
					// Codes 0 to 3 are fixed widths of 1, 2, 4 and 8 bytes, codes 4 to 6 are
					// compact variable-length integers read and discarded, and any other code
					// reads a ushort length and skips that many bytes. For example, unknown tag 9
					// with type 2 skips 4 bytes, and type 7 with length 12 skips 12 bytes.
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			// The loop stops once consumed bytes reach or pass uSize, so an overrun by the last
			// field ends here. For example, with uSize 5 and 6 bytes consumed the exception is
			// thrown instead of returning.
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
namespace client.protocol
{

	public class PtcG2CNtf_RecvMail : Protocol
	{
		public override void Proccess()
		{
			// The whole message object goes to RoleMail, which reads the decoded mail from
			// m_oMail.
			Game.Logic.RoleMail.Instance.OnMsgServerMailRecv(this);
		}

		/// <summary>
		/// Allocated up front so unmarshal fills this existing object in place rather than creating
		/// a new one.
		/// </summary>
		public ClientMail m_oMail = new ClientMail();

		public PtcG2CNtf_RecvMail() : base(1065u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNtf_RecvMail();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Type code 7 is not one of the fixed or compact codes, so a reader skipping tag 1
			// goes through the ushort length-prefixed branch.
			os.pushdatatype(1u, 7);
			os.marshal(m_oMail);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1u:
					os.unmarshal(m_oMail);
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
namespace client.protocol
{

	public class PtcC2GReq_PetShift : Protocol
	{
		/// <summary>
		/// Sent as tag 1 with type 2, the four-byte width in the skip table; m_dwPetID2 uses tag 2
		/// the same way.
		/// </summary>
		public uint m_dwPetID1;

		public uint m_dwPetID2;

		/// <summary>
		/// Empty body, so a received instance of this message has no effect.
		/// </summary>
		public override void Proccess()
		{
		}

		public PtcC2GReq_PetShift() : base(1059u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_PetShift();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(m_dwPetID1);
			// Unmarshal dispatches on the tag and not on position, so the two ids decode correctly
			// in either order.
			os.pushdatatype(2u, 2);
			os.marshal(m_dwPetID2);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1u:
					m_dwPetID1 = os.unmarshal_uint();
					break;
				case 2u:
					m_dwPetID2 = os.unmarshal_uint();
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
namespace client.protocol
{

	public class PtcC2GReq_InviteAddTeam : Protocol
	{
		/// <summary>
		/// Sent as tag 1 with type code 2, the four-byte width in the skip table.
		/// </summary>
		public uint m_dwInviteID;

		/// <summary>
		/// Empty body, so a received instance of this message has no effect.
		/// </summary>
		public override void Proccess()
		{
		}

		public PtcC2GReq_InviteAddTeam() : base(2108u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_InviteAddTeam();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(m_dwInviteID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1u:
					m_dwInviteID = os.unmarshal_uint();
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
namespace client.protocol
{

	public class PtcC2GReq_FindItem : Protocol
	{
		public uint m_dwplayerID;

		/// <summary>
		/// Tag 2 with type code 3, the eight-byte width, while the two uint fields use type code 2.
		/// </summary>
		public ulong m_qwitemGUID;

		public uint m_dwitemID;

		/// <summary>
		/// Empty body, so a received instance of this message has no effect.
		/// </summary>
		public override void Proccess()
		{
		}

		public PtcC2GReq_FindItem() : base(2023u)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_FindItem();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(m_dwplayerID);
			os.pushdatatype(2u, 3);
			os.marshal(m_qwitemGUID);
			os.pushdatatype(3u, 2);
			os.marshal(m_dwitemID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1u:
					m_dwplayerID = os.unmarshal_uint();
					break;
				case 2u:
					m_qwitemGUID = os.unmarshal_ulong();
					break;
				case 3u:
					m_dwitemID = os.unmarshal_uint();
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
namespace client.protocol
{

	public class PtcX2XNtf_HeartBeat : Protocol
	{
		public PtcX2XNtf_HeartBeat() : base(3011u)
		{
		}

		public override Protocol clone()
		{
			return new PtcX2XNtf_HeartBeat();
		}

		/// <summary>
		/// Writes no fields, so the payload is empty.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;
		}

		/// <summary>
		/// With no known tags, every field present is skipped by type code; with uSize 0 the loop
		/// never runs and the size check passes at once.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				byte b = type;
				switch (b)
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
					os.pop_data(size);
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// While the client's m_PauseHeartBreak flag is set, received heartbeats are dropped and
		/// the network layer is not told about them.
		/// </summary>
		public override void Proccess()
		{
			if (Game.Client.Instance.m_PauseHeartBreak)
			{
				return;
			}
			Game.Client.Instance.Network.OnReceiveKeepAlive();
		}
	}
}
namespace client.protocol
{

	public class PtcG2CRes_MonsterPos : Protocol
	{
		/// <summary>
		/// Allocated up front so unmarshal decodes into this existing list.
		/// </summary>
		public System.Collections.Generic.List<FighterPosInfo> m_oVecMonsterPos = new System.Collections.Generic.List<FighterPosInfo>();

		public PtcG2CRes_MonsterPos() : base(2053u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_MonsterPos();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Uses tag 2 with no tag 1, and unmarshal matches only tag 2, so any tag 1 field
			// arriving on the wire is skipped.
			os.pushdatatype(2u, 7);
			os.marshal(m_oVecMonsterPos);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 2u:
					os.unmarshal(m_oVecMonsterPos);
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Forwards the whole message to MsgHandler, which reads the decoded position list.
		/// </summary>
		public override void Proccess()
		{
			Game.MsgHandler.Instance.OnMsgServerMonsterMove(this);
		}
	}
}
namespace client.protocol
{

	public class PtcG2CRes_GuildMemberList : Protocol
	{
		/// <summary>
		/// Sent as tag 1 with type code 1, the two-byte width, matching the ushort.
		/// </summary>
		public ushort m_wSunNum;

		/// <summary>
		/// Allocated up front so unmarshal decodes into this existing list.
		/// </summary>
		public System.Collections.Generic.List<GuildMemberInfo> m_oVecMemberList = new System.Collections.Generic.List<GuildMemberInfo>();

		public PtcG2CRes_GuildMemberList() : base(3168u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_GuildMemberList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(m_wSunNum);
			os.pushdatatype(2u, 7);
			os.marshal(m_oVecMemberList);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1u:
					m_wSunNum = os.unmarshal_ushort();
					break;
				case 2u:
					os.unmarshal(m_oVecMemberList);
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Forwards the whole message to RoleGuild, which reads m_wSunNum and the member list.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.RoleGuild.Instance.OnMsgServerGuildMember(this);
		}
	}
}
namespace client.protocol
{

	public class PtcG2CRes_GetMailAccessory : Protocol
	{
		/// <summary>
		/// Sent as tag 1 with type code 2, the four-byte width.
		/// </summary>
		public uint m_dwMailID;

		/// <summary>
		/// Sent as tag 2 with type code 1, the two-byte width; if the tag is missing on the wire
		/// the field stays 0.
		/// </summary>
		public ushort m_wResult;

		public PtcG2CRes_GetMailAccessory() : base(1070u)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_GetMailAccessory();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 2);
			os.marshal(m_dwMailID);
			os.pushdatatype(2u, 1);
			os.marshal(m_wResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int _pos = os.position();
			while (os.position() - _pos < (int)uSize)
			{
				uint tag = uint.MaxValue;
				byte type = 255;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1u:
					m_dwMailID = os.unmarshal_uint();
					break;
				case 2u:
					m_wResult = os.unmarshal_ushort();
					break;
				default:
				{
					byte b = type;
					switch (b)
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
						os.pop_data(size);
						break;
					}
					}
					break;
				}
				}
			}
			if (os.position() - _pos != (int)uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Forwards the whole message to RoleMail, which reads the mail id and m_wResult.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.RoleMail.Instance.OnMsgServerGetMailAccessory(this);
		}
	}
}
