/*
 * Protocol 1272 has no fields: marshal writes nothing and Proccess does nothing on receipt.
 * unmarshal still walks whatever body arrives, skipping each tagged field by its type code until
 * uSize bytes are used.
 */
using System;
using Core;


namespace client.protocol
{
public class PtcC2GNtf_ReadRecord : Protocol
{
	public override void Proccess()
	{
	}

	public PtcC2GNtf_ReadRecord() : base(1272)
	{
	}

	public override Protocol clone()
	{
		return new PtcC2GNtf_ReadRecord();
	}

	public override OctetsStream marshal(OctetsStream os)
	{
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
			default:
				System.UInt16 tempsize;
				switch(btDataType)
				{
				// Type codes 0 to 3 are fixed widths of 1, 2, 4 and 8 bytes, codes 4 to 6 are
				// compact integers read and dropped, and any other code carries its own ushort
				// length.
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
