/*
 * Carries auction listings as two lists: AuctionItemData under key 1 and AuctionMoneyData under
 * key 2. Both are written with the generic list marshal and read back by key, in any order, into
 * the preallocated lists until uSize bytes are consumed. Proccess forwards the message to
 * Auction.OnMsgServerResMyAuctionList.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace client.protocol
{
	public class PtcG2CRes_AuctionMyList : Protocol
	{
		public override void Proccess()
		{
			Game.Logic.Auction.Instance.OnMsgServerResMyAuctionList(this);
		}

		/// <summary>
		/// Allocated at construction so each key decodes into an existing list; clone gives a new
		/// instance with both lists empty.
		/// </summary>
		public List<AuctionItemData> m_oVecAuctionItemList = new List<AuctionItemData>();
		public List<AuctionMoneyData> m_oVecAuctionMoneyList = new List<AuctionMoneyData>();
		public PtcG2CRes_AuctionMyList() : base(1097)
		{
		}
		override public Protocol clone ()
		{
			return new PtcG2CRes_AuctionMyList();
		}

		override public OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7);
			os.marshal<AuctionItemData>(m_oVecAuctionItemList);
			os.pushdatatype(2, 7);
			os.marshal<AuctionMoneyData>(m_oVecAuctionMoneyList);
			return os;
		}

		override public OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int begin_pos = os.position();
			while (os.position() - begin_pos < uSize)
			{
				uint uMapKey = uint.MaxValue;
				byte btValType = byte.MaxValue;
				os.popdatatype(ref uMapKey, ref btValType);

				switch (uMapKey)
				{
					case 1:
						// The element type argument must match the one marshal uses for key 1, or
						// the entries would be read with the wrong layout.
						os.unmarshal<AuctionItemData>(m_oVecAuctionItemList);
						break;
					case 2:
						os.unmarshal<AuctionMoneyData>(m_oVecAuctionMoneyList);
						break;
					default:
						switch (btValType)
						{
							case OctetsStream.TYPE_BYTE:
								os.pop_data(1);
								break;
							case OctetsStream.TYPE_USHORT:
								os.pop_data(2);
								break;
							case OctetsStream.TYPE_UINT:
								os.pop_data(4);
								break;
							case OctetsStream.TYPE_ULONG:
								os.pop_data(8);
								break;
							case OctetsStream.TYPE_VINT:
								os.uncompact_sint32();
								break;
							case OctetsStream.TYPE_VUINT:
								os.uncompact_uint32();
								break;
							case OctetsStream.TYPE_VLONG:
								os.uncompact_sint64();
								break;
							default:
								{
									ushort usSize = os.unmarshal_ushort();
									os.pop_data(usSize);
									break;
								}
						}
						break;
				}
			}
			if(os.position() - begin_pos != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	};
}
