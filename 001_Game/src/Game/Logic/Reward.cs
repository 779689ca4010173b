/*
 * Keeps the client-side state for several reward systems: login and serial login, level, online,
 * recharge, first recharge, invitation, server-wide compensation, training experience, friend
 * achievements and roulette. One shared instance sends request messages through
 * Client.Instance.Network. The matching OnMsg handlers deserialize the server replies into fields
 * and then refresh the dialogs that show them. Login, level, online and recharge progress each
 * arrive as a 32-bit mask, and an award's SaveIndex picks its bit; the claimable counts derived
 * from these masks are summed in AwardNum. The Get/State queries for a category only reflect
 * server data after that category's info reply has been handled.
 */
namespace Game.Logic
{
    using System; 
    using System.Collections.Generic;
    using Game.UI;

    /// <summary>
    /// Singleton. The private constructor means m_Instance is the only object, so every handler and
    /// dialog reads the same masks, counters and lists.
    /// </summary>
    internal sealed class Reward
    {
        /// <summary>
        /// These numeric values are the type keys passed to DataAwardManager.GetDataListByType and
        /// compared with DataAward.Type, so they must match the award table.
        /// </summary>
        public enum enumAwardType
        {
            Login = 1,
            SerialLogin = 2,
            Recharge = 3,
            Level = 4,
            Online = 5,
            Invite = 6,
            FirstRecharge = 8,
        }

        public enum enumAwardState
        {
            Received = 0,           // 已领取
            CanReceive = 1,         // 可领取
            ToReceive = 2,          // 未达到领取条件
        }

        /// <summary>
        /// Values are compared with DataFriendReward.AchieveClass and choose which friend statistic
        /// GetCurCounditionFriendCount counts.
        /// </summary>
        public enum enumFriendRewardType
        {
            FriendCount = 0,          //好友数量
            VIPFriendCount = 1,       //VIP好友数量
            FriendLevel = 2,          //好友等级
            FriendFightPower = 3,     //好友战力
            FriendCooperation = 4     //好友协力
        }

        private List<int> m_ListCachedId = new List<int>();
        /// <summary>
        /// Mask from the server in which bit SaveIndex set means that login award can be claimed
        /// now; a successful claim clears the bit locally.
        /// </summary>
        private uint m_LoginAwardInfo = 0;
        /// <summary>
        /// Per-award-ID state derived from m_LoginAwardInfo and the day counters; it is filled by
        /// RefreshLoginAwardState and read by GetLoginAwardState and GetUnReceivedLoginAwardNum.
        /// </summary>
        private Dictionary<int, enumAwardState> m_dicLoginAwardState = new Dictionary<int, enumAwardState>();
        /// <summary>
        /// Bit SaveIndex set means that level award is claimable; a successful claim clears it.
        /// </summary>
        private uint m_LevelAwardInfo = 0;
        /// <summary>
        /// Bit SaveIndex set means that online award was already taken, as read by
        /// GetOnlineAwardState.
        /// </summary>
        private uint m_OnlineAwardInfo = 0;
        /// <summary>
        /// Opposite sense to the login and level masks: bit SaveIndex set means that recharge award
        /// was already received, and a successful claim sets the bit.
        /// </summary>
        private uint m_RechargeAwardInfo = 0;
        /// <summary>
        /// Total recharged amount from the server, compared with DataAward.ChargeTotal to decide
        /// which recharge awards are reachable.
        /// </summary>
        public uint RechargeNum = 0;
        /// <summary>
        /// Set by ReqOpenDlgFirstRecharge and cleared by the next first-recharge notify, so only
        /// the reply to that request may open the dialog.
        /// </summary>
        private bool m_ReqOpenDlgRecharge = false;
        private bool m_HaveAllServerAward = false;
        private List<Game.Msg.AllServerAwardDataForTimeDetail> m_AllServerAwardDataList = new List<Msg.AllServerAwardDataForTimeDetail>();
        /// <summary>
        /// IDs of friend rewards already claimed; replaced as a whole by
        /// OnMsgServerAckFriendAwardInfo and scanned by GetFriendRewardState.
        /// </summary>
        private List<uint> m_VecAwardFetched = new List<uint>(); //领取过的奖励列表

        private static readonly Reward m_Instance = new Reward();
        private Reward()
        { }
        public static Reward Instance
        {
            get { return m_Instance; }
        }

        public string InviteCode { get; private set; }
        public int InvitedNum { get; private set; }
        public bool InviteGot { get; private set; }

        /// <summary>
        /// Consecutive login days, compared with DataAward.LoginInstant for SerialLogin awards.
        /// </summary>
        private byte InstantDays { get; set; }
        /// <summary>
        /// Total login days, compared with DataAward.LoginTotal for Login awards.
        /// </summary>
        private ushort TotalDays { get; set; }
        /// <summary>
        /// Online time in seconds as reported by the server; the countdown subtracts it from the
        /// award's minutes times 60.
        /// </summary>
        public ushort OnlineAwardTime { get; set; }
        /// <summary>
        /// SaveIndex of the online award the server is currently timing.
        /// </summary>
        public byte OnlineAwardLastIndex { get; private set; }
        /// <summary>
        /// Becomes true when the last online award is already taken and nothing is pending. The
        /// prize dialog then switches to the rich page, and AwardNum counts RichMan points in place
        /// of online awards.
        /// </summary>
        public bool NoneOnlineAward { get; private set; }

        /// <summary>
        /// Badge total across categories. Example: 2 login, 1 level, 0 recharge, 1 exp and 1 online
        /// gives 5. When NoneOnlineAward is true, the online term is replaced by
        /// RichMan.Instance.Point.
        /// </summary>
        public int AwardNum {
            get
            {
                if (NoneOnlineAward)
                    return LoginAwardNum + LevelAwardNum + RechargeAwardNum + ExpAwardNum + RichMan.Instance.Point;
                else
                    return LoginAwardNum + LevelAwardNum + RechargeAwardNum + ExpAwardNum + OnlineAwardNum;
            }
        }
        public int LoginAwardNum { get; private set; }
        public int LevelAwardNum { get; private set; }
        public int OnlineAwardNum { get; private set; }
        public int RechargeAwardNum { get; private set; }
        public int ExpAwardNum { get; private set; }
        public bool HaveRecharge { get; private set; }
        public bool HaveGotBonus { get; private set; }

