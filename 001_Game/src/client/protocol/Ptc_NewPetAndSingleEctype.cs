/*
 * Defines fifteen tagged binary messages, each deriving from Protocol, holding a fixed numeric id
 * and public fields. marshal writes each field as a header from pushdatatype(tag, type code)
 * followed by the value. unmarshal reads headers until exactly uSize bytes from its start are
 * consumed, fills the fields whose tags it knows, skips the rest by type code, and throws if it
 * read past the end. Proccess then hands the filled message to a game singleton; three classes
 * have an empty Proccess and do nothing there. Field initializers supply the values for any tag
 * missing from the input.
 */
using System;
using client.protocol;
using System.Collections.Generic;

namespace client.protocol
{
    //服务器同意捕获某只怪物的重组
	// PtcG2CNtf_NewPetRaidHuntResult
	// procedure.
	public class PtcG2CNtf_NewPetRaidHuntResult : Protocol
	{

        /// <summary>
        /// Tag 1 is written as a compact signed 32-bit value under type code 4, not at a fixed
        /// width. Tag 2 takes 2 bytes (code 1), tag 3 is a list (code 7), and tag 4 is one byte
        /// (code 0).
        /// </summary>
        public EMsgResult m_nResult;
		public ushort m_wEctypeID;
		/// <summary>
		/// Created empty here, so a message with no tag 3 leaves an empty list rather than null.
		/// </summary>
		public List<ClientItemBrief> m_oVecRewardList = new List<ClientItemBrief>();
		public byte m_btLeftHuntingTimes;



        /// <summary>
        /// The number passed to base identifies this message kind to Protocol. The fifteen classes
        /// in this file each pass a different number.
        /// </summary>
        public PtcG2CNtf_NewPetRaidHuntResult() : base(90131) { }

        /// <summary>
        /// Returns a blank instance of the same class and copies none of this instance's fields.
        /// </summary>
        public override Protocol clone() { return new PtcG2CNtf_NewPetRaidHuntResult(); }

		/// <summary>
		/// Each pushdatatype type code must match the value written after it, because the decoder's
		/// skip table trusts the code. Code 0 means 1 byte, 1 means 2 bytes, 2 means 4 bytes, 4
		/// means compact signed 32-bit, and 7 covers lists and nested objects.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			// The enum is cast to int for compact encoding. unmarshal reverses this with
			// uncompact_sint32 and a cast back to EMsgResult.
			os.pushdatatype(1, 4); os.compact_sint32((int)m_nResult);
			os.pushdatatype(2, 1); os.marshal(m_wEctypeID);
			os.pushdatatype(3, 7); os.marshal(m_oVecRewardList);
			os.pushdatatype(4, 0); os.marshal(m_btLeftHuntingTimes);

			return os;
		}

		/// <summary>
		/// Loops over tag/type headers until the bytes consumed since entry reach uSize. Because
		/// tags drive decoding, fields may arrive in any order, and any absent field keeps its
		/// current value. With uSize 0 the loop never runs and the message is left unchanged.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// The start position anchors the byte count that both the loop test and the final
			// check measure against uSize.
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				// Both variables are passed by ref, so C# requires them to be assigned first.
				// MaxValue serves only as that initial value.
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				// Known tags are decoded with a fixed reader chosen by the tag alone; btType is
				// ignored for them. For example, tag 2 here always reads a ushort.
				switch (dwTag)
				{
					case 1:
                        m_nResult = (EMsgResult)os.uncompact_sint32();
						break;
					case 2:
						m_wEctypeID = os.unmarshal_ushort();
						break;
					case 3:
                        os.unmarshal(m_oVecRewardList);
						break;
					case 4:
						m_btLeftHuntingTimes = os.unmarshal_byte();
						break;
					// An unknown tag's value is skipped by its type code so that later fields stay
					// aligned. Without this, the bytes of an unrecognised field would be read as
					// the next header. For example, type 2 skips 4 bytes, and type 4 consumes one
					// compact signed value of whatever length it has.
					default:
						switch (btType) {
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
						// Code 7 and any other unlisted code are treated as a ushort byte count
						// followed by that many bytes. A count of 10 consumes 2 + 10 = 12 bytes in
						// total.
						default:
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			// The loop stops as soon as the consumed count is at least uSize, so an inequality
			// here can only mean overshoot. For example, with uSize 5, a final 4-byte field that
			// started at offset 3 ends at 7 and triggers this exception.
			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        /// <summary>
        /// Passes the whole decoded message, reward list included, to the RolePetNew singleton.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.RolePetNew.Instance.OnMsgServerResRaidHunt(this);
        }

	}

