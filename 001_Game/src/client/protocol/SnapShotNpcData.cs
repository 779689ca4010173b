/*
 * Encodes an NPC snapshot: a uint id, two float coordinates, a uint SlkID and a byte direction,
 * under tags 1 to 5. decode assigns each known tag to its field within uSize bytes, skips unknown
 * tags by type code and requires an exact byte count.
 */
using System;


namespace client.protocol
{

	public class SnapShotNpcData : Marshal 
	{
		public uint m_dwID;
		public float m_fPosX;
		public float m_fPosY;
		public uint m_dwSlkID;
		public byte m_btDir;

		override public Marshal clone()
		{
			return new SnapShotNpcData();
		}

		override public OctetsStream encode( OctetsStream os )
		{
			// The floats use type code 2 like the uints, so the skip table treats them as 4 bytes.
			// The direction uses code 0, a single byte.
			os.pushdatatype( 1, 2 );

			os.marshal( m_dwID );

			os.pushdatatype( 2, 2 );

			os.marshal( m_fPosX );

			os.pushdatatype( 3, 2 );

			os.marshal( m_fPosY );

			os.pushdatatype( 4, 2 );

			os.marshal( m_dwSlkID );

			os.pushdatatype( 5, 0 );

			os.marshal( m_btDir );

			return os;
		}

		override public OctetsStream decode( OctetsStream os, uint uSize )
		{
			int	startpos = os.position();

			while ( os.position() - startpos < uSize )
			{
				uint paratag = uint.MaxValue;
				byte paratype = byte.MaxValue;
				os.popdatatype( ref paratag, ref paratype );
				// The reader is chosen by tag: tags 2 and 3 are read as floats even though their
				// type code is shared with the uint tags.
				switch ( paratag )
				{
					case 1:
					{
						m_dwID = os.unmarshal_uint();
					}
					break;

					case 2:
					{
						m_fPosX = os.unmarshal_float();
					}
					break;

					case 3:
					{
						m_fPosY = os.unmarshal_float();
					}
					break;

					case 4:
					{
						m_dwSlkID = os.unmarshal_uint();
					}
					break;

					case 5:
					{
						m_btDir = os.unmarshal_byte();
					}
					break;

					default:
					{
						// Unknown values are skipped: codes 0 to 3 by fixed size, 4 to 6 as
						// compact integers, and otherwise by a ushort length prefix.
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

			// decode throws unless it stops exactly at uSize.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