        /// <summary>
        /// Each assignment through this setter also refreshes the compensation button. Code that
        /// writes m_HaveAllServerAward directly, as Reset does, skips that refresh.
        /// </summary>
        public bool HaveAllServerAward
        {
            get
            {
                return m_HaveAllServerAward;
            }
            private set
            {
                m_HaveAllServerAward = value;
                DlgMeDynamic.singleton.RefreshCompensateButtonState();
            }
        }
        /// <summary>
        /// Returns the stored list object itself. After a later info reply replaces the field, a
        /// reference obtained earlier still points to the old list.
        /// </summary>
        public List<Game.Msg.AllServerAwardDataForTimeDetail> AllServerAwardDataList{
            get{
                return m_AllServerAwardDataList;
            }
        }
        
        /// <summary>
        /// Returns the live list of claimed friend reward IDs; the static GetFriendRewardState
        /// reads it through Instance.
        /// </summary>
        public List<uint> VecAwardFectched
        {
            get{
                return m_VecAwardFetched;
            }
        }        
        /// <summary>
        /// Returns per-player reward state to defaults and replaces collections with new instances
        /// rather than clearing them. MyTrainState becomes 3, which its property comment lists as
        /// the complete state. Fields not assigned here, such as the invitation, online-award and
        /// day-counter values, keep what they last held.
        /// </summary>
        public void Reset()
        {
            m_ListCachedId = new List<int>();
            m_LoginAwardInfo = 0;
            m_dicLoginAwardState = new Dictionary<int, enumAwardState>();
            m_LevelAwardInfo = 0;
            m_OnlineAwardInfo = 0;
            m_RechargeAwardInfo = 0;
            RechargeNum = 0;
            HaveRecharge = false;
            HaveGotBonus = false;
            m_ReqOpenDlgRecharge = false;
            m_HaveAllServerAward = false;
            m_AllServerAwardDataList = new List<Msg.AllServerAwardDataForTimeDetail>();
            MyTrainState = 3;
            ExpAwardNum = 0;
        }

