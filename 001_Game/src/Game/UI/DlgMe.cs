/*
 * Drives the player's heads-up panel. Init binds the party-slot widgets once and RegisterEvent
 * wires every button. From then on the panel stays current along two paths. Update reads live
 * player, party, pet, invite and ride state on each call. OnShow and the small public refreshers
 * (Refresh, RefreshCompensateButton, RefreshRideButtons, RefreshFightPower, RefreshCapsuleButton)
 * redraw single widgets when called, and each does nothing until the panel is prepared and visible. OnRefresh rebuilds the party slots and the
 * effect list, and Update later looks up each member's health and location through the role ids
 * written into m_akRoleID.
 */
#region using

using System;
using System.Collections.Generic;
using a;
using App.Configuration;
using App.Tiles;
using D;
using f;
using Flags;
using Frames;
using Game.UI.UICommon;
using Gameplay;
using Localization;
using UnityEngine;

#endregion

namespace Game.UI
{
    /// <summary>
    /// IDlgMeDynamic is implemented explicitly further down, so callers holding that interface
    /// reach the public refreshers only through those forwarding members.
    /// </summary>
    public class DlgMe : DlgBase<DlgMe, DlgMeBehaviour>, IDlgMeDynamic, IDlgDynamic
    {
        #region override implements

        public override string fileName
        {
            get { return StringTable.CachedString2776(); }
        }

        public override int layer
        {
            get { return 3; }
        }

        #endregion

        /// <summary>
        /// Picks the portrait from a table indexed by profession and gender, then runs each partial
        /// refresher in turn; every one of them returns early unless the panel is prepared and
        /// visible, so calling OnShow on a hidden panel changes only the portrait and the up group.
        /// </summary>
        protected override void OnShow()
        {
            // 显示君主图像。
            base.GetBehaviour().m_Texture_Head.SetTexture(
                AttributeFormatter.dicImageByProfession[Flags.GameContext.GetInstance().GetProfession(),
                                                         Flags.GameContext.GetInstance().GetGender()]);

            // 所有的窗口中只要打开了这个就把第一滴血按钮打开
            Refresh();

            // 补偿按钮状态改变
            RefreshCompensateButton();

            // 坐骑按钮状态改变
            RefreshRideButtons();

            // 战队战力发生改变
            RefreshFightPower();

            // 宝箱按钮状态
            RefreshCapsuleButton();

            // 其它必要的调用
            base.Refresh();

            // The up group is hidden only when the dynamic instance's type id lies strictly
            // between 1000 and 1013, so ids 1001 through 1012 hide it while 1000 and 1013 show it.
            if (1000 < DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.GetInstanceTypeId() &&
                DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.GetInstanceTypeId() < 1013) {
                base.GetBehaviour().m_Group_Up.SetVisible(false);
            } else {
                base.GetBehaviour().m_Group_Up.SetVisible(true);
            }
        }

        #region member propertys

        /// <summary>
        /// Stores a role id with the Time.time it arrived. While it is nonzero, a non-leader sees
        /// the fire button and OnClickFireTogether targets that role, until Update clears it after
        /// inviteFireTimeOut seconds. A zero argument is ignored, so it neither clears a pending
        /// invite nor restarts its timer.
        /// </summary>
        public void SetLevel(uint keyInviteRoleID)
        {
            if (uint.MinValue != keyInviteRoleID) {
                m_keyInviteRoleID = keyInviteRoleID;
                m_fTimeInviteRoleID = Time.time;
            }
        }

        /// <summary>
        /// The argument is not read; the call only re-applies the panel's current visibility.
        /// </summary>
        public void SetOffsetY(int nUnUsed)
        {
            SetVisible(IsVisible());
        }

        public void ShowStick()
        {
        }

        // Tower floor pushed by EndlessTower; taken only once the panel is prepared and shown.
        public int TowerLayer { get; private set; }

        public bool SetTowerLayer(int nLayer)
        {
            if (!Prepared || !IsVisible())
                return false;
            TowerLayer = nLayer;
            return true;
        }

        // Set by the ectype logic on entering an ectype: the panel then shows the ectype timer.
        public bool ShowEctypeTime { get; set; }

        // The devil energy flown from a killed monster arrives here; it is added, up to the maximum.
        public void PlayDevAddEffect(float fAddMagic)
        {
            PlayerRole.Instance.MagicValue = Mathf.Min(PlayerRole.Instance.MagicValue + fAddMagic, Game.Data.Define.MagicValueMax);
            DlgJoyStick2.singleton.UpdateDevilSprite();
        }

