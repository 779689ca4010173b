/*
 * Serializes a three-field record in a tagged format. encode writes each field as a tag and type
 * code followed by its value. decode reads tag/type pairs until uSize bytes are used and fills the
 * field matching each tag. Unknown tags are skipped by their type code, so extra fields in the
 * payload are tolerated.
 */
using System;


namespace client.protocol
{

	public class AchieveNode : Marshal 
	{
		public ushort m_wAchieveID;
		public ushort m_wAchieveNum;
		public byte m_btAlderGet;

		override public Marshal clone()
		{
			return new AchieveNode();
		}

		override public OctetsStream encode( OctetsStream os )
		{
			// The type codes agree with the skip table in decode: 1 for the two ushorts (2 bytes)
			// and 0 for the byte (1 byte).
			os.pushdatatype( 1, 1 );

			os.marshal( m_wAchieveID );

			os.pushdatatype( 2, 1 );

			os.marshal( m_wAchieveNum );

			os.pushdatatype( 3, 0 );

			os.marshal( m_btAlderGet );

			return os;
		}

		override public OctetsStream decode( OctetsStream os, uint uSize )
		{
			int	startpos = os.position();

			// Known tags are read with the field's own reader whatever paratype says; only unknown
			// tags depend on the type code.
			while ( os.position() - startpos < uSize )
			{
				uint paratag = uint.MaxValue;
				byte paratype = byte.MaxValue;
				os.popdatatype( ref paratag, ref paratype );
				switch ( paratag )
				{
					case 1:
					{
						m_wAchieveID = os.unmarshal_ushort();
					}
					break;

					case 2:
					{
						m_wAchieveNum = os.unmarshal_ushort();
					}
					break;

					case 3:
					{
						m_btAlderGet = os.unmarshal_byte();
					}
					break;

					default:
					{
						// Skip sizes: codes 0 to 3 are fixed 1, 2, 4 and 8 bytes, codes 4 to 6 are
						// compact integers, and any other code is read as a ushort length followed
						// by that many bytes.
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

			// The loop can stop past the boundary when the last value crosses it. For example,
			// uSize 6 with reads ending at 8 bytes gives 8 ≠ 6 and throws.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
