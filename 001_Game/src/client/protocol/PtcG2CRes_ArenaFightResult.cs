/*
 * Carries two signed scores, an unsigned point value and a win flag under tags 1 to 4. Proccess
 * passes the decoded instance to OfflineArena.Instance.OnMsgServerResArenaFightResult. Unknown
 * tags are skipped by type code, and the body must end exactly at uSize.
 */
using System;
using Game.Logic;

namespace client.protocol
{
	public class PtcG2CRes_ArenaFightResult : Protocol
	{
		public int m_nSelfScore;
		public uint m_dwPkPoint;
		public int m_nOtherScore;
		public bool m_bIsWin;
		public override void Proccess()
		{
			OfflineArena.Instance.OnMsgServerResArenaFightResult(this);
		}

		public PtcG2CRes_ArenaFightResult():base(9014)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_ArenaFightResult();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The three 32-bit values all use type code 2, so a reader that does not know a tag
			// skips 4 bytes; the bool uses code 0 and is skipped as 1 byte.
			os.pushdatatype(1, 2);
			os.marshal(m_nSelfScore);
			os.pushdatatype(2, 2);
			os.marshal(m_dwPkPoint);
			os.pushdatatype(3, 2);
			os.marshal(m_nOtherScore);
			os.pushdatatype(4, 0);
			os.marshal(m_bIsWin);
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
						// Both scores travel through unmarshal_uint and are cast to int; in the
						// default unchecked context, 4294967286 reads back as -10.
						m_nSelfScore = (int)os.unmarshal_uint();
						break;
					case 2:
						m_dwPkPoint = os.unmarshal_uint();
						break;
					case 3:
						m_nOtherScore = (int)os.unmarshal_uint();
						break;
					case 4:
						m_bIsWin = os.unmarshal_bool();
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
	}
}
