/*
 * Carries a ushort result under tag 1 and an AuctionItemData record under tag 2 with type code 7.
 * Proccess hands the message to Auction's OnMsgServerResSaleItem. Unmarshal decodes into the
 * existing m_odata object and skips unknown tags by type code. It throws unless exactly uSize
 * bytes are used.
 */
using System;
using Pathfinding.Serialization.JsonFx;
using Game;

namespace client.protocol
{
	public class PtcG2CRes_AuctionSaleItem : Protocol
	{
		/// <summary>
		/// Allocated with the message, so unmarshal always has an object to fill.
		/// </summary>
		public AuctionItemData m_odata = new AuctionItemData();
		public ushort m_wResult;

		public override void Proccess()
        {
            Game.Logic.Auction.Instance.OnMsgServerResSaleItem(this);
        }

		public PtcG2CRes_AuctionSaleItem():base(1091)
		{
		}

		public override Protocol clone()
		{
			// The clone gets its own new AuctionItemData, not a shared one.
			return new PtcG2CRes_AuctionSaleItem();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 1);
			os.marshal(m_wResult);
			os.pushdatatype(2, 7);
			os.marshal(m_odata);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos_begin = os.position();

			while (os.position() - pos_begin < uSize)
			{
				uint tag = uint.MaxValue;
				byte type = byte.MaxValue;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1: m_wResult = os.unmarshal_ushort();
					break;
				case 2: os.unmarshal(m_odata);
					break;
				default:
					switch (type)
					{
					case 0: os.pop_data(1);
						break;
					case 1: os.pop_data(2);
						break;
					case 2: os.pop_data(4);
						break;
					case 3: os.pop_data(8);
						break;
					case 4: os.uncompact_sint32();
						break;
					case 5: os.uncompact_uint32();
						break;
					case 6: os.uncompact_sint64();
						break;
					// Type 7, the code used for m_odata, is skipped as a ushort length plus that
					// many bytes.
					default:
						ushort var_len = os.unmarshal_ushort();
						os.pop_data(var_len);
						break;
					}
					break;
				}
			}

			if (os.position() - pos_begin != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
