/*
 * Runs the client side of a one-on-one online arena match, against a matched player or, when no
 * match is found, a locally driven NPC. Opening sends an info request after level and team checks,
 * and the match response copies both fighters' stats into PlayerRole and into cached opponent
 * fields. ClientEnterOnlineArena then changes map, builds the opponent and enters InitStage. The
 * per-frame Update walks InitStage, PrepareStage, ActionStage, ShowResultStage and LeaveStage,
 * while network handlers feed in HP, position and results. The role's fight power and max HP are
 * backed up before the match and written back when the end response arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using log4net;
using Game.Data;
using Game.UI;
using Game.Common;
using Game.Logic;

// 联网竞技场
namespace Game.Logic
{
    /// <summary>
    /// All handlers share one instance reached through Instance, because the constructor is
    /// private. Every field below is therefore match state shared by the network handlers and the
    /// per-frame Update, and Reset is the single place that returns most of it to defaults.
    /// </summary>
    internal sealed class OnlineArena
    {
        // 当前所处的竞技模式
        private enum ArenaMode
        {
            None,
            JumpIntoStage,      // 过图阶段
            InitStage,          // 初始化阶段
            PrepareStage,       // 准备阶段
            ActionStage,        // 格斗阶段
            ShowResultStage,    // 显示结果
            LeaveStage,         // 离开阶段
        }

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(OnlineArena));
        private static readonly OnlineArena m_Instance = new OnlineArena();
        public static OnlineArena Instance
        {
            get { return m_Instance; }
        }

        private OnlineArena()
        {
        }

        /// <summary>
        /// Written by ClientEnterOnlineArena, the reconnect handler, the stage methods and
        /// ClearAllUI. Update dispatches on it once per frame.
        /// </summary>
        private ArenaMode m_CurrArenaMode = ArenaMode.None;
        private client.protocol.EOnlineArenaType m_CurrArenaType;
        /// <summary>
        /// Set only by NotifyOnlineArenaNPCMode. ClientEnterOnlineArena reads it to choose between
        /// creating an NpcPlayer and creating a Player, and UpdateActionMode reads it to choose
        /// between reporting the result from the client and syncing with the server.
        /// </summary>
        private bool m_OnlineArenaNPCMode = false;
        /// <summary>
        /// Taken from the fighter entry's player number. Every branch tests only for 1, so any
        /// other value is handled as the right side.
        /// </summary>
        private byte m_PlayerRolePos = 1;       // 玩家位置 1 左边， 2 右边

        /// <summary>
        /// Copied from our own fighter entry in the match, no-match and reconnect handlers.
        /// ClientEnterOnlineArena turns it into the server name shown over both our role and an NPC
        /// opponent. Reset does not clear it.
        /// </summary>
        public uint m_PlayerRoleServerID;       // 玩家服务器id
        /// <summary>
        /// Captured before the arena values are written through SetAttr.
        /// OnMsgServerOnlineArenaEndAfterChangeMap writes these back, and it must do so before
        /// calling Reset, because Reset zeroes both backups.
        /// </summary>
        private uint m_BackUpFightPower = 0;    // 玩家PK之前的战斗力
        private uint m_BackUpMaxHP = 0;         // 玩家PK之前的最大血量
        /// <summary>
        /// Both HP values are filled only by the reconnect handler and are applied one frame later
        /// by UpdateJumpIntoStage. Until then the fighters keep the HP set while entering.
        /// </summary>
        private uint m_JumpSelfHp = 0;          // 过图protocol中上次玩家的hp,继续使用
        private uint m_JumpOtherHp = 0;         // 过图protocol中上次pk者的hp, 继续使用
        private Player m_PKPlayer = null;      // 对方为玩家时
        /// <summary>
        /// The opponent's values arrive before any character object exists for them, so they are
        /// cached in these fields. ClientEnterOnlineArena later copies them onto the Player it
        /// creates.
        /// </summary>
        private uint m_PKPlayerFightPower = 0;  // Client PK之前的玩家战斗力
        private uint m_PKPlayerMaxHP = 0;
        private uint m_PKPlayerAttack = 0;
        private uint m_PKPlayerDefense = 0;
        private uint m_PKPlayerBreak = 0;
        private uint m_PKPlayerHitOdds = 0;
        private uint m_PKPlayerDodge = 0;
        private uint m_PKPlayerCrit = 0;
        private uint m_PKPlayerCritSub = 0;
        private string m_PKPlayerName = string.Empty;
        private byte m_PKPlayerProfession = 0;
        private byte m_PKPlayerLevel = 0;
        private uint m_PKPlayerID = 0;
        private uint m_PKPlayerVIPLevel = 0;
        private uint m_PKPlayerServerID = 0;
        private ushort m_PKPlayerDressID = 0;
        private byte m_PKPlayerTitle = 0;
        private byte m_PKCorpseDemonID = 0;
        private byte m_PKCorpseDemonLevel = 0;
        
        /// <summary>
        /// Holds the opponent's skill entries as received. Only the entries flagged passive are
        /// learned, in ClientEnterOnlineArena.
        /// </summary>
        private List<client.protocol.ClientSkillData> m_PKPlayerPassiveSkill = new List<client.protocol.ClientSkillData>();
        private NpcPlayer m_PKNpc = null;       // 对方为Npc时
        /// <summary>
        /// Looked up by name in Update and deactivated once found. A null value makes Update search
        /// the scene again on the next frame.
        /// </summary>
        private GameObject m_ExitObject = null;    // 退出阵
        /// <summary>
        /// Compared against Time.time, which is scaled game time. The send and receive timestamps
        /// below use realtimeSinceStartup instead.
        /// </summary>
        private float m_ArenaHeartBeatTime = 0;     // 竞技场心跳包
        /// <summary>
        /// A countdown in seconds shared by every stage. Update subtracts deltaTime each frame and
        /// clamps the value at 0, so the stage methods can test for exactly 0.0f.
        /// </summary>
        private float m_ArenaLeftTime = 0;          // 竞技场时间记数

        /// <summary>
        /// A value of 0 disables every two-second timeout check in UpdateActionMode. The value is
        /// refreshed by each sync message, by each end report in NPC mode, and after each reconnect
        /// notice.
        /// </summary>
        private float m_lastRecvMsgTime = 0.0f;     // 最后一次收到对方状态信息的时间, 每次都刷新。
        private float m_lastSendMsgTime = 0.0f;     // 最后一次发送状态信息的时间，每隔0.5s。
        /// <summary>
        /// Makes the first end report in NPC mode go out once. Any later sends come only from the
        /// two-second retry path.
        /// </summary>
        private bool m_HaveSendMsg = false;         // 结束时给服务器发送结果信息

        /// <summary>
        /// UpdateInitStage sets this to whole seconds of realtimeSinceStartup. It is sent as the
        /// timestamp of the NPC-mode end report.
        /// </summary>
        private uint m_MatchStartTime = 0;          // 匹配请求返回的时间，用于发送给服务器一个动态的数值，保证不重复

        /// <summary>
        /// 配置表快捷引用
        /// </summary>
        private DataRealtimearenaconfig m_OnlineArenaConfig = null;
        /// <summary>
        /// Caches the first row of the config table on the first read. When the table is empty it
        /// returns null and tries again on the next read. Callers below read members of the result
        /// directly, so the table must hold at least one row before the arena is opened.
        /// </summary>
        public DataRealtimearenaconfig OnlineArenaConfig
        {
            get
            {
                if (this.m_OnlineArenaConfig == null)
                {
                    this.m_OnlineArenaConfig = DataRealtimearenaconfigManager.Instance.DataList.Count > 0 ? DataRealtimearenaconfigManager.Instance.DataList[0] : null;
                }
                return this.m_OnlineArenaConfig;
            }
        }

        // 是否在联网竞技场
        public bool m_bInOnlineArena = false;

        public Player GetPKPlayer()
        {
            return m_PKPlayer;
        }

        public NpcPlayer GetNPCPlayer()
        {
            return m_PKNpc;
        }

        /// <summary>
        /// Set from outside this class and read only by IsNormalType. Reset leaves it unchanged, so
        /// it carries over between matches.
        /// </summary>
        public client.protocol.EOnlineArenaType CurrentArenaType
        {
            get
            {
                return m_CurrArenaType;
            }
            set
            {
                m_CurrArenaType = value;
            }
        }

        public float GetArenaLeftTime()
        {
            return m_ArenaLeftTime;
        }

        public bool InPrepareStage()
        {
            return m_CurrArenaMode == ArenaMode.PrepareStage;
        }

        public bool InActionStage()
        {
            return m_CurrArenaMode == ArenaMode.ActionStage;
        }

        public bool IsNormalType()
        {
            return CurrentArenaType == client.protocol.EOnlineArenaType.EONLINEARENATYPE_NORMAL;
        }
        /// <summary>
        /// Dropping the cached row makes the next OnlineArenaConfig read fetch it again from the
        /// manager.
        /// </summary>
        public void Release()
        {
            this.m_OnlineArenaConfig = null;
        }

        /// <summary>
        /// Returns every per-match field to its default. It does not touch CurrentArenaType,
        /// m_PlayerRoleServerID, the heartbeat time or the config cache, and it does not restore
        /// the role's attributes. Any caller that needs the backups must read them before calling
        /// this.
        /// </summary>
        public void Reset()
        {
            m_ExitObject = null;
            m_bInOnlineArena = false;

            m_CurrArenaMode = ArenaMode.None;
            m_ArenaLeftTime = 0.0f;

            m_lastRecvMsgTime = 0.0f;
            m_lastSendMsgTime = 0.0f;
            m_HaveSendMsg = false;

            m_PlayerRolePos = 1;
            m_BackUpFightPower = 0;
            m_BackUpMaxHP = 0;

            m_JumpSelfHp = 0;
            m_JumpOtherHp = 0;

            m_PKPlayer = null;
            m_PKPlayerFightPower = 0;
            m_PKPlayerMaxHP = 0;
            m_PKPlayerAttack = 0;
            m_PKPlayerDefense = 0;
            m_PKPlayerBreak = 0;
            m_PKPlayerHitOdds = 0;
            m_PKPlayerDodge = 0;
            m_PKPlayerCrit = 0;
            m_PKPlayerCritSub = 0;
            m_PKPlayerName = string.Empty;
            m_PKPlayerProfession = 0;
            m_PKPlayerLevel = 0;
            m_PKPlayerID = 0;
            m_PKPlayerVIPLevel = 0;
            m_PKPlayerServerID = 0;
            m_PKPlayerDressID = 0;
            m_PKPlayerTitle = 0;
            m_PKCorpseDemonID = 0;
            m_PKCorpseDemonLevel = 0;
            // A fresh list replaces the previous one instead of being cleared in place.
            this.m_PKPlayerPassiveSkill = new List<client.protocol.ClientSkillData>();

            m_PKNpc = null;
            m_OnlineArenaNPCMode = false;

            m_MatchStartTime = 0;
        }

        /// <summary>
        /// Marks the client as in the arena, which enables Update, the sync handler and SetUIState.
        /// Clearing m_ExitObject makes Update look up the exit object again in the new map.
        /// </summary>
        public void Init()
        {
            Ectype.Instance.m_bSingleEctype = false;
            m_bInOnlineArena = true;
            m_ExitObject = null;
        }

        /// <summary>
        /// Runs two checks before sending anything. For example, with NeedLv 30 a level 29 role
        /// gets the level message showing 30 and no request is sent. A role in a team gets the team
        /// message. Only a role that passes both sends the info request.
        /// </summary>
        public void OpenOnlineArena()
        {
            int level = PlayerRole.Instance.Level;
            int belowLevel = this.OnlineArenaConfig.NeedLv;
            if (level < belowLevel)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("OnlineArena_Error_LevelLimit"), belowLevel));
                return;
            }

            if (Team.Instnace.InTeam)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_Team"));
                return;
            }

            client.protocol.PtcC2GReq_OnlineArenaInfo msg = new client.protocol.PtcC2GReq_OnlineArenaInfo();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// G2CRes 竞技场信息返回
        /// </summary>
        public void OnMsgServerResOnlineArenaInfo(client.protocol.PtcG2CRes_OnlineArenaInfo msg)
        {
            // A null message leaves every dialog unchanged.
            if (msg == null)
            {
                return;
            }
            
            // The main arena dialog is hidden, and the counts are passed to the arena dialog
            // before that dialog is shown.
            DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton.SetVisible(false);

            DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.SetOnlineArenaInfo(msg.m_dwWinCount,
                                                                msg.m_dwLoseCount,
                                                                msg.m_btMatchCountLeft,
                                                                msg.m_btBuyCountLeft);
            
            DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.SetVisible(true);
        }
        /// <summary>
        /// XG2C 检查是否可以进入联网竞技场
        /// </summary>
        public void OnMsgServerResOnlineArenaCanEnter(client.protocol.PtcXG2CRes_CanEnterOnlineArena msg)
        {
            // 不允许进入
            if (msg.m_bCanEnter == false)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_CanNotEnter"));
                return;
            }
            
            // 允许进入，发送请求
            OpenOnlineArena();
        }

        // XG2C 比赛匹配是否成功 
        public void OnMsgServerResEnterOnlineArena(client.protocol.PtcXG2CRes_OnlineArenaMatch msg)
        {
            if (msg == null)
            {
                return;
            }

            // Result 0 means a player match. Reset runs first so no data from an earlier opponent
            // survives. Each fighter entry whose role ID equals ours updates PlayerRole, and every
            // other entry overwrites the opponent cache, so if more than two entries arrive the
            // last non-matching one wins.
            if (msg.m_wResult == 0)
            {
                Reset();

                for (int i = 0; i < msg.m_oVecFighter.Count; ++i)
                {
                    if (msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwRoleID == PlayerRole.Instance.Id)
                    {
                        // 设置玩家的数值
                        PlayerRole.Instance.ResetPlayerKeyValue();
                        PlayerRole.Instance.HurtAttack = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwAttack;
                        PlayerRole.Instance.HurtDefense = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDef;
                        PlayerRole.Instance.HurtDestroy = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwBreak;
                        PlayerRole.Instance.HurtDodge = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDodge;
                        PlayerRole.Instance.HurtHit = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHitOdds;
                        PlayerRole.Instance.HurtMaxHP = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP;
                        PlayerRole.Instance.HurtCriticalOdds = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCrit;
                        PlayerRole.Instance.HurtCriticalOddsSub = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCritSub;
                        m_BackUpFightPower = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower);
                        m_BackUpMaxHP = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetMaxHP);

                        PlayerRole.Instance.SetAttr((int)Player.Attribute.OffsetFightPower, msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwFightPower);
                        PlayerRole.Instance.SetAttr((int)Player.Attribute.OffsetMaxHP, msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP);
                        // Both max HP and current HP are set to the arena HP, so the role starts
                        // the fight full at the server-given value. For example, a 5000 HP role
                        // given 12000 starts at 12000 of 12000.
                        PlayerRole.Instance.ResetHpMaxValue(msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP);
                        PlayerRole.Instance.ResetHpValue(msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP);
                        // Zeroed so the first position sync in ActionStage does not report damage
                        // left over from earlier play.
                        PlayerRole.Instance.m_RangeSkillDamageValue = 0;

                        // The player number decides the spawn point in ChangeMap, the facing in
                        // UpdateInitStage and the panel layout in SetUIState.
                        m_PlayerRolePos = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btPlayerNum;

                        m_PlayerRoleServerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwServerID;
                        m_Log.DebugFormat("PlayerRole New Attribute MAXHP = {0}, ATTACK = {1}, BREAK = {2}, DEFENSE = {3}, HIT = {4}, DODGE = {5}, CRIT = {6}, CRITSUB = {7}",
                                                 
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP,                            
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwAttack,
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwBreak,
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDef,
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHitOdds,
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDodge,
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCrit,
                            msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCritSub
                            );
                    }
                    else
                    {
                        this.m_PKPlayerFightPower = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwFightPower;
                        this.m_PKPlayerMaxHP = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP;
                        this.m_PKPlayerAttack = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwAttack;
                        this.m_PKPlayerDefense = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDef;
                        this.m_PKPlayerBreak = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwBreak;
                        this.m_PKPlayerHitOdds = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHitOdds;
                        this.m_PKPlayerDodge = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDodge;
                        this.m_PKPlayerCrit = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCrit;
                        this.m_PKPlayerCritSub = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCritSub;
                        // The name arrives as octets and is decoded into m_PKPlayerName through
                        // the ref argument.
                        Define.GetStringFromOctets(msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_strName, ref m_PKPlayerName);
                        this.m_PKPlayerProfession = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btProfession;
                        this.m_PKPlayerLevel = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btLevel;
                        this.m_PKPlayerServerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwServerID;
                        this.m_PKPlayerDressID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_wDressID;
                        this.m_PKPlayerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwRoleID;
                        this.m_PKPlayerVIPLevel = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btVIPLevel;
                        this.m_PKPlayerTitle = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btTitle;
                        this.m_PKCorpseDemonID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btImpCsvID;
                        this.m_PKCorpseDemonLevel = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btImpLevel;
                        // The entries are copied into a new list, so later changes to the
                        // message's vector do not reach the cached skills.
                        this.m_PKPlayerPassiveSkill = new List<client.protocol.ClientSkillData>(msg.m_oVecFighter[i].m_oVecPassiveSkill.ToArray());
                                          
                        m_Log.DebugFormat("PKPlayer New Attribute MAXHP = {0}, ATTACK = {1}, BREAK = {2}, DEFENSE = {3}, HIT = {4}, DODGE = {5}, CRIT = {6}, CRITSUB = {7}",                         
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP,                            
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwAttack,
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwBreak,
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDef,
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHitOdds,
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDodge,
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCrit,
                           msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCritSub
                           );
                    }
                }
                // Fills the VS dialog with the opponent's profession and decoded name.
                DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton.SetVSData(this.m_PKPlayerProfession, this.m_PKPlayerName);
            }
            else if (msg.m_wResult == 1)
            {
                // 未找到匹配，进入NPC流程
                if (IsNormalType())
                {
                    // This runs Reset and then sets NPC mode, which switches
                    // ClientEnterOnlineArena to the NpcPlayer path.
                    NotifyOnlineArenaNPCMode();
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_VSFail"));
                }                
                // Runs for both arena types and records our own server ID, which
                // ClientEnterOnlineArena needs for the name shown over the role and the NPC.
                for (int i = 0; i < msg.m_oVecFighter.Count; ++i)
                {
                    if (msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwRoleID == PlayerRole.Instance.Id)
                    {
                        m_PlayerRoleServerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwServerID;
                    }
                }

            }
            else if (msg.m_wResult == 364)
            {
                // 竞技场剩余次数不足
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_Count"));
            }
            else if (msg.m_wResult == 365)
            {
                // 元宝不足
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("OnlineArena_Error_NoEnoughBet"), this.OnlineArenaConfig.Bet));
            }
            else
            {
                // 未知错误
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
            }
        }


        /// <summary>
        /// Sets up a match against a local NPC. It backs up fight power and max HP for the end
        /// handler to restore, and sets the Hurt values from the role's own attributes, since the
        /// server sends no arena stats in this path. It also picks a random profession and a
        /// matching name for the NPC.
        /// </summary>
        public void NotifyOnlineArenaNPCMode()
        {
            Reset();

            m_BackUpFightPower = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower);
            m_BackUpMaxHP = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetMaxHP);

            PlayerRole.Instance.ResetPlayerKeyValue();

            PlayerRole.Instance.HurtAttack = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetAttack);
            PlayerRole.Instance.HurtDefense = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetDef);
            PlayerRole.Instance.HurtDestroy = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetBreak);
            PlayerRole.Instance.HurtDodge = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetDodge);
            PlayerRole.Instance.HurtHit = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetHitOdds);
            PlayerRole.Instance.HurtMaxHP = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetMaxHP);
            PlayerRole.Instance.HurtCriticalOdds = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetCritOdds);
            PlayerRole.Instance.HurtCriticalOddsSub = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetCritOddsSub);

            // The profession is chosen first because GetRandomName takes it as input.
            m_PKPlayerProfession = (byte)NpcPlayer.GetRandomProfession();
            m_PKPlayerName = NpcPlayer.GetRandomName(m_PKPlayerProfession);

            m_OnlineArenaNPCMode = true;

            DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton.SetVSData(this.m_PKPlayerProfession, this.m_PKPlayerName);
        }

        // 进入副本，NPC与玩家同用
        public void ClientEnterOnlineArena()
        {
            // 切屏
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);

            // 网络对战流程
            ChangeMap();

            // 切屏
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);

            // 服务器ID赋值
            PlayerRole.Instance.ServerName = ServerConfig.Instance.GetServerNameFromZoneID((int)m_PlayerRoleServerID);
            // The server name is looked up a second time into a local, so it can also be shown
            // over an NPC opponent.
            PlayerRole.Instance.ShowServerName = true;
            string serverName = ServerConfig.Instance.GetServerNameFromZoneID((int)m_PlayerRoleServerID);

            // The Hurt values are rebuilt here from the role's attribute table, replacing any
            // values written earlier by the match or reconnect handler.
            PlayerRole.Instance.ResetPlayerKeyValue();

            PlayerRole.Instance.HurtAttack = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetAttack);
            PlayerRole.Instance.HurtDefense = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetDef);
            PlayerRole.Instance.HurtDestroy = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetBreak);
            PlayerRole.Instance.HurtDodge = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetDodge);
            PlayerRole.Instance.HurtHit = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetHitOdds);
            PlayerRole.Instance.HurtMaxHP = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetMaxHP);
            PlayerRole.Instance.HurtCriticalOdds = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetCritOdds);
            PlayerRole.Instance.HurtCriticalOddsSub = (int)PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetCritOddsSub);


            if (m_OnlineArenaNPCMode)
            {
                // A null result leaves m_PKNpc null, and every later NPC step here and in the
                // stage methods checks for null and skips.
                m_PKNpc = NpcPlayer.CreateNpcPlayer(m_PKPlayerName, m_PKPlayerProfession, 0.85f, 1.15f, true);
                if (m_PKNpc != null)
                {
                    m_PKNpc.m_BeDevil = false;
                    m_PKNpc.ShowDevilEffect = true;
                    m_PKNpc.ServerName = serverName;
                    m_PKNpc.ShowServerName = true;
                }
            }
            else
            {
                // 从CharacterManger取出Player， 与CharacterManager无关联
                client.protocol.SnapShotPlayerData snapshot = new client.protocol.SnapShotPlayerData();
                snapshot.m_strName = new client.protocol.Octets(System.Text.Encoding.UTF8.GetBytes(m_PKPlayerName));
                snapshot.m_bIsDevil = false;
                snapshot.m_btProf = m_PKPlayerProfession;
                snapshot.m_btVIPLevel = (byte)m_PKPlayerVIPLevel;
                snapshot.m_dwHP = m_PKPlayerMaxHP;
                snapshot.m_dwHPMax = m_PKPlayerMaxHP;
                snapshot.m_dwID = m_PKPlayerID;
                snapshot.m_fPosX = 10000f;
                snapshot.m_fPosY = 10000f;
                snapshot.m_wDressID = m_PKPlayerDressID;
                snapshot.m_btCurTitle = m_PKPlayerTitle;
                CharacterManager.Instance.OnPlayerEnterSight(snapshot);

                // CharacterManager取出玩家
                Character ch = CharacterManager.Instance.GetCharacter(m_PKPlayerID);
                // If no Player with that ID comes back, m_PKPlayer stays null and all opponent
                // setup below is skipped.
                m_PKPlayer = ch as Player;

                if (m_PKPlayer != null)
                {
                    m_PKPlayer.Level = m_PKPlayerLevel;
                    m_PKPlayer.SetAttr((int)Player.Attribute.OffsetMaxHP, m_PKPlayerMaxHP);
                    m_PKPlayer.HpMax = m_PKPlayerMaxHP;
                    m_PKPlayer.Hp = m_PKPlayerMaxHP;
                    m_PKPlayer.m_RangeSkillDamageValue = 0;
                    m_PKPlayer.ShowDevilEffect = true;
                    m_PKPlayer.ServerName = ServerConfig.Instance.GetServerNameFromZoneID((int)m_PKPlayerServerID);
                    m_PKPlayer.ShowServerName = true;

                    // Fight power is set first and the Hurt values are set after
                    // ResetPlayerKeyValue, all taken from the cached fighter entry.
                    m_PKPlayer.SetAttr((int)Player.Attribute.OffsetFightPower, m_PKPlayerFightPower);
                    m_PKPlayer.ResetPlayerKeyValue();
                    m_PKPlayer.HurtAttack = (int)m_PKPlayerAttack;
                    m_PKPlayer.HurtDefense = (int)m_PKPlayerDefense;
                    m_PKPlayer.HurtDestroy = (int)m_PKPlayerBreak;
                    m_PKPlayer.HurtDodge = (int)m_PKPlayerDodge;
                    m_PKPlayer.HurtHit = (int)m_PKPlayerHitOdds;
                    m_PKPlayer.HurtMaxHP = (int)m_PKPlayerMaxHP;
                    m_PKPlayer.HurtCriticalOdds = (int)m_PKPlayerCrit;
                    m_PKPlayer.HurtCriticalOddsSub = (int)m_PKPlayerCritSub;

                    // Entries without the passive flag are ignored.
                    foreach(client.protocol.ClientSkillData whole2 in m_PKPlayerPassiveSkill)
                    {
                        if(whole2.m_bIsPassive)
                        {
                            m_PKPlayer.LearnPassiveSkillLocal(whole2.m_wSkillID, whole2.m_btlevel);
                        }
                    }

                    // The effect is only attached when both the ID and the level are nonzero. The
                    // CorpseDemonEffect object is created before the lookups, so if either table
                    // lookup returns null the opponent keeps an effect object with default values.
                    if (m_PKCorpseDemonID != 0 && m_PKCorpseDemonLevel != 0)
                    {
                        m_PKPlayer.CorpseDemonEffect = new CorpseDemonEffectInfo();
                        int impCsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_PKCorpseDemonID, m_PKCorpseDemonLevel);
                        DataImp impData = DataImpManager.Instance.GetDataByUID(impCsvId);
                        if (impData != null)
                        {
                            DataImpeffect impEffectData = DataImpeffectManager.Instance.GetDataByImpEffectID(impData.ImpEffectID);
                            if (impEffectData != null)
                            {
                                m_PKPlayer.CorpseDemonEffect.EffectType = impEffectData.EffectType;
                                m_PKPlayer.CorpseDemonEffect.EffectParameter = impEffectData.ParameterX;
                            }
                        }
                    }
                }
            }

            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.SetVisible(false);
            // Init must run before SetUIState, because SetUIState does nothing unless
            // m_bInOnlineArena is true.
            Init();

            if (DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton.SetVisible(false);
            }

            if (DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.SetVisible(false);
            }

            if (DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton.SetVisible(false);
            }
            
            SetUIState();

            // This is set last, so the next Update runs UpdateInitStage in the new map.
            m_CurrArenaMode = ArenaMode.InitStage;

        }

        // N2C GS给客户端返回战斗结果
        public void OnMsgServerOnlineArenaResult(client.protocol.PtcG2CNtf_OnlineArenaResult msg)
        {

            if (msg == null)
            {
                return;
            }

            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                return;
            }

            if (msg.m_wResult == 366)
            {
                DlgBase<DlgRealArenaResult, DlgRealArenaResultBehaviour>.singleton.SetOnlinelArenaResult(true, msg.m_dwPKValue, msg.m_dwWinCount, msg.m_dwLoseCount, msg.m_dwBetMoney);
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else if (msg.m_wResult == 367)
            {
                DlgBase<DlgRealArenaResult, DlgRealArenaResultBehaviour>.singleton.SetOnlinelArenaResult(false, msg.m_dwPKValue, msg.m_dwWinCount, msg.m_dwLoseCount, 0);
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }
            

            // Switches to ShowResultStage with a two-second wait, which also stops
            // UpdateActionMode and its resend loop.
            ChangeToShowResultMode();
        }

        /// <summary>
        /// Reports the NPC match outcome, tagged with the second count recorded when the match
        /// started.
        /// </summary>
        private void SendMsgReqEndOnlineArenaNpcMode(bool bWin)
        {
            client.protocol.PtcC2GReq_OnlineArenaNPC msg = new client.protocol.PtcC2GReq_OnlineArenaNPC();
            msg.m_bIsWin = bWin;
            msg.m_dwTimeStamp = m_MatchStartTime;
            Client.Instance.Network.Send(msg);
        }

        // C2G 客户端胜利后通知服务端竞技场结束
        public void SendMsgReqEndOnlineArena()
        {
            client.protocol.PtcC2GReq_EndOnlineArena msg = new client.protocol.PtcC2GReq_EndOnlineArena();
            Client.Instance.Network.Send(msg);

            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }

        //G2P 玩家退出竞技场，需要做过图流程
        public void OnMsgServerOnlineArenaEndAfterChangeMap(client.protocol.PtcG2CRes_EndOnlineArena msg)
        {
            if (msg == null)
            {
                return;
            }
            //恢复玩家竞技场前属性，如果临时属性没有恢复，在竞技场出现问题

            PlayerRole.Instance.SetAttr((int)Player.Attribute.OffsetFightPower, m_BackUpFightPower);
            PlayerRole.Instance.SetAttr((int)Player.Attribute.OffsetMaxHP, m_BackUpMaxHP);

            PlayerRole.Instance.ServerName = string.Empty;
            PlayerRole.Instance.ShowServerName = false;

            PlayerRole.Instance.ResetHpMaxValue(m_BackUpMaxHP);
            PlayerRole.Instance.ResetHpValue(m_BackUpMaxHP);

            Reset();

            // Hands a new empty leave message to the shared path for returning to the main city.
            Ectype.Instance.OnReturnMainCityAfterChangeMap(new client.protocol.PtcG2CRes_LeaveEctype());
        }



        // XG2C 竞技场每层同步，竞技场在战斗时的坐标同步
        public void OnMsgServerOnlineArenaSync(client.protocol.PtcXG2CNtf_SyncPosHP msg)
        {
            if (msg == null)
            {
                return;
            }
            if (!m_bInOnlineArena)
            {
                // 已经退出战斗关
                return;
            }

            m_lastRecvMsgTime = Time.realtimeSinceStartup;

            // 需要更新相应血量： 1.播放掉血动画 2.
            // 自己掉血
            int myOffset = (int)(PlayerRole.Instance.Hp - msg.m_dwHP);
            if (myOffset > 0)
            {
                if (m_PKPlayer != null)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(DlgFlyText.PlayerHurtColor + myOffset.ToString(),
                        PlayerRole.Instance,
                        DlgFlyText.enumFlyTextType.eFlyTextType_Damage,
                        (m_PKPlayer.Pos.x < PlayerRole.Instance.Pos.x));
                }
            }
            PlayerRole.Instance.Hp = msg.m_dwHP;
            DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.Refresh(PlayerRole.Instance);

            // 设置玩家Hp
            if (m_PKPlayer != null)
            {
                m_PKPlayer.Hp = msg.m_dwTargetHP;
                DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.Refresh(m_PKPlayer);

                
                // 移动，传送立刻验证坐标

                Vector3 lastPos = m_PKPlayer.Pos;
                // The distance is measured on the ground plane, where the message's Y maps to
                // world z. For example, from (0,0) to a target at (3,4) the distance is 5. Above
                // SyncArenaPlayerDistance the opponent turns and is placed directly. Above 0.1 it
                // walks there with MoveTo. At 0.1 or less it stays put.
                float offSet = (float)System.Math.Sqrt((lastPos.x - msg.m_fTargetPosX) * (lastPos.x - msg.m_fTargetPosX) + 
                    (lastPos.z - msg.m_fTargetPosY) * (lastPos.z - msg.m_fTargetPosY)) ;

                if (offSet > GameConfig.Instance.SyncArenaPlayerDistance)
                {
                    // 传送
                    m_PKPlayer.SetFaceDirection(msg.m_fTargetPosX, m_PKPlayer.Pos.x);
                    m_PKPlayer.VerifyPos(msg.m_fTargetPosX, msg.m_fTargetPosY);
                }
                else if (offSet > 0.1f)
                {
                    // 移动
                    m_PKPlayer.MoveTo(new Vector3(msg.m_fTargetPosX, 0.0f, msg.m_fTargetPosY));
                }
            }

            // The server's remaining time is taken only during ActionStage, so the local prepare
            // and result countdowns are not overwritten.
            if (InActionStage())
            {
                m_ArenaLeftTime = msg.m_dwLeftTime;
            }
        }

        /// <summary>
        /// 根据自己是左边还是右边玩家, 1p是左边，2p是右边
        /// </summary>
        public void SetUIState()
        {
            if (m_bInOnlineArena)
            {
                DlgBase<DlgMe, DlgMeBehaviour>.singleton.SetVisible(false);
                if (m_PlayerRolePos == 1)
                {
                    if (m_PKPlayer != null)
                    {
                        DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(m_PKPlayer);
                    }
                    if (m_PKNpc != null)
                    {
                        DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(m_PKNpc);
                    }
                    DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(PlayerRole.Instance);
                }
                else
                {
                    DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(PlayerRole.Instance);
                    if (m_PKPlayer != null)
                    {
                        DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(m_PKPlayer);
                    }
                    if (m_PKNpc != null)
                    {
                        DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(m_PKNpc);
                    }
                }
            }

        }

        /// <summary>
        /// Setting the mode to None and the flag to false stops Update and the sync handler. It
        /// also hides the arena panels, but it neither restores attributes nor calls Reset.
        /// </summary>
        public void ClearAllUI()
        {
            this.m_CurrArenaMode = ArenaMode.None;
            m_bInOnlineArena = false;
            DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgRealArenaResult, DlgRealArenaResultBehaviour>.singleton.SetVisible(false);
        }

        private void ChangeMap()
        {
            // Builds a change-map message on the client and passes it straight to the handler used
            // for server messages, so no network round trip takes place. The seed comes from
            // Random.value, which lies in [0,1], scaled to 0 to 1000. The player number picks the
            // spawn point and the entry direction.
            client.protocol.PtcG2CNtf_ChangeMap msg = new client.protocol.PtcG2CNtf_ChangeMap();
            msg.m_dwID = (uint)this.OnlineArenaConfig.MapID;   // 配置表中对应的ID
            msg.m_bIsDevil = false;
            msg.m_wMagicValue = (ushort)this.OnlineArenaConfig.DefaultMagic;     // 魔气默认值
            msg.m_dwRandomSeed = (uint)(Random.value * 1000);

            DataWorldmap map = DataWorldmapManager.Instance.GetDataByMapId(this.OnlineArenaConfig.MapID);

            if (m_PlayerRolePos == 1)
            {
                msg.m_fPosX = this.OnlineArenaConfig.Pos_1p[0];
                msg.m_fPosY = this.OnlineArenaConfig.Pos_1p[1];
                msg.m_btDir = 1;        // 玩家进入方向， 1左边，2右边
            }
            else
            {
                msg.m_fPosX = this.OnlineArenaConfig.Pos_2p[0];
                msg.m_fPosY = this.OnlineArenaConfig.Pos_2p[1];
                msg.m_btDir = 2;        // 玩家进入方向， 1左边，2右边
            }

            MsgHandler.Instance.OnMsgServerChangeMap(msg);
        }


        public void OnMsgServerOnlineArenaAwardState(client.protocol.PtcG2CRes_OnlineArenaRewardInfo msg)
        {
            // Passes the reward list straight to the award dialog.
            DlgBase<DlgRealArenaAward, DlgRealArenaAwardBehaviour>.singleton.ShowInfo(msg.m_oVecRewardList);
        }

        public void OnMsgServerOnlineArenaBuyCount(client.protocol.PtcG2CRes_BuyOnlineArenaCount msg)
        {
            if (msg == null)
            {                
                return;
            }
            // Result 0 stores the new remaining count and redraws the dialog only when it is
            // visible. Each listed nonzero code shows its own text, and any other code shows the
            // generic error and is logged.
            if (msg.m_wResult == 0)
            {
                DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.BuyOneMatchCountInfo((byte)msg.m_wCountLeft);
                if (DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton.Refresh();
                }
            }
            else if (msg.m_wResult == 311)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_No_Charge_Count"));
            }
            else if (msg.m_wResult == 4)
            {
                ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
            }
            else if (msg.m_wResult == 313)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_NoNeedBuy"));
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                MyDebuger.Log("Error PtcG2CRes_BuyOnlineArenaCount:" + msg.m_wResult.ToString());
            }
           
        }


        public void OnMsgServerOnlineArenaReconnect(client.protocol.PtcXG2CRes_ReconnectOnlineArena msg)
        {
            // Rebuilds a match that is already running. It copies the fighter stats the same way
            // the match handler does, then enters the arena, and then overrides the mode, the
            // remaining time, the positions and the pending HP values.
            if (msg == null)
            {
                return;
            }

            if (msg.m_wResult == 0)
            {
                Reset();

                for (int i = 0; i < msg.m_oVecFighter.Count; ++i)
                {
                    if (msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwRoleID == PlayerRole.Instance.Id)
                    {
                        // 设置玩家的数值
                        PlayerRole.Instance.ResetPlayerKeyValue();
                        PlayerRole.Instance.HurtAttack = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwAttack;
                        PlayerRole.Instance.HurtDefense = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDef;
                        PlayerRole.Instance.HurtDestroy = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwBreak;
                        PlayerRole.Instance.HurtDodge = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDodge;
                        PlayerRole.Instance.HurtHit = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHitOdds;
                        PlayerRole.Instance.HurtMaxHP = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP;
                        PlayerRole.Instance.HurtCriticalOdds = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCrit;
                        PlayerRole.Instance.HurtCriticalOddsSub = (int)msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCritSub;

                        m_BackUpFightPower = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower);
                        m_BackUpMaxHP = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetMaxHP);

                        PlayerRole.Instance.SetAttr((int)Player.Attribute.OffsetFightPower, msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwFightPower);
                        PlayerRole.Instance.SetAttr((int)Player.Attribute.OffsetMaxHP, msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP);
                        PlayerRole.Instance.ResetHpMaxValue(msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP);
                        PlayerRole.Instance.ResetHpValue(msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP);
                        PlayerRole.Instance.m_RangeSkillDamageValue = 0;

                        m_PlayerRolePos = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btPlayerNum;

                        m_PlayerRoleServerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwServerID;
                    }
                    else
                    {
                        this.m_PKPlayerFightPower = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwFightPower;
                        this.m_PKPlayerMaxHP = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHP;
                        this.m_PKPlayerAttack = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwAttack;
                        this.m_PKPlayerDefense = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDef;
                        this.m_PKPlayerBreak = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwBreak;
                        this.m_PKPlayerHitOdds = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwHitOdds;
                        this.m_PKPlayerDodge = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwDodge;
                        this.m_PKPlayerCrit = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCrit;
                        this.m_PKPlayerCritSub = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwCritSub;
                        Define.GetStringFromOctets(msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_strName, ref m_PKPlayerName);
                        this.m_PKPlayerProfession = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btProfession;
                        this.m_PKPlayerLevel = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btLevel;
                        this.m_PKPlayerServerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwServerID;
                        this.m_PKPlayerDressID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_wDressID;
                        this.m_PKPlayerID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_dwRoleID;
                        this.m_PKPlayerVIPLevel = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btVIPLevel;
                        this.m_PKPlayerTitle = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btTitle;
                        this.m_PKCorpseDemonID = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btImpCsvID;
                        this.m_PKCorpseDemonLevel = msg.m_oVecFighter[i].m_oOnlineArenaFighter.m_btImpLevel;
                        this.m_PKPlayerPassiveSkill = new List<client.protocol.ClientSkillData>(msg.m_oVecFighter[i].m_oVecPassiveSkill.ToArray());
                    }
                }


                this.ClientEnterOnlineArena();      // 进入状态
                // This has to follow ClientEnterOnlineArena, which sets InitStage. Otherwise the
                // reconnect would replay the placement and prepare countdown.
                m_CurrArenaMode = ArenaMode.JumpIntoStage;      // 重连的特殊状态
                m_ArenaLeftTime = msg.m_dwLeftTime;     // 重连使用剩余的时间
                // Positions are set directly from the message, and UpdateJumpIntoStage passes them
                // through VerifyPos on the next frame.
                PlayerRole.Instance.Pos = new Vector3(msg.m_fSelfPosX, PlayerRole.Instance.Pos.y, msg.m_fSelfPosY);
                if (m_PKNpc != null)
                {
                    m_PKNpc.Pos = new Vector3(msg.m_fOtherPosX, m_PKNpc.Pos.y, msg.m_fOtherPosY);
                }
                if (m_PKPlayer != null)
                {
                    m_PKPlayer.Pos = new Vector3(msg.m_fOtherPosX, m_PKPlayer.Pos.y, msg.m_fOtherPosY);
                }

                // These HP values are stored rather than applied, and UpdateJumpIntoStage writes
                // them to the fighters.
                m_JumpSelfHp = msg.m_dwSelfHP;
                m_JumpOtherHp = msg.m_dwOtherHP;
            }
            else if (msg.m_wResult == 1)
            {
                // 已经过了这个界面
                if (DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton.IsVisible())
                {
                    // Result 1 only hides the VS dialog if it is still open.
                    DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton.SetVisible(false);
                }
            }
            else
            {
                // 未知错误
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                MyDebuger.Log("Error PtcXG2CRes_ReconnectOnlineArena:" + msg.m_wResult.ToString());
            }
        }

        /// <summary>
        /// Called every frame. It does nothing outside the arena or while the map loading dialog is
        /// visible, and because the countdown decrement sits at the end, the countdown also pauses
        /// during loading.
        /// </summary>
        public void Update()
        {
            if (!m_bInOnlineArena)
            {
                return;
            }

            if (DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
            {
                // 如果正在过图，不发送心跳和更新状态
                return;
            }

            // For example, at Time.time 10.0 with the last heartbeat at 6.9 the gap is 3.1, so a
            // heartbeat is sent and the timer moves to 10.0.
            if (Time.time - m_ArenaHeartBeatTime > 3.0f)
            {
                Client.Instance.Network.Send(new client.protocol.PtcC2GReq_HeartBeatForCheck());
                m_ArenaHeartBeatTime = Time.time;
            }

            // The named scene object is searched for on every frame until it is found, and is then
            // deactivated once.
            if (m_ExitObject == null)
            {
                m_ExitObject = GameObject.Find("chuansongdian");
                if (m_ExitObject != null)
                {
                    m_ExitObject.SetActive(false);
                }
            }

            switch (m_CurrArenaMode)
            {
                case ArenaMode.JumpIntoStage:
                    UpdateJumpIntoStage();
                    break;
                case ArenaMode.InitStage:
                    UpdateInitStage();
                    break;
                case ArenaMode.PrepareStage:
                    UpdatePrepareMode();
                    break;
                case ArenaMode.ActionStage:
                    UpdateActionMode();
                    break;
                case ArenaMode.ShowResultStage:
                    UpdateShowResultMode();
                    break;
                case ArenaMode.LeaveStage:
                    UpdateLeaveMode();
                    break;
                default:
                    break;
            }

            // 统一更新，方便统一计算
            m_ArenaLeftTime -= Time.deltaTime;
            if (m_ArenaLeftTime <= 0)
            {
                m_ArenaLeftTime = 0;
            }
        }


        // 状态方法

        private void UpdateInitStage()
        {
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(true);
            DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.singleton.SetVisible(false);
            DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetVisible(false);
            if (m_PlayerRolePos == 1)
            {
                PlayerRole.Instance.VerifyPos(this.OnlineArenaConfig.Pos_1p[0], this.OnlineArenaConfig.Pos_1p[1]);
                // The first argument is the x to face and the second is the fighter's own x, so
                // each side faces the opposite spawn point.
                PlayerRole.Instance.SetFaceDirection(this.OnlineArenaConfig.Pos_2p[0], this.OnlineArenaConfig.Pos_1p[0]);

                if (m_PKPlayer != null)
                {
                    m_PKPlayer.VerifyPos(this.OnlineArenaConfig.Pos_2p[0], this.OnlineArenaConfig.Pos_2p[1]);
                    m_PKPlayer.SetFaceDirection(this.OnlineArenaConfig.Pos_1p[0], this.OnlineArenaConfig.Pos_2p[0]);
                }
                if (m_PKNpc != null)
                {
                    m_PKNpc.VerifyPos(this.OnlineArenaConfig.Pos_2p[0], this.OnlineArenaConfig.Pos_2p[1]);
                    m_PKNpc.SetFaceDirection(this.OnlineArenaConfig.Pos_1p[0], this.OnlineArenaConfig.Pos_2p[0]);
                }
            }
            else
            {
                PlayerRole.Instance.VerifyPos(this.OnlineArenaConfig.Pos_2p[0], this.OnlineArenaConfig.Pos_2p[1]);
                PlayerRole.Instance.SetFaceDirection(this.OnlineArenaConfig.Pos_1p[0], this.OnlineArenaConfig.Pos_2p[0]);

                if (m_PKPlayer != null)
                {
                    m_PKPlayer.VerifyPos(this.OnlineArenaConfig.Pos_1p[0], this.OnlineArenaConfig.Pos_1p[1]);
                    m_PKPlayer.SetFaceDirection(this.OnlineArenaConfig.Pos_2p[0], this.OnlineArenaConfig.Pos_1p[0]);
                }
                if (m_PKNpc != null)
                {
                    m_PKNpc.VerifyPos(this.OnlineArenaConfig.Pos_1p[0], this.OnlineArenaConfig.Pos_1p[1]);
                    m_PKNpc.SetFaceDirection(this.OnlineArenaConfig.Pos_2p[0], this.OnlineArenaConfig.Pos_1p[0]);
                }
            }

            // The cast drops the fraction, so 123.7 seconds is stored as 123.
            m_MatchStartTime = (uint)Time.realtimeSinceStartup;
            m_CurrArenaMode = ArenaMode.PrepareStage;
            m_ArenaLeftTime = 2.0f;
            // HP is refilled from HpMax, which the match handler has already set to the arena HP.
            PlayerRole.Instance.ResetHpValue(PlayerRole.Instance.HpMax);
            if (m_PKPlayer != null)
            {
                m_PKPlayer.Hp = m_PKPlayer.HpMax;
            }
            if (m_PKNpc != null)
            {
                m_PKNpc.Hp = m_PKNpc.HpMax;
            }
            PlayerRole.Instance.MagicValue = (ushort)(this.OnlineArenaConfig.DefaultMagic);
            if (m_PKPlayer != null)
            {
                m_PKPlayer.MagicValue = (ushort)(this.OnlineArenaConfig.DefaultMagic);
            }
            if (m_PKNpc != null)
            {
                m_PKNpc.MagicValue = (ushort)(this.OnlineArenaConfig.DefaultMagic);
            }
        }

        private void UpdateJumpIntoStage()
        {
            // 重连的特俗状态
            PlayerRole.Instance.VerifyPos(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z);
            if (m_PKPlayer != null)
            {
               m_PKPlayer.VerifyPos(m_PKPlayer.Pos.x, m_PKPlayer.Pos.z);
            }
            if (m_PKNpc != null)
            {
                m_PKNpc.VerifyPos(m_PKNpc.Pos.x, m_PKNpc.Pos.z);
            }

            // 修改状态
            m_CurrArenaMode = ArenaMode.ActionStage;
            PlayerRole.Instance.ResetHpValue(m_JumpSelfHp);
            if (m_PKPlayer != null)
            {
                m_PKPlayer.Hp = m_JumpOtherHp;
            }
            if (m_PKNpc != null)
            {
                m_PKNpc.Hp = m_JumpOtherHp;
            }
            PlayerRole.Instance.MagicValue = OnlineArenaConfig.DefaultMagic;
            if (m_PKPlayer != null)
            {
                m_PKPlayer.MagicValue = OnlineArenaConfig.DefaultMagic;
            }
            if (m_PKNpc != null)
            {
                m_PKNpc.MagicValue = OnlineArenaConfig.DefaultMagic;
            }
            if (m_PKNpc != null)
            {
                m_PKNpc.InitializeFSM();
            }
        }

        private void UpdatePrepareMode()
        {
            // Waits until the clamped countdown reaches 0. It then starts the battle clock from
            // BattleTime, starts the NPC's state machine and shows both joysticks again.
            if (m_ArenaLeftTime <= 0.0f)
            {
                m_ArenaLeftTime = OnlineArenaConfig.BattleTime;
                m_CurrArenaMode = ArenaMode.ActionStage;
                if (m_PKNpc != null)
                {
                    m_PKNpc.InitializeFSM();
                }

                DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.singleton.SetVisible(true);
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetVisible(true);
            }
        }

        private void UpdateActionMode()
        {
            // In NPC mode the client decides the outcome. When time runs out, the win flag is true
            // only if our HP is strictly greater than the NPC's, so 500 against 500 counts as a
            // loss. The first report is sent once, and after that a resend happens every two
            // seconds until the result handler moves the mode away.
            if (m_OnlineArenaNPCMode && m_PKNpc != null)
            {
                if (m_ArenaLeftTime == 0.0f)
                {
                    if (!m_HaveSendMsg)
                    {
                        this.SendMsgReqEndOnlineArenaNpcMode(PlayerRole.Instance.Hp > m_PKNpc.Hp);
                        // The receive time is set to the moment of sending, so the two-second wait
                        // counts from this report.
                        m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        m_HaveSendMsg = true;
                    }

                    if (m_lastRecvMsgTime != 0.0f && Time.realtimeSinceStartup - m_lastRecvMsgTime > 2.0f) // 2s 收不到竞技场返回重发 
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Network_Reconnect"));

                        if (!Client.Instance.Network.IsConnected())
                        {
                            // 断线重连                        
                            Client.Instance.Network.ManuallyReconnect();
                        }

                        m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.SendMsgReqEndOnlineArenaNpcMode(PlayerRole.Instance.Hp > m_PKNpc.Hp);
                        m_HaveSendMsg = true;
                    }
                }
                else
                {
                    // Our role's death is checked before the NPC's, so if both reach 0 on the same
                    // frame the report is a loss.
                    if (PlayerRole.Instance.Hp <= 0)
                    {
                        if (!m_HaveSendMsg)
                        {
                            DeadEvent evt = new DeadEvent();
                            PlayerRole.Instance.PushEvent(evt);
                            this.SendMsgReqEndOnlineArenaNpcMode(false);
                            m_lastRecvMsgTime = Time.realtimeSinceStartup;
                            m_HaveSendMsg = true;
                        }
                        
                        if (m_lastRecvMsgTime != 0.0f && Time.realtimeSinceStartup - m_lastRecvMsgTime > 2.0f) // 2s 收不到竞技场返回重发 
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Network_Reconnect"));
                           
                            if (!Client.Instance.Network.IsConnected())
                            {
                                // 断线重连                        
                                Client.Instance.Network.ManuallyReconnect();
                            }

                            this.SendMsgReqEndOnlineArenaNpcMode(false);
                            m_lastRecvMsgTime = Time.realtimeSinceStartup;
                            m_HaveSendMsg = true;
                        }
                    }
                    else if (m_PKNpc.Hp <= 0)
                    {
                        if (!m_HaveSendMsg)
                        {
                            DeadEvent evt = new DeadEvent();
                            m_PKNpc.PushEvent(evt);
                            this.SendMsgReqEndOnlineArenaNpcMode(true);
                            m_lastRecvMsgTime = Time.realtimeSinceStartup;
                            m_HaveSendMsg = true;
                        }

                        if (m_lastRecvMsgTime != 0.0f && Time.realtimeSinceStartup - m_lastRecvMsgTime > 2.0f) // 2s 收不到竞技场返回重发 
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Network_Reconnect"));
                            
                            if (!Client.Instance.Network.IsConnected())
                            {
                                // 断线重连                        
                                Client.Instance.Network.ManuallyReconnect();
                            }

                            m_lastRecvMsgTime = Time.realtimeSinceStartup;
                            this.SendMsgReqEndOnlineArenaNpcMode(true);
                            m_HaveSendMsg = true;
                        }
                    }
                }
            }
            else
            {
                if ((Time.realtimeSinceStartup - m_lastSendMsgTime) > 0.5f)
                {
                    // Against a player, our position and the range-skill damage gathered since the
                    // last send go out at most every half second, and both damage counters are
                    // then zeroed. Because the send time starts at 0, the first frame of
                    // ActionStage sends at once.
                    int targetDamage = 0;
                    int selfDamage = 0;
                    selfDamage = PlayerRole.Instance.m_RangeSkillDamageValue;
                    targetDamage = m_PKPlayer.m_RangeSkillDamageValue;
                    client.protocol.PtcC2XGReq_SyncPosDamage msg = new client.protocol.PtcC2XGReq_SyncPosDamage();
                    msg.m_fPosX = PlayerRole.Instance.Pos.x;
                    msg.m_fPosY = PlayerRole.Instance.Pos.z;
                    msg.m_nTargetDamage = targetDamage;
                    msg.m_nSelfDamage = selfDamage;
                    Client.Instance.Network.Send(msg);

                    PlayerRole.Instance.m_RangeSkillDamageValue = 0;
                    m_PKPlayer.m_RangeSkillDamageValue = 0;

                    m_lastSendMsgTime = Time.realtimeSinceStartup;
                }

                // The timeout only applies once the first sync has been received. After it fires
                // the receive time is refreshed, so the notice repeats at most every two seconds.
                if (m_lastRecvMsgTime != 0.0f && Time.realtimeSinceStartup - m_lastRecvMsgTime > 2.0f) // 2s 收不到竞技场返回重连 
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Network_Reconnect"));
                    
                    if (!Client.Instance.Network.IsConnected())
                    {
                        // 断线重连                        
                        Client.Instance.Network.ManuallyReconnect();
                    }
                    
                    m_lastRecvMsgTime = Time.realtimeSinceStartup;
                }
            }
        }

        private void ChangeToShowResultMode()
        {
            // Gives the result stage two seconds before the result dialog appears.
            m_CurrArenaMode = ArenaMode.ShowResultStage;
            m_ArenaLeftTime = 2.0f;
        }

        private void UpdateShowResultMode()
        {
            // Once the two seconds run out, it hides the countdown, shows the result dialog and
            // enters LeaveStage with 15 seconds on the clock.
            if (m_ArenaLeftTime == 0.0f)
            {
                DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgRealArenaResult, DlgRealArenaResultBehaviour>.singleton.SetVisible(true);
                m_CurrArenaMode = ArenaMode.LeaveStage;
                m_ArenaLeftTime = 15.0f;
            }
        }

        private void UpdateLeaveMode()
        {
        }
    }
}
