/*
 * Carries the server's reply, protocol 6376, to a guild gag action: a result code, a player ID and
 * a time value. unmarshal fills them from tags 1 to 3, and marshal writes them back with matching
 * type codes. Proccess forwards the object to Game.Logic.RoleGuild.Instance.OnMsgGuildGap.
 */
using System;
namespace client.protocol
{
	public class PtcG2CRes_GuildGag : Protocol
	{
		/// <summary>
		/// char[OP type:Enum(client.protocol.EMsgResult)]
		/// </summary>
		public EMsgResult m_nResult;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwPlayerID;

		/// <summary>
		/// uint
		/// </summary>
		public uint m_dwtimeS;

		/// <summary>
		/// Runs the guild handler with this object, so it should follow a complete unmarshal.
		/// </summary>
		public override void Proccess()
		{

			///
			/// 工会禁言回应处理
			///
			Game.Logic.RoleGuild.Instance.OnMsgGuildGap(this);

		}

		public PtcG2CRes_GuildGag()
		: base(6376u)
		{

		}

		public override Protocol clone()
		{
			// The clone starts with the result at the enum's zero value and both numbers at 0.
			return new PtcG2CRes_GuildGag();
		}

		public override OctetsStream marshal(OctetsStream os)
		{

			// 数据写入流
			os.pushdatatype(1, (byte)OctetsStream.Datatype.JD_SINT32);
			
			// The enum is cast to int and written with compact_sint32 under JD_SINT32. A reader
			// skipping tag 1 decodes and drops it through uncompact_sint32 rather than by a fixed
			// width.
			int tmpnResult = (int)m_nResult;
			os.compact_sint32(tmpnResult);
			
			os.pushdatatype(2, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwPlayerID);
			
			os.pushdatatype(3, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwtimeS);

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
						// C# accepts any int in an enum cast, so a number with no named EMsgResult
						// member is stored as it is.
						int nTemp = os.uncompact_sint32();
						m_nResult = (EMsgResult)nTemp;
						break;
					}

					case 2:
					{
						// Player ID and time value are plain 4-byte uints, read whatever their
						// order on the wire.
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwPlayerID = nTemp;
						break;
					}

					case 3:
					{
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwtimeS = nTemp;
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
				// A mismatch between consumed bytes and uSize, such as 11 read against a declared
				// 10, throws.
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

	}
}
