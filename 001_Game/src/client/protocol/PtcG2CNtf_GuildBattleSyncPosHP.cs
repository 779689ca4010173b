/*
 * Carries a server notification, protocol 90224, holding two float coordinates and three unsigned
 * values. unmarshal fills the fields from tags 1 to 5, and marshal writes the same five tags in
 * order. Proccess hands the whole object to
 * Game.Logic.GuildBattleArena.Instance.OnMsgServerGuildBattleArenaSync, so the handler reads
 * whatever unmarshal stored.
 */
using System;
namespace client.protocol
{
	public class PtcG2CNtf_GuildBattleSyncPosHP : Protocol
	{
		/// <summary>
		/// float
		/// </summary>
		public float m_fTargetPosX;

		/// <summary>
		/// float
		/// </summary>
		public float m_fTargetPosY;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwHP;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwTargetHP;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwLeftTime;

		public PtcG2CNtf_GuildBattleSyncPosHP()
		: base(90224u)
		{

		}

		public override Protocol clone()
		{
			// The new instance has every coordinate and counter at 0 until unmarshal runs on it.
			return new PtcG2CNtf_GuildBattleSyncPosHP();
		}

		public override OctetsStream marshal(OctetsStream os)
		{

			// 数据写入流
			os.pushdatatype(1, (byte)OctetsStream.Datatype.JD_UINT);
			// The floats are announced with the JD_UINT code, so a reader skipping an unknown tag
			// drops 4 bytes for each of them, the same as for the uint fields.
			os.marshal(m_fTargetPosX);

			os.pushdatatype(2, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_fTargetPosY);

			os.pushdatatype(3, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwHP);

			os.pushdatatype(4, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwTargetHP);

			os.pushdatatype(5, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwLeftTime);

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
						// Tags 1 and 2 are read as floats regardless of the JD_UINT code in their
						// header. The type code matters only on the skip path.
						float nTemp;
						nTemp = os.unmarshal_float();
						m_fTargetPosX = nTemp;
						break;
					}

					case 2:
					{
						float nTemp;
						nTemp = os.unmarshal_float();
						m_fTargetPosY = nTemp;
						break;
					}

					case 3:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwHP = nTemp;
						break;
					}

					case 4:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwTargetHP = nTemp;
						break;
					}

					// Tags may arrive in any order. Each case stores into its own field, and a
					// later copy of a tag replaces an earlier one.
					case 5:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwLeftTime = nTemp;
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

			if ((os.position() - nPosBegin) != uSize) {
				// A size mismatch throws here, before Proccess can pass half-read coordinates to
				// the handler.
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		/// <summary>
		/// Passes this object, with the fields set by unmarshal, to the arena singleton, so it
		/// gives meaningful data only after unmarshal has finished.
		/// </summary>
		public override void Proccess()
		{

			///
			/// 同步坐标
			///
			Game.Logic.GuildBattleArena.Instance.OnMsgServerGuildBattleArenaSync(this);

		}
	}
}
