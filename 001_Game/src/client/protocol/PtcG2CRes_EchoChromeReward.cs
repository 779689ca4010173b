/*
 * Holds message 90179, made of a result code and two lists of uint values, item ids and item
 * counts. marshal writes the result as a compact signed integer under tag 1 and the lists under
 * tags 2 and 3. unmarshal restores them by tag and skips unknown tags. Proccess passes the
 * instance to Game.Logic.Echochrome.Instance.OnMsgServerResEchochromeReward.
 */
namespace client.protocol {
using System;
using System.Collections.Generic;

public class PtcG2CRes_EchoChromeReward : Protocol {
	public EMsgResult m_nResult;
	/// <summary>
	/// The two lists are separate fields, and nothing in marshal or unmarshal checks that their
	/// lengths match.
	/// </summary>
	public List<uint> m_oVecItemID = new List<uint>();
	public List<uint> m_oVecItemNum = new List<uint>();
   public override void Proccess()
   {
       Game.Logic.Echochrome.Instance.OnMsgServerResEchochromeReward(this);
   }
	
	public PtcG2CRes_EchoChromeReward() : base(90179){
	}

	public override Protocol clone() {
		return new PtcG2CRes_EchoChromeReward();
	}

	public override OctetsStream marshal(OctetsStream os) {
		os.pushdatatype(1, OctetsStream.TYPE_VAR32);
		int _v_m_nResult = (int)m_nResult;
		os.compact_sint32(_v_m_nResult);
		
		// Both lists use raw type code 7. The tags 2 and 3 are what tell them apart when they are
		// read.
		os.pushdatatype(2, 7);
		os.marshal(m_oVecItemID);
		
		os.pushdatatype(3, 7);
		os.marshal(m_oVecItemNum);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
		
		int size_pos = os.position();
		while(os.position()-size_pos < uSize) {
			uint tg = uint.MaxValue;
			byte type = byte.MaxValue;
			
			os.popdatatype(ref tg,ref type);
			switch(tg) {
			case 1:
			{
				// The decoded integer is cast to EMsgResult without a range check.
				int _e_m_nResult = os.uncompact_sint32();
				m_nResult = (EMsgResult)_e_m_nResult;
			}
				break;
			case 2:
				os.unmarshal(m_oVecItemID);
				break;
			case 3:
				os.unmarshal(m_oVecItemNum);
				break;
			default:
				{
					switch(type) {
					case OctetsStream.TYPE_INT8:
						os.pop_data(1);
						break;
					case OctetsStream.TYPE_INT16:
						os.pop_data(2);
						break;
					case OctetsStream.TYPE_INT32:
						os.pop_data(4);
						break;
					case OctetsStream.TYPE_INT64:
						os.pop_data(8);
						break;
					case OctetsStream.TYPE_VAR32:
						os.uncompact_sint32();
						break;
					case OctetsStream.TYPE_UNSIGNED_VAR32:
						os.uncompact_uint32();
						break;
					case OctetsStream.TYPE_VAR64:
						os.uncompact_sint64();
						break;
					default:
						{
							ushort ul = os.unmarshal_ushort();
							os.pop_data(ul);
						}
						break;
					}
				}
				break;
			}
		}
		// This throws whenever the consumed bytes differ from uSize, including when a list read
		// goes past the boundary.
		if(os.position()-size_pos != uSize)
			throw new Exception("Error Data OR Protocol!");
		return os;
	}
}
}
