/*
 * Decides which reminder entries the player sees, and opens the matching screen when one is
 * chosen; it also keeps a client-side estimate of server time. NotifyCenter is one shared
 * instance. While DlgJoyStick3 is visible, its Update runs a refresh every 90 seconds, and
 * CheckNotifyItems arms a one-second deferred re-check that Update later fires. CheckNotifyType
 * filters a DataNotifycenter row by player level and system, then runs a per-type predicate.
 * Several predicates remember the equipment piece they matched so ProcessNotifyType can open the
 * right dialog on it, which means a check must run before its process call. Synchronization stores
 * the last server timestamp with the local real time at which it arrived, and extrapolates from
 * that pair.
 */
using Game.UI;
using Game.Utility;
using System;
using System.Collections.Generic;
using UnityEngine;
using client.protocol;

namespace Game.Logic
{
    sealed class NotifyCenter
    {
        /// <summary>
        /// Created once when the type is initialized, and the private constructor keeps every
        /// caller on this one instance, so all timers and cached equipment pieces are shared.
        /// </summary>
        private static readonly NotifyCenter m_Instance = new NotifyCenter();

        public static NotifyCenter Instance
        {
            get 
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Time.time of the last periodic refresh. Update compares against it for the 90-second
        /// interval, and CheckNotifyItems also moves it forward, which postpones the next periodic
        /// refresh.
        /// </summary>
        private float m_fLastUpdateTime = 0f;
        /// <summary>
        /// Deadline for the deferred re-check of notify items. Zero means nothing is pending; a
        /// non-zero value is fired by Update once Time.time reaches it, then cleared back to zero.
        /// </summary>
        private float m_fCheckNotifyTime = 0f;
        /// <summary>
        /// False until the first Update that runs with the joystick dialog visible, which forces
        /// that first call to refresh without waiting 90 seconds; Reset sets it back to false.
        /// </summary>
        private bool m_bInitialized = false;
        /// <summary>
        /// Set by CheckEquipIntensify to the first worn piece that can be boosted, and read by
        /// ProcessNotifyType to preselect that piece in the equipment dialog.
        /// </summary>
        private client.protocol.CItemData m_EquipForBoost = null;
        /// <summary>
        /// Set by CheckEquipStarUp to the first piece that can rise a star, and used the same way
        /// for the star-up tab.
        /// </summary>
        private client.protocol.CItemData m_EquipForRiseStar = null;
        /// <summary>
        /// Set by CheckHolyEquipBoost to the matched holy piece, and handed to DlgHolyMain when
        /// that notification is processed.
        /// </summary>
        private client.protocol.CItemData m_HolyEquipForBoost = null;
        private NotifyCenter()
        {
        }

        /// <summary>
        /// Nothing happens while DlgJoyStick3 is hidden, so an armed deadline simply waits until
        /// the dialog shows again.
        /// </summary>
        public void Update()
        {
            if (DlgJoyStick3.singleton.IsVisible())
            {
                // Example: with the last refresh at t=100, the next one runs at the first visible
                // Update where Time.time is at or past 190.
                if (Time.time - m_fLastUpdateTime >= 90f || !m_bInitialized)
                {
                    m_fLastUpdateTime = Time.time;
                    m_bInitialized = true;
                    // Arena self info is requested only while it has not arrived and the arena
                    // system is open, so CheckOfflineArena has data to judge.
                    if (!OfflineArena.Instance.m_bInfoInitialed &&
                        SystemOpening.Instance.IsSystemOpen((int)(SystemOpening.SystemName.OfflineArena)))
                    {
                        OfflineArena.Instance.SendMsgReqSelfInfo();
                    }

                    // Plunder info is refreshed only while the plunder dialog itself is closed.
                    if (!DlgPlunder.singleton.IsVisible())
                    {
                        Plunder.Instance.RefreshPlunderInfo();
                    }
                }

                // The zero test keeps an unarmed deadline from firing, since Time.time is never
                // below zero. Example: CheckNotifyItems at t=10 sets the deadline to 11, and the
                // first visible Update at t>=11 refreshes both dialogs once and disarms it.
                if (m_fCheckNotifyTime != 0f && Time.time >= m_fCheckNotifyTime)
                {
                    DlgMe_1.singleton.CheckNotifyItems();
                    DlgBraveLevel.singleton.RefreshListInform();
                    m_fCheckNotifyTime = 0f;
                }             
            }
        }

        /// <summary>
        /// Clears the timers and the cached boost and star-up pieces, so the next visible Update
        /// refreshes immediately, as it did the first time.
        /// </summary>
        public void Reset()
        {
            m_fCheckNotifyTime = 0f;
            m_fLastUpdateTime = 0f;
            m_EquipForBoost = null;
            m_EquipForRiseStar = null;
            m_bInitialized = false;
        }

        /// <summary>
        /// Arms the deferred re-check one second ahead. Calls made before an armed deadline passes
        /// are ignored rather than pushing the deadline later: at t=10 the deadline becomes 11, a
        /// call at t=10.5 does nothing, and a call at t=11.2 re-arms it to 12.2. The call also
        /// counts as a periodic refresh, because it moves m_fLastUpdateTime to now.
        /// </summary>
        public void CheckNotifyItems()
        {
            if (Time.time >= m_fCheckNotifyTime &&
                DlgJoyStick3.singleton.IsVisible())
            {
                m_fCheckNotifyTime = Time.time + 1f;
                if (!OfflineArena.Instance.m_bInfoInitialed &&
                    SystemOpening.Instance.IsSystemOpen((int)(SystemOpening.SystemName.OfflineArena)))
                {
                    OfflineArena.Instance.SendMsgReqSelfInfo();
                }
                m_fLastUpdateTime = Time.time;
            }
        }

        /// <summary>
        /// Rows above the player's level or belonging to another system are rejected; otherwise the
        /// row ID is mapped to a NotifyType and that type's predicate decides. IDs with no case
        /// return false. Example: a row with LimitLevel 30 is rejected for a level-29 player before
        /// any predicate runs.
        /// </summary>
        public bool CheckNotifyType(DataNotifycenter dataNotifycenter, int iSystem)
        {
            if (PlayerRole.Instance.Level < dataNotifycenter.LimitLevel || dataNotifycenter.System != iSystem)
            {
                return false;
            }

            switch((NotifyType)dataNotifycenter.ID)
            {
                case NotifyType.NotifyFriendRecommend:          
                    return CheckFriendRecommend();

                case NotifyType.NotifyFriendApply:         
                    return CheckFriendApply();

                case NotifyType.NotifyTeamInvite:                
                    return CheckTeamApply();

                case NotifyType.NotifyGuildInvite:            
                    return CheckGuildInvite();

                case NotifyType.NotifyAchievement:
                    return CheckAchievement();

                case NotifyType.NotifyBraveLevel:
                    return CheckBraveLevel();

                case NotifyType.NotifyOfflineArena:
                    return CheckOfflineArena();

                case NotifyType.NotifyEquipIntensify:
                    return CheckEquipIntensify();

                case NotifyType.NotifyEquipStarUp:
                    return CheckEquipStarUp();

                case NotifyType.NotifyGemOp:
                    return CheckGem();

                case NotifyType.NotifyPetUpgrade:
                    return CheckPetUpgrade();

                case NotifyType.NotifyDevilIntensify:
                    return CheckDevilIntensify();

                case NotifyType.NotifySkillLevelUp:
                    return CheckSkillLevelup();

                case NotifyType.NotifyPetHunting:
                    return CheckPetHunting();

                case NotifyType.NotifyCorpseDemonCall:
                    return CheckCorpseDemonActive();

                case NotifyType.NotifyCorpseDemonLevelup:
                    return CheckCorpseDemonLevelUp();

                case NotifyType.NotifyActivity:
                    return CheckActivity();

                case NotifyType.NotifyTask:
                    return CheckTask();

                case NotifyType.NotifyLottery:
                    return CheckLottery();

                case NotifyType.NotifyPlunder:
                    return CheckPlunder();

                case NotifyType.NotifyHolyEquipBoost:
                    return CheckHolyEquipBoost();

                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens the screen that matches a notification. The equipment and holy-equipment cases
        /// rely on the piece cached by the corresponding Check method, so that check should run
        /// first.
        /// </summary>
        public void ProcessNotifyType(NotifyType type)
        {
            switch (type)
            {
                case NotifyType.NotifyFriendRecommend:
                    DlgFriendRecommend.singleton.SetVisible(true);
                    DlgFriendRecommend.singleton.Refresh();
                    break;
                case NotifyType.NotifyFriendApply:
					 ProcessFriendApply();
                    break;
                case NotifyType.NotifyTeamInvite:
                    DlgPartyConfirm.singleton.SetVisible(true);
                    break;
                case NotifyType.NotifyGuildInvite:
                    ProcessGuildInvite();
                    break;
                case NotifyType.NotifyAchievement:
                    DlgAward.singleton.ShowAward(6);
                    break;
                case NotifyType.NotifyBraveLevel:
                    DlgBraveLevel.singleton.SetVisible(true);
                    break;
                case NotifyType.NotifyOfflineArena:
					OfflineArena.Instance.OpenArena();
                    break;
                case NotifyType.NotifyEquipIntensify:
                    // When no piece was cached, the dialog opens on whatever equipment it already
                    // holds.
                    if (m_EquipForBoost != null)
                    {
                        DlgEquipFunction.singleton.SetCurrentEquipData(m_EquipForBoost);
                    }
                    DlgEquipFunction.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowIntensify);
                    break;
                case NotifyType.NotifyEquipStarUp:
                    if (m_EquipForRiseStar != null)
                    {
                        DlgEquipFunction.singleton.SetCurrentEquipData(m_EquipForRiseStar);
                    }
                    DlgEquipFunction.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowRisingStar);
                    break;
                case NotifyType.NotifyGemOp:
                    DlgBaseProperty.singleton.ShowItemBag();
                    break;
                case NotifyType.NotifyPetUpgrade:
                    DlgPetMainUi.singleton.ShowMyPet();
                    break;
                case NotifyType.NotifyDevilIntensify:
                   DlgDevilManFunction.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowDevilIntensify);
                    break;
                case NotifyType.NotifySkillLevelUp:
                    DlgLearnSkill.singleton.SetVisible(true);
                    break;
                case NotifyType.NotifyPetHunting:
                    DlgPetTrain.singleton.ShowInfo();
                    break;
                case NotifyType.NotifyCorpseDemonCall:
                    DlgDevilManFunction.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowCorpseDemon);
                    break;
                case NotifyType.NotifyCorpseDemonLevelup:
                    DlgDevilManFunction.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowCorpseDemon);
                    break;
                case NotifyType.NotifyActivity:
                    Activity.Instance.OpenActivity(ActivityType.Default);
                    break;
                case NotifyType.NotifyTask:
                    RoleTask.Instance.OpenTask();
                    break;
                case NotifyType.NotifyLottery:
                    DlgLotteryMain.singleton.OnLotteryClick(null);
                    break;
                case NotifyType.NotifyPlunder:
                    Plunder.Instance.OpenPlunder();
                    break;
                case NotifyType.NotifyHolyEquipBoost:
                    // The cached holy piece is passed as it stands; it keeps whatever the last
                    // successful CheckHolyEquipBoost stored until a later match replaces it.
                    DlgHolyMain.singleton.OpenDlg(m_HolyEquipForBoost, HolyTrainType.Boost, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every type leads to the same call, so this only arms the one-second deferred re-check.
        /// </summary>
        public void CheckNotifyTypeState(NotifyType type)
        {
            CheckNotifyItems();
        }

        /// <summary>
        /// Looks up the configured row by the enum's numeric value and returns its Tip text, or an
        /// empty string when no row has that ID.
        /// </summary>
        public string GetNotifyString(NotifyType type)
        {
            DataNotifycenter dataNotifycenter = DataNotifycenterManager.Instance.GetDataByID((int)type);
            if (dataNotifycenter != null)
            {
                return dataNotifycenter.Tip;
            }
            return string.Empty;
        }

        public void ProcessFriendApply()
        {
            //这里只显示，具体操作请点界面上的按钮
            DlgFriendRequest.singleton.SetVisible(true);
        }

        /// <summary>
        /// Only the first pending invite in RoleGuild's list is shown, and nothing happens when the
        /// list is empty. The player and guild names arrive as octets and are decoded into strings
        /// before they are formatted with the inviter's level and the guild's level.
        /// </summary>
        public void ProcessGuildInvite()
        {
            List<PtcG2CRes_GuildInvite> listReq = RoleGuild.Instance.m_InviteGuildList;
            if (listReq.Count > 0)
            {
                string sRole = "", sGuild = "";
                Data.Define.GetStringFromOctets(listReq[0].m_strPlayerName, ref sRole);
                Data.Define.GetStringFromOctets(listReq[0].m_strGuildName, ref sGuild);

                string strIntro1 = string.Format(LocalString.Instance.Get("Guild_MessageBox_Invite_Invitor_Content"),
                    sRole, listReq[0].m_wPlayerLvl);
                string strIntro2 = string.Format(LocalString.Instance.Get("Guild_MessageBox_Invite_Guild_Content"),
                    sGuild, listReq[0].m_btGuildLevel);
                string strIntro3 = string.Format(LocalString.Instance.Get("Guild_MessageBox_Invite_Hint_Content"),
                    sGuild, listReq[0].m_btGuildLevel);

                // The three localized lines are joined with newlines into one message body.
                string strCombined = strIntro1 + "\n" + strIntro2 + "\n" + strIntro3;

                string strButtonYes = LocalString.Instance.Get("Guild_MessageBox_Invite_Confirm");
                string strButtonNo = LocalString.Instance.Get("Guild_MessageBox_Invite_Refuse");
                // The player's answer goes to the RoleGuild.OnAnswerGuildInviteRequest callback;
                // this method only builds and shows the box.
                Dlg_MessageBox.singleton.Show(LocalString.Instance.Get("Guild_MessageBox_Invite_Title"), strCombined,
                    Dlg_MessageBox.MessageBoxType.YesNo, strButtonYes, strButtonNo, "",
                    null, RoleGuild.Instance.OnAnswerGuildInviteRequest); 
            }
        }

        /// <summary>
        /// This and the three list checks below report a notification whenever the matching pending
        /// list has at least one entry.
        /// </summary>
        public bool CheckFriendRecommend()
        {
            return RoleRelation.Instance.GetRecommandPlayerList().Count > 0;
        }

        public bool CheckFriendApply()
        {
            return RoleRelation.Instance.AddFreindReqeusltList.Count > 0;
        }

        public bool CheckTeamApply()
        {
            return Team.Instnace.m_InvateTeamInfo.Count > 0;
        }

        public bool CheckGuildInvite()
        {
            return RoleGuild.Instance.m_InviteGuildList.Count > 0;
        }

        public bool CheckAchievement()
        {
            return Achievement.Instance.ContainCanGet();
        }

        /// <summary>
        /// True only when the power-rank system is open, the brave level is below its maximum, and
        /// current fight power reaches LvUpPower of the loaded power-rank row. A missing row counts
        /// as not ready.
        /// </summary>
        public bool CheckBraveLevel()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.PowerRank))
            {
                return false;
            }

