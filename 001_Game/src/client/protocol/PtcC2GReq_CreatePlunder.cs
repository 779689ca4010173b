/*
 * Request carrying a plunder ID and a name, written as tagged fields by marshal and read back by
 * unmarshal, which accepts the tags in any order.
 */
using System;

namespace client.protocol
{
	public class PtcC2GReq_CreatePlunder : Protocol
	{
		public uint m_dwPlunderID;
		/// <summary>
		/// Created up front because unmarshal fills it in place through os.unmarshal(m_strName)
		/// instead of assigning it.
		/// </summary>
		public Octets m_strName = new Octets();

		public PtcC2GReq_CreatePlunder() : base(1235)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2GReq_CreatePlunder();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2);
			os.marshal(m_dwPlunderID);
			// Type code 7 is not one of the fixed-size codes, so a reader that does not know tag 2
			// skips it by reading a ushort length first.
			os.pushdatatype(2, 7);
			os.marshal(m_strName);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int oldpos = os.position();
			while (os.position() - oldpos < uSize)
			{
				uint lastuint = 0xffffffff;
				byte lasttype = 0xff;
				os.popdatatype(ref lastuint, ref lasttype);
				uint tag = lastuint;
				switch(tag)
				{
				case 1: m_dwPlunderID = os.unmarshal_uint(); break;
				case 2: os.unmarshal(m_strName); break;
				default:
				switch(lasttype)
				{
					case 0: os.pop_data(1); break;
					case 1: os.pop_data(2); break;
					case 2: os.pop_data(4); break;
					case 3: os.pop_data(8); break;
					case 4: os.uncompact_sint32(); break;
					case 5: os.uncompact_uint32(); break;
					case 6: os.uncompact_sint64(); break;
					default: ushort size = os.unmarshal_ushort(); os.pop_data(size); break;
				}
				break;
			}
			}
			// Reaching this check with more than uSize bytes consumed means a field ran past the
			// message, which raises.
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

		public override void Proccess()
		{
		}

	}

}
