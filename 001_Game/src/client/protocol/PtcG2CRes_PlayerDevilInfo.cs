/*
 * Decodes the player's devil state (two lists, of DevilData and ImpInfo entries, plus five small
 * counters and ids), then passes the object to Game.Logic.Devil.Instance.OnMsgSyncPlayerDevilInfo.
 * The lists are fields 1 and 2 under type code 7. The ushort counters use code 1 (2 bytes) and the
 * byte values code 0 (1 byte). unmarshal matches each field by number, so an absent field keeps
 * its default: 0, or the empty list set at construction.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE
/// <summary>
/// 恶魔信息
/// </summary>
public class PtcG2CRes_PlayerDevilInfo : Protocol 
{
	/// <summary>
	/// Both lists are created with the object and not reassigned here; unmarshal fills these same
	/// instances.
	/// </summary>
	public System.Collections.Generic.List<DevilData> m_oVecDevilInfo = new System.Collections.Generic.List<DevilData>();
	public System.Collections.Generic.List<ImpInfo> m_oVecImpList = new System.Collections.Generic.List<ImpInfo>();
	public ushort m_wChallengeNum;
	public ushort m_wBuyNum;
	public byte m_btFightingImpID;
	public byte m_btChangeNum;
	public ushort m_wMaxChallengeNum;

	public override void Proccess()
	{
        Game.Logic.Devil.Instance.OnMsgSyncPlayerDevilInfo(this);
	}

	public PtcG2CRes_PlayerDevilInfo()
		: base(2084) 
	{
	}

    public override Protocol clone()
    {
        return new PtcG2CRes_PlayerDevilInfo();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 7);
		os.marshal<DevilData>( m_oVecDevilInfo);
		os.pushdatatype( 2, 7);
		os.marshal<ImpInfo>( m_oVecImpList);
		os.pushdatatype( 3, 1);
		os.marshal( m_wChallengeNum);
		os.pushdatatype( 4, 1);
		os.marshal( m_wBuyNum);
		os.pushdatatype( 5, 0);
		os.marshal( m_btFightingImpID);
		os.pushdatatype( 6, 0);
		os.marshal( m_btChangeNum);
		// m_wMaxChallengeNum is field 7, written last; a reader without case 7 skips its 2 bytes
		// by type code 1.
		os.pushdatatype( 7, 1);
		os.marshal( m_wMaxChallengeNum);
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
				os.unmarshal<DevilData>( m_oVecDevilInfo);
				break;
			case 0x00000002:
				os.unmarshal<ImpInfo>( m_oVecImpList);
				break;
			case 0x00000003:
				m_wChallengeNum = os.unmarshal_ushort();
				break;
			case 0x00000004:
				m_wBuyNum = os.unmarshal_ushort();
				break;
			case 0x00000005:
				// One byte, so the value ranges from 0 to 255.
				m_btFightingImpID = os.unmarshal_byte();
				break;
			case 0x00000006:
				m_btChangeNum = os.unmarshal_byte();
				break;
			case 0x00000007:
				m_wMaxChallengeNum = os.unmarshal_ushort();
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
		// For example, if field 7 carries type code 1 but only 1 byte of uSize is left, reading
		// its ushort goes past uSize and this throws.
		if( os.position() - iPosBase != (int)uSize)
			throw new System.Exception( "Error Data OR Protocol!");
		return os;
	}

}

}

#pragma warning restore 1591
