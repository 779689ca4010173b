/*
 * Builds and drives the phone joystick dialog. Init gathers the four skill sprites, cooldown bars
 * and icons into arrays and starts in mode 1. RegisterEvent binds each control to its handler, and
 * RefreshAll sets visibility from map type, level and manager state. Each frame while visible and
 * prepared, Update fills the skill and item cooldown bars and applies level gates. In mode 3 only,
 * it also advances the marriage exp timer and the three ability cooldown bars. The public refresh
 * and button methods let other code update single parts or fire the handlers a touch would.
 */
using Core;
using App.Configuration;
using D;
using Catalog;
using App.Tiles;
using Gameplay;
using Platform;
using Flags;
using Localization;
using a;
using UnityEngine;
using System;
using System.Linq;
using Game.UI.UICommon;

namespace Game.UI
{
    public partial class DlgJoyStick2Phone : DlgBase<DlgJoyStick2Phone, DlgJoyStick2PhoneBehaviour>, IDlgJoyStick2Dynamic, IDlgDynamic
    {
        /// <summary>
        /// Levels at which Update shows the arena button and the auto-fight checkbox.
        /// </summary>
        private const int ArenaOpenLevel = 19;
        private const int AutoFightOpenLevel = 3;
        /// <summary>
        /// Length in seconds of the exp period Update starts when status moves from 1 to 2.
        /// </summary>
        private const int ExpBonusDuration = 1200;

        /// <summary>
        /// Index i of these three arrays belongs to skill slot i + 1. Slot 0, the attack, uses its
        /// own sprite and texture.
        /// </summary>
        private IXUISprite[] _SkillButtons = new IXUISprite[4];
        private IXUIProgress[] _SkillCD = new IXUIProgress[4];
        private IXUIPicture[] _SkillIcon = new IXUIPicture[4];
        /// <summary>
        /// Start time (Time.time) of each marriage ability's cooldown, 0 when idle. Indexes 0, 1
        /// and 2 are Context.First, FirstAlias and Second.
        /// </summary>
        private float[] _Current_Stamp = new float[3];
        /// <summary>
        /// RefreshModeGroups fills this in mode 3 with either the couple or the guest bars,
        /// together with the matching cooldown totals in seconds.
        /// </summary>
        private IXUIProgress[] _pProgressBar = new IXUIProgress[3];
        private int[] _skillCDTimeTotal = new int[3];
        /// <summary>
        /// Mode chosen through SetOpacity. Values 1 and 2 pick button groups and 3 the marriage
        /// group; only 3 enables the cooldown and exp logic in Update.
        /// </summary>
        private int _nFunctionFlag = 1;

        public override string fileName
        {
            get { return StringTable.ResourceString2753(); }
        }

        public override void Init()
        {
#region 主冒险
            _SkillButtons[0] = getBehaviour().m_Sprite_skill1;
            _SkillButtons[1] = getBehaviour().m_Sprite_skill2;
            _SkillButtons[2] = getBehaviour().m_Sprite_skill3;
            _SkillButtons[3] = getBehaviour().m_Sprite_skill4;

            _SkillCD[0] = getBehaviour().m_ProgressBar_CD1;
            _SkillCD[1] = getBehaviour().m_ProgressBar_CD2;
            _SkillCD[2] = getBehaviour().m_ProgressBar_CD3;
            _SkillCD[3] = getBehaviour().m_ProgressBar_CD4;

            _SkillIcon[0] = getBehaviour().m_Texture_skill1;
            _SkillIcon[1] = getBehaviour().m_Texture_skill2;
            _SkillIcon[2] = getBehaviour().m_Texture_skill3;
            _SkillIcon[3] = getBehaviour().m_Texture_skill4;

            // Bars are reset to 0 and flashes stopped before SetOpacity applies the starting mode,
            // so the dialog opens with no stale cooldown display.
            getBehaviour().m_Sprite_attack.StopFlash();
            getBehaviour().m_Sprite_item.StopFlash();
            getBehaviour().m_ProgressBar_item.value = 0.0f;
            for (int i = 0; i < 4; ++i)
            {
                _SkillButtons[i].StopFlash();
                _SkillCD[i].value = 0.0f;
            }

            SetOpacity(_nFunctionFlag);

            getBehaviour().m_Button_FriendMessage.SetVisible(false);
#endregion
        }

