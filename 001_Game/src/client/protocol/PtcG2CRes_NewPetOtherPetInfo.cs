/*
 * Carries the server's reply, protocol 90139, with another player's pet records: a result code, a
 * list of NewClientPetInfo and the player's ID. unmarshal fills the three fields from tags 1 to 3
 * and marshal writes them in that order. Proccess passes the object to
 * Game.Logic.RolePetNew.Instance.OnMsgServerResOtherPetInfo.
 */
using System;
namespace client.protocol
{
	public class PtcG2CRes_NewPetOtherPetInfo : Protocol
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
		/// Gives the pet handler this object, so the result, list and player ID come from the last
		/// unmarshal.
		/// </summary>
		public override void Proccess()
		{

			///
			/// 返回其他玩家宠物信息
			///
			Game.Logic.RolePetNew.Instance.OnMsgServerResOtherPetInfo(this);

		}

		/// <summary>
		/// Vector&lt;NewClientPetInfo>
		/// </summary>
		public System.Collections.Generic.List<NewClientPetInfo> m_oVecPetList = new System.Collections.Generic.List<NewClientPetInfo>();

		public PtcG2CRes_NewPetOtherPetInfo()
		: base(90139u)
		{

		}

		public override Protocol clone()
		{
			// A fresh instance with an empty pet list of its own and the ID at 0.
			return new PtcG2CRes_NewPetOtherPetInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{

			// 数据写入流
			os.pushdatatype(1, (byte)OctetsStream.Datatype.JD_SINT32);
			
			int tmpnResult = (int)m_nResult;
			// The result goes out through compact_sint32 under JD_SINT32, a variable-width
			// encoding matched by uncompact_sint32 on read.
			os.compact_sint32(tmpnResult);
			
			os.pushdatatype(2, (byte)OctetsStream.Datatype.JD_VECTOR);
			// marshal<NewClientPetInfo> writes the records. Tag 2 sits between the result and the
			// player ID, but unmarshal accepts the tags in any order.
			os.marshal<NewClientPetInfo>(m_oVecPetList);
			
			os.pushdatatype(3, (byte)OctetsStream.Datatype.JD_UINT);
			os.marshal(m_dwPlayerID);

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
						int nTemp = os.uncompact_sint32();
						m_nResult = (EMsgResult)nTemp;
						break;
					}

					case 2:
					{
						// The records are read into the List the field already holds, using the
						// NewClientPetInfo type argument to decode each entry.
						os.unmarshal<NewClientPetInfo>(m_oVecPetList);
						break;
					}

					case 3:
					{
						// The player ID is a 4-byte uint, stored as read.
						uint nTemp;
						nTemp = os.unmarshal_uint();
						m_dwPlayerID = nTemp;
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

			// A payload that reads past or short of uSize, for example 20 bytes against a declared
			// 18, throws here.
			if ((os.position() - nPosBegin) != uSize) {
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

	}
}
