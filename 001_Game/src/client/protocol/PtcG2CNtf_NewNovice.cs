/*
 * Server notice carrying one ushort novice ID; after decoding, Proccess passes the whole message
 * to the NoviceHelpManager singleton's OnMsgServerNewNoviceTask.
 */
using System;

namespace client.protocol
{
	public class PtcG2CNtf_NewNovice : Protocol
	{
		public ushort m_wNoviceID;

		public PtcG2CNtf_NewNovice() : base(6072)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CNtf_NewNovice();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Type code 1 marks a 2-byte value, matching the ushort.
			os.pushdatatype(1, 1);
			os.marshal(m_wNoviceID);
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
				// A tag-1 field is read as a ushort whatever type code came with it.
				case 1: m_wNoviceID = os.unmarshal_ushort(); break;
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
					// For example, a tag this class does not handle with type code 9 reads a
					// ushort length such as 3 and then drops those 3 bytes.
					default: ushort size = os.unmarshal_ushort(); os.pop_data(size); break;
				}
				break;
			}
			}
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

		public override void Proccess()
		{
			Game.Common.Singleton<Game.NoviceHelpManager>.singleton.OnMsgServerNewNoviceTask(this);
		}

	}

}
