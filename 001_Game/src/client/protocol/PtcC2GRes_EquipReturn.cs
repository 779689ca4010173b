/*
 * Encodes message 2010 with two fields. Tag 2 holds the equipment GUID as an 8-byte type 3 value,
 * and tag 3 holds m_bIsBag as type 0. Unmarshal assigns fields by tag and skips the rest, so an
 * incoming tag 1 is discarded.
 */
using System;

namespace client.protocol
{
	public class PtcC2GRes_EquipReturn : Protocol
	{
		public ulong m_qwequipGUID;
		/// <summary>
		/// Starts true, so a decoded message without tag 3 reports true.
		/// </summary>
		public bool m_bIsBag = true;
		public PtcC2GRes_EquipReturn() : base(2010u)
		{
		}
		public override Protocol clone()
		{
			return new PtcC2GRes_EquipReturn
			{

			};
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(2u, 3);
			os.marshal(this.m_qwequipGUID);
			os.pushdatatype(3u, 0);
			os.marshal(this.m_bIsBag);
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
				switch (num)
				{
				case 2u:
					this.m_qwequipGUID = os.unmarshal_ulong();
					break;
				case 3u:
					this.m_bIsBag = os.unmarshal_bool();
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
						// Eight bytes, the same width marshal uses for the GUID under type 3.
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
			// The total read must equal uSize exactly, or the message is rejected with an
			// exception.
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
