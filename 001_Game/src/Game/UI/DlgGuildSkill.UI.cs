/*
 * Lists guild skills, one list slot per skill index, and lets the player learn a skill by spending
 * medals. Init builds a dictionary from a packed id-and-level key to the config row.
 * ShowGuildSkill fills the slots of skills the server reports, then fills every other slot from
 * config using the level of the guild building tied to it. Update keeps active countdowns current,
 * and OnLearn checks the medal cost before sending a learn request with a 1-based slot index. A
 * slot's Data holds the server skill record only while its time has not run out.
 */
using System;
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.UI.UICommon.XUIExtension.ScrollHelper;
using Game.Logic;

namespace Game.UI
{
    public class DlgGuildSkill : DlgBase<DlgGuildSkill, DlgGuildSkillBehaviour>
    {
        #region Base

        public override string fileName
        {
            get
            {
                return "DlgGuildSkill.UI";
            }
        }

        /// <summary>
        /// Slot i is fed by config rows with skill index i + 1, so the list's Count limits which
        /// indexes are loaded. A later row with the same id and level overwrites an earlier one.
        /// </summary>
        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets one for each skill index of the
            // table, each with the four labels a slot is written through.
            foreach (DataGuildskill skill in DataGuildskillManager.Instance.DataList)
            {
                while (uiBehaviour.m_List_GuildSkill.Count < skill.GuildSkillIndex) uiBehaviour.m_List_GuildSkill.AddListItem().SetText(3, string.Empty);
            }
            //初始化技能列表
            for (int i = 0; i < uiBehaviour.m_List_GuildSkill.Count; i++)
            {
                List<DataGuildskill> skillList = DataGuildskillManager.Instance.GetDataListByGuildSkillIndex(i + 1);
                foreach (DataGuildskill skill in skillList)
                {
                    int skillId = skill.SkillID;
                    int skillLv = skill.SkillLv;
                    uint key = GetMask((uint)skillId, (uint)skillLv);
                    m_skillDict[key] = skill;
                }
            }
        }

        public override void Reset()
        {
        }

        #endregion

        #region Event//Step1注册响应事件
        public override void RegisterEvent()
        {
            uiBehaviour.m_List_GuildSkill.RegisterListOnClickEventHandler(OnLearn);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }

        private bool OnClose(IXUIButton iButton)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Both branches compare a config row's medal cost with the player's medals and send a
        /// 1-based slot index. With Data set, the row is found by the server record's id and level,
        /// and that row's GuildSkillIndex is sent. Without Data, the row is picked by building
        /// level and item.Index + 1 is sent. If no row matches, nothing is sent, and the handler
        /// always returns true.
        /// </summary>
        private bool OnLearn(IXUIListItem item)
        {
            client.protocol.PlayerGuildInfo myGuildInfo = RoleGuild.Instance.PlayerGuildInfo;
            if (item.Data != null)
            {
                client.protocol.GuildSkill guildSkill = item.Data as client.protocol.GuildSkill;
                uint skillid = guildSkill.m_wSkillID;
                uint lv = guildSkill.m_btLvl;
                uint key = GetMask(skillid, lv);
                if (m_skillDict.ContainsKey(key))
                {
                    DataGuildskill skill = m_skillDict[key];
                    // When medals fall short, only the confirm box's notice opens and no request
                    // is sent.
                    if (skill.CostMedal > myGuildInfo.m_dwMedal)
                    {
                        DlgGuildConfirmBox.singleton.ShowSkillMedalNotEnough();
                    }
                    else
                    {
                        Game.Logic.RoleGuild.Instance.SendReqForGuildLearnSkill((UInt16)skill.GuildSkillIndex);
                    }
                }
            }
            else
            {
                int skillIdx = item.Index;
                DataGuildskill dataSkill = GetNotLearnedSkillInfo(skillIdx);
                if (dataSkill == null)
                {
                    return true;
                }
                if (dataSkill.CostMedal > myGuildInfo.m_dwMedal)
                {
                    DlgGuildConfirmBox.singleton.ShowSkillMedalNotEnough();
                }
                else
                {
                    Game.Logic.RoleGuild.Instance.SendReqForGuildLearnSkill((UInt16)(skillIdx + 1));
                }
            }
            return true;
        }

        #endregion

        #region Property
        /// <summary>
        /// Packs the level above bit 16 and the id below it. Example: id 7 and level 3 give 3 ×
        /// 65536 + 7 = 196615. Keys stay distinct while ids are below 65536.
        /// </summary>
        public uint GetMask(uint id, uint lv)
        {
            return (lv << 16) + id;
        }