        // The auto-fight toggle sits on the joystick panel; it follows the fight assistant's state.
        public void SetAutoButtonState()
        {
            if (!DlgJoyStick2.singleton.Prepared)
                return;
            DlgJoyStick2.singleton.GetBehaviour().m_Checkbox_Auto.bChecked = Game.Logic.EctypeFightAssistant.Instance.m_bStart;
        }

        /// <summary>
        /// Update also writes this label from the player's level, but only while ModeState is not
        /// initialized, so this text persists only in that state.
        /// </summary>
        public void SetNameText(string strLevel)
        {
            if (!Prepared || !IsVisible())
                return;
            base.GetBehaviour().m_Label_Lv.SetText(strLevel);
        }

        // 战队战力发生改变
        public void RefreshFightPower()
        {
            // Calls made before the panel is prepared or while it is hidden are dropped, not
            // queued, so the power label is only current if this runs again after showing.
            if (!Prepared || !IsVisible())
                return;
            base.GetBehaviour().m_Label_MainPower.SetText(Flags.GameContext.GetInstance().IsHighlighted().ToString());
            base.GetBehaviour().m_Group_PowerNotice.SetVisible(GrailNetwork.GetNetworkClient().HasMainPowerGain());
        }

        public void RefreshCapsuleButton()
        {
            if (!Prepared || !IsVisible())
                return;
            // The capsule button is enabled only on map ids 4 and 9. Update never calls this, so
            // after a map change the button keeps its old state until RefreshCapsuleButton or OnShow runs
            // again.
            base.GetBehaviour().m_ImageButton_Capsule.SetEnable(
                global::Session.GameContext.Instance().GetCurMapID() == 4 ||
                global::Session.GameContext.Instance().GetCurMapID() == 9);
        }

        /// <summary>
        /// The explicit interface members forward to public methods: Initialize to ShowStick,
        /// SetValue to SetOffsetY, and RefreshCompensateButton, RefreshRideButtons and
        /// RefreshFightPower to the public methods of the same name.
        /// </summary>
        void IDlgMeDynamic.Initialize()
        {
            ShowStick();
        }

        void IDlgMeDynamic.SetValue(int value)
        {
            SetOffsetY(value);
        }

        void IDlgMeDynamic.RefreshCompensateButton()
        {
            RefreshCompensateButton();
        }

        void IDlgMeDynamic.RefreshRideButtons()
        {
            RefreshRideButtons();
        }

        void IDlgMeDynamic.RefreshFightPower()
        {
            RefreshFightPower();
        }

        #endregion

        #region internal interface

        /// <summary>
        /// Packs the other party members into the slots in team order, skipping null entries and
        /// the local player, so slot index and team index differ. Example: with members [me, A, B],
        /// slot 0 gets A, slot 1 gets B, and slot 2 is hidden with role id zero.
        /// </summary>
        protected void RefreshTeamMembers()
        {
            int uiCurIndex = 0;
            for (int i = 0; i < TeamService.Instance().GetMemberCount(); i++) {
                FriendEntry member = TeamService.Instance().GetMember(i);
                if (null == member)
                    continue;
                if (member.roleID == Flags.GameContext.GetInstance().GetRoleID())
                    continue; // 跳过自己
                if (!member.isOnline) {
                    // Offline and online members take their head picture from separate tables,
                    // both indexed by profession.
                    m_akTextures[uiCurIndex].SetTexture(AttributeFormatter.headTexturesOffline[member.profession]);
                } else {
                    m_akTextures[uiCurIndex].SetTexture(AttributeFormatter.headTexturesOnline[member.profession]);
                }
                m_akTextures[uiCurIndex].SetVisible(true);

                // The health ratio comes from the cached team record, and a member with hpMax 0
                // shows a full bar instead of dividing by zero. Update later overwrites this value
                // with live health whenever the member's entity is found.
                m_akProgress[uiCurIndex].value = member.hpMax > 0 ? (float) member.hp/member.hpMax : 1.0f;
                m_akProgress[uiCurIndex].SetVisible(true);

                m_akLabel[uiCurIndex].SetText(member.strMemberName);
                m_akLabel[uiCurIndex].SetVisible(true);

                // The crown sprite is visible only for the slot whose role id equals the team's
                // leader id.
                m_akHeader[uiCurIndex].SetVisible(member.roleID == TeamService.Instance().GetLeaderId());

                // Update uses these stored role ids to find each slot's member again on every
                // call.
                m_akRoleID[uiCurIndex] = member.roleID;
                uiCurIndex++;
            }

            // 隐藏多余的队员栏位
            for (int i = uiCurIndex; i < m_iTeamMemberLimit; i++) {
                m_akTextures[i].SetVisible(false);
                m_akProgress[i].SetVisible(false);
                m_akLabel[i].SetVisible(false);
                m_akHeader[i].SetVisible(false);
                // Hidden slots have their role id reset to zero.
                m_akRoleID[i] = uint.MinValue;
            }
            // The only-me group shows only when the team has exactly one member and the local
            // player is its leader.
            base.GetBehaviour().m_Group_OnlyMe.SetVisible(TeamService.Instance().GetMemberCount() == 1 && TeamService.Instance().IsTeamLeader());
        }