        // 首冲
        public void ReqFirstRechargeInfo()
        {
            Game.Msg.MsgClientReqFirstRechargeInfo msg = new Game.Msg.MsgClientReqFirstRechargeInfo();
            Client.Instance.Network.Send(msg);
        }
        // 打开首冲界面
        public void ReqOpenDlgFirstRecharge()
        {
            // The flag has to be set before the request goes out, so that the reply handler treats
            // this answer as coming from an open-dialog action.
            m_ReqOpenDlgRecharge = true;
            ReqFirstRechargeInfo();
        }
        /// <summary>
        /// Copies the first-recharge flags. If an open was requested, the flag is cleared, and the
        /// dialog is shown only when the bonus is not yet taken and the dialog is hidden. The
        /// button and the group-gift view are refreshed whether or not an open was pending.
        /// </summary>
        public void OnMsgServerNotifyFirstRechargeInfo(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerNotifyFirstRechargeInfo msg = new Game.Msg.MsgServerNotifyFirstRechargeInfo();
            msg.Deserialize(packet);

            HaveRecharge = msg.m_bHaveRecharge;
            HaveGotBonus = msg.m_bHaveGotBonus;

            if (m_ReqOpenDlgRecharge)
            {
                m_ReqOpenDlgRecharge = false;
                if (!HaveGotBonus && !DlgRechargeFirstBlood.singleton.IsVisible())
                    DlgRechargeFirstBlood.singleton.SetVisible(true);
            }
            DlgMeDynamic.singleton.RefreshFirstBloodButtonState();
            DlgRecharge.singleton.RefreshGroupGift();
        }
        // 领取首冲奖励
        public void GetFirstRechargeAward()
        {
            Game.Msg.MsgClientReqFirstRechargeAward msg = new Game.Msg.MsgClientReqFirstRechargeAward();
            Client.Instance.Network.Send(msg);
        }
        /// <summary>
        /// Only the success and no-space results give feedback; any other result code is ignored.
        /// Success also marks the bonus as taken locally, so the first-recharge button updates
        /// without another info request.
        /// </summary>
        public void OnMsgServerAckFirstRechargeAward(Game.Msg.RecvMsgPacket packet)
        {
            Msg.MsgServerAckFirstRechargeAward msg = new Msg.MsgServerAckFirstRechargeAward();
            msg.Deserialize(packet);
            switch ((Msg.EFirstRechargeAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EFirstRechargeAwardResult.eFirstRechargeAwardResult_Success:
                    DlgFlyText.singleton.AddSystemInfo(Game.Client.Instance.GetString("eFirstRechargeAwardResult_Success"));
                    HaveGotBonus = true;
                    DlgMeDynamic.singleton.RefreshFirstBloodButtonState();
                    break;
                case Game.Msg.EFirstRechargeAwardResult.eFirstRechargeAwardResult_NoSpace:
                    DlgFlyText.singleton.AddSystemInfo(Game.Client.Instance.GetString("eFirstRechargeAwardResult_NoSpace"));
                    break;
            }
        }

        // 登陆奖励
        public void InitLoginInfo()
        {
            Game.Msg.MsgClientReqLoginAwardInfo msg = new Game.Msg.MsgClientReqLoginAwardInfo();
            Client.Instance.Network.Send(msg);
        }
        /// <summary>
        /// Stores the login mask and day counters, then rebuilds the state table.
        /// RefreshLoginAwardState has to run before GetUnReceivedLoginAwardNum, because the count
        /// reads the dictionary that the refresh fills.
        /// </summary>
        public void OnMsgServerAckLoginAwardInfo(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckLoginAwardInfo msg = new Game.Msg.MsgServerAckLoginAwardInfo();
            msg.Deserialize(packet);

            m_LoginAwardInfo = msg.m_uiAwardInfo;
            InstantDays = msg.m_btInstantDays;
            TotalDays = msg.m_usTotalDays;

            RefreshLoginAwardState();

            DlgPrize.singleton.InitLoginAward();
            LoginAwardNum = GetUnReceivedLoginAwardNum();
            DlgPrize.singleton.RefreshLoginAwardNum();

            DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
        }
        public void ReceiveLoginAward(int id)
        {
            Game.Msg.MsgClientReqLoginAward msg = new Game.Msg.MsgClientReqLoginAward();
            // The ID is narrowed to a byte for the message. In the default unchecked context an ID
            // above 255 keeps only its low 8 bits, so 300 becomes 44.
            msg.m_btID = (byte)id;
            Client.Instance.Network.Send(msg);
        }
        public void OnMsgServerAckLoginAward(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckLoginAward msg = new Game.Msg.MsgServerAckLoginAward();
            msg.Deserialize(packet);
            switch ((Game.Msg.EAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EAwardResult.eAwardResult_Success:
                    // RefreshLoginAwardState(id) does not read the mask; it sets Received or
                    // ToReceive from the day counters alone. Clearing the bit first keeps the mask
                    // consistent with that state for the next full rebuild.
                    SetLoginAwardState(msg.m_btID, false);
                    RefreshLoginAwardState(msg.m_btID);
                    DlgPrize.singleton.RefreshLoginAward(msg.m_btID);
                    LoginAwardNum = GetUnReceivedLoginAwardNum();
                    DlgPrize.singleton.RefreshLoginAwardNum();

                    DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
                    break;
                case Game.Msg.EAwardResult.eAwardResult_BagNoSpace:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgVip1_BagFull"));
                    break;
                case Game.Msg.EAwardResult.eAwardResult_NotVIP:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgVip1_NotVIP"));
                    break;
            }
        }
        /// <summary>
        /// Rebuilds state for every Login and SerialLogin award. A set bit wins and gives
        /// CanReceive. Otherwise an award is ToReceive while the day counter is below its threshold
        /// and Received once it is reached. Example: bit clear, TotalDays 5 and LoginTotal 7 give
        /// ToReceive; with TotalDays 8 the same award is Received.
        /// </summary>
        public void RefreshLoginAwardState()
        {
            List<DataAward> dataAwardList = DataAwardManager.Instance.GetDataListByType((int)enumAwardType.Login);
            foreach (DataAward data in dataAwardList)
            {
                if (!CanGetLoginAward(data.ID))
                {
                    if (TotalDays < data.LoginTotal)
                        m_dicLoginAwardState[data.ID] = enumAwardState.ToReceive;
                    else
                        m_dicLoginAwardState[data.ID] = enumAwardState.Received;
                }
                else
                    m_dicLoginAwardState[data.ID] = enumAwardState.CanReceive;
            }

            
            {
                // SerialLogin awards follow the same rule but compare consecutive days
                // (InstantDays) with LoginInstant. Both loops write the same dictionary, keyed by
                // award ID.
                List<DataAward> dataAwardList2 = DataAwardManager.Instance.GetDataListByType((int)enumAwardType.SerialLogin);
                foreach (DataAward data in dataAwardList2)
                {
                    if (!CanGetLoginAward(data.ID))
                    {
                        if (InstantDays < data.LoginInstant)
                            m_dicLoginAwardState[data.ID] = enumAwardState.ToReceive;
                        else
                            m_dicLoginAwardState[data.ID] = enumAwardState.Received;
                    }
                    else
                        m_dicLoginAwardState[data.ID] = enumAwardState.CanReceive;
                }
            }
        }
        /// <summary>
        /// Recomputes one award already in the dictionary from the day counters only, without the
        /// mask; IDs not yet in the dictionary are left alone. The returned value is the constant
        /// Received, and the updated state is read afterwards through GetLoginAwardState.
        /// </summary>
        public enumAwardState RefreshLoginAwardState(int id)
        {
            if (m_dicLoginAwardState.ContainsKey(id))
            {
                DataAward data = DataAwardManager.Instance.GetDataByID(id);
                if (data != null)
                {
                    if ((int)enumAwardType.Login == data.Type)
                    {
                        if (TotalDays < data.LoginTotal)
                            m_dicLoginAwardState[id] = enumAwardState.ToReceive;
                        else
                            m_dicLoginAwardState[id] = enumAwardState.Received;
                    }
                    else if ((int)enumAwardType.SerialLogin == data.Type)
                    {
                        if (InstantDays < data.LoginInstant)
                            m_dicLoginAwardState[id] = enumAwardState.ToReceive;
                        else
                            m_dicLoginAwardState[id] = enumAwardState.Received;
                    }
                }
            }
            return enumAwardState.Received;
        }
        /// <summary>
        /// IDs that no refresh has recorded report Received, so an unknown award shows as already
        /// claimed rather than claimable.
        /// </summary>
        public enumAwardState GetLoginAwardState(int id)
        {
            if (m_dicLoginAwardState.ContainsKey(id))
                return m_dicLoginAwardState[id];
            return enumAwardState.Received;
        }
        private bool CanGetLoginAward(int id)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return false;

            int nIndex = data.SaveIndex;
            // C# masks shift counts on a 32-bit value to 5 bits, so index 32 would test bit 0. The
            // range check stops out-of-range indexes from landing on low bits.
            if (nIndex < 0 || nIndex > 31)
                return false;

            // Example: SaveIndex 3 tests bit 0x8. A mask of 0x0A has bits 1 and 3 set, so the
            // result is non-zero and the award is claimable.
            uint test = m_LoginAwardInfo & ((uint)1 << nIndex);
            if (test != 0)
                return true;
            return false;
        }
        /// <summary>
        /// Sets or clears one award's bit. Awards missing from the table, or with an index outside
        /// 0..31, leave the mask unchanged. Example: mask 0x0A, index 3 and state false give 0x0A
        /// &amp; ~0x08 = 0x02.
        /// </summary>
        private void SetLoginAwardState(int id, bool state)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return;

            int nIndex = data.SaveIndex;
            if (nIndex < 0 || nIndex > 31)
                return;

            if (state)
                m_LoginAwardInfo |= 0x1U << nIndex;
            else
                m_LoginAwardInfo &= ~(0x1U << nIndex);
        }
        /// <summary>
        /// Counts CanReceive entries for Login and SerialLogin awards together, since both share
        /// the dictionary.
        /// </summary>
        private int GetUnReceivedLoginAwardNum()
        {
            int nNum = 0;
            foreach (enumAwardState stateBox in m_dicLoginAwardState.Values)
            {
                if (stateBox == enumAwardState.CanReceive)
                    nNum++;
            }
            return nNum;
        }

