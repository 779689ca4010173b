/*
 * Carries two unsigned 32-bit IDs under tags 1 and 2, both with type code 2. On processing, the
 * message passes itself to Ectype.Instance.OnMsgGetDropObjects. Decoding stops once uSize bytes
 * have been read and throws if the last field ends past that point.
 */
using System;
using Game.Logic;

namespace client.protocol
{
	public class PtcG2CRes_GetDropObj : Protocol
	{
		/// <summary>
		/// Tag 1; it is decoded with unmarshal_uint and stays 0 on a new instance if the tag is
		/// absent.
		/// </summary>
		public uint m_dwID;
		public uint m_dwMonsterID;
		public override void Proccess()
		{
			Ectype.Instance.OnMsgGetDropObjects(this);
		}

		public PtcG2CRes_GetDropObj():base(1043)
		{
		}

		/// <summary>
		/// Returns a new instance with both IDs at 0, not a copy of the current values.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcG2CRes_GetDropObj();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2);
			os.marshal(m_dwID);
			os.pushdatatype(2, 2);
			os.marshal(m_dwMonsterID);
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
						m_dwID = os.unmarshal_uint();
						break;
					case 2:
						m_dwMonsterID = os.unmarshal_uint();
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
