/*
 * Keeps the local role's owned titles and current title in step with server messages, and groups
 * the title table by class type. Init must run before TitleDict holds anything, and Release
 * empties both the per-role data and the grouped table. Send methods only post requests; the OnMsg
 * handlers update the cached list, the ID set and the title icon and name on PlayerRole or another
 * Player. Add and remove notices do nothing until a full list has arrived. The helpers turn a
 * title's five attribute slots into text and fight power through the shared FightPowerCalculator,
 * resetting it first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using client.protocol;
using Game.UI;
using Game.Data;

namespace Game.Logic
{
    class RoleTitle
    {
        /// <summary>
        /// Created eagerly when the type is first used; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static RoleTitle m_Instance = new RoleTitle();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleTitle));

        /// <summary>
        /// IDs of the titles the role owns, rebuilt from each full list and kept beside
        /// m_MyTitleList for quick lookups; as a HashSet it holds each ID once.
        /// </summary>
        private HashSet<int> m_TitleSet = new HashSet<int>();
        public HashSet<int> TitleSet { get { return m_TitleSet; } }

        /// <summary>
        /// Title table rows grouped by ClassType, filled by InitTitleData; stays empty until Init
        /// runs and is cleared by Release but not by Reset.
        /// </summary>
        private Dictionary<int, List<DataTitle>> m_TitleDict = new Dictionary<int, List<DataTitle>>();

        /// <summary>
        /// Last full list from the server, later edited in place by the add, remove and set
        /// handlers; null until the first list arrives and again after Reset.
        /// </summary>
        private PtcG2CRes_TitleList m_MyTitleList;

        /// <summary>
        /// Drops per-role data only, so the grouped table survives; the next list response fills
        /// the set again.
        /// </summary>
        public void Reset()
        {
            m_TitleSet.Clear();
            m_MyTitleList = null;
        }

        #region 系统初始化
        private RoleTitle()
        {
        }

        public void Init()
        {
            this.InitTitleData();
        }

        public void Release()
        {
            // Beyond Reset this also clears the grouped table, so Init has to run again before
            // TitleDict is used.
            Reset();
            m_TitleDict.Clear();
        }

        public static RoleTitle Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public Dictionary<int, List<DataTitle>> TitleDict
        {
            get { return m_TitleDict; }
        }
        #endregion

        #region 数据初始化
        /// <summary>
        /// 读表
        /// </summary>
        private void InitTitleData()
        {
            // Cleared first so a second Init does not add every row twice.
            m_TitleDict.Clear();
            List<DataTitle> titleDataList = DataTitleManager.Instance.DataList;

            int titleType = 0;
            List<DataTitle> dataList = null;
            // Groups rows in table order: rows with ClassType 2, 5, 2 give key 2 with the first
            // and third rows and key 5 with the second.
            foreach (DataTitle data in titleDataList)
            {
                dataList = null;
                titleType = data.ClassType;
                if (m_TitleDict.ContainsKey(titleType))
                {
                    dataList = m_TitleDict[titleType];
                    dataList.Add(data);
                }
                else
                {
                    dataList = new List<DataTitle>();
                    dataList.Add(data);
                    m_TitleDict[titleType] = dataList;
                }
            }

        }


        #endregion


        #region  网络处理

        //请求拥有称号列表
        public void SendReqForTitleList()
        {
            m_Log.DebugFormat("[Title]SendReqForTitleList");
            // The reply comes back through OnMsgResForTitleList.
            PtcC2GReq_TitleList protocol = new PtcC2GReq_TitleList();

            Client.Instance.Network.Send(protocol);
        }

        public PtcG2CRes_TitleList MyTitleList
        {
            get { return m_MyTitleList;}
        }

        //接受拥有称号列表
        public void OnMsgResForTitleList(client.protocol.PtcG2CRes_TitleList msg)
        {
            m_Log.DebugFormat("[Title]SendReqForTitleList,title-cot:{0}, cur-title:{1}",msg.m_oVecRList.Count, msg.m_btCurTitleID);
            // The message object itself is kept, so the later handlers edit its list and current
            // ID directly.
            m_MyTitleList = msg;
            // The set is rebuilt from scratch so titles missing from this list are dropped from
            // it.
            m_TitleSet.Clear();
            foreach (client.protocol.TitleNode _title in msg.m_oVecRList )
            {
                m_TitleSet.Add(_title.m_btTitleID);
            }

            // A current ID of 0 means no title; both it and an ID absent from the table clear the
            // shown icon and name.
            if (msg.m_btCurTitleID != 0)
            {
                DataTitle dataTitle = DataTitleManager.Instance.GetDataByID(msg.m_btCurTitleID);
                if (dataTitle != null)
                {
                    PlayerRole.Instance.RealTitleIcon = dataTitle.TitlePic;
                    PlayerRole.Instance.RealTitleName = dataTitle.TitleName;
                    m_Log.DebugFormat("[Title]OnMsgResForTitleList new title name  {0}", dataTitle.TitleName);
                }
                else
                {
                    PlayerRole.Instance.RealTitleIcon = "";
                    PlayerRole.Instance.RealTitleName = "";
                    m_Log.DebugFormat("[Title]OnMsgResForTitleList new title name Empty 2");
                }
            }
            else
            {
                PlayerRole.Instance.RealTitleIcon = "";
                PlayerRole.Instance.RealTitleName = "";
                m_Log.DebugFormat("[Title]OnMsgResForTitleList new title name Empty 3");
            }
        }


        //请求设置称号
        public void SendReqForSetCurtitle(byte titelId)
        {
            m_Log.DebugFormat("[Title]SendReqForTitleList");
            PtcC2GReq_SetCurTitle protocol = new PtcC2GReq_SetCurTitle();
            // Only the request is sent here; the cached current ID changes when
            // OnMsgServerResSetCurTitle reports success.
            protocol.m_btTitleID = titelId;

            Client.Instance.Network.Send(protocol);
        }

        //接受设置称号
        public void OnMsgServerResSetCurTitle(PtcG2CRes_SetCurTitle msg)
        {
            m_Log.DebugFormat("[Title]OnMsgServerResSetCurTitle:{0}", msg.m_nResult);
            switch (msg.m_nResult)
            {
                case ETitleErrorType.ETITLEERRORTYPE_SUCCESS:
                    // The cached current ID is updated first so MyTitleList matches the server;
                    // the possess dialog is refreshed only while it is visible.
                    if (MyTitleList != null)
                    {
                        MyTitleList.m_btCurTitleID = msg.m_btTitleID;
                    }
                    if (DlgBase<DlgTitlePossess, DlgTitlePossessBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgTitlePossess, DlgTitlePossessBehaviour>.singleton.RefreshSetTitleButton(msg.m_btTitleID);
                    }
                    // The other lineage's title page draws its list, current title and buttons again (while shown).
                    DlgTitle.singleton.OnTitleListRefresh();
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("TITLE_SET_SUCCESS"));
                    break;

                // Only this error shows a message; any other result code falls to the default
                // branch and does nothing.
                case ETitleErrorType.ETITLEERRORTYPE_OTHERERROR:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("TITLE_SET_ERROR"));
                    break;

                default:
                    break;
            }
        }

        //移除拥有称号
        public void OnMsgServerResForRemoveTitle(client.protocol.PtcG2CNtf_RemoveTitle msg)
        {
            m_Log.DebugFormat("[Title]OnMsgServerResForRemoveTitle:{0}", msg.m_btTitleID);
            // Before the first full list there is nothing to update, so the notice is ignored.
            if (m_MyTitleList != null)
            {
                bool bFindInTitleList = false;
                // Walks backwards so RemoveAt does not shift entries not yet checked; every node
                // with the ID is removed, not just the first.
                for (int i = m_MyTitleList.m_oVecRList.Count - 1; i >= 0; i--)
                {
                    if (m_MyTitleList.m_oVecRList[i].m_btTitleID == msg.m_btTitleID)
                    {
                        m_MyTitleList.m_oVecRList.RemoveAt(i);
                        bFindInTitleList = true;
                    }
                }

                // List and set should agree; a mismatch either way is logged as an error, but the
                // ID is still removed from whichever holds it.
                bool bFindInTitleSet = m_TitleSet.Contains(msg.m_btTitleID);

                if (bFindInTitleSet)
                {
                    m_TitleSet.Remove(msg.m_btTitleID);

                    if (!bFindInTitleList)
                    {
                        m_Log.ErrorFormat("Remove Title{0} find in TitleSet but notin TitleList", msg.m_btTitleID);
                    }

                    // Marks the title as found if it was in either store, so the expiry prompt
                    // below still shows when only the set had it.
                    bFindInTitleList = true;
                }
                else if(bFindInTitleList)
                {
                    m_Log.ErrorFormat("Remove Title{0} find in  TitleList but notin TitleSet", msg.m_btTitleID);
                }


                // 如果恰好称号te过期,则提示
                if (bFindInTitleList)
                {
                    DataTitle dataTitle = DataTitleManager.Instance.GetDataByID(msg.m_btTitleID);
                    // The prompt is shown only for table rows whose TitleTime is above 0; removing
                    // a title with TitleTime 0, or one missing from the table, stays silent.
                    if (dataTitle != null && dataTitle.TitleTime > 0)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Title_Time_Expire"));
                    }

                }

                // If the removed title was the current one, the cached current ID becomes 0 and
                // the role's shown icon and name are cleared, the same state a list with current
                // ID 0 produces.
                if (msg.m_btTitleID == m_MyTitleList.m_btCurTitleID)
                {
                    m_MyTitleList.m_btCurTitleID = 0;
                    PlayerRole.Instance.RealTitleIcon = "";
                    PlayerRole.Instance.RealTitleName = "";
                    m_Log.DebugFormat("[Title]OnMsgServerResForRemoveTitle new title name empty");
                }
            }
        }

        //增加拥有称号
        public void OnMsgServerResForAddTitle(client.protocol.PtcG2CNtf_AddTitle msg)
        {
            m_Log.DebugFormat("[Title]OnMsgServerResForRemoveTitle: titleID:{0} addtime:{1}", msg.m_btTitleID, msg.m_dwEndTime);
            // Ignored until a full list has arrived; after that the node is appended to the list
            // and the ID added to the set.
            if (m_MyTitleList != null)
            {
                // The list gets a new node on every notice, while the set still holds each ID once
                // if the same ID is added twice.
                TitleNode title = new TitleNode();
                title.m_btTitleID = msg.m_btTitleID;
                title.m_dwEndTime = msg.m_dwEndTime;
                m_MyTitleList.m_oVecRList.Add(title);
                if (!m_TitleSet.Contains(msg.m_btTitleID))
                {
                    m_TitleSet.Add(msg.m_btTitleID);
                }
            }
        }

        //其他角色更新称号
        public void OnMsgServerNtfPlayerUpdateTitle(PtcG2CNtf_PlayerUpdateFacade msg)
        {
            // Players not currently known to CharacterManager are skipped.
            Character ch = CharacterManager.Instance.FindCharacter(msg.m_dwPlayerID);
            if (ch != null)
            {
                Player player = ch as Player;
                // An ID missing from the table clears the player's shown title instead of keeping
                // the old one.
                DataTitle dataTitle = DataTitleManager.Instance.GetDataByID(msg.m_btTitleID);
                if (dataTitle != null)
                {
                    player.RealTitleIcon = dataTitle.TitlePic;
                    player.RealTitleName = dataTitle.TitleName;
                    m_Log.DebugFormat("[Title]OnMsgServerNtfPlayerUpdateTitle new title name {0}",dataTitle.TitleName);
                }
                else
                {
                    player.RealTitleIcon = "";
                    player.RealTitleName = "";
                    m_Log.DebugFormat("[Title]OnMsgServerNtfPlayerUpdateTitle new title name empty");
                }

            }
        }
        #endregion

        #region 辅助函数

        /// <summary>
        /// Routes one attribute value by its table key to the matching FightPowerCalculator adder;
        /// keys not listed add nothing.
        /// </summary>
        public void AddAttrValueToCalculate(string key, int value)
        {
            switch (key)
            {
                case "Attack":
                    FightPowerCalculator.Instance.AddAttack(value);
                    break;
                case "Defense":
                    FightPowerCalculator.Instance.AddDefence(value);
                    break;
                case "MaxHP":
                    FightPowerCalculator.Instance.AddMaxHp(value);
                    break;
                case "Destroy":
                    FightPowerCalculator.Instance.AddBreak(value);
                    break;
                case "Hit":
                    FightPowerCalculator.Instance.AddHit(value);
                    break;
                case "Dodge":
                    FightPowerCalculator.Instance.AddDodge(value);
                    break;
                case "CriticalOdds":
                    FightPowerCalculator.Instance.AddCrit(value);
                    break;
                case "CriticalOddsSub":
                    FightPowerCalculator.Instance.AddCritSub(value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the text for a title's filled attribute slots and, through fightPower, the fight
        /// power of those attributes alone, since the shared calculator is reset first. A slot
        /// whose name is "0" is empty and skipped.
        /// </summary>
        public string GetAttrStr(DataTitle dataTitle, ref int fightPower)
        {
            string sAttrInfo = string.Empty;
            bool bIsNeedEnter = false;
            FightPowerCalculator.Instance.Reset();

            if (dataTitle.Attr1 != "0")
            {
                string attrName = Define.GetAttrLocalName(dataTitle.Attr1);
                AddAttrValueToCalculate(dataTitle.Attr1, dataTitle.AttrValue1);
                sAttrInfo += Function.GetAttrString(dataTitle.Attr1, dataTitle.AttrValue1);
                // The toggle puts a space after the 1st, 3rd and 5th filled slot and a newline
                // after the 2nd and 4th, giving two attributes per line: filled slots 1, 3 and 4
                // give "A B", a newline, then "C ".
                if (!bIsNeedEnter)
                {
                    sAttrInfo += " ";
                }
                else
                {
                    sAttrInfo += "\n";
                }
                bIsNeedEnter = !bIsNeedEnter;
            }

            // Same steps for slot 2; the toggle carries over, so its separator depends on how many
            // earlier slots were filled.
            if (dataTitle.Attr2 != "0")
            {
                string attrName = Define.GetAttrLocalName(dataTitle.Attr2);
                AddAttrValueToCalculate(dataTitle.Attr2, dataTitle.AttrValue2);
                sAttrInfo += Function.GetAttrString(dataTitle.Attr2, dataTitle.AttrValue2);
                if (!bIsNeedEnter)
                {
                    sAttrInfo += " ";
                }
                else
                {
                    sAttrInfo += "\n";
                }
                bIsNeedEnter = !bIsNeedEnter;
            }

            if (dataTitle.Attr3 != "0")
            {
                string attrName = Define.GetAttrLocalName(dataTitle.Attr3);
                AddAttrValueToCalculate(dataTitle.Attr3, dataTitle.AttrValue3);
                sAttrInfo += Function.GetAttrString(dataTitle.Attr3, dataTitle.AttrValue3);
                if (!bIsNeedEnter)
                {
                    sAttrInfo += " ";
                }
                else
                {
                    sAttrInfo += "\n";
                }
                bIsNeedEnter = !bIsNeedEnter;
            }

            if (dataTitle.Attr4 != "0")
            {
                string attrName = Define.GetAttrLocalName(dataTitle.Attr4);
                AddAttrValueToCalculate(dataTitle.Attr4, dataTitle.AttrValue4);
                sAttrInfo += Function.GetAttrString(dataTitle.Attr4, dataTitle.AttrValue4);
                if (!bIsNeedEnter)
                {
                    sAttrInfo += " ";
                }
                else
                {
                    sAttrInfo += "\n";
                }
                bIsNeedEnter = !bIsNeedEnter;
            }

            if (dataTitle.Attr5 != "0")
            {
                string attrName = Define.GetAttrLocalName(dataTitle.Attr5);
                AddAttrValueToCalculate(dataTitle.Attr5, dataTitle.AttrValue5);
                sAttrInfo += Function.GetAttrString(dataTitle.Attr5, dataTitle.AttrValue5);
                if (!bIsNeedEnter)
                {
                    sAttrInfo += " ";
                }
                else
                {
                    sAttrInfo += "\n";
                }
                bIsNeedEnter = !bIsNeedEnter;
            }

            // Read only after all five slots have been added, so it covers every filled attribute
            // of this title.
            fightPower = FightPowerCalculator.Instance.GetFightPower();
            return sAttrInfo;
        }

        /// <summary>
        /// Sums, over class types, the highest fight power among owned titles of each type, so only
        /// the best title per type counts. Example: owned titles of type 3 worth 100 and 150 and
        /// one of type 5 worth 40 give 150 + 40 = 190. Returns 0 before the first list arrives.
        /// </summary>
        public int GetTitleTotalFightPower()
        {
            // One slot per class type, indexed by ClassType, so ClassType must lie in 0..19 or the
            // index throws.
            int[] titleFightPowerList = new int[20]; // 有20个称号类型
            for (int i = 0; i < titleFightPowerList.Length; i++)
            {
                titleFightPowerList[i] = 0;
            }

            if (MyTitleList != null)
            {
                for (int i = 0; i < MyTitleList.m_oVecRList.Count; i++)
                {
                    DataTitle dataTitle = DataTitleManager.Instance.GetDataByID(MyTitleList.m_oVecRList[i].m_btTitleID);
                    if (dataTitle != null)
                    {
                        // Reset per title so each title's power is computed alone; this also
                        // discards anything GetAttrStr left in the shared calculator.
                        FightPowerCalculator.Instance.Reset();
                        FightPowerCalculator.Instance.AddAttr(dataTitle.Attr1, dataTitle.AttrValue1);
                        FightPowerCalculator.Instance.AddAttr(dataTitle.Attr2, dataTitle.AttrValue2);
                        FightPowerCalculator.Instance.AddAttr(dataTitle.Attr3, dataTitle.AttrValue3);
                        FightPowerCalculator.Instance.AddAttr(dataTitle.Attr4, dataTitle.AttrValue4);
                        FightPowerCalculator.Instance.AddAttr(dataTitle.Attr5, dataTitle.AttrValue5);
                        int fightPower = FightPowerCalculator.Instance.GetFightPower();
                        // Keeps the larger value per type; a title whose power is 0 or below never
                        // replaces the starting 0.
                        if (fightPower > titleFightPowerList[dataTitle.ClassType])
                        {
                            titleFightPowerList[dataTitle.ClassType] = fightPower;
                        }
                    }
                }
            }

            // Types with no owned title add their 0 and leave the total unchanged.
            int totalFightPower = 0;
            for (int i = 0; i < titleFightPowerList.Length; i++)
            {
                totalFightPower += titleFightPowerList[i];
            }
            return totalFightPower;
        }
        #endregion

    }
}
