/*
 * Holds the state of the single dungeon run the client is in: config rows, the ordered rooms built
 * from the config's room IDs, the current room index, ground loot packs, revive and HP-restore
 * counts, and the team list. Server replies arrive through the OnMsg/OnEctype handlers, which
 * mostly set flags, fill dialogs or switch rooms. The per-frame Update then acts on those flags:
 * it shows pause, leave, fail, win and reward-card dialogs and sends heartbeat, pause and
 * next-room requests. A run starts with Release, ClientEnterEctype, Reset and SetEctypeID, in that
 * order, and ends through PlayerRoleLeaveEctypeToMainCity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.Common;
using Game.Data;
using Game.UI;
using client.protocol;
using log4net;

namespace Game.Logic
{
    /// <summary>
    /// 副本数据类，用于管理整个副本信息
    /// 用于生成副本场景显示
    /// </summary>
    internal sealed class Ectype
    {
        /// <summary>
        /// Shared logger for the class, used for debug traces of the enter result and of each drawn
        /// reward card.
        /// </summary>
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Ectype));

        #region 变量

        /// <summary>
        /// 上次向UI显示说我是在选择的章节里和难度
        /// </summary>
        public int m_SignChapterID = -1;
        /// <summary>
        /// The three sign fields start at -1, and Reset puts them back to -1. Within this class
        /// they are only reset; other code fills them.
        /// </summary>
        public int m_SignLevelID = -1;
        public int m_SignModeID = -1;

        /// <summary>
        /// 副本中拾取的道具包
        /// </summary>
        private List<DropPack> m_PickedPacks = new List<DropPack>();

        /// <summary>
        /// 房间列表
        /// </summary>
        private List<Room> m_Rooms = new List<Room>();

        /// <summary>
        /// 副本中所有房间的ID列表
        /// </summary>
        private List<int> m_RoomIDs = new List<int>();

        /// <summary>
        /// 当前房间索引
        /// </summary>
        private int m_CurrentRoomIndex = -1;

        /// <summary>
        /// 复活限制次数
        /// </summary>
        private int m_ReliveTime = -1;

        /// <summary>
        /// Free HP-restore uses left in this run. SetEctypeID and the death-dialog branch of Update
        /// load it from Data.FreeRestoreTimes, and RestoreHpWithItem spends it before any VIP use.
        /// </summary>
        public int m_FreeRestoreTimes;
        /// <summary>
        /// VIP HP-restore uses left. It is loaded from VipData.RestoreTimes only when the config
        /// allows VIP restore, and otherwise set to 0 in SetEctypeID. RestoreHpWithItem spends it
        /// only after the free uses reach 0.
        /// </summary>
        public int m_VipRestoreTimes;
        /// <summary>
        /// Copied from Data.CanVIPRestore. It decides whether the VIP restore count is loaded at
        /// all.
        /// </summary>
        public bool m_CanVIPRestore;

        //从副本里获得奖励
        public List<EctypeDouble> EctypeAwardDouble = new List<EctypeDouble>();

        //无限恶魔状态
        public UnlimitDevilInfo IsUnlimitDevil = new UnlimitDevilInfo();
        
        /// <summary>
        /// Latch that keeps the death branch of Update from opening the revive dialog again on
        /// every frame while the role stays dead. Within this class only Reset clears it.
        /// </summary>
        public bool m_bShowingDeadDlg = false;

        /// <summary>
        /// Request flag. The next Update shows the leave-or-stay box with the configured countdown,
        /// then clears the flag, so each request shows the box once.
        /// </summary>
        public bool m_bShowLeaveDlg = false;

        /// <summary>
        /// Request flag for the pause box. Update sends one pause request and shows the box, then
        /// clears it; PauseHandle clears it again when the box is answered.
        /// </summary>
        public bool m_bPauseDlg = false;
        /// <summary>
        /// True from the moment Update shows the pause box until PauseHandle runs.
        /// </summary>
        public bool m_bPauseDlgIsShowing = false;

        /// <summary>
        /// Marks a single-player run. It suppresses the devil-change message to the server and
        /// selects the special death handling in Update. Reset clears it.
        /// </summary>
        public bool m_bSingleEctype = false;  //是单人副本吗

        /// <summary>
        /// Items reported by a successful end message. OnMsgEctypeEnd clears the list first on
        /// every end message, so after a failure it stays empty.
        /// </summary>
        public List<ClientItemBrief> m_AwardItems = new List<ClientItemBrief>();

        /// <summary>
        /// Players counted as in the run. AddPlayer keeps entries unique, and every room switch
        /// adds the local role again.
        /// </summary>
        public List<Player> PlayerList = new List<Player>();

        /// <summary>
        /// Time.time of the last heartbeat sent. Update sends the next one only when more than 3
        /// seconds have passed since this stamp.
        /// </summary>
        private float m_EctypeHeartBeatTime = 0;

        /// <summary>
        /// Config row for the current ectype. It is null before entry and after Release, and then
        /// every getter below falls back to 0 or null.
        /// </summary>
        private DataEctype Data;
        /// <summary>
        /// Config row for the player's VIP level, fetched at entry. The death branch of Update
        /// reloads the VIP restore count from it.
        /// </summary>
        private DataViprestore VipData;
        /// <summary>
        /// Config row for the player's level at entry. It gives the experience per action point
        /// that GetLevelAwardExp uses.
        /// </summary>
        private DataLeveladdexp levelExpData;

        /// <summary>
        /// Outcome flags for a multiplayer run. The death check in Update runs only while both are
        /// false, along with the two SingleEctype flags.
        /// </summary>
        private bool m_EctypeFail = false;
        private bool m_EctypeSucceed = false;
        /// <summary>
        /// 本次进入的副本ID
        /// </summary>
        private int m_EctypeID = -1;

        /// <summary>
        /// Run countdown in seconds. It starts from Data.FailTime, loses Time.deltaTime every
        /// Update, and is overwritten whenever the server reports the used time.
        /// </summary>
        private float m_EctypeRemainTime;

        /// <summary>
        /// Stored from the end message and passed to the relic-treasure award dialog.
        /// </summary>
        private bool m_bSameGuild;
        /// <summary>
        /// Kill count from the end message, passed to the guild result dialog.
        /// </summary>
        private byte m_btKillMonsterNum;

        /// <summary>
        /// Single instance, created once by the static constructor and exposed through Instance.
        /// </summary>
        private static readonly Ectype m_Instance;

        #endregion 变量

        #region 属性

        /// <summary>
        /// 本次进入的副本ID
        /// </summary>
        public int EctypeID
        {
            get { return m_EctypeID; }
        }

        /// <summary>
        /// 可以复活的总时间
        /// </summary>
        public int ReliveTime
        {
            get{return m_ReliveTime;}
            set{m_ReliveTime = value;}
        }

        /// <summary>
        /// 实角色进入副本之后用的时间
        /// </summary>
        public float EctypeUsedTime
        { 
            // Seconds the player has spent in the run. Update adds frame time only while the
            // loading screen is hidden, and OnMsgEctypeUsedTime replaces it with the server's
            // count.
            get; 
            set; 
        }

        //扫荡失败返回信息
        private UInt16 m_SweepFailResult;

        /// <summary>
        /// Failure code from the last end message. Update uses it to choose between the timeout
        /// dialog and the death-limit dialog, and Reset returns it to success.
        /// </summary>
        private EMsgResult m_EctypeFailResult = EMsgResult.WM_MSG_RESULT_SUCCESS;

        #endregion 属性

        #region 方法 公共/接口

        /// <summary>
        /// Loads the config rows for the ectype and for the player's current VIP and level, then
        /// sets revive and restore counts and clears every outcome flag. An ID of 0 or below leaves
        /// all state untouched. OnEctypeStartAfterChangeMap calls this after ClientEnterEctype and
        /// Reset, which already loaded the same rows; the restore counts and the outcome flags are
        /// set only here.
        /// </summary>
        public void SetEctypeID(int EctypeID)
        {
            if (EctypeID > 0)
            {
                m_EctypeID = EctypeID;
                Data = DataEctypeManager.Instance.GetDataByEctypeID(EctypeID);

                VipData = DataViprestoreManager.Instance.GetDataByVIPLv(PlayerRole.Instance.VipLv);

                levelExpData = DataLeveladdexpManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                
                if (null != Data)
                {
                    // Revive limit for this run. It is passed to the revive dialog as the number
                    // of revives allowed.
                    m_ReliveTime = Data.ReviveLimit;

                    m_FreeRestoreTimes = Data.FreeRestoreTimes;
                    // With no VIP restore the icon depends on free uses alone. The VIP branch
                    // below replaces this decision with the combined total.
                    if (Data.FreeRestoreTimes > 0)
                    {
                        CanShowHPRestoreIcon = true;
                    }
                    else
                    {
                        CanShowHPRestoreIcon = false;
                    }
                    m_CanVIPRestore = Data.CanVIPRestore;
                    if (m_CanVIPRestore)
                    {
                        m_VipRestoreTimes = VipData.RestoreTimes;

                        // Free and VIP uses are added together. For example, 0 free and 2 VIP
                        // gives 2 > 0, so the icon shows; 0 and 0 hides it.
                        if (Data.FreeRestoreTimes + VipData.RestoreTimes > 0)
                        {
                            CanShowHPRestoreIcon = true;
                        }
                        else
                        {
                            CanShowHPRestoreIcon = false;
                        }
                    }
                    else
                    {
                        m_VipRestoreTimes = 0;
                    }
                    DlgJoyStick2Dynamic.singleton.Reset();

                    // The entry dialog is given the same config row this class uses.
                    DlgEctypeEntry.singleton.EctypeData = Data;
                }

                // Outcome flags for both multiplayer and single runs are cleared, so the death
                // check in Update can fire again in the new run.
                m_EctypeFail = false;
                m_EctypeSucceed = false;

                SingleEctype.Instance.SingleEctypeFail = false;
                SingleEctype.Instance.SingleEctypeSucceed = false;
            }
        }
        /// <summary>
        /// 通常一个副本里有若干章节，CanShowHPRestoreIcon
        /// 就是说本章节是否有免费恢复次数和金币恢复次数，
        /// 这些信息在拾取界面通常都是要提示出来的
        /// </summary>
        public bool CanShowHPRestoreIcon
        {
            // Only SetEctypeID sets this, once per entry; later restores do not change it.
            get; 
            private set;
        } 

        /// <summary>
        /// Set by a successful normal end message. Update shows the win dialog once the loading
        /// screen is hidden, then clears the flag.
        /// </summary>
        public bool m_CanShowDlg { get; set; }
        /// <summary>
        /// Set by a failed normal end message. The next Update shows the timeout or death-limit
        /// dialog, then hands over to the main-city notice flag.
        /// </summary>
        public bool CanShowEctypeFailDlg { get; set; }
        /// <summary>
        /// When set, the next Update sends one next-room request and clears it.
        /// </summary>
        public bool CanShowRoomPass { get; set; }
        /// <summary>
        /// When set, the next Update opens the reward-card dialog for the current ectype ID and
        /// clears it. Returning to the main city also clears it.
        /// </summary>
        public bool CanShowDrawAwardCardDlg { get; set; }
        /// <summary>
        /// Set after the fail dialog is shown. It waits until the UI is in the main city, then
        /// Update shows the end dialog once.
        /// </summary>
        public bool CanShowEctypeFailNoticeDlg { get; set; }

        //跨服宝物争夺副本相关
        public bool CanShowGuildEctypeEndDlg { get; set; }
        /// <summary>
        /// Relic-treasure and guild end flags. Each is consumed by Update only while the loading
        /// screen is hidden.
        /// </summary>
        public bool CanShowRelicTreasureEndDlg { get; set; }

        /// <summary>
        /// 副本后要回到的主城MapID
        /// </summary>
        public int CityMapID { get; set; }

        /// <summary>
        /// Clear time reported by a successful end message. SetEctypeTime copies it to the win
        /// dialog.
        /// </summary>
        public uint EctypeTime
        {
            get;
            set;
        }

        /// <summary>
        /// 副本剩余时间
        /// </summary>
        public int EctypeRemainTime
        {
            // The current room's own timer takes priority when a room is active and its timer is
            // non-negative; otherwise the run countdown is used. Both are truncated toward zero.
            // For example, a run countdown of 95.7 with a room timer of -1 gives 95, while a room
            // timer of 30.2 gives 30.
            get
            {
                int remaintime = (int)m_EctypeRemainTime;
                Room curRoom = GetCurrentRoom();
                if (null != curRoom && 0 <= curRoom.RemainTime)
                {
                    remaintime = (int)curRoom.RemainTime;
                }
                return remaintime;
            }
        }

        /// <summary>
        /// 加入我的队伍
        /// </summary>
        /// <param name="player"></param>
        public void AddPlayer(Player player)
        {
            // The Contains check keeps the list free of duplicates, since every room switch adds
            // the local role again.
            if (!PlayerList.Contains(player))
            {
                PlayerList.Add(player);
            }
        }

        /// <summary>
        /// 删除指定玩家
        /// </summary>
        /// <param name="player"></param>
        public void DeletePlayer(Player player)
        {
            if (PlayerList.Contains(player))
            {
                PlayerList.Remove(player);
            }
        }

        /// <summary>
        /// 删除所有队伍成员
        /// </summary>
        public void ClearAllPlayer()
        {
            PlayerList.Clear();
        }

        #endregion 接口

        #region 方法 私有

        /// <summary>
        /// 得到当前所在房间
        /// </summary>
        /// <returns></returns>
        public Room GetCurrentRoom()
        {
            // Returns null while the index is -1 (after Reset and before the first room is
            // entered) or beyond the room list, so callers must handle the null.
            if (m_CurrentRoomIndex >= 0 && m_CurrentRoomIndex < m_Rooms.Count)
            {
                return m_Rooms[m_CurrentRoomIndex];
            }
            return null;
        }

        /// <summary>
        /// 得到当前所在房间的索引值
        /// </summary>
        /// <returns></returns>
        public int GetCurrentRoomIndex()
        {
            return m_CurrentRoomIndex;
        }

        /// <summary>
        /// 获得本房间中拾取的物品列表
        /// </summary>
        public List<DropPack> GetPickedPacks()
        {
            // Returns the live list, not a copy. Changes made by the caller affect the pack loop
            // in Update.
            return m_PickedPacks;
        }

        /// <summary>
        /// This getter and the config getters below return 0 when no config row is loaded.
        /// </summary>
        public int GetIWebId()
        {
            if (null != Data)
            {
                return Data.IwebId;
            }
            return 0;
        }

        /// <summary>
        /// 副本可复活的总次数
        /// </summary>
        public int GetEctypeTotalReliveTime()
        {
            if (null != Data)
            {
                return Data.ReviveLimit;
            }
            return 0;
        }

        public int GetFailTime()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.FailTime;
        }

        public int GetSSSPassTime()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.Star3_Time;
        }

        public int GetSSSPassAwardItemID()
        {
            // SSSItem holds an [item ID, count] pair. With fewer than two entries both the ID and
            // the count getters return 0.
            if (null == Data || Data.SSSItem.Count < 2)
            {
                return 0;
            }
            return Data.SSSItem[0];
        }

        public int GetSSSPassAwardItemNum()
        {
            if (null == Data || Data.SSSItem.Count < 2)
            {
                return 0;
            }
            return Data.SSSItem[1];
        }

        public int GetSSSAwardExp()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.SSSExp;
        }

        public int GetSSSAwardMoney()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.SSSMoney;
        }

        public int GetSSSAwardGold()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.SSSGold;
        }

        public int GetFirstPassAwardItemID()
        {
            // FirstPassReward holds an [item ID, count] pair, with the same fewer-than-two rule as
            // the SSS item.
            if (null == Data || Data.FirstPassReward.Count < 2)
            {
                return 0;
            }
            return Data.FirstPassReward[0];
        }

        public int GetFirstPassAwardItemNum()
        {
            if (null == Data || Data.FirstPassReward.Count < 2)
            {
                return 0;
            }
            return Data.FirstPassReward[1];
        }

        public int GetChapter()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.Chapter;
        }

        public int GetDifficulty()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.Mode;
        }

        /// <summary>
        /// 副本消耗的体力
        /// </summary>
        public int GetActionPoint()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.CostFatigue;
        }

        /// <summary>
        /// 按等级和消耗体力计算的经验
        /// </summary>
        public int GetLevelAwardExp(int actionpoint)
        {
            // Experience is the per-action-point rate for the player's level times the points
            // given. For example, a rate of 12 with 6 points gives 72.
            if (null == levelExpData)
            {
                return 0;
            }
            return levelExpData.ExpPerAP * actionpoint;
        }

        /// <summary>
        /// 按星级得到经验奖励，其他星级为失败奖励
        /// </summary>
        public int GetAwardExp(uint star)
        {
            if (null == Data)
            {
                return 0;
            }
            // Stars 1 to 3 select the clear reward; any other value, including the 0 that the
            // timeout dialog passes, selects the fail reward.
            switch (star)
            {
                case 1:
                    return Data.ClearExp_S1;
                case 2:
                    return Data.ClearExp_S2;
                case 3:
                    return Data.ClearExp_S3;
                default:
                    return Data.FailExp;
            }
        }

        /// <summary>
        /// 按星级得到游戏币奖励，其他星级为失败奖励
        /// </summary>
        public int GetAwardMoney(uint star)
        {
            if (null == Data)
            {
                return 0;
            }
            switch (star)
            {
                case 1:
                    return Data.ClearMoney_S1;
                case 2:
                    return Data.ClearMoney_S2;
                case 3:
                    return Data.ClearMoney_S3;
                default:
                    return Data.FailMoney;
            }
        }

        /// <summary>
        /// 按星级得到金币奖励，其他星级为失败奖励
        /// </summary>
        public int GetAwardGold(uint star)
        {
            if (null == Data)
            {
                return 0;
            }
            switch (star)
            {
                case 1:
                    return Data.ClearGold_S1;
                case 2:
                    return Data.ClearGold_S2;
                case 3:
                    return Data.ClearGold_S3;
                default:
                    return Data.FailGold;
            }
        }

        /// <summary>
        /// 按星级得到道具奖励，格式为 ID=数量;ID=数量
        /// </summary>
        public List<ClientItemBrief> GetAwardItem(uint star)
        {
            // Unlike the numeric getters, this returns null both with no config and for a star
            // outside 1 to 3. An empty or "0" text gives an empty list instead. For example,
            // "1001=2;1002=5" becomes two entries: ID 1001 with count 2 and ID 1002 with count 5.
            // Every entry must be an integer pair joined by '='; otherwise the split index or
            // Convert.ToInt32 throws.
            if (null == Data)
            {
                return null;
            }

            string awardText;
            if (star == 1)
            {
                awardText = Data.ClearItem_S1;
            }
            else if (star == 2)
            {
                awardText = Data.ClearItem_S2;
            }
            else if (star == 3)
            {
                awardText = Data.ClearItem_S3;
            }
            else
            {
                return null;
            }

            List<ClientItemBrief> awardItems = new List<ClientItemBrief>();
            if (awardText != "" && awardText != "0")
            {
                foreach (string itemText in awardText.Split(';'))
                {
                    string[] pair = itemText.Split('=');
                    ClientItemBrief item = new ClientItemBrief();
                    item.m_dwItemID = (uint)Convert.ToInt32(pair[0]);
                    item.m_dwItemNum = (uint)Convert.ToInt32(pair[1]);
                    awardItems.Add(item);
                }
            }
            return awardItems;
        }

        public int GetVIPAddType()
        {
            if (null == Data)
            {
                return 0;
            }
            return Data.VIPAddType;
        }

        /// <summary>
        /// 构造(禁止)
        /// </summary>
        private Ectype() { }

        #endregion 方法

        #region 方法 公共/接口

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Forwards Init to each room. Rooms exist only after ClientEnterEctype has built them.
            for (int i = 0; i < m_Rooms.Count; i++)
            {
                m_Rooms[i].Init();
            }
        }

        /// <summary>
        /// 反初始化
        /// </summary>
        public void Release()
        {
            // Releases the rooms and loot packs, empties both room lists and drops all three
            // config rows. It leaves the current room index and the flags alone; Reset handles
            // those. Because ClientEnterEctype appends rooms, this must run before a new entry or
            // the old rooms stay in the list.
            for (int i = 0; i < m_Rooms.Count; i++)
            {
                m_Rooms[i].Release();
            }
            m_Rooms.Clear();
            m_RoomIDs.Clear();
            for (int i = 0; i < m_PickedPacks.Count; i++)
            {
                m_PickedPacks[i].Release();
            }
            m_PickedPacks.Clear();
            Data = null;
            VipData = null;
            levelExpData = null;
            m_ReliveTime = -1;
        }

        /// <summary>
        /// 下次进入准备
        /// </summary>
        public void Reset()
        {
            // Prepares for the next entry. It resets each room in place and clears every dialog
            // flag, the timers and the failure code. The current room index goes back to -1, so
            // the first room switch after entry is never mistaken for the same room.
            for (int i = 0; i < m_Rooms.Count; i++)
            {
                m_Rooms[i].Reset();
            }
            EctypeTime = 0;
            EctypeUsedTime = 0;
            m_CanShowDlg = false;
            CanShowRoomPass = false;
            CanShowDrawAwardCardDlg = false;
            CanShowEctypeFailDlg = false;
            m_bShowingDeadDlg = false;
            m_bShowLeaveDlg = false;
            m_bPauseDlg = false;
            CanShowEctypeFailNoticeDlg = false;

            CanShowGuildEctypeEndDlg = false;
            CanShowRelicTreasureEndDlg = false;

            m_EctypeFail = false;
            m_bSingleEctype = false;
            m_EctypeSucceed = false;
            m_EctypeRemainTime = 0;
            m_SweepFailResult = 0;
            m_EctypeFailResult = EMsgResult.WM_MSG_RESULT_SUCCESS;
            m_CurrentRoomIndex = -1;
            m_SignChapterID = -1;
            m_SignLevelID = -1;
            m_SignModeID = -1;
            // The devil state object is replaced rather than changed in place, so any reference
            // taken to the old object keeps its old value.
            IsUnlimitDevil = new UnlimitDevilInfo();
            IsUnlimitDevil.UnlimitDevil = false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            // Used time stops while the loading screen is visible, but the run countdown below
            // keeps falling during loading.
            if (!DlgMapLoading.singleton.GetVisible)
            {
                EctypeUsedTime = EctypeUsedTime + Time.deltaTime;
            }
            
            m_EctypeRemainTime -= Time.deltaTime;

            // The role turns into a devil at most once per transformation. The m_BeDevil check
            // stops repeats, and the role object must exist and loading must be over. Only
            // multiplayer runs tell the server about the change.
            if (true == IsUnlimitDevil.UnlimitDevil && false == PlayerRole.Instance.m_BeDevil
                    && false == DlgMapLoading.singleton.GetVisible && null != PlayerRole.Instance.Object)
            {
                PlayerRole.Instance.ChangeToDevil();
                if (!Instance.m_bSingleEctype)
                {
                    PlayerRole.Instance.SendMsgDevilChange(true);
                }
            }

            // Only the current room is updated; the others stay idle until a room switch activates
            // them.
            if (m_CurrentRoomIndex != -1 && m_CurrentRoomIndex < m_Rooms.Count)  //当前房间更新
            {
                m_Rooms[m_CurrentRoomIndex].Update();
            }

            // Expired packs are released and removed in place. The index steps back so the pack
            // that moves into the freed slot is not skipped. For example, removing index 2 of 4
            // makes the old index 3 the new index 2, which is checked next.
            for (int index = 0; index < m_PickedPacks.Count; ++index)  //拾取道具包体更新
            {
                if (m_PickedPacks[index].WillRelease) //到时间了
                {
                    m_PickedPacks[index].Release();
                    m_PickedPacks.RemoveAt(index);
                    index--; //索引要先递减，因为下个删除引起
                    continue;
                }
                m_PickedPacks[index].Update();
            }

            // The fail notice waits until the player is back in the main city and is then shown
            // once.
            if (Singleton<UIManager>.singleton.IsInMainCity() && CanShowEctypeFailNoticeDlg)  //副本失败提示已经返回主城了
            {
                CanShowEctypeFailNoticeDlg = false;
                DlgEctypeEnd.singleton.SetVisible(true);
            }



            // Heartbeats are sent only inside an ectype, after loading, and with a full team, at
            // most once every 3 seconds of Time.time.
            if (Singleton<UIManager>.singleton.IsInEctype() && false == DlgMapLoading.singleton.GetVisible && Team.Instnace.Full)
            {
                if (Time.time - m_EctypeHeartBeatTime > 3.0f)
                {
                    PtcC2GReq_HeartBeatForCheck msg = new PtcC2GReq_HeartBeatForCheck();

                    Client.Instance.Network.Send(msg);

                    m_EctypeHeartBeatTime = Time.time;
                }
            }

            // Each pause request sends one pause message and shows one box. Ectype 99 gets an
            // OK-only box, which PauseHandle always treats as No. Other ectypes get a yes/no box
            // whose default is No, with the text taken from the endless-tower variant while in the
            // tower.
            if (m_bPauseDlg) //暂停
            {
                m_bPauseDlgIsShowing = true;
                PtcC2GReq_Pause pausemsg = new PtcC2GReq_Pause();
                Client.Instance.Network.Send(pausemsg);
                if (99 == EctypeID)
                {
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                        LocalString.Instance.Get("LocalName_Ectype_Pause"), LocalString.Instance.Get("LocalName_Ectype_Pause"),
                        Dlg_MessageBox.MessageBoxType.OK, LocalString.Instance.Get("LocalName_Ectype_StayInEctype"), "", "",
                        -1f, PauseHandle, Dlg_MessageBox.MessageBoxReturn.OK, null);
                }
                else 
                {
                    string content = LocalString.Instance.Get("LocalName_Ectype_StayInEctype");
                    if (EndlessTower.Instance.InTower)
                    {
                        content = LocalString.Instance.Get("LocalName_EndlessTower_StayInEctype");
                    }
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                        LocalString.Instance.Get("LocalName_Ectype_Pause"), LocalString.Instance.Get("LocalName_Ectype_Pause"),
                        Dlg_MessageBox.MessageBoxType.YesNo, LocalString.Instance.Get("LocalName_Ectype_ReturnMainCity"), content,
                        "", -1f, PauseHandle, Dlg_MessageBox.MessageBoxReturn.No, null);
                }
                m_bPauseDlg = false;
            }

            // Leave-or-stay box, with the configured countdown and No as its default; the return
            // goes to LeaveHandle.
            if (m_bShowLeaveDlg)
            {
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show("",
                    LocalString.Instance.Get("LocalName_Ectype_LeaveOrStay"),
                    Dlg_MessageBox.MessageBoxType.YesNo, LocalString.Instance.Get("LocalName_Ectype_ReturnMainCity"),
                    LocalString.Instance.Get("LocalName_Ectype_StayInEctype"), "", GameConfig.Instance.CountDownTime,
                    LeaveHandle, Dlg_MessageBox.MessageBoxReturn.No, null);

                m_bShowLeaveDlg = false;
            }

            // The fail voice plays first. For ectype 99 the flow switches account through Login
            // and returns before any other part of this Update runs.
            if (CanShowEctypeFailDlg)  //副本失败弹出询问窗口，询问返回还是留下 
            {
                EffectManager.Instance.PlayFightFailedVoiceEffect();
                if (99 == EctypeID)
                {
                    Login.Instance.ChangeAccount();
                    return;
                }
                if (PlayerRole.Instance.IsDead())
                {
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.RemoveAllMessage();
                }
                // On timeout, a chapter ectype above mode 1 shows experience from the level rate
                // times the action-point cost; other ectypes show the fail experience. For
                // example, a cost of 6 at a rate of 12 shows 72. Both cases show the fail money.
                if (EMsgResult.WM_ECTYPE_TIMEOUT == m_EctypeFailResult)  //副本时间到了，BOSS还没打死
                {
                    if (Data != null && Data.Chapter > 0 && Data.Mode > 1)
                    {
                        DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                            LocalString.Instance.Get("LocalName_Ectype_Fail"),
                            string.Format(LocalString.Instance.Get("LocalName_Ectype_FailTimeOutAward"), GetAwardMoney(0), GetLevelAwardExp(Data.CostFatigue)),
                            Dlg_MessageBox.MessageBoxType.OK, LocalString.Instance.Get("LocalName_Ectype_Exit"), "", "",
                            GameConfig.Instance.CountDownTime, RoomFailHandler, Dlg_MessageBox.MessageBoxReturn.OK, null);
                    }
                    else
                    {
                        DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                         LocalString.Instance.Get("LocalName_Ectype_Fail"),
                         string.Format(LocalString.Instance.Get("LocalName_Ectype_FailTimeOutAward"), GetAwardMoney(0), GetAwardExp(0)),
                         Dlg_MessageBox.MessageBoxType.OK, LocalString.Instance.Get("LocalName_Ectype_Exit"), "", "",
                         GameConfig.Instance.CountDownTime, RoomFailHandler, Dlg_MessageBox.MessageBoxReturn.OK, null);
                    }
                }
                else if (EMsgResult.WM_ECTYPE_FAILED_DEADLIMIT == m_EctypeFailResult)
                {
                    // When the death limit is reached, the die dialog compares the role's fight
                    // power with the config's recommended power and counts down.
                    DlgEctypeDie.singleton.SetFightPower(PlayerRole.Instance.GetAttr((int)EnumActorAttr.ACTOR_ATTR_FIGHT_POWER),
                        Data.RecommendedPower, GameConfig.Instance.CountDownTime);
                    DlgEctypeDie.singleton.SetVisible(true);
                }
                // The notice flag is raised so the end dialog shows later in the main city. The
                // team list and every character but the local role are then dropped.
                CanShowEctypeFailDlg = false;
                CanShowEctypeFailNoticeDlg = true;

                ClearAllPlayer();
                CharacterManager.Instance.RemoveAllExceptMe();
            }
            else if (false == m_EctypeFail && false == m_EctypeSucceed && false == SingleEctype.Instance.SingleEctypeSucceed &&
                false == SingleEctype.Instance.SingleEctypeFail && PlayerRole.Instance.IsDead() && false == m_bShowingDeadDlg
                && null != Data)
            {
                // The death branch splits three ways: a single OneLifeSurvival run ends at once, a
                // single run of ectype 99 revives the role locally at full HP, and every other run
                // opens the paid revive dialog.
                if (Instance.m_bSingleEctype && (SingleEctype.Instance.m_EctypeType == EctypeType.OneLifeSurvival))  //Boss挑战副本被打死了
                {
                    SingleEctype.Instance.OnSingleEctypeEnd(true);
                }
                else if (Instance.m_bSingleEctype && 99 == EctypeID)  //中立怪挑战副本被打死了
                {
                    // A revive message is built locally and fed to the character manager as if it
                    // came from the server, restoring full HP.
                    PtcG2CRes_Relive protocol = new PtcG2CRes_Relive();  //进行客户端自回复
                    protocol.m_dwID = PlayerRole.Instance.Id;
                    protocol.m_dwHP = PlayerRole.Instance.HpMax;
                    CharacterManager.Instance.OnMsgServerCharacterRelive(protocol);
                }
                else
                {
                    // The revive dialog gets money and gold costs, the revives left and the
                    // countdown from config. The restore counts are then reloaded from config, so
                    // the uses spent before dying are available again.
                    DlgEctypeResurgence.singleton.SetReliveCost(Data.ReviveMoney,
                        Data.ReviveGold, m_ReliveTime, Data.ReviveCountdown);
                        DlgEctypeResurgence.singleton.SetVisible(true);
                    if (null != Data && null != VipData)
                    {
                        m_FreeRestoreTimes = Data.FreeRestoreTimes;
                        m_CanVIPRestore = Data.CanVIPRestore;
                        if (m_CanVIPRestore)
                        {
                            m_VipRestoreTimes = VipData.RestoreTimes;
                        }
                        DlgJoyStick2Dynamic.singleton.Reset();
                    }
                }
                // Set in all three cases, so this branch runs only once until Reset.
                m_bShowingDeadDlg = true;
            }

            // The flag is cleared right after the send, so each request sends exactly one
            // next-room message.
            if (CanShowRoomPass)  //当前房间已经通过了
            {
                PtcC2GReq_NextRoom req = new PtcC2GReq_NextRoom();
                Client.Instance.Network.Send(req);
                CanShowRoomPass = false;
            }

            // The card dialog data and pending message boxes are cleared, and the UI state
            // switches, before the win dialog opens. This keeps choices from an earlier run from
            // carrying over.
            if (m_CanShowDlg && false == DlgMapLoading.singleton.GetVisible)  //弹出副本胜利窗口
            {
                DlgAwardCard.singleton.Reset();  //及时把之前选择翻卡相关的数据清掉

                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.RemoveAllMessage();

                DlgJoyStick2.singleton.ClearSkillPress();
                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Story);


                DlgEctypeWin.singleton.SetVisible(true);
                
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
                m_CanShowDlg = false;
            }



            // Reads Data.EctypeID, so it expects the config row still loaded when the flag is
            // consumed.
            if (CanShowRelicTreasureEndDlg && false == DlgMapLoading.singleton.GetVisible) 
            {
                CanShowRelicTreasureEndDlg = false;
                DlgRelicSeekTreasureAward.singleton.ShowAward(m_EctypeSucceed, Data.EctypeID, m_bSameGuild);
            }

            if (CanShowGuildEctypeEndDlg && false == DlgMapLoading.singleton.GetVisible)
            {
                CanShowGuildEctypeEndDlg = false;
                DlgGuildEctypeRsult.singleton.ShowAward(m_EctypeSucceed, m_btKillMonsterNum);
            }

            // Pending message boxes are removed when the role is dead, so they do not cover the
            // card dialog.
            if (CanShowDrawAwardCardDlg )  //显示选择翻牌界面
            {
                if (PlayerRole.Instance.IsDead())
                {
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.RemoveAllMessage();
                }
                DlgAwardCard.singleton.SetEctypeInfo(m_EctypeID);
                DlgAwardCard.singleton.SetVisible(true);
                CanShowDrawAwardCardDlg = false;
            }
        }

        #endregion 接口

        /// <summary>
        /// Spends a free use first and a VIP use only when no free use is left. With both at 0
        /// nothing is spent, but the joystick item count is still refreshed.
        /// </summary>
        // The server's order to open the instant-battlefield (DF) ectype: this lineage has neither a DF data request
        // nor a DF dialog, so the order is only logged.
        public void ReqDFData()
        {
            m_Log.Warn("ReqDFData: no instant-battlefield ectype data request in this client");
        }

        public void RestoreHpWithItem()
        {
            if (m_FreeRestoreTimes > 0)
            {
                m_FreeRestoreTimes--;
            }
            else if(m_VipRestoreTimes > 0)
            {
                m_VipRestoreTimes--;
            }

            DlgJoyStick2.singleton.ResetItemCount();
        }
        
        // 声明
        static Ectype()
        {
            // The instance is built once, when the type is first used, and the private constructor
            // keeps any other instance from being made.
            m_Instance = new Ectype();
        }

        /// <summary>
        /// 得到单例
        /// </summary>
        public static Ectype Instance
        {
            get { return m_Instance; }
        }

        public void SetEctypeStar(uint star)
        {
            // The star is recorded for the chapter, difficulty and level currently selected in the
            // world dialog. OnEctypeStartAfterChangeMap sets those from config, so they point at
            // this run.
            DlgEctypeWorld.singleton.SetEctypeLevelStar(DlgEctypeWorld.singleton.m_EctypeChapter,
                DlgEctypeWorld.singleton.m_EctypeDifficulty, DlgEctypeWorld.singleton.m_SelectedLevel,
                star);
            DlgEctypeWin.singleton.EctypeStar = star;
        }

        public void SetEctypeTime(uint time)
        {
            // Stored here and copied to the win dialog.
            EctypeTime = time;
            DlgEctypeWin.singleton.EctypeTime = time;
        }

        /// <summary>
        /// 客户端自己进入副本
        /// </summary>
        /// <param name="EctypeID"></param>
        public void ClientEnterEctype(int EctypeID)
        {
            // The ID is stored even when it is 0 or below, but config and rooms are loaded only
            // for a positive ID.
            m_EctypeID = EctypeID;

            if (EctypeID > 0)
            {
                Data = DataEctypeManager.Instance.GetDataByEctypeID(EctypeID);
                VipData = DataViprestoreManager.Instance.GetDataByVIPLv(PlayerRole.Instance.VipLv);
                levelExpData = DataLeveladdexpManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                if (null != Data)
                {
                    m_ReliveTime = Data.ReviveLimit;
                    DlgEctypeEntry.singleton.EctypeData = Data;
                    //建立房间队列
                    m_RoomIDs = new List<int>(Data.RoomList.ToArray());  //房间ID列表

                    // One Room is built per ID, in config order, so a room's index matches its
                    // position in m_RoomIDs.
                    foreach (int roomID in m_RoomIDs)  //按ID依次建立房间数据队列
                    {
                        Room room = new Room(this);
                        m_Rooms.Add(room);

                        room.ClientCreateRoom(roomID);
                    }

                    // Marks the last room. The config must list at least one room, or this index
                    // is -1 and throws.
                    m_Rooms[m_Rooms.Count - 1].m_LastRoom = true;  //最后一房间的m_LastRoom属性设为true
                }
            }
        }

        //判断是否是常规副本(即主线，隐藏副本、教导副本)
        public bool IsNormalEctype()
        {
            // A chapter above 0, or ectype 99, counts as normal. With config loaded,
            // IsActivityEctype is its exact complement; with no config, both return false.
            if (null != Data)
            {
                if (Data.Chapter > 0 || Data.EctypeID == 99)
                {
                    return true;
                }
            }
            return false;
        }

        //判断是否是活动副本
        public bool IsActivityEctype()
        {
            if (null != Data && Data.Chapter == 0 && Data.EctypeID != 99)
            {
                return true;
            }
            return false;
        }

        //判断是否是跨服宝物争夺副本
        public bool IsRelicTreasure()
        {
            // Decided only by the config Type value, 5 for this check and 9 for the guild check.
            if (null != Data && Data.Type == 5)
            {
                return true;
            }
            return false;
        }

        //判断是否是公会副本
        public bool IsGuildEctype()
        {
            if (null != Data && Data.Type == 9)
            {
                return true;
            }
            return false;
        }


        #region 消息处理

        //消息PtcG2CRes_EnterEctypeWorld
        public void OnEctypeEnterChapterUI(PtcG2CRes_EnterEctypeWorld msg)
        {
            // While both pet dialogs are open, the reply goes to the pet equip dialog and the
            // world UI is not touched.
            if (DlgPetEquip.singleton.IsVisible() && DlgPetTip.singleton.IsVisible())
            {
                DlgPetEquip.singleton.OnMsgServerResEnterEctypeWorld(msg);
                return;
            }
            PlayerRole.Instance.ShowHp = false;
            PlayerRole.Instance.ShowHeadInfo = true;


            // Any non-zero award byte counts as already collected.
            DlgChapterAward.singleton.SetChapterAwardGot(msg.m_wChapterID, !(msg.m_btAwardGot == 0));
            if (0 == msg.m_oVecChapterInfo.Count)  //副本章节未知，一定是出错了
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ChapterUnknown"));
                return;
            }
            // If any entry is mode 1, level 1 and still locked, the whole message is rejected
            // before the world dialog is updated.
            for (int i = 0; i < msg.m_oVecChapterInfo.Count; ++i)
            {
                if (msg.m_oVecChapterInfo[i].m_btMode == 1
                    && msg.m_oVecChapterInfo[i].m_btLevel == 1
                    && msg.m_oVecChapterInfo[i].m_btUnLock == 0)  //第一章难度1的第1节还没打通，服务器却发来这个消息，一定是出错了
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ChapterUnLock"));
                    return;
                }
            }


            DlgEctypeWorld.singleton.UpdateCachedEctypeChapterInfo(msg);

            DlgEctypeWorld.singleton.SetEctypeChapter(msg.m_wChapterID);
            // Both paths set the start index to the chapter; only a hidden dialog is also made
            // visible.
            if (false == DlgEctypeWorld.singleton.IsVisible())
            {
                DlgEctypeWorld.singleton.SetStartEctypeIndex(msg.m_wChapterID);

                DlgEctypeWorld.singleton.SetVisible(true);              
            }
            else
            {
                DlgEctypeWorld.singleton.SetStartEctypeIndex(msg.m_wChapterID);
            }

        }

        //消息PtcG2CRes_EnterEctype
        public void OnEctypeStartAfterChangeMap(PtcG2CRes_EnterEctype msg)
        {
            m_Log.DebugFormat("OnEctypeStartAfterChangeMap {0}", msg.m_wResult);
            // The success path runs Release, ClientEnterEctype and Reset in this order. Release
            // empties the old rooms so the build does not append to them. Reset then puts the
            // current index at -1, so entering room 0 below is not skipped as "same room".
            if (msg.m_wResult == 0)
            {
                PlayerRole.Instance.m_ChangedMap = true;
                RolePetNew.Instance.PreloadFightPet();

                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.SetVisible(false);
                Release();
                ClientEnterEctype(msg.m_wEctypeID);
                Reset();

                if (null != Data)
                {
                    DlgEctypeWorld.singleton.m_EctypeChapter = Data.Chapter;
                    // Config UI IDs and modes start at 1, while the world dialog counts from 0.
                    // For example, SelectUIID 3 with mode 2 becomes level 2 at difficulty 1.
                    DlgEctypeWorld.singleton.m_SelectedLevel = Data.SelectUIID - 1;
                    DlgEctypeWorld.singleton.m_EctypeDifficulty = Data.Mode - 1;
                    // The devil state comes from the config's UnlimitMagic value. Update then
                    // performs the transformation once loading is done.
                    IsUnlimitDevil = new UnlimitDevilInfo();
                    IsUnlimitDevil.UnlimitDevil = Data.UnlimitMagic;
                }

                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype); 
                
                // Loads the revive and restore counts and clears the outcome flags, which the
                // earlier steps did not set.
                SetEctypeID(msg.m_wEctypeID);
                DlgMe.singleton.ShowEctypeTime = true;
                PlayerRole.Instance.ShowHp = false;
                PlayerRole.Instance.ShowHeadInfo = true;

                if (null != Data)
                {
                    DlgEctypeWorld.singleton.AddEctypeLevelTime(Data.Chapter, Data.SelectUIID - 1, Data.Mode - 1);
                }

                // The countdown starts at the config's fail time, or 0 with no config.
                m_EctypeRemainTime = Data != null ? Data.FailTime : 0;



                // 初始化可供选择副本通过奖励翻牌数据
                DlgAwardCard.singleton.InitPreViewCardInfo(new List<AwardCardInfo>(msg.m_oVecDrawCards.ToArray()));

                // Enters the first configured room. This assumes the config was found; with no
                // config the room ID list is empty and indexing it throws.
                OnEctypeNextRoomAfterChangeMap((uint)m_RoomIDs[0]);

                if (null != Data)
                {
                    // Auto-fight is offered when the config allows it and the ectype was passed
                    // before, or on a first attempt when the first-time flag is set. For example,
                    // AntoBattle true, not passed, FirstTimeAntoBattle false gives no button.
                    bool FirstClear = (0 == msg.m_btPassed && Data.FirstTimeAntoBattle)
                        || (0 != msg.m_btPassed);
                    EctypeFightAssistant.Instance.CanShowAutoFight = (Data.AntoBattle
                        && FirstClear);
                }

            }
            else
            {
                // Most failure codes name a player. The local role's ID gets the "your" prefix,
                // the other team member's ID gets that member's name, and any other ID shows
                // nothing.
                Team.StrTeamMember TeamMemberExceptMe = Team.Instnace.GetMemberExceptMe();

                if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_LOCK)  //副本未解锁
                {
                    // A full team gets the team wording; otherwise the solo wording is shown.
                    if (Team.Instnace.InTeam && Team.Instnace.Full)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorUnLockTeam"));
                    } 
                    else
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorUnLock"));
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_LEVEL_LIMIT)  //角色未达到等级
                {
                    // In a full team the message names the player who is below level; solo, the
                    // level dialog opens instead.
                    if (Team.Instnace.InTeam && Team.Instnace.Full)
                    {
                        if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorLevel"));
                        }
                        else
                        {
                            if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                            {

                                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                    LocalString.Instance.Get("LocalName_Ectype_ErrorLevel"));
                            }
                        }
                    }
                    else
                    {
                        DlgEctypeLevel.singleton.SetVisible(true);
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_TEAM_LIMIT)  //队伍中队伍成员有人角色未达到等级
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorTeam"));
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_POWER_LIMIT)  //角色战力低于推荐战力
                {
                    if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                             LocalString.Instance.Get("LocalName_Ectype_ErrorPower"));
                    }
                    else
                    {
                        if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                        {
                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorPower"));
                        }
                    }

                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_VIPLEVEL_LIMIT) //角色vip等级不够
                {
                    if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                            LocalString.Instance.Get("LocalName_Ectype_ErrorVip"));
                    }
                    else
                    {
                        if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                        {

                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorVip"));
                        }
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT) //副本可进入次数不够
                {
                    if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                            LocalString.Instance.Get("LocalName_Ectype_ErrorTimes"));
                    }
                    else
                    {
                        if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                        {
                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorTimes"));
                        }
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_GOLD_LIMIT) //角色金币不足，无法进入副本
                {
                    // In a full team the message names the player; solo, the criteria dialog opens
                    // with only its second flag set.
                    if (Team.Instnace.InTeam && Team.Instnace.Full)
                    {
                        if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                               LocalString.Instance.Get("LocalName_Ectype_ErrorMoney"));
                        }
                        else
                        {
                            if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                            {

                                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                    LocalString.Instance.Get("LocalName_Ectype_ErrorMoney"));
                            }
                        }
                    }
                    else
                    {
                        DlgEctypeCriteria.singleton.ShowEctypeCriteria(false, true, false);
                    }
                    

                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_MONEY_LIMIT) //角色元宝不足，无法进入副本
                {
                    // Same pattern as the gold case, but the solo criteria dialog sets only its
                    // third flag.
                    if (Team.Instnace.InTeam && Team.Instnace.Full)
                    {
                        if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorGold"));
                        }
                        else
                        {
                            if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                            {
                                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                    LocalString.Instance.Get("LocalName_Ectype_ErrorGold"));
                            }
                        }
                    }
                    else
                    {
                        DlgEctypeCriteria.singleton.ShowEctypeCriteria(false, false, true);
                    }


                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_ITEM_LIMIT)  //角色未拥有副本所需卡牌
                {
                    if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                             LocalString.Instance.Get("LocalName_Ectype_ErrorItem"));
                    }
                    else
                    {
                        if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                        {
                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorItem"));
                        }
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_MSG_RESULT_BAG_IS_FULL)  //背包空间不够
                {

                    if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                             LocalString.Instance.Get("LocalName_Ectype_ErrorNotEnoughBag"));
                    }
                    else
                    {
                        if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                        {
                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorNotEnoughBag"));
                        }
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_NO_AP) //体力不足
                {
                    if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") +
                            LocalString.Instance.Get("LocalName_Ectype_ErrorNoEnoughAP"));
                    }
                    else
                    {
                        if (null != TeamMemberExceptMe && TeamMemberExceptMe.PlayerID == msg.m_dwPlayerID)
                        {
                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_ErrorNameOther"), TeamMemberExceptMe.strname) +
                                LocalString.Instance.Get("LocalName_Ectype_ErrorNoEnoughAP"));
                        }
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_ECTYPE_NO_TASK)//组队进副本该任务还没有接
                {
                    if (Team.Instnace.InTeam && Team.Instnace.Full)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNoTaskTeam"));
                    }
                    else
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNoTask"));
                    }
                    return;
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_MSG_RESULT_NOT_IN_ONCE_GUILD)
                {
                    // The guild codes show a fixed message and do not return, but nothing follows
                    // the if-else chain.
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_Guild_Differnet"));
                }
                else if(msg.m_wResult == (UInt16)EMsgResult.WM_MSG_ONLY_HEAFER_CAN_ENTER)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_Guild_OnlyLeaerReq"));
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_MSG_ENTER_GUILD_ECTYPE_MAX)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_Guild_MaxEnterNum"));
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_TEAM_NO_TEAM)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_Guild_NoTeam"));
                }
                else
                {
                    // Codes not handled above go to the shared error handler.
                    MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_wResult);
                }
            }
        }

        //消息PtcG2CRes_EctypeNextRoom
        public void OnEctypeNextRoomAfterChangeMap(uint nextroomid)
        {

            //重新创建宠物
            RolePetNew.Instance.CreateAllFightPet();
            // Pets are recreated and the corpse-demon hook runs before the room lookup, so they
            // run even when the ID is unknown or is the current room.
            CharacterManager.Instance.OnMyCorpseDemonEnterSight();
            int targetindex = -1;
            for (int i = 0; i < m_RoomIDs.Count; ++i)
            {
                // The stored room IDs are int while the message ID is uint; both are widened to
                // long so they compare by value.
                if (m_RoomIDs[i] == nextroomid)
                {
                    targetindex = i;
                    break;
                }
            }
            if (-1 == targetindex)
            {
                MyDebuger.LogError("EctypeNextRoom nextroomid Error = " + nextroomid);
                return;
            }

            // Re-entering the current room does nothing, so its state is not reset.
            if (m_CurrentRoomIndex == targetindex)
            {
                return;
            }

            DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);

            if (m_CurrentRoomIndex >= 0 && m_CurrentRoomIndex < m_Rooms.Count)
            {
                // The previous room is deactivated before the index moves, so only one room is
                // ever active.
                m_Rooms[m_CurrentRoomIndex].SetInactive();
            }

            m_CurrentRoomIndex = targetindex;
            AddPlayer(PlayerRole.Instance);

            if (m_CurrentRoomIndex >= 0 && m_CurrentRoomIndex < m_Rooms.Count)
            {
                // The target room is reset before it becomes active, so it starts fresh even after
                // an earlier visit.
                m_Rooms[m_CurrentRoomIndex].Reset();
                m_Rooms[m_CurrentRoomIndex].m_bActive = true;
            }
            else
            {
                MyDebuger.LogError("m_CurrentRoomIndex Invalid:" + m_CurrentRoomIndex);
            }

            
        }

        public void ChangeToRoomAfterChangeMap(int roomID)
        {
            // Returns at once for the current room. Unlike OnEctypeNextRoomAfterChangeMap it
            // recreates no pets, and an unknown ID is ignored without a log entry.
            if (m_CurrentRoomIndex >= 0 && m_CurrentRoomIndex < m_Rooms.Count && m_RoomIDs[m_CurrentRoomIndex] == roomID)
            {
                return;
            }
            int newindex = -1;
            for (int i = 0; i < m_RoomIDs.Count; ++i)
            {
                if (m_RoomIDs[i] == roomID)
                {
                    newindex = i;
                    break;
                }
            }

            if (-1 != newindex)
            {
                DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);

                if (m_CurrentRoomIndex >= 0 && m_CurrentRoomIndex < m_Rooms.Count)
                {
                    m_Rooms[m_CurrentRoomIndex].SetInactive();
                }


                m_CurrentRoomIndex = newindex;
                AddPlayer(PlayerRole.Instance);

                m_Rooms[m_CurrentRoomIndex].Reset();
                m_Rooms[m_CurrentRoomIndex].m_bActive = true;
            }
        }

        //消息PtcG2CRes_LeaveEctype
        public void OnReturnMainCityAfterChangeMap(PtcG2CRes_LeaveEctype msg)
        {
            // Tears down the UI of every other mode before switching to the main state, so no
            // mode-specific dialog stays open in the city.
            OfflineArena.Instance.ClearAllUI();
            //清理一下离线竞技场UI,在返回主城时同时清理一下
            OnlineArena.Instance.ClearAllUI();
            GuildBattleArena.Instance.ClearAllUI();
            WorldBossManager.Instance.ClearAllUI();
            GuildBossManager.Instance.ClearAllUI();
            RelicTreasure.Instance.ClearAllUI();
            Echochrome.Instance.ClearAllUI();
            EndlessTower.Instance.WhenLeaveTower();
            Plunder.Instance.ClearAllUI();
            Cleft.Instance.ClearAllUI();
            DlgGuildEctypeRsult.singleton.SetVisible(false);
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Main);

            PlayerRole.Instance.ShowHp = false;
            PlayerRole.Instance.ShowHeadInfo = true;
            PlayerRole.Instance.m_ChangedMap = false;
            // Asks the server for the highest chapter once the player is back.
            PtcC2GReq_MaxChapterID req = new PtcC2GReq_MaxChapterID();
            Client.Instance.Network.Send(req);

            CanShowDrawAwardCardDlg = false;
            IsUnlimitDevil.UnlimitDevil = false;
        }

        //同步副本使用的时间
        public void OnMsgEctypeUsedTime(uint EctypeUsedSeconds)
        {
            // The server count replaces the local one. For example, a fail time of 300 with 120
            // seconds used sets the countdown to 180.
            EctypeUsedTime = EctypeUsedSeconds;
            if (Data != null)
            {
                m_EctypeRemainTime = Data.FailTime - EctypeUsedSeconds;
            }
        }

        //消息PtcG2CNtf_EctypeEnd
        public void OnMsgEctypeEnd(PtcG2CNtf_EctypeEnd msg)
        {
            // Auto-fight stops, the revive dialog closes and every room is deactivated before the
            // result is read.
            EctypeFightAssistant.Instance.Stop();
            if (DlgEctypeResurgence.singleton.IsVisible())
            {
                DlgEctypeResurgence.singleton.SetVisible(false);
            }

            m_AwardItems.Clear();
            foreach (Room room in m_Rooms)
            {
                room.SetInactive();
            }


            // The run type decides which flags and dialog apply. Relic and guild runs use their
            // own end dialogs, and other runs use the win or fail path.
            if (IsRelicTreasure())
            {
                if (0 == msg.m_btResult)
                {
                    m_EctypeSucceed = true;
                    m_EctypeFail = false;
                }
                else
                {
                    m_EctypeSucceed = false;
                    m_EctypeFail = true;
                }
                // Kept for the award dialog, which Update opens once loading is over.
                m_bSameGuild = msg.m_bIsSameGuild;
                
                CanShowRelicTreasureEndDlg = true;
            }
            else if(IsGuildEctype())
            {
                if( msg.m_btResult == 0)
                {
                    m_EctypeSucceed = true;
                    m_EctypeFail = false;
                }
                else
                {
                    m_EctypeSucceed = false;
                    m_EctypeFail = true;
                }
                m_btKillMonsterNum = msg.m_btKillMonsterNum;

                CanShowGuildEctypeEndDlg = true;
            }
            else
            {
                if (0 == msg.m_btResult)
                {
                    SetEctypeStar(msg.m_btStartNum);
                    SetEctypeTime(msg.m_dwTime);
                    // The reported items are copied into a new list.
                    m_AwardItems = new List<ClientItemBrief>(msg.m_oVecItem.ToArray());

                    if (msg.m_bFirstPass)
                    {
                        DlgEctypeWin.singleton.FirstPass = true;
                    }
                    else
                    {
                        DlgEctypeWin.singleton.FirstPass = false;
                    }

                    if (msg.m_bFirstThreeStarPass)
                    {
                        DlgEctypeWin.singleton.ThreeStarPass = true;
                    }
                    else
                    {
                        DlgEctypeWin.singleton.ThreeStarPass = false;
                    }

                    m_CanShowDlg = true;

                    m_EctypeSucceed = true;
                }
                else
                {
                    // The failure code is kept for Update to choose the dialog, and is also passed
                    // to the shared error handler at once.
                    m_EctypeFailResult = (EMsgResult)msg.m_btResult;
                    MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_btResult);
                    CanShowEctypeFailDlg = true;
                    m_EctypeFail = true;
                }
            }

        }

        //消息PtcG2CRes_RaidEctype
        public void OnMsgEctypeSweep(PtcG2CRes_RaidEctype msg)
        {
            // Non-empty award lists are copied into the sweep progress dialog, including each
            // entry's item and pay-item lists. An empty list clears the dialog's ectype ID and
            // awards.
            if (msg.m_oVecAwardList.Count > 0)
            {
                DlgSweepProcess.singleton.m_EctypeID = msg.m_dwEctypeID;
                DlgSweepProcess.singleton.m_RaidAwardList = new List<RaidAwardInfo>(msg.m_oVecAwardList.ToArray());
                for (int i = 0; i < msg.m_oVecAwardList.Count; i++)
                {
                    DlgSweepProcess.singleton.m_RaidAwardList[i].m_oVecItem = new List<ClientItemBrief>(msg.m_oVecAwardList[i].m_oVecItem.ToArray());
                    DlgSweepProcess.singleton.m_RaidAwardList[i].m_oVecPayItem = new List<ClientItemBrief>(msg.m_oVecAwardList[i].m_oVecPayItem.ToArray());
                }
            }
            else
            {
                DlgSweepProcess.singleton.m_EctypeID = 0;
                DlgSweepProcess.singleton.m_RaidAwardList.Clear();
            }

            // The sweep setup dialog closes whatever the result.
            DlgSweep.singleton.SetVisible(false);

            // On success one entry time is added to the selected level. The progress dialog is
            // refreshed if open, or opened if there are awards.
            if (msg.m_wResult == 0)
            {
                DlgEctypeWorld.singleton.AddEctypeLevelTime(DlgEctypeWorld.singleton.m_EctypeChapter, DlgEctypeWorld.singleton.m_SelectedLevel, DlgEctypeWorld.singleton.m_EctypeDifficulty);
                if (DlgSweepProcess.singleton.m_RaidAwardList.Count > 0)
                {
                    if (DlgSweepProcess.singleton.IsVisible())
                    {
                        DlgSweepProcess.singleton.Refresh();
                    }
                    else
                    {
                        DlgSweepProcess.singleton.SetVisible(true);
                    }
                }
            }
            else
            {
                m_SweepFailResult = msg.m_wResult;
                // Money, gold and action-point shortages share one message with the resource name
                // filled in. The action-point case also opens the purchase dialog.
                if (EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY == (EMsgResult)m_SweepFailResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepItemNotEnough"), LocalString.Instance.Get("LocalName_Attr_Money")));
                }
                else if (EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD == (EMsgResult)m_SweepFailResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepItemNotEnough"), LocalString.Instance.Get("LocalName_Attr_Gold")));
                }
                else if (EMsgResult.WM_ECTYPE_NO_AP == (EMsgResult)m_SweepFailResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepItemNotEnough"), LocalString.Instance.Get("LocalName_Attr_Strength")));
                    DlgApBuy.singleton.SetVisible(true);
                }
                else if (EMsgResult.WM_ECTYPE_RAID_BAG_NOT_ENOUGH == (EMsgResult)m_SweepFailResult)
                {
                    if( DlgSweep.singleton.IsVisible())
                    {
                        DlgSweep.singleton.SetVisible(false);
                    }
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepBagNotEnough"));
                }
                else
                {
                    MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_wResult);
                }
            }
        }

        //消息PtcG2CNtf_MonsterDrop
        public void OnMsgMonsterDrop(PtcG2CNtf_MonsterDrop msg)
        {
            // The drop pack takes the monster's position. If the monster is not found, the pack is
            // not kept.
            Character item = CharacterManager.Instance.GetCharacter(msg.m_dwMonsterID);
            DropPack pack = new DropPack();
            if (pack != null && item != null)
            {
                m_PickedPacks.Add(pack);
                pack.Pos = item.Pos;
                pack.csvId = msg.m_dwDropID;
                pack.MonsterId = msg.m_dwMonsterID;
                pack.Init();
            }
        }

        //消息PtcG2CRes_GetDropObj
        public void OnMsgGetDropObjects(PtcG2CRes_GetDropObj msg)
        {
            // Only the first pack from that monster is changed. A touched pack gets TouchedGot
            // set; any other pack gets its time limit set to 0.
            for(int i =0; i < m_PickedPacks.Count; i++ )
            {
                if (m_PickedPacks[i].MonsterId == msg.m_dwMonsterID)
                {
                    if (m_PickedPacks[i].Touched == true)
                    {
                        m_PickedPacks[i].TouchedGot = true;  //等待触碰
                    }
                    else
                    {
                        m_PickedPacks[i].m_TimeLimit = 0;
                    }
                    break;
                }
            }
            
        }

        //消息PtcG2CRes_ShopBuyActionPoint
        public void OnMsgShopBuyActionPoint(PtcG2CRes_ShopBuyActionPoint msg)
        {
            // Returns early on a null message.
            if (null == msg)
            {
                return;
            }

            if (msg.m_wResult == 0)
            {
                
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_RestoreAPSucceed"));
                // An open purchase dialog is reset and refreshed to show the new state.
                if (DlgApBuy.singleton.IsVisible())
                {
                    DlgApBuy.singleton.Reset();
                    DlgApBuy.singleton.Refresh();
                }
            }
            else
            {
                if (msg.m_wResult == (UInt16)EMsgResult.WM_AP_DAY_LIMIT)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_RestoreAPTimeLimit"));
                }
                else if (msg.m_wResult == (UInt16)EMsgResult.WM_SHOP_NO_GOLD)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
                }
                else
                {
                    MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_wResult);
                }

            }
        }

        //消息PtcG2CRes_DrawCard
        public void OnMsgGetOneDrawCard(PtcG2CRes_DrawCard msg)
        {
            if (EMsgResult.WM_MSG_RESULT_SUCCESS == (EMsgResult)msg.m_btResult) 
            {
                // A non-zero finished byte switches the card dialog to its award-display state.
                // Otherwise the drawn card is copied into the dialog's list of server results.
                if (0 != msg.m_btFinished)
                {
                    DlgAwardCard.singleton.InShowCardAwardState = true;
                }
                else
                {

                    MyDebuger.Log("Ectype Draw Card Succeed! CardID = " + msg.m_oAward.m_dwCardID
                        + " Gold = " + msg.m_oAward.m_dwGold + " Money = "
                        + msg.m_oAward.m_dwMoney + " Exp = " + msg.m_oAward.m_dwExp
                        + " ItemID = " + msg.m_oAward.m_dwItemID + " ItemNum = "
                        + msg.m_oAward.m_dwItemNum);
                    m_Log.DebugFormat("Ectype Draw Card Succeed! CardID = {0}  Gold = {1} Money = {2} Exp = {3} ItemID = {4} ItemNum = {5}",
                        msg.m_oAward.m_dwCardID, msg.m_oAward.m_dwGold, msg.m_oAward.m_dwMoney, msg.m_oAward.m_dwExp, msg.m_oAward.m_dwItemID, msg.m_oAward.m_dwItemNum);

                    ClientDrawCard ServerDrawCardInfo = new ClientDrawCard();
                    ServerDrawCardInfo.m_dwCardID = msg.m_oAward.m_dwCardID;
                    ServerDrawCardInfo.m_dwGold = msg.m_oAward.m_dwGold;
                    ServerDrawCardInfo.m_dwItemID = msg.m_oAward.m_dwItemID;
                    ServerDrawCardInfo.m_dwItemNum = msg.m_oAward.m_dwItemNum;
                    ServerDrawCardInfo.m_dwMoney = msg.m_oAward.m_dwMoney;
                    ServerDrawCardInfo.m_dwExp = msg.m_oAward.m_dwExp;

                    DlgAwardCard.singleton.m_ServerDrawCardInfo.Add(ServerDrawCardInfo);

                }
            }
            else if ((UInt16)EMsgResult.WM_ECTYPE_CARD_USED == msg.m_btResult)  //卡牌已使用
            {
                // Known draw failures show their own message; other codes go to the shared error
                // handler.
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorCardUsed"));
            }
            else if ((UInt16)EMsgResult.WM_ECTYPE_CARD_INVALID == msg.m_btResult)  //卡牌非法
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorCardInvalid"));
            }
            else if ((UInt16)EMsgResult.WM_ECTYPE_DRAWCARD_LACKMONEY == msg.m_btResult)  //没有足够游戏币
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNoMoney"));
            }
            else if ((UInt16)EMsgResult.WM_ECTYPE_DRAWCARD_LACKGOLD == msg.m_btResult)  //没有足够金币
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNoGold"));
            }
            else
            {
                MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_btResult);
            }
        }

        //消息PtcG2CRes_GetChapterAward
        public void OnMsgGetChapterAward(PtcG2CRes_GetChapterAward msg)
        {
            // On success the award is marked collected for the chapter the award dialog shows, the
            // world dialog is told, and the award dialog closes.
            if (0 == msg.m_btResult)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("LocalName_Ectype_ChapterAwardSucceed"));
                DlgChapterAward.singleton.SetChapterAwardGot(DlgChapterAward.singleton.GetChapter(), true);
                if (DlgChapterAward.singleton.IsVisible())
                {                  
                    DlgChapterAward.singleton.Refresh();
                }
                DlgEctypeWorld.singleton.RefreshChapterAwardGot(true);
                DlgChapterAward.singleton.SetVisible(false);
            }
            else if (EMsgResult.WM_CHAPTER_AWARD_NOSTAR == (EMsgResult)msg.m_btResult)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("LocalName_Ectype_ChapterAwardNoStar"));
            }
            else if (EMsgResult.WM_CHAPTER_AWARD_GOT == (EMsgResult)msg.m_btResult)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("LocalName_Ectype_ChapterAwardGot"));
            }
            else
            {
                MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_btResult);
            }
        }
        #endregion

        #region UI过程

        //玩家离开副本：当玩家自己返回主城，PtcC2GReq_LeaveEctype消息返回的时候调用
        public void PlayerRoleLeaveEctypeToMainCity()
        {
            // Local teardown only. It reverts the devil form, resets the role's work manager,
            // releases run data, empties the team list, removes all characters and sets the local
            // ectype ID to 0. It does not call Reset.
            if (PlayerRole.Instance.m_BeDevil)
            {
                PlayerRole.Instance.ChangeBackFromDevil();
            }
            PlayerRole.Instance.WorkMgr.Reset();
            Release();
            ClearAllPlayer();
            CharacterManager.Instance.RemoveAll();

            Singleton<Data.Local>.singleton.EctypeId = 0;  //副本场景ID,主城0
        }

        /// <summary>
        /// Ignores which button was pressed. Outside the main city it tears down locally, then
        /// tells the server the ectype is finished.
        /// </summary>
        private void RoomFailHandler(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                return;
            }
            if (PlayerRole.Instance.IsDead())
            {
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.RemoveAllMessage();
            }
            PlayerRoleLeaveEctypeToMainCity();
            PtcC2GReq_LeaveEctype msg = new PtcC2GReq_LeaveEctype();
            msg.m_bEctypeNotFinish = false;
            Client.Instance.Network.Send(msg);
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }

        //处理：回确认
        public void LeaveHandle(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            // Only Yes leaves; No and other returns keep the player in the run. Leaving reports
            // the ectype as not finished.
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                return;
            }
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                PlayerRoleLeaveEctypeToMainCity();
                PtcC2GReq_LeaveEctype msg = new PtcC2GReq_LeaveEctype();
                msg.m_bEctypeNotFinish = true;
                Client.Instance.Network.Send(msg);
                Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
            }
        }

        //处理：暂停回确认
        public void PauseHandle(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            // In the main city the handler switches account and returns. For ectype 99 every
            // answer is treated as No, which only resumes.
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                Login.Instance.ChangeAccount();
                return;
            }

            if (99 == EctypeID)
            {
                ret = Dlg_MessageBox.MessageBoxReturn.No;
            }
            // Yes resumes and then gives up the run: in the endless tower through its give-up
            // notice, elsewhere by leaving with the ectype marked not finished.
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                Client.Instance.GameLogicPaused(false);
                PtcC2GReq_Resume msg = new PtcC2GReq_Resume();
                Client.Instance.Network.Send(msg);
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.RemoveAllMessage();
                if (EndlessTower.Instance.InTower)
                {
                    EndlessTower.Instance.SendNtfForGiveUp();
                }
                else
                {
                    PlayerRoleLeaveEctypeToMainCity();
                    PtcC2GReq_LeaveEctype gmsg = new PtcC2GReq_LeaveEctype();
                    gmsg.m_bEctypeNotFinish = true;
                    Client.Instance.Network.Send(gmsg);
                    Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
                }
            }
            else if (ret == Dlg_MessageBox.MessageBoxReturn.No)
            {
                Client.Instance.GameLogicPaused(false);
                PtcC2GReq_Resume msg = new PtcC2GReq_Resume();
                Client.Instance.Network.Send(msg);
            }


            // Both pause flags are cleared whatever the answer, so a later pause request opens a
            // new box.
            m_bPauseDlg = false;
            m_bPauseDlgIsShowing = false;
        }



        #endregion
    }

}
