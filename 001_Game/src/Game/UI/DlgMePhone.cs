/*
 * Drives a heads-up panel for the local player and up to three teammates, plus pet, buff, ride,
 * award and team buttons. Init copies the behaviour's numbered team widgets into parallel arrays
 * indexed by slot. RefreshTeamMembers packs non-self team entries into those slots and records
 * each one's roleID in m_unOtherPlayerID, which Update reads every frame to refresh HP from a live
 * entity or to write location text. RefreshAll runs the one-shot refreshes in sequence, while
 * Update rewrites player stats, pet state, the accept sprite, the fire button and the ride
 * cooldown bar every frame. SetLevel stores a player ID and a timestamp that Update expires after
 * 10 seconds and OnFireClick targets.
 */
namespace Game.UI
{
    using App.Configuration;
    using App.Tiles;
    using Flags;
    using Gameplay;
    using Localization;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class DlgMePhone : DlgBase<DlgMePhone, DlgMePhoneBehaviour>, IDlgMeDynamic, IDlgDynamic
    {
        /// <summary>
        /// The five widget arrays are parallel: index n in each holds a widget of team slot n, so
        /// one slot's picture, HP bar, name, header sprite and info label share an index. Each has
        /// 3 entries, matching Max_TeamCout, and Init fills them.
        /// </summary>
        private Game.UI.UICommon.IXUIPicture[] m_Pictures = new Game.UI.UICommon.IXUIPicture[3];
        private Game.UI.UICommon.IXUIProgress[] m_ProgressBars = new Game.UI.UICommon.IXUIProgress[3];
        private Game.UI.UICommon.IXUILabel[] m_Labels = new Game.UI.UICommon.IXUILabel[3];
        private Game.UI.UICommon.IXUISprite[] m_Sprite = new Game.UI.UICommon.IXUISprite[3];
        private Game.UI.UICommon.IXUILabel[] m_Labels_Info = new Game.UI.UICommon.IXUILabel[3];
        /// <summary>
        /// roleID shown in each team slot, or 0 for an empty slot. RefreshTeamMembers writes it,
        /// and Update uses it to look up the live entity or the team entry for that slot.
        /// </summary>
        private uint[] m_unOtherPlayerID = new uint[3];
        /// <summary>
        /// Written only by SetLevel together with m_fLastLeaveTime. Update resets it to 0 once more
        /// than 10 seconds have passed, and while it is non-zero it can make the fire button
        /// visible even when B() is false.
        /// </summary>
        private uint m_unLastLeaveTeamPlayerID;
        private float m_fLastLeaveTime;
        private const int Max_TeamCout = 3;
        private const float AcceptInvite_TimeReset = 10f;
        private const int HorseBuff_ID = 6;
        private int m_nStarLv;

        /// <summary>
        /// Records playerId with the current Time.time. A zero ID is ignored, so an earlier ID and
        /// its timestamp stay in place. Example: a call at Time.time 100 keeps the ID usable by
        /// OnFireClick until Update runs after 110.
        /// </summary>
        public void SetLevel(uint playerId)
        {
            if (playerId != 0)
            {
                this.m_unLastLeaveTeamPlayerID = playerId;
                this.m_fLastLeaveTime = Time.time;
            }
        }

        /// <summary>
        /// Stores starLevel, then calls SetVisible with the dialog's current IsVisible() result
        /// rather than a fixed true or false.
        /// </summary>
        public void SetValue(int starLevel)
        {
            this.m_nStarLv = starLevel;
            this.SetVisible(this.IsVisible());
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Does nothing until the dialog is prepared and visible. Otherwise it chooses one of three
        /// states. If first blood is gained, the button and the attention group are both hidden. If
        /// it is not gained and IsFirstBloodAttention() holds, both are shown and the animation is
        /// started. If it is not gained and attention does not hold, only the button is shown and
        /// the animation is stopped.
        /// </summary>
        public void Refresh()
        {
            if (!base.Prepared || !this.IsVisible())
            {
                return;
            }
            if (!AwardManager.Instance().IsFirstBloodGained())
            {
                base.GetBehaviour().m_ImageButton_FirstBlood.SetVisible(true);
                if (AwardManager.Instance().IsFirstBloodAttention())
                {
                    base.GetBehaviour().m_Group_FirstBloodAttention.SetVisible(true);
                    // The null check lets a group without an Animation component still be shown.
                    // Play is issued only while the animation is stopped, so a refresh does not
                    // re-trigger a clip that is already running.
                    if ((null != base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation) && !base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.isPlaying)
                    {
                        base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.Play();
                    }
                    return;
                }
                // The animation is stopped before the group is hidden, so it is not left running
                // once attention ends.
                if ((null != base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation) && base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.isPlaying)
                {
                    base.GetBehaviour().m_Group_FirstBloodAttention.gameObject.animation.Stop();
                }
                base.GetBehaviour().m_Group_FirstBloodAttention.SetVisible(false);
                return;
            }
            base.GetBehaviour().m_Group_FirstBloodAttention.SetVisible(false);
            base.GetBehaviour().m_ImageButton_FirstBlood.SetVisible(false);
        }

        public void RefreshCompensateButton()
        {
            if (!base.Prepared || !this.IsVisible())
            {
                return;
            }
            // The compensate button's visibility follows IsCompensateAvailable() on each call, so
            // the button is shown and hidden again when availability changes.
            base.GetBehaviour().m_Button_Compensate.SetVisible(AwardManager.Instance().IsCompensateAvailable());
        }

        public void RefreshRideButtons()
        {
            if (!base.Prepared || !this.IsVisible())
            {
                return;
            }
            MapInfo m = MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.Instance().GetMapId());
            // If GetMapInfo returns null for the current map ID, flag stays true and the map no
            // longer blocks either ride button. Only a found MapInfo whose CanRide() is false
            // clears it.
            bool flag = true;
            if (m != null)
            {
                flag = m.CanRide();
            }
            // RideOn and RideOff are mutually exclusive, because they differ only in
            // HasRide(). Both are hidden off-map, when GetRideKind() is not 1, or while
            // GuildBattleManager.Instance().IsChangeToRide() holds.
            base.GetBehaviour().m_Button_RideOn.SetVisible(((flag && (global::a.RideManager.Instance().GetRideKind() == 1)) && !global::a.RideManager.Instance().HasRide()) && !GuildBattleManager.Instance().IsChangeToRide());
            base.GetBehaviour().m_Button_RideOff.SetVisible(((flag && (global::a.RideManager.Instance().GetRideKind() == 1)) && global::a.RideManager.Instance().HasRide()) && !GuildBattleManager.Instance().IsChangeToRide());
            // The bar is reset to 0 first, so it reads empty once GetRideTime() reaches 0.
            // Otherwise it is GetRideTime() divided by 60. Example: 45 gives 0.75. Values above 60
            // give more than 1.
            base.GetBehaviour().m_ProgressBar_RideCD.value = 0f;
            if (global::a.RideManager.Instance().GetRideTime() > 0f)
            {
                base.GetBehaviour().m_ProgressBar_RideCD.value = global::a.RideManager.Instance().GetRideTime() / 60f;
            }
        }

        /// <summary>
        /// Text passed while the dialog is not prepared or not visible is dropped, not queued.
        /// While ModeState is not initialized, Update overwrites m_Label_Lv with H() every frame.
        /// </summary>
        public void SetNameText(string text)
        {
            if (base.Prepared && this.IsVisible())
            {
                base.GetBehaviour().m_Label_Lv.SetText(text);
            }
        }

        public void RefreshFightPower()
        {
            if (base.Prepared && this.IsVisible())
            {
                // The main power label shows E() as a string. m_Group_PowerNotice follows
                // GrailNetwork.egq().C() each time this runs.
                GetBehaviour().m_Label_MainPower.SetText(GameContext.GetInstance().E().ToString());
                base.GetBehaviour().m_Group_PowerNotice.SetVisible(GrailNetwork.egq().C());
            }
        }

        public void RefreshCapsuleButton()
        {
            if (base.Prepared && this.IsVisible())
            {
                // The capsule button is enabled only on maps whose GetMapId() value is 4 or 9.
                base.GetBehaviour().m_ImageButton_Capsule.SetEnable((global::Session.GameContext.Instance().GetMapId() == 4) || (global::Session.GameContext.Instance().GetMapId() == 9));
            }
        }

        public override int layer
        {
            get
            {
                return 3;
            }
        }

        public override string fileName
        {
            get
            {
                return StringTable.aas();
            }
        }

        public override void Init()
        {
            // The numbered behaviour fields map to slots in order, 1 to index 0 through 3 to index
            // 2. RegisterEvent and RefreshTeamMembers rely on these arrays, so Init has to run
            // before them for the team widgets to be wired and filled.
            this.m_Pictures[0] = base.GetBehaviour().m_Texture_Pro1;
            this.m_Pictures[1] = base.GetBehaviour().m_Texture_Pro2;
            this.m_Pictures[2] = base.GetBehaviour().m_Texture_Pro3;
            this.m_ProgressBars[0] = base.GetBehaviour().m_ProgressBar_HP1;
            this.m_ProgressBars[1] = base.GetBehaviour().m_ProgressBar_HP2;
            this.m_ProgressBars[2] = base.GetBehaviour().m_ProgressBar_HP3;
            this.m_Labels[0] = base.GetBehaviour().m_Label_Name1;
            this.m_Labels[1] = base.GetBehaviour().m_Label_Name2;
            this.m_Labels[2] = base.GetBehaviour().m_Label_Name3;
            this.m_Sprite[0] = base.GetBehaviour().m_Sprite_header1;
            this.m_Sprite[1] = base.GetBehaviour().m_Sprite_header2;
            this.m_Sprite[2] = base.GetBehaviour().m_Sprite_header3;
            this.m_Labels_Info[0] = base.GetBehaviour().m_Label_Info1;
            this.m_Labels_Info[1] = base.GetBehaviour().m_Label_Info2;
            this.m_Labels_Info[2] = base.GetBehaviour().m_Label_Info3;
        }

        protected override void RefreshAll()
        {
            // The head texture is picked from the two-key AttributeFormatter.del table using K()
            // and k().
            base.GetBehaviour().m_Texture_Head.SetTexture(AttributeFormatter.del[GameContext.GetInstance().K(), GameContext.GetInstance().k()]);
            // The refresh steps run in a fixed order: first blood, compensate, ride, fight power,
            // capsule, then the base refresh. Each step except the base refresh repeats the
            // prepared-and-visible guard, so on a hidden dialog only the head texture, the base
            // refresh and m_Group_Up are updated.
            this.Refresh();
            this.RefreshCompensateButton();
            this.RefreshRideButtons();
            this.RefreshFightPower();
            this.RefreshCapsuleButton();
            base.Refresh();
            // Both bounds are exclusive, so type IDs 1001 through 1012 hide m_Group_Up. Example:
            // 1005 hides it, while 1000 and 1013 show it.
            if ((DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.GetInstanceTypeId() > 1000) && (DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.GetInstanceTypeId() < 1013))
            {
                base.GetBehaviour().m_Group_Up.SetVisible(false);
            }
            else
            {
                base.GetBehaviour().m_Group_Up.SetVisible(true);
            }
        }

        protected void RefreshTeamMembers()
        {
            // index counts filled slots and advances only for shown members, so slots are packed
            // from 0 whatever position a member has in the team. Example: in a team of three where
            // entry 0 is the local player, entries 1 and 2 fill slots 0 and 1, and slot 2 is
            // cleared.
            int index = 0;
            for (int i = 0; i < TeamService.A().b(); i++)
            {
                global::f.FriendEntry member = TeamService.A().a(i);
                // Null entries and the entry whose roleID equals f() (the local player) are
                // skipped and use no slot.
                if ((member != null) && (member.roleID != GameContext.GetInstance().f()))
                {
                    if (!member.isOnline)
                    {
                        // The head texture table is chosen by online state, and the member's
                        // profession indexes into it.
                        this.m_Pictures[index].SetTexture(AttributeFormatter.headTexturesOffline[member.profession]);
                    }
                    else
                    {
                        this.m_Pictures[index].SetTexture(AttributeFormatter.headTexturesOnline[member.profession]);
                    }
                    this.m_Pictures[index].SetVisible(true);
                    // If hpMax is 0 or less, the bar shows 1 (full) and no division is done.
                    // Otherwise the float cast keeps the ratio fractional. Example: hp 250 of 1000
                    // gives 0.25. Update later overwrites this value each frame when the member's
                    // entity is found.
                    this.m_ProgressBars[index].value = (member.hpMax > 0) ? (member.hp / ((float) member.hpMax)) : 1f;
                    this.m_ProgressBars[index].SetVisible(true);
                    this.m_Labels[index].SetText(member.strMemberName);
                    this.m_Labels[index].SetVisible(true);
                    // Only the slot whose roleID equals ehr() shows its header sprite.
                    this.m_Sprite[index].SetVisible(member.roleID == TeamService.A().ehr());
                    this.m_unOtherPlayerID[index] = member.roleID;
                    index++;
                }
            }
            // Slots left over after packing are hidden, and their IDs are set to 0, so Update
            // stops tracking a member who is no longer in the team. The info labels are not hidden
            // here, because Update rewrites all three of them every frame.
            for (int j = index; j < 3; j++)
            {
                this.m_Pictures[j].SetVisible(false);
                this.m_ProgressBars[j].SetVisible(false);
                this.m_Labels[j].SetVisible(false);
                this.m_Sprite[j].SetVisible(false);
                this.m_unOtherPlayerID[j] = 0;
            }
            // m_Group_OnlyMe is shown only when b() reports a team of exactly one and B() holds.
            base.GetBehaviour().m_Group_OnlyMe.SetVisible((TeamService.A().b() == 1) && TeamService.A().B());
        }

        protected override void RefreshContent()
        {
            // Team slots are refreshed before buffs. The IDs written here are what Update reads on
            // the next frame.
            this.RefreshTeamMembers();
            this.RefreshBuffs();
        }

        private void RegisterCheckBox(string name, Game.UI.UICommon.CheckBoxOnClickEventHandler handler)
        {
        }

        public override void RegisterEvent()
        {
            // Each control gets one handler. Several handlers open DlgMain tabs, and the team
            // pictures and the header sprite both open the Team tab.
            base.GetBehaviour().m_Function.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnFunctionClick));
            base.GetBehaviour().m_ImageButton_VIP.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnVipClick));
            base.GetBehaviour().m_ImageButton_Shop.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnShopClick));
            base.GetBehaviour().m_Sprite_Acceptbutton.RegisterSpriteClickEventHandler(new Game.UI.UICommon.SpriteClickEventHandler(this.OnAcceptClick));
            base.GetBehaviour().m_Button_Fire.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnFireClick));
            base.GetBehaviour().m_ImageButton_FirstBlood.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnFirstBloodClick));
            base.GetBehaviour().m_Button_Compensate.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnCompensateClick));
            base.GetBehaviour().m_Texture_PetPro.RegisterPictureClickEventHandler(new Game.UI.UICommon.PictureClickEventHandler(this.OnPetPictureClick));
            base.GetBehaviour().m_Sprite_header.RegisterSpriteClickEventHandler(new Game.UI.UICommon.SpriteClickEventHandler(this.OnHeaderClick));
            base.GetBehaviour().m_List_PetReady.RegisterListOnClickEventHandler(new Game.UI.UICommon.ListOnClickEventHandler(this.OnPetReadyItemClick));
            base.GetBehaviour().m_Button_RideOn.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnRideOnClick));
            base.GetBehaviour().m_Button_RideOff.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnRideOffClick));
            base.GetBehaviour().m_Button_MainPower.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnMainPowerClick));
            base.GetBehaviour().m_ImageButton_Capsule.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnCapsuleClick));
            // Slots that Init has not filled are null and get no handler. All three slots share
            // OnTeamMemberPictureClick, which does not tell which slot was clicked.
            for (int i = 0; i < this.m_Pictures.Length; i++)
            {
                if (this.m_Pictures[i] != null)
                {
                    this.m_Pictures[i].RegisterPictureClickEventHandler(new Game.UI.UICommon.PictureClickEventHandler(this.OnTeamMemberPictureClick));
                }
            }
            this.RegisterCheckBox(StringTable.ws(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnSocialCheck));
            this.RegisterCheckBox(StringTable.aak(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnPetCheck));
            this.RegisterCheckBox(StringTable.aaL(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnRoleCheck));
            this.RegisterCheckBox(StringTable.aal(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnStrengthCheck));
            this.RegisterCheckBox(StringTable.aaM(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnShipCheck));
            this.RegisterCheckBox(StringTable.aam(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnGuildCheck));
            this.RegisterCheckBox(StringTable.aaN(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnIdleCheck));
            this.RegisterCheckBox(StringTable.aan(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnOtherTabCheck));
            this.RegisterCheckBox(StringTable.aaO(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnTaskCheck));
            this.RegisterCheckBox(StringTable.aao(), new Game.UI.UICommon.CheckBoxOnClickEventHandler(this.OnReservedCheck));
        }

        public override void Update()
        {
            // If I() is 0 or less, the HP bar shows full and no division is done. Example: h() 450
            // and I() 900 give 0.5. The label joins the same two values around
            // ResourceString124().
            float num = (GameContext.GetInstance().I() > 0) ? (GameContext.GetInstance().h() / ((float)GameContext.GetInstance().I())) : 1f;
            base.GetBehaviour().m_Label_HP.SetText(GameContext.GetInstance().h().ToString() + StringTable.ResourceString124() + GameContext.GetInstance().I().ToString());
            base.GetBehaviour().m_ProgressBar_HP.value = num;
            // While ModeState.GetInstance().IsInitialized() holds, the level label is left alone. This keeps text
            // written by SetNameText from being overwritten each frame.
            if (!ModeState.GetInstance().IsInitialized())
            {
                base.GetBehaviour().m_Label_Lv.SetText(GameContext.GetInstance().H().ToString());
            }
            base.GetBehaviour().m_Label_Name.SetText(GameContext.GetInstance().i());
            // The EXP record is looked up by the level H(). If no record exists, the EXP bar keeps
            // its previous value. If a() is 0 or less, the bar is set to 1. Otherwise it is
            // GetHeadState() divided by a().
            global::D.ExpRecord expRecord = global::D.PlayerExpTable.a().A(GameContext.GetInstance().H());
            if (expRecord != null)
            {
                base.GetBehaviour().m_ProgressBar_EXP.value = (expRecord.a() > 0) ? (GameContext.GetInstance().GetHeadState() / ((float) expRecord.a())) : 1f;
            }
            // Pet state is rebuilt every frame, including the ready list's items and their
            // cooldown numbers.
            this.RefreshPet();
            bool flag = false;
            // The accept sprite shows when outside a team with pending entries in GetInviteQueue(). Inside a
            // team, it shows only when B() holds, d() does not, and E() is non-empty.
            if (!TeamService.A().a())
            {
                if (TeamService.A().GetInviteQueue().Count > 0)
                {
                    flag = true;
                }
            }
            else if (TeamService.A().B() && (!TeamService.A().d() && (TeamService.A().E().Count > 0)))
            {
                flag = true;
            }
            base.GetBehaviour().m_Sprite_Acceptbutton.SetVisible(flag);
            int index = 0;
            // The loop is bounded both by the array length and by 3. Each info label is first
            // reset to ResourceString8(), and that text stays whenever a live entity is found or
            // no team entry matches.
            while ((index < this.m_unOtherPlayerID.Length) && (index < 3))
            {
                this.m_Labels_Info[index].SetText(StringTable.ResourceString8());
                EntityBase i = ActorRegistry.GetInstance().GetEntity(this.m_unOtherPlayerID[index]);
                if (i != null)
                {
                    // A slot's entity found in ActorRegistry takes priority. The HP bar then
                    // tracks the entity's live h() and I(), and no location text is written.
                    this.m_ProgressBars[index].value = (i.I() > 0) ? (i.h() / ((float) i.I())) : 1f;
                }
                else
                {
                    // With no live entity, the slot's team entry decides the info text. A uiMapID
                    // of 0 gives the aaP() text. A uiMapID different from Login's LineId is
                    // formatted into the aap() text. A matching one shows the name of the map from
                    // uiMapInfoID, or the aaQ() text when no MapInfo is found.
                    global::f.FriendEntry member = TeamService.A().b(this.m_unOtherPlayerID[index]);
                    if (member != null)
                    {
                        if (member.uiMapID == 0)
                        {
                            this.m_Labels_Info[index].SetText(TextLocalizer.GetInstance().GetText(StringTable.aaP()));
                        }
                        else if (member.uiMapID != Game.Logic.Login.Instance.LineId)
                        {
                            this.m_Labels_Info[index].SetText(string.Format(TextLocalizer.GetInstance().GetText(StringTable.aap()), member.uiMapID));
                        }
                        else
                        {
                            MapInfo m = MapInfoManager.Instance().GetMapInfo((int) member.uiMapInfoID);
                            if (m != null)
                            {
                                this.m_Labels_Info[index].SetText(m.GetMapName());
                            }
                            else
                            {
                                this.m_Labels_Info[index].SetText(TextLocalizer.GetInstance().GetText(StringTable.aaQ()));
                            }
                        }
                    }
                }
                index++;
            }
            // The comparison is strict. Example: with m_fLastLeaveTime at 100, the ID survives at
            // 110 and is cleared on the first frame after 110.
            if ((Time.time - this.m_fLastLeaveTime) > 10f)
            {
                this.m_unLastLeaveTeamPlayerID = 0;
            }
            // The button and its label use the same condition so they appear together. They need a
            // team size b() above 1, plus either B() or a recorded ID that has not expired.
            base.GetBehaviour().m_Button_Fire.SetVisible((TeamService.A().B() || (this.m_unLastLeaveTeamPlayerID != 0)) && (TeamService.A().b() > 1));
            base.GetBehaviour().m_Label_Fire.SetVisible((TeamService.A().B() || (this.m_unLastLeaveTeamPlayerID != 0)) && (TeamService.A().b() > 1));
            // The B() split matches OnFireClick. With B(), the button is enabled per
            // HasTeamInviteRight() and shows the aaq() text. Without B(), it is always enabled and
            // shows the aaR() text.
            if (TeamService.A().B())
            {
                base.GetBehaviour().m_Button_Fire.SetEnable(TeamService.A().HasTeamInviteRight());
                base.GetBehaviour().m_Label_Fire.SetText(TextLocalizer.GetInstance().GetText(StringTable.aaq()));
            }
            else
            {
                base.GetBehaviour().m_Button_Fire.SetEnable(true);
                base.GetBehaviour().m_Label_Fire.SetText(TextLocalizer.GetInstance().GetText(StringTable.aaR()));
            }
            // This repeats RefreshRideButtons' cooldown calculation every frame, so the bar keeps
            // draining between explicit ride refreshes.
            base.GetBehaviour().m_ProgressBar_RideCD.value = 0f;
            if (global::a.RideManager.Instance().GetRideTime() > 0f)
            {
                base.GetBehaviour().m_ProgressBar_RideCD.value = global::a.RideManager.Instance().GetRideTime() / 60f;
            }
        }

        /// <summary>
        /// Shows one of three states. With no pets, both groups are hidden. With pets but no SelectedPetItem(),
        /// the ready list is shown. With a SelectedPetItem(), that pet's status is shown.
        /// </summary>
        private void RefreshPet()
        {
            if (PetManager.Instance().Pets().Count <= 0)
            {
                base.GetBehaviour().m_Group_Pet.SetVisible(false);
                base.GetBehaviour().m_Group_PetReady.SetVisible(false);
            }
            else if (PetManager.Instance().SelectedPetItem() == null)
            {
                base.GetBehaviour().m_Group_Pet.SetVisible(false);
                base.GetBehaviour().m_Group_PetReady.SetVisible(true);
                List<global::f.PetData> list = new List<global::f.PetData>();
                // The pet from SelectedPet() is placed first, then the rest of Pets() in order. Pets whose m_State
                // equals 4 and duplicates are skipped, so each pet appears at most once.
                if ((PetManager.Instance().SelectedPet() != null) && (PetManager.Instance().SelectedPet().m_State != 4))
                {
                    list.Add(PetManager.Instance().SelectedPet());
                }
                int num = 0;
                int count = PetManager.Instance().Pets().Count;
                while (num < count)
                {
                    global::f.PetData i = PetManager.Instance().Pets()[num];
                    if ((i != null) && (!list.Contains(i) && (i.m_State != 4)))
                    {
                        list.Add(i);
                    }
                    num++;
                }
                // Items are filled in list order. Items past list.Count are hidden. The first null
                // item ends the whole method, so later items keep whatever they last showed.
                for (int j = 0; j < base.GetBehaviour().m_List_PetReady.Count; j++)
                {
                    Game.UI.UICommon.IXUIListItem itemByIndex = base.GetBehaviour().m_List_PetReady.GetItemByIndex(j);
                    if (itemByIndex == null)
                    {
                        return;
                    }
                    if (j < list.Count)
                    {
                        itemByIndex.SetVisible(true);
                        global::f.PetData i2 = list[j];
                        itemByIndex.SetText(StringTable.vB(), i2.m_Power.ToString());
                        // The pet's m_PetId ID is stored on the item so OnPetReadyItemClick can cast
                        // it back to ulong.
                        itemByIndex.Data = i2.m_PetId;
                        Game.UI.UICommon.IXUILabel uIObject = itemByIndex.GetUIObject(StringTable.aar()) as Game.UI.UICommon.IXUILabel;
                        if (uIObject != null)
                        {
                            // The remaining cooldown is truncated to an int, and the label is
                            // shown only when that value is positive. Example: 2.7 shows 2, while
                            // 0.4 becomes 0 and is hidden.
                            int num2 = (int) PetManager.Instance().GetCooldownRemaining(i2.m_PetId);
                            uIObject.SetVisible(num2 > 0);
                            uIObject.SetText(num2.ToString());
                        }
                        // If the template lookup fails, the item's icon is not replaced and keeps
                        // its previous texture.
                        global::D.PetTemplate k = global::D.PetTable.Instance().GetPetIni((int) i2.m_TemplateId);
                        if (k != null)
                        {
                            itemByIndex.SetIconTexture(k.GetHeadTex());
                        }
                    }
                    else
                    {
                        itemByIndex.SetVisible(false);
                    }
                }
            }
            else
            {
                base.GetBehaviour().m_Group_PetReady.SetVisible(false);
                // SelectedPetItem() is read again and checked for null. If it returns null on this
                // call, the ready list is hidden but m_Group_Pet keeps its previous visibility.
                Pet unit = PetManager.Instance().SelectedPetItem();
                if (unit != null)
                {
                    base.GetBehaviour().m_Group_Pet.SetVisible(true);
                    // The label is formatted from uR() with h() and I(). The bar uses the same
                    // full-when-I()-is-zero rule as the player HP bar.
                    base.GetBehaviour().m_Label_PetHP.SetText(string.Format(StringTable.uR(), unit.h(), unit.I()));
                    base.GetBehaviour().m_ProgressBar_HPPet.value = (unit.I() > 0) ? (unit.h() / ((float) unit.I())) : 1f;
                    global::D.PetTemplate k = global::D.PetTable.Instance().GetPetIni(unit.g());
                    if (k != null)
                    {
                        base.GetBehaviour().m_Texture_PetPro.SetTexture(k.GetTex());
                    }
                }
            }
        }

        public void RefreshBuffs()
        {
            // Only the prepared state is checked, unlike the other refresh methods, so buffs are
            // rebuilt even while the dialog is hidden.
            if (!base.Prepared)
            {
                return;
            }
            // The list is cleared and rebuilt on each call, so an expired buff disappears on the
            // next refresh.
            base.GetBehaviour().m_List_Buff.Clear();
            int num = 0;
            foreach (BuffEntry current in GameContext.GetInstance().GetBuffMgr().GetBuffList())
            {
                if (current != null)
                {
                    BuffRecord k = BuffTable.Instance().GetBuffIni((int) current.GetBuffID());
                    // Only buffs with a table record whose IsExhibit() holds get an item. Null
                    // entries and unlisted buff IDs are skipped and not counted.
                    if ((k != null) && k.IsExhibit())
                    {
                        Game.UI.UICommon.IXUIListItem item = base.GetBehaviour().m_List_Buff.AddListItem();
                        if (item != null)
                        {
                            item.SetIconTexture(k.GetTex());
                            item.SetText(StringTable.uN(), k.GetTimes().ToString());
                        }
                        // num counts each exhibited buff, even when AddListItem returned null. The
                        // loop breaks once num exceeds 6, so at most 7 buffs are added.
                        if (++num > 6)
                        {
                            break;
                        }
                    }
                }
            }
        }

        private bool OnFunctionClick(Game.UI.UICommon.IXUIButton button)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        private bool OnVipClick(Game.UI.UICommon.IXUIButton button)
        {
            DlgBase<DlgVip, DlgVipBehaviour>.singleton.SetShowType(DlgVip.DlgVipShowType.A);
            return true;
        }

        private bool OnShopClick(Game.UI.UICommon.IXUIButton button)
        {
            // The shop dialog is toggled, so a second click closes it.
            DlgBase<DlgShop, DlgShopBehaviour>.singleton.SetVisible(!DlgBase<DlgShop, DlgShopBehaviour>.singleton.IsVisible());
            return true;
        }

        private bool OnAcceptClick(Game.UI.UICommon.IXUISprite sprite)
        {
            // The apply-list dialog is toggled, so a second click on the accept sprite closes it.
            DlgBase<DlgTeamApplyList, DlgTeamApplyListBehaviour>.singleton.SetVisible(!DlgBase<DlgTeamApplyList, DlgTeamApplyListBehaviour>.singleton.IsVisible());
            return true;
        }

        private bool OnFireClick(Game.UI.UICommon.IXUIButton button)
        {
            // With B(), a fire-together invite is sent to the team. Without B(), Update shows the
            // button only while a recorded ID is non-zero, so the click selects that player and
            // casts skill slot 0 on them.
            if (TeamService.A().B())
            {
                TeamService.A().InviteFireTogether();
            }
            else
            {
                ActorRegistry.GetInstance().SelectTarget(this.m_unLastLeaveTeamPlayerID);
                global::App.Tiles.SkillManager.Instance().CastSlotOnEntity(this.m_unLastLeaveTeamPlayerID, 0);
            }
            return true;
        }

        private bool OnFirstBloodClick(Game.UI.UICommon.IXUIButton button)
        {
            AwardManager.Instance().ShowFirstBlood();
            return true;
        }

        private bool OnCompensateClick(Game.UI.UICommon.IXUIButton button)
        {
            AwardManager.Instance().ShowCompensate();
            return true;
        }

        private bool OnPetPictureClick(Game.UI.UICommon.IXUIPicture picture)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Pet);
            return true;
        }

        private bool OnTeamMemberPictureClick(Game.UI.UICommon.IXUIPicture picture)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Team);
            return true;
        }

        private bool OnHeaderClick(Game.UI.UICommon.IXUISprite sprite)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Team);
            return true;
        }

        private bool OnPetReadyItemClick(Game.UI.UICommon.IXUIListItem item)
        {
            if (item != null)
            {
                // Data must hold a boxed ulong, as RefreshPet stores from m_PetId, because
                // unboxing to ulong fails for any other type.
                PetManager.Instance().SelectPetById((ulong) item.Data);
            }
            return true;
        }

        private bool OnRideOnClick(Game.UI.UICommon.IXUIButton button)
        {
            // While the ride cooldown is running, a system message is shown and Ride() is not
            // called.
            if (global::a.RideManager.Instance().GetRideTime() > 0f)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(NetworkManager.GetInstance().A(StringTable.aaS()));
                return true;
            }
            global::a.RideManager.Instance().Ride();
            return true;
        }

        private bool OnRideOffClick(Game.UI.UICommon.IXUIButton button)
        {
            global::a.RideManager.Instance().Deride();
            return true;
        }

        private bool OnMainPowerClick(Game.UI.UICommon.IXUIButton button)
        {
            DlgBase<DlgPowerAward, DlgPowerAwardBehaviour>.singleton.SetVisible(true);
            return true;
        }

        private bool OnSocialCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Social);
            return true;
        }

        private bool OnPetCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Pet);
            return true;
        }

        private bool OnRoleCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        private bool OnStrengthCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Strength);
            return true;
        }

        private bool OnShipCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            // The ship check sets ShipManager's action mode to ActionMode.A and opens no tab.
            ShipManager.Instance().SetActionMode(ActionMode.A);
            return true;
        }

        private bool OnGuildCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            // The guild list opens only when GuildBattleManager.Instance().GetGuildId() is 0. Otherwise the click
            // does nothing.
            if (GuildBattleManager.Instance().GetGuildId() == 0)
            {
                DlgBase<DlgGuildList, DlgGuildListBehaviour>.singleton.SetVisible(true);
            }
            return true;
        }

        private bool OnIdleCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            return true;
        }

        private bool OnOtherTabCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Team);
            return true;
        }

        private bool OnTaskCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Task);
            return true;
        }

        private bool OnReservedCheck(Game.UI.UICommon.IXUICheckBox checkBox)
        {
            return true;
        }

        private bool OnCapsuleClick(Game.UI.UICommon.IXUIButton button)
        {
            // Each click sends a new AwardRequest with no fields set. RefreshCapsuleButton enables
            // this button only on map IDs 4 and 9.
            global::I.AwardRequest y = new global::I.AwardRequest();
            NetworkManager.GetInstance().GetConnection().SendMessage(y);
            return true;
        }
    }
}
