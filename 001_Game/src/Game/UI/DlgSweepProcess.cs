/*
 * Shows the rewards of one automatic-clear run at a time and paces the rest of the batch.
 * RefreshImplement reads the first entry of m_RaidAwardList and works out the base and VIP bonus
 * amounts from the dungeon table. It then fills the item slots, starts the glow effect and stamps
 * m_LastShowTime. Update waits SweepDelayToShowAward seconds after that stamp, then either sends a
 * single-run request and advances m_RaidAwardIndex, or zeroes the counters and calls
 * RefreshSweepOver once the last of SweepNum runs has been shown. The buttons that
 * RefreshSweepOver reveals hand control back to DlgEctypeEntry or close DlgSweep.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using client.protocol;
using Game.Logic;
using Game.Data;

namespace Game.UI
{
    public class DlgSweepProcess : DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>
    {
        public override string fileName
        {
            get { return "DlgSweepProcess.UI"; }
        }

        public override void Init()
        {
            // Both action buttons stay hidden while runs are still being shown; only
            // RefreshSweepOver reveals them.
            uiBehaviour.m_Button_Again.SetVisible(false);
            uiBehaviour.m_Button_Over.SetVisible(false);
            uiBehaviour.m_Panel_Award.SetVisible(true);
            uiBehaviour.m_saodangliuguang.SetVisible(false);
            // A panel without its layout (development mode) has no fixed rows; it gets the five item slots a run fills.
            for (int i = uiBehaviour.m_Group_Item1.Count; i < 5; i++) uiBehaviour.m_Group_Item1.AddListItem();
            Reset();
        }

        public override void Reset()
        {
            // Rewinds the pacing state, so the next run shown is treated as the first one: the
            // title counts from 1 and only the effect object is made visible.
            m_LastShowTime = 0f;
            m_RaidAwardIndex = 0;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Over.RegisterClickEventHandler(OnButtonOverClick);
            uiBehaviour.m_Button_Again.RegisterClickEventHandler(OnButtonAgainClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }
        
        protected override void RefreshImplement()
        {
            // The VIP row for the player's current level supplies the per-type bonus percentages
            // used below.
            DataVip vip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
            DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID((int)m_EctypeID);

            // When the dungeon has a nonzero IwebId, the first EctypeDouble entry of matching type
            // decides whether the amounts below are doubled; no match leaves them single.
            bool bDouble = false;
            if( null != dataEctype && dataEctype.IwebId != 0 )
            {
                foreach( EctypeDouble val in Ectype.Instance.EctypeAwardDouble )
                {
                    if( val.m_dwType == dataEctype.IwebId )
                    {
                        bDouble = val.m_bIsDouble;
                        break;
                    }
                }
            }

            // 从副本表格读取基础奖励值
            int basicMoney = (dataEctype == null ? 0 : dataEctype.ClearMoney_S3);
            int basicExp = (dataEctype == null ? 0 : dataEctype.ClearExp_S3);
            int basicGift = (dataEctype == null ? 0 : dataEctype.ClearGold_S3);
            // VIPAddType picks which set of VIP percentages applies; a missing dungeon row gives 0
            // for every base value and for the type.
            int vipAddType = (dataEctype == null ? 0 : dataEctype.VIPAddType);
            if (dataEctype != null && dataEctype.Chapter > 0 && dataEctype.Mode > 1)//勇者 挑战: 经验以等级来奖励，不计算体力系数
            {
                // For these modes the base experience comes from the level reward for the
                // dungeon's fatigue cost, replacing the table value.
                basicExp = Ectype.Instance.GetLevelAwardExp(dataEctype.CostFatigue);
            }

            // The title counts runs from 1, so m_RaidAwardIndex 0 shows the first run.
            uiBehaviour.m_Label_Title.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepBattleNum"), (m_RaidAwardIndex + 1))); 
            if (dataEctype != null && dataEctype.Type == 7)//试炼之路副本
            {
                // Zeroing the bases makes every VIP amount below 0 and lets the whole
                // server-reported total count as the extra shown in the item slots.
                basicMoney = 0;
                basicExp = 0;
                basicGift = 0;
            }

            // 显示单次奖励

            if (m_RaidAwardList.Count != 0)
            {
                int exp = 0;
                int money = 0;
                int gift = 0;

                // Each label shows base times the type's percentage over 100, truncated: base
                // experience 200 with a setting of 150 gives (int)(200*150/100f) = 300, or 600
                // when doubled. A type outside 1 to 5 leaves all three at 0.
                switch (vipAddType)
                {
                    case 1:
                        exp = (int)(basicExp * vip.Type1_ExpAdd / 100f);
                        money = (int)(basicMoney * vip.Type1_MoneyAdd / 100f);
                        gift = (int)(basicGift * vip.Type1_GoldAdd / 100f);
                        break;
                    case 2:
                        exp = (int)(basicExp * vip.Type2_ExpAdd / 100f);
                        money = (int)(basicMoney * vip.Type2_MoneyAdd / 100f);
                        gift = (int)(basicGift * vip.Type2_GoldAdd / 100f);
                        break;
                    case 3:
                        exp = (int)(basicExp * vip.Type3_ExpAdd / 100f);
                        money = (int)(basicMoney * vip.Type3_MoneyAdd / 100f);
                        gift = (int)(basicGift * vip.Type3_GoldAdd / 100f);
                        break;
                    case 4:
                        exp = (int)(basicExp * vip.Type4_ExpAdd / 100f);
                        money = (int)(basicMoney * vip.Type4_MoneyAdd / 100f);
                        gift = (int)(basicGift * vip.Type4_GoldAdd / 100f);
                        break;
                    case 5:
                        exp = (int)(basicExp * vip.Type5_ExpAdd / 100f);
                        money = (int)(basicMoney * vip.Type5_MoneyAdd / 100f);
                        gift = (int)(basicGift * vip.Type5_GoldAdd / 100f);
                        break;
                    default:
                        break;
                }

                if (bDouble)
                {
                    exp *= 2;
                    money *= 2;
                    gift *= 2;
                }

                uiBehaviour.m_Label_Money.SetText(money.ToString());
                uiBehaviour.m_Label_Exp.SetText(exp.ToString());
                uiBehaviour.m_Label_Present.SetText(gift.ToString());
            }            

            if (m_RaidAwardList.Count == 0)
            {
                return;
            }

            // The extra from the run is the server total minus the table base, e.g. m_dwMoney 1500
            // with basicMoney 1000 gives 500. It can be negative, and it is replaced below when
            // the item list carries a matching currency entry.
            int itemMoney = (int)m_RaidAwardList[0].m_dwMoney - basicMoney;
            int itemExp = (int)m_RaidAwardList[0].m_dwExp - basicExp;
            int itemGift = (int)m_RaidAwardList[0].m_dwLockGold - basicGift;

            // 物品列表
            bool bContainsMoney = false, bContainsPayMoney = false;
            // These scans look only at the first five entries of each list. A money, experience or
            // diamond entry in the free list also supplies the count shown for that currency,
            // while a match in the paid list only sets its flag.
            bool bContainsItem = false, bContainsPayItem = false;
            bool bContainsExp = false, bContainsPayExp = false;
            bool bContainsGift = false, bContainsPayGift = false;
            for (int i = 0; i < 5; i++)
            {
                if (i < m_RaidAwardList[0].m_oVecItem.Count && m_RaidAwardList[0].m_oVecItem[i].m_dwItemID == Define.MoneyItemID)
                {
                    bContainsMoney = true;
                    itemMoney = (int)m_RaidAwardList[0].m_oVecItem[i].m_dwItemNum;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if (i < m_RaidAwardList[0].m_oVecPayItem.Count && m_RaidAwardList[0].m_oVecPayItem[i].m_dwItemID == Define.MoneyItemID)
                {
                    bContainsPayMoney = true;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if (i < m_RaidAwardList[0].m_oVecItem.Count && m_RaidAwardList[0].m_oVecItem[i].m_dwItemID == Define.ExpItemID)
                {
                    bContainsExp = true;
                    itemExp = (int)m_RaidAwardList[0].m_oVecItem[i].m_dwItemNum;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if (i < m_RaidAwardList[0].m_oVecPayItem.Count && m_RaidAwardList[0].m_oVecPayItem[i].m_dwItemID == Define.ExpItemID)
                {
                    bContainsPayExp = true;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if (i < m_RaidAwardList[0].m_oVecItem.Count && m_RaidAwardList[0].m_oVecItem[i].m_dwItemID == Define.DiamondItemID)
                {
                    bContainsGift = true;
                    itemGift = (int)m_RaidAwardList[0].m_oVecItem[i].m_dwItemNum;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if (i < m_RaidAwardList[0].m_oVecPayItem.Count && m_RaidAwardList[0].m_oVecPayItem[i].m_dwItemID == Define.DiamondItemID)
                {
                    bContainsPayGift = true;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                // Currency entries whose server total does not exceed the base are removed from
                // the received list itself, so they take no display slot. After RemoveAt the index
                // steps back, so the entry that slid into position i is checked next.
                if (i < m_RaidAwardList[0].m_oVecItem.Count && m_RaidAwardList[0].m_oVecItem[i].m_dwItemID == Define.MoneyItemID && (m_RaidAwardList[0].m_dwMoney - basicMoney) <= 0)
                {
                    m_RaidAwardList[0].m_oVecItem.RemoveAt(i);  
                    --i; 
                }
                else if (i < m_RaidAwardList[0].m_oVecItem.Count && m_RaidAwardList[0].m_oVecItem[i].m_dwItemID == Define.ExpItemID && (m_RaidAwardList[0].m_dwExp - basicExp) <= 0)
                {
                    m_RaidAwardList[0].m_oVecItem.RemoveAt(i);  
                    --i; 
                }
                else if (i < m_RaidAwardList[0].m_oVecItem.Count && m_RaidAwardList[0].m_oVecItem[i].m_dwItemID == Define.DiamondItemID && (m_RaidAwardList[0].m_dwLockGold - basicGift) <= 0)
                {
                    m_RaidAwardList[0].m_oVecItem.RemoveAt(i);  
                    --i; 
                }
            }

            for (int i = 0; i < 5; i++)
            {
                // Slots past the end of the filtered list are hidden, so a run with fewer items
                // does not keep icons from the previous one.
                var item = uiBehaviour.m_Group_Item1.GetItemByIndex(i);

                if( item != null )
                {
                    if (i < m_RaidAwardList[0].m_oVecItem.Count)
                    {
                        item.SetVisible(true);
                        Item itemObj = ItemManager.Instance.GetItem(m_RaidAwardList[0].m_oVecItem[i].m_dwItemID);
                        if (itemObj != null && !string.IsNullOrEmpty(itemObj.Base.IconFile))
                        {
                            item.SetIconTexture(itemObj.Base.IconFile);
                            item.SetQuality(itemObj.Base.Quality);

                            // Currency slots show the extra computed above in the short K form;
                            // any other item shows its raw count and marks that a normal item was
                            // received.
                            if (itemObj.Base.ID == Define.MoneyItemID)
                                item.SetText("Label_0Num", Function.GetNumKString(itemMoney));
                            else if (itemObj.Base.ID == Define.ExpItemID)
                                item.SetText("Label_0Num", Function.GetNumKString(itemExp));
                            else if (itemObj.Base.ID == Define.DiamondItemID)
                                item.SetText("Label_0Num", Function.GetNumKString(itemGift));
                            else
                            {
                                bContainsItem = true;
                                item.SetText("Label_0Num", m_RaidAwardList[0].m_oVecItem[i].m_dwItemNum.ToString());
                            }
                                
                        }
                    }
                    else
                    {
                        item.SetVisible(false);
                    }
                }
            }

            // This stamp starts the delay Update waits before moving on. For the first run the
            // effect object is only made visible; later runs restart it through PlayEffect. Both
            // happen only when some free reward was found.
            m_LastShowTime = UnityEngine.Time.time;

            //第一次扫荡播放全屏医疗，以后每次扫荡播放集中的光
            if (m_RaidAwardIndex == 0)
            {
                //播放该次扫荡的奖励
                if (bContainsMoney || bContainsGift || bContainsExp || bContainsItem)
                    uiBehaviour.m_saodangliuguang.SetVisible(true);
            }
            else
            {
                PlayEffect(bContainsMoney || bContainsGift || bContainsExp || bContainsItem, bContainsPayMoney || bContainsPayGift || bContainsPayExp || bContainsPayItem);
            }
        }

        public override void Update()
        {			
            // Nothing advances until the panel is prepared, a batch is in progress (SweepNum at
            // least 1) and the current index is still inside it.
            if (!Prepared)
            {
                return;
            }

            if (SweepNum < 1u)
            {
                return;
            }

            if (m_RaidAwardIndex + 1 > SweepNum)
            {
                return;
            }
            
            // Example with SweepNum 3: index 0 is shown on open, and after each delay a request
            // goes out and the index becomes 1, then 2. The delay after index 2 ends the batch
            // because 2 + 1 equals 3. Zeroing SweepNum stops later frames at the guard above.
            if (UnityEngine.Time.time - m_LastShowTime > GameConfig.Instance.SweepDelayToShowAward)
            {
                if (m_RaidAwardIndex + 1 == SweepNum)
                {
                    SweepNum = 0u;
                    m_RaidAwardIndex = 0;
                    RefreshSweepOver();
                }
                else
                {
                    // Each request asks the server for exactly one run with the same gold-card
                    // setting. The index and timer advance at once, so the next step waits a full
                    // delay counted from the send.
                    PtcC2GReq_RaidEctype netMsg = new PtcC2GReq_RaidEctype();
                    netMsg.m_dwEctypeID = (uint)Ectype.Instance.EctypeID;
                    netMsg.m_dwCount = 1u;
                    netMsg.m_bGoldCard = GoldCard;
                    Client.Instance.Network.Send(netMsg);
                    ++m_RaidAwardIndex;
                    m_LastShowTime = UnityEngine.Time.time;
                }
            }
        }

        public void RefreshSweepOver()
        {
            uiBehaviour.m_Button_Over.SetVisible(true);
            uiBehaviour.m_Button_Again.SetVisible(true);
            int nEctypeLevelID = 0;
            int nEctypeTimeRemain = -1;
            // GetEctypeLevelTime fills both values by ref; nEctypeTimeRemain left at -1 makes the
            // count fall back to 10.
            DlgEctypeWorld.singleton.GetEctypeLevelTime(DlgEctypeWorld.singleton.m_EctypeChapter, ref nEctypeLevelID, ref nEctypeTimeRemain);
            // Otherwise the count is the difference: 8 and 3 give 5, so the ten-run caption offers
            // Math.Min(5, 10) = 5. A count of zero or less disables the button.
            int nMaxSweepCount = nEctypeTimeRemain == -1 ? 10 : nEctypeTimeRemain - nEctypeLevelID;
            if (nMaxSweepCount <= 0)
            {
                uiBehaviour.m_Button_Again.SetCaption(LocalString.Instance.Get("LocalName_Ectype_SweepNoCount"));
                uiBehaviour.m_Button_Again.SetEnable(false);
            }
            else if (TenTimeButton)
            {
                uiBehaviour.m_Button_Again.SetCaption(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCount"), System.Math.Min(nMaxSweepCount, 10)));
                uiBehaviour.m_Button_Again.SetEnable(true);
            }
            else
            {
                uiBehaviour.m_Button_Again.SetCaption(LocalString.Instance.Get("LocalName_Ectype_SweepAgainOne"));
                uiBehaviour.m_Button_Again.SetEnable(true);
            }
        }

        bool OnButtonAgainClick(IXUIButton uiButton)
        {
            SetVisible(false);
            // The repeat uses the same batch size as before, chosen by TenTimeButton, after this
            // panel has been hidden.
            if(TenTimeButton)
            {
                DlgEctypeEntry.singleton.OnButtonTenSweepClick(null);
            }
            else
            {
                DlgEctypeEntry.singleton.OnButtonOneSweepClick(null);
            }
            return true;
        }

        bool OnButtonOverClick(IXUIButton uiButton)
        {
            SetVisible(false);

            // Finishing also closes DlgSweep if it is open, and refreshes DlgEctypeEntry when it
            // is showing.
            if (DlgSweep.singleton.IsVisible())
            {
                DlgSweep.singleton.SetVisible(false);
            }

            if (DlgEctypeEntry.singleton.IsVisible())
            {
                DlgEctypeEntry.singleton.Refresh();
            }

            return true;
        }
        
        /// <summary>
        /// Restarts the animation and every particle system under the "saodangliuguang" child, so
        /// the effect replays from its start. Nothing runs while the panel is hidden or not yet
        /// prepared.
        /// </summary>
        void PlayEffect(bool bFree, bool bPaid)
        {
            if (IsVisible() && Prepared)
            {
                if (bFree)
                {
                    GameObject goLiuguang = uiBehaviour.m_saodangliuguang.gameObject.transform.FindChild("saodangliuguang").gameObject;
                    if (goLiuguang != null)
                    {
                        if (goLiuguang.animation != null)
                        {
                            goLiuguang.animation.Stop();
                            goLiuguang.animation.Play();
                        }

                        ParticleSystem[] ParticleSystemList = goLiuguang.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem ParticleSystem in ParticleSystemList)
                        {
                            if (ParticleSystem != null)
                            {
                                ParticleSystem.Stop();
                                ParticleSystem.Play();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only element 0 is read, and RefreshImplement removes currency entries from its item list
        /// in place.
        /// </summary>
        public List<RaidAwardInfo> m_RaidAwardList = new List<RaidAwardInfo>();
        /// <summary>
        /// Total runs in the batch; Update zeroes it once the last run has been shown.
        /// </summary>
        public uint SweepNum { get; set; }
        /// <summary>
        /// Passed unchanged in every single-run request.
        /// </summary>
        public bool GoldCard { get; set; }
        public bool TenTimeButton { get; set; }
        /// <summary>
        /// Used to look up the dungeon table row for the base rewards; the requests in Update take
        /// Ectype.Instance.EctypeID instead.
        /// </summary>
        public uint m_EctypeID;
        /// <summary>
        /// Zero-based index of the run on screen.
        /// </summary>
        int m_RaidAwardIndex;
        /// <summary>
        /// Time.time of the last display or request; 0 after Reset.
        /// </summary>
        float m_LastShowTime;
    }
}
