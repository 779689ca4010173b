/*
 * Holds a player name as Octets under tag 1 (type 7) and a uint player id under tag 2 (type 2).
 * Once decoded, Proccess forwards the message to RoleRelation.Instance.OnMsgServerRefusal.
 */
using System;
using Rennolia.Game;
using Game.Logic;

namespace client.protocol
{
public class PtcG2CNtf_Refusal : Protocol
{
   
       public override void Proccess()
    {
        RoleRelation.Instance.OnMsgServerRefusal(this);
    }

    /// <summary>
    /// Created up front because unmarshal fills this existing instance rather than assigning a new
    /// one.
    /// </summary>
    public Octets m_strPlayerName = new Octets();

    public UInt32 m_dwPlayerID;
	public PtcG2CNtf_Refusal() : base(6110)
	{
	}

	public  override Protocol clone()
	{
		// A clone starts with an empty name buffer and an id of 0.
		return new PtcG2CNtf_Refusal();
	}

	public  override OctetsStream marshal(OctetsStream os)
	{
		// Type 7 has no fixed size, so a reader that does not know tag 1 skips it through the
		// ushort-length default branch.
		os.pushdatatype(1, 7);
		os.marshal(m_strPlayerName);
		os.pushdatatype(2, 2);
		os.marshal(m_dwPlayerID);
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
			ushort unkown_size;
			switch (tag2)
			{
			case 1:
				os.unmarshal(m_strPlayerName);
				break;
			case 2:
				m_dwPlayerID = os.unmarshal_uint();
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
