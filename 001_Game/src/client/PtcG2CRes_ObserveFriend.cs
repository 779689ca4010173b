/*
 * Decodes the server's reply when observing a friend. It holds two EquipInfo objects, a
 * RelationInfo, an ERelationErrorType result, and several small numbers plus a guild name under
 * field ids 1 to 10. Nested objects and the name are filled in place, numbers are assigned, and
 * unknown ids are skipped by type code until uSize bytes are used. Proccess then passes the object
 * to the relation handler singleton.
 */
using System;
using Core;
using MuGame;
using Game;
namespace client
{
	namespace protocol
	{
		public class PtcG2CRes_ObserveFriend:Protocol
		{
		
			/// <summary>
			/// Both EquipInfo fields are distinct instances, so fields 1 and 2 fill separate
			/// objects.
			/// </summary>
			public EquipInfo m_oEquipInfo = new EquipInfo();
		
		public EquipInfo m_oHolyEquipInfo = new EquipInfo();
		
		public RelationInfo m_oFriendInfo = new RelationInfo();
		
		/// <summary>
		/// Travels as a compact signed 32-bit value (type code 4). The cast back on read does not
		/// check that the number is a defined ERelationErrorType member.
		/// </summary>
		public ERelationErrorType m_nResult;
		
		public ushort m_wFashion;
		
		public byte m_btVIPLevel;
		
		/// <summary>
		/// A byte buffer sent with type code 7, the same code as the nested objects, and filled in
		/// place by unmarshal.
		/// </summary>
		public Octets m_strGuildName = new Octets();
		
		public ushort m_wArenaRank;
		
		public byte m_btBraveLevel;
		
		public byte m_btTitle;
		
		/// <summary>
		/// Passes 6126 to the Protocol base.
		/// </summary>
		public PtcG2CRes_ObserveFriend():base(6126)
		{
			
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_ObserveFriend();
		}

		public override OctetsStream marshal(OctetsStream os)
		{ 
			os.pushdatatype(1,7);
			os.marshal(m_oEquipInfo);
			os.pushdatatype(2,7);
			os.marshal(m_oHolyEquipInfo);
			os.pushdatatype(3,7);
			os.marshal(m_oFriendInfo);
			os.pushdatatype(4,4);
			// Converted to int because compact_sint32 takes an int. For example, an enum value of
			// 3 goes out as compact 3.
			int __list_type = (int)m_nResult;
		os.compact_sint32(__list_type);
			os.pushdatatype(5,1);
			os.marshal( m_wFashion );
			os.pushdatatype(6,0);
			os.marshal( m_btVIPLevel );
			os.pushdatatype(7,7);
			os.marshal( m_strGuildName );
			os.pushdatatype(8,1);
			os.marshal( m_wArenaRank );
			os.pushdatatype(9,0);
			os.marshal( m_btBraveLevel );
			os.pushdatatype(10,0);
			os.marshal( m_btTitle );
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os,UInt32 uSize)
		{
			int startposition = os.position();
			while (os.position() - startposition < (int)uSize)
			{
				uint _id_ = 0xFFFFFFFF;
				byte _type_ = 0xFF;
				os.popdatatype( ref _id_, ref _type_ );	
				// Ids may come in any order. An id missing from the message leaves that field at
				// its prior value, which for a fresh instance is the type default or the empty
				// object created here.
				switch(_id_)
				{ 
				case 1:
					os.unmarshal(m_oEquipInfo);
					break;
				case 2:
					os.unmarshal(m_oHolyEquipInfo);
					break;
				case 3:
					os.unmarshal(m_oFriendInfo);
					break;
				case 4:
					// Reads the compact form written by marshal, then casts it to the enum.
					int __list_ = os.uncompact_sint32();
				m_nResult = (ERelationErrorType)__list_;
					break;
				case 5:
					m_wFashion = os.unmarshal_ushort();
					break;
				case 6:
					m_btVIPLevel = os.unmarshal_byte();
					break;
				case 7:
					os.unmarshal(m_strGuildName);
					break;
				case 8:
					m_wArenaRank = os.unmarshal_ushort();
					break;
				case 9:
					m_btBraveLevel = os.unmarshal_byte();
					break;
				case 10:
					m_btTitle = os.unmarshal_byte();
					break;
				default:
					switch(_type_)
					{
						case 0:
							os.pop_data(  Octets.TDR_INT8_LEN  );
							break;
						case 1:
							os.pop_data(  Octets.TDR_INT16_LEN  );
							break;
						case 2:
							os.pop_data(  Octets.TDR_INT32_LEN  );
							break;
						case 3:
							os.pop_data(  Octets.TDR_INT64_LEN  );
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
							ushort _len = os.unmarshal_ushort();
							os.pop_data(  _len  );
						}
						break;
					}
					break;
				}
			}
			// The loop stops at or beyond uSize, so inequality flags an overrun by the last field.
			if(os.position() - startposition != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
				Game.Logic.RoleRelation.Instance.OnMsgServerResObserverFriend(this);
		}

		}
	}
}
