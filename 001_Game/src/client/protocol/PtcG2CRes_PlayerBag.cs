using System;


namespace client.protocol
{
	/// <summary>
	/// Receives the player's bag as one nested PlayerBagData under tag 2, decodes it in place and
	/// skips any other tag by type code. Proccess passes the packet to RoleBag.Instance.
	/// </summary>
	public class PtcG2CRes_PlayerBag : Protocol 
	{
		/// <summary>
		/// Created up front because unmarshal decodes into this existing object.
		/// </summary>
		public PlayerBagData m_oPlayerBag = new PlayerBagData();

		public PtcG2CRes_PlayerBag()
			: base( 2011U )
		{
		}

		override public Protocol clone()
		{
			return new PtcG2CRes_PlayerBag();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			// Type 7, which the skip table treats as a length-prefixed block, marks the nested
			// structure. No tag 1 is written.
			os.pushdatatype( 2, 7 );

			os.marshal( m_oPlayerBag );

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
					// Only tag 2 is known; tag 1 or any other tag goes to the skip table.
					case 2:
					{
						os.unmarshal( m_oPlayerBag );
					}
					break;

					default:
					{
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

			// A nested structure that reads past uSize makes this check throw.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}

		override public void Proccess()
		{
			Game.Logic.RoleBag.Instance.OnMsgServerAllBagItem( this );
		}
	}


}
