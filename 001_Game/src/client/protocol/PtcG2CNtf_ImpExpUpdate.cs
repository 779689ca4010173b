/*
 * Notifies the client of a new experience total. It carries a byte ID under tag 1 with type code 0
 * and a uint under tag 2 with type code 2. unmarshal reads them by tag, and Proccess passes the
 * message to RoleCorpseDemon.Instance.
 */
using System;

namespace client.protocol
{
	// 冒险经验值改变通知
	public class PtcG2CNtf_ImpExpUpdate : Protocol
	{
		public Byte m_btID; // 冒险ID
		public UInt32 m_dwNewExp; // 新的经验值

		//协议处理
		public override void Proccess()
		{
		// The handler gets this message object, so it sees whatever unmarshal assigned, or the
		// defaults of 0 for a tag that was not sent.
		Game.Logic.RoleCorpseDemon.Instance.OnMsgServerCorpseDemonExpChanged(this);

		} 
		public PtcG2CNtf_ImpExpUpdate() : base(2094)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_ImpExpUpdate();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// 冒险ID
			os.pushdatatype(1/*tag*/, 0);
			os.marshal(m_btID);			
			// 新的经验值
			os.pushdatatype(2/*tag*/, 2);
			os.marshal(m_dwNewExp);			
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, UInt32 uSize)
		{
			int nBegin = os.position();

			while (os.position() - nBegin < uSize)
			{
				uint nKey = uint.MaxValue;
				byte bType = 0xFF;
				os.popdatatype(ref nKey, ref bType);
				// Tags 1 and 2 may come in either order. Each is read at its field's own width
				// regardless of bType, and any other tag is skipped.
				switch (nKey)
				{

				case 1:
				{
					m_btID = os.unmarshal_byte();
				}
				break;

				case 2:
				{
					m_dwNewExp = os.unmarshal_uint();
				}
				break;
				default:
				{
					switch (bType)
					{
						case 0:
							os.pop_data(1);
							break;
						case 1:
							os.pop_data(2);
							break;
						case 2:
							os.pop_data(4);
							break;
						case 3:
							os.pop_data(8);
							break;
						case 4:
							os.uncompact_sint32();
							break;
						case 5:
							os.uncompact_uint32();
							break;
						case 6:
							os.uncompact_sint64();
							break;
						default:
						{
							UInt16 uLength = os.unmarshal_ushort();
							os.pop_data(uLength);

						}
						break;
					}
				}
				break;

				}
			}

			// Throws after an overrun past uSize. Any field set before the overrun keeps its new
			// value.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}

}
