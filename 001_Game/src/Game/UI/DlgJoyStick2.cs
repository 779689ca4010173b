/*
 * Drives the main control panel. Init caches the four skill sprites, cooldown bars and icon
 * pictures from the widget behaviour returned by base.ShowDpad(), and RegisterEvent wires every
 * widget to a handler. OnShow runs the small refresh methods, then sets visibility from a stage
 * value and the player's level. Update runs every frame while the panel is prepared and visible:
 * it fills cooldown bars and the restore item count and, in style 3, the marriage experience timer
 * and three button cooldowns. m_JoyStickStyle is shared state: OnRefresh picks the visible group
 * from it, the external trigger methods route to skills only in style 1, and the marriage buttons
 * keep cooldowns only in style 3.
 */
using System;
using Game.UI.UICommon;
using UnityEngine;
using App.Tiles;
using App.Configuration;
using App.Gameplay;
using Catalog;
using Core;
using Flags;
using Gameplay;
using Localization;
using Models;
using Platform;

namespace Game.UI
{
	public class DlgJoyStick2 : DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>, IDlgJoyStick2Dynamic, IDlgDynamic
	{
		/// <summary>
		/// Level from which Update shows the arena button. Below it the button is hidden every
		/// frame.
		/// </summary>
		private const int ArenaOpenLevel = 19;
		/// <summary>
		/// Level from which Update shows the auto-fight checkbox every frame. Below it the checkbox
		/// is hidden, which overrides whatever OnShow set.
		/// </summary>
		private const int AutoFightOpenLevel = 3;
		/// <summary>
		/// Duration handed to the second marriage experience phase when the first one expires.
		/// Update compares it against Time.time differences, so 1200 counts down from 20 minutes 0
		/// seconds.
		/// </summary>
		private const int MarryExpIntervalTime = 1200;

		public override string fileName
		{
			get
			{
				return StringTable.CachedString2633();
			}
		}
	
		/// <summary>
		/// Arrays index 0..3 hold skill slots 1..4; slot 0, the basic attack, has its own widgets.
		/// RefreshSkills and Update index these arrays, so Init must run first. Every flash is
		/// stopped and every bar zeroed so no stale cooldown shows before the first Update.
		/// </summary>
		override public void Init()
		{
			//初始化图标
			m_IconSprites[0] = base.GetBehaviour().m_Sprite_skill1;
			m_IconSprites[1] = base.GetBehaviour().m_Sprite_skill2;
			m_IconSprites[2] = base.GetBehaviour().m_Sprite_skill3;
			m_IconSprites[3] = base.GetBehaviour().m_Sprite_skill4;
			
			m_IconProgressBars[0] = base.GetBehaviour().m_ProgressBar_CD1;
			m_IconProgressBars[1] = base.GetBehaviour().m_ProgressBar_CD2;
			m_IconProgressBars[2] = base.GetBehaviour().m_ProgressBar_CD3;
			m_IconProgressBars[3] = base.GetBehaviour().m_ProgressBar_CD4;
			
			m_IconPictures[0] = base.GetBehaviour().m_Texture_skill1;
			m_IconPictures[1] = base.GetBehaviour().m_Texture_skill2;
			m_IconPictures[2] = base.GetBehaviour().m_Texture_skill3;
			m_IconPictures[3] = base.GetBehaviour().m_Texture_skill4;

			base.GetBehaviour().m_Sprite_attack.StopFlash();
			base.GetBehaviour().m_Sprite_item.StopFlash();
			base.GetBehaviour().m_ProgressBar_item.value = 0.0f;
			for (int i = 0; i < 4; i++)
			{
				m_IconSprites[i].StopFlash();
				m_IconProgressBars[i].value = 0.0f;
			}

			// Reapplies the current style, 1 unless SetStyle changed it, so the right group is
			// visible from the start.
			SetStyle(m_JoyStickStyle);

			// Stays hidden until ShowFriendMessageButton shows it. Its own click handler hides it again.
			base.GetBehaviour().m_Button_FriendMessage.SetVisible(false);
		}

		public override int layer
		{
			get { return 3; }
		}
		
		public override void Reset()
		{
		}
		
		/// <summary>
		/// The icon sprite and its background sprite share one handler, so a press on either casts
		/// the same slot: attack and BG_0 cast slot 0, and skill1..skill4 with BG_1..BG_4 cast
		/// slots 1..4.
		/// </summary>
		public override void RegisterEvent()
		{
			base.GetBehaviour().m_Sprite_attack.RegisterSpritePressEventHandler (SkillPressEventHandler1);

			base.GetBehaviour().m_Sprite_skill1.RegisterSpritePressEventHandler (SkillPressEventHandler2);
			base.GetBehaviour().m_Sprite_skill2.RegisterSpritePressEventHandler (SkillPressEventHandler3);
			base.GetBehaviour().m_Sprite_skill3.RegisterSpritePressEventHandler (SkillPressEventHandler4);
			base.GetBehaviour().m_Sprite_skill4.RegisterSpritePressEventHandler (SkillPressEventHandler5);

			base.GetBehaviour().m_Sprite_BG_0.RegisterSpritePressEventHandler (SkillPressEventHandler1);
			base.GetBehaviour().m_Sprite_BG_1.RegisterSpritePressEventHandler (SkillPressEventHandler2);
			base.GetBehaviour().m_Sprite_BG_2.RegisterSpritePressEventHandler (SkillPressEventHandler3);
			base.GetBehaviour().m_Sprite_BG_3.RegisterSpritePressEventHandler (SkillPressEventHandler4);
			base.GetBehaviour().m_Sprite_BG_4.RegisterSpritePressEventHandler (SkillPressEventHandler5);

			base.GetBehaviour().m_Sprite_item.RegisterSpritePressEventHandler (ItemPressEventHandler);
			base.GetBehaviour().m_Checkbox_Auto.RegisterOnCheckEventHandler (AutoFightEventHandler);
			base.GetBehaviour().m_Checkbox_PKMode.RegisterOnCheckEventHandler (PKCheckboxClickEventHandler);
			base.GetBehaviour().m_Button_NPC.RegisterClickEventHandler (NpcButtonClickEventHandler);
			base.GetBehaviour().m_Button_Ok.RegisterClickEventHandler (OkButtonClickEventHandler);
			base.GetBehaviour().m_Button_Award.RegisterClickEventHandler (AwardButtonClickEventHandler);
			base.GetBehaviour().m_Button_Activity.RegisterClickEventHandler (ActivityButtonClickEventHandler);
			base.GetBehaviour().m_Button_Mail.RegisterClickEventHandler (MailButtonClickEventHandler);
			base.GetBehaviour().m_Button_Ship.RegisterClickEventHandler (ShipButtonClickEventHandler);
			base.GetBehaviour().m_Button_Auction.RegisterClickEventHandler (AuctionButtonClickEventHandler);
			base.GetBehaviour().m_Button_FAQ.RegisterClickEventHandler (FAQButtonClickEventHandler);
				
			// PKMap listens to the click event rather than the check event. The time label calls
			// KillLabelTime when its countdown finishes.
			base.GetBehaviour().m_Checkbox_PKMap.RegisterOnClickEventHandler(PKListClickEventHandler);
			base.GetBehaviour().m_Label_Time.RegisterFinishTimingEventHandler(KillLabelTime);
			base.GetBehaviour().m_Button_Arena.RegisterClickEventHandler (ArenaButtonClickEventHandler);
			base.GetBehaviour().m_Button_Ranklist.RegisterClickEventHandler (RanklistButtonClickEventHandler);
			base.GetBehaviour().m_Button_AFK.RegisterClickEventHandler (AFKButtonClickEventHandler);
			base.GetBehaviour().m_Button_Strength.RegisterClickEventHandler (StrengthButtonClickEventHandler);
			base.GetBehaviour().m_Button_AFKExit.RegisterClickEventHandler (AFKExitButtonClickEventHandler);
			base.GetBehaviour().m_Button_Ride.RegisterClickEventHandler (RideButtonClickEventHandler);
			base.GetBehaviour().m_Button_FriendMessage.RegisterClickEventHandler(FriendMessageButtonClickEventHandler);
			base.GetBehaviour().m_Button_ShopSale.RegisterClickEventHandler(ShopSaleButtonClickEventHandler);
			base.GetBehaviour().m_Button_GuildBattle.RegisterClickEventHandler(GuildBattleButtonClickEventHandler);
			base.GetBehaviour().m_Button_GuildBattleWeekend.RegisterClickEventHandler(GuildBattleWeekendButtonClickEventHandler);
			base.GetBehaviour().m_Button_Zodiac.RegisterClickEventHandler(ZodiacButtonClickEventHandler);
			base.GetBehaviour().m_Button_Friend.RegisterClickEventHandler(FriendButtonClickEventHandler);
			base.GetBehaviour().m_Button_DF.RegisterClickEventHandler(DemonFallButtonClickEventHandler);
			base.GetBehaviour().m_Checkbox_Function.RegisterOnCheckEventHandler(FunctionEventHandler);

			// A/B/C sit in the couple group and A2/B2/C2 in the guest group. A and A2 share
			// Context.First, B and B2 FirstAlias, C and C2 Second, so both groups drive the same
			// three cooldown slots.
			base.GetBehaviour().m_Button_A.RegisterClickEventHandler(HyacinthCouple);
			base.GetBehaviour().m_Button_B.RegisterClickEventHandler(HyacinthGuest);
			base.GetBehaviour().m_Button_C.RegisterClickEventHandler(HyacinthBoyCouple);
			base.GetBehaviour().m_Button_A2.RegisterClickEventHandler(HyacinthGuestCouple);
			base.GetBehaviour().m_Button_B2.RegisterClickEventHandler(HyacinthGuestGuest);
			base.GetBehaviour().m_Button_C2.RegisterClickEventHandler(HyacinthGuestBoy);
		}

