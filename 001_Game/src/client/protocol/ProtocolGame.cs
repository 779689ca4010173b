/*
 * Defines the messages exchanged between the client and a game server. Each class derives from
 * Protocol and passes its protocol number to the base constructor. marshal writes every payload
 * field as a tag/type header followed by the value. unmarshal reads fields back in any order,
 * skips tags it does not recognise, and throws if the bytes it consumed differ from the size it
 * was given. The classes with handlers pass themselves, or one list field, to a game-side handler
 * from Proccess, so a message must be unmarshalled before Proccess runs; the client-to-server
 * requests have empty Proccess bodies.
 */
namespace client.protocol
{
	/// 协议编号：2105 (C->G)
	/// 协议长度：14 (单位：字节)
	/// 说明：请求转让队长
	/// 相关协议：PtcG2C_StartWorld
	public class PtcC2GReq_ChangeLeader : Protocol
	{
		/// <summary>
		/// ID of the player who is to become leader. It is written under tag 1 with type code 2,
		/// the code this file always pairs with 32-bit unsigned fields.
		/// </summary>
		public uint m_dwNewLeaderID; // auto-variable
	
		/// 构造函数
		public PtcC2GReq_ChangeLeader() : base(2105)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			// Returns a new instance with default field values, not a copy of this one. A clone
			// can serve as an empty target for unmarshal, but it does not carry m_dwNewLeaderID
			// over.
			return new PtcC2GReq_ChangeLeader();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			// Every field is preceded by a header holding its tag and a type code. Readers match
			// on the tag, so tag 1 here must agree with case 1 in unmarshal and with whatever
			// decoder the peer uses.
			os.pushdatatype(1, 2);
            os.marshal(m_dwNewLeaderID);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// Records where the payload starts so the loop can measure bytes consumed against
			// uSize, the payload length for this message.
			int nBegPos = os.position();
			// Keeps reading tagged fields while fewer than uSize bytes have been consumed. When
			// uSize is 0 the body never runs and nothing is read.
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				// Both values start as all-ones sentinels on each pass. A tag that is still
				// 0xFFFFFFFF matches no case, so it falls through to the skip path below.
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				// Fields are matched by tag, not by position, so they may arrive in any order. If
				// a tag repeats, the later value overwrites the earlier one.
				switch (nTag)
				{
					case 1:
				{
						 m_dwNewLeaderID = os.unmarshal_uint();
				}
						break;
					// Unrecognised tags are skipped using only the type code. This lets the reader
					// tolerate fields added by a sender that knows more of the protocol than this
					// class does.
					default:
						switch ((DataType)nType)
						{
							// Fixed-width types are skipped by their byte size: 1 for Byte, 2 for
							// Short, 4 for Int and 8 for Long.
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							// A variable-length integer has no fixed width, so it is decoded and
							// the value discarded, only to move the stream past it.
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							// Any other type code is treated as length-prefixed: a ushort count
							// followed by that many bytes. For example, a prefix of 5 skips the
							// two prefix bytes plus 5 more.
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			// The stream must stop exactly at uSize. If the last field runs past the end, say 12
			// bytes consumed against a uSize of 10, the loop exits and this check throws rather
			// than returning a stream left misaligned for the next message.
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}

		/// 协议处理
		public override void Proccess()
		{
		}
	}

	/// 协议编号：6330 (C->G)
	/// 协议长度：0 (单位：字节)
	/// 说明：请求自己的成就列表
	public class PtcC2GReq_AchieveList : Protocol
	{
	
		/// 构造函数
		public PtcC2GReq_AchieveList() : base(6330)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			// Returns a new, empty request; there are no fields to copy.
			return new PtcC2GReq_AchieveList();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			// Writes no fields, so the payload is empty and a reader given a uSize of 0 never
			// enters its loop.
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					// With no known tags, every incoming field goes through the skip path. This
					// method only verifies that the skips end exactly at uSize.
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}

		/// 协议处理
		public override void Proccess()
		{
		}
	}

