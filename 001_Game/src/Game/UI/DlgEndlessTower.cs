/*
 * Drives the tower-challenge dialog from the tower info cached in EndlessTower.Instance. Showing
 * the dialog requests fresh info, and each refresh redraws money, the current floor, the distance
 * to the next chest, remaining tries, power and the floor slots of the current page. Five parallel
 * arrays filled in Init map a slot index to that slot's picture, lock sprite, label and check box,
 * so Init must run before RegisterEvent or a refresh touches them. nPageIdx is shared state:
 * paging and the show helpers set it before a refresh, and the refresh reads it to pick which
 * floors appear. The enter and sweep handlers compare the day's tries with the free, paid and
 * bought allowances to choose between entering, prompting to pay or showing a hint.
 */
using Game.UI.UICommon;
using Game.Data;
using Game.Logic;
using UnityEngine;

namespace Game.UI
{
    public class DlgEndlessTower : DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>
    {        
        /// <summary>
        /// Returned to the base dialog as this panel's UI file name.
        /// </summary>
        public override string fileName
        {
            get { return "DlgEndlessTower.UI"; }
        }

        /// <summary>
        /// Set to the next floor to climb (one-based) by paging and the show helpers. OnLeft resets
        /// it to 0 after its refresh, while OnRight and the show helpers leave it set.
        /// </summary>
        public uint m_selectLayer = 0;

        /// <summary>
        /// Showing asks the server for fresh tower info before the base makes the panel visible, so
        /// the first draw may still use the previously cached info. Hiding clears EndlessTower's
        /// ShowDlgInMainCity flag.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {
            if(bIsVisible){
                EndlessTower.Instance.SendReqForTowerInfo();
            }

            if(!bIsVisible){
                EndlessTower.Instance.ShowDlgInMainCity = false;
            }
            base.SetVisible(bIsVisible);        
        }

        public override void Init()
        {            
            // Slot i of every array belongs to the same floor on the current page. The arrays hold
            // 5 entries, so RefreshImplement's loop over PageItem slots needs PageItem to be at
            // most 5.
            backPictures[0] = uiBehaviour.m_Text_Icon1;
            backPictures[1] = uiBehaviour.m_Text_Icon2;
            backPictures[2] = uiBehaviour.m_Text_Icon3;
            backPictures[3] = uiBehaviour.m_Text_Icon4;
            backPictures[4] = uiBehaviour.m_Text_Icon5;
            backLockSprites[0] = uiBehaviour.m_Sprite_FloorLock1;
            backLockSprites[1] = uiBehaviour.m_Sprite_FloorLock2;
            backLockSprites[2] = uiBehaviour.m_Sprite_FloorLock3;
            backLockSprites[3] = uiBehaviour.m_Sprite_FloorLock4;
            backLockSprites[4] = uiBehaviour.m_Sprite_FloorLock5;
            backLabels[0] = uiBehaviour.m_Label_Floor1;
            backLabels[1] = uiBehaviour.m_Label_Floor2;
            backLabels[2] = uiBehaviour.m_Label_Floor3;
            backLabels[3] = uiBehaviour.m_Label_Floor4;
            backLabels[4] = uiBehaviour.m_Label_Floor5;
            backButtons[0] = uiBehaviour.m_Floor1;
            backButtons[1] = uiBehaviour.m_Floor2;
            backButtons[2] = uiBehaviour.m_Floor3;
            backButtons[3] = uiBehaviour.m_Floor4;
            backButtons[4] = uiBehaviour.m_Floor5;

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(
                delegate(IXUIButton btn) { return OnCloseDlg(btn); }
            );

            uiBehaviour.m_Button_State.RegisterClickEventHandler(
                delegate(IXUIButton btn) { return OnState(btn); }
            );

            uiBehaviour.m_Button_OneKeyRush.RegisterClickEventHandler(
                delegate(IXUIButton btn) { return OnOneKeyRush(btn); }
            );

            uiBehaviour.m_Button_Rush.RegisterClickEventHandler(
                delegate(IXUIButton btn) { return OnRush(btn); }
            );

            uiBehaviour.m_Button_State.RegisterClickEventHandler(
                    delegate(IXUIButton btn) { return OnShowState(btn); }
                );

            uiBehaviour.m_Button_Ap2.RegisterClickEventHandler(
                   delegate(IXUIButton btn) { return OnCharge(btn); }
              );

            uiBehaviour.m_Button_Rank.RegisterClickEventHandler(
                   delegate(IXUIButton btn) { return OnRankList(btn); }
              );

            // Every floor slot shares one handler, and OnSelectLayer finds the clicked slot by
            // comparing the sender with the array entries.
            for (int i = 0; i < backButtons.Length; i++)
            {
                backButtons[i].RegisterOnClickEventHandler(
                    delegate(IXUICheckBox iButton)
                    {
                        return OnSelectLayer(iButton);
                    }
                    );
            }
        }

