/*
 * Builds and runs the dungeon victory panel. When shown, it removes the other characters, then
 * RefreshImplement fills in the clear time and checks whether a double-reward event applies. It
 * draws the stars, passes the double-reward flag to the reward and item sections, and marks the
 * star goals last. Init must run first: it records the star and bonus-label positions that
 * RefreshStar and RefreshItem place things against, and it only flags the player model for
 * building, which Update does once Prepared while also running the countdown. Hiding, whether by
 * countdown or by the Go On button, cancels the sound load, destroys the model copy and its
 * effect, and raises a flag so the reward-card draw can open; in single-player dungeons the
 * rewards are also added straight to the local bag and role.
 */
using System;
using System.Linq;
using UnityEngine;
using UIControl;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
using Games.LogicObj;
using client.protocol;


namespace Game.UI
{
    /// <summary>
    /// Widgets are reached through uiBehaviour, the DlgEctypeWinBehaviour instance paired with this
    /// dialog.
    /// </summary>
    public class DlgEctypeWin : DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>
    {
        /// <summary>
        /// World position of the middle star sprite, recorded by Init from the untouched layout;
        /// RefreshStar places the outer stars at fixed x offsets from it, so it must be captured
        /// before any refresh moves them.
        /// </summary>
        Vector3 InitialSPosition = new Vector3();
        /// <summary>
        /// Original position of the first-clear label; RefreshItem moves the three-star label here
        /// when no first-clear item takes slot 0.
        /// </summary>
        Vector3 InitialLabel0Pos = new Vector3();
        /// <summary>
        /// Original position of the three-star label, used when the first-clear item is shown and
        /// the three-star bonus goes in slot 1.
        /// </summary>
        Vector3 InitialLabel1Pos = new Vector3();
        /// <summary>
        /// Original colours of the two goal labels, recorded by Init so RefreshReason can restore
        /// them before marking a failed goal red.
        /// </summary>
        Color InitialLabel02Color;
        Color InitialLabel03Color;
        /// <summary>
        /// -1 means no dress effect is tracked; otherwise it holds the id returned by
        /// EffectManager.PlayEffect, kept so the effect can be stopped later.
        /// </summary>
        private int m_CurrentDressEffectID = -1;
        /// <summary>
        /// Copy of the player's model shown on the panel, owned by this dialog: it is destroyed on
        /// hide and before every rebuild.
        /// </summary>
        private GameObject m_gameObjecMe;

        /// <summary>
        /// Stars earned, set before the panel refreshes. The values 3, 2 and 1 each get their own
        /// star layout and goal marks; any other value shows no stars and marks both goals failed.
        /// It is also the input to the base reward getters.
        /// </summary>
        public UInt32 EctypeStar
        {
            get;
            set;
        }

        /// <summary>
        /// Clear time in seconds: 125 is shown as 2 minutes 5 seconds. In the two-star case it is
        /// compared with the three-star time limit to decide which goal was missed.
        /// </summary>
        public UInt32 EctypeTime
        {
            get;
            set;
        }

        /// <summary>
        /// First-clear flag. RefreshItem forces it false for activity dungeons and clears it after
        /// showing the bonus, so a second refresh shows no first-clear item.
        /// </summary>
        public bool FirstPass
        {
            get;
            set;
        }

        /// <summary>
        /// Three-star bonus flag. It is dropped when every three-star reward is zero, and cleared
        /// once the bonus has been shown and, in single-player dungeons, granted.
        /// </summary>
        public bool ThreeStarPass
        {
            get;
            set;
        }

        public override string fileName
        {
            get
            {
                return "DlgEctypeWin.UI";
            }
        }

        /// <summary>
        /// Asks for a model only when none exists, since the build is deferred to Update. The
        /// positions are read here, before any refresh moves the star sprites or the three-star
        /// label, and Reset then starts the countdown.
        /// </summary>
        public override void Init()
        {
            if (null == m_gameObjecMe)
            {
                RefreshModel();
            }

            uiBehaviour.m_Group_Tip.SetVisible(true);
            InitialSPosition = uiBehaviour.m_Sprite_2.gameObject.transform.position;
            InitialLabel0Pos = uiBehaviour.m_Label_FirstAward.gameObject.transform.position;
            InitialLabel1Pos = uiBehaviour.m_Label_SSSAward.gameObject.transform.position;
            InitialLabel02Color = uiBehaviour.m_Label_02.Color;
            InitialLabel03Color = uiBehaviour.m_Label_03.Color;

            Reset();
        }