	/// 协议编号：6109 (Ack)
	/// 协议长度：7 (单位：字节)
	/// 说明：回复交友请求
	/// 相关协议：CmdC2GAck_ReplyInviteMake
	public class PtcC2GAck_MakeRelation : Protocol
	{
		/// <summary>
		/// One-byte field sent under tag 1 with type code 0, the code this file pairs with byte
		/// fields.
		/// </summary>
		public byte m_btbOK; // auto-variable
		/// <summary>
		/// Player ID sent under tag 2 with type code 2.
		/// </summary>
		public uint m_dwPlayerID; // auto-variable
	
		/// 构造函数
		public PtcC2GAck_MakeRelation() : base(6109)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcC2GAck_MakeRelation();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			// The tags are written in ascending order, but unmarshal does not depend on that
			// order.
			os.pushdatatype(1, 0);
            os.marshal(m_btbOK);
			os.pushdatatype(2, 2);
            os.marshal(m_dwPlayerID);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 m_btbOK = os.unmarshal_byte();
				}
						break;
					case 2:
				{
						 m_dwPlayerID = os.unmarshal_uint();
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}

		/// 协议处理
		public override void Proccess()
		{
		}
	}

    /// 协议编号：2113 (Res)
    /// 协议长度：7 (单位：字节)
    /// 说明：返回队长可进入的副本
    /// 相关协议：PtcC2G_Team
    public class PtcG2CRes_TeamCanEnterEctype : Protocol
    {
        /// <summary>
        /// List of ushort values sent as a single field of type code 7, the code used here for
        /// lists, Octets and nested values.
        /// </summary>
        public System.Collections.Generic.List<ushort> m_oVecEctype = new System.Collections.Generic.List<ushort>(); // auto-variable

        /// 构造函数
        public PtcG2CRes_TeamCanEnterEctype()
            : base(2113)
        {
        }


        /// 协议克隆
        public override Protocol clone()
        {
            return new PtcG2CRes_TeamCanEnterEctype();
        }

        /// 协议编码
        public override OctetsStream marshal(OctetsStream os)
        {
            // The whole list goes under one tag, so its element count and layout are left to
            // OctetsStream.marshal.
            os.pushdatatype(1, 7);
            os.marshal(m_oVecEctype);
            return os;
        }

        /// 协议解码
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBegPos = os.position();
            while (os.position() - nBegPos < uSize)
            {
                ushort uLen;
                uint nTag = 0xFFFFFFFF;
                byte nType = 0xFF;
                os.popdatatype(ref nTag, ref nType);
                switch (nTag)
                {
                    case 1:
                        {
                            // Decodes into the list object already held by m_oVecEctype; the field
                            // reference itself is never replaced.
                            os.unmarshal(m_oVecEctype);
                        }
                        break;
                    default:
                        switch ((DataType)nType)
                        {
                            case DataType.s_dt_Byte:
                                {
                                    os.pop_data(1);
                                }
                                break;
                            case DataType.s_dt_Short:
                                {
                                    os.pop_data(2);
                                }
                                break;
                            case DataType.s_dt_Int:
                                {
                                    os.pop_data(4);
                                }
                                break;
                            case DataType.s_dt_Long:
                                {
                                    os.pop_data(8);
                                }
                                break;
                            case DataType.s_dt_VarInt:
                                {
                                    os.uncompact_sint32();
                                }
                                break;
                            case DataType.s_dt_VarUInt:
                                {
                                    os.uncompact_uint32();
                                }
                                break;
                            case DataType.s_dt_VarLong:
                                {
                                    os.uncompact_sint64();
                                }
                                break;
                            default:
                                {
                                    uLen = os.unmarshal_ushort();
                                    os.pop_data(uLen);
                                }
                                break;
                        }
                        break;
                }
            }
            if (os.position() - nBegPos != uSize)
            {
                throw (new System.Exception("Error Data OR Protocol!"));
            }
            return os;
        }
        /// <summary>
        /// Passes the decoded list straight to the party-settings dialog singleton, so the dialog
        /// receives the same list object this message holds.
        /// </summary>
        public override void Proccess()
        {
            Game.UI.DlgPartySetting.singleton.RefreshEctypeList(m_oVecEctype);
        }
    }


	/// 协议编号：2104 (Res)
	/// 协议长度：35 (单位：字节)
	/// 说明：返回可以加入的队伍ID
	/// 相关协议：PtcC2G_Team
	public class PtcG2CRes_SearchTeam : Protocol
	{
        /// <summary>
        /// Team entries, filled in place by the generic unmarshal with TeamInfo as the element
        /// type.
        /// </summary>
        public System.Collections.Generic.List<TeamInfo> m_oVecTeam = new System.Collections.Generic.List<TeamInfo>(); // auto-variable;
	
		/// 构造函数
		public PtcG2CRes_SearchTeam() : base(2104)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_SearchTeam();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7);
            // The TeamInfo type argument selects how each element of the list is encoded; the read
            // in case 1 uses the same argument.
            os.marshal<TeamInfo>(m_oVecTeam);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 os.unmarshal<TeamInfo>(m_oVecTeam);
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
        {
            // Hands over the list rather than the message, so the team handler and this message
            // share one list object.
            Game.Team.Instnace.OnMsgServerTellSearchedTeam(m_oVecTeam);
        }
	}

	/// 协议编号：3199 (Res)
	/// 协议长度：63 (单位：字节)
	/// 说明：返回帮派技能信息
	public class PtcG2CRes_GuildSkill : Protocol
	{
		/// <summary>
		/// Skill list. Unlike the other single-list messages in this file, it travels under tag 9
		/// instead of tag 1.
		/// </summary>
		public System.Collections.Generic.List<GuildSkill> m_oVecSkill = new System.Collections.Generic.List<GuildSkill>(); // auto-variable
	
		/// 构造函数
		public PtcG2CRes_GuildSkill() : base(3199)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_GuildSkill();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			// Tag 9 is used both here and in case 9 below. If a sender put this list under another
			// tag, the reader would skip it as unknown and m_oVecSkill would stay as it was.
			os.pushdatatype(9, 7);
            os.marshal<GuildSkill>(m_oVecSkill);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 9:
				{
						 os.unmarshal<GuildSkill>(m_oVecSkill);
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
		{
			// Passes the whole message to the guild handler, which reads m_oVecSkill from it.
			Game.Logic.RoleGuild.Instance.OnMsgServerGuildSkill(this);
		}
	}

	/// 协议编号：3180 (Res)
	/// 协议长度：63 (单位：字节)
	/// 说明：帮会属性发生改变
	public class PtcG2CRes_GuildAttrChange : Protocol
	{
		/// <summary>
		/// Guild attribute entries, sent under tag 1 and decoded in place as GuildAttrInfo
		/// elements.
		/// </summary>
		public System.Collections.Generic.List<GuildAttrInfo> m_oVecVecAttr = new System.Collections.Generic.List<GuildAttrInfo>(); // auto-variable
	
		/// 构造函数
		public PtcG2CRes_GuildAttrChange() : base(3180)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_GuildAttrChange();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7);
            os.marshal<GuildAttrInfo>(m_oVecVecAttr);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 os.unmarshal<GuildAttrInfo>(m_oVecVecAttr);
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
        public override void Proccess()
        {
            // Passes the whole message to the guild handler after decoding.
            Game.Logic.RoleGuild.Instance.OnMsgeServerPlayerGuildAttributeChange(this);
        }
	}

	/// 协议编号：6001 (Res)
	/// 协议长度：5 (单位：字节)
	/// 说明：获取后续主线任务返回
	/// 相关协议：CmdC2GReq_GetNextMainTask
	public class PtcG2CRes_GetNextTask : Protocol
	{
		/// <summary>
		/// Next task number, sent under tag 1 with type code 1, the code this file pairs with
		/// 16-bit fields.
		/// </summary>
		public ushort m_wNextTaskID; // auto-variable
		/// <summary>
		/// Enum carried on the wire as a compact signed 32-bit integer under tag 2 with type code
		/// 4.
		/// </summary>
		public EGetNextTaskStatus m_nResult; // auto-variable
	

		/// 构造函数
		public PtcG2CRes_GetNextTask() : base(6001)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_GetNextTask();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{

			os.pushdatatype(1, 1);
            os.marshal(m_wNextTaskID);
			os.pushdatatype(2, 4);
            // The enum is converted to int because compact_sint32 takes an int. Any value stored
            // in m_nResult, named or not, is sent as its underlying number.
            int nm_nResult = (int)m_nResult;
            os.compact_sint32(nm_nResult);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{


				// Holds the raw integer before the enum cast. It is declared inside the loop, so
				// no value carries over between fields.
				int nm_nResult;
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
					{
						 m_wNextTaskID = os.unmarshal_ushort();
					}
						break;
					case 2:
					{
						 nm_nResult = os.uncompact_sint32();
                               // C# casts any int to an enum without checking, so a result number
                               // with no named member still lands in m_nResult as an unnamed
                               // value.
                               m_nResult = (EGetNextTaskStatus)nm_nResult;
					}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		/// 协议处理
		public override void Proccess()
		{
            // Hands the decoded message to the task handler, which reads both fields from it.
            Game.Logic.RoleTask.Instance.OnMsgServerNextMainTask(this);	
		}
	}

	/// 协议编号：6031 (Res)
	/// 协议长度：3 (单位：字节)
	/// 说明：日常任务当前列表
	/// 相关协议：CmdC2G_DailyTaskList,CmdG2C_DailyTaskList
	public class PtcG2CRes_DailyTaskList : Protocol
	{
        /// <summary>
        /// Daily task entries, sent under tag 1 as a list of DailyTaskNode.
        /// </summary>
        public System.Collections.Generic.List<DailyTaskNode> m_oVecDailyTaskList = new System.Collections.Generic.List<DailyTaskNode>(); // auto-variable
        /// <summary>
        /// Byte list sent under tag 2. It is decoded separately from the task list, so nothing in
        /// this class forces the two lists to have equal lengths.
        /// </summary>
        public System.Collections.Generic.List<byte> m_oVecIsAlderGetPointList = new System.Collections.Generic.List<byte>(); // auto-variable
	
		/// 构造函数
		public PtcG2CRes_DailyTaskList() : base(6031)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_DailyTaskList();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			// Two list fields, tags 1 and 2, both with type code 7. The second uses the
			// non-generic overload for a list of bytes.
			os.pushdatatype(1, 7);
            os.marshal<DailyTaskNode>(m_oVecDailyTaskList);
			os.pushdatatype(2, 7);
            os.marshal(m_oVecIsAlderGetPointList);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 os.unmarshal<DailyTaskNode>(m_oVecDailyTaskList);
				}
						break;
					case 2:
				{
						 os.unmarshal(m_oVecIsAlderGetPointList);
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
		{
			// Passes the message to the task handler with both lists filled.
			Game.Logic.RoleTask.Instance.OnMsgSererDailyTaskList(this);
		}
	}




	/// 协议编号：1009 (Res)
	/// 说明：角色列表
	public class PtcG2CRes_CreateRole : Protocol
	{
		/// <summary>
		/// One-byte result sent under tag 1 with type code 0.
		/// </summary>
		public byte m_btCreateResult; // auto-variable
		/// <summary>
		/// Created at construction so unmarshal can fill it in place. It goes under tag 2 with type
		/// code 7 as a nested value.
		/// </summary>
		public ClientRoleInfo m_oRoleInfo = new ClientRoleInfo(); // auto-variable
	

		/// 构造函数
		public PtcG2CRes_CreateRole() : base(1009)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_CreateRole();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 0);
            os.marshal(m_btCreateResult);
			os.pushdatatype(2, 7);
            os.marshal(m_oRoleInfo);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 m_btCreateResult = os.unmarshal_byte();
				}
						break;
					case 2:
				{
						 // Fills the existing m_oRoleInfo object instead of assigning a new one.
						 os.unmarshal(m_oRoleInfo);
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		/// 协议处理
		public override void Proccess()
		{
            // Hands the result and role info to the login handler.
            Game.Logic.Login.Instance.OnMsgServerCreateChar(this);	
		}
	}

	/// 协议编号：6116 (Res)
	/// 协议长度：11 (单位：字节)
	/// 说明：修改名片 DECL修改
	/// 相关协议：CmdC2GReq_ChangeDecl
	public class PtcG2CRes_ChangeDecl : Protocol
	{
		/// <summary>
		/// Enum result sent as a compact signed 32-bit integer under tag 1, using the same int
		/// conversion as the other enum fields in this file.
		/// </summary>
		public ERelationErrorType m_nResult; // auto-variable
	

		/// 构造函数
		public PtcG2CRes_ChangeDecl() : base(6116)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_ChangeDecl();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 4);
            int nm_nResult = (int)m_nResult;
            // Converts the enum to its underlying int for compact_sint32.
            os.compact_sint32(nm_nResult);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				int nm_nResult;
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 nm_nResult = os.uncompact_sint32();
                               // Any decoded integer is accepted, including values that have no
                               // named member in ERelationErrorType.
                               m_nResult = (ERelationErrorType)nm_nResult;
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
        {
            // Passes the message to the relation handler after decoding.
            Game.Logic.RoleRelation.Instance.OnMsgServerResUpdateDecl(this);
        }
	}

	/// 协议编号：1101 (Res)
	/// 协议长度：35 (单位：字节)
	/// 说明：池子回购物品返回
	public class PtcG2CRes_AuctionBuyMoney : Protocol
	{
		/// <summary>
		/// 16-bit result code sent under tag 1 with type code 1.
		/// </summary>
		public ushort m_wResult; // auto-variable
		/// <summary>
		/// Auction ID sent under tag 2 as a fixed 32-bit field.
		/// </summary>
		public uint m_dwAuctionID; // auto-variable
		/// <summary>
		/// Tax amount sent under tag 3 as a fixed 32-bit field, the same encoding as the auction
		/// ID.
		/// </summary>
		public uint m_dwTax; // auto-variable
	

		/// 构造函数
		public PtcG2CRes_AuctionBuyMoney() : base(1101)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_AuctionBuyMoney();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{

			// Three fields written with tags 1, 2 and 3; type code 1 for the ushort and 2 for each
			// uint.
			os.pushdatatype(1, 1);
            os.marshal(m_wResult);
			os.pushdatatype(2, 2);
            os.marshal(m_dwAuctionID);
			os.pushdatatype(3, 2);
            os.marshal(m_dwTax);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 m_wResult = os.unmarshal_ushort();
				}
						break;
					case 2:
				{
						 m_dwAuctionID = os.unmarshal_uint();
				}
						break;
					case 3:
				{
						 m_dwTax = os.unmarshal_uint();
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
        {
            // Hands the decoded message to the auction handler.
            Game.Logic.Auction.Instance.OnMsgServerResBuyMoney(this);
        }
	}

	/// 协议编号：6331 (Res)
	/// 协议长度：10 (单位：字节)
	/// 说明：刷新一个成就项状态
	public class PtcG2CRes_AchieveList : Protocol
	{
		/// <summary>
		/// List of AchieveNode entries sent under tag 1.
		/// </summary>
		public System.Collections.Generic.List<AchieveNode> m_oVecRList = new System.Collections.Generic.List<AchieveNode>(); // auto-variable
	
		/// 构造函数
		public PtcG2CRes_AchieveList() : base(6331)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CRes_AchieveList();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7);
            os.marshal<AchieveNode>(m_oVecRList);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 // Decodes into the existing m_oVecRList with AchieveNode as the element
						 // type.
						 os.unmarshal<AchieveNode>(m_oVecRList);
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
		{
			// Passes the message to the achievement handler.
			Game.Logic.Achievement.Instance.OnMsgServerResAchieveList(this);
		}
	}

	/// 协议编号：2002 (G->C)
	/// 协议长度：7 (单位：字节)
	/// 说明：操作结果通知
	public class PtcG2CReq_Result : Protocol
	{
		/// <summary>
		/// Result code sent under tag 2. Tags in this message start at 2, so a field that arrives
		/// under tag 1 is skipped as unknown.
		/// </summary>
		public ushort m_wresult; // auto-variable
		/// <summary>
		/// Extra 16-bit value sent under tag 3.
		/// </summary>
		public ushort m_wParameter; // auto-variable
	
		/// 构造函数
		public PtcG2CReq_Result() : base(2002)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CReq_Result();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{

			// Both fields use type code 1, the 16-bit code, with tags 2 and 3.
			os.pushdatatype(2, 1);
            os.marshal(m_wresult);
			os.pushdatatype(3, 1);
            os.marshal(m_wParameter);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 2:
				{
						 m_wresult = os.unmarshal_ushort();
				}
						break;
					case 3:
				{
						 m_wParameter = os.unmarshal_ushort();
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
            {
                // Routes this result message to the equipment handler.
                Game.Logic.RoleEquip.Instance.OnMsgServerEquipResult(this);
            }
	}

	/// 协议编号：6122 (Ntf)
	/// 协议长度：5 (单位：字节)
	/// 说明：通知好友等级变化
	public class PtcG2CNtf_UpdateLevel : Protocol
	{
		/// <summary>
		/// Player ID sent under tag 1 as a 32-bit field.
		/// </summary>
		public uint m_dwPlayerID; // auto-variable
		/// <summary>
		/// New level sent under tag 2 as a single byte, so it holds values from 0 to 255.
		/// </summary>
		public byte m_btNewLevel; // auto-variable
	
		/// 构造函数
		public PtcG2CNtf_UpdateLevel() : base(6122)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CNtf_UpdateLevel();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{

			os.pushdatatype(1, 2);
            os.marshal(m_dwPlayerID);
			os.pushdatatype(2, 0);
            os.marshal(m_btNewLevel);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 m_dwPlayerID = os.unmarshal_uint();
				}
						break;
					case 2:
				{
						 m_btNewLevel = os.unmarshal_byte();
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
		{
			// Passes the message to the relation handler.
			Game.Logic.RoleRelation.Instance.OnMsgServerFriendUpdateLevel(this);
		}
	}

	/// 协议编号：6052 (Ntf)
	/// 协议长度：24 (单位：字节)
	/// 说明：发送系统聊天
	public class PtcG2CNtf_RecSay : Protocol
	{
		/// <summary>
		/// First of nine fields, tagged 1 through 9 in declaration order.
		/// </summary>
		public uint m_dwSenderID; // auto-variable
		/// <summary>
		/// Sender name kept as raw Octets under tag 2 with type code 7. How the bytes are turned
		/// into text is left to the reader of this field.
		/// </summary>
		public Octets m_strSenderName = new Octets(); // auto-variable
		/// <summary>
		/// Channel enum sent as a compact signed 32-bit integer under tag 3.
		/// </summary>
		public EChatChannel m_nChannel; // auto-variable
		/// <summary>
		/// Message text kept as raw Octets under tag 4.
		/// </summary>
		public Octets m_strText = new Octets(); // auto-variable
		public uint m_dwHTime; // auto-variable
		/// <summary>
		/// Voice data kept as raw Octets under tag 6, encoded the same way as the name and the
		/// text.
		/// </summary>
		public Octets m_oVoice = new Octets(); // auto-variable
		public uint m_dwTimeStamp; // auto-variable
		/// <summary>
		/// One-byte count sent under tag 8.
		/// </summary>
		public byte m_btTotalNum; // auto-variable
		/// <summary>
		/// One-byte index sent under tag 9. Nothing in this class checks it against m_btTotalNum.
		/// </summary>
		public byte m_btCurNum; // auto-variable
	

		/// 构造函数
		public PtcG2CNtf_RecSay() : base(6052)
			{
		}


		 /// 协议克隆
		public override Protocol clone()
		{
			return new PtcG2CNtf_RecSay();
		}

		/// 协议编码
		public override OctetsStream marshal(OctetsStream os)
		{
			// Each field is written with the type code that matches its width: 2 for uint, 0 for
			// byte, 4 for the compact enum and 7 for Octets.
			os.pushdatatype(1, 2);
            os.marshal(m_dwSenderID);
			os.pushdatatype(2, 7);
            os.marshal(m_strSenderName);
			os.pushdatatype(3, 4);
            int nm_nChannel = (int)m_nChannel;
            os.compact_sint32(nm_nChannel);
			os.pushdatatype(4, 7);
            os.marshal(m_strText);
			os.pushdatatype(5, 2);
            os.marshal(m_dwHTime);
			os.pushdatatype(6, 7);
            os.marshal(m_oVoice);
			os.pushdatatype(7, 2);
            os.marshal(m_dwTimeStamp);
			os.pushdatatype(8, 0);
            os.marshal(m_btTotalNum);
			os.pushdatatype(9, 0);
            os.marshal(m_btCurNum);
			return os;
		}	
		
		/// 协议解码
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nBegPos = os.position();
			while (os.position() - nBegPos < uSize)
			{
				// Raw channel number before the enum cast; declared inside the loop like the other
				// enum scratch values.
				int nm_nChannel;
				ushort uLen;
				uint nTag = 0xFFFFFFFF;
				byte nType = 0xFF;
				os.popdatatype(ref nTag, ref nType);
				switch (nTag)
				{
					case 1:
				{
						 m_dwSenderID = os.unmarshal_uint();
				}
						break;
					case 2:
				{
						 os.unmarshal(m_strSenderName);
				}
						break;
					case 3:
				{
						 nm_nChannel = os.uncompact_sint32();
                               // The cast accepts any int, so an unknown channel number is stored
                               // unchanged.
                               m_nChannel = (EChatChannel)nm_nChannel;
				}
						break;
					case 4:
				{
						 os.unmarshal(m_strText);
				}
						break;
					case 5:
				{
						 m_dwHTime = os.unmarshal_uint();
				}
						break;
					case 6:
				{
						 // The voice bytes are decoded into the existing m_oVoice object.
						 os.unmarshal(m_oVoice);
				}
						break;
					case 7:
				{
						 m_dwTimeStamp = os.unmarshal_uint();
				}
						break;
					case 8:
				{
						 m_btTotalNum = os.unmarshal_byte();
				}
						break;
					case 9:
				{
						 m_btCurNum = os.unmarshal_byte();
				}
						break;
					default:
						switch ((DataType)nType)
						{
							case DataType.s_dt_Byte:
							{
								os.pop_data(1);
							}
							break;
							case DataType.s_dt_Short:
							{
								os.pop_data(2);
							}
							break;
							case DataType.s_dt_Int:
							{
								os.pop_data(4);
							}
							break;
							case DataType.s_dt_Long:
							{
								os.pop_data(8);
							}
							break;
							case DataType.s_dt_VarInt:
							{
								os.uncompact_sint32();
							}
							break;
							case DataType.s_dt_VarUInt:
							{
								os.uncompact_uint32();
							}
							break;
							case DataType.s_dt_VarLong:
							{
								os.uncompact_sint64();
							}
							break;
							default:
							{
								uLen = os.unmarshal_ushort();
								os.pop_data(uLen);
							}
							break;
						}
						break;
				}
			}
			if (os.position() - nBegPos != uSize)
			{
				throw (new System.Exception("Error Data OR Protocol!"));
			}
			return os;
		}
		public override void Proccess() 
		{
			// Hands the decoded message to the chat handler.
			Game.Logic.Chat.Instance.OnMsgServerSysChatRes(this);
		}
	}

}
