/*
 * Drives the pet boss challenge dialog. Showing it hides the boss panel and requests hunt info.
 * When ChangeToPetHunting gets that info while the dialog is visible and prepared, it stores the
 * info, shows the panel and fills the boss list. RefreshHuntingList reuses or appends one row per
 * boss, then selects m_HuntingIndex and passes it through OnClickBossList, so ShowPetHuntingDetail
 * fills the lock text, drop icons and button states. Most methods read m_PetHuntInfo, which is
 * null before the first reply and after closing, so they only work once it is set. Buying,
 * sweeping and entering only send requests; the count labels change only when RefreshHuntNum or
 * RefreshHuntBuyNum is called.
 */
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 精灵挑战
    /// </summary>
    public class DlgPetTrain : DlgBase<DlgPetTrain, DlgPetTrainBehaviour>
    {
        /// <summary>
        /// Null until ChangeToPetHunting stores a reply, and set back to null on close.
        /// </summary>
        private client.protocol.PtcG2CRes_NewPetHuntInfo m_PetHuntInfo; //精灵挑战信息
        //以下是转送过来的参数
        public int m_HuntingIndex = 0; //选中的挑战者，即bossIndex
        /// <summary>
        /// World position of the boss list, captured on the first show only; AdjustListBoss
        /// measures its scroll offset from here.
        /// </summary>
        public Vector3 m_BossListInitPos = Vector3.zero;
        public bool m_bPosInited = false;

        // 是否是打开了挑战界面
        public bool m_bHuntOpen = false;

        public override string fileName
        {
            get { return "DlgPetTrain.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_List_Boss.RegisterListOnClickEventHandler(OnClickBossList);
            uiBehaviour.m_List_EquipIcon.RegisterListOnClickEventHandler(OnClickListEquipIcon);
            uiBehaviour.m_Button_Add.RegisterClickEventHandler(OnClickButtonAdd);
            uiBehaviour.m_Button_Sweep.RegisterClickEventHandler(OnClickButtonSweep);
            uiBehaviour.m_Button_PetHunting.RegisterClickEventHandler(OnClickButtonHunting);
            //注册列表重新定位回调
            uiBehaviour.m_List_Boss.RegisterListOnRepositionEventHandler(AdjustListBoss);
        }

        /// <summary>
        /// 激活界面
        /// </summary>
        protected override void OnShow()
        {
            // Captured only once, so later scrolling never moves the reference point.
            if (!m_bPosInited)
            {
                m_BossListInitPos = uiBehaviour.m_List_Boss.gameObject.transform.position; //记录初始位置
                m_bPosInited = true;
            }
            m_bHuntOpen = true;
            // The panel stays hidden until ChangeToPetHunting receives data, so it is not shown
            // before the reply arrives.
            uiBehaviour.m_Group_PetHunting.gameObject.SetActive(false);
            ReqChangeToPetHunting();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public bool OnClickButtonClose(UICommon.IXUIButton iXUIButton)
        {
            // With the info cleared, the null guards in RefreshHuntNum and RefreshHuntBuyNum skip
            // updates while the dialog is closed.
            m_PetHuntInfo = null;
            m_bHuntOpen = false;
            SetVisible(false);
            return true;
        }

        public void RefreshHuntingList()
        {
            uiBehaviour.m_Label_HuntingNum.SetText(string.Format("{0} / {1}", m_PetHuntInfo.m_btLeftCount, m_PetHuntInfo.m_btFullCount));
            uiBehaviour.m_Label_HuntingNum01.SetText(string.Format(LocalString.Instance.Get("PetNew_Hunting_AlreadyBuyCount"), m_PetHuntInfo.m_btBuyCount, Logic.RolePetNew.Instance.MaxBuyHuntCount));
            // Rows are matched to boss entries by position; RetrieveListBossItem appends a row
            // whenever i reaches the current row count.
            for (int i = 0; i < m_PetHuntInfo.m_oVecPetBossList.Count; i++)
            {
                IXUIListItem item = RetrieveListBossItem(i); //通过index设置bossItem
                DataPethunting DPHGoal = DataPethuntingManager.Instance.GetDataByIndex(m_PetHuntInfo.m_oVecPetBossList[i].m_btBossIndex);
                DataMonster DMGoal = DataMonsterManager.Instance.GetDataByMonsterID(DPHGoal.MonsterId);
                if (DMGoal != null)
                {
                    string lockTips = DMGoal.MonsterName;
                    // The lock check looks up the entry by the boss index of the row at position i.
                    if (!IsHuntBossUnLock(m_PetHuntInfo.m_oVecPetBossList[i].m_btBossIndex))
                    {
                        lockTips += "\n" + LocalString.Instance.Get("PetNew_Hunting_Locked");
                    };
                    item.SetText("Label_1", lockTips);
                    item.SetIconTexture(DMGoal.TargetHead);
                }
                // Data is set even when the monster lookup fails, so the row can still be selected
                // and can show its details.
                item.Data = DPHGoal;
            }
            if (uiBehaviour.m_List_Boss.Count > 0)
            {
                // A saved index of 7 with only 5 rows falls back to row 0.
                if (m_HuntingIndex >= uiBehaviour.m_List_Boss.Count)
                    m_HuntingIndex = 0;
                uiBehaviour.m_List_Boss.SetSelectedIndex(m_HuntingIndex);
                // Calling the click handler directly fills the detail panel for the selected row
                // without a real click.
                OnClickBossList(uiBehaviour.m_List_Boss.GetSelectedItem());
            }
            uiBehaviour.m_List_Boss.Refresh();
        }

        /// <summary>
        /// 挑战次数更新
        /// </summary>
        public void RefreshHuntNum(byte leftCount)
        {
            // Only the left count changes; the full count and the buy count keep their stored
            // values.
            if (IsVisible() && Prepared && m_PetHuntInfo != null)
            {
                m_PetHuntInfo.m_btLeftCount = leftCount;
                uiBehaviour.m_Label_HuntingNum.SetText(string.Format("{0} / {1}", m_PetHuntInfo.m_btLeftCount, m_PetHuntInfo.m_btFullCount));
            }
        }

        /// <summary>
        /// 购买后刷新次数
        /// </summary>
        public void RefreshHuntBuyNum(byte leftCount, byte buycount)
        {
            if (IsVisible() && Prepared && m_PetHuntInfo != null)
            {
                m_PetHuntInfo.m_btLeftCount = leftCount;
                m_PetHuntInfo.m_btBuyCount = buycount;
                uiBehaviour.m_Label_HuntingNum.SetText(string.Format("{0} / {1}", m_PetHuntInfo.m_btLeftCount, m_PetHuntInfo.m_btFullCount));
                uiBehaviour.m_Label_HuntingNum01.SetText(string.Format(LocalString.Instance.Get("PetNew_Hunting_AlreadyBuyCount"), m_PetHuntInfo.m_btBuyCount, Logic.RolePetNew.Instance.MaxBuyHuntCount));
            }
        }

        /// <summary>
        /// int index为petID代表的BOSS,是否解锁
        /// </summary>
        public bool IsHuntBossUnLock(int index)
        {
            // Searches by boss index, not by list position; an index that is not in the list
            // counts as locked.
            for (int i = 0; i < m_PetHuntInfo.m_oVecPetBossList.Count; i++)
            {
                if (m_PetHuntInfo.m_oVecPetBossList[i].m_btBossIndex == index)
                    return m_PetHuntInfo.m_oVecPetBossList[i].m_bCanFight;
            }
            return false;
        }

        /// <summary>
        /// int index为petID代表的BOSS
        /// </summary>
        public bool CanHuntBossSweep(int index)
        {
            // Same search as IsHuntBossUnLock, but it reads the sweep flag; an unknown index
            // leaves sweeping disabled.
            for (int i = 0; i < m_PetHuntInfo.m_oVecPetBossList.Count; i++)
            {
                if (m_PetHuntInfo.m_oVecPetBossList[i].m_btBossIndex == index)
                    return m_PetHuntInfo.m_oVecPetBossList[i].m_bCanSweep;
            }
            return false;
        }

        /// <summary>
        /// 通过index设置bossItem,此处index代表数组进程
        /// </summary>
        public IXUIListItem RetrieveListBossItem(int index)
        {
            // Callers go in increasing order from 0, so an index past the end is exactly the next
            // row and one append is enough.
            if (index < uiBehaviour.m_List_Boss.Count)
            {
                return uiBehaviour.m_List_Boss.GetItemByIndex(index);
            }
            else
            {
                IXUIListItem item = uiBehaviour.m_List_Boss.AddListItem();

                return item;
            }
        }

        /// <summary>
        /// 每点击一个BOSS
        /// </summary>
        public bool OnClickBossList(IXUIListItem listItem)
        {
            // Returns true in every case, including a null item.
            if (listItem == null)
                return true;
            ShowPetHuntingDetail(listItem.Data as DataPethunting); //refresh the Bossdetail（解锁状态，扫荡按钮状态，掉落物）
            return true;
        }

        /// <summary>
        /// 每点击一个BOSS,刷新其
        /// </summary>
        public void ShowPetHuntingDetail(DataPethunting dataPethunting)
        {
            if (dataPethunting == null)
                return;
            // A locked boss shows its unlock hint and disables the challenge button; an unlocked
            // one clears the hint.
            if (!IsHuntBossUnLock(dataPethunting.Index)) //boss解锁判断
            {
                uiBehaviour.m_Label_Lock.SetText(dataPethunting.UnlockTip);
                uiBehaviour.m_Button_PetHunting.SetEnable(false);
            }
            else
            {
                uiBehaviour.m_Button_PetHunting.SetEnable(true);
                uiBehaviour.m_Label_Lock.SetText(string.Empty);
            }

            // The icon list fixes the number of drop slots: drops beyond that count are not shown,
            // and unused slots are hidden.
            for (int i = 0; i < uiBehaviour.m_List_EquipIcon.Count; i++) //怪物掉落物
            {
                IXUIListItem listItem = uiBehaviour.m_List_EquipIcon.GetItemByIndex(i);
                if (i < dataPethunting.DropItem.Count)
                {
                    listItem.gameObject.SetActive(true);
                    Item item = ItemManager.Instance.GetItem(dataPethunting.DropItem[i]);
                    if (item != null)
                    {
                        listItem.SetQuality(item.Base.Quality);
                        listItem.SetIconTexture(item.Base.IconFile);
                        listItem.Data = item;
                        listItem.DataType = 1;  // 数据类型为Item
                    }
                }
                else
                {
                    listItem.gameObject.SetActive(false);
                }
            }
            //按钮状态
            uiBehaviour.m_Button_Sweep.SetEnable(CanHuntBossSweep(dataPethunting.Index));
        }

        /// <summary>
        /// 增加可挑战次数
        /// </summary>
        public bool OnClickButtonAdd(UICommon.IXUIButton iXUIButton)
        {
            Game.Common.MyDebuger.Log(m_PetHuntInfo.m_btBuyCount.ToString());
            // The price row is for the next purchase: with 2 attempts already bought, it looks up
            // extra times 3.
            var DP = DataPethuntingpriceManager.Instance.GetDataByExtraTimes(m_PetHuntInfo.m_btBuyCount + 1);
            // When a price row exists, the player confirms the gold cost first and
            // BuyChallengeCountHandler sends the request; otherwise the request goes out at once.
            if (DP != null)
                DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("PetNew_BuyChallengeCount_Confirm"), DP.NeedGold), BuyChallengeCountHandler);
            else
                Logic.RolePetNew.Instance.SendMsgReqBuyHuntTimes();
            return true;
        }

        public void BuyChallengeCountHandler(bool bOK)
        {
            // Cancelling the confirm box sends nothing.
            if (bOK)
            {
                Logic.RolePetNew.Instance.SendMsgReqBuyHuntTimes();
            }
        }

        /// <summary>
        /// 扫荡
        /// </summary>
        public bool OnClickButtonSweep(UICommon.IXUIButton iXUIButton)
        {
            IXUIListItem item = uiBehaviour.m_List_Boss.GetSelectedItem();
            if (item == null)
                return true;
            DataPethunting dataPethunting = item.Data as DataPethunting;
            if (dataPethunting == null)
                return true;
            // Both sweep dialogs are set to a single run before the request is sent.
            DlgEctypeEntry.singleton.SweepNum = 1;
            DlgSweepProcess.singleton.SweepNum = 1;
            Logic.RolePetNew.Instance.SendMsgReqRaidHunt(dataPethunting.Index); //扫荡一次
            return true;
        }

        /// <summary>
        /// 发包进入精灵挑战
        /// </summary>
        public bool OnClickButtonHunting(UICommon.IXUIButton iXUIButton)
        {
            IXUIListItem item = uiBehaviour.m_List_Boss.GetSelectedItem();
            if (item == null)
                return true;
            DataPethunting dataPethunting = item.Data as DataPethunting;
            if (dataPethunting == null)
                return true;
            Logic.Ectype.Instance.m_bSingleEctype = true;
            client.protocol.PtcC2GReq_EnterSingleEctype ptc = new client.protocol.PtcC2GReq_EnterSingleEctype();
            // EctypeId is narrowed to ushort to fit the packet field.
            ptc.m_wEctypeID = (ushort)dataPethunting.EctypeId;
            Client.Instance.Network.Send(ptc);
            return true;
        }

        /// <summary>
        /// 装备和守护tips
        /// </summary>
        public bool OnClickListEquipIcon(UICommon.IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        /// <summary>
        /// position to move
        /// </summary>
        public void AdjustListBoss() 
        {
            // Scrolls so that the row three above the selected one sits where the list started:
            // selecting 5 aligns row 2, and selecting 1 clamps to row 0.
            int preIndex = m_HuntingIndex - 3;
            if (preIndex < 0)
                preIndex = 0;
            Vector3 uipos = uiBehaviour.m_List_Boss.GetItemByIndex(preIndex).gameObject.transform.position;
            // Offset from that row's current position back to the recorded start; moving the list
            // by it brings the row to the start.
            Vector3 mPos = m_BossListInitPos - uipos;
            // With DontRequireReceiver, the message does nothing when no component on the list
            // handles MoveAbsolute.
            uiBehaviour.m_List_Boss.gameObject.SendMessage("MoveAbsolute", mPos, SendMessageOptions.DontRequireReceiver);
        }

        public void ReqChangeToPetHunting()
        {
            Logic.RolePetNew.Instance.SendMsgReqHuntInfo();
        }

        /// <summary>
        /// 转换到精灵挑战
        /// </summary>
        public void ChangeToPetHunting(client.protocol.PtcG2CRes_NewPetHuntInfo info)
        {
            // A reply that arrives while the dialog is hidden or not prepared is dropped, and
            // m_PetHuntInfo keeps its old value.
            if (IsVisible() && Prepared)
            {
                m_PetHuntInfo = info;
                uiBehaviour.m_Group_PetHunting.gameObject.SetActive(true);
                string goldString = info.m_dwRaidGold.ToString();
                // The sweep cost is compared with LockedGold.
                if (info.m_dwRaidGold > Logic.RoleBag.Instance.LockedGold)
                {
                    goldString = Function.GetColoredString(goldString, "ff0000");//超过随身金币 设置成红色
                };
                uiBehaviour.m_Label_Gold.SetText(goldString);
                RefreshHuntingList();
            }
        }
        /// <summary>
        /// 指定挑战下标
        /// </summary>
        public void ShowInfo(int index)
        {
            if (!Logic.PageOpen.Instance.IsPageOpenedWithTip(Logic.PageName.PetHunting))
                return;
            // Stored before showing, so the list refresh after the data arrives selects this row.
            m_HuntingIndex = index;
            SetVisible(true);
        }

        /// <summary>
        /// 邮箱跳转的ShowInfo
        /// </summary>
        public void ShowInfo()
        {
            // Keeps the last value of m_HuntingIndex.
            if (!Logic.PageOpen.Instance.IsPageOpenedWithTip(Logic.PageName.PetHunting))
                return;
            SetVisible(true);
        }
    }
}
