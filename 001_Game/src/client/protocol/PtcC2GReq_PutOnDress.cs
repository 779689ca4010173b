/*
 * Sends a dress id as a ushort under tag 1 with wire type 1. Unmarshal accepts fields in any order
 * and leaves m_wDressID unchanged if tag 1 is absent.
 */
using System;
using Rennolia.Game;

namespace client.protocol
{
public class PtcC2GReq_PutOnDress : Protocol
{
	public ushort m_wDressID;
	public override void Proccess()
	{
		// 服务器协议类
	}

	public PtcC2GReq_PutOnDress() : base(2026)
	{
	}

	public  override Protocol clone()
	{
		// The clone is a fresh instance with m_wDressID at 0; field values are not copied.
		return new PtcC2GReq_PutOnDress();
	}

	public  override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, 1);
		os.marshal(m_wDressID);
		return os;
	}

	public  override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int end_pos = os.position()+(int)uSize;
		while (os.position()<end_pos)
		{
			uint tag2 = uint.MaxValue;
			byte type2 = byte.MaxValue;
			os.popdatatype(ref tag2, ref type2);
			ushort unkown_size;
			switch (tag2)
			{
			case 1:
				m_wDressID = os.unmarshal_ushort();
				break;
			default:
				switch (type2)
				{
				case 0: //int8
					os.pop_data(1);
					break;
				case 1: //int16
					os.pop_data(2);
					break;
				case 2: //int32
					os.pop_data(4);
					break;
				case 3: //int64
					os.pop_data(8);
					break;
				case 4: //sint32
					os.uncompact_sint32();
					break;
				case 5: //uint32
					os.uncompact_uint32();
					break;
				case 6: //sint64
					os.uncompact_sint64();
					break;
				default:
					// Any type without a fixed size, such as 7, is preceded by a ushort byte
					// count, which is read and then that many bytes are skipped.
					unkown_size=os.unmarshal_ushort();
					os.pop_data((uint)unkown_size);
					break;
				}
				break;
			}
		}
		if (os.position()-end_pos!=0)
		{
			throw new Exception("Error Data OR Protocol!");
		}
		return os;
	}
}
}