	//向服务器请求回收
	// PtcC2GReq_NewPetRecycle
	// procedure.
	public class PtcC2GReq_NewPetRecycle : Protocol
	{
		/// <summary>
		/// Tag 1 is written as 4 bytes (code 2) and tag 2 as a single byte (code 0).
		/// </summary>
		public uint m_dwPetID;
		public bool m_bIsPay;



        public PtcC2GReq_NewPetRecycle() : base(90142) { }

        public override Protocol clone() { return new PtcC2GReq_NewPetRecycle(); }

		/// <summary>
		/// Writes the pet id and then the flag; the decoder accepts them in either order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2); os.marshal(m_dwPetID);
			os.pushdatatype(2, 0); os.marshal(m_bIsPay);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwPetID = os.unmarshal_uint();
						break;
					case 2:
						m_bIsPay = os.unmarshal_bool();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        /// <summary>
        /// Empty, so processing a received instance of this class has no effect.
        /// </summary>
        public override void Proccess()
        {
        }

	}

	//变异回应
	// PtcC2GReq_EchoChromeFightResult
	// procedure.
	public class PtcC2GReq_EchoChromeFightResult : Protocol
	{
		public uint m_dwCurEchoChromeID;
		public bool m_bIsWin;



        /// <summary>
        /// Carries the id 90174; its two fields use the same wire layout as the class above, 4
        /// bytes plus 1 byte.
        /// </summary>
        public PtcC2GReq_EchoChromeFightResult() : base(90174) { }

        public override Protocol clone() { return new PtcC2GReq_EchoChromeFightResult(); }

		/// <summary>
		/// Tag 1 is a 4-byte uint and tag 2 is a one-byte bool, so a full message body is two
		/// headers, 4 bytes and 1 byte.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2); os.marshal(m_dwCurEchoChromeID);
			os.pushdatatype(2, 0); os.marshal(m_bIsWin);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwCurEchoChromeID = os.unmarshal_uint();
						break;
					case 2:
						m_bIsWin = os.unmarshal_bool();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        /// <summary>
        /// Empty, like the other request-style classes in this file.
        /// </summary>
        public override void Proccess()
        {
        }

	}

	//怪物死亡
	// PtcC2GReq_Dead
	// procedure.
	public class PtcC2GReq_Dead : Protocol
	{

        /// <summary>
        /// Both fields travel as fixed 4-byte values under type code 2.
        /// </summary>
        public uint m_dwID;
		public uint m_dwEctypeTime;
		
        public PtcC2GReq_Dead() : base(1202) { }