        // 等级奖励
        public void InitLevelInfo()
        {
            Game.Msg.MsgClientReqLevelAwardInfo msg = new Game.Msg.MsgClientReqLevelAwardInfo();
            Client.Instance.Network.Send(msg);
        }
        /// <summary>
        /// Stores the level mask before the dialog initialises and before the claimable count is
        /// taken, because both read it.
        /// </summary>
        public void OnMsgServerAckLevelAwardInfo(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckLevelAwardInfo msg = new Game.Msg.MsgServerAckLevelAwardInfo();
            msg.Deserialize(packet);

            m_LevelAwardInfo = msg.m_uiAwardInfo;

            DlgPrize.singleton.InitLevelAward();
            LevelAwardNum = GetUnReceivedLevelAwardNum();
            DlgPrize.singleton.RefreshLevelAwardNum();

            DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
        }
        public void ReceiveLevelAward(int id)
        {
            Game.Msg.MsgClientReqLevelAward msg = new Game.Msg.MsgClientReqLevelAward();
            msg.m_btID = (byte)id;
            Client.Instance.Network.Send(msg);
        }
        public void OnMsgServerAckLevelAward(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckLevelAward msg = new Game.Msg.MsgServerAckLevelAward();
            msg.Deserialize(packet);
            switch ((Game.Msg.EAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EAwardResult.eAwardResult_Success:
                    // Clearing the bit takes this award out of the claimable count computed two
                    // lines later.
                    SetLevelAwardState(msg.m_btID, false);
                    DlgPrize.singleton.RefreshLevelAward(msg.m_btID);
                    LevelAwardNum = GetUnReceivedLevelAwardNum();
                    DlgPrize.singleton.RefreshLevelAwardNum();

                    DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
                    break;
                case Game.Msg.EAwardResult.eAwardResult_BagNoSpace:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgVip1_BagFull"));
                    break;
                case Game.Msg.EAwardResult.eAwardResult_NotVIP:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgVip1_NotVIP"));
                    break;
            }
        }
        /// <summary>
        /// True means the award's bit is set, which for this mask means claimable. Unknown IDs and
        /// indexes outside 0..31 also return false.
        /// </summary>
        public bool GetLevelAwardState(int id)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return false;

            int nIndex = data.SaveIndex;
            if (nIndex < 0 || nIndex > 31)
                return false;

            uint test = m_LevelAwardInfo & ((uint)1 << nIndex);
            if (test != 0)
                return true;
            return false;
        }
        public void SetLevelAwardState(int id, bool state)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return;

            int nIndex = data.SaveIndex;
            if (nIndex < 0 || nIndex > 31)
                return;

            if (state)
                m_LevelAwardInfo |= 0x1U << nIndex;
            else
                m_LevelAwardInfo &= ~(0x1U << nIndex);
        }
        /// <summary>
        /// Counts Level awards whose bit is set, checking each one through GetLevelAwardState.
        /// </summary>
        private int GetUnReceivedLevelAwardNum()
        {
            int n = 0;
            List<DataAward> dataList = DataAwardManager.Instance.GetDataListByType((int)Reward.enumAwardType.Level);
            foreach (DataAward data in dataList)
            {
                if (Instance.GetLevelAwardState(data.ID))
                    n++;
            }
            return n;
        }

