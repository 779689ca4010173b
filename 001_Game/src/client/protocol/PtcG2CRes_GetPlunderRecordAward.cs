/*
 * Response 1252 carries a 64-bit unique ID, an enemy ID, action points and a result code as fields
 * 1 to 4. After unmarshal fills them, Proccess passes the whole object to the Plunder logic
 * singleton.
 */
using System;
using Core;


namespace client.protocol
{
public class PtcG2CRes_GetPlunderRecordAward : Protocol
{
	public UInt64 m_qwUniqueID;
	public uint m_dwEnemyID;
	public uint m_dwActionPoint;
	public ushort m_wResult;

	public PtcG2CRes_GetPlunderRecordAward() : base(1252)
	{
	}

	public override Protocol clone()
	{
		return new PtcG2CRes_GetPlunderRecordAward();
	}

	public override OctetsStream marshal(OctetsStream os)
	{
		// Field widths here are 8, 4, 4 and 2 bytes under type codes 3, 2, 2 and 1, the same
		// widths the skip table uses.
		os.pushdatatype(1, 3);
		os.marshal(m_qwUniqueID);
		os.pushdatatype(2, 2);
		os.marshal(m_dwEnemyID);
		os.pushdatatype(3, 2);
		os.marshal(m_dwActionPoint);
		os.pushdatatype(4, 1);
		os.marshal(m_wResult);
		return os;
	}
	

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int begin = os.position();
		while (os.position() - begin < uSize)
		{
			uint uiVariableID = 0xffffffff;
			byte btDataType = 0xff;
		
			os.popdatatype(ref uiVariableID, ref btDataType);
			switch(uiVariableID)
			{
			case 1:
				m_qwUniqueID = os.unmarshal_ulong();
				break;
			case 2:
				m_dwEnemyID = os.unmarshal_uint();
				break;
			case 3:
				m_dwActionPoint = os.unmarshal_uint();
				break;
			case 4:
				m_wResult = os.unmarshal_ushort();
				break;
			default:
				System.UInt16 tempsize;
				switch(btDataType)
				{
				case 0x00: os.pop_data(1); break;
				case 0x01: os.pop_data(2); break;
				case 0x02: os.pop_data(4); break;
				case 0x03: os.pop_data(8); break;
				case 0x04: os.uncompact_sint32(); break;
				case 0x05: os.uncompact_uint32(); break;
				case 0x06: os.uncompact_sint64(); break;
				default: tempsize = os.unmarshal_ushort(); os.pop_data(tempsize); break;
				}
				break;
			}
		}
		if (os.position() - begin != uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}

		return os;
	}

	public override void Proccess()
	{
		// The handler receives this instance itself, so it sees the fields exactly as decoded,
		// including default values for any field the body lacked if the instance started fresh.
		Game.Logic.Plunder.Instance.OnMsgServerResGetRecordAward(this);
	}
}
}
