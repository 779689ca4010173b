/*
 * Message with no fields whose Proccess does nothing. marshal adds no bytes, and unmarshal only
 * skips incoming tags by type code until uSize bytes are consumed. With uSize 0 the loop does not
 * run and the size check passes at once.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE

public class PtcG2CRes_LeaveArena : Protocol 
{


	public override void Proccess()
	{
	}
	public PtcG2CRes_LeaveArena()
		: base(9016) 
	{
	}

    public override Protocol clone()
    {
        return new PtcG2CRes_LeaveArena();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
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

			switch( cType ) 
			{
			case 0x00:
				os.pop_data( 1);
				break;
			case 0x01:
				os.pop_data( 2);
				break;
			case 0x02:
				os.pop_data( 4);
				break;
			case 0x03:
				os.pop_data( 8);
				break;
			case 0x04:
				os.uncompact_sint32();
				break;
			case 0x05:
				os.uncompact_uint32();
				break;
			case 0x06:
				os.uncompact_sint64();
				break;
			// Every code other than 0 to 6 is read as a two-byte length followed by that many
			// bytes.
			default:
				{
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