        /// <summary>
        /// Restarts the auto-close countdown from the configured delay, in seconds.
        /// </summary>
        public override void Reset()
        {
            CountDownTime = GameConfig.Instance.DelayToShowWin;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnButtonGoOnClick);
        }

        /// <summary>
        /// Runs each frame once Prepared. It first builds a pending model, then either closes the
        /// panel once the countdown drops below zero or shows the seconds left and subtracts the
        /// frame time.
        /// </summary>
        public override void Update()
        {
            if (!Prepared) return;

            if (m_NeedRefreshModel)
            {
                DoRefreshModel();
            }

            // The test is below zero rather than at zero, so the last fraction of a second is
            // still shown as 0 before closing. The hand-over here matches OnButtonGoOnClick.
            if (CountDownTime<0)
            {
                SetVisible(false);
                if (Ectype.Instance.m_bSingleEctype)
                {
                    SingleEctype.Instance.CanShowSingleEctypeDrawAwardCardDlg = true;
                }
                else
                {
                    Ectype.Instance.CanShowDrawAwardCardDlg = true;
                }
            }
            else
            {
                // The cast truncates, so 4.7 seconds left is shown as 4.
                uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_CountDown"), (UInt32)CountDownTime));
                CountDownTime -= Time.deltaTime;
            }
        }

        /// <summary>
        /// Clears the other characters before the contents are filled in, then refreshes.
        /// </summary>
        protected override void OnShow()
        {
            //通关时需要将副本中的角色移除，不然角色会站在副本门口
            Ectype.Instance.ClearAllPlayer();
            CharacterManager.Instance.RemoveAllExceptMe();

            Refresh();
        }

        protected override void RefreshImplement()
        {
            // Minutes and seconds come from integer division: 125 gives 125/60 = 2 and 125 - 120 =
            // 5.
            uiBehaviour.m_Label_WinTime.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_PassTime"), EctypeTime / 60, EctypeTime - EctypeTime / 60*60));

            bool bDoubleAward = false;

            // A web id of 0 skips the lookup and leaves doubling off; otherwise the first event
            // entry whose type equals the id decides the flag.
            long webid = Ectype.Instance.GetIWebId();
            if (webid != 0)
            {
                foreach (var obj in Ectype.Instance.EctypeAwardDouble)
                {
                    if (obj.m_dwType == webid)
                    {
                        bDoubleAward = obj.m_bIsDouble;
                        break;
                    }
                }
            }

            RefreshStar();
            RefreshReward(bDoubleAward);
            RefreshItem(bDoubleAward);
            RefreshReason();
        }

        /// <summary>
        /// Hiding releases everything the panel owns: the pending sound load, the model copy and
        /// the dress effect. Showing only starts loading the pass sound, which the handler plays
        /// when it arrives.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            if (!bVisible)
            {
                if (m_SoundLoadTask != 0)
                {
                    ResourceManager.Instance.RemoveTask(m_SoundLoadTask, LoadedSoundHandler);
                    m_SoundLoadTask = 0;
                }

                if (null != m_gameObjecMe)
                {
                    GameObject.Destroy(m_gameObjecMe);
                    m_gameObjecMe = null;
                }

                StopDressEffect();
            }
            else
            {
                m_SoundLoadTask = ResourceManager.Instance.AddTask(Define.EctypePassSound, LoadedSoundHandler);
            }

