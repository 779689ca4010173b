/*
 * Response 90147 carries a result enum and a byte of position info as fields 1 and 2, and Proccess
 * hands the decoded object to the RolePetNew logic singleton.
 */
using System;
using Core;


namespace client.protocol
{
public class PtcG2CRes_NewPetUnlockTeamPos : Protocol
{
	public EMsgResult m_nResult;
	public byte m_btPosInfo;

	public override void Proccess()
	{
		Game.Logic.RolePetNew.Instance.OnMsgServerResUnlockPetPos(this);
	}

	public PtcG2CRes_NewPetUnlockTeamPos() : base(90147)
	{
	}

	public override Protocol clone()
	{
		return new PtcG2CRes_NewPetUnlockTeamPos();
	}

	public override OctetsStream marshal(OctetsStream os)
	{
		// The result enum travels as a compact signed 32-bit value under code 4, so its encoded
		// width varies with the number.
		os.pushdatatype(1, 4);
		Int32 tempnResult = (Int32)m_nResult;
		os.compact_sint32(tempnResult);
		os.pushdatatype(2, 0);
		os.marshal(m_btPosInfo);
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
				// The value is cast to EMsgResult as read, so a number outside the enum's members
				// still ends up in m_nResult.
				Int32 tmpnResult = os.uncompact_sint32();
				m_nResult = (EMsgResult)tmpnResult;
				break;
			case 2:
				m_btPosInfo = os.unmarshal_byte();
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
}
}
