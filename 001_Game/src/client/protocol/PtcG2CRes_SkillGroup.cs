using System;


namespace client.protocol
{

public class PtcG2CRes_SkillGroup : Protocol
{
    public byte m_btGroupID;
    public byte m_btGroupLv;

	public override void Proccess()
	{
		Game.RoleSkill.Instance.OnMsgServerLearnSkillGroupResult(this);
	}

    public PtcG2CRes_SkillGroup()
        :base(2061)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_SkillGroup();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_btGroupID
		os.pushdatatype(1, 0);
		os.marshal(m_btGroupID);
		
		//m_btGroupLv
		os.pushdatatype(2, 0);
		os.marshal(m_btGroupLv);
		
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
				m_btGroupID = os.unmarshal_byte();
				break;
			case 2:
				m_btGroupLv = os.unmarshal_byte();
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
