/*
 * Decodes a notice describing a player (name, id, profession and level) and passes itself to
 * Game.Logic.RoleRelation.Instance in Proccess. marshal writes the name first, as field 1, even
 * though it is declared third. Fields are matched by number, so unmarshal accepts them in any
 * order. A field missing from the stream keeps its default: 0 for numbers and an empty Octets for
 * the name.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE

/// <summary>
/// 写入邀请好友列表
/// </summary>
public class PtcG2CNtf_RecMakeFriend : Protocol 
{
	public uint m_dwPlayerID;
	public ushort m_wProfession;
	public Octets m_strPlayerName = new Octets();
    public byte m_btlevel;

	public PtcG2CNtf_RecMakeFriend()
		: base(6108) 
	{
	}

    public override Protocol clone()
    {
        return new PtcG2CNtf_RecMakeFriend();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 7);
		os.marshal( m_strPlayerName);
		os.pushdatatype( 2, 2);
		os.marshal( m_dwPlayerID);
		os.pushdatatype( 3, 1);
		os.marshal( m_wProfession);
        // Level is field 4 with type code 0, one byte, so a reader without case 4 skips exactly
        // that byte.
        os.pushdatatype(4, 0);
        os.marshal(m_btlevel);
        return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize) 
	{
		int iPosBase = os.position();

		while( os.position()-iPosBase < (int)uSize) 
		{
			uint uID = 0xFFFFFFFF;
			byte cType = 0xFF;

			os.popdatatype( ref uID, ref cType);

			switch( uID) 
			{
			case 0x00000001:
				os.unmarshal( m_strPlayerName);
				break;
			case 0x00000002:
				m_dwPlayerID = os.unmarshal_uint();
				break;
			case 0x00000003:
				m_wProfession = os.unmarshal_ushort();
				break;
            case 0x00000004:
                m_btlevel = os.unmarshal_byte();
                break;
            default: 
                {
					switch( cType ) 
                    {
					case 0x00:
						os.pop_data( 1);
					    continue;
					case 0x01:
						os.pop_data( 2);
					    continue;
					case 0x02:
						os.pop_data( 4);
					    continue;
					case 0x03:
						os.pop_data( 8);
					    continue;
					case 0x04:
						os.uncompact_sint32();
					    continue;
					case 0x05:
						os.uncompact_uint32();
					    continue;
					case 0x06:
						os.uncompact_sint64();
					    continue;
					}
					ushort uSize1 = os.unmarshal_ushort();
					os.pop_data( uSize1);
				}
				break;
			}
		}
		if( os.position() - iPosBase != (int)uSize)
			throw new System.Exception( "Error Data OR Protocol!");
		return os;
	}

    public override void Proccess()
    {
        // The handler receives this whole object: the fields unmarshal filled, and defaults for
        // any that were absent.
        Game.Logic.RoleRelation.Instance.OnMsgServerAddFrinedRequest(this);
    }

}

}

#pragma warning restore 1591