        public override Protocol clone() { return new PtcC2GReq_Dead(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			// Tags 1 and 2 share type code 2, so an older reader that skipped either would drop 4
			// bytes each.
			os.pushdatatype(1, 2); os.marshal(m_dwID);
			os.pushdatatype(2, 2); os.marshal(m_dwEctypeTime);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwID = os.unmarshal_uint();
						break;
					case 2:
						m_dwEctypeTime = os.unmarshal_uint();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        /// <summary>
        /// Empty; a decoded instance is never passed anywhere by this method.
        /// </summary>
        public override void Proccess()
        {
        }

	}

	//查询掠夺返回
	// PtcG2CRes_QueryPlunder
	// procedure.
	public class PtcG2CRes_QueryPlunder : Protocol
	{

        /// <summary>
        /// Declared first but sent as tag 2. Tag numbers, not declaration order, decide the wire
        /// mapping.
        /// </summary>
        public ushort m_wResult;
		/// <summary>
		/// Constructed up front so that tag 1 can be decoded into an existing object.
		/// </summary>
		public ClientDefendPlunderData m_oDefendPlunderData = new ClientDefendPlunderData();

        public PtcG2CRes_QueryPlunder() : base(1240) { }

        public override Protocol clone() { return new PtcG2CRes_QueryPlunder(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			// The nested object goes out as tag 1 before the result as tag 2. The decoder would
			// read them equally well in the reverse order.
			os.pushdatatype(1, 7); os.marshal(m_oDefendPlunderData);
			os.pushdatatype(2, 1); os.marshal(m_wResult);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						// Decodes into the instance already held by the field rather than
						// assigning a new one.
						os.unmarshal(m_oDefendPlunderData);
						break;
					case 2:
						m_wResult = os.unmarshal_ushort();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // Sends the decoded result and plunder data to the Plunder singleton.
            Game.Logic.Plunder.Instance.OnMsgServerResQueryPlunder(this);
        }

	}

	//离开单人副本
	// PtcG2CRes_LeaveSingleEctype
	// procedure.
	public class PtcG2CRes_LeaveSingleEctype : Protocol
	{

        /// <summary>
        /// All three fields use code 2; the floats are written as 4-byte values just like the uint.
        /// </summary>
        public uint m_dwCityID;
		public float m_fPosX;
		public float m_fPosY;
		
        public PtcG2CRes_LeaveSingleEctype() : base(1208) { }

        public override Protocol clone() { return new PtcG2CRes_LeaveSingleEctype(); }

		/// <summary>
		/// City id, then X and Y, each behind its own header, so one 4-byte value follows each of
		/// three headers.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2); os.marshal(m_dwCityID);
			os.pushdatatype(2, 2); os.marshal(m_fPosX);
			os.pushdatatype(3, 2); os.marshal(m_fPosY);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwCityID = os.unmarshal_uint();
						break;
					case 2:
						// Tags 2 and 3 are read as floats. A sender must use 4-byte floats for
						// them or every later field misaligns.
						m_fPosX = os.unmarshal_float();
						break;
					case 3:
						m_fPosY = os.unmarshal_float();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // Hands the city id and position to the SingleEctype singleton.
            Game.Logic.SingleEctype.Instance.OnMsgSingleEctypeLeave(this);
        }

	}

	//进入单人副本返回
	// PtcG2CRes_EnterSingleEctype
	// procedure.
	public class PtcG2CRes_EnterSingleEctype : Protocol
	{

        /// <summary>
        /// Nine tags in all: two ushorts, one uint, two single bytes, three lists and one nested
        /// object. The list and object fields are created empty.
        /// </summary>
        public ushort m_wResult;
        public ushort m_wEctypeID;
		public uint m_dwTotalTime;
		public List<AwardCardInfo> m_oVecDrawCards = new List<AwardCardInfo>();
		public List<RoomMonsterList> m_oVecRoomMonsterList = new List<RoomMonsterList>();
		public byte m_btFirstPass;
		public PlayerKeyData m_oPlayerKeyData = new PlayerKeyData();
		public List<PetAttr> m_oVecPetAttrList = new List<PetAttr>();
		public byte m_btThreeStarPass;
		
        public PtcG2CRes_EnterSingleEctype() : base(1201) { }

        public override Protocol clone() { return new PtcG2CRes_EnterSingleEctype(); }

		/// <summary>
		/// Tags 4, 5, 7 and 8 use code 7. An older reader that lacks those tags would skip each one
		/// via its ushort length prefix.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 1); os.marshal(m_wResult);
			os.pushdatatype(2, 1); os.marshal(m_wEctypeID);
			os.pushdatatype(3, 2); os.marshal(m_dwTotalTime);
			os.pushdatatype(4, 7); os.marshal(m_oVecDrawCards);
			os.pushdatatype(5, 7); os.marshal(m_oVecRoomMonsterList);
			// The pass markers are bytes under code 0, so each takes exactly one byte after its
			// header.
			os.pushdatatype(6, 0); os.marshal(m_btFirstPass);
			os.pushdatatype(7, 7); os.marshal(m_oPlayerKeyData);
			os.pushdatatype(8, 7); os.marshal(m_oVecPetAttrList);
			os.pushdatatype(9, 0); os.marshal(m_btThreeStarPass);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_wResult = os.unmarshal_ushort();
						break;
					case 2:
						m_wEctypeID = os.unmarshal_ushort();
						break;
					case 3:
						m_dwTotalTime = os.unmarshal_uint();
						break;
					case 4:
						os.unmarshal(m_oVecDrawCards);
						break;
					case 5:
						os.unmarshal(m_oVecRoomMonsterList);
						break;
					case 6:
						m_btFirstPass = os.unmarshal_byte();
						break;
					case 7:
						// As with the lists, the nested object is filled in place rather than
						// replaced.
						os.unmarshal(m_oPlayerKeyData);
						break;
					case 8:
						os.unmarshal(m_oVecPetAttrList);
						break;
					case 9:
						m_btThreeStarPass = os.unmarshal_byte();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        /// <summary>
        /// Passes the message to SingleEctype.OnSingleEctypeStartAfterChangeMap.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.SingleEctype.Instance.OnSingleEctypeStartAfterChangeMap(this);
        }
        
	}

	//召唤公会boss
	// PtcG2CRes_CallGuildBoss
	// procedure.
	public class PtcG2CRes_CallGuildBoss : Protocol
	{

