using System.Collections.Generic;
using UnityEngine;
using client.protocol;
using Game.Data;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 精灵（新宠物）：宠物列表、出战阵位、升级/升品/升星/装备、羁绊、精灵挑战，副本中的出战宠物与技能
    /// </summary>
    sealed class RolePetNew
    {
        private static readonly RolePetNew m_Instance = new RolePetNew();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RolePetNew));

        public List<NewClientPetInfo> m_PetInfoList = new List<NewClientPetInfo>();
        public List<uint> m_FightPetList = new List<uint>();            // 阵位下标 -> 宠物ID(0为空)
        public List<uint> m_UnlockPetRelationList = new List<uint>();
        public List<Pet> m_PetList = new List<Pet>();                   // 副本中创建的出战宠物
        public List<uint> m_SkilledPetList = new List<uint>();          // 本副本已放过技能的宠物
        public List<DataPettalk> m_NormalPettalkList = new List<DataPettalk>();
        public List<DataPettalk> m_FightPettalkList = new List<DataPettalk>();
        public byte[] m_Index = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };   // 装备位掩码
        public PetStarUpInfo m_PetStarUpInfo;
        public int m_LeftHuntCount;
        public bool NeedSort;

        private byte m_PosInfo;                                          // 已解锁阵位掩码
        private List<PetAttr> m_FightPetAttrList;                        // 服务器下发的副本出战属性

        private RolePetNew() { }

        public static RolePetNew Instance
        {
            get { return m_Instance; }
        }

        #region 系统
        public void Init()
        {
            Reset();
        }

        public void Release()
        {
            Reset();
        }

        public void Reset()
        {
            m_PetInfoList.Clear();
            m_FightPetList.Clear();
            m_UnlockPetRelationList.Clear();
            m_PetList.Clear();
            m_SkilledPetList.Clear();
            m_NormalPettalkList.Clear();
            m_FightPettalkList.Clear();
            m_PetStarUpInfo = null;
            m_LeftHuntCount = 0;
            NeedSort = false;
            m_PosInfo = 0;
            m_FightPetAttrList = null;
        }

        // 副本中：有怪物时，出战宠物逐个释放技能
        public void Update()
        {
            if (m_PetList.Count == 0 || UIManager.singleton.IsInMainCity())
            {
                return;
            }
            List<Monster> monsters = new List<Monster>();
            CharacterManager.Instance.GetAllMonster(ref monsters);
            if (monsters.Count == 0)
            {
                return;
            }
            foreach (Pet pet in m_PetList)
            {
                if (pet.SkillCasted)
                {
                    return;
                }
            }
            foreach (Pet pet in m_PetList)
            {
                RoleSkillData skill = pet.m_PetSkillData;
                if (pet.m_PetInfo == null || skill == null || skill.Base == null || !skill.IsReady()
                    || m_SkilledPetList.Contains(pet.m_PetInfo.m_dwPetID))
                {
                    continue;
                }
                pet.CanSetPos = true;
                pet.CastSkill(skill.Base);
                skill.BeginCD();
                return;
            }
        }
        #endregion

        #region 查询
        public NewClientPetInfo GetPetInfoById(uint petID)
        {
            return m_PetInfoList.Find(info => info.m_dwPetID == petID);
        }

        public uint GetFightPetIDByIndex(int index)
        {
            return (index >= 0 && index < m_FightPetList.Count) ? m_FightPetList[index] : 0;
        }

        public bool IsFightPet(uint petID)
        {
            return petID != 0 && m_FightPetList.Contains(petID);
        }

        // 第一个出战的宠物跟随主角
        public NewClientPetInfo GetLeaderPetInfo()
        {
            foreach (uint id in m_FightPetList)
            {
                if (id != 0)
                {
                    return GetPetInfoById(id);
                }
            }
            return null;
        }

        // pos从1开始
        public bool IsPosOpen(int pos)
        {
            if (pos >= 1 && pos <= 8 && (m_PosInfo & (1 << (pos - 1))) != 0)
            {
                return true;
            }
            DataPetteam team = DataPetteamManager.Instance.GetDataByPetOrder(pos);
            return team != null && team.CostGold == 0 && PlayerRole.Instance.Level >= team.NeedLevel;
        }

        public bool IsRelationActive(int relationID)
        {
            return m_UnlockPetRelationList.Contains((uint)relationID);
        }

        public bool CanEquipOn(int itemID)
        {
            return RoleBag.Instance.GetItemNum(itemID) > 0;
        }

        public int MaxLevel
        {
            get
            {
                int max = 0;
                foreach (DataPetlevelup data in DataPetlevelupManager.Instance.DataList) max = Mathf.Max(max, data.Level);
                return max;
            }
        }

        public int MaxQuality
        {
            get
            {
                int max = 0;
                foreach (DataPetquality data in DataPetqualityManager.Instance.DataList) max = Mathf.Max(max, data.Quality);
                return max;
            }
        }

        public int MaxStarLevel
        {
            get
            {
                int max = 0;
                foreach (DataPetstar data in DataPetstarManager.Instance.DataList) max = Mathf.Max(max, data.StarLevel);
                return max;
            }
        }

        public int MaxBuyHuntCount
        {
            get
            {
                int max = 0;
                foreach (DataPethuntingprice data in DataPethuntingpriceManager.Instance.DataList) max = Mathf.Max(max, data.ExtraTimes);
                return max;
            }
        }

        // 品阶(1..MaxQuality) -> 显示品质(1..6)
        public int GetPetQuality(int quality)
        {
            int maxQuality = Mathf.Max(MaxQuality, 1);
            int steps = Mathf.Max(1, (maxQuality + 5) / 6);
            return Mathf.Clamp((quality - 1) / steps + 1, 1, 6);
        }

        public string GetColorByQuality(int quality)
        {
            return Define.GetColorByQuality(quality);
        }

        public string GetStarSprite(bool bLight)
        {
            return bLight ? "redstar" : "graystar";
        }

        public string GetPetNameByInfo(NewClientPetInfo info)
        {
            return info == null ? string.Empty : GetPetNameByInfo(info, info.m_btQuality);
        }

        public string GetPetNameByInfo(NewClientPetInfo info, int quality)
        {
            DataPet data = info == null ? null : DataPetManager.Instance.GetDataByID((int)info.m_dwPetID);
            return data == null ? string.Empty : Function.GetColoredString(data.Name, GetColorByQuality(GetPetQuality(quality)));
        }

        public NewPetAttribute GetPetAttributeByInfo(NewClientPetInfo info)
        {
            return GetPetAttributeByInfoQuality(info, info == null ? 0 : info.m_btQuality);
        }

        // 属性来自装备：低于该品阶的装备全部计入，当前品阶按已穿戴掩码计入
        public NewPetAttribute GetPetAttributeByInfoQuality(NewClientPetInfo info, int quality)
        {
            NewPetAttribute attr = new NewPetAttribute();
            if (info == null)
            {
                return attr;
            }
            foreach (DataPetquality q in DataPetqualityManager.Instance.DataList)
            {
                if (q.Quality > quality)
                {
                    continue;
                }
                for (int i = 0; i < q.NeedItem.Count && i < m_Index.Length; ++i)
                {
                    bool equipped = q.Quality < quality || (quality == info.m_btQuality && (info.m_btEquipInfo & m_Index[i]) != 0);
                    DataPetequip equip = equipped ? DataPetequipManager.Instance.DataList.Find(e => e.ID == q.NeedItem[i]) : null;
                    if (equip != null)
                    {
                        attr.Attack += equip.Attack;
                        attr.Defense += equip.Defense;
                        attr.MaxHP += equip.MaxHP;
                        attr.Destroy += equip.Destroy;
                    }
                }
            }
            return attr;
        }

        public int GetPetFightPower(NewClientPetInfo info)
        {
            return GetPetAttributeByInfo(info).GetFightPower();
        }

        public string GetPetAttrStrByAttribute(NewPetAttribute attr)
        {
            return string.Join("\n", new string[] {
                Function.GetAttrString("Attack", attr.Attack), Function.GetAttrString("Defense", attr.Defense),
                Function.GetAttrString("MaxHP", attr.MaxHP), Function.GetAttrString("Destroy", attr.Destroy) });
        }

        // 当前属性及相对之前的增量
        public string GetPetCompareAttrStrByAttribute(NewPetAttribute cur, NewPetAttribute prev)
        {
            return string.Join("\n", new string[] {
                CompareLine("Attack", cur.Attack, prev.Attack), CompareLine("Defense", cur.Defense, prev.Defense),
                CompareLine("MaxHP", cur.MaxHP, prev.MaxHP), CompareLine("Destroy", cur.Destroy, prev.Destroy) });
        }

        private string CompareLine(string name, int cur, int prev)
        {
            string line = Function.GetAttrString(name, cur);
            return cur > prev ? line + " " + Function.GetColoredString("+" + (cur - prev), "00ff00") : line;
        }

        public string GetPetRelationAttr(DataPetrelation data)
        {
            List<string> lines = new List<string>();
            for (int i = 0; i < data.Attr.Count && i < data.AttrValue.Count; ++i)
            {
                lines.Add(Function.GetAttrString(data.Attr[i], data.AttrValue[i]));
            }
            return string.Join("\n", lines.ToArray());
        }

        public string GetRelationInfoByID(int relationID)
        {
            DataPetrelation data = DataPetrelationManager.Instance.GetDataByRelationId(relationID);
            if (data == null)
            {
                return string.Empty;
            }
            string text = data.RelationName + "\n" + GetPetRelationAttr(data);
            return IsRelationActive(relationID) ? text : Function.GetColoredString(text, "808080");
        }

        // 按出战、品阶、等级排序
        public void SortPet()
        {
            m_PetInfoList.Sort((a, b) =>
            {
                int fa = IsFightPet(a.m_dwPetID) ? 1 : 0, fb = IsFightPet(b.m_dwPetID) ? 1 : 0;
                if (fa != fb) return fb - fa;
                if (a.m_btQuality != b.m_btQuality) return b.m_btQuality - a.m_btQuality;
                if (a.m_btLevel != b.m_btLevel) return b.m_btLevel - a.m_btLevel;
                return a.m_dwPetID.CompareTo(b.m_dwPetID);
            });
            NeedSort = false;
        }
        #endregion

        #region 场景/副本
        public void PreloadFightPet()
        {
            m_FightPetAttrList = null;
            m_SkilledPetList.Clear();
        }

        public void PreloadFightPet(List<PetAttr> attrList)
        {
            m_FightPetAttrList = attrList;
        }

        // 进副本或换房间后重建出战宠物（已放过技能的不再创建）
        public void CreateAllFightPet()
        {
            m_PetList.Clear();
            foreach (uint id in m_FightPetList)
            {
                NewClientPetInfo info = GetPetInfoById(id);
                if (info == null || m_SkilledPetList.Contains(id))
                {
                    continue;
                }
                Pet pet = CharacterManager.Instance.OnMyPetEnterSight(info, false);
                if (pet == null)
                {
                    continue;
                }
                PetAttr attr = m_FightPetAttrList == null ? null : m_FightPetAttrList.Find(a => a.m_dwCsvID == info.m_dwPetID);
                if (attr != null)
                {
                    pet.HurtAttack = (int)attr.m_dwAttack;
                    pet.HurtDefense = (int)attr.m_dwDefense;
                    pet.HurtMaxHP = (int)attr.m_dwHPMax;
                    pet.HurtDestroy = (int)attr.m_dwBreak;
                }
                m_PetList.Add(pet);
            }
        }

        public void ResetForChangeMap()
        {
            m_PetList.Clear();
        }

        public void PreChangeToMainCity()
        {
            m_PetList.Clear();
            m_SkilledPetList.Clear();
            m_FightPetAttrList = null;
            m_NormalPettalkList.Clear();
            m_FightPettalkList.Clear();
        }

        // 副本中的宠物对话：跟随宠物的为普通对话，其他出战宠物的为战斗对话
        public void AllocPettalkList()
        {
            m_NormalPettalkList.Clear();
            m_FightPettalkList.Clear();
            NewClientPetInfo leader = GetLeaderPetInfo();
            foreach (DataPettalk talk in DataPettalkManager.Instance.DataList)
            {
                if (leader != null && talk.PetId == leader.m_dwPetID)
                {
                    m_NormalPettalkList.Add(talk);
                }
                else if (IsFightPet((uint)talk.PetId))
                {
                    m_FightPettalkList.Add(talk);
                }
            }
        }

        public void NotifyPetSkillFinished(Pet pet)
        {
            MarkSkilled(pet);
        }

        public void NotifySkilledPetReset(Pet pet)
        {
            MarkSkilled(pet);
            m_PetList.Remove(pet);
        }

        private void MarkSkilled(Pet pet)
        {
            if (pet.m_PetInfo != null && !m_SkilledPetList.Contains(pet.m_PetInfo.m_dwPetID))
            {
                m_SkilledPetList.Add(pet.m_PetInfo.m_dwPetID);
            }
        }

        // 精灵挑战副本结束：上报胜负
        public void PetEctypeEnd(int ectypeID, bool bSuccess)
        {
            DataPethunting data = DataPethuntingManager.Instance.DataList.Find(d => d.EctypeId == ectypeID);
            PtcC2GReq_NewPetHuntResult msg = new PtcC2GReq_NewPetHuntResult();
            msg.m_btBossIndex = (byte)(data != null ? data.Index : 0);
            msg.m_bIsWin = bSuccess;
            Client.Instance.Network.Send(msg);
        }

        public void NotifyBagChanged()
        {
            if (DlgPetTip.singleton.IsVisible())
            {
                DlgPetTip.singleton.RefreshPetQualityInfo();
            }
        }

        public void NotifyRoleLevelChanged(int oldLevel, int newLevel)
        {
            if (newLevel > oldLevel && DlgPetFightingUi.singleton.IsVisible())
            {
                DlgPetFightingUi.singleton.RefreshLockInfo();
            }
        }
        #endregion

        #region 请求
        private void Send(Protocol msg)
        {
            Client.Instance.Network.Send(msg);
        }

        public void SendMsgReqNewPetFight(uint petID, int pos)
        {
            PtcC2GReq_NewPetFight msg = new PtcC2GReq_NewPetFight();
            msg.m_dwPetID = petID;
            msg.m_btPetPos = (byte)pos;
            Send(msg);
        }

        public void SendMsgReqNewPetRest(int petID)
        {
            PtcC2GReq_NewPetRest msg = new PtcC2GReq_NewPetRest();
            msg.m_dwPetID = (uint)petID;
            Send(msg);
        }

        public void SendMsgReqPetFightList(List<uint> petList)
        {
            PtcC2GReq_NewPetFightList msg = new PtcC2GReq_NewPetFightList();
            msg.m_oVecFightPetList = petList;
            Send(msg);
        }

        public void SendMsgReqUnlockPetPos(int pos)
        {
            PtcC2GReq_NewPetUnlockTeamPos msg = new PtcC2GReq_NewPetUnlockTeamPos();
            msg.m_btTeamPos = (byte)pos;
            Send(msg);
        }

        public void SendMsgReqPetLevelUp(uint petID)
        {
            PtcC2GReq_NewPetLevelUp msg = new PtcC2GReq_NewPetLevelUp();
            msg.m_dwPetID = petID;
            Send(msg);
        }

        public void SendMsgReqPetUpgradeQuality(uint petID)
        {
            PtcC2GReq_NewPetUpgradeQuality msg = new PtcC2GReq_NewPetUpgradeQuality();
            msg.m_dwPetID = petID;
            Send(msg);
        }

        public void SendMsgReqPetStarUp(uint petID)
        {
            PtcC2GReq_NewPetStarUp msg = new PtcC2GReq_NewPetStarUp();
            msg.m_dwPetID = petID;
            Send(msg);
        }

        public void SendMsgReqPetPutOnEquip(uint petID, int equipPos)
        {
            PtcC2GReq_NewPetPutOnEquip msg = new PtcC2GReq_NewPetPutOnEquip();
            msg.m_dwPetID = petID;
            msg.m_btEquipPos = (byte)equipPos;
            Send(msg);
        }

        public void SendMsgReqPetEquipCompose(int itemID)
        {
            PtcC2GReq_NewPetComposeEquip msg = new PtcC2GReq_NewPetComposeEquip();
            msg.m_dwTargetItemID = (uint)itemID;
            Send(msg);
        }

        public void SendMsgReqPetEquipDecompose(ulong itemGuid, int num)
        {
            PtcC2GReq_NewPetDecomposeEquip msg = new PtcC2GReq_NewPetDecomposeEquip();
            msg.m_qwItemGuid = itemGuid;
            msg.m_dwNum = (uint)num;
            Send(msg);
        }

        public void SendMsgReqPetRecycle(uint petID, bool bPay)
        {
            PtcC2GReq_NewPetRecycle msg = new PtcC2GReq_NewPetRecycle();
            msg.m_dwPetID = petID;
            msg.m_bIsPay = bPay;
            Send(msg);
        }

        public void SendMsgReqOtherPetInfo(uint playerID)
        {
            PtcC2GReq_NewPetOtherPetInfo msg = new PtcC2GReq_NewPetOtherPetInfo();
            msg.m_dwPlayerID = playerID;
            Send(msg);
        }

        public void SendMsgReqHuntInfo()
        {
            Send(new PtcC2GReq_NewPetHuntInfo());
        }

        public void SendMsgReqBuyHuntTimes()
        {
            Send(new PtcC2GReq_NewPetBuyHuntingTimes());
        }

        public void SendMsgReqRaidHunt(int bossIndex)
        {
            PtcC2GReq_NewPetRaidHunt msg = new PtcC2GReq_NewPetRaidHunt();
            msg.m_btBossIndex = (byte)bossIndex;
            Send(msg);
        }
        #endregion

        #region 回复
        private bool CheckResult(EMsgResult result)
        {
            if (result != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(result);
                return false;
            }
            return true;
        }

        private void RefreshPetUI(NewClientPetInfo info)
        {
            NeedSort = true;
            if (info != null && DlgPetTip.singleton.IsVisible())
            {
                DlgPetTip.singleton.ShowInfo(info);
            }
            NotifyCenter.Instance.CheckNotifyItems();
        }

        private void SetFightList(List<uint> list)
        {
            m_FightPetList = list;
            NeedSort = true;
            if (DlgPetFightingUi.singleton.IsVisible())
            {
                DlgPetFightingUi.singleton.RefreshPetList();
            }
            if (DlgPetBattle.singleton.IsVisible())
            {
                DlgPetBattle.singleton.RefreshShowInfo();
            }
            NotifyCenter.Instance.CheckNotifyItems();
        }

        public void OnMsgServerNtfNewPetList(PtcG2CNtf_NewAllPetList msg)
        {
            m_PetInfoList = msg.m_oVecPetList;
            m_FightPetList = msg.m_oVecFightPetList;
            m_UnlockPetRelationList = msg.m_oVecUnlockRelationList;
            NeedSort = true;
            Send(new PtcC2GReq_NewPetTeamPosInfo());
        }

        public void OnMsgServerNtfGetNewPet(PtcG2CNty_NewGetPet msg)
        {
            m_PetInfoList.RemoveAll(p => p.m_dwPetID == msg.m_oPetInfo.m_dwPetID);
            m_PetInfoList.Add(msg.m_oPetInfo);
            RefreshPetUI(null);
        }

        public void OnMsgServerNtfPetRelation(PtcG2CNty_NewPetRelation msg)
        {
            if (!m_UnlockPetRelationList.Contains(msg.m_dwUnlockPetRelation))
            {
                m_UnlockPetRelationList.Add(msg.m_dwUnlockPetRelation);
            }
            if (DlgPetPhoto.singleton.IsVisible())
            {
                DlgPetPhoto.singleton.RefreshRelationInfo();
            }
        }

        // 获得精魄（或被动升星）的通知
        public void OnMsgServerNtfNewPetStar(PtcG2CNty_NewPetStar msg)
        {
            NewClientPetInfo info = GetPetInfoById(msg.m_dwPetID);
            if (info == null)
            {
                return;
            }
            // 使用升星道具前 TipManager 清空 m_PetStarUpInfo：记下第一次通知前的星级和精魄，用完后弹升星界面
            if (m_PetStarUpInfo == null)
            {
                m_PetStarUpInfo = new PetStarUpInfo();
                m_PetStarUpInfo.m_PetInfo = info;
                m_PetStarUpInfo.m_iPrevStar = info.m_btStar;
                m_PetStarUpInfo.m_iPrevSoul = (int)info.m_dwSoulNum;
            }
            info.m_btStar = msg.m_btStarLevel;
            info.m_dwSoulNum = msg.m_dwSoulNum;
            RefreshPetUI(info);
        }

        public void OnMsgServerResNewPetFight(PtcG2CRes_NewPetFight msg)
        {
            if (CheckResult(msg.m_nResult))
            {
                SetFightList(msg.m_oVecFightPetList);
                DlgPetBattle.singleton.SetVisible(false);
            }
        }

        public void OnMsgServerResNewPetRest(PtcG2CRes_NewPetRest msg)
        {
            if (CheckResult(msg.m_nResult))
            {
                SetFightList(msg.m_oVecFightPetList);
            }
        }

        public void OnMsgServerResPetPosInfo(PtcG2CRes_NewPetTeamPosInfo msg)
        {
            OnMsgServerResPetPosInfoValue(msg.m_btPosInfo);
        }

        public void OnMsgServerResUnlockPetPos(PtcG2CRes_NewPetUnlockTeamPos msg)
        {
            if (CheckResult(msg.m_nResult))
            {
                OnMsgServerResPetPosInfoValue(msg.m_btPosInfo);
            }
        }

        private void OnMsgServerResPetPosInfoValue(byte posInfo)
        {
            m_PosInfo = posInfo;
            if (DlgPetFightingUi.singleton.IsVisible())
            {
                DlgPetFightingUi.singleton.RefreshLockInfo();
            }
        }

        public void OnMsgServerResPetLevelUp(PtcG2CRes_NewPetLevelUp msg)
        {
            NewClientPetInfo info = GetPetInfoById(msg.m_dwPetID);
            if (CheckResult(msg.m_nResult) && info != null)
            {
                info.m_btLevel = msg.m_btPetLevel;
                RefreshPetUI(info);
            }
        }

        // 升品后穿戴掩码清零，弹出升品对比
        public void OnMsgServerResPetUpgradeQuality(PtcG2CRes_NewPetUpgradeQuality msg)
        {
            NewClientPetInfo info = GetPetInfoById(msg.m_dwPetID);
            if (CheckResult(msg.m_nResult) && info != null)
            {
                int prevQuality = info.m_btQuality;
                info.m_btQuality = msg.m_btPetQuality;
                info.m_btEquipInfo = 0;
                RefreshPetUI(info);
                DlgPetQuality.singleton.ShowInfo(info, prevQuality);
            }
        }

        public void OnMsgServerResPetStarUp(PtcG2CRes_NewPetStarUp msg)
        {
            NewClientPetInfo info = GetPetInfoById(msg.m_dwPetID);
            if (CheckResult(msg.m_nResult) && info != null)
            {
                m_PetStarUpInfo = new PetStarUpInfo();
                m_PetStarUpInfo.m_PetInfo = info;
                m_PetStarUpInfo.m_iPrevStar = info.m_btStar;
                m_PetStarUpInfo.m_iPrevSoul = (int)info.m_dwSoulNum;
                info.m_btStar = msg.m_btStarLevel;
                info.m_dwSoulNum = msg.m_dwSoulNum;
                RefreshPetUI(info);
            }
        }

        public void OnMsgServerResPetPutOnEquip(PtcG2CRes_NewPetPutOnEquip msg)
        {
            NewClientPetInfo info = GetPetInfoById(msg.m_dwPetID);
            if (CheckResult(msg.m_nResult) && info != null)
            {
                info.m_btEquipInfo = msg.m_btPetEquip;
                RefreshPetUI(info);
            }
        }

        public void OnMsgServerResPetEquipCompose(PtcG2CRes_NewPetComposeEquip msg)
        {
            CheckResult(msg.m_nResult);
        }

        public void OnMsgServerResPetEquipDecompose(PtcG2CRes_NewPetDecomposeEquip msg)
        {
            CheckResult(msg.m_nResult);
        }

        public void OnMsgServerResPetRecycle(PtcG2CRes_NewPetRecycle msg)
        {
            NewClientPetInfo info = GetPetInfoById(msg.m_dwPetID);
            if (CheckResult(msg.m_nResult) && info != null)
            {
                info.m_btLevel = msg.m_btPetLevel;
                DlgPetRecycle.singleton.SetVisible(false);
                RefreshPetUI(info);
            }
        }

        public void OnMsgServerResOtherPetInfo(PtcG2CRes_NewPetOtherPetInfo msg)
        {
            if (CheckResult(msg.m_nResult))
            {
                DlgPetFightingUi.singleton.ShowOtherPet(msg);
            }
        }

        public void OnMsgServerResHuntInfo(PtcG2CRes_NewPetHuntInfo msg)
        {
            m_LeftHuntCount = msg.m_btLeftCount;
            DlgPetTrain.singleton.ChangeToPetHunting(msg);
        }

        public void OnMsgServerResBuyHuntTimes(PtcG2CRes_NewPetBuyHuntingTimes msg)
        {
            if (CheckResult(msg.m_nResult))
            {
                m_LeftHuntCount = msg.m_btLeftHuntingTimes;
                DlgPetTrain.singleton.RefreshHuntBuyNum(msg.m_btLeftHuntingTimes, msg.m_btBuyCount);
                NotifyCenter.Instance.CheckNotifyItems();
            }
        }

        public void OnMsgServerResPetHunt(PtcG2CRes_NewPetHunt msg)
        {
            CheckResult(msg.m_nResult);
        }

        public void OnMsgServerResHuntResult(PtcG2CRes_NewPetHuntResult msg)
        {
            DlgPetHunting.singleton.ShowResult(msg);
        }

        public void OnMsgServerResRaidHunt(PtcG2CNtf_NewPetRaidHuntResult msg)
        {
            if (CheckResult(msg.m_nResult))
            {
                m_LeftHuntCount = msg.m_btLeftHuntingTimes;
                DlgPetTrain.singleton.RefreshHuntNum(msg.m_btLeftHuntingTimes);
                NotifyCenter.Instance.CheckNotifyItems();
                // The run's stage and rewards in the sweep window that OnClickButtonSweep set up for one run.
                DlgSweepProcess.singleton.m_EctypeID = msg.m_wEctypeID;
                DlgSweepProcess.singleton.m_RaidAwardList = new List<RaidAwardInfo> { new RaidAwardInfo { m_oVecItem = msg.m_oVecRewardList } };
                if (DlgSweepProcess.singleton.IsVisible())
                    DlgSweepProcess.singleton.Refresh();
                else
                    DlgSweepProcess.singleton.SetVisible(true);
            }
        }
        #endregion
    }
}
