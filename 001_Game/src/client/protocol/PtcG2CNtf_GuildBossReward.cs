/*
 * Carries a server notification, protocol 90224 aside at 90090, holding reward amounts, an item,
 * the player's rank, a success flag, damage dealt and a name. unmarshal maps tags 1 to 10 onto the
 * ten fields, and marshal writes them in that order with type codes for skipping readers. Proccess
 * forwards the filled object to
 * Game.Logic.GuildBossManager.Instance.OnMsgServerNtfGuildBossReward.
 */
using System;
namespace client.protocol
{
	public class PtcG2CNtf_GuildBossReward : Protocol
	{
		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwMedal;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwMoney;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwGold;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwPkPoint;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwItemID;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwItemNum;

		/// <summary>
		/// ushort
		/// </summary>
		public ushort m_wMyRank;

		/// <summary>
		/// bool
		/// </summary>
		public bool m_bSucc;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwMyDamage;

		/// <summary>
		/// String
		/// </summary>
		public Octets m_strMaxDamageName = new Octets();

		public PtcG2CNtf_GuildBossReward()
		: base(90090u)
		{

		}

		public override Protocol clone()
		{
			// The clone gets its own empty Octets for m_strMaxDamageName, because the field
			// initializer runs per instance, and all numeric fields start at 0.
			return new PtcG2CNtf_GuildBossReward();
		}

		public override OctetsStream marshal(OctetsStream os)
		{

			// 数据写入流
			os.pushdatatype(1, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwMedal);

			os.pushdatatype(2, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwMoney);

			os.pushdatatype(3, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwGold);

			os.pushdatatype(4, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwPkPoint);

			os.pushdatatype(5, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwItemID);

			os.pushdatatype(6, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwItemNum);
			
			// m_wMyRank goes under JD_USHORT, so a reader skipping tag 7 drops 2 bytes.
			os.pushdatatype(7, (byte)OctetsStream.Datatype.JD_USHORT);
			os.marshal(m_wMyRank);
			
			// The bool is written under JD_CHAR, a one-byte width for skipping readers.
			os.pushdatatype(8, (byte)OctetsStream.Datatype.JD_CHAR);
			os.marshal(m_bSucc);
			
			os.pushdatatype(9, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwMyDamage);

			// JD_VECTOR is not among the skip cases below, so a reader that does not know tag 10
			// reads a ushort length and drops that many bytes.
			os.pushdatatype(10, (byte)OctetsStream.Datatype.JD_VECTOR);
			os.marshal(m_strMaxDamageName);

			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPosBegin = os.position();
			while ((os.position() - nPosBegin) < uSize) {
				uint tag = 0xFFFF;
				byte tagType = 0xFF;
				os.popdatatype(ref tag, ref tagType);

				switch (tag) {
					case 1:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwMedal = nTemp;
						break;
					}

					case 2:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwMoney = nTemp;
						break;
					}

					case 3:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwGold = nTemp;
						break;
					}

					case 4:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwPkPoint = nTemp;
						break;
					}

					case 5:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwItemID = nTemp;
						break;
					}

					case 6:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwItemNum = nTemp;
						break;
					}

					case 7:
					{
						// Rank travels as a ushort, so it only holds values from 0 to 65535.
						ushort nTemp;
						nTemp = os.unmarshal_ushort();
						m_wMyRank = nTemp;
						break;
					}

					case 8:
					{
						// Tag 8 uses unmarshal_bool, pairing with the bool written by marshal.
						bool nTemp;
						nTemp = os.unmarshal_bool();
						m_bSucc = nTemp;
						break;
					}

					case 9:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwMyDamage = nTemp;
						break;
					}

					case 10:
					{
						// The name is read into the Octets object the field already holds, rather
						// than a new one being assigned to the field.
						os.unmarshal(m_strMaxDamageName);
						break;
					}

					default:
					{
						// 减少出错几率
						switch (tagType) {
							case (byte)OctetsStream.Datatype.JD_CHAR:
								{
									os.pop_data(1);
								} break;
							case (byte)OctetsStream.Datatype.JD_USHORT:
								{
									os.pop_data(2);
								} break;
							case (byte)OctetsStream.Datatype.JD_UINT:
								{
									os.pop_data(4);
								} break;
							case (byte)OctetsStream.Datatype.JD_ULONG:
								{
									os.pop_data(8);
								} break;
							case (byte)OctetsStream.Datatype.JD_SINT32:
								{
									os.uncompact_sint32();
								} break;
							case (byte)OctetsStream.Datatype.JD_UINT32:
								{
									os.uncompact_uint32();
								} break;
							case (byte)OctetsStream.Datatype.JD_SINT64:
								{
									os.uncompact_sint64();
								} break;

							default:
								{
									ushort length = os.unmarshal_ushort();
									os.pop_data(length);
								} break;
						}
					} break;
				}
			}

			// The check runs after all ten tags and any unknown ones are consumed. A payload of 40
			// bytes must leave the position exactly 40 past nPosBegin.
			if ((os.position() - nPosBegin) != uSize) {
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		/// <summary>
		/// Gives the reward manager the whole object, so every field it reads must already be set
		/// by unmarshal.
		/// </summary>
		public override void Proccess()
		{

			//通知领取奖励
			Game.Logic.GuildBossManager.Instance.OnMsgServerNtfGuildBossReward(this);

		}
	}
}
