/*
 * Carries the server's reply, protocol 90112, to a pet fight request: a result code at tag 1 and a
 * list of unsigned values at tag 2. unmarshal fills both, and marshal writes them in that order.
 * Proccess passes the object to Game.Logic.RolePetNew.Instance.OnMsgServerResNewPetFight.
 */
using System;
namespace client.protocol
{
	public class PtcG2CRes_NewPetFight : Protocol
	{
		/// <summary>
		/// char[OP type:Enum(client.protocol.EMsgResult)]
		/// </summary>
		public EMsgResult m_nResult;

		/// <summary>
		/// Forwards this object, so the handler reads the result and the list exactly as unmarshal
		/// left them.
		/// </summary>
		public override void Proccess()
		{

			///
			/// 新宠物战斗返回
			///
			Game.Logic.RolePetNew.Instance.OnMsgServerResNewPetFight(this);

		}

		/// <summary>
		/// Vector&lt;uint>
		/// </summary>
		public System.Collections.Generic.List<uint> m_oVecFightPetList = new System.Collections.Generic.List<uint>();

		public PtcG2CRes_NewPetFight()
		: base(90112u)
		{

		}

		public override Protocol clone()
		{
			// Each clone gets its own empty list from the field initializer, so lists are never
			// shared between messages.
			return new PtcG2CRes_NewPetFight();
		}

		public override OctetsStream marshal(OctetsStream os)
		{

			// 数据写入流
			os.pushdatatype(1, (byte)OctetsStream.Datatype.JD_SINT32);
			
			int tmpnResult = (int)m_nResult;
			// The result enum becomes an int written with compact_sint32, so its byte size depends
			// on the value.
			os.compact_sint32(tmpnResult);
			
			os.pushdatatype(2, (byte)OctetsStream.Datatype.JD_VECTOR);
			// The list goes under JD_VECTOR. Readers that do not know tag 2 fall to the
			// length-prefixed skip path.
			os.marshal(m_oVecFightPetList);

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
						// Any int is accepted in the enum cast, including values with no named
						// member.
						int nTemp = os.uncompact_sint32();
						m_nResult = (EMsgResult)nTemp;
						break;
					}

					case 2:
					{
						// Elements go into the List the field already holds, which clone supplies
						// empty for each message.
						os.unmarshal(m_oVecFightPetList);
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
				// Declared and consumed sizes must match exactly, or the reply is rejected with an
				// exception.
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

	}
}
