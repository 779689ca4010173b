/*
 * Carries ten uint combat attributes, max HP through move speed, each under its own tag from 2 to
 * 11 with wire type 2. Unmarshal fills whichever tags are present and skips the rest, including
 * tag 1, which this class never assigns. Proccess then notifies PlayerRole first and RoleEquip
 * second with the same message.
 */
using System;
using Rennolia.Game;
using Game.Logic;

namespace client.protocol
{
public class PtcG2CRes_AttrChange : Protocol
{
	public uint m_dwMaxHP;

	public uint m_dwBreak;

	public uint m_dwHitOdds;

	public uint m_dwAttack;

	public uint m_dwDef;

	public uint m_dwDodge;

	public uint m_dwCrit;

	public uint m_dwCritSub;

	public uint m_dwFightPower;

	public uint m_dwMoveSpeed;
	public override void Proccess()
	{
        // 客户端模块
        Game.PlayerRole.Instance.OnMsgServerAttrChange(this);
        // Called after the PlayerRole handler, with the same message object.
        Game.Logic.RoleEquip.Instance.OnMsgServerAttrChange(this);
	}

	public PtcG2CRes_AttrChange() : base(2006)
	{
	}

	/// <summary>
	/// clone returns an instance with all ten attributes at 0.
	/// </summary>
	public  override Protocol clone()
	{
		return new PtcG2CRes_AttrChange();
	}

	public  override OctetsStream marshal(OctetsStream os)
	{
		// Numbering starts at 2; a field sent under tag 1 would be skipped by the default branch
		// here.
		os.pushdatatype(2, 2);
		os.marshal(m_dwMaxHP);
		os.pushdatatype(3, 2);
		os.marshal(m_dwBreak);
		os.pushdatatype(4, 2);
		os.marshal(m_dwHitOdds);
		os.pushdatatype(5, 2);
		os.marshal(m_dwAttack);
		os.pushdatatype(6, 2);
		os.marshal(m_dwDef);
		os.pushdatatype(7, 2);
		os.marshal(m_dwDodge);
		os.pushdatatype(8, 2);
		os.marshal(m_dwCrit);
		os.pushdatatype(9, 2);
		os.marshal(m_dwCritSub);
		os.pushdatatype(10, 2);
		os.marshal(m_dwFightPower);
		os.pushdatatype(11, 2);
		os.marshal(m_dwMoveSpeed);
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
			// Tags absent from the body leave their fields unchanged, so on a fresh instance they
			// stay 0.
			case 2:
				m_dwMaxHP = os.unmarshal_uint();
				break;
			case 3:
				m_dwBreak = os.unmarshal_uint();
				break;
			case 4:
				m_dwHitOdds = os.unmarshal_uint();
				break;
			case 5:
				m_dwAttack = os.unmarshal_uint();
				break;
			case 6:
				m_dwDef = os.unmarshal_uint();
				break;
			case 7:
				m_dwDodge = os.unmarshal_uint();
				break;
			case 8:
				m_dwCrit = os.unmarshal_uint();
				break;
			case 9:
				m_dwCritSub = os.unmarshal_uint();
				break;
			case 10:
				m_dwFightPower = os.unmarshal_uint();
				break;
			case 11:
				m_dwMoveSpeed = os.unmarshal_uint();
				break;
			// A tag above 11 with type 2 is skipped as four bytes, so extra fields do not break
			// decoding.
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
