/*
 * Serializes three uint values and a list of ConsumerAwardItem as tagged fields 1 to 4. decode
 * reads tag and type pairs until uSize bytes are consumed, and any field not present keeps its
 * current value.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	public class PlyConsumerInfo : Marshal
	{
		public uint	m_dwuGold;
		public uint	m_dwuRedYB;
		public uint	m_dwuBlueYB;
		public List<ConsumerAwardItem>	m_oVecvecAllAward = new List<ConsumerAwardItem>();

		public PlyConsumerInfo(){
		}

		/// <summary>
		/// Factory for an empty instance rather than a copy.
		/// </summary>
		public override Marshal clone() { return new PlyConsumerInfo(); }

		/// <summary>
		/// 编码
		/// </summary>
		public  override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, (byte)CompactNumberType.CNT_UINT32);
			os.marshal(m_dwuGold);

			os.pushdatatype(2, (byte)CompactNumberType.CNT_UINT32);
			os.marshal(m_dwuRedYB);

			os.pushdatatype(3, (byte)CompactNumberType.CNT_UINT32);
			os.marshal(m_dwuBlueYB);

			os.pushdatatype(4, (byte)CompactNumberType.CNT_VECTOR);
			os.marshal<ConsumerAwardItem>(m_oVecvecAllAward);

			return os;			
		}

		/// <summary>
		/// 解码
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			// Offset from which consumed bytes are measured against uSize.
			int index = os.position();
			while( os.position()-index < uSize)
			{
				uint tab = 0xffffffff;
				byte type = 0xff;
				
				os.popdatatype(ref tab, ref type);
				switch (tab)
				{
				case 1:
					{
						m_dwuGold = os.unmarshal_uint();
					}
					continue;
				case 2:
					{
						m_dwuRedYB = os.unmarshal_uint();
					}
					continue;
				case 3:
					{
						m_dwuBlueYB = os.unmarshal_uint();
					}
					continue;
				case 4:
					{
						os.unmarshal<ConsumerAwardItem>(m_oVecvecAllAward);
					}
					continue;
				}
				// Tags other than 1 to 4 are skipped by wire type, so data with extra fields still
				// decodes: fixed widths for types 0 to 3, compact integers for 4 to 6, and a
				// ushort length prefix otherwise.
				switch (type)
				{
				case 0:
					{
						os.pop_data((uint) 1);
					}
					break;
				case 1:
					{
						os.pop_data((uint) 2);
					}
					break;
				case 2:
					{
						os.pop_data((uint) 4);
					}
					break;
				case 3:
					{
						os.pop_data((uint) 8);
					}
					break;
				case 4:
					{
						os.uncompact_sint32();
					}
					break;
				case 5:
					{
						os.uncompact_uint32();
					}
					break;
				case 6:
					{
						os.uncompact_sint64();
					}
					break;
				default:
					{
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					break;
				}
			}
			// Throws if reading overran uSize.
			if (os.position() - index != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}
}
