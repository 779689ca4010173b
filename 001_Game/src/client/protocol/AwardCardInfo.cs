/*
 * Carries five uint amounts in the tagged wire format. encode emits tags 1 to 5, each with type
 * code 2. decode walks tag/type pairs within uSize bytes and stores the value for each known tag.
 * Fields with unknown tags are stepped over by type code. Fields absent from the payload keep
 * their current values, which are zero on an instance from clone.
 */
using System;


namespace client.protocol
{

	public class AwardCardInfo : Marshal 
	{
		public uint m_dwGold;
		public uint m_dwMoney;
		public uint m_dwExp;
		public uint m_dwItemID;
		public uint m_dwItemNum;

		override public Marshal clone()
		{
			return new AwardCardInfo();
		}

		override public OctetsStream encode( OctetsStream os )
		{
			// Type code 2 marks a 4-byte value, the same width the skip table below gives it.
			os.pushdatatype( 1, 2 );

			os.marshal( m_dwGold );

			os.pushdatatype( 2, 2 );

			os.marshal( m_dwMoney );

			os.pushdatatype( 3, 2 );

			os.marshal( m_dwExp );

			os.pushdatatype( 4, 2 );

			os.marshal( m_dwItemID );

			os.pushdatatype( 5, 2 );

			os.marshal( m_dwItemNum );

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
				// Each known tag is read as a uint whatever its type code, so tag and type must
				// stay paired as encode writes them.
				switch ( paratag )
				{
					case 1:
					{
						m_dwGold = os.unmarshal_uint();
					}
					break;

					case 2:
					{
						m_dwMoney = os.unmarshal_uint();
					}
					break;

					case 3:
					{
						m_dwExp = os.unmarshal_uint();
					}
					break;

					case 4:
					{
						m_dwItemID = os.unmarshal_uint();
					}
					break;

					case 5:
					{
						m_dwItemNum = os.unmarshal_uint();
					}
					break;

					default:
					{
						// Skip sizes: codes 0 to 3 are 1, 2, 4 and 8 bytes, 4 to 6 are compact
						// integers, and anything else is a ushort length and then that many bytes.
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

			// decode fails unless exactly uSize bytes were consumed; a value running past the end,
			// such as 12 bytes read for uSize 10, throws.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
