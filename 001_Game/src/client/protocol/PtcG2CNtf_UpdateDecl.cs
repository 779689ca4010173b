/*
 * Handles message 6121. Tag 1 carries m_strDecl with type 7, which the skip logic treats as a
 * ushort length followed by data, and tag 2 carries m_dwPlayerID as a 4-byte type 2 value.
 * Unmarshal reads by tag regardless of order, and Proccess passes the whole message to
 * RoleRelation's singleton.
 */
using Game.Logic;
using System;

namespace client.protocol
{
	public class PtcG2CNtf_UpdateDecl : Protocol
	{
		public uint m_dwPlayerID;
		/// <summary>
		/// Created here because unmarshal decodes into this existing Octets object.
		/// </summary>
		public Octets m_strDecl = new Octets();
		public PtcG2CNtf_UpdateDecl() : base(6121u)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_UpdateDecl
			{

			};
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1u, 7);
			os.marshal(this.m_strDecl);
			os.pushdatatype(2u, 2);
			os.marshal(this.m_dwPlayerID);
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
					// Fills the existing m_strDecl object instead of assigning a new one.
					os.unmarshal(this.m_strDecl);
					break;
				case 2u:
					this.m_dwPlayerID = os.unmarshal_uint();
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
					default:
						os.pop_data((uint)os.unmarshal_ushort());
						break;
					}
					break;
				}
			}
			// Reading must stop exactly uSize bytes after the start, or this throws.
			if (os.position() - position != (int)uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		public override void Proccess()
		{
			Game.Logic.RoleRelation.Instance.OnMsgServerUpdateDecl(this);
		}
	}
}
