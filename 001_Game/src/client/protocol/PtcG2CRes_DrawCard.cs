/*
 * Server response to a card draw: a result byte, an award record and a finished byte, as tags 1 to
 * 3. marshal writes the award between the two bytes. unmarshal ignores order and dispatches on
 * tags, filling the existing ClientDrawCard in place. It skips unknown tags by type and throws
 * unless exactly uSize bytes were read. Proccess hands the message to Ectype's draw-card handler.
 */
namespace client.protocol
{
using System;

public class PtcG2CRes_DrawCard : Protocol
{
	public byte m_btResult;
	public byte m_btFinished;
	/// <summary>
	/// Must be non-null: tag 2 is decoded into this instance, not assigned.
	/// </summary>
	public ClientDrawCard m_oAward = new ClientDrawCard();
	
	public PtcG2CRes_DrawCard():base(1033u)
	{
	}
	
	public override Protocol clone()
	{
		return new PtcG2CRes_DrawCard();
	}
	
	public override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, OctetsStream.ARRAY_MARSHAL_TYPE_BYTE);
		os.marshal(m_btResult);
		// STL type: a reader that lacks tag 2 takes the default branch and skips it as a ushort
		// length plus that many bytes.
		os.pushdatatype(2, OctetsStream.ARRAY_MARSHAL_TYPE_STL);
		os.marshal(m_oAward);
		os.pushdatatype(3, OctetsStream.ARRAY_MARSHAL_TYPE_BYTE);
		os.marshal(m_btFinished);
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
					m_btResult = os.unmarshal_byte();	
					break;
				case 2:
					os.unmarshal(m_oAward);
					break;
				case 3:
					m_btFinished = os.unmarshal_byte();	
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
		Game.Logic.Ectype.Instance.OnMsgGetOneDrawCard(this);
	}
}

}
