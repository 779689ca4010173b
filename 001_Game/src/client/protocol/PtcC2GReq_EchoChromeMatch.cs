/*
 * Request message with one uint field, the current echo chrome id. It is written as field 1 with
 * wire type 2 and read back by unmarshal.
 */
using System;
namespace client.protocol
{
	public class PtcC2GReq_EchoChromeMatch : Protocol
	{
		public uint m_dwCurEchoChromeID;
		public PtcC2GReq_EchoChromeMatch() : base(90172U)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_EchoChromeMatch();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1U, 2);
			os.marshal(this.m_dwCurEchoChromeID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)((ulong)uSize))
			{
				uint num2 = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				{
					// Field 1 is read and the loop continues, bypassing the wire-type switch;
					// every other id falls through and is skipped by type.
					uint num3 = num2;
					if (num3 == 1U)
					{
						this.m_dwCurEchoChromeID = os.unmarshal_uint();
						continue;
					}
				}
				byte b2 = b;
				switch (b2)
				{
				case 0:
					os.pop_data(1U);
					break;
				case 1:
					os.pop_data(2U);
					break;
				case 2:
					os.pop_data(4U);
					break;
				case 3:
					os.pop_data(8U);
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
					// Any wire type above 6, including the 255 start value, is read as a ushort
					// length followed by that many bytes.
					ushort num4 = os.unmarshal_ushort();
					os.pop_data((uint)num4);
					break;
				}
			}
			if (os.position() - num != (int)((ulong)uSize))
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		public override void Proccess()
		{
		}
	}
}