        //Online
        public void InitOnlineAward()
        {
            Game.Msg.MsgClientReqOnLineAwardInfo msg = new Game.Msg.MsgClientReqOnLineAwardInfo();
            Client.Instance.Network.Send(msg);
        }
        /// <summary>
        /// Stores the mask, online seconds and current index, and resets NoneOnlineAward before
        /// deciding it again. If no Online award has the reported index, no dialog or count is
        /// refreshed.
        /// </summary>
        public void OnMsgServerAckOnLineAwardInfo(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckOnLineAwardInfo msg = new Game.Msg.MsgServerAckOnLineAwardInfo();
            msg.Deserialize(packet);

            m_OnlineAwardInfo = msg.m_uiAwardInfo;
            OnlineAwardTime = msg.m_usOnLineTime;
            OnlineAwardLastIndex = msg.m_btIndex;

            NoneOnlineAward = false;

            // Finds the timed award by SaveIndex, not by ID.
            DataAward awardCsv = Instance.GetAwardDataByTypeAndSaveIndex((int)enumAwardType.Online, OnlineAwardLastIndex);
            if (awardCsv != null)
            {
                TimeSpan timeSpan;
                OnlineAwardNum = GetUnReceivedOnlineAwardNum();
                // The countdown is zero when the timed award is the last one and is already taken.
                // Otherwise it is the award's minutes in seconds minus the time already online.
                // Example: TimeSpan 10 and OnlineAwardTime 450 give 600 - 450 = 150 seconds; once
                // online time passes the threshold the value becomes negative.
                if (IsTheLastOnlineAward(awardCsv) && GetOnlineAwardState(awardCsv.SaveIndex))
                {
                    timeSpan = new TimeSpan(0);
                    if (OnlineAwardNum == 0)
                        NoneOnlineAward = true;
                }
                else
                    timeSpan = TimeSpan.FromSeconds(awardCsv.TimeSpan * 60 - Instance.OnlineAwardTime);

                // This branch decides which page DlgPrize builds before the online count and
                // joystick badge are refreshed.
                if (NoneOnlineAward) // 没有在线奖励了，换直冲
                    DlgPrize.singleton.ChangeToRich();
                else
                    DlgPrize.singleton.InitOnlineAward();

                OnlineAwardNum = GetUnReceivedOnlineAwardNum();

                DlgPrize.singleton.RefreshOnlineAwardNum();

                DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
                DlgJoyStick2Dynamic.singleton.RefreshOnlineAwardTime(timeSpan);
            }
        }
        /// <summary>
        /// Returns 0 or 1, never more. Only the award at OnlineAwardLastIndex can count: it gives 1
        /// when its bit is clear and its minutes times 60 are below the online seconds. Example:
        /// TimeSpan 5 with OnlineAwardTime 320 gives 300 &lt; 320, so 1. With exactly 300 seconds,
        /// the strict comparison gives 0.
        /// </summary>
        private int GetUnReceivedOnlineAwardNum()
        {
            int n = 0;
            List<DataAward> dataList = DataAwardManager.Instance.GetDataListByType((int)enumAwardType.Online);
            //请确保一定排序！
            if (dataList.Count > 1)
                dataList.Sort(SortBySaveIndex);
            foreach (DataAward data in dataList)
            {
                bool bGot = Instance.GetOnlineAwardState(data.SaveIndex);
                if (bGot || data.SaveIndex == Instance.OnlineAwardLastIndex)
                {
                    if (!bGot && data.TimeSpan * 60 < OnlineAwardTime)
                        n = 1;
                }
            }

            return n;
        }
        public void GetOnlineAward()
        {
            Game.Msg.MsgClientReqOnLineAward msg = new Game.Msg.MsgClientReqOnLineAward();
            Client.Instance.Network.Send(msg);
        }
        /// <summary>
        /// Shows a message only. This handler changes no mask, time or count.
        /// </summary>
        public void OnMsgServerAckOnLineAward(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckOnLineAward msg = new Game.Msg.MsgServerAckOnLineAward();
            msg.Deserialize(packet);
            switch ((Game.Msg.EAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EAwardResult.eAwardResult_Success:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgPrize_OnlineAwardSuccess"));
                    break;
                case Game.Msg.EAwardResult.eAwardResult_BagNoSpace:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgVip1_BagFull"));
                    break;
            }
        }
        /// <summary>
        /// Treats an award as the last one when no Online award has a larger ID. It compares IDs,
        /// not SaveIndex, and returns false for null.
        /// </summary>
        private bool IsTheLastOnlineAward(DataAward awardCsv)
        {
            if (awardCsv == null)
                return false;

            List<DataAward> dataList = DataAwardManager.Instance.GetDataListByType((int)enumAwardType.Online);
            foreach (DataAward data in dataList)
            {
                if (data.ID > awardCsv.ID)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Takes a SaveIndex directly, unlike the other getters, which take an award ID and look up
        /// its index.
        /// </summary>
        public bool GetOnlineAwardState(int saveIndex)
        {
            if (saveIndex < 0 || saveIndex > 31)
                return false;

            uint test = m_OnlineAwardInfo & ((uint)1 << saveIndex);
            if (test != 0)
                return true;
            return false;
        }
        /// <summary>
        /// Takes an award ID and resolves its SaveIndex, so callers must not pass a SaveIndex here.
        /// </summary>
        public void SetOnlineAwardState(int id, bool state)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return;

            int nIndex = data.SaveIndex;
            if (nIndex < 0 || nIndex > 31)
                return;

            if (state)
                m_OnlineAwardInfo |= 0x1U << nIndex;
            else
                m_OnlineAwardInfo &= ~(0x1U << nIndex);
        }
        /// <summary>
        /// Linear search that returns the first award of the given type with that SaveIndex, or
        /// null when none matches.
        /// </summary>
        public DataAward GetAwardDataByTypeAndSaveIndex(int type, int saveIndex)
        {
            List<DataAward> dataList = DataAwardManager.Instance.GetDataListByType(type);
            foreach (DataAward data in dataList)
            {
                if (data.SaveIndex == saveIndex)
                    return data;
            }
            return null;
        }

        // 充值奖励
        public void InitRechargeAward()
        {
            Game.Msg.MsgClientReqRechargeAwardInfo msg = new Game.Msg.MsgClientReqRechargeAwardInfo();
            Client.Instance.Network.Send(msg);
        }
        public void OnMsgServerAckRechargeAwardInfo(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckRechargeAwardInfo msg = new Game.Msg.MsgServerAckRechargeAwardInfo();
            msg.Deserialize(packet);

            // RechargeNum has to be stored before counting, because GetUnReceivedRechargeAwardNum
            // compares each threshold with it.
            m_RechargeAwardInfo = msg.m_uiAwardInfo;
            RechargeNum = msg.m_uiTotalNum;

            DlgPrize.singleton.InitRechargeAward();
            RechargeAwardNum = GetUnReceivedRechargeAwardNum();
            DlgPrize.singleton.RefreshRechargeAwardNum();

            DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
        }
        public void GetRechargeAward(int id)
        {
            Game.Msg.MsgClientReqRechargeAward msg = new Game.Msg.MsgClientReqRechargeAward();
            msg.m_btID = (byte)id;
            Client.Instance.Network.Send(msg);
        }
        public void OnMsgServerAckRechargeAward(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckRechargeAward msg = new Game.Msg.MsgServerAckRechargeAward();
            msg.Deserialize(packet);
            switch ((Game.Msg.EAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EAwardResult.eAwardResult_Success:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgPrize_RechargeAwardSuccess"));
                    // The bit is set here, not cleared, because this mask records awards already
                    // received.
                    SetRechargeAwardState(msg.m_btID, true);
                    DlgPrize.singleton.RefreshRechargeAward(msg.m_btID);
                    RechargeAwardNum = GetUnReceivedRechargeAwardNum();
                    DlgPrize.singleton.RefreshRechargeAwardNum();

                    DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
                    break;
                case Game.Msg.EAwardResult.eAwardResult_BagNoSpace:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgVip1_BagFull"));
                    break;
            }
        }
        public bool GetRechargeAwardState(int id)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return false;

            int nIndex = data.SaveIndex;
            if (nIndex < 0 || nIndex > 31)
                return false;

            uint test = m_RechargeAwardInfo & ((uint)1 << nIndex);
            if (test != 0)
                return true;
            return false;
        }
        public void SetRechargeAwardState(int id, bool state)
        {
            DataAward data = DataAwardManager.Instance.GetDataByID(id);
            if (data == null)
                return;

            int nIndex = data.SaveIndex;
            if (nIndex < 0 || nIndex > 31)
                return;

            if (state)
                m_RechargeAwardInfo |= 0x1U << nIndex;
            else
                m_RechargeAwardInfo &= ~(0x1U << nIndex);
        }
        /// <summary>
        /// Counts awards that are not yet received and whose ChargeTotal is reached. Example:
        /// RechargeNum 500 and thresholds 100, 500 and 1000, with the 100 award already received,
        /// give a count of 1.
        /// </summary>
        private int GetUnReceivedRechargeAwardNum()
        {
            int n = 0;
            List<DataAward> dataList = DataAwardManager.Instance.GetDataListByType((int)Reward.enumAwardType.Recharge);
            foreach (DataAward data in dataList)
            {
                if (!Instance.GetRechargeAwardState(data.ID) && data.ChargeTotal <= RechargeNum)
                    n++;
            }
            return n;
        }

        // 邀请好友码
        public void OnMsgServerNotifyInvitationInfo(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
                return;
            
            Game.Msg.MsgServerNotifyInvitationInfo msg = new Game.Msg.MsgServerNotifyInvitationInfo();
            msg.Deserialize(packet);
            InviteCode = msg.m_strInvitationCode;
            InvitedNum = msg.m_btInviteNum;
            InviteGot = msg.m_bHaveGotInvitedBonus;
            if (DlgInvitation.singleton.IsVisible())
                DlgInvitation.singleton.Refresh();
        }
        /// <summary>
        /// A null or empty code is dropped for players at level 10 or below. Above that level the
        /// code is sent as given, even when empty.
        /// </summary>
        public void ReqInviteCode(string code)
        {
            if (string.IsNullOrEmpty(code) || code == "")
            {
                if (PlayerRole.Instance.Level <= 10)
                    return;
            }

            Game.Msg.MsgClientReqInvitationCode msg = new Game.Msg.MsgClientReqInvitationCode();
            msg.m_strInvitationCode = code;
            Client.Instance.Network.Send(msg);
        }
        public void OnMsgServerAckInvitationCode(Game.Msg.RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            Game.Msg.MsgServerAckInvitationCode msg = new Game.Msg.MsgServerAckInvitationCode();
            msg.Deserialize(packet);
            // A zero result shows nothing. Any other result is used as an index into
            // EInvitationCodeResultName, and the localized text is shown.
            if (msg.m_ebtResult != 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.EInvitationCodeResultName[msg.m_ebtResult]));
            }
        }

