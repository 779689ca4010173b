/*
 * Builds a charge request with four Octets strings, a ulong order id and a uint charge type as
 * tagged fields. marshal writes tags 1 to 6. unmarshal reads them back by tag, skips unknown tags
 * and checks the byte count. Proccess is empty.
 */
using System;


namespace client.protocol
{

	public class PtcC2GReq_VivoChargeInfo : Protocol 
	{
		/// <summary>
		/// The Octets fields are created up front because unmarshal fills these existing objects
		/// through os.unmarshal(field) and does not assign new ones.
		/// </summary>
		public Octets m_strversion = new Octets();
		public Octets m_strorderAmount = new Octets();
		public ulong m_qworderid;
		public Octets m_strorderTitle = new Octets();
		public Octets m_strorderDesc = new Octets();
		public uint m_dwchargeType;

		public PtcC2GReq_VivoChargeInfo()
			: base( 3241U )
		{
		}
        public override void Proccess()
        {
        }

		override public Protocol clone()
		{
			return new PtcC2GReq_VivoChargeInfo();
		}

		override public OctetsStream marshal( OctetsStream os ) 
		{
			// The wire order follows tag numbers, not field order: tag 2 is the order id and tag 3
			// the amount string. Type 7 marks the strings, 3 the 8-byte ulong and 2 the 4-byte
			// uint.
			os.pushdatatype( 1, 7 );

			os.marshal( m_strversion );

			os.pushdatatype( 2, 3 );

			os.marshal( m_qworderid );

			os.pushdatatype( 3, 7 );

			os.marshal( m_strorderAmount );

			os.pushdatatype( 4, 7 );

			os.marshal( m_strorderTitle );

			os.pushdatatype( 5, 7 );

			os.marshal( m_strorderDesc );

			os.pushdatatype( 6, 2 );

			os.marshal( m_dwchargeType );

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
				// Dispatch is by tag, so the fields may arrive in any order.
				switch ( paratag )
				{
					case 1:
					{
						os.unmarshal( m_strversion );
					}
					break;

					case 2:
					{
						m_qworderid = os.unmarshal_ulong();
					}
					break;

					case 3:
					{
						os.unmarshal( m_strorderAmount );
					}
					break;

					case 4:
					{
						os.unmarshal( m_strorderTitle );
					}
					break;

					case 5:
					{
						os.unmarshal( m_strorderDesc );
					}
					break;

					case 6:
					{
						m_dwchargeType = os.unmarshal_uint();
					}
					break;

					default:
					{
						// Type 7 has no case here, so an unknown field of that code falls to the
						// default: a ushort length, then that many bytes.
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

			// Any mismatch between bytes consumed and uSize throws.
			if ( os.position() - startpos != uSize )
			{
				throw new Exception( "Error Data OR Protocol!" );
			}

			return os;
		}
	}


}
