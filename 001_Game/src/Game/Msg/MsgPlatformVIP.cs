/*
 * Defines MsgAward, the base for reward messages, together with its request, reply and notice
 * messages. They cover platform VIP gifts, daily login rewards, level-up gifts, VIP time
 * extension, a dice board game with cards and a chosen bonus, online-time gifts, cumulative
 * recharge gifts, new-account perks and media card activation. Each type is the constant
 * expression (SubType << 8) + BaseType, with BaseType set to 16 in MsgAward, and the constructor
 * passes it to SetMsgType. Serialize writes fields to a DynamicPacket and Deserialize reads them
 * back in that same order. Field-less classes either override both methods with empty bodies or do
 * not override them at all.
 */
using System;
using System.Net.Sockets;
using Game;

namespace Game.Msg
{
    public class MsgAward : MsgBase
    {
        /// <summary>
        /// BaseType 16 becomes the low byte of every derived message's Type. The constructor adds
        /// nothing beyond calling MsgBase's constructor.
        /// </summary>
        protected const byte BaseType = 16;
        public MsgAward()
            : base()
        {
       }
    }

	/// <summary>
	/// 查看个人信息
	/// </summary>
	public class MsgClientReqPtVIPInfo : MsgAward
	{
        protected const byte SubType = 1;
		/// <summary>
		/// With SubType 1 this gives (1 &lt;&lt; 8) + 16 = 272. The shift puts the subtype in the
		/// high byte and 16 in the low byte. Because this is a constant expression, the compiler
		/// checks that it fits in a ushort. The largest byte subtype, 255, gives 65296, so every
		/// byte subtype fits.
		/// </summary>
		public new const ushort Type = (SubType << 8) + BaseType;
		
		public MsgClientReqPtVIPInfo()
            : base()
		{
			SetMsgType( Type );
		}


        /// <summary>
        /// Both overrides are empty and do not call base, so this request writes and reads no
        /// payload bytes.
        /// </summary>
        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
	}

    public class MsgServerAckPtVIPInfo : MsgAward
    {
        protected const byte SubType = 2;
        /// <summary>
        /// (2 &lt;&lt; 8) + 16 = 528.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;



        /// <summary>
        /// 赠送领取情况
        /// </summary>
        public uint m_uiAwardInfo;
        /// <summary>
        /// m_uiBecomeTime and m_uiExpireTime are plain uints. The code does not convert them here,
        /// and they are passed along as sent.
        /// </summary>
        public uint m_uiBecomeTime;
        public uint m_uiExpireTime;
        public uint m_uiReturnGivePerDay;
        public uint m_uiTotalReturnGive;
        public bool m_bExtraGiveCanBuy;
        public byte m_ebtMaxVIPRecord;

        public MsgServerAckPtVIPInfo()
            : base()
        {
            SetMsgType(Type);
        }


