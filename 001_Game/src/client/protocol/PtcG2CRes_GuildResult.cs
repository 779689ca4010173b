/*
 * Carries two Octets names (tags 1 and 2, type code 7) and two uints, a result and an id (tags 3
 * and 4, type code 2). Proccess forwards the message to RoleGuild's
 * OnMsgServerResForGuildOperation. Marshal writes the names first, though m_dwresult is declared
 * first; unmarshal picks fields by tag, so declaration order has no effect on the wire.
 */
using System;
using Pathfinding.Serialization.JsonFx;
using Game;

namespace client.protocol
{
	public class PtcG2CRes_GuildResult : Protocol
	{
		public uint m_dwresult;
		/// <summary>
		/// Both name fields are allocated up front and filled in place by unmarshal.
		/// </summary>
		public Octets m_strname = new Octets();
		public Octets m_strname2 = new Octets();
		public uint m_dwID;

		public override void Proccess()
        {
            Game.Logic.RoleGuild.Instance.OnMsgServerResForGuildOperation(this);
        }

		public PtcG2CRes_GuildResult():base(3161)
		{
		}

		public override Protocol clone()
		{
			// New instance with empty names and zero numbers.
			return new PtcG2CRes_GuildResult();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 7);
			os.marshal(m_strname);
			os.pushdatatype(2, 7);
			os.marshal(m_strname2);
			os.pushdatatype(3, 2);
			os.marshal(m_dwresult);
			os.pushdatatype(4, 2);
			os.marshal(m_dwID);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos_begin = os.position();

			while (os.position() - pos_begin < uSize)
			{
				uint tag = uint.MaxValue;
				byte type = byte.MaxValue;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 1: os.unmarshal(m_strname);
					break;
				case 2: os.unmarshal(m_strname2);
					break;
				case 3: m_dwresult = os.unmarshal_uint();
					break;
				case 4: m_dwID = os.unmarshal_uint();
					break;
				default:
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

			// Throws when the fields read do not end exactly at uSize.
			if (os.position() - pos_begin != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
