/*
 * Decodes protocol 6787, which has five fields: two status bytes, two byte strings held as Octets,
 * and a 32-bit total. unmarshal fills them by field ID into this object, and Proccess hands the
 * object to its handler.
 */
using System;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/7/24 10:31:08

public class PtcG2CRes_GetJDCardInfo : Protocol
{
    public Byte m_btIsOpen;	// 0关闭，1开启
    /// <summary>
    /// Kept as raw Octets rather than a decoded string, and filled in place by unmarshal, so it
    /// must not be null.
    /// </summary>
    public Octets m_strBeginTime = new Octets();	// 开始时间
    public Octets m_strEndTime = new Octets();	// 结束时间
    public UInt32 m_dwMyAddGold;	// 我累计获得的金砖，每天刷新
    public Byte m_btIsGetCard;	// 我是否领取京东卡 0未领取，1已领取

	public override void Proccess()
	{
		Game.Logic.RoleJDCard.Instance.OnJDCardInfo(this);
	}

    public PtcG2CRes_GetJDCardInfo()
        :base(6787)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_GetJDCardInfo();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_btIsOpen
		os.pushdatatype(1, 0);
		os.marshal(m_btIsOpen);
		
		//m_strBeginTime
		os.pushdatatype(2, 7);
		os.marshal(m_strBeginTime);
		
		//m_strEndTime
		os.pushdatatype(3, 7);
		os.marshal(m_strEndTime);
		
		//m_dwMyAddGold
		os.pushdatatype(4, 2);
		os.marshal(m_dwMyAddGold);
		//m_btIsGetCard
		os.pushdatatype(5, 0);
		os.marshal(m_btIsGetCard);
		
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
				m_btIsOpen = os.unmarshal_byte();
				break;
			case 2:
				os.unmarshal(m_strBeginTime);
				break;
			case 3:
				os.unmarshal(m_strEndTime);
				break;
			case 4:
				m_dwMyAddGold = os.unmarshal_uint();
				break;
			case 5:
				m_btIsGetCard = os.unmarshal_byte();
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
