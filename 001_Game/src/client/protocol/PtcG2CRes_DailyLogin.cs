/*
 * Reports a daily sign-in result. Login type and week login are bytes (tags 1 and 2, type 0),
 * month login is a uint (tag 3, type 2), and the result code is a compact signed int (tag 4, type
 * 4). Proccess gives the decoded message to RoleSignIn.Instance.OnMsgServerForkSignIn.
 */
using System;
using Rennolia.Game;
using Game.Logic;

namespace client.protocol
{
public class PtcG2CRes_DailyLogin : Protocol
{
	public byte m_btLoginType;

	public byte m_btWeekLogin;

	/// <summary>
	/// Unlike the two byte counters, this is a uint sent with type 2, which a skipping reader
	/// treats as four bytes.
	/// </summary>
	public uint m_dwMonthLogin;

	public EDailyLoginErrorType m_nResult;

	public override void Proccess()
	{
		// 客户端模块
		RoleSignIn.Instance.OnMsgServerForkSignIn(this);
	}

	public PtcG2CRes_DailyLogin() : base(6043)
	{
	}

	public  override Protocol clone()
	{
		return new PtcG2CRes_DailyLogin();
	}

	public  override OctetsStream marshal(OctetsStream os)
	{
		// Type 0 tells a reader unaware of the tag to skip exactly one byte, matching the byte
		// written next.
		os.pushdatatype(1, 0);
		os.marshal(m_btLoginType);
		os.pushdatatype(2, 0);
		os.marshal(m_btWeekLogin);
		os.pushdatatype(3, 2);
		os.marshal(m_dwMonthLogin);
		os.pushdatatype(4, 4);
		int _m_nResult=(int)m_nResult;
		os.compact_sint32(_m_nResult);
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
			int _m_nResult;
			ushort unkown_size;
			switch (tag2)
			{
			case 1:
				m_btLoginType = os.unmarshal_byte();
				break;
			case 2:
				m_btWeekLogin = os.unmarshal_byte();
				break;
			case 3:
				m_dwMonthLogin = os.unmarshal_uint();
				break;
			case 4:
				_m_nResult=os.uncompact_sint32();
				// Any int is cast, so codes outside the named EDailyLoginErrorType values pass
				// through unchanged.
				m_nResult=(EDailyLoginErrorType)_m_nResult;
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
