/*
 * Client request with protocol id 3202 that carries no fields. marshal writes nothing, unmarshal
 * skips every field by its wire type until uSize bytes are consumed, and Proccess does nothing.
 */
using System;
using client.protocol.GlobalDefine;

namespace client.protocol
{
	/// <summary>
	/// 在线玩家请求公会商店物品限购信息
	/// </summary>
	public class PtcC2GReq_GuildShopLimit : Protocol
	{
		public PtcC2GReq_GuildShopLimit() : base(3202)
		{
		}
		/// <summary>
		/// Returns a new instance, used as a factory.
		/// </summary>
		override public Protocol clone() { return new PtcC2GReq_GuildShopLimit(); }

		/// <summary>
		/// 编码
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			return os;			
		}

		/// <summary>
		/// 解码
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int index = os.position();
			// With no known tags, every field present is skipped, and an overrun of uSize throws
			// below.
			while( os.position()-index < uSize)
			{
				uint tab = 0xffffffff;
				byte type = 0xff;
				
				os.popdatatype(ref tab, ref type);
				switch (type)
				{
				case 0:
						os.pop_data((uint) 1);
					break;
				case 1:
						os.pop_data((uint) 2);
					break;
				case 2:
						os.pop_data((uint) 4);
					break;
				case 3:
						os.pop_data((uint) 8);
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
					{ //bool or struct or vector or map || type > 6
						ushort len = os.unmarshal_ushort();
						os.pop_data((uint)len);
					}
					break;
				}
			}
			if (os.position() - index != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		}
	}
}
