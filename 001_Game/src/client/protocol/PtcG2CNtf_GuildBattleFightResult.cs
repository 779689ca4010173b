/*
 * Holds a guild battle result sent by the server: a win flag and five uint values under tags 1 to
 * 6. unmarshal sets fields by tag in whatever order they arrive until uSize bytes are consumed,
 * then Proccess passes the whole message to GuildBattleArena.Instance. unmarshal never resets
 * fields, so on a reused instance a tag that is absent leaves its old value in place. clone
 * returns a fresh instance with default values.
 */
using System;

namespace client.protocol
{
	// 戰鬥結算
	public class PtcG2CNtf_GuildBattleFightResult : Protocol
	{
		public bool m_bIsWin;
		public UInt32 m_dwBaseScore;
		public UInt32 m_dwTimeScore;
		public UInt32 m_dwHPScore;
		public UInt32 m_dwTime;
		public UInt32 m_dwHP;

		public PtcG2CNtf_GuildBattleFightResult() : base(90222)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_GuildBattleFightResult();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// The bool goes with type code 0 and each uint with code 2. A reader that did not know
			// a tag would skip them as 1 and 4 bytes.
			os.pushdatatype(1/*tag*/, 0);
			os.marshal(m_bIsWin);			
			os.pushdatatype(2/*tag*/, 2);
			os.marshal(m_dwBaseScore);			
			os.pushdatatype(3/*tag*/, 2);
			os.marshal(m_dwTimeScore);			
			os.pushdatatype(4/*tag*/, 2);
			os.marshal(m_dwHPScore);			
			os.pushdatatype(5/*tag*/, 2);
			os.marshal(m_dwTime);			
			os.pushdatatype(6/*tag*/, 2);
			os.marshal(m_dwHP);			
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
				// A repeated tag overwrites the earlier value. An unknown tag falls to the default
				// branch and is skipped by its type code, so newer senders can add fields.
				switch (nKey)
				{

				case 1:
				{
					m_bIsWin = os.unmarshal_bool();
				}
				break;

				case 2:
				{
					m_dwBaseScore = os.unmarshal_uint();
				}
				break;

				case 3:
				{
					m_dwTimeScore = os.unmarshal_uint();
				}
				break;

				case 4:
				{
					m_dwHPScore = os.unmarshal_uint();
				}
				break;

				case 5:
				{
					m_dwTime = os.unmarshal_uint();
				}
				break;

				case 6:
				{
					m_dwHP = os.unmarshal_uint();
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

			// Throws if the last field overran uSize, leaving the fields partly updated.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		// The handler receives this message object itself, with whatever fields unmarshal set.
		Game.Logic.GuildBattleArena.Instance.OnMsgServerGuildBattleArenaResult(this);

		} 
	}

}
