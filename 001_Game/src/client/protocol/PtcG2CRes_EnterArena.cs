/*
 * Holds a server reply to entering an arena: a nested FightProperty under tag 1, a ushort result,
 * win and npc flags, and a ushort remaining count. unmarshal decodes the FightProperty into the
 * existing m_oFightProperty object, and Proccess hands the message to OfflineArena's enter
 * handler.
 */
using System;
using UnityEngine;

namespace client.protocol
{
	public  class  PtcG2CRes_EnterArena : Protocol {

		/// <summary>
		/// Created with the instance so unmarshal has an object to decode into. Fields are written
		/// only when their tag appears, so a missing tag 1 leaves it as a fresh FightProperty.
		/// </summary>
		public	FightProperty	m_oFightProperty = new FightProperty();
		public	ushort	m_wResult;
		public	bool	m_bIsWin;
		public	bool	m_bIsNpc;
		public	ushort	m_wCountLeft;


		public	PtcG2CRes_EnterArena() : base( 9020 )
		{

			 
		}

		public override Protocol clone()
		{ 
			return new PtcG2CRes_EnterArena(); 
		}

		public override OctetsStream marshal( OctetsStream os )
		{
			// Datatype 7 falls into the inner default, so a reader unaware of tag 1 reads a ushort
			// length and skips that many bytes of the nested struct.
			os.pushdatatype( 1, 7 );
			os.marshal(m_oFightProperty);
			os.pushdatatype( 2, 1 );
			os.marshal( m_wResult );
			os.pushdatatype( 3, 0 );
			os.marshal( m_bIsWin );
			os.pushdatatype( 4, 0 );
			os.marshal( m_bIsNpc );
			os.pushdatatype( 5, 1 );
			os.marshal( m_wCountLeft );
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
			os.unmarshal(m_oFightProperty);
			break;
			case 2:
			m_wResult = os.unmarshal_ushort();
			break;
			case 3:
			m_bIsWin = os.unmarshal_bool();
			break;
			case 4:
			m_bIsNpc = os.unmarshal_bool();
			break;
			case 5:
			m_wCountLeft = os.unmarshal_ushort();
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
			Game.Logic.OfflineArena.Instance.OnMsgServerResEnterArena( this );
		}
	}
}
