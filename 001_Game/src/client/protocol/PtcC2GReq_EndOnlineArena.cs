/*
 * A request with no fields. marshal leaves the stream unchanged, Proccess is empty, and unmarshal
 * only skips tagged fields until uSize bytes are consumed.
 */
using System;

namespace client.protocol
{
	// 时间到 竞技场战斗计时到时 或 玩家出现了意外情况需要结束竞技
	public class PtcC2GReq_EndOnlineArena : Protocol
	{

		/// <summary>
		/// Passes a fixed value to the Protocol base. Each message class in this document passes a
		/// different one.
		/// </summary>
		public PtcC2GReq_EndOnlineArena() : base(90052)
		{
		}
		public override Protocol clone()
		{
			return new PtcC2GReq_EndOnlineArena();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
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
				// Every field is skipped by its type code alone. For example, a field with code 3
				// costs 8 bytes, and one with code 9 costs a ushort length plus that many bytes.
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

			// If a skipped field overran the boundary, the position is past uSize and decoding
			// fails with an exception.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		} 
	}

}
