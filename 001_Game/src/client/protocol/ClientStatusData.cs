/*
 * Encodes a status entry: a ushort id, two single-byte values and a uint, under tags 1 to 4.
 * decode loops over tag/type pairs until uSize bytes are used, fills the field for each known tag
 * and skips the rest by type code. It then checks that the byte count matches exactly.
 */
using System;


namespace client.protocol
{

	public class ClientStatusData : Marshal 
	{
		public ushort m_wStatusID;
		public byte m_btLevel;
		public byte m_btCount;
		public uint m_dwLastTime;

		override public Marshal clone()
		{
			return new ClientStatusData();
		}

		override public OctetsStream encode( OctetsStream os )
		{
			// Type codes 1, 0, 0 and 2 correspond to widths of 2, 1, 1 and 4 bytes in the skip
			// table.
			os.pushdatatype( 1, 1 );

			os.marshal( m_wStatusID );

			os.pushdatatype( 2, 0 );

			os.marshal( m_btLevel );

			os.pushdatatype( 3, 0 );

			os.marshal( m_btCount );

			os.pushdatatype( 4, 2 );

			os.marshal( m_dwLastTime );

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
				// Dispatch is by tag, so the fields may arrive in any order; a repeated tag
				// overwrites the earlier value.
				switch ( paratag )
				{
					case 1:
					{
						m_wStatusID = os.unmarshal_ushort();
					}
					break;

					case 2:
					{
						m_btLevel = os.unmarshal_byte();
					}
					break;

					case 3:
					{
						m_btCount = os.unmarshal_byte();
					}
					break;

					case 4:
					{
						m_dwLastTime = os.unmarshal_uint();
					}
					break;

					default:
					{
						// Unknown tags are skipped by size: 1, 2, 4 or 8 bytes for codes 0 to 3, a
						// compact integer for 4 to 6, and otherwise a ushort length followed by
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

			// Overrunning uSize, even by one byte, raises the exception instead of returning a
			// partly read record.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
