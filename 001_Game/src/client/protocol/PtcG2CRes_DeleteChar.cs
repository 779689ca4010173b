/*
 * Holds a server reply to a character deletion: a result byte, a role id and a remaining-time
 * value under tags 1 to 3. Decoding is driven by tag, so the fields may come in any order or be
 * missing, and Proccess forwards the message to Login's delete handler.
 */
using System;
using UnityEngine;

namespace client.protocol
{
	public  class  PtcG2CRes_DeleteChar : Protocol {

		public	byte	m_btDeleteResult;
		public	uint	m_dwRoleID;
		public	uint	m_dwLeftTime;


		public	PtcG2CRes_DeleteChar() : base( 1013 )
		{

			 
		}

		public override Protocol clone()
		{ 
			return new PtcG2CRes_DeleteChar(); 
		}

		public override OctetsStream marshal( OctetsStream os )
		{
			os.pushdatatype( 1, 0 );
			os.marshal( m_btDeleteResult );
			os.pushdatatype( 2, 2 );
			os.marshal( m_dwRoleID );
			os.pushdatatype( 3, 2 );
			os.marshal( m_dwLeftTime );
			return os;
		}

		public override OctetsStream unmarshal( OctetsStream os, uint uSize)
		{
			var beg = os.position();
			while(os.position() - beg < uSize)
			{
			uint smallTag = uint.MaxValue;
			byte datatype = 255;
			// popdatatype yields both the tag, which is used for matching, and the datatype, which
			// is used only when the tag is unknown.
			os.popdatatype( ref smallTag, ref datatype );
			switch(smallTag) {
			case 1:
			m_btDeleteResult = os.unmarshal_byte();
			break;
			case 2:
			m_dwRoleID = os.unmarshal_uint();
			break;
			case 3:
			m_dwLeftTime = os.unmarshal_uint();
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
			// A length mismatch throws from unmarshal, so a partly decoded body is never returned.
			if(os.position() - beg != uSize) throw new System.Exception("Error Data OR Protocol!");
			return os;
		}

		public override void Proccess()
		{
			Game.Logic.Login.Instance.OnMsgServerDeleteChar( this );
		}
	}
}
