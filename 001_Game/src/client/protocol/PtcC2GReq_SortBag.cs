/*
 * Defines message 1018 with a single byte field, m_btBagType, under tag 1. marshal writes that
 * field with a TYPE_INT8 header. unmarshal restores it from tag 1 and skips every other tag by its
 * type within uSize. Proccess does nothing.
 */
namespace client.protocol {
using System;

public class PtcC2GReq_SortBag : Protocol {
	public byte m_btBagType;
    public override void Proccess() { }
	
	public PtcC2GReq_SortBag() : base(1018){
	}

	public override Protocol clone() {
		return new PtcC2GReq_SortBag();
	}

	public override OctetsStream marshal(OctetsStream os) {
		// TYPE_INT8 tells a reader that lacks tag 1 to pop exactly 1 byte, which fits a byte
		// value.
		os.pushdatatype(1, OctetsStream.TYPE_INT8);
		os.marshal(m_btBagType);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
		
		int size_pos = os.position();
		while(os.position()-size_pos < uSize) {
			uint tg = uint.MaxValue;
			byte type = byte.MaxValue;
			
			os.popdatatype(ref tg,ref type);
			// Only tag 1 is stored. If it never arrives, m_btBagType stays at its default of 0 for
			// a new instance.
			switch(tg) {
			case 1:
				m_btBagType = os.unmarshal_byte();
				break;
			// Unknown tags fall through to skipping by type. This lets the loop reach the next
			// header without failing.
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