        public override void Serialize(DynamicPacket packet)
        {
            // Wire order is the declaration order: five uints, then the bool, then the byte.
            // Deserialize must keep the same seven steps, or every later value lands in the wrong
            // field.
            packet.Write(m_uiAwardInfo);
            packet.Write(m_uiBecomeTime);
            packet.Write(m_uiExpireTime);
            packet.Write(m_uiReturnGivePerDay);
            packet.Write(m_uiTotalReturnGive);
            packet.Write(m_bExtraGiveCanBuy);
            packet.Write(m_ebtMaxVIPRecord);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiAwardInfo);
            packet.Read(out m_uiBecomeTime);
            packet.Read(out m_uiExpireTime);
            packet.Read(out m_uiReturnGivePerDay);
            packet.Read(out m_uiTotalReturnGive);
            packet.Read(out m_bExtraGiveCanBuy);
            packet.Read(out m_ebtMaxVIPRecord);
        }
    }

    /// <summary>
    /// 领取平台VIP礼包
    /// </summary>
    public class MsgClientReqPtVIPAward : MsgAward
    {
        protected const byte SubType = 3;
        /// <summary>
        /// (3 &lt;&lt; 8) + 16 = 784.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// ePtVIP
        /// </summary>
        public byte m_ebtPeriod;

        public MsgClientReqPtVIPAward()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // A single period byte is the whole request.
            packet.Write(m_ebtPeriod);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtPeriod);
        }
    }

    public class MsgServerAckPtVIPAward : MsgAward
    {
        protected const byte SubType = 4;
        /// <summary>
        /// (4 &lt;&lt; 8) + 16 = 1040.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// ePtVIP
        /// </summary>
        public byte m_ebtPeriod;
        /// <summary>
        /// eRet
        /// </summary>
        public byte m_ebtResult;

        public MsgServerAckPtVIPAward()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The period byte goes before the result byte, and Deserialize reads them back in that
            // order.
            packet.Write(m_ebtPeriod);
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtPeriod);
            packet.Read(out m_ebtResult);
        }
    }


    #region  签到

    /// <summary>
    /// 每日登录领取请求基本信息
    /// </summary>
    /// 
    public class MsgClientReqLoginAwardInfo : MsgAward
    {
        protected const byte SubType = 5;
        /// <summary>
        /// (5 &lt;&lt; 8) + 16 = 1296.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqLoginAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        /// <summary>
        /// Empty, like Serialize, so receiving this request reads nothing further from the packet.
        /// </summary>
        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// 服->每日登录领取基本信息
    /// </summary>
    /// 
    public class MsgServerAckLoginAwardInfo : MsgAward
    {
        protected const byte SubType = 6;
        /// <summary>
        /// (6 &lt;&lt; 8) + 16 = 1552.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// m_btInstantDays is a byte and m_usTotalDays is a ushort, so the message can carry at
        /// most 255 and 65535 respectively.
        /// </summary>
        public byte m_btInstantDays;
        public ushort m_usTotalDays;
        public uint m_uiAwardInfo;

        public MsgServerAckLoginAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Wire order: byte, ushort, uint. The three fields have different widths, so a
            // mismatch with Deserialize misreads every byte after the first.
            packet.Write(m_btInstantDays);
            packet.Write(m_usTotalDays);
            packet.Write(m_uiAwardInfo);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btInstantDays);
            packet.Read(out m_usTotalDays);
            packet.Read(out m_uiAwardInfo);
        }
    }

    /// <summary>
    /// 领取登录礼包
    /// </summary>
    public class MsgClientReqLoginAward : MsgAward
    {
        protected const byte SubType = 7;
        /// <summary>
        /// (7 &lt;&lt; 8) + 16 = 1808.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// A single byte picks which login reward to claim, so ids run from 0 to 255.
        /// </summary>
        public byte m_btID;

        public MsgClientReqLoginAward()
            : base()
        {
            SetMsgType(Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btID);
        }
    }

    public class MsgServerAckLoginAward : MsgAward
    {
        protected const byte SubType = 8;
        /// <summary>
        /// (8 &lt;&lt; 8) + 16 = 2064.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// 编号
        /// </summary>
        public byte m_btID;
        /// <summary>
        /// ePtVIP
        /// </summary>
        public byte m_ebtResult;

        public MsgServerAckLoginAward()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The id byte goes first and the result byte second, the same shape as the level and
            // recharge award replies.
            packet.Write(m_btID);
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btID);
            packet.Read(out m_ebtResult);
        }
    }

    #endregion

    #region  升级礼包

    /// <summary>
    /// 升级礼包请求基本信息
    /// </summary>
    /// 
    public class MsgClientReqLevelAwardInfo : MsgAward
    {
        protected const byte SubType = 9;
        /// <summary>
        /// (9 &lt;&lt; 8) + 16 = 2320.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqLevelAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// 服->升级礼包基本信息
    /// </summary>
    /// 
    public class MsgServerAckLevelAwardInfo : MsgAward
    {
        protected const byte SubType = 10;
        /// <summary>
        /// (10 &lt;&lt; 8) + 16 = 2576.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        public uint m_uiAwardInfo;

        public MsgServerAckLevelAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The whole payload is one uint.
            packet.Write(m_uiAwardInfo);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiAwardInfo);
        }
    }

    /// <summary>
    /// 领取升级礼包
    /// </summary>
    public class MsgClientReqLevelAward : MsgAward
    {
        protected const byte SubType = 11;
        /// <summary>
        /// (11 &lt;&lt; 8) + 16 = 2832.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        public byte m_btID;
        public MsgClientReqLevelAward()
            : base()
        {
            SetMsgType(Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            // The payload is one id byte, the same shape as MsgClientReqLoginAward and
            // MsgClientReqRechargeAward.
            packet.Write(m_btID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btID);
        }
    }

    public class MsgServerAckLevelAward : MsgAward
    {
        protected const byte SubType = 12;
        /// <summary>
        /// (12 &lt;&lt; 8) + 16 = 3088.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// 编号
        /// </summary>
        public byte m_btID;
        /// <summary>
        /// ePtVIP
        /// </summary>
        public byte m_ebtResult;

        public MsgServerAckLevelAward()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Id byte, then result byte.
            packet.Write(m_btID);
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btID);
            packet.Read(out m_ebtResult);
        }
    }

    #endregion

    #region VIP点续时间
    /// <summary>
    /// 平台VIP续费时间
    /// </summary>
    public class MsgClientReqExtendPtVIPTime : MsgAward
    {
        protected const byte SubType = 13;
        /// <summary>
        /// (13 &lt;&lt; 8) + 16 = 3344.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        public byte m_ebtLevel;

        public MsgClientReqExtendPtVIPTime()
            : base()
        {
            SetMsgType(Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            // The only field sent is the one level byte.
            packet.Write(m_ebtLevel);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtLevel);
        }
    }

    #endregion

    #region 大富翁
    /// <summary>
    /// 大富翁开始请求
    /// </summary>
    public class MsgClientReqRichManInfo : MsgAward
    {
        protected const byte SubType = 14;
        /// <summary>
        /// (14 &lt;&lt; 8) + 16 = 3600.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqRichManInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// 大富翁开始初始化消息
    /// </summary>
    /// 
    public class MsgServerAckRichManInfo : MsgAward
    {
        protected const byte SubType = 15;
        /// <summary>
        /// (15 &lt;&lt; 8) + 16 = 3856.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// 积分
        /// </summary>
        public byte m_btCurPoint;
        /// <summary>
        /// 当前步骤为止 0 and 15 and 21 and 27 and 31 为骰子骰落处
        /// </summary>
        public byte m_btCurStep;
        /// <summary>
        /// 累积金额
        /// </summary>
        public uint m_uiCurGive;
        /// <summary>
        /// 特殊大宝箱获取，翻倍
        /// </summary>
        public bool m_bMultipleAward;
        /// <summary>
        /// 进入次数
        /// </summary>
        public byte m_btEnterTimes;
        /// <summary>
        /// 骑士，皇冠选择结果
        /// </summary>
        public byte m_btBonusIndex;
        /// <summary>
        /// 是否处于自动弹卡状态
        /// </summary>
        public bool m_bAutoBuy;
        public MsgServerAckRichManInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Wire order: point byte, step byte, uint amount, multiple flag, enter-times byte,
            // bonus index byte, auto flag. This is seven values totalling 1 + 1 + 4 + 1 + 1 + 1 +
            // 1 = 10 bytes if each bool takes one byte.
            packet.Write(m_btCurPoint);
            packet.Write(m_btCurStep);
            packet.Write(m_uiCurGive);
            packet.Write(m_bMultipleAward);
            packet.Write(m_btEnterTimes);
            packet.Write(m_btBonusIndex);
            packet.Write(m_bAutoBuy);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btCurPoint);
            packet.Read(out m_btCurStep);
            packet.Read(out m_uiCurGive);
            packet.Read(out m_bMultipleAward);
            packet.Read(out m_btEnterTimes);
            packet.Read(out m_btBonusIndex);
            packet.Read(out m_bAutoBuy);
        }
    }

    /// <summary>
    /// 摇骰子
    /// </summary>
    public class MsgClientReqDice : MsgAward
    {
        protected const byte SubType = 16;
        /// <summary>
        /// (16 &lt;&lt; 8) + 16 = 4112.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqDice()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    public class MsgServerAckDice : MsgAward
    {
        protected const byte SubType = 17;
        /// <summary>
        /// (17 &lt;&lt; 8) + 16 = 4368.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// 积分
        /// </summary>
        public byte m_btCurPoint;
        /// <summary>
        /// 是否消耗积分
        /// </summary>
        public bool m_bNotConsumePoint;
        /// <summary>
        /// 获取物品ID
        /// </summary>
        public uint m_uiBonusItemId;
        /// <summary>
        /// 累积金额
        /// </summary>
        public uint m_uiCurGive;
        /// <summary>
        /// 当前步骤为止 0 and 15 and 21 and 27 and 31 为骰子骰落处
        /// </summary>
        public byte m_btCurStep;
        /// <summary>
        /// The enter-times byte also appears in MsgServerAckRichManInfo, but here it sits after the
        /// step byte.
        /// </summary>
        public byte m_btEnterTimes;
        /// <summary>
        /// 特殊大宝箱奖励，翻倍
        /// </summary>
        public bool m_bMultipleAward;
        public MsgServerAckDice()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // This order differs from MsgServerAckRichManInfo. Here the step byte comes after the
            // item id and the amount, not right after the points. Code that parses one reply must
            // not reuse the other's read order.
            packet.Write(m_btCurPoint);
            packet.Write(m_bNotConsumePoint);
            packet.Write(m_uiBonusItemId);
            packet.Write(m_uiCurGive);
            packet.Write(m_btCurStep);
            packet.Write(m_btEnterTimes);
            packet.Write(m_bMultipleAward);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btCurPoint);
            packet.Read(out m_bNotConsumePoint);
            packet.Read(out m_uiBonusItemId);
            packet.Read(out m_uiCurGive);
            packet.Read(out m_btCurStep);
            packet.Read(out m_btEnterTimes);
            packet.Read(out m_bMultipleAward);
        }
    }

    /// <summary>
    /// 大奖励
    /// </summary>
    public class MsgClientReqDiceSpecial : MsgAward
    {
        protected const byte SubType = 18;
        /// <summary>
        /// (18 &lt;&lt; 8) + 16 = 4624.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// 骑士－皇冠
        /// </summary>
        public byte m_ebtSelectType;
        public MsgClientReqDiceSpecial()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Sends only the selection byte.
            packet.Write(m_ebtSelectType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtSelectType);
        }
    }

    public class MsgServerAckDiceSpecial : MsgAward
    {
        protected const byte SubType = 19;
        /// <summary>
        /// (19 &lt;&lt; 8) + 16 = 4880.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// 骑士－皇冠
        /// </summary>
        public byte m_ebtSelectType;
        /// <summary>
        /// 抽取成功
        /// </summary>
        public bool m_bSuccess;
        /// <summary>
        /// 奖励索引
        /// </summary>
        public byte m_btBonusIndex;
        /// <summary>
        /// 翻倍
        /// </summary>
        public bool m_bMultipleAward;
        public MsgServerAckDiceSpecial()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Wire order: selection byte, success flag, bonus index byte, multiple flag. The first
            // field repeats the type of the request's only field.
            packet.Write(m_ebtSelectType);
            packet.Write(m_bSuccess);
            packet.Write(m_btBonusIndex);
            packet.Write(m_bMultipleAward);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtSelectType);
            packet.Read(out m_bSuccess);
            packet.Read(out m_btBonusIndex);
            packet.Read(out m_bMultipleAward);
        }
    }

    /// <summary>
    /// 申请升级
    /// </summary>
    public class MsgClientReqRichManRecharge : MsgAward
    {
        protected const byte SubType = 20;
        /// <summary>
        /// (20 &lt;&lt; 8) + 16 = 5136.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// The requested points travel as one byte, so the range is 0 to 255.
        /// </summary>
        public byte m_btPoint;
        public MsgClientReqRichManRecharge()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btPoint);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btPoint);
        }
    }

    /// <summary>
    /// 升级结果
    /// </summary>
    public class MsgServerAckRichManRecharge : MsgAward
    {
        protected const byte SubType = 21;
        /// <summary>
        /// (21 &lt;&lt; 8) + 16 = 5392.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public bool m_bSuccess;

        /// <summary>
        /// 随时间增加的积分变化
        /// </summary>
        public byte m_btCurPoint;

        public MsgServerAckRichManRecharge()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The success flag goes before the point byte.
            packet.Write(m_bSuccess);
            packet.Write(m_btCurPoint);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bSuccess);
            packet.Read(out m_btCurPoint);
        }
    }

    /// <summary>
    /// /从VIP嘉奖展开
    /// </summary>
    public class MsgServerShowAwardCardMenu : MsgAward
    {
        protected const byte SubType = 22;
        /// <summary>
        /// (22 &lt;&lt; 8) + 16 = 5648. It has no payload, and both overrides are empty.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgServerShowAwardCardMenu()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// /弹卡片
    /// </summary>
    public class MsgClientReqAwardCard : MsgAward
    {
        protected const byte SubType = 23;
        /// <summary>
        /// (23 &lt;&lt; 8) + 16 = 5904.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqAwardCard()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// /弹卡片
    /// </summary>
    public class MsgServerAckAwardCard : MsgAward
    {
        protected const byte SubType = 24;
        /// <summary>
        /// (24 &lt;&lt; 8) + 16 = 6160.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// 翻转成功
        /// </summary>
        public bool m_bSuccess;

        public uint m_uiItemID;

        public uint m_uiLibID;

        public MsgServerAckAwardCard()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Success flag, then the two uint ids. The item id is written before the lib id, and
            // Deserialize keeps that order.
            packet.Write(m_bSuccess);
            packet.Write(m_uiItemID);
            packet.Write(m_uiLibID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bSuccess);
            packet.Read(out m_uiItemID);
            packet.Read(out m_uiLibID);
        }
    }
    /// <summary>
    /// 是否设为自动弹卡状态
    /// </summary>
    public class MsgClientReqRichManAutoBuy : MsgAward
    {
        protected const byte SubType = 25;
        /// <summary>
        /// (25 &lt;&lt; 8) + 16 = 6416.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        ///  是否设置为自动弹卡
        /// </summary>
        public bool m_bSet;

        public MsgClientReqRichManAutoBuy()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The request's one bool is the new setting.
            packet.Write(m_bSet);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bSet);
        }
    }

    /// <summary>
    /// //设置是否自动弹卡成功
    /// </summary>
    public class MsgServerAckRichManAutoBuy : MsgAward
    {
        protected const byte SubType = 26;
        /// <summary>
        /// (26 &lt;&lt; 8) + 16 = 6672.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        ///  成功
        /// </summary>
        public bool m_bSet;

        public MsgServerAckRichManAutoBuy()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The reply carries a single bool that uses the same name as the request's field.
            packet.Write(m_bSet);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bSet);
        }
    }
    #endregion

    #region 在线礼包
    /// <summary>
    /// 在线礼包请求基本信息
    /// </summary>
    /// 
    public class MsgClientReqOnLineAwardInfo : MsgAward
    {
        protected const byte SubType = 27;
        /// <summary>
        /// (27 &lt;&lt; 8) + 16 = 6928. Unlike the other field-less requests here, it does not
        /// override Serialize or Deserialize, so the base implementations apply.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqOnLineAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }
    }

    /// <summary>
    /// 服->在线礼包基本信息
    /// </summary>
    /// 
    public class MsgServerAckOnLineAwardInfo : MsgAward
    {
        protected const byte SubType = 28;
        /// <summary>
        /// (28 &lt;&lt; 8) + 16 = 7184.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// 当前所在礼包配置的index
        /// </summary>
        public byte m_btIndex;
        /// <summary>
        /// The online time is a ushort, so it tops out at 65535 in whatever unit the sender uses.
        /// </summary>
        public ushort m_usOnLineTime;
        public uint m_uiAwardInfo;

        public MsgServerAckOnLineAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Wire order: index byte, online-time ushort, award uint.
            packet.Write(m_btIndex);
            packet.Write(m_usOnLineTime);
            packet.Write(m_uiAwardInfo);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btIndex);
            packet.Read(out m_usOnLineTime);
            packet.Read(out m_uiAwardInfo);
        }
    }

    /// <summary>
    /// 领取在线礼包
    /// </summary>
    public class MsgClientReqOnLineAward : MsgAward
    {
        protected const byte SubType = 29;
        public new const ushort Type = (SubType << 8) + BaseType;

        /// <summary>
        /// (29 &lt;&lt; 8) + 16 = 7440 is the type set here. As with subtype 27, there are no
        /// overrides, so the base's serialization applies.
        /// </summary>
        public MsgClientReqOnLineAward()
            : base()
        {
            SetMsgType(Type);
        }

    }

    public class MsgServerAckOnLineAward : MsgAward
    {
        protected const byte SubType = 30;
        /// <summary>
        /// (30 &lt;&lt; 8) + 16 = 7696.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// ePtVIP
        /// </summary>
        public byte m_ebtResult;

        public MsgServerAckOnLineAward()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The only payload is one result byte.
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    #endregion

    #region 累积领取礼包（充值）
    /// <summary>
    /// 充值礼包请求基本信息
    /// </summary>
    /// 
    public class MsgClientReqRechargeAwardInfo : MsgAward
    {
        protected const byte SubType = 31;
        /// <summary>
        /// (31 &lt;&lt; 8) + 16 = 7952.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public MsgClientReqRechargeAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
        }

        public override void Deserialize(DynamicPacket packet)
        {
        }
    }

    /// <summary>
    /// 服->充值礼包基本信息
    /// </summary>
    /// 
    public class MsgServerAckRechargeAwardInfo : MsgAward
    {
        protected const byte SubType = 32;
        /// <summary>
        /// (32 &lt;&lt; 8) + 16 = 8208.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        //总计的充值数额
        public uint m_uiTotalNum;
        public uint m_uiAwardInfo;

        public MsgServerAckRechargeAwardInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The total goes before the award uint. Both are uints, so swapping the two lines
            // would silently exchange the values instead of failing.
            packet.Write(m_uiTotalNum);
            packet.Write(m_uiAwardInfo);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiTotalNum);
            packet.Read(out m_uiAwardInfo);
        }
    }

    /// <summary>
    /// 领取充值礼包
    /// </summary>
    public class MsgClientReqRechargeAward : MsgAward
    {
        protected const byte SubType = 33;
        /// <summary>
        /// (33 &lt;&lt; 8) + 16 = 8464.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        public byte m_btID;

        public MsgClientReqRechargeAward()
            : base()
        {
            SetMsgType(Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            // One id byte, as in the login and level claims.
            packet.Write(m_btID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btID);
        }
    }

    public class MsgServerAckRechargeAward : MsgAward
    {
        protected const byte SubType = 34;
        /// <summary>
        /// (34 &lt;&lt; 8) + 16 = 8720.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// 编号
        /// </summary>
        public byte m_btID;
        /// <summary>
        /// ePtVIP
        /// </summary>
        public byte m_ebtResult;

        public MsgServerAckRechargeAward()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // Id byte, then result byte.
            packet.Write(m_btID);
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btID);
            packet.Read(out m_ebtResult);
        }
    }

    #endregion

    #region 新号福利(首冲和邀请码)

    /// <summary>
    /// 通知当前 玩家新号福利(首冲和邀请码)信息
    /// </summary>
    /// 
    public class MsgServerNotifyFirstRechargeInfo: MsgAward
    {
        protected const byte SubType = 35;
        /// <summary>
        /// (35 &lt;&lt; 8) + 16 = 8976. It is a server notice with no matching request.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public bool m_bHaveRecharge;
        public bool m_bHaveGotBonus;

        public MsgServerNotifyFirstRechargeInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The recharge flag goes first and the bonus flag second.
            packet.Write(m_bHaveRecharge);
            packet.Write(m_bHaveGotBonus);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bHaveRecharge);
            packet.Read(out m_bHaveGotBonus);
        }
    }

    public class MsgServerNotifyInvitationInfo : MsgAward
    {
        protected const byte SubType = 36;
        /// <summary>
        /// (36 &lt;&lt; 8) + 16 = 9232.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;

        public byte m_btInviteNum;
        public bool m_bHaveGotInvitedBonus;
        /// <summary>
        /// Starts as an empty string, so a notice built without a code still writes a string.
        /// </summary>
        public string m_strInvitationCode = string.Empty;

        public MsgServerNotifyInvitationInfo()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The wire order differs from the declaration order. The code string is written before
            // the bonus flag, and Deserialize follows this write order, not the field list.
            packet.Write(m_btInviteNum);
            packet.Write(m_strInvitationCode);
            packet.Write(m_bHaveGotInvitedBonus);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btInviteNum);
            packet.Read(out m_strInvitationCode);
            packet.Read(out m_bHaveGotInvitedBonus);
        }
    }

    
    /// <summary>
    /// 玩家请求查看媒体卡并激活
    /// </summary>
    public class MsgClientReqActivateMediaCard : MsgAward
    {
        protected const byte SubType = 37;
        /// <summary>
        /// (37 &lt;&lt; 8) + 16 = 9488, the highest type in this group.
        /// </summary>
        public new const ushort Type = (SubType << 8) + BaseType;
        /// <summary>
        /// Starts empty, so a request sent without setting it writes an empty string.
        /// </summary>
        public string m_strCardNo = string.Empty;

        public MsgClientReqActivateMediaCard()
            : base()
        {
            SetMsgType(Type);
        }
        public override void Serialize(DynamicPacket packet)
        {
            // The card number string is the only payload.
            packet.Write(m_strCardNo);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_strCardNo);
        }
    }
    
    #endregion
}
