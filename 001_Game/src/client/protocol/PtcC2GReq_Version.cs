/*
 * Holds a session key and a role ID for protocol 1001 as fields 1 and 2. unmarshal dispatches on
 * the field ID rather than on position, so the two can be read back in either order.
 */
using System;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/9/13 11:41:12

public class PtcC2GReq_Version : Protocol
{
    public UInt64 m_qwSessionKey;	// 登陆sessionKey只能使用一次
    public UInt32 m_dwRoleID;	// 角色ID

	public override void Proccess()
	{
	}

    public PtcC2GReq_Version()
        :base(1001)
    {
    }

	public override Protocol clone()
	{
		return new PtcC2GReq_Version();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_qwSessionKey
		os.pushdatatype(1, 3);
		os.marshal(m_qwSessionKey);
		
		//m_dwRoleID
		os.pushdatatype(2, 2);
		os.marshal(m_dwRoleID);
		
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
				m_qwSessionKey = os.unmarshal_ulong();
				break;
			case 2:
				m_dwRoleID = os.unmarshal_uint();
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