        protected override void OnRefresh()
        {
            // Party slots are rebuilt before the effect list, and both read current state, not
            // values cached earlier.
            RefreshTeamMembers();
            RefreshBuffs();
        }

        #endregion

        #region UI events

        public override void Init()
        {
            // Binds the five parallel per-slot arrays, where index i in every array belongs to the
            // same party slot. RegisterEvent, RefreshTeamMembers and Update all index these arrays
            // and rely on this binding having run.
            m_akTextures[0] = base.GetBehaviour().m_Texture_Pro1;
            m_akTextures[1] = base.GetBehaviour().m_Texture_Pro2;
            m_akTextures[2] = base.GetBehaviour().m_Texture_Pro3;

            m_akProgress[0] = base.GetBehaviour().m_ProgressBar_HP1;
            m_akProgress[1] = base.GetBehaviour().m_ProgressBar_HP2;
            m_akProgress[2] = base.GetBehaviour().m_ProgressBar_HP3;

            m_akLabel[0] = base.GetBehaviour().m_Label_Name1;
            m_akLabel[1] = base.GetBehaviour().m_Label_Name2;
            m_akLabel[2] = base.GetBehaviour().m_Label_Name3;

            m_akHeader[0] = base.GetBehaviour().m_Sprite_header1;
            m_akHeader[1] = base.GetBehaviour().m_Sprite_header2;
            m_akHeader[2] = base.GetBehaviour().m_Sprite_header3;

            m_akInfo[0] = base.GetBehaviour().m_Label_Info1;
            m_akInfo[1] = base.GetBehaviour().m_Label_Info2;
            m_akInfo[2] = base.GetBehaviour().m_Label_Info3;
        }

