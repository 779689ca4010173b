/*
 * Handles message 6135 with one field, a list of RelationPower entries under tag 1 (type 7).
 * Because there is only one known tag, unmarshal uses an if instead of a switch, and every other
 * tag is skipped by its type code. Proccess sends the result to RoleRelation's
 * OnMsgUpdateRelationPower.
 */
using Game.Logic;
using System;
using System.Collections.Generic;

namespace client.protocol
{
	public class PtcG2CRes_RelationPowerList : Protocol
	{
		/// <summary>
		/// Unmarshal decodes into this existing list, so it is created up front.
		/// </summary>
		public List<RelationPower> m_oVecRList = new List<RelationPower>();
		public PtcG2CRes_RelationPowerList() : base(6135u)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_RelationPowerList
			{

			};
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 7);
			os.marshal<RelationPower>(this.m_oVecRList);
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
				if (num == 1u)
				{
					os.unmarshal<RelationPower>(this.m_oVecRList);
				}
				else
				{
					// Example: an unknown type 3 field skips 8 bytes; a type 7 field reads a
					// ushort length n and then skips n bytes.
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
					default:
						os.pop_data((uint)os.unmarshal_ushort());
						break;
					}
				}
			}
			if (os.position() - position != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		public override void Proccess()
		{
			Game.Logic.RoleRelation.Instance.OnMsgUpdateRelationPower(this);
		}
	}
}