        /// <summary>
        /// The result here is a plain ushort under code 1, not the compact EMsgResult used by some
        /// other classes.
        /// </summary>
        public ushort m_wResult;

        public PtcG2CRes_CallGuildBoss() : base(90081) { }

        public override Protocol clone() { return new PtcG2CRes_CallGuildBoss(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 1); os.marshal(m_wResult);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_wResult = os.unmarshal_ushort();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // The GuildBossManager singleton receives the decoded result code.
            Game.Logic.GuildBossManager.Instance.OnMsgServerResCallGuildBoss(this);
        }

	}

	//角色购买投资计划
	// PtcG2CRes_BuyMyGrowPlan
	// procedure.
	public class PtcG2CRes_BuyMyGrowPlan : Protocol
	{

        /// <summary>
        /// Tag 1 carries the enum as a compact signed 32-bit value, the same scheme as the result
        /// field of the first class.
        /// </summary>
        public EMsgResult m_nResult;
		
        public PtcG2CRes_BuyMyGrowPlan() : base(6783) { }

        public override Protocol clone() { return new PtcG2CRes_BuyMyGrowPlan(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			// The only field; the encoded body is one header plus the compact value.
			os.pushdatatype(1, 4); os.compact_sint32((int)m_nResult);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
                        m_nResult = (EMsgResult)os.uncompact_sint32();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // Forwards the result to the Award singleton.
            Game.Logic.Award.Instance.OnMsgServerBuyGrowPlan(this);
        }

	}

	//服务器通知宠物宝箱星级下降
	// PtcG2CNty_NewPetStar
	// procedure.
	public class PtcG2CNty_NewPetStar : Protocol
	{

        /// <summary>
        /// Pet id and count are 4-byte fields (code 2); the star level is one byte (code 0).
        /// </summary>
        public uint m_dwPetID;
		public byte m_btStarLevel;
		public uint m_dwSoulNum;
		
        public PtcG2CNty_NewPetStar() : base(90120) { }

        public override Protocol clone() { return new PtcG2CNty_NewPetStar(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2); os.marshal(m_dwPetID);
			// The star level travels as a raw byte, so values above 255 cannot be represented.
			os.pushdatatype(2, 0); os.marshal(m_btStarLevel);
			os.pushdatatype(3, 2); os.marshal(m_dwSoulNum);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwPetID = os.unmarshal_uint();
						break;
					case 2:
						m_btStarLevel = os.unmarshal_byte();
						break;
					case 3:
						m_dwSoulNum = os.unmarshal_uint();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // The RolePetNew singleton receives the pet id, star level and count together.
            Game.Logic.RolePetNew.Instance.OnMsgServerNtfNewPetStar(this);
        }

	}

	//拒绝组队邀请通知
	// PtcG2CNtf_RefuseTeamInvite
	// procedure.
	public class PtcG2CNtf_RefuseTeamInvite : Protocol
	{

        /// <summary>
        /// The name is held as Octets under code 7, so a reader that does not know tag 2 skips it
        /// through its ushort length.
        /// </summary>
        public uint m_dwPlayerID;
		public Octets m_strPlayerName = new Octets();
		
        public PtcG2CNtf_RefuseTeamInvite() : base(2119) { }

        public override Protocol clone() { return new PtcG2CNtf_RefuseTeamInvite(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			// Tag 2 is written before tag 1. This works because unmarshal dispatches on the tag,
			// whatever the position.
			os.pushdatatype(2, 7); os.marshal(m_strPlayerName);
			os.pushdatatype(1, 2); os.marshal(m_dwPlayerID);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwPlayerID = os.unmarshal_uint();
						break;
					case 2:
						// Fills the existing Octets instance in place.
						os.unmarshal(m_strPlayerName);
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // Hands the message to Game.Team.Instnace, as that member is named.
            Game.Team.Instnace.OnMsgServerRefuseTeamInvite(this);
        }

	}

	//返回玩家重组列表
	// PtcG2CNtf_NewAllPetList
	// procedure.
	public class PtcG2CNtf_NewAllPetList : Protocol
	{

        //宠物的信息，以及3*N星相关信息
        public List<NewClientPetInfo> m_oVecPetList = new List<NewClientPetInfo>();
        //出战宠物id
		public List<uint> m_oVecFightPetList = new List<uint>();
        //已激活的装备携带的羁绊
		public List<uint> m_oVecUnlockRelationList = new List<uint>();
		
