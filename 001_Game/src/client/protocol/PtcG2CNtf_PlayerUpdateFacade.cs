/*
 * Receives a uint player id (tag 1) and a byte title id (tag 2) and decodes them by tag within
 * uSize bytes, skipping unknown tags by type code. Proccess forwards the filled object to
 * RoleTitle.Instance.
 */
using System;


namespace client.protocol
{

	public class PtcG2CNtf_PlayerUpdateFacade : Protocol 
	{
		public uint m_dwPlayerID;
		public byte m_btTitleID;

		public PtcG2CNtf_PlayerUpdateFacade()
			: base( 6356U )
		{
		}
        public override void Proccess()
        {
            // Gets the decoded object itself, so it relies on unmarshal having run first.
            Game.Logic.RoleTitle.Instance.OnMsgServerNtfPlayerUpdateTitle(this);
        }

		override public Protocol clone()
		{
			return new PtcG2CNtf_PlayerUpdateFacade();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			// Type code 2 is the 4-byte id and code 0 the 1-byte title, as in the skip table.
			os.pushdatatype( 1, 2 );

			os.marshal( m_dwPlayerID );

			os.pushdatatype( 2, 0 );

			os.marshal( m_btTitleID );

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
				// Tags, not position, decide the field, so the two values may come in either
				// order.
				switch ( paratag )
				{
					case 1:
					{
						m_dwPlayerID = os.unmarshal_uint();
					}
					break;

					case 2:
					{
						m_btTitleID = os.unmarshal_byte();
					}
					break;

					default:
					{
						// Unknown tags are skipped: codes 0 to 3 by fixed size, 4 to 6 as compact
						// integers, and any other code as a ushort length plus data.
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

			// An overrun past uSize throws rather than returning the packet.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
