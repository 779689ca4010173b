/*
 * Handles message 2050, which carries two lists with type code 7: group data under tag 1 and skill
 * data under tag 2. Unmarshal decodes each list into the List object its field already holds and
 * skips unknown tags. Proccess then passes the message to RoleSkill's OnMsgServerPlayerSkill.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	public class PtcG2CRes_PlayerSkill : Protocol
	{
		/// <summary>
		/// Initialised here because unmarshal fills this existing list instead of creating one.
		/// </summary>
		public List<GroupData> m_oVecGroupData = new List<GroupData>();
		/// <summary>
		/// Same reason as the group list: unmarshal for tag 2 works on this instance.
		/// </summary>
		public List<ClientSkillData> m_oVecplayerSkill = new List<ClientSkillData>();
		public PtcG2CRes_PlayerSkill() : base(2050u)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_PlayerSkill
			{

			};
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 7);
			os.marshal<GroupData>(this.m_oVecGroupData);
			os.pushdatatype(2u, 7);
			os.marshal<ClientSkillData>(this.m_oVecplayerSkill);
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
				case 1u:
					os.unmarshal<GroupData>(this.m_oVecGroupData);
					break;
				case 2u:
					os.unmarshal<ClientSkillData>(this.m_oVecplayerSkill);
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
					// Type 7, the code both lists use, would land here if its tag were unknown,
					// which reads a ushort length and skips that many bytes.
					default:
						os.pop_data((uint)os.unmarshal_ushort());
						break;
					}
					break;
				}
			}
			// Throws unless the two lists and any skipped fields add up to exactly uSize bytes.
			if (os.position() - position != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		public override void Proccess()
		{
			Game.RoleSkill.Instance.OnMsgServerPlayerSkill(this);
		}
	}
}