        private void RegisterCheckBox(string name, CheckBoxOnClickEventHandler handler)
        {
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Function.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickMainMenuFunBtn));
            base.GetBehaviour().m_ImageButton_VIP.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickAddCurVipInfo));
            base.GetBehaviour().m_ImageButton_Shop.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickAddMoney));
            base.GetBehaviour().m_Sprite_Acceptbutton.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnClickAcceptTips));
            base.GetBehaviour().m_Button_Fire.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickFireTogether));
            base.GetBehaviour().m_ImageButton_FirstBlood.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickFirstBlood));
            base.GetBehaviour().m_Button_Compensate.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickCompensate));
            base.GetBehaviour().m_Texture_PetPro.RegisterPictureClickEventHandler(new PictureClickEventHandler(OnClickPetLog));
            base.GetBehaviour().m_Sprite_header.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnClickChatSprite));
            base.GetBehaviour().m_List_PetReady.RegisterListOnClickEventHandler(new ListOnClickEventHandler(OnClickTeamList));
            base.GetBehaviour().m_Button_RideOn.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickRide));
            base.GetBehaviour().m_Button_RideOff.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickDeride));
            base.GetBehaviour().m_Button_MainPower.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickMainPowerAward));
            base.GetBehaviour().m_ImageButton_Capsule.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickCapsule));
            // Null entries are skipped, so a party picture that Init has not yet bound gets no
            // click handler. Every bound picture routes to the same team-tab handler.
            for (int i = 0; i < m_akTextures.Length; i++) {
                if (m_akTextures[i] != null) {
                    m_akTextures[i].RegisterPictureClickEventHandler(new PictureClickEventHandler(OnClickChat));
                }
            }
            RegisterCheckBox(StringTable.CachedString2377(), new CheckBoxOnClickEventHandler(OnClickBiaoQing));
            RegisterCheckBox(StringTable.CachedString2777(), new CheckBoxOnClickEventHandler(OnClickAddFrien));
            RegisterCheckBox(StringTable.CachedString2778(), new CheckBoxOnClickEventHandler(OnClickMall));
            RegisterCheckBox(StringTable.CachedString2779(), new CheckBoxOnClickEventHandler(OnClickBag));
            RegisterCheckBox(StringTable.CachedString2780(), new CheckBoxOnClickEventHandler(OnClickSchedule));
            RegisterCheckBox(StringTable.CachedString2781(), new CheckBoxOnClickEventHandler(OnClickGuild));
            RegisterCheckBox(StringTable.CachedString2782(), new CheckBoxOnClickEventHandler(OnClickPvp));
            RegisterCheckBox(StringTable.CachedString2783(), new CheckBoxOnClickEventHandler(OnClickTeam));
            RegisterCheckBox(StringTable.CachedString2784(), new CheckBoxOnClickEventHandler(OnClickFriend));
            RegisterCheckBox(StringTable.CachedString2785(), new CheckBoxOnClickEventHandler(OnClickSetting));
        }

        #region 更新显示

        /// <summary>
        ///     更新头像区域
        /// </summary>
        public override void Update()
        {
            // Redraws the head area in full: player health and experience, pets, the
            // team-application tip, each slot's info and health, the invite button, and the ride
            // cooldown.
            EntityBase player = Flags.GameContext.GetInstance();
            // Example: 250 of 1000 HP gives 0.25. A max of 0 gives a full bar instead of a
            // division by zero.
            float fpercent = player.GetMaxHP() > 0
                                 ? (float) player.GetHP()/player.GetMaxHP()
                                 : 1;

            base.GetBehaviour().m_Label_HP.SetText(player.GetHP() + StringTable.ResourceString124() + player.GetMaxHP());
            base.GetBehaviour().m_ProgressBar_HP.value = fpercent;
            if (!ModeState.GetInstance().IsInitialized()) {
                base.GetBehaviour().m_Label_Lv.SetText(player.GetLevel().ToString());
            }

            base.GetBehaviour().m_Label_Name.SetText(player.GetName());

            // Experience needs the current level's record; when none is found, the experience
            // label and bar keep their previous values.
            ExpRecord pkPLEI = PlayerExpTable.Instance().GetPlayerLevelExp(player.GetLevel());
            if (null != pkPLEI)
            {
                base.GetBehaviour().m_Label_EXP.SetText(Flags.GameContext.GetInstance().GetHeadState().ToString());
                // The bar divides the GetHeadState value by the record's max experience, and a max
                // of 0 shows a full bar.
                base.GetBehaviour().m_ProgressBar_EXP.value = pkPLEI.GetMaxExp() > 0
                                                             ? (float) Flags.GameContext.GetInstance().GetHeadState()/pkPLEI.GetMaxExp()
                                                             : 1f;
            }

            UpdatePetShow();

            // Outside a team, the tip shows when team applications are pending. Inside a team, it
            // shows only to a leader who has auto-reject off and has join requests waiting.
            bool hasTips = false;
            if (TeamService.Instance().HasTeam() == false) {
                if (TeamService.Instance().GetApplyTeamQueue().Count > 0)
                    hasTips = true;
            } else {
                if (TeamService.Instance().IsTeamLeader() && TeamService.Instance().IsAutoReject() == false &&
                    TeamService.Instance().GetApplyJoinQueue().Count > 0)
                    hasTips = true;
            }
            base.GetBehaviour().m_Sprite_Acceptbutton.SetVisible(hasTips);

            // Each slot starts with the default info text. A member whose entity is loaded gets
            // live health and keeps that text; otherwise the team record decides the location
            // text.
            for (int i = 0; i < m_akRoleID.Length && i < 3; i++) {
                m_akInfo[i].SetText(StringTable.ResourceString8());

                EntityBase _player = ActorRegistry.Instance.GetEntity(m_akRoleID[i]);
                if (null != _player)
                {
                    m_akProgress[i].value = _player.GetMaxHP() > 0
                                          ? (float) _player.GetHP()/_player.GetMaxHP()
                                          : 1;
                }
                else
                {
                    FriendEntry member = TeamService.Instance().GetMemberByRoleID(m_akRoleID[i]);
                    if (null != member)
                    {
                        // Map id 0 gets one fixed text, and a map id that differs from the
                        // session's Phase() value is formatted into a second text. A matching id
                        // shows the map name for the member's map info id, or a fallback text when
                        // that info is missing.
                        if (member.uiMapID == 0)
                        {
                            m_akInfo[i].SetText(TextLocalizer.Instance().GetText(StringTable.CachedString2786()));
                        }
                        else if (member.uiMapID != Game.Logic.Login.Instance.LineId)
                        {
                            m_akInfo[i].SetText(
                                string.Format(TextLocalizer.Instance().GetText(StringTable.CachedString2787()),
                                member.uiMapID));
                        }
                        else
                        {
                            MapInfo _mapIni = MapInfoManager.Instance().GetMapInfo((int) member.uiMapInfoID);
                            if (null != _mapIni)
                            {
                                m_akInfo[i].SetText(_mapIni.GetMapName());
                            }
                            else
                            {
                                m_akInfo[i].SetText(
                                    TextLocalizer.Instance().GetText(StringTable.CachedString2788()));
                            }
                        }
                    }
                }
            }

            // Expires the invite: with the 10-second timeout, an invite stored at time 100 is
            // dropped once Time.time passes 110.
            if (Time.time - m_fTimeInviteRoleID > inviteFireTimeOut) {
                m_keyInviteRoleID = 0;
            }
            // The fire button and its label need more than one member plus either leadership or a
            // live invite. Leaders can press the button only with invite right; everyone else
            // always can.
            base.GetBehaviour().m_Button_Fire.SetVisible((TeamService.Instance().IsTeamLeader() || m_keyInviteRoleID != 0) && TeamService.Instance().GetMemberCount() > 1);
            base.GetBehaviour().m_Label_Fire.SetVisible((TeamService.Instance().IsTeamLeader() || m_keyInviteRoleID != 0) && TeamService.Instance().GetMemberCount() > 1);
            if (TeamService.Instance().IsTeamLeader())
            {
                base.GetBehaviour().m_Button_Fire.SetEnable(TeamService.Instance().HasTeamInviteRight());
                base.GetBehaviour().m_Label_Fire.SetText(TextLocalizer.Instance().GetText(StringTable.CachedString2789()));
            } else {
                base.GetBehaviour().m_Button_Fire.SetEnable(true);
                base.GetBehaviour().m_Label_Fire.SetText(TextLocalizer.Instance().GetText(StringTable.CachedString2790()));
            }
            // The bar is reset first, so a ride time of zero or less shows an empty bar. A ride
            // time of 30 fills it to 0.5.
            base.GetBehaviour().m_ProgressBar_RideCD.value = 0f;
            if (RideManager.Instance().GetRideTime() > 0f)
            {
                base.GetBehaviour().m_ProgressBar_RideCD.value = RideManager.Instance().GetRideTime()/60f;
            }
        }

        private void UpdatePetShow()
        {
            // Chooses one of three states. No pets hides both pet groups. Pets without a fighting
            // pet show the ready list. A fighting pet shows the selected pet's health and picture.
            if (PetManager.Instance().Pets().Count <= 0)
            {
                base.GetBehaviour().m_Group_Pet.SetVisible(false);
                base.GetBehaviour().m_Group_PetReady.SetVisible(false);
            }
            else
            {
                if (PetManager.Instance().FightingPet() == null)
                {
                    base.GetBehaviour().m_Group_Pet.SetVisible(false);
                    base.GetBehaviour().m_Group_PetReady.SetVisible(true);

                    // The selected pet goes first, then the remaining pets in manager order.
                    // Quality id 4 is left out, and Contains keeps the selected pet from appearing
                    // twice.
                    List<PetData> listReadyPet = new List<PetData>();
                    if (PetManager.Instance().SelectedPet() != null && PetManager.Instance().SelectedPet().qualityID != 4)
                        listReadyPet.Add(PetManager.Instance().SelectedPet());
                    for (int i = 0, count = PetManager.Instance().Pets().Count; i < count; i++)
                    {
                        //去掉白色
                        PetData pet = PetManager.Instance().Pets()[i];
                        if (null != pet && !listReadyPet.Contains(pet) && pet.qualityID != 4)
                            listReadyPet.Add(pet);
                    }

                    // A null list item ends the whole method, so every later item keeps whatever
                    // it showed before.
                    for (int i = 0; i < base.GetBehaviour().m_List_PetReady.Count; i++)
                    {
                        Game.UI.UICommon.IXUIListItem readyPet = base.GetBehaviour().m_List_PetReady.GetItemByIndex(i);
                        if (readyPet == null)
                            return;
                        if (i < listReadyPet.Count)
                        {
                            readyPet.SetVisible(true);
                            PetData petItem = listReadyPet[i];
                            readyPet.SetText(StringTable.CachedString2238(), petItem.worldPower.ToString());
                            // The row id is stored in the item so OnClickTeamList can cast it back
                            // to ulong and select that pet.
                            readyPet.Data = petItem.rowID;
                            Game.UI.UICommon.IXUILabel label =
                                readyPet.GetUIObject(StringTable.CachedString2791()) as Game.UI.UICommon.IXUILabel;
                            if (label != null)
                            {
                                // After the cast to int, any value at or below zero hides the
                                // label; a fractional remainder under 1 casts to 0 and hides it
                                // too.
                                int companion = (int) PetManager.Instance().GetCooldownRemaining(petItem.rowID);
                                label.SetVisible(companion > 0);
                                label.SetText(companion.ToString());
                            }

                            // 宠物头像
                            PetTemplate _ini = PetTable.Instance().GetPetIni((int) petItem.factoryID);
                            if (null != _ini)
                            {
                                readyPet.SetIconTexture(_ini.GetHeadTex());
                            }
                        }
                        else
                        {
                            readyPet.SetVisible(false);
                        }
                    }
                }
                else
                {
                    base.GetBehaviour().m_Group_PetReady.SetVisible(false);
                    // Health here comes from SelectedPetItem, not from FightingPet. When that item
                    // is null, the pet group keeps whatever visibility it had before.
                    Flags.Pet pet = PetManager.Instance().SelectedPetItem();
                    if (pet != null)
                    {
                        base.GetBehaviour().m_Group_Pet.SetVisible(true);
                        base.GetBehaviour().m_Label_PetHP.SetText(string.Format(StringTable.CachedString2166(), pet.GetHP(), pet.GetMaxHP()));
                        base.GetBehaviour().m_ProgressBar_HPPet.value = pet.GetMaxHP() > 0 ? pet.GetHP() / (float)pet.GetMaxHP() : 1.0f;
                        PetTemplate _ini = PetTable.Instance().GetPetIni(pet.GetFactoryID());
                        if (null != _ini)
                        {
                            base.GetBehaviour().m_Texture_PetPro.SetTexture(_ini.GetTex());
                        }
                    }
                }
            }
        }
        #endregion 更新显示

        // 用于表达效果
        public void RefreshBuffs()
        {
            // Rebuilds the effect list on every call, keeping only effects whose record exists and
            // is marked for exhibit, and showing each one's icon and count.
            if (!Prepared)
                return;

            // Clearing first keeps repeated calls from stacking duplicate items.
            base.GetBehaviour().m_List_Buff.Clear();
			
			int nCount = 0;
			foreach(BuffEntry kBuffState in Flags.GameContext.GetInstance().GetBuffMgr().GetBuffList()){
				if (null == kBuffState) {
					continue;
				}
				
				BuffRecord iniBuffState = BuffTable.Instance().GetBuffIni((int)kBuffState.GetBuffID());
				if (null == iniBuffState || false == iniBuffState.IsExhibit()) {
					continue;
				}
				
				Game.UI.UICommon.IXUIListItem listBuffState = base.GetBehaviour().m_List_Buff.AddListItem();
				if (null != listBuffState) {
					listBuffState.SetIconTexture(iniBuffState.GetTex());
					listBuffState.SetText(StringTable.CachedString2158(), iniBuffState.GetTimes().ToString());
				}
				
				// The count rises after an item is added and is compared with greater-or-equal, so
				// counts 1 to 5 pass and the loop stops once a sixth shown effect has been
				// added.
				if ((++nCount) >= m_iBuffItemLimit)
					break;
			}
        }
        #endregion

        #region UIevents

        private bool OnClickMainMenuFunBtn(Game.UI.UICommon.IXUIButton ac_Button)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        private bool OnClickAddCurVipInfo(Game.UI.UICommon.IXUIButton ac_Button)
        {
            DlgVip.singleton.SetShowType(DlgVip.DlgVipShowType.BINDINGGOLD);
            return true;
        }

        private bool OnClickAddMoney(Game.UI.UICommon.IXUIButton ac_Button)
        {
            // Each click toggles the shop, opening it when hidden and closing it when shown.
            DlgShop.singleton.SetVisible(!DlgShop.singleton.IsVisible());
            return true;
        }

        private bool OnClickAcceptTips(Game.UI.UICommon.IXUISprite ac_Button)
        {
            DlgTeamApplyList.singleton.SetVisible(!DlgTeamApplyList.singleton.IsVisible());
            return true;
        }


        private bool OnClickFireTogether(Game.UI.UICommon.IXUIButton ac_Button)
        {
            // Leaders send the team invite. Anyone else targets the role from the latest SetLevel
            // call and casts slot 0 on it; Update shows the button to a non-leader only while that
            // id is nonzero.
            if (TeamService.Instance().IsTeamLeader())
            {
                TeamService.Instance().InviteFireTogether();
            } else {
                ActorRegistry.Instance.SelectTarget(m_keyInviteRoleID);
                global::App.Tiles.SkillManager.Instance().CastSlotOnEntity(m_keyInviteRoleID, 0);
            }
            return true;
        }

        private bool OnClickFirstBlood(Game.UI.UICommon.IXUIButton ac_Button)
        {
            AwardManager.Instance().ShowFirstBlood();
            return true;
        }

        private bool OnClickCompensate(Game.UI.UICommon.IXUIButton ac_Button)
        {
            AwardManager.Instance().ShowCompensate();
            return true;
        }

        private bool OnClickPetLog(Game.UI.UICommon.IXUIPicture ac_Button)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);
            return true;
        }

        private bool OnClickChat(Game.UI.UICommon.IXUIPicture ac_Button)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Team);
            return true;
        }

        private bool OnClickChatSprite(Game.UI.UICommon.IXUISprite ac_Button)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Team);
            return true;
        }

        private bool OnClickTeamList(Game.UI.UICommon.IXUIListItem ac_Ite)
        {
            // Data holds the pet row id set in UpdatePetShow. A null item is ignored but still
            // reports the click as handled.
            if (null == ac_Ite)
                return true;
            PetManager.Instance().SelectPetById((ulong) ac_Ite.Data);
            return true;
        }

        private bool OnClickRide(Game.UI.UICommon.IXUIButton ac_Button)
        {
            // While the ride cooldown is positive, only a system message is shown and no ride is
            // requested.
            if (RideManager.Instance().GetRideTime() > 0f)
            {
                DlgFlyText.singleton.ShowSystemInfo(NetworkManager.Instance().GetText(StringTable.CachedString2792()));
                return true;
            }

            RideManager.Instance().Ride();
            return true;
        }

        private bool OnClickDeride(Game.UI.UICommon.IXUIButton ac_Button)
        {
            RideManager.Instance().Deride();
            return true;
        }

        /// <summary>
        ///     点击奖励图标打开战力报告
        /// </summary>
        /// <param name="ac_Button"></param>
        /// <returns></returns>
        private bool OnClickMainPowerAward(Game.UI.UICommon.IXUIButton ac_Button)
        {
            DlgPowerAward.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// The menu handlers below open DlgMain tabs that do not follow their handler names, so
        /// check the tab argument, not the handler name, before changing one.
        /// </summary>
        private bool OnClickBiaoQing(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Social);
            return true;
        }

        private bool OnClickAddFrien(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);
            return true;
        }

        private bool OnClickMall(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        private bool OnClickBag(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Strength);
            return true;
        }

        private bool OnClickSchedule(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            ShipManager.Instance().SetActionMode(ActionMode.Schedule);
            return true;
        }

        private bool OnClickGuild(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            // Only a player whose guild id is 0 gets the guild list; for anyone else the click
            // does nothing.
            if (GuildBattleManager.Instance().GetGuildId() == 0u)
            {
                DlgGuildList.singleton.SetVisible(true);
            }
            return true;
        }

        private bool OnClickPvp(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            return true;
        }

        private bool OnClickTeam(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Team);
            return true;
        }

        private bool OnClickFriend(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Task);
            return true;
        }

        private bool OnClickSetting(Game.UI.UICommon.IXUICheckBox ac_CheckBox)
        {
            return true;
        }

        private bool OnClickCapsule(Game.UI.UICommon.IXUIButton ac_Button)
        {
            // Each click sends a fresh award request over the current connection. Whether the
            // button can be clicked at all is set in RefreshCapsuleButton.
            global::I.AwardRequest _request = new global::I.AwardRequest();
            NetworkManager.Instance().GetConnection().Send(_request);
            return true;
        }

        #endregion

        #region other

        // 所有的窗口中只要打开了这个就把第一滴血按钮打开
        public void Refresh()
        {
            if (!Prepared || !IsVisible())
                return;
            // The first-blood button stays visible until the award is gained. While attention is
            // flagged, the attention group shows and its animation starts if idle; otherwise the
            // animation is stopped and the group hidden. Checking isPlaying keeps a running
            // animation from restarting on each call.
            if (!AwardManager.Instance().IsFirstBloodGained())
            {
                base.GetBehaviour().m_ImageButton_FirstBlood.SetVisible(true);

                if (AwardManager.Instance().IsFirstBloodAttention())
                {
                    base.GetBehaviour().m_Group_FirstBloodAttention.SetVisible(true);
                    if (null != base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation &&
                        !base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.isPlaying)
                        base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.Play();
                }
                else
                {
                    if (null != base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation &&
                        base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.isPlaying)
                        base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.Stop();
                    base.GetBehaviour().m_Group_FirstBloodAttention.SetVisible(false);
                }
            }
            else
            {
                base.GetBehaviour().m_Group_FirstBloodAttention.SetVisible(false);
                base.GetBehaviour().m_ImageButton_FirstBlood.SetVisible(false);
            }
        }

        public void RefreshCompensateButton()
        {
            if (!Prepared || !IsVisible())
                return;
            // The compensate button follows the award manager's availability flag, but only when
            // this is called while the panel is visible.
            bool bVisible = AwardManager.Instance().IsCompensateAvailable();
            base.GetBehaviour().m_Button_Compensate.SetVisible(bVisible);
        }

        public void RefreshRideButtons()
        {
            if (!Prepared || !IsVisible())
                return;
            MapInfo _ini =
                MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.Instance().GetCurMapID());
            // Riding is allowed by default when the current map has no info. Ride-on and ride-off
            // exclude each other through HasRide, and both require ride kind 1 with no
            // guild-battle ride change.
            bool canRide = true;
            if (_ini != null)
                canRide = _ini.CanRide();
            base.GetBehaviour().m_Button_RideOn.SetVisible(canRide && RideManager.Instance().GetRideKind() == 1 && !RideManager.Instance().HasRide() && !GuildBattleManager.Instance().IsChangeToRide());
            base.GetBehaviour().m_Button_RideOff.SetVisible(canRide && RideManager.Instance().GetRideKind() == 1 && RideManager.Instance().HasRide() && !GuildBattleManager.Instance().IsChangeToRide());
            // Uses the same cooldown rule as the end of Update, so the bar is set as soon as this
            // runs.
            base.GetBehaviour().m_ProgressBar_RideCD.value = 0f;
            if (RideManager.Instance().GetRideTime() > 0f)
            {
                base.GetBehaviour().m_ProgressBar_RideCD.value = RideManager.Instance().GetRideTime() / 60f;
            }
        }

        #endregion

        #region constant define

        /// <summary>
        /// Slot count shared by all five per-slot arrays and the hiding loop in RefreshTeamMembers.
        /// </summary>
        private const int m_iTeamMemberLimit = 3;

        private const int m_iBuffItemLimit = 6; // 同时显示buff的项上限

        /// <summary>
        /// Seconds an invite from SetLevel stays usable, measured against Time.time.
        /// </summary>
        private const float inviteFireTimeOut = 10.0f;

        #endregion

        /// <summary>
        /// Role id from the latest invite, zero when there is none; read by Update and
        /// OnClickFireTogether.
        /// </summary>
        private uint m_keyInviteRoleID;

        /// <summary>
        /// The Time.time at which the invite id was stored; Update compares against it to expire
        /// the invite.
        /// </summary>
        private float m_fTimeInviteRoleID;

        private IXUIPicture[] m_akTextures = new IXUIPicture[m_iTeamMemberLimit];

        private IXUIProgress[] m_akProgress = new IXUIProgress[m_iTeamMemberLimit];

        private IXUILabel[] m_akLabel = new IXUILabel[m_iTeamMemberLimit];

        private IXUISprite[] m_akHeader = new IXUISprite[m_iTeamMemberLimit];

        private IXUILabel[] m_akInfo = new IXUILabel[m_iTeamMemberLimit];

        /// <summary>
        /// Role ids of the filled slots, written by RefreshTeamMembers and read by Update on each
        /// call.
        /// </summary>
        private uint[] m_akRoleID = new uint[m_iTeamMemberLimit];
    }
}
