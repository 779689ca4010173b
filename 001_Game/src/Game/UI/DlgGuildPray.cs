/*
 * Drives the guild prayer dialog: buttons record a prayer tier in GuildBattleManager, and a
 * refresh copies the member's honour, premium balance, prayer-count stars and primary prayer cost
 * into the view. Opening the dialog first hides any leftover success or failure groups, then
 * refreshes. ShowPrayResult shows one result group, and Update hides it again once its animation
 * has stopped playing, so each result displays for exactly one animation run.
 */
namespace Game.UI
{
    using App.Tiles;
    using f;
    using Flags;
    using Game;
    using Gameplay;
    using Localization;
    using System;
    using UnityEngine;

    public class DlgGuildPray : DlgBase<DlgGuildPray, DlgGuildPrayBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2602();
            }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        public override void Init()
        {
        }

        public override void RegisterEvent()
        {
            // The senior button maps to tier 1, the primary button to tier 0.
            this.GetBehaviour().m_Button_Close.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.enter_Button_Close));
            this.GetBehaviour().m_Button_Information.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.enter_Button_Information));
            this.GetBehaviour().m_ImageButton_Primary.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.enter_Button_Primary_GoPray));
            this.GetBehaviour().m_ImageButton_Senior.RegisterClickEventHandler(new UICommon.ButtonClickEventHandler(this.enter_Buttoon_Gold_GoPray));
        }

        /// <summary>
        /// Does nothing until the base dialog reports Prepared, so a result that arrives before the
        /// view exists is dropped instead of touching unbuilt widgets.
        /// </summary>
        public void ShowPrayResult(bool good)
        {
            if (base.Prepared)
            {
                if (good)
                {
                    this.GetBehaviour().m_Group_PrayResult01.SetVisible(true);
                }
                else
                {
                    this.GetBehaviour().m_Group_PrayResult02.SetVisible(true);
                }
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Stops the animations as well as hiding the groups, so a reopened dialog never resumes a
        /// half-played result.
        /// </summary>
        private void Service_Close(object sender, EventArgs e)
        {
            this.GetBehaviour().m_Group_PrayResult01.SetVisible(false);
            this.GetBehaviour().m_Group_PrayResult01.gameObject.animation.Stop();
            this.GetBehaviour().m_Group_PrayResult02.SetVisible(false);
            this.GetBehaviour().m_Group_PrayResult02.gameObject.animation.Stop();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Cleanup comes before the refresh, so stale result groups are gone before new values
            // are drawn.
            this.Service_Close(null, null);
            this.Refresh();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            // If the local player is not found in the member list, the honour label keeps whatever
            // text it had before.
            GuildMemberRecord ownGuildInfo = GuildBattleManager.Instance().FindMember(GameContext.GetInstance().GetRoleId());
            if (ownGuildInfo != null)
            {
                this.GetBehaviour().m_Label_OwnHonor.SetText(ownGuildInfo.donate.ToString());
            }
            Animation animation = this.GetBehaviour().m_Label_TurnLucky.gameObject.animation;
            if (null != animation)
            {
                // Stopping first means the lucky-turn animation runs only while the prayer count
                // is exactly 6 and halts on any other count.
                animation.Stop();
                if (GuildBattleManager.Instance().GetPrayCount() == 6)
                {
                    animation.Play();
                }
            }
            this.GetBehaviour().m_Label_OwnRuby.SetText(PlayerData2.Instance().TierC().ToString());
            // Clearing before adding keeps stars from piling up across refreshes; a count of zero
            // leaves the list empty.
            this.GetBehaviour().m_List_Star.Clear();
            int index = 0;
            while (index < GuildBattleManager.Instance().GetPrayCount())
            {
                this.GetBehaviour().m_List_Star.AddListItem();
                index++;
            }
            // These defaults stay in place unless the free-times array has exactly three entries.
            this.GetBehaviour().m_Label_Primary.SetText(StringTable.CachedString2603());
            this.GetBehaviour().m_Label_Senior.SetText(StringTable.CachedString2604());
            if (GuildBattleManager.Instance().GetNextFreeTimes().Length == 3)
            {
                // Cost doubles every three uses from a base of 250 and caps at a shift of 4. For
                // example, a first entry of 7 gives 7 / 3 = 2 and 250 << 2 = 1000, while any entry
                // of 12 or more gives 4000.
                int num3 = GuildBattleManager.Instance().GetNextFreeTimes()[0] / 3;
                if (num3 >= 4)
                {
                    num3 = 4;
                }
                int num2 = 0xfa << num3;
                this.GetBehaviour().m_Label_Primary.SetText(num2.ToString());
            }
        }

        public override void Update()
        {
            // The result group stays up only while its named animation is still playing. Once the
            // animation ends, it is hidden on the next frame.
            if (this.GetBehaviour().m_Group_PrayResult01.IsVisible() && !this.GetBehaviour().m_Group_PrayResult01.gameObject.animation.IsPlaying(StringTable.CachedString2605()))
            {
                this.GetBehaviour().m_Group_PrayResult01.SetVisible(false);
                this.GetBehaviour().m_Group_PrayResult01.gameObject.animation.Stop();
            }
            if (this.GetBehaviour().m_Group_PrayResult02.IsVisible() && !this.GetBehaviour().m_Group_PrayResult02.gameObject.animation.IsPlaying(StringTable.CachedString2605()))
            {
                this.GetBehaviour().m_Group_PrayResult02.SetVisible(false);
                this.GetBehaviour().m_Group_PrayResult02.gameObject.animation.Stop();
            }
        }

        private bool enter_Button_Close(UICommon.IXUIButton btn)
        {
            base.SetVisible(false);
            return true;
        }

        private bool enter_Button_Gold_GoPray(UICommon.IXUIButton btn)
        {
            // Tier 2 is recorded as the pray type and asked of the server; the result shows when
            // the reply arrives.
            byte index = 2;
            GuildBattleManager.Instance().SetPrayType(index);
            return true;
        }

        private bool enter_Button_Information(UICommon.IXUIButton btn)
        {
            // The help entry is looked up by the dialog's file name, so changing fileName also
            // changes which help text appears.
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(this.fileName);
            return true;
        }

        private bool enter_Button_Primary_GoPray(UICommon.IXUIButton btn)
        {
            byte index = 0;
            GuildBattleManager.Instance().SetPrayType(index);
            return true;
        }

        private bool enter_Buttoon_Gold_GoPray(UICommon.IXUIButton btn)
        {
            byte index = 1;
            GuildBattleManager.Instance().SetPrayType(index);
            return true;
        }
    }
}
