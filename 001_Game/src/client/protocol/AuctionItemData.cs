/*
 * Converts an auction entry of seven unsigned 32-bit fields to and from an OctetsStream as tagged
 * values. encode writes each field after a tag number (1 to 7) and a type code. decode reads
 * tag/type pairs until uSize bytes have been consumed, fills the field whose tag matches, and
 * skips any other tag. A field keeps its tag in both methods, so the two lists must change
 * together.
 */
using System;

namespace client.protocol
{
	public class AuctionItemData: Marshal
	{
		public System.UInt32 m_dwAuctionID;
		public System.UInt32 m_dwRoleID;
		public System.UInt32 m_dwStartTime;
		public System.UInt32 m_dwPrice;
		public System.UInt32 m_dwNum;
		public System.UInt32 m_dwLeftTime;
		public System.UInt32 m_dwItemID;
		/// <summary>
		/// Returns a new instance with every field zero, not a copy of this one's values.
		/// </summary>
		public override Marshal clone() { return new AuctionItemData(); }

		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, 0x02); os.marshal(m_dwAuctionID);
			os.pushdatatype(2, 0x02); os.marshal(m_dwRoleID);
			os.pushdatatype(3, 0x02); os.marshal(m_dwStartTime);
			os.pushdatatype(4, 0x02); os.marshal(m_dwPrice);
			os.pushdatatype(5, 0x02); os.marshal(m_dwNum);
			os.pushdatatype(6, 0x02); os.marshal(m_dwLeftTime);
			os.pushdatatype(7, 0x02); os.marshal(m_dwItemID);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, System.UInt32 uSize)
		{
			int start = os.position();
			while(os.position() - start < uSize)
			{
				System.UInt32 type = System.UInt32.MaxValue;
				System.Byte datatype = 0xFF;
				// A known tag is read as its field's own type whatever datatype says, so both
				// sides must agree on each tag's type.
				os.popdatatype(ref type, ref datatype);
				System.UInt16 u_size;

				switch(type)
				{
				case 1:
				{
					m_dwAuctionID = os.unmarshal_uint();
				}
				break;
				case 2:
				{
					m_dwRoleID = os.unmarshal_uint();
				}
				break;
				case 3:
				{
					m_dwStartTime = os.unmarshal_uint();
				}
				break;
				case 4:
				{
					m_dwPrice = os.unmarshal_uint();
				}
				break;
				case 5:
				{
					m_dwNum = os.unmarshal_uint();
				}
				break;
				case 6:
				{
					m_dwLeftTime = os.unmarshal_uint();
				}
				break;
				case 7:
				{
					m_dwItemID = os.unmarshal_uint();
				}
				break;
				default:
				{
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
			
			// The loop stops once uSize is reached or passed. An entry that overruns the limit
			// leaves position past it and throws here, while uSize 0 reads nothing and passes.
			if(os.position() - start != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!"); 
			}
			return os;
		}
	};

}
