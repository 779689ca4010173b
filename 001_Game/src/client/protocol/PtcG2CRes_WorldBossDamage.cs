/*
 * Receives world boss damage data: a list of ClientBossDamage entries, the player's damage, the
 * player's rank and the boss HP, under tags 1 to 4. unmarshal decodes these by tag within uSize
 * bytes and skips unknown tags. Proccess hands the packet to WorldBossManager.Instance.
 */
using System;
using System.Collections.Generic;


namespace client.protocol
{

	public class PtcG2CRes_WorldBossDamage : Protocol 
	{
		/// <summary>
		/// Created up front because unmarshal reads entries into this existing list.
		/// </summary>
		public List<ClientBossDamage> m_oVecdamage = new List<ClientBossDamage>();
		public uint m_dwplayerdamage;
		public ushort m_wplayerrank;
		public uint m_dwbossHP;

		public PtcG2CRes_WorldBossDamage()
			: base( 3223U )
		{
		}

		override public Protocol clone()
		{
			return new PtcG2CRes_WorldBossDamage();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			os.pushdatatype( 1, 7 );

			// Type 7 marks the list; the scalars use 2 (4-byte uint), 1 (2-byte ushort) and 2
			// again.
			os.marshal<ClientBossDamage>( m_oVecdamage );

			os.pushdatatype( 2, 2 );

			os.marshal( m_dwplayerdamage );

			os.pushdatatype( 3, 1 );

			os.marshal( m_wplayerrank );

			os.pushdatatype( 4, 2 );

			os.marshal( m_dwbossHP );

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
						// The element list is decoded by the stream's generic unmarshal, with
						// ClientBossDamage as the element type.
						os.unmarshal<ClientBossDamage>( m_oVecdamage );
					}
					break;

					case 2:
					{
						m_dwplayerdamage = os.unmarshal_uint();
					}
					break;

					case 3:
					{
						m_wplayerrank = os.unmarshal_ushort();
					}
					break;

					case 4:
					{
						m_dwbossHP = os.unmarshal_uint();
					}
					break;

					default:
					{
						// Unknown tags are skipped by code: 1, 2, 4 or 8 bytes for 0 to 3, compact
						// integers for 4 to 6, and otherwise a ushort length plus data.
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

			// unmarshal throws if the list or any field ends beyond uSize.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}

		override public void Proccess()
		{
			Game.Logic.WorldBossManager.Instance.OnMsgServerResBossDamage( this );
		}
	}


}
