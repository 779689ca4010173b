/*
 * Response 1291 carries seven values: gold, current and total counts, a ratio, the next gold
 * needed and a flag as 4-byte fields 1 to 6, then a 2-byte result as field 7. Proccess passes the
 * decoded object to the DlgPrayformoney dialog's singleton.
 */
using System;
using Core;


namespace client.protocol
{
public class PtcG2CRes_PrayGold : Protocol
{
	public uint m_dwGold;
	public uint m_dwCurrentCount;
	public uint m_dwTotalCount;
	public uint m_dwRatio;
	public uint m_dwNextNeedGold;
	public uint m_dwBlueGoldFlag;
	public ushort m_wResult;

	public PtcG2CRes_PrayGold() : base(1291)
	{
	}

	public override Protocol clone()
	{
		return new PtcG2CRes_PrayGold();
	}

	public override OctetsStream marshal(OctetsStream os)
	{
		// Codes 2 and 1 here match the uint and ushort widths; each ID in marshal must match its
		// case in unmarshal or values land in the wrong field.
		os.pushdatatype(1, 2);
		os.marshal(m_dwGold);
		os.pushdatatype(2, 2);
		os.marshal(m_dwCurrentCount);
		os.pushdatatype(3, 2);
		os.marshal(m_dwTotalCount);
		os.pushdatatype(4, 2);
		os.marshal(m_dwRatio);
		os.pushdatatype(5, 2);
		os.marshal(m_dwNextNeedGold);
		os.pushdatatype(6, 2);
		os.marshal(m_dwBlueGoldFlag);
		os.pushdatatype(7, 1);
		os.marshal(m_wResult);
		return os;
	}
	

	public override OctetsStream unmarshal(OctetsStream os, uint uSize)
	{
		int begin = os.position();
		// Fields are read by ID, not by position, so the seven cases fill correctly whatever order
		// the sender wrote them in.
		while (os.position() - begin < uSize)
		{
			uint uiVariableID = 0xffffffff;
			byte btDataType = 0xff;
		
			os.popdatatype(ref uiVariableID, ref btDataType);
			switch(uiVariableID)
			{
			case 1:
				m_dwGold = os.unmarshal_uint();
				break;
			case 2:
				m_dwCurrentCount = os.unmarshal_uint();
				break;
			case 3:
				m_dwTotalCount = os.unmarshal_uint();
				break;
			case 4:
				m_dwRatio = os.unmarshal_uint();
				break;
			case 5:
				m_dwNextNeedGold = os.unmarshal_uint();
				break;
			case 6:
				m_dwBlueGoldFlag = os.unmarshal_uint();
				break;
			case 7:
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
		// Stopping anywhere other than exactly uSize bytes in throws.
		if (os.position() - begin != uSize)
		{
			throw new System.Exception("Error Data OR Protocol!");
		}

		return os;
	}

	public override void Proccess()
	{
    Game.UI.DlgBase<Game.UI.DlgPrayformoney,DlgPrayformoneyBehaviour>.singleton.OnMsgServerResPrayGold(this);
	}
}
}
