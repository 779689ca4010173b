/*
 * Server notification pushing one 32-bit flag word as tag 1 with type INT32. unmarshal stores it
 * into m_dwTeag, skips any other tags by type size, and throws if the bytes consumed differ from
 * uSize. Proccess forwards the message to SystemOpening's handler.
 */
namespace client.protocol
{
using System;

/// <summary>
///  推送功能开启标志
/// </summary>
public class PtcG2CNtf_SystemOpeningTeag : Protocol
{
	/// <summary>
	///  标志的 位表示 true为开启 false没开启
	/// </summary>
	public uint m_dwTeag;
	
	public PtcG2CNtf_SystemOpeningTeag():base(6357u)
	{
	}
	
	public override Protocol clone()
	{
		return new PtcG2CNtf_SystemOpeningTeag();
	}
	
	public override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, OctetsStream.ARRAY_MARSHAL_TYPE_INT32);
		// Written as a fixed four-byte INT32, so up to 32 bits fit; for example, 0x5 sets bits 0
		// and 2.
		os.marshal(m_dwTeag);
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
					// A repeated tag 1 replaces the earlier word instead of combining its bits.
					m_dwTeag = os.unmarshal_uint();	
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

	public override void Proccess()
	{
		// Passes the decoded message on; the raw word is not split into bits here.
		Game.Logic.SystemOpening.Instance.OnMsgServerNtfSystemOpTag(this);
	}
}

}