        // 全服补偿
        public void OnMsgServerNotifyAllServerAward(Game.Msg.RecvMsgPacket packet)
        {
            // Only raises the flag, which also refreshes the button. The award list itself comes
            // from a separate SendClientReqAllServerAwardInfo request.
            Game.Msg.MsgServerNotifyAllServerAward msg = new Game.Msg.MsgServerNotifyAllServerAward();
            msg.Deserialize(packet);
            HaveAllServerAward = true;
        }
        public void SendClientReqAllServerAwardInfo()
        {
            Game.Msg.MsgClientReqAllServerAwardInfo msg = new Game.Msg.MsgClientReqAllServerAwardInfo();
            Client.Instance.Network.Send( msg );
        }
        public void OnMsgServerAckAllServerAwardInfoForTimeDetail(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckAllServerAwardInfoForTimeDetail msg = new Game.Msg.MsgServerAckAllServerAwardInfoForTimeDetail();
            msg.Deserialize(packet);
            // Replaces the list with the one from the reply. An empty reply shows a message, hides
            // an open compensation dialog and clears the flag.
            m_AllServerAwardDataList = msg.m_oVecAwardList;
            if(msg.m_oVecAwardList.Count > 0)
            {
                DlgCompensate.singleton.SetVisible(true);
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo( Client.Instance.GetString("DlgCompensate_NoAward") );
                if(DlgCompensate.singleton.IsVisible())
                {
                    DlgCompensate.singleton.SetVisible(false);
                }       
                HaveAllServerAward = false;
            }
        }
        public void SendClientReqAllServerAwardByID(uint id)
        {
            Game.Msg.MsgClientReqAllServerAwardByID msg = new Game.Msg.MsgClientReqAllServerAwardByID();
            msg.m_uiID = id;
            Client.Instance.Network.Send( msg );
        }

