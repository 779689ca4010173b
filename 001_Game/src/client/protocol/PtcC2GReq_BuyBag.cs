/*
 * Encodes message 2022 as two one-byte fields with type code 0: tag 1 holds m_btbagType and tag 2
 * holds m_btbagIndex. Unmarshal matches fields by tag, so their order on the wire does not matter,
 * and it skips unknown tags by their type code.
 */
using System;

namespace client.protocol
{
	public class PtcC2GReq_BuyBag : Protocol
	{
		public byte m_btbagType;
		public byte m_btbagIndex;
		public PtcC2GReq_BuyBag() : base(2022u)
		{
		}
		public override Protocol clone()
		{
			return new PtcC2GReq_BuyBag
			{

			};
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 0);
			os.marshal(this.m_btbagType);
			os.pushdatatype(2u, 0);
			os.marshal(this.m_btbagIndex);
			return os;
		}
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int position = os.position();
			while (os.position() - position < (int)uSize)
			{
				uint num = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num, ref b);
				// A tag this class does not know is consumed by its width instead of being misread
				// as one of its fields.
				switch (num)
				{
				case 1u:
					this.m_btbagType = os.unmarshal_byte();
					break;
				case 2u:
					this.m_btbagIndex = os.unmarshal_byte();
					break;
				default:
					switch (b)
					{
					case 0:
						os.pop_data(1u);
						break;
					case 1:
						os.pop_data(2u);
						break;
					case 2:
						os.pop_data(4u);
						break;
					case 3:
						os.pop_data(8u);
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
						os.pop_data((uint)os.unmarshal_ushort());
						break;
					}
					break;
				}
			}
			// Example: uSize 6 read from position 100 must end at exactly 106; a last field that
			// ends at 107 makes this throw.
			if (os.position() - position != (int)uSize)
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
