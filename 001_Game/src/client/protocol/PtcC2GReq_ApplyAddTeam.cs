/*
 * Builds the request carrying one team number, m_wTeamID, and converts it to and from a tagged
 * byte stream. marshal writes field 1 with type code 1, followed by the ushort. unmarshal reads
 * tags until uSize bytes are used and skips any field it does not know.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE
/// <summary>
/// 请求入队
/// </summary>
public class PtcC2GReq_ApplyAddTeam : Protocol 
{
	public ushort m_wTeamID;

	public override void Proccess()
	{
	}

	public PtcC2GReq_ApplyAddTeam()
		: base(2107) 
	{
	}

    public override Protocol clone()
    {
        // Returns a fresh instance with default fields; m_wTeamID is not copied from this one.
        return new PtcC2GReq_ApplyAddTeam();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 1);
		os.marshal( m_wTeamID);
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize) 
	{
		// uSize is counted from this position, so the loop stops once exactly that many bytes,
		// tags included, have been read.
		int iPosBase = os.position();

		while( os.position()-iPosBase < (int)uSize) 
		{
			uint uID = 0xFFFFFFFF;
			byte cType = 0xFF;

			os.popdatatype( ref uID, ref cType);

			switch( uID) 
			{
			case 0x00000001:
				m_wTeamID = os.unmarshal_ushort();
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
}

}

#pragma warning restore 1591
