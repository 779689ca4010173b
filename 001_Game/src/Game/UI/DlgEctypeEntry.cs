/*
 * Shows the entry dialog for one stage and runs its enter and sweep requests. Init caches the
 * middle crystal sprite's position, and Reset loads the experience row for the player's current
 * level. Each show or difficulty click ends in RefreshImplement. It rebuilds the widgets from
 * EctypeData and from the chapter, selected level and difficulty held on the DlgEctypeWorld
 * singleton. EctypeData is read here but never assigned, so whoever opens the dialog must set it.
 * The difficulty handlers write the chosen stage ID into the shared Local and Ectype singletons
 * before refreshing. The enter and sweep handlers run checks that each stop at the first failure,
 * then prime any follow-up dialog and send one server request.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI;
using Game.Common;
using Game.Data;
using Game.UI.UICommon;
using Game.Logic;
using Game.Net;
using Game.Logic.EV;
using client.protocol;
using Game.Logic.NetEvent;

namespace Game.UI
{
    /// <summary>
    /// Widgets are reached through uiBehaviour, the DlgEctypeEntryBehaviour paired with this dialog
    /// by the generic base, and other dialogs are driven through their DlgBase singletons.
    /// </summary>
    public class DlgEctypeEntry : DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>
    {
        /// <summary>
        /// Override of the base class's layout name; the returned resource name is fixed.
        /// </summary>
        public override string fileName
        {
            get 
            {
                return "DlgEctypeEntry.UI";
            }
        }

        //副本表格数据
        public DataEctype EctypeData { get; set; }
        //扫荡次数
        public uint SweepNum { get; set; }
        //诸神之战开启
        public bool NightmareOpen { get; set; }

        /// <summary>
        /// World position of m_Sprite_2, captured once in Init. The crystal row moves m_Sprite_1
        /// and m_Sprite_3 relative to it and never moves m_Sprite_2, so the anchor stays the same
        /// across refreshes.
        /// </summary>
        private Vector3 SPosition;
        /// <summary>
        /// Experience row for the player's level when Reset last ran, or null if no row was found.
        /// RefreshImplement uses it to replace the shown experience reward on higher modes.
        /// </summary>
        private DataLeveladdexp LevelExpData = null;
        
        public override void Init()
        {
            // Taken before Reset and before any refresh, while m_Sprite_2 still sits at its layout
            // position.
            SPosition = uiBehaviour.m_Sprite_2.gameObject.transform.position;
            Reset();
        }

        public override void Reset()
        {
            // Clears the sweep count left by an earlier sweep.
            SweepNum = 0;

            // The lookup uses the level at Reset time. A refresh alone does not reload it, so the
            // experience figures follow the level as of the last Reset.
            LevelExpData = DataLeveladdexpManager.Instance.GetDataByLevel(PlayerRole.Instance.Level);
        }

        /// <summary>
        /// Each handler registered here returns true in every path, including the paths that stop
        /// early with a message.
        /// </summary>
        public override void RegisterEvent()
        {
            //关闭按钮
            uiBehaviour.m_Button_Return.RegisterClickEventHandler(OnButtonCloseClick);
            //进入按钮
            uiBehaviour.m_Button_Into.RegisterClickEventHandler(OnButtonIntoClick);
            //扫荡一次按钮
            uiBehaviour.m_Button_OneSweep.RegisterClickEventHandler(OnButtonOneSweepClick);
            //扫荡十次按钮
            uiBehaviour.m_Button_TenSweep.RegisterClickEventHandler(OnButtonTenSweepClick);
            //奖励物品列表
            uiBehaviour.m_List_AwardItem.RegisterListOnClickEventHandler(OnClickAwardList);
            //难度_Checkbox
            uiBehaviour.m_Checkbox_Common.RegisterOnClickEventHandler(OnCheckboxCommonClick);
            //难度_Checkbox
            uiBehaviour.m_Checkbox_Elite.RegisterOnClickEventHandler(OnCheckboxEliteClick);
            //难度_Checkbox
            uiBehaviour.m_Checkbox_Master.RegisterOnClickEventHandler(OnCheckboxMasterClick);
            //难度_Checkbox
            uiBehaviour.m_Checkbox_Nightmare.RegisterOnClickEventHandler(OnCheckboxNightmareClick);
        }

        /// <summary>
        /// Every show rebuilds the dialog from current state rather than reusing what the last
        /// display set.
        /// </summary>
        protected override void OnShow()
        {
            Refresh();
        }
        
        /// <summary>
        /// Sections run in a fixed order: checkbox state, text, entry count, power, cost, tier
        /// visibility, task markers, locks, tier stars, crystals, sweep controls, fatigue, team
        /// tip, rewards, double-reward tip. Later sections override earlier ones on shared widgets.
        /// For example, the nightmare checks hide crystals and sweep controls that the star checks
        /// just showed, and the SSS section may hide the SSS label set visible before it.
        /// </summary>
        protected override void RefreshImplement()
        {
            // True when the current chapter has at least one nightmare stage row. This decides
            // whether the nightmare tier exists at all, while NightmareOpen records that the
            // player picked it.
            bool haveNightmare = (DataEctypeManager.Instance.GetDataListByNightmareChapter(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter).Count > 0);
            // A picked nightmare tier overrides EctypeData.Mode, so all three normal checkboxes
            // are cleared even though Mode still holds 1, 2 or 3.
            if (haveNightmare && NightmareOpen)
            {
                uiBehaviour.m_Checkbox_Nightmare.bChecked = true;
                uiBehaviour.m_Checkbox_Common.bChecked = false;
                uiBehaviour.m_Checkbox_Elite.bChecked = false;
                uiBehaviour.m_Checkbox_Master.bChecked = false;
            }
            else
            {
                //难度CheckBox
                uiBehaviour.m_Checkbox_Common.bChecked = (EctypeData.Mode == 1);
                // Mode is 1-based here (1, 2, 3 map to the common, elite and master boxes). The
                // tier list, lock and star lookups below use 0-based tiers 0, 1 and 2.
                uiBehaviour.m_Checkbox_Elite.bChecked = (EctypeData.Mode == 2);
                uiBehaviour.m_Checkbox_Master.bChecked = (EctypeData.Mode == 3);
                uiBehaviour.m_Checkbox_Nightmare.bChecked = false;
            }
            

            //大标题
            uiBehaviour.m_Label_MainTitle.SetText(EctypeData.Name);
            //Content
            uiBehaviour.m_Label_Content.SetText(EctypeData.Introduction);
            //进入时间
            int TIMECOUNT_1 = 0;
            // -1 serves as a marker: if GetEctypeLevelTime leaves TIMECOUNT_2 at -1, entries are
            // treated as unlimited here and in both sweep handlers.
            int TIMECOUNT_2 = -1;
            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelTime(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter, ref TIMECOUNT_1, ref TIMECOUNT_2);
            if (TIMECOUNT_2 == -1)
            {
                uiBehaviour.m_Label_Time.SetText(LocalString.Instance.Get("LocalName_Ectype_EntryTimeNoLimit"));
            }
            else
            {
                // The first argument is the difference and the second the maximum; with
                // TIMECOUNT_1 = 3 and TIMECOUNT_2 = 5 the text receives 2 and 5.
                uiBehaviour.m_Label_Time.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_EntryTime"), TIMECOUNT_2 - TIMECOUNT_1, TIMECOUNT_2));
            }
            //进入战斗力
            if (PlayerRole.Instance.FightPower < EctypeData.RecommendedPower)
            {
                // Only the text key changes when the player's FightPower is below
                // RecommendedPower; the formatted number is the same in both branches.
                uiBehaviour.m_Label_Recommend.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_EntryRecommendedPowerRed"), EctypeData.RecommendedPower));
            }
            else
            {
                uiBehaviour.m_Label_Recommend.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_EntryRecommendedPower"), EctypeData.RecommendedPower));
            }
            //进入材料
            if (EctypeData.CostItemID == 0 || EctypeData.CostItemNum == 0)
            {
                // A zero item ID or a zero count hides the cost line, so either field alone can
                // switch the cost off.
                uiBehaviour.m_Label_NeedItem.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Label_NeedItem.SetVisible(true);
                Item item = ItemManager.Instance.GetItem(EctypeData.CostItemID);
                if (item != null)
                {
                    uiBehaviour.m_Label_NeedItem.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_EntryNeedItem"), item.Base.ItemName, EctypeData.CostItemNum));
                }
            }
            //创建难度CheckBox;
            List<int> Difficultys = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelDifficulty(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter, DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
            // Difficultys holds the 0-based tiers that exist for the selected level. A box hidden
            // here may still have been set checked above.
            uiBehaviour.m_Checkbox_Common.SetVisible(Difficultys.Contains(0));
            uiBehaviour.m_Checkbox_Elite.SetVisible(Difficultys.Contains(1));
            uiBehaviour.m_Checkbox_Master.SetVisible(Difficultys.Contains(2));
            // Nightmare visibility depends only on the chapter having nightmare rows, not on the
            // selected level.
            uiBehaviour.m_Checkbox_Nightmare.SetVisible(haveNightmare);

            //任务副本标志
            if (Ectype.Instance.m_SignChapterID == DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter
                && Ectype.Instance.m_SignLevelID - 1 == DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel) 
            {
                // m_SignLevelID is compared after subtracting 1 because m_SelectedLevel counts
                // from 0. The marker then follows the 1-based mode in m_SignModeID: 1, 2 and 3
                // light Task01, Task02 and Task03.
                if (Ectype.Instance.m_SignModeID == 1)
                {
                    uiBehaviour.m_Sprite_Task01.SetVisible(true);
                    uiBehaviour.m_Sprite_Task02.SetVisible(false);
                    uiBehaviour.m_Sprite_Task03.SetVisible(false);
                }
                else if (Ectype.Instance.m_SignModeID == 2)
                {
                    uiBehaviour.m_Sprite_Task02.SetVisible(true);
                    uiBehaviour.m_Sprite_Task01.SetVisible(false);
                    uiBehaviour.m_Sprite_Task03.SetVisible(false);
                }
                else if (Ectype.Instance.m_SignModeID == 3)
                {
                    uiBehaviour.m_Sprite_Task03.SetVisible(true);
                    uiBehaviour.m_Sprite_Task01.SetVisible(false);
                    uiBehaviour.m_Sprite_Task02.SetVisible(false);
                }
            }
            else
            {
                // Any other chapter or level hides all three task markers.
                uiBehaviour.m_Sprite_Task01.SetVisible(false);
                uiBehaviour.m_Sprite_Task02.SetVisible(false);
                uiBehaviour.m_Sprite_Task03.SetVisible(false);
            }

            //精英关卡星级
            if (!DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelUnlock(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                            1,
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel))
            {
                // While the elite tier is locked, its star group is hidden and the nightmare box
                // is disabled. The elite lock sprite shows only if the tier exists for this level,
                // and the nightmare lock shows only if the chapter has nightmare stages.
                uiBehaviour.m_Checkbox_Elite.SetEnable(false);
                uiBehaviour.m_Sprite_Lock_1.SetVisible(Difficultys.Contains(1));
                uiBehaviour.m_Group_Star_2.SetVisible(false);

                uiBehaviour.m_Checkbox_Nightmare.SetEnable(false);
                uiBehaviour.m_Sprite_Lock_3.SetVisible(haveNightmare);

            }
            else
            {
                // Unlocking elite leaves the nightmare box alone; the master block below always
                // decides the nightmare box last.
                uiBehaviour.m_Checkbox_Elite.SetEnable(true);
                uiBehaviour.m_Sprite_Lock_1.SetVisible(false);
                uiBehaviour.m_Group_Star_2.SetVisible(true);
            }

            //大师关卡星级
            if (!DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelUnlock(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                            2,
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel))
            {
                // A locked master tier disables nightmare, just as a locked elite tier does. Since
                // this block runs second, its result replaces whatever the elite block set for
                // nightmare.
                uiBehaviour.m_Checkbox_Master.SetEnable(false);
                uiBehaviour.m_Sprite_Lock_2.SetVisible(Difficultys.Contains(2));
                uiBehaviour.m_Group_Star_3.SetVisible(false);

                uiBehaviour.m_Checkbox_Nightmare.SetEnable(false);
                uiBehaviour.m_Sprite_Lock_3.SetVisible(haveNightmare);
            }
            else
            {
                // Master is unlocked, so nightmare now depends on master progress alone, even if
                // the elite block disabled it just before.
                uiBehaviour.m_Checkbox_Master.SetEnable(true);
                uiBehaviour.m_Sprite_Lock_2.SetVisible(false);
                uiBehaviour.m_Group_Star_3.SetVisible(true);
                uiBehaviour.m_Sprite_Lock_3.SetVisible(false);

                // Star count on the master tier (tier 2) for the selected level; nightmare opens
                // only when this is above zero.
                uint crystalSWStar = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelStar(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                                            2,
                                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);

                if (crystalSWStar > 0)
                {
                    uiBehaviour.m_Checkbox_Nightmare.SetEnable(true);
                    uiBehaviour.m_Sprite_Lock_3.SetVisible(false);
                }
                else
                {
                    uiBehaviour.m_Checkbox_Nightmare.SetEnable(false);
                    uiBehaviour.m_Sprite_Lock_3.SetVisible(haveNightmare);
                }
            }

            // All three tier star markers start hidden, so a tier missing from Difficultys keeps
            // its marker hidden.
            uiBehaviour.m_Sprite_Star_1.SetVisible(false);
            uiBehaviour.m_Sprite_Star_2.SetVisible(false);
            uiBehaviour.m_Sprite_Star_3.SetVisible(false);
            for (int ind1 = 0; ind1 < Difficultys.Count; ind1++)
            {
                // Any non-zero star count on a tier lights that tier's single marker. The tier
                // value is matched explicitly, so values other than 0, 1 and 2 in the list are
                // ignored.
                uint Star = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelStar(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                                    Difficultys[ind1],
                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
                if (Difficultys[ind1] == 0)
                {
                    uiBehaviour.m_Sprite_Star_1.SetVisible(Star != 0);
                    continue;
                }
                if (Difficultys[ind1] == 1)
                {
                    uiBehaviour.m_Sprite_Star_2.SetVisible(Star != 0);
                    continue;
                }
                if (Difficultys[ind1] == 2)
                {
                    uiBehaviour.m_Sprite_Star_3.SetVisible(Star != 0);
                    continue;
                }
            }

            //副本通关信息
            uint crystalPWStar = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelStar(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty,
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
            // crystalPWStar is the star count on the currently selected tier (m_EctypeDifficulty).
            // It drives the crystals, the sweep ticks and buttons, and the first-clear and SSS
            // labels. Three stars show all crystals at SPosition.x - 0.07, the middle and + 0.07.
            // The z of sprites 1 and 3 is copied from m_Sprite_2's current z.
            if (crystalPWStar == 3)
            {
                uiBehaviour.m_Sprite_Base.SetVisible(true);
                uiBehaviour.m_Sprite_1.SetVisible(true);
                uiBehaviour.m_Sprite_2.SetVisible(true);
                uiBehaviour.m_Sprite_3.SetVisible(true);
                //设置UIsprite_2位置
                uiBehaviour.m_Sprite_1.gameObject.transform.position = new Vector3(SPosition.x - 0.07f, SPosition.y, uiBehaviour.m_Sprite_2.gameObject.transform.position.z);
                uiBehaviour.m_Sprite_3.gameObject.transform.position = new Vector3(SPosition.x + 0.07f, SPosition.y, uiBehaviour.m_Sprite_2.gameObject.transform.position.z);
            }
            else if (crystalPWStar == 2)
            {
                // With two stars the middle crystal is hidden and the outer two move in to ±0.035,
                // so the pair stays centered on SPosition.
                uiBehaviour.m_Sprite_Base.SetVisible(true);
                uiBehaviour.m_Sprite_1.SetVisible(true);
                uiBehaviour.m_Sprite_2.SetVisible(false);
                uiBehaviour.m_Sprite_3.SetVisible(true);
                //设置UIsprite_2位置
                uiBehaviour.m_Sprite_1.gameObject.transform.position = new Vector3(SPosition.x - 0.035f, SPosition.y, uiBehaviour.m_Sprite_2.gameObject.transform.position.z);
                uiBehaviour.m_Sprite_3.gameObject.transform.position = new Vector3(SPosition.x + 0.035f, SPosition.y, uiBehaviour.m_Sprite_2.gameObject.transform.position.z);
            }
            else if (crystalPWStar == 1)
            {
                // One star shows only the middle crystal. Sprites 1 and 3 are hidden but keep
                // whatever positions an earlier refresh gave them.
                uiBehaviour.m_Sprite_Base.SetVisible(true);
                uiBehaviour.m_Sprite_1.SetVisible(false);
                uiBehaviour.m_Sprite_2.SetVisible(true);
                uiBehaviour.m_Sprite_3.SetVisible(false);
            }
            else
            {
                // No stars hides the crystals and their base.
                uiBehaviour.m_Sprite_Base.SetVisible(false);
                uiBehaviour.m_Sprite_1.SetVisible(false);
                uiBehaviour.m_Sprite_2.SetVisible(false);
                uiBehaviour.m_Sprite_3.SetVisible(false);
            }

            // A picked nightmare tier hides the three crystals whatever the stars, but leaves
            // m_Sprite_Base as the star branch set it.
            if (haveNightmare && NightmareOpen)
            {
                uiBehaviour.m_Sprite_1.SetVisible(false);
                uiBehaviour.m_Sprite_2.SetVisible(false);
                uiBehaviour.m_Sprite_3.SetVisible(false);
            }

            // The two values are split with integer division by 60 into a quotient and a
            // remainder. For example, 185 gives 3 and 5. C# division truncates toward zero, so -65
            // gives -1 and -5.
            int passTime = Ectype.Instance.GetFailTime() - Ectype.Instance.GetSSSPassTime();
            uiBehaviour.m_Label_Pass3.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_Star3Time"), passTime / 60, passTime - (passTime / 60) * 60));
            //副本通关信息_end

            //扫荡
            if (crystalPWStar == 3)
            {
                // The ticks show one Yes sprite for each earned star and one No sprite for each
                // missing star; with three stars all three Yes show.
                uiBehaviour.m_Sprite_Yes1.SetVisible(true);
                uiBehaviour.m_Sprite_Yes2.SetVisible(true);
                uiBehaviour.m_Sprite_Yes3.SetVisible(true);
                uiBehaviour.m_Sprite_No1.SetVisible(false);
                uiBehaviour.m_Sprite_No2.SetVisible(false);
                uiBehaviour.m_Sprite_No3.SetVisible(false);
            }
            else if (crystalPWStar == 2)
            {
                uiBehaviour.m_Sprite_Yes1.SetVisible(true);
                uiBehaviour.m_Sprite_Yes2.SetVisible(true);
                uiBehaviour.m_Sprite_Yes3.SetVisible(false);
                uiBehaviour.m_Sprite_No1.SetVisible(false);
                uiBehaviour.m_Sprite_No2.SetVisible(false);
                uiBehaviour.m_Sprite_No3.SetVisible(true);
            }
            else if (crystalPWStar == 1)
            {
                uiBehaviour.m_Sprite_Yes1.SetVisible(true);
                uiBehaviour.m_Sprite_Yes2.SetVisible(false);
                uiBehaviour.m_Sprite_Yes3.SetVisible(false);
                uiBehaviour.m_Sprite_No1.SetVisible(false);
                uiBehaviour.m_Sprite_No2.SetVisible(true);
                uiBehaviour.m_Sprite_No3.SetVisible(true);
            }
            else
            {
                // With zero stars every tick is hidden, rather than showing three No sprites.
                uiBehaviour.m_Sprite_Yes1.SetVisible(false);
                uiBehaviour.m_Sprite_Yes2.SetVisible(false);
                uiBehaviour.m_Sprite_Yes3.SetVisible(false);
                uiBehaviour.m_Sprite_No1.SetVisible(false);
                uiBehaviour.m_Sprite_No2.SetVisible(false);
                uiBehaviour.m_Sprite_No3.SetVisible(false);
            }

            // The sweep buttons appear once the selected tier has any star. Both handlers still
            // refuse unless it has exactly 3 and show the SweepEnable message.
            if (crystalPWStar > 0)
            {
                uiBehaviour.m_Button_OneSweep.SetVisible(true);
                uiBehaviour.m_Button_TenSweep.SetVisible(true);

                uiBehaviour.m_Label_SweepNum.SetVisible(true);
                // A positive free-sweep count is shown in place of a price. Otherwise the price
                // for tiers 0, 1 and 2 comes from SweepCost, SweepCost2 and SweepCost3. Any other
                // tier leaves the label text as it was.
                if (PlayerRole.Instance.SweepNum > 0)
                {
                    uiBehaviour.m_Label_SweepNum.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepNumInfo"), PlayerRole.Instance.SweepNum));
                }
                else if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 0)
                {
                    uiBehaviour.m_Label_SweepNum.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCostInfo"), GameConfig.Instance.SweepCost));
                }
                else if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 1)
                {
                    uiBehaviour.m_Label_SweepNum.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCostInfo"), GameConfig.Instance.SweepCost2));
                }
                else if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 2)
                {
                    uiBehaviour.m_Label_SweepNum.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCostInfo"), GameConfig.Instance.SweepCost3));
                }

                // m_ChangedMap disables both sweep buttons but keeps them visible.
                uiBehaviour.m_Button_OneSweep.SetEnable(!PlayerRole.Instance.m_ChangedMap);
                uiBehaviour.m_Button_TenSweep.SetEnable(!PlayerRole.Instance.m_ChangedMap);

                // Unlimited entries count as 10, otherwise the remaining entries are used, and the
                // caption is capped at 10. For example, max 5 with TIMECOUNT_1 = 2 gives 3, and
                // max 5 with TIMECOUNT_1 = 5 gives 0, which selects the no-count caption.
                int remianCount = TIMECOUNT_2 == -1 ? 10 : (TIMECOUNT_2 - TIMECOUNT_1);
                if (remianCount <= 0)
                    uiBehaviour.m_Button_TenSweep.SetCaption(LocalString.Instance.Get("LocalName_Ectype_SweepNoCount"));
                else
                    uiBehaviour.m_Button_TenSweep.SetCaption(string.Format(LocalString.Instance.Get("LocalName_Ectype_SweepCount"), System.Math.Min(remianCount, 10)));
            }
            else
            {
                // Below one star the sweep controls and the free-count label are hidden.
                uiBehaviour.m_Button_OneSweep.SetVisible(false);
                uiBehaviour.m_Button_TenSweep.SetVisible(false);
                uiBehaviour.m_Label_SweepNum.SetVisible(false);
            }

            // The nightmare tier hides all sweep controls whatever the star count.
            if (haveNightmare && NightmareOpen)
            {
                uiBehaviour.m_Button_OneSweep.SetVisible(false);
                uiBehaviour.m_Button_TenSweep.SetVisible(false);
                uiBehaviour.m_Label_SweepNum.SetVisible(false);
            }

            //消耗
            uiBehaviour.m_Label_Consume.SetText(string.Format(LocalString.Instance.Get("LocalName_Ectype_CostFatigue"), EctypeData.CostFatigue, PlayerRole.Instance.ActionPointNum.ToString()));

            //文字奖励
            if (EctypeData.MemberMax > 1)
            {
                // Any stage allowing more than one member shows the team tip; MemberMax of 1 or
                // less shows the solo tip.
                uiBehaviour.m_Label_TeamTip.SetText(LocalString.Instance.Get("LocalName_Ectype_EntryTeamTwo"));
            }
            else
            {
                uiBehaviour.m_Label_TeamTip.SetText(LocalString.Instance.Get("LocalName_Ectype_EntryTeamOne"));
            }  

            //奖励列表
            // The six reward slots of the prefab; a list loaded without it makes them here.
            while (uiBehaviour.m_List_AwardItem.Count < 6)
            {
                uiBehaviour.m_List_AwardItem.AddListItem();
            }
            for (int Index1 = 0; Index1 < 5; Index1++)
            {
                // Slots 0 to 4 are hidden first so a slot left empty by this stage does not keep
                // the last stage's reward. Slot 5 is handled only by the SSS section, and the null
                // check allows for a list with fewer slots.
                if (uiBehaviour.m_List_AwardItem.GetItemByIndex(Index1) != null)
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(Index1).SetVisible(false);
                }
            }
            //是否显示 首次通关奖励
            if (crystalPWStar == 0)
            {
                // The first label is always shown; the second joins it once the selected tier has
                // at least one star.
                uiBehaviour.m_Label_FirstAward.SetVisible(true);
                uiBehaviour.m_Label_FirstAward1.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Label_FirstAward.SetVisible(true);
                uiBehaviour.m_Label_FirstAward1.SetVisible(true);
            }

            // The nightmare tier hides both first-clear labels.
            if (haveNightmare && NightmareOpen)
            {
                uiBehaviour.m_Label_FirstAward.SetVisible(false);
                uiBehaviour.m_Label_FirstAward1.SetVisible(false);
            }

            //是否拿到3SS5通关奖励
            if (crystalPWStar == 3)
            {
                // At three stars the label shows the reward-got text.
                uiBehaviour.m_Label_SSSAward.SetVisible(true);
                uiBehaviour.m_Label_SSSAward.SetText(LocalString.Instance.Get("LocalName_Ectype_EntrySSSAwardGot"));
            }
            else
            {
                // Below three stars the label stays visible but empty. The SSS section may hide it
                // afterwards if the stage has no SSS reward.
                uiBehaviour.m_Label_SSSAward.SetVisible(true);
                uiBehaviour.m_Label_SSSAward.SetText("");
            }

            //FirstPassReward Icon
            if (EctypeData.FirstPassReward.Count == 2)
            {
                // Reward fields are pairs of item ID and count. Any length other than 2 skips the
                // slot, which stays hidden from the reset above. The first-pass count is always
                // printed raw.
                Item item = ItemManager.Instance.GetItem(EctypeData.FirstPassReward[0]);
                if (item != null && !string.IsNullOrEmpty(item.Base.IconFile))
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(0).SetVisible(true);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(0).SetIconTexture(item.Base.IconFile);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(0).SetText("Label_Num1",EctypeData.FirstPassReward[1].ToString());
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(0).SetQuality(item.Base.Quality);
                    // DataType and Data attach the item to the slot. A click on the slot goes to
                    // OnClickAwardList, which passes the whole list item to TipManager.
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(0).DataType = 1;
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(0).Data = item;
                }
            }
            //副本列表第2位道具显示
            if (EctypeData.RewardShow1.Count == 2)
            {
                // Slot 1 comes from RewardShow1. Money, experience and diamond counts go through
                // GetNumKString; every other item prints its raw count.
                Item item = ItemManager.Instance.GetItem(EctypeData.RewardShow1[0]);
                if (item != null && !string.IsNullOrEmpty(item.Base.IconFile))
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(1).SetVisible(true);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(1).SetIconTexture(item.Base.IconFile);
                    if (item.Base.ID == Define.MoneyItemID || item.Base.ID == Define.ExpItemID || item.Base.ID == Define.DiamondItemID)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(1).SetText("Label_Num1", Function.GetNumKString(EctypeData.RewardShow1[1]));
                    }
                    else
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(1).SetText("Label_Num1", EctypeData.RewardShow1[1].ToString());
                    }
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(1).SetQuality(item.Base.Quality);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(1).DataType = 1;
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(1).Data = item;

                    // For experience in chapter 1 or above on elite or master (Mode above 1), the
                    // table count is replaced by ExpPerAP times CostFatigue from the level row.
                    // ExpPerAP 50 and CostFatigue 6 show 300 through GetNumKString. A null
                    // LevelExpData keeps the table figure.
                    if (item.Base.ID == Define.ExpItemID)
                    {
                        if (EctypeData != null && EctypeData.Chapter > 0 && EctypeData.Mode > 1)
                        {
                            if (LevelExpData != null)
                            {
                                uiBehaviour.m_List_AwardItem.GetItemByIndex(1).SetText("Label_Num1", Function.GetNumKString(LevelExpData.ExpPerAP * EctypeData.CostFatigue));
                            }
                        }
                    }
                }
            }
            //副本列表第3位道具显示
            if (EctypeData.RewardShow2.Count == 2)
            {
                // Slot 2 follows the same rules as slot 1, using RewardShow2, including the
                // experience override for elite and master.
                Item item = ItemManager.Instance.GetItem(EctypeData.RewardShow2[0]);
                if (item != null && !string.IsNullOrEmpty(item.Base.IconFile))
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(2).SetVisible(true);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(2).SetIconTexture(item.Base.IconFile);
                    if (item.Base.ID == Define.MoneyItemID || item.Base.ID == Define.ExpItemID || item.Base.ID == Define.DiamondItemID)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(2).SetText("Label_Num1", Function.GetNumKString(EctypeData.RewardShow2[1]));
                    }
                    else
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(2).SetText("Label_Num1", EctypeData.RewardShow2[1].ToString());
                    }
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(2).SetQuality(item.Base.Quality);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(2).DataType = 1;
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(2).Data = item;

                    if (item.Base.ID == Define.ExpItemID)
                    {
                        if (EctypeData != null && EctypeData.Chapter > 0 && EctypeData.Mode > 1)
                        {
                            if (LevelExpData != null)
                            {
                                uiBehaviour.m_List_AwardItem.GetItemByIndex(2).SetText("Label_Num1", Function.GetNumKString(LevelExpData.ExpPerAP * EctypeData.CostFatigue));
                            }
                        }
                    }

                }
            }
            //副本列表第4位道具显示
            if (EctypeData.RewardShow3.Count == 2)
            {
                // Slot 3 follows the same rules using RewardShow3.
                Item item = ItemManager.Instance.GetItem(EctypeData.RewardShow3[0]);
                if (item != null && !string.IsNullOrEmpty(item.Base.IconFile))
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(3).SetVisible(true);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(3).SetIconTexture(item.Base.IconFile);
                    if (item.Base.ID == Define.MoneyItemID || item.Base.ID == Define.ExpItemID || item.Base.ID == Define.DiamondItemID)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(3).SetText("Label_Num1", Function.GetNumKString(EctypeData.RewardShow3[1]));
                    }
                    else
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(3).SetText("Label_Num1", EctypeData.RewardShow3[1].ToString());
                    }
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(3).SetQuality(item.Base.Quality);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(3).DataType = 1;
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(3).Data = item;
                    if (item.Base.ID == Define.ExpItemID)
                    {
                        if (EctypeData != null && EctypeData.Chapter > 0 && EctypeData.Mode > 1)
                        {
                            if (LevelExpData != null)
                            {
                                uiBehaviour.m_List_AwardItem.GetItemByIndex(3).SetText("Label_Num1", Function.GetNumKString(LevelExpData.ExpPerAP * EctypeData.CostFatigue));
                            }
                        }
                    }
                }
            }
            //副本列表第5位道具显示
            if (EctypeData.RewardShow4.Count == 2)
            {
                // Slot 4 follows the same rules using RewardShow4.
                Item item = ItemManager.Instance.GetItem(EctypeData.RewardShow4[0]);
                if (item != null && !string.IsNullOrEmpty(item.Base.IconFile))
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(4).SetVisible(true);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(4).SetIconTexture(item.Base.IconFile);
                    if (item.Base.ID == Define.MoneyItemID || item.Base.ID == Define.ExpItemID || item.Base.ID == Define.DiamondItemID)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(4).SetText("Label_Num1", Function.GetNumKString(EctypeData.RewardShow4[1]));
                    }
                    else
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(4).SetText("Label_Num1", EctypeData.RewardShow4[1].ToString());
                    }
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(4).SetQuality(item.Base.Quality);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(4).DataType = 1;
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(4).Data = item;
                    if (item.Base.ID == Define.ExpItemID)
                    {
                        if (EctypeData != null && EctypeData.Chapter > 0 && EctypeData.Mode > 1)
                        {
                            if (LevelExpData != null)
                            {
                                uiBehaviour.m_List_AwardItem.GetItemByIndex(4).SetText("Label_Num1", Function.GetNumKString(LevelExpData.ExpPerAP * EctypeData.CostFatigue));
                            }
                        }
                    }
                }
            }

            int SSSExp = EctypeData.SSSExp;
            int SSSMoney = EctypeData.SSSMoney;
            int SSSGold = EctypeData.SSSGold;
            // SSSItem uses the same ID-and-count pair rule; any other length gives 0 for both
            // values.
            int SSSItemID = (EctypeData.SSSItem.Count == 2) ? EctypeData.SSSItem[0] : 0;
            int SSSItemCount = (EctypeData.SSSItem.Count == 2) ? EctypeData.SSSItem[1] : 0;

            //3SS5奖励
            if (SSSExp != 0 || SSSMoney != 0 || SSSGold != 0 || SSSItemID != 0 || SSSItemCount != 0)
            {
                // Slot 5 shows only one SSS reward, picked in the order experience, money,
                // diamond, then item. With SSSExp 0 and SSSMoney 2000, the money icon and 2000 are
                // shown even if SSSItem is also set.
                Item item = null;
                if (SSSExp != 0)
                {
                    item = ItemManager.Instance.GetItem(Define.ExpItemID);
                }
                else if (SSSMoney != 0)
                {
                    item = ItemManager.Instance.GetItem(Define.MoneyItemID);
                }
                else if (SSSGold != 0)
                {
                    item = ItemManager.Instance.GetItem(Define.DiamondItemID);
                }
                else if (SSSItemID != 0)
                {
                    item = ItemManager.Instance.GetItem(SSSItemID);
                }
                if (item != null && !string.IsNullOrEmpty(item.Base.IconFile))
                {
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetVisible(true);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetIconTexture(item.Base.IconFile);
                    // The count uses the same priority as the icon, so the icon and number always
                    // come from the same reward; the item count is printed raw.
                    if (SSSExp != 0)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetText("Label_Num1", Function.GetNumKString(SSSExp));
                    }
                    else if (SSSMoney != 0)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetText("Label_Num1", Function.GetNumKString(SSSMoney));
                    }
                    else if (SSSGold != 0)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetText("Label_Num1", Function.GetNumKString(SSSGold));
                    }
                    else if (SSSItemCount != 0)
                    {
                        uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetText("Label_Num1", SSSItemCount.ToString());
                    }
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetQuality(item.Base.Quality);
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(5).DataType = 1;
                    uiBehaviour.m_List_AwardItem.GetItemByIndex(5).Data = item;
                }
            }
            else
            {
                // A stage with no SSS reward hides slot 5 and the SSS label, overriding the label
                // visibility set above.
                uiBehaviour.m_List_AwardItem.GetItemByIndex(5).SetVisible(false);
                uiBehaviour.m_Label_SSSAward.SetVisible(false);
            }

            // An IwebId of 0 skips the lookup. Otherwise the first EctypeAwardDouble entry whose
            // m_dwType matches decides the flag, and later duplicates are ignored. With no match
            // the flag stays false.
            bool IsDouble = false;
            if(EctypeData != null)
            {
                if (EctypeData.IwebId != 0)
                {
                    for (int ind1 = 0; ind1 < Logic.Ectype.Instance.EctypeAwardDouble.Count; ind1++)
                    {
                        if (Logic.Ectype.Instance.EctypeAwardDouble[ind1].m_dwType == EctypeData.IwebId)
                        {
                            IsDouble = Logic.Ectype.Instance.EctypeAwardDouble[ind1].m_bIsDouble;
                            break;
                        }
                    }
                }
            }
            if(IsDouble)                                                                    //添加双倍显示
            {
                uiBehaviour.m_Label_ActivityTip.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Label_ActivityTip.SetVisible(false);
            }
            //奖励列表_end
        }

        /// <summary>
        /// Shows the item tip for any clicked reward slot; the tip has no action buttons.
        /// </summary>
        private bool OnClickAwardList(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        //关闭按钮
        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            // Closing hides this dialog and calls RecoverPosition on the pet equipment dialog.
            SetVisible(false);
            DlgBase<DlgPetEquip, DlgPetEquipBehaviour>.singleton.RecoverPosition();

            return true;
        }
        
        //进入按钮
        private bool OnButtonIntoClick(IXUIButton uiButton)
        {
            // Entry checks run in order: fatigue, then team leadership, then power, and only after
            // all pass is a request sent. A fatigue shortage opens the action point purchase
            // dialog instead of showing a message.
            if (PlayerRole.Instance.ActionPointNum < EctypeData.CostFatigue)
            {
                //到购买体力界面
                DlgBase<DlgApBuy, DlgApBuyBehaviour>.singleton.SetVisible(true);
                return true;
            }

            // A team member who is not the leader gets a message, and no request is sent.
            if (Team.Instnace.InTeam && !Team.Instnace.IsRoleLeader)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNotTeamLeader"));
                return true;
            }

            // Falling below either LeastPower or RecommendedPower opens the power dialog with both
            // values, so entry needs at least the higher of the two. This check reads the
            // FightPower attribute through GetAttr, while the refresh compares the FightPower
            // property.
            if (PlayerRole.Instance.GetAttr(Data.PlayerAttr.FightPower) < EctypeData.LeastPower ||
                PlayerRole.Instance.GetAttr(Data.PlayerAttr.FightPower) < EctypeData.RecommendedPower)
            {
                DlgBase<DlgEctypePower, DlgEctypePowerBehaviour>.singleton.RecommendedPower = EctypeData.RecommendedPower;
                DlgBase<DlgEctypePower, DlgEctypePowerBehaviour>.singleton.LeastPower = EctypeData.LeastPower;
                DlgBase<DlgEctypePower, DlgEctypePowerBehaviour>.singleton.SetVisible(true);
                return true;
            }

            // A full team always sends the team request. Otherwise UseNewMode picks the single
            // request, and m_bSingleEctype records which kind was sent. The ID comes from the
            // shared Local singleton and is cast to ushort, which keeps only its low 16 bits.
            if (Team.Instnace.Full)
            {
                Ectype.Instance.m_bSingleEctype = false;
                PtcC2GReq_EnterEctype ptc = new client.protocol.PtcC2GReq_EnterEctype();
                ptc.m_wEctypeID = (ushort)Singleton<Local>.singleton.EctypeId;
                Client.Instance.Network.Send(ptc);
            }
            else if (EctypeData != null && EctypeData.UseNewMode)
            {
                Ectype.Instance.m_bSingleEctype = true;
                PtcC2GReq_EnterSingleEctype ptc = new client.protocol.PtcC2GReq_EnterSingleEctype();
                ptc.m_wEctypeID = (ushort)Singleton<Local>.singleton.EctypeId;
                Client.Instance.Network.Send(ptc);
            }
            else
            {
                Ectype.Instance.m_bSingleEctype = false;
                PtcC2GReq_EnterEctype ptc = new client.protocol.PtcC2GReq_EnterEctype();
                ptc.m_wEctypeID = (ushort)Singleton<Local>.singleton.EctypeId;
                Client.Instance.Network.Send(ptc);
            }

            // The UI group switches to the stage state right after the request is sent, without
            // waiting for a reply.
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);

            return true;
        }

        //扫荡一次按钮
        public bool OnButtonOneSweepClick(IXUIButton uiButton)
        {
            // Single sweep checks run in order: exactly 3 stars on the selected tier, VIP level,
            // remaining entries, gold when no free sweeps are left, then fatigue. The request is
            // sent only if all pass.
            uint starNum = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelStar(
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty,
                                                                            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);

            if (starNum != 3)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepEnable"));
                return true;
            }

            if (PlayerRole.Instance.VipLv < GameConfig.Instance.SweepOneVipLevel)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepVIPLow1"));
                return true;
            }
            
            int TIMECOUNT_1 = 0;
            int TIMECOUNT_2 = -1;
            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelTime(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                    ref TIMECOUNT_1,
                                                                    ref TIMECOUNT_2);
            // An unlimited count (-1) skips this check; otherwise zero or fewer remaining entries
            // block the sweep.
            if (TIMECOUNT_2 != -1 && (TIMECOUNT_2 - TIMECOUNT_1) <= 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepTimeLow"));
                return true;
            }

            uint SweepCost;
            // A free sweep skips the gold check. Without one, the price is SweepCost for tier 0 or
            // any value other than 1 and 2, SweepCost2 for tier 1 and SweepCost3 for tier 2. The
            // price is compared with LockedGold.
            if (PlayerRole.Instance.SweepNum <= 0)
            {
                //金币 是否足够
                SweepCost = (uint)GameConfig.Instance.SweepCost;
                if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 1)
                {
                    SweepCost = (uint)GameConfig.Instance.SweepCost2;
                }
                if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 2)
                {
                    SweepCost = (uint)GameConfig.Instance.SweepCost3;
                }
                if (RoleBag.Instance.LockedGold < SweepCost)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
                    return true;
                }
            }

            if (PlayerRole.Instance.ActionPointNum < EctypeData.CostFatigue)
            {
                //到购买体力界面
                DlgBase<DlgApBuy, DlgApBuyBehaviour>.singleton.SetVisible(true);
                return true;
            }
            
            // The count and flags are set on this dialog and on DlgSweepProcess before the request
            // is sent. TenTimeButton false marks the run as coming from the single-sweep button.
            SweepNum = 1;
            DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.SweepNum = 1;
            DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.GoldCard = false;
            DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.TenTimeButton = false;
            PtcC2GReq_RaidEctype ptc = new client.protocol.PtcC2GReq_RaidEctype();
            ptc.m_dwEctypeID = (uint)Ectype.Instance.EctypeID;
            ptc.m_dwCount = 1;
            ptc.m_bGoldCard = false;
            Client.Instance.Network.Send(ptc);
            
            return true;
        }

        //扫荡十次按钮
        public bool OnButtonTenSweepClick(IXUIButton uiButton)
        {
            // Uses the same star gate as the single sweep, with the VIP threshold SweepTenVipLevel
            // instead of SweepOneVipLevel.
            uint starNum = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelStar(
                                                                            DlgEctypeWorld.singleton.m_EctypeChapter,
                                                                            DlgEctypeWorld.singleton.m_EctypeDifficulty,
                                                                            DlgEctypeWorld.singleton.m_SelectedLevel);

            if (starNum != 3)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepEnable"));
                return true;
            }

            if (PlayerRole.Instance.VipLv < GameConfig.Instance.SweepTenVipLevel)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepVIPLow3"));
                return true;
            }
            
            int TIMECOUNT_1 = 0;
            int TIMECOUNT_2 = -1;
            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelTime(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                ref TIMECOUNT_1,
                ref TIMECOUNT_2);
            //可扫荡多少次
            int count = TIMECOUNT_2 == -1 ? 10 : System.Math.Min(TIMECOUNT_2 - TIMECOUNT_1, 10);
            if (count <= 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_SweepTimeLow"));
                return true;
            }
            
            /*钻石卡的扫荡次数*/
            int overTime;
            // Gold is checked only when free sweeps cannot cover the whole count. At a full 10
            // runs, only the runs beyond the free ones are charged: 3 free at a price of 200
            // requires 7 × 200 = 1400. Below 10 runs the whole count is charged, even when some
            // free sweeps remain.
            if (PlayerRole.Instance.SweepNum < count)
            {
                if (count == 10 && PlayerRole.Instance.SweepNum < count)
                {
                    overTime = count - (int)PlayerRole.Instance.SweepNum;

                    uint SweepCost = (uint)GameConfig.Instance.SweepCost;
                    if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 1)
                    {
                        SweepCost = (uint)GameConfig.Instance.SweepCost2;
                    }
                    if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 2)
                    {
                        SweepCost = (uint)GameConfig.Instance.SweepCost3;
                    }
                    if (RoleBag.Instance.LockedGold < SweepCost * overTime)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
                        return true;
                    }

                }
                else
                {
                    uint SweepCost = (uint)GameConfig.Instance.SweepCost;
                    if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 1)
                    {
                        SweepCost = (uint)GameConfig.Instance.SweepCost2;
                    }
                    if (DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty == 2)
                    {
                        SweepCost = (uint)GameConfig.Instance.SweepCost3;
                    }

                    if (RoleBag.Instance.LockedGold < SweepCost * count)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
                        return true;
                    }
                }
            }
            // Fatigue is needed for every run: CostFatigue 6 with count 10 requires 60 action
            // points. A shortage opens the purchase dialog.
            if (PlayerRole.Instance.ActionPointNum < EctypeData.CostFatigue * count)
            {
                //到购买体力界面
                DlgBase<DlgApBuy, DlgApBuyBehaviour>.singleton.SetVisible(true);
                return true;
            }
            
            // The computed count goes to this dialog and to DlgSweepProcess, and TenTimeButton
            // true marks the run as coming from the ten-sweep button.
            SweepNum = (uint)count;
            DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.SweepNum = SweepNum;
            DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.GoldCard = false;
            DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.TenTimeButton = true;
            PtcC2GReq_RaidEctype ptc = new client.protocol.PtcC2GReq_RaidEctype();
            ptc.m_dwEctypeID = (uint)Ectype.Instance.EctypeID;
            ptc.m_dwCount = 1;
            ptc.m_bGoldCard = false;
            Client.Instance.Network.Send(ptc);
            
            return true;
        }

        //难度_Checkbox
        private bool OnCheckboxCommonClick(IXUICheckBox uiCheckbox)
        {
            // Each normal tier handler sets the tier on the world dialog, looks up the stage ID
            // for chapter, tier and level, and stores it in Local and Ectype. It clears
            // NightmareOpen before refreshing, so the refresh uses the new tier for stars and
            // sweep controls.
            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.SetEctypeDifficulty(0);
            Singleton<Data.Local>.singleton.EctypeId = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeID(

                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                                    0,
                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
            Ectype.Instance.SetEctypeID(Singleton<Local>.singleton.EctypeId);
            NightmareOpen = false;
            Refresh();
            return true;
        }

        //难度_Checkbox
        private bool OnCheckboxEliteClick(IXUICheckBox uiCheckbox)
        {
            // Same steps with tier 1; the lock state drawn by the refresh decides whether this box
            // is enabled.
            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.SetEctypeDifficulty(1);
            Singleton<Data.Local>.singleton.EctypeId = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeID(
                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                                    1,
                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
            Ectype.Instance.SetEctypeID(Singleton<Local>.singleton.EctypeId);
            NightmareOpen = false;
            Refresh();
            return true;
        }

        //难度_Checkbox
        private bool OnCheckboxMasterClick(IXUICheckBox uiCheckbox)
        {
            // Same steps with tier 2; a star on this tier is what opens the nightmare box.
            DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.SetEctypeDifficulty(2);
            Singleton<Data.Local>.singleton.EctypeId = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeID(
                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                                                                                    2,
                                                                                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
            Ectype.Instance.SetEctypeID(Singleton<Local>.singleton.EctypeId);
            NightmareOpen = false;
            Refresh();
            return true;
        }

        //难度_Checkbox
        private bool OnCheckboxNightmareClick(IXUICheckBox uiCheckbox)
        {
            // Searches the chapter's nightmare rows for a SelectUIID equal to the 1-based selected
            // level, taking the first match. If none matches, 0 is stored as the stage ID. The
            // world dialog's tier is not changed, so star lookups during the refresh still use the
            // last normal tier.
            int ectypeID = 0;
            List<DataEctype> list = DataEctypeManager.Instance.GetDataListByNightmareChapter(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter);
            foreach (DataEctype item in list)
            {
                if (item.SelectUIID == DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel + 1)
                {
                    ectypeID = item.EctypeID;
                    break;
                }
            }
            Singleton<Data.Local>.singleton.EctypeId = ectypeID;
            Ectype.Instance.SetEctypeID(Singleton<Local>.singleton.EctypeId);
            NightmareOpen = true;
            Refresh();

            return true;
        }
    }
}
