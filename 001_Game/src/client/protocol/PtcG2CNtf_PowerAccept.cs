/*
 * Carries a task id and its status. Marshal writes the ushort id under tag 1 (type 1) and the
 * status enum as a compact signed int under tag 2 (type 4). Proccess passes the decoded message to
 * RoleTask.Instance.OnMsgServerPowerAcceptMainTask.
 */
using System;
using Rennolia.Game;
using Game.Logic;

namespace client.protocol
{
public class PtcG2CNtf_PowerAccept : Protocol
{
    public ushort m_wTaskID;

    /// <summary>
    /// Stays at the enum's default value if tag 2 never appears in the body.
    /// </summary>
    public ECurTaskStatus m_ntaskstatus;

    public override void Proccess()
    {
        // 客户端任务
        RoleTask.Instance.OnMsgServerPowerAcceptMainTask(this);
    }

    public PtcG2CNtf_PowerAccept() : base(6006)
	{
	}

	public  override Protocol clone()
	{
		return new PtcG2CNtf_PowerAccept();
	}

	public  override OctetsStream marshal(OctetsStream os)
	{
		os.pushdatatype(1, 1);
		os.marshal(m_wTaskID);
		os.pushdatatype(2, 4);
		// The enum is cast to int because the compact encoder takes a signed 32-bit value.
		int _m_ntaskstatus=(int)m_ntaskstatus;
		os.compact_sint32(_m_ntaskstatus);
		return os;
	}

	public  override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int end_pos = os.position()+(int)uSize;
		while (os.position()<end_pos)
		{
			uint tag2 = uint.MaxValue;
			byte type2 = byte.MaxValue;
			os.popdatatype(ref tag2, ref type2);
			int _m_ntaskstatus;
			ushort unkown_size;
			switch (tag2)
			{
			case 1:
				m_wTaskID = os.unmarshal_ushort();
				break;
			case 2:
				_m_ntaskstatus=os.uncompact_sint32();
				// The cast back accepts any int, including values with no named ECurTaskStatus
				// member.
				m_ntaskstatus=(ECurTaskStatus)_m_ntaskstatus;
				break;
			default:
				switch (type2)
				{
				case 0: //int8
					os.pop_data(1);
					break;
				case 1: //int16
					os.pop_data(2);
					break;
				case 2: //int32
					os.pop_data(4);
					break;
				case 3: //int64
					os.pop_data(8);
					break;
				case 4: //sint32
					os.uncompact_sint32();
					break;
				case 5: //uint32
					os.uncompact_uint32();
					break;
				case 6: //sint64
					os.uncompact_sint64();
					break;
				default:
					unkown_size=os.unmarshal_ushort();
					os.pop_data((uint)unkown_size);
					break;
				}
				break;
			}
		}
		if (os.position()-end_pos!=0)
		{
			throw new Exception("Error Data OR Protocol!");
		}
		return os;
	}
}
}
