/*
 * Holds message 90123, which has a result code and a list of uint values. marshal writes the
 * result as a compact signed integer under tag 1 and the list under tag 2. unmarshal restores both
 * by tag. Proccess forwards the instance to
 * Game.Logic.RolePetNew.Instance.OnMsgServerResNewPetRest.
 */
namespace client.protocol {
using System;
using System.Collections.Generic;

public class PtcG2CRes_NewPetRest : Protocol {
	public EMsgResult m_nResult;
	public List<uint> m_oVecFightPetList = new List<uint>();
   /// <summary>
   /// The handler works on this same instance, including the list that unmarshal filled.
   /// </summary>
   public override void Proccess()
   {
       Game.Logic.RolePetNew.Instance.OnMsgServerResNewPetRest(this);
   }
	
	public PtcG2CRes_NewPetRest() : base(90123){
	}

	public override Protocol clone() {
		return new PtcG2CRes_NewPetRest();
	}

	public override OctetsStream marshal(OctetsStream os) {
		// The enum is sent as its int value through compact_sint32, under the TYPE_VAR32 header
		// that a skipping reader expects.
		os.pushdatatype(1, OctetsStream.TYPE_VAR32);
		int _v_m_nResult = (int)m_nResult;
		os.compact_sint32(_v_m_nResult);
		
		// The list uses raw type code 7, and its tag 2 must match case 2 in unmarshal.
		os.pushdatatype(2, 7);
		os.marshal(m_oVecFightPetList);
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
				int _e_m_nResult = os.uncompact_sint32();
				m_nResult = (EMsgResult)_e_m_nResult;
			}
				break;
			case 2:
				// The list is read into the instance's existing List object, which is created with
				// the instance and not replaced here.
				os.unmarshal(m_oVecFightPetList);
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
		if(os.position()-size_pos != uSize)
			throw new Exception("Error Data OR Protocol!");
		return os;
	}
}
}
