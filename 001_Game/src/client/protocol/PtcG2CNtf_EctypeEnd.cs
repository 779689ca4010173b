/*
 * Holds message 1026, which reports an ending: a result byte, a byte count, a time, several flags,
 * a kill count and a list of ClientItemBrief entries. marshal writes tags 1 to 8. unmarshal reads
 * them by tag, so declaration order and wire order need not match. Proccess passes the filled
 * instance to Game.Logic.Ectype.Instance.OnMsgEctypeEnd, so any handling of a received message
 * happens there.
 */
namespace client.protocol {
using System;
using System.Collections.Generic;

public class PtcG2CNtf_EctypeEnd : Protocol {
	public byte m_btResult;
	public byte m_btStartNum;
	public uint m_dwTime;
	public bool m_bIsSameGuild;
	public bool m_bFirstPass;
	public bool m_bFirstThreeStarPass;
	public byte m_btKillMonsterNum;
	public List<ClientItemBrief> m_oVecItem = new List<ClientItemBrief>();
   /// <summary>
   /// Proccess is given this instance itself. The handler therefore sees whatever unmarshal stored,
   /// and defaults for any tag that did not arrive.
   /// </summary>
   public override void Proccess()
   {
       Game.Logic.Ectype.Instance.OnMsgEctypeEnd(this);
   }
	
	public PtcG2CNtf_EctypeEnd() : base(1026){
	}

	public override Protocol clone() {
		return new PtcG2CNtf_EctypeEnd();
	}

	public override OctetsStream marshal(OctetsStream os) {
		os.pushdatatype(1, OctetsStream.TYPE_INT8);
		os.marshal(m_btResult);
		
		os.pushdatatype(2, OctetsStream.TYPE_INT8);
		os.marshal(m_btStartNum);
		
		os.pushdatatype(3, OctetsStream.TYPE_INT32);
		os.marshal(m_dwTime);
		
		os.pushdatatype(4, OctetsStream.TYPE_INT8);
		os.marshal(m_bIsSameGuild);
		
		// The item list goes under raw type code 7 between tags 4 and 6. Its tag 5 must match case
		// 5 below.
		os.pushdatatype(5, 7);
		os.marshal<ClientItemBrief>(m_oVecItem);
		
		os.pushdatatype(6, OctetsStream.TYPE_INT8);
		os.marshal(m_bFirstPass);
		
		os.pushdatatype(7, OctetsStream.TYPE_INT8);
		os.marshal(m_bFirstThreeStarPass);
		
		os.pushdatatype(8, OctetsStream.TYPE_INT8);
		os.marshal(m_btKillMonsterNum);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
		
		int size_pos = os.position();
		while(os.position()-size_pos < uSize) {
			uint tg = uint.MaxValue;
			byte type = byte.MaxValue;
			
			os.popdatatype(ref tg,ref type);
			// Tag 5 is handled by the generic ClientItemBrief unmarshal into the existing list.
			// The remaining tags are read as single bytes, bools or uints to match the header
			// types in marshal.
			switch(tg) {
			case 1:
				m_btResult = os.unmarshal_byte();
				break;
			case 2:
				m_btStartNum = os.unmarshal_byte();
				break;
			case 3:
				m_dwTime = os.unmarshal_uint();
				break;
			case 4:
				m_bIsSameGuild = os.unmarshal_bool();
				break;
			case 5:
				os.unmarshal<ClientItemBrief>(m_oVecItem);
				break;
			case 6:
				m_bFirstPass = os.unmarshal_bool();
				break;
			case 7:
				m_bFirstThreeStarPass = os.unmarshal_bool();
				break;
			case 8:
				m_btKillMonsterNum = os.unmarshal_byte();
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
		// The final position must equal uSize. A field read or skipped past the boundary throws,
		// even if the stored values look valid.
		if(os.position()-size_pos != uSize)
			throw new Exception("Error Data OR Protocol!");
		return os;
	}
}
}