        public override int layer
        {
            get
            {
                return 3;
            }
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
#region 主冒险
            getBehaviour().m_Sprite_attack.RegisterSpritePressEventHandler(OnPress_Attack);
            getBehaviour().m_Sprite_skill1.RegisterSpritePressEventHandler(OnPress_Skill1);
            getBehaviour().m_Sprite_skill2.RegisterSpritePressEventHandler(OnPress_Skill2);
            getBehaviour().m_Sprite_skill3.RegisterSpritePressEventHandler(OnPress_Skill3);
            getBehaviour().m_Sprite_skill4.RegisterSpritePressEventHandler(OnPress_Skill4);
            // The background sprites are bound to the same press handlers as the buttons on top of
            // them, so pressing either one casts the slot.
            getBehaviour().m_Sprite_BG_0.RegisterSpritePressEventHandler(OnPress_Attack);
            getBehaviour().m_Sprite_BG_1.RegisterSpritePressEventHandler(OnPress_Skill1);
            getBehaviour().m_Sprite_BG_2.RegisterSpritePressEventHandler(OnPress_Skill2);
            getBehaviour().m_Sprite_BG_3.RegisterSpritePressEventHandler(OnPress_Skill3);
            getBehaviour().m_Sprite_BG_4.RegisterSpritePressEventHandler(OnPress_Skill4);
            getBehaviour().m_Sprite_item.RegisterSpritePressEventHandler(OnPress_Item);
            getBehaviour().m_Checkbox_Auto.RegisterOnCheckEventHandler(OnCheck_JoyStickAuto);
            getBehaviour().m_Checkbox_PKMode.RegisterOnCheckEventHandler(OnCheck_PKMode);
            getBehaviour().m_Button_NPC.RegisterClickEventHandler(OnClick_NPC);
            getBehaviour().m_Button_Ok.RegisterClickEventHandler(OnClick_OK);
            getBehaviour().m_Button_Award.RegisterClickEventHandler(OnClick_Award);
            getBehaviour().m_Button_Activity.RegisterClickEventHandler(OnClick_Activity);
            getBehaviour().m_Button_Mail.RegisterClickEventHandler(OnClick_Mail);
            getBehaviour().m_Button_Ship.RegisterClickEventHandler(OnClick_Ship);
            getBehaviour().m_Button_Auction.RegisterClickEventHandler(OnClick_Auction);
            getBehaviour().m_Button_FAQ.RegisterClickEventHandler(OnClick_FAQ);
            getBehaviour().m_Checkbox_PKMap.RegisterOnClickEventHandler(OnCheck_PKMap);
            getBehaviour().m_Label_Time.RegisterFinishTimingEventHandler(OnFinish_Time);
            getBehaviour().m_Button_Arena.RegisterClickEventHandler(OnClick_Arena);
            getBehaviour().m_Button_Ranklist.RegisterClickEventHandler(OnClick_Ranklist);
            getBehaviour().m_Button_AFK.RegisterClickEventHandler(OnClick_AFK);
			getBehaviour().m_Button_Strength.RegisterClickEventHandler(OnClick_Strength);
            getBehaviour().m_Button_AFKExit.RegisterClickEventHandler(OnClick_QuitAFK);
            getBehaviour().m_Button_Ride.RegisterClickEventHandler(OnClick_Rekking_Refresh);
            getBehaviour().m_Button_FriendMessage.RegisterClickEventHandler(OnClick_FriendMsgSend);
			
			getBehaviour().m_Button_ShopSale.RegisterClickEventHandler(OnClick_ShopEverydaySale);

            getBehaviour().m_Button_GuildBattle.RegisterClickEventHandler(OnClick_GuildBattle);
            getBehaviour().m_Button_GuildBattleWeekend.RegisterClickEventHandler(OnClick_GuildBattleWeekjend);

            getBehaviour().m_Button_Zodiac.RegisterClickEventHandler(OnClick_ZodiacEnter);

            getBehaviour().m_Button_Friend.RegisterClickEventHandler(OnClick_Friend);

            getBehaviour().m_Button_DF.RegisterClickEventHandler(OnClick_DF);

            //显示功能
            getBehaviour().m_Checkbox_Function.RegisterOnCheckEventHandler(OnCheck_Function);

#endregion


#region 结婚
            // Couple buttons A, B, C and guest buttons A2, B2, C2 are all registered here;
            // RefreshModeGroups decides which group is visible.
            getBehaviour().m_Button_A.RegisterClickEventHandler(OnClick_A);
            getBehaviour().m_Button_B.RegisterClickEventHandler(OnClick_B);
            getBehaviour().m_Button_C.RegisterClickEventHandler(OnClick_C);

			getBehaviour().m_Button_A2.RegisterClickEventHandler (OnClick_A2);
			getBehaviour().m_Button_B2.RegisterClickEventHandler (OnClick_B2);
			getBehaviour().m_Button_C2.RegisterClickEventHandler (OnClick_C2);
#endregion
        }

