/*
 * Encodes an award entry: a ushort index under tag 1 and two lists of uint under tags 2 and 3.
 * decode reads tag/type pairs within uSize bytes, fills the matching member, skips unknown tags by
 * type code and throws on a byte-count mismatch.
 */
using System;
using System.Collections.Generic;


namespace client.protocol
{

	public class TimeSpaceAwardDetail : Marshal 
	{
		public ushort m_wAwardIndex;
		/// <summary>
		/// Both lists are created up front because decode reads into these existing lists.
		/// </summary>
		public List<uint> m_oVecItemID = new List<uint>();
		public List<uint> m_oVecItemNum = new List<uint>();

		override public Marshal clone()
		{
			return new TimeSpaceAwardDetail();
		}

		override public OctetsStream encode( OctetsStream os )
		{
			os.pushdatatype( 1, 1 );

			os.marshal( m_wAwardIndex );

			// Type 7 marks each list, which the skip table handles as a ushort length plus data.
			os.pushdatatype( 2, 7 );

			os.marshal( m_oVecItemID );

			os.pushdatatype( 3, 7 );

			os.marshal( m_oVecItemNum );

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
				// Dispatch is by tag, so the two lists can arrive in either order.
				switch ( paratag )
				{
					case 1:
					{
						m_wAwardIndex = os.unmarshal_ushort();
					}
					break;

					case 2:
					{
						os.unmarshal( m_oVecItemID );
					}
					break;

					case 3:
					{
						os.unmarshal( m_oVecItemNum );
					}
					break;

					default:
					{
						// Skip sizes: codes 0 to 3 are 1, 2, 4 and 8 bytes, 4 to 6 are compact
						// integers, and any other code is a ushort length followed by that many
						// bytes.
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

			// A list or value that runs past uSize makes decode throw.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
