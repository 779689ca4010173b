/*
 * Decodes a server reply with a player's position: two floats under tags 1 and 2 and the player id
 * under tag 3. Proccess routes it to MsgHandler's character-move handler.
 */
using System;
using UnityEngine;

namespace client.protocol
{
	public  class  PtcG2CRes_PlayerPos : Protocol {

		public	float	m_fposX;
		public	float	m_fposY;
		public	uint	m_dwPlayerID;


		public	PtcG2CRes_PlayerPos() : base( 3132 )
		{

			 
		}

		public override Protocol clone()
		{ 
			return new PtcG2CRes_PlayerPos(); 
		}

		public override OctetsStream marshal( OctetsStream os )
		{
			// Floats use datatype 2, the same 4-byte class as the uint, so a reader that skips
			// them drops 4 bytes for each coordinate.
			os.pushdatatype( 1, 2 );
			os.marshal( m_fposX );
			os.pushdatatype( 2, 2 );
			os.marshal( m_fposY );
			os.pushdatatype( 3, 2 );
			os.marshal( m_dwPlayerID );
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
			// Order on the wire doesn't matter; for example, tags 3, 1, 2 still fill the id, X and
			// Y correctly.
			switch(smallTag) {
			case 1:
			m_fposX = os.unmarshal_float();
			break;
			case 2:
			m_fposY = os.unmarshal_float();
			break;
			case 3:
			m_dwPlayerID = os.unmarshal_uint();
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
			Game.MsgHandler.Instance.OnMsgServerCharMove( this );
		}
	}
}
