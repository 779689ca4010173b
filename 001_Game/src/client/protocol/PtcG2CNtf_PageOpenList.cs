/*
 * Sends a list of PageOpenInfo entries from the server under tag 1 with type code 7. unmarshal
 * decodes it into the existing m_oVecPageOpenList, and Proccess then passes the message to
 * PageOpen.Instance.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	// 及时增加的功能开启的结构信息
	public class PtcG2CNtf_PageOpenList : Protocol
	{
		/// <summary>
		/// Created with the message, so it is never null after construction, and unmarshal fills
		/// this same list object.
		/// </summary>
		public List<PageOpenInfo> m_oVecPageOpenList = new List<PageOpenInfo>(); // 功能开启的信息

		//协议处理
		public override void Proccess()
		{
		Game.Logic.PageOpen.Instance.OnMsgServerNtfPageOpenList(this);

		} 
		public PtcG2CNtf_PageOpenList() : base(1232)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_PageOpenList();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1/*tag*/, 7);
			// 功能开启的信息
			os.marshal(m_oVecPageOpenList);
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
				switch (nKey)
				{

				case 1: // 功能开启的信息
				{
					// The list is not cleared here first, so whether earlier entries remain
					// depends on OctetsStream.unmarshal.
					os.unmarshal(m_oVecPageOpenList);
				}
				break;
				default:
				{
					// An unknown tag with type code 7 takes the default branch and is skipped by
					// its ushort length prefix.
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

			// Throws when the list or a skipped field extended beyond the declared size.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

	}

}
