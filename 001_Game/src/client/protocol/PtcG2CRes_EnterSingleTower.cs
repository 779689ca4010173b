/*
 * Server response for entering a single-player tower floor, holding eight tagged fields: result,
 * tower id, a room monster list, two scores, daily and weekly first-clear bytes, and a player key
 * record. marshal writes them in tag order 1 to 8 with matching type headers. unmarshal dispatches
 * on tag, so order does not matter, and fills the list and key record in place. It skips unknown
 * tags by type size and throws unless exactly uSize bytes were read. Proccess forwards the decoded
 * message to EndlessTower's handler.
 */
namespace client.protocol
{
using System;
using System.Collections.Generic;

/// <summary>
///  选择进入的单人楼层
/// </summary>
public class PtcG2CRes_EnterSingleTower : Protocol
{
	/// <summary>
	///  0成功  1失败
	/// </summary>
	public UInt16 m_wResult;
	/// <summary>
	/// Tag 2, INT16: values run from 0 to 65535.
	/// </summary>
	public UInt16 m_wTowerID;
	/// <summary>
	///  历史最高分
	/// </summary>
	public uint m_dwHighScore;
	/// <summary>
	///  通过该层后总积分
	/// </summary>
	public uint m_dwTotalScore;
	/// <summary>
	///  1已经完成该层的每日首次 0没有完成
	/// </summary>
	public byte m_btDayFirst;
	/// <summary>
	///  1已经完成该层的每周首次 0没有完成
	/// </summary>
	public byte m_btWeekFirst;
	/// <summary>
	///  该玩家在对方房间中的怪物类型
	/// </summary>
	public List<RoomMonsterList> m_oVecRoomMonsterList = new List<RoomMonsterList>();
	/// <summary>
	///  玩家的KEY值
	/// </summary>
	public PlayerKeyData m_oPlayerKeyData = new PlayerKeyData();
	
	public PtcG2CRes_EnterSingleTower():base(1210u)
	{
	}
	
	public override Protocol clone()
	{
		return new PtcG2CRes_EnterSingleTower();
	}
	
	public override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, OctetsStream.ARRAY_MARSHAL_TYPE_INT16);
		os.marshal(m_wResult);
		os.pushdatatype(2, OctetsStream.ARRAY_MARSHAL_TYPE_INT16);
		os.marshal(m_wTowerID);
		// On the wire the list sits between the two ushorts and the scores; as an STL field it has
		// no fixed size.
		os.pushdatatype(3, OctetsStream.ARRAY_MARSHAL_TYPE_STL);
		os.marshal(m_oVecRoomMonsterList);
		os.pushdatatype(4, OctetsStream.ARRAY_MARSHAL_TYPE_INT32);
		os.marshal(m_dwHighScore);
		os.pushdatatype(5, OctetsStream.ARRAY_MARSHAL_TYPE_INT32);
		os.marshal(m_dwTotalScore);
		os.pushdatatype(6, OctetsStream.ARRAY_MARSHAL_TYPE_BYTE);
		os.marshal(m_btDayFirst);
		os.pushdatatype(7, OctetsStream.ARRAY_MARSHAL_TYPE_BYTE);
		os.marshal(m_btWeekFirst);
		// The last field written; its STL type means a reader that lacks tag 8 skips it through
		// the length-prefixed default branch.
		os.pushdatatype(8, OctetsStream.ARRAY_MARSHAL_TYPE_STL);
		os.marshal(m_oPlayerKeyData);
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
					m_wResult = os.unmarshal_ushort();	
					break;
				case 2:
					m_wTowerID = os.unmarshal_ushort();	
					break;
				case 3:
					// Decoded into the existing list and key record objects, so those fields must
					// stay non-null.
					os.unmarshal(m_oVecRoomMonsterList);
					break;
				case 4:
					m_dwHighScore = os.unmarshal_uint();	
					break;
				case 5:
					m_dwTotalScore = os.unmarshal_uint();	
					break;
				case 6:
					m_btDayFirst = os.unmarshal_byte();	
					break;
				case 7:
					m_btWeekFirst = os.unmarshal_byte();	
					break;
				case 8:
					os.unmarshal(m_oPlayerKeyData);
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
		// For example, if tag 8's length prefix claims more bytes than remain under uSize, the
		// offset overshoots and this throws.
		if((os.position() - nStreamEnd) != uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}
		return os;
	}

	public override void Proccess()
	{
		Game.Logic.EndlessTower.Instance.OnMsgServerEnterSingleTower(this);
	}
}

}
