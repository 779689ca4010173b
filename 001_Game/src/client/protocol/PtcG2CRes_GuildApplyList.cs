/*
 * Holds a server reply with a ushort count under tag 1 and a list of GuildApplyInfo records under
 * tag 2, which unmarshal decodes into the list created with the instance. Proccess forwards it to
 * RoleGuild's apply-record handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace client.protocol
{
	public  class  PtcG2CRes_GuildApplyList : Protocol {

		/// <summary>
		/// Read separately from the list; unmarshal never compares it with m_oVecApplyList.Count,
		/// so the two values can disagree.
		/// </summary>
		public	ushort	m_wSunNum;
		public	List<GuildApplyInfo>	m_oVecApplyList = new List<GuildApplyInfo>();


		public	PtcG2CRes_GuildApplyList() : base( 3170 )
		{

			 
		}

		public override Protocol clone()
		{ 
			return new PtcG2CRes_GuildApplyList(); 
		}

		public override OctetsStream marshal( OctetsStream os )
		{
			// Datatype 1 marks a two-byte value, matching the ushort. The list uses datatype 7 and
			// is skipped as length-prefixed bytes.
			os.pushdatatype( 1, 1 );
			os.marshal( m_wSunNum );
			os.pushdatatype( 2, 7 );
			os.marshal(m_oVecApplyList);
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
			m_wSunNum = os.unmarshal_ushort();
			break;
			case 2:
			os.unmarshal(m_oVecApplyList);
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
			Game.Logic.RoleGuild.Instance.OnMsgServerGuildApplyRecord( this );
		}
	}
}
