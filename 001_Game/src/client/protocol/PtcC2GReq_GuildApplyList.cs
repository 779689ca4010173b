/*
 * Client request with protocol id 3169 carrying a ushort as tag 1 and a byte as tag 2. unmarshal
 * reads tag and type pairs until uSize bytes are consumed, skipping unknown tags by wire type, and
 * Proccess does nothing.
 */
using System;
using client.protocol.GlobalDefine;

namespace client.protocol
{
	/// <summary>
	/// 请求公会申请列表
	/// </summary>
	public class PtcC2GReq_GuildApplyList : Protocol
	{
		public ushort m_wIndex;
		public byte m_btNum;

		public PtcC2GReq_GuildApplyList() : base(3169)
		{
		}
		override public Protocol clone() { return new PtcC2GReq_GuildApplyList(); }

		/// <summary>
		/// 编码
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			// Each value is preceded by its tag and wire type, so a reader that lacks the tag can
			// still skip it.
			os.pushdatatype(1, (byte)CompactNumberType.CNT_UINT16);
			os.marshal(m_wIndex);

			os.pushdatatype(2, (byte)CompactNumberType.CNT_UINT8);
			os.marshal(m_btNum);

			return os;			
		}

		/// <summary>
		/// 解码
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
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
						m_wIndex = os.unmarshal_ushort();
					}
					continue;
				case 2:
					{
						m_btNum = os.unmarshal_byte();
					}
					continue;
				}
				// Unknown tags are skipped: fixed 1, 2, 4 or 8 bytes for types 0 to 3, compact
				// integers for 4 to 6, and a ushort length prefix otherwise.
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
			// Throws when the fields consumed more than uSize bytes.
			if (os.position() - index != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		}
	}
}