        /// <summary>
        /// On success, removes the claimed entry locally. It then refreshes the dialog, or hides it
        /// and clears the flag once the list is empty. Failure results only show text and leave the
        /// list as it is.
        /// </summary>
        public void OnMsgServerAckAllServerAwardByID(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckAllServerAwardByID msg = new Game.Msg.MsgServerAckAllServerAwardByID();
            msg.Deserialize(packet);
            switch ((Msg.EGetAllServerAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EGetAllServerAwardResult.eGetAllServerAwardResult_Success:
                    {
                        RemoveAllServerAwardByID(msg.m_uiID);
                        if (m_AllServerAwardDataList.Count > 0)
                            DlgCompensate.singleton.Refresh();
                        else
                        {
                            DlgCompensate.singleton.SetVisible(false);
                            Instance.HaveAllServerAward = false;
                        }
                    }
                    break;
                case Game.Msg.EGetAllServerAwardResult.eGetAllServerAwardResult_AwardInvalid:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("eGetAllServerAwardResult_AwardInvalid"));
                    break;
                case Game.Msg.EGetAllServerAwardResult.eGetAllServerAwardResult_NoSpace:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("eGetAllServerAwardResult_NoSpace"));
                    break;
                case Game.Msg.EGetAllServerAwardResult.eGetAllServerAwardResult_HaveGot:
                    DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("eGetAllServerAwardResult_HaveGot"));
                    break;
            }
        }
        private void RemoveAllServerAwardByID(uint id)
        {
            foreach(Game.Msg.AllServerAwardDataForTimeDetail detail in m_AllServerAwardDataList)
            {
                if(detail.m_uiID == id)
                {
                    m_AllServerAwardDataList.Remove(detail);
                    // Returning right after Remove matters: the next step of a foreach over a
                    // modified List throws InvalidOperationException. Only the first entry with a
                    // matching ID is removed.
                    return;
                }
            }
        }

        public bool IsTrainingOpen { get; set; }
        public int AdvancedLevel { get; set; }
        public int MyTrainState { get; set; } //eMemorabiliaTrainState_NotGetTypeYet = 0,	//没有开始领经验 eMemorabiliaTrainState_ReadyGetExp = 1,  //已选择经验类型还没领 eMemorabiliaTrainState_DoingtExp = 2,     //正在领取 eMemorabiliaTrainState_Complete = 3,
        public int MyTrainType { get; set; } //eMemorabiliaTrainType_NotChoose = 0,	//没选 eMemorabiliaTrainType_NormalExp = 1,	//普通经验 eMemorabiliaTrainType_HighExp = 2,	//高级经验 eMemorabiliaTrainType_Best = 3,	//至上经验
        public uint MyTrainTime { get; set; }//开始领取的时间

        public void RequestMyTrainData()
        {
            Game.Msg.MsgClientQueryMyTrainData msg = new Game.Msg.MsgClientQueryMyTrainData();
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerRetMyTrainData(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerRetMyTrainData msg = new Game.Msg.MsgServerRetMyTrainData();
            msg.Deserialize(packet);
            IsTrainingOpen = msg.m_btIsOpen > 0;
            AdvancedLevel = msg.m_btAceLevel;
            MyTrainState = msg.m_btbTag;
            MyTrainType = msg.m_btGetType;
            MyTrainTime = msg.m_uiLevelTime;
            // ExpAwardNum becomes 1 when training is open, the state is 0 or 2, and the player is
            // at least level 25. When training is open with a matching state but the level is
            // below 25, ExpAwardNum keeps its previous value. In every other case it becomes 0.
            if (IsTrainingOpen == true && (MyTrainState == 2 || MyTrainState == 0) )
            {
                if (PlayerRole.Instance.Level >= 25)
                    ExpAwardNum = 1;
            }
            else
                ExpAwardNum = 0;
            DlgJoyStick2Dynamic.singleton.RefreshAwardNum();
            DlgPrize.singleton.RefreshExpAwardNum();
            DlgPrize.singleton.RefreshTrainInfo();
        }

        //按下开始按钮！
        public void RequestTrainingExp(byte type)
        {
            Game.Msg.MsgClientAskStartGetExp msg = new Game.Msg.MsgClientAskStartGetExp();
            msg.m_btGetType = type;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerRetStartGetExp(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerRetStartGetExp msg = new Game.Msg.MsgServerRetStartGetExp();
            msg.Deserialize(packet);
            // The result code is used directly as an index into ERetGetTrainItemErrTypeName.
            // Result 0 then asks for fresh training data, so the state and badge update from the
            // server.
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ERetGetTrainItemErrTypeName[msg.m_btResult]));
            switch (msg.m_btResult)
            {
                case 0:
                    {
                        RequestMyTrainData();
                    }
                    break;
            }
        }

        //按下领取按钮！
        public void RequestTrainingItem(byte type)
        {
            Game.Msg.MsgClientAskGetTrainItem msg = new Game.Msg.MsgClientAskGetTrainItem();
            msg.m_btGetType = type;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerRetGetTrainItem(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerRetGetTrainItem msg = new Game.Msg.MsgServerRetGetTrainItem();
            msg.Deserialize(packet);

            // Same handling as starting experience: the result code picks the message, and result
            // 0 triggers a training-data refresh.
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(Game.Msg.EnumName.ERetGetTrainItemErrTypeName[msg.m_btResult]));
            switch (msg.m_btResult)
            {
                case 0:
                    {
                        RequestMyTrainData();
                    }
                    break;
            }
        }
        /// <summary>
        /// Entry point for the take button; the int type is narrowed to a byte for the request.
        /// </summary>
        public void TakeButton(int type)
        {
            RequestTrainingItem((byte)type);
        }

        /// <summary>
        /// Entry point for the start button; the int type is narrowed to a byte for the request.
        /// </summary>
        public void TrainingButton(int type)
        {
            RequestTrainingExp((byte)type);
        }

        /// <summary>
        /// Replaces the claimed-ID list, then refreshes whichever friend dialogs are open, since
        /// their reward states are derived from this list.
        /// </summary>
        public void OnMsgServerAckFriendAwardInfo(Game.Msg.RecvMsgPacket packet) //获取好友奖励信息 成功
        {
            Game.Msg.MsgServerAckFriendAwardInfo msg = new Game.Msg.MsgServerAckFriendAwardInfo();
            msg.Deserialize(packet);
            m_VecAwardFetched = msg.m_oVecAwardFetched;
            if (DlgFriendMain.singleton.IsVisible())
            {
                DlgFriendMain.singleton.Refresh();
            }
            if (DlgFriendReward.singleton.IsVisible())
            {
                DlgFriendReward.singleton.Refresh();
            }
        }

        /// <summary>
        /// Maps the result to a localized text key, and unknown codes fall back to the failed text.
        /// The claimed list is not changed here, so reward states change only when a new award-info
        /// reply arrives.
        /// </summary>
        public void OnMsgServerAckFriendAward(Game.Msg.RecvMsgPacket packet)//领取好友奖励
        {
            Game.Msg.MsgServerAckFriendAward msg = new Game.Msg.MsgServerAckFriendAward();
            msg.Deserialize(packet);

            string szResultTip;
            switch ((Game.Msg.EFriendAwardResult)msg.m_ebtResult)
            {
                case Game.Msg.EFriendAwardResult.EFriendAward_Success:
                    szResultTip = LocalString.Instance.Get("EFriendAward_Success"); break;
                case Game.Msg.EFriendAwardResult.EFriendAward_Failed:
                    szResultTip = LocalString.Instance.Get("EFriendAward_Failed"); break;
                case Game.Msg.EFriendAwardResult.EFriendAward_AlreadyFetched:
                    szResultTip = LocalString.Instance.Get("EFriendAward_AlreadyFetched"); break;
                case Game.Msg.EFriendAwardResult.EFriendAward_ConditionNotEnough:
                    szResultTip = LocalString.Instance.Get("EFriendAward_ConditionNotEnough"); break;
                case Game.Msg.EFriendAwardResult.EFriendAward_BagIsFull:
                    szResultTip = LocalString.Instance.Get("EFriendAward_BagIsFull"); break;
                default:
                    szResultTip = LocalString.Instance.Get("EFriendAward_Failed"); break;
            }
            DlgFlyText.singleton.AddSystemInfo(szResultTip);
        }

        /// <summary>
        /// Walks every friend reward row and counts those whose state is CanReceive. Each row
        /// rescans the claimed IDs and the friend list.
        /// </summary>
        public static int GetCanReceiveFriendRewardCount()
        {
            int nCanReceiveCount = 0;
            List<DataFriendReward> DataList = DataFriendRewardManager.Instance.DataList;
            foreach (DataFriendReward stDataFriendReward in DataList)
            {
                if (GetFriendRewardState(stDataFriendReward) == enumAwardState.CanReceive)
                    nCanReceiveCount++;
            }
            return nCanReceiveCount;
        }

        /// <summary>
        /// Same count as above, limited to rows whose AchieveClass equals the given type.
        /// </summary>
        public static int GetCanReceiveFriendRewardCountByType(enumFriendRewardType eRewardType)
        {
            int nCanReceiveCount = 0;
            List<DataFriendReward> DataList = DataFriendRewardManager.Instance.DataList;
            foreach (DataFriendReward stDataFriendReward in DataList)
            {
                if (stDataFriendReward.AchieveClass == (int)eRewardType
                    && GetFriendRewardState(stDataFriendReward) == enumAwardState.CanReceive)
                    nCanReceiveCount++;
            }
            return nCanReceiveCount;
        }
        /// <summary>
        /// A claimed ID always gives Received. Otherwise the number of friends meeting the
        /// condition is compared with the required Count. Example: FriendLevel, Condition 30 and
        /// Count 5 give CanReceive with six friends at level 30 or above, and ToReceive with four.
        /// </summary>
        public static enumAwardState GetFriendRewardState(DataFriendReward stDataFriendReward)
        {
            //遍历已领取的奖励
            foreach (uint Id in Game.Logic.Reward.Instance.VecAwardFectched)
            {
                if ((int)Id == stDataFriendReward.ID)
                    return enumAwardState.Received;
            }
            int nCurConditionCount = GetCurCounditionFriendCount((enumFriendRewardType)stDataFriendReward.AchieveClass, stDataFriendReward.Condition);
            int nConditionCount = stDataFriendReward.Count;
            if (nCurConditionCount >= nConditionCount)
                return enumAwardState.CanReceive;
            return enumAwardState.ToReceive;
        }
        /// <summary>
        /// FriendCount and VIPFriendCount ignore nCoundition: they count all friends, or friends
        /// with a VIP level above 0. The other types count friends whose level, fight power or help
        /// points reach the condition. Any other type gives 0.
        /// </summary>
        public static int GetCurCounditionFriendCount(enumFriendRewardType eRewardType, int nCoundition)
        {
            int nCount = 0;
            List<Msg.ClientRelation> FriendList = Friend.Instance.GetFriends();
            switch (eRewardType)
            {
                case enumFriendRewardType.FriendCount:
                    nCount = FriendList.Count;
                    break;
                case enumFriendRewardType.VIPFriendCount:
                    foreach (Msg.ClientRelation oFriend in FriendList)
                    {
                        if (oFriend.m_btVIPLevel > 0)
                            nCount++;
                    }
                    break;
                case enumFriendRewardType.FriendLevel:
                    foreach (Msg.ClientRelation oFriend in FriendList)
                    {
                        if (oFriend.m_usLevel >= nCoundition)
                            nCount++;
                    }
                    break;
                case enumFriendRewardType.FriendFightPower:
                    foreach (Msg.ClientRelation oFriend in FriendList)
                    {
                        if (oFriend.m_uiFightPower >= nCoundition)
                            nCount++;
                    }
                    break;
                case enumFriendRewardType.FriendCooperation:
                    foreach (Msg.ClientRelation oFriend in FriendList)
                    {
                        if (oFriend.m_uiHelpPoint >= nCoundition)
                            nCount++;
                    }
                    break;
                default:
                    break;
            }
            return nCount;
        }

        /// <summary>
        /// Returns the first FriendCount row that needs exactly one friend, or null when there is
        /// none.
        /// </summary>
        public static DataFriendReward GetFriendPushReward()
        {
            List<DataFriendReward> DataList = DataFriendRewardManager.Instance.DataList;
            foreach (DataFriendReward stDataFriendReward in DataList)
            {
                if (stDataFriendReward.AchieveClass == (int)enumFriendRewardType.FriendCount 
                    && stDataFriendReward.Count == 1)
                    return stDataFriendReward;
            }
            return null;
        }

        #region 转到吧
        /// <summary>
        /// Opens the roulette only while it is hidden, so a repeated dialog reply does not reopen
        /// it.
        /// </summary>
        public void OnMsgServerAckRouletteAwardDialog(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckRouletteAwardDialog msg = new Game.Msg.MsgServerAckRouletteAwardDialog();
            msg.Deserialize(packet);

            if( !DlgRoulette.singleton.IsVisible())
                DlgRoulette.singleton.OpenRoulette(msg.m_uiItemID, msg.m_astRouletteItem, msg.m_uiGoldPrice);
        }

        /// <summary>
        /// Passes the result to the roulette only while it is visible; otherwise the reply is
        /// dropped.
        /// </summary>
        public void OnMsgServerAckRouletteAward(Game.Msg.RecvMsgPacket packet)
        {
            Game.Msg.MsgServerAckRouletteAward msg = new Game.Msg.MsgServerAckRouletteAward();
            msg.Deserialize(packet);

            if (DlgRoulette.singleton.IsVisible())
                DlgRoulette.singleton.OnMsgServerAckRouletteAward(msg.m_ebtResult, msg.m_stItemData);
        }
        #endregion

        /// <summary>
        /// Gives descending order: when a has the smaller SaveIndex the method returns 1, so a
        /// sorts after b. Example: indexes 2 and 5 end up as 5 then 2.
        /// </summary>
        public static int SortBySaveIndex(DataAward a, DataAward b)
        {
            if (a.SaveIndex < b.SaveIndex)
                return 1;
            else if (a.SaveIndex > b.SaveIndex)
                return -1;
            else
                return 0;
        }
    }
}