        /// <summary>
        /// Opens the top-up dialog's charge view.
        /// </summary>
        public bool OnCharge(IXUIButton iButton)
        {
            DlgTopUp.singleton.ShowCharge();
            return true;
        }

        /// <summary>
        /// Only the slot holding the next floor to climb (m_dwCurrentTower + 1) may stay checked,
        /// so clicking any other slot moves the check back to that floor and unchecks the clicked
        /// slot. Returns false, changing nothing, while no tower info has arrived.
        /// </summary>
        public bool OnSelectLayer(IXUICheckBox iButton)
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo == null)
            {
                return false;
            }

            // Floor shown in slot 0 of the current page. With PageItem 5 and nPageIdx 2 it is 11,
            // so the slots hold floors 11 to 15.
            int before = nPageIdx * EndlessTower.Instance.PageItem + 1;
            for (int i = 0; i < backButtons.Length; i++)
            {
                int tmpIndex = before + i;
                if (iButton == backButtons[i])
                {
                    // Clicking the next floor keeps it checked and shows that floor's recommended
                    // combat power, when the tower table has a row for it.
                    if (tmpIndex == towerInfo.m_dwCurrentTower + 1)
                    {
                        iButton.bChecked = true;
                        DataEndlesstower data = Game.Data.DataEndlesstowerManager.Instance.GetDataByTowerID((int)towerInfo.m_dwCurrentTower + 1);
                        if (data != null)
                        {
                            uiBehaviour.m_Label_RecommendPower.SetText(data.Combat.ToString());                            
                        }
                    }
                    else
                    {
                        // Slot of the next floor on this page. For current tower 12 and before 11
                        // it is 12 + 1 - 11 = 2. When the next floor is on another page, the index
                        // falls outside 0..4 and no slot is re-checked.
                        int idx = (int)towerInfo.m_dwCurrentTower + 1 - before;
                        if (idx >= 0 && idx < backButtons.Length)
                        {
                            backButtons[idx].bChecked = true;
                        }
                        iButton.bChecked = false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Requests the first page of the day ranking, sized by the rank dialog's nInfoPerPage, and
        /// the player's own rank. It then opens the rank dialog without waiting for the replies.
        /// </summary>
        public bool OnRankList(IXUIButton iButton)
        {
            EndlessTower.Instance.SendReqForDayRank(0, DlgEndlessTowerRankList.singleton.nInfoPerPage);
            EndlessTower.Instance.SendReqForMyRank();
            DlgEndlessTowerRankList.singleton.ShowDayRank();
            return true;
        }

        /// <summary>
        /// Goes back one page and never below page 0. m_selectLayer holds the next floor only while
        /// ClearSelect and Refresh run.
        /// </summary>
        public bool OnLeft(IXUIButton iButton)
        {
            if (nPageIdx > 0)
            {
                nPageIdx--;
                client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
                if (towerInfo != null)
                {
                    m_selectLayer = towerInfo.m_dwCurrentTower + 1;
                }
                ClearSelect();
                Refresh();
                m_selectLayer = 0;
            }
            return true;
        }

        public bool OnRight(IXUIButton iButton)
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo != null)
            {
                // The next floor, capped at MaxTowerLayer. The last reachable page is
                // ceil(tmpCurrentLayer / PageItem) - 1, so paging forward stops at the page that
                // holds this floor. With PageItem 5 and next floor 12, (12 + 4) / 5 - 1 = 2, so
                // pages 0 to 2 are reachable.
                int tmpCurrentLayer = (int)towerInfo.m_dwCurrentTower + 1 < EndlessTower.Instance.MaxTowerLayer ? (int)towerInfo.m_dwCurrentTower + 1 : EndlessTower.Instance.MaxTowerLayer;
                if (nPageIdx < (tmpCurrentLayer + EndlessTower.Instance.PageItem - 1) / EndlessTower.Instance.PageItem - 1)
                {
                    nPageIdx++;
                    m_selectLayer = towerInfo.m_dwCurrentTower + 1;
                    ClearSelect();
                    Refresh();
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the localized tower state title and text in the world boss state dialog.
        /// </summary>
        public bool OnShowState(IXUIButton iButton)
        {                                
            string title = LocalString.Instance.Get("Tower_State_Title");
            string info  = LocalString.Instance.Get("Tower_State_Content");
            DlgWorldBossState.singleton.ShowInfo(title,info);
            return true;
        }


        /// <summary>
        /// Chooses how to enter from the day's tries. Below FreeTowerTime it enters at once. At or
        /// above FreeTowerTime + PayTowerTime plus earlier bought tries it only shows the daily
        /// limit hint. In between it may
        /// ask the player to pay.
        /// </summary>
        public bool OnRush(IXUIButton iButton)
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo == null)
            {
                return true;
            }

            if (towerInfo.m_dwDayTowerTimes < GameConfig.Instance.FreeTowerTime)
            {
                EndlessTower.Instance.SendReqForEnterTower();
            }
            else
            {
                if (towerInfo.m_dwDayTowerTimes >= GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + towerInfo.m_dwHistoryBuyCount)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DAYTIMES_LIMIT"));
                    return true;
                }

                // Payment is asked for only when no run is in progress (m_dwCurrentMaxTower is 0)
                // and the free, earlier bought and today's bought tries are all used. Otherwise
                // the enter request is sent directly.
                if (towerInfo.m_dwCurrentMaxTower == 0 && towerInfo.m_dwHistoryBuyCount + towerInfo.m_dwDayBuyCount + GameConfig.Instance.FreeTowerTime <= towerInfo.m_dwDayTowerTimes)
                {
                    string str = string.Format(LocalString.Instance.Get("Tower_CostOneChance"), GameConfig.Instance.EnterTowerCost);
                    str += "\n\n";
                    // Example: FreeTowerTime 1, PayTowerTime 2, history buys 1 and 2 tries used
                    // give 1 + 2 + 1 - 2 = 2 in the prompt. Confirming calls
                    // OnConfirmBuyEnterChange, which sends the enter request.
                    int leftTime = GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + (int)towerInfo.m_dwHistoryBuyCount - (int)towerInfo.m_dwDayTowerTimes;
                    str += string.Format(LocalString.Instance.Get("Tower_LeftBuyChance"), leftTime);
                    DlgWorldBossConfirmBox.singleton.ShowInfo(str, OnConfirmBuyEnterChange);
                }
                else
                {
                    EndlessTower.Instance.SendReqForEnterTower();
                }
            }

            return true;
        }

        /// <summary>
        /// The checks run in order, and the first one that fails shows a hint: VIP level at least
        /// LowerVip, a weekly best above 0, not on the table's last floor, current floor below the
        /// weekly best, tries left, and current floor below OneKeyRushMaxTower. When all pass, it
        /// shows either a buy prompt or the sweep dialog.
        /// </summary>
        public bool OnOneKeyRush(IXUIButton iButton)
        {

            if (PlayerRole.Instance.VipLv < GameConfig.Instance.LowerVip)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Tower_OneKeyRush_InvalidVip"), GameConfig.Instance.LowerVip));
                return true;
            }
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;

            if (towerInfo == null || towerInfo.m_dwWeekMaxTower == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_InvalidHist"));
            }
            else
            {
                // The last entry of the tower table's DataList is taken as the top floor, and an
                // empty list skips this check.
                if(towerInfo != null && DataEndlesstowerManager.Instance.DataList.Count > 0 && towerInfo.m_dwCurrentTower == DataEndlesstowerManager.Instance.DataList[DataEndlesstowerManager.Instance.DataList.Count - 1].TowerID)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Finished"));
                    return true;
                }               

                if (towerInfo != null && towerInfo.m_dwCurrentTower >= towerInfo.m_dwWeekMaxTower)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_Need"));
                }
                else if (towerInfo.m_dwDayTowerTimes >= GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + towerInfo.m_dwHistoryBuyCount)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DAYTIMES_LIMIT"));
                }
                else if (EndlessTower.Instance.TowerInfo.m_dwCurrentTower >= GameConfig.Instance.OneKeyRushMaxTower)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_MaxHint"));
                }
                else if (towerInfo.m_dwCurrentMaxTower == 0 && towerInfo.m_dwDayBuyCount + GameConfig.Instance.FreeTowerTime + towerInfo.m_dwHistoryBuyCount <= towerInfo.m_dwDayTowerTimes)
                {
                    string str = string.Format(LocalString.Instance.Get("Tower_CostOneChance"), GameConfig.Instance.EnterTowerCost);
                    str += "\n\n";
                    // Shown count is FreeTowerTime + PayTowerTime plus earlier bought tries minus
                    // the tries used today; for example, 1 + 2 + 1 - 2 = 2.
                    int leftTime = GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + (int)towerInfo.m_dwHistoryBuyCount - (int)towerInfo.m_dwDayTowerTimes;
                    str += string.Format(LocalString.Instance.Get("Tower_LeftBuyChance"), leftTime);
                    DlgWorldBossConfirmBox.singleton.ShowInfo(str, Buy);
                }
                else
                {
                    DlgEndlessTowerOneKeyRush.singleton.SetVisible(true);
                }
            }           
            return true;
        }

        /// <summary>
        /// Confirm-box callback that sends the purchase only when the player accepted.
        /// </summary>
        public void Buy(bool bOk)
        {
            if (bOk)
            {
                EndlessTower.Instance.SendBuyDayCount();
            }
        }

        /// <summary>
        /// Confirm-box callback that enters only when the player accepted; declining leaves
        /// everything unchanged.
        /// </summary>
        public void OnConfirmBuyEnterChange(bool bOK)
        {
            if (bOK)
            {
                EndlessTower.Instance.SendReqForEnterTower();
            }
        }


        /// <summary>
        /// Unchecks every slot. Refreshes call this first, so RefreshImplement re-checks only the
        /// current floor's slot.
        /// </summary>
        protected void ClearSelect()
        {
            for (int i = 0; i < backButtons.Length; i++)
            {
                backButtons[i].bChecked = false;
            }
        }

        protected override void OnShow()
        {
            ClearSelect();
            Refresh();
        }

        /// <summary>
        /// Picks the page to open on without showing the dialog. It passes the next floor
        /// (CurentLayer + 1), or MaxTowerLayer once every floor is done, to GetDefaultShowPage.
        /// Nothing changes while no tower info is cached.
        /// </summary>
        public void CalcShowlayer()
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo != null)
            {
                int currentLayer = EndlessTower.Instance.CurentLayer + 1;
                m_selectLayer = (uint)currentLayer;
                if (currentLayer > EndlessTower.Instance.MaxTowerLayer)
                {
                    nPageIdx = EndlessTower.Instance.GetDefaultShowPage(EndlessTower.Instance.MaxTowerLayer);
                    return;
                }
                nPageIdx = EndlessTower.Instance.GetDefaultShowPage(currentLayer);
            }
        }

        /// <summary>
        /// Makes the same page choice as CalcShowlayer, then shows the dialog, which also requests
        /// fresh info. Without cached info it shows a hint and does not open the dialog.
        /// </summary>
        public void ShowTowerInfo()
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo != null)
            {
                int currentLayer = EndlessTower.Instance.CurentLayer + 1;
                m_selectLayer = (uint)currentLayer;
                if (currentLayer > EndlessTower.Instance.MaxTowerLayer)
                {
                    nPageIdx = EndlessTower.Instance.GetDefaultShowPage(EndlessTower.Instance.MaxTowerLayer);
                }
                else
                {
                    nPageIdx = EndlessTower.Instance.GetDefaultShowPage(currentLayer);
                }
                SetVisible(true);
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_No_Player_Info"));
            }
        }


        public bool OnCloseDlg(IXUIButton iButton)
        {
            SetVisible((false));
            return true;
        }

        public bool OnState(IXUIButton iButton)
        {
            return true;
        }

        /// <summary>
        /// Sets the enter button's caption. While the free and bought tries exceed the tries used
        /// today, it reads continue when a run is in progress (m_dwCurrentMaxTower nonzero) and
        /// free otherwise. Once they are used up, it reads pay.
        /// </summary>
        public void ShowRunsButton()
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo != null)
            {
                if (towerInfo.m_dwDayTowerTimes < GameConfig.Instance.FreeTowerTime + towerInfo.m_dwHistoryBuyCount + towerInfo.m_dwDayBuyCount)
                {
                    if (towerInfo.m_dwCurrentMaxTower != 0)
                    {
                        uiBehaviour.m_Button_Rush.SetCaption(LocalString.Instance.Get("Tower_ContinueEnter"));
                    }
                    else
                    {
                        uiBehaviour.m_Button_Rush.SetCaption(LocalString.Instance.Get("Tower_FreeEnter"));
                    }
                }
                else
                {
                    if (towerInfo.m_dwCurrentMaxTower != 0 && towerInfo.m_dwDayBuyCount + GameConfig.Instance.FreeTowerTime + towerInfo.m_dwHistoryBuyCount > towerInfo.m_dwDayTowerTimes)
                    {
                        uiBehaviour.m_Button_Rush.SetCaption(LocalString.Instance.Get("Tower_ContinueEnter"));
                    }
                    else
                    {
                        uiBehaviour.m_Button_Rush.SetCaption(LocalString.Instance.Get("Tower_PayEnter"));
                    }
                }
            }
        }

        protected override void RefreshImplement()
        {
            client.protocol.PtcG2CRes_TowerInfo towerInfo = EndlessTower.Instance.TowerInfo;
            if (towerInfo != null)
            {
                uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
                uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.LockedGold.ToString());

                // One-based floor to climb next. Once it passes MaxTowerLayer, the day's climb is
                // complete and both enter buttons are disabled.
                int currentLayer = EndlessTower.Instance.CurentLayer + 1;

                if (currentLayer > EndlessTower.Instance.MaxTowerLayer)
                {
                    uiBehaviour.m_Button_Rush.SetEnable(false);
                    uiBehaviour.m_Button_OneKeyRush.SetEnable(false);
                }
                else
                {
                    uiBehaviour.m_Button_Rush.SetEnable(true);
                    uiBehaviour.m_Button_OneKeyRush.SetEnable(true);
                }

                if (currentLayer <= EndlessTower.Instance.MaxTowerLayer)
                {
                    uiBehaviour.m_Label_Info1.SetText(string.Format(LocalString.Instance.Get("Tower_CurrentTower"),currentLayer));
                }
                else
                {
                    uiBehaviour.m_Label_Info1.SetText(LocalString.Instance.Get("Tower_Finished_Today"));
                }

                // GetNextAwardTowerIdx receives the floor after the day's best. The label shows
                // awardLayer - currentLayer + 1, so award floor 15 with current floor 12 shows 4.
                int awardLayer = EndlessTower.Instance.GetNextAwardTowerIdx((int)towerInfo.m_dwDayMaxTower + 1);
               
                if (awardLayer > EndlessTower.Instance.MaxTowerLayer)
                {
                    uiBehaviour.m_Label_Info2.SetText(LocalString.Instance.Get("Tower_All_BoxAward"));
                }
                else
                {
                    uiBehaviour.m_Label_Info2.SetText(string.Format(LocalString.Instance.Get("Tower_NextAwardTower"), awardLayer - currentLayer + 1));
                }
                
                uiBehaviour.m_Label_SurplusTimes1.SetText(LocalString.Instance.Get("Tower_FreeTime_Title"));

                // Remaining tries are free plus day-bought plus history-bought minus tries used.
                // The comparison shows 0 instead of letting the count drop below zero.
                if (GameConfig.Instance.FreeTowerTime + towerInfo.m_dwDayBuyCount + towerInfo.m_dwHistoryBuyCount > towerInfo.m_dwDayTowerTimes)
                {

                    uiBehaviour.m_Label_SurplusTimes.SetText((towerInfo.m_dwHistoryBuyCount + GameConfig.Instance.FreeTowerTime + towerInfo.m_dwDayBuyCount - towerInfo.m_dwDayTowerTimes).ToString());
                }
                else
                {
                    uiBehaviour.m_Label_SurplusTimes.SetText("0");
                }

                PlayerRole prole = PlayerRole.Instance;
                uint power = prole.GetAttr((int)PropertyDefine.combat);

                uiBehaviour.m_Label_NowPower.SetText(power.ToString());
                uiBehaviour.m_Label_WeekIntegral.SetText(towerInfo.m_dwWeekMaxTowerPoint.ToString());

                DataEndlesstower currentInfo = Game.Data.DataEndlesstowerManager.Instance.GetDataByTowerID(currentLayer);

                // When the table has no row for the current floor and the climb is not complete,
                // the recommended power label keeps its earlier text.
                if (currentInfo != null)
                {
                    uiBehaviour.m_Label_RecommendPower.SetText(currentInfo.Combat.ToString());
                }
                else if(currentLayer > EndlessTower.Instance.MaxTowerLayer)
                {
                    uiBehaviour.m_Label_RecommendPower.SetText("");
                }

                
                // Draws each slot of the current page. Floors below currentLayer show their
                // monster icon, later floors a lock, the current floor the player's portrait, and
                // award floors a chest.
                int curPageFirst = nPageIdx * EndlessTower.Instance.PageItem + 1;
                uiBehaviour.m_Text_Icon_Player.SetVisible(false);

                for (int i = 0; i < EndlessTower.Instance.PageItem; i++)
                {
                    int floor = curPageFirst + i;

                    // Only the current floor's slot is checked, since ClearSelect already
                    // unchecked all of them.
                    if (floor == currentLayer)
                    {
                        backButtons[i].bChecked = true;
                    }

                    // Slots past the table's last floor have no row and keep whatever the previous
                    // draw left in them.
                    DataEndlesstower floorInfo = Game.Data.DataEndlesstowerManager.Instance.GetDataByTowerID(floor);

                    if (floorInfo != null)
                    {
                        backLabels[i].SetText(string.Format(LocalString.Instance.Get("Tower_Lyaer"),floor));
                        
                        if (floor < currentLayer)
                        {
                            backLockSprites[i].SetVisible(false);
                            backPictures[i].SetVisible(true);

                            backPictures[i].SetTexture(floorInfo.MonsterIcon);
                        }
                        else
                        {
                            backLockSprites[i].SetVisible(true);
                            backPictures[i].Clear();
                            backPictures[i].SetVisible(false);
                        }
                        if (floor == currentLayer)
                        {
                            backLockSprites[i].SetVisible(false);
                            backPictures[i].SetVisible(false);
                            uiBehaviour.m_Text_Icon_Player.SetVisible(true);
                            // Profession selects the portrait from Define.TalkHead only when it is
                            // a valid index; otherwise the earlier texture stays.
                            int prof = PlayerRole.Instance.Profession;
                            if (prof >= 0 && prof < Define.TalkHead.Length)
                            {
                                string pro = Define.TalkHead[prof];
                                uiBehaviour.m_Text_Icon_Player.SetTexture(pro);
                            }
                            
                            // Puts the portrait at the slot's lock sprite position with z reduced
                            // by 0.1, so the two are not drawn at the same depth.
                            Vector3 tmpvec3 = backLockSprites[i].gameObject.transform.position;
                            tmpvec3.z -= 0.1f;
                            uiBehaviour.m_Text_Icon_Player.gameObject.transform.position = tmpvec3;

                        }
                        // Award floors other than the current one replace the icon or lock with a
                        // chest. Floors at or below the day's best show an open chest without a
                        // lock, and the rest show a closed chest with a lock.
                        if (EndlessTower.Instance.IsAwardLayer(floor) && floor != currentLayer)
                        {
                            backPictures[i].SetVisible(true);
                            if (floor <= towerInfo.m_dwDayMaxTower)
                            {
                                backLockSprites[i].SetVisible(false);
                                backPictures[i].SetTexture(Game.Data.Define.OpenBoxIconFile);
                            }
                            else
                            {
                                backLockSprites[i].SetVisible(true);
                                backPictures[i].SetTexture(Game.Data.Define.ClosedBoxIconFile);
                            }
                        }
                    }
                }
            }

            // Runs even without tower info; in that case ShowRunsButton leaves the caption
            // unchanged.
            ShowRunsButton();
        }

        /// <summary>
        /// Per-slot widgets filled by Init. The index is the slot's position on the page, not the
        /// floor number.
        /// </summary>
        IXUIPicture[] backPictures = new IXUIPicture[5];
        IXUISprite[] backLockSprites = new IXUISprite[5];
        IXUILabel[] backLabels = new IXUILabel[5];
        IXUICheckBox[] backButtons = new IXUICheckBox[5];

        /// <summary>
        /// Zero-based page of floors. Page p shows floors p * PageItem + 1 through (p + 1) *
        /// PageItem.
        /// </summary>
        public int nPageIdx;
    }
}
