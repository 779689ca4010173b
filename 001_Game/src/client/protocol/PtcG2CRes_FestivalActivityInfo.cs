/*
 * Decodes protocol 90191: a result code, two lists and a score, as fields 1 to 4. unmarshal fills
 * the lists created with the object, fields may arrive in any order, and unknown ones are skipped
 * by tag. Proccess, declared last, forwards the message to
 * Game.Logic.FestivalActivity.Instance.OnMsgServerResFestivalActivityInfo.
 */
using System;
using System.Collections.Generic;


namespace client.protocol
{
// generate by ProtoGen at date: 2018/7/23 14:38:00

public class PtcG2CRes_FestivalActivityInfo : Protocol
{
    /// <summary>
    /// Sent as a compact signed 32-bit number under tag 4, not as a fixed 4-byte value.
    /// </summary>
    public EMsgResult m_nResult;	// 返回结果，参考EMsgResult定义
    public List<FestivalGate> m_oVecGateInfo = new List<FestivalGate>();
    public List<BuyLimitInfo> m_oVecBuyLimitInfo = new List<BuyLimitInfo>();
    public uint m_dwCurScore;	// 当前积分

    public PtcG2CRes_FestivalActivityInfo()
        :base(90191)
    {
    }

	public override Protocol clone()
	{
		return new PtcG2CRes_FestivalActivityInfo();
	}

    public override OctetsStream marshal(OctetsStream os)
	{
		//m_nResult
		os.pushdatatype(1, 4);
		// The enum is cast to Int32 because compact_sint32 takes an integer. The reverse cast in
		// unmarshal keeps any number, even one EMsgResult does not name.
		Int32 tmp_int32 = ((Int32)m_nResult);
		os.compact_sint32(tmp_int32);
		
		//m_oVecGateInfo
		os.pushdatatype(2, 7);
		os.marshal<FestivalGate>(m_oVecGateInfo);
		
		//m_oVecBuyLimitInfo
		os.pushdatatype(3, 7);
		os.marshal<BuyLimitInfo>(m_oVecBuyLimitInfo);
		
		//m_dwCurScore
		os.pushdatatype(4, 2);
		os.marshal(m_dwCurScore);
		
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
				//m_nResult
				Int32 tmp_int32 = os.uncompact_sint32();
				m_nResult = ((EMsgResult)tmp_int32);
				break;
				}
			case 2:
				{
				//m_oVecGateInfo
				os.unmarshal<FestivalGate>(m_oVecGateInfo);
				break;
				}
			case 3:
				{
				//m_oVecBuyLimitInfo
				os.unmarshal<BuyLimitInfo>(m_oVecBuyLimitInfo);
				break;
				}
			// Written under tag 2, so this reads a plain 4-byte uint rather than a compact value.
			case 4:
				m_dwCurScore = os.unmarshal_uint();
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
		Game.Logic.FestivalActivity.Instance.OnMsgServerResFestivalActivityInfo(this);
	}

};
}
