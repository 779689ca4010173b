/*
 * Keeps the player's equipped items in a nine-slot array and sends equipment and gem requests to
 * the server. It also turns the server's result codes into floating messages, effects and dialog
 * refreshes. Server handlers fill RoleEquipParts, and the equip-result handlers queue codes in
 * m_ListResult. Update drains that queue one code per 0.2 seconds through ShowMsgResult, and once
 * the queue empties it can show a fight power change and the dialogs' delayed results.
 * m_PrevEquipOp is only read in this class, and its value decides which success effects play and
 * whether a "(n/10)" counter is added. The static checks and fight power calculations read config
 * tables through the item, boost, star-up and level managers. Each fight power call resets the
 * shared FightPowerCalculator before adding to it.
 */
namespace Game.Logic
{
    using client.protocol;
    using Game;
    using Game.UI;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// One shared object, reached through Instance, holds the equipped-item state together with the
    /// queue that paces result messages. The server handlers, Update and the UI dialogs all read
    /// and write these public fields directly.
    /// </summary>
    internal sealed class RoleEquip
    {
        /// <summary>
        /// Nine slots, indexed by the part number that ItemManager.GetEquipPartByEquipId returns.
        /// An empty slot holds null. Parts 0 to 5 are the ones checked by the set count, the
        /// all-parts boost level and the all-equip boost effect.
        /// </summary>
        public CItemData[] RoleEquipParts = new CItemData[9];
        /// <summary>
        /// First-in, first-out queue of result codes waiting to be shown. Update shows and removes
        /// the front code. OnMsgServerEquipUpgradeResult can add the synthetic codes -1 and -2,
        /// which ShowMsgResult treats as forced success.
        /// </summary>
        public List<int> m_ListResult = new List<int>();
        /// <summary>
        /// Last equipment operation. Cases 127 and 128 in ShowMsgResult play effects only for a
        /// single Boost or StarUp. Update adds a " (n/10)" suffix for Boost10 and StarUp10.
        /// OnMsgServerEquipUpgradeResult expands codes past the tenth only for the ten-times
        /// operations.
        /// </summary>
        public EquipOpEnum m_PrevEquipOp;
        /// <summary>
        /// Time.time at which Update last showed something. Update waits until more than 0.2
        /// seconds have passed since this value. Setting it to 0 lets the next Update call act at
        /// once.
        /// </summary>
        public float m_LastUpdateTime;
        /// <summary>
        /// Set when results arrive from the server. Update needs it to be true, together with
        /// m_bDelayShow, before it runs the delayed result display, and clears it afterwards.
        /// </summary>
        public bool m_bRecieveResult;
        /// <summary>
        /// While true, Update waits until the result queue empties and then shows the fight power
        /// change and calls DelayShowResult on the visible boost or star-up dialog. It is set back
        /// to false after that display.
        /// </summary>
        public bool m_bDelayShow;
        /// <summary>
        /// Fight power before the operation. Update passes it with m_CurrFightPower to
        /// ShowFightPowerChange and then zeroes both.
        /// </summary>
        public uint m_PrevFightPower;
        /// <summary>
        /// Expected fight power after the operation. Update shows the change only when this value
        /// equals PlayerRole's current FightPower.
        /// </summary>
        public uint m_CurrFightPower;
        /// <summary>
        /// Time.time of the last put-on or inherit request sent by SendMsgEquipOperate. Reset sets
        /// it back to 0.
        /// </summary>
        public float m_fEquipOperateTime;
        /// <summary>
        /// Counter raised once for each result shown while a ten-times operation's dialog is
        /// visible. It produces the suffix, so the third result shown reads " (3/10)".
        /// </summary>
        public int m_iCurrentIndex;
        /// <summary>
        /// Pending equip grade from OnMsgServerNtfNewBoostLevel. The value 0 means nothing is
        /// pending. Update shows a non-zero grade once the result queue is empty and then clears
        /// it.
        /// </summary>
        private int m_iNewGrade;
        /// <summary>
        /// Created when the class is first used. Instance returns this object.
        /// </summary>
        private static readonly RoleEquip m_Instance = new RoleEquip();

        /// <summary>
        /// The constructor is private, so m_Instance is the only object of this class.
        /// </summary>
        private RoleEquip()
        {
        }

        /// <summary>
        /// Splits a star level into a 1-based stair of eight stars each and the star count within
        /// that stair. For example, level 9 gives stair (9-1)/8+1 = 2 and count 9-8 = 1, and level
        /// 8 gives stair 1 and count 8. Level 0 gives stair 1 and count 0.
        /// </summary>
        public void GetStarInfoByLevel(int level, ref int iStair, ref int iStarCount)
        {
            iStair = 0;
            if (level > 0)
            {
                // Integer division truncates. Levels 1 to 8 give 0 here and levels 9 to 16 give 1,
                // before the increment below.
                iStair = (level - 1) / 8;
            }
            iStair++;
            // The count is the level minus the stars held by all earlier stairs. For level 17,
            // that is stair 3 and 17 - 16 = 1.
            iStarCount = level - ((iStair - 1) * 8);
        }

        public void Init()
        {
        }

