/*
 * Decodes a single result code, field 1 of protocol 6342. Proccess passes the message to
 * Game.Logic.RoleEquip.Instance.OnMsgServerResUnbandGem.
 */
using System;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/8/7 15:46:46

public class PtcG2CRes_UnbandGem : Protocol
{
    /// <summary>
    /// Stays at the enum's zero value when field 1 is absent from the body.
    /// </summary>
    public EMsgResult m_nResult;	// 返回结果，参考EMsgResult定义

	public override void Proccess()
	{
		Game.Logic.RoleEquip.Instance.OnMsgServerResUnbandGem(this);
	}

    public PtcG2CRes_UnbandGem()
        :base(6342)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_UnbandGem();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_nResult
		os.pushdatatype(1, 4);
		Int32 tmp_int32 = ((Int32)m_nResult);
		os.compact_sint32(tmp_int32);
		
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int opos = os.position();
		
		// With only one known field, every other field ID in the body goes to the skip path.
		while(os.position() - opos < uSize)
		{
			uint type = uint.MaxValue;
			byte tag = byte.MaxValue;
			os.popdatatype(ref type, ref tag);
			switch(type)
			{
			case 1:
				{
				//m_nResult
				Int32 tmp_int32 = os.uncompact_sint32();
				m_nResult = ((EMsgResult)tmp_int32);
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
		
		// The equality test catches only an overrun, because the loop already stops once at least
		// uSize bytes are read.
		if(os.position() - opos != uSize)
			throw new System.Exception("Error Data OR Protocol!");
		
		return os;
	}

};
}
