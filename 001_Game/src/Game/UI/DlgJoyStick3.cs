/*
 * Drives the main-city overlay: Init binds each SystemName to its feature button and marker sprite
 * and records a table of starting world positions, then RegisterEvent wires every button to a
 * handler that opens another dialog, usually after a SystemOpening check. Refresh runs
 * RefreshImplement, which repaints chat, hint markers, currencies, stamina, unlock state, button
 * layout and the right-hand column of event buttons, while Update polls the online-award countdown
 * every frame. The position tables must be filled before anything calls RefreshSystemStatus,
 * because the layout code indexes them directly. State shared across calls is the new-item queue
 * behind the shortcut popup, the two chat-bottom animation flags, the pending private-chat notice
 * and three timestamps that throttle clicks and server queries.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using SystemName = Game.Logic.SystemOpening.SystemName;
using client.protocol;
using Game.Common;
using Game.UI;

namespace Game.UI
{
    /// <summary>
    /// Follows the same DlgBase&lt;dialog, behaviour&gt; pattern as every dialog this class opens
    /// through .singleton; uiBehaviour holds the widget references, and Prepared, checked before
    /// most widget access, guards against touching them before they exist.
    /// </summary>
    public class DlgJoyStick3 : DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>
    {
        /// <summary>
        /// One debounce timestamp shared by the Sale, Activity and Boss handlers, so a click on any
        /// of the three blocks all three for the next 0.5 seconds of Time.time.
        /// </summary>
        private float m_fLastClickTime;
        /// <summary>
        /// Time.time of the last guild query that actually went out; it starts at 0, so the first
        /// query happens only once Time.time exceeds GameConfig.MaxGuildQuerySeg.
        /// </summary>
        private float m_fLastGuildQueryTime;
        /// <summary>
        /// Time.time of the last guild-battle info request; it starts at 0, so requests go out only
        /// when more than 3600 seconds have passed since this value.
        /// </summary>
        private float m_fQueryGuildBattleInfoTime;
        /// <summary>
        /// Set once the chat-bottom "down" animation has played, so repeated refreshes don't
        /// restart it; OnHideChecked and OnShow clear it.
        /// </summary>
        private bool m_bHideAnimPlayed;
        /// <summary>
        /// Counterpart of m_bHideAnimPlayed for the "up" animation, with the same reset points.
        /// </summary>
        private bool m_bUnHideAnimPlayed;
        /// <summary>
        /// Pending new private-chat notice: ShowAcceptNotice sets it and RefreshImplement consumes
        /// it by showing the chat flash, so it shows once per notice.
        /// </summary>
        private bool m_bShowNotic;

        /// <summary>
        /// Name of the UI layout resource this dialog loads.
        /// </summary>
        public override string fileName
        {
            get
            {
                return "DlgJoyStick3.UI";
            }
        }

        /// <summary>
        /// Button and sprite per unlockable system; both maps are keyed identically, and
        /// UpdateSystem and UpdateSystemPosition act only on names present in both, with Devil the
        /// single name handled outside that path.
        /// </summary>
        public Dictionary<SystemName, IXUIButton> m_SystemButtonDict = new Dictionary<SystemName, IXUIButton>();
        public Dictionary<SystemName, IXUISprite> m_SystemSpriteDict = new Dictionary<SystemName, IXUISprite>();
        /// <summary>
        /// Starting world positions, 16 entries each: index 0-3 are Bag, Friend, Team and Set,
        /// index 4 is layout place 5, index 5 is the Devil button, index 6-15 are places 7 to 16.
        /// Sprite entries 0-3 are Vector3.zero because those four buttons have no marker sprite,
        /// which keeps both lists on the same indexes.
        /// </summary>
        private List<Vector3> m_SystemButtonInitPos = new List<Vector3>();
        private List<Vector3> m_SystemSpriteInitPos = new List<Vector3>();

        /// <summary>
        /// Rebuilds both system maps, snapshots layout positions once, applies the zoom checkbox
        /// state and records the default local positions of the guild-battle and online-award
        /// buttons.
        /// </summary>
        public override void Init()
        {
            // Clearing first means a repeated Init leaves exactly the thirteen entries below and
            // nothing from an earlier run.
            m_SystemButtonDict.Clear();
            m_SystemButtonDict[SystemName.WorldBoss] = uiBehaviour.m_Button_Boss;
            m_SystemButtonDict[SystemName.Skill] = uiBehaviour.m_Button_Skill;
            m_SystemButtonDict[SystemName.EquipFun] = uiBehaviour.m_Button_Strength;
            m_SystemButtonDict[SystemName.Pet] = uiBehaviour.m_Button_Pet;
            m_SystemButtonDict[SystemName.Signin] = uiBehaviour.m_Button_SignIn;
            m_SystemButtonDict[SystemName.Devil] = uiBehaviour.m_Button_Majin;
            m_SystemButtonDict[SystemName.Arena] = uiBehaviour.m_Button_Arena;
            m_SystemButtonDict[SystemName.Guild] = uiBehaviour.m_Button_Guild;
            m_SystemButtonDict[SystemName.BlackMarket] = uiBehaviour.m_Button_BackMarket;
            m_SystemButtonDict[SystemName.Auction] = uiBehaviour.m_Button_Auction;
            m_SystemButtonDict[SystemName.RankList] = uiBehaviour.m_Button_Top;
            m_SystemButtonDict[SystemName.Award] = uiBehaviour.m_Button_Lottery;
            m_SystemButtonDict[SystemName.HolyEquip] = uiBehaviour.m_Button_HolyEquip;

            m_SystemSpriteDict.Clear();
            m_SystemSpriteDict[SystemName.WorldBoss] = uiBehaviour.m_Sprite_XBoss;
            m_SystemSpriteDict[SystemName.Skill] = uiBehaviour.m_Sprite_XSkill;
            m_SystemSpriteDict[SystemName.EquipFun] = uiBehaviour.m_Sprite_XStrength;
            m_SystemSpriteDict[SystemName.Pet] = uiBehaviour.m_Sprite_XPet;
            m_SystemSpriteDict[SystemName.Signin] = uiBehaviour.m_Sprite_XSignIn;
            m_SystemSpriteDict[SystemName.Devil] = uiBehaviour.m_Sprite_XMajin;
            m_SystemSpriteDict[SystemName.Arena] = uiBehaviour.m_Sprite_XArena;
            m_SystemSpriteDict[SystemName.Guild] = uiBehaviour.m_Sprite_XGuild;
            m_SystemSpriteDict[SystemName.BlackMarket] = uiBehaviour.m_Sprite_XBackMarket;
            m_SystemSpriteDict[SystemName.Auction] = uiBehaviour.m_Sprite_XAuction;
            m_SystemSpriteDict[SystemName.RankList] = uiBehaviour.m_Sprite_XTop;
            m_SystemSpriteDict[SystemName.Award] = uiBehaviour.m_Sprite_XLottery;
            m_SystemSpriteDict[SystemName.HolyEquip] = uiBehaviour.m_Sprite_XHolyEquip;
            

            // The snapshot is taken only once, while both lists are empty, so later Init calls
            // can't append duplicates or record positions UpdateSystemPosition has already moved.
            if (m_SystemButtonInitPos.Count == 0 &&
                m_SystemSpriteInitPos.Count == 0)
            {
                // Bag, Friend, Team and Set come first with placeholder sprite positions so that
                // indexes 0-3 line up in both lists.
                m_SystemButtonInitPos.Add(uiBehaviour.m_Button_Bag.gameObject.transform.position);
                m_SystemSpriteInitPos.Add(Vector3.zero);
                m_SystemButtonInitPos.Add(uiBehaviour.m_Button_Friend.gameObject.transform.position);
                m_SystemSpriteInitPos.Add(Vector3.zero);
                m_SystemButtonInitPos.Add(uiBehaviour.m_Button_Team.gameObject.transform.position);
                m_SystemSpriteInitPos.Add(Vector3.zero);
                m_SystemButtonInitPos.Add(uiBehaviour.m_Button_Set.gameObject.transform.position);
                m_SystemSpriteInitPos.Add(Vector3.zero);


                // Place 5 is resolved through the system-opening table, so whichever system the
                // table puts there supplies this slot's position.
                m_SystemButtonInitPos.Add(GetButtonPosition(5));
                m_SystemSpriteInitPos.Add(GetSpritePosition(5));
                // The Devil slot is read straight from its widgets because GetButtonPosition and
                // GetSpritePosition have no Devil case and would return Vector3.zero for it.
                m_SystemButtonInitPos.Add(uiBehaviour.m_Button_Majin.gameObject.transform.position);
                m_SystemSpriteInitPos.Add(uiBehaviour.m_Sprite_XMajin.gameObject.transform.position);


                // Places 7 to 16 fill indexes 6 to 15, each taking the current position of the
                // system the table assigns to that place.
                m_SystemButtonInitPos.Add(GetButtonPosition(7));
                m_SystemSpriteInitPos.Add(GetSpritePosition(7));
                m_SystemButtonInitPos.Add(GetButtonPosition(8));
                m_SystemSpriteInitPos.Add(GetSpritePosition(8));
                m_SystemButtonInitPos.Add(GetButtonPosition(9));
                m_SystemSpriteInitPos.Add(GetSpritePosition(9));
                m_SystemButtonInitPos.Add(GetButtonPosition(10));
                m_SystemSpriteInitPos.Add(GetSpritePosition(10));
                m_SystemButtonInitPos.Add(GetButtonPosition(11));
                m_SystemSpriteInitPos.Add(GetSpritePosition(11));
                m_SystemButtonInitPos.Add(GetButtonPosition(12));
                m_SystemSpriteInitPos.Add(GetSpritePosition(12));
                m_SystemButtonInitPos.Add(GetButtonPosition(13));
                m_SystemSpriteInitPos.Add(GetSpritePosition(13));
                m_SystemButtonInitPos.Add(GetButtonPosition(14));
                m_SystemSpriteInitPos.Add(GetSpritePosition(14));
                m_SystemButtonInitPos.Add(GetButtonPosition(15));
                m_SystemSpriteInitPos.Add(GetSpritePosition(15));
                m_SystemButtonInitPos.Add(GetButtonPosition(16));
                m_SystemSpriteInitPos.Add(GetSpritePosition(16));
            }

            // Must run after the position lists are filled: when the checkbox is checked it
            // reaches RefreshSystemStatus and UpdateSystemPosition, which index those lists.
            OnZoomClick(uiBehaviour.m_Checkbox_Zoom);
            // These default local positions let RefreshGuildBattle and RefreshOnlineAward put the
            // two buttons back after moving them into another button's slot.
            vGuildBattlePos = uiBehaviour.m_Button_GVG.gameObject.transform.localPosition;
            vOnlineAwardPos = uiBehaviour.m_Button_OnlineAward.gameObject.transform.localPosition;
        }

        /// <summary>
        /// Turns a layout place into the system ID the opening table assigns to it; callers cast
        /// the result to SystemName and use it as a key into both system maps.
        /// </summary>
        private int GetSystemName(int systemid)
        {
           DataSystemopening data= DataSystemopeningManager.Instance.GetDataByPlace(systemid) ;
            return data.ID;
        }

        /// <summary>
        /// Returns the world position of the button for the system the table puts at this place;
        /// WorldBoss, Devil and any unlisted ID fall to the default case and give Vector3.zero.
        /// </summary>
        private Vector3 GetButtonPosition(int systemid)
        {
            Vector3 v = Vector3.zero;
            DataSystemopening data = DataSystemopeningManager.Instance.GetDataByPlace(systemid);
            switch (data.ID)
            {
                case (int)SystemName.Skill:
                    v = uiBehaviour.m_Button_Skill.gameObject.transform.position;
                    break;
                case (int)SystemName.EquipFun:
                    v = uiBehaviour.m_Button_Strength.gameObject.transform.position;
                    break;
                case (int)SystemName.Pet:
                    v = uiBehaviour.m_Button_Pet.gameObject.transform.position;
                    break;
                case (int)SystemName.Signin:
                    v = uiBehaviour.m_Button_SignIn.gameObject.transform.position;
                    break;
                case (int)SystemName.Arena:
                    v = uiBehaviour.m_Button_Arena.gameObject.transform.position;
                    break;
                case (int)SystemName.Guild:
                    v = uiBehaviour.m_Button_Guild.gameObject.transform.position;
                    break;
                case (int)SystemName.BlackMarket:
                    v = uiBehaviour.m_Button_BackMarket.gameObject.transform.position;
                    break;
                case (int)SystemName.Auction:
                    v = uiBehaviour.m_Button_Auction.gameObject.transform.position;
                    break;
                case (int)SystemName.RankList:
                    v = uiBehaviour.m_Button_Top.gameObject.transform.position;
                    break;
                case (int)SystemName.Award:
                    v = uiBehaviour.m_Button_Lottery.gameObject.transform.position;
                    break;
                case (int)SystemName.HolyEquip:
                    v = uiBehaviour.m_Button_HolyEquip.gameObject.transform.position;
                    break;
                default:
                    break;
            }
            return v;
        }

        /// <summary>
        /// Sprite counterpart of GetButtonPosition, with the same cases and the same Vector3.zero
        /// result for unlisted IDs.
        /// </summary>
        private Vector3 GetSpritePosition(int systemid)
        {
            Vector3 v = Vector3.zero;
            DataSystemopening data = DataSystemopeningManager.Instance.GetDataByPlace(systemid);
            switch (data.ID)
            {
                case (int)SystemName.Skill:
                    v = uiBehaviour.m_Sprite_XSkill.gameObject.transform.position;
                    break;
                case (int)SystemName.EquipFun:
                    v = uiBehaviour.m_Sprite_XStrength.gameObject.transform.position;
                    break;
                case (int)SystemName.Pet:
                    v = uiBehaviour.m_Sprite_XPet.gameObject.transform.position;
                    break;
                case (int)SystemName.Signin:
                    v = uiBehaviour.m_Sprite_XSignIn.gameObject.transform.position;
                    break;
                case (int)SystemName.Arena:
                    v = uiBehaviour.m_Sprite_XArena.gameObject.transform.position;
                    break;
                case (int)SystemName.Guild:
                    v = uiBehaviour.m_Sprite_XGuild.gameObject.transform.position;
                    break;
                case (int)SystemName.BlackMarket:
                    v = uiBehaviour.m_Sprite_XBackMarket.gameObject.transform.position;
                    break;
                case (int)SystemName.Auction:
                    v = uiBehaviour.m_Sprite_XAuction.gameObject.transform.position;
                    break;
                case (int)SystemName.RankList:
                    v = uiBehaviour.m_Sprite_XTop.gameObject.transform.position;
                    break;
                case (int)SystemName.Award:
                    v = uiBehaviour.m_Sprite_XLottery.gameObject.transform.position;
                    break;
                case (int)SystemName.HolyEquip:
                    v = uiBehaviour.m_Sprite_XHolyEquip.gameObject.transform.position;
                    break;
                default:
                    break;
            }
            return v;
        }
        /// <summary>
        /// Returns the overlay to a collapsed, empty state; without Prepared the widgets are not
        /// there yet, so nothing is done.
        /// </summary>
        public override void Reset()
        {
            if (Prepared)
            {
                m_bShowNotic = false;
                uiBehaviour.m_Anchor_Bottom.SetVisible(false);
                uiBehaviour.m_Flash_Chat.SetVisible(false);
                uiBehaviour.m_Checkbox_Zoom.bChecked = false;
                uiBehaviour.m_TextList_Chat.Clear();
            }
        }

        /// <summary>
        /// Opens the weekly sign-in dialog with no unlock check.
        /// </summary>
        public bool OnSignInWeekClick(IXUIButton iButton)
        {
            DlgBase<DlgSignInWeek, DlgSignInWeekBehaviour>.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Every handler returns true; the Sale, Activity and Boss handlers share m_fLastClickTime,
        /// so their debounce windows overlap.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_GVG.RegisterClickEventHandler(OnGuildBattle);
            uiBehaviour.m_Button_SignInWeek.RegisterClickEventHandler(OnSignInWeekClick);
            uiBehaviour.m_Button_Guild.RegisterClickEventHandler(OnGuidClick);
            uiBehaviour.m_Button_Set.RegisterClickEventHandler(OnSetClick);
            uiBehaviour.m_Button_Bag.RegisterClickEventHandler(OnBagClick);
            uiBehaviour.m_Sprite_BG.RegisterSpriteClickEventHandler(OnChatBGClick);
            uiBehaviour.m_Checkbox_Zoom.RegisterOnCheckEventHandler(OnZoomClick);
            uiBehaviour.m_Sprite_Acceptbutton.RegisterSpriteClickEventHandler(OnAcceptClick);
            uiBehaviour.m_Button_Pet.RegisterClickEventHandler(OnPetClick);
            uiBehaviour.m_Button_Majin.RegisterClickEventHandler(OnDevilClick);
            // Link clicks inside chat preview lines go straight to UrlManager rather than to this
            // dialog.
            uiBehaviour.m_TextList_Chat.RegisterUrlClickEventHandler(Singleton<UrlManager>.singleton.OnUrlClickEventHandler);
            uiBehaviour.m_Button_Skill.RegisterClickEventHandler(OnSkillClick);
            uiBehaviour.m_Button_Strength.RegisterClickEventHandler(OnBoostClick);
            uiBehaviour.m_Button_Friend.RegisterClickEventHandler(OnFriendClick);
            uiBehaviour.m_Button_Team.RegisterClickEventHandler(OnTeamClick);
            uiBehaviour.m_Button_Sale.RegisterClickEventHandler(OnSaleClick);
            uiBehaviour.m_Button_Top.RegisterClickEventHandler(OnRankingListClick);
            uiBehaviour.m_Button_Auction.RegisterClickEventHandler(OnAuctionClick);
            uiBehaviour.m_Button_Activity.RegisterClickEventHandler(OnActivityClick);
            uiBehaviour.m_Button_Boss.RegisterClickEventHandler(OnBossClick);
            uiBehaviour.m_Button_SignIn.RegisterClickEventHandler(OnSingIn);
            uiBehaviour.m_Button_Arena.RegisterClickEventHandler(OnArenaClick);
            uiBehaviour.m_Button_BackMarket.RegisterClickEventHandler(OnBlackMarketClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonClose);
            uiBehaviour.m_Button_Shortcut.RegisterClickEventHandler(OnButtonShortCut);
            uiBehaviour.m_Button_TopUp.RegisterClickEventHandler(OnCharge);
            uiBehaviour.m_Button_First.RegisterClickEventHandler(OnFirstCharge);
            uiBehaviour.m_Button_Lottery.RegisterClickEventHandler(OnLottery);
            uiBehaviour.m_Button_EveryDay.RegisterClickEventHandler(OnTaskList);
            uiBehaviour.m_Button_Money.RegisterClickEventHandler(OnAddMoneyClick);
            uiBehaviour.m_Button_Gold.RegisterClickEventHandler(OnAddGoldClick);
            uiBehaviour.m_Button_Ap.RegisterClickEventHandler(OnActionPointClick);
            uiBehaviour.m_Button_Information.RegisterClickEventHandler(OnInformationCenterClick);
            uiBehaviour.m_Checkbox_Hide.RegisterOnCheckEventHandler(OnHideChecked);
            uiBehaviour.m_Button_Prayformoney.RegisterClickEventHandler(OnClickPrayformoney);
            uiBehaviour.m_Button_OnlineAward.RegisterClickEventHandler(OnOnlineAward);
            uiBehaviour.m_Button_HolyEquip.RegisterClickEventHandler(OnHolyEquip);
        }

        /// <summary>
        /// Opens the online-award dialog with no unlock check.
        /// </summary>
        bool OnOnlineAward(IXUIButton iXUIButton)
        {
            DlgBase<DlgOnlineAward, DlgOnlineAwardBehaviour>.singleton.SetVisible(true);
            return true;
        }
        /// <summary>
        /// Opens nothing itself: once the guild system is open it sends throttled guild requests
        /// whose results are handled elsewhere.
        /// </summary>
        public bool OnGuidClick(IXUIButton iButton)
        {
            // When the check reports the guild system closed, the click ends here and no request
            // is sent.
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.Guild))
            {
                return true;
            }
            // Throttle: with MaxGuildQuerySeg at 10, a click at Time.time 100 sends requests and
            // one at 105 sends none, since 105 - 100 is not above 10.
            if (Time.time - m_fLastGuildQueryTime > GameConfig.Instance.MaxGuildQuerySeg)
            {
                if (RoleGuild.Instance.HasGuild())
                {
                    RoleGuild.Instance.SendReqForMyGuildInfo();
                    // Reads whatever PlayerGuildInfo RoleGuild holds at this moment; a null value
                    // skips the apply-record request.
                    PlayerGuildInfo playerGuildInfo = RoleGuild.Instance.PlayerGuildInfo;
                    if (playerGuildInfo != null)
                    {
                        // 查看申请列表
                        byte pos = playerGuildInfo.m_btPost;
                        DataGuildauthority guildAuthorDataInfo = DataGuildauthorityManager.Instance.GetDataByPostID(pos);
                        // Only a post whose authority row has CanApproval equal to 1 asks for the
                        // list of pending applications.
                        if (guildAuthorDataInfo.CanApproval == 1)
                        {
                            RoleGuild.Instance.SendReqForGuildApplyRecord();
                        }
                    }
                }
                else
                {
                    // Without a guild the recommended-guild list is requested from index 0 again.
                    RoleGuild.Instance.nGuildListIdx = 0;
                    RoleGuild.Instance.AskForRecommendGuildList();
                }
                // The timestamp moves only when requests were sent, so clicks inside the window
                // don't extend it.
                m_fLastGuildQueryTime = Time.time;
            }

            return true;
        }


        /// <summary>
        /// Shows the guild-battle UI on every click, but asks the server for fresh battle info only
        /// when more than 3600 seconds of Time.time have passed since the last request.
        /// </summary>
        public bool OnGuildBattle(IXUIButton iButton)
        {
            GuildBattleManager.Instance.ShowGuildUI();
            if (Time.time - m_fQueryGuildBattleInfoTime > 60 * 60)
            {
                GuildBattleManager.Instance.SendReqForGuildBattleInfo();
                m_fQueryGuildBattleInfoTime = Time.time;
            }
            return true;
        }
        /// <summary>
        /// Mirrors the saved HideQuickChat setting into the checkbox and slides the chat bottom
        /// down or up; each animation plays once until its flag is cleared again.
        /// </summary>
        public void RefreshQuickCheck()
        {
            if (!Prepared)
            {
                return;
            }
            uiBehaviour.m_Checkbox_Hide.bChecked = UserConfig.Instance.HideQuickChat;
            if (UserConfig.Instance.HideQuickChat)
            {
                if (!m_bHideAnimPlayed)
                {
                    m_bHideAnimPlayed = true;
                    // The Animation component may be absent; Unity's bool test on the component
                    // skips Play in that case.
                    Animation anim = uiBehaviour.m_Anchor_ChatBottom.gameObject.GetComponent<Animation>();
                    if (anim)
                    {
                        anim.Play("Panel_ChatBottom_down");
                    }
                }
            }
            else
            {
                if (!m_bUnHideAnimPlayed)
                {
                    m_bUnHideAnimPlayed = true;
                    Animation anim = uiBehaviour.m_Anchor_ChatBottom.gameObject.GetComponent<Animation>();
                    if (anim)
                    {
                        anim.Play("Panel_ChatBottom_up");
                    }
                }
            }
        }
        /// <summary>
        /// Clears both flags so the animation for the new state plays, writes the setting and saves
        /// the config only when the value actually changes, then lets RefreshQuickCheck apply it.
        /// </summary>
        public bool OnHideChecked(IXUICheckBox iXUICheckBox)
        {
            m_bHideAnimPlayed = false;
            m_bUnHideAnimPlayed = false;
            if (iXUICheckBox.bChecked == true)
            {
                if (UserConfig.Instance.HideQuickChat == false)
                {
                    UserConfig.Instance.HideQuickChat = true;
                    UserConfig.Instance.SaveUserConfig();
                }
            }
            else
            {
                if (UserConfig.Instance.HideQuickChat == true)
                {
                    UserConfig.Instance.HideQuickChat = false;
                    UserConfig.Instance.SaveUserConfig();
                }
            }
            RefreshQuickCheck();
            return true;
        }
        /// <summary>
        /// Stamina label click opens the stamina purchase dialog.
        /// </summary>
        public bool OnActionPointClick(IXUIButton iButton)
        {
            DlgBase<DlgApBuy, DlgApBuyBehaviour>.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Opens the information-center dialog; RefreshInfoCenter drives its new-item marker.
        /// </summary>
        public bool OnInformationCenterClick(IXUIButton iButton)
        {
            DlgBase<DlgInformationCenter, DlgInformationCenterBehaviour>.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// The gold button opens the same top-up screen as OnCharge.
        /// </summary>
        public bool OnAddGoldClick(IXUIButton iButton)
        {

            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowCharge();
            return true;
        }
        /// <summary>
        /// The money button opens the hit-gold activity.
        /// </summary>
        public bool OnAddMoneyClick(IXUIButton iButton)
        {
            Activity.Instance.OpenHitGold();
            return true;
        }
        /// <summary>
        /// When hiding, the cancel-chat prompt closes and the new-item queue is cleared before
        /// base.SetVisible runs; CloseShortCut hides the popup group only while IsVisible() still
        /// holds, so it has to come first.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {
            // 关闭快捷键提示
            if (!bIsVisible)
            {
                DlgBase<DlgCancelChat, DlgCancelChatBehaviour>.singleton.SetVisible(false);

                CloseShortCut();
            }
            base.SetVisible(bIsVisible);
        }
        /// <summary>
        /// Requests the daily-task list from the server before showing the task dialog.
        /// </summary>
        public bool OnTaskList(IXUIButton iButton)
        {
            RoleTask.Instance.SendMsgReqDailyTask();
            DlgBase<DlgTask, DlgTaskBehaviour>.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Once the award system is open, hands over to the lottery dialog's own click handler,
        /// passing null as the button.
        /// </summary>
        public bool OnLottery(IXUIButton iButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.Award))
            {
                return true;
            }
            DlgBase<DlgLotteryMain, DlgLotteryMainBehaviour>.singleton.OnLotteryClick(null);
            return true;
        }

        /// <summary>
        /// Opens the holy-equipment dialog on its recast tab, with no unlock check.
        /// </summary>
        public bool OnHolyEquip(IXUIButton iButton)
        {
            DlgBase<DlgHolyMain, DlgHolyMainBehaviour>.singleton.OpenDlg(HolyTrainType.Recast);
            return true;
        }



        /// <summary>
        /// Shows the first-charge award screen;
        /// RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward decides whether this button
        /// is visible.
        /// </summary>
        public bool OnFirstCharge(IXUIButton iButton)
        {
            DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton.ShowFirstChargeAward();
            return true;
        }
        /// <summary>
        /// Opens the top-up screen.
        /// </summary>
        public bool OnCharge(IXUIButton iButton)
        {
            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowCharge();
            return true;
        }

        /// <summary>
        /// With the sign-in system open, a known MyLoginInfo triggers a fresh login-data request
        /// and the monthly sign-in dialog; a null MyLoginInfo shows the localized "not opened" text
        /// instead.
        /// </summary>
        public bool OnSingIn(IXUIButton iButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.Signin))
            {
                return true;
            }
            if (RoleSignIn.Instance.MyLoginInfo != null)
            {
                RoleSignIn.Instance.SendReqForLoginData();
                DlgBase<DlgSignInMonth, DlgSignInMonthBehaviour>.singleton.SetVisible(true);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MonthSignin_NotOpend"));
            }
            return true;
        }
        /// <summary>
        /// Opens the player's pet screen with no unlock check.
        /// </summary>
        public bool OnPetClick(IXUIButton iButton)
        {
            DlgBase<DlgPetMainUi, DlgPetMainUiBehaviour>.singleton.ShowMyPet();
            return true;
        }
        /// <summary>
        /// The skill dialog is shown only when not already visible, so a second click doesn't run
        /// SetVisible(true) on it again.
        /// </summary>
        public bool OnSkillClick(IXUIButton iButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.Skill))
            {
                return true;
            }
            if (!DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.SetVisible(true);
            }
            return true;
        }
        /// <summary>
        /// Devil access follows PlayerRole.DevilUnLock, not SystemOpening, matching
        /// UpdateSpecialSystem; when locked a localized floating message appears.
        /// </summary>
        public bool OnDevilClick(IXUIButton iButton)
        {

            if (PlayerRole.Instance.DevilUnLock)
            {
                if (!DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.SetVisible(true);
                }
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_DevilLock"));
            }
            return true;
        }
        /// <summary>
        /// Clears the party dialog's m_InEctypeShortCut flag on every click, then opens team
        /// details for a player already in a team or starts a team search otherwise.
        /// </summary>
        public bool OnTeamClick(IXUIButton iButton)
        {
            DlgBase<DlgParty, DlgPartyBehaviour>.singleton.m_InEctypeShortCut = false;
            // In a team, the search dialog is closed and the team-info dialog shown instead.
            if (Team.Instnace.InTeam == true)
            {
                DlgBase<DlgParty, DlgPartyBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgPartyInfo, DlgPartyInfoBehaviour>.singleton.SetVisible(true);
            }
            else
            {
                // A search goes out only when the party dialog isn't already open, which keeps
                // repeated clicks from sending repeated search requests.
                if (!DlgBase<DlgParty, DlgPartyBehaviour>.singleton.IsVisible())
                {
                    // The connection check runs before the search request is built and sent.
                    Function.CheckIfNeedReconnect();
                    DlgBase<DlgParty, DlgPartyBehaviour>.singleton.SetSearchTeamCondition(-1, -1, -1);
                    client.protocol.PtcC2GReq_SearchTeam cmd = new client.protocol.PtcC2GReq_SearchTeam();
                    Client.Instance.Network.Send(cmd);
                    DlgBase<DlgParty, DlgPartyBehaviour>.singleton.OnDisplay(false);
                }
            }
            return true;
        }
        /// <summary>
        /// Opens equipment functions on the intensify tab when not already open.
        /// </summary>
        public bool OnBoostClick(IXUIButton iButton)
        {
            if (!DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowIntensify);
            }
            return true;
        }
        /// <summary>
        /// Debounced: a click at Time.time 10.0 opens the award list, one at 10.3 is ignored, one
        /// at 10.6 opens it again.
        /// </summary>
        public bool OnSaleClick(IXUIButton iXUIButton)
        {
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }

            m_fLastClickTime = Time.time;
            
            DlgBase<DlgAward, DlgAwardBehaviour>.singleton.ShowAward(0 );

            return true;
        }
        /// <summary>
        /// Opens rankings once the rank-list system is open.
        /// </summary>
        public bool OnRankingListClick(IXUIButton iXUIButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.RankList))
            {
                return true;
            }
            DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.SetVisible(true);
            return true;

        }
        /// <summary>
        /// Opens the auction house through Auction once the auction system is open.
        /// </summary>
        public bool OnAuctionClick(IXUIButton iXUIButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.Auction))
            {
                return true;
            }
            Auction.Instance.OpenAuction();
            return true;
        }
        /// <summary>
        /// Debounced like OnSaleClick, then opens the activity screen with the default activity
        /// type.
        /// </summary>
        public bool OnActivityClick(IXUIButton iXUIButton)
        {
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }

            m_fLastClickTime = Time.time;
            Game.Logic.Activity.Instance.OpenActivity(Logic.ActivityType.Default);
            return true;
        }
        /// <summary>
        /// The debounce timestamp is recorded before the unlock check, so even a click on a locked
        /// boss system starts the 0.5-second window for all three debounced buttons.
        /// </summary>
        public bool OnBossClick(IXUIButton iXUIButton)
        {
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }

            m_fLastClickTime = Time.time;

            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.WorldBoss))
            {
                return true;
            }
            // Only asks the server for the boss status; no dialog is opened here.
            WorldBossManager.Instance.SendMsgReqBossStatus();
            return true;
        }
        /// <summary>
        /// Opens the arena main dialog once the arena system is open.
        /// </summary>
        public bool OnArenaClick(IXUIButton iXUIButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.Arena))
            {
                return true;
            }
            DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton.SetVisible(true);
            return true;
        }
        /// <summary>
        /// Opens the black market on its equipment exchange tab once the system is open.
        /// </summary>
        public bool OnBlackMarketClick(IXUIButton iXUIButton)
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemName.BlackMarket))
            {
                return true;
            }
            DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.ShowInfo(ExchangeType.Equip);
            return true;

        }
        /// <summary>
        /// Opens the bag through the base-property dialog.
        /// </summary>
        public bool OnBagClick(IXUIButton iButton)
        {
            DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.ShowBag();
            return true;
        }
        /// <summary>
        /// Opens the system settings dialog.
        /// </summary>
        public bool OnSetClick(IXUIButton iButton)
        {
            DlgBase<DlgSystem, DlgSystemBehaviour>.singleton.SetVisible(true);
            return true;
        }
        /// <summary>
        /// Opens the friend list.
        /// </summary>
        public bool OnFriendClick(IXUIButton iButton)
        {
            DlgBase<DlgFriend, DlgFriendBehaviour>.singleton.ShowFriend();
            return true;
        }

        /// <summary>
        /// Opens the pray-for-money dialog; OnShow controls whether this button is active.
        /// </summary>
        public bool OnClickPrayformoney(IXUIButton iXUIButton)
        {
            DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>.singleton.OpenPray();
            return true;
        }

        public uint m_FriendId;
        public string m_FriendName;
        /// <summary>
        /// Opens a private chat with the head of the SendMsgFriend queue, using the pair's Key and
        /// Value, and pops that entry; the flash marker hides once the queue is empty.
        /// </summary>
        public bool OnAcceptClick(IXUISprite iXUISprite)
        {
            if (Chat.Instance.SendMsgFriend.Count > 0)
            {
                DlgBase<DlgChatPrivately, DlgChatPrivatelyBehaviour>.singleton.ChatWithPlayer(Chat.Instance.SendMsgFriend[0].Key, Chat.Instance.SendMsgFriend[0].Value);
                Chat.Instance.PopChatQueue();
            }
            // A separate check rather than an else, so the flash also hides when the queue was
            // already empty on entry.
            if (Chat.Instance.SendMsgFriend.Count == 0)
            {
                uiBehaviour.m_Flash_Chat.SetVisible(false);
            }
            return true;
        }
        /// <summary>
        /// Checked expands the bottom panel and refreshes unlock state and layout; unchecked only
        /// hides the panel.
        /// </summary>
        public bool OnZoomClick(IXUICheckBox iXUICheckBox)
        {
            if (iXUICheckBox.bChecked == true)
            {
                uiBehaviour.m_Anchor_Bottom.SetVisible(true);
                RefreshSystemStatus();
                // Only a normal-type NPC talk dialog is closed when the panel expands; other talk
                // types stay open.
                if (DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.TalkType == DlgNpcTalk.DialogType.Normal)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                }
            }
            else
            {
                uiBehaviour.m_Anchor_Bottom.SetVisible(false);
            }
            return true;
        }
        /// <summary>
        /// Opens the full chat dialog and refreshes it so it shows current messages.
        /// </summary>
        public bool OnChatBGClick(IXUISprite iXUISprite)
        {
            DlgBase<DlgChat, DlgChatBehaviour>.singleton.SetVisible(true);

            DlgBase<DlgChat, DlgChatBehaviour>.singleton.Refresh();
            return true;
        }
        /// <summary>
        /// Appends one parsed chat line to the preview and scrolls to the newest; ignored before
        /// the widgets exist or for null data.
        /// </summary>
        public void AddChat(ChatData chatData)
        {
            if (!Prepared)
            {
                return;
            }
            if (chatData == null)
            {
                return;
            }
            string strLine = "";
            // 获取聊天信息
            strLine = Chat.Instance.ParseChatData(chatData);
            uiBehaviour.m_TextList_Chat.Add(strLine);
            // 自动滚到底部
            uiBehaviour.m_TextList_Chat.GotoLastLine();
        }
        /// <summary>
        /// The flag is consumed inside RefreshImplement, so the flash shows once for this call.
        /// </summary>
        public void ShowAcceptNotice()
        {
            // 有新私聊消息
            m_bShowNotic = true;
            Refresh();
        }
        /// <summary>
        /// Runs when the overlay appears on returning to the main city: clears per-mode state in
        /// several gameplay managers, re-arms the chat animations, refreshes indicators and shows
        /// the head of the new-item queue if any.
        /// </summary>
        protected override void OnShow()
        {
            WorldBossManager.Instance.Reset();
            GuildBossManager.Instance.ResetInMainCity();
            OfflineArena.Instance.ResetInMainCity();
            OnlineArena.Instance.Reset();
            GuildBattleArena.Instance.Reset();
            Echochrome.Instance.ResetInMainCity();
            FestivalActivity.Instance.ResetInMainCity();
            Plunder.Instance.ResetInMainCity();

            EndlessTower.Instance.InTower = false;
            // A fresh UnlimitDevilInfo replaces the old one and is then flagged false.
            Ectype.Instance.IsUnlimitDevil = new UnlimitDevilInfo();
            Ectype.Instance.IsUnlimitDevil.UnlimitDevil = false;
            // Cleared so RefreshQuickCheck, reached through Refresh below, plays the chat-bottom
            // animation for the current setting again.
            m_bHideAnimPlayed = false;
            m_bUnHideAnimPlayed = false;

            SetAwardState();
            WorldBossManager.Instance.CheckBossStatus();
            // The activity marker always starts hidden.
            uiBehaviour.m_Sprite_Activity.gameObject.SetActive(false);

            Refresh();
            // Items queued while the overlay was hidden show now, starting from the head of the
            // queue.
            if (m_NewItemList.Count > 0)
            {
                ShowNewItemInfo(m_NewItemList[0]);
            }
            else
            {
                uiBehaviour.m_Group_Shortcut.SetVisible(false);
            }
            // The pray button exists only while MsgHandler reports the pray feature opened.
            uiBehaviour.m_Button_Prayformoney.gameObject.SetActive(MsgHandler.Instance.m_bPrayOpened);
        }


        /// <summary>
        /// The notice flag is consumed first; the combined event-button refresh runs last because
        /// the guild-battle button's position depends on sign-in and online-award state.
        /// </summary>
        protected override void RefreshImplement()
        {
            // show message
            if (m_bShowNotic)
            {
                uiBehaviour.m_Flash_Chat.SetVisible(true);
                m_bShowNotic = false;
            }
            RefreshChatContent();
            RefreshDailyHint();
            RefreshInfoCenter();

            RefreshRandAwardInfo();
            RefreshSystemStatus();
            RefreshMoneyGoldInfo();
            RefreshAp();
            RefreshQuickCheck();
            
            RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
        }

        /// <summary>
        /// Shows the online-award button while that feature is open; when weekly sign-in is closed
        /// the button takes the sign-in button's slot, otherwise it goes back to the position Init
        /// recorded.
        /// </summary>
        void RefreshOnlineAward()
        {
            if (!Prepared)
            {
                return;
            }
            if (RoleOnlineAward.singleton.Opened)
            {
                uiBehaviour.m_Button_OnlineAward.gameObject.active = true;
            }
            else
            {
                uiBehaviour.m_Button_OnlineAward.gameObject.active = false;
            }
            if (RoleSignIn.Instance.NewWeekSignClosed)
            {
                uiBehaviour.m_Button_OnlineAward.gameObject.transform.localPosition = uiBehaviour.m_Button_SignInWeek.gameObject.transform.localPosition;
            }
            else
            {
                uiBehaviour.m_Button_OnlineAward.gameObject.transform.localPosition = vOnlineAwardPos;
            }
        }

        /// <summary>
        /// Writes stamina as current over maximum, for example 35 and 120 give "35/120".
        /// </summary>
        public void RefreshAp()
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_Ap.SetText(string.Format("{0}/{1}", PlayerRole.Instance.ActionPointNum, GameConfig.Instance.PlayerMaxActionPoint));
            }
        }
        /// <summary>
        /// Shows money, gold and locked gold; locked gold goes into the m_Label_Present label.
        /// </summary>
        public void RefreshMoneyGoldInfo()
        {
            if (Prepared)
            {
                uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
                uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
                uiBehaviour.m_Label_Present.SetText(RoleBag.Instance.LockedGold.ToString());
            }
        }

        /// <summary>
        /// Handles Devil apart from the opening table: visibility follows DevilUnLock and the
        /// sprite stays white either way. Returns true only for Devil, telling RefreshSystemStatus
        /// to skip UpdateSystem.
        /// </summary>
        private bool UpdateSpecialSystem(SystemName sysname)
        {
            if (sysname == SystemName.Devil)
            {
                IXUIButton btn = m_SystemButtonDict[sysname];
                IXUISprite sprite = m_SystemSpriteDict[sysname];
                if (PlayerRole.Instance.DevilUnLock)
                {
                    btn.SetVisible(true);
                    sprite.Color = Color.white;
                }
                else
                {
                    btn.SetVisible(false);
                    sprite.Color = Color.white;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Names missing from either map are ignored. An open system is shown untinted. A closed
        /// one is hidden if IsHideSystem holds and shown tinted if IsColoredSystem holds; if both
        /// hold the tint wins since it runs second, and if neither holds the widgets keep their
        /// previous state.
        /// </summary>
        private void UpdateSystem(SystemName sysname)
        {
            if (m_SystemButtonDict.ContainsKey(sysname) && m_SystemSpriteDict.ContainsKey(sysname))
            {
                IXUIButton btn = m_SystemButtonDict[sysname];
                IXUISprite sprite = m_SystemSpriteDict[sysname];
                if (!SystemOpening.Instance.IsSystemOpen((int)sysname))
                {
                    if (SystemOpening.Instance.IsHideSystem((int)sysname))
                    {
                        btn.SetVisible(false);
                        sprite.Color = Color.white;
                    }
                    if (SystemOpening.Instance.IsColoredSystem((int)sysname))
                    {
                        btn.SetVisible(true);
                        DataSystemopening systemOpenData = DataSystemopeningManager.Instance.GetDataByID((int)sysname);
                        if (systemOpenData != null)
                        {
                            // Table colors are 0-255 channels scaled to Unity's 0-1 range, so R
                            // 128 gives about 0.502.
                            sprite.Color = new Color(systemOpenData.R / 255.0f, systemOpenData.G / 255.0f, systemOpenData.B / 255.0f);
                        }
                    }
                }
                else
                {
                    btn.SetVisible(true);
                    sprite.Color = Color.white;
                }

            }
        }

       

        /// <summary>
        /// Counts shown entries, 4 fixed buttons plus Devil if unlocked plus each open system of
        /// the eleven listed, and picks one of three layouts with a matching background. Each
        /// layout moves only y, keeping x and z, and uses the snapshot offset by 8, 4 or 0 slots.
        /// </summary>
        private void UpdateSystemPosition()
        {
            //开放一个系统的位置往上提一个位置
            //开放两个系统的位置往上提两个位置
            //如此往上提升 
            //开启的按钮从第一个位置开始填加

            int countOpen = 1+3;
            // Walks enum values 1 to 18; values present in neither map add nothing, and WorldBoss
            // is not in the counted list.
            for (int i =1;i<19;i++)
            {
                SystemName sysname = (SystemName)i;

                if (sysname == SystemName.Devil)
                {
                    if (PlayerRole.Instance.DevilUnLock)
                    {
                        countOpen++;
                    }
                }
                else if (m_SystemButtonDict.ContainsKey(sysname) && m_SystemSpriteDict.ContainsKey(sysname))
                {
                    if (sysname == SystemName.Award ||
                        sysname == SystemName.Pet ||
                        sysname == SystemName.Skill ||
                        sysname == SystemName.EquipFun ||
                        sysname == SystemName.Signin ||
                        sysname == SystemName.Guild ||
                        sysname == SystemName.Arena ||
                        sysname == SystemName.BlackMarket ||
                        sysname == SystemName.Auction ||
                        sysname == SystemName.RankList ||
                        sysname == SystemName.HolyEquip)
                    {

                        IXUIButton btn = m_SystemButtonDict[sysname];
                        IXUISprite sprite = m_SystemSpriteDict[sysname];
                        if (SystemOpening.Instance.IsSystemOpen((int)sysname))
                        {
                            countOpen++;
                        }
                        
                    }

                }

            }

           

            // Example: Devil unlocked and three listed systems open give 4 + 1 + 3 = 8, which
            // picks this layout with background 3.
            if (countOpen <= 8)
            {
                uiBehaviour.m_Sprite_BG1.SetVisible(false);
                uiBehaviour.m_Sprite_BG2.SetVisible(false);
                uiBehaviour.m_Sprite_BG3.SetVisible(true);
                // In this layout every element drops eight slots: Bag takes slot 8's height,
                // Friend 9, Team 10, Set 11.
                uiBehaviour.m_Button_Bag.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Bag.gameObject.transform.position.x, m_SystemButtonInitPos[8].y, uiBehaviour.m_Button_Bag.gameObject.transform.position.z);
                uiBehaviour.m_Button_Friend.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Friend.gameObject.transform.position.x, m_SystemButtonInitPos[9].y, uiBehaviour.m_Button_Friend.gameObject.transform.position.z);
                uiBehaviour.m_Button_Team.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Team.gameObject.transform.position.x, m_SystemButtonInitPos[10].y, uiBehaviour.m_Button_Team.gameObject.transform.position.z);
                uiBehaviour.m_Button_Set.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Set.gameObject.transform.position.x, m_SystemButtonInitPos[11].y, uiBehaviour.m_Button_Set.gameObject.transform.position.z);
                //i = 5
                var name = (SystemName)GetSystemName(5);
                // Place 5 and the Devil button take slots 12 and 13, places 7 and 8 take 14 and
                // 15; places 9 to 16 are not moved here. Each place must map to a name present in
                // both maps, or the indexer throws.
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[12].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[12].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                //i = 6 majin
                m_SystemButtonDict[SystemName.Devil].gameObject.transform.position = new Vector3(m_SystemButtonDict[SystemName.Devil].gameObject.transform.position.x, m_SystemButtonInitPos[13].y, m_SystemButtonDict[SystemName.Devil].gameObject.transform.position.z);
                m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position = new Vector3(m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position.x, m_SystemSpriteInitPos[13].y, m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position.z);
                //i = 7
                name = (SystemName)GetSystemName(7);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[14].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[14].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 8
                name = (SystemName)GetSystemName(8);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[15].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[15].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                

            }
            else if (countOpen <= 12)
            {
                // Nine to twelve shown entries choose background 2 and shift everything down four
                // slots.
                uiBehaviour.m_Sprite_BG1.SetVisible(false);
                uiBehaviour.m_Sprite_BG2.SetVisible(true);
                uiBehaviour.m_Sprite_BG3.SetVisible(false);
                // Bag, Friend, Team and Set take slots 4 to 7 here.
                uiBehaviour.m_Button_Bag.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Bag.gameObject.transform.position.x, m_SystemButtonInitPos[4].y, uiBehaviour.m_Button_Bag.gameObject.transform.position.z);
                uiBehaviour.m_Button_Friend.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Friend.gameObject.transform.position.x, m_SystemButtonInitPos[5].y, uiBehaviour.m_Button_Friend.gameObject.transform.position.z);
                uiBehaviour.m_Button_Team.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Team.gameObject.transform.position.x, m_SystemButtonInitPos[6].y, uiBehaviour.m_Button_Team.gameObject.transform.position.z);
                uiBehaviour.m_Button_Set.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Set.gameObject.transform.position.x, m_SystemButtonInitPos[7].y, uiBehaviour.m_Button_Set.gameObject.transform.position.z);
                //i = 5
                var name = (SystemName)GetSystemName(5);
                // Place 5 takes slot 8, Devil 9, and places 7 to 12 take slots 10 to 15; places 13
                // to 16 stay where they are.
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[8].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[8].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                //i = 6 majin
                m_SystemButtonDict[SystemName.Devil].gameObject.transform.position = new Vector3(m_SystemButtonDict[SystemName.Devil].gameObject.transform.position.x, m_SystemButtonInitPos[9].y, m_SystemButtonDict[SystemName.Devil].gameObject.transform.position.z);
                m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position = new Vector3(m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position.x, m_SystemSpriteInitPos[9].y, m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position.z);
                //i = 7
                name = (SystemName)GetSystemName(7);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[10].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[10].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 8
                name = (SystemName)GetSystemName(8);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[11].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[11].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 9
                name = (SystemName)GetSystemName(9);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[12].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[12].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 10
                name = (SystemName)GetSystemName(10);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[13].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[13].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 11
                name = (SystemName)GetSystemName(11);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[14].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[14].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 12
                name = (SystemName)GetSystemName(12);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[15].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[15].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
            }
            else
            {
                // More than twelve shown entries choose background 1 and put every element back at
                // its own snapshot slot.
                uiBehaviour.m_Sprite_BG1.SetVisible(true);
                uiBehaviour.m_Sprite_BG2.SetVisible(false);
                uiBehaviour.m_Sprite_BG3.SetVisible(false);
                // Bag, Friend, Team and Set return to slots 0 to 3.
                uiBehaviour.m_Button_Bag.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Bag.gameObject.transform.position.x, m_SystemButtonInitPos[0].y, uiBehaviour.m_Button_Bag.gameObject.transform.position.z);
                uiBehaviour.m_Button_Friend.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Friend.gameObject.transform.position.x, m_SystemButtonInitPos[1].y, uiBehaviour.m_Button_Friend.gameObject.transform.position.z);
                uiBehaviour.m_Button_Team.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Team.gameObject.transform.position.x, m_SystemButtonInitPos[2].y, uiBehaviour.m_Button_Team.gameObject.transform.position.z);
                uiBehaviour.m_Button_Set.gameObject.transform.position = new Vector3(uiBehaviour.m_Button_Set.gameObject.transform.position.x, m_SystemButtonInitPos[3].y, uiBehaviour.m_Button_Set.gameObject.transform.position.z);

                //i = 5
                var name = (SystemName)GetSystemName(5);
                // Place 5 goes to slot 4, Devil to 5, and places 7 to 16 to slots 6 to 15.
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[4].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[4].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                //i = 6 majin
                m_SystemButtonDict[SystemName.Devil].gameObject.transform.position = new Vector3(m_SystemButtonDict[SystemName.Devil].gameObject.transform.position.x, m_SystemButtonInitPos[5].y, m_SystemButtonDict[SystemName.Devil].gameObject.transform.position.z);
                m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position = new Vector3(m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position.x, m_SystemSpriteInitPos[5].y, m_SystemSpriteDict[SystemName.Devil].gameObject.transform.position.z);
                //i = 7
                name = (SystemName)GetSystemName(7);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[6].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[6].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 8
                name = (SystemName)GetSystemName(8);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[7].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[7].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 9
                name = (SystemName)GetSystemName(9);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[8].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[8].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 10
                name = (SystemName)GetSystemName(10);
                m_SystemButtonDict[(SystemName)GetSystemName(10)].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[9].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[(SystemName)GetSystemName(10)].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[9].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 11
                name = (SystemName)GetSystemName(11);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[10].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[10].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 12
                name = (SystemName)GetSystemName(12);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[11].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[11].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 13
                name = (SystemName)GetSystemName(13);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[12].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[12].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 14
                name = (SystemName)GetSystemName(14);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[13].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[13].y, m_SystemSpriteDict[name].gameObject.transform.position.z);
                // 15
                name = (SystemName)GetSystemName(15);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[14].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[14].y, m_SystemSpriteDict[name].gameObject.transform.position.z);   
                // 16
                name = (SystemName)GetSystemName(16);
                m_SystemButtonDict[name].gameObject.transform.position = new Vector3(m_SystemButtonDict[name].gameObject.transform.position.x, m_SystemButtonInitPos[15].y, m_SystemButtonDict[name].gameObject.transform.position.z);
                m_SystemSpriteDict[name].gameObject.transform.position = new Vector3(m_SystemSpriteDict[name].gameObject.transform.position.x, m_SystemSpriteInitPos[15].y, m_SystemSpriteDict[name].gameObject.transform.position.z);   
              

            }
        }

        /// <summary>
        /// Updates every system's visibility and tint over enum values 1 to 18, Devil through
        /// UpdateSpecialSystem, then re-runs the layout.
        /// </summary>
        public void RefreshSystemStatus()
        {
            if (!Prepared)
            {
                return;
            }
            uint systemInfo = SystemOpening.Instance.SystemStatus;
            for (int i = 1; i < 19; i++)
            {
                SystemName sysname = (SystemName)i;

                if (UpdateSpecialSystem(sysname))
                {

                }
                else
                {
                    UpdateSystem(sysname);
                }

            }
            UpdateSystemPosition();
        }
        /// <summary>
        /// The lottery marker shows only while RoleLottery reports FreeCD; Update also calls this
        /// every frame, so it follows changes without a full Refresh.
        /// </summary>
        public void RefreshRandAwardInfo()
        {
            if (Prepared)
            {
                uiBehaviour.m_Sprite_Lottery.SetVisible(false);
                if (RoleLottery.Instance.FreeCD)
                {
                    uiBehaviour.m_Sprite_Lottery.SetVisible(true);

                }
            }
        }
        /// <summary>
        /// Polled every frame; everything after the lottery marker runs only while the online-award
        /// feature is open.
        /// </summary>
        public override void Update()
        {
            RefreshRandAwardInfo();
            if (RoleOnlineAward.singleton.Opened)
            {

                
                // A reward ready or not yet taken shows the reward ID, plays the box animation if
                // it isn't already running, and swaps the countdown for the award sprite.
                if (RoleOnlineAward.singleton.CanGetAward ||
                    RoleOnlineAward.singleton.HasNotGotAward)
                {
                    uiBehaviour.m_Label_Ar2.SetText(string.Format(LocalString.Instance.Get("OnlineAward_Trank"), RoleOnlineAward.singleton.AwardInfo.m_dwCanGetRewardID));
                    Animation anim = uiBehaviour.m_Sprite_Box.gameObject.GetComponent<Animation>();
                    if (anim != null)
                    {
                        if (anim.isPlaying == false)
                        {
                            anim.Play();
                        }
                    }
                    uiBehaviour.m_Label_Time.gameObject.active = false;
                    uiBehaviour.m_Sprite_OnlineAward.gameObject.active = true;
                }
                else
                {
                    
                    // Otherwise the box animation is stopped and the countdown shown.
                    Animation anim = uiBehaviour.m_Sprite_Box.gameObject.GetComponent<Animation>();
                    if (anim != null)
                    {
                        if (anim.isPlaying == true)
                        {
                            anim.Stop();
                        }
                    }
                    
                    // Splits the remaining seconds for the localized format, for example 125
                    // seconds give 2 minutes and 5 seconds.
                    uint sec = RoleOnlineAward.singleton.LeftTime;
                    uint min = sec / 60;
                    uint hsec = sec % 60;
                    uiBehaviour.m_Label_Time.gameObject.active = true;
                    uiBehaviour.m_Sprite_OnlineAward.gameObject.active = false;
                    uiBehaviour.m_Label_Ar2.SetText(string.Format(LocalString.Instance.Get("OnlineAward_Trank"), RoleOnlineAward.singleton.AwardInfo.m_dwCanGetRewardID));
                    uiBehaviour.m_Label_Time.SetText(string.Format(LocalString.Instance.Get("OnlineAward_Time"), min, hsec));

                }
            }
        }

        /// <summary>
        /// Shows the daily-task marker while RoleTask has a task with an award to collect.
        /// </summary>
        public void RefreshDailyHint()
        {
            if (Prepared)
            {
                if (RoleTask.Instance.HasAwardTask())
                {
                    uiBehaviour.m_Sprite_EveryDay.SetVisible(true);
                }
                else
                {
                    uiBehaviour.m_Sprite_EveryDay.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Shows the information-center marker when that dialog reports new content.
        /// </summary>
        public void RefreshInfoCenter()
        {
            if (Prepared)
            {
                if (DlgBase<DlgInformationCenter, DlgInformationCenterBehaviour>.singleton.HasNewSprite())
                {
                    uiBehaviour.m_Sprite_Information.SetVisible(true);
                }
                else
                {
                    uiBehaviour.m_Sprite_Information.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Shows the weekly sign-in marker when signing is possible and the glow when WeekAwarded
        /// is true, sets the button caption from NewWeekSigninHint, and hides the button once
        /// weekly sign-in is closed.
        /// </summary>
        void RefreshNewWeekSign()
        {
            if (!Prepared)
            {
                return;
            }
            if (RoleSignIn.Instance.CanNewWeekSigin)
            {
                uiBehaviour.m_Sprite_SignInWeek.SetVisible(true);
                if (RoleSignIn.Instance.WeekAwarded == true)
                {
                    // m_shanguang is also written by RefreshGuildBattle, which runs after this in
                    // the combined refresh, so the guild-battle state decides its final value
                    // there.
                    uiBehaviour.m_shanguang.gameObject.active = true;
                }
                else
                {
                    uiBehaviour.m_shanguang.gameObject.active = false;
                }
            }
            else
            {
                uiBehaviour.m_shanguang.gameObject.active = false;
                uiBehaviour.m_Sprite_SignInWeek.SetVisible(false);
            }
            string roundCaption = RoleSignIn.Instance.NewWeekSigninHint;
            uiBehaviour.m_Button_SignInWeek.SetCaption(roundCaption);
            if (RoleSignIn.Instance.NewWeekSignClosed)
            {
                uiBehaviour.m_Button_SignInWeek.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Button_SignInWeek.SetVisible(true);
            }
            
        }

        /// <summary>
        /// Shows the guild-battle button only when battle info exists, lights the glow during the
        /// fight state of a season that hasn't ended, and then picks the button's slot.
        /// </summary>
        void RefreshGuildBattle()
        {
            if (!Prepared)
            {
                return;
            }
            if (GuildBattleManager.Instance.BattleInfo == null)
            {
                uiBehaviour.m_Button_GVG.SetVisible(false);
                uiBehaviour.m_shanguang.gameObject.active = false;
            }
            else
            {
                uiBehaviour.m_Button_GVG.SetVisible(true);
                if (GuildBattleManager.Instance.BattleInfo.m_nState == EGuildBattleState.EGUILDBATTLESTATE_FIGHT
                    && GuildBattleManager.Instance.BattleInfo.m_bIsSeasonEnd == false)
                {
                    uiBehaviour.m_shanguang.gameObject.active = true;
                }
                else
                {
                    uiBehaviour.m_shanguang.gameObject.active = false;
                }
            }
            // With the online award closed and weekly sign-in closed, the button takes the sign-in
            // slot; otherwise it keeps its Init position while the first-charge button shows, or
            // takes the first-charge slot when that button is hidden.
            if (!RoleOnlineAward.singleton.Opened && RoleSignIn.Instance.NewWeekSignClosed)
            {
                uiBehaviour.m_Button_GVG.gameObject.transform.localPosition = uiBehaviour.m_Button_SignInWeek.gameObject.transform.localPosition;
            }
            else
            {
                if (Login.Instance.ShowFirstChargeAward == true)
                {
                    uiBehaviour.m_Button_GVG.gameObject.transform.localPosition = vGuildBattlePos;
                }
                else
                {
                    uiBehaviour.m_Button_GVG.gameObject.transform.localPosition = uiBehaviour.m_Button_First.gameObject.transform.localPosition;
                }
            }
        }

        /// <summary>
        /// Sets first-charge visibility, then refreshes weekly sign-in, guild battle and online
        /// award in that order, so the shared glow and the guild-battle slot end up decided by
        /// RefreshGuildBattle.
        /// </summary>
        public void RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward()
        {
            if (!Prepared)
            {
                return;
            }
            if (Login.Instance.ShowFirstChargeAward == false)
            {
                uiBehaviour.m_Button_First.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Button_First.SetVisible(true);
            }
            
            RefreshNewWeekSign();
            RefreshGuildBattle();
            RefreshOnlineAward();
        }

        /// <summary>
        /// Rebuilds the preview from scratch: chat history is fetched with argument 5 and added
        /// from the last index down to the first, so the entry at index 0 ends up on the bottom
        /// line.
        /// </summary>
        void RefreshChatContent()
        {
            if (!Prepared)
            {
                return;
            }
            uiBehaviour.m_TextList_Chat.Clear();

            List<ChatData> chatHistroy = null;
            chatHistroy = Chat.Instance.GetChatHistory(5);
            if (chatHistroy != null)
            {
                for (int i = (chatHistroy.Count - 1); i >= 0; --i)
                {
                    ChatData chatData = chatHistroy[i];
                    AddChat(chatData);
                }
            }
            // Scrolls to the bottom even when the history is null and no line was added.
            uiBehaviour.m_TextList_Chat.GotoLastLine();
        }


        /// <summary>
        /// Shows the world-boss marker while BossStart holds; does nothing when the overlay is
        /// hidden or its widgets don't exist yet.
        /// </summary>
        public void SetWorldBossState()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Sprite_Boss.gameObject.SetActive(WorldBossManager.Instance.BossStart);
            }
        }
        /// <summary>
        /// Shows the award marker when Award reports something to collect; only while visible and
        /// prepared.
        /// </summary>
        public void SetAwardState()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Sprite_Sale.gameObject.SetActive(Award.Instance.CanGetAward());
            }
        }
        /// <summary>
        /// Queue behind the shortcut popup: index 0 is the item on display and newer items are
        /// inserted at the front.
        /// </summary>
        public List<CItemData> m_NewItemList = new List<CItemData>();
        /// <summary>
        /// Removes at most one older entry, one with the same unique ID, or else one with the same
        /// item ID when the item isn't exclusive, then puts the new item at the front and shows it.
        /// Example: queue [A uid 1, id 100] and non-exclusive B uid 2, id 100 leaves [B].
        /// </summary>
        public void ShowNewItem(CItemData itemData)
        {
            if (itemData == null)
            {
                return;
            }
            Item baseitem = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            for (int i = 0; i < m_NewItemList.Count; ++i)
            {
                if (m_NewItemList[i].m_oItemBase.m_qwUniqID == itemData.m_oItemBase.m_qwUniqID)
                {
                    m_NewItemList.RemoveAt(i);
                    break;
                }
                else if (m_NewItemList[i].m_oItemBase.m_dwItemID == itemData.m_oItemBase.m_dwItemID &&
                         baseitem != null && baseitem.Base.IsExclusive == false)
                {
                    m_NewItemList.RemoveAt(i);
                    break;
                }
            }
            m_NewItemList.Insert(0, itemData);
            ShowNewItemInfo(itemData);
        }
        /// <summary>
        /// Default local positions recorded in Init for the guild-battle and online-award buttons.
        /// </summary>
        private Vector3 vGuildBattlePos = Vector3.zero;
        private Vector3 vOnlineAwardPos = Vector3.zero;
        /// <summary>
        /// Fills the popup with quality frame, icon and an equipment or item caption; while hidden
        /// or unprepared nothing is shown and the item stays queued for OnShow.
        /// </summary>
        public void ShowNewItemInfo(CItemData itemData)
        {
            if (IsVisible() && Prepared && itemData != null)
            {
                uiBehaviour.m_Group_Shortcut.SetVisible(true);
                Item baseitem = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                if (baseitem != null)
                {
                    uiBehaviour.m_Sprite_Shortcut.SetSprite(Function.GetQualitySprite(baseitem.Base.Quality));
                    uiBehaviour.m_Text_Shortcut.SetTexture(baseitem.Base.IconFile);
                    if (baseitem.IsEquip() == true)
                    {
                        uiBehaviour.m_Label_Shortcut.SetText(LocalString.Instance.Get("Inform_GetNewEquip"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Shortcut.SetText(LocalString.Instance.Get("Inform_GetNewItem"));
                    }
                }
            }
        }
        /// <summary>
        /// The queue is always cleared, but the group is hidden only while the overlay is visible
        /// and prepared.
        /// </summary>
        public void CloseShortCut()
        {
            m_NewItemList.Clear();
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Group_Shortcut.SetVisible(false);
            }
        }
        /// <summary>
        /// Dismisses the item on display and shows the next queued one, closing the popup when the
        /// queue runs out.
        /// </summary>
        public bool OnButtonClose(IXUIButton iXUIButton)
        {
            if (m_NewItemList.Count > 0)
            {
                m_NewItemList.RemoveAt(0);
            }
            if (m_NewItemList.Count > 0)
            {
                ShowNewItemInfo(m_NewItemList[0]);
            }
            else
            {
                CloseShortCut();
            }
            return true;
        }
        /// <summary>
        /// Finds the shown item in the bag by unique ID, falling back to the first bag item with
        /// the same item ID; when CheckShortCutPutOn returns false a tooltip opens for it instead.
        /// The queue then advances exactly as OnButtonClose does.
        /// </summary>
        public bool OnButtonShortCut(IXUIButton iXUIButton)
        {
            if (m_NewItemList.Count > 0)
            {
                CItemData itemData = RoleBag.Instance.GetItemByOnlyId(m_NewItemList[0].m_oItemBase.m_qwUniqID);
                if (itemData == null)
                {
                    itemData = RoleBag.Instance.GetFirstItemById(m_NewItemList[0].m_oItemBase.m_dwItemID);
                }
                if (itemData != null)
                {
                    if (!RoleEquip.Instance.CheckShortCutPutOn(itemData))
                    {
                        Singleton<TipManager>.singleton.ShowTipForCItemDataForShortCut(itemData);
                    }
                }
            }
            if (m_NewItemList.Count > 0)
            {
                m_NewItemList.RemoveAt(0);
            }
            if (m_NewItemList.Count > 0)
            {
                ShowNewItemInfo(m_NewItemList[0]);
            }
            else
            {
                CloseShortCut();
            }
            return true;
        }


    }
}
