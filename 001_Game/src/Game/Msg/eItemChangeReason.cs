namespace Game.Msg
{
	/// <summary>
	/// 角色包裹中物品发生变化的原因枚举定义。
	/// </summary>
	public enum eItemChangeReason
	{
		/// <summary>
		/// 未定义变化原因。
		/// </summary>
		eReasonUnDefine = 0,					// 未定义原因

		/// <summary>
		/// 交换移动
		/// </summary>
		eReasonMove,							// 交换移动

		/// <summary>
		/// 使用消耗或摧毁
		/// </summary>
		eReasonDestory,							// 使用消耗或摧毁

		/// <summary>
		/// 任务奖励
		/// </summary>
		eReasonTaskReward,						// 获得任务奖励

		/// <summary>
		/// 死亡爆出
		/// </summary>
		eReasonDeathPublish,					// 死亡爆出

		/// <summary>
		/// 物品超限
		/// </summary>
		eReasonOverdue,							// 物品超限

		/// <summary>
		/// 采集获得
		/// </summary>
		eReasonCollection,						// 采集获得

		/// <summary>
		/// 物品删除（使用可收集的）
		/// </summary>
		eReasonPick,							// 物品删除（使用可收集的）

		/// <summary>
		/// 购买
		/// </summary>
		eReasonBuy,

		/// <summary>
		/// 制作
		/// </summary>
		eReasonProduce,

		/// <summary>
		/// 脚本
		/// </summary>
		eReasonScript,

		/// <summary>
		/// 同步
		/// </summary>
		eReasonRelation,

		/// <summary>
		/// 调试命令
		/// </summary>
		eReasonDebugCmd,

		/// <summary>
		/// 在聊天窗口中使用物品
		/// </summary>
		eReasonChat,

		/// <summary>
		/// 整理
		/// </summary>
		eReasonSrotOrder,

		/// <summary>
		/// 使用
		/// </summary>
		eReasonUse,

		/// <summary>
		/// 玩家交易
		/// </summary>
		eReasonDeal,

		/// <summary>
		/// 装备
		/// </summary>
		eReasonEquip,

		/// <summary>
		/// 锦囊
		/// </summary>
		eReasonCarry,

		/// <summary>
		/// 骑宠装备
		/// </summary>
		eReasonRider,

		/// <summary>
		/// 宠物装备
		/// </summary>
		eReasonPet,

		/// <summary>
		/// 大殿的宝具
		/// </summary>
		eReasonTrump,

		/// <summary>
		/// 探宝
		/// </summary>
		eReasonExplorer,

		/// <summary>
		/// 邮件
		/// </summary>
		eReasonMail,

		/// <summary>
		/// 宝石合成
		/// </summary>
		eReasonGemCompose,

		/// <summary>
		/// 魔盒熔炼
		/// </summary>
		eReasonMagicBox,

		/// <summary>
		/// 新手礼包
		/// </summary>
		eReasonEncourge,

		/// <summary>
		/// 帮会仓库
		/// </summary>
		eReasonGuild,

		/// <summary>
		/// 挂机副本奖励
		/// </summary>
		eReasonAward,

		/// <summary>
		/// 加解锁格子
		/// </summary>
		eReasonLock,

		/// <summary>
		/// 神兵卡牌
		/// </summary>
		eReasonPrize,

		/// <summary>
		/// 活动奖励 
		/// </summary>
		eReasonComeBackAward,

		/// <summary>
		/// 装备强化合成
		/// </summary>
		eReasonEquipCompose,

		/// <summary>
		/// 征途活动
		/// </summary>
		eReasonExpedition,

		/// <summary>
		/// 普通副本月卡玩家奖励
		/// </summary>
		eReasonPtVIPAward,

		/// <summary>
		/// 每日签到
		/// </summary>
		eReasonLoginAward,

		/// <summary>
		/// 冲级送礼
		/// </summary>
		eReasonLevelAward,

		/// <summary>
		/// 腰缠万贯
		/// </summary>
		eReasonRichManAward,

		/// <summary>
		/// 新手卡牌
		/// </summary>
		eReasonCardAward,

		/// <summary>
		/// 寄售行购买物品
		/// </summary>
		eReasonAuctionBuy,

		/// <summary>
		/// 宠物升星
		/// </summary>
		eReasonPetAddStarExp,

		/// <summary>
		/// 宠物回复疲劳
		/// </summary>
		eReasonPetRecoverFatigue,
		/// <summary>
		/// 在线好礼
		/// </summary>
		eReasonOnLineAward,
		/// <summary>
		/// 复刻卡牌
		/// </summary>
		eReasonRechargeAward,

		/// <summary>
		/// 全服活动（目前只有掌门会飞升活动）
		/// </summary>
		eReasonAllServerAward,

		/// <summary>
		/// 每日首冲
		/// </summary>
		eReasonFirstRechargeAward,

		/// <summary>
		/// 怪物攻城
		/// </summary>
		eReasonMonsterAttackCityBuf,

		/// <summary>
		/// 五星英雄
		/// </summary>
		eReasonFiveStarAward,

		/// <summary>
		/// 购买每日特惠礼包
		/// </summary>
		eReasonBuyDayCommodity,

		/// <summary>
		/// 仙莫迦罗（直接奖励）
		/// </summary>
		eReasonFamilyClifford,

		/// <summary>
		/// vip特权
		/// </summary>
		eReasonVipPrivilege,

		/// <summary>
		/// 战力奖励
		/// </summary>
		eReasonFighterPower,

		/// <summary>
		/// 点亮星座
		/// </summary>
		eReasonLightStar,

		/// <summary>
		/// 升级星石
		/// </summary>
		eReasonStarStone,

		/// <summary>
		/// 好友礼包
		/// </summary>
		eReasonFriendAward,

		/// <summary>
		/// 转盘抽奖
		/// </summary>
		eReasonRouletteAward,

		/// <summary>
		/// 物品分解
		/// </summary>
		eReasonItemSplit,

		/// <summary>
		/// 木牌仓库存入
		/// </summary>
		eReasonItemGStorage_Store,

		/// <summary>
		/// 木牌仓库取出
		/// </summary>
		eReasonItemGStorage_Retrieve,

		/// <summary>
		/// 合成祝福玉
		/// </summary>
		eReasonComposeSoulJade,
		
		/// <summary>
		/// 结婚
		/// </summary>
		eReasonMarriage,

		/// <summary>
		/// 合体灵经验
		/// </summary>
		eReasonAddPetUniteExp,

		/// <summary>
		/// vip3 专属副本获得物品
		/// </summary>
		eReasonSpecialEctypeAward,
	}
}
