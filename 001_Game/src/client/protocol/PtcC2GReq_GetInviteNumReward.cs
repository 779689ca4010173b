/*
 * Carries one uint, m_dwID, written as field 1 with type code 2, which the skip table maps to 4
 * bytes. Proccess does nothing, so decoding this message has no effect beyond filling m_dwID.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;

using Game.Logic;
using Game.Utility;
using Game.UI;

// CPP EXCLUDE FILE

/// <summary>
/// 领取邀请人奖励
/// </summary>
public class PtcC2GReq_GetInviteNumReward : Protocol 
{
    public uint m_dwID;

    public override void Proccess()
    {
    }

    public PtcC2GReq_GetInviteNumReward()
		: base(90259) 
	{
	}

    /// <summary>
    /// Returns a new, empty instance rather than a copy, so m_dwID starts at 0.
    /// </summary>
    public override Protocol clone()
    {
        return new PtcC2GReq_GetInviteNumReward();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 2);
		os.marshal( m_dwID);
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
				m_dwID = os.unmarshal_uint();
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
		// Runs after the loop ends. The check fails only when the last field read ran past uSize,
		// for example a 4-byte value that starts 2 bytes before the end.
		if( os.position() - iPosBase != (int)uSize)
			throw new System.Exception( "Error Data OR Protocol!");
		return os;
	}

}

}

#pragma warning restore 1591
