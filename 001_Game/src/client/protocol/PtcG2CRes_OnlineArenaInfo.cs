/*
 * Reports the player's online arena record. It carries uint win and loss counts under tags 1 and 2
 * with type code 2, and two byte counters under tags 3 and 4 with type code 0. unmarshal reads
 * them by tag in any order, and Proccess passes the message to OnlineArena.Instance.
 */
using System;

namespace client.protocol
{
	// 服务器返回玩家在线竞技场信息
	public class PtcG2CRes_OnlineArenaInfo : Protocol
	{
		public UInt32 m_dwWinCount; // 胜场
		public UInt32 m_dwLoseCount; // 败场
		/// <summary>
		/// Being a Byte, this count holds only 0 to 255.
		/// </summary>
		public Byte m_btMatchCountLeft; // 竞技次数
		/// <summary>
		/// A separate byte counter sent under tag 4 and read with unmarshal_byte, also limited to 0
		/// to 255.
		/// </summary>
		public Byte m_btBuyCountLeft; // 竞技次数

		public PtcG2CRes_OnlineArenaInfo() : base(90064)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CRes_OnlineArenaInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// 胜场
			os.pushdatatype(1/*tag*/, 2);
			os.marshal(m_dwWinCount);			
			// 败场
			os.pushdatatype(2/*tag*/, 2);
			os.marshal(m_dwLoseCount);			
			// 竞技次数
			os.pushdatatype(3/*tag*/, 0);
			os.marshal(m_btMatchCountLeft);			
			// 竞技次数
			os.pushdatatype(4/*tag*/, 0);
			os.marshal(m_btBuyCountLeft);			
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
				// Each case reads its field's own width whatever bType says. Unknown tags fall
				// through to the skip table below.
				switch (nKey)
				{

				case 1: // 胜场
				{
					m_dwWinCount = os.unmarshal_uint();
				}
				break;

				case 2: // 败场
				{
					m_dwLoseCount = os.unmarshal_uint();
				}
				break;

				case 3: // 竞技次数
				{
					m_btMatchCountLeft = os.unmarshal_byte();
				}
				break;

				case 4: // 竞技次数
				{
					m_btBuyCountLeft = os.unmarshal_byte();
				}
				break;
				default:
				{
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

			// Throws when the fields consumed more than uSize bytes.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		// The handler receives this message object and reads the four counts from it.
		Game.Logic.OnlineArena.Instance.OnMsgServerResOnlineArenaInfo(this);

		} 
	}

}