            base.SetVisible(bVisible);
        }


        /// <summary>
        /// Id of the pending pass-sound load, 0 when none; kept so hiding can cancel it before the
        /// callback fires.
        /// </summary>
        private uint m_SoundLoadTask = 0;
        /// <summary>
        /// Callback for the pass sound. It does nothing when music is muted and logs an error on a
        /// null load. Otherwise it plays the clip once on the main camera's AudioSource at the
        /// user's volume, silently skipping if either the source or the clip is missing.
        /// </summary>
        private void LoadedSoundHandler(UnityEngine.Object obj)
        {
            if (UserConfig.Instance.MuteMusic)
            {
                return;
            }

            if (null == obj)
            {
                Log.Error("Load Sound failed!");
                return;
            }

            AudioSource soundSource = Camera.mainCamera.GetComponent<AudioSource>();
            AudioClip sound = (obj as AudioClip);
            if (null != soundSource && null != sound)
            {
                soundSource.volume = UserConfig.Instance.Volume;
                soundSource.PlayOneShot(sound);
            }
        }

        /// <summary>
        /// Closes early and hands over to the reward-card draw exactly as the countdown does, then
        /// returns true.
        /// </summary>
        bool OnButtonGoOnClick(IXUIButton uiButton)
        {
            SetVisible(false);
            if (Ectype.Instance.m_bSingleEctype)
            {
                SingleEctype.Instance.CanShowSingleEctypeDrawAwardCardDlg = true;
            }
            else
            {
                Ectype.Instance.CanShowDrawAwardCardDlg = true;
            }
            return true;
        }

        /// <summary>
        /// Seconds left before auto-close; set by Reset and lowered each frame by Update.
        /// </summary>
        float CountDownTime = 0f;
        /// <summary>
        /// Lays the stars out around the middle star's recorded position. Three stars show all
        /// sprites, with the outer ones 0.1 to either side. Two stars show only the outer sprites
        /// at 0.05 to either side. One star shows only the middle sprite.
        /// </summary>
        void RefreshStar()
        {
            if (EctypeStar == 3)
            {
                uiBehaviour.m_Sprite_1.SetVisible(true);
                uiBehaviour.m_Sprite_2.SetVisible(true);
                uiBehaviour.m_Sprite_3.SetVisible(true);
                uiBehaviour.m_Sprite_1.gameObject.transform.position = new Vector3(InitialSPosition.x-0.1f, InitialSPosition.y, InitialSPosition.z);
                uiBehaviour.m_Sprite_3.gameObject.transform.position = new Vector3(InitialSPosition.x+0.1f, InitialSPosition.y, InitialSPosition.z);
            }
            else if (EctypeStar == 2)
            {
                uiBehaviour.m_Sprite_1.SetVisible(true);
                uiBehaviour.m_Sprite_2.SetVisible(false);
                uiBehaviour.m_Sprite_3.SetVisible(true);
                uiBehaviour.m_Sprite_1.gameObject.transform.position = new Vector3(InitialSPosition.x - 0.05f, InitialSPosition.y, InitialSPosition.z);
                uiBehaviour.m_Sprite_3.gameObject.transform.position = new Vector3(InitialSPosition.x + 0.05f, InitialSPosition.y, InitialSPosition.z);
            }
            else if (EctypeStar == 1)
            {
                uiBehaviour.m_Sprite_1.SetVisible(false);
                uiBehaviour.m_Sprite_2.SetVisible(true);
                uiBehaviour.m_Sprite_3.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Sprite_1.SetVisible(false);
                uiBehaviour.m_Sprite_2.SetVisible(false);
                uiBehaviour.m_Sprite_3.SetVisible(false);
            }
        }

        /// <summary>
        /// Each amount is the base times the table percentage for the player's VIP level and the
        /// dungeon's add type, so the percentage includes the base: exp 200 with Type1_ExpAdd 150
        /// gives 300, labelled with the VIP level and +50%. A percentage of 100 or less leaves its
        /// label empty, and an add type outside 1 to 5 leaves every amount at 0.
        /// </summary>
        void RefreshReward(bool bDoubleAward)
        {
            DataVip dataVip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
            int outAddType = Ectype.Instance.GetVIPAddType();
            int exp = Ectype.Instance.GetAwardExp(EctypeStar);
            int money = Ectype.Instance.GetAwardMoney(EctypeStar);
            // In a chapter with difficulty above 1, the exp read here is replaced by the level
            // award for the dungeon's action points before any percentage applies.
            int gold = Ectype.Instance.GetAwardGold(EctypeStar);

            //新叶子副本奖励经验值
            if (Ectype.Instance.GetChapter() > 0 && Ectype.Instance.GetDifficulty() > 1)
                exp = Ectype.Instance.GetLevelAwardExp(Ectype.Instance.GetActionPoint());

            int vip_exp = 0;
            int vip_money = 0;
            int vip_gold = 0;

            string vipExpAdd = string.Empty;
            string vipMoneyAdd = string.Empty;
            string vipGoldAdd = string.Empty;

            switch (outAddType)
            {
                case 1:
                    vip_exp = (int)(exp * dataVip.Type1_ExpAdd / 100.0f);
                    vip_money = (int)(money * dataVip.Type1_MoneyAdd / 100.0f);
                    vip_gold = (int)(gold * dataVip.Type1_GoldAdd / 100.0f);

                    if (dataVip.Type1_ExpAdd > 100)
                        vipExpAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type1_ExpAdd - 100)).ToString());
                    if (dataVip.Type1_MoneyAdd > 100)
                        vipMoneyAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type1_MoneyAdd - 100)).ToString());
                    if (dataVip.Type1_GoldAdd > 100)
                        vipGoldAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type1_GoldAdd - 100)).ToString());
                    break;
                case 2:
                    vip_exp = (int)(exp * dataVip.Type2_ExpAdd / 100.0f);
                    vip_money = (int)(money * dataVip.Type2_MoneyAdd / 100.0f);
                    vip_gold = (int)(gold * dataVip.Type2_GoldAdd / 100.0f);

                    if (dataVip.Type2_ExpAdd > 100)
                        vipExpAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type2_ExpAdd - 100)).ToString());
                    if (dataVip.Type2_MoneyAdd > 100)
                        vipMoneyAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type2_MoneyAdd - 100)).ToString());
                    if (dataVip.Type2_GoldAdd > 100)
                        vipGoldAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type2_GoldAdd - 100)).ToString());
                    break;
                case 3:
                    vip_exp = (int)(exp * dataVip.Type3_ExpAdd / 100.0f);
                    vip_money = (int)(money * dataVip.Type3_MoneyAdd / 100.0f);
                    vip_gold = (int)(gold * dataVip.Type3_GoldAdd / 100.0f);

                    if (dataVip.Type3_ExpAdd > 100)
                        vipExpAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type3_ExpAdd - 100)).ToString());
                    if (dataVip.Type3_MoneyAdd > 100)
                        vipMoneyAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type3_MoneyAdd - 100)).ToString());
                    if (dataVip.Type3_GoldAdd > 100)
                        vipGoldAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type3_GoldAdd - 100)).ToString());
                    break;

                case 4:
                    vip_exp = (int)(exp * dataVip.Type4_ExpAdd / 100.0f);
                    vip_money = (int)(money * dataVip.Type4_MoneyAdd / 100.0f);
                    vip_gold = (int)(gold * dataVip.Type4_GoldAdd / 100.0f);

                    if (dataVip.Type4_ExpAdd > 100)
                        vipExpAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type4_ExpAdd - 100)).ToString());
                    if (dataVip.Type4_MoneyAdd > 100)
                        vipMoneyAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type4_MoneyAdd - 100)).ToString());
                    if (dataVip.Type4_GoldAdd > 100)
                        vipGoldAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type4_GoldAdd - 100)).ToString());
                    break;

                case 5:
                    vip_exp = (int)(exp * dataVip.Type5_ExpAdd / 100.0f);
                    vip_money = (int)(money * dataVip.Type5_MoneyAdd / 100.0f);
                    vip_gold = (int)(gold * dataVip.Type5_GoldAdd / 100.0f);

                    if (dataVip.Type5_ExpAdd > 100)
                        vipExpAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type5_ExpAdd - 100)).ToString());
                    if (dataVip.Type5_MoneyAdd > 100)
                        vipMoneyAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type5_MoneyAdd - 100)).ToString());
                    if (dataVip.Type5_GoldAdd > 100)
                        vipGoldAdd = String.Format("VIP{0}+{1}%", PlayerRole.Instance.VipLv.ToString(), ((Int32)(dataVip.Type5_GoldAdd - 100)).ToString());
                    break;
            }
            // Doubling comes after the percentage, so 300 becomes 600; the VIP labels still show
            // only the percentage.
            if (bDoubleAward)
            {
                vip_exp *= 2;
                vip_money *= 2;
                vip_gold *= 2;
            }

            uiBehaviour.m_Label_Exp.SetValue(0, vip_exp, 2.5f);
            uiBehaviour.m_Label_Money.SetValue(0, vip_money, 2.5f);
            uiBehaviour.m_Label_Present.SetValue(0, vip_gold, 2.5f);
            uiBehaviour.m_Label_Vip1.SetText(vipMoneyAdd);
            uiBehaviour.m_Label_Vip2.SetText(vipExpAdd);
            uiBehaviour.m_Label_Vip3.SetText(vipGoldAdd);

            // Only single-player dungeons add the amounts to local money, exp and locked gold
            // here, with fly text for each amount above zero.
            if (Ectype.Instance.m_bSingleEctype)
            {
                RoleBag.Instance.Money += (UInt64)(vip_money);
                if (vip_money > 0)
                {
                    DlgFlyText.singleton.AddFlyText(vip_money.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Money);
                }

                PlayerRole.Instance.Exp += (UInt64)(vip_exp);
                if (vip_exp > 0)
                {
                    DlgFlyText.singleton.AddFlyText(vip_exp.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Exp);
                }

                RoleBag.Instance.LockedGold += (UInt32)vip_gold;
                if (vip_gold > 0)
                {
                    DlgFlyText.singleton.AddFlyText(vip_gold.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Gold);
                }
            }
        }

        /// <summary>
        /// Fills the award list in order: the first-clear item in slot 0 if any, then the
        /// three-star bonus, then the regular drops shifted by startIndex, which counts the slots
        /// already taken. With both bonuses, for example, the first regular drop lands in slot 2.
        /// </summary>
        void RefreshItem(bool bDoubleAward)
        {
            // Activity dungeons never show a first-clear bonus; single-player dungeons use
            // SingleEctype's own activity test, the others use Ectype's.
            int startIndex = 0;
            //第一次通关
            if (Ectype.Instance.m_bSingleEctype && SingleEctype.Instance.IsActivityEctype())
            {
                FirstPass = false;
            }
            else if (Ectype.Instance.IsActivityEctype())
            {
                FirstPass = false;
            }
            if (FirstPass)
            {
                // The flag is consumed here, so a later refresh of the same panel shows no
                // first-clear bonus.
                FirstPass = false;
                uiBehaviour.m_Label_FirstAward.SetVisible(true);

                IXUIListItem itemHead = uiBehaviour.m_List_AwardItem.GetItemByIndex(startIndex);
                if (null != itemHead)
                {
                    Item items = ItemManager.Instance.GetItem(Ectype.Instance.GetFirstPassAwardItemID());
                    if (null != items && !string.IsNullOrEmpty(items.Base.IconFile))
                    {
                        itemHead.SetIconTexture(items.Base.IconFile);
                        itemHead.SetText("Label_Num1", Ectype.Instance.GetFirstPassAwardItemNum().ToString());
                        itemHead.SetQuality(items.Base.Quality);
                    }
                }

                startIndex++;
            }
            else
            {
                uiBehaviour.m_Label_FirstAward.SetVisible(false);
            }

            //三星通关
            int exp = Ectype.Instance.GetSSSAwardExp();
            int money = Ectype.Instance.GetSSSAwardMoney();
            int gold = Ectype.Instance.GetSSSAwardGold();

            int itemid = Ectype.Instance.GetSSSPassAwardItemID();
            int itemnum = Ectype.Instance.GetSSSPassAwardItemNum();

            // All five three-star values being zero means no bonus is configured, so the flag is
            // dropped and the label hidden.
            if ((exp + money + gold + itemid + itemnum) == 0)
            {
                ThreeStarPass = false;
            }

            
            if (ThreeStarPass)
            {
                uiBehaviour.m_Label_SSSAward.SetVisible(true);
                // The bonus gets a single icon, chosen in the order exp, money, gold, then item;
                // the number shown follows the same order, with currency amounts formatted through
                // GetNumKString.
                Item item1 = null;
                if (exp != 0)
                    item1 = ItemManager.Instance.GetItem(Define.ExpItemID);
                else if (money != 0)
                    item1 = ItemManager.Instance.GetItem(Define.MoneyItemID);
                else if (gold != 0)
                    item1 = ItemManager.Instance.GetItem(Define.DiamondItemID);
                else if (itemid != 0)
                    item1 = ItemManager.Instance.GetItem(itemid);

                IXUIListItem itemHead = uiBehaviour.m_List_AwardItem.GetItemByIndex(startIndex);
                if (null != itemHead && null != item1 && !string.IsNullOrEmpty(item1.Base.IconFile))
                {
                    itemHead.SetIconTexture(item1.Base.IconFile);
                    if (exp != 0)
                        itemHead.SetText("Label_Num1", Function.GetNumKString(exp));
                    else if (money != 0)
                        itemHead.SetText("Label_Num1", Function.GetNumKString(money));
                    else if (gold != 0)
                        itemHead.SetText("Label_Num1", Function.GetNumKString(gold));
                    else if (itemnum != 0)
                        itemHead.SetText("Label_Num1", itemnum.ToString());
                    
                    itemHead.SetQuality(item1.Base.Quality);
                }

                // The label follows the slot: slot 0 takes the first-clear label's original
                // position, and slot 1 keeps the label's own.
                if(startIndex == 0)
                    uiBehaviour.m_Label_SSSAward.gameObject.transform.position = InitialLabel0Pos;
                else
                    uiBehaviour.m_Label_SSSAward.gameObject.transform.position = InitialLabel1Pos;


                startIndex++;
            }
            else
            {
                uiBehaviour.m_Label_SSSAward.SetVisible(false);
            }

            //普通通关
            int i;
            // Loops over list slots rather than over drops; slots past the drop count are hidden.
            // During a double-reward event the drop counts are doubled on display.
            for (i = 0; i < uiBehaviour.m_List_AwardItem.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_AwardItem.GetItemByIndex(i + startIndex);
                if (i < Ectype.Instance.m_AwardItems.Count)
                {
                    Item items = ItemManager.Instance.GetItem(Ectype.Instance.m_AwardItems[i].m_dwItemID);
                    if (null != items && null != item && !string.IsNullOrEmpty(items.Base.IconFile))
                    {
                        item.SetVisible(true);
                        item.SetIconTexture(items.Base.IconFile);
                        item.SetText("Label_Num1", bDoubleAward? (Ectype.Instance.m_AwardItems[i].m_dwItemNum*2).ToString() : Ectype.Instance.m_AwardItems[i].m_dwItemNum.ToString());
                        item.SetQuality(items.Base.Quality);
                    }
                }
                else if(null != item)
                {
                    item.SetVisible(false);
                }
            }

            //三星通关
            if (ThreeStarPass)
            {
                // Grants only exp, money and gold, and only in single-player dungeons, adding them
                // to the local bag and role with fly text. The flag is cleared either way.
                ThreeStarPass = false;
                int three_star_exp = Ectype.Instance.GetSSSAwardExp();
                int three_star_money = Ectype.Instance.GetSSSAwardMoney();
                int three_star_gold = Ectype.Instance.GetSSSAwardGold();
                if (Ectype.Instance.m_bSingleEctype)
                {
                    RoleBag.Instance.Money += (UInt64)(three_star_money);
                    if (three_star_money > 0)
                    {
                        DlgFlyText.singleton.AddFlyText(three_star_money.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Money);
                    }

                    PlayerRole.Instance.Exp += (UInt64)(three_star_exp);
                    if (three_star_exp > 0)
                    {
                        DlgFlyText.singleton.AddFlyText(three_star_exp.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Exp);
                    }

                    RoleBag.Instance.LockedGold += (UInt32)three_star_gold;
                    if (three_star_gold > 0)
                    {
                        DlgFlyText.singleton.AddFlyText(three_star_gold.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Gold);
                    }
                }
            }

        }

        void RefreshReason()
        {
            // The star-3 time is the fail time minus the three-star limit: 300 and 180 give 120,
            // shown as 2 and 0.
            int passTime = Ectype.Instance.GetFailTime() - Ectype.Instance.GetSSSPassTime();
            uiBehaviour.m_Label_03.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_Star3Time"), passTime/60, passTime-passTime/60*60));
            uiBehaviour.m_Label_02.Color = InitialLabel02Color;
            uiBehaviour.m_Label_03.Color = InitialLabel03Color;
            if (EctypeStar == 3)
            {
                uiBehaviour.m_Sprite_Ok02.SetVisible(true);
                uiBehaviour.m_Sprite_No02.SetVisible(false);

                uiBehaviour.m_Sprite_Ok03.SetVisible(true);
                uiBehaviour.m_Sprite_No03.SetVisible(false);
            }
            else if (EctypeStar == 2)
            {
                // With two stars, the clear time decides which goal was missed. A time below
                // GetSSSPassTime marks row 02 failed and row 03 met; otherwise it is the reverse.
                // The failed row's label turns red.
                if (EctypeTime < Ectype.Instance.GetSSSPassTime())
                {
                    uiBehaviour.m_Sprite_Ok02.SetVisible(false);
                    uiBehaviour.m_Sprite_No02.SetVisible(true);

                    uiBehaviour.m_Sprite_Ok03.SetVisible(true);
                    uiBehaviour.m_Sprite_No03.SetVisible(false);

                    uiBehaviour.m_Label_02.Color = Color.red;
                }
                else
                {
                    uiBehaviour.m_Sprite_Ok02.SetVisible(true);
                    uiBehaviour.m_Sprite_No02.SetVisible(false);

                    uiBehaviour.m_Sprite_Ok03.SetVisible(false);
                    uiBehaviour.m_Sprite_No03.SetVisible(true);

                    uiBehaviour.m_Label_03.Color = Color.red;
                }
            }
            else
            {
                uiBehaviour.m_Sprite_Ok02.SetVisible(false);
                uiBehaviour.m_Sprite_No02.SetVisible(true);

                uiBehaviour.m_Sprite_Ok03.SetVisible(false);
                uiBehaviour.m_Sprite_No03.SetVisible(true);

                uiBehaviour.m_Label_02.Color = Color.red;
                uiBehaviour.m_Label_03.Color = Color.red;
            }
        }

        /// <summary>
        /// Set by RefreshModel; Update builds the model on the next prepared frame, and
        /// DoRefreshModel clears the flag.
        /// </summary>
        bool m_NeedRefreshModel = false;

        void RefreshModel()
        {
            m_NeedRefreshModel = true;
        }

        /// <summary>
        /// Replaces any existing copy by cloning the player's object under the Texture_Me widget at
        /// its local origin, turned 180 degrees about y, with a z scale of 800. A failed clone
        /// leaves no model and no effect.
        /// </summary>
        void DoRefreshModel()
        {
            if (!Prepared) return;

            m_NeedRefreshModel = false;

            if (null != m_gameObjecMe)
            {
                GameObject.Destroy(m_gameObjecMe);
                m_gameObjecMe = null;
            }

            m_gameObjecMe = GameObject.Instantiate(PlayerRole.Instance.Object) as GameObject;
            if (null == m_gameObjecMe)
            {
                return;
            }

            m_gameObjecMe.transform.parent = uiBehaviour.m_Texture_Me.gameObject.transform;
            m_gameObjecMe.transform.localPosition = Vector3.zero;
            Vector3 rotation = Vector3.zero;
            rotation.y = 180;
            m_gameObjecMe.transform.localEulerAngles = rotation;
            Vector3 scale = Vector3.one;
            scale.z = 800;
            m_gameObjecMe.transform.localScale = scale;

            Character.RefreshLocalObject(m_gameObjecMe);

            // If the clone has the CreateShow clip, every playing animation is stopped and the
            // clip plays once without looping.
            AnimationState state = m_gameObjecMe.animation[PlayerRole.Instance.AnimationMgr.GetAnimation(AnimationManager.AnimationType.CreateShow)];
            if (null != state)
            {
                m_gameObjecMe.animation.Stop();
                state.wrapMode = WrapMode.Once;
                m_gameObjecMe.animation.Play(PlayerRole.Instance.AnimationMgr.GetAnimation(AnimationManager.AnimationType.CreateShow));
            }

            // The old effect is stopped first because PlayDressEffect starts one only when none is
            // tracked. A dress with no data, or with UIEffect 0, gets no effect.
            StopDressEffect();

            DataDress dataDress = DataDressManager.Instance.GetDataByDressID(CharacterManager.Instance.PlayerRoleDressCsvId);
            if (null != dataDress)
            {
                PlayDressEffect(dataDress.UIEffect);
            }
        }

        void StopDressEffect()
        {
            if (m_CurrentDressEffectID != -1)
            {
                EffectManager.Instance.StopEffect(m_CurrentDressEffectID);
                m_CurrentDressEffectID = -1;
            }
        }

        /// <summary>
        /// Plays the effect 0.2 above the model's world position, tied to the player's id. It needs
        /// a model, and an id of 0 plays nothing.
        /// </summary>
        void PlayDressEffect(int dressEffectID)
        {
            if (m_gameObjecMe == null)
                return;
            if (m_CurrentDressEffectID == -1 && dressEffectID != 0)
            {
                m_CurrentDressEffectID = EffectManager.Instance.PlayEffect(dressEffectID, PlayerRole.Instance.Id, m_gameObjecMe.transform.position + new Vector3(0, 0.2f, 0));
            }
        }
    }
}
