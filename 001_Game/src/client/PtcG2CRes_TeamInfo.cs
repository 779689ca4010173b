/*
 * Server message describing a team. It holds chapter, stage and difficulty indexes as single bytes
 * (ids 1 to 3), a 32-bit leader ID (id 4) and a TeamMemberInfo list (id 5). unmarshal matches each
 * tag by id, so order doesn't matter, and skips unknown ids by type code until uSize bytes are
 * consumed. Proccess then forwards the message to Team.Instnace.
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
		public class PtcG2CRes_TeamInfo:Protocol
		{
		
			public byte m_btChapterIndex;
		
		public byte m_btStageIndex;
		
		public byte m_btDiffIndex;
		
		/// <summary>
		/// Written with type code 2, the fixed 32-bit width, and read back with unmarshal_uint.
		/// </summary>
		public UInt32 m_dwLeaderID;
		
		/// <summary>
		/// Filled in place by the generic list reader. A clone starts with its own empty list.
		/// </summary>
		public List<TeamMemberInfo> m_oVecMemberInfo = new List<TeamMemberInfo>();
		
		/// <summary>
		/// Passes 2101 to the Protocol base.
		/// </summary>
		public PtcG2CRes_TeamInfo():base(2101)
		{
			
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_TeamInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{ 
			// Each scalar is preceded by a tag whose type code matches its width: 0 for the bytes,
			// 2 for the leader ID.
			os.pushdatatype(1,0);
			os.marshal( m_btChapterIndex );
			os.pushdatatype(2,0);
			os.marshal( m_btStageIndex );
			os.pushdatatype(3,0);
			os.marshal( m_btDiffIndex );
			os.pushdatatype(4,2);
			os.marshal( m_dwLeaderID );
			// The member list is last and uses type code 7, so an older reader that doesn't know
			// id 5 skips it by length.
			os.pushdatatype(5,7);
			os.marshal<TeamMemberInfo>(m_oVecMemberInfo);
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
				// Any field missing from the message keeps its previous value, 0 or an empty list
				// on a fresh instance.
				switch(_id_)
				{ 
				case 1:
					m_btChapterIndex = os.unmarshal_byte();
					break;
				case 2:
					m_btStageIndex = os.unmarshal_byte();
					break;
				case 3:
					m_btDiffIndex = os.unmarshal_byte();
					break;
				case 4:
					m_dwLeaderID = os.unmarshal_uint();
					break;
				case 5:
					os.unmarshal<TeamMemberInfo>(m_oVecMemberInfo);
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
			// Rejects a message whose fields consumed more than uSize bytes.
			if(os.position() - startposition != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
				Team.Instnace.OnMsgServerNotifyTeamInfo(this);
		}

		}
	}
}
