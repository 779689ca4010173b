/*
 * Has no payload: marshal writes nothing and returns the stream unchanged. unmarshal still accepts
 * a body of uSize bytes by skipping every field according to its type code, so any fields present
 * are read past and discarded.
 */
using System;

namespace client.protocol
{
	public class PtcC2GReq_SelfArenaInfo : Protocol
	{
		public override void Proccess()
		{
		}

		public PtcC2GReq_SelfArenaInfo():base(9011)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_SelfArenaInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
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
				// The switch is on btType, not uTag, because no tag maps to a field here; for
				// example, a field with type 3 drops 8 bytes.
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
			}
			// With uSize 0 the loop never runs and this check passes; a skip that runs past uSize
			// throws.
			if ((os.position() - nStartPos) != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
