using System.Collections.Generic;
using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 小鬼（恶魔宠物）：激活、出战/休息、经验与等级、升级挑战次数
    /// </summary>
    sealed class RoleCorpseDemon
    {
        private static readonly RoleCorpseDemon m_Instance = new RoleCorpseDemon();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleCorpseDemon));

        private Dictionary<int, ClientCorpseDemonInfo> m_CorpseDemonDict = new Dictionary<int, ClientCorpseDemonInfo>();
        public ClientCorpseDemonInfo m_FightCorpseDemonInfo;
        public bool CanShowCorpseDemonLevelUpDlg;
        public int CorpseDemonLevelUpChallengeNum;
        public int CorpseDemonLevelUpChallengeMax;
        public int CorpseDemonLevelUpChallengeBuyNum;
        public int CorpseDemonLevelUpChangeNum;

        private RoleCorpseDemon() { }

        public static RoleCorpseDemon Instance
        {
            get { return m_Instance; }
        }

        public void Reset()
        {
            m_CorpseDemonDict.Clear();
            m_FightCorpseDemonInfo = null;
            CanShowCorpseDemonLevelUpDlg = false;
            CorpseDemonLevelUpChallengeNum = 0;
            CorpseDemonLevelUpChallengeMax = 0;
            CorpseDemonLevelUpChallengeBuyNum = 0;
            CorpseDemonLevelUpChangeNum = 0;
        }

        public void Update()
        {
            // 无逐帧逻辑，状态全部由服务器消息驱动
        }

        #region 查询
        public bool IsCorpseDemonActive(int id)
        {
            return m_CorpseDemonDict.ContainsKey(id);
        }

        public bool IsCorpseDemonFight(int id)
        {
            return m_FightCorpseDemonInfo != null && m_FightCorpseDemonInfo.m_dwID == id;
        }

        public ClientCorpseDemonInfo GetCorpseDemonInfoByID(int id)
        {
            ClientCorpseDemonInfo info;
            return m_CorpseDemonDict.TryGetValue(id, out info) ? info : null;
        }

        // 小鬼ID+等级 -> imp表UID，无此等级为0
        public int GetCorpseDemonCsvId(int id, int level)
        {
            List<DataImp> list = DataImpManager.Instance.GetDataListByID(id);
            if (list != null)
            {
                foreach (DataImp data in list)
                {
                    if (data.Lv == level)
                    {
                        return data.UID;
                    }
                }
            }
            return 0;
        }
        #endregion

        #region 网络处理
        public void SendMsgCorpseDemonActive(int id)
        {
            PtcC2GReq_ImpActive msg = new PtcC2GReq_ImpActive();
            msg.m_btID = (byte)id;
            Client.Instance.Network.Send(msg);
        }

        // 升级挑战列表，回复填充升级挑战界面
        public void SendMsgCorpseDemonChallengeList(int id)
        {
            PtcC2GReq_ChallengeList msg = new PtcC2GReq_ChallengeList();
            msg.m_btID = (byte)id;
            Client.Instance.Network.Send(msg);
        }

        public void SendMsgCorpseDemonFight(int id)
        {
            SendUseImp(id, 1);
        }

        public void SendMsgCorpseDemonRest(int id)
        {
            SendUseImp(id, 0);
        }

        private void SendUseImp(int id, byte teag)
        {
            PtcC2GReq_UseImp msg = new PtcC2GReq_UseImp();
            msg.m_btID = (byte)id;
            msg.m_btTeag = teag;
            Client.Instance.Network.Send(msg);
        }

        // 由Devil转来的全量信息
        public void OnMsgSyncPlayerDevilInfo(PtcG2CRes_PlayerDevilInfo msg)
        {
            m_CorpseDemonDict.Clear();
            m_FightCorpseDemonInfo = null;
            foreach (ImpInfo imp in msg.m_oVecImpList)
            {
                ClientCorpseDemonInfo info = new ClientCorpseDemonInfo();
                info.m_dwID = imp.m_btID;
                info.m_dwLevel = imp.m_btLevel;
                info.m_dwExp = imp.m_dwExp;
                info.m_dwCharacterID = imp.m_dwOnlyID;
                m_CorpseDemonDict[imp.m_btID] = info;
                if (imp.m_btID == msg.m_btFightingImpID)
                {
                    m_FightCorpseDemonInfo = info;
                }
            }
            CorpseDemonLevelUpChallengeNum = msg.m_wChallengeNum;
            CorpseDemonLevelUpChallengeBuyNum = msg.m_wBuyNum;
            CorpseDemonLevelUpChallengeMax = msg.m_wMaxChallengeNum;
            CorpseDemonLevelUpChangeNum = msg.m_btChangeNum;
        }

        public void OnMsgServerAddCorpseDemon(PtcG2CRes_ImpActive msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            ClientCorpseDemonInfo info = new ClientCorpseDemonInfo();
            info.m_dwID = msg.m_btID;
            info.m_dwLevel = 1;
            info.m_dwCharacterID = msg.m_dwOnlyID;
            m_CorpseDemonDict[msg.m_btID] = info;
            DlgDevilManFunction.singleton.NotifyCorpseDemonActive(msg.m_btID);
            NotifyCenter.Instance.CheckNotifyItems();
        }

        public void OnMsgServerCorpseDemonFightResult(PtcG2CRes_UseImp msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            if (m_FightCorpseDemonInfo != null)
            {
                CharacterManager.Instance.RemoveChareacter(m_FightCorpseDemonInfo.m_dwCharacterID);
                m_FightCorpseDemonInfo = null;
            }
            if (msg.m_btTeag == 1)
            {
                m_FightCorpseDemonInfo = GetCorpseDemonInfoByID(msg.m_btID);
                CharacterManager.Instance.OnMyCorpseDemonEnterSight();
            }
            DlgDevilManFunction.singleton.NotifyCorpseDemonFightChanged();
        }

        public void OnMsgServerCorpseDemonExpChanged(PtcG2CNtf_ImpExpUpdate msg)
        {
            ClientCorpseDemonInfo info = GetCorpseDemonInfoByID(msg.m_btID);
            if (info != null)
            {
                info.m_dwExp = msg.m_dwNewExp;
            }
        }

        public void OnMsgServerCorpseDemonLevelUp(PtcG2CRes_ImpLevelUp msg)
        {
            ClientCorpseDemonInfo info = GetCorpseDemonInfoByID(msg.m_btID);
            if (msg.m_wResult == 0 && info != null)
            {
                info.m_dwLevel = (ushort)msg.m_dwLevel;
                info.m_dwExp = 0;
                NotifyCenter.Instance.CheckNotifyItems();
            }
            else if (msg.m_wResult != 0)
            {
                MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_wResult);
            }
        }

        // 挑战升级后的通知，升级界面据此弹出结果
        public void OnMsgServerCorpseDemonLevelUpResult(PtcG2CNtf_ImpLevelUpdate msg)
        {
            ClientCorpseDemonInfo info = GetCorpseDemonInfoByID(msg.m_btID);
            if (info != null && info.m_dwLevel != msg.m_btNewLevel)
            {
                info.m_dwLevel = msg.m_btNewLevel;
                CanShowCorpseDemonLevelUpDlg = true;
            }
        }

        public void OnMsgServerCorpseDemonChallengeEctypeInfo(PtcG2CRes_ChallengeList msg)
        {
            bool success = msg.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (success)
            {
                CorpseDemonLevelUpChallengeBuyNum = msg.m_wBuyNum;
                CorpseDemonLevelUpChallengeNum = msg.m_wChallengeNum;
                List<DevilEctypeInfo> list = msg.m_oVecChallengeS;
                DlgDevilPetLevel.singleton.SetCorpseDemonLevelInfo(msg.m_btID, ref list);
            }
            DlgDevilPetLevel.singleton.RefreshChallengeListInfo(success);
            DlgDevilPetLevel.singleton.RefreshChallengeTimeInfo();
        }

        public void OnMsgServerCorpseDemonChangeChallengeInfo(PtcG2CRes_ChangeChallenge msg)
        {
            bool success = msg.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (success)
            {
                CorpseDemonLevelUpChangeNum++;
                List<DevilEctypeInfo> list = msg.m_oVecChallengeS;
                DlgDevilPetLevel.singleton.SetCorpseDemonLevelInfo(msg.m_btID, ref list);
            }
            else
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
            }
            DlgDevilPetLevel.singleton.RefreshChallengeListInfo(success);
        }

        public void OnMsgServerRoleCorpseDemonBuyChallengeNum(PtcG2CRes_BuyChallengeNum msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            CorpseDemonLevelUpChallengeBuyNum++;
            if (CorpseDemonLevelUpChallengeNum > 0)
            {
                CorpseDemonLevelUpChallengeNum--;
            }
            DlgDevilPetLevel.singleton.RefreshChallengeTimeInfo();
            NotifyCenter.Instance.CheckNotifyItems();
        }
        #endregion
    }
}
