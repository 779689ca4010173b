/*
 * Carries team invite data: a team ID (ushort, key 1), chapter, stage and difficulty indexes plus
 * profession and level (bytes, keys 2 to 6), and a name (Octets, key 7). marshal writes keys 1 to
 * 7 in order. unmarshal fills them by key within uSize bytes, skips unknown keys by value type,
 * and throws on a size mismatch. Proccess passes the decoded message to
 * Team.Instnace.OnMsgServerOtherInvateJoinTeam.
 */
#pragma warning disable 1591

using System;

namespace client.protocol
{
	public class PtcG2CRes_InviteAddTeam : Protocol
	{
		public ushort m_wTeamID;
		public byte m_btChapterIndex;
		public byte m_btStageIndex;
		public byte m_btDiffIndex;
		public byte m_btProfession;
		public byte m_btlevel;
		/// <summary>
		/// Preallocated so key 7 can be read into an existing Octets object.
		/// </summary>
		public Octets m_strname = new Octets();
		public PtcG2CRes_InviteAddTeam() : base(2109)
		{
		}
		override public Protocol clone ()
		{
			return new PtcG2CRes_InviteAddTeam();
		}

		override public OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, OctetsStream.TYPE_USHORT);
			os.marshal(m_wTeamID);
			os.pushdatatype(2, OctetsStream.TYPE_BYTE);
			os.marshal(m_btChapterIndex);
			os.pushdatatype(3, OctetsStream.TYPE_BYTE);
			os.marshal(m_btStageIndex);
			os.pushdatatype(4, OctetsStream.TYPE_BYTE);
			os.marshal(m_btDiffIndex);
			os.pushdatatype(5, OctetsStream.TYPE_BYTE);
			os.marshal(m_btProfession);
			os.pushdatatype(6, OctetsStream.TYPE_BYTE);
			os.marshal(m_btlevel);
			// The two 7s here are separate numbers: the first is the field key and the second is
			// the value type.
			os.pushdatatype(7, 7);
			os.marshal(m_strname);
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
						m_wTeamID = os.unmarshal_ushort();
						break;
					case 2:
						m_btChapterIndex = os.unmarshal_byte();
						break;
					case 3:
						m_btStageIndex = os.unmarshal_byte();
						break;
					case 4:
						m_btDiffIndex = os.unmarshal_byte();
						break;
					case 5:
						m_btProfession = os.unmarshal_byte();
						break;
					case 6:
						m_btlevel = os.unmarshal_byte();
						break;
					// Keys must stay in step with marshal; for example, swapping keys 3 and 4 on
					// one side only would put the stage index into m_btDiffIndex.
					case 7:
						os.unmarshal(m_strname);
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
		public override void Proccess()
		{
			Game.Team.Instnace.OnMsgServerOtherInvateJoinTeam(this);
		}
	};
}