		/// <summary>
		/// Runs each partial refresh so every indicator matches manager state before the
		/// stage-based visibility below overrides some of them. Most of these methods return early
		/// unless Prepared and IsVisible are both true.
		/// </summary>
		protected override void OnShow()
		{
			RefreshSkills();

			RefreshRestoreItem();

			// The PK checkbox shows the inverse of GetSortOrder. OnRefresh derives it the same
			// way, and PKCheckboxClickEventHandler sends the inverse of the check state back.
			base.GetBehaviour().m_Checkbox_PKMode.bChecked = !GameContext.GetInstance().GetSortOrder();

			Refresh();
			RefreshShipButton();

			RefreshShipAnimation();

			AwardManager.Instance().RefreshAwardState();
			RefreshAwardNum();
			RefreshActivityNum();

			RefreshRideButton();
			RefreshRideTime();

			base.GetBehaviour().m_Flash_skillXP.SetVisible(false);

			RefreshGuildBattleWeekendButton();

			// The dynamic dialog's nStickRadius (the novice-help step from SetStatus) picks a profile. Above 1000 and below 1004,
			// all optional widgets hide. 1004 adds the attack flash, 1006 the four skill flashes
			// and 1009 the item flash. 1010 and 1011 add Activity and ShopSale, 1012 up to but not
			// including 1013 adds the auto checkbox, and 1013 or above shows the rest. Values such
			// as 1005, 1007, 1008, or anything up to 1000, match no branch and leave visibility as
			// it was.
			if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius > 1000 && DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius < 1004)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(false);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(false);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(false);
				base.GetBehaviour().m_Flash_skill2.SetVisible(false);
				base.GetBehaviour().m_Flash_skill3.SetVisible(false);
				base.GetBehaviour().m_Flash_skill4.SetVisible(false);
				base.GetBehaviour().m_Flash_item.SetVisible(false);
				base.GetBehaviour().m_Flash_attack.SetVisible(false);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius == 1004)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(false);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(false);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(false);
				base.GetBehaviour().m_Flash_skill2.SetVisible(false);
				base.GetBehaviour().m_Flash_skill3.SetVisible(false);
				base.GetBehaviour().m_Flash_skill4.SetVisible(false);
				base.GetBehaviour().m_Flash_item.SetVisible(false);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius == 1006)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(false);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(false);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(true);
				base.GetBehaviour().m_Flash_skill2.SetVisible(true);
				base.GetBehaviour().m_Flash_skill3.SetVisible(true);
				base.GetBehaviour().m_Flash_skill4.SetVisible(true);
				base.GetBehaviour().m_Flash_item.SetVisible(false);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius == 1009)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(false);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(false);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(true);
				base.GetBehaviour().m_Flash_skill2.SetVisible(true);
				base.GetBehaviour().m_Flash_skill3.SetVisible(true);
				base.GetBehaviour().m_Flash_skill4.SetVisible(true);
				base.GetBehaviour().m_Flash_item.SetVisible(true);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius == 1010)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(true);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(true);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(true);
				base.GetBehaviour().m_Flash_skill2.SetVisible(true);
				base.GetBehaviour().m_Flash_skill3.SetVisible(true);
				base.GetBehaviour().m_Flash_skill4.SetVisible(true);
				base.GetBehaviour().m_Flash_item.SetVisible(true);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius == 1011)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(true);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(true);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(true);
				base.GetBehaviour().m_Flash_skill2.SetVisible(true);
				base.GetBehaviour().m_Flash_skill3.SetVisible(true);
				base.GetBehaviour().m_Flash_skill4.SetVisible(true);
				base.GetBehaviour().m_Flash_item.SetVisible(true);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius >= 1012 && DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius < 1013)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(false);
				base.GetBehaviour().m_Button_Activity.SetVisible(true);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(true);
				base.GetBehaviour().m_Button_Award.SetVisible(false);
				base.GetBehaviour().m_Button_Mail.SetVisible(false);
				base.GetBehaviour().m_Button_FAQ.SetVisible(false);
				base.GetBehaviour().m_Button_Ship.SetVisible(false);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(true);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(false);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(false);
				base.GetBehaviour().m_Flash_skill1.SetVisible(true);
				base.GetBehaviour().m_Flash_skill2.SetVisible(true);
				base.GetBehaviour().m_Flash_skill3.SetVisible(true);
				base.GetBehaviour().m_Flash_skill4.SetVisible(true);
				base.GetBehaviour().m_Flash_item.SetVisible(true);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}
			else if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.nStickRadius >= 1013)
			{
				base.GetBehaviour().m_Button_AFK.SetVisible(true);
				base.GetBehaviour().m_Button_Activity.SetVisible(true);
				base.GetBehaviour().m_Button_ShopSale.SetVisible(true);
				base.GetBehaviour().m_Button_Award.SetVisible(true);
				base.GetBehaviour().m_Button_FAQ.SetVisible(true);
				base.GetBehaviour().m_Checkbox_Auto.SetVisible(true);
				base.GetBehaviour().m_Checkbox_PKMap.SetVisible(true);
				base.GetBehaviour().m_Checkbox_PKMode.SetVisible(true);
				base.GetBehaviour().m_Flash_skill1.SetVisible(true);
				base.GetBehaviour().m_Flash_skill2.SetVisible(true);
				base.GetBehaviour().m_Flash_skill3.SetVisible(true);
				base.GetBehaviour().m_Flash_skill4.SetVisible(true);
				base.GetBehaviour().m_Flash_item.SetVisible(true);
				base.GetBehaviour().m_Flash_attack.SetVisible(true);
			}

			// Whatever a branch set, AFK visibility finally follows bForceRound and AFK-exit
			// visibility follows bPickTarget (the two flags of SetFlags).
			base.GetBehaviour().m_Button_AFK.SetVisible(DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.bForceRound);
			base.GetBehaviour().m_Button_AFKExit.SetVisible(DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.bPickTarget);

			// Demon fall opens at level 13 and zodiac at 50. OnRefresh repeats the zodiac check,
			// and repeats the demon-fall check in style 2.
			base.GetBehaviour().m_Button_DF.SetVisible(GameContext.GetInstance().GetLevel() >= 13);

			base.GetBehaviour().m_Button_Zodiac.SetVisible(GameContext.GetInstance().GetLevel() >= 50);

			// The function group always starts collapsed with its toggle unchecked when the panel
			// shows.
			base.GetBehaviour().m_Checkbox_Function.bChecked = false;
			base.GetBehaviour().m_Group_Function.SetVisible(false);
		}
	
		// 刷新效果
		public void SetStyle(int style)
		{
			// OnRefresh is the override that reads the stored style to switch groups.
			m_JoyStickStyle = style;
			base.Refresh();
		}

		/// <summary>
		/// Interface entry point that forwards to SetStyle, so callers holding
		/// IDlgJoyStick2Dynamic change the style the same way.
		/// </summary>
		void IDlgJoyStick2Dynamic.SetOpacity(int style)
		{
			SetStyle(style);
		}
		
		#region Refresh UI

		//刷新技能 数据
		public void RefreshSkills()
		{
			// Slot 0 feeds the attack button; slots 1..4 feed array index 0..3. An empty slot
			// hides its sprite, bar and picture together. The texture is set only when the skill
			// also has Coordinates, so a skill without them shows its widgets with the previous
			// texture.
			if (!Prepared)
				return;

			TimedTile skill = global::App.Tiles.SkillManager.Instance().GetSkillInSlot (0);

			base.GetBehaviour().m_Sprite_attack.SetVisible(skill != null);
			base.GetBehaviour().m_Texture_attack.SetVisible(skill != null);
			if (skill != null && skill.Coordinates() != null) {
				base.GetBehaviour().m_Texture_attack.SetTexture(skill.Coordinates().GetData().GetIcon());
			}
		
			for (int i = 0; i < 4; ++i) 
			{
				skill = global::App.Tiles.SkillManager.Instance().GetSkillInSlot (i + 1);
				m_IconProgressBars[i].SetVisible(skill != null);
				m_IconSprites[i].SetVisible(skill != null);
				m_IconPictures [i].SetVisible (skill != null);
				if (skill != null && skill.Coordinates() != null) 
				{
					m_IconPictures [i].SetTexture (skill.Coordinates ().GetData ().GetIcon());
				}
			}
		}

		public void RefreshRestoreItem()
		{
			// The item icon comes from the restore item id in UserConfig. If ItemManager finds
			// nothing, the previous texture stays.
			if (!Prepared)
				return;

			ItemData item = global::Catalog.ItemManager.Instance().Find(UserConfig.Instance.RestoreItemId);
			if (null != item)
			{
				base.GetBehaviour().m_Texture_item.SetTexture(item.Source().GetIconPath());
			}
		}

		override public void Update()
		{
			// A hidden or unprepared panel skips all per-frame work. The style 3 timers store
			// Time.time stamps, so elapsed time is still counted correctly once the panel shows
			// again.
			if(!IsVisible() || !Prepared)
				return;

			//更新技能
			for (int i = 0; i < 4; ++i)
			{
				TimedTile skill = global::App.Tiles.SkillManager.Instance().GetSkillInSlot(i + 1);
				if (null != skill)
				{
					// The bar resets to zero each frame and is filled only while both the
					// remaining time and Opacity are positive. This also keeps the division away
					// from a zero divisor.
					m_IconProgressBars[i].value = 0.0f;
					if (skill.Opacity() > 0 && skill.RemainingTime() > 0)
					{
						m_IconProgressBars[i].value = skill.RemainingTime()/skill.Opacity();
					}
				}
			}
			
			ItemData item = global::Catalog.ItemManager.Instance().Find(UserConfig.Instance.RestoreItemId);
			if(null != item)
			{
				base.GetBehaviour().m_ProgressBar_item.value = 0.0f;
				// GetMaxCD is scaled by 0.001 to compare in seconds with the remaining time. For
				// example, a max of 5000 with 2.5 remaining gives 2.5 / 5 = 0.5.
				float time = PlayerData2.Instance().GetCooldownRemaining((int)UserConfig.Instance.RestoreItemId);
				if(item.Source().GetMaxCD() > 0 && time > 0)
				{
					base.GetBehaviour().m_ProgressBar_item.value = time/ (item.Source().GetMaxCD() * 0.001f);
				}
			}

			//更新物品
			int itemCount = 0;
			// The count is by item definition id. At zero the item button is disabled but still
			// shows "0".
			itemCount = PlayerData2.Instance().CountItemsByDefinition((int)UserConfig.Instance.RestoreItemId);

			base.GetBehaviour().m_Sprite_item.SetEnable(itemCount > 0);
			base.GetBehaviour().m_Item_Count.SetText(itemCount.ToString());

			//自动打怪
			if(PlayerRole.Instance.Level >= AutoFightOpenLevel)
			{
				if (!base.GetBehaviour().m_Checkbox_Auto.IsVisible())
					base.GetBehaviour().m_Checkbox_Auto.SetVisible(true);
			}
			else
			{
				if (base.GetBehaviour().m_Checkbox_Auto.IsVisible())
					base.GetBehaviour().m_Checkbox_Auto.SetVisible(false);
			}
			//离线经验
			if(GameContext.GetInstance().GetLevel() >= 20)
			{
				if (DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.bForceRound && !base.GetBehaviour().m_Button_AFK.IsVisible())
					base.GetBehaviour().m_Button_AFK.SetVisible(true);
			}
			else
			{
				if (base.GetBehaviour().m_Button_AFK.IsVisible())
					base.GetBehaviour().m_Button_AFK.SetVisible(false);
			}
			
			base.GetBehaviour().m_Button_Arena.SetVisible(GameContext.GetInstance().GetLevel() >= ArenaOpenLevel);
			
			// Mirrors AutoFightManager every frame, so a start or stop made elsewhere shows on the
			// next frame.
			base.GetBehaviour().m_Checkbox_Auto.bChecked = AutoFightManager.Instance().CurState();
			// PKMap is forced unchecked while the PK list is open and checked while the radar is
			// visible. If both are visible, the radar check runs last and wins.
			if(DlgBase<DlgPKList, DlgPKListBehaviour>.singleton.IsVisible())
			{
				base.GetBehaviour().m_Checkbox_PKMap.bChecked = false;
			}
	
			if(DlgDynamicBase<DlgMinimapRadarDynamic, IDlgMinimapRadarDynamic>.Instance.IsVisible())
			{
				base.GetBehaviour().m_Checkbox_PKMap.bChecked = true;
			}

			//限时特卖
			if (GrailNetwork.GetNetworkClient().CanShow() && !base.GetBehaviour().m_Group_ShopSaleAttention.IsVisible())
			{
				base.GetBehaviour().m_Group_ShopSaleAttention.SetVisible(true);
			}
			else if (!GrailNetwork.GetNetworkClient().CanShow() && base.GetBehaviour().m_Group_ShopSaleAttention.IsVisible())
			{
				base.GetBehaviour().m_Group_ShopSaleAttention.SetVisible(false);
			}
			
			// The award badge in group 2 is shown or hidden only while m_Group_2 is visible. In
			// other styles it keeps its last state.
			int num = AwardManager.GetFinishedCount();
			base.GetBehaviour().m_Label_AwardNum_Reward.SetText(num.ToString());
				
			if(base.GetBehaviour().m_Group_2.IsVisible())
				base.GetBehaviour().m_Group_AwardNum_Reward.SetVisible(num>0);


			// Style 3 only: runs the experience phase countdown, shows accumulated experience and
			// the three button cooldowns, and keeps several other panels shut each frame.
			if (m_JoyStickStyle == 3) {
				//update exp
				if(global::a.MarriageManager.Instance().GetExpDeadLine()>0.0f)
				{
					ushort irest = global::a.MarriageManager.Instance().GetExpDurationTime();
					float fCurTime = Time.time - global::a.MarriageManager.Instance().GetExpDeadLine();
					// When elapsed time reaches the duration, the timer clears. If status was 1,
					// it moves to 2 and a MarryExpIntervalTime phase starts at once; a status 2
					// expiry just stops. For example, with a duration of 600 started at 100, at
					// time 700 the phase ends.
					if(fCurTime>= irest){ //过期了
						global::a.MarriageManager.Instance().SetExpDeadLine(0.0f);
						base.GetBehaviour().m_Label_ExpTime.SetText(StringTable.CachedString2175());
						if(global::a.MarriageManager.Instance().GetExpStatus()== 1){
							global::a.MarriageManager.Instance().SetExpStatus(2);
							global::a.MarriageManager.Instance().SetExpDeadLine(Time.time);
							global::a.MarriageManager.Instance().SetExpDurationTime(MarryExpIntervalTime);
						}
					}
					else{
						// Remaining seconds are truncated to int and split into minutes and
						// seconds. For example, 725.4 seconds left gives 12 and 5.
						int iLeftTime = (int)(irest - fCurTime);
						int minute = iLeftTime / 60;
						int second = iLeftTime % 60;
						string szTime = string.Format(StringTable.CachedString2634(), minute,second);
						base.GetBehaviour().m_Label_ExpTime.SetText(szTime);
					}
				}
				else
				{
					base.GetBehaviour().m_Label_ExpTime.SetText(StringTable.CachedString2175());
				}

				// Status 1 and any status other than 2 share one title. Only status 2 has its own.
				if (global::a.MarriageManager.Instance().GetExpStatus() == 1) {
					base.GetBehaviour().m_Label_ExpTitle.SetText( TextLocalizer.Instance().GetText(StringTable.CachedString2635()));
				} else if (global::a.MarriageManager.Instance().GetExpStatus() == 2) {
					base.GetBehaviour().m_Label_ExpTitle.SetText( TextLocalizer.Instance().GetText(StringTable.CachedString2636()));
				} else {
					base.GetBehaviour().m_Label_ExpTitle.SetText(TextLocalizer.Instance().GetText(StringTable.CachedString2635()));//debug set to normal value
				}

				string szExp = string.Format (StringTable.CachedString2166(), global::a.MarriageManager.Instance().GetAccExp(), ClientState.GetInstance().GetScale ());
				base.GetBehaviour().m_Label_EXP.SetText(szExp);
				// The fill ratio is accumulated experience over GetScale, capped at 1, so 150 of
				// 100 shows a full bar.
				float fPercent = global::a.MarriageManager.Instance().GetAccExp() / (float)ClientState.GetInstance().GetScale ();
				if (fPercent > 1.0f) {
					fPercent = 1.0f;
				}
				base.GetBehaviour().m_ProgressBar_EXP.value = fPercent;
				//update progress
				for (int i = 0; i < 3; ++i) {
					if (m_CloseInfo [i] > 0 && m_CloseTime [i] > 0.0f) {
						m_DateProgressBar [i].SetVisible (true);
						float fTime = Time.time - m_CloseTime [i];
						if (fTime >= m_CloseInfo [i]) {
							m_CloseTime [i] = 0.0f;
							m_DateProgressBar [i].value = 0.0f;
						} else {
							float fValue = (float)fTime / m_CloseInfo[i];
							if (fValue > 1.0f) {
								fValue = 1.0f;
							}
							m_DateProgressBar [i].value = 1.0f - fValue;
						}
					} else {
						m_DateProgressBar [i].SetVisible (false);
						m_DateProgressBar [i].value = 0.0f;
					}
				}
			
				// These hides run every frame, so the task route, novice help, item flash and
				// function toggle cannot stay up while style 3 is active.
				if (DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.IsVisible ())
				{
					DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.SetVisible (false);
				}

				if (base.GetBehaviour ().m_Flash_item.IsVisible ())
					base.GetBehaviour ().m_Flash_item.SetVisible (false);

				if (base.GetBehaviour ().m_Checkbox_Function.IsVisible ())
					base.GetBehaviour ().m_Checkbox_Function.SetVisible (false);
			
				if (DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton.IsVisible ()) {
					DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton.SetVisible (false);
				}
			}


		}

		//刷新bottom状态
		protected override void OnRefresh()
		{
			// Style 1 shows group 1, style 2 shows group 2, and style 3 shows the marriage group.
			// In styles 1 and 2 the task route shows only when the instance id is not zero.
			base.GetBehaviour().m_Button_Zodiac.SetVisible(GameContext.GetInstance().GetLevel() >= 50);

			if (m_JoyStickStyle == 1)
			{
				base.GetBehaviour().m_Group_1.SetVisible(true);
				base.GetBehaviour().m_Group_2.SetVisible(false);
				base.GetBehaviour().m_Group_Marry.SetVisible(false);

				DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.SetVisible(PlayerContext.Instance().GetInstanceId() != 0);

				base.GetBehaviour().m_Checkbox_Function.SetVisible(true);
			}
			else if (m_JoyStickStyle == 2)
			{
				base.GetBehaviour().m_Group_1.SetVisible(false);
				base.GetBehaviour().m_Group_2.SetVisible(true);
				base.GetBehaviour().m_Group_Marry.SetVisible(false);

				base.GetBehaviour().m_Button_DF.SetVisible(GameContext.GetInstance().GetLevel() >= 13);
				DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.SetVisible(PlayerContext.Instance().GetInstanceId() != 0);

				base.GetBehaviour().m_Checkbox_Function.SetVisible(true);
			}
			else if (m_JoyStickStyle == 3)
			{
				base.GetBehaviour().m_Group_1.SetVisible(false);
				base.GetBehaviour().m_Group_2.SetVisible(false);
				base.GetBehaviour().m_Group_Marry.SetVisible(true);

				// The player is on the couple side when their id equals either the wedding sponsor
				// or the wife. DanceBoxCallback repeats this test to choose the cost.
				if (global::a.MarriageManager.Instance().GetWeddingSponsor() == GameContext.GetInstance().GetId() ||
				    global::a.MarriageManager.Instance().GetWeddingWife() == GameContext.GetInstance().GetId())
				{
					base.GetBehaviour().m_Group_Couple.SetVisible(true);
					base.GetBehaviour().m_Group_Guest.SetVisible(false);

					// Binds the bars and cooldown lengths that Update reads in style 3. Any other
					// style leaves these arrays as they were, and the couple and guest sides read
					// different ClientState values.
					m_DateProgressBar [0] = base.GetBehaviour ().m_ProgressBar_A;
					m_DateProgressBar [1] = base.GetBehaviour ().m_ProgressBar_B;
					m_DateProgressBar [2] = base.GetBehaviour ().m_ProgressBar_C;
					m_CloseInfo [0] = ClientState.GetInstance().GetHeight();
					m_CloseInfo [1] = ClientState.GetInstance().GetDepth();
					m_CloseInfo [2] = ClientState.GetInstance().GetPadding();
				}
				else
				{
					base.GetBehaviour().m_Group_Couple.SetVisible(false);
					base.GetBehaviour().m_Group_Guest.SetVisible(true);

					m_DateProgressBar [0] = base.GetBehaviour ().m_ProgressBar_A2;
					m_DateProgressBar [1] = base.GetBehaviour ().m_ProgressBar_B2;
					m_DateProgressBar [2] = base.GetBehaviour ().m_ProgressBar_C2;
					m_CloseInfo [0] = ClientState.GetInstance().GetMargin();
					m_CloseInfo [1] = ClientState.GetInstance().GetSpacing();
					m_CloseInfo [2] = ClientState.GetInstance().GetBorder();
				}
			}

			base.GetBehaviour().m_Checkbox_PKMode.bChecked = !GameContext.GetInstance().GetSortOrder();
		}
		
		#region inside refresh
		
		public new void Refresh()
		{
			// The mail button follows IsMailOpen. Its own click hides it until the next Refresh.
			if(!Prepared || !IsVisible())
				return;

			base.GetBehaviour().m_Button_Mail.SetVisible(MailManager.Instance.IsMailOpen);
		}
		
		// The devil skill flash shows once the devil is unlocked and its energy is full.
		public void UpdateDevilSprite()
		{
			if(!Prepared)
				return;
			base.GetBehaviour().m_Flash_skillXP.SetVisible(PlayerRole.Instance.DevilUnLock && PlayerRole.Instance.MagicValue >= Game.Data.Define.MagicValueMax);
		}

		public void RefreshShipAnimation()
		{
			// Unlike the other refreshes, this one also runs while the panel is hidden, as long as
			// GetLineNum is not zero.
			if(!Prepared || (!IsVisible() && ShipManager.Instance().GetLineNum() == 0))	
				return;
			
			// With a live ship in use, the ship button's animation is enabled. The named clip
			// starts only when the button is active and that clip is not already playing, so it
			// does not restart every call. Otherwise the animation is disabled on an active
			// button.
			if(ShipManager.Instance().IsUsedLiveShip())
			{
				if(null != base.GetBehaviour().m_Button_Ship.gameObject.animation)
				{
					if(!base.GetBehaviour().m_Button_Ship.gameObject.animation.enabled)
					{
						base.GetBehaviour().m_Button_Ship.gameObject.animation.enabled = true;
					}
					
					if(base.GetBehaviour().m_Button_Ship.gameObject.active
					   && !base.GetBehaviour().m_Button_Ship.gameObject.animation.IsPlaying(StringTable.CachedString2637()))
					{
						base.GetBehaviour().m_Button_Ship.gameObject.animation.Play(StringTable.CachedString2637());
					}
				}
			}
			else
			{
				if(null != base.GetBehaviour().m_Button_Ship.gameObject.animation
				   && base.GetBehaviour().m_Button_Ship.gameObject.active)
				{
					base.GetBehaviour().m_Button_Ship.gameObject.animation.enabled = false;
				}
			}
		}
		
		//刷新飝船界面按钮显示
		public void RefreshShipButton()
		{
			if(!Prepared || !IsVisible())
				return;

			// The ship button shows whenever GetLineNum differs from Rating.First.
			base.GetBehaviour().m_Button_Ship.SetVisible(ShipManager.Instance().GetLineNum() != Rating.First);
		}
		
		public void SetFadeTime(System.TimeSpan remainingTime)
		{
			if(!Prepared || !IsVisible())
				return;
			
			// A positive span shows the label and passes the span to it. Zero or negative hides
			// it, as does the label's own finish event through KillLabelTime.
			if(remainingTime.TotalSeconds > 0)
			{
				if (!base.GetBehaviour().m_Label_Time.IsVisible())
				{
					base.GetBehaviour().m_Label_Time.SetVisible(true);
				}
				
				base.GetBehaviour().m_Label_Time.SetTime(remainingTime);
			}
			else {
				base.GetBehaviour().m_Label_Time.SetVisible(false);
			}
		}
		
		//刷新奖励提示
		public void RefreshAwardNum()
		{
			if(!Prepared || !IsVisible())
				return;

			// Above zero, the attention group and count badge show, and the animation starts only
			// if it is not already playing. At zero, the animation stops and both hide.
			int num = AwardManager.Instance().GetIsFinishedCount();
			if(num > 0)
			{
				base.GetBehaviour().m_Group_AwardAttention.SetVisible(true);
				base.GetBehaviour().m_Group_AwardNum.SetVisible(true);
				base.GetBehaviour().m_Label_AwardNum.SetText(num.ToString());
				
				if(null != base.GetBehaviour().m_Group_AwardAttention.gameObject.animation
				   && !base.GetBehaviour().m_Group_AwardAttention.gameObject.animation.isPlaying)
				{
					base.GetBehaviour().m_Group_AwardAttention.gameObject.animation.Play();
				}
			}
			else
			{
				if(null != base.GetBehaviour().m_Group_AwardAttention.gameObject.animation
				   && base.GetBehaviour().m_Group_AwardAttention.gameObject.animation.isPlaying)
				{
					base.GetBehaviour().m_Group_AwardAttention.gameObject.animation.Stop();
				}
				
				base.GetBehaviour().m_Group_AwardNum.SetVisible(false);
				base.GetBehaviour().m_Group_AwardAttention.SetVisible(false);
			}
		}
		
		//刷新活动提示
		public void RefreshActivityNum()
		{
			if(!Prepared || !IsVisible())
				return;

			// Same pattern as the award indicator, except that at zero the count label is cleared
			// to empty rather than showing 0.
			int num = ActivityManager.Instance().GetActivityNum();
			if(num > 0)
			{
				base.GetBehaviour().m_Label_ActivityNum.SetText(num.ToString());
				
				base.GetBehaviour().m_Group_ActivityAttention.SetVisible(true);
				
					if(null != base.GetBehaviour().m_Group_ActivityAttention.gameObject.animation
					   && !base.GetBehaviour().m_Group_ActivityAttention.gameObject.animation.isPlaying)
					{
						base.GetBehaviour().m_Group_ActivityAttention.gameObject.animation.Play();
					}
			}
			else
			{
				base.GetBehaviour().m_Label_ActivityNum.SetText(string.Empty);
				
				if(null != base.GetBehaviour().m_Group_ActivityAttention.gameObject.animation
				   && base.GetBehaviour().m_Group_ActivityAttention.gameObject.animation.isPlaying)
				{
					base.GetBehaviour().m_Group_ActivityAttention.gameObject.animation.Stop();
				}
				
				base.GetBehaviour().m_Group_ActivityAttention.SetVisible(false);
			}
		}
		
		//坐骑小红点动画显示
		public void RefreshRideButton()
		{
			if(!Prepared || !IsVisible())
				return;

			// The ride button shows only when GetNumber returns exactly 1.
			base.GetBehaviour().m_Button_Ride.SetVisible(global::a.RideManager.Instance().GetNumber() == 1);
		}
		
		public void RefreshRideTime()
		{
			if(!Prepared || !IsVisible()) 
				return;
			
			// The text is set only when the rider timer data exists and its expire flag is true;
			// otherwise the label is cleared.
			if (global::a.RideManager.Instance().GetRideTime() > 0f)
			{
				System.TimeSpan ts = System.TimeSpan.FromSeconds(global::a.RideManager.Instance().GetRideTime());
				// Rounds the remaining seconds up to whole minutes. For example, 125 seconds is 2
				// minutes 5 seconds, giving 2 + 1 = 3, while exactly 120 seconds gives 2.
				int iMinCount = (int)ts.TotalMinutes + (ts.Seconds>0?1:0);
				
				base.GetBehaviour().m_Label_RideCD.SetText(string.Format (StringTable.ResourceString57(), iMinCount, NetworkManager.Instance().Translate(StringTable.CachedString2638())));
			}
			else
			{
				base.GetBehaviour().m_Label_RideCD.SetText(string.Empty);
			}
		}
		
		//刷新跨服公会战入口按钮
		public void RefreshGuildBattleWeekendButton()
		{
			if(!Prepared || !IsVisible()) 
				return;
			
			// The weekend guild battle button follows CanShowGW.
			base.GetBehaviour().m_Button_GuildBattleWeekend.SetVisible(GuildBattleManager.Instance().CanShowGW());
		}

		public void ShowFriendMessageButton() {
			// Only ever shows the button. Init and the button's own click are what hide it.
			base.GetBehaviour().m_Button_FriendMessage.SetVisible(true);
		}
		#endregion
		
		#endregion
		
		#region UI事件
		
		public void CollapseFunctionGroup()
		{
			if(!Prepared || !IsVisible())
				return;
			
			// Leaves the function group collapsed with its toggle unchecked, the same state OnShow
			// starts with.
			base.GetBehaviour().m_Group_Function.SetVisible(false);
			base.GetBehaviour().m_Checkbox_Function.bChecked = false;
		}
		
		public void ShowButtonD()
		{
			if (!IsVisible() || !Prepared)
				return;

			// ShowButtonD to ShowButtonF, ToggleAutoFight, UseItem and TogglePKMap trigger panel
			// controls from outside. In style 1, D, E and F cast attack and skill slots 0..4. In
			// other styles, D and E fall back to the OK, NPC, ranking and auction shortcuts and
			// ShowButtonF does nothing. Passing false means release, which is what casts.
			if(m_JoyStickStyle == 1)
			{
				SkillPressEventHandler1(false);
			}
			else
			{
				// Shortcut handlers get null as the sender. The four called here never read their
				// argument.
				OkButtonClickEventHandler(null);
			}
		}

		public void HideButtonD()
		{
			if (!IsVisible() || !Prepared)
				return;

			if(m_JoyStickStyle == 1)
			{
				SkillPressEventHandler2(false);
			}
			else
			{
				NpcButtonClickEventHandler(null);
			}
		}
		
		public void ShowButtonE()
		{
			if (!IsVisible() || !Prepared)
				return;
			
			if(m_JoyStickStyle == 1)
			{
				SkillPressEventHandler3(false);
			}
			else
			{
				RanklistButtonClickEventHandler(null);
			}
		}
		
		public void HideButtonE()
		{
			if (!IsVisible() || !Prepared)
				return;
			
			if(m_JoyStickStyle == 1)
			{
				SkillPressEventHandler4(false);
			}
			else
			{
				AuctionButtonClickEventHandler(null);
			}
		}
		
		public void ShowButtonF()
		{
			if (!IsVisible() || !Prepared)
				return;
			
			if(m_JoyStickStyle == 1)
			{
				SkillPressEventHandler5(false);
			}
		}

		public void UseItem()
		{
			if (!IsVisible() || !Prepared)
				return;
		
			// Item use does not depend on style.
			ItemPressEventHandler(false);
		}

		public void ToggleAutoFight()
		{
			if (!IsVisible() || !Prepared)
				return;

			if(m_JoyStickStyle == 1)
			{
				// The box is flipped first and then handed to the handler, because the handler
				// reads bChecked to decide whether to start or stop.
				base.GetBehaviour().m_Checkbox_Auto.bChecked = !base.GetBehaviour().m_Checkbox_Auto.bChecked;
				AutoFightEventHandler(base.GetBehaviour().m_Checkbox_Auto);
			}
		}
			
		public void TogglePKMap()
		{
			if (!IsVisible() || !Prepared)
				return;
			// Flipped before the call for the same reason. Unlike auto-fight, this works in every
			// style.
			base.GetBehaviour().m_Checkbox_PKMap.bChecked = !base.GetBehaviour().m_Checkbox_PKMap.bChecked;
			PKListClickEventHandler(base.GetBehaviour().m_Checkbox_PKMap);

		}
		
		
		#region technique event handler
		
		bool SkillPressEventHandler1(bool pressed)
		{
			// Press handlers receive true on press and false on release. The flash stops on both,
			// and the slot is cast only on release.
			base.GetBehaviour().m_Sprite_attack.PlayFlash(false);
			if(!pressed)
			{
				// Slot 0 is the basic attack. Handlers 2..5 cast slots 1..4.
				global::App.Tiles.SkillManager.Instance().CastSlot(0);
			}
			
			return true;
		}
		
		bool SkillPressEventHandler2(bool pressed)
		{
			base.GetBehaviour().m_Sprite_skill1.PlayFlash(false);
			if(!pressed)
			{
				global::App.Tiles.SkillManager.Instance().CastSlot(1);
			}
			
			return true;
		}
		
		bool SkillPressEventHandler3(bool pressed)
		{
			base.GetBehaviour().m_Sprite_skill2.PlayFlash(false);
			if(!pressed)
			{
				global::App.Tiles.SkillManager.Instance().CastSlot(2);							
			}
			
			return true;
		}
		
		bool SkillPressEventHandler4(bool pressed)
		{
			base.GetBehaviour().m_Sprite_skill3.PlayFlash(false);
			if(!pressed)
			{
				global::App.Tiles.SkillManager.Instance().CastSlot(3);
			}
			
			
			return true;
		}
		
		bool SkillPressEventHandler5(bool pressed)
		{
			base.GetBehaviour().m_Sprite_skill4.PlayFlash(false);
			if(!pressed)
			{
				global::App.Tiles.SkillManager.Instance().CastSlot(4);								
			}
			
			return true;
		}
		
		bool ItemPressEventHandler(bool pressed)
		{
			base.GetBehaviour().m_Sprite_item.PlayFlash(false);
			if(!pressed)
			{
				// Release consumes one restore item by definition id. Update reflects the new
				// count and cooldown on the next frame.
				PlayerData2.Instance().RemoveFromFirstBag((int)UserConfig.Instance.RestoreItemId);
			}
			
			return true;
		}
		
		bool OkButtonClickEventHandler(IXUIButton sprite)
		{
			// Navigates only when a nearest target exists; otherwise the click does nothing.
			EntityBase target = ActorRegistry.Instance.FindNearestTarget();
			if (target != null)
			{
				GameContext.GetInstance().NavigateToTarget(target.GetTargetId(), GameContext.NavigationMode.Building);
			}
			
			return true;
		}
		
		bool AutoFightEventHandler(IXUICheckBox ckbox)
		{
			// Unchecking stops auto-fight. Checking starts it with persistence and, when
			// GetSortOrder is false, also shows a system message.
			if (ckbox.bChecked == false)
				AutoFightManager.Instance().StopAuto();//取消自动
			else {
				AutoFightManager.Instance().StartAndPersistAuto();//开启自动
				if(!GameContext.GetInstance().GetSortOrder()){
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2639()));
				}
			}
			return true;
		}
		
		bool MailButtonClickEventHandler(IXUIButton sprite)
		{
			if (!DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.IsVisible())
			{
				// Opens the mail tab only if the mail list is not already showing, then hides the
				// clicked button. A null sender hides nothing.
				DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Mail);
			}
			if (null != sprite)
			{
				sprite.SetVisible(false);
			}
			return true;
		}
		
		bool NpcButtonClickEventHandler(IXUIButton sprite)
		{
			DlgNpcList dlg = DlgBase<DlgNpcList, DlgNpcListBehaviour>.singleton;
			dlg.SetVisible(true);
			
			return true;
		}
		
		bool RideButtonClickEventHandler(IXUIButton sprite)
		{
			global::a.RideManager.Instance().RiderSkillTask();
			return true;
		}
		
		bool AwardButtonClickEventHandler(IXUIButton sprite)
		{
            // setType is called only while the prize dialog is not visible. A second click while
            // it is open does nothing.
            if (!DlgBase<DlgPrize, DlgPrizeBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgPrize, DlgPrizeBehaviour>.singleton.setType(DlgPrize.eDlgType.Award);
            }
			return true;
		}
		
		bool ActivityButtonClickEventHandler(IXUIButton sprite)
		{
			// This button toggles the activity dialog, whereas auction and friend only open
			// theirs.
			DlgBase<DlgActivity, DlgActivityBehaviour>.singleton.SetVisible(!DlgBase<DlgActivity, DlgActivityBehaviour>.singleton.IsVisible());
			
			return true;
		}
		
		bool ShipButtonClickEventHandler(IXUIButton sprite)
		{
			ShipManager.Instance().OpenShipWindow(ActionMode.Joystick);
			return true;
		}
		
		bool AuctionButtonClickEventHandler(IXUIButton sprite)
		{
			if (!DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.IsVisible())
			{
				DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetVisible(true);
			}
			return true;
		}
		
		bool FAQButtonClickEventHandler(IXUIButton sprite)
		{
			DlgBase<DlgFAQ, DlgFAQBehaviour>.singleton.SetVisible (true);
			return true;
		}
		
		bool PKCheckboxClickEventHandler(IXUICheckBox ckbox)
		{
			// A null sender is ignored. The value sent is the inverse of the check state, matching
			// how the checkbox is derived from GetSortOrder.
			if(null == ckbox)
				return true;
			
            GrailNetwork.GetNetworkClient().SetInChannelPk(!ckbox.bChecked);
			return true;
		}
		
		bool PKListClickEventHandler(IXUICheckBox checkbox)
		{
			// Unchecked opens the PK list, and if the list does not become visible the box is set
			// back to checked. Checked closes the list. The radar then follows the final check
			// state, so the list and the radar alternate.
			if(!checkbox.bChecked)
			{
				DlgBase<DlgPKList,DlgPKListBehaviour>.singleton.Show(true);
				if (!DlgBase<DlgPKList,DlgPKListBehaviour>.singleton.IsVisible())
				{
					checkbox.bChecked = true;
				}
			}
			else
				DlgBase<DlgPKList,DlgPKListBehaviour>.singleton.SetVisible(false);
			
			DlgDynamicBase<DlgMinimapRadarDynamic, IDlgMinimapRadarDynamic>.Instance.SetVisible(checkbox.bChecked);
			return true;
		}

		bool ArenaButtonClickEventHandler(IXUIButton sprite)
		{
			ArenaManager.Instance().OpenArenaWindow();
			return true;
		}
		
		bool RanklistButtonClickEventHandler(IXUIButton sprite)
		{
			DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Social);
			DlgBase<DlgFunctionSocial, DlgFunctionSocialBehaviour>.singleton.ShowTab(DlgFunctionSocial.enumDlgType.RankingList);
			return true;
		}
		
		bool AFKButtonClickEventHandler(IXUIButton butten)
		{
			// Uses the same level 20 threshold as Update. Below it a system message is shown
			// instead of the dialog.
			if (GameContext.GetInstance().GetLevel() >= 20)
			{
				DlgBase<DlgAFK, DlgAFKBehaviour>.singleton.SetVisible(true);
			}
			else
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2640()));
			}
			return true;
		}
		
		bool StrengthButtonClickEventHandler(IXUIButton sprite)
		{
			DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Strength);
			return true;
		}
		
		void KillLabelTime()
		{
			base.GetBehaviour().m_Label_Time.SetVisible(false);
		}
		
		bool AFKExitButtonClickEventHandler(IXUIButton sprite)
		{
			// Navigates to the exit NPC only when the lookup of that id finds an entry.
			global::D.NpcEntry exitNpc = global::D.NpcDatabase.Instance().Find(global::Session.GameContext.Instance().GetAfkExitNpcId());
			if (exitNpc != null)
			{
				GameContext.GetInstance().NavigateToTarget(exitNpc.GetTargetId(), GameContext.NavigationMode.Building);
			}
			return true;
		}

		bool ShopSaleButtonClickEventHandler(IXUIButton sprite)
		{
			// DeleteShopExpireAndSale is called before the daily sale dialog opens. The attention
			// marker follows CanShow again on the next Update.
			GrailNetwork.GetNetworkClient().DeleteShopExpireAndSale();
            DlgBase<DlgShopEverydaySale, DlgShopEverydaySaleBehaviour>.singleton.SetVisible(true);
			return true;
		}

		bool FriendMessageButtonClickEventHandler(IXUIButton sprite)
		{
			// Flushes pending whispers, then hides the button until HideButtonC shows it again.
			ChatManager.GetInstance().FlushPendingWhispers();
			base.GetBehaviour().m_Button_FriendMessage.SetVisible(false);
			return true;
		}
		
		bool GuildBattleButtonClickEventHandler(IXUIButton sprite)
		{
			GuildBattleManager.Instance().ShowGuildBattleMsg();
			return true;
		}
		
		bool GuildBattleWeekendButtonClickEventHandler(IXUIButton sprite)
		{
			GuildBattleManager.Instance().SendGWRoute();
			return true;
		}
		
		bool ZodiacButtonClickEventHandler(IXUIButton sprite) {
			DlgBase<DlgZodiacMain, DlgZodiacMainBehaviour>.singleton.WakeUpUI (DlgZodiacMain.ShowType.ProtectGem);
			return true;
		}
		
		bool FunctionEventHandler(IXUICheckBox ckbox)
		{
			// A null sender is ignored. The group's visibility and magic play state follow the
			// check. Opening it reruns the ship and ride refreshes so the buttons inside are
			// current; ShowDpad here is this class's method.
			if(null != ckbox)
			{
				base.GetBehaviour().m_Group_Function.SetVisible(ckbox.bChecked);

				ServiceLocator<UIFactory>.Get().DecideMagicPlayState(base.GetBehaviour().m_Group_Function.gameObject, ckbox.bChecked);

				if(ckbox.bChecked)
				{
					RefreshShipButton();
					RefreshShipAnimation();
					RefreshRideButton();
				}
			}
			return true;
		}

		bool FriendButtonClickEventHandler(IXUIButton sprite)
		{
            if (!DlgBase<DlgFriendMain, DlgFriendMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgFriendMain, DlgFriendMainBehaviour>.singleton.SetVisible(true);
            }
			return true;
		}

		bool DemonFallButtonClickEventHandler(IXUIButton sprite)
		{
			ActivityService.Instance().OpenDemonFall();
			return true;
		}

		/// <summary>
		/// Each marriage button runs the same steps. A status other than 2 shows a message and
		/// returns false, and a running cooldown in its slot returns false silently. A positive
		/// cost from ClientState asks for confirmation and passes the type byte on; a zero cost
		/// sends ReqInstantEXPCmd at once and starts the slot's cooldown.
		/// </summary>
		bool HyacinthCouple(IXUIButton sprite)
		{
			if (global::a.MarriageManager.Instance().GetExpStatus() != 2) {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2641()));
				return false;
			}
			if(CheckButtonState(Context.First)){
				return false;
			}

			if (ClientState.GetInstance().GetOpacity() > 0) {
				string msg = TextLocalizer.Instance().GetText(StringTable.CachedString2642());
				// The byte given to the message box comes back as p in DanceBoxCallback, which
				// casts it to Context to choose the cost and the cooldown slot.
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessage(msg,string.Empty,DanceBoxCallback,(byte)1);
			} else {
				global::a.MarriageManager.Instance().ReqInstantEXPCmd(1);
				_refresh_ui_time (Context.First);
			}

			return true;
		}

		/// <summary>
		/// Couple-side FirstAlias button, priced by GetBrightness and confirmed with type byte 2.
		/// </summary>
		bool HyacinthGuest(IXUIButton sprite)
		{
			if (global::a.MarriageManager.Instance().GetExpStatus() != 2) {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2641()));
				return false;
			}
			if(CheckButtonState(Context.FirstAlias)){
				return false;
			}
			if (ClientState.GetInstance().GetBrightness() > 0) {
				string msg = TextLocalizer.Instance().GetText(StringTable.CachedString2643());
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessage(msg,string.Empty,DanceBoxCallback,(byte)2);
			} else {
				global::a.MarriageManager.Instance().ReqInstantEXPCmd(2);
				_refresh_ui_time (Context.FirstAlias);
			}
			
			return true;
		}

		/// <summary>
		/// Couple-side Second button, priced by GetPriority and confirmed with type byte 3.
		/// </summary>
		bool HyacinthBoyCouple(IXUIButton sprite)
		{
			if (global::a.MarriageManager.Instance().GetExpStatus() != 2) {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2641()));
				return false;
			}
			if(CheckButtonState(Context.Second)){
				return false;
			}
			if (ClientState.GetInstance().GetPriority() > 0) {
				string msg = TextLocalizer.Instance().GetText(StringTable.CachedString2644());
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessage(msg,string.Empty,DanceBoxCallback,(byte)3);
			} else {
				global::a.MarriageManager.Instance().ReqInstantEXPCmd(3);
				_refresh_ui_time (Context.Second);
			}
			return true;
		}

		/// <summary>
		/// Guest-side counterpart of HyacinthCouple: same type byte and cooldown slot, but priced
		/// by GetWeight.
		/// </summary>
		bool HyacinthGuestCouple(IXUIButton sprite)
		{
			if (global::a.MarriageManager.Instance().GetExpStatus() != 2) {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2641()));
				return false;
			}
			if(CheckButtonState(Context.First)){
				return false;
			}

			if (ClientState.GetInstance().GetWeight() > 0) {
				string msg = TextLocalizer.Instance().GetText(StringTable.CachedString2645());
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessage(msg,string.Empty,DanceBoxCallback,(byte)1);
			} else {
				global::a.MarriageManager.Instance().ReqInstantEXPCmd(1);
				_refresh_ui_time (Context.First);
			}
			
			return true;
		}

		/// <summary>
		/// Guest-side counterpart of HyacinthGuest, priced by GetLayer.
		/// </summary>
		bool HyacinthGuestGuest(IXUIButton sprite)
		{
			if (global::a.MarriageManager.Instance().GetExpStatus() != 2) {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2641()));
				return false;
			}
			if(CheckButtonState(Context.FirstAlias)){
				return false;
			}
			if (ClientState.GetInstance().GetLayer() > 0) {
				string msg = TextLocalizer.Instance().GetText(StringTable.CachedString2646());
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessage(msg,string.Empty,DanceBoxCallback,(byte)2);
			} else {
				global::a.MarriageManager.Instance().ReqInstantEXPCmd(2);
				_refresh_ui_time (Context.FirstAlias);
			}
			
			return true;
		}

		/// <summary>
		/// Guest-side counterpart of HyacinthBoyCouple, priced by GetChannel.
		/// </summary>
		bool HyacinthGuestBoy(IXUIButton sprite)
		{
			if (global::a.MarriageManager.Instance().GetExpStatus() != 2) {
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2641()));
				return false;
			}
			if(CheckButtonState(Context.Second)){
				return false;
			}
			if (ClientState.GetInstance().GetChannel() > 0) {
				string msg = TextLocalizer.Instance().GetText(StringTable.CachedString2647());
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessage(msg,string.Empty,DanceBoxCallback,(byte)3);
			} else {
				global::a.MarriageManager.Instance().ReqInstantEXPCmd(3);
				_refresh_ui_time (Context.Second);
			}
			
			return true;
		}

		void DanceBoxCallback(Dlg_MessageBox.MessageBoxReturn ret,object p)
		{
			// Only OK continues. The cost is re-read by role from the same getter the button
			// checked, and an unknown type leaves it at 0.
			if (ret == Dlg_MessageBox.MessageBoxReturn.enOK)
			{
				byte btype = (byte)p;
				int iGold = 0; // 需要消耗月光数量
				switch ((Context)btype) {
				case Context.First:
				{
					if (global::a.MarriageManager.Instance().GetWeddingSponsor() == GameContext.GetInstance().GetId() ||
					    global::a.MarriageManager.Instance().GetWeddingWife() == GameContext.GetInstance().GetId())
					{
						iGold = ClientState.GetInstance().GetOpacity ();
					}
					else
					{
						iGold = ClientState.GetInstance().GetWeight ();
					}
					break;
				}
				case Context.FirstAlias:
				{
					if (global::a.MarriageManager.Instance().GetWeddingSponsor() == GameContext.GetInstance().GetId() ||
					    global::a.MarriageManager.Instance().GetWeddingWife() == GameContext.GetInstance().GetId())
					{
						iGold = ClientState.GetInstance().GetBrightness ();
					}
					else
					{
						iGold = ClientState.GetInstance().GetLayer ();
					}
					break;
				}
				case Context.Second:
				{
					if (global::a.MarriageManager.Instance().GetWeddingSponsor() == GameContext.GetInstance().GetId() ||
					    global::a.MarriageManager.Instance().GetWeddingWife() == GameContext.GetInstance().GetId())
					{
						iGold = ClientState.GetInstance().GetPriority ();
					}
					else
					{
						iGold = ClientState.GetInstance().GetChannel ();
					}
					break;
				}
				
				default:
					break;
				}

				// When the TierC balance is below the cost, a message is shown and nothing is
				// sent. For example, a cost of 50 with 30 held stops here.
				if (PlayerData2.Instance().TierC() < iGold) {
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetText(StringTable.CachedString2648()));
					return ;
				}
				RewardRequest tmpExp = new RewardRequest ();
				if (null != tmpExp) {
					tmpExp.type = (byte)p;
					// The request carries the type byte, and the matching cooldown slot starts as
					// soon as it is sent.
					NetworkManager.Instance().GetConnection().Send(tmpExp);
					_refresh_ui_time ((Context)tmpExp.type);
				}
			}
		}

		/// <summary>
		/// 检测当前按钮是否可以点击
		/// </summary>
		/// <returns><c>true</c>, if button state was checked, <c>false</c> otherwise.</returns>
		/// <param name="type">Type.</param>
		bool CheckButtonState(Context type)
		{
			//无效的按钮类型
			if (m_JoyStickStyle != 3) {
				// Outside style 3, nothing is ever blocked. Context First, FirstAlias and Second
				// map to indexes 0..2, and any other value falls back to 0.
				return false;
			}
			int typeIndex = 0;
			Context e_type = type;
			switch (e_type) {
			case Context.First:
				typeIndex = 0;
				break;
			case Context.FirstAlias:
				typeIndex = 1;
				break;
			case Context.Second:
				typeIndex = 2;
				break;
			default:
				break;
			}

			// A non-zero stamp means the cooldown is still running, since Update resets it to 0
			// when the time is up.
			if (m_CloseTime [typeIndex] != 0.0f) {
				return true;
			}

			return false;
		}

		void _refresh_ui_time(Context type)
		{
			//无效的按钮类型
			if (m_JoyStickStyle != 3) {
				// Outside style 3, no cooldown is recorded. Otherwise it uses the same index
				// mapping as CheckButtonState and stamps Time.time, which Update measures against
				// m_CloseInfo.
				return ;
			}
			int typeIndex = 0;
			Context e_type = type;
			switch (e_type) {
			case Context.First:
				typeIndex = 0;
				break;
			case Context.FirstAlias:
				typeIndex = 1;
				break;
			case Context.Second:
				typeIndex = 2;
				break;
			default:
				break;
			}
			
			m_CloseTime [typeIndex] = Time.time;
		}
		
		#endregion
		#endregion
		
		/// <summary>
		/// Index 0..3 holds skill slots 1..4, filled in Init.
		/// </summary>
		private IXUISprite[] m_IconSprites = new IXUISprite[4];
		private IXUIProgress[] m_IconProgressBars = new IXUIProgress[4];
		private IXUIPicture[] m_IconPictures = new IXUIPicture[4];
		//map style variable
		private float[] m_CloseTime = new float[3];
		/// <summary>
		/// Bars for the three marriage buttons, bound in OnRefresh to the couple or guest set. The
		/// elements stay null until style 3 has been refreshed.
		/// </summary>
		private IXUIProgress[] m_DateProgressBar = new IXUIProgress [3];
		/// <summary>
		/// Cooldown length per marriage button, compared with elapsed Time.time. It is read from
		/// ClientState in OnRefresh, and zero hides the bar.
		/// </summary>
		private int[] m_CloseInfo = new int [3];

		/// <summary>
		/// 1, 2 or 3. It starts at 1 and is assigned only in SetStyle.
		/// </summary>
		private int m_JoyStickStyle = 1;

		/// <summary>
		/// Raised while a warned boss waits to spawn (CharacterManager, SingleRoom) and cleared
		/// when the queue empties or the boss fight ends (GuildBossManager, WorldBossManager).
		/// </summary>
		public bool m_bNeedPlayBossWarning;
		/// <summary>
		/// Last combo count handed to ShowHitInfo.
		/// </summary>
		private int m_iHitCount;

		public void NotifyBossWarning()
		{
			m_bNeedPlayBossWarning = true;
		}

		public void ClearBossWarning()
		{
			m_bNeedPlayBossWarning = false;
		}

		public void ShowHitInfo(int nHitCount)
		{
			m_iHitCount = nHitCount;
		}

		// Stops every press flash as a release does, but casts nothing (a story or scene change
		// takes the stick away mid-press).
		public void ClearSkillPress()
		{
			if (!Prepared)
				return;
			base.GetBehaviour().m_Sprite_attack.PlayFlash(false);
			base.GetBehaviour().m_Sprite_item.PlayFlash(false);
			for (int i = 0; i < 4; i++)
			{
				m_IconSprites[i].PlayFlash(false);
			}
		}

		// Shows the restore item count at once, as Update does each frame.
		public void ResetItemCount()
		{
			if (!Prepared)
				return;
			int itemCount = PlayerData2.Instance().CountItemsByDefinition((int)UserConfig.Instance.RestoreItemId);
			base.GetBehaviour().m_Sprite_item.SetEnable(itemCount > 0);
			base.GetBehaviour().m_Item_Count.SetText(itemCount.ToString());
		}

		// Boss fights keep only auto-fight and the skills: the restore item widgets hide.
		public void HideItemSprite()
		{
			if (!Prepared)
				return;
			base.GetBehaviour().m_Sprite_item.SetVisible(false);
			base.GetBehaviour().m_Texture_item.SetVisible(false);
			base.GetBehaviour().m_ProgressBar_item.SetVisible(false);
			base.GetBehaviour().m_Item_Count.SetVisible(false);
		}

		// A newly learnt skill group refreshes the skill icons.
		public void UpdateSkillSprite()
		{
			RefreshSkills();
		}
	}
}