            if (PowerRank.Instance.BraveLevel >= PowerRank.Instance.MaxBraveLevel)
            {
                return false;
            }

            if (PowerRank.Instance.m_DataPowerrank != null && PlayerRole.Instance.FightPower >= PowerRank.Instance.m_DataPowerrank.LvUpPower)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires the arena system to be open and its self info to have been received. Example:
        /// info received at t=200 with 300 seconds of wait left becomes ready from t=500, provided
        /// CountLeft is above zero.
        /// </summary>
        public bool CheckOfflineArena()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.OfflineArena))
            {
                return false;
            }

            if (!OfflineArena.Instance.m_bInfoInitialed)
            {
                return false;
            }

            if (Time.time - OfflineArena.Instance.m_lastRecvTime >= OfflineArena.Instance.m_leftChallengeTime && OfflineArena.Instance.CountLeft > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Money left after keeping back NotifyCenterMoneyDec, floored at zero so the unsigned
        /// subtraction cannot wrap. Example: 1500 held with 800 reserved gives 700, and 500 held
        /// gives 0. Costs are compared against this value, so a reminder appears only when paying
        /// would leave the reserve intact.
        /// </summary>
        private ulong CheckMoney
        {
            get
            { 
                return RoleBag.Instance.Money < (ulong)GameConfig.Instance.NotifyCenterMoneyDec ? 0 : RoleBag.Instance.Money - (ulong)GameConfig.Instance.NotifyCenterMoneyDec; 
            }
        }

        /// <summary>
        /// The same flooring applied to LockedGold against NotifyCenterGoldDec: with 80 reserved,
        /// 50 held gives 0 and 120 held gives 40.
        /// </summary>
        private uint CheckGold
        {
            get 
            {
                return RoleBag.Instance.LockedGold < (uint)GameConfig.Instance.NotifyCenterGoldDec ? 0 : RoleBag.Instance.LockedGold - (uint)GameConfig.Instance.NotifyCenterGoldDec; 
            }
        }

        /// <summary>
        /// Scans worn equipment in slot order and stops at the first piece whose next boost is
        /// affordable, caching that piece for ProcessNotifyType. Pieces already at MaxBoostLevel,
        /// with no EquipItem entry, or without equipment detail are skipped.
        /// </summary>
        public bool CheckEquipIntensify()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.Equip))
            {
                return false;
            }

            for (int i = 0; i < RoleEquip.Instance.RoleEquipParts.Length; ++i)
            {
                CItemData itemdata = RoleEquip.Instance.RoleEquipParts[i];
                if (itemdata != null)
                {
                    EquipItem equipitem = ItemManager.Instance.GetEquip((int)(itemdata.m_oItemBase.m_dwItemID));
                    ItemDetail_Equip equipData = itemdata.m_oItemDetail as ItemDetail_Equip;
                    if (equipitem != null &&
                        equipData != null && 
                        equipData.m_btBoostLvl < RoleEquip.Instance.MaxBoostLevel)
                    {
                        // Costs come from the row for the piece's current boost level, so they are
                        // the price of the next step.
                        DataBoost boostaData = DataBoostManager.Instance.GetDataByBoostLv(equipData.m_btBoostLvl);

                        if (boostaData != null)
                        {
                            // A zero crystal ID or a zero count means this level needs no
                            // crystals; otherwise the bag must hold at least CrystalNums of them.
                            if (boostaData.CrystalID == 0 ||
                                boostaData.CrystalNums == 0 ||
                                RoleBag.Instance.GetItemNum(boostaData.CrystalID) >= boostaData.CrystalNums)
                            {
                                // Pieces of the Horcrux type pay with PK value alongside money,
                                // while other pieces pay with money and gold.
                                if (equipitem.EquipType == (int)EEquipType.WmEquipHorcrux)
                                {
                                    if (CheckMoney >= (ulong)boostaData.BoostMoney &&
                                        RoleBag.Instance.PKValue >= (uint)boostaData.BoostPk)
                                    {
                                        m_EquipForBoost = itemdata;
                                        return true;
                                    }
                                }
                                else
                                {
                                    if (CheckMoney >= (ulong)boostaData.BoostMoney &&
                                       CheckGold >= (uint)boostaData.BoostGold)
                                    {
                                        m_EquipForBoost = itemdata;
                                        return true;
                                    }
                                }
                            }                           
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Works like CheckEquipIntensify but for star levels, with the extra requirement that the
        /// star-up page has been opened; the matching piece is cached in m_EquipForRiseStar.
        /// </summary>
        public bool CheckEquipStarUp()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.Equip))
            {
                return false;
            }

            if (!PageOpen.Instance.IsPageOpened(PageName.EquipStarUp))
            {
                return false;
            }

            for (int i = 0; i < RoleEquip.Instance.RoleEquipParts.Length; ++i)
            {
                CItemData itemdata = RoleEquip.Instance.RoleEquipParts[i];
                if (itemdata != null)
                {
                    EquipItem equipitem = ItemManager.Instance.GetEquip((int)(itemdata.m_oItemBase.m_dwItemID));
                    ItemDetail_Equip equipData = itemdata.m_oItemDetail as ItemDetail_Equip;
                    if (equipitem != null && 
                        equipData != null &&
                        equipData.m_btStarlvl < RoleEquip.Instance.MaxStarupLevel)
                    {
                        DataStarup starupData = DataStarupManager.Instance.GetDataByStarLv(equipData.m_btStarlvl);

                        if (starupData != null)
                        {
                            // A zero item ID or a zero count again means this level needs no star
                            // item.
                            if (starupData.StarItemId == 0 ||
                                starupData.StarItemNums == 0 ||
                                RoleBag.Instance.GetItemNum(starupData.StarItemId) >= starupData.StarItemNums)
                            {
                                if (equipitem.EquipType == (int)EEquipType.WmEquipHorcrux)
                                {
                                    if (CheckMoney >= (ulong)starupData.StarUpMoney &&
                                        RoleBag.Instance.PKValue >= (uint)starupData.StarUpPk)
                                    {
                                        m_EquipForRiseStar = itemdata;
                                        return true;
                                    }
                                }
                                else
                                {
                                    if (CheckMoney >= (ulong)starupData.StarUpMoney &&
                                       CheckGold >= (uint)starupData.StarUpGold)
                                    {
                                        m_EquipForRiseStar = itemdata;
                                        return true;
                                    }
                                }
                            }                          
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Once the equipment system and the gem page are open, this only checks that the bag holds
        /// at least one gem; gem costs are not examined.
        /// </summary>
        public bool CheckGem()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.Equip))
            {
                return false;
            }

            if (!PageOpen.Instance.IsPageOpened(PageName.GemInsert))
            {
                return false;
            }

            List<client.protocol.CItemData> listItemData = RoleBag.Instance.GetItemByType(EItemType.WM_ITEM_TYPE_GEM);
            return listItemData.Count > 0;
        }

        /// <summary>
        /// Walks the fighting pets and returns true for the first pet that is below both the
        /// player's level and the pet maximum and whose level-up costs are covered. The money and
        /// item costs are looked up by the pet's current level.
        /// </summary>
        public bool CheckPetUpgrade()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.Pet))
            {
                return false;
            }

            for (int i = 0; i < RolePetNew.Instance.m_FightPetList.Count; ++i)
            {
                client.protocol.NewClientPetInfo petinfo = RolePetNew.Instance.GetPetInfoById(RolePetNew.Instance.m_FightPetList[i]);
                if (petinfo != null && petinfo.m_btLevel < PlayerRole.Instance.Level && petinfo.m_btLevel < RolePetNew.Instance.MaxLevel)
                {
                    DataPetlevelup dataLevelup = DataPetlevelupManager.Instance.GetDataByLevel(petinfo.m_btLevel);
                    if (CheckMoney >= (ulong)dataLevelup.LevelUpMoney &&
                        RoleBag.Instance.GetItemNum(dataLevelup.LevelUpItemId) >= dataLevelup.LevelUpItemNum)
                
                    {
                        return true;
                    }    
                }         
            }

            return false;
        }

        /// <summary>
        /// True when the pet system and the hunting page are open and at least one hunt remains.
        /// </summary>
        public bool CheckPetHunting()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.Pet))
            {
                return false;
            }

            if (!PageOpen.Instance.IsPageOpened(PageName.PetHunting))
            {
                return false;
            }

            return RolePetNew.Instance.m_LeftHuntCount > 0;
        }

        /// <summary>
        /// Skill groups at level 0 are skipped. A group qualifies when rows exist for both its
        /// current and next level and the next level's money, gold and player-level requirements
        /// are met; a missing next-level row means the group can go no higher.
        /// </summary>
        public bool CheckSkillLevelup()
        {
            if (!SystemOpening.Instance.IsSystemOpen((int)SystemOpening.SystemName.Skill))
            {
                return false;
            }

            for (int i = 0; i < RoleSkill.Instance.m_GroupDataArray.Length; ++i)
            {
                GroupData groupdata = RoleSkill.Instance.m_GroupDataArray[i];

                if (groupdata.m_btlevel != 0)
                {
                    DataLearnskill learnskillattr = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, groupdata.m_btGroupID, groupdata.m_btlevel);
                    // Example: a group at level 3 is judged by the CostMoney, CostGold and
                    // PlayerLv of its level-4 row.
                    DataLearnskill learnskillattrNext = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, groupdata.m_btGroupID, groupdata.m_btlevel+1);
                    if (learnskillattr != null &&
                        learnskillattrNext != null &&
                        CheckMoney >= (ulong)(learnskillattrNext.CostMoney) &&
                        CheckGold >= (uint)(learnskillattrNext.CostGold) &&
                        PlayerRole.Instance.Level >= learnskillattrNext.PlayerLv)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Index i selects both the growth row and the force slot passed to IsDevilForceActive. A
        /// slot qualifies when it is active, within the player's level, not at maximum boost, and
        /// its item cost is covered or absent (zero ID or count), and CheckMoney covers its money
        /// cost.
        /// </summary>
        public bool CheckDevilIntensify()
        {
            if (!PlayerRole.Instance.DevilUnLock)
            {
                return false;
            }

            if (!PageOpen.Instance.IsPageOpened(PageName.DevilIntensify))
            {
                return false;
            }

            for(int i = 0; i < Devil.Instance.DevilGrowthData.Length; ++i)
            {
                DataDevilgrowth dataDevilGrowth = Devil.Instance.DevilGrowthData[i];
                if (dataDevilGrowth != null && Devil.Instance.IsDevilForceActive(i) && dataDevilGrowth.NeedLv <= PlayerRole.Instance.Level)
                {
                    if (!Devil.Instance.IsDevilMaxBoost(dataDevilGrowth)  &&
                        (dataDevilGrowth.CostItemID == 0 ||
                        dataDevilGrowth.CostItemNum == 0 ||
                        RoleBag.Instance.GetItemNum(dataDevilGrowth.CostItemID) >= dataDevilGrowth.CostItemNum))
                    {
                        if (CheckMoney >= (ulong)dataDevilGrowth.CostMoney)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Demon IDs run from 1 to 6, while the force rank is read at index i, one lower. The first
        /// row for an ID supplies UnlockMagicLv, and an ID with no rows or one already active is
        /// skipped. Example: demon 3 is ready once GetDevilForceRank(2) reaches its UnlockMagicLv.
        /// </summary>
        public bool CheckCorpseDemonActive()
        {
            if (!PlayerRole.Instance.DevilUnLock)
            {
                return false;
            }

            for (int i = 0; i < 6; ++i)
            {
                List<DataImp> data = DataImpManager.Instance.GetDataListByID(i + 1);
                if (data.Count > 0 && !RoleCorpseDemon.Instance.IsCorpseDemonActive(i + 1))
                {
                    if (Devil.Instance.GetDevilForceRank(i) >= data[0].UnlockMagicLv)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool CheckCorpseDemonLevelUp()
        {
            if (!PlayerRole.Instance.DevilUnLock)
            {
                return false;
            }

            if (!PageOpen.Instance.IsPageOpened(PageName.CorpseDemon))
            {
                return false;
            }

            // No reminder appears once the level-up challenge count has reached its maximum.
            if (RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeNum >= RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeMax)
            {
                return false;
            }

            for (int i = 0; i < 6; ++i)
            {
                if (!RoleCorpseDemon.Instance.IsCorpseDemonActive(i + 1))
                {
                    continue;
                }

                ClientCorpseDemonInfo corpseDemonInfo = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(i + 1);
                if (corpseDemonInfo != null)
                {
                    DataImp data = DataImpManager.Instance.GetDataByUID(RoleCorpseDemon.Instance.GetCorpseDemonCsvId((int)corpseDemonInfo.m_dwID, corpseDemonInfo.m_dwLevel));
                    if (data != null)
                    {
                        // An active demon counts when a row exists for its next level (a non-zero
                        // ID) or its experience is still below the current row's Exp.
                        if (RoleCorpseDemon.Instance.GetCorpseDemonCsvId((int)corpseDemonInfo.m_dwID, corpseDemonInfo.m_dwLevel + 1) != 0 ||
                            corpseDemonInfo.m_dwExp < data.Exp)
                        {
                            return true;
                        }                       
                    }
                }
            }

            return false;
        }

        public bool CheckActivity()
        {
            return Activity.Instance.CanPlayActivity();
        }

        /// <summary>
        /// Always true, so the task entry shows whenever CheckNotifyType's level and system filter
        /// pass.
        /// </summary>
        public bool CheckTask()
        {
            return true;
        }

        public bool CheckLottery()
        {
            if (RoleLottery.Instance.FreeCD)
            {
                return true;
            }
            return false;
        }

        public bool CheckPlunder()
        {
            return Plunder.Instance.CanGetAward();
        }

        /// <summary>
        /// Checks holy pieces in slot order. A piece qualifies when its boost level is below the
        /// player's level, a row exists for that level, money covers CostMoney, and both item costs
        /// are covered. The first match is cached for ProcessNotifyType.
        /// </summary>
        public bool CheckHolyEquipBoost()
        {
            if (!SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.HolyEquip))
            {
                return false;
            }

            for (int i = 0; i < RoleHolyEquip.Instance.HolyEquipParts.Length; ++i)
            {
                CItemData itemdata = RoleHolyEquip.Instance.HolyEquipParts[i];
                if (itemdata != null)
                {
                    ItemDetail_HolyEquip holyEquipData = itemdata.m_oItemDetail as ItemDetail_HolyEquip;
                    if (holyEquipData != null)
                    {
                        int boostLevel = holyEquipData.m_btBoostLvl;
                        if (boostLevel < PlayerRole.Instance.Level)
                        {
                            DataHolyboost boostData = DataHolyboostManager.Instance.GetDataByBoostLv(boostLevel);

                            if (boostData != null)
                            {
                                if (CheckMoney >= (ulong)boostData.CostMoney)
                                {
                                    // Each item cost is a two-element list holding an item ID and
                                    // then a count, and it is enforced only when both values are
                                    // non-zero. A shortfall moves on to the next piece rather than
                                    // ending the scan: a count of 5 with 3 in the bag skips this
                                    // piece.
                                    if (boostData.CostItem1.Count == 2 && boostData.CostItem1[0] != 0 && boostData.CostItem1[1] != 0 &&
                                        RoleBag.Instance.GetItemNum(boostData.CostItem1[0]) < boostData.CostItem1[1])
                                    {
                                        continue;
                                    }

                                    if (boostData.CostItem2.Count == 2 && boostData.CostItem2[0] != 0 && boostData.CostItem2[1] != 0 &&
                                        RoleBag.Instance.GetItemNum(boostData.CostItem2[0]) < boostData.CostItem2[1])
                                    {
                                        continue;
                                    }

                                    m_HolyEquipForBoost = itemdata;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Keeps the server clock: after a sync, the current server time is the last server timestamp
    /// plus the local real time elapsed since that sync.
    /// </summary>
    sealed class Synchronization
    {
        private static readonly Synchronization m_Instance = new Synchronization();
        /// <summary>
        /// The purpose of the outstanding server-time request. Only one purpose is kept, so a reply
        /// is routed by whichever type was set most recently.
        /// </summary>
        private CheckTimeType m_CheckTimeType;

        Synchronization()
        {

        }
        public static Synchronization Instance
        {
            get
            {
                return m_Instance;
            }
        }
        private bool m_bInitialized = false;
        /// <summary>
        /// Server timestamp in seconds from the last sync, paired with m_fLocalTimeWhenSync, the
        /// realtimeSinceStartup value read when the timestamp was stored.
        /// </summary>
        private uint m_dwServerTime = 0;        

        private float m_fLocalTimeWhenSync = 0.0f;

        public void SendMsgReqServerTime(CheckTimeType type)
        {
            m_CheckTimeType = type;
            PtcC2GReq_ServerTime ptcC2S = new PtcC2GReq_ServerTime();
            Client.Instance.Network.Send(ptcC2S);
        }

        public void SendMsgReqServerTime()
        {
            m_CheckTimeType = default(CheckTimeType);
            PtcC2GReq_ServerTime ptcC2S = new PtcC2GReq_ServerTime();
            Client.Instance.Network.Send(ptcC2S);
        }

        /// <summary>
        /// A TurnTable reply is handed to DlgTurnTable, which is then shown, and the shared clock
        /// is not updated; every other purpose syncs the clock.
        /// </summary>
        public void OnMsgServerResServerTime(PtcG2CRes_ServerTime msg)
        {
            switch(m_CheckTimeType)
            {
                case CheckTimeType.TurnTable:
                    DlgTurnTable.singleton.m_CurrServerTime = msg.m_dwSTime;
                    DlgTurnTable.singleton.SetVisible(true);
                    break;
                default:
                    SyncServerTime(msg.m_dwSTime);
                    break;
            }
        }

        /// <summary>
        /// realtimeSinceStartup is used rather than Time.time, so the measured elapsed time is not
        /// affected by Unity's time scale.
        /// </summary>
        public void SyncServerTime(uint dwTime)
        {
            m_dwServerTime = dwTime;
            m_fLocalTimeWhenSync = Time.realtimeSinceStartup;
            m_bInitialized = true;
        }

        /// <summary>
        /// Before any sync, the value comes from LogicManager.SyncSystemTime scaled by 0.001 and
        /// truncated. After a sync, only the elapsed local time is truncated before it is added:
        /// server time 1000000 stored at realtime 50.0 and read at 62.7 gives 12 + 1000000 =
        /// 1000012.
        /// </summary>
        public UInt32 GetServerTimeInSeconds()
        {
            if (!m_bInitialized)
            {
                return (UInt32)(LogicManager.Instance.SyncSystemTime * 0.001);
            }            
            return ((UInt32)(Time.realtimeSinceStartup - m_fLocalTimeWhenSync) + m_dwServerTime);

        }

        /// <summary>
        /// Treats the seconds as an offset from the Unix epoch in UTC and then converts the result
        /// to the device's local time zone; for example, 86400 is one day after the epoch.
        /// </summary>
        public DateTime GetServerTime()
        {
            DateTime baseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return baseTime.AddSeconds(GetServerTimeInSeconds()).ToLocalTime();
        }
    }
}
