/*
 * Defines network message types that each write a few public fields into an OctetsStream as
 * tagged, typed entries and read them back. Each class passes its message number to the Protocol
 * base constructor, and its clone returns a new instance of the same class with default fields
 * rather than a copy. Its marshal writes a tag and type header before each value. Its unmarshal
 * reads headers in a loop until at least uSize bytes past the start position have been consumed.
 * Recognized tags fill the matching field, and any other tag is skipped by the size its type code
 * implies. Three classes hand themselves from Proccess to a game-logic singleton, and the other
 * Proccess bodies are empty.
 */
using System;
using UnityEngine;
using Game.Logic;
namespace client.protocol
{
	/// <summary>
	/// Carries one CItemData record under tag 1 and passes itself to RoleBag when processed.
	/// </summary>
	public class PtcG2CNtf_GetNewItem : Protocol 
	{
		/// <summary>
		/// Created at construction because unmarshal fills this existing object in place rather
		/// than assigning a new one to the field.
		/// </summary>
		public client.protocol.CItemData m_oitem = new client.protocol.CItemData();


		/// <summary>
		/// Passes the message number 6338 to the Protocol base, so every instance, including those
		/// made by clone, carries the same number.
		/// </summary>
		public PtcG2CNtf_GetNewItem():base(6338) 
		{
		}

