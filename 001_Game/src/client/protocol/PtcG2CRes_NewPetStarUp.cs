/*
 * Receives a pet star-up result: an EMsgResult code, a uint pet id, a byte star level and a uint
 * count under tags 1 to 4. unmarshal fills these by tag within uSize bytes and skips unknown tags.
 * Proccess forwards the packet to RolePetNew.Instance.
 */
using System;


namespace client.protocol
{

	public class PtcG2CRes_NewPetStarUp : Protocol 
	{
		public EMsgResult m_nResult;
		public uint m_dwPetID;
		public byte m_btStarLevel;
		public uint m_dwSoulNum;

		public PtcG2CRes_NewPetStarUp()
			: base( 90145U )
		{
		}
        public override void Proccess()
        {
            Game.Logic.RolePetNew.Instance.OnMsgServerResPetStarUp(this);
        }

		override public Protocol clone()
		{
			return new PtcG2CRes_NewPetStarUp();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			// The result enum is sent as its int value in compact signed form (type code 4), while
			// the other fields use fixed widths.
			os.pushdatatype( 1, 4 );

			int nResult = ( int )m_nResult;
			os.compact_sint32( nResult );

			os.pushdatatype( 2, 2 );

			os.marshal( m_dwPetID );

			os.pushdatatype( 3, 0 );

			os.marshal( m_btStarLevel );

			os.pushdatatype( 4, 2 );

			os.marshal( m_dwSoulNum );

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
				switch ( paratag )
				{
					case 1:
					{
						{
							// The int is cast back to EMsgResult without a range check, so a value
							// with no named member is stored as it is.
							int nResult = os.uncompact_sint32();
							m_nResult = ( EMsgResult )nResult;
						}
					}
					break;

					case 2:
					{
						m_dwPetID = os.unmarshal_uint();
					}
					break;

					case 3:
					{
						m_btStarLevel = os.unmarshal_byte();
					}
					break;

					case 4:
					{
						m_dwSoulNum = os.unmarshal_uint();
					}
					break;

					default:
					{
						// Unknown tags are skipped: codes 0 to 3 are 1, 2, 4 and 8 bytes, 4 to 6
						// are compact integers, and any other code is a ushort length and then
						// that many bytes.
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
					break;
				}
			}

			// unmarshal throws unless the read ends exactly at uSize.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
