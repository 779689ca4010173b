/*
 * Defines client protocol records for ranking entries, pet bosses, item details, guild battle
 * pairs, fighter positions, equipment lists, instance flags and treasure defenders, each of which
 * can write itself to an OctetsStream and read itself back. Encoding emits each field as a
 * pushdatatype header carrying a tag and a datatype code, followed by the value, in ascending tag
 * order. Decoding loops over headers until exactly uSize bytes have been consumed, fills the
 * fields whose tag it knows, and skips any other tag by the size its datatype code implies, so a
 * body with extra fields still decodes. The codes written here are 0 for one-byte values, 1 for
 * two-byte, 2 for four-byte, and 7 for Octets and lists, which the skip path reads as a ushort
 * length followed by that many bytes.
 */
using System;
using System.Collections.Generic;
 
namespace client.protocol
{
	/// <summary>
	/// One ranking entry: eight fields under tags 1 to 8, with the player name as Octets and the
	/// rest as fixed-width integers.
	/// </summary>
	public class RankListNode : Marshal
	{
		public	Octets	m_strPlayerName = new Octets();
		public	uint	m_dwPlayerID;
		public	uint	m_dwPlayerValue;
		public	byte	m_btPlayerLevel;
		public	ushort	m_wPlayerProfession;
		public	uint	m_dwPlayerFightPower;
		public	uint	m_dwPlayerCompetitive;
		public	byte	m_btPlayerOnline;
		/// <summary>
		/// Returns a new instance with default field values; nothing is copied from this object.
		/// </summary>
		public override Marshal clone()
		{
			return new RankListNode();
		}
		/// <summary>
		/// The datatype code given to each header must match the width of the value that follows (0
		/// for byte, 1 for ushort, 2 for uint, 7 for Octets), because a reader that lacks the tag
		/// skips it by that code alone.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,7);
			os.marshal(m_strPlayerName);
			os.pushdatatype(2,2);
			os.marshal(m_dwPlayerID);
			os.pushdatatype(3,2);
			os.marshal(m_dwPlayerValue);
			os.pushdatatype(4,0);
			os.marshal(m_btPlayerLevel);
			os.pushdatatype(5,1);
			os.marshal(m_wPlayerProfession);
			os.pushdatatype(6,2);
			os.marshal(m_dwPlayerFightPower);
			os.pushdatatype(7,2);
			os.marshal(m_dwPlayerCompetitive);
			os.pushdatatype(8,0);
			os.marshal(m_btPlayerOnline);
			return os;
		}
		/// <summary>
		/// Reads headers and values until the bytes read since entry reach uSize. Tags may arrive
		/// in any order, a tag absent from the body leaves its field unchanged, and a repeated
		/// scalar tag overwrites the earlier value.
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	// Progress is measured from this start position, so the record can sit anywhere inside
           	// a larger stream.
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	// Preset to values that match no case: if popdatatype leaves them unset, tag
            	// 0xffffffff goes to the unknown-tag path and datatype 0xff reaches the
            	// length-prefixed skip.
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	// A known tag is read with its own field's reader whatever datatype code arrived
            	// with it. The wire code is consulted only for tags this class does not handle.
            	switch(tag)
                {
                		case 1:{os.unmarshal(m_strPlayerName);}break;
						case 2:{m_dwPlayerID = os.unmarshal_uint();}break;
						case 3:{m_dwPlayerValue = os.unmarshal_uint();}break;
						case 4:{m_btPlayerLevel = os.unmarshal_byte();}break;
						case 5:{m_wPlayerProfession = os.unmarshal_ushort();}break;
						case 6:{m_dwPlayerFightPower = os.unmarshal_uint();}break;
						case 7:{m_dwPlayerCompetitive = os.unmarshal_uint();}break;
						case 8:{m_btPlayerOnline = os.unmarshal_byte();}break;
                    // Unknown tag: the value is consumed and discarded, so the stream stays
                    // aligned on the next header.
                    default:
                    {
               		 		// Codes 0 to 3 are fixed widths of 1, 2, 4 and 8 bytes. Codes 4 to 6
               		 		// are variable-length compact integers, whose readers are called only
               		 		// to move the stream past them.
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  // Any other code, including 7, is skipped as a ushort length
		          	        		  // followed by that many bytes; a length of 5, for example,
		          	        		  // makes pop_data skip 5 bytes after the length itself.
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            // The loop exits once at least uSize bytes are read, so this check catches a last
            // field that ran past the end. For example, with uSize 10 and a four-byte field
            // starting at offset 8, the offset reaches 12 and the method throws.
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// Three one-byte fields under tags 1 to 3. The two bools use datatype 0, the same one-byte
	/// code as the byte index.
	/// </summary>
	public class NewPetBossInfo : Marshal
	{
		public	byte	m_btBossIndex;
		public	bool	m_bCanFight;
		public	bool	m_bCanSweep;
		public override Marshal clone()
		{
			return new NewPetBossInfo();
		}
		/// <summary>
		/// Writes tags 1 to 3 in order, each under code 0, so a reader without these tags skips
		/// each value as exactly one byte.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,0);
			os.marshal(m_btBossIndex);
			os.pushdatatype(2,0);
			os.marshal(m_bCanFight);
			os.pushdatatype(3,0);
			os.marshal(m_bCanSweep);
			return os;
		}
		/// <summary>
		/// Follows the same tag-driven loop as the other records, with tags other than 1 to 3
		/// skipped by their datatype code.
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		case 1:{m_btBossIndex = os.unmarshal_byte();}break;
						case 2:{m_bCanFight = os.unmarshal_bool();}break;
						case 3:{m_bCanSweep = os.unmarshal_bool();}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            // An empty body with uSize 0 skips the loop and passes this check, leaving all three
            // fields at their defaults.
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// Record with no fields: encode writes nothing, and decode discards whatever body it is given.
	/// </summary>
	public class ItemDetail_Invalid : Marshal
	{
		public override Marshal clone()
		{
			return new ItemDetail_Invalid();
		}
		public override OctetsStream encode(OctetsStream os)
		{
			// No headers are written, so the encoded body is zero bytes long.
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	// This switch tests only the datatype because the class handles no tags. Every
            	// field in the body is skipped by its size.
            	switch(datatype)
				{
				case 0:{
					  os.pop_data(1);
				}break;
					case 1:{
					  os.pop_data(2);
				}break;
					case 2:{
					  os.pop_data(4);
				}break;
					case 3:{
					  os.pop_data(8);
				}break;
					       case 4:{os.uncompact_sint32();}break;
				  case 5:{os.uncompact_uint32();}break;
				  case 6:{os.uncompact_sint64();}break;
			  default:
					{
		       		  ushort datalen = os.unmarshal_ushort();
		       		  os.pop_data(datalen);
					}break;
				}
            }
            // The discarded body must still end exactly at uSize, so a skipped field that overruns
            // it throws here too.
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// Item detail with two uint lists and two scalar fields. The lists go under datatype 7 and
	/// pass through the stream's list overloads.
	/// </summary>
	public class ItemDetail_HolyEquip : Marshal
	{
		/// <summary>
		/// Created with the object because decode fills this same instance in place rather than
		/// assigning a new list.
		/// </summary>
		public	List<uint>	m_oVecRandAttrs = new List<uint>();
		public	byte	m_btBoostLvl;
		public	uint	m_dwBornSkillID;
		public 	List<uint>	m_oVecHolySkillBooks = new List<uint>();
		public override Marshal clone()
		{
			return new ItemDetail_HolyEquip();
		}
		/// <summary>
		/// Tags alternate between list and scalar: 1 is a list, 2 a byte, 3 a uint and 4 a list.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,7);
			os.marshal(m_oVecRandAttrs);
			os.pushdatatype(2,0);
			os.marshal(m_btBoostLvl);
			os.pushdatatype(3,2);
			os.marshal(m_dwBornSkillID);
			os.pushdatatype(4,7);
			os.marshal(m_oVecHolySkillBooks);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		// The existing List is handed to unmarshal, and the field is never
                		// reassigned, so references to it held elsewhere see the decoded data.
                		case 1:{os.unmarshal(m_oVecRandAttrs);}break;
						case 2:{m_btBoostLvl = os.unmarshal_byte();}break;
						case 3:{m_dwBornSkillID = os.unmarshal_uint();}break;
						// Tag 4 is read into the second list the same way as tag 1.
						case 4:{os.unmarshal(m_oVecHolySkillBooks);}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// Two guild ids with their Octets names under tags 1 to 4, plus a bool under tag 5.
	/// </summary>
	public class GuildBattleTeam : Marshal
	{
		public	uint	m_dwGuildID1;
		public	Octets	m_strGuildName1 = new Octets();
		public	uint	m_dwGuildID2;
		public	Octets	m_strGuildName2 = new Octets();
		/// <summary>
		/// Defaults to true, so decoding a body without tag 5 into a fresh instance leaves it true
		/// rather than false.
		/// </summary>
		public	bool	m_bWinnerGroup = true;
		public override Marshal clone()
		{
			return new GuildBattleTeam();
		}
		/// <summary>
		/// Each id header is followed by the matching name header, and the bool comes last under
		/// the one-byte code 0.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,2);
			os.marshal(m_dwGuildID1);
			os.pushdatatype(2,7);
			os.marshal(m_strGuildName1);
			os.pushdatatype(3,2);
			os.marshal(m_dwGuildID2);
			os.pushdatatype(4,7);
			os.marshal(m_strGuildName2);
			os.pushdatatype(5,0);
			os.marshal(m_bWinnerGroup);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		case 1:{m_dwGuildID1 = os.unmarshal_uint();}break;
						case 2:{os.unmarshal(m_strGuildName1);}break;
						case 3:{m_dwGuildID2 = os.unmarshal_uint();}break;
						case 4:{os.unmarshal(m_strGuildName2);}break;
						// A bool read here replaces the default true.
						case 5:{m_bWinnerGroup = os.unmarshal_bool();}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// An id and two float coordinates under tags 1 to 3.
	/// </summary>
	public class FighterPosInfo : Marshal
	{
		public	uint	m_dwID;
		public	float	m_fposX;
		public	float	m_fposY;
		public override Marshal clone()
		{
			return new FighterPosInfo();
		}
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,2);
			os.marshal(m_dwID);
			// Floats are written under datatype 2, the same four-byte code as uint, so a reader
			// that lacks the tag skips four bytes.
			os.pushdatatype(2,2);
			os.marshal(m_fposX);
			os.pushdatatype(3,2);
			os.marshal(m_fposY);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		case 1:{m_dwID = os.unmarshal_uint();}break;
						// Tags 2 and 3 are read as floats whatever code arrived with them, as with
						// every known tag.
						case 2:{m_fposX = os.unmarshal_float();}break;
						case 3:{m_fposY = os.unmarshal_float();}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// Wraps one list of CItemData under tag 1.
	/// </summary>
	public class EquipInfo : Marshal
	{
		public	List<CItemData>	m_oVecEquipInfo = new List<CItemData>();
		public override Marshal clone()
		{
			return new EquipInfo();
		}
		public override OctetsStream encode(OctetsStream os)
		{
			// The list goes under datatype 7, so a reader that lacks tag 1 takes the skip path,
			// which reads a ushort length and jumps that many bytes.
			os.pushdatatype(1,7);
			os.marshal<CItemData>(m_oVecEquipInfo);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		// The generic unmarshal fills the existing list instance in place.
                		case 1:{os.unmarshal<CItemData>(m_oVecEquipInfo);}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// A uint under tag 1 and a bool under tag 2.
	/// </summary>
	public class EctypeDouble : Marshal
	{
		public	uint	m_dwType;
		public	bool	m_bIsDouble;
		public override Marshal clone()
		{
			return new EctypeDouble();
		}
		/// <summary>
		/// The uint uses code 2 and the bool uses code 0, matching their widths of four bytes and
		/// one byte.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,2);
			os.marshal(m_dwType);
			os.pushdatatype(2,0);
			os.marshal(m_bIsDouble);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		case 1:{m_dwType = os.unmarshal_uint();}break;
						// Only tags 1 and 2 are stored; any other tag is skipped by the switch
						// below.
						case 2:{m_bIsDouble = os.unmarshal_bool();}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// A uint id under tag 1 and a one-byte flag under tag 2. The flag is a byte rather than a
	/// bool, but both share datatype 0.
	/// </summary>
	public class DevilEctypeInfo : Marshal
	{
		public	uint	m_dwChallengeID;
		public	byte	m_btIsPass;
		public override Marshal clone()
		{
			return new DevilEctypeInfo();
		}
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,2);
			os.marshal(m_dwChallengeID);
			os.pushdatatype(2,0);
			os.marshal(m_btIsPass);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		case 1:{m_dwChallengeID = os.unmarshal_uint();}break;
						// Read as a raw byte, so any value from 0 to 255 is kept as sent.
						case 2:{m_btIsPass = os.unmarshal_byte();}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
	
	/// <summary>
	/// Seven fields under tags 1 to 7: five uints, an Octets name under code 7 and a byte position
	/// index under code 0.
	/// </summary>
	public class ClientTreasureDefenser : Marshal
	{
		public	uint	m_dwRoleID;
		public	Octets	m_strName = new Octets();
		public	uint	m_dwProfession;
		public	uint	m_dwLevel;
		public	uint	m_dwPower;
		public	byte	m_btPosIndex;
		public	uint	m_dwDefenseStartTime;
		public override Marshal clone()
		{
			return new ClientTreasureDefenser();
		}
		/// <summary>
		/// Fields are written in tag order, with the name second and the one-byte index sixth.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,2);
			os.marshal(m_dwRoleID);
			os.pushdatatype(2,7);
			os.marshal(m_strName);
			os.pushdatatype(3,2);
			os.marshal(m_dwProfession);
			os.pushdatatype(4,2);
			os.marshal(m_dwLevel);
			os.pushdatatype(5,2);
			os.marshal(m_dwPower);
			os.pushdatatype(6,0);
			os.marshal(m_btPosIndex);
			os.pushdatatype(7,2);
			os.marshal(m_dwDefenseStartTime);
			return os;
		}
		public override OctetsStream decode(OctetsStream os, uint uSize)
        {
           	int beginpos = os.position();
            while ( os.position() - beginpos < uSize )
            {
            	uint tag = 0xffffffff;
            	byte datatype = 0xff;
            	os.popdatatype(ref tag, ref datatype);
            	switch(tag)
                {
                		case 1:{m_dwRoleID = os.unmarshal_uint();}break;
						// The name is decoded into the existing Octets object rather than a new
						// one.
						case 2:{os.unmarshal(m_strName);}break;
						case 3:{m_dwProfession = os.unmarshal_uint();}break;
						case 4:{m_dwLevel = os.unmarshal_uint();}break;
						case 5:{m_dwPower = os.unmarshal_uint();}break;
						// A single byte, so this index is limited to 0 to 255.
						case 6:{m_btPosIndex = os.unmarshal_byte();}break;
						case 7:{m_dwDefenseStartTime = os.unmarshal_uint();}break;
                    default:
                    {
               		 		switch(datatype)
							{
							case 0:{
            					  os.pop_data(1);
							}break;
           					case 1:{
           					  os.pop_data(2);
							}break;
           					case 2:{
           					  os.pop_data(4);
							}break;
           						case 3:{
           					  os.pop_data(8);
							}break;
           				         				  case 4:{os.uncompact_sint32();}break;
						  case 5:{os.uncompact_uint32();}break;
						  case 6:{os.uncompact_sint64();}break;
              				  default:
									{
		          	        		  ushort datalen = os.unmarshal_ushort();
		          	                  os.pop_data(datalen);
               						}break;
            				}
            		}break;
            	}
            }
            // As in the other records, reading a total other than uSize bytes throws. Fields
            // already decoded by then keep their new values, because each was assigned as it was
            // read.
            if ( os.position() - beginpos != uSize ) throw new System.Exception("Error Data OR Protocol!" );
            return os;
        }
	}
}
