/*
 * Converts a shop commodity record to and from an OctetsStream as tagged values. It carries price,
 * item, limit and count fields, VIP and flag bytes, and two Octets time fields. encode writes tags
 * 1 to 19 in order, each with the type code of its field. decode accepts the tags in any order
 * until exactly uSize bytes are consumed, and throws if the last entry overruns that size. Fields
 * whose tags are missing from the input keep their previous values.
 */
using System;

namespace client.protocol
{
	public class CommodityInfo: Marshal
	{
		public System.UInt32 m_dwID;
		public System.UInt32 m_dwPrice;
		public System.UInt32 m_dwRebate;
		public System.UInt32 m_dwItemId;
		public System.UInt32 m_dwGoodsType;
		public System.UInt32 m_dwIsBind;
		public System.UInt32 m_dwDayLimit;
		public System.UInt32 m_dwWeekLimit;
		public System.UInt32 m_dwDayCount;
		public System.UInt32 m_dwWeekCount;
		public System.Byte m_btNeedVipLv;
		public System.Byte m_btBindGold;
		public System.Byte m_btBuyOnce;
		public System.Byte m_btAlderBuy;
		public System.UInt32 m_dwNextVipLv;
		public System.UInt32 m_dwNextVipLimit;
		/// <summary>
		/// These are created up front because decode fills the existing Octets in place through
		/// os.unmarshal rather than assigning a new one.
		/// </summary>
		public Octets m_strBeginTime = new Octets();
		public Octets m_strEndTime = new Octets();
		public System.Byte m_btBrand;
		/// <summary>
		/// Returns a fresh instance with numeric fields zero and empty Octets, not a copy of this
		/// record.
		/// </summary>
		public override Marshal clone() { return new CommodityInfo(); }

		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, 0x02); os.marshal(m_dwID);
			os.pushdatatype(2, 0x02); os.marshal(m_dwPrice);
			os.pushdatatype(3, 0x02); os.marshal(m_dwRebate);
			os.pushdatatype(4, 0x02); os.marshal(m_dwItemId);
			os.pushdatatype(5, 0x02); os.marshal(m_dwGoodsType);
			os.pushdatatype(6, 0x02); os.marshal(m_dwIsBind);
			os.pushdatatype(7, 0x02); os.marshal(m_dwDayLimit);
			os.pushdatatype(8, 0x02); os.marshal(m_dwWeekLimit);
			os.pushdatatype(9, 0x02); os.marshal(m_dwDayCount);
			os.pushdatatype(10, 0x02); os.marshal(m_dwWeekCount);
			os.pushdatatype(11, 0x00); os.marshal(m_btNeedVipLv);
			os.pushdatatype(12, 0x00); os.marshal(m_btBindGold);
			os.pushdatatype(13, 0x00); os.marshal(m_btBuyOnce);
			os.pushdatatype(14, 0x00); os.marshal(m_btAlderBuy);
			os.pushdatatype(15, 0x02); os.marshal(m_dwNextVipLv);
			os.pushdatatype(16, 0x02); os.marshal(m_dwNextVipLimit);
			// Type code 0x07 matches none of the fixed or compact cases in the skip switch. A
			// reader that lacks tag 17 or 18 therefore skips these fields through the default
			// branch, which reads a ushort length first.
			os.pushdatatype(17, 0x07); os.marshal(m_strBeginTime);
			os.pushdatatype(18, 0x07); os.marshal(m_strEndTime);
			os.pushdatatype(19, 0x00); os.marshal(m_btBrand);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, System.UInt32 uSize)
		{
			int start = os.position();
			// The loop is bounded by bytes consumed, not by a field count. For example, with uSize
			// 12, entries go on being read until position has advanced 12 bytes from start.
			while(os.position() - start < uSize)
			{
				System.UInt32 type = System.UInt32.MaxValue;
				System.Byte datatype = 0xFF;
				os.popdatatype(ref type, ref datatype);
				System.UInt16 u_size;

				switch(type)
				{
				case 1:
				{
					m_dwID = os.unmarshal_uint();
				}
				break;
				case 2:
				{
					m_dwPrice = os.unmarshal_uint();
				}
				break;
				case 3:
				{
					m_dwRebate = os.unmarshal_uint();
				}
				break;
				case 4:
				{
					m_dwItemId = os.unmarshal_uint();
				}
				break;
				case 5:
				{
					m_dwGoodsType = os.unmarshal_uint();
				}
				break;
				case 6:
				{
					m_dwIsBind = os.unmarshal_uint();
				}
				break;
				case 7:
				{
					m_dwDayLimit = os.unmarshal_uint();
				}
				break;
				case 8:
				{
					m_dwWeekLimit = os.unmarshal_uint();
				}
				break;
				case 9:
				{
					m_dwDayCount = os.unmarshal_uint();
				}
				break;
				case 10:
				{
					m_dwWeekCount = os.unmarshal_uint();
				}
				break;
				case 11:
				{
					m_btNeedVipLv = os.unmarshal_byte();
				}
				break;
				case 12:
				{
					m_btBindGold = os.unmarshal_byte();
				}
				break;
				case 13:
				{
					m_btBuyOnce = os.unmarshal_byte();
				}
				break;
				case 14:
				{
					m_btAlderBuy = os.unmarshal_byte();
				}
				break;
				case 15:
				{
					m_dwNextVipLv = os.unmarshal_uint();
				}
				break;
				case 16:
				{
					m_dwNextVipLimit = os.unmarshal_uint();
				}
				break;
				case 17:
				{
					// The bytes are written into the existing m_strBeginTime object, so any
					// reference already held to it sees the new contents.
					os.unmarshal(m_strBeginTime);
				}
				break;
				case 18:
				{
					os.unmarshal(m_strEndTime);
				}
				break;
				case 19:
				{
					m_btBrand = os.unmarshal_byte();
				}
				break;
				default:
				{
					// An unknown tag, for example 20 with datatype 2, skips 4 bytes. This lets
					// records with tags this class does not know still decode.
					switch(datatype)
					{
						case 0: os.pop_data(1); break;
						case 1: os.pop_data(2); break;
						case 2: os.pop_data(4); break;
						case 3: os.pop_data(8); break;
						case 4: os.uncompact_sint32(); break;
						case 5: os.uncompact_uint32(); break;
						case 6: os.uncompact_sint64(); break;
						default:
						{
							u_size = os.unmarshal_ushort();
							os.pop_data((System.UInt32)u_size);
						}
						break;
					}
				}
				break;
				}
			}
			
			// An entry that straddles the uSize boundary ends the loop with the position beyond
			// the limit, which makes this check fail and throw.
			if(os.position() - start != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!"); 
			}
			return os;
		}
	};

}
