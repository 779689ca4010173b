/*
 * Decodes the state needed to resume an arena fight: a result code, a list of
 * OnlineArenaFighterPro, position and HP for self and for the other side, and a remaining time.
 * Field numbers 1 to 9 follow declaration order. Fields 3 to 9 all use type code 2, whether float
 * or uint, so each is 4 bytes on the wire. Proccess passes the object to
 * Game.Logic.OnlineArena.Instance.OnMsgServerOnlineArenaReconnect.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE
/// <summary>
/// 重连战场
/// </summary>
public class PtcXG2CRes_ReconnectOnlineArena : Protocol 
{
	public ushort m_wResult;
	/// <summary>
	/// Created with the object and not reassigned here; unmarshal reads entries into this instance.
	/// </summary>
	public System.Collections.Generic.List<OnlineArenaFighterPro> m_oVecFighter = new System.Collections.Generic.List<OnlineArenaFighterPro>();
	public float m_fSelfPosX;
	public float m_fSelfPosY;
	public uint m_dwSelfHP;
	public float m_fOtherPosX;
	public float m_fOtherPosY;
	public uint m_dwOtherHP;
	public uint m_dwLeftTime;

	public override void Proccess()
	{
        Game.Logic.OnlineArena.Instance.OnMsgServerOnlineArenaReconnect(this);
	}

	public PtcXG2CRes_ReconnectOnlineArena()
		: base(90051) 
	{
	}

    public override Protocol clone()
    {
        return new PtcXG2CRes_ReconnectOnlineArena();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 1);
		os.marshal( m_wResult);
		os.pushdatatype( 2, 7);
		os.marshal<OnlineArenaFighterPro>( m_oVecFighter);
		os.pushdatatype( 3, 2);
		os.marshal( m_fSelfPosX);
		os.pushdatatype( 4, 2);
		os.marshal( m_fSelfPosY);
		os.pushdatatype( 5, 2);
		// The HP values share type code 2 with the floats. The reader therefore uses the field
		// number, not the code, to decide whether the 4 bytes are a uint or a float.
		os.marshal( m_dwSelfHP);
		os.pushdatatype( 6, 2);
		os.marshal( m_fOtherPosX);
		os.pushdatatype( 7, 2);
		os.marshal( m_fOtherPosY);
		os.pushdatatype( 8, 2);
		os.marshal( m_dwOtherHP);
		os.pushdatatype( 9, 2);
		os.marshal( m_dwLeftTime);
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
				m_wResult = os.unmarshal_ushort();
				break;
			case 0x00000002:
				os.unmarshal<OnlineArenaFighterPro>( m_oVecFighter);
				break;
			case 0x00000003:
				// Read as a float only because of case 3; the same 4 bytes under case 5 would be
				// read as a uint.
				m_fSelfPosX = os.unmarshal_float();
				break;
			case 0x00000004:
				m_fSelfPosY = os.unmarshal_float();
				break;
			case 0x00000005:
				m_dwSelfHP = os.unmarshal_uint();
				break;
			case 0x00000006:
				m_fOtherPosX = os.unmarshal_float();
				break;
			case 0x00000007:
				m_fOtherPosY = os.unmarshal_float();
				break;
			case 0x00000008:
				m_dwOtherHP = os.unmarshal_uint();
				break;
			case 0x00000009:
				m_dwLeftTime = os.unmarshal_uint();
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
		// With fields 3 to 9 all present, they add seven tags plus 28 value bytes to what uSize
		// must cover.
		if( os.position() - iPosBase != (int)uSize)
			throw new System.Exception( "Error Data OR Protocol!");
		return os;
	}

}

}

#pragma warning restore 1591
