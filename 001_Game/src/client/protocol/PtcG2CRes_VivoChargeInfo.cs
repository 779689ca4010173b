/*
 * Decodes protocol 3242: three byte strings held as Octets as fields 1 to 3, and a 32-bit charge
 * type as field 4. Proccess passes the message to a handler on Game.Logic.Payment.Instance.
 */
using System;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/7/24 10:31:08

public class PtcG2CRes_VivoChargeInfo : Protocol
{
    /// <summary>
    /// Declared first but written last, as field 4. The order on the wire follows the marshal
    /// calls, and unmarshal accepts the fields in either order.
    /// </summary>
    public UInt32 m_dwchargeType;	// 支付类型 0:正常 1:月卡
    /// <summary>
    /// Filled in place by unmarshal, so it must not be null. The bytes are kept as received,
    /// without text decoding.
    /// </summary>
    public Octets m_strvivoSignature = new Octets();	// vivo通用支付sdk签名
    public Octets m_strvivoOrder = new Octets();	// 厂商订单号
    public Octets m_strorderAmount = new Octets();	// 订单金额

    public PtcG2CRes_VivoChargeInfo()
        :base(3242)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_VivoChargeInfo();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_strvivoSignature
		os.pushdatatype(1, 7);
		os.marshal(m_strvivoSignature);
		
		//m_strvivoOrder
		os.pushdatatype(2, 7);
		os.marshal(m_strvivoOrder);
		
		//m_strorderAmount
		os.pushdatatype(3, 7);
		os.marshal(m_strorderAmount);
		
		//m_dwchargeType
		os.pushdatatype(4, 2);
		os.marshal(m_dwchargeType);
		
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
				os.unmarshal(m_strvivoSignature);
				break;
			case 2:
				os.unmarshal(m_strvivoOrder);
				break;
			case 3:
				os.unmarshal(m_strorderAmount);
				break;
			case 4:
				// Written under tag 2, so a plain 4-byte uint is read here.
				m_dwchargeType = os.unmarshal_uint();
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

	public override void Proccess()
	{
		Game.Logic.Payment.Instance.OnMsgServerVivoChargeOrder(this);
	}

};
}
