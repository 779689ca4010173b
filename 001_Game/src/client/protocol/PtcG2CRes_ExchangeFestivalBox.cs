/*
 * Returns the result of a festival exchange. It carries an EMsgResult code as a signed varint
 * under tag 1, a BuyLimitInfo list under tag 2 and a uint score under tag 3. unmarshal reads them
 * by tag and fills the list object already held by the message. Proccess forwards the message to
 * FestivalActivity.Instance.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	// 节日活动兑换结果返回
	public class PtcG2CRes_ExchangeFestivalBox : Protocol
	{
		public EMsgResult m_nResult; // 兑换结果
		public List<BuyLimitInfo> m_oVecBuyLimitInfo = new List<BuyLimitInfo>(); // 乾坤盒剩余PUBLIC次数
		public UInt32 m_dwCurScore; // 当前积分

		//协议处理
		public override void Proccess()
		{
		Game.Logic.FestivalActivity.Instance.OnMsgServerResExchangeActivityBox(this);

		} 
		public PtcG2CRes_ExchangeFestivalBox() : base(90193)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_ExchangeFestivalBox();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// 兑换结果
			os.pushdatatype(1/*tag*/, 4/*varint*/);
			// The enum goes out as its Int32 value through compact_sint32. The reader must use
			// uncompact_sint32 to recover the same number.
			Int32 nm_nResult = (Int32)m_nResult;
			os.compact_sint32(nm_nResult);			
			// The list uses type code 7, which a reader that did not know tag 2 would skip through
			// its ushort length prefix.
			os.pushdatatype(2/*tag*/, 7);
			// 乾坤盒剩余PUBLIC次数
			os.marshal(m_oVecBuyLimitInfo);
			// 当前积分
			os.pushdatatype(3/*tag*/, 2);
			os.marshal(m_dwCurScore);			
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, UInt32 uSize)
		{
			int nBegin = os.position();

			while (os.position() - nBegin < uSize)
			{
				uint nKey = uint.MaxValue;
				byte bType = 0xFF;
				os.popdatatype(ref nKey, ref bType);
				switch (nKey)
				{

				case 1: // 兑换结果
				{
					Int32 nTempm_nResult = os.uncompact_sint32();
					// C# enum casts are not checked, so a number with no named EMsgResult member
					// is stored as it is.
					m_nResult = (EMsgResult)nTempm_nResult;
				}
				break;

				case 2: // 乾坤盒剩余PUBLIC次数
				{
					os.unmarshal(m_oVecBuyLimitInfo);
				}
				break;

				case 3: // 当前积分
				{
					m_dwCurScore = os.unmarshal_uint();
				}
				break;
				default:
				{
					switch (bType)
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
							UInt16 uLength = os.unmarshal_ushort();
							os.pop_data(uLength);

						}
						break;
					}
				}
				break;

				}
			}

			// Throws when the list or any skipped field ran beyond uSize.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}

}