        /// <summary>
        /// Maps one server result code to a floating system message. Codes that report a shortage
        /// or a count get addinfo appended, which is the " (n/10)" counter from Update or an empty
        /// string. Some codes also set a dialog's success flag, offer a material purchase, open a
        /// shop notice or close the party confirm dialog. A code with no case does nothing.
        /// </summary>
        public void ShowMsgResult(int result, string addinfo)
        {
            switch (result)
            {
                // The codes -2 and -1 come only from OnMsgServerEquipUpgradeResult, for entries
                // after the tenth. They set the same success flags as 128 and 127, but without the
                // success effects.
                case -2:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_StarUp_MustHit"));
                    DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.m_bStarUpSuccess = true;
                    return;

                case -1:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Boost_MustHit"));
                    DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.m_bBoostSuccess = true;
                    return;

                // Money shortages get the counter suffix, so during a ten-times operation the
                // player sees which step failed.
                case 3:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Money") + addinfo);
                    return;

                // Codes 4 and 419 do not use a floating message. They hand off to the shop
                // manager's not-enough notices.
                case 4:
                    ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    return;

                case 5:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_PKValue") + addinfo);
                    return;

                case 6:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_RP") + addinfo);
                    return;

                case 7:
                    this.ShowNoEnoughLevelInfo();
                    return;

                // Codes 8 and 140 both show the VIP-level message.
                case 8:
                case 140:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_VipLevel") + addinfo);
                    return;

                case 9:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    return;

                case 10:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Error_No_Need_Profession"));
                    return;

                case 99:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemCompose_Success"));
                    EffectManager.Instance.PlayOpSuccessEffect();
                    return;

                // Boosting past the maximum level is reported with the step counter, like the
                // other boost failures.
                case 100:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Boost_Fail_MaxLevel") + addinfo);
                    return;

                // After the message, the player is offered the boost material from the shop.
                // NotifyNoEnoughBoostMaterial does this only when the intensify dialog is open.
                case 101:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Boost_No_Enough_Crystal") + addinfo);
                    this.NotifyNoEnoughBoostMaterial();
                    return;

                case 103:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_Cant_StarUp") + addinfo);
                    return;

                case 104:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_StarUp_MaxLevel") + addinfo);
                    return;

                case 105:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_StarUp_No_Enough_Mat") + addinfo);
                    this.NotifyNoEnoughStarupMaterial();
                    return;

                case 107:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_No_Enough_Gem_Hole"));
                    return;

                case 108:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Error_GemCompose_Reach_MaxLevel"));
                    return;

                // The effect and voice play only when the last operation was a single Boost.
                // Queued results from a ten-times boost show only the message. The success flag is
                // set in both cases.
                case 109:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Error_No_Enough_Gem"));
                    return;

                case 110:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_Gem_Not_Exist"));
                    return;

                case 127:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Boost_Success") + addinfo);
                    if (this.m_PrevEquipOp == EquipOpEnum.Boost)
                    {
                        EffectManager.Instance.PlayOpSuccessEffect();
                        EffectManager.Instance.PlayStrengthSucceedVoiceEffect();
                    }
                    DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.m_bBoostSuccess = true;
                    return;

                // Mirrors case 127 for star-up, keyed on a single StarUp.
                case 128:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_StarUp_Success") + addinfo);
                    if (this.m_PrevEquipOp == EquipOpEnum.StarUp)
                    {
                        EffectManager.Instance.PlayOpSuccessEffect();
                        EffectManager.Instance.PlayStrengthSucceedVoiceEffect();
                    }
                    DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.m_bStarUpSuccess = true;
                    return;

                case 129:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_OneGem_MaxCount"));
                    return;

                case 130:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Item_CantSell"));
                    return;

                // The literals 0x8e and 0x8f are 142 and 143, and 0xa1 below is 161. They are
                // handled like the decimal cases.
                case 0x8e:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_Inherit_Level_Invalid"));
                    return;

                case 0x8f:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Error_Inherit_Quality_Invalid"));
                    return;

                case 160:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_DevilLevelNoEnoughItem"));
                    return;

                case 0xa1:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_DevilNoEnoughMagic"));
                    return;

                // Team errors 170 to 174 (0xab to 0xae) also hide the party confirm dialog if it
                // is open, so it does not stay on screen after a failed team action.
                case 170:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_NoLeader"));
                    if (DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.SetVisible(false);
                    }
                    return;

                case 0xab:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_NoTeam"));
                    if (DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.SetVisible(false);
                    }
                    return;

                case 0xac:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_Full"));
                    if (DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.SetVisible(false);
                    }
                    return;

                case 0xad:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_InTeam"));
                    if (DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.SetVisible(false);
                    }
                    return;

                case 0xae:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_NotSameMap"));
                    if (DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton.SetVisible(false);
                    }
                    return;

                case 275:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LearnSkill_Cant_LearnNew"));
                    return;

                case 419:
                    ShopCommodityManager.Instance.ShowNoEnoughBlueGold();
                    return;

                case 525:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemInsert_InvalidateEquipPos"));
                    return;
            }
        }

