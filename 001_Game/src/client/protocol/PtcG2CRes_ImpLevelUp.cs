/*
 * Server response for a level-up, carrying an ID byte, a 32-bit level and a ushort result;
 * Proccess forwards it to RoleCorpseDemon.Instance.OnMsgServerCorpseDemonLevelUp.
 */
using System;

namespace client.protocol
{
	public class PtcG2CRes_ImpLevelUp : Protocol
	{
		public byte m_btID;
		public uint m_dwLevel;
		public ushort m_wResult;

		public override void Proccess()
		{
			Game.Logic.RoleCorpseDemon.Instance.OnMsgServerCorpseDemonLevelUp(this);
		}

		public PtcG2CRes_ImpLevelUp() : base(2141)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_ImpLevelUp();
		}

		/// <summary>
		/// Fields go out in tag order 1, 2, 3 with type codes 0, 2 and 1 for their 1-, 4- and
		/// 2-byte sizes.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 0);
			os.marshal(m_btID);
			os.pushdatatype(2, 2);
			os.marshal(m_dwLevel);
			os.pushdatatype(3, 1);
			os.marshal(m_wResult);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int oldpos = os.position();
			// Tags may arrive in any order; each is matched on its own until uSize bytes are used.
			while (os.position() - oldpos < uSize)
			{
				uint lastuint = 0xffffffff;
				byte lasttype = 0xff;
				os.popdatatype(ref lastuint, ref lasttype);
				uint tag = lastuint;
				switch(tag)
				{
				case 1: m_btID = os.unmarshal_byte(); break;
				case 2: m_dwLevel = os.unmarshal_uint(); break;
				case 3: m_wResult = os.unmarshal_ushort(); break;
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
					// Tags not handled here that carry type code 7 or above fall through to a
					// length-prefixed skip.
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
