/*
 * Server response holding a single result byte under tag 1; once unmarshalled, Proccess hands it
 * to Ectype.Instance.OnMsgGetChapterAward.
 */
using System;

namespace client.protocol
{
	public class PtcG2CRes_GetChapterAward : Protocol
	{
		public byte m_btResult;

		public PtcG2CRes_GetChapterAward() : base(1038)
		{
		}

		/// <summary>
		/// Returns a blank instance; m_btResult is not copied.
		/// </summary>
		public override Protocol clone()
		{
			return new PtcG2CRes_GetChapterAward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 0);
			os.marshal(m_btResult);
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
				// If tag 1 is absent, m_btResult keeps the value it had before decoding, 0 on a
				// fresh instance.
				case 1: m_btResult = os.unmarshal_byte(); break;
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
			// The count is compared exactly, so consuming more than uSize raises here.
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

		public override void Proccess()
		{
			// Runs after unmarshal, so the handler receives this object with the decoded result.
			Game.Logic.Ectype.Instance.OnMsgGetChapterAward(this);
		}

	}

}