        /// <summary>
        /// Confirm-box callback for the material-purchase offer. It opens the shop buy dialog only
        /// when the player pressed OK, the data is a CommodityInfo, and GetMaxBuyCount returns a
        /// positive count for it.
        /// </summary>
        private void BuyMaterialHandler(bool bOK, object objectData)
        {
            if (bOK)
            {
                CommodityInfo info = objectData as CommodityInfo;
                if (info != null)
                {
                    int maxBuyCount = ShopCommodityManager.Instance.GetMaxBuyCount(info, true);
                    if (maxBuyCount > 0)
                    {
                        DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.ShowDlg(info);
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether the bag holds ten times the cost of the boost step priced at the target
        /// level. Returns false for null data, an unknown equip, a detail that is not an equip, or
        /// a missing table row.
        /// </summary>
        public static bool CanBoost10(CItemData equipData)
        {
            if (equipData == null)
            {
                return false;
            }
            EquipItem equip = ItemManager.Instance.GetEquip((int) equipData.m_oItemBase.m_dwItemID);
            ItemDetail_Equip oItemDetail = equipData.m_oItemDetail as ItemDetail_Equip;
            if (equip == null || (oItemDetail == null))
            {
                return false;
            }
            DataBoost dataByBoostLv = DataBoostManager.Instance.GetDataByBoostLv(oItemDetail.m_btBoostLvl);
            if (dataByBoostLv == null)
            {
                return false;
            }
            // The target is the current boost level plus MustLvUp, capped at MaxBoostLevel. For
            // example, level 5 with MustLvUp 3 and a cap of 7 prices row 7. The cost row for that
            // target is then looked up.
            int boostLevel = oItemDetail.m_btBoostLvl + dataByBoostLv.MustLvUp;
            if (boostLevel > Instance.MaxBoostLevel)
            {
                boostLevel = Instance.MaxBoostLevel;
            }
            DataBoost boostData = DataBoostManager.Instance.GetDataByBoostLv(boostLevel);
            if (boostData == null)
            {
                return false;
            }
            int itemNum = RoleBag.Instance.GetItemNum(boostData.CrystalID);
            // With CrystalNums 4, at least 40 crystals of CrystalID are needed.
            if (itemNum < (boostData.CrystalNums * 10))
            {
                return false;
            }
            // Equip type 8 pays BoostPk from PK value. Every other type pays BoostGold from locked
            // gold. Money is required in both cases.
            if (equip.EquipType == 8)
            {
                // The 10L makes the money product a long, so a large BoostMoney does not overflow
                // int before the cast to ulong.
                if ((RoleBag.Instance.Money >= (ulong) (boostData.BoostMoney * 10L)) && (RoleBag.Instance.PKValue >= (uint) (boostData.BoostPk * 10)))
                {
                    return true;
                }
            }
            else if ((RoleBag.Instance.Money >= (ulong) (boostData.BoostMoney * 10L)) && (RoleBag.Instance.LockedGold >= (uint) (boostData.BoostGold * 10)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Star-up version of CanBoost10. It prices the step at the star level plus MustLvUp,
        /// capped at MaxStarupLevel, and needs ten times the item count and money. Type 8 is
        /// checked against PK value and other types against locked gold, with StarUpGold as the
        /// per-step amount for both.
        /// </summary>
        public static bool CanStarUp10(CItemData equipData)
        {
            if (equipData == null)
            {
                return false;
            }
            EquipItem equip = ItemManager.Instance.GetEquip((int) equipData.m_oItemBase.m_dwItemID);
            ItemDetail_Equip oItemDetail = equipData.m_oItemDetail as ItemDetail_Equip;
            if (equip == null || (oItemDetail == null))
            {
                return false;
            }
            DataStarup dataByStarLv = DataStarupManager.Instance.GetDataByStarLv(oItemDetail.m_btStarlvl);
            if (dataByStarLv == null)
            {
                return false;
            }
            int starLv = oItemDetail.m_btStarlvl + dataByStarLv.MustLvUp;
            if (starLv > Instance.MaxStarupLevel)
            {
                starLv = Instance.MaxStarupLevel;
            }
            DataStarup starUpData = DataStarupManager.Instance.GetDataByStarLv(starLv);
            if (starUpData == null)
            {
                return false;
            }
            int count = RoleBag.Instance.GetItemNum(starUpData.StarItemId);
            if (count < (starUpData.StarItemNums * 10))
            {
                return false;
            }
            if (equip.EquipType == 8)
            {
                if ((RoleBag.Instance.Money >= (ulong) (starUpData.StarUpMoney * 10L)) && (RoleBag.Instance.PKValue >= (uint) (starUpData.StarUpGold * 10)))
                {
                    return true;
                }
            }
            else if ((RoleBag.Instance.Money >= (ulong) (starUpData.StarUpMoney * 10L)) && (RoleBag.Instance.LockedGold >= (uint) (starUpData.StarUpGold * 10)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts on an equip straight away when its slot is empty. The equip's EquipType is used as
        /// the slot index. Returns true only when a put-on request was sent, and false for null
        /// data, non-equips, or a slot that is already filled.
        /// </summary>
        public bool CheckShortCutPutOn(CItemData itemData)
        {
            if (itemData != null)
            {
                Item item = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                if ((item != null) && item.IsEquip())
                {
                    EquipItem equip = ItemManager.Instance.GetEquip((int) itemData.m_oItemBase.m_dwItemID);
                    if (equip != null)
                    {
                        CItemData data2 = Instance.GetEquip(equip.EquipType);
                        if (data2 == null)
                        {
                            // The second argument true asks for put-on and the third false is not
                            // an inherit. SendMsgEquipOperate also stamps m_fEquipOperateTime.
                            SendMsgEquipOperate(itemData.m_oItemBase.m_qwUniqID, true, false);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the level-shortage message from the first visible dialog in the order intensify,
        /// rising star, learn skill. When none of them is open, it falls back to the generic
        /// message.
        /// </summary>
        public void ShowNoEnoughLevelInfo()
        {
            string str = LocalString.Instance.Get("Fail_No_Enough_Level");
            if (DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.IsVisible())
            {
                str = LocalString.Instance.Get("Equip_Boost_No_EnoughLevel");
            }
            else if (DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.IsVisible())
            {
                str = LocalString.Instance.Get("Equip_StarUp_No_EnoughLevel");
            }
            else if (DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.IsVisible())
            {
                str = LocalString.Instance.Get("LearnSkill_No_EnoughLevel");
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(str);
        }

        /// <summary>
        /// Forwards a bag change to the compound, gem inlay, intensify, rising-star and black
        /// market dialogs, so their material and gem counts refresh.
        /// </summary>
        public void NotifyBagChanged()
        {
            DlgBase<DlgCompound, DlgCompoundBehaviour>.singleton.NotifyBagChanged();
            DlgBase<DlgGemInlay, DlgGemInlayBehaviour>.singleton.NotifyGemsChanged();
            DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.RefreshMaterialInfo();
            DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.RefreshMaterialInfo();
            DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.RefreshMaterialInfo();
        }

        /// <summary>
        /// Offers to buy the intensify dialog's current material, but only while that dialog is
        /// visible and the material is sold in the shop. BuyMaterialHandler receives the answer.
        /// </summary>
        public void NotifyNoEnoughBoostMaterial()
        {
            if (DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.IsVisible())
            {
                CommodityInfo infoByItemID = ShopCommodityManager.Instance.GetCommodityInfoByItemID((uint) DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.m_iMatItemID);
                if (infoByItemID != null)
                {
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("Equip_Inform_BuyBoostMaterial"), new DlgWorldBossConfirmBox.CallBackHandler2(this.BuyMaterialHandler), infoByItemID);
                }
            }
        }

        /// <summary>
        /// Star-up counterpart of NotifyNoEnoughBoostMaterial, using the rising-star dialog's
        /// material item.
        /// </summary>
        public void NotifyNoEnoughStarupMaterial()
        {
            if (DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.IsVisible())
            {
                CommodityInfo infoByItemID = ShopCommodityManager.Instance.GetCommodityInfoByItemID((uint) DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.m_iMatItemID);
                if (infoByItemID != null)
                {
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("Equip_Inform_BuyStarupMaterial"), new DlgWorldBossConfirmBox.CallBackHandler2(this.BuyMaterialHandler), infoByItemID);
                }
            }
        }

        /// <summary>
        /// Stores each item from the message in the slot for its part. Items whose part falls
        /// outside 0 to 8 are skipped. Slots not named in the message keep their current item.
        /// </summary>
        public void OnMsgServerAllEquipData(PtcG2CReq_EquipChange msg)
        {
            foreach (CItemData data in msg.m_oVecequipchange)
            {
                uint itemID = data.m_oItemBase.m_dwItemID;
                int equipPartByEquipId = ItemManager.Instance.GetEquipPartByEquipId((int) itemID);
                if ((equipPartByEquipId >= 0) && (equipPartByEquipId < 9))
                {
                    this.RoleEquipParts[equipPartByEquipId] = data;
                }
            }
        }

        public void OnMsgServerAttrChange(PtcG2CRes_AttrChange msg)
        {
        }

        public void OnMsgServerBoostPartResult()
        {
        }

        /// <summary>
        /// Updates slots like OnMsgServerAllEquipData and tells the equip function dialog about
        /// each item, whatever its part. It then refreshes the base property dialog and recomputes
        /// the all-equip boost effect.
        /// </summary>
        public void OnMsgServerEquipChange(PtcG2CReq_EquipChange msg)
        {
            foreach (CItemData data in msg.m_oVecequipchange)
            {
                uint itemID = data.m_oItemBase.m_dwItemID;
                int equipPartByEquipId = ItemManager.Instance.GetEquipPartByEquipId((int) itemID);
                if ((equipPartByEquipId >= 0) && (equipPartByEquipId < 9))
                {
                    this.RoleEquipParts[equipPartByEquipId] = data;
                }
                DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.CheckChangeEquipInfo(data, false);
            }
            DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.RefreshEquipInfo();
            int allEquipBoostEffect = Instance.GetAllEquipBoostEffect();
            // The old effect is stopped only when the effect id changes, so an unchanged boost
            // effect is not restarted on every equip change.
            if (PlayerRole.Instance.AllBoostEffectID != allEquipBoostEffect)
            {
                PlayerRole.Instance.StopBoostEffect();
                PlayerRole.Instance.AllBoostEffectID = allEquipBoostEffect;
            }
        }

        /// <summary>
        /// Empties each slot named in the message. Each part value must be below 9, or the array
        /// access throws IndexOutOfRangeException. The boost effect is recomputed before the
        /// property dialog refreshes.
        /// </summary>
        public void OnMsgServerEquipPickOff(PtcG2CRes_PickOffEquip msg)
        {
            foreach (byte num in msg.m_oVecpart)
            {
                this.RoleEquipParts[num] = null;
            }
            int allEquipBoostEffect = Instance.GetAllEquipBoostEffect();
            if (PlayerRole.Instance.AllBoostEffectID != allEquipBoostEffect)
            {
                PlayerRole.Instance.StopBoostEffect();
                PlayerRole.Instance.AllBoostEffectID = allEquipBoostEffect;
            }
            DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.RefreshEquipInfo();
        }

        /// <summary>
        /// Codes 0x1f0 and 0x1f1 (496 and 497) are shown immediately, with m_wParameter formatted
        /// into the gem level message. All other codes are queued, so Update shows them in order at
        /// 0.2-second intervals.
        /// </summary>
        public void OnMsgServerEquipResult(PtcG2CReq_Result msg)
        {
            if (msg.m_wresult == 0x1f0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GemCompose_NoEnoughLevel"), msg.m_wParameter));
            }
            else if (msg.m_wresult == 0x1f1)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GemInsert_NoEnoughLevel"), msg.m_wParameter));
            }
            else
            {
                this.m_ListResult.Add(msg.m_wresult);
                this.m_bRecieveResult = true;
            }
        }

        /// <summary>
        /// Queues the first ten result codes as they are. After the tenth, each entry becomes -1
        /// for Boost10 or -2 for StarUp10, and is dropped for any other operation. For example, 12
        /// results after a Boost10 queue ten real codes and then -1, -1.
        /// </summary>
        public void OnMsgServerEquipUpgradeResult(PtcG2CRes_EquipUpgradeResult msg)
        {
            for (int i = 0; i < msg.m_oVecresult.Count; i++)
            {
                if (i >= 10)
                {
                    if (this.m_PrevEquipOp == EquipOpEnum.Boost10)
                    {
                        this.m_ListResult.Add(-1);
                    }
                    if (this.m_PrevEquipOp == EquipOpEnum.StarUp10)
                    {
                        this.m_ListResult.Add(-2);
                    }
                }
                else
                {
                    this.m_ListResult.Add(msg.m_oVecresult[i]);
                }
            }
            // Zeroing the timestamp lets the next Update call show the first queued code without
            // the 0.2-second wait.
            this.m_LastUpdateTime = 0f;
            this.m_bRecieveResult = true;
        }

        /// <summary>
        /// Shows the outcome of a promote request. Success also plays the success effect. Any
        /// result without a case below falls through to the unknown-error message.
        /// </summary>
        public void OnMsgServerResItemPromote(PtcG2CRes_UpJie msg)
        {
            Game.Common.MyDebuger.Log("OnMsgServerResItemPromote");
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Item_Promote_Success"));
                    EffectManager.Instance.PlayOpSuccessEffect();
                    return;

                case EMsgResult.WM_EXCHANGE_NO_ITEM:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Item_Promote_NoEnoughMaterial"));
                    return;

                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Money"));
                    return;

                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                    ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    return;

                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_PKVALUE:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_PKValue"));
                    return;
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
        }

        /// <summary>
        /// Shows the outcome of a gem unbind request. Any result without a case falls through to
        /// the unknown-error message.
        /// </summary>
        public void OnMsgServerResUnbandGem(PtcG2CRes_UnbandGem msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemUnband_Result_Success"));
                    return;

                case EMsgResult.WM_UNBANDGEM_NOGOLD:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemUnband_Result_NoEnoughGold"));
                    return;

                case EMsgResult.WM_UNBANDGEM_NOITEM:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemUnband_Result_NoItem"));
                    return;

                case EMsgResult.WM_UNBANDGEM_ALDER_UNBAND:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemUnband_Result_AlreadyUnband"));
                    return;

                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GemUnband_Result_BagIsFull"));
                    return;
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
        }

        /// <summary>
        /// Like most senders here, it runs the reconnect check, builds the packet from its
        /// arguments and sends it. bIsBoost10 selects the ten-times boost.
        /// </summary>
        public void SendMsgEquipBoost(ulong equipGUID, bool bIsBoost10, bool bInBag)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GRes_BoostEquip equip = new PtcC2GRes_BoostEquip {
                m_qwequipGUID = equipGUID,
                m_bIsBoost10 = bIsBoost10,
                m_bIsBag = bInBag
            };
            Client.Instance.Network.Send(equip);
        }

        /// <summary>
        /// Sends a put-on or inherit request and records Time.time in m_fEquipOperateTime after
        /// sending.
        /// </summary>
        public void SendMsgEquipOperate(ulong equipGUID, bool bIsPutOn, bool bIsInherit)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GRes_OperateEquip equip = new PtcC2GRes_OperateEquip {
                m_qwequipGUID = equipGUID,
                m_bIsPutOn = bIsPutOn,
                m_bIsInherit = bIsInherit
            };
            Client.Instance.Network.Send(equip);
            this.m_fEquipOperateTime = Time.time;
        }

        public void SendMsgEquipReturn(ulong equipGUID, bool bInBag)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GRes_EquipReturn equip = new PtcC2GRes_EquipReturn {
                m_qwequipGUID = equipGUID,
                m_bIsBag = bInBag
            };
            Client.Instance.Network.Send(equip);
        }

        public void SendMsgEquipStarUp(ulong equipGUID, bool bStarUp10, bool bInBag)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GReq_StarUpEquip equip = new PtcC2GReq_StarUpEquip {
                m_qwequipGUID = equipGUID,
                m_bIsStarUp10 = bStarUp10,
                m_bIsBag = bInBag
            };
            Client.Instance.Network.Send(equip);
        }

        /// <summary>
        /// Chooses the compose type from the gem's status bit 1 and the two counts GetItemNum
        /// returns for its id. When the bit is clear, it sends type 2 if the false-flag count
        /// covers GemComposeNum. If that count is positive but short while both counts together
        /// cover it, it asks first. Otherwise it sends type 0. When the bit is set, it sends 1 if
        /// the true-flag count covers the need, 2 if that count is zero or less, and 0 otherwise.
        /// </summary>
        public void SendMsgGemCompose(CItemData gemData)
        {
            GemItem gem = ItemManager.Instance.GetGem((int) gemData.m_oItemBase.m_dwItemID);
            int itemNum = RoleBag.Instance.GetItemNum((int) gemData.m_oItemBase.m_dwItemID, true);
            int num2 = RoleBag.Instance.GetItemNum((int) gemData.m_oItemBase.m_dwItemID, false);
            if ((gemData.m_oItemBase.m_btStatus & 1) == 0)
            {
                if (num2 >= gem.Gem.GemComposeNum)
                {
                    this.SendMsgGemCompose(gemData.m_oItemBase.m_dwItemID, 2);
                }
                else if (((num2 > 0) && (num2 < gem.Gem.GemComposeNum)) && ((num2 + itemNum) >= gem.Gem.GemComposeNum))
                {
                    // Example: GemComposeNum 3, false-flag count 2 and true-flag count 1 give 2 <
                    // 3 but 2 + 1 >= 3. So a confirm box is shown, and on OK GemComposeHandler
                    // sends type 0.
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("GemCompose_NoEnoughUnBindGem_Confirm"), new DlgWorldBossConfirmBox.CallBackHandler2(this.GemComposeHandler), gemData);
                }
                else
                {
                    this.SendMsgGemCompose(gemData.m_oItemBase.m_dwItemID, 0);
                }
            }
            else if (itemNum >= gem.Gem.GemComposeNum)
            {
                this.SendMsgGemCompose(gemData.m_oItemBase.m_dwItemID, 1);
            }
            else if (itemNum <= 0)
            {
                this.SendMsgGemCompose(gemData.m_oItemBase.m_dwItemID, 2);
            }
            else
            {
                this.SendMsgGemCompose(gemData.m_oItemBase.m_dwItemID, 0);
            }
        }

        /// <summary>
        /// Sends the compose request with the chosen operation type after the reconnect check.
        /// </summary>
        public void SendMsgGemCompose(uint id, byte btOperType)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GRes_GemCompose compose = new PtcC2GRes_GemCompose {
                m_dwGemID = id,
                m_btOperType = btOperType
            };
            Client.Instance.Network.Send(compose);
        }

        /// <summary>
        /// Confirm-box callback from SendMsgGemCompose. On OK with gem data, it sends compose type
        /// 0.
        /// </summary>
        private void GemComposeHandler(bool bOK, object obj)
        {
            if (bOK)
            {
                CItemData gemData = obj as CItemData;
                if (gemData != null)
                {
                    this.SendMsgGemCompose(gemData.m_oItemBase.m_dwItemID, 0);
                }
            }
        }

        /// <summary>
        /// Sends a gem insert for the given hole index on the equip identified by its GUID.
        /// </summary>
        public void SendMsgGemInsert(byte gemIndex, ulong equipGUID, bool bInBag)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GRes_GemInsert insert = new PtcC2GRes_GemInsert {
                m_btGemIndex = gemIndex,
                m_qwequipGUID = equipGUID,
                m_bIsBag = bInBag
            };
            Client.Instance.Network.Send(insert);
        }

        public void SendMsgGemPickOff(uint gemID, ulong equipGUID, bool bInBag)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GRes_GemPickOff off = new PtcC2GRes_GemPickOff {
                m_dwGemID = gemID,
                m_qwequipGUID = equipGUID,
                m_bIsBag = bInBag
            };
            Client.Instance.Network.Send(off);
        }

        public void SendMsgGemPickOffAll(ulong equipGUID, bool bInBag)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GReq_GemPickOffAll all = new PtcC2GReq_GemPickOffAll {
                m_qwequipGUID = equipGUID,
                m_bIsBag = bInBag
            };
            Client.Instance.Network.Send(all);
        }

        /// <summary>
        /// Logs the call and sends the promote request for the equip GUID.
        /// OnMsgServerResItemPromote handles the reply.
        /// </summary>
        public void SendMsgReqItemPromote(ulong equipGuid)
        {
            Game.Common.MyDebuger.Log("SendMsgReqItemPromote");
            PtcC2GReq_UpJie jie = new PtcC2GReq_UpJie {
                m_qwequipGUID = equipGuid
            };
            Client.Instance.Network.Send(jie);
        }

        public void SendMsgReqUnbandGem(ulong gemGUID)
        {
            Function.CheckIfNeedReconnect();
            PtcC2GReq_UnbandGem gem = new PtcC2GReq_UnbandGem {
                m_qwitemGUID = gemGUID
            };
            Client.Instance.Network.Send(gem);
        }

        public static RoleEquip Instance =>
            m_Instance;

        /// <summary>
        /// Boost cap for the player's current level, read from the level table. It is 0 when the
        /// table has no row for that level.
        /// </summary>
        public int MaxBoostLevel
        {
            get
            {
                DataLevel dataByLevel = DataLevelManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                return dataByLevel?.MaxBoostLV ?? 0;
            }
        }

        /// <summary>
        /// Star-up cap for the player's current level, or 0 when the level table has no row.
        /// </summary>
        public int MaxStarupLevel
        {
            get
            {
                DataLevel dataByLevel = DataLevelManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                return dataByLevel?.MaxStarupLv ?? 0;
            }
        }

        /// <summary>
        /// Number of gem holes allowed at the player's current level, or 0 when there is no row.
        /// </summary>
        public int MaxGemNum
        {
            get
            {
                DataLevel dataByLevel = DataLevelManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
                return dataByLevel?.MaxGemNums ?? 0;
            }
        }

        /// <summary>
        /// Scans the level table in list order and returns the Level of the first row whose
        /// MaxGemNums exceeds gemIndex. For example, gemIndex 0 returns the first row that allows
        /// at least one gem. Returns 0 when no row does.
        /// </summary>
        public int GetGemOpenLevel(int gemIndex)
        {
            for (int i = 0; i < DataLevelManager.Instance.DataList.Count; i++)
            {
                if (DataLevelManager.Instance.DataList[i].MaxGemNums > gemIndex)
                {
                    return DataLevelManager.Instance.DataList[i].Level;
                }
            }
            return 0;
        }

        /// <summary>
        /// Paces the display of results. At most one of the two branches can run in a call, because
        /// one needs an empty queue and the other a non-empty one. Each branch runs only once more
        /// than 0.2 seconds have passed since m_LastUpdateTime.
        /// </summary>
        public void Update()
        {
            // With an empty queue, a pending new grade is shown through the equip set dialog. So a
            // grade notice waits until all result messages have been shown.
            if (((Time.time - this.m_LastUpdateTime) > 0.2f) && (this.m_ListResult.Count == 0))
            {
                this.m_LastUpdateTime = Time.time;
                if (this.m_iNewGrade != 0)
                {
                    DlgBase<DlgEquipSet, DlgEquipSetBehaviour>.singleton.ShowGradeInfo(this.m_iNewGrade);
                    this.m_iNewGrade = 0;
                }
            }
            if (((Time.time - this.m_LastUpdateTime) > 0.2f) && (this.m_ListResult.Count > 0))
            {
                this.m_LastUpdateTime = Time.time;
                string addinfo = string.Empty;
                // The counter suffix is added only while the dialog for the current ten-times
                // operation is visible. Otherwise addinfo stays empty.
                if (DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.IsVisible() && (this.m_PrevEquipOp == EquipOpEnum.Boost10))
                {
                    this.m_iCurrentIndex++;
                    addinfo = string.Format(" ({0}/10)", this.m_iCurrentIndex);
                }
                if (DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.IsVisible() && (this.m_PrevEquipOp == EquipOpEnum.StarUp10))
                {
                    this.m_iCurrentIndex++;
                    addinfo = string.Format(" ({0}/10)", this.m_iCurrentIndex);
                }
                // The front code is shown and then removed, so codes appear in the order they were
                // queued.
                this.ShowMsgResult(this.m_ListResult[0], addinfo);
                this.m_ListResult.RemoveAt(0);
                // The delayed display below runs only on the call that empties the queue, and only
                // while both m_bDelayShow and m_bRecieveResult are set.
                if (((this.m_ListResult.Count != 0) || !this.m_bDelayShow) || !this.m_bRecieveResult)
                {
                    return;
                }
                // The fight power change is shown only when the expected value matches the
                // player's current fight power. The flags and both stored values are reset either
                // way.
                if (this.m_CurrFightPower == PlayerRole.Instance.FightPower)
                {
                    PlayerRole.Instance.ShowFightPowerChange(this.m_PrevFightPower, this.m_CurrFightPower);
                }
                this.m_bDelayShow = false;
                if (DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.DelayShowResult();
                }
                if (DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton.DelayShowResult();
                }
                this.m_bRecieveResult = false;
                this.m_PrevFightPower = 0;
                this.m_CurrFightPower = 0;
            }
        }

        /// <summary>
        /// Clears all nine slots, the result queue, both timestamps and any pending grade. It also
        /// stops and zeroes the player's all-equip boost effect.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < this.RoleEquipParts.Length; i++)
            {
                this.RoleEquipParts[i] = null;
            }
            this.m_ListResult.Clear();
            this.m_LastUpdateTime = 0f;
            this.m_fEquipOperateTime = 0f;
            this.m_iNewGrade = 0;
            PlayerRole.Instance.StopBoostEffect();
            PlayerRole.Instance.AllBoostEffectID = 0;
        }

        /// <summary>
        /// Returns the boost level in a slot. It returns 0 for an empty slot, a detail that is not
        /// an equip, or a part of 9 or more.
        /// </summary>
        public int GetPartBoostLevel(int part)
        {
            if (part < 9)
            {
                CItemData data = this.RoleEquipParts[part];
                if (data == null)
                {
                    return 0;
                }
                ItemDetail_Equip oItemDetail = data.m_oItemDetail as ItemDetail_Equip;
                if (oItemDetail != null)
                {
                    return oItemDetail.m_btBoostLvl;
                }
            }
            return 0;
        }

        /// <summary>
        /// Lowest boost level over parts 0 to 5. Any empty part makes it 0. For example, levels 10,
        /// 12, 9, 15, 9 and 11 give 9.
        /// </summary>
        public int Get6PartBoostLevel()
        {
            int a = 0x7fffffff;
            a = Math.Min(a, this.GetPartBoostLevel(0));
            a = Math.Min(a, this.GetPartBoostLevel(1));
            a = Math.Min(a, this.GetPartBoostLevel(2));
            a = Math.Min(a, this.GetPartBoostLevel(3));
            a = Math.Min(a, this.GetPartBoostLevel(4));
            return Math.Min(a, this.GetPartBoostLevel(5));
        }

        /// <summary>
        /// Counts how many of parts 0 to 5 hold an equip whose config SetID equals setID. Empty
        /// slots and unknown equips are not counted.
        /// </summary>
        public int GetEquipNumBySetID(int setID)
        {
            int num = 0;
            for (int i = 0; i <= 5; i++)
            {
                if (this.RoleEquipParts[i] != null)
                {
                    EquipItem equip = ItemManager.Instance.GetEquip((int) this.RoleEquipParts[i].m_oItemBase.m_dwItemID);
                    if ((equip != null) && (equip.Equip.SetID == setID))
                    {
                        num++;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Takes the lowest boost level over parts 0 to 5 and returns the BoostEffect of that
        /// level's boost row. It returns 0 when any of those slots is empty, lacks an equip detail,
        /// or the lowest level is 0 or has no row. For example, levels 6, 8, 6, 7, 9 and 6 give row
        /// 6's effect.
        /// </summary>
        public int GetAllEquipBoostEffect()
        {
            int num2 = 0x7fffffff;
            for (int i = 0; i <= 5; i++)
            {
                // One missing part sets the minimum to 0 and ends the scan, so a partial set never
                // shows an effect.
                if (this.RoleEquipParts[i] == null)
                {
                    num2 = 0;
                    break;
                }
                ItemDetail_Equip oItemDetail = this.RoleEquipParts[i].m_oItemDetail as ItemDetail_Equip;
                if (oItemDetail == null)
                {
                    num2 = 0;
                    break;
                }
                if (oItemDetail.m_btBoostLvl < num2)
                {
                    num2 = oItemDetail.m_btBoostLvl;
                }
            }
            if (num2 == 0)
            {
                return 0;
            }
            DataBoost dataByBoostLv = DataBoostManager.Instance.GetDataByBoostLv(num2);
            if (dataByBoostLv != null)
            {
                return dataByBoostLv.BoostEffect;
            }
            return 0;
        }

        /// <summary>
        /// Records the new grade only when it is below the number of rows in the grade table.
        /// Larger values are ignored. Update shows the grade later.
        /// </summary>
        public void OnMsgServerNtfNewBoostLevel(PtcG2CNtf_NewBoostLevel msg)
        {
            if (msg.m_btBoostLevel < DataEquipgradeManager.Instance.DataList.Count)
            {
                this.m_iNewGrade = msg.m_btBoostLevel;
            }
        }

        /// <summary>
        /// Returns the item in slot index, or null for an empty slot or an index of 9 or more.
        /// </summary>
        public client.protocol.CItemData GetEquip(byte index)
        {
            if (index < 9)
            {
                return this.RoleEquipParts[index];
            }
            return null;
        }

        /// <summary>
        /// True when data is a CItemData whose unique id matches an item in any of the nine slots.
        /// Null and other types give false.
        /// </summary>
        public bool IsRoleEquip(object data)
        {
            if (data == null)
            {
                return false;
            }
            CItemData data2 = data as CItemData;
            if (data2 != null)
            {
                for (int i = 0; i < this.RoleEquipParts.Length; i++)
                {
                    if ((this.RoleEquipParts[i] != null) && (data2.m_oItemBase.m_qwUniqID == this.RoleEquipParts[i].m_oItemBase.m_qwUniqID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Formats the star level as stair and star count for display. For example, star level 17
        /// gives stair 3 and count 1. Null data or a detail that is not an equip gives an empty
        /// string.
        /// </summary>
        public string GetEquipStarInfo(CItemData itemData)
        {
            if (itemData == null)
            {
                return string.Empty;
            }
            ItemDetail_Equip oItemDetail = itemData.m_oItemDetail as ItemDetail_Equip;
            if (oItemDetail != null)
            {
                int iStair = 0;
                int iStarCount = 0;
                this.GetStarInfoByLevel(oItemDetail.m_btStarlvl, ref iStair, ref iStarCount);
                return string.Format(LocalString.Instance.Get("Equip_StarUp_Info"), iStair, iStarCount);
            }
            return string.Empty;
        }

        /// <summary>
        /// True when the equip's boost level has reached the cap for the player's level. When the
        /// level table has no row, the cap is 0, so any known equip counts as maxed. Null, unknown
        /// or non-equip data gives false.
        /// </summary>
        public static bool IsEquipMaxBoostLevel(CItemData equipInfo)
        {
            if (equipInfo != null)
            {
                ItemDetail_Equip oItemDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
                EquipItem equip = ItemManager.Instance.GetEquip((int) equipInfo.m_oItemBase.m_dwItemID);
                if ((oItemDetail != null) && (equip != null))
                {
                    return (oItemDetail.m_btBoostLvl >= Instance.MaxBoostLevel);
                }
            }
            return false;
        }

        /// <summary>
        /// Star-up counterpart of IsEquipMaxBoostLevel, compared against MaxStarupLevel.
        /// </summary>
        public static bool IsEquipMaxStarUpLevel(CItemData equipInfo)
        {
            if (equipInfo != null)
            {
                ItemDetail_Equip oItemDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
                EquipItem equip = ItemManager.Instance.GetEquip((int) equipInfo.m_oItemBase.m_dwItemID);
                if ((oItemDetail != null) && (equip != null))
                {
                    return (oItemDetail.m_btStarlvl >= Instance.MaxStarupLevel);
                }
            }
            return false;
        }

        /// <summary>
        /// Computes one equip's fight power on the shared FightPowerCalculator, which is reset
        /// first, so a later call replaces these totals. It adds the six base stats scaled by the
        /// boost percentage, then random, config, star and gem attributes. It takes the
        /// calculator's total and then adds the power of each linked skill.
        /// </summary>
        public static int GetEquipFightPower(CItemData equipInfo)
        {
            if (equipInfo == null)
            {
                return 0;
            }
            FightPowerCalculator.Instance.Reset();
            ItemDetail_Equip oItemDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
            EquipItem equip = ItemManager.Instance.GetEquip((int) equipInfo.m_oItemBase.m_dwItemID);
            if ((equip != null) && (oItemDetail != null))
            {
                int num = 0;
                // At boost level 0, no boost row is read and the scale stays 0, so the base stats
                // are added unchanged.
                if (oItemDetail.m_btBoostLvl != 0)
                {
                    DataBoost dataByBoostLv = DataBoostManager.Instance.GetDataByBoostLv(oItemDetail.m_btBoostLvl);
                    if (dataByBoostLv != null)
                    {
                        num = dataByBoostLv.BoostAttr;
                    }
                }
                // The boost scale is an integer percentage and the division truncates. For
                // example, Attack 200 with BoostAttr 15 gives 200 + 3000/100 = 230.
                FightPowerCalculator.Instance.AddAttack(equip.Equip.Attack + ((num * equip.Equip.Attack) / 100));
                FightPowerCalculator.Instance.AddDefence(equip.Equip.Defense + ((num * equip.Equip.Defense) / 100));
                FightPowerCalculator.Instance.AddMaxHp(equip.Equip.MaxHP + ((num * equip.Equip.MaxHP) / 100));
                FightPowerCalculator.Instance.AddBreak(equip.Equip.Destroy + ((num * equip.Equip.Destroy) / 100));
                FightPowerCalculator.Instance.AddHit(equip.Equip.Hit + ((num * equip.Equip.Hit) / 100));
                FightPowerCalculator.Instance.AddDodge(equip.Equip.Dodge + ((num * equip.Equip.Dodge) / 100));
            }
            if (oItemDetail != null)
            {
                foreach (Attr attr in oItemDetail.m_oVecRandAttr)
                {
                    FightPowerCalculator.Instance.AddAttr((int) attr.m_dwAttrValue, (Game.Msg.eAttrType) attr.m_btAttrType);
                }
            }
            // Config attributes are added at their table values, with no boost scaling.
            EquipItem equip2 = ItemManager.Instance.GetEquip((int) equipInfo.m_oItemBase.m_dwItemID);
            if (equip2 != null)
            {
                for (int i = 0; i < equip2.Equip.Attr.Count; i++)
                {
                    FightPowerCalculator.Instance.AddAttr(equip2.Equip.Attr[i], equip2.Equip.AttrValue[i]);
                }
            }
            int btStarlvl = (oItemDetail != null) ? oItemDetail.m_btStarlvl : 0;
            List<DataStarupattr> starUpAttr = (equip != null) ? StarUpAttrManager.Instance.GetStarUpAttr(equip.Equip.StarUpAttr) : null;
            if (starUpAttr != null)
            {
                foreach (DataStarupattr attr2 in starUpAttr)
                {
                    if (btStarlvl >= attr2.AppearStar)
                    {
                        // A star attribute counts once the star level reaches AppearStar, as
                        // InitValue + star level * UpValue. Only positive totals are added. For
                        // example, InitValue 10, UpValue 5 and star 4 give 30.
                        int num4 = attr2.InitValue + (btStarlvl * attr2.UpValue);
                        if (num4 > 0)
                        {
                            FightPowerCalculator.Instance.AddAttr(attr2.AttrType, num4);
                        }
                    }
                }
            }
            // Each gem id's config attributes are added in full. Ids with no gem config are
            // skipped.
            if (oItemDetail != null)
            foreach (uint num5 in oItemDetail.m_oVecGemID)
            {
                GemItem gem = ItemManager.Instance.GetGem((int) num5);
                if (gem != null)
                {
                    for (int j = 0; j < gem.Gem.Attr.Count; j++)
                    {
                        FightPowerCalculator.Instance.AddAttr(gem.Gem.Attr[j], gem.Gem.AttrValue[j]);
                    }
                }
            }
            int fightPower = FightPowerCalculator.Instance.GetFightPower();
            // AddSkill is a ';'-separated list of skill ids. Both "0" and an empty string mean no
            // skills. Convert.ToInt32 throws FormatException for any piece that is not an integer,
            // including an empty piece.
            if (((equip != null) && (equip.Equip.AddSkill != "0")) && !string.IsNullOrEmpty(equip.Equip.AddSkill))
            {
                string[] strArray = equip.Equip.AddSkill.Split(new char[] { ';' });
                foreach (string str in strArray)
                {
                    int skillId = Convert.ToInt32(str);
                    if (skillId != 0)
                    {
                        // The level-1 active skill's power is used when that skill exists, and the
                        // passive skill is tried only as a fallback. This power is added after
                        // GetFightPower, outside the calculator.
                        Skill skill = SkillManager.Instance.GetSkill(skillId, 1);
                        if (skill != null)
                        {
                            fightPower += skill.Data.Power;
                        }
                        else
                        {
                            PassiveSkill skill2 = SkillManager.Instance.GetPassiveSkill(skillId, 1);
                            if (skill2 != null)
                            {
                                fightPower += skill2.Data.Power;
                            }
                        }
                    }
                }
            }
            return fightPower;
        }

        /// <summary>
        /// Same calculation as the one-argument overload, but it can preview one step ahead:
        /// bBoostAdd prices boost level + 1 and bStarUpAdd uses star level + 1. Unlike that
        /// overload, the boost row is looked up even at level 0. So boost level 0 with bBoostAdd
        /// true reads row 1.
        /// </summary>
        public static int GetEquipFightPower(CItemData equipInfo, bool bBoostAdd, bool bStarUpAdd)
        {
            if (equipInfo == null)
            {
                return 0;
            }
            FightPowerCalculator.Instance.Reset();
            ItemDetail_Equip oItemDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
            EquipItem equip = ItemManager.Instance.GetEquip((int) equipInfo.m_oItemBase.m_dwItemID);
            if ((equip != null) && (oItemDetail != null))
            {
                int num = 0;
                byte iRealBoostLv = oItemDetail.m_btBoostLvl;
                if (bBoostAdd)
                {
                    // The byte cast wraps, so boost level 255 plus 1 becomes 0.
                    iRealBoostLv = (byte) (iRealBoostLv + 1);
                }
                DataBoost dataByBoostLv = DataBoostManager.Instance.GetDataByBoostLv(iRealBoostLv);
                if (dataByBoostLv != null)
                {
                    num = dataByBoostLv.BoostAttr;
                }
                FightPowerCalculator.Instance.AddAttack(equip.Equip.Attack + ((num * equip.Equip.Attack) / 100));
                FightPowerCalculator.Instance.AddDefence(equip.Equip.Defense + ((num * equip.Equip.Defense) / 100));
                FightPowerCalculator.Instance.AddMaxHp(equip.Equip.MaxHP + ((num * equip.Equip.MaxHP) / 100));
                FightPowerCalculator.Instance.AddBreak(equip.Equip.Destroy + ((num * equip.Equip.Destroy) / 100));
                FightPowerCalculator.Instance.AddHit(equip.Equip.Hit + ((num * equip.Equip.Hit) / 100));
                FightPowerCalculator.Instance.AddDodge(equip.Equip.Dodge + ((num * equip.Equip.Dodge) / 100));
            }
            if (oItemDetail != null)
            {
                foreach (Attr attr in oItemDetail.m_oVecRandAttr)
                {
                    FightPowerCalculator.Instance.AddAttr((int) attr.m_dwAttrValue, (Game.Msg.eAttrType) attr.m_btAttrType);
                }
            }
            EquipItem equip2 = ItemManager.Instance.GetEquip((int) equipInfo.m_oItemBase.m_dwItemID);
            if (equip2 != null)
            {
                for (int i = 0; i < equip2.Equip.Attr.Count; i++)
                {
                    FightPowerCalculator.Instance.AddAttr(equip2.Equip.Attr[i], equip2.Equip.AttrValue[i]);
                }
            }
            int btStarlvl = (oItemDetail != null) ? oItemDetail.m_btStarlvl : 0;
            if (bStarUpAdd)
            {
                // A star level of 8 with bStarUpAdd becomes 9. Attributes whose AppearStar is 9
                // then start to count, and the others grow by one more UpValue.
                btStarlvl++;
            }
            List<DataStarupattr> starUpAttr = (equip != null) ? StarUpAttrManager.Instance.GetStarUpAttr(equip.Equip.StarUpAttr) : null;
            if (starUpAttr != null)
            {
                foreach (DataStarupattr attr2 in starUpAttr)
                {
                    if (btStarlvl >= attr2.AppearStar)
                    {
                        int num5 = attr2.InitValue + (btStarlvl * attr2.UpValue);
                        if (num5 > 0)
                        {
                            FightPowerCalculator.Instance.AddAttr(attr2.AttrType, num5);
                        }
                    }
                }
            }
            if (oItemDetail != null)
            foreach (uint num6 in oItemDetail.m_oVecGemID)
            {
                GemItem gem = ItemManager.Instance.GetGem((int) num6);
                if (gem != null)
                {
                    for (int j = 0; j < gem.Gem.Attr.Count; j++)
                    {
                        FightPowerCalculator.Instance.AddAttr(gem.Gem.Attr[j], gem.Gem.AttrValue[j]);
                    }
                }
            }
            int fightPower = FightPowerCalculator.Instance.GetFightPower();
            if (((equip != null) && (equip.Equip.AddSkill != "0")) && !string.IsNullOrEmpty(equip.Equip.AddSkill))
            {
                string[] strArray = equip.Equip.AddSkill.Split(new char[] { ';' });
                foreach (string str in strArray)
                {
                    int skillId = Convert.ToInt32(str);
                    if (skillId != 0)
                    {
                        Skill skill = SkillManager.Instance.GetSkill(skillId, 1);
                        if (skill != null)
                        {
                            fightPower += skill.Data.Power;
                        }
                        else
                        {
                            PassiveSkill skill2 = SkillManager.Instance.GetPassiveSkill(skillId, 1);
                            if (skill2 != null)
                            {
                                fightPower += skill2.Data.Power;
                            }
                        }
                    }
                }
            }
            return fightPower;
        }

        /// <summary>
        /// Formats TipManager's gem fight power for this item into the localized gem fight power
        /// text.
        /// </summary>
        public string GetEquipGemFightPower(CItemData itemData) =>
            string.Format(LocalString.Instance.Get("Equip_Gem_FightPower"), TipManager.GetEquipGemFightPower(itemData));

        /// <summary>
        /// Values stored in m_PrevEquipOp. Single and ten-times boost and star-up are told apart,
        /// because ShowMsgResult and Update act on the difference.
        /// </summary>
        public enum EquipOpEnum
        {
            Boost,
            Boost10,
            StarUp,
            StarUp10,
            GemOp
        }

        // Equip slot indexes, in the order of ClientConstant.EquipTypeName.
        public enum EquipWhere
        {
            /// <summary>
            /// Values 0 to 5 are the six slots scanned by Get6PartBoostLevel, GetEquipNumBySetID
            /// and GetAllEquipBoostEffect.
            /// </summary>
            Weapon = 0,
            Armour = 1,
            shoe = 2,
            neck = 3,
            ring = 4,
            belt = 5
        }
    }
}