        /// <summary>
        /// Order matters here. Refresh and RefreshShipButton set the mail and ship buttons before
        /// the map-type chain, so branches that hide them win. Map types 1000 and below, 1005, 1007
        /// and 1008 match no branch and keep whatever visibility the controls already had.
        /// </summary>
        protected override void RefreshAll()
        {
            RefreshSkills();
            RefreshRestoreItem();

            getBehaviour().m_Checkbox_PKMode.bChecked = !GameContext.Instance.IsPKMode;
            Refresh();
            RefreshShipButton();
            RefreshShipAnimation();
            AwardManager.Instance().RefreshAwardState();
            RefreshAwardNum();
            RefreshActivityNum();
            RefreshRideButton();
            RefreshRideTime();

            getBehaviour().m_Flash_skillXP.SetVisible(false);
			RefreshGuildBattleWeekendButton();
		// 不是主冒险时，关闭无主冒险相关UI
		if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() > 1000 && DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() < 1004)
			{
				// Map types 1001 to 1003 hide all of these controls and flashes.
				getBehaviour().m_Button_AFK.SetVisible(false);
                getBehaviour().m_Button_Activity.SetVisible(false);
                getBehaviour().m_Button_ShopSale.SetVisible(false);
                getBehaviour().m_Button_Award.SetVisible(false);
                getBehaviour().m_Button_Mail.SetVisible(false);
                getBehaviour().m_Button_FAQ.SetVisible(false);
                getBehaviour().m_Button_Ship.SetVisible(false);
                getBehaviour().m_Checkbox_Auto.SetVisible(false);
                getBehaviour().m_Checkbox_PKMap.SetVisible(false);
                getBehaviour().m_Checkbox_PKMode.SetVisible(false);
                getBehaviour().m_Flash_skill1.SetVisible(false);
                getBehaviour().m_Flash_skill2.SetVisible(false);
                getBehaviour().m_Flash_skill3.SetVisible(false);
                getBehaviour().m_Flash_skill4.SetVisible(false);
                getBehaviour().m_Flash_item.SetVisible(false);
                getBehaviour().m_Flash_attack.SetVisible(false);
			}
			else if(DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() == 1004)
			{
				// Type 1004 differs from the block above only in keeping the attack flash.
				getBehaviour().m_Button_AFK.SetVisible(false);
				getBehaviour().m_Button_Activity.SetVisible(false);
				getBehaviour().m_Button_ShopSale.SetVisible(false);
				getBehaviour().m_Button_Award.SetVisible(false);
				getBehaviour().m_Button_Mail.SetVisible(false);
				getBehaviour().m_Button_FAQ.SetVisible(false);
				getBehaviour().m_Button_Ship.SetVisible(false);
				getBehaviour().m_Checkbox_Auto.SetVisible(false);
				getBehaviour().m_Checkbox_PKMap.SetVisible(false);
				getBehaviour().m_Checkbox_PKMode.SetVisible(false);
				getBehaviour().m_Flash_skill1.SetVisible(false);
				getBehaviour().m_Flash_skill2.SetVisible(false);
				getBehaviour().m_Flash_skill3.SetVisible(false);
				getBehaviour().m_Flash_skill4.SetVisible(false);
				getBehaviour().m_Flash_item.SetVisible(false);
				getBehaviour().m_Flash_attack.SetVisible(true);
			}
            else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() == 1006)
            {
                // Type 1006 also shows the four skill flashes. 1009 adds the item flash, and 1010
                // and 1011 further show the activity and shop sale buttons.
                getBehaviour().m_Button_AFK.SetVisible(false);
                getBehaviour().m_Button_Activity.SetVisible(false);
                getBehaviour().m_Button_ShopSale.SetVisible(false);
                getBehaviour().m_Button_Award.SetVisible(false);
                getBehaviour().m_Button_Mail.SetVisible(false);
                getBehaviour().m_Button_FAQ.SetVisible(false);
                getBehaviour().m_Button_Ship.SetVisible(false);
                getBehaviour().m_Checkbox_Auto.SetVisible(false);
                getBehaviour().m_Checkbox_PKMap.SetVisible(false);
                getBehaviour().m_Checkbox_PKMode.SetVisible(false);
                getBehaviour().m_Flash_skill1.SetVisible(true);
                getBehaviour().m_Flash_skill2.SetVisible(true);
                getBehaviour().m_Flash_skill3.SetVisible(true);
                getBehaviour().m_Flash_skill4.SetVisible(true);
                getBehaviour().m_Flash_item.SetVisible(false);
                getBehaviour().m_Flash_attack.SetVisible(true);
            }
            else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() == 1009)
            {
                getBehaviour().m_Button_AFK.SetVisible(false);
                getBehaviour().m_Button_Activity.SetVisible(false);
                getBehaviour().m_Button_ShopSale.SetVisible(false);
                getBehaviour().m_Button_Award.SetVisible(false);
                getBehaviour().m_Button_Mail.SetVisible(false);
                getBehaviour().m_Button_FAQ.SetVisible(false);
                getBehaviour().m_Button_Ship.SetVisible(false);
                getBehaviour().m_Checkbox_Auto.SetVisible(false);
                getBehaviour().m_Checkbox_PKMap.SetVisible(false);
                getBehaviour().m_Checkbox_PKMode.SetVisible(false);
                getBehaviour().m_Flash_skill1.SetVisible(true);
                getBehaviour().m_Flash_skill2.SetVisible(true);
                getBehaviour().m_Flash_skill3.SetVisible(true);
                getBehaviour().m_Flash_skill4.SetVisible(true);
                getBehaviour().m_Flash_item.SetVisible(true);
                getBehaviour().m_Flash_attack.SetVisible(true);
            }
            else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() == 1010)
            {
                getBehaviour().m_Button_AFK.SetVisible(false);
                getBehaviour().m_Button_Activity.SetVisible(true);
                getBehaviour().m_Button_ShopSale.SetVisible(true);
                getBehaviour().m_Button_Award.SetVisible(false);
                getBehaviour().m_Button_Mail.SetVisible(false);
                getBehaviour().m_Button_FAQ.SetVisible(false);
                getBehaviour().m_Button_Ship.SetVisible(false);
                getBehaviour().m_Checkbox_Auto.SetVisible(false);
                getBehaviour().m_Checkbox_PKMap.SetVisible(false);
                getBehaviour().m_Checkbox_PKMode.SetVisible(false);
                getBehaviour().m_Flash_skill1.SetVisible(true);
                getBehaviour().m_Flash_skill2.SetVisible(true);
                getBehaviour().m_Flash_skill3.SetVisible(true);
                getBehaviour().m_Flash_skill4.SetVisible(true);
                getBehaviour().m_Flash_item.SetVisible(true);
                getBehaviour().m_Flash_attack.SetVisible(true);
            }
            else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() == 1011)
            {
                getBehaviour().m_Button_AFK.SetVisible(false);
                getBehaviour().m_Button_Activity.SetVisible(true);
                getBehaviour().m_Button_ShopSale.SetVisible(true);
                getBehaviour().m_Button_Award.SetVisible(false);
                getBehaviour().m_Button_Mail.SetVisible(false);
                getBehaviour().m_Button_FAQ.SetVisible(false);
                getBehaviour().m_Button_Ship.SetVisible(false);
                getBehaviour().m_Checkbox_Auto.SetVisible(false);
                getBehaviour().m_Checkbox_PKMap.SetVisible(false);
                getBehaviour().m_Checkbox_PKMode.SetVisible(false);
                getBehaviour().m_Flash_skill1.SetVisible(true);
                getBehaviour().m_Flash_skill2.SetVisible(true);
                getBehaviour().m_Flash_skill3.SetVisible(true);
                getBehaviour().m_Flash_skill4.SetVisible(true);
                getBehaviour().m_Flash_item.SetVisible(true);
                getBehaviour().m_Flash_attack.SetVisible(true);
            }
            else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() >= 1012 && DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() < 1013)
            {
                // Type 1012 additionally shows the auto checkbox.
                getBehaviour().m_Button_AFK.SetVisible(false);
                getBehaviour().m_Button_Activity.SetVisible(true);
                getBehaviour().m_Button_ShopSale.SetVisible(true);
                getBehaviour().m_Button_Award.SetVisible(false);
                getBehaviour().m_Button_Mail.SetVisible(false);
                getBehaviour().m_Button_FAQ.SetVisible(false);
                getBehaviour().m_Button_Ship.SetVisible(false);
                getBehaviour().m_Checkbox_Auto.SetVisible(true);
                getBehaviour().m_Checkbox_PKMap.SetVisible(false);
                getBehaviour().m_Checkbox_PKMode.SetVisible(false);
                getBehaviour().m_Flash_skill1.SetVisible(true);
                getBehaviour().m_Flash_skill2.SetVisible(true);
                getBehaviour().m_Flash_skill3.SetVisible(true);
                getBehaviour().m_Flash_skill4.SetVisible(true);
                getBehaviour().m_Flash_item.SetVisible(true);
                getBehaviour().m_Flash_attack.SetVisible(true);
            }
            else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().GetMapType() >= 1013 )
            {
                // From 1013 the PK controls, award, FAQ and AFK come back. Mail and ship are not
                // touched here, so they keep the state set earlier in this method.
                getBehaviour().m_Button_AFK.SetVisible(true);
                getBehaviour().m_Button_Activity.SetVisible(true);
                getBehaviour().m_Button_ShopSale.SetVisible(true);
                getBehaviour().m_Button_Award.SetVisible(true);
                getBehaviour().m_Button_FAQ.SetVisible(true);
                getBehaviour().m_Checkbox_Auto.SetVisible(true);
                getBehaviour().m_Checkbox_PKMap.SetVisible(true);
                getBehaviour().m_Checkbox_PKMode.SetVisible(true);
                getBehaviour().m_Flash_skill1.SetVisible(true);
                getBehaviour().m_Flash_skill2.SetVisible(true);
                getBehaviour().m_Flash_skill3.SetVisible(true);
                getBehaviour().m_Flash_skill4.SetVisible(true);
                getBehaviour().m_Flash_item.SetVisible(true);
                getBehaviour().m_Flash_attack.SetVisible(true);
            }

             // The AFK button's final state in this method comes from the joystick dynamic dialog,
             // overriding the chain above. Update later also applies the level-20 gate.
             getBehaviour().m_Button_AFK.SetVisible(DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().IsButtonAFKVisible());
            getBehaviour().m_Button_AFKExit.SetVisible(DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().IsButtonAFKExitVisible()); 
            getBehaviour().m_Button_DF.SetVisible(GameContext.Instance.Level >= 13);
            getBehaviour().m_Button_Zodiac.SetVisible(GameContext.Instance.Level >= 50);
            // The function group always starts folded after a full refresh.
            getBehaviour().m_Checkbox_Function.bChecked = false;
            getBehaviour().m_Group_Function.SetVisible(false);
        }

        public override void Update()
        {
            // Nothing below runs until the dialog is both visible and prepared.
            if (!IsVisible() || !Prepared)
                return;

            for (int i = 0; i < 4; ++i)
            {
                TimedTile skill = global::App.Tiles.SkillManager.Instance().GetSkill(i + 1);
                if (null == skill)
                    continue;

                // The bar shows the remaining fraction; for example, RemainingTime 3 of an Opacity
                // of 10 gives 0.3. A zero Opacity or no remaining time leaves the bar at 0, which
                // also avoids dividing by zero.
                _SkillCD[i].value = 0.0f;
                if (skill.Opacity() > 0.0f && skill.RemainingTime() > 0.0f)
                    _SkillCD[i].value = skill.RemainingTime() / skill.Opacity();
            }

            Catalog.ItemData restoreItem = global::Catalog.ItemManager.Instance().Find(UserConfig.Instance.RestoreItemId);
            if (null != restoreItem)
            {
                // The item's max cooldown is multiplied by 0.001 before dividing. For example,
                // GetMaxCD 5000 with 2.5 remaining from GetItemCD gives 0.5.
                getBehaviour().m_ProgressBar_item.value = 0.0f;
                float fItemCD = PlayerData2.Instance().GetItemCD((int)UserConfig.Instance.RestoreItemId);
                if (restoreItem.Source().GetMaxCD() > 0.0f && fItemCD > 0.0f)
                    getBehaviour().m_ProgressBar_item.value = fItemCD / (restoreItem.Source().GetMaxCD() * 0.001f);
            }

            // The item sprite is disabled at a count of 0; OnPress_Item does no count check of its
            // own.
            int nItemCount = PlayerData2.Instance().GetItemCount((int)UserConfig.Instance.RestoreItemId);
            getBehaviour().m_Sprite_item.SetEnable(nItemCount > 0);
            getBehaviour().m_Item_Count.SetText(nItemCount.ToString());

            // SetVisible is only called when the current state differs from the wanted one.
            if (GameContext.Instance.Level >= AutoFightOpenLevel)
            {
                if (!getBehaviour().m_Checkbox_Auto.IsVisible())
                    getBehaviour().m_Checkbox_Auto.SetVisible(true);
            }
            else if (getBehaviour().m_Checkbox_Auto.IsVisible())
            {
                getBehaviour().m_Checkbox_Auto.SetVisible(false);
            }

            // From level 20 the AFK button is shown only if the joystick dynamic dialog also
            // allows it; below 20 it is hidden regardless.
            if (GameContext.Instance.Level >= 20)
            {
                if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.TryGetInstance().IsButtonAFKVisible() && !getBehaviour().m_Button_AFK.IsVisible())
                    getBehaviour().m_Button_AFK.SetVisible(true);
            }
            else if (getBehaviour().m_Button_AFK.IsVisible())
            {
                getBehaviour().m_Button_AFK.SetVisible(false);
            }

            getBehaviour().m_Button_Arena.SetVisible(GameContext.Instance.Level >= ArenaOpenLevel);
            // The auto checkbox mirrors AutoFightManager every frame, so a toggle that does not
            // change the manager's state is undone here.
            getBehaviour().m_Checkbox_Auto.bChecked = AutoFightManager.Instance().CurState();

            // The PK map box is cleared while the PK list is open and set while the radar is open.
            // The radar check runs second, so it wins if both are visible.
            if (DlgPKList.singleton.IsVisible())
                getBehaviour().m_Checkbox_PKMap.bChecked = false;

            if (DlgDynamicBase<DlgMinimapRadarDynamic, IDlgMinimapRadarDynamic>.TryGetInstance().IsVisible())
                getBehaviour().m_Checkbox_PKMap.bChecked = true;

            // The attention badge follows isNewIn, which OnClick_ShopEverydaySale resets.
            if (GrailNetwork.Instance().isNewIn && !getBehaviour().m_Group_ShopSaleAttention.IsVisible())
                getBehaviour().m_Group_ShopSaleAttention.SetVisible(true);
            else if (!GrailNetwork.Instance().isNewIn && getBehaviour().m_Group_ShopSaleAttention.IsVisible())
                getBehaviour().m_Group_ShopSaleAttention.SetVisible(false);

            int nRewardNum = AwardManager.GetRewardNum();
            getBehaviour().m_Label_AwardNum_Reward.SetText(nRewardNum.ToString());
            // The label text is always updated, but the badge's visibility changes only while
            // group 2 is showing.
            if (getBehaviour().m_Group_2.IsVisible())
                getBehaviour().m_Group_AwardNum_Reward.SetVisible(nRewardNum > 0);

            // Everything below applies to mode 3 only.
            if (_nFunctionFlag != 3)
                return;

            // GetExpDeadLine holds the start time of the current period, with 0 meaning none, so
            // elapsed is now minus that value. Once elapsed reaches the duration the period ends.
            // If status was 1, it becomes 2 and a new ExpBonusDuration period of 1200 seconds
            // starts from now.
            if (MarriageManager.Instance().GetExpDeadLine() > 0.0f)
            {
                ushort nDuration = MarriageManager.Instance().GetExpDurationTime();
                float fElapsed = Time.time - MarriageManager.Instance().GetExpDeadLine();
                if (fElapsed >= nDuration)
                {
                    MarriageManager.Instance().SetExpDeadLine(0.0f);
                    getBehaviour().m_Label_ExpTime.SetText(StringTable.ResourceString2175());

                    if (MarriageManager.Instance().GetExpStatus() == 1)
                    {
                        MarriageManager.Instance().SetExpStatus(2);
                        MarriageManager.Instance().SetExpDeadLine(Time.time);
                        MarriageManager.Instance().SetExpDurationTime(ExpBonusDuration);
                    }
                }
                else
                {
                    // Remaining seconds are truncated and split into minutes and seconds. For
                    // example, a duration of 600 with 125.4 elapsed gives 474, shown as 7 and 54.
                    int nRemainSeconds = (int)(nDuration - fElapsed);
                    string strExpTime = string.Format(StringTable.ResourceString2738(), nRemainSeconds / 60, nRemainSeconds % 60);
                    getBehaviour().m_Label_ExpTime.SetText(strExpTime);
                }
            }
            else
            {
                getBehaviour().m_Label_ExpTime.SetText(StringTable.ResourceString2175());
            }

            // Status 1 and any status other than 2 use the same title string.
            if (MarriageManager.Instance().GetExpStatus() == 1)
                getBehaviour().m_Label_ExpTitle.SetText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2739()));
            else if (MarriageManager.Instance().GetExpStatus() == 2)
                getBehaviour().m_Label_ExpTitle.SetText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2740()));
            else
                getBehaviour().m_Label_ExpTitle.SetText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2739()));

            string strExp = string.Format(StringTable.ResourceString2166(), MarriageManager.Instance().GetAccExp(), ClientState.GetInstance().GetScale());
            getBehaviour().m_Label_EXP.SetText(strExp);

            // The fill is the accumulated exp over the ClientState total, capped at 1. For
            // example, 750 of 500 shows a full bar while the label still prints 750 and 500.
            float fExpRate = (float)MarriageManager.Instance().GetAccExp() / ClientState.GetInstance().GetScale();
            if (fExpRate > 1.0f)
                fExpRate = 1.0f;
            getBehaviour().m_ProgressBar_EXP.value = fExpRate;

            // A bar shows only while its total is positive and its stamp is set, and it drains
            // from 1 toward 0. When the period ends the stamp is cleared, so isCDTimer lets the
            // ability be used again.
            for (int i = 0; i < 3; ++i)
            {
                if (_skillCDTimeTotal[i] > 0 && _Current_Stamp[i] > 0.0f)
                {
                    _pProgressBar[i].SetVisible(true);
                    float fPassed = Time.time - _Current_Stamp[i];
                    if (fPassed >= _skillCDTimeTotal[i])
                    {
                        _Current_Stamp[i] = 0.0f;
                        _pProgressBar[i].value = 0.0f;
                    }
                    else
                    {
                        float fRate = fPassed / _skillCDTimeTotal[i];
                        if (fRate > 1.0f)
                            fRate = 1.0f;
                        _pProgressBar[i].value = 1.0f - fRate;
                    }
                }
                else
                {
                    _pProgressBar[i].SetVisible(false);
                    _pProgressBar[i].value = 0.0f;
                }
            }

            // In mode 3 these are forced hidden every frame, so showing them from elsewhere lasts
            // at most one frame.
            if (DlgTaskRoute.singleton.IsVisible())
                DlgTaskRoute.singleton.SetVisible(false);

            if (getBehaviour().m_Flash_item.IsVisible())
                getBehaviour().m_Flash_item.SetVisible(false);

            if (getBehaviour().m_Checkbox_Function.IsVisible())
                getBehaviour().m_Checkbox_Function.SetVisible(false);

            if (DlgNoviceHelp.singleton.IsVisible())
                DlgNoviceHelp.singleton.SetVisible(false);
        }

        public void RefreshSkills()
        {
            if (!Prepared)
                return;

            // The attack sprite and texture are shown only when slot 0 holds a skill, and the icon
            // comes from that skill's data.
            TimedTile attackSkill = global::App.Tiles.SkillManager.Instance().GetSkill(0);
            getBehaviour().m_Sprite_attack.SetVisible(null != attackSkill);
            getBehaviour().m_Texture_attack.SetVisible(null != attackSkill);
            if (null != attackSkill && null != attackSkill.Coordinates)
                getBehaviour().m_Texture_attack.SetTexture(attackSkill.Coordinates().GetData().GetIcon());

            // Each of a slot's three controls is shown only when GetSkill returns a skill for slot
            // i + 1.
            for (int i = 0; i < 4; ++i)
            {
                TimedTile skill = global::App.Tiles.SkillManager.Instance().GetSkill(i + 1);
                _SkillCD[i].SetVisible(null != skill);
                _SkillButtons[i].SetVisible(null != skill);
                _SkillIcon[i].SetVisible(null != skill);
                if (null != skill && null != skill.Coordinates)
                    _SkillIcon[i].SetTexture(skill.Coordinates().GetData().GetIcon());
            }
        }

        public void RefreshRestoreItem()
        {
            if (!Prepared)
                return;

            // Sets the item icon from the catalog entry for RestoreItemId; an unknown id leaves
            // the previous texture.
            Catalog.ItemData restoreItem = global::Catalog.ItemManager.Instance().Find(UserConfig.Instance.RestoreItemId);
            if (null != restoreItem)
                getBehaviour().m_Texture_item.SetTexture(restoreItem.Source().GetIconPath());
        }

        public void Refresh()
        {
            if (!Prepared || !IsVisible())
                return;

            // Only shows or hides the mail button. This method is distinct from base.Refresh,
            // which SetOpacity calls.
            getBehaviour().m_Button_Mail.SetVisible(MailManager.Instance.IsMailOpen);
        }

        public void RefreshShipAnimation()
        {
            // Unlike the other refreshes, this one still runs while hidden unless the line number
            // equals Rating.First. With a live ship in use, the named clip plays if the button is
            // active and the clip is not already playing. Otherwise the animation is disabled
            // while the button is active.
            if (!Prepared || (!IsVisible() && ShipManager.Instance().GetLineNum() == Models.Rating.First))
                return;

            Animation shipAnimation = getBehaviour().m_Button_Ship.gameObject.animation;
            if (ShipManager.Instance().IsUsedLiveShip())
            {
                if (null != shipAnimation)
                {
                    if (!shipAnimation.enabled)
                        shipAnimation.enabled = true;

                    if (getBehaviour().m_Button_Ship.gameObject.active && !shipAnimation.IsPlaying(StringTable.ResourceString2741()))
                        shipAnimation.Play(StringTable.ResourceString2741());
                }
            }
            else if (null != shipAnimation && getBehaviour().m_Button_Ship.gameObject.active)
            {
                shipAnimation.enabled = false;
            }
        }

        public void RefreshShipButton()
        {
            if (!Prepared || !IsVisible())
                return;

            // The ship button is hidden when GetLineNum equals Rating.First.
            getBehaviour().m_Button_Ship.SetVisible(ShipManager.Instance().GetLineNum() != Models.Rating.First);
        }

        public void SetFadeTime(TimeSpan remainTime)
        {
            if (!Prepared || !IsVisible())
                return;

            // A positive remaining time shows the label and sets its time; zero or negative hides
            // it. OnFinish_Time hides the label when its own countdown finishes.
            if (remainTime.TotalSeconds > 0)
            {
                if (!getBehaviour().m_Label_Time.IsVisible())
                    getBehaviour().m_Label_Time.SetVisible(true);

                getBehaviour().m_Label_Time.SetTime(remainTime);
            }
            else
            {
                getBehaviour().m_Label_Time.SetVisible(false);
            }
        }

        public void RefreshAwardNum()
        {
            if (!Prepared || !IsVisible())
                return;

            int nAwardCount = AwardManager.Instance().AwardCount;
            Animation awardAnimation = getBehaviour().m_Group_AwardAttention.gameObject.animation;
            // A count above 0 shows the badge and number and starts the attention animation if it
            // is idle. At 0 the animation is stopped and both are hidden.
            if (nAwardCount > 0)
            {
                getBehaviour().m_Group_AwardAttention.SetVisible(true);
                getBehaviour().m_Group_AwardNum.SetVisible(true);
                getBehaviour().m_Label_AwardNum.SetText(nAwardCount.ToString());

                if (null != awardAnimation && !awardAnimation.isPlaying)
                    awardAnimation.Play();
            }
            else
            {
                if (null != awardAnimation && awardAnimation.isPlaying)
                    awardAnimation.Stop();

                getBehaviour().m_Group_AwardNum.SetVisible(false);
                getBehaviour().m_Group_AwardAttention.SetVisible(false);
            }
        }

        public void RefreshActivityNum()
        {
            if (!Prepared || !IsVisible())
                return;

            int nActivityCount = ActivityManager.Instance().GetActivityNum();
            Animation activityAnimation = getBehaviour().m_Group_ActivityAttention.gameObject.animation;
            // Same pattern as RefreshAwardNum, except the label text is also cleared at 0.
            if (nActivityCount > 0)
            {
                getBehaviour().m_Label_ActivityNum.SetText(nActivityCount.ToString());
                getBehaviour().m_Group_ActivityAttention.SetVisible(true);

                if (null != activityAnimation && !activityAnimation.isPlaying)
                    activityAnimation.Play();
            }
            else
            {
                getBehaviour().m_Label_ActivityNum.SetText(string.Empty);

                if (null != activityAnimation && activityAnimation.isPlaying)
                    activityAnimation.Stop();

                getBehaviour().m_Group_ActivityAttention.SetVisible(false);
            }
        }

        public void RefreshRideButton()
        {
            if (!Prepared || !IsVisible())
                return;

            // Shown only when GetNumber is exactly 1.
            getBehaviour().m_Button_Ride.SetVisible(RideManager.Instance().GetNumber() == 1);
        }

        public void RefreshRideTime()
        {
            if (!Prepared || !IsVisible())
                return;

            if (RideManager.Instance().GetRideTime() > 0f)
            {
                TimeSpan rideCD = TimeSpan.FromSeconds((double)RideManager.Instance().GetRideTime());
                // Minutes round up if any whole second is left over. For example, 90 seconds gives
                // 1 + 1 = 2, 120 gives 2, and 60.5 gives 1 because Seconds is 0.
                int nMinutes = (int)rideCD.TotalMinutes + (rideCD.Seconds > 0 ? 1 : 0);
                getBehaviour().m_Label_RideCD.SetText(string.Format(StringTable.ResourceString57(), nMinutes, NetworkManager.Instance.GetText(StringTable.ResourceString2742())));
                return;
            }

            // With no ride time the label is cleared.
            getBehaviour().m_Label_RideCD.SetText(string.Empty);
        }

        public void RefreshGuildBattleWeekendButton()
        {
            if (!Prepared || !IsVisible())
                return;

            getBehaviour().m_Button_GuildBattleWeekend.SetVisible(GuildBattleManager.singleton.CanShowGW());
        }

        public void ShowFriendMessageButton()
        {
            // Unlike most members here, this skips the Prepared and visibility checks.
            getBehaviour().m_Button_FriendMessage.SetVisible(true);
        }

        public void CollapseFunctionGroup()
        {
            if (!Prepared || !IsVisible())
                return;

            // Folds the function group the way RefreshAll does, without the fold animation
            // OnCheck_Function plays.
            getBehaviour().m_Group_Function.SetVisible(false);
            getBehaviour().m_Checkbox_Function.bChecked = false;
        }

        public void ShowButtonD()
        {
            if (!IsVisible() || !Prepared)
                return;

            // These entry points route external input to the handlers. In mode 1 they cast a slot,
            // passing false as isPressed so the release path runs. In modes 2 and 3 they call a
            // click handler with a null button: OK or NPC for the D pair, ranklist or auction for
            // the E pair. ShowButtonF only acts in mode 1.
            if (_nFunctionFlag == 1)
                OnPress_Attack(false);
            else
                OnClick_OK(null);
        }

        public void HideButtonD()
        {
            if (!IsVisible() || !Prepared)
                return;

            if (_nFunctionFlag == 1)
                OnPress_Skill1(false);
            else
                OnClick_NPC(null);
        }

        public void ShowButtonE()
        {
            if (!IsVisible() || !Prepared)
                return;

            if (_nFunctionFlag == 1)
                OnPress_Skill2(false);
            else
                OnClick_Ranklist(null);
        }

        public void HideButtonE()
        {
            if (!IsVisible() || !Prepared)
                return;

            if (_nFunctionFlag == 1)
                OnPress_Skill3(false);
            else
                OnClick_Auction(null);
        }

        public void ShowButtonF()
        {
            if (IsVisible() && Prepared && _nFunctionFlag == 1)
                OnPress_Skill4(false);
        }

        public void ToggleAutoFight()
        {
            // The box is flipped first, so OnCheck_JoyStickAuto sees the new state. This only acts
            // in mode 1.
            if (IsVisible() && Prepared && _nFunctionFlag == 1)
            {
                getBehaviour().m_Checkbox_Auto.bChecked = !getBehaviour().m_Checkbox_Auto.bChecked;
                OnCheck_JoyStickAuto(getBehaviour().m_Checkbox_Auto);
            }
        }

        public void UseItem()
        {
            // Works in any mode, unlike the skill entry points.
            if (IsVisible() && Prepared)
                OnPress_Item(false);
        }

        public void TogglePKMap()
        {
            if (IsVisible() && Prepared)
            {
                // Flips the box and runs OnCheck_PKMap with it, which may set the box back if the
                // PK list does not open.
                getBehaviour().m_Checkbox_PKMap.bChecked = !getBehaviour().m_Checkbox_PKMap.bChecked;
                OnCheck_PKMap(getBehaviour().m_Checkbox_PKMap);
            }
        }
    }
}
