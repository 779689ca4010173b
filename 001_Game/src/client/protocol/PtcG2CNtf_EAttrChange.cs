/*
 * Receives a list of player attribute entries under protocol 3004, sent as field 1 with tag 7.
 * When processed, the whole message goes to Game.MsgHandler.Instance.OnMsgServerAttrChangedMe.
 */
using System;
using System.Collections.Generic;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/9/13 11:41:12

public class PtcG2CNtf_EAttrChange : Protocol
{
    /// <summary>
    /// Created with the object so unmarshal has a list to fill in place and a fresh instance never
    /// marshals null.
    /// </summary>
    public List<PlayerAttrInfo> m_oVecVecAttr = new List<PlayerAttrInfo>();

	public override void Proccess()
	{
		Game.MsgHandler.Instance.OnMsgServerAttrChangedMe(this);
	}

    public PtcG2CNtf_EAttrChange()
        :base(3004)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CNtf_EAttrChange();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_oVecVecAttr
		os.pushdatatype(1, 7);
		os.marshal<PlayerAttrInfo>(m_oVecVecAttr);
		
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int opos = os.position();
		
		while(os.position() - opos < uSize)
		{
			uint type = uint.MaxValue;
			byte tag = byte.MaxValue;
			os.popdatatype(ref type, ref tag);
			switch(type)
			{
			case 1:
				{
				//m_oVecVecAttr
				os.unmarshal<PlayerAttrInfo>(m_oVecVecAttr);
				break;
				}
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
