/*
 * Reports a guild fund value as one uint under key 1. Decoding reads key 1 into m_dwFund, skips
 * other keys by value type, and demands that exactly uSize bytes were consumed. Proccess, declared
 * after unmarshal, passes the message to RoleGuild.OnMsgServerResDonate.
 */
#pragma warning disable 1591

using System;

namespace client.protocol
{
	public class PtcG2CRes_GuildDonate : Protocol
	{
		/// <summary>
		/// Stays 0 on a new instance when the body has no key 1, and Proccess would pass that 0 on.
		/// </summary>
		public uint m_dwFund;
		public PtcG2CRes_GuildDonate() : base(3214)
		{
		}
		override public Protocol clone ()
		{
			return new PtcG2CRes_GuildDonate();
		}

		override public OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, OctetsStream.TYPE_UINT);
			os.marshal(m_dwFund);
			return os;
		}

		override public OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int begin_pos = os.position();
			while (os.position() - begin_pos < uSize)
			{
				uint uMapKey = uint.MaxValue;
				byte btValType = byte.MaxValue;
				os.popdatatype(ref uMapKey, ref btValType);

				switch (uMapKey)
				{
					case 1:
						m_dwFund = os.unmarshal_uint();
						break;
					default:
						switch (btValType)
						{
							case OctetsStream.TYPE_BYTE:
								os.pop_data(1);
								break;
							case OctetsStream.TYPE_USHORT:
								os.pop_data(2);
								break;
							case OctetsStream.TYPE_UINT:
								os.pop_data(4);
								break;
							case OctetsStream.TYPE_ULONG:
								os.pop_data(8);
								break;
							case OctetsStream.TYPE_VINT:
								os.uncompact_sint32();
								break;
							case OctetsStream.TYPE_VUINT:
								os.uncompact_uint32();
								break;
							case OctetsStream.TYPE_VLONG:
								os.uncompact_sint64();
								break;
							default:
								{
									ushort usSize = os.unmarshal_ushort();
									os.pop_data(usSize);
									break;
								}
						}
						break;
				}
			}
			if(os.position() - begin_pos != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		/// <summary>
		/// Passes the whole message, so the handler reads m_dwFund from it.
		/// </summary>
		public override void Proccess()
		{
			Game.Logic.RoleGuild.Instance.OnMsgServerResDonate(this);
		}
	};
}
