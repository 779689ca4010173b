/*
 * Carries a list of RelationInfo, an Octets declaration and four bytes (mood and three m_btTeag
 * values) under tags 1 to 6. Proccess passes the message to RoleRelation's
 * OnMsgServerRelationList. The list and the Octets use type code 7 and the bytes use type code 0.
 * Unmarshal fills only the fields whose tags appear, reading the list and the Octets into the
 * existing objects.
 */
using System;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using Game;

namespace client.protocol
{
	public class PtcG2CRes_RelationList : Protocol
	{
		public List<RelationInfo> m_oVecRList = new List<RelationInfo>();
		public byte m_btMood;
		public byte m_btTeag1;
		public byte m_btTeag2;
		public byte m_btTeag3;
		public Octets m_strDecl = new Octets();

		public override void Proccess()
        {
            Game.Logic.RoleRelation.Instance.OnMsgServerRelationList(this);
        }

		public PtcG2CRes_RelationList():base(6101)
		{
		}

		public override Protocol clone()
		{
			// Returns a new instance with its own empty list and Octets, not copies of this one's.
			return new PtcG2CRes_RelationList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Tag numbers, not declaration order, decide the layout: m_strDecl is declared last
			// but written second.
			os.pushdatatype(1, 7);
			os.marshal(m_oVecRList);
			os.pushdatatype(2, 7);
			os.marshal(m_strDecl);
			os.pushdatatype(3, 0);
			os.marshal(m_btMood);
			os.pushdatatype(4, 0);
			os.marshal(m_btTeag1);
			os.pushdatatype(5, 0);
			os.marshal(m_btTeag2);
			os.pushdatatype(6, 0);
			os.marshal(m_btTeag3);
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
				case 1: os.unmarshal(m_oVecRList);
					break;
				case 2: os.unmarshal(m_strDecl);
					break;
				case 3: m_btMood = os.unmarshal_byte();
					break;
				case 4: m_btTeag1 = os.unmarshal_byte();
					break;
				case 5: m_btTeag2 = os.unmarshal_byte();
					break;
				case 6: m_btTeag3 = os.unmarshal_byte();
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
					// Types above 6, including the 7 used for the list and the declaration, are
					// skipped as a ushort length plus that many bytes.
					default:
						ushort var_len = os.unmarshal_ushort();
						os.pop_data(var_len);
						break;
					}
					break;
				}
			}

			// Throws unless decoding ends exactly uSize bytes after pos_begin.
			if (os.position() - pos_begin != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
