/*
 * Delivers one GuildApplyInfo record from the server under tag 1 with type code 7. unmarshal
 * decodes it into the existing m_oApply object, and Proccess then passes the message to
 * RoleGuild.Instance.
 */
using System;

namespace client.protocol
{
	// 通知公会玩家有新的入会申请,该功能只通知给7日内登陆过的会长和管理员
	public class PtcG2CNtf_GuildPlayerApply : Protocol
	{
		/// <summary>
		/// Allocated with the message, so it is not null after construction. clone gives a new
		/// default record rather than a copy.
		/// </summary>
		public GuildApplyInfo m_oApply = new GuildApplyInfo();

		public PtcG2CNtf_GuildPlayerApply() : base(6371)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_GuildPlayerApply();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1/*tag*/, 7);
			os.marshal(m_oApply);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, UInt32 uSize)
		{
			int nBegin = os.position();

			while (os.position() - nBegin < uSize)
			{
				uint nKey = uint.MaxValue;
				byte bType = 0xFF;
				os.popdatatype(ref nKey, ref bType);
				switch (nKey)
				{

				case 1: // 待审批公会申请
				{
					// The field itself cannot be replaced by this call, so decoding fills the
					// object already held in m_oApply.
					os.unmarshal(m_oApply);
				}
				break;
				default:
				{
					// Type code 7 has no case here, so an unknown struct field goes to the default
					// branch and is skipped as a ushort length plus that many bytes.
					switch (bType)
					{
						case 0:
							os.pop_data(1);
							break;
						case 1:
							os.pop_data(2);
							break;
						case 2:
							os.pop_data(4);
							break;
						case 3:
							os.pop_data(8);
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
						{
							UInt16 uLength = os.unmarshal_ushort();
							os.pop_data(uLength);

						}
						break;
					}
				}
				break;

				}
			}

			// Throws when decoding ran past uSize, which includes a nested record longer than the
			// space left.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		Game.Logic.RoleGuild.Instance.OnMsgServerPlayerApply(this);

		} 
	}

}
