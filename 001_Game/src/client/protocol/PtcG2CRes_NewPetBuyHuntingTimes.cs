/*
 * Server reply to buying hunting times: an EMsgResult plus remaining-times and buy-count bytes;
 * Proccess passes it to RolePetNew.Instance.OnMsgServerResBuyHuntTimes.
 */
using System;

namespace client.protocol
{
	public class PtcG2CRes_NewPetBuyHuntingTimes : Protocol
	{
		public EMsgResult m_nResult;
		public byte m_btLeftHuntingTimes;
		public byte m_btBuyCount;

		public override void Proccess()
		{
			Game.Logic.RolePetNew.Instance.OnMsgServerResBuyHuntTimes(this);
		}

		public PtcG2CRes_NewPetBuyHuntingTimes() : base(90133)
		{
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_NewPetBuyHuntingTimes();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 4);
			// The enum is cast to int and written with compact_sint32 under type code 4, the code
			// the skip path handles with uncompact_sint32.
			int var_m_nResult = (int)m_nResult;
			os.compact_sint32(var_m_nResult);
			os.pushdatatype(2, 0);
			os.marshal(m_btLeftHuntingTimes);
			os.pushdatatype(3, 0);
			os.marshal(m_btBuyCount);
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
				// The decoded int is cast straight to EMsgResult; a value with no named member
				// still becomes an EMsgResult holding that number.
				case 1: m_nResult = (EMsgResult)os.uncompact_sint32(); break;
				case 2: m_btLeftHuntingTimes = os.unmarshal_byte(); break;
				case 3: m_btBuyCount = os.unmarshal_byte(); break;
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
			// Raises if the fields read went past uSize.
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

	}

}
