/*
 * Decodes a single nested pet record, field 1 with tag 7, for protocol 90121. The record is read
 * into the existing m_oPetInfo object rather than a new one, and Proccess then passes the message
 * to Game.Logic.RolePetNew.Instance.OnMsgServerNtfGetNewPet.
 */
using System;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/7/24 16:27:15

public class PtcG2CNty_NewGetPet : Protocol
{
    /// <summary>
    /// Must be non-null before unmarshal, since os.unmarshal fills this instance in place.
    /// </summary>
    public NewClientPetInfo m_oPetInfo = new NewClientPetInfo();

	public override void Proccess()
	{
		Game.Logic.RolePetNew.Instance.OnMsgServerNtfGetNewPet(this);
	}

    public PtcG2CNty_NewGetPet()
        :base(90121)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CNty_NewGetPet();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_oPetInfo
		os.pushdatatype(1, 7);
		os.marshal(m_oPetInfo);
		
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int opos = os.position();
		
		while(os.position() - opos < uSize)
		{
			uint type = uint.MaxValue;
			byte tag = byte.MaxValue;
			// type and tag start at their maximum values, which match no field case. If
			// popdatatype leaves them unchanged, the field goes to the length-prefixed skip.
			os.popdatatype(ref type, ref tag);
			switch(type)
			{
			case 1:
				{
				//m_oPetInfo
				os.unmarshal(m_oPetInfo);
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
