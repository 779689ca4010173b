/*
 * Carries two 16-bit values, an ID and a count, as fields 1 and 2 of protocol 6333. After
 * decoding, Proccess forwards the message to
 * Game.Logic.Achievement.Instance.OnMsgServerNtfNewAchieve.
 */
using System;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/9/13 15:14:23

public class PtcG2CNtf_NewAchieve : Protocol
{
    public UInt16 m_wAchieveID;	// 祯心奇物ID
    public UInt16 m_wAchieveNum;	// 祯心奇物数量

	public override void Proccess()
	{
		Game.Logic.Achievement.Instance.OnMsgServerNtfNewAchieve(this);
	}

    public PtcG2CNtf_NewAchieve()
        :base(6333)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CNtf_NewAchieve();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_wAchieveID
		os.pushdatatype(1, 1);
		os.marshal(m_wAchieveID);
		//m_wAchieveNum
		os.pushdatatype(2, 1);
		os.marshal(m_wAchieveNum);
		
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		// opos marks the start of this message's body, and every length test below measures the
		// bytes used since then.
		int opos = os.position();
		
		while(os.position() - opos < uSize)
		{
			uint type = uint.MaxValue;
			byte tag = byte.MaxValue;
			os.popdatatype(ref type, ref tag);
			switch(type)
			{
			case 1:
				m_wAchieveID = os.unmarshal_ushort();
				break;
			case 2:
				m_wAchieveNum = os.unmarshal_ushort();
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
		
		// Reading past uSize throws instead of returning partly read values, for example when a
		// 2-byte field starts one byte before the end.
		if(os.position() - opos != uSize)
			throw new System.Exception("Error Data OR Protocol!");
		
		return os;
	}

};
}
