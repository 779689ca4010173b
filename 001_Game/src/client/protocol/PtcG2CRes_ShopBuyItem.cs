using System;


namespace client.protocol
{

public class PtcG2CRes_ShopBuyItem : Protocol
{
    public ushort m_wResult;
    public uint m_dwCommodityID;
    public uint m_dwDayCount;
    public uint m_dwWeekCount;

	public override void Proccess()
	{
		Game.Logic.ShopCommodityManager.Instance.OnMsgServerBuyCommodityResult(this);
	}

    public PtcG2CRes_ShopBuyItem()
        :base(1079)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_ShopBuyItem();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_wResult
		os.pushdatatype(1, 1);
		os.marshal(m_wResult);
		
		//m_dwCommodityID
		os.pushdatatype(2, 2);
		os.marshal(m_dwCommodityID);
		
		//m_dwDayCount
		os.pushdatatype(3, 2);
		os.marshal(m_dwDayCount);
		
		//m_dwWeekCount
		os.pushdatatype(4, 2);
		os.marshal(m_dwWeekCount);
		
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
				m_wResult = os.unmarshal_ushort();
				break;
			case 2:
				m_dwCommodityID = os.unmarshal_uint();
				break;
			case 3:
				m_dwDayCount = os.unmarshal_uint();
				break;
			case 4:
				m_dwWeekCount = os.unmarshal_uint();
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
