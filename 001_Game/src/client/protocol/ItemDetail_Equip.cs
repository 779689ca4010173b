/*
 * Serializes an equipment item's detail as tagged fields. encode writes tags 1 to 7, each preceded
 * by its wire type. decode reads tag and type pairs until exactly uSize bytes are consumed,
 * storing known tags and skipping unknown ones by type. Decoded fields may arrive in any order,
 * and fields absent from the data keep their current values.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	public class ItemDetail_Equip : Marshal
	{
		public List<Attr> m_oVecRandAttr = new List<Attr>();
		public byte	m_btBoostLvl;
		public byte	m_btStarlvl;
		public byte	m_btGemNums;
		public List<uint> m_oVecGemID = new List<uint>();
		// 强化幸运值
		public uint	m_dwBoostLuckVale;
		// 升星幸运值
		public uint	m_dwStarUpLuckVale;

		public ItemDetail_Equip(){
		}

		/// <summary>
		/// Returns a new empty instance, not a copy of this one.
		/// </summary>
		public override Marshal clone() { return new ItemDetail_Equip(); }

		/// <summary>
		/// 编码
		/// </summary>
		public  override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, (byte)CompactNumberType.CNT_VECTOR);
			os.marshal<Attr>(m_oVecRandAttr);

			os.pushdatatype(2, (byte)CompactNumberType.CNT_UINT8);
			os.marshal(m_btBoostLvl);

			os.pushdatatype(3, (byte)CompactNumberType.CNT_UINT8);
			os.marshal(m_btStarlvl);

			os.pushdatatype(4, (byte)CompactNumberType.CNT_UINT8);
			os.marshal(m_btGemNums);

			os.pushdatatype(5, (byte)CompactNumberType.CNT_VECTOR);
			os.marshal(m_oVecGemID);

			os.pushdatatype(6, (byte)CompactNumberType.CNT_UINT32);
			os.marshal(m_dwBoostLuckVale);

			os.pushdatatype(7, (byte)CompactNumberType.CNT_UINT32);
			os.marshal(m_dwStarUpLuckVale);

			return os;			
		}

		/// <summary>
		/// 解码
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			// Start offset; the loop and the final check compare the bytes consumed from here
			// against uSize.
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
						os.unmarshal<Attr>(m_oVecRandAttr);
					}
					// continue bypasses the skipping switch below, which runs only for tags not
					// listed here.
					continue;
				case 2:
					{
						m_btBoostLvl = os.unmarshal_byte();
					}
					continue;
				case 3:
					{
						m_btStarlvl = os.unmarshal_byte();
					}
					continue;
				case 4:
					{
						m_btGemNums = os.unmarshal_byte();
					}
					continue;
				case 5:
					{
						os.unmarshal(m_oVecGemID);
					}
					continue;
				case 6:
					{
						m_dwBoostLuckVale = os.unmarshal_uint();
					}
					continue;
				case 7:
					{
						m_dwStarUpLuckVale = os.unmarshal_uint();
					}
					continue;
				}
				// Unknown tags are skipped by type: 0 to 3 are fixed 1, 2, 4 or 8 bytes, 4 to 6
				// are compact integers, and any other type has a ushort length prefix.
				switch (type)
				{
				case 0:
						os.pop_data((uint) 1);
					break;
				case 1:
						os.pop_data((uint) 2);
					break;
				case 2:
						os.pop_data((uint) 4);
					break;
				case 3:
						os.pop_data((uint) 8);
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
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					break;
				}
			}
			// Throws when the fields ran past uSize, meaning the stream and the declared size
			// disagree.
			if (os.position() - index != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}
}
