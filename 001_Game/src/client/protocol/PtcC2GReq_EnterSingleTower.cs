/*
 * A client request carrying one ushort tower number. marshal writes it under tag 1 with type code
 * 1, and unmarshal reads it back by matching that tag while skipping any other tag. Proccess is
 * empty.
 */
using System;

namespace client.protocol
{
	// 客户端提供使用的接口 请求开始无尽之塔
	public class PtcC2GReq_EnterSingleTower : Protocol
	{
		/// <summary>
		/// Defaults to 1, so a request sent without setting it names tower 1. clone also yields 1
		/// rather than copying the current value.
		/// </summary>
		public UInt16 m_wTowerID = 1;

		//协议处理
		public override void Proccess()
		{
		} 
		public PtcC2GReq_EnterSingleTower() : base(1209)
		{
		}
		public override Protocol clone()
		{
			return new PtcC2GReq_EnterSingleTower();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1/*tag*/, 1);
			os.marshal(m_wTowerID);			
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
				// Dispatch is on the tag, so tag 1 is read as a ushort whatever type code comes
				// with it.
				switch (nKey)
				{

				case 1:
				{
					m_wTowerID = os.unmarshal_ushort();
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

			// Throws when the bytes consumed do not match uSize exactly, which happens after a
			// field overruns the size.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}

}