        /// <summary>
        /// Filled in Init and only read afterwards; every lookup from a server record goes through
        /// GetMask.
        /// </summary>
        private Dictionary<uint, DataGuildskill> m_skillDict = new Dictionary<uint, DataGuildskill>();

        private const int HoursPerDay = 24;
        private const int MinsPerHour = 60;
        private const int SecsPerMin  = 60;
        #endregion

        #region Refresh

        /// <summary>
        /// Splits seconds into hours, minutes and seconds, each padded to two digits. Example: 3725
        /// gives 1, 2 and 5, so "01:02:05". Hours are not wrapped into days, so 90000 gives
        /// "25:00:00". Callers pass only positive differences, and for those all three parts are
        /// appended.
        /// </summary>
        static private string GetLeftTime(int leftTime)
        {
            string str = "";
            int leftHour = leftTime / (MinsPerHour * SecsPerMin);
            int leftMin = ((leftTime / SecsPerMin) % MinsPerHour);
            int leftSec = leftTime % SecsPerMin;

            if (leftHour >= 0)
            {
                str += String.Format("{0:00}:", leftHour);
            }
            if (leftMin >= 0)
            {
                str += String.Format("{0:00}:", leftMin);
            }
            if (leftSec >= 0)
            {
                str += String.Format("{0:00}", leftSec);
            }

            return str;
        }

