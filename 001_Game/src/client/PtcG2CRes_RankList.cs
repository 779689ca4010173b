/*
 * Server reply with one page of a ranking. Field 1 is a RankListNode list, 2 the page byte, 3 an
 * item-count byte and 4 the list type as a compact signed integer. unmarshal reads fields by id in
 * any order and skips the rest by type code within uSize bytes. Proccess hands the message to the
 * ranking list handler singleton.
 */
using System;
using System.Collections.Generic;
using Core;
using MuGame;
using Game;
namespace client
{
	namespace protocol
	{
		public class PtcG2CRes_RankList:Protocol
		{
		
			public byte m_btPage;
		
		/// <summary>
		/// Sent and read separately from the list. The decoder never compares it with the number of
		/// entries in m_oVecRList.
		/// </summary>
		public byte m_btItemCount;
		
		/// <summary>
		/// Cast from the decoded int without a range check, so the value may not be a named
		/// ERankListType member.
		/// </summary>
		public ERankListType m_nListType;
		
		public List<RankListNode> m_oVecRList = new List<RankListNode>();
		
		/// <summary>
		/// Passes 6301 to the Protocol base.
		/// </summary>
		public PtcG2CRes_RankList():base(6301)
		{
			
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_RankList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{ 
			// The list goes first as field 1, with type code 7 for length-prefixed data.
			os.pushdatatype(1,7);
			os.marshal<RankListNode>(m_oVecRList);
			os.pushdatatype(2,0);
			os.marshal( m_btPage );
			os.pushdatatype(3,0);
			os.marshal( m_btItemCount );
			os.pushdatatype(4,4);
			// The enum becomes an int for compact_sint32. A value of 2, say, is written as compact
			// 2.
			int __list_type = (int)m_nListType;
		os.compact_sint32(__list_type);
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
				switch(_id_)
				{ 
				case 1:
					os.unmarshal<RankListNode>(m_oVecRList);
					break;
				case 2:
					m_btPage = os.unmarshal_byte();
					break;
				case 3:
					m_btItemCount = os.unmarshal_byte();
					break;
				case 4:
					// Mirrors marshal: reads the compact int, then casts it back to ERankListType.
					int __list_ = os.uncompact_sint32();
				m_nListType = (ERankListType)__list_;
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
			// Only an overrun of uSize can reach this throw, since the loop runs until the count
			// is met.
			if(os.position() - startposition != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
				Game.Logic.RankingList.Instance.OnMsgServerResRankList(this);
		}

		}
	}
}