        /// <summary>
        /// All three fields are lists written under code 7.
        /// </summary>
        public PtcG2CNtf_NewAllPetList() : base(90110) { }

        public override Protocol clone() { return new PtcG2CNtf_NewAllPetList(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7); os.marshal(m_oVecPetList);
			// Even a list of plain uints is sent under code 7 rather than as repeated 4-byte
			// values.
			os.pushdatatype(2, 7); os.marshal(m_oVecFightPetList);
			os.pushdatatype(3, 7); os.marshal(m_oVecUnlockRelationList);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						// Each list is decoded into the instance the field already holds.
						os.unmarshal(m_oVecPetList);
						break;
					case 2:
						os.unmarshal(m_oVecFightPetList);
						break;
					case 3:
						os.unmarshal(m_oVecUnlockRelationList);
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // Passes the three lists to the RolePetNew singleton in a single call.
            Game.Logic.RolePetNew.Instance.OnMsgServerNtfNewPetList(this);
        }

	}

	//通知玩家怪物掉落
	// PtcG2CNtf_MonsterDrop
	// procedure.
	public class PtcG2CNtf_MonsterDrop : Protocol
	{

        /// <summary>
        /// Two 4-byte ids; a full body is two headers plus 8 bytes.
        /// </summary>
        public uint m_dwMonsterID;
		public uint m_dwDropID;
		
        public PtcG2CNtf_MonsterDrop() : base(1044) { }

        public override Protocol clone() { return new PtcG2CNtf_MonsterDrop(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2); os.marshal(m_dwMonsterID);
			os.pushdatatype(2, 2); os.marshal(m_dwDropID);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						m_dwMonsterID = os.unmarshal_uint();
						break;
					case 2:
						m_dwDropID = os.unmarshal_uint();
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // Forwards both ids to the Ectype singleton.
            Game.Logic.Ectype.Instance.OnMsgMonsterDrop(this);
        }

	}

	//邮件返回
	// PtcG2CNtf_MailList
	// procedure.
	public class PtcG2CNtf_MailList : Protocol
	{

        /// <summary>
        /// The only field, a list under code 7, so an empty body leaves it empty.
        /// </summary>
        public List<ClientMail> m_oVecMailList = new List<ClientMail>();

        public PtcG2CNtf_MailList() : base(1066) { }

        public override Protocol clone() { return new PtcG2CNtf_MailList(); }

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7); os.marshal(m_oVecMailList);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				switch (dwTag)
				{
					case 1:
						os.unmarshal(m_oVecMailList);
						break;
					default:
						switch (btType) {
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
							ushort wSize = os.unmarshal_ushort();
							os.pop_data((uint)wSize);
							break;
						}
						break;
				}
			}

			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            // The RoleMail singleton receives the decoded list.
            Game.Logic.RoleMail.Instance.OnMsgServerMailList(this);
        }

	}

	//首次充值轮回了，重新拥有首次充值奖励
	// PtcG2CNtf_FirstChargeReset
	// procedure.
	public class PtcG2CNtf_FirstChargeReset : Protocol
	{

        /// <summary>
        /// Has no fields, so the message consists of its id alone.
        /// </summary>
        public PtcG2CNtf_FirstChargeReset() : base(1233) { }

        public override Protocol clone() { return new PtcG2CNtf_FirstChargeReset(); }

		/// <summary>
		/// Nothing is written, so the encoded body is zero bytes long.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPos = os.position();
			while (os.position() - nPos < uSize)
			{
				uint dwTag = uint.MaxValue;
				byte btType = Byte.MaxValue;
				os.popdatatype(ref dwTag, ref btType);
				// No tag is known here, so every incoming field is skipped purely by its type
				// code, and the message still decodes if a sender adds fields.
				switch (btType) {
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
					ushort wSize = os.unmarshal_ushort();
					os.pop_data((uint)wSize);
					break;
				}
			}

			// Skipping can still overrun uSize, for example a code-3 field that starts 4 bytes
			// before the end, and that case throws here.
			if (os.position() - nPos != uSize)
				throw new System.Exception("Error Data OR Protocol!");

			return os;
		}

        public override void Proccess()
        {
            //通知主城刷新
            Game.Logic.Login.Instance.ShowFirstChargeAward = true;
            // The flag is set before this check, so it holds even when the dialog is hidden. Only
            // a visible DlgJoyStick3 singleton is refreshed here.
            if (Game.UI.DlgBase<Game.UI.DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.IsVisible())
                Game.UI.DlgBase<Game.UI.DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.Refresh();
        }

	}

}
