/*
 * Carries message 1211, a set of tower-run results: a tower id, flags, counters, a total time and
 * a list of monster drops. marshal writes each member under a fixed tag, 1 to 9 in order.
 * unmarshal reads headers until uSize bytes are used, stores the fields it knows by tag and skips
 * unknown ones by type. The tag numbers and header types in the two methods must stay paired.
 */
namespace client.protocol {
using System;
using System.Collections.Generic;

public class PtcC2GReq_EndSingleTower : Protocol {
	public ushort m_wTowerID;
	public byte m_btComboFlag;
	public byte m_btNoHurt;
	public uint m_dwReviveCount;
	public uint m_dwGoldAddTimeCount;
	public uint m_dwMoneyAddTimeCount;
	public byte m_btPass;
	public uint m_dwTotalTime;
	/// <summary>
	/// The list is created with the instance, so marshal and unmarshal never see null here. clone
	/// does not copy it, and clone does not copy any other field either.
	/// </summary>
	public List<uint> m_oVecMonsterDropList = new List<uint>();
    public override void Proccess() { }

	public PtcC2GReq_EndSingleTower() : base(1211){
	}

	public override Protocol clone() {
		return new PtcC2GReq_EndSingleTower();
	}

	/// <summary>
	/// Each header type must describe how the value that follows is written, because a reader that
	/// lacks the tag pops bytes according to that type. For example, the TYPE_INT16 header on tag 1
	/// means 2 bytes are popped.
	/// </summary>
	public override OctetsStream marshal(OctetsStream os) {
		os.pushdatatype(1, OctetsStream.TYPE_INT16);
		os.marshal(m_wTowerID);
		
		os.pushdatatype(2, OctetsStream.TYPE_INT8);
		os.marshal(m_btComboFlag);
		
		os.pushdatatype(3, OctetsStream.TYPE_INT8);
		os.marshal(m_btNoHurt);
		
		os.pushdatatype(4, OctetsStream.TYPE_INT32);
		os.marshal(m_dwReviveCount);
		
		os.pushdatatype(5, OctetsStream.TYPE_INT32);
		os.marshal(m_dwGoldAddTimeCount);
		
		os.pushdatatype(6, OctetsStream.TYPE_INT32);
		os.marshal(m_dwMoneyAddTimeCount);
		
		os.pushdatatype(7, OctetsStream.TYPE_INT8);
		os.marshal(m_btPass);
		
		os.pushdatatype(8, OctetsStream.TYPE_INT32);
		os.marshal(m_dwTotalTime);
		
		// The list goes under the raw type code 7 rather than a named constant. Reading tag 9 back
		// relies on the same code being used on both sides.
		os.pushdatatype(9, 7);
		os.marshal(m_oVecMonsterDropList);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
		
		int size_pos = os.position();
		while(os.position()-size_pos < uSize) {
			uint tg = uint.MaxValue;
			byte type = byte.MaxValue;
			
			os.popdatatype(ref tg,ref type);
			// Dispatch goes by tag, so fields may arrive in any order. A repeated tag makes the
			// later value overwrite the earlier one for the scalar fields.
			switch(tg) {
			case 1:
				m_wTowerID = os.unmarshal_ushort();
				break;
			case 2:
				m_btComboFlag = os.unmarshal_byte();
				break;
			case 3:
				m_btNoHurt = os.unmarshal_byte();
				break;
			case 4:
				m_dwReviveCount = os.unmarshal_uint();
				break;
			case 5:
				m_dwGoldAddTimeCount = os.unmarshal_uint();
				break;
			case 6:
				m_dwMoneyAddTimeCount = os.unmarshal_uint();
				break;
			case 7:
				m_btPass = os.unmarshal_byte();
				break;
			case 8:
				m_dwTotalTime = os.unmarshal_uint();
				break;
			case 9:
				os.unmarshal(m_oVecMonsterDropList);
				break;
			// An unknown tag is stepped over by its declared type. This keeps the loop aligned on
			// the next header instead of storing the bytes.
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
		// This check fails if a skipped or read field runs past uSize, leaving the consumed count
		// unequal to it.
		if(os.position()-size_pos != uSize)
			throw new Exception("Error Data OR Protocol!");
		return os;
	}
}
}
