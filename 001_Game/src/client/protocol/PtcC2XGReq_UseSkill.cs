/*
 * Request to use a skill, carrying the skill ID, a use time and a direction byte as three tagged
 * fields; Proccess is empty for this message.
 */
using System;

namespace client.protocol
{
	public class PtcC2XGReq_UseSkill : Protocol
	{
		public ushort m_wSkillID;
		public uint m_dwUseTime;
		public byte m_btSkillIDir;

		public override void Proccess()
		{
		}

		public PtcC2XGReq_UseSkill() : base(90054)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2XGReq_UseSkill();
		}

		/// <summary>
		/// Tags 1 to 3 use type codes 1, 2 and 0, matching the 2-, 4- and 1-byte sizes of ushort,
		/// uint and byte, so a reader that does not know a tag can still skip it by size.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 1);
			os.marshal(m_wSkillID);
			os.pushdatatype(2, 2);
			os.marshal(m_dwUseTime);
			os.pushdatatype(3, 0);
			os.marshal(m_btSkillIDir);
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
				// Only the tag picks the reader; lasttype is consulted only for tags this class
				// does not handle.
				switch(tag)
				{
				case 1: m_wSkillID = os.unmarshal_ushort(); break;
				case 2: m_dwUseTime = os.unmarshal_uint(); break;
				case 3: m_btSkillIDir = os.unmarshal_byte(); break;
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
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

	}

}
