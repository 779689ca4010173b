/*
 * Carries a building id and a level as bytes (tags 1 and 2, type code 0) and a uint fund (tag 3,
 * type code 2). Proccess passes the message to RoleGuild's OnMsgSeverGuildBuildingLevelUp.
 * Decoding overwrites only the fields whose tags appear and leaves the others at their current
 * values.
 */
using System;
using Pathfinding.Serialization.JsonFx;
using Game;

namespace client.protocol
{
	public class PtcG2CRes_GuildBuildLevelUp : Protocol
	{
		public byte m_btBuildID;
		public byte m_btLvl;
		public uint m_dwFund;

		public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnMsgSeverGuildBuildingLevelUp(this);
        }

		public PtcG2CRes_GuildBuildLevelUp():base(3196)
		{
		}

		public override Protocol clone()
		{
			// New instance with all three fields at 0.
			return new PtcG2CRes_GuildBuildLevelUp();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 0);
			os.marshal(m_btBuildID);
			os.pushdatatype(2, 0);
			os.marshal(m_btLvl);
			os.pushdatatype(3, 2);
			os.marshal(m_dwFund);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos_begin = os.position();

			// Continues until uSize bytes past pos_begin are consumed, whatever order the tags
			// arrive in.
			while (os.position() - pos_begin < uSize)
			{
				uint tag = uint.MaxValue;
				byte type = byte.MaxValue;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1: m_btBuildID = os.unmarshal_byte();
					break;
				case 2: m_btLvl = os.unmarshal_byte();
					break;
				case 3: m_dwFund = os.unmarshal_uint();
					break;
				default:
					// Unknown tags are skipped by type code: 0 to 3 are 1, 2, 4 or 8 bytes, 4 to 6
					// are one compact integer, and anything else is a ushort-prefixed blob.
					switch (type)
					{
					case 0: os.pop_data(1);
						break;
					case 1: os.pop_data(2);
						break;
					case 2: os.pop_data(4);
						break;
					case 3: os.pop_data(8);
						break;
					case 4: os.uncompact_sint32();
						break;
					case 5: os.uncompact_uint32();
						break;
					case 6: os.uncompact_sint64();
						break;
					default:
						ushort var_len = os.unmarshal_ushort();
						os.pop_data(var_len);
						break;
					}
					break;
				}
			}

			if (os.position() - pos_begin != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
