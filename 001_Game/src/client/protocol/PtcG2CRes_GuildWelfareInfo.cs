/*
 * Decodes two one-byte values, m_btLastWeekLevel in field 1 and m_btTeag in field 2, both under
 * type code 0. Proccess passes the object to
 * Game.Logic.RoleGuild.Instance.OnMsgServerGuildWelfare. A message holding only field 1 leaves
 * m_btTeag at 0.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE
/// <summary>
/// 公会福利信息
/// </summary>
public class PtcG2CRes_GuildWelfareInfo : Protocol 
{
	public byte m_btLastWeekLevel;
	public byte m_btTeag;

	public override void Proccess()
	{
        // Called with this object as decoded; nothing here checks that either field arrived.
        Game.Logic.RoleGuild.Instance.OnMsgServerGuildWelfare(this);
	}

	public PtcG2CRes_GuildWelfareInfo()
		: base(6380) 
	{
	}

    public override Protocol clone()
    {
        return new PtcG2CRes_GuildWelfareInfo();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 0);
		os.marshal( m_btLastWeekLevel);
		os.pushdatatype( 2, 0);
		os.marshal( m_btTeag);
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

			// Cases select by field number, so a stream with field 2 before field 1 still stores
			// both bytes in the right members.
			switch( uID) 
			{
			case 0x00000001:
				m_btLastWeekLevel = os.unmarshal_byte();
				break;
			case 0x00000002:
				m_btTeag = os.unmarshal_byte();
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
					// Lengths are ushort, so a single skipped block holds at most 65535 bytes.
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

}

}

#pragma warning restore 1591
