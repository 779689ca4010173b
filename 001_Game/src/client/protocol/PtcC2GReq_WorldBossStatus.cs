/*
 * A request with no fields. Its constructor passes 3224U to the Protocol base constructor, marshal
 * writes nothing, unmarshal skips any tagged values within uSize bytes, and Proccess does nothing.
 */
using System;


namespace client.protocol
{

	public class PtcC2GReq_WorldBossStatus : Protocol 
	{

		public PtcC2GReq_WorldBossStatus()
			: base( 3224U )
		{
		}

		override public Protocol clone()
		{
			return new PtcC2GReq_WorldBossStatus();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			return os;
		}

		override public OctetsStream unmarshal( OctetsStream os, uint uSize )
		{    
			int startpos = os.position();

			while ( os.position() - startpos < uSize )
			{
				uint paratag = uint.MaxValue;
				byte paratype = byte.MaxValue;
				os.popdatatype( ref paratag, ref paratype );
				// Each value is discarded by its type code: fixed 1, 2, 4 or 8 bytes for codes 0
				// to 3, a compact integer for 4 to 6, and otherwise a ushort-length block.
				switch ( paratype )
				{
					case 0: os.pop_data( 1 ); break;
					case 1: os.pop_data( 2 ); break;
					case 2: os.pop_data( 4 ); break;
					case 3: os.pop_data( 8 ); break;
					case 4: os.uncompact_sint32(); break;
					case 5: os.uncompact_uint32(); break;
					case 6: os.uncompact_sint64(); break;
					default:
					{
						ushort size = os.unmarshal_ushort();
						os.pop_data( size );
					}
					break;
				}
			}

			// A skipped value ending past uSize makes unmarshal throw.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}

		override public void Proccess()
		{
		}
	}


}
