/*
 * Carries the world-boss reward from server to client. marshal writes each field as a tag number
 * and a type code followed by its value, and unmarshal reads tagged fields back within a given
 * byte count. Proccess hands the filled message to WorldBossManager, and clone gives an empty
 * instance for the next incoming message of this type.
 */
using System;
using System.Collections.Generic;
using protocol;
using Game.UI;
using Game.Data;
using Game.Logic;
using Game.Common;

namespace client.protocol
{
	public class PtcG2CRes_WorldBossReward : Protocol
	{
		public override Protocol clone()
		{
			return new PtcG2CRes_WorldBossReward();
		}

		public PtcG2CRes_WorldBossReward()
			: base(3226)
		{
		}
		
		/// <summary>
		/// Type codes match the skip table in unmarshal: 0 for one byte (byte, bool), 1 for two
		/// bytes, 2 for four bytes, and 7 for length-prefixed data such as lists and strings.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 0);
			os.marshal(this.m_btrewardType);
			os.pushdatatype(2, 2);
			os.marshal(this.m_dwmoney);
			os.pushdatatype(3, 2);
			os.marshal(this.m_dwgold);
			os.pushdatatype(4, 2);
			os.marshal(this.m_dwexp);
			os.pushdatatype(5, 7);
			os.marshal(this.m_oVecvItemID);
			os.pushdatatype(6, 7);
			os.marshal(this.m_oVecvItemNum);
			os.pushdatatype(7, 1);
			os.marshal(this.m_wplayerrank);
			os.pushdatatype(8, 0);
			os.marshal(this.m_bsucc);
			os.pushdatatype(9, 7);
			os.marshal(this.m_strcallerName);
			os.pushdatatype(10, 7);
			os.marshal(this.m_strmaxDamageName);
			return os;
		}
		
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int __pos_PtcG2CRes_WorldBossReward__ = os.position();
			// Fields may arrive in any order; reading stops once uSize bytes past the starting
			// position are consumed.
			while (os.position() - __pos_PtcG2CRes_WorldBossReward__ < uSize)
			{
				uint	__Type = uint.MaxValue;
				byte	__Value = 255;
				os.popdatatype(ref __Type, ref __Value);
				switch ((int)__Type)
				{
					case 1:
						this.m_btrewardType = os.unmarshal_byte();
						continue;
					case 2:
						this.m_dwmoney = os.unmarshal_uint();
						continue;
					case 3:
						this.m_dwgold = os.unmarshal_uint();
						continue;
					case 4:
						this.m_dwexp = os.unmarshal_uint();
						continue;
					case 5:
						os.unmarshal(this.m_oVecvItemID);
						continue;
					case 6:
						os.unmarshal(this.m_oVecvItemNum);
						continue;
					case 7:
						this.m_wplayerrank = os.unmarshal_ushort();
						continue;
					case 8:
						this.m_bsucc = os.unmarshal_bool();
						continue;
					case 9:
						os.unmarshal(this.m_strcallerName);
						continue;
					case 10:
						os.unmarshal(this.m_strmaxDamageName);
						continue;
					default:
						// Unknown tags are skipped by their type code so that extra fields don't
						// break parsing. Codes 0 to 3 skip 1, 2, 4 or 8 bytes, codes 4 to 6 read a
						// compact integer, and any other code reads a two-byte length and skips
						// that many bytes.
						switch (__Value)
						{
							case 0:
								os.pop_data(1);
								continue;
							case 1:
								os.pop_data(2);
								continue;
							case 2:
								os.pop_data(4);
								continue;
							case 3:
								os.pop_data(8);
								continue;
							case 4:
								os.uncompact_sint32();
								continue;
							case 5:
								os.uncompact_uint32();
								continue;
							case 6:
								os.uncompact_sint64();
								continue;
							default:
								{
									ushort	__size = os.unmarshal_ushort();
									os.pop_data(__size);
								}
								continue;
						}
				}
			}
			// Reading past the given size, such as a field that straddles the end, throws rather
			// than returning a misaligned stream.
			if (os.position() - __pos_PtcG2CRes_WorldBossReward__ != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}
		
		public override void Proccess()
		{
            WorldBossManager.Instance.OnMsgServerResBossReward(this);

		}
		
		public byte m_btrewardType;
		public uint m_dwmoney;
		public uint m_dwgold;
		public uint m_dwexp;
		public List<uint> m_oVecvItemID = new List<uint>();
		public List<uint> m_oVecvItemNum = new List<uint>();
		public ushort m_wplayerrank;
		public bool m_bsucc;
		public Octets m_strcallerName = new Octets();
		public Octets m_strmaxDamageName = new Octets();
	}
}
