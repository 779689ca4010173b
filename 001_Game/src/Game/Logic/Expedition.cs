/*
 * Client-side state and messaging for the ship expedition feature. It is reached through the
 * single static Instance. Init sends an info request, and the server's reply fills the cached
 * ExpeditionData (ships with their cabin monsters, the depositary list, the task list and
 * explored-area bytes) and opens one of two dialogs. Player actions check the cache first,
 * sometimes show a confirm dialog that carries its arguments as a payload string, and then send
 * request messages. The matching OnMsg handlers deserialize the reply, change the cached lists
 * through the private add and exclude helpers, and refresh the open dialogs. The rest of the file
 * holds lookups and pure calculations: property values, evolution level gains, time strings,
 * colour strings and star rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Game.UI.UICommon;
using Game.Msg;
using Game.Data;
using Game.UI;
using UnityEngine;

namespace Game.Logic
{
    /// <summary>
    /// Holds every piece of expedition state for the client and is both the sender of requests and
    /// the receiver of the matching server packets. Handlers assume the info reply has already
    /// filled the cache, and most of them return early while it is null.
    /// </summary>
    public sealed class Expedition
    {
        /// <summary>
        /// Cabin indices are accepted only in the range 0 to 4. The visible cabin count stored on a
        /// ship is capped at this value.
        /// </summary>
        public const int MaxCabin = 5;
        public const int MaxShip = 3;
        /// <summary>
        /// Page size for the depositary, used by GetPageMonsterLocated. With 6 per page, list index
        /// 13 falls on page 2, counting pages from 0.
        /// </summary>
        public const int MaxNumPerPage = 6;

        /// <summary>
        /// These numbers are compared directly with the integers in a task's RequirementType array.
        /// GenerateDelegateTaskRequest accepts 1 to 6 and builds its text key from the number, so
        /// the values must stay as they are.
        /// </summary>
        public enum RequestType
        {
            Combat = 1,
            Explore = 2,
            Wisdom = 3,
            Level = 4,
            MonsterID = 5,
            SkillID = 6,
        }

        /// <summary>
        /// Selects the sprite AddStar puts on each star item. AddStars chooses the colours from a
        /// monster's rank band.
        /// </summary>
        public enum enumStarColor
        {
            eColor_Gray,
            eColor_Green,
            eColor_Blue,
            eColor_Purple,
            eColor_Orange,  
        }


        /// <summary>
        /// Created eagerly by the static initializer. The private constructor blocks any other
        /// instance, so all state is shared through Instance.
        /// </summary>
        private static readonly Expedition m_Instance = new Expedition();
        private Expedition() { }
        public static Expedition Instance { get { return m_Instance; } }

        /// <summary>
        /// Snapshot replaced wholesale by OnMsgServerAckExpeditionInfo and changed in place by
        /// later handlers. It stays null until the first info reply arrives.
        /// </summary>
        private ExpeditionData m_expeditionData;
        /// <summary>
        /// Set in two places: from ship 0's work start time when the info reply shows that ship
        /// busy, and from the client clock when a delegate task starts.
        /// </summary>
        public System.DateTime TaskStartTime;

        /// <summary>
        /// Changed only by the open notification and by Reset.
        /// OnMsgServerAckExpeditionShipEquipInfo opens its dialog only when this is StepTwo.
        /// </summary>
        private EExpeditionOpenType m_OpenState;
        private bool m_NewTaskAward;
        /// <summary>
        /// Keyed by ship id. The explore button-flash notice sets an entry to true, and a
        /// definite-time notice with zero hours sets it back to false. Entries are never removed.
        /// </summary>
        public Dictionary<int, bool> ExploreTimeUpDic = new Dictionary<int, bool>();
        private bool m_NewExploreAward;
        private int m_LeftRecruitCount;
        /// <summary>
        /// Maps a ship id to the cabin indices opened by add-cabin notifications. InitNewCabin
        /// appends without filtering duplicates, and Reset replaces the whole dictionary.
        /// </summary>
        private Dictionary<int, List<int>> m_NewCabinDic = new Dictionary<int, List<int>>();
        public Dictionary<int, List<int>> NewCabinDic
        { 
            get{return m_NewCabinDic;} 
        }

        /// <summary>
        /// Copied from the snapshot on the info reply, then kept current by the level-up, exp-added
        /// and action-point notifications.
        /// </summary>
        public uint Experience {get; set;}
        public int Level { get; set;}
        public int ActionPoint { get; set; }

        public ExpeditionData CurExpeditionData
        {
            get { return m_expeditionData; }
        }

        public EExpeditionOpenType OpenState
        {
            get { return m_OpenState; }
        }

        /// <summary>
        /// The private setter tells the joystick dialog after every write, so its indicator, driven
        /// by NewExpeditionInform, follows the change.
        /// </summary>
        public bool NewTaskAward
        {
            get { return m_NewTaskAward; }
            private set
            {
                m_NewTaskAward = value;
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.InformExpedition();
            }
        }

        /// <summary>
        /// Besides the joystick dialog, also refreshes the exploration dialog's return-home button,
        /// which depends on this flag.
        /// </summary>
        public bool NewExploreAward
        {
            get { return m_NewExploreAward; }
            private set
            {
                m_NewExploreAward = value;
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.InformExpedition();
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshReturnHomeButtonState();
            }
        }

        /// <summary>
        /// Every write refreshes the recruit number in the exploration dialog and the joystick
        /// indicator. Values come from the info reply, the recruit-info reply and the recruit
        /// button flash.
        /// </summary>
        public int LeftRecruitCount
        {
            get
            {
                return m_LeftRecruitCount;
            }
            private set
            {
                m_LeftRecruitCount = value;
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshRecruitNum();
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.InformExpedition();
            }
        }

        /// <summary>
        /// True if any of the three is pending. For example, with no task or explore award but 2
        /// free recruits left, it is still true.
        /// </summary>
        public bool NewExpeditionInform
        {
            get { return m_NewTaskAward || m_NewExploreAward || m_LeftRecruitCount > 0; ; }
        }

        /// <summary>
        /// Hides the two exploration dialogs if they are open and clears the open state and flags.
        /// The flags are written through their setters, so the dialogs are told about the cleared
        /// values. The cached expedition data and ExploreTimeUpDic are not touched.
        /// </summary>
        public void Reset()
        {
            if (DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.SetVisible(false);
            }

            if (DlgBase<DlgShipExplorationSkill, DlgShipExplorationSkillBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgShipExplorationSkill, DlgShipExplorationSkillBehaviour>.singleton.SetVisible(false);
            }

            m_NewCabinDic = new Dictionary<int, List<int>>();
            m_OpenState = EExpeditionOpenType.eExpeditionOpenType_Close;
            NewTaskAward = false;
            NewExploreAward = false;
            LeftRecruitCount = 0;
        }

        /// <summary>
        /// The ship type is stored on the dialog before the request goes out, because the reply
        /// handler reads it back to decide which dialog to open.
        /// </summary>
        public void Init(ExpeditionShipType shipType)
        {
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.SetShipType(shipType);
            Init();
        }
        
        //进入冒险系统时的初始
        private void Init()
        {
            // Asks for the full expedition snapshot. The answer comes back in
            // OnMsgServerAckExpeditionInfo.
            MsgClientReqExpeditionInfo req = new MsgClientReqExpeditionInfo();
            Client.Instance.Network.Send(req);
        }

        //请求冒险系统返回初始化信息
        public void OnMsgServerAckExpeditionInfo(RecvMsgPacket packet)
        { 
            // Reply to Init. It stores the snapshot, copies level, exp, action point and recruit
            // count into the properties, and opens the entry dialog or the main dialog.
            MsgServerAckExpeditionInfo ack = new MsgServerAckExpeditionInfo();
            ack.Deserialize(packet);

            // The cache is replaced even if the reply holds null. In that case the numeric
            // properties keep their earlier values.
            m_expeditionData = ack.m_stExpeditionData;

            if (m_expeditionData != null)
            {
                // Only the ship at list position 0 is consulted. The Count check guards an empty
                // ship list.
                if ( m_expeditionData.m_oVecShip.Count > 0 && m_expeditionData.m_oVecShip[0].m_bIsTaskDoing)
                {
                    // Counts the server's seconds from the Unix epoch, converts with
                    // ToUniversalTime, and then the next line adds 17 hours.
                    TaskStartTime = new DateTime(1970, 1, 1).AddSeconds(m_expeditionData.m_oVecShip[0].m_uiWorkStartTime).ToUniversalTime();
                    TaskStartTime = TaskStartTime.AddHours(17);
                }

                Experience = m_expeditionData.m_uiExp;
                Level = m_expeditionData.m_btLevel;
                ActionPoint = m_expeditionData.m_btActionPoint;
                // Goes through the property setter, so the recruit number and joystick indicator
                // refresh as soon as the snapshot arrives.
                LeftRecruitCount = m_expeditionData.m_btRecruitTimes;
            }

            // The ship type set by Init(shipType) decides this: Default opens the entry dialog,
            // and any other type goes straight to the main exploration dialog.
            if (DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.ShipType == ExpeditionShipType.Default)
            {
                DlgBase<DlgShipExplorationEnter, DlgShipExplorationEnterBehaviour>.singleton.SetVisible(true);
            }
            else
            {
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.SetVisible(true);
            }
        }

        //手动刷新委托任务
        public void RefreshTask()
        {
            // Manual refresh of the delegate task list. The result arrives in
            // OnMsgServerAckExpeditionTaskRefresh.
            MsgClientReqExpeditionTaskRefresh req = new MsgClientReqExpeditionTaskRefresh();
            Client.Instance.Network.Send(req);
        }

        //请求服务器返回任务列表
        public void OnMsgServerAckExpeditionTaskRefresh(RecvMsgPacket packet)
        { 
            // The packet is deserialized before the null check. Without a snapshot, the reply is
            // read and then ignored.
            MsgServerAckExpeditionTaskRefresh ack = new MsgServerAckExpeditionTaskRefresh();
            ack.Deserialize(packet);

            if (m_expeditionData == null)
            {
                return;
            }

            if (ack.m_ebtResult == (byte)EExpeditionTaskRefreshResult.eExpeditionTaskRefreshResult_Successed)
            {
                // On success the server's list replaces the cached task ids. The dialog redraws
                // only if it is visible.
                m_expeditionData.m_oVecTaskList = ack.m_oVecTaskList;

                if (DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshTaskList();
                }
            }
            else
            {
                string messegeStr;
                // Not enough money gets its own message and returns, so the generic failure box
                // below is not shown as well.
                if (ack.m_ebtResult == (byte)EExpeditionTaskRefreshResult.eExpeditionTaskRefreshResult_MoneyNotEnough)
                {
                    messegeStr = LocalString.Instance.Get("DlgShipExploration_RefreshTaskMoneyNotEnough");

                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                    messegeStr, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo
                    , null, null, null, null, null,
                    0f, Dlg_MessageBox.MessageBoxReturn.No, null);

                    return;
                }
                messegeStr = LocalString.Instance.Get("DlgShipExploration_RefreshTaskFailed");

                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                    messegeStr, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo
                    , null, null, null, null, null,
                    0f, Dlg_MessageBox.MessageBoxReturn.No, null);
            }
        }

        #region 对怪物操作

        //进化操作
        public void Evolve(ExpeditionMonsterData masterMonster, ExpeditionMonsterData slaveMonster, EExpeditionEvolutionType evolveType)
        {
            // Non-skill evolution. The slot is passed as 0 and is ignored, because only the skill
            // type copies the slot into the request.
            Evolve(masterMonster, slaveMonster, evolveType, 0);
        }

        public void Evolve(ExpeditionMonsterData masterMonster, ExpeditionMonsterData slaveMonster, int skillSlot)
        {
            // Skill evolution. The type is fixed to Skill, and skillSlot says which skill slot of
            // the master to upgrade.
            Evolve(masterMonster, slaveMonster, EExpeditionEvolutionType.eExpeditionEvolutionType_Skill, skillSlot);
        }

        /// <summary>
        /// Builds the evolution request from where the two monsters sit in the local cache. Nothing
        /// changes locally until the server replies in OnMsgServerAckExpeditionMonsterEvolution.
        /// </summary>
        public void Evolve(ExpeditionMonsterData masterMonster, ExpeditionMonsterData slaveMonster, EExpeditionEvolutionType evolveType, int skillSlot)
        {
            if (masterMonster == null || slaveMonster == null) return;

            bool isMasterOnShip = IsMonsterOnShip(masterMonster.m_ulGUID);
            bool isSlaveOnShip = IsMonsterOnShip(slaveMonster.m_ulGUID);

            MsgClientReqExpeditionMonsterEvolution msg = new MsgClientReqExpeditionMonsterEvolution();
            msg.m_ebtEvolutionType = (byte)evolveType;
            //进化类型为技能升级
            if (msg.m_ebtEvolutionType == (byte)EExpeditionEvolutionType.eExpeditionEvolutionType_Skill)
            {
                // The skill slot is written only for the Skill type. Other types leave the default
                // value.
                msg.m_btSkillSlot = (byte)skillSlot;
            }

            //主船上, 祭品仓库中
            if (isMasterOnShip && !isSlaveOnShip)
            {
                // Master on a ship, slave in the depositary. The ship's m_usID and the master's
                // cabin index are looked up and sent as bytes.
                msg.m_ebtPositionType = (byte)EExpeditionPositionType.eExpeditionPositionType_Ship;
                msg.m_ulMasterGUID = masterMonster.m_ulGUID;
                msg.m_ulSlaveGUID = slaveMonster.m_ulGUID;

                int shipId = 0;
                int cabinId = 0;
                GetShipIdAndCabinIdMonsterLocated(masterMonster.m_ulGUID, ref shipId, ref cabinId);
                msg.m_btShipId = (byte)shipId;
                msg.m_btMasterCabinId = (byte)cabinId;
            }
            //主祭品都在仓库
            else if (!isMasterOnShip && !isSlaveOnShip)
            {
                // Both monsters in the depositary, so no ship or cabin fields are needed. Only
                // these two placements fill in position type and GUIDs.
                msg.m_ebtPositionType = (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary;
                msg.m_ulMasterGUID = masterMonster.m_ulGUID;
                msg.m_ulSlaveGUID = slaveMonster.m_ulGUID;
            }

            // This path always evolves by sacrificing the slave. EvolveBySpendMoney is the paid
            // path.
            msg.m_bSpendMoney = false;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Paid evolution of the master alone, with no slave. The position type follows where the
        /// master is found, and ship and cabin are looked up only when it is on a ship.
        /// </summary>
        public void EvolveBySpendMoney(ExpeditionMonsterData masterMonster, EExpeditionSpendMoneyEvolutionType spendMoneyType)
        {
            if (masterMonster == null) return;

            bool isMasterOnShip = IsMonsterOnShip(masterMonster.m_ulGUID);

            MsgClientReqExpeditionMonsterEvolution msg = new MsgClientReqExpeditionMonsterEvolution();
            msg.m_ebtEvolutionType = (byte)EExpeditionEvolutionType.eExpeditionEvolutionType_Value;
            msg.m_ulMasterGUID = masterMonster.m_ulGUID;

            if (isMasterOnShip)
            {
                msg.m_ebtPositionType = (byte)EExpeditionPositionType.eExpeditionPositionType_Ship;

                int shipId = 0;
                int cabinId = 0;
                GetShipIdAndCabinIdMonsterLocated(masterMonster.m_ulGUID, ref shipId, ref cabinId);
                msg.m_btShipId = (byte)shipId;
                msg.m_btMasterCabinId = (byte)cabinId;
            }
            else
            {
                msg.m_ebtPositionType = (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary;
            }

            // Marks the request as paid and sends the chosen paid-evolution kind as a byte.
            msg.m_bSpendMoney = true;
            msg.m_ebtSpendMoneyType = (byte)spendMoneyType;

            Client.Instance.Network.Send(msg);
        }

        //对于进化的应答
        public void OnMsgServerAckExpeditionMonsterEvolution(RecvMsgPacket packet)
        {
            // Handles the result of both Evolve and EvolveBySpendMoney. On success, the cache is
            // updated and the board, depositary and skill dialog are redrawn around the evolved
            // monster.
            MsgServerAckExpeditionMonsterEvolution ack = new MsgServerAckExpeditionMonsterEvolution();
            ack.Deserialize(packet);
            
            //通用成功提示界面
            DlgBase<DlgSuccess, DlgSuccessBehaviour>.singleton.Show(ack.m_bResult);

            // The success dialog already showed the outcome. On failure only the skill dialog is
            // refreshed, and the cache stays as it was.
            if (!ack.m_bResult)
            {
                DlgBase<DlgShipExplorationSkill, DlgShipExplorationSkillBehaviour>.singleton.Refresh();
                return;
            }

            // The ship is matched by m_usID, not by list position. If no ship matches, the handler
            // returns without touching the cache or UI, even for a depositary evolution.
            ExpeditionShipData shipData = CurExpeditionData.m_oVecShip.Find(delegate(ExpeditionShipData shipData1) { return (shipData1.m_usID == ack.m_btShipId); });
            if (shipData == null) return;

            //在船上的进化
            if (ack.m_ebtPositionType == (byte)EExpeditionPositionType.eExpeditionPositionType_Ship)
            {
                // The old master entry is removed from the ship before the evolved monster is
                // added at the returned cabin, so the ship never holds both at once. The
                // sacrificed slave is removed from the depositary.
                ExcludeMonsterOnShip(ack.m_ulMasterGUID, ack.m_btShipId);
                ExcludeMonsterInDepositary(ack.m_ulSlaveGUID);
                AddMonsterOnShip(ack.m_stEvoMonster, ack.m_btShipId, ack.m_btCabinId);
            }
            //怪物都在仓库
            else if (ack.m_ebtPositionType == (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary)
            {
                // All in the depositary: both old entries are removed by GUID, then the evolved
                // monster is appended at the end of the list.
                ExcludeMonsterInDepositary(ack.m_ulMasterGUID);
                ExcludeMonsterInDepositary(ack.m_ulSlaveGUID);
                AddMonsterInDepositary(ack.m_stEvoMonster);
            }

            // The selection is moved to the evolved monster's GUID so the dialogs show its new
            // state.
            RefreshShipAndDepositaryUI(ack.m_stEvoMonster.m_ulGUID);

            DlgBase<DlgShipExplorationSkill, DlgShipExplorationSkillBehaviour>.singleton.Refresh(ack.m_stEvoMonster);
        }

        //一键进化
        public void BatchEvolution(ExpeditionMonsterData masterMonster, int quality)
        {
            if (masterMonster == null)
            {
                return;
            }

            bool isMasterOnShip = IsMonsterOnShip(masterMonster.m_ulGUID);

            // The batch request sends no slave GUIDs, only the master's position and a slave
            // quality. GetMemberCount and GetAddLevel preview what this quality covers in the
            // depositary.
            MsgClientReqExpeditionMonsterBatchEvolution req = new MsgClientReqExpeditionMonsterBatchEvolution();

            if (isMasterOnShip)
            {
                req.m_ebtPositionType = (byte)EExpeditionPositionType.eExpeditionPositionType_Ship;

                int shipId = 0;
                int cabinId = 0;
                GetShipIdAndCabinIdMonsterLocated(masterMonster.m_ulGUID, ref shipId, ref cabinId);
                req.m_btShipId = (byte)shipId;
                req.m_btMasterCabinId = (byte)cabinId;
            }
            else
            {
                req.m_ebtPositionType = (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary;
            }

            req.m_ulMasterGUID = masterMonster.m_ulGUID;
            // Quality is cast to byte. Callers pass the 1 to 5 quality scale used by the colour
            // helpers.
            req.m_btSlaveMonsterQuality = (byte)quality;

            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// 收到一键进化的回复
        /// </summary>
        /// <param name="packet"></param>
        public void OnMsgServerAckExpeditionMonsterBatchEvolution(RecvMsgPacket packet)
        {
            // Without a snapshot, the packet is not even deserialized. A false result changes
            // nothing and shows nothing.
            if (m_expeditionData == null) return;
            MsgServerAckExpeditionMonsterBatchEvolution ack = new MsgServerAckExpeditionMonsterBatchEvolution();
            ack.Deserialize(packet);

            if (ack.m_bResult)
            {
                DlgBase<DlgSuccess, DlgSuccessBehaviour>.singleton.Show(ack.m_bResult);
                // The depositary list is replaced with the server's copy first, so the master
                // exclude and evolved add below work on that new list.
                CurExpeditionData.m_oVecMonsterDepositary = ack.m_oVecMonsterDepositary;
                
                //在船上的进化
                if (ack.m_ebtPositionType == (byte)EExpeditionPositionType.eExpeditionPositionType_Ship)
                {
                    // The master's old entry is removed from the given ship index and the evolved
                    // monster is placed in the cabin the server returned.
                    ExcludeMonsterOnShip(ack.m_ulMasterGUID, ack.m_btShipId);
                    AddMonsterOnShip(ack.m_stEvoMonster, ack.m_btShipId, ack.m_btCabinId);
                }
                //怪物都在仓库
                else if (ack.m_ebtPositionType == (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary)
                {
                    ExcludeMonsterInDepositary(ack.m_ulMasterGUID);
                    AddMonsterInDepositary(ack.m_stEvoMonster);
                }

                RefreshShipAndDepositaryUI(ack.m_stEvoMonster.m_ulGUID);

                DlgBase<DlgShipExplorationSkill, DlgShipExplorationSkillBehaviour>.singleton.Refresh(ack.m_stEvoMonster);
            }
        }
        #endregion

        #region 怪物上下船

        //把仓库中的怪物安排到船上
        public void OnShip(ExpeditionMonsterData monster, int shipId, int cabinId)
        { 
            //若船正在执行任务, 提示船只执行任务中, 不能上船
            if (IsShipDoingTask(shipId))
            {
                // A ship with a running task cannot take monsters. The player gets a fly text and
                // no request is sent.
                string content = LocalString.Instance.Get("DlgShipExploration_DoingTask");
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(content);
                return;
            }

            // Boarding request. The server's answer arrives in OnMsgServerAckExpeditionBoarding,
            // which moves the monster in the cache.
            MsgClientReqExpeditionBoarding req = new MsgClientReqExpeditionBoarding();
            req.m_ebtType = (byte)EExpeditionReqType.eExpeditionReqType_Up;
            req.m_ulGUID = monster.m_ulGUID;
            req.m_btShipId = (byte)shipId;
            req.m_btCabinId = (byte)cabinId;
            Client.Instance.Network.Send(req);
        }

        //把怪物从船上转移到仓库中
        public void OffShip(ulong monsterGUID, int shipId, int cabinId)
        {
            //若船正在执行任务, 提示船只执行任务中, 不能下船
            if (IsShipDoingTask(shipId))
            {
                string content = LocalString.Instance.Get("DlgShipExploration_DoingTask");
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(content);
                return;
            }

            // Same message as OnShip with the Down type. The busy-ship check above blocks
            // unloading in the same way.
            MsgClientReqExpeditionBoarding req = new MsgClientReqExpeditionBoarding();
            req.m_ebtType = (byte)EExpeditionReqType.eExpeditionReqType_Down;
            req.m_ulGUID = monsterGUID;
            req.m_btShipId = (byte)shipId;
            req.m_btCabinId = (byte)cabinId;
            Client.Instance.Network.Send(req);
        }

        //手动安排怪物上下船应答
        public void OnMsgServerAckExpeditionBoarding(RecvMsgPacket packet)
        {
            // Applies a confirmed boarding change to the cache. Any result other than Succeed is
            // ignored silently.
            MsgServerAckExpeditionBoarding ack = new MsgServerAckExpeditionBoarding();
            ack.Deserialize(packet);

            if (ack.m_ebtResult == (byte)EExpeditionReqBoardingResult.eExpeditionReqBoardingResult_Succeed)
            {
                //通过服务器给的怪物GUID, 查找该怪物ExpeditionMonsterData
                if (ack.m_ebtType == (byte)EExpeditionReqType.eExpeditionReqType_Down)
                {
                    // Down: the monster is found by scanning every ship. It is added to the
                    // depositary before being removed from the ship, and both lists refer to the
                    // same object.
                    ExpeditionMonsterData monsterData = GetMonsterOnShipByGUID(ack.m_ulGUID);

                    if (monsterData != null)
                    {
                        AddMonsterInDepositary(monsterData);

                        // The GUID-only overload scans all ships in order and removes the first
                        // matching entry.
                        ExcludeMonsterOnShip(ack.m_ulGUID);

                        RefreshShipAndDepositaryUI(ack.m_ulGUID);
                    }
                }
                //通过消息中的索引定位怪物
                else if (ack.m_ebtType == (byte)EExpeditionReqType.eExpeditionReqType_Up)
                {
                    // Up: the ship index must fall inside the ship list and the cabin below
                    // MaxCabin. Otherwise the reply is dropped without changing the cache.
                    if (ack.m_btShipId < CurExpeditionData.m_oVecShip.Count && ack.m_btCabinId < Expedition.MaxCabin)
                    {
                        ExpeditionMonsterData monsterData = GetMonsterInDepositary(ack.m_ulGUID);

                        if (monsterData != null)
                        {
                            AddMonsterOnShip(monsterData, ack.m_btShipId, ack.m_btCabinId);

                            // Removed from the depositary only after it is on the ship, so a
                            // reference is held in one of the two lists throughout.
                            ExcludeMonsterInDepositary(monsterData.m_ulGUID);

                            RefreshShipAndDepositaryUI(ack.m_ulGUID);
                        }
                    }
                }
            }
        }

        //在船上交换位置, 或和仓库中的交换
        public bool ExchangePosition(ExpeditionMonsterData monsterA, ExpeditionMonsterData monsterB, int selectCabinId)
        {
            // Returns true only when a request was sent. It returns false for a null first
            // monster, neither monster on a ship, a busy ship, or a failed cabin lookup.
            if (monsterA == null) return false;

            bool bIsMonsterAOnShip = IsMonsterOnShip(monsterA.m_ulGUID);
            // -1 when the monster is not on any ship. IsShipDoingTask treats -1 as not busy.
            int shipIdA = GetShipIdMonsterLocated(monsterA.m_ulGUID);

            bool bIsMonsterBOnShip = false;
            int shipIdB = 0;

            if (monsterB != null)
            {
                bIsMonsterBOnShip = IsMonsterOnShip(monsterB.m_ulGUID);
                shipIdB = GetShipIdMonsterLocated(monsterB.m_ulGUID);
            }

            //两个怪物都不在船上
            if (!bIsMonsterAOnShip && !bIsMonsterBOnShip) return false;

            //若船正在执行任务, 提示船只执行任务中, 不能交换
            if (IsShipDoingTask(shipIdA) || IsShipDoingTask(shipIdB))
            {
                // If either involved ship is busy, the swap is refused locally with a fly text.
                string content = LocalString.Instance.Get("DlgShipExploration_DoingTask");
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(content);
                return false;
            }

            MsgClientReqExpeditionExchangePosition req = new MsgClientReqExpeditionExchangePosition();

            //A和B都在船上
            if (bIsMonsterAOnShip && monsterB != null && bIsMonsterBOnShip != false)
            {
                // Ship-to-ship swap. Both cabin lookups use A's ship id, so the request is sent
                // only when both monsters sit on that same ship. Otherwise the method falls
                // through to false.
                req.m_ebtType = (byte)EExpeditionExchangeType.eExpeditionExchangeType_ShipAndShip;
                req.m_ulGUID1 = monsterA.m_ulGUID;
                req.m_ulGUID2 = monsterB.m_ulGUID;
                req.m_btShipId = (byte)shipIdA;

                ExpeditionShipMonsterData shipMonsterA = GetShipMonster(monsterA.m_ulGUID, req.m_btShipId);
                ExpeditionShipMonsterData shipMonsterB = GetShipMonster(monsterB.m_ulGUID, req.m_btShipId);

                if (shipMonsterA != null && shipMonsterB != null)
                {
                    req.m_btCabinId1 = shipMonsterA.m_btIndex;
                    req.m_btCabinId2 = shipMonsterB.m_btIndex;

                    Client.Instance.Network.Send(req);
                    return true; ;
                }
            }
            //A在船上, B在仓库
            else if (bIsMonsterAOnShip && monsterB != null && bIsMonsterBOnShip == false)
            {
                // A on a ship, B in the depositary. Only A's cabin is filled in, and B travels by
                // GUID alone.
                req.m_ebtType = (byte)EExpeditionExchangeType.eExpeditionExchangeType_ShipAndDepositary;
                req.m_ulGUID1 = monsterA.m_ulGUID;
                req.m_ulGUID2 = monsterB.m_ulGUID;
                req.m_btShipId = (byte)shipIdA;

                ExpeditionShipMonsterData shipMonsterA = GetShipMonster(monsterA.m_ulGUID, req.m_btShipId);

                if (shipMonsterA != null)
                {
                    req.m_btCabinId1 = shipMonsterA.m_btIndex;

                    Client.Instance.Network.Send(req);
                    return true;
                }
            }
            //A在仓库, B在船上
            else if (bIsMonsterAOnShip == false && monsterB != null && bIsMonsterBOnShip != false)
            {
                // Mirror case: the ship id and cabin come from B, and cabin 1 stays unset.
                req.m_ebtType = (byte)EExpeditionExchangeType.eExpeditionExchangeType_DepositaryAndShip;
                req.m_ulGUID1 = monsterA.m_ulGUID;
                req.m_ulGUID2 = monsterB.m_ulGUID;
                req.m_btShipId = (byte)shipIdB;

                ExpeditionShipMonsterData shipMonsterB = GetShipMonster(monsterB.m_ulGUID, req.m_btShipId);

                if (shipMonsterB != null)
                {
                    req.m_btCabinId2 = shipMonsterB.m_btIndex;

                    Client.Instance.Network.Send(req);
                    return true;
                }
            }
            else if (bIsMonsterAOnShip && monsterB == null)
            {
                // No second monster means A moves within its own ship from its current cabin to
                // selectCabinId.
                req.m_ebtType = (byte)EExpeditionExchangeType.eExpeditionExchangeType_ShipCabin;
                req.m_ulGUID1 = monsterA.m_ulGUID;
                req.m_btShipId = (byte)shipIdA;

                ExpeditionShipMonsterData shipMonster = GetShipMonster(monsterA.m_ulGUID, req.m_btShipId);

                if (shipMonster != null)
                {
                    // Start at -1. The lookup replaces both values because GetShipMonster above
                    // has already found A on a ship.
                    int validShipId = -1;
                    int validCabinId = -1;

                    GetShipIdAndCabinIdMonsterLocated(monsterA.m_ulGUID, ref validShipId, ref validCabinId);

                    req.m_btCabinId1 = (byte)validCabinId;
                    req.m_btCabinId2 = (byte)selectCabinId;

                    Client.Instance.Network.Send(req);
                    return true; ;
                }
            }
            
            // Reached when a cabin lookup fails in any branch above. Nothing is sent.
            return false;
        }

        /// <summary>
        /// Applies a confirmed swap. Every branch redraws the board, even when its cache lookups
        /// fail.
        /// </summary>
        public void OnMsgServerAckExpeditionExchangePosition(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionExchangePosition ack = new MsgServerAckExpeditionExchangePosition();
            ack.Deserialize(packet);

            // Ship matched by m_usID. An unknown ship leaves everything unchanged and skips the
            // refresh.
            ExpeditionShipData shipData = CurExpeditionData.m_oVecShip.Find(delegate(ExpeditionShipData shipData1) { return (shipData1.m_usID == ack.m_btShipId); });
            if (shipData == null) return;

            //A和B都在船上
            if (ack.m_ebtType == (byte)EExpeditionExchangeType.eExpeditionExchangeType_ShipAndShip)
            {
                // Ship-to-ship: both cabin indices are overwritten with the values the server
                // returned. The entries stay in the ship list in their old order.
                ExpeditionShipMonsterData shipMonsterA = GetShipMonster(ack.m_ulGUID1, ack.m_btShipId);
                ExpeditionShipMonsterData shipMonsterB = GetShipMonster(ack.m_ulGUID2, ack.m_btShipId);

                if (shipMonsterA != null && shipMonsterB != null)
                {
                    shipMonsterA.m_btIndex = ack.m_btCabinId1;
                    shipMonsterB.m_btIndex = ack.m_btCabinId2;
                }

                RefreshShipUI(ack.m_ulGUID2);
            }
            //A在船上, B在仓库
            else if (ack.m_ebtType == (byte)EExpeditionExchangeType.eExpeditionExchangeType_ShipAndDepositary)
            {
                // In this reply, GUID1 is looked up in the depositary and GUID2 on the ship. The
                // cache changes only if both are found.
                ExpeditionMonsterData monsterA = GetMonsterInDepositary(ack.m_ulGUID1);
                ExpeditionShipMonsterData monsterB = GetShipMonster(ack.m_ulGUID2, ack.m_btShipId);

                if (monsterA != null && monsterB != null)
                {
                    // The adds run before the excludes. The two GUIDs differ, so each exclude
                    // still removes the intended entry from the list it now shares with the
                    // newcomer.
                    AddMonsterOnShip(monsterA, ack.m_btShipId, ack.m_btCabinId1);
                    AddMonsterInDepositary(monsterB.m_stMonster);

                    ExcludeMonsterOnShip(ack.m_ulGUID2, ack.m_btShipId);
                    ExcludeMonsterInDepositary(ack.m_ulGUID1);
                }

                RefreshShipAndDepositaryUI(ack.m_ulGUID2);
            }
            //A在仓库, B在船上
            else if (ack.m_ebtType == (byte)EExpeditionExchangeType.eExpeditionExchangeType_DepositaryAndShip)
            {
                // Mirror case: GUID1 is the ship entry and GUID2 the depositary monster, and cabin
                // 2 is where the incoming monster goes.
                ExpeditionShipMonsterData monsterA = GetShipMonster(ack.m_ulGUID1, ack.m_btShipId);
                ExpeditionMonsterData monsterB = GetMonsterInDepositary(ack.m_ulGUID2);

                if (monsterA != null && monsterB != null)
                {
                    AddMonsterOnShip(monsterB, ack.m_btShipId, ack.m_btCabinId2);
                    AddMonsterInDepositary(monsterA.m_stMonster);

                    ExcludeMonsterOnShip(ack.m_ulGUID1, ack.m_btShipId);
                    ExcludeMonsterInDepositary(ack.m_ulGUID2);
                }
                RefreshShipAndDepositaryUI(ack.m_ulGUID2);
            }
            //平移船只船舱
            else if (ack.m_ebtType == (byte)EExpeditionExchangeType.eExpeditionExchangeType_ShipCabin)
            {
                // Single move: the entry for GUID2 on this ship takes the new cabin index from
                // cabin 2.
                ExpeditionShipMonsterData shipMonsterA = GetShipMonster(ack.m_ulGUID2, ack.m_btShipId);

                if (shipMonsterA != null)
                {
                    shipMonsterA.m_btIndex = ack.m_btCabinId2;
                }

                RefreshShipAndDepositaryUI(ack.m_ulGUID2);
            }
        }
        #endregion

        #region 船只执行任务

        //接受委托任务
        public void ExecuteDelegateTask(int shipId, int taskId)
        {
            // The payload carries both ids through the message box. For example, ship 1 and task
            // 42 become "1;42", which OnConfirmExecuteDelegateTask splits on ';'.
            string playload = string.Format("{0};{1}", shipId, taskId);
            string messegeStr = GenerateDelegateTaskContent(shipId, taskId);
            string okButtonStr = LocalString.Instance.Get("DlgShipExploration_Accept");
            string cancelButtonStr = LocalString.Instance.Get("DlgShipExploration_Cancel");

            // Yes/No dialog. Only the Yes button reaches SendDelegateTaskReq, through
            // OnConfirmExecuteDelegateTask.
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                messegeStr, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo
                , okButtonStr, cancelButtonStr, null, null, OnConfirmExecuteDelegateTask,
                0f, Dlg_MessageBox.MessageBoxReturn.No, playload);
        }

        //委托任务面板内容
        private string GenerateDelegateTaskContent(int shipId, int taskId)
        {
            // Builds the confirm text: task name, a requirement line, and a coloured warning if
            // the ship falls short. An unknown task id gives an empty string.
            string messageStr = string.Empty;
            DataExpeditionTask dataTask = DataExpeditionTaskManager.Instance.GetDataByTaskID(taskId);
            if (dataTask == null)
            {
                return string.Empty;
            }

            messageStr += dataTask.TaskName;

            string shipName = GetShipName(shipId);

            messageStr += string.Format("\n{0}: {1}\n", LocalString.Instance.Get("DlgShipExploration_Request"), GenerateDelegateTaskRequest(dataTask));  

            // The ship is indexed by list position here. If the id is out of range, the shortfall
            // check is skipped.
            if (CurExpeditionData != null && shipId < CurExpeditionData.m_oVecShip.Count)
            {
                ExpeditionShipData shipData = CurExpeditionData.m_oVecShip[shipId];

                // The first three requirement parameters are compared with the ship's combat,
                // explore and wisdom, in that order. For example, combat 80 against parameter 100
                // adds the warning.
                if (shipData.m_usCombat < dataTask.RequirementParameter[0] || shipData.m_usExplore < dataTask.RequirementParameter[1] || shipData.m_usWisdom < dataTask.RequirementParameter[2])
                {
                    messageStr += string.Format("[{0}]({1})[-]", "ff6363", Client.Instance.GetString("DlgShipExploration_NotMeetRequset"));
                }
            }
            return messageStr;
        }

        /// <summary>
        /// Lists each requirement as "label : value" with two trailing spaces. The label key is
        /// "DlgShipExploration_Request" plus the type number.
        /// </summary>
        public string GenerateDelegateTaskRequest(DataExpeditionTask taskCsv)
        {
            if (taskCsv == null)
            {
                return string.Empty;
            }

            string requestStr = string.Empty;

            for (int i = 0; i < taskCsv.RequirementType.Length; i++)
            {
                int requestType = taskCsv.RequirementType[i];
                // Types outside 1 to 6 are skipped. For example, types {1,2} with parameters
                // {100,50} give "<label1> : 100  <label2> : 50  ".
                if (requestType >= 1 && requestType <= 6)
                {
                    string typeValueStr = LocalString.Instance.Get("DlgShipExploration_Request" + requestType.ToString());
                    requestStr += string.Format("{0} : {1}  ", typeValueStr, taskCsv.RequirementParameter[i]);
                }
            }
            return requestStr;
        }

        /// <summary>
        /// Parses the "shipId;taskId" payload made by ExecuteDelegateTask and sends the request
        /// only on Yes.
        /// </summary>
        private void OnConfirmExecuteDelegateTask(Dlg_MessageBox.MessageBoxReturn ret, System.Object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {

                if (objectData != null)
                {
                    string[] ids = (objectData as string).Split(';');
                    // A payload that does not split into exactly two parts is ignored.
                    // Convert.ToInt32 would throw on non-numeric parts.
                    if (ids.Length != 2)
                    {
                        return;
                    }

                    int shipId = Convert.ToInt32(ids[0]);
                    int taskId = Convert.ToInt32(ids[1]);
                    SendDelegateTaskReq(shipId, taskId);
                }
            }
        }

        //发送委托任务请求
        private void SendDelegateTaskReq(int shipId, int taskId)
        { 
            // Delegate task start. Only the ship and task id are filled. The server answers in
            // OnMsgServerAckExpeditionTaskBegin.
            MsgClientReqExpeditionTaskBegin req = new MsgClientReqExpeditionTaskBegin();
            req.m_ebtTaskType = (byte)EExpeditionTaskType.eExpeditionTaskType_Task;
            req.m_btShipId = (byte)shipId;
            req.m_usTaskId = (ushort)taskId;
            Client.Instance.Network.Send(req);
        }

        //发送探索请求,
        public void SendExploreTaskReq(int shipId, EExpeditionExploreType exploreType, int areaId, int blockId, int time)
        {  
            // Every id and the duration are cast to byte, which keeps the low 8 bits. A duration
            // of 300 would go out as 44.
            MsgClientReqExpeditionTaskBegin req = new MsgClientReqExpeditionTaskBegin();
            req.m_ebtTaskType = (byte)EExpeditionTaskType.eExpeditionTaskType_Explore;
            req.m_ebtExploreType = (byte)exploreType;
            req.m_btShipId = (byte)shipId;
            req.m_btAreaId = (byte)areaId;
            req.m_btBlockId = (byte)blockId;
            req.m_btDefiniteTime = (byte)time;
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// Handles the start reply for both delegate and explore tasks. The branches tell them
        /// apart by task id 0.
        /// </summary>
        public void OnMsgServerAckExpeditionTaskBegin(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionTaskBegin ack = new MsgServerAckExpeditionTaskBegin();
            ack.Deserialize(packet);

            // A reply for a ship index outside the cached list is dropped before any UI work.
            if (m_expeditionData == null || ack.m_btShipId >= m_expeditionData.m_oVecShip.Count)
            {
                return;
            }
            //create success
            if (ack.m_ebtResult == (byte)EExpeditionReqTaskBeginResult.eExpeditionReqTaskBeginResult_Succeed)
            {
                //reset ExpeditionShipView
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshShipInfo(ack.m_btShipId);

                //provide message
                if (ack.m_usTaskId == 0)
                {
                    // Task id 0 means an explore task. Its area and block are stored, and then the
                    // status and world list redraw.
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        string.Format(LocalString.Instance.Get("DlgShipExploration_AcceptExploreTaskSucceed"), GetShipName(ack.m_btShipId)));
                    m_expeditionData.m_oVecShip[ack.m_btShipId].m_btAreaId = ack.m_btAreaId;
                    m_expeditionData.m_oVecShip[ack.m_btShipId].m_btBlockId = ack.m_btBlockId;
                    DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshStatus();
                    DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshWorldList();
                }
                else
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        string.Format(LocalString.Instance.Get("DlgShipExploration_AcceptDelegateTaskSucceed"),
                        GetShipName(ack.m_btShipId)));

                    // Delegate task: the ship is marked busy with the task id, and the start time
                    // is taken from the client clock, not from the server.
                    m_expeditionData.m_oVecShip[ack.m_btShipId].m_bIsTaskDoing = true;
                    m_expeditionData.m_oVecShip[ack.m_btShipId].m_usTaskId = ack.m_usTaskId;

                    TaskStartTime = LogicManager.Instance.SystemTime;

                    DataExpeditionTaskManager.Instance.GetDataByTaskID(ack.m_usTaskId);
                    DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshTaskList();
                    DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshStatus();
                }

                // The world-map ship view is refreshed for both task kinds before returning.
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshWMShip(ack.m_btShipId);

                return;
            }

            //create fail
            string messageStr = string.Empty;

            // On failure, an OK-only box names the ship, using the explore or delegate failure
            // text by the same task-id-0 rule.
            string okButtonStr = LocalString.Instance.Get("DlgShipExploration_OK");

            if (ack.m_usTaskId == 0)
            {
                messageStr = string.Format(LocalString.Instance.Get("DlgShipExploration_AcceptExploreTaskFail"), GetShipName(ack.m_btShipId));
            }
            else
            {
                messageStr = string.Format(LocalString.Instance.Get("DlgShipExploration_AcceptDelegateTaskFail"), GetShipName(ack.m_btShipId));
            }

            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                messageStr, string.Empty, Dlg_MessageBox.MessageBoxType.OK
                , okButtonStr, null, null, null, null,
                0f, Dlg_MessageBox.MessageBoxReturn.No, null);
        }

        #endregion

        #region 遣散怪物
        /// <summary>
        /// The payload is comma-separated, for example "True,0,3,&lt;guid&gt;". bool formats as
        /// True or False, which bool.Parse in OnConfirmAbandon accepts.
        /// </summary>
        public void AbandonMonster(bool isOnShip, int shipId, int cabinId, ulong guid)
        {
            string playload = string.Format("{0},{1},{2},{3}", isOnShip, shipId, cabinId, guid);
            string messegeStr = LocalString.Instance.Get("DlgShipExploration_AbandonMonster");

            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                messegeStr, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo
                , null, null, null, null, OnConfirmAbandon,
                0f, Dlg_MessageBox.MessageBoxReturn.No, playload);
        }

        //确认遣散怪物
        private void OnConfirmAbandon(Dlg_MessageBox.MessageBoxReturn ret, System.Object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                // A payload that does not have exactly four parts is ignored. The Parse calls
                // throw on malformed parts.
                string[] strArr = (objectData as string).Split(',');
                if (strArr.Length == 4)
                {
                    bool isOnShip = bool.Parse(strArr[0]);
                    int shipId = int.Parse(strArr[1]);
                    int cabinId = int.Parse(strArr[2]);
                    ulong guid = ulong.Parse(strArr[3]);
                    ConfirmAbandonMonster(isOnShip, shipId, cabinId, guid);
                }
            }
        }

        /// <summary>
        /// Also callable directly, without the dialog. Ship and cabin are sent only for a monster
        /// on a ship; a depositary delete carries just the GUID.
        /// </summary>
        public void ConfirmAbandonMonster(bool isOnShip, int shipId, int cabinId, ulong guid)
        {
            MsgClientReqExpeditionDeleteMonster req = new MsgClientReqExpeditionDeleteMonster();

            if (isOnShip)
            {
                req.m_ebtPosition = (byte)EExpeditionPositionType.eExpeditionPositionType_Ship;
                req.m_btShipId = (byte)shipId;
                req.m_btCarbinId = (byte)cabinId;
                req.m_ulGUID = guid;
            }
            else
            {
                req.m_ebtPosition = (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary;
                req.m_ulGUID = guid;
            }

            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// Deletion confirmed by the server. A result other than Succeed, or a GUID not in the
        /// cache, leaves everything unchanged.
        /// </summary>
        public void OnMsgServerNotifyExpeditionDelMonster(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionDelMonster msg = new MsgServerNotifyExpeditionDelMonster();
            msg.Deserialize(packet);

            if (msg.m_ebtResult != (byte)EExpeditionReqDelResult.eExpeditionReqDelResult_Succeed)
            {
                return;
            }

            ExpeditionMonsterData monsterData = GetMonsterFromDepositaryOrShip(msg.m_ulGUID);
            if (monsterData == null)
            {
                return;
            }

            // Where the monster lives is checked again to pick the list to remove it from and
            // which UI to redraw.
            bool isMonsterOnShip = IsMonsterOnShip(msg.m_ulGUID);
            if (isMonsterOnShip)
            {
                ExcludeMonsterOnShip(msg.m_ulGUID);

                // The ship refresh is given GUID 0 rather than the deleted monster's GUID.
                RefreshShipUI(0);
            }
            else
            {
                ExcludeMonsterInDepositary(msg.m_ulGUID);
               
                RefreshDepositaryUI();
            }

            // The selection is reset with GUID 0 after either removal.
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshSelectMonsterItem(0);
        }
        #endregion

        #region 锁住怪物
        /// <summary>
        /// Lock and unlock share one message, and the bool picks the type. The cache changes only
        /// when OnMsgServerAckExpeditionLockMonster confirms.
        /// </summary>
        public void LockMonsterInDepositary(ulong guid, bool bLock)
        {
            MsgClientReqExpeditionLockMonster req = new MsgClientReqExpeditionLockMonster();
            req.m_ebtPosition = (byte)EExpeditionPositionType.eExpeditionPositionType_Depositary;
            req.m_ebtType = bLock ? (byte)EExpeditionLockType.eExpeditionLockType_Lock : (byte)EExpeditionLockType.eExpeditionLockType_UnLock;
            req.m_ulGUID = guid;
            Client.Instance.Network.Send(req);
        }

        //锁仓
        public void LockMonsterOnShip(ulong guid, int shipId, int cabinId, bool bLock)
        {
            // The ship variant also sends the ship and cabin bytes alongside the GUID.
            MsgClientReqExpeditionLockMonster req = new MsgClientReqExpeditionLockMonster();
            req.m_ebtPosition = (byte)EExpeditionPositionType.eExpeditionPositionType_Ship;
            req.m_ebtType = bLock ? (byte)EExpeditionLockType.eExpeditionLockType_Lock : (byte)EExpeditionLockType.eExpeditionLockType_UnLock;
            req.m_ulGUID = guid;
            req.m_btShipId = (byte)shipId;
            req.m_btCarbinId = (byte)cabinId;
            Client.Instance.Network.Send(req);
        }

        public void OnMsgServerAckExpeditionLockMonster(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionLockMonster ack = new MsgServerAckExpeditionLockMonster();
            ack.Deserialize(packet);

            if (ack.m_ebtResult == (byte)EExpeditionLockResult.eExpeditionLockResult_Succeed)
            {
                ExpeditionMonsterData monsterData = GetMonsterFromDepositaryOrShip(ack.m_ulGUID);
                if (monsterData != null)
                {
                    // The flag becomes true only for the Lock type, so any other confirmed type
                    // clears it.
                    monsterData.m_bIsLock = ack.m_ebtType == (byte)EExpeditionLockType.eExpeditionLockType_Lock;
                    DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshLockState(monsterData.m_ulGUID);
                }
            }
        }
        #endregion
        
        #region 冒险系统提示
        //随机事件
        public void OnMsgServerNotifyExpeditionRandomEvent(RecvMsgPacket packet)
        {
            // Only the Task kind of random event is handled. Its task id replaces the last entry
            // of the task list, and other kinds are ignored.
            MsgServerNotifyExpeditionRandomEvent ntf = new MsgServerNotifyExpeditionRandomEvent();
            ntf.Deserialize(packet);

            EExpeditionTaskType taskType = (EExpeditionTaskType)ntf.m_ebtType;
            switch (taskType)
            {
                case EExpeditionTaskType.eExpeditionTaskType_Task:
                    DataExpeditionTask csv = DataExpeditionTaskManager.Instance.GetDataByTaskID(ntf.m_usID);
                    if (csv != null)
                    {
                        RefreshRandomTaskFromRandomEvent(csv);
                    }
                    break;

                default:
                    break;
            }
        }
        
        //冒险系统等级提升
        public void OnMsgServerNotifyExpeditionLevelUp(RecvMsgPacket packet)
        {
            // Level-up notice. Both the property and the snapshot's level are updated, exp is
            // overwritten with the current value, and the upgrade dialog opens for the new level.
            MsgServerNotifyExpeditionLevelUp msg = new MsgServerNotifyExpeditionLevelUp();
            msg.Deserialize(packet);

            if (m_expeditionData == null)
            {
                return;
            }

            Level = msg.m_btLevel;
            CurExpeditionData.m_btLevel = msg.m_btLevel;
            Experience = msg.m_uiCurExp;

            DlgBase<DlgShipExplorationUpgrade, DlgShipExplorationUpgradeBehaviour>.singleton.OpenForLevel(Level);

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshExpeditionProgressBar();
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshWorldList();
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshBoard();
        }

        //怪物等级提升
        public void OnMsgServerNotifyExpeditionMonsterLevelUp(RecvMsgPacket packet)
        {
            // Updates level and exp of the monster, found first in the depositary and then on the
            // ships. The exp bar redraws even if the GUID was not found.
            MsgServerNotifyExpeditionMonsterLevelUp msg = new MsgServerNotifyExpeditionMonsterLevelUp();
            msg.Deserialize(packet);

            if (m_expeditionData == null)
            {
                return;
            }

            ExpeditionMonsterData monsterData = GetMonsterFromDepositaryOrShip(msg.m_ulGUID);

            if (monsterData != null)
            {
                monsterData.m_usLevel = msg.m_usLevel;
                monsterData.m_uiExp = msg.m_uiCurExp;
            }

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshMonsterExpProgressBar();
        }

        //收服怪物成功
        public void OnMsgServerNotifyExpeditionAddMonster(RecvMsgPacket packet)
        {
            // A newly captured monster is appended to the end of the depositary, so it lands on
            // the last page.
            MsgServerNotifyExpeditionAddMonster msg = new MsgServerNotifyExpeditionAddMonster();
            msg.Deserialize(packet);

            if (m_expeditionData == null)
            {
                return;
            }

            m_expeditionData.m_oVecMonsterDepositary.Add(msg.m_stMonster);

            RefreshDepositaryUI();
        }

        //任务完成, 只是用来提示, 解锁船只, 在任务结算的回复中，真正完成任务
        public void OnMsgServerNotifyExpeditionTaskComplete(RecvMsgPacket packet)
        {
            // Unlocks the ship and clears the task indicator. The rewards themselves arrive
            // through ReqExpeditionTaskAward and OnMsgServerNotifyExpeditionRewardInfo.
            MsgServerNotifyExpeditionTaskComplete msg = new MsgServerNotifyExpeditionTaskComplete();
            msg.Deserialize(packet);

            if (m_expeditionData == null || msg.m_btShipId >= m_expeditionData.m_oVecShip.Count)
            {
                return;
            }

            m_expeditionData.m_oVecShip[msg.m_btShipId].m_bIsTaskDoing = false;

            //任务完成时, 清空红点提示
            NewTaskAward = false;

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshTaskList();
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshStatus();
        }

        //冒险系统经验值增加
        public void OnMsgServerNotifyExpeditionAddExp(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionAddExp msg = new MsgServerNotifyExpeditionAddExp();
            msg.Deserialize(packet);
            // Adds the increment to the unsigned total. Unlike level-up, this path does not check
            // for a snapshot.
            Experience += msg.m_uiAddExp;

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshExpeditionProgressBar();
        }

        //怪物经验值增加
        public void OnMsgServerNotifyExpeditionMonsterAddExp(RecvMsgPacket packet)
        {
            // Only the exp bar is redrawn. The message is read to consume the packet.
            MsgServerNotifyExpeditionMonsterAddExp msg = new MsgServerNotifyExpeditionMonsterAddExp();
            msg.Deserialize(packet);

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshMonsterExpProgressBar();
        }

        //冒险点变化
        public void OnMsgServerNotifyExpeditionActionPointChange(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionActionPointChange msg = new MsgServerNotifyExpeditionActionPointChange();
            msg.Deserialize(packet);

            // Replaces the action point value. The task list is redrawn too, since it is shown
            // alongside the action points.
            ActionPoint = msg.m_btCurActionPoint;

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshActionPoint();
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshTaskList();
        }

        //增加新船的通知
        public void OnMsgServerNotifyExpeditionAddOneShip(RecvMsgPacket packet)
        {
            // The new ship is appended to the list, so its list position is the next index. No UI
            // refresh happens here.
            MsgServerNotifyExpeditionAddOneShip msg = new MsgServerNotifyExpeditionAddOneShip();
            msg.Deserialize(packet);

            if (m_expeditionData == null || msg.m_stShip == null)
            {
                return;
            }

            m_expeditionData.m_oVecShip.Add(msg.m_stShip);
        }

        //开放新的盒子请求
        public void ReqAddOneCabin(int shipId)
        {
            // Asks to open one more cabin. The server answers with
            // OnMsgServerNotifyExpeditionAddOneCabin.
            MsgClientReqExpeditionAddOneCabin req = new MsgClientReqExpeditionAddOneCabin();
            req.m_btShipId = (byte)shipId;
            Client.Instance.Network.Send(req);
        }

        //开放新的盒子通知
        public void OnMsgServerNotifyExpeditionAddOneCabin(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionAddOneCabin msg = new MsgServerNotifyExpeditionAddOneCabin();
            msg.Deserialize(packet);

            if (m_expeditionData == null || msg.m_btShipId >= m_expeditionData.m_oVecShip.Count)
            {
                return;
            }

            //+1, 表示能看到的盒子数
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_btCurCabinNum = (byte)Math.Min(msg.m_btCabinId + 1, Expedition.MaxCabin);

            // The line above set the visible count to cabin id plus 1, capped at MaxCabin, so
            // cabin 3 gives 4 and cabin 7 gives 5. The opened cabin is then recorded in
            // NewCabinDic.
            InitNewCabin(msg.m_btShipId, msg.m_btCabinId);

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshBoard();
        }

        /// <summary>
        /// Creates the ship's list on first use and appends the cabin. Repeated notices for the
        /// same cabin add it again.
        /// </summary>
        private void InitNewCabin(int shipId, int cabinId)
        {
            if (!NewCabinDic.ContainsKey(shipId))
            {
                NewCabinDic.Add(shipId, new List<int>());
            }
            NewCabinDic[shipId].Add(cabinId);
        }

        //船到达新的区域
        public void OnMsgServerNotifyExpeditionShipToArea(RecvMsgPacket packet)
        {
            // Stores the ship's new area and block, then redraws that ship on the world map and
            // the status panel.
            MsgServerNotifyExpeditionShipToArea msg = new MsgServerNotifyExpeditionShipToArea();
            msg.Deserialize(packet);

            if (m_expeditionData == null || msg.m_btShipId >= m_expeditionData.m_oVecShip.Count)
            {
                return;
            }

            m_expeditionData.m_oVecShip[msg.m_btShipId].m_btAreaId = msg.m_btAreaId;
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_btBlockId = msg.m_btBlockId;

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshWMShip(msg.m_btShipId);
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshStatus();
        }

        //新区域被探索
        public void OnMsgServerNotifyExpeditionAreaIsExplored(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionAreaIsExplored msg = new MsgServerNotifyExpeditionAreaIsExplored();
            msg.Deserialize(packet);

            // Hands the area's block bitmask byte to SetAreaExploreState, which overwrites the
            // cached byte.
            SetAreaExploreState(msg.m_btAreaId, msg.m_btAreaData, true);
        }

        //刷新船属性请求
        public void ReqRefreshShipProperty(int shipId)
        {
            // Negative ids are rejected before the byte cast. The message tells the server
            // evolution is over, and it replies with the ship's properties.
            if (shipId < 0) return;

            MsgClientNotifyExpeditionEvolutionOver req = new MsgClientNotifyExpeditionEvolutionOver();
            req.m_btShipId = (byte)shipId;
            Client.Instance.Network.Send(req);
        }

        //刷新船属性返回
        public void OnMsgServerNotifyExpeditionRefreshShipProperty(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionRefreshShipProperty msg = new MsgServerNotifyExpeditionRefreshShipProperty();
            msg.Deserialize(packet);

            if (m_expeditionData == null || msg.m_btShipId >= m_expeditionData.m_oVecShip.Count)
            {
                return;
            }

            // Overwrites the three ship stats used by GenerateDelegateTaskContent and
            // GetCombat/GetExplore/GetWisdom, then redraws that ship.
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_usCombat = msg.m_usCombat;
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_usExplore = msg.m_usExplore;
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_usWisdom = msg.m_usWisdom;

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshShipInfo(msg.m_btShipId);
        }

        //单个怪物技能列表
        public void OnMsgServerNotifyExpeditionMonsterSkillList(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionMonsterSkillList msg = new MsgServerNotifyExpeditionMonsterSkillList();
            msg.Deserialize(packet);

            // Ship index and cabin are range-checked. Only the ship position type is applied
            // below.
            if (m_expeditionData == null || msg.m_btShipId >= m_expeditionData.m_oVecShip.Count ||
                msg.m_btCarbinId >= Expedition.MaxCabin)
            {
                return;
            }

            if (msg.m_ebtPosition == (byte)EExpeditionPositionType.eExpeditionPositionType_Ship)
            {
                foreach (var singleShipMonster in CurExpeditionData.m_oVecShip[msg.m_btShipId].m_oVecShipMonster)
                {
                    if (singleShipMonster.m_btIndex == msg.m_btCarbinId)
                    {
                        // The skill list of the monster in that cabin is cleared and refilled,
                        // dropping entries whose skill id is 0.
                        singleShipMonster.m_stMonster.m_oVecSkill.Clear();

                        foreach (var skil in msg.m_oVecSkillList)
                        {
                            if (skil.m_usSkillId != 0)
                            {
                                singleShipMonster.m_stMonster.m_oVecSkill.Add(skil);
                            }
                        }
                    }
                }
            }
        }

        //招募怪物
        public void RecruitMonster(EExpeditionRecruitType type)
        {
            // Asks for recruit information. The reply updates the free-recruit count and opens the
            // gacha dialog.
            MsgClientReqExpeditionRecruitInfo req = new MsgClientReqExpeditionRecruitInfo();
            req.m_ebtType = (byte)type;
            Client.Instance.Network.Send(req);
        }

        public void OnMsgServerAckExpeditionRecruitInfo(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionRecruitInfo ack = new MsgServerAckExpeditionRecruitInfo();
            ack.Deserialize(packet);

            // The free-recruit count is recomputed from this reply before the dialog is shown.
            RefreshLeftRecruitCount(ack);

            DlgBase<DlgShipExplorationGacha, DlgShipExplorationGachaBehaviour>.singleton.Show(ack);
        }

        private void RefreshLeftRecruitCount(MsgServerAckExpeditionRecruitInfo info)
        {
            if (info == null)
            {
                return;
            }

            // Sums free times over all recruit entries. Entries with 1 and 2 free times give
            // LeftRecruitCount 3.
            int count = 0;
            foreach (ExpeditionRecruitData data in info.m_oVecRecuritList)
            {
                count += data.m_btFreeTimes;
            }

            LeftRecruitCount = count;
        }

        //招募新的怪物
        public void RecruitMonster(byte level, bool repeated, EExpeditionRecruitType recruitType)
        {
            // Performs an actual recruit with the chosen quality byte, repeat flag and recruit
            // type.
            MsgClientReqExpeditionRecruit req = new MsgClientReqExpeditionRecruit();
            req.m_btQuality = level;
            req.m_bRepeat = repeated;
            req.m_ebtType = (byte)recruitType;
            Client.Instance.Network.Send(req);
        }

        public void OnMsgServerAckExpeditionRecruit(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionRecruit ack = new MsgServerAckExpeditionRecruit();
            ack.Deserialize(packet);

            // The recruited list goes straight to the gacha dialog. The cache is not updated here.
            DlgBase<DlgShipExplorationGacha, DlgShipExplorationGachaBehaviour>.singleton.Show(ack.m_oVecRecuritList);
        }
        #endregion

        #region 探索返回

        //请求返回
        public void GetExploreReward(int shipId)
        {
            if (CurExpeditionData == null)
            {
                return;
            }

            // The ship id is an index into the ship list, and out-of-range ids return before any
            // dialog.
            if (shipId < 0 || shipId >= m_expeditionData.m_oVecShip.Count)
            {
                return;
            }

            ExpeditionShipData shipData = m_expeditionData.m_oVecShip[shipId];
            if (shipData == null)
            {
                return;
            }

            // The end time is the epoch plus the start seconds plus definite hours times 3600. For
            // example, 2 hours add 7200 seconds, and the result is converted to local time.
            DateTime workStartTime = new DateTime(1970, 1, 1); 
            DateTime ds = workStartTime.AddSeconds(shipData.m_uiWorkStartTime + shipData.m_btDefiniteTime * 3600);
            DateTime workEndTime = ds.ToLocalTime();

            // Returning before the end time asks for confirmation and shows the remaining time. A
            // ship with 0 definite hours skips the dialog and requests the reward directly.
            if (LogicManager.Instance.SystemTime.Ticks < workEndTime.Ticks && shipData.m_btDefiniteTime > 0)
            {
                string messageStr = string.Format(LocalString.Instance.Get("DlgShipExploration_GetExploreAwardAhead"), GetShipName(shipId), GetTimeString(workEndTime - LogicManager.Instance.SystemTime));
                string okStr = LocalString.Instance.Get("DlgShipExploration_Homeaward");
                string cancelStr = LocalString.Instance.Get("DlgShipExploration_Cancel");

                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                    messageStr, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo
                    , okStr, cancelStr, null, null, OnConfirmGetExploreAward,
                    0f, Dlg_MessageBox.MessageBoxReturn.No, shipId);
            }
            else
            {
                SendExploreRewardReq(shipId);
            }
        }

        private void OnConfirmGetExploreAward(Dlg_MessageBox.MessageBoxReturn ret, System.Object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                // The payload is the boxed shipId passed to the dialog above, so the unboxing cast
                // back to int matches.
                SendExploreRewardReq((int)objectData);
            }
        }

        /// <summary>
        /// Sends the reward request without any local check. GetExploreReward is the path that
        /// checks timing first.
        /// </summary>
        public void SendExploreRewardReq(int shipId)
        {
            MsgClientReqExpeditionExploreReward req = new MsgClientReqExpeditionExploreReward();
            req.m_btShipId = (byte)shipId;
            Client.Instance.Network.Send(req);
        }

        //按钮红点通知
        public void OnMsgServerNotifyExpeditionButtonFlash(RecvMsgPacket packet)
        {
            // Indicator notice. The type decides whether it sets the recruit count, marks ships
            // whose exploration time is up, or raises the task award flag.
            MsgServerNotifyExpeditionButtonFlash msg = new MsgServerNotifyExpeditionButtonFlash();
            msg.Deserialize(packet);

            EExpeditionButtonFlashType type = (EExpeditionButtonFlashType)msg.m_ebtType;
            switch (type)
            {
                //每日招募机会剩余次数
                case EExpeditionButtonFlashType.eExpeditionButtonFlashType_Recruit:
                    // The recruit count is replaced, not added to, and the setter refreshes the
                    // dialogs.
                    LeftRecruitCount = msg.m_btRecruitNum;
                    break;
                //探索类型返回通知
                case EExpeditionButtonFlashType.eExpeditionButtonFlashType_Explore:
                    int shipId;
                    foreach(var ship in msg.m_oVecShipList)
                    {
                        shipId = ship;
                        // Each listed ship is marked in ExploreTimeUpDic, then one explore award
                        // flag is raised for all of them.
                        ExploreTimeUpDic[shipId] = true;
                    }
                    NewExploreAward = true;
                    break;
                //委托任务完成通知
                case EExpeditionButtonFlashType.eExpeditionButtonFlashType_Task:
                    NewTaskAward = true;
                    break;
                default:
                    break;
            }
        }

        public void OnMsgServerNotifyExpeditionShipDefiniteTime(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionShipDefiniteTime msg = new MsgServerNotifyExpeditionShipDefiniteTime();
            msg.Deserialize(packet);

            // Ship index must lie within the cached list, as in the other handlers.
            if (m_expeditionData == null || msg.m_btShipId < 0 || msg.m_btShipId >  m_expeditionData.m_oVecShip.Count - 1)
            {
                return;
            }
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_uiWorkStartTime = msg.m_uiWorkStartTime;
            m_expeditionData.m_oVecShip[msg.m_btShipId].m_btDefiniteTime = msg.m_btDefiniteTime;

            // A duration of 0 means the ship is no longer on a timed exploration. Its time-up mark
            // and the explore award flag are cleared.
            if (msg.m_btDefiniteTime <= 0)
            {
                ExploreTimeUpDic[msg.m_btShipId] = false;
                NewExploreAward = false;
            }

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshStatus();
        }

        public void SendMsgClientReqShipProperty(int shipId, int areaId)
        {
            MsgClientReqShipProperty msg = new MsgClientReqShipProperty();
            msg.m_btShipId = (byte)shipId;
            msg.m_btAreaId = (byte)areaId;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckShipProperty(RecvMsgPacket packet)
        {
            MsgServerAckShipProperty ack = new MsgServerAckShipProperty();
            ack.Deserialize(packet);
        }
        #endregion

        #region 任务完成结算
        /// <summary>
        /// Asks for the delegate task rewards. They arrive as a reward-info notice that opens the
        /// award dialog.
        /// </summary>
        public void ReqExpeditionTaskAward()
        {
            MsgClientReqExpeditionTaskAward req = new MsgClientReqExpeditionTaskAward();
            Client.Instance.Network.Send(req);
        }

        public void OnMsgServerNotifyExpeditionRewardInfo(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionRewardInfo msg = new MsgServerNotifyExpeditionRewardInfo();
            msg.Deserialize(packet);

            DlgBase<DlgShipExplorationAward, DlgShipExplorationAwardBehaviour>.singleton.Show(msg);
        }
        #endregion

        public void OnMsgServerNotifyExpeditionOpen(RecvMsgPacket packet)
        {
            MsgServerNotifyExpeditionOpen msg = new MsgServerNotifyExpeditionOpen();
            msg.Deserialize(packet);

            // The byte from the server is cast to the open state enum, and the joystick dialog is
            // told to show the expedition entry.
            m_OpenState = (EExpeditionOpenType)msg.m_ebtOpenType;
            DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.OpenExpedition();
        }

        /// <summary>
        /// 查看船队的技能列表
        /// </summary>
        public void ReqExpeditionShipSkillList()
        {
            // The ship id is fixed to 1 for this request.
            MsgClientReqExpeditionShipSkillList msg = new MsgClientReqExpeditionShipSkillList();
            msg.m_btShipId = 1;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// 服务器返回船队的技能列表
        /// </summary>
        public void OnMsgServerAckExpeditionShipSkillList(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionShipSkillList msg = new MsgServerAckExpeditionShipSkillList();
            msg.Deserialize(packet);

            // Stats come from the cache at list position 1, matching the fixed id in the request.
            // The skill list comes from the reply.
            DlgBase<DlgShipExplorationRoleAttr, DlgShipExplorationRoleAttrBehaviour>.singleton.
                            Open(Instance.GetCombat(1),
                            Instance.GetExplore(1),
                            Instance.GetWisdom(1),
                            msg.m_oVecSkillList);
        }

        public void ReqBattleShipInfo()
        {
            MsgClientReqExpeditionShipEquipInfo msg = new MsgClientReqExpeditionShipEquipInfo();
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckExpeditionShipEquipInfo(RecvMsgPacket packet)
        {
            MsgServerAckExpeditionShipEquipInfo msg = new MsgServerAckExpeditionShipEquipInfo();
            msg.Deserialize(packet);
            // The view dialog opens only when the expedition is at StepTwo. In any other state the
            // reply is read and dropped.
            if (OpenState == EExpeditionOpenType.eExpeditionOpenType_StepTwo)
            DlgBase<DlgShipExplorationRoleAttr, DlgShipExplorationRoleAttrBehaviour>.singleton.
                            OpenWithMode(msg.m_stExpeditionShipData.m_usCombat,
                            msg.m_stExpeditionShipData.m_usExplore,
                            msg.m_stExpeditionShipData.m_usWisdom,
                            msg.m_stExpeditionShipData.m_oVecSkillList, DlgShipExplorationRoleAttr.eOpenType.View);
        }

        #region 辅助方法
        //发现怪物通过给定guid, 先在仓库中查, 没有再在船上查
        public ExpeditionMonsterData GetMonsterFromDepositaryOrShip(ulong guid)
        {
            // The depositary is searched first and the ships only when it misses, so a GUID
            // present in both places resolves to the depositary entry.
            ExpeditionMonsterData monsterData = GetMonsterInDepositary(guid);
            if (monsterData != null)
            {
                return monsterData;
            } 
            
            return GetMonsterOnShipByGUID(guid);
        }

        //通过给定怪物guid查找怪物
        private ExpeditionMonsterData GetMonsterInDepositary(ulong guid)
        {
            if (CurExpeditionData == null)
            {
                return null;
            }

            // Linear scan by GUID. The first match is returned, or null when absent or before the
            // snapshot arrives.
            foreach (ExpeditionMonsterData monsterData in CurExpeditionData.m_oVecMonsterDepositary)
            {
                if (monsterData.m_ulGUID == guid)
                {
                    return monsterData;
                }
            }

            return null;
        }

        //通过给定怪物guid查找在船上的怪物
        private ExpeditionMonsterData GetMonsterOnShipByGUID(ulong guid)
        {
            if (CurExpeditionData == null)
            {
                return null;
            }

            //遍历船只
            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                //遍历单船怪物
                foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                {
                    // Returns the inner monster data, not the ship wrapper, so callers cannot see
                    // the cabin index from this result.
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        return monsterData.m_stMonster;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The ship is taken by list position and the cabin by the stored m_btIndex, not by
        /// position in the monster list. An empty cabin gives null.
        /// </summary>
        public ExpeditionMonsterData GetMonsterOnShipByIdx(int shipIdx, int cabinIdx)
        {
            if (CurExpeditionData == null)
                return null;

            if (shipIdx < CurExpeditionData.m_oVecShip.Count)
            {
                foreach (ExpeditionShipMonsterData shipMonsterData in CurExpeditionData.m_oVecShip[shipIdx].m_oVecShipMonster)
                {
                    if (shipMonsterData.m_btIndex == cabinIdx)
                    {
                        return shipMonsterData.m_stMonster;
                    }
                } 
            }
            return null;      
        }
         
        //通过给定怪物guid, 返回该怪物在船上的数据
        private ExpeditionShipMonsterData GetShipMonster(ulong guid)
        {
            // Returns the ship wrapper, with its cabin index, from whichever ship holds the GUID
            // first.
            if (CurExpeditionData == null)
            {
                return null;
            }

            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                {
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        return monsterData;
                    }
                }
            }
            return null;
        }

        //通过给定怪物guid和船id, 返回该怪物在该船上的数据
        private ExpeditionShipMonsterData GetShipMonster(ulong guid, int shipId)
        {
            if (CurExpeditionData == null)
            {
                return null;
            }

            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                // Ships are matched by m_usID here, while AddMonsterOnShip and the shipId overload
                // of ExcludeMonsterOnShip index the ship list by position.
                if (shipData.m_usID == shipId)
                {
                    foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                    {
                        if (monsterData.m_stMonster.m_ulGUID == guid)
                        {
                            return monsterData;
                        }
                    }
                }
            }
            return null;
        }

        //添加怪物到船舱上
        void AddMonsterOnShip(ExpeditionMonsterData monster, byte shipId, byte cabinId)
        {
            if (CurExpeditionData == null)
            {
                return;
            }

            // The ship must be a valid list position and the cabin below MaxCabin, otherwise
            // nothing is added. The monster object is wrapped by reference, not copied.
            if (monster != null && shipId >= 0 && shipId < CurExpeditionData.m_oVecShip.Count && cabinId >= 0 && cabinId < Expedition.MaxCabin)
            {
                ExpeditionShipMonsterData newMonster = new ExpeditionShipMonsterData();
                newMonster.m_stMonster = monster;
                newMonster.m_btIndex = cabinId;

                CurExpeditionData.m_oVecShip[shipId].m_oVecShipMonster.Add(newMonster);
            }
        }

        //把怪物放到仓库里
        void AddMonsterInDepositary(ExpeditionMonsterData monster)
        {
            if (CurExpeditionData == null)
            {
                return;
            }

            if (monster != null)
            {
                // Appended at the end. Callers remove the monster from its ship separately, by
                // GUID.
                CurExpeditionData.m_oVecMonsterDepositary.Add(monster);
            }
        }

        //把某怪物从仓库中移除
        bool ExcludeMonsterInDepositary(ulong guid)
        {
            if (CurExpeditionData == null)
            {
                return false;
            }   
            
            // Removing inside the foreach is safe only because the method returns straight away,
            // so the enumerator never advances after the change.
            foreach (ExpeditionMonsterData monsterData in CurExpeditionData.m_oVecMonsterDepositary)
            {
                if (monsterData.m_ulGUID == guid)
                {
                    CurExpeditionData.m_oVecMonsterDepositary.Remove(monsterData);
                    return true;
                }
            }

            return false;
        }

        //把某怪物从船上移除
        bool ExcludeMonsterOnShip(ulong guid)
        {
            if (CurExpeditionData == null)
            {
                return false;
            }
            //遍历船只
            for (int i = 0; i < CurExpeditionData.m_oVecShip.Count; i++)
            {
                ExpeditionShipData shipData = CurExpeditionData.m_oVecShip[i];
                //遍历单船怪物
                for (int j = 0; j < shipData.m_oVecShipMonster.Count; j++)
                {
                    ExpeditionShipMonsterData monsterData = shipData.m_oVecShipMonster[j];
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        // Removes just the first match across all ships and returns, so the loop
                        // does not continue over a changed list.
                        shipData.m_oVecShipMonster.Remove(monsterData);
                        return true;
                    }
                }
            }
            return false;
        }

        bool ExcludeMonsterOnShip(ulong guid, byte shipId)
        {
            if (CurExpeditionData == null)
            {
                return false;
            }

            // This overload indexes the ship list by position. An index past the end returns false
            // without scanning.
            if (shipId < CurExpeditionData.m_oVecShip.Count)
            {
                ExpeditionShipData shipData = CurExpeditionData.m_oVecShip[shipId];
                //遍历单船怪物
                for (int j = 0; j < shipData.m_oVecShipMonster.Count; j++)
                {
                    ExpeditionShipMonsterData monsterData = shipData.m_oVecShipMonster[j];
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        shipData.m_oVecShipMonster.Remove(monsterData);
                        return true;
                    }
                }
            }
            return false;
        }

        //根据给定怪物guid, 返回该怪物所在的船
        public int GetShipIdMonsterLocated(ulong guid)
        {
            // -1 means not on any ship, or no snapshot. Otherwise the ship's m_usID is returned.
            if (CurExpeditionData == null)
            {
                return -1; ;
            }

            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                {
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        return shipData.m_usID;
                    }
                }
            }
            return -1;
        }

        //根据给定怪物guid,返回该怪物所在的船
        public ExpeditionShipData GetShipMonsterLocated(ulong guid)
        {
            if (CurExpeditionData == null)
            {
                return null;
            }

            // Same scan as GetShipIdMonsterLocated but returns the ship object, or null.
            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                {
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        return shipData;
                    }
                }
            }
            return null;
        }

        //根据给定怪物guid,返回该怪物所在的船id和船舱
        public void GetShipIdAndCabinIdMonsterLocated(ulong guid, ref int shipId, ref int cabinId)
        {
            // With no snapshot, the ref values keep whatever the caller passed, which is 0 in the
            // evolution paths. When the monster is not found, both are set to -1.
            if (CurExpeditionData == null)
            {
                return;
            }

            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                {
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        shipId = shipData.m_usID;
                        cabinId = monsterData.m_btIndex; ;
                        return;
                    }
                }
            }
            shipId = -1;
            cabinId = -1;
        }
        //给定船ID, 返回船是否执行任务
        public bool IsShipDoingTask(int shipId)
        {
            // Negative or out-of-range ids count as not busy, so lookups that return -1 never
            // block an action.
            return (m_expeditionData != null && shipId >= 0 && shipId < m_expeditionData.m_oVecShip.Count && m_expeditionData.m_oVecShip[shipId].m_bIsTaskDoing);
        }

        public bool IsShipExploring(int shipId)
        {
            if (m_expeditionData == null || shipId < 0 || shipId >= m_expeditionData.m_oVecShip.Count)
            {
                return false;
            }

            // A ship is exploring only if its duration, area and block are all non-zero.
            if (CurExpeditionData.m_oVecShip[shipId].m_btDefiniteTime == 0 || CurExpeditionData.m_oVecShip[shipId].m_btAreaId == 0
                            || CurExpeditionData.m_oVecShip[shipId].m_btBlockId == 0)
            {
                return false;
            }

            TimeSpan ts = new TimeSpan();
            // Start plus definite hours gives the end time. For example, a start at 10:00 local
            // with 3 hours ends at 13:00, and the ship counts as exploring only while the client
            // clock is before that.
            DateTime workStartTime = new DateTime(1970, 1, 1).AddSeconds
                (CurExpeditionData.m_oVecShip[shipId].m_uiWorkStartTime).ToLocalTime();

            DateTime workEndTime = workStartTime.AddHours(CurExpeditionData.m_oVecShip[shipId].m_btDefiniteTime);
            ts = workEndTime - LogicManager.Instance.SystemTime;

            if (ts.Ticks <= 0)
            {
                return false;
            }
            return true;
        }

        public bool IsShipExploring(int shipId, int areaId, int blockId)
        {
            if (m_expeditionData == null || shipId < 0 || shipId >= m_expeditionData.m_oVecShip.Count)
            {
                return false;
            }
            // This overload ignores the clock: a non-zero duration at exactly this area and block
            // counts as exploring.
            if (CurExpeditionData.m_oVecShip[shipId].m_btDefiniteTime == 0 || CurExpeditionData.m_oVecShip[shipId].m_btAreaId != areaId
                            || CurExpeditionData.m_oVecShip[shipId].m_btBlockId != blockId)
            {
                return false;
            }

            return true;
        }

        //给定怪物guid, 返回该怪物是否在船上 
        public bool IsMonsterOnShip(ulong guid)
        {
            // Scans every ship's monsters. This is the test that decides ship or depositary
            // handling in the evolve, exchange and delete paths.
            if (CurExpeditionData == null)
            {
                return false;
            }

            foreach (ExpeditionShipData shipData in CurExpeditionData.m_oVecShip)
            {
                foreach (ExpeditionShipMonsterData monsterData in shipData.m_oVecShipMonster)
                {
                    if (monsterData.m_stMonster.m_ulGUID == guid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //根据给定怪物guid，返回该怪物在仓库中的哪一页
        public int GetPageMonsterLocated(ulong guid)
        {
            if (CurExpeditionData == null)
            {
                return -1;
            }

            // Page is list index divided by 6, counting from 0. Index 5 is page 0 and index 6 is
            // page 1. -1 means not in the depositary.
            for (int i = 0; i < CurExpeditionData.m_oVecMonsterDepositary.Count; i++)
            {
                if (CurExpeditionData.m_oVecMonsterDepositary[i].m_ulGUID == guid)
                    return i / MaxNumPerPage;
            }
            return -1;
        }

        private void RefreshShipAndDepositaryUI(ulong guid)
        {
            // Redraws the ship board and the depositary, then selects the given monster. This is
            // used after moves between the two lists.
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshBoard();

            RefreshDepositaryUI();

            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshSelectMonsterItem(guid);
        }

        private void RefreshShipUI(ulong guid)
        {
            // Board and selection only, for changes that stay on the ships.
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshBoard();
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshSelectMonsterItem(guid);
        }

        private void RefreshDepositaryUI()
        {
            DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshDepositary();
        }

        private void RefreshRandomTaskFromRandomEvent(DataExpeditionTask replaceTask)
        {
            if (CurExpeditionData == null || replaceTask == null)
            {
                return;
            }

            if (CurExpeditionData.m_oVecTaskList.Count > 0)
            {
                // The last cached task id is overwritten with the event's task. An empty list
                // stays empty.
                CurExpeditionData.m_oVecTaskList[CurExpeditionData.m_oVecTaskList.Count - 1] = (uint)replaceTask.TaskID;    
            }

            if (DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.IsVisible())
            {                
                DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>.singleton.RefreshTaskList();
            }
        }

        //通过给定怪物信息和属性类型, 得出属性值
        public int GetMonsterPropertyByType(ExpeditionMonsterData exMonsterData, RequestType type)
        {
            // Computes one stat of a monster from its table row and always-on skills. Types other
            // than Combat, Explore and Wisdom give 0.
            if (exMonsterData == null)
            {
                return 0;
            }

            //根据怪物ID和当前进阶值Rank,得出该怪物的基础信息
            DataExpeditionMonster exMonsterCsv = GetExpeditionMonsterData(exMonsterData.m_usID, exMonsterData.m_btExpeditionRank);

            if (exMonsterCsv == null)
            {
                return 0;
            }

            int propertyValue = 0;

            switch (type)
            {
                case RequestType.Combat:
                    // Base plus growth per level above 1. For example, BasicCombat 10, GrowCombat
                    // 3 and level 5 give 10 + 3×4 = 22.
                    propertyValue = exMonsterCsv.BasicCombat + exMonsterCsv.GrowCombat * (exMonsterData.m_usLevel - 1);
                    break;
                case RequestType.Explore:
                    propertyValue = exMonsterCsv.BasicExplore + exMonsterCsv.GrowExplore * (exMonsterData.m_usLevel - 1);
                    break;
                case RequestType.Wisdom:
                    propertyValue = exMonsterCsv.BasicWisdom + exMonsterCsv.GrowWisdom * (exMonsterData.m_usLevel - 1);
                    break;
            }

            //遍历怪物身上学习的技能
            foreach (ExpeditionMonsterSkill skillData in exMonsterData.m_oVecSkill)
            {
                if (skillData == null)
                {
                    continue;
                }

                // Each learned skill is looked up by id and level. Null entries and skills missing
                // from the table are skipped.
                DataExpeditionMonsterSkill monsterSkillCsv = GetExpeditionSkillData(skillData.m_usSkillId, skillData.m_btSkillLevel);

                if (monsterSkillCsv == null)
                {
                    continue;
                }

                //如果技能没有生效的判定条件, 则属性加成生效
                bool bValid = true;
                // A skill counts only if every ConditionType entry is 0. Any non-zero condition
                // leaves its bonus out.
                foreach (int condition in monsterSkillCsv.ConditionType)
                {
                    if (condition != 0)
                    {
                        bValid = false;
                        break;
                    }
                }

                if (bValid)
                {
                    switch (type)
                    {
                        case RequestType.Combat:
                            // The skill's revise value for the requested stat is added. With the
                            // example above, a CombatRevise of 5 brings combat to 27.
                            propertyValue += monsterSkillCsv.CombatRevise;
                            break;
                        case RequestType.Explore:
                            propertyValue += monsterSkillCsv.ExploreRevise;
                            break;
                        case RequestType.Wisdom:
                            propertyValue += monsterSkillCsv.WisdomRevise;
                            break;
                    }
                }
            }

            return propertyValue;
        }

        public void SetAreaExploreState(int areaId, byte stateData, bool state)
        {
            // Area ids start at 1 and map to list index areaId minus 1. Area 0 or an area past the
            // list is ignored. The byte replaces the stored one, and the state argument is not
            // read.
            if (m_expeditionData == null || areaId < 1 || m_expeditionData.m_oVecExploredAreaList.Count <= areaId - 1)
            {
                return;
            }

            m_expeditionData.m_oVecExploredAreaList[areaId - 1] = stateData;
        }

        public bool GetAreaExploreState(int areaId, int blockId)
        {
            if (m_expeditionData == null || areaId <= 0 || blockId <= 0 || m_expeditionData.m_oVecExploredAreaList.Count < areaId)
            {
                return false;
            }

            // Each area byte is a block bitmask with bit blockId minus 1. A value of 5 means
            // blocks 1 and 3 are explored and block 2 is not.
            if ((m_expeditionData.m_oVecExploredAreaList[areaId - 1] & (1 << (blockId - 1))) != 0)
            {
                return true;
            }

            return false;
        }

        public DataExpeditionMonster GetExpeditionMonsterData(int id, int rank)
        {
            // Returns the first table row for this monster id whose rank matches, or null.
            List<DataExpeditionMonster> csvList = DataExpeditionMonsterManager.Instance.GetDataListByMonsterID(id);

            foreach (var singleCsv in csvList)
            {
                if (singleCsv.MonsterRank == rank)
                {
                    return singleCsv;
                }
            }

            return null;
        }

        public DataExpeditionArea GetExpeditionAreaData(int areaId, int blockId)
        {
            // Same pattern for areas: the first row of the area with the given block id.
            List<DataExpeditionArea> csvList = DataExpeditionAreaManager.Instance.GetDataListByAreaID(areaId);

            foreach (var singleCsv in csvList)
            {
                if (singleCsv.BlockID == blockId)
                {
                    return singleCsv;
                }
            }

            return null;
        }

        public DataExpeditionMonsterSkill GetExpeditionSkillData(int id, int level)
        {
            // Same pattern for skills: the first row of the skill at the given level.
            List<DataExpeditionMonsterSkill> csvList = DataExpeditionMonsterSkillManager.Instance.GetDataListBySkillID(id);

            foreach (var singleCsv in csvList)
            {
                if (singleCsv.SkillLevel == level)
                {
                    return singleCsv;
                }
            }

            return null;
        }

        public int GetReqValueByType(RequestType type, int[] reqTypes, int[] reqParams)
        {
            // Returns the parameter at the first position whose type matches, and 0 if none does.
            // Both arrays are read at the same index.
            for (int j = 0; j < reqTypes.Length; j++)
            {
                if ((int)type == reqTypes[j])
                {
                    return reqParams[j];
                }
            }
            return 0;
        }

        public string GetTimeString(int secs)
        {
            string str = string.Empty;

            // Days are folded into hours. For example, 90061 seconds give 1 day and 3661 remaining
            // seconds, so 25 hours and (90061 mod 3600)/60 = 1 minute.
            int daySecs = secs / 86400;
            int restHourSecs = secs % 86400;
            int hour = restHourSecs / 3600;
            int minute = (secs % 3600) / 60;

            hour += daySecs * 24;

            if (hour > 0)
            {
                str += hour + LocalString.Instance.Get("DlgShipExploration_Hour");
            }

            if (minute > 0)
            {
                str += minute + LocalString.Instance.Get("DlgShipExploration_Minute");
            }

            if (hour == 0 && minute == 0)
            {
                // Anything under one minute, including 0 or negative input, is shown as 1 minute.
                str += "1" + LocalString.Instance.Get("DlgShipExploration_Minute");
            }

            return str;
        }

        public string GetTimeString(TimeSpan ts)
        {
            string str = string.Empty;

            // Reads only the Hours and Minutes components of the span, and follows the same
            // one-minute floor as the int overload.
            if (ts.Hours > 0)
            {
                str += ts.Hours + LocalString.Instance.Get("DlgShipExploration_Hour");
            }

            if (ts.Minutes > 0)
            {
                str += ts.Minutes + LocalString.Instance.Get("DlgShipExploration_Minute");
            }

            if (ts.Hours == 0 && ts.Minutes == 0)
            {
                str += "1" + LocalString.Instance.Get("DlgShipExploration_Minute");
            }

            return str;
        }

        public string GetShipName(int shipId)
        {
            string shipName = string.Empty;

            // Only ids 0, 1 and 2 have name keys. Any other id gives an empty name.
            if (shipId >= 0 && shipId <= 2)
            {
                shipName = LocalString.Instance.Get("DlgShipExploration_NameShip" + shipId.ToString());
            }

            return shipName;
        }

        public string GetMonsterNameByQuality(DataExpeditionMonster monsterCsv)
        {
            if (monsterCsv == null)
            {
                return string.Empty;
            }

            // Quality 1 to 5 picks a colour string. Any other quality keeps the first value, and
            // the name is wrapped in a bracketed colour tag closed by [-].
            string color = "ffffff";
            switch (monsterCsv.Quality)
            {
                case 1:
                    color = "ffffff";
                    break;
                case 2:
                    color = "00ff00";
                    break;
                case 3:
                    color = "00bfff";
                    break;
                case 4:
                    color = "e200ff";
                    break;
                case 5:
                    color = "ff9b00";
                    break;
            }

            return string.Format("[{0}]{1}[-]", color, monsterCsv.MonsterName);
        }

        /// <summary>
        /// Same quality-to-colour mapping as GetMonsterNameByQuality, returned bare, with the same
        /// default for unknown qualities.
        /// </summary>
        public string GetColorByQuality(int quality)
        {
            switch (quality)
            { 
                case 1:
                    return "ffffff";
                case 2:
                    return "00ff00";
                case 3:
                    return "00bfff";
                case 4:
                    return "e200ff";
                case 5:
                    return "ff9b00";
                default:
                    return "ffffff";
            }
        }

        /// <summary>
        /// Counts depositary monsters of the given quality that could serve as slaves for batch
        /// evolution. The master itself and monsters without table data are skipped.
        /// </summary>
        public int GetMemberCount(ExpeditionMonsterData masterData, int quality)
        {
            if (masterData == null || CurExpeditionData == null || CurExpeditionData.m_oVecMonsterDepositary.Count == 0)
            {
                return 0;
            }

            //根据怪物ID和当前进阶值Rank,得出该怪物的基础信息
            DataExpeditionMonster exMonsterCsv = Expedition.Instance.GetExpeditionMonsterData(masterData.m_usID, masterData.m_btExpeditionRank);

            if (exMonsterCsv == null)
            {
                return 0;
            }     

            int count = 0;

            foreach (ExpeditionMonsterData singleData in Expedition.Instance.CurExpeditionData.m_oVecMonsterDepositary)
            {
                // The comparison is by reference, so only the master's own object is skipped, not
                // another monster with the same id.
                if (singleData == masterData) continue;

                DataExpeditionMonster slaveCsv = Expedition.Instance.GetExpeditionMonsterData(singleData.m_usID, singleData.m_btExpeditionRank);

                if (slaveCsv == null) continue;

                // Class 1 and class 2 never mix in either direction. Class 0 and other classes
                // pair with anything.
                if (exMonsterCsv.MonsterClass == 1 && slaveCsv.MonsterClass == 2) continue;
                if (exMonsterCsv.MonsterClass == 2 && slaveCsv.MonsterClass == 1) continue;

                if (slaveCsv.Quality == quality)
                {
                    count++;
                }
            }

            return count;
        }

        public int GetAddLevel(ExpeditionMonsterData masterData, DataExpeditionMonster masterCsv, ExpeditionMonsterData slaveData, DataExpeditionMonster slaveCsv)
        {
            if (masterData == null || masterCsv == null || slaveData == null || slaveCsv == null)
            {
                return 0;
            }

            // (10×(slaveQuality+1)×slaveRank + (slaveRank−1)×slaveMaxLevel + slaveLevel−1) ×
            // 0.5^(masterQuality−slaveQuality), at least 1 and truncated. For example, a slave of
            // quality 2, rank 1, level 5 and a master of quality 3 give (30+4)×0.5 = 17.
            int addLevel = (int)Mathf.Max(1, (10 * (slaveCsv.Quality + 1) * slaveCsv.MonsterRank
                + ((slaveCsv.MonsterRank - 1) * GetMaxLevelByQuality(slaveCsv) + slaveData.m_usLevel - 1)) * Mathf.Pow(0.5f, masterCsv.Quality - slaveCsv.Quality));

            return addLevel;
        }
        
        /// <summary>
        /// Sums the per-slave gain over the same candidates GetMemberCount counts, previewing what
        /// a batch evolution with that quality would give.
        /// </summary>
        public int GetAddLevel(ExpeditionMonsterData masterData, int quality)
        {
            if (masterData == null || CurExpeditionData == null || CurExpeditionData.m_oVecMonsterDepositary.Count == 0)
            {
                return 0;
            }

            //根据怪物ID和当前进阶值Rank,得出该怪物的基础信息
            DataExpeditionMonster masterCsv = Expedition.Instance.GetExpeditionMonsterData(masterData.m_usID, masterData.m_btExpeditionRank);

            if (masterCsv == null)
            {
                return 0;
            }     

            int addLevel = 0;

            foreach (ExpeditionMonsterData slaveData in Expedition.Instance.CurExpeditionData.m_oVecMonsterDepositary)
            {
                if (slaveData == masterData) continue;

                DataExpeditionMonster exMonsterCsv = Expedition.Instance.GetExpeditionMonsterData(slaveData.m_usID, slaveData.m_btExpeditionRank);

                if (exMonsterCsv == null) continue;

                if (masterCsv.MonsterClass == 1 && exMonsterCsv.MonsterClass == 2) continue;
                if (masterCsv.MonsterClass == 2 && exMonsterCsv.MonsterClass == 1) continue;

                if (quality == exMonsterCsv.Quality)
                {
                    addLevel += GetAddLevel(masterData, masterCsv, slaveData, exMonsterCsv);
                }
            }

            return addLevel;
        }

        public int GetMaxLevelByQuality(DataExpeditionMonster monsterCsv)
        {
            if (monsterCsv == null)
            {
                return 0;
            }

            int specialUpgrade = 1;

            // Classes 0 and 1 use half the cap, with integer division: quality 3 gives 65 instead
            // of 130, and quality 1 gives 30. Qualities outside 1 to 5 give 0.
            if (monsterCsv.MonsterClass == 0 || monsterCsv.MonsterClass == 1)
                specialUpgrade = 2;

            switch (monsterCsv.Quality)
            {
                case 1:
                    return 60 / specialUpgrade;
                case 2:
                    return 90 / specialUpgrade;
                case 3:
                    return 130 / specialUpgrade;
                case 4:
                    return 200 / specialUpgrade;
                case 5:
                    return 280 / specialUpgrade;
                default:
                    return 0;
            }
        }

        public string GetLevelNameByLevel(int level)
        {
            // A full multiple of ten belongs to the lower rank. Level 20 uses rank 1 and level 23
            // uses rank 2. Level 0 would look up the key ending in -1.
            int rank = level / 10;
            int subLevel = level % 10;

            if (subLevel == 0) //满十级时, 归入上一阶
            {
                rank -= 1;
                subLevel = 10;
            }

            string subLevelStr = string.Format(Client.Instance.GetString("DlgShipExploration_Level"), level);
            string rankStr = Client.Instance.GetString("DlgShipExploration_Rank" + rank.ToString());

            return string.Format ("{0}({1})", subLevelStr, rankStr);
        }

        public string GetSkillColor(int color)
        {
            // Colour strings for skill colours 1 to 3, with one default for anything else.
            switch (color)
            {
                case 1:
                    return "ff8800";
                case 2:
                    return "00bfff";
                case 3:
                    return "ff6363";
                default:
                    return "ffffff";
            }
        }

        public int GetCombat(int shipId)
        {
            // Reads the ship at this list position, and 0 when no snapshot exists or the index is
            // past the list. GetExplore and GetWisdom follow the same rule.
            if (m_expeditionData == null || m_expeditionData.m_oVecShip.Count <= shipId)
            {
                return 0;
            }
            return m_expeditionData.m_oVecShip[shipId].m_usCombat;
        }

        public int GetExplore(int shipId)
        {
            if (m_expeditionData == null || m_expeditionData.m_oVecShip.Count <= shipId)
            {
                return 0;
            }
            return m_expeditionData.m_oVecShip[shipId].m_usExplore;
        }

        public int GetWisdom(int shipId)
        {
            if (m_expeditionData == null || m_expeditionData.m_oVecShip.Count <= shipId)
            {
                return 0;
            }
            return m_expeditionData.m_oVecShip[shipId].m_usWisdom;
        }

        public int GetMaxRank(ExpeditionMonsterData monsterData) 
        {
            if (monsterData == null)
            {
                return 0;
            }

            List<DataExpeditionMonster> monsterCsvList = DataExpeditionMonsterManager.Instance.GetDataListByMonsterID(monsterData.m_usID);
            // Starts at 1, so a monster with no table rows still reports a maximum rank of 1.
            int maxRank = 1;

            foreach (var singleCsv in monsterCsvList)
            {
                if (singleCsv.MonsterRank > maxRank)
                {
                    maxRank = singleCsv.MonsterRank;
                }
            }

            return maxRank;
        }

        public void AddStars(IXUIList uiList, DataExpeditionMonster exMonsterCsv)
        {
            if (uiList == null || exMonsterCsv == null)
            {
                return;
            }
            
            // The list is cleared first, so a rank outside the handled bands leaves it empty.
            uiList.Clear();

            // Shown stars use rank minus 1. Bands 1–5, 6–10 and so on up to 25 upgrade gray stars
            // to the next colour. For example, rank value 7 gives 2 green and 3 gray, for 5 stars
            // in total.
            int rank = exMonsterCsv.MonsterRank - 1;

            if (rank >= 1 && rank <= 5)
            {
                for (int i = 0; i < rank; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Gray);
                }
            }
            else if (rank >= 6 && rank <= 10)
            {
                for (int i = 0; i < rank - 5; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Green);
                }
                for (int i = 0; i < 10 - rank; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Gray);
                }
            }
            else if (rank >= 11 && rank <= 15)
            {
                for (int i = 0; i < rank - 10; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Blue);
                }
                for (int i = 0; i < 15 - rank; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Green);
                }
            }
            else if (rank >= 16 && rank <= 20)
            {
                for (int i = 0; i < rank - 15; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Purple);
                }
                for (int i = 0; i < 20 - rank; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Blue);
                }
            }
            else if (rank >= 21 && rank <= 25)
            {
                for (int i = 0; i < rank - 20; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Orange);
                }
                for (int i = 0; i < 25 - rank; i++)
                {
                    AddStar(uiList, enumStarColor.eColor_Purple);
                }
            }
        }
        
        private void AddStar(IXUIList uiList, enumStarColor eColor)
        {
            if (uiList == null)
            {
                return;
            }

            // Adds one list item and sets its "Star" sprite. A missing item or sprite stops
            // silently, leaving that item without a chosen sprite.
            IXUIListItem iItem = uiList.AddListItem();
            if (iItem == null)
            {
                return;
            }

            IXUISprite sprite = iItem.GetUIObject("Star") as IXUISprite;
            if (sprite == null)
            {
                return;
            }

            switch (eColor)
            {
                case enumStarColor.eColor_Gray:
                    {
                        sprite.SetSprite("graystar");
                    }
                    break;
                case enumStarColor.eColor_Green:
                    {
                        sprite.SetSprite("greenstar");
                    }
                    break;
                case enumStarColor.eColor_Blue:
                    {
                        sprite.SetSprite("bluestar");
                    }
                    break;
                case enumStarColor.eColor_Purple:
                    {
                        // Purple uses the sprite named "redstar" and orange uses "starlv5". The
                        // sprite names do not follow the colour names.
                        sprite.SetSprite("redstar");
                    }
                    break;
                case enumStarColor.eColor_Orange:
                    {
                        sprite.SetSprite("starlv5");
                    }
                    break;
                default:
                    break;
            }
  
            return;
        }
        #endregion
    }
}
