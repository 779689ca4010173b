/*
 * Receives an arena result: one ushort and four uint counters under tags 1 to 5. unmarshal fills
 * them by tag within uSize bytes and skips unknown tags. Proccess then passes this same instance
 * to OnlineArena.Instance, so it only sees meaningful values once unmarshal has run.
 */
using System;


namespace client.protocol
{

	public class PtcG2CNtf_OnlineArenaResult : Protocol 
	{
		public ushort m_wResult;
		public uint m_dwWinCount;
		public uint m_dwLoseCount;
		public uint m_dwPKValue;
		public uint m_dwBetMoney;

		public PtcG2CNtf_OnlineArenaResult()
			: base( 90047U )
		{
		}

		override public Protocol clone()
		{
			return new PtcG2CNtf_OnlineArenaResult();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			// Type code 1 marks the 2-byte result and code 2 the 4-byte counters, matching the
			// skip widths in unmarshal.
			os.pushdatatype( 1, 1 );

			os.marshal( m_wResult );

			os.pushdatatype( 2, 2 );

			os.marshal( m_dwWinCount );

			os.pushdatatype( 3, 2 );

			os.marshal( m_dwLoseCount );

			os.pushdatatype( 4, 2 );

			os.marshal( m_dwPKValue );

			os.pushdatatype( 5, 2 );

			os.marshal( m_dwBetMoney );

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
				// Fields missing from the payload keep their current values, which are zero on an
				// instance from clone.
				switch ( paratag )
				{
					case 1:
					{
						m_wResult = os.unmarshal_ushort();
					}
					break;

					case 2:
					{
						m_dwWinCount = os.unmarshal_uint();
					}
					break;

					case 3:
					{
						m_dwLoseCount = os.unmarshal_uint();
					}
					break;

					case 4:
					{
						m_dwPKValue = os.unmarshal_uint();
					}
					break;

					case 5:
					{
						m_dwBetMoney = os.unmarshal_uint();
					}
					break;

					default:
					{
						// Skip sizes: 1, 2, 4 or 8 bytes for codes 0 to 3, compact integers for 4
						// to 6, and otherwise a ushort length followed by that many bytes.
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

			// unmarshal only succeeds when exactly uSize bytes were consumed.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}

		override public void Proccess()
		{
			// The whole packet object is handed over, not copies of its fields.
			Game.Logic.OnlineArena.Instance.OnMsgServerOnlineArenaResult( this );
		}
	}


}
