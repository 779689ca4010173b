/*
 * Server result message with protocol id 6793. Its only field, tag 1, is an EMsgResult sent as a
 * compact signed 32-bit integer, and Proccess passes the decoded message to RoleTask.
 */
using System;
using client.protocol.GlobalDefine;
using Game.UI;
using Game.Utility;
using Game.Logic;
using GameFramework.Data;

namespace client.protocol
{
	/// <summary>
	/// 每日分享奖励结果通知
	/// </summary>
	public class PtcG2CRes_ShareDailyTask : Protocol
	{
		public EMsgResult m_nResult;

		public PtcG2CRes_ShareDailyTask() : base(6793)
		{
		}

		public override Protocol clone() { return new PtcG2CRes_ShareDailyTask(); }

		/// <summary>
		/// 编码
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, (byte)CompactNumberType.CNT_ENUM);
			int nResult = (int)m_nResult;
			// The enum goes out as its underlying int in compact form, matching the
			// uncompact_sint32 read in unmarshal.
			os.compact_sint32(nResult);
			return os;			
		}

		/// <summary>
		/// 解码
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int index = os.position();
			while( os.position()-index < uSize)
			{
				uint tab = 0xffffffff;
				byte type = 0xff;
				
				os.popdatatype(ref tab, ref type);
				switch (tab)
				{
				case 1:
					{
						int result = os.uncompact_sint32();
						// The cast accepts any int, so a value without a named member is stored
						// unchanged.
						m_nResult = (EMsgResult)result;
					}
					continue;
				}
				// Tags other than 1 are skipped by wire type: fixed widths for 0 to 3, compact
				// integers for 4 to 6, and a ushort length prefix otherwise.
				switch (type)
				{
				case 0:
						os.pop_data((uint) 1);
					break;
				case 1:
						os.pop_data((uint) 2);
					break;
				case 2:
						os.pop_data((uint) 4);
					break;
				case 3:
						os.pop_data((uint) 8);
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
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
					}
					break;
				}
			}
			if (os.position() - index != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}

			return os;
		}

		public override void Proccess()
		{
			// The message keeps no state beyond m_nResult, and RoleTask receives the whole object.
			RoleTask.Instance.OnShareResult(this);
		}
	}
}
