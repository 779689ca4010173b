/*
 * Request message carrying an auction id and two type bytes. Marshal writes them as id-tagged
 * fields with ids 1 to 3. Unmarshal reads them back in any order, skips unknown ids, and checks
 * the bytes consumed against uSize.
 */
using System;
namespace client.protocol
{
	public class PtcC2GReq_AuctionDelete : Protocol
	{
		public uint m_dwAuctionID;
		public byte m_btMainType;
		public byte m_btSubType;
		/// <summary>
		/// The value passed to the base constructor is fixed for this message class.
		/// </summary>
		public PtcC2GReq_AuctionDelete() : base(1104U)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_AuctionDelete();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1U, 2);
			os.marshal(this.m_dwAuctionID);
			os.pushdatatype(2U, 0);
			os.marshal(this.m_btMainType);
			os.pushdatatype(3U, 0);
			os.marshal(this.m_btSubType);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			// num marks the start so the loop can measure the bytes read against uSize; an entry
			// that runs past the end leaves the loop with a mismatch, which triggers the exception
			// below.
			int num = os.position();
			while (os.position() - num < (int)((ulong)uSize))
			{
				uint num2 = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				switch (num2)
				{
				case 1U:
					this.m_dwAuctionID = os.unmarshal_uint();
					break;
				case 2U:
					this.m_btMainType = os.unmarshal_byte();
					break;
				case 3U:
					this.m_btSubType = os.unmarshal_byte();
					break;
				default:
				{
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
						ushort num3 = os.unmarshal_ushort();
						os.pop_data((uint)num3);
						break;
					}
					break;
				}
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
