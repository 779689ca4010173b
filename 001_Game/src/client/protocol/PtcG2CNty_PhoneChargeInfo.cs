/*
 * Decodes a server notice of phone-charge state with five tagged fields: two bools, two uints and
 * a byte. unmarshal assigns them by tags 1 to 5 and skips unknown tags, and Proccess passes the
 * decoded message to PhoneAward's info handler.
 */
using System;
using UnityEngine;

namespace client.protocol
{
	public  class  PtcG2CNty_PhoneChargeInfo : Protocol {

		public	bool	m_bIsOpen;
		/// <summary>
		/// Starts as true, so if tag 2 is absent from the stream this field stays true rather than
		/// taking the bool default of false. The other fields fall back to false or 0.
		/// </summary>
		public	bool	m_bIsAccept = true;
		public	uint	m_dwPhoneCharge;
		public	uint	m_dwBindGold;
		public	byte	m_btPhoneChargeDays;


		public	PtcG2CNty_PhoneChargeInfo() : base( 90149 )
		{

			 
		}

		public override Protocol clone()
		{ 
			return new PtcG2CNty_PhoneChargeInfo(); 
		}

		public override OctetsStream marshal( OctetsStream os )
		{
			// Both bools and the byte use datatype 0, so a reader skipping them drops one byte
			// each; the uints use datatype 2 and drop four.
			os.pushdatatype( 1, 0 );
			os.marshal( m_bIsOpen );
			os.pushdatatype( 2, 0 );
			os.marshal( m_bIsAccept );
			os.pushdatatype( 3, 2 );
			os.marshal( m_dwPhoneCharge );
			os.pushdatatype( 4, 2 );
			os.marshal( m_dwBindGold );
			os.pushdatatype( 5, 0 );
			os.marshal( m_btPhoneChargeDays );
			return os;
		}

		public override OctetsStream unmarshal( OctetsStream os, uint uSize)
		{
			var beg = os.position();
			while(os.position() - beg < uSize)
			{
			uint smallTag = uint.MaxValue;
			byte datatype = 255;
			os.popdatatype( ref smallTag, ref datatype );
			switch(smallTag) {
			case 1:
			m_bIsOpen = os.unmarshal_bool();
			break;
			case 2:
			m_bIsAccept = os.unmarshal_bool();
			break;
			case 3:
			m_dwPhoneCharge = os.unmarshal_uint();
			break;
			case 4:
			m_dwBindGold = os.unmarshal_uint();
			break;
			case 5:
			m_btPhoneChargeDays = os.unmarshal_byte();
			break;
			default:
			switch (datatype) {
			case 0:
			os.pop_data(1);
			break;
			case 1:
			os.pop_data(2);
			break;
			case 2:
			os.pop_data(4);
			break;
			case 3:
			os.pop_data(8);
			break;
			case 4:
			os.uncompact_sint32();
			break;
			case 5:
			os.uncompact_uint32();
			break;
			case 6:
			os.uncompact_sint64();
			break;
			default:
			ushort size = os.unmarshal_ushort();
			os.pop_data(size);
			break;
			}
			break;
			}
			}
			if(os.position() - beg != uSize) throw new System.Exception("Error Data OR Protocol!");
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.PhoneAward.Instance.OnNtfForPhoneAwardInfo( this );
		}
	}
}
