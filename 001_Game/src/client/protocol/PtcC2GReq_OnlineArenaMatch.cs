/*
 * Client request carrying one enum, the arena match type, as tag 1. marshal casts the enum to int
 * and writes it in compact signed 32-bit form. unmarshal decodes that value and casts it back to
 * EOnlineArenaType. It skips unknown tags by their type size and throws if the bytes read differ
 * from uSize.
 */
namespace client.protocol
{
using System;

/// <summary>
///  发送匹配状态到服务器
/// </summary>
public class PtcC2GReq_OnlineArenaMatch : Protocol
{
	/// <summary>
	///  匹配类型
	/// </summary>
	public EOnlineArenaType m_nType;
	
	public override void Proccess()
	{
	}
	
	public PtcC2GReq_OnlineArenaMatch():base(90045u)
	{
	}
	
	public override Protocol clone()
	{
		return new PtcC2GReq_OnlineArenaMatch();
	}
	
	public override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_SINT32);
		// With compact encoding the byte length depends on the value, so readers must decode it
		// rather than skip a fixed count.
		int tmp = (int)m_nType;
		os.compact_sint32(tmp);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int nStreamEnd = os.position();
		while((os.position()-nStreamEnd) < uSize)
		{
			uint tag = 0xffffffff;
			byte type = 0xff;
			os.popdatatype(ref tag, ref type);
			switch((int)tag)
			{
				case 1:
					int tmp = os.uncompact_sint32();
					// There is no range check: a number with no named EOnlineArenaType member is
					// still stored, as C# permits.
					m_nType = (EOnlineArenaType)tmp;
					break;
				default:
					switch(type)
					{
						case OctetsStream.ARRAY_MARSHAL_TYPE_BYTE:
							os.pop_data(1);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_INT16:
							os.pop_data(2);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_INT32:
							os.pop_data(4);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_INT64:
							os.pop_data(8);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_SINT32:
							os.uncompact_sint32();
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_UINT32:
							os.uncompact_uint32();
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_SINT64:
							os.uncompact_sint64();
							break;
						default :
							UInt16 byLen = os.unmarshal_ushort();
							os.pop_data(byLen);
							break;
					}
					break;
			}
		}
		if((os.position() - nStreamEnd) != uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		return os;
	}
}

}
