/*
 * Server response to entering the endless tower: a 16-bit result as tag 1 and a 32-bit current
 * tower value as tag 2. unmarshal reads each one by tag and skips any other tag by the size its
 * type implies. It throws when the bytes consumed differ from uSize. Proccess forwards the decoded
 * message to EndlessTower's enter handler.
 */
namespace client.protocol
{
using System;

/// <summary>
///  进入无尽之塔
/// </summary>
public class PtcG2CRes_EnterTower : Protocol
{
	/// <summary>
	///  0成功  1失败
	/// </summary>
	public UInt16 m_wResult;
	/// <summary>
	///  当前塔等级
	/// </summary>
	public uint m_dwCurrentTower;
	
	public override void Proccess()
	{
		// A tag absent from the stream reaches the handler as 0 in its field.
		Game.Logic.EndlessTower.Instance.OnMsgServerResForEnterTwoer(this);
	}
	
	public PtcG2CRes_EnterTower():base(1177u)
	{
	}
	
	public override Protocol clone()
	{
		return new PtcG2CRes_EnterTower();
	}
	
	public override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, OctetsStream.ARRAY_MARSHAL_TYPE_INT16);
		os.marshal(m_wResult);
		// The INT32 header and the uint value agree, so a reader that lacks tag 2 skips exactly 4
		// bytes.
		os.pushdatatype(2, OctetsStream.ARRAY_MARSHAL_TYPE_INT32);
		os.marshal(m_dwCurrentTower);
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
					m_wResult = os.unmarshal_ushort();	
					break;
				case 2:
					m_dwCurrentTower = os.unmarshal_uint();	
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
