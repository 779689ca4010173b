/*
 * Sends two flags, m_bisAlive under tag 1 and m_bHasBoss under tag 2, each written with wire type
 * 0 like a one-byte value, and parses them back by tag.
 */
using System;
using Rennolia.Game;

namespace client.protocol
{
public class PtcC2GReq_ReconnectWorldBoss : Protocol
{
	public override void Proccess()
	{
		// 服务器协议类
	}

	/// <summary>
	/// Both flags default to true, so a decoded body missing tag 1 or tag 2 leaves that flag true.
	/// </summary>
	public bool m_bisAlive = true;
	public bool m_bHasBoss = true;
	public PtcC2GReq_ReconnectWorldBoss() : base(3234)
	{
	}

	public  override Protocol clone()
	{
		// clone returns a new instance with both flags true rather than copies of this object's
		// values.
		return new PtcC2GReq_ReconnectWorldBoss();
	}

	public  override OctetsStream marshal(OctetsStream os)
	{
		// Marshal writes tag 1 before tag 2, but unmarshal does not rely on that order.
		os.pushdatatype(1, 0);
		os.marshal(m_bisAlive);
		os.pushdatatype(2, 0);
		os.marshal(m_bHasBoss);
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
				m_bisAlive = os.unmarshal_bool();
				break;
			case 2:
				m_bHasBoss = os.unmarshal_bool();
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
