/*
 * Holds message 6360, which has a result code, two uint amounts and two byte fields. marshal
 * writes tags 1 to 5: the result as a compact signed integer, the amounts as TYPE_INT32 and the
 * bytes as TYPE_INT8. unmarshal reads them by tag and skips unknown tags by type until uSize is
 * consumed. Proccess passes the instance to Game.Logic.Activity.Instance.OnMsgServerResHitGold.
 */
namespace client.protocol {
using System;

public class PtcG2CRes_HitGold : Protocol {
	public EMsgResult m_nResult;
	public uint m_dwCostMoney;
	public uint m_dwGetMoney;
	public byte m_btCrit;
	public byte m_btCostNum;
   /// <summary>
   /// The handler receives this instance after unmarshal. Any of the five fields that did not
   /// arrive keep the defaults of a fresh instance.
   /// </summary>
   public override void Proccess()
   {
       Game.Logic.Activity.Instance.OnMsgServerResHitGold(this);
   }
	
	public PtcG2CRes_HitGold() : base(6360){
	}

	public override Protocol clone() {
		return new PtcG2CRes_HitGold();
	}

	public override OctetsStream marshal(OctetsStream os) {
		// Only the result uses a variable-length encoding. The other four fields use fixed-width
		// type codes.
		os.pushdatatype(1, OctetsStream.TYPE_VAR32);
		int _v_m_nResult = (int)m_nResult;
		os.compact_sint32(_v_m_nResult);
		
		// TYPE_INT32 tells a reader that lacks the tag to pop 4 bytes, so each uint must be
		// written at that width.
		os.pushdatatype(2, OctetsStream.TYPE_INT32);
		os.marshal(m_dwCostMoney);
		
		os.pushdatatype(3, OctetsStream.TYPE_INT32);
		os.marshal(m_dwGetMoney);
		
		os.pushdatatype(4, OctetsStream.TYPE_INT8);
		os.marshal(m_btCrit);
		
		os.pushdatatype(5, OctetsStream.TYPE_INT8);
		os.marshal(m_btCostNum);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
		
		int size_pos = os.position();
		while(os.position()-size_pos < uSize) {
			uint tg = uint.MaxValue;
			byte type = byte.MaxValue;
			
			os.popdatatype(ref tg,ref type);
			// Each case's read method must match the type written for that tag: tag 1 uses
			// uncompact_sint32, tags 2 and 3 use unmarshal_uint, and tags 4 and 5 use
			// unmarshal_byte.
			switch(tg) {
			case 1:
			{
				int _e_m_nResult = os.uncompact_sint32();
				m_nResult = (EMsgResult)_e_m_nResult;
			}
				break;
			case 2:
				m_dwCostMoney = os.unmarshal_uint();
				break;
			case 3:
				m_dwGetMoney = os.unmarshal_uint();
				break;
			case 4:
				m_btCrit = os.unmarshal_byte();
				break;
			case 5:
				m_btCostNum = os.unmarshal_byte();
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
		// The count must land exactly on uSize. Otherwise the body and this class disagree, and an
		// exception is thrown.
		if(os.position()-size_pos != uSize)
			throw new Exception("Error Data OR Protocol!");
		return os;
	}
}
}
