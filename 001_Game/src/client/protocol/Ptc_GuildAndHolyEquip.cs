/*
 * Defines fourteen message types. Each is a subclass of Protocol that passes a numeric ID to the
 * base constructor and has public fields plus matching marshal and unmarshal methods. marshal
 * writes each field as a tag number and a kind code through pushdatatype, then writes the value.
 * unmarshal reads tag and kind pairs until exactly uSize bytes have been consumed, fills the field
 * whose tag matches, and skips unknown tags by their kind. Since decoding dispatches on the tag,
 * fields can arrive in any order and absent fields keep their current values. Proccess hands four
 * of the types to a game singleton; for the rest it does nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using client.protocol;

namespace client.protocol
{
	/// <summary>
	/// Message 3010. After decoding, Proccess passes the whole instance to the award dialog.
	/// unmarshal hands the existing list, PlyConsumerInfo and Octets objects to os.unmarshal rather
	/// than assigning new ones, so the field initializers supply the decode targets.
	/// </summary>
	public class PtcG2CAck_ChargeInfo : Protocol
	{
		

		/// <summary>
		/// Written under tag 9 with kind 7, the kind used for every Octets, list and object field
		/// in this file.
		/// </summary>
		public List<byte> m_oVecVariableAward = new List<byte>();
		/// <summary>
		/// The two PlyConsumerInfo objects go under tags 10 and 11 and are decoded into these same
		/// instances.
		/// </summary>
		public PlyConsumerInfo m_oDaliyConsumer = new PlyConsumerInfo();
		public PlyConsumerInfo m_oTimeConsumer = new PlyConsumerInfo();
		/// <summary>
		/// Octets fields use tags 12 to 15, then 1 and 2; each is decoded into the object created
		/// by its initializer.
		/// </summary>
		public Octets m_strTimeStart = new Octets();
		public Octets m_strTimeEnd = new Octets();
		public Octets m_strDaliyStart = new Octets();
		public Octets m_strDaliyEnd = new Octets();
		public Octets m_strAwardDay = new Octets();
		public Octets m_strWeekBeginDay = new Octets();
		/// <summary>
		/// Tags 3 to 5. Every uint field in the file is written with kind code 2 and read with
		/// unmarshal_uint.
		/// </summary>
		public uint m_dwLeftSeconds;
		public uint m_dwDayGold;
		public uint m_dwWeekGold;
		/// <summary>
		/// Byte and bool fields share kind code 0 here (tags 6 to 8), as they do in every other
		/// message in the file.
		/// </summary>
		public byte m_btDayLevel;
		public byte m_btWeekLevel;
		public bool m_bFirstCharge;


		public
		PtcG2CAck_ChargeInfo() : base(3010)
		{
		}

		/// <summary>
		/// Returns a new, empty instance of the same type rather than a copy, so no current field
		/// values carry over.
		/// </summary>
		public override
		Protocol
		clone()
		{
			return new PtcG2CAck_ChargeInfo();
		}
				
		/// <summary>
		/// Writes tags 9 to 15 before tags 1 to 8. unmarshal matches by tag, so this order need not
		/// follow tag numbers, but each tag and kind written here must match the case and reader
		/// used in unmarshal.
		/// </summary>
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			os.pushdatatype(9, 7);
			os.marshal(m_oVecVariableAward);
			os.pushdatatype(10, 7);
			os.marshal(m_oDaliyConsumer);
			os.pushdatatype(11, 7);
			os.marshal(m_oTimeConsumer);
			os.pushdatatype(12, 7);
			os.marshal(m_strTimeStart);
			os.pushdatatype(13, 7);
			os.marshal(m_strTimeEnd);
			os.pushdatatype(14, 7);
			os.marshal(m_strDaliyStart);
			os.pushdatatype(15, 7);
			os.marshal(m_strDaliyEnd);
			os.pushdatatype(1, 7);
			os.marshal(m_strAwardDay);
			os.pushdatatype(2, 7);
			os.marshal(m_strWeekBeginDay);
			os.pushdatatype(3, 2);
			os.marshal(m_dwLeftSeconds);
			os.pushdatatype(4, 2);
			os.marshal(m_dwDayGold);
			os.pushdatatype(5, 2);
			os.marshal(m_dwWeekGold);
			os.pushdatatype(6, 0);
			os.marshal(m_btDayLevel);
			os.pushdatatype(7, 0);
			os.marshal(m_btWeekLevel);
			os.pushdatatype(8, 0);
			os.marshal(m_bFirstCharge);
			return os;
		}

		/// <summary>
		/// Reads fields from the current position until uSize bytes past the start are consumed.
		/// With uSize 0 nothing is read and every field keeps its value.
		/// </summary>
		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			// Starting offset. position() minus this value is the number of bytes consumed so far,
			// which drives both the loop test and the final length check.
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				// Reset for every field before popdatatype supplies the tag and kind of the next
				// one.
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				// Dispatch is on the tag alone; the kind byte is consulted only when the tag is
				// unknown. For example, a body holding tag 3 then tag 9 sets m_dwLeftSeconds and
				// then the award list, in that order.
				switch(uTypeID){
				case 9:
                    os.unmarshal(m_oVecVariableAward);
					break;
				case 10:
                    os.unmarshal(m_oDaliyConsumer);
					break;
				case 11:
                    os.unmarshal(m_oTimeConsumer);
					break;
				case 12:
                    os.unmarshal(m_strTimeStart);
					break;
				case 13:
                    os.unmarshal(m_strTimeEnd);
					break;
				case 14:
                    os.unmarshal(m_strDaliyStart);
					break;
				case 15:
                    os.unmarshal(m_strDaliyEnd);
					break;
				case 1:
                    os.unmarshal(m_strAwardDay);
					break;
				case 2:
                    os.unmarshal(m_strWeekBeginDay);
					break;
				case 3:
				    m_dwLeftSeconds = os.unmarshal_uint();
					break;
				case 4:
				    m_dwDayGold = os.unmarshal_uint();
					break;
				case 5:
				    m_dwWeekGold = os.unmarshal_uint();
					break;
				case 6:
				    m_btDayLevel = os.unmarshal_byte();
					break;
				case 7:
				    m_btWeekLevel = os.unmarshal_byte();
					break;
				case 8:
				    m_bFirstCharge = os.unmarshal_bool();
					break;
			// Unknown tag: the payload is skipped by kind so that decoding can continue.
			// Fixed-size kinds skip 1, 2, 4 or 8 bytes, and compact kinds consume one compact
			// integer. Anything else reads a ushort length and skips that many bytes, so one
			// skipped blob is at most 65535 bytes.
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			// The loop stops once at least uSize bytes are consumed, so a field that runs past the
			// end leaves the count too high. For example, with uSize 8 and fields consuming 10
			// bytes, 10 != 8 and this throws, after earlier fields have already been assigned.
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Passes the decoded message to OnChargeInfo on the DlgAward dialog singleton; reading the
		/// fields is left to that handler.
		/// </summary>
		public override  void Proccess()
		{
			Game.UI.DlgBase<Game.UI.DlgAward, DlgAwardBehaviour>.singleton.OnChargeInfo (this);
		}
	}

	/// <summary>
	/// Message 1003, with four Octets fields, two uint fields and one ulong field under tags 1 to
	/// 7; its Proccess is empty.
	/// </summary>
	public class PtcC2GReq_Login : Protocol
	{
		

		public Octets m_strPlatAccName = new Octets();
		public Octets m_strToken = new Octets();
		public Octets m_strMachineDesc = new Octets();
		public Octets m_strExtInfo = new Octets();
		public uint m_dwPlatform;
		/// <summary>
		/// The ulong is written with kind code 3 and read back with unmarshal_ulong, as is every
		/// ulong field in this file.
		/// </summary>
		public ulong m_qwPlatAccID;
		public uint m_dwOS;


		public
		PtcC2GReq_Login() : base(1003)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_Login();
		}
				
		/// <summary>
		/// Writes tags 1 to 7 in ascending order, mixing uint (kind 2), Octets (kind 7) and ulong
		/// (kind 3) fields.
		/// </summary>
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2);
			os.marshal(m_dwPlatform);
			os.pushdatatype(2, 7);
			os.marshal(m_strPlatAccName);
			os.pushdatatype(3, 3);
			os.marshal(m_qwPlatAccID);
			os.pushdatatype(4, 7);
			os.marshal(m_strToken);
			os.pushdatatype(5, 7);
			os.marshal(m_strMachineDesc);
			os.pushdatatype(6, 2);
			os.marshal(m_dwOS);
			os.pushdatatype(7, 7);
			os.marshal(m_strExtInfo);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_dwPlatform = os.unmarshal_uint();
					break;
				case 2:
                    os.unmarshal(m_strPlatAccName);
					break;
				case 3:
				    m_qwPlatAccID = os.unmarshal_ulong();
					break;
				case 4:
                    os.unmarshal(m_strToken);
					break;
				case 5:
                    os.unmarshal(m_strMachineDesc);
					break;
				case 6:
				    m_dwOS = os.unmarshal_uint();
					break;
				case 7:
                    os.unmarshal(m_strExtInfo);
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Empty: processing this message triggers no handler.
		/// </summary>
		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 90091 with no fields. marshal writes nothing, and unmarshal treats every tag it
	/// meets as unknown and skips it.
	/// </summary>
	public class PtcC2GReq_LeaveGuildBoss : Protocol
	{
		
		public
		PtcC2GReq_LeaveGuildBoss() : base(90091)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_LeaveGuildBoss();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Nothing is written, so the encoded body of this message is empty.
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			// With uSize 0 the loop body never runs and the length check passes at once. Any bytes
			// that are present are consumed only through the skipping branch.
			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

			switch(uTypeID){
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 3167 with a ushort index and two byte fields.
	/// </summary>
	public class PtcC2GReq_GuildMemberList : Protocol
	{
		

		/// <summary>
		/// Written under tag 1 with kind code 1, the kind used for ushort fields, and read back
		/// with unmarshal_ushort.
		/// </summary>
		public ushort m_wIndex;
		public byte m_btNum;
		/// <summary>
		/// A byte, not a bool, so it is written with kind 0 and read with unmarshal_byte; any value
		/// from 0 to 255 round-trips.
		/// </summary>
		public byte m_btOnlyOnLine;


		public
		PtcC2GReq_GuildMemberList() : base(3167)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_GuildMemberList();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			os.pushdatatype(1, 1);
			os.marshal(m_wIndex);
			os.pushdatatype(2, 0);
			os.marshal(m_btNum);
			os.pushdatatype(3, 0);
			os.marshal(m_btOnlyOnLine);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_wIndex = os.unmarshal_ushort();
					break;
				case 2:
				    m_btNum = os.unmarshal_byte();
					break;
				case 3:
				    m_btOnlyOnLine = os.unmarshal_byte();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 90221 carrying a single bool under tag 1.
	/// </summary>
	public class PtcC2GReq_GuildBattleFightNPCResult : Protocol
	{
		

		public bool m_bIsWin;


		public
		PtcC2GReq_GuildBattleFightNPCResult() : base(90221)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_GuildBattleFightNPCResult();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Kind 0 matches the unmarshal_bool reader in case 1 below.
			os.pushdatatype(1, 0);
			os.marshal(m_bIsWin);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_bIsWin = os.unmarshal_bool();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 1285 with four uint fields under tags 1 to 4. Proccess is declared before the
	/// constructor here, which has no effect on behaviour.
	/// </summary>
	public class PtcG2CRes_LevelGuide : Protocol
	{
		public uint m_dwAwardFlag;
		public uint m_dwTaskFlag;
		public uint m_dwActivityFlag;
		public uint m_dwEctypeID;

		public override  void Proccess()
		{				
			// Forwards this decoded instance to OnMsgEctypeLevelGuideInfo on the DlgEctypeLevel
			// dialog singleton.
			Game.UI.DlgBase<Game.UI.DlgEctypeLevel, DlgEctypeLevelBehaviour>.singleton.OnMsgEctypeLevelGuideInfo (this);
		}

		public
		PtcG2CRes_LevelGuide() : base(1285)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcG2CRes_LevelGuide();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Each uint goes out with kind 2, in tag order 1 to 4.
			os.pushdatatype(1, 2);
			os.marshal(m_dwAwardFlag);
			os.pushdatatype(2, 2);
			os.marshal(m_dwTaskFlag);
			os.pushdatatype(3, 2);
			os.marshal(m_dwActivityFlag);
			os.pushdatatype(4, 2);
			os.marshal(m_dwEctypeID);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_dwAwardFlag = os.unmarshal_uint();
					break;
				case 2:
				    m_dwTaskFlag = os.unmarshal_uint();
					break;
				case 3:
				    m_dwActivityFlag = os.unmarshal_uint();
					break;
				case 4:
				    m_dwEctypeID = os.unmarshal_uint();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			// Rejects a body where the consumed byte count differs from uSize, for example when a
			// skipped field's length runs past uSize.
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

	/// <summary>
	/// Message 1265 with a ulong under tag 1 and a uint under tag 2.
	/// </summary>
	public class PtcC2GReq_KickDefend : Protocol
	{
		public ulong m_qwUniqueID;
		public uint m_dwDefendID;

		public override  void Proccess()
		{
		}

		public
		PtcC2GReq_KickDefend() : base(1265)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_KickDefend();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// The ulong goes first with kind 3, then the uint with kind 2; cases 1 and 2 in
			// unmarshal read them with the matching widths.
			os.pushdatatype(1, 3);
			os.marshal(m_qwUniqueID);
			os.pushdatatype(2, 2);
			os.marshal(m_dwDefendID);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_qwUniqueID = os.unmarshal_ulong();
					break;
				case 2:
				    m_dwDefendID = os.unmarshal_uint();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

	/// <summary>
	/// Message 90276 with a result enum, a bool and a CItemData object. After decoding, Proccess
	/// passes it to RoleHolyEquip.Instance.
	/// </summary>
	public class PtcG2CRes_StarUpHolyEquip : Protocol
	{
		/// <summary>
		/// Carried on the wire as a compact signed 32-bit integer rather than a fixed-width value.
		/// </summary>
		public EMsgResult m_nResult;
		public bool m_bInBag;
		public CItemData m_oHolyEquip = new CItemData();


		public
		PtcG2CRes_StarUpHolyEquip() : base(90276)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcG2CRes_StarUpHolyEquip();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			os.pushdatatype(1, 4);
			// The enum is cast to int and written with compact_sint32 under kind 4. unmarshal
			// reverses this with uncompact_sint32 and a cast back to EMsgResult.
			int tmp_nResult = (int)m_nResult;
			os.compact_sint32(tmp_nResult);
			os.pushdatatype(2, 0);
			os.marshal(m_bInBag);
			os.pushdatatype(3, 7);
			os.marshal(m_oHolyEquip);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    // The cast accepts any int, so a number with no named EMsgResult member is
				    // stored as is.
				    int nResult = os.uncompact_sint32();
				    m_nResult = (EMsgResult)nResult;
					break;
				case 2:
				    m_bInBag = os.unmarshal_bool();
					break;
				case 3:
                    // Decodes into the CItemData created by the field initializer rather than a
                    // new object.
                    os.unmarshal(m_oHolyEquip);
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{				
			// Hands the decoded reply to OnMsgServerResStarUpHolyEquip on RoleHolyEquip.Instance.
			Game.Logic.RoleHolyEquip.Instance.OnMsgServerResStarUpHolyEquip(this);	
		}
	}

	/// <summary>
	/// Message 3135 with two Octets, a TimeSpaceAwardInfo object, a TimeSpaceAchAward list and six
	/// integer fields; Proccess passes it to Cleft.Instance.
	/// </summary>
	public class PtcG2CRes_GetPlayerTimeSpaceInfo : Protocol
	{
		public Octets m_strStartTime = new Octets();
		public Octets m_strEndTime = new Octets();
		public TimeSpaceAwardInfo m_oTimeSpaceAward = new TimeSpaceAwardInfo();
		/// <summary>
		/// The whole list is written and read as one kind-7 field under tag 4; this class never
		/// walks its elements.
		/// </summary>
		public List<TimeSpaceAchAward> m_oVecTimeSpaceAchVec = new List<TimeSpaceAchAward>();
		/// <summary>
		/// A ushort under tag 5 with kind code 1.
		/// </summary>
		public ushort m_wIsOpen;
		public uint m_dwLeftSeconds;
		public uint m_dwTotalMonsterCount;
		public uint m_dwLeftMonsterCount;
		public uint m_dwEctypeId;
		public uint m_dwEctypeHasFinish;


		public
		PtcG2CRes_GetPlayerTimeSpaceInfo() : base(3135)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcG2CRes_GetPlayerTimeSpaceInfo();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Writes tags 1 to 10 in order: four kind-7 fields, one ushort, then five uints.
			os.pushdatatype(1, 7);
			os.marshal(m_strStartTime);
			os.pushdatatype(2, 7);
			os.marshal(m_strEndTime);
			os.pushdatatype(3, 7);
			os.marshal(m_oTimeSpaceAward);
			os.pushdatatype(4, 7);
			os.marshal(m_oVecTimeSpaceAchVec);
			os.pushdatatype(5, 1);
			os.marshal(m_wIsOpen);
			os.pushdatatype(6, 2);
			os.marshal(m_dwLeftSeconds);
			os.pushdatatype(7, 2);
			os.marshal(m_dwTotalMonsterCount);
			os.pushdatatype(8, 2);
			os.marshal(m_dwLeftMonsterCount);
			os.pushdatatype(9, 2);
			os.marshal(m_dwEctypeId);
			os.pushdatatype(10, 2);
			os.marshal(m_dwEctypeHasFinish);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
                    os.unmarshal(m_strStartTime);
					break;
				case 2:
                    os.unmarshal(m_strEndTime);
					break;
				case 3:
                    os.unmarshal(m_oTimeSpaceAward);
					break;
				case 4:
                    // Like the other object fields, the list is passed to os.unmarshal as the
                    // existing instance created by its initializer.
                    os.unmarshal(m_oVecTimeSpaceAchVec);
					break;
				case 5:
				    m_wIsOpen = os.unmarshal_ushort();
					break;
				case 6:
				    m_dwLeftSeconds = os.unmarshal_uint();
					break;
				case 7:
				    m_dwTotalMonsterCount = os.unmarshal_uint();
					break;
				case 8:
				    m_dwLeftMonsterCount = os.unmarshal_uint();
					break;
				case 9:
				    m_dwEctypeId = os.unmarshal_uint();
					break;
				case 10:
				    m_dwEctypeHasFinish = os.unmarshal_uint();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{				
			// Passes the decoded instance to OnMsgServerResCleftInfo on Cleft.Instance.
			Game.Logic.Cleft.Instance.OnMsgServerResCleftInfo(this);	
		}
	}

	/// <summary>
	/// Message 90267 with a ulong under tag 1 and two bools under tags 2 and 3.
	/// </summary>
	public class PtcC2GReq_RecastHolyEquip : Protocol
	{
		

		public ulong m_qwGuid;
		public bool m_bInBag;
		public bool m_bIsAdvanced;


		public
		PtcC2GReq_RecastHolyEquip() : base(90267)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_RecastHolyEquip();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Kinds follow the field types: 3 for the ulong, 0 for each bool.
			os.pushdatatype(1, 3);
			os.marshal(m_qwGuid);
			os.pushdatatype(2, 0);
			os.marshal(m_bInBag);
			os.pushdatatype(3, 0);
			os.marshal(m_bIsAdvanced);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_qwGuid = os.unmarshal_ulong();
					break;
				case 2:
				    m_bInBag = os.unmarshal_bool();
					break;
				case 3:
				    m_bIsAdvanced = os.unmarshal_bool();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 90107 with no fields; like message 90091, it encodes to nothing and skips every tag
	/// on decode.
	/// </summary>
	public class PtcC2GReq_NewPetTeamPosInfo : Protocol
	{
		
		public
		PtcC2GReq_NewPetTeamPosInfo() : base(90107)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_NewPetTeamPosInfo();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Returns the stream untouched, so the body is empty.
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

			switch(uTypeID){
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 3179 carrying a guild ID and an agree flag.
	/// </summary>
	public class PtcC2GReq_GuildAgree : Protocol
	{
		

		public uint m_dwGuildID;
		/// <summary>
		/// Defaults to true. When decoding into a fresh instance, a body without tag 1 leaves it
		/// true.
		/// </summary>
		public bool m_bIsAgree = true;


		public
		PtcC2GReq_GuildAgree() : base(3179)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_GuildAgree();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// The bool goes first under tag 1 even though it is declared second; the tags, not
			// declaration order, tie writer and reader together.
			os.pushdatatype(1, 0);
			os.marshal(m_bIsAgree);
			os.pushdatatype(2, 2);
			os.marshal(m_dwGuildID);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_bIsAgree = os.unmarshal_bool();
					break;
				case 2:
				    m_dwGuildID = os.unmarshal_uint();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			// Same length rule as every message here: consuming any byte count other than uSize
			// throws after the fields read so far are already set.
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 6302 with an ERankListType enum under tag 1 and a uint player ID under tag 2.
	/// </summary>
	public class PtcC2GReq_GetPlayerRank : Protocol
	{
		public ERankListType m_nListType;
		public uint m_dwPlayerID;


		public
		PtcC2GReq_GetPlayerRank() : base(6302)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_GetPlayerRank();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			os.pushdatatype(1, 4);
			// Same enum encoding as elsewhere in the file: cast to int and written as a compact
			// signed integer with kind 4.
			int tmp_nListType = (int)m_nListType;
			os.compact_sint32(tmp_nListType);
			os.pushdatatype(2, 2);
			os.marshal(m_dwPlayerID);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    int nListType = os.uncompact_sint32();
				    // Any decoded int is accepted by the cast, including values with no named
				    // ERankListType member.
				    m_nListType = (ERankListType)nListType;
					break;
				case 2:
				    m_dwPlayerID = os.unmarshal_uint();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override  void Proccess()
		{
		}
	}

	/// <summary>
	/// Message 90176 with a uint ID under tag 1 and a bool under tag 2.
	/// </summary>
	public class PtcC2GReq_EchoChromeFightMonsterResult : Protocol
	{

		public uint m_dwCurEchoChromeID;
		public bool m_bIsWin;


		public
		PtcC2GReq_EchoChromeFightMonsterResult() : base(90176)
		{
		}

		public override
		Protocol
		clone()
		{
			return new PtcC2GReq_EchoChromeFightMonsterResult();
		}
				
		public override
		OctetsStream
		marshal(OctetsStream os)
		{
			// Writes the uint with kind 2 and the bool with kind 0, matching the readers in cases
			// 1 and 2 of unmarshal.
			os.pushdatatype(1, 2);
			os.marshal(m_dwCurEchoChromeID);
			os.pushdatatype(2, 0);
			os.marshal(m_bIsWin);
			return os;
		}

		public override
		OctetsStream
		unmarshal(OctetsStream os, uint uSize)
		{
			int nOldPosition = os.position();

			while(os.position()-nOldPosition<uSize)
			{
				uint uTypeID = uint.MaxValue;
				byte btType = byte.MaxValue;
				os.popdatatype(ref uTypeID, ref btType);

				switch(uTypeID){
				case 1:
				    m_dwCurEchoChromeID = os.unmarshal_uint();
					break;
				case 2:
				    m_bIsWin = os.unmarshal_bool();
					break;
			default:
					switch(btType){
						case OctetsStream.TYPE_BYTE: os.pop_data(1); break;
						case OctetsStream.TYPE_SHORT: os.pop_data(2); break;
						case OctetsStream.TYPE_INT: os.pop_data(4); break;
						case OctetsStream.TYPE_LONG: os.pop_data(8); break;
						case OctetsStream.TYPE_COMPACTINT: os.uncompact_sint32(); break;
						case OctetsStream.TYPE_COMPACTUINT: os.uncompact_uint32(); break;
						case OctetsStream.TYPE_COMPACTLONG: os.uncompact_sint64(); break;
						default:
							ushort sSize;
							sSize = os.unmarshal_ushort();
							os.pop_data(sSize);
							break;
					}
				break;
				}
			}
			// The loop can overshoot uSize by at most the size of the last field or skipped
			// payload, and any overshoot or shortfall ends in this exception.
			if(os.position()-nOldPosition!=uSize) {
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Empty: nothing happens when this message is processed.
		/// </summary>
		public override  void Proccess()
		{
 
		}

	}
}
