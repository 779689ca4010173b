using System;


namespace client.protocol
{

public class PtcG2CRes_GuildInvite : Protocol
{
    public uint m_dwGuildID;
    public Octets m_strGuildName = new Octets();
    public byte m_btGuildLevel;
    public Octets m_strPlayerName = new Octets();
    public ushort m_wPlayerLvl;

	public override void Proccess()
	{
		Game.Logic.RoleGuild.Instance.OnMsgServerForInvite(this);
	}

    public PtcG2CRes_GuildInvite()
        :base(3178)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_GuildInvite();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_dwGuildID
		os.pushdatatype(1, 2);
		os.marshal(m_dwGuildID);
		
		//m_strGuildName
		os.pushdatatype(2, 7);
		os.marshal(m_strGuildName);
		
		//m_btGuildLevel
		os.pushdatatype(3, 0);
		os.marshal(m_btGuildLevel);
		
		//m_strPlayerName
		os.pushdatatype(4, 7);
		os.marshal(m_strPlayerName);
		
		//m_wPlayerLvl
		os.pushdatatype(5, 1);
		os.marshal(m_wPlayerLvl);
		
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
				m_dwGuildID = os.unmarshal_uint();
				break;
			case 2:
				os.unmarshal(m_strGuildName);
				break;
			case 3:
				m_btGuildLevel = os.unmarshal_byte();
				break;
			case 4:
				os.unmarshal(m_strPlayerName);
				break;
			case 5:
				m_wPlayerLvl = os.unmarshal_ushort();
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
