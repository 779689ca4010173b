/*
 * Server notification carrying the current guild battle stage and a list of lineup results.
 * unmarshal sets the stage from a compact signed int on tag 1 and fills the existing list from tag
 * 2. It skips other tags by type and throws unless exactly uSize bytes are read. Proccess then
 * hands the whole message to GuildBattleManager's round-end handler, which receives both fields as
 * decoded.
 */
namespace client.protocol
{
using System;
using System.Collections.Generic;

/// <summary>
/// 小组赛或者淘汰赛的队伍信息
/// </summary>
public class PtcG2CNtf_GuildBattleTeamResult : Protocol
{
	/// <summary>
	/// 阵容信息
	/// </summary>
	public List<GuildBattleTeamResult> m_oVecTeamResult = new List<GuildBattleTeamResult>();
	/// <summary>
	/// 当前活动节点
	/// </summary>
	public EGuildBattleProcess m_nBattleProcess;
	
	public PtcG2CNtf_GuildBattleTeamResult():base(90218u)
	{
	}
	
	public override Protocol clone()
	{
		return new PtcG2CNtf_GuildBattleTeamResult();
	}
	
	public override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_SINT32);
		int tmp = (int)m_nBattleProcess;
		os.compact_sint32(tmp);
		os.pushdatatype(2, OctetsStream.ARRAY_MARSHAL_TYPE_STL);
		// The list is written after the stage even though it is declared first; wire order does
		// not matter to unmarshal, which keys on tags.
		os.marshal(m_oVecTeamResult);
		return os;
	}
	
	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int nStreamEnd = os.position();
		while((os.position()-nStreamEnd) < uSize)
		{
			uint tag = 0xffffffff;
			byte type = 0xff;
			os.popdatatype(ref tag, ref type);
			switch((int)tag)
			{
				case 1:
					int tmp = os.uncompact_sint32();
					m_nBattleProcess = (EGuildBattleProcess)tmp;
					break;
				case 2:
					// Filled in place on the existing list; if the stream has no tag 2, the list
					// keeps what it held, which is empty for a new instance.
					os.unmarshal(m_oVecTeamResult);
					break;
				default:
					switch(type)
					{
						case OctetsStream.ARRAY_MARSHAL_TYPE_BYTE:
							os.pop_data(1);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_INT16:
							os.pop_data(2);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_INT32:
							os.pop_data(4);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_INT64:
							os.pop_data(8);
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_SINT32:
							os.uncompact_sint32();
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_UINT32:
							os.uncompact_uint32();
							break;
						case OctetsStream.ARRAY_MARSHAL_TYPE_COMPACT_SINT64:
							os.uncompact_sint64();
							break;
						default :
							UInt16 byLen = os.unmarshal_ushort();
							os.pop_data(byLen);
							break;
					}
					break;
			}
		}
		if((os.position() - nStreamEnd) != uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		return os;
	}
	
	public override void Proccess()
	{
		Game.Logic.GuildBattleManager.Instance.OnBattleFightRoundEnd(this);
	}
}

}
