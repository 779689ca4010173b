/*
 * Handles message 1083 with a single result under tag 1, written as a 2-byte ushort with type code
 * 1. Unmarshal reads it by tag, skips anything else and checks the byte count. Proccess gives the
 * message to Ectype's OnMsgShopBuyActionPoint.
 */
using Game.Logic;
using System;

namespace client.protocol
{
	public class PtcG2CRes_ShopBuyActionPoint : Protocol
	{
		/// <summary>
		/// Stays 0 when the incoming message has no tag 1.
		/// </summary>
		public ushort m_wResult;
		public PtcG2CRes_ShopBuyActionPoint() : base(1083u)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_ShopBuyActionPoint
			{

			};
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 1);
			os.marshal(this.m_wResult);
			return os;
		}
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int position = os.position();
			while (os.position() - position < (int)uSize)
			{
				uint num = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num, ref b);
				if (num == 1u)
				{
					this.m_wResult = os.unmarshal_ushort();
				}
				else
				{
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						// Two bytes, the width marshal uses for the type 1 result.
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						os.pop_data((uint)os.unmarshal_ushort());
						break;
					}
				}
			}
			if (os.position() - position != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		public override void Proccess()
		{
			Ectype.Instance.OnMsgShopBuyActionPoint(this);
		}
	}
}