        /// <summary>
        /// Updates only the countdown label and Data of slots that already hold Data; caption, cost
        /// and icon are left to ShowGuildSkill. Once a skill's time passes, Data is cleared, so
        /// later Update calls skip that slot until the next full refresh.
        /// </summary>
        public override void Update()
        {
            client.protocol.PtcG2CRes_GuildSkill allSkill = Game.Logic.RoleGuild.Instance.m_GuildSkill;
            if (allSkill == null) return;

            for (int j = 0; j < allSkill.m_oVecSkill.Count; ++j)
            {
                uint skillid = allSkill.m_oVecSkill[j].m_wSkillID;
                uint lv = allSkill.m_oVecSkill[j].m_btLvl;
                uint key = GetMask(skillid, lv);
                if (m_skillDict.ContainsKey(key))
                {
                    DataGuildskill skill = m_skillDict[key];
                    int skillIdx = skill.GuildSkillIndex;

                    IXUIListItem item = uiBehaviour.m_List_GuildSkill.GetItemByIndex(skillIdx - 1);
                    if (item != null
                        && item.Data != null)
                    {
                        item.SetVisible(true);

                        uint clearTime = allSkill.m_oVecSkill[j].m_dwTime;
                        uint serverNow = Game.Logic.Synchronization.Instance.GetServerTimeInSeconds();
                        // The comparison comes first so that the unsigned subtraction cannot wrap;
                        // the difference is then cast to int for formatting.
                        if (clearTime > serverNow)
                        {
                            string sTime = GetLeftTime((int)(clearTime - serverNow));
                            item.Labels[3].SetText(String.Format(LocalString.Instance.Get("GUILD_SKILL_LEFTTIME"), sTime));
                            item.Data = allSkill.m_oVecSkill[j];
                        }
                        else
                        {
                            item.Labels[3].SetText(LocalString.Instance.Get("GUILD_SKILL_NOTLEARNED"));
                            item.Data = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until the dialog is Prepared. Without guild info, the medal label is
        /// cleared.
        /// </summary>
        public void RefreshMedal()
        {
            if (Prepared)
            {
                client.protocol.PlayerGuildInfo myGuildInfo = Game.Logic.RoleGuild.Instance.PlayerGuildInfo;
                if (myGuildInfo != null)
                {
                    uiBehaviour.m_Label_Medal.SetText(myGuildInfo.m_dwMedal.ToString());
                }
                else
                {
                    uiBehaviour.m_Label_Medal.SetText("");
                }

            }
        }

        protected override void RefreshImplement()
        {
            ShowGuildSkill();
        }

        private void ShowGuildSkill()
        {
            RefreshMedal();

            client.protocol.PtcG2CRes_GuildSkill allSkill = Game.Logic.RoleGuild.Instance.m_GuildSkill;
            if (allSkill == null) return;

            // Collects the slot indexes filled from server records, so that the second loop fills
            // only the other slots.
            HashSet<int> learnedSkillIdxSet = new HashSet<int>();
            for (int j = 0; j < allSkill.m_oVecSkill.Count; ++j)
            {
                uint skillid = allSkill.m_oVecSkill[j].m_wSkillID;
                uint lv = allSkill.m_oVecSkill[j].m_btLvl;
                uint key = GetMask(skillid, lv);
                if (m_skillDict.ContainsKey(key))
                {
                    DataGuildskill skill = m_skillDict[key];
                    int skillIdx = skill.GuildSkillIndex;

                    // Config indexes are 1-based and list slots are 0-based, hence the - 1.
                    IXUIListItem item = uiBehaviour.m_List_GuildSkill.GetItemByIndex(skillIdx - 1);
                    if (item != null)
                    {
                        item.SetVisible(true);

                        // Labels 0 to 3 hold the caption with level, the description, the medal
                        // cost, and the remaining time or not-learned text. The layout must
                        // provide at least four labels.
                        item.Labels[0].SetText(String.Format(LocalString.Instance.Get("GUILD_SKILL_CAPTION_LV"), skill.SkillName, allSkill.m_oVecSkill[j].m_btLvl));
                        item.Labels[1].SetText(skill.Text);
                        item.Labels[2].SetText(String.Format(LocalString.Instance.Get("GUILD_SKILL_COST_MODAL"), skill.CostMedal));

                        uint clearTime = allSkill.m_oVecSkill[j].m_dwTime;
                        uint serverNow = Game.Logic.Synchronization.Instance.GetServerTimeInSeconds();
                        if (clearTime > serverNow)
                        {
                            string sTime = GetLeftTime((int)(clearTime - serverNow));
                            item.Labels[3].SetText(String.Format(LocalString.Instance.Get("GUILD_SKILL_LEFTTIME"), sTime));
                            item.Data = allSkill.m_oVecSkill[j];
                        }
                        else
                        {
                            item.Labels[3].SetText(LocalString.Instance.Get("GUILD_SKILL_NOTLEARNED"));
                            item.Data = null;
                        }

                        item.SetIconTexture(skill.Icon);

                        learnedSkillIdxSet.Add(item.Index);
                    }
                }
            }

            client.protocol.PtcG2CRes_GuildInfo guildInfo = Game.Logic.RoleGuild.Instance.MyGuildInfo;

            //显示没学习的技能
            for(int i = 0; i < uiBehaviour.m_List_GuildSkill.Count; ++i)
            {
                IXUIListItem item = uiBehaviour.m_List_GuildSkill.GetItemByIndex(i);
                if(!learnedSkillIdxSet.Contains(i)
                    && item != null)
                {
                    this.showNotLearnedSkill(item);
                }
            }
        }

        /// <summary>
        /// Takes the config rows for slot idx and reads the level of the guild building whose id
        /// matches the first row's BuildingID. It returns the row at that position. Example:
        /// building level 2 returns SkillList[2], and a missing building counts as level 0 and
        /// returns the first row. A level at or above the row count returns null.
        /// </summary>
        public DataGuildskill GetNotLearnedSkillInfo(int idx)
        {
            client.protocol.PtcG2CRes_GuildInfo guildInfo = Game.Logic.RoleGuild.Instance.MyGuildInfo;
            List<DataGuildskill> SkillList = DataGuildskillManager.Instance.GetDataListByGuildSkillIndex(idx + 1);
            if (SkillList == null || SkillList.Count == 0) return null;

            int byBuildingLvl = 0;
            for (int i = 0; i < guildInfo.m_oVecBuild.Count; ++i)
            {
                if (guildInfo.m_oVecBuild[i].m_btID == SkillList[0].BuildingID)
                {
                    byBuildingLvl = guildInfo.m_oVecBuild[i].m_btlvl;
                    break;
                }
            }

            int byBuildingIdx = byBuildingLvl;
            return byBuildingIdx < 0 || byBuildingIdx >= SkillList.Count ? null : SkillList[byBuildingIdx];
        }

        /// <summary>
        /// Fills the slot from config using that row's own level and clears Data. If no
        /// row is found, the slot keeps its previous text and icon.
        /// </summary>
        public void showNotLearnedSkill(IXUIListItem item)
        {

            client.protocol.PtcG2CRes_GuildInfo guildInfo = Game.Logic.RoleGuild.Instance.MyGuildInfo;

            int skillIdx = item.Index;
            item.Data = null;

            DataGuildskill skill = GetNotLearnedSkillInfo(skillIdx);
            if (skill != null)
            {
                item.Labels[0].SetText(String.Format(LocalString.Instance.Get("GUILD_SKILL_CAPTION_LV"), skill.SkillName, skill.SkillLv));
                item.Labels[1].SetText(skill.Text);
                item.Labels[2].SetText(String.Format(LocalString.Instance.Get("GUILD_SKILL_COST_MODAL"), skill.CostMedal));

                item.Labels[3].SetText(LocalString.Instance.Get("GUILD_SKILL_NOTLEARNED"));

                item.SetIconTexture(skill.Icon);
            }
        }
        #endregion
    }
}