		/// <summary>
		/// Returns a new instance whose fields hold their defaults, not a copy of this one, so
		/// callers get an empty message to fill, for example through unmarshal.
		/// </summary>
		override public Protocol clone( )
		{
			return new PtcG2CNtf_GetNewItem();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// The type code here is the literal 7 rather than a DT member. In the skip switch
			// below, 7 matches no case from 0 to 6 and would go to the default branch, which reads
			// a ushort length.
			os.pushdatatype(1, 7);
			os.marshal(m_oitem);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		// Records where this message's body starts, so progress is measured from here and not from
		// the start of the stream.
		int begin_pos = os.position();
		// Reads one tagged entry per pass. With uSize 0 the loop never runs, nothing is read, and
		// the fields keep the values they already held.
		while( os.position()-begin_pos < uSize )
		{
			// Sentinel starting values. If popdatatype left them unchanged, the tag would match no
			// field and type 255 would fall into the length-prefixed default branch.
			uint tag = uint.MaxValue;
			byte type = 255;
			// Reads the entry header. The tag selects the field, and the type code decides how to
			// skip the value when the tag is not known.
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				// Reads into the existing m_oitem. If tag 1 appears twice, the second read goes
				// into the same object again.
				case 1:
					os.unmarshal(m_oitem);
					break;
				// Unknown tag: the value is consumed without being stored, which keeps the loop
				// positioned on the next header.
				default:
					switch( type )
					{
						// Type codes 0 through 3 are fixed widths of 1, 2, 4 and 8 bytes, skipped
						// with pop_data.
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
						// Codes 4 to 6 are variable-length integers. They are decoded only to move
						// past them, and the result is discarded.
						case 4:
						os.uncompact_sint32();
						break;
						case 5:
						os.uncompact_uint32();
						break;
						case 6:
						os.uncompact_sint64();
						break;
						// Any other code is read as a ushort length followed by that many bytes.
						// For example, a stored length of 10 makes pop_data skip the ten bytes
						// after it.
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		// The loop stops as soon as the offset reaches or passes uSize, so only an overshoot gets
		// here. For uSize 8, entries ending exactly at offset 8 pass, while a last entry ending at
		// 10 throws.
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		/// <summary>
		/// Called on a decoded instance and hands this object to the RoleBag singleton, whose
		/// handler reads m_oitem from it.
		/// </summary>
		override public void Proccess()
		{
		RoleBag.Instance.OnMsgServerNotifyNewItem(this);
		}
	}
	/// <summary>
	/// Carries two ushort values under tags 1 and 2 and forwards itself to the Achievement
	/// singleton when processed.
	/// </summary>
	public class PtcG2CNtf_AchieveNumChange : Protocol 
	{
		public ushort m_wAchieveID;
		public ushort m_wAchieveNum;


		public PtcG2CNtf_AchieveNumChange():base(6332) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcG2CNtf_AchieveNumChange();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// Each field gets its own header, so the reader matches values by tag and can accept
			// them in any order.
			os.pushdatatype(1, (int)DT.DT_USHORT);
			os.marshal(m_wAchieveID);
			os.pushdatatype(2, (int)DT.DT_USHORT);
			os.marshal(m_wAchieveNum);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		// The left side is an int difference and uSize is a uint. C# widens both to long for the
		// comparison, so a negative difference is not turned into a large unsigned value.
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				// The tag decides which field is set. A tag missing from the stream leaves its
				// field at its previous or default value.
				case 1:
					m_wAchieveID = os.unmarshal_ushort();
					break;
				case 2:
					m_wAchieveNum = os.unmarshal_ushort();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		// Rejects the message when the last entry ran past the declared body size.
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		// Passes itself to the Achievement singleton, whose handler reads m_wAchieveID and
		// m_wAchieveNum from this instance.
		Game.Logic.Achievement.Instance.OnMsgServerNtfAchieveNumChange(this);
		}
	}
	/// <summary>
	/// Holds a uint and a byte under tags 2 and 3. No field uses tag 1, so an entry tagged 1 would
	/// be skipped by its type code.
	/// </summary>
	public class PtcC2GRes_GemCompose : Protocol 
	{
		public uint m_dwGemID;
		public byte m_btOperType;


		public PtcC2GRes_GemCompose():base(2007) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GRes_GemCompose();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// Tag numbers start at 2 here. marshal and unmarshal must use the same numbers,
			// because the reader matches on tag and nothing else.
			os.pushdatatype(2, (int)DT.DT_UInt);
			os.marshal(m_dwGemID);
			os.pushdatatype(3, (int)DT.DT_BYTE);
			os.marshal(m_btOperType);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 2:
					// A uint under tag 2 goes to m_dwGemID, and the byte under tag 3 goes to
					// m_btOperType.
					m_dwGemID = os.unmarshal_uint();
					break;
				case 3:
					m_btOperType = os.unmarshal_byte();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		/// <summary>
		/// Empty: a received instance is decoded, but nothing acts on it here.
		/// </summary>
		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries a single byte under tag 1.
	/// </summary>
	public class PtcC2GReq_TowerAddTime : Protocol 
	{
		public byte m_btType;


		public PtcC2GReq_TowerAddTime():base(1180) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_TowerAddTime();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// The byte is written with type DT_BYTE. unmarshal_byte reads it back under tag 1.
			os.pushdatatype(1, (int)DT.DT_BYTE);
			os.marshal(m_btType);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// A repeated tag 1 overwrites the earlier value, so the last occurrence wins.
					m_btType = os.unmarshal_byte();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		/// <summary>
		/// Does nothing when a decoded instance is processed.
		/// </summary>
		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries six fields tagged 1 to 6: two uint ids, two Octets byte strings, a ulong and a uint
	/// count.
	/// </summary>
	public class PtcC2GReq_SendMail : Protocol 
	{
		public uint m_dwSenderID;
		public uint m_dwTargetID;
		/// <summary>
		/// Both Octets fields are created at construction so that unmarshal can fill them in place.
		/// </summary>
		public client.protocol.Octets m_strTitle = new client.protocol.Octets();
		public client.protocol.Octets m_strContent = new client.protocol.Octets();
		public ulong m_qwUniqID;
		public uint m_dwCount;


		public PtcC2GReq_SendMail():base(1063) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_SendMail();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// Fields are written in tag order 1 to 6. The reader does not need that order, since
			// it dispatches on each tag.
			os.pushdatatype(1, (int)DT.DT_UInt);
			os.marshal(m_dwSenderID);
			os.pushdatatype(2, (int)DT.DT_UInt);
			os.marshal(m_dwTargetID);
			os.pushdatatype(3, (int)DT.DT_OCTETS);
			os.marshal(m_strTitle);
			os.pushdatatype(4, (int)DT.DT_OCTETS);
			os.marshal(m_strContent);
			os.pushdatatype(5, (int)DT.DT_ULONG);
			os.marshal(m_qwUniqID);
			os.pushdatatype(6, (int)DT.DT_UInt);
			os.marshal(m_dwCount);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					m_dwSenderID = os.unmarshal_uint();
					break;
				case 2:
					m_dwTargetID = os.unmarshal_uint();
					break;
				case 3:
					// The title and content for tags 3 and 4 are read into the Octets objects the
					// fields already hold, not into new objects.
					os.unmarshal(m_strTitle);
					break;
				case 4:
					os.unmarshal(m_strContent);
					break;
				case 5:
					// Tag 5 is read as a ulong, matching the DT_ULONG header marshal writes for
					// it.
					m_qwUniqID = os.unmarshal_ulong();
					break;
				case 6:
					m_dwCount = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		/// <summary>
		/// Empty: fields are decoded but not handled here.
		/// </summary>
		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries one Octets text under tag 2. No other tag is recognized.
	/// </summary>
	public class PtcC2GReq_SearchAuctionItem : Protocol 
	{
		public client.protocol.Octets m_strText = new client.protocol.Octets();


		public PtcC2GReq_SearchAuctionItem():base(1106) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_SearchAuctionItem();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// Only tag 2 is written, so a reader of this layout sees a single entry.
			os.pushdatatype(2, (int)DT.DT_OCTETS);
			os.marshal(m_strText);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 2:
					// Each tag 2 entry refills the same Octets object that m_strText already
					// holds.
					os.unmarshal(m_strText);
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries a uint under tag 1, a bool under tag 2 and a uint count under tag 3.
	/// </summary>
	public class PtcC2GReq_RaidEctype : Protocol 
	{
		public uint m_dwEctypeID;
		public bool m_bGoldCard;
		public uint m_dwCount;


		public PtcC2GReq_RaidEctype():base(1080) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_RaidEctype();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_UInt);
			os.marshal(m_dwEctypeID);
			// The bool has its own type code, DT_BOOL, and is read back with unmarshal_bool under
			// tag 2.
			os.pushdatatype(2, (int)DT.DT_BOOL);
			os.marshal(m_bGoldCard);
			os.pushdatatype(3, (int)DT.DT_UInt);
			os.marshal(m_dwCount);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					m_dwEctypeID = os.unmarshal_uint();
					break;
				case 2:
					// Tags 1 and 3 are both uints. Only the tag tells them apart, so swapping the
					// tags would swap m_dwEctypeID and m_dwCount.
					m_bGoldCard = os.unmarshal_bool();
					break;
				case 3:
					m_dwCount = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		/// <summary>
		/// No processing is done for this message.
		/// </summary>
		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries one uint under tag 1.
	/// </summary>
	public class PtcC2GReq_PetRest : Protocol 
	{
		public uint m_dwPetID;


		public PtcC2GReq_PetRest():base(1052) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_PetRest();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_UInt);
			os.marshal(m_dwPetID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// Tag 1 fills m_dwPetID, and every other tag is skipped.
					m_dwPetID = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Has no fields. marshal writes nothing, and unmarshal only skips whatever entries fall within
	/// uSize.
	/// </summary>
	public class PtcC2GReq_NextRoom : Protocol 
	{

		public PtcC2GReq_NextRoom():base(1029) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_NextRoom();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// Nothing is written, so this method adds zero bytes to the stream.
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			// With no known tags, every entry goes to the default branch and is discarded. An
			// empty body with uSize 0 reads nothing and passes the size check.
			switch( tag )
			{
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries an Octets name under tag 1, the ushort m_wMkaeType under tag 2 and a uint player id
	/// under tag 3.
	/// </summary>
	public class PtcC2GReq_MakeRelation : Protocol 
	{
		/// <summary>
		/// Created at construction because unmarshal fills it in place under tag 1.
		/// </summary>
		public client.protocol.Octets m_strPlayerName = new client.protocol.Octets();
		public ushort m_wMkaeType;
		public uint m_dwPlayerID;


		public PtcC2GReq_MakeRelation():base(6106) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_MakeRelation();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// The byte-string name comes first, under tag 1. Order still does not matter to the
			// reader, which switches on tag.
			os.pushdatatype(1, (int)DT.DT_OCTETS);
			os.marshal(m_strPlayerName);
			os.pushdatatype(2, (int)DT.DT_USHORT);
			os.marshal(m_wMkaeType);
			os.pushdatatype(3, (int)DT.DT_UInt);
			os.marshal(m_dwPlayerID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					os.unmarshal(m_strPlayerName);
					break;
				case 2:
					// Tag 2 is read as a ushort, matching the DT_USHORT header marshal writes.
					m_wMkaeType = os.unmarshal_ushort();
					break;
				case 3:
					m_dwPlayerID = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries one uint under tag 1.
	/// </summary>
	public class PtcC2GReq_KickTeam : Protocol 
	{
		public uint m_dwKickPlayerID;


		public PtcC2GReq_KickTeam():base(2110) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_KickTeam();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_UInt);
			os.marshal(m_dwKickPlayerID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// Only tag 1 is kept. Any extra entries are skipped by their type code.
					m_dwKickPlayerID = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries one uint under tag 1.
	/// </summary>
	public class PtcC2GReq_GuildInvite : Protocol 
	{
		public uint m_dwInviteID;


		public PtcC2GReq_GuildInvite():base(3177) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_GuildInvite();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_UInt);
			os.marshal(m_dwInviteID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// A message that arrives without tag 1 leaves m_dwInviteID at its previous or
					// default value.
					m_dwInviteID = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Has no fields, like PtcC2GReq_NextRoom. Encoding writes nothing, and decoding only skips.
	/// </summary>
	public class PtcC2GReq_GuildBonfireSignin : Protocol 
	{

		public PtcC2GReq_GuildBonfireSignin():base(3206) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_GuildBonfireSignin();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// Returns the stream unchanged.
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries a single byte under tag 1.
	/// </summary>
	public class PtcC2GReq_ImpLevelUp : Protocol 
	{
		public byte m_btID;


		public PtcC2GReq_ImpLevelUp():base(2140) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_ImpLevelUp();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_BYTE);
			os.marshal(m_btID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// The byte written under DT_BYTE is read back with unmarshal_byte.
					m_btID = os.unmarshal_byte();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries a ulong under tag 1 and a bool under tag 2. Its number, 90277, is one less than that
	/// of PtcG2CRes_DecomposeHolyEquip.
	/// </summary>
	public class PtcC2GReq_DecomposeHolyEquip : Protocol 
	{
		public ulong m_qwGuid;
		public bool m_bInBag;


		public PtcC2GReq_DecomposeHolyEquip():base(90277) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_DecomposeHolyEquip();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// The ulong goes first with type DT_ULONG, followed by the bool with DT_BOOL.
			os.pushdatatype(1, (int)DT.DT_ULONG);
			os.marshal(m_qwGuid);
			os.pushdatatype(2, (int)DT.DT_BOOL);
			os.marshal(m_bInBag);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// Tag 1 fills m_qwGuid and tag 2 fills m_bInBag, whatever order they arrive
					// in.
					m_qwGuid = os.unmarshal_ulong();
					break;
				case 2:
					m_bInBag = os.unmarshal_bool();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries a ulong under tag 2 and an Octets byte string under tag 1.
	/// </summary>
	public class PtcC2GReq_ConfirmCharge : Protocol 
	{
		public ulong m_qwOrderID;
		public client.protocol.Octets m_strClientSec = new client.protocol.Octets();


		public PtcC2GReq_ConfirmCharge():base(3029) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_ConfirmCharge();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// marshal writes m_strClientSec as tag 1 before m_qwOrderID as tag 2, the reverse of
			// the field declaration order. The tags, not the declarations, fix the layout.
			os.pushdatatype(1, (int)DT.DT_OCTETS);
			os.marshal(m_strClientSec);
			os.pushdatatype(2, (int)DT.DT_ULONG);
			os.marshal(m_qwOrderID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// Fills the existing Octets object that m_strClientSec holds.
					os.unmarshal(m_strClientSec);
					break;
				case 2:
					m_qwOrderID = os.unmarshal_ulong();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries a single EMsgResult code under tag 1 and passes itself to RoleHolyEquip when
	/// processed.
	/// </summary>
	public class PtcG2CRes_DecomposeHolyEquip : Protocol 
	{
		public EMsgResult m_nResult;


		public PtcG2CRes_DecomposeHolyEquip():base(90278) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcG2CRes_DecomposeHolyEquip();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			// The enum is cast to int and sent as a compact signed 32-bit integer under DT_INT,
			// not at a fixed width.
			os.pushdatatype(1, (int)DT.DT_INT);
			int tmp_m_nResult = (int)m_nResult;
			os.compact_sint32(tmp_m_nResult);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			// Holds the raw decoded integer before it is converted to the enum.
			int temp;
			ushort size;
			switch( tag )
			{
				case 1:
					temp = os.uncompact_sint32();
					// A C# enum cast accepts any integer, including values with no named
					// EMsgResult member, so the handler receives the code exactly as decoded.
					m_nResult = (EMsgResult)temp;
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		// Hands this instance to the RoleHolyEquip singleton, whose handler reads m_nResult from
		// it.
		RoleHolyEquip.Instance.OnMsgServerResDecomposeHolyEquip(this);
		}
	}
	/// <summary>
	/// Carries one ulong under tag 1.
	/// </summary>
	public class PtcC2GReq_PutOffHolyEquip : Protocol 
	{
		public ulong m_qwguid;


		public PtcC2GReq_PutOffHolyEquip():base(90265) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_PutOffHolyEquip();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_ULONG);
			os.marshal(m_qwguid);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// Tag 1 is read as a ulong to match the DT_ULONG header written by marshal.
					m_qwguid = os.unmarshal_ulong();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		override public void Proccess()
		{
		}
	}
	/// <summary>
	/// Carries one uint under tag 1.
	/// </summary>
	public class PtcC2GReq_CancelDeleteChar : Protocol 
	{
		public uint m_dwRoleID;


		public PtcC2GReq_CancelDeleteChar():base(1014) 
		{
		}

		override public Protocol clone( )
		{
			return new PtcC2GReq_CancelDeleteChar();
		}

		override public OctetsStream marshal( OctetsStream os)
		{
			os.pushdatatype(1, (int)DT.DT_UInt);
			os.marshal(m_dwRoleID);
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os,uint uSize)
		{
		int begin_pos = os.position();
		while( os.position()-begin_pos < uSize )
		{
			uint tag = uint.MaxValue;
			byte type = 255;
			os.popdatatype(ref tag,ref type);
			ushort size;
			switch( tag )
			{
				case 1:
					// Tag 1 fills m_dwRoleID, and any other tag is skipped by its type code.
					m_dwRoleID = os.unmarshal_uint();
					break;
				default:
					switch( type )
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
						default://octetsStream
						size = os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
			}
		}
		if(os.position()-begin_pos!=uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		//end unmarshal

			return os;
		}

		/// <summary>
		/// Empty, like the other request messages here: decoding succeeds, and no handler runs.
		/// </summary>
		override public void Proccess()
		{
		}
	}
}
