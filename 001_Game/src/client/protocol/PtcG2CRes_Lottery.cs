/*
 * Returns a lottery draw. It carries a ushort result under tag 1, the ELotteryType as a signed
 * varint under tag 2, and a ClientItemBrief list under tag 3. unmarshal fills the fields by tag,
 * decoding items into the existing m_oVecItem, and Proccess passes the message to
 * RoleLottery.Instance.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	// 服务器抽奖返回
	public class PtcG2CRes_Lottery : Protocol
	{
		/// <summary>
		/// Written with type code 1 and read back with unmarshal_ushort.
		/// </summary>
		public UInt16 m_wResult;
		public List<ClientItemBrief> m_oVecItem = new List<ClientItemBrief>(); // 返回结果
		public ELotteryType m_nType; // 当前抽奖类型

		//协议处理
		public override void Proccess()
		{
		Game.Logic.RoleLottery.Instance.OnMsgServerForLottery(this);

		} 
		public PtcG2CRes_Lottery() : base(90042)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_Lottery();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1/*tag*/, 1);
			os.marshal(m_wResult);			
			// 当前抽奖类型
			os.pushdatatype(2/*tag*/, 4/*varint*/);
			// The lottery type is sent before the item list, unlike the field order. The reader
			// matches by tag, so the order does not matter.
			Int32 nm_nType = (Int32)m_nType;
			os.compact_sint32(nm_nType);			
			os.pushdatatype(3/*tag*/, 7);
			// 返回结果
			os.marshal(m_oVecItem);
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

				case 1:
				{
					m_wResult = os.unmarshal_ushort();
				}
				break;

				case 2: // 当前抽奖类型
				{
					Int32 nTempm_nType = os.uncompact_sint32();
					// The cast does not validate, so any int received becomes an ELotteryType
					// value, named or not.
					m_nType = (ELotteryType)nTempm_nType;
				}
				break;

				case 3: // 返回结果
				{
					// The list is not cleared here first, so earlier items remain unless
					// OctetsStream.unmarshal removes them.
					os.unmarshal(m_oVecItem);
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

			// Throws if decoding passed the declared size.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}

}
