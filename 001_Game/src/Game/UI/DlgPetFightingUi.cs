/*
 * Drives the pet battle team panel. Each refresh reads five slots, either from the player's own
 * fight list or from another player's pet data. It fills icons, names, levels, skill icons,
 * quality frames and star rows, and shows lock, price or level-requirement text for slots two to
 * five. m_bMyPet selects the data source and gates all editing. ShowMyPet and ShowOtherPet set it
 * and m_OtherPetInfo before making the panel visible, and OnShow then runs RefreshPetList.
 * Clicking a slot opens the pet picker for an open slot or offers a gold unlock, and the one-key
 * button sends a fight list sorted by fight power.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


using Game.UI;
using Game.UI.UICommon;
using GameFramework;
using Game.Logic;

namespace Game.UI
{
    /// <summary>
    /// Slot positions are 1-based in clicks, unlock requests and IsPosOpen, and 0-based in the
    /// refresh loops and in GetPetInfoByIndex.
    /// </summary>
    public class DlgPetFightingUi : DlgBase<DlgPetFightingUi, DlgPetFightingUiBehaviour>
    {
        #region override method
        public override string fileName
        {
            get
            {
                return "DlgPetFightingUi.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Each slot button is bound to a fixed 1-based position through OnClickFightNumber1 to 5,
        /// plus the close and one-key fill buttons.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Fighting_Number1.RegisterClickEventHandler(this.OnClickFightNumber1);
            uiBehaviour.m_Fighting_Number2.RegisterClickEventHandler(this.OnClickFightNumber2);
            uiBehaviour.m_Fighting_Number3.RegisterClickEventHandler(this.OnClickFightNumber3);
            uiBehaviour.m_Fighting_Number4.RegisterClickEventHandler(this.OnClickFightNumber4);
            uiBehaviour.m_Fighting_Number5.RegisterClickEventHandler(this.OnClickFightNumber5);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(this.OnClickButtonClose);
            uiBehaviour.m_Button_yijian.RegisterClickEventHandler(this.OnClickOneKeyFight);
        }

        /// <summary>
        /// The one-key button is hidden when viewing another player's pets, because those slots
        /// can't be edited from this panel.
        /// </summary>
        protected override void OnShow()
        {
            this.RefreshPetList();
            uiBehaviour.m_Button_yijian.gameObject.SetActive(m_bMyPet);
            uiBehaviour.m_Label_Explan.SetText(LocalString.Instance.Get("PetNew_PetFight_Description"));
        }
        #endregion

        #region memeber
        /// <summary>
        /// True while the panel shows the local player's team. False switches every slot read to
        /// m_OtherPetInfo and turns off slot clicks and lock hints.
        /// </summary>
        public bool m_bMyPet = true;
        /// <summary>
        /// Holds another player's pet list for the read-only view. GetPetInfoByIndex dereferences
        /// it whenever m_bMyPet is false, and it is cleared on close.
        /// </summary>
        public client.protocol.PtcG2CRes_NewPetOtherPetInfo m_OtherPetInfo = null;
        /// <summary>
        /// Last clicked slot (1-based), kept so PetPosUnlockHandler knows which position to unlock
        /// once the confirm box returns.
        /// </summary>
        private int m_iPos = 0;

        /// <summary>
        /// Updates the lock widgets of positions two to five; position one has no lock widgets
        /// here. Returns early unless the panel is visible and prepared.
        /// </summary>
        public void RefreshLockInfo()
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }

            // The three arrays are parallel: index i belongs to position i + 2, so index 0 is
            // position 2 and index 3 is position 5.
            IXUILabel[] lock_lable_array = { uiBehaviour.m_Label_UnlockLV, uiBehaviour.m_Label_Unlock20, uiBehaviour.m_Label_Unlock30, uiBehaviour.m_Label_Unlock50 };
            IXUILabel[] money_label_array = { uiBehaviour.m_Label_UnlockLV_Money, uiBehaviour.m_Label_Unlock30_Money, uiBehaviour.m_Label_Unlock40_Money, uiBehaviour.m_Label_Unlock50_Money };
            IXUISprite[] money_sprite_array = { uiBehaviour.m_Sprite_UnlockLV, uiBehaviour.m_Sprite_Unlock30, uiBehaviour.m_Sprite_Unlock40, uiBehaviour.m_Sprite_Unlock50 };
            for (int i = 0; i < 4; i++)
            {
                if (m_bMyPet)
                {
                    int iPos = i + 2;
                    // An open position hides all three of its lock widgets.
                    if (RolePetNew.Instance.IsPosOpen(iPos))
                    {
                        lock_lable_array[i].gameObject.SetActive(false);
                        money_label_array[i].gameObject.SetActive(false);
                        money_sprite_array[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        // A locked position shows a gold price (label plus currency sprite) when
                        // CostGold is above zero, and the level requirement text otherwise. With
                        // no team data for the position, its widgets keep their previous state.
                        DataPetteam pet_team = DataPetteamManager.Instance.GetDataByPetOrder(iPos);
                        if (pet_team != null)
                        {
                            if (pet_team.CostGold > 0)
                            {
#pragma warning disable 618
                                money_label_array[i].gameObject.SetActive(true);
#pragma warning disable 618
                                money_sprite_array[i].gameObject.SetActive(true);
#pragma warning disable 618
                                lock_lable_array[i].gameObject.SetActive(false);
                                money_label_array[i].SetText(pet_team.CostGold.ToString());
                            }
                            else
                            {
#pragma warning disable 618
                                money_label_array[i].gameObject.SetActive(false);
#pragma warning disable 618
                                money_sprite_array[i].gameObject.SetActive(false);
#pragma warning disable 618
                                lock_lable_array[i].gameObject.SetActive(true);
                                lock_lable_array[i].SetText(string.Format(LocalString.Instance.Get("PetNew_Unlock_Info"), pet_team.NeedLevel));
                            }
                        }
                    }
                }
                else
                {
#pragma warning disable 618
                    // Another player's team shows no lock hints at all.
                    lock_lable_array[i].gameObject.SetActive(false);
#pragma warning disable 618
                    money_label_array[i].gameObject.SetActive(false);
#pragma warning disable 618
                    money_sprite_array[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Redraws all five slots. Lock widgets are refreshed first. Each slot then shows either
        /// its pet or a placeholder, and its star row is set.
        /// </summary>
        public void RefreshPetList()
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }

            RefreshLockInfo();

            IXUIPicture[] icon_array = {uiBehaviour.m_Text_Icon_N1, uiBehaviour.m_Text_Icon_N2, uiBehaviour.m_Text_Icon_N3, uiBehaviour.m_Text_Icon_N4, uiBehaviour.m_Text_Icon_N5};
            IXUIPicture[] skill_array = {uiBehaviour.m_Texture_Skill01, uiBehaviour.m_Texture_Skill02, uiBehaviour.m_Texture_Skill03, uiBehaviour.m_Texture_Skill04, uiBehaviour.m_Texture_Skill05};
            IXUILabel[] name_label_array = {uiBehaviour.m_Label_Leader_Name, uiBehaviour.m_Label_Name01, uiBehaviour.m_Label_Name02, uiBehaviour.m_Label_Name03, uiBehaviour.m_Label_Name04};
            IXUILabel[] level_label_array = {uiBehaviour.m_Label_LV1, uiBehaviour.m_Label_LV2, uiBehaviour.m_Label_LV3, uiBehaviour.m_Label_LV4, uiBehaviour.m_Label_LV5};
            IXUISprite[] frame_array = { uiBehaviour.m_Sprite_Frame1, uiBehaviour.m_Sprite_Frame2, uiBehaviour.m_Sprite_Frame3, uiBehaviour.m_Sprite_Frame4, uiBehaviour.m_Sprite_Frame5 };
            IXUISprite[] level_xu_array = { uiBehaviour.m_Sprite_LV1, uiBehaviour.m_Sprite_LV2, uiBehaviour.m_Sprite_LV3, uiBehaviour.m_Sprite_LV4, uiBehaviour.m_Sprite_LV5 };
            for (int i = 0; i < 5; i++)
            {
                // Null means an empty slot, for either data source.
                client.protocol.NewClientPetInfo pet_info = GetPetInfoByIndex(i);
                if (pet_info != null)
                {
                    // If the pet table has no row for this ID, the icon, name, level and skill
                    // icon keep their old values. The quality frame and level background are still
                    // set below.
                    DataPet data = DataPetManager.Instance.GetDataByID((int)(pet_info.m_dwPetID));
                    if (data != null)
                    {
                        icon_array[i].SetTexture(data.PetIcon);
                        name_label_array[i].SetText(RolePetNew.Instance.GetPetNameByInfo(pet_info));
                        level_label_array[i].SetText("Lv " + pet_info.m_btLevel);

#pragma warning disable 618
                        // The skill icon is made visible before its texture lookup, so a missing
                        // quality row or skill leaves the previous texture showing.
                        skill_array[i].gameObject.SetActive(true);
                        DataPetquality data_pet_quality = DataPetqualityManager.Instance.GetDataByQuality(pet_info.m_btQuality);
                        if (data_pet_quality != null)
                        {
                            // The skill level is taken from the pet's quality row, not from the
                            // pet itself.
                            Skill skill = SkillManager.Instance.GetSkill(data.SkillId, data_pet_quality.SkillLevel);
                            if (skill != null)
                            {
                                skill_array[i].SetTexture(skill.Data.IconFile);
                            }                          
                        }
                    }
                    frame_array[i].SetSprite(Function.GetQualitySprite(RolePetNew.Instance.GetPetQuality(pet_info.m_btQuality)));
#pragma warning disable 618
                    level_xu_array[i].gameObject.SetActive(true);
                }
                else
                {
#pragma warning disable 618
                    skill_array[i].gameObject.SetActive(false);
                    name_label_array[i].SetText(string.Empty);
                    level_label_array[i].SetText(string.Empty);
                    // Empty slots show the add placeholder texture inside a white quality frame.
                    icon_array[i].SetTexture("texture/t_add03.bundle");
                    frame_array[i].SetSprite(Function.GetQualitySprite((int)GameDefine_Globe.QUALITY_TYPE.QT_WHITE));
#pragma warning disable 618
                    level_xu_array[i].gameObject.SetActive(false);
                }

                //设置星级
                switch (i)
                {
                    // Each star row has five sprites, and sprite k gets the filled look when k <
                    // m_btStar. A pet with m_btStar 3 passes true for sprites 0 to 2 and false for
                    // 3 and 4. The whole row is hidden for an empty slot.
                    case 0:
#pragma warning disable 618
                        uiBehaviour.m_Sprite_L_Star01.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite_L_Star02.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite_L_Star03.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite_L_Star04.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite_L_Star05.gameObject.SetActive(pet_info != null);
                        if (pet_info != null)
                        {
                            uiBehaviour.m_Sprite_L_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(0 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite_L_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(1 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite_L_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(2 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite_L_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(3 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite_L_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(4 < pet_info.m_btStar));
                        }
                        break;
                    case 1:
#pragma warning disable 618
                        uiBehaviour.m_Sprite1_Star01.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite1_Star02.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite1_Star03.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite1_Star04.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite1_Star05.gameObject.SetActive(pet_info != null);
                        if (pet_info != null)
                        {
                            uiBehaviour.m_Sprite1_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(0 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite1_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(1 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite1_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(2 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite1_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(3 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite1_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(4 < pet_info.m_btStar));
                        }
                        break;
                    case 2:
#pragma warning disable 618
                        uiBehaviour.m_Sprite2_Star01.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite2_Star02.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite2_Star03.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite2_Star04.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite2_Star05.gameObject.SetActive(pet_info != null);
                        if (pet_info != null)
                        {
                            uiBehaviour.m_Sprite2_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(0 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite2_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(1 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite2_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(2 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite2_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(3 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite2_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(4 < pet_info.m_btStar));
                        }
                        break;
                    case 3:
#pragma warning disable 618
                        uiBehaviour.m_Sprite3_Star01.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite3_Star02.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite3_Star03.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite3_Star04.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite3_Star05.gameObject.SetActive(pet_info != null);
                        if (pet_info != null)
                        {
                            uiBehaviour.m_Sprite3_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(0 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite3_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(1 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite3_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(2 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite3_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(3 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite3_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(4 < pet_info.m_btStar));
                        }
                        break;
                    // Covers index 4, the last slot.
                    default:
#pragma warning disable 618
                        uiBehaviour.m_Sprite4_Star01.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite4_Star02.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite4_Star03.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite4_Star04.gameObject.SetActive(pet_info != null);
#pragma warning disable 618
                        uiBehaviour.m_Sprite4_Star05.gameObject.SetActive(pet_info != null);
                        if (pet_info != null)
                        {
                            uiBehaviour.m_Sprite4_Star01.SetSprite(RolePetNew.Instance.GetStarSprite(0 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite4_Star02.SetSprite(RolePetNew.Instance.GetStarSprite(1 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite4_Star03.SetSprite(RolePetNew.Instance.GetStarSprite(2 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite4_Star04.SetSprite(RolePetNew.Instance.GetStarSprite(3 < pet_info.m_btStar));
                            uiBehaviour.m_Sprite4_Star05.SetSprite(RolePetNew.Instance.GetStarSprite(4 < pet_info.m_btStar));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the unlock text for a 1-based position only while the player's level is below
        /// NeedLevel. It returns empty when there is no team data or the level is reached. With
        /// NeedLevel 30, level 25 gives the text and level 30 gives an empty string.
        /// </summary>
        public string GetLockInfo(int order)
        {
            DataPetteam data = DataPetteamManager.Instance.GetDataByPetOrder(order);
            if (data != null && PlayerRole.Instance.Level < data.NeedLevel)
            {
                return string.Format(LocalString.Instance.Get("PetNew_Unlock_Info"), data.NeedLevel);
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps a 0-based slot index to pet data. Returns null for an empty or out-of-range slot.
        /// </summary>
        public client.protocol.NewClientPetInfo GetPetInfoByIndex(int index)
        {
            if (m_bMyPet)
            {
                // The own fight list stores pet IDs, with 0 marking an empty slot, and the full
                // info is looked up by ID.
                if (index < RolePetNew.Instance.m_FightPetList.Count && RolePetNew.Instance.m_FightPetList[index] != 0)
                {
                    return RolePetNew.Instance.GetPetInfoById(RolePetNew.Instance.m_FightPetList[index]);
                }
            }
            else
            {
                // The other player's message carries full pet entries, and an entry whose ID is 0
                // counts as empty.
                if (m_OtherPetInfo.m_oVecPetList.Count > index && m_OtherPetInfo.m_oVecPetList[index].m_dwPetID != 0)
                {
                    return m_OtherPetInfo.m_oVecPetList[index];
                }
            }

            return null;
        }

        public bool OnClickFightNumber1(IXUIButton iXUIButton)
        {
            OnClickPos(1);
            return true;
        }

        public bool OnClickFightNumber2(IXUIButton iXUIButton)
        {
            OnClickPos(2);
            return true;
        }

        public bool OnClickFightNumber3(IXUIButton iXUIButton)
        {
            OnClickPos(3);
            return true;
        }

        public bool OnClickFightNumber4(IXUIButton iXUIButton)
        {
            OnClickPos(4);
            return true;
        }

        public bool OnClickFightNumber5(IXUIButton iXUIButton)
        {
            OnClickPos(5);
            return true;
        }

        /// <summary>
        /// Does nothing for another player's team. An open slot opens the picker with the 0-based
        /// index. A locked slot with a gold cost asks for confirmation; otherwise a floating
        /// message gives the required level.
        /// </summary>
        public void OnClickPos(int pos)
        {
            // 显示宠物选择对话框
            if (m_bMyPet)
            {
                // Stored before branching so the confirm callback can read it later.
                m_iPos = pos;
                if (RolePetNew.Instance.IsPosOpen(pos))
                {
                    DlgPetBattle bt = DlgBase<DlgPetBattle, DlgPetBattleBehaviour>.singleton;
                    bt.ShowInfo(pos - 1);
                }
                else
                {
                    DataPetteam pet_team = DataPetteamManager.Instance.GetDataByPetOrder(pos);
                    if (pet_team != null)
                    {
                        if (pet_team.CostGold > 0)
                        {
                            DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(
                                string.Format(LocalString.Instance.Get("PetNew_PosUnlock_Confirm"), pet_team.CostGold),
                                PetPosUnlockHandler);
                        }
                        else
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.
                                AddSystemInfo(string.Format(LocalString.Instance.Get("PetNew_PosUnlock_LevelLimitInfo"),
                                pet_team.NeedLevel));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Confirm-box callback: on OK it sends the unlock request for m_iPos, the most recently
        /// clicked slot. The panel itself is not changed here.
        /// </summary>
        public void PetPosUnlockHandler(bool bOK)
        {
            if (bOK)
            {
                RolePetNew.Instance.SendMsgReqUnlockPetPos(m_iPos);
            }
        }

        /// <summary>
        /// Drops the other player's data on close; the next ShowOtherPet supplies new data.
        /// </summary>
        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            m_OtherPetInfo = null;
            return true;
        }

        /// <summary>
        /// Builds a five-entry list of pet IDs in position order and sends it as the new fight
        /// list. Does nothing when the player owns no pets.
        /// </summary>
        public bool OnClickOneKeyFight(IXUIButton iXUIButton)
        {
            if (RolePetNew.Instance.m_PetInfoList.Count == 0)
            {
                return true;
            }
            // Works on a copy, so sorting never reorders RolePetNew's own list.
            List<client.protocol.NewClientPetInfo> FightPetList =
                new List<client.protocol.NewClientPetInfo>(RolePetNew.Instance.m_PetInfoList.ToArray());
            // 按宠物战力排序
            FightPetList.Sort(this.SortPetInfoByFightPower);
            // 设置到出战列表
            List<uint> petArray = new List<uint>();
            int current = 0;
            // Open positions take the strongest remaining pets in order. Locked positions, and
            // open ones beyond the pet count, get 0. With powers 900, 700 and 500 and positions 1
            // to 4 open, the result is [id900, id700, id500, 0, 0].
            for (int i = 0; i < 5; i++)
            {
                if (RolePetNew.Instance.IsPosOpen(i + 1))
                {
                    if (FightPetList.Count > current)
                    {
                        petArray.Add(FightPetList[current].m_dwPetID);
                        current++;
                    }
                    else
                    {
                        petArray.Add(0); // 没有宠物可填
                    }
                }
                else
                {
                    petArray.Add(0); // 弄个空位发过去
                }
            }

            RolePetNew.Instance.SendMsgReqPetFightList(petArray);

            return true;
        }

        /// <summary>
        /// Comparison for List.Sort that orders by descending fight power. Equal powers return 0,
        /// and List.Sort does not keep their original order.
        /// </summary>
        public int SortPetInfoByFightPower(client.protocol.NewClientPetInfo petInfo1, client.protocol.NewClientPetInfo petInfo2)
        {
            int power1 = RolePetNew.Instance.GetPetFightPower(petInfo1);
            int power2 = RolePetNew.Instance.GetPetFightPower(petInfo2);
            if (power1 > power2)
            {
                return -1;
            }
            else if(power1 < power2)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Switches to the own team before showing, because the refresh on show reads m_bMyPet.
        /// </summary>
        public void ShowMyPet()
        {
            m_bMyPet = true;
            SetVisible(true);
        }

        /// <summary>
        /// Sets the read-only mode and data before showing, since RefreshPetList reads both. Also
        /// hides the friend search panel if it is open.
        /// </summary>
        public void ShowOtherPet(client.protocol.PtcG2CRes_NewPetOtherPetInfo msg)
        {
            m_bMyPet = false;

            m_OtherPetInfo = msg;

            if (DlgBase<DlgFriendSearch, DlgFriendSearchBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgFriendSearch, DlgFriendSearchBehaviour>.singleton.SetVisible(false);
            }

            SetVisible(true);
        }
        #endregion
    }
}
