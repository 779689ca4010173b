/*
 * Returns the result of buying arena attempts: three ushort values under tags 1 to 3, each with
 * type code 1. unmarshal reads them by tag, and Proccess passes the message to
 * OfflineArena.Instance.
 */
using System;

namespace client.protocol
{
	// 购买次数结果 
	public class PtcG2CRes_AddArenaCount : Protocol
	{
		public UInt16 m_wResult; // 0成功
		public UInt16 m_wCountLeft; // 剩余次数
		public UInt16 m_wChargeCountLeft; // 剩余元宝充值次数

		//协议处理
		public override void Proccess()
		{
			// The handler reads the result and both remaining counts from this message object.
			Game.Logic.OfflineArena.Instance.OnMsgServerResAddArenaCount(this);
		}
		public PtcG2CRes_AddArenaCount() : base(9022)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_AddArenaCount();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// 0成功
			os.pushdatatype(1/*tag*/, 1);
			os.marshal(m_wResult);			
			// 剩余次数
			os.pushdatatype(2/*tag*/, 1);
			os.marshal(m_wCountLeft);			
			// 剩余元宝充值次数
			os.pushdatatype(3/*tag*/, 1);
			os.marshal(m_wChargeCountLeft);			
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
				// A tag that is not sent leaves its field at 0 on a fresh instance, or at the
				// previous value on a reused one. For example, a message carrying only tag 1
				// changes just m_wResult.
				switch (nKey)
				{

				case 1: // 0成功
				{
					m_wResult = os.unmarshal_ushort();
				}
				break;

				case 2: // 剩余次数
				{
					m_wCountLeft = os.unmarshal_ushort();
				}
				break;

				case 3: // 剩余元宝充值次数
				{
					m_wChargeCountLeft = os.unmarshal_ushort();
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

			// Throws if the consumed bytes overshoot uSize.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}

}
