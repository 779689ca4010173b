/*
 * Holds a server reply with a ushort result under tag 1 and a list of OnlineArenaFighterPro under
 * tag 2. unmarshal decodes the list into the instance's own list, and Proccess passes the message
 * to OnlineArena's enter handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace client.protocol
{
	public  class  PtcXG2CRes_OnlineArenaMatch : Protocol {

		/// <summary>
		/// Decoded apart from the fighter list, so a body can carry a result with no tag 2 and
		/// leave the list empty.
		/// </summary>
		public	ushort	m_wResult;
		public	List<OnlineArenaFighterPro>	m_oVecFighter = new List<OnlineArenaFighterPro>();


		public	PtcXG2CRes_OnlineArenaMatch() : base( 90046 )
		{

			 
		}

		public override Protocol clone()
		{ 
			return new PtcXG2CRes_OnlineArenaMatch(); 
		}

		public override OctetsStream marshal( OctetsStream os )
		{
			// Datatypes 1 and 7 let a reader without these tags skip two bytes and a
			// length-prefixed block respectively.
			os.pushdatatype( 1, 1 );
			os.marshal( m_wResult );
			os.pushdatatype( 2, 7 );
			os.marshal(m_oVecFighter);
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
			m_wResult = os.unmarshal_ushort();
			break;
			case 2:
			os.unmarshal(m_oVecFighter);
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
			Game.Logic.OnlineArena.Instance.OnMsgServerResEnterOnlineArena( this );
		}
	}
}
