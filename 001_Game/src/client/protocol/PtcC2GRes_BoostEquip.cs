/*
 * Encodes an equipment GUID and two flags under tags 2, 3 and 4. No tag 1 is written or read, so
 * an incoming tag 1 is skipped like any unknown field. Proccess is empty.
 */
using System;

namespace client.protocol
{
	public class PtcC2GRes_BoostEquip : Protocol
	{
		public ulong m_qwequipGUID;
		public bool m_bIsBoost10;
		/// <summary>
		/// Defaults to true, so on a new instance a decoded message without tag 4 leaves it true,
		/// while the other two fields stay at 0 and false.
		/// </summary>
		public bool m_bIsBag = true;
		public override void Proccess()
		{
		}

		public PtcC2GRes_BoostEquip():base(2001)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GRes_BoostEquip();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Type code 3 marks the 64-bit GUID, so readers that do not know the tag skip 8 bytes;
			// each flag uses code 0 and is skipped as 1 byte.
			os.pushdatatype(2, 3);
			os.marshal(m_qwequipGUID);
			os.pushdatatype(3, 0);
			os.marshal(m_bIsBoost10);
			os.pushdatatype(4, 0);
			os.marshal(m_bIsBag);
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
					case 2:
						m_qwequipGUID = os.unmarshal_ulong();
						break;
					case 3:
						m_bIsBoost10 = os.unmarshal_bool();
						break;
					case 4:
						m_bIsBag = os.unmarshal_bool();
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
