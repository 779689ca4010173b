/*
 * Reports the result of an endless tower run under tags 1 to 12. It carries a ushort result, four
 * byte flags and seven uint scores and counts. marshal writes them in tag order with type code 1
 * for the ushort, 0 for each byte and 2 for each uint. unmarshal reads them by tag in any order,
 * and a missing tag leaves its field at the previous value. Proccess forwards the message to
 * EndlessTower.Instance.
 */
using System;

namespace client.protocol
{
	// 无尽之塔结算
	public class PtcG2CNtf_TowerEnd : Protocol
	{
		public UInt16 m_wResult; // 成功
		/// <summary>
		/// The four byte fields from here down are each written with type code 0 and read back with
		/// unmarshal_byte.
		/// </summary>
		public Byte m_btNewRecord; // 是否新纪录
		public Byte m_btDayFirst; // 本日首次完成
		public Byte m_btWeekFirst; // 本周首次完成
		public Byte m_btFiveAward; // 首次通关5的倍数层额外奖励
		/// <summary>
		/// The five score fields are sent as separate values, and nothing in this class sums them.
		/// </summary>
		public UInt32 m_dwLevelScore; // 等级得分
		public UInt32 m_dwVIPScore; // VIP等级得分
		public UInt32 m_dwComboScore; // 连击得分
		public UInt32 m_dwNoHurtScore; // 无伤得分
		public UInt32 m_dwTimeScore; // 时间得分
		public UInt32 m_dwCurrentTower; // 本次通关层数
		public UInt32 m_dwHistoryMaxScore; // 历史最高层数

		//协议处理
		public override void Proccess()
		{
			Game.Logic.EndlessTower.Instance.OnMsgServerResForEndTower(this);
		} 
		public PtcG2CNtf_TowerEnd() : base(1178)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_TowerEnd();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// 成功
			os.pushdatatype(1/*tag*/, 1);
			os.marshal(m_wResult);			
			// 是否新纪录
			os.pushdatatype(2/*tag*/, 0);
			os.marshal(m_btNewRecord);			
			// 本日首次完成
			os.pushdatatype(3/*tag*/, 0);
			os.marshal(m_btDayFirst);			
			// 本周首次完成
			os.pushdatatype(4/*tag*/, 0);
			os.marshal(m_btWeekFirst);			
			// 首次通关5的倍数层额外奖励
			os.pushdatatype(5/*tag*/, 0);
			os.marshal(m_btFiveAward);			
			// 等级得分
			os.pushdatatype(6/*tag*/, 2);
			os.marshal(m_dwLevelScore);			
			// VIP等级得分
			os.pushdatatype(7/*tag*/, 2);
			os.marshal(m_dwVIPScore);			
			// 连击得分
			os.pushdatatype(8/*tag*/, 2);
			os.marshal(m_dwComboScore);			
			// 无伤得分
			os.pushdatatype(9/*tag*/, 2);
			os.marshal(m_dwNoHurtScore);			
			// 时间得分
			os.pushdatatype(10/*tag*/, 2);
			os.marshal(m_dwTimeScore);			
			// 本次通关层数
			os.pushdatatype(11/*tag*/, 2);
			os.marshal(m_dwCurrentTower);			
			// 历史最高层数
			os.pushdatatype(12/*tag*/, 2);
			os.marshal(m_dwHistoryMaxScore);			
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
				// Each case reads at its own field's width and ignores bType. A sender that used
				// another type code for a known tag would still be read as that field's type.
				switch (nKey)
				{

				case 1: // 成功
				{
					m_wResult = os.unmarshal_ushort();
				}
				break;

				case 2: // 是否新纪录
				{
					m_btNewRecord = os.unmarshal_byte();
				}
				break;

				case 3: // 本日首次完成
				{
					m_btDayFirst = os.unmarshal_byte();
				}
				break;

				case 4: // 本周首次完成
				{
					m_btWeekFirst = os.unmarshal_byte();
				}
				break;

				case 5: // 首次通关5的倍数层额外奖励
				{
					m_btFiveAward = os.unmarshal_byte();
				}
				break;

				case 6: // 等级得分
				{
					m_dwLevelScore = os.unmarshal_uint();
				}
				break;

				case 7: // VIP等级得分
				{
					m_dwVIPScore = os.unmarshal_uint();
				}
				break;

				case 8: // 连击得分
				{
					m_dwComboScore = os.unmarshal_uint();
				}
				break;

				case 9: // 无伤得分
				{
					m_dwNoHurtScore = os.unmarshal_uint();
				}
				break;

				case 10: // 时间得分
				{
					m_dwTimeScore = os.unmarshal_uint();
				}
				break;

				case 11: // 本次通关层数
				{
					m_dwCurrentTower = os.unmarshal_uint();
				}
				break;

				case 12: // 历史最高层数
				{
					m_dwHistoryMaxScore = os.unmarshal_uint();
				}
				break;
				// Tags outside 1 to 12 are skipped by type code, so extra fields from a newer
				// sender do not break decoding.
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

			// Throws on an overrun past uSize. Fields decoded before that point keep their new
			// values.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}
	}

}
