/*
 * Decodes protocol 1218: a list of gate entries as field 1 and a one-byte count as field 2.
 * Proccess then passes the message to Game.Logic.RelicTreasure.Instance.OnMsgServerResGateList.
 */
using System;
using System.Collections.Generic;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/7/23 14:38:00

public class PtcG2CRes_GateList : Protocol
{
    /// <summary>
    /// Starts empty and is filled in place by unmarshal.
    /// </summary>
    public List<DevilGate> m_oVecDevilGate = new List<DevilGate>();
    public byte m_btNum;	// 今日可挑战imp次数

	public override void Proccess()
	{
		Game.Logic.RelicTreasure.Instance.OnMsgServerResGateList(this);
	}

    public PtcG2CRes_GateList()
        :base(1218)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_GateList();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_oVecDevilGate
		os.pushdatatype(1, 7);
		os.marshal<DevilGate>(m_oVecDevilGate);
		
		//m_btNum
		os.pushdatatype(2, 0);
		os.marshal(m_btNum);
		
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int opos = os.position();
		
		// The loop ends when the bytes used reach uSize. With uSize 0 no field is read, and both
		// members keep their starting values.
		while(os.position() - opos < uSize)
		{
			uint type = uint.MaxValue;
			byte tag = byte.MaxValue;
			os.popdatatype(ref type, ref tag);
			switch(type)
			{
			case 1:
				{
				//m_oVecDevilGate
				os.unmarshal<DevilGate>(m_oVecDevilGate);
				break;
				}
			case 2:
				// Read with unmarshal_byte to match the 1-byte width written under tag 0.
				m_btNum = os.unmarshal_byte();
				break;
			default:
				{
				switch(tag)
				{
				case 0:
					os.pop_data(1);
					break;
				case 1:
					os.pop_data(2);
					break;
				case 2:
					os.pop_data(4);
					break;
				case 3:
					os.pop_data(8);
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
						ushort need_pop = os.unmarshal_ushort();
						os.pop_data(need_pop);
						break;
					}
				}
				break;
				}
			}
		}
		
		if(os.position() - opos != uSize)
			throw new System.Exception("Error Data OR Protocol!");
		
		return os;
	}

};
}
