/*
 * Carries a result byte, a dead-flag byte and the next ID under tags 1 to 3. Proccess first passes
 * m_dwNextID to Ectype.Instance.OnEctypeNextRoomAfterChangeMap. Only then, if the flag is set, it
 * clears all message boxes and calls Ectype.Instance.LeaveHandle with an OK answer.
 */
using System;
using Game.Logic;
using Game.UI;

namespace client.protocol
{
	public class PtcG2CRes_NextRoom : Protocol
	{
		/// <summary>
		/// Starts at 1 rather than 0 when tag 1 is absent; Proccess does not read it.
		/// </summary>
		public byte m_btResult = 1;
		public byte m_btDead;
		public uint m_dwNextID;
		public PtcG2CRes_NextRoom():base(1030)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_NextRoom();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 0);
			os.marshal(m_btResult);
			os.pushdatatype(2, 0);
			os.marshal(m_btDead);
			os.pushdatatype(3, 2);
			os.marshal(m_dwNextID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nStartPos = os.position();
			while ((os.position() - nStartPos) < uSize)
			{
				uint uTag = 0xFF;
				byte btType = 0xFF;
				os.popdatatype(ref uTag, ref btType);
				switch (uTag)
				{
					case 1:
						m_btResult = os.unmarshal_byte();
						break;
					case 2:
						m_btDead = os.unmarshal_byte();
						break;
					case 3:
						m_dwNextID = os.unmarshal_uint();
						break;
					default:
						switch (btType)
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
						break;
				}
			}
			if ((os.position() - nStartPos) != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
		public override void Proccess()
		{
			Ectype.Instance.OnEctypeNextRoomAfterChangeMap(m_dwNextID);
			// Only the exact value 1 triggers leaving; 0 or any other value, such as 2, just
			// completes the room change.
			if(m_btDead == 1)
			{
				// Message boxes are removed before LeaveHandle runs, and LeaveHandle receives null
				// as its second argument alongside the OK result.
				Dlg_MessageBox.singleton.RemoveAllMessage();
				Ectype.Instance.LeaveHandle(Dlg_MessageBox.MessageBoxReturn.OK , null);
			}
		}
	}
}
