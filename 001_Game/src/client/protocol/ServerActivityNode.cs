/*
 * Serializes one activity entry as tagged fields: a ushort table id as tag 1, a uint count as tag
 * 2 and a byte state as tag 3. decode reads tag and type pairs until uSize bytes are consumed,
 * skipping unknown tags by wire type and throwing if the total overshoots.
 */
using System;

namespace client.protocol
{
	public class ServerActivityNode : Marshal
	{
		public ushort	m_wActivityInTableID;
		public uint	m_dwAchieveNum;
		// 0-无 1-已登记 2-已领取
		public byte	m_btAlderGet;

		public ServerActivityNode(){
		}

		/// <summary>
		/// Returns a new empty node, not a copy.
		/// </summary>
		public override Marshal clone() { return new ServerActivityNode(); }

		/// <summary>
		/// 编码
		/// </summary>
		public  override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, (byte)CompactNumberType.CNT_UINT16);
			os.marshal(m_wActivityInTableID);

			os.pushdatatype(2, (byte)CompactNumberType.CNT_UINT32);
			os.marshal(m_dwAchieveNum);

			os.pushdatatype(3, (byte)CompactNumberType.CNT_UINT8);
			os.marshal(m_btAlderGet);

			return os;			
		}

		/// <summary>
		/// 解码
		/// </summary>
		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			// Offset from which consumed bytes are counted against uSize.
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
						m_wActivityInTableID = os.unmarshal_ushort();
					}
					continue;
				case 2:
					{
						m_dwAchieveNum = os.unmarshal_uint();
					}
					continue;
				case 3:
					{
						m_btAlderGet = os.unmarshal_byte();
					}
					continue;
				}
				// Unknown tags are skipped: fixed 1, 2, 4 or 8 bytes for types 0 to 3, compact
				// integers for 4 to 6, and otherwise a ushort length followed by that many bytes.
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
			if (os.position() - index != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}
}
