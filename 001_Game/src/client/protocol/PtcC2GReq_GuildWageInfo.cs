/*
 * Sends a field-less client request with protocol number 6383. The stream gets no data from
 * marshal, incoming payloads are only walked and skipped by unmarshal, and Proccess has no body.
 */
using System;
namespace client.protocol
{
	public class PtcC2GReq_GuildWageInfo : Protocol
	{

		public PtcC2GReq_GuildWageInfo()
		: base(6383u)
		{

		}

		public override Protocol clone()
		{
			// A new object per call, with nothing to carry over since the class declares no
			// fields.
			return new PtcC2GReq_GuildWageInfo();
		}

		public override OctetsStream marshal(OctetsStream os)
		{

			// 数据写入流
			
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nPosBegin = os.position();
			// The loop condition compares consumed bytes, not field counts, so a payload of 3
			// skipped fields and one of 30 are handled the same way.
			while ((os.position() - nPosBegin) < uSize) {
				uint tag = 0xFFFF;
				byte tagType = 0xFF;
				os.popdatatype(ref tag, ref tagType);

				switch (tag) {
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
									// For an unlisted type the skip reads its own length, so a
									// declared length of 0 consumes only the 2-byte prefix.
									ushort length = os.unmarshal_ushort();
									os.pop_data(length);
								} break;
						}
					} break;
				}
			}

			if ((os.position() - nPosBegin) != uSize) {
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
		}
	}
}
